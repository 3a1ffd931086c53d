/*
 * User control bound to GameHallVM.Instance whose retry button posts a RefreshPage message with
 * iCode 0 on the message bus, then reports a top-navigation click. Clicks arriving within two
 * seconds of the last accepted one are dropped, and exceptions are logged rather than propagated.
 */
using VelreNex.SolvoVo;
using BelvaTra;
using System.Windows;
using BelvaTra.MsgBus;
using Zenterix.ChatView.Module.GameHall;
using System;
using System.Windows.Controls;
using BelvaTra.Report;
using System.Collections.Generic;

namespace Zenterix.ChatView.Module.GameWebSite
{
    /// <summary>
    /// WebSiteLoging.xaml 的交互逻辑
    /// </summary>
    public partial class WebSiteLoging : UserControl
    {
        public WebSiteLoging()
        {
            InitializeComponent();
            this.DataContext = GameHallVM.Instance;
        }

        private void OnReTryClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Throttle example: a click accepted at 10.0 s makes a click at 11.5 s return (1.5
                // < 2), while one at 12.0 s passes. The field starts at DateTime.MinValue, so the
                // first click passes.
                if (DateTime.Now.Subtract(_lastRefreshTime).TotalSeconds < 2)
                {
                    return;
                }
                // Stamped before posting, so a failed post still starts the two-second window.
                _lastRefreshTime = DateTime.Now;
                MsgService.PostMsg(new RefreshPage() { iCode = 0 });
                ReportClick("刷新");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
        }

        private void ReportClick(string navi_name)
        {
            try
            {
                List<Tuple<string, string>> prop;
                prop = new List<Tuple<string, string>>();
                prop.Add(new Tuple<string, string>("navi_name", navi_name));
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", prop, "通用页面", "顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
        }
        private DateTime _lastRefreshTime = new DateTime();
    }
}
