/*
 * Loads the anchor page plugin once and handles EnterAnchor messages by creating the plugin's page
 * on the UI thread inside the registered AnchorEntry's pluginLayout. The singleton Instance is the
 * shared state, and AnchorEntry's constructor sets its anchorEntry, which must happen before a
 * page can be added. Each EnterAnchor message is also forwarded to the plugin as bus data.
 * Exceptions in every method are caught and ignored.
 */
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using Wup;
using Wup.Jce;
namespace Zenterix.MainFrame.Module.Anchor
{
    public class AnchorVM : ViewModelBase
    {
        public AnchorEntry anchorEntry { get; set; }
        private IModulePlugin m_anchorPlugin = null;
        private FrameworkElement m_anchorPage = null;
        private static Lazy<AnchorVM> lazyInstance = new Lazy<AnchorVM>(() =>
        {
            return new AnchorVM();
        });
        /// <summary>
        /// Reading lazyInstance.Value here creates the single AnchorVM during static
        /// initialization.
        /// </summary>
        public static AnchorVM Instance = AnchorVM.lazyInstance.Value;
        private object pluginLock = new object();
        public AnchorVM()
        {
            try
            {
                if (m_anchorPlugin == null)
                {
                    lock (pluginLock)
                    {
                        if (m_anchorPlugin == null)
                        { 
                            // If loading throws, m_anchorPlugin stays null and the
                            // null-conditional plugin calls below do nothing.
                            m_anchorPlugin = PluginService.Instance.LoadPlugin("Zenterix.AnchorPage.dll");
                        }
                    }
                }
            }
            catch
            {
            }
        }
        public void SetJceData(JceStruct jce)
        {
            try
            {
                // Compares full type names as strings, so every other message type is ignored.
                if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterAnchor).ToString())
                {
                    var rsp = WupHelper.JceToResp<VelreNex.SolvoVo.EnterAnchor>(jce);
                    if (rsp.bEnter)
                    {
                        if (m_anchorPage == null)
                        {
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    // Checked again on the UI thread because several messages may
                                    // queue creation before the first one runs, and this keeps the
                                    // page from being added twice.
                                    if (m_anchorPage == null)
                                    {
                                        m_anchorPage = m_anchorPlugin?.CreateElement(null, null);
                                        // Needs anchorEntry set by AnchorEntry's constructor; any
                                        // exception here is swallowed by the inner catch.
                                        anchorEntry.pluginLayout.Children.Add(m_anchorPage);
                                    }
                                }
                                catch
                                {
                                }
                            });
                        }
                    }
                   
                    // Forwarded keyed by the full type name, whether or not bEnter is set.
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add(jce.GetType().ToString(), jce);
                    m_anchorPlugin?.SetBusData(dic);
                } 
            }
            catch
            {
            }   
        }
    }
}
