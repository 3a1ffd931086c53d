/*
 * Retry panel shown while a mini game page loads; it binds to GameViewVm, and a retry click posts
 * a RefreshPage message on the message bus, then reports a top-navigation click. Clicks arriving
 * within two seconds of the last accepted one are dropped.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.GameCenter.GamePage.GameView.ViewModel;
using VelreNex.SolvoVo;
using BelvaTra.MsgBus;
using BelvaTra.Report;

namespace Zenterix.GameCenter.GamePage.GameView.WebPage
{
    /// <summary>
    /// MiniGameLoging.xaml 的交互逻辑
    /// </summary>
    public partial class MiniGameLoging : UserControl
    {
        /// <summary>
        /// Starts at tick zero, so the first click always passes the two-second check.
        /// </summary>
        private DateTime _lastRefreshTime = new DateTime(0);

        public MiniGameLoging()
        {
            InitializeComponent();
            DataContext = GameViewVm.Instance;
        }

        private void OnReTryClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Example: clicks at 10.0 s and 11.5 s mean the second returns early; a click at
                // 12.1 s passes, because the timestamp only moves on accepted clicks.
                if (DateTime.Now.Subtract(_lastRefreshTime).TotalSeconds < 2)
                    return;
                _lastRefreshTime = DateTime.Now;
                MsgService.PostMsg(new RefreshPage {iCode = 0});
                ReportClick("刷新");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ReportClick(string navi_name)
        {
            try
            {
                var datalist = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("navi_name", navi_name)
                };

                // Sends the event key and display name, the single navi_name property, and two
                // category labels; any failure is logged, not thrown.
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", datalist, "通用页面", "顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
