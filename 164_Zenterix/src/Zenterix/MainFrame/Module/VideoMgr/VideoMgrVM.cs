/*
 * Holds one shared view model that loads the video manager plugin DLL when constructed and
 * forwards messages to it. DoVideoMgr builds a show request and passes it through SetJceData,
 * which wraps any JCE struct in a one-entry dictionary keyed by its runtime type name and hands it
 * to the plugin. Load and send failures are swallowed, so without a loaded plugin every send does
 * nothing.
 */
using BelvaTra.Plugin.Interface;
using BelvaTra.Plugin;
using BelvaTra.UI;
using VelreNex;
using SolvoVo = VelreNex.SolvoVo;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.MainFrame.Module.VideoMgr
{
    public class VideoMgrVM : ViewModelBase
    {
        #region Singlton

        private static System.Lazy<VideoMgrVM> lazyInstance = new System.Lazy<VideoMgrVM>(() => new VideoMgrVM());
        /// <summary>
        /// Reads the lazy value during static initialization, so the instance is built when the
        /// class is first used rather than on first access.
        /// </summary>
        public static VideoMgrVM Instance = lazyInstance.Value;



        private IModulePlugin m_videoMgrPlugin = null;

        private object pluginLock = new object();



        public VideoMgrVM()
        {
            try
            {
                // 加载视频管理插件
                if (m_videoMgrPlugin == null)
                {
                    lock (pluginLock)
                    {
                        if (m_videoMgrPlugin == null)
                        {
                            // If loading throws, the empty catch leaves the field null and
                            // SetJceData then skips the plugin call.
                            m_videoMgrPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoManagerWindow.dll");
                        }
                    }
                }
            }

            catch 
            {
               
            }

           
        }
        #endregion

        /// <summary>
        /// 默认窗口视频管理窗口
        /// </summary>
        public void DoVideoMgr()
        {

            try
            {
                SolvoVo.ShowViewMgr jce = new SolvoVo.ShowViewMgr() { bShow = true};
                SetJceData(jce);
            }
            catch 
            {

            }
        }


        public void SetJceData(JceStruct jce)
        {

            try
            {

                Dictionary<string, object> dic = new Dictionary<string, object>();

                // The key is the full type name including namespace, e.g. "SolvoVo.ShowViewMgr",
                // so the plugin must match on that exact string.
                dic.Add(jce.GetType().ToString(), jce);
                m_videoMgrPlugin?.SetBusData(dic);

            }

            catch 
            {
            
            }
        }






    }
}
