/*
 * Lists further on-TV events from the shared view model and sends exposure reports for the rows
 * that are actually on screen. StartReportShow, used when tab 1 opens, clears the reported set and
 * restarts a 1.5-second timer. Each scroll restarts that timer too, so ReportShow runs only after
 * scrolling has paused. ReportShow works out the visible row range from the scroll offset and
 * reports each shown item once per pid. A click on an item's participate button switches tab,
 * opens the item's room or shows an expiry toast, then sends a click report.
 */
using Zenterix.ExtraBoxs.Module.TVView.Model;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using BelvaTra.UI.Controls.Buttons;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.MoreTV
{
    /// <summary>
    /// MoreTVPanel.xaml 的交互逻辑
    /// </summary>
    public partial class MoreTVPanel : UserControl
    {
        TVViewModel vm;
        /// <summary>
        /// Created lazily by StartReportShow and stays null until then, so scrolling before that
        /// sends no reports.
        /// </summary>
        private DispatcherTimer? reportTimer;

        public MoreTVPanel()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            DataContext = vm;

        }
        /// <summary>
        /// Keys are the pids already reported in this showing; the values are unused.
        /// </summary>
        private Dictionary<long, int> dictReportedCard = new Dictionary<long, int>();

        public void StartReportShow()
        { 
            try
            {
                if (TVViewModel.Instance().iTVTab == 1)
                {
                    if (reportTimer == null)
                    {
                        reportTimer = new System.Windows.Threading.DispatcherTimer();
                        reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                        reportTimer.Tick += ReportShow;
                    }
                    // Stop followed by Start restarts the countdown, so the report fires 1.5 s
                    // after the latest trigger.
                    if (reportTimer.IsEnabled)  reportTimer.Stop();
                    reportTimer.Start();
                    // Clearing the set lets every visible item be reported again each time the tab
                    // is opened.
                    dictReportedCard.Clear();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }

        private void OnClickGoParticipate(object sender, RoutedEventArgs e)
        {
            try
            {
                FXIconButton? _sender = sender as FXIconButton;
                if (_sender != null)
                {
                    MoreOnTVItem? info = _sender.Tag as MoreOnTVItem;
                    if (info != null)
                    {
                        // lExpireTicksTime is compared with local DateTime.Now ticks, so it must
                        // hold local-time ticks.
                        if (DateTime.Now.Ticks < info.lExpireTicksTime)
                        {
                            // A pid of zero or less, or the current room's pid, means this room's
                            // own event, so switching to tab 0 is enough. Any other pid opens that
                            // room instead.
                            if (info.lPid == TVViewModel.Instance().lPid || info.lPid <= 0)
                            {
                                TVViewModel.Instance().iTVTab = 0;//主播上电视
                            }
                            else
                            {
                                TVViewModel.Instance().GoRoomWithTVWnd(info.lPid);
                            }
                        }
                        else
                        {
                            // The expiry message differs depending on whether the user took part.
                            TVViewModel.Instance().ShowToast(info.bParticipated ? "上电视已开奖，看看私信有没有中奖吧~" : "上电视已结束啦，再看看其他吧~");
                        }
                        
                        // The click report is sent for each item click, whether expired or not.
                        List<Tuple<string, string>> propList = new List<Tuple<string, string>>();
                        propList.Add(new Tuple<string, string>("anchor_uid", info.lPid.ToString()));
                        propList.Add(new Tuple<string, string>("room_id", info.iRoomId.ToString()));
                        WelriTo.ReportEventWithPropParam("click/more_uptv_list", "点击更多电视大奖界面下上电视列表中去参与按钮", propList, "直播间", "");
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
            
        }

        private void MoreTVScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // The timer is restarted only for changes raised by a ScrollViewer.
                if (e.OriginalSource is ScrollViewer)
                {
                    if (reportTimer != null)
                    {
                        if (reportTimer.IsEnabled)
                            reportTimer.Stop();
                        reportTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }

        }

        private void ReportShow(object sender , EventArgs? e)
        {
            try
            {
                // Stopping first makes each pass run once. Only another StartReportShow or scroll
                // schedules the next one.
                if (reportTimer.IsEnabled)
                    reportTimer.Stop();
                // Nothing is reported while the panel is hidden or another tab is active.
                if(Visibility != Visibility.Visible || TVViewModel.Instance().iTVTab!=1)
                    return;
                // Fixed row height, which must match the row height of the list layout.
                double itemHeight = 76.0d;
                double viewH = MoreTVScrollViewer.ActualHeight;
                if (viewH <= 0)
                    return;
                ScrollViewer? viewer = MoreTVScrollViewer;
                if (viewer == null)
                    return;
                double offY = viewer.VerticalOffset;
                // Example: with an offset of 100, a view height of 300 and rows of 76, this gives
                // start row 1.
                int iStartIndex = (int)(offY / itemHeight);
                // The first visible row shows 76 − (100 % 76) = 52 px, which leaves 300 − 52 = 248
                // px for the rows below it.
                double leftH = viewH - (itemHeight - offY % itemHeight);
                // 1 + 248/76 = 4 rows so far, plus one more because 248 % 76 = 20 leaves a partly
                // visible row, giving 5.
                int iEndStartIndex = 1 + (int)(leftH / itemHeight);
                if (leftH % itemHeight > 0)
                    iEndStartIndex++;
                // 1 + 5 − 1 gives end row 5, so rows 1 to 5 are checked, matching the 100–400 px
                // viewport.
                int iEndIndex = iStartIndex + iEndStartIndex - 1;
                // The end is clamped to the last index. An empty list gives −1, so the loop does
                // not run.
                if (iEndIndex > TVViewModel.Instance().vMoreTVList.Count-1)
                    iEndIndex = TVViewModel.Instance().vMoreTVList.Count - 1;

                for(int i = iStartIndex; i <= iEndIndex; i++)
                {
                    try
                    {
                        if (TVViewModel.Instance().vMoreTVList.Count <= i)
                            continue;
                        var onTVItem = TVViewModel.Instance().vMoreTVList[i];
                        if (onTVItem.bShow == false)
                            continue;
                        // Each pid is reported once until StartReportShow clears the set, even if
                        // it appears more than once in the list.
                        if (dictReportedCard.ContainsKey(onTVItem.lPid))
                            continue;
                        List<Tuple<string, string>> propList = new List<Tuple<string, string>>();
                        propList.Add(new Tuple<string, string>("anchor_uid", onTVItem.lPid.ToString()));
                        propList.Add(new Tuple<string, string>("room_id",onTVItem.iRoomId.ToString()));
                        WelriTo.ReportEventWithPropParam("show/more_uptv_list", "曝光更多电视大奖界面下上电视列表", propList, "直播间", "");
                        dictReportedCard.Add(onTVItem.lPid, 0);
                    }
                    catch (Exception ex)
                    {
                        // An error on one row is logged, and the remaining rows are still
                        // processed.
                        LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
                    }
                }
            }
            catch (Exception ex )
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);

            }
 
        }
    }
}
