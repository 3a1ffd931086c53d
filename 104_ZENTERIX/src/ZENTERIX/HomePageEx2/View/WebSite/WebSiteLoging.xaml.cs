/*
 * A user control, bound to the shared HomePageVM singleton, whose retry button posts an in-process
 * page-refresh message and then reports the click as a top-navigation analytics event. Exceptions
 * from either step are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BelvaTra.MsgBus;
using BelvaTra.Config;
using System.Text.Json;
using Zenterix.HomePageEx2.ViewModel;
using System.Security.Policy;
using BelvaTra.Report;

namespace Zenterix.HomePageEx2.View.WebSite
{
    /// <summary>
    /// WebSiteLoging.xaml 的交互逻辑
    /// </summary>
    public partial class WebSiteLoging : UserControl
    {
        public WebSiteLoging()
        {   
            InitializeComponent();
            this.DataContext = HomePageVM.Instance;
        }
        /// <summary>
        /// Starts at tick zero, so the first click is never throttled.
        /// </summary>
        DateTime _lastRefreshTime = new DateTime(0);
        private void OnReTryClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Drops a click within two seconds of the last accepted one. For example, a click
                // 1.5 s later returns here without updating the timestamp.
                if (DateTime.Now.Subtract(_lastRefreshTime).TotalSeconds < 2)
                {
                    return;
                }
                // Stamped before posting, so a click that fails still starts the two-second
                // window.
                _lastRefreshTime = DateTime.Now;
                VelreNex.SolvoVo.RefreshPage refreshPage = new VelreNex.SolvoVo.RefreshPage() { iCode = 0 };
                MsgService.PostMsg(refreshPage, MsgBusCrossMode.eSameProcess, null, null);
                this.ReportClick("刷新");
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
                List<Tuple<string, string>> propVars = new List<Tuple<string, string>>();
                propVars.Add(new Tuple<string, string>("navi_name", navi_name));
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", propVars, "通用页面", "顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }

}
