/*
 * Shows the match schedule strip, bound to the shared CompetitionViewModel singleton. While loaded
 * it listens on the view model's ChangeTabSizeAction. On load and on each such call it has the
 * view model recompute how many schedule items fit in ScheduleBorder's width, and the subscription
 * is removed on unload. Left and right buttons page through the schedule, clicking an item title
 * opens that presenter's live, and picking a day tab switches the daily schedule and reports the
 * tab label.
 */
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Zenterix.MatchPage.LocalUI;
using Zenterix.MatchPage.ViewModel;
using BelvaTra.Report;
using System.Collections.Generic;

namespace Zenterix.MatchPage
{
    public partial class MatchScheduleCtrl : UserControl
    {
        private CompetitionViewModel vm;
        public MatchScheduleCtrl()
        {
            InitializeComponent();
            vm = CompetitionViewModel.Instance();
            this.DataContext = vm;
            this.UseLayoutRounding = true;
            Loaded += new RoutedEventHandler(MatchScheduleCtrl_Loaded);
            Unloaded += new RoutedEventHandler(MatchScheduleCtrl_Unloaded);
        }

        private void MatchScheduleCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the subscription in Loaded; otherwise the singleton's delegate would keep
            // this control referenced and keep calling it.
            vm.ChangeTabSizeAction -= ScheduleBorder_SizeChanged;
        }

        private void MatchScheduleCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            vm.ChangeTabSizeAction += ScheduleBorder_SizeChanged;
            if (vm != null)
            {
                // Width is truncated to int; ReportShowAll is called after the count has been
                // adjusted.
                vm.AjustScheduleShowCountOnListWidthChange((int)ScheduleBorder.ActualWidth);
                vm.ReportShowAll();
            }
        }

        /// <summary>
        /// The width and height passed in are ignored; ScheduleBorder's own ActualWidth is used.
        /// </summary>
        private void ScheduleBorder_SizeChanged(double newWidth, double newHeight)
        {   
            if (vm != null)
            {
                vm.AjustScheduleShowCountOnListWidthChange((int)ScheduleBorder.ActualWidth);
            }
        }

        private void ScheduleItemTitleGird_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The clicked element's Tag carries the ScheduleInfo; any other Tag ends the click
            // with no effect.
            CompetitionViewModel.ScheduleInfo scheduleInfo = (sender as FrameworkElement)?.Tag as CompetitionViewModel.ScheduleInfo;
            if (scheduleInfo == null)
            { return; }
            if (this.vm != null)
            {
                this.vm.ShowLiveByPresentUid(scheduleInfo.lPresenterId);
                BelvaTra.Report.WelriTo.ReportEvent("Click/Audience/Match/Schedule/List","");
            }
        }

        private void ScheduleCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            // matchScribe is attached to ScheduleBorder while loaded; on unload it has its cache
            // cleared and is detached.
            matchScribe.SetParent(ScheduleBorder);
        }
        private void ScheduleCtrl_UnLoaded(object sender, RoutedEventArgs e)
        {
            matchScribe?.CleanCache();
            matchScribe.SetParent(null);
        }
        private void LeftButton_Click(object sender, RoutedEventArgs e)
        {
            vm.ScheduleLeftButtonCommand();
        }

        private void RightButton_Click(object sender, RoutedEventArgs e)
        {
            vm.ScheduleRightButtonCommand();
        }

        //页面按钮点击
        private void DailyScheduleRadioBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DailyScheduleRadioButton ctl = sender as DailyScheduleRadioButton;

                //根据按钮的ID号进行状态的判断。
                if (vm != null && ctl.DataContext != null)
                {
                  vm.ChangeDailyScheduleCommand(ctl.DataContext);

                    //上报
                    try
                    {
                        var optRDict = new List<Tuple<string, string>>();
                        // The DataContext is read as a DailyScheduleItemInfo for its title; a
                        // failure while reporting is swallowed by its own catch after the schedule
                        // has already changed.
                        optRDict?.Add(new Tuple<string, string>("label", (ctl.DataContext as CompetitionViewModel.DailyScheduleItemInfo).sTitle));
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/schedule_tab",
                            "点击赛事赛程日历", optRDict, "赛事直播", "赛事预告/赛程");
                    }
                    catch { }
                }
            }
            catch { }
        }
    }
}
