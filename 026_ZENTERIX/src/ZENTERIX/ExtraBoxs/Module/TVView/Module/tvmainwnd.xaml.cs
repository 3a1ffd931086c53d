/*
 * Main draggable window for the on-TV feature, bound to the TVViewModel singleton. Its buttons
 * hand off to the view model for closing, refreshing and switching tabs by setting iTVTab to 0 or
 * 1. Switching to tab 1 also refreshes the more list and, when that refresh returns true, starts
 * the panel's exposure reporting. Each tab click sends a click report naming the tab, and the
 * rules button opens a page in the default browser that depends on the current tab. The click and
 * drag handlers log exceptions rather than throwing them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using BelvaTra.Log;
using BelvaTra.Report;
using System.Diagnostics;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;

namespace Zenterix.ExtraBoxs.Module.TVView.Module
{
    /// <summary>
    /// TVMainWnd.xaml 的交互逻辑
    /// </summary>
    public partial class TVMainWnd : Window
    {
        public TVMainWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        /// <summary>
        /// Lets the user drag the borderless window from any point not handled by a child control.
        /// DragMove throws unless the left button is down, hence the check and the catch.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }

        private void OnClickCloseButton(object sender, RoutedEventArgs e)
        {
            try
            {
                TVViewModel.Instance().CloseTVMainWnd();
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }

        private void OnClickRules(object sender, RoutedEventArgs e)
        {
            try
            {
                string sURL;
                // Tab 1 has its own rules page, and any other tab value uses the other page.
                if (TVViewModel.Instance().iTVTab == 1)
                    sURL = "https://blog.streamhost.example/product/991";
                else
                {
                    sURL = "https://zt.streamhost.example/bdcabaca/pc/index.html?client=auto";
                }
                if (sURL.Length > 0)
                    Process.Start(new ProcessStartInfo { FileName = sURL, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }
        private void OnClickRefresh(object sender, RoutedEventArgs e)
        {
            try
            {
                TVViewModel.Instance().RefreshMoreTV();
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }

        private void OnClickTab0(object sender, RoutedEventArgs e)
        {
            try
            { 
                TVViewModel.Instance().iTVTab = 0;
                // The tab_name property tells the shared click event which tab was chosen.
                List<Tuple<string, string>> propList = new List<Tuple<string, string>>();
                propList.Add(new Tuple<string, string>("tab_name", "主播上电视"));
                WelriTo.ReportEventWithPropParam("click/uptv_tab", "点击上电视小程序界面下tab", propList, "直播间", "");
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }

        private void OnClickTab1(object sender, RoutedEventArgs e)
        {
            try
            { 
                TVViewModel.Instance().iTVTab = 1;
                // This must follow the iTVTab assignment, because StartReportShow does nothing
                // unless iTVTab is 1. Reporting starts only when RefreshMoreTV returns true.
                if (TVViewModel.Instance().RefreshMoreTV())
                {
                    MoreTVPanelControl?.StartReportShow();
                }

                List<Tuple<string, string>> propList = new List<Tuple<string, string>>();
                propList.Add(new Tuple<string, string>("tab_name", "更多上电视"));
                WelriTo.ReportEventWithPropParam("click/uptv_tab", "点击上电视小程序界面下tab", propList, "直播间", "");
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }
    }
}
