/*
 * Two user controls that bind to the shared VideoViewVM singleton. WebSiteLoging's retry button
 * posts a RefreshPage message on the message bus and then reports a navigation click event.
 * Presses that come within two seconds of the last accepted one are dropped.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using VelreNex.SolvoVo;
using QuaneRex;

namespace Zenterix.VideoPage.Module.VideoView.WebSite
{
    /// <summary>
    /// WebSiteCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class WebSiteCtrl : UserControl
    {

        public WebSiteCtrl()
        {
            InitializeComponent();
            this.DataContext = VideoViewVM.Instance;
        }
    }


    /// <summary>
    /// WebSiteLoging.xaml 的交互逻辑
    /// 加载异常
    /// </summary>
    public partial class WebSiteLoging : UserControl
    {
        public WebSiteLoging()
        {
            InitializeComponent();
            this.DataContext = VideoViewVM.Instance;
           
        }

        /// <summary>
        /// This starts at DateTime ticks 0, so the first click always passes the two-second check.
        /// </summary>
        private DateTime _lastRefreshTime = new DateTime(0);

        private void OnReTryClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Throttle: if the last accepted click was 1.5 s ago, this click is ignored, and
                // the time is only updated when a click gets through.
                if (DateTime.Now.Subtract(_lastRefreshTime).TotalSeconds < 2)
                    return;
                _lastRefreshTime = DateTime.Now;

                // iCode 0 is the only code this control posts, and the refresh itself is done by
                // whoever handles RefreshPage.
                MsgService.PostMsg(new RefreshPage() { iCode = 0 });

                ReportClick("刷新");
            }
            catch (Exception e2)
            {
                LogHelper.LogError(e2.Message);
            }
        }

        /// <summary>
        /// Sends one click event, with a single navi_name property, under fixed event and page
        /// labels. Any failure is logged and swallowed so the button handler never throws.
        /// </summary>
        private void ReportClick(string navi_name)
        {
            try
            {
                List<Tuple<string, string>> _prop = new List<Tuple<string, string>>();
                _prop.Add(new Tuple<string, string>("navi_name", navi_name));
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", _prop, "通用页面", "顶部导航");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }

}
