/*
 * Wraps a video player plugin in a lazily created singleton and forwards player commands to it.
 * The plugin is loaded in the constructor, and SetPlayerContainer loads it again if that first
 * load left it null. The plugin's view element is created once and added to the grid that is
 * passed in. Every command builds a one-entry dictionary, keyed by a fixed string or by the
 * message's full type name, and hands it to the plugin's SetBusData. While no plugin is loaded,
 * each command does nothing.
 */
extern alias order;
using Zenterix.WatchPage.RecommendLive;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchPage.Module.Player
{
    /// <summary>
    /// 播放器ViewModel，单例
    /// </summary>
    public class PlayerVM
    {
        /// <summary>
        /// 播放器 View
        /// </summary>
        FrameworkElement m_playerElement = null;

        /// <summary>
        /// 播放器插件
        /// </summary>
        IModulePlugin m_playerPlugin = null;

        /// <summary>
        /// Holds the last value passed to SetVideoWindowHandle, and zero until then.
        /// </summary>
        long _handle;

        public long handle => _handle;

        /// <summary>
        /// Lazy puts off construction, and with it the plugin load, until Instance is first read.
        /// By default it builds the object only once, even when threads read it at the same time.
        /// </summary>
        private static readonly Lazy<PlayerVM> LazyInstance = new Lazy<PlayerVM>(() => new PlayerVM());
        public static PlayerVM Instance
        {
            get { return LazyInstance.Value; }
        }

        private PlayerVM()
        {
            try
            {
                // A failed load is logged and leaves the plugin null, so SetPlayerContainer can
                // try again.
                m_playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 获取播放器插件
        /// </summary>
        public IModulePlugin GetPlayerPlugin()
        {
            return m_playerPlugin;
        }

        public void SetPlayerContainer(Grid parentGrid)
        {
            try
            {
                if (m_playerPlugin == null)
                {
                    m_playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                }

                // Once an element exists, later calls with a different grid leave it in its first
                // parent. If the plugin returned no element, the next call tries again.
                if (m_playerElement == null)
                {
                    m_playerElement = m_playerPlugin?.CreateElement();
                    if (m_playerElement != null)
                    {
                        parentGrid.Children.Add(m_playerElement);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public void SetBeginLiving(VelreNex.WelriVo.BeginLiving beginLiving)
        {
            if (beginLiving == null)
            {
                return;
            }
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The key is the runtime type's full name, for example VelreNex.WelriVo.BeginLiving,
            // so the plugin can tell message kinds apart by key.
            dic.Add(beginLiving.GetType().ToString(), beginLiving);

            m_playerPlugin?.SetBusData(dic);
        }

        /// <summary>
        /// 移动/比例变更
        /// </summary>
        public void DoOnMiniModelChange()
        {
            // The key alone signals the event, and its value is null.
            Dictionary<string, object> dic = new Dictionary<string, object>
            {
                {"EventMiniModelChange", null }
            };

            m_playerPlugin?.SetBusData(dic);
        }

        /// <summary>
        /// 加入组播，脱离组播，探测组播
        /// </summary>
        public void TryEnterP2PGroup(List<string> vP2PGroup)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The group list goes to the plugin as it is, under a fixed key.
            dic.Add("EnterP2PGroup", vP2PGroup);

            m_playerPlugin?.SetBusData(dic);
        }

        /// <summary>
        /// 工具墙右键
        /// </summary>
        public void DoOnToolWndRightClick(Point pt)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The click point is stored in the dictionary as a boxed Point value.
            dic.Add("ToolWndRightClick", pt);

            m_playerPlugin?.SetBusData(dic);
        }

        /// <summary>
        /// 播放回放视频
        /// </summary>
        public void DoPlayHistoryVideo(order::VelreNex.WelriVo.HistoryVideoInfo info)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // As in SetBeginLiving, the full type name of the history info serves as the key.
            dic.Add(info.GetType().ToString(), info);

            m_playerPlugin?.SetBusData(dic);
        }

        public void DoPlayMatchVideo(long lVid, string sPaymentPackageId, string sContext = "")
        {
            // The recommendation view is turned off before the match video request goes to the
            // plugin.
            RecommendViewModel.Instance.bShowRecommend = false;

            order::VelreNex.WelriVo.VodVideoInfo vodInfo = new order::VelreNex.WelriVo.VodVideoInfo();
            vodInfo.lVid = lVid;
            vodInfo.sPaymentId = sPaymentPackageId;

            order::VelreNex.WelriVo.PlayMatchVod msg = new order::VelreNex.WelriVo.PlayMatchVod
            {
                // sContext defaults to an empty string when callers leave it out.
                sContext = sContext,
                tVodInfo = vodInfo
            };
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(msg.GetType().ToString(), msg);
            m_playerPlugin?.SetBusData(dic);
        }

        public void SetVideoWindowHandle(long handle)
        {
            // The handle is kept locally so the handle property can report it, then passed to the
            // plugin.
            _handle = handle;

            Dictionary<string, object> dic = new Dictionary<string, object>
            {
                { "VideoWindowHandle" , handle}
            };
            m_playerPlugin?.SetBusData(dic);
        }
    }
}
