/*
 * Drives a page with two date-grouped history lists, one of live rooms and one of videos, both
 * bound to the shared HistoryVm singleton. On resize it sets the card size so that whole columns
 * fill the available width. Card clicks open the item through the view model and report a click
 * with the item's flat position across all groups. Clear buttons ask for confirmation before
 * removing one date group. Scroll and visibility changes restart a 1.5 s debounce timer, and when
 * it fires the cards now on screen that are not yet in a per-list id set are reported in batches
 * of ten; the view model's list-change callbacks empty those sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using FontFamily = System.Windows.Media.FontFamily;
using DaldeVio.Module.History.Model;
using DaldeVio.Module.History.ViewModel;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Report;
using BelvaTra.UI.Controls.HyScrollViewer;
using BelvaTra.MsgBox;

namespace DaldeVio.Module.History
{
    /// <summary>
    /// HistoryPage.xaml 的交互逻辑
    /// </summary>
    public partial class HistoryPage : UserControl
    {
        /// <summary>
        /// The callbacks are assigned with "=", not added, so each construction replaces the
        /// previous handler. Only the most recently constructed page has its reported-id sets
        /// emptied when the view model's lists change.
        /// </summary>
        public HistoryPage()
        {
            InitializeComponent();

            DataContext = HistoryVm.Instance;
            HistoryVm.Instance.OnLivesHistoryListChanged = ClearWatchReportedData;
            HistoryVm.Instance.OnVideosHistoryListChanged = ClearVideoReportedData;
        }

        /// <summary>
        ///  当宿主控件显示隐藏的值发生改变时
        /// </summary>
        private void HistoryPageLayoutGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is a boxed bool, so ToString gives "True" or "False", which TryParse
            // accepts; if parsing failed, isShow would stay false.
            Boolean.TryParse(e.NewValue.ToString(), out Boolean isShow);
            HistoryVm.Instance.IsHistoryPageVisible = isShow;
        }

        /// <summary>
        /// 登录点击事件
        /// </summary>
        private void Login_Clicked(object sender, RoutedEventArgs e)
        {
            // A click while already logged in does nothing.
            if (FXService.Instance.bLogined == false)
            {
                LoginService.Instance.Login(FXService.Instance.GetTopWnd());
            }
        }

        /// <summary>
        /// 观看记录列表宽度发生改变事件
        /// </summary>
        private void WatchItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A width below 1 occurs while the control is collapsed or not yet measured; returning
            // early keeps the last card width instead of shrinking the cards toward zero.
            double curItemsControlWidth = e.NewSize.Width;
            if (curItemsControlWidth < 1)
            {
                LogHelper.LogError("WatchItemsControl Width < 1");
                return;
            }

            // The number of columns is how many default-width cards fit, with at least one. For
            // example, width 1000 gives floor(1000/318)=3 columns of 333.3 each, and width 200
            // gives floor 0, raised to 1 column of 200.
            double curColumnNum = Math.Max(1.0, Math.Floor(curItemsControlWidth / DefaultWatchCardWidth));
            HistoryVm.Instance.WatchCardWidth = curItemsControlWidth / curColumnNum;
        }

        /// <summary>
        /// Same column calculation as the watch list, but the height is also scaled to keep the
        /// default card proportions.
        /// </summary>
        private void VideoItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            double curItemsControlWidth = e.NewSize.Width;
            if (curItemsControlWidth < 1)
            {
                LogHelper.LogError("VideoItemsControl Width < 1");
                return;
            }

            double curColumnNum = Math.Max(1.0, Math.Floor(curItemsControlWidth / DefaultVideoCardWidth));
            HistoryVm.Instance.VideoCardWidth = curItemsControlWidth / curColumnNum;
            // Example: width 1000 gives 3 columns of 333.3, so the height is 333.3/269*217 ≈
            // 268.9.
            HistoryVm.Instance.VideoCardHeight = (HistoryVm.Instance.VideoCardWidth / DefaultVideoCardWidth) * DefaultVideoCardHeight;
        }

        /// <summary>
        /// 观看记录单项点击事件
        /// </summary>
        private void WatchHistoryItem_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Button bt)
                {
                    if (bt.Tag is HistoryItem historyItem)
                    {
                        // The second argument is the source label passed to the view model's jump
                        // method.
                        HistoryVm.Instance.JumpLiveRoom(historyItem, "历史记录列表");

                        // startPos becomes the item's flat index across all date groups: the sizes
                        // of the earlier groups plus the item's index in its own group. With
                        // groups of 5 and 4 items, the third item of the second group gets 5+2=7.
                        // If the item is in no group, it ends up as the total count.
                        int startPos = 0;
                        foreach (HistoryItemCard card in HistoryVm.Instance.vHistoryItemCards)
                        {
                            if (card.vHistoryItems.Contains(historyItem))
                            {
                                startPos += card.vHistoryItems.IndexOf(historyItem);
                                break;
                            }
                            else
                            {
                                startPos += card.vHistoryItems.Count;
                            }
                        }

                        List<Tuple<string, string>> propItems = new List<Tuple<string, string>>()
                        {
                            new Tuple<string, string>("anchor_uid", historyItem.lPid.ToString()),
                            new Tuple<string, string>("game_id", historyItem.iGameId.ToString()),
                            new Tuple<string, string>("indexpos", startPos.ToString()),
                        };
                        // Reported once per click, after the jump, with the anchor id, game id and
                        // the flat position computed above.
                        WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", propItems, module: "历史页", element: "直播卡片");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Video counterpart of the live click: it jumps to playback and reports the video id with
        /// its flat position across vGroupedVideoHistory.
        /// </summary>
        private void VideoHistoryItem_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Button bt)
                {
                    if (bt.Tag is VideoHistoryItem historyItem)
                    {
                        HistoryVm.Instance.JumpVideoPlay(historyItem, "历史记录列表");

                        int startPos = 0;
                        foreach (VideoHistoryGroup card in HistoryVm.Instance.vGroupedVideoHistory)
                        {
                            if (card.vHistoryItems.Contains(historyItem))
                            {
                                startPos += card.vHistoryItems.IndexOf(historyItem);
                                break;
                            }
                            else
                            {
                                startPos += card.vHistoryItems.Count;
                            }
                        }

                        List<Tuple<string, string>> propItems = new List<Tuple<string, string>>()
                        {
                            new Tuple<string, string>("vid", historyItem.lVid.ToString()),
                            new Tuple<string, string>("indexpos", startPos.ToString()),
                        };
                        WelriTo.ReportEventWithPropParam("click/video_card", "点击视频卡片", propItems, module: "历史页", element: "视频卡片");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void WatchHistoryClear_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Button bt)
                {
                    // The button's Tag carries the group's date. It is captured by the lambda
                    // below and compared with sDate when the user answers. A null Tag throws here
                    // and lands in the catch.
                    var date = bt.Tag.ToString();
                    MsgBoxOption mo = new MsgBoxOption()
                    {
                        MsgText = "主人，真的要把我扔掉了么？",
                        OkContent = "是的",
                        CancelContent = "先不扔了",
                    };

                    // The callback runs later, when the dialog closes; nothing is removed when the
                    // user cancels.
                    mo.Act += ret =>  //ret 表示确认按钮的true false
                    {
                        if (ret)
                        {
                            // Only the first group whose date matches is cleared, because the loop
                            // breaks right after the removal call.
                            foreach (HistoryItemCard historyItemCard in HistoryVm.Instance.vHistoryItemCards)
                            {
                                if (historyItemCard.sDate == date)
                                {
                                    List<long> liveIDs = historyItemCard.vHistoryItems.Select(item => item.lPid).ToList();
                                    // A logged-in user's records are removed through
                                    // RemoveLiveHistoryItems, otherwise through
                                    // RemoveLocalLiveHistoryItems.
                                    if (HistoryVm.Instance.bIsLogin)
                                    {
                                        HistoryVm.Instance.RemoveLiveHistoryItems(liveIDs);
                                    }
                                    else
                                    {
                                        HistoryVm.Instance.RemoveLocalLiveHistoryItems(liveIDs);
                                    }
                                    LogHelper.LogInfo($"删除日期为{date}的直播记录，清除数量为{liveIDs.Count}");

                                    break;
                                }
                            }
                        }
                    };

                    // The dialog is shown asynchronously, so the clean-history report below is
                    // sent on every click, whatever the user later chooses.
                    MsgBoxService.ShowAsync(mo);
                    WelriTo.ReportEventWithPropParam("click/clean_history", "点击清空历史", null, module: "历史页", element: "清空记录");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same confirm-then-remove flow as the live clear, for one date group of videos. Removal
        /// goes through RemoveVideoHistoryItems in both login states, and no click event is
        /// reported.
        /// </summary>
        private void VideoHistoryClear_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Button bt)
                {
                    var date = bt.Tag.ToString();
                    MsgBoxOption mo = new MsgBoxOption()
                    {
                        MsgText = "主人，真的要把我扔掉了么？",
                        OkContent = "是的",
                        CancelContent = "先不扔了",
                    };

                    mo.Act += ret =>  //ret 表示确认按钮的true false
                    {
                        if (ret)
                        {
                            foreach (VideoHistoryGroup videoHistoryGroup in HistoryVm.Instance.vGroupedVideoHistory)
                            {
                                if (videoHistoryGroup.sDate == date)
                                {
                                    List<long> liveIDs = videoHistoryGroup.vHistoryItems.Select(item => item.lVid).ToList();
                                    HistoryVm.Instance.RemoveVideoHistoryItems(liveIDs);
                                    LogHelper.LogInfo($"删除日期为{date}的视频记录，清除数量为{liveIDs.Count}");

                                    break;
                                }
                            }
                        }
                    };

                    MsgBoxService.ShowAsync(mo);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The first notification after construction, whatever its value, only clears the flag and
        /// starts no timer. After that, a report is scheduled each time the live list becomes
        /// visible.
        /// </summary>
        private void WatchHistoryPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Boolean.TryParse(e.NewValue.ToString(), out Boolean isShow);

                if (_isWatchHistoryFirstTimeShow)
                {
                    _isWatchHistoryFirstTimeShow = false;
                }
                else
                {
                    if (isShow)
                    {
                        StartWatchReportTimer();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same first-notification skip as the live list, for the video list and its own flag.
        /// </summary>
        private void VideoHistoryPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Boolean.TryParse(e.NewValue.ToString(), out Boolean isShow);

                if (_isVideoHistoryFirstTimeShow)
                {
                    _isVideoHistoryFirstTimeShow = false;
                }
                else
                {
                    if (isShow)
                    {
                        StartVideoReportTimer();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Every scroll change restarts the debounce, so the visible cards are reported only once
        /// scrolling has been still for 1.5 s.
        /// </summary>
        private void WatchScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e) => StartWatchReportTimer();
        private void VideoScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e) => StartVideoReportTimer();

        private void StartWatchReportTimer()
        {
            try
            {
                // The timer is created on first use and reused afterwards; ReportWatchShow depends
                // on this, since it touches the timer without a null check.
                if (_watchReportTimer == null)
                {
                    _watchReportTimer = new DispatcherTimer();
                    _watchReportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    _watchReportTimer.Tick += ReportWatchShow;
                }

                // Stopping before Start resets the interval. A scroll at 0 s and another at 1 s
                // give a single tick at 2.5 s.
                if (_watchReportTimer.IsEnabled)
                {
                    _watchReportTimer.Stop();
                }

                _watchReportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void StartVideoReportTimer()
        {
            try
            {
                if (_videoReportTimer == null)
                {
                    _videoReportTimer = new DispatcherTimer();
                    _videoReportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    _videoReportTimer.Tick += ReportVideoShow;
                }

                if (_videoReportTimer.IsEnabled)
                {
                    _videoReportTimer.Stop();
                }

                _videoReportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ReportWatchShow(object? sender, EventArgs e)
        {
            try
            {
                // Stopping here makes each Start produce exactly one tick instead of a repeating
                // one.
                if (_watchReportTimer.IsEnabled)
                {
                    _watchReportTimer.Stop();
                }

                // A hidden grid reports nothing and leaves the reported-id set unchanged.
                if (WatchHistoryGrid.Visibility != Visibility.Visible)
                {
                    return;
                }
                if (WatchScrollViewer == null || HistoryVm.Instance.vHistoryItemCards == null)
                {
                    return;
                }

                // The sizes come from the view model. remainingHeight starts as the scroll offset,
                // which is the height of content scrolled above the viewport.
                double itemHeight = HistoryVm.Instance.WatchCardHeight;
                double itemWidth = HistoryVm.Instance.WatchCardWidth;
                double remainingHeight = WatchScrollViewer.VerticalOffset;
                double viewportHeight = WatchScrollViewer.ActualHeight;
                // The column count is re-derived from the viewer width and the card width that the
                // SizeChanged handler stored.
                int columnNum = (int)Math.Floor(WatchScrollViewer.ActualWidth / itemWidth);
                int startReportIndexOfAllCard = 0;
                int dateIndex = 0;
                List<string> reportItems = new List<string>();

                // 向中间填充上报数据
                void FillReport(int start, int end, int dateIndex)
                {
                    // Local helper that reports items [start, end) of one group, clamped to the
                    // group's size. The shared counter gives each added item its indexpos and
                    // advances only when an item is actually added.
                    HistoryItemCard card = HistoryVm.Instance.vHistoryItemCards[dateIndex];
                    if (start > end || start >= card.vHistoryItems.Count)
                    {
                        return;
                    }

                    for (int index = Math.Max(0, start); index < end && index < card.vHistoryItems.Count; index++)
                    {
                        HistoryItem item = card.vHistoryItems[index];
                        // An id already in the set is skipped, so each id is reported at most once
                        // until the set is cleared, even if it appears in several groups.
                        if (!_reportedWatchHistory.Contains(item.lPid))
                        {
                            // The doubled braces produce literal JSON braces; the values are
                            // numbers, so no escaping is applied.
                            string infoJson = $"{{\"anchor_uid\":\"{item.lPid}\",\"game_id\":\"{item.iGameId}\",\"indexpos\":\"{startReportIndexOfAllCard++}\"}}";
                            reportItems.Add(infoJson);
                            _reportedWatchHistory.Add(item.lPid);
                        }
                    }
                }

                // 计算需要上报的数据起始位置
                for (; dateIndex < HistoryVm.Instance.vHistoryItemCards.Count; dateIndex++)
                {
                    // Each group's height is its title, plus the login tip for group 0 when logged
                    // out, plus its rows times the card height. Groups lying wholly above the
                    // viewport are skipped, and their counts are added to the index base.
                    int itemCount = HistoryVm.Instance.vHistoryItemCards[dateIndex].vHistoryItems.Count;
                    int allRowNum = (int)Math.Ceiling((double)itemCount / columnNum);
                    int titleAndTipHeight = _itemsControlTitleHeight + ((!HistoryVm.Instance.bIsLogin && dateIndex == 0) ? _loginTipHeight : 0);
                    double itemsControlHeight = titleAndTipHeight + allRowNum * itemHeight;

                    // Example: offset 500, card height 106, 3 columns, logged in. Group 0 has 7
                    // items, so 3 rows and 36+318=354. 500-354=146 is not negative, so the group
                    // is skipped with base 7.
                    if (remainingHeight - itemsControlHeight >= 0)
                    {
                        startReportIndexOfAllCard += itemCount;
                        remainingHeight -= itemsControlHeight;
                    }
                    else
                    {
                        // Example continued: group 1 has 10 items, 4 rows, height 460. startRow =
                        // floor((146-36)/106) = 1. With viewport 600, the end row =
                        // ceil((146-36+600)/106) = 7. That reports indexes 3 through 9, with base
                        // 10.
                        int startRowInScreen = Math.Max(0, (int)((remainingHeight - titleAndTipHeight) / itemHeight));
                        int endRowOffsetInScreen = (int)Math.Ceiling((remainingHeight - titleAndTipHeight + viewportHeight) / itemHeight);
                        int reportStartIndex = startRowInScreen * columnNum;
                        int reportEndIndex = Math.Min(itemCount, endRowOffsetInScreen * columnNum);

                        startReportIndexOfAllCard += reportStartIndex;
                        FillReport(reportStartIndex, reportEndIndex, dateIndex);
                        // remainingHeight now goes negative by the part of this group below the
                        // viewport top (146-460=-314). Adding the viewport height next leaves the
                        // viewport pixels still free below this group (286).
                        remainingHeight -= itemsControlHeight;
                        break;
                    }
                }

                // 填充可见部分
                remainingHeight += viewportHeight;
                // Moves past the partly visible group. If the first loop ran off the end, this
                // index is past Count and the next loop does nothing.
                dateIndex++;

                for (; dateIndex < HistoryVm.Instance.vHistoryItemCards.Count; dateIndex++)
                {
                    // Groups after the first visible one never carry the login tip, because only
                    // group 0 has it and this loop starts at index 1 or later.
                    int itemCount = HistoryVm.Instance.vHistoryItemCards[dateIndex].vHistoryItems.Count;
                    int allRowNum = (int)Math.Ceiling((double)itemCount / columnNum);
                    int titleHeight = _itemsControlTitleHeight;
                    double itemsControlHeight = _itemsControlTitleHeight + allRowNum * itemHeight;

                    // A group that fits in the remaining space is reported whole. Example: 286
                    // left and a group of 5 items, 2 rows, 36+212=248, so all 5 are reported and
                    // 38 remains.
                    if (remainingHeight - itemsControlHeight >= 0)
                    {
                        remainingHeight -= itemsControlHeight;
                        FillReport(0, itemCount, dateIndex);
                    }
                    else
                    {
                        // If no more than the title fits, no cards of this group are on screen.
                        // Example: 38 left, minus the title 36, leaves 2, and ceil(2/106)=1 row,
                        // so the first 3 items are reported.
                        if (remainingHeight <= titleHeight)
                        {
                            break;
                        }
                        remainingHeight -= titleHeight;
                        int endRowInScreen = (int)Math.Ceiling(remainingHeight / itemHeight);
                        FillReport(0, Math.Min(itemCount, endRowInScreen * columnNum), dateIndex);
                        break;
                    }
                }

                // 执行上报
                StringBuilder infoJsonSb = new StringBuilder();
                // The collected items are sent as JSON arrays of up to ten: every tenth item, or
                // the last one, closes the array and reports it. For example, 23 items give
                // reports of 10, 10 and 3, and an empty list sends nothing.
                infoJsonSb.Append("[");
                int reportItemCount = 0;
                foreach (string reportItem in reportItems)
                {
                    infoJsonSb.Append(reportItem);
                    reportItemCount++;
                    if (reportItemCount % 10 == 0 || reportItemCount >= reportItems.Count)
                    {
                        infoJsonSb.Append("]");
                        List<Tuple<string, string>> propItems = new List<Tuple<string, string>>();
                        propItems?.Add(new Tuple<string, string>("content_list", infoJsonSb.ToString()));
                        WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片", propItems, module: "历史页", element: "直播卡片");
                        infoJsonSb.Clear();
                        infoJsonSb.Append("[");
                    }
                    else
                    {
                        infoJsonSb.Append(",");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same visible-range calculation and batching as ReportWatchShow, using the video timer,
        /// the video groups, _reportedVideoHistory and video ids. Here group 0 has no login-tip
        /// height.
        /// </summary>
        private void ReportVideoShow(object? sender, EventArgs e)
        {
            try
            {
                if (_videoReportTimer.IsEnabled)
                {
                    _videoReportTimer.Stop();
                }

                if (VideoHistoryGrid.Visibility != Visibility.Visible)
                {
                    return;
                }
                if (VideoScrollViewer == null || HistoryVm.Instance.vGroupedVideoHistory == null)
                {
                    return;
                }

                // The card height is the value VideoItemsControl_SizeChanged scaled from the
                // default proportions.
                double itemHeight = HistoryVm.Instance.VideoCardHeight;
                double itemWidth = HistoryVm.Instance.VideoCardWidth;
                double remainingHeight = VideoScrollViewer.VerticalOffset;
                double viewportHeight = VideoScrollViewer.ActualHeight;
                int columnNum = (int)Math.Floor(VideoScrollViewer.ActualWidth / itemWidth);
                int startReportIndexOfAllCard = 0;
                List<string> reportItems = new List<string>();

                // 向中间填充上报数据
                void FillReport(int start, int end, int dateIndex)
                {
                    VideoHistoryGroup card = HistoryVm.Instance.vGroupedVideoHistory[dateIndex];
                    if (start > end || start >= card.vHistoryItems.Count)
                    {
                        return;
                    }

                    for (int index = Math.Max(0, start); index < end && index < card.vHistoryItems.Count; index++)
                    {
                        VideoHistoryItem item = card.vHistoryItems[index];
                        if (!_reportedVideoHistory.Contains(item.lVid))
                        {
                            string infoJson = $"{{\"vid\":\"{item.lVid}\",\"indexpos\":\"{startReportIndexOfAllCard++}\"}}";
                            reportItems.Add(infoJson);
                            _reportedVideoHistory.Add(item.lVid);
                        }
                    }
                }

                // 计算需要上报的数据起始位置
                int dateIndex = 0;
                for (; dateIndex < HistoryVm.Instance.vGroupedVideoHistory.Count; dateIndex++)
                {
                    int itemCount = HistoryVm.Instance.vGroupedVideoHistory[dateIndex].vHistoryItems.Count;
                    int allRowNum = (int)Math.Ceiling((double)itemCount / columnNum);
                    int titleHeight = _itemsControlTitleHeight;
                    double itemsControlHeight = titleHeight + allRowNum * itemHeight;

                    if (remainingHeight - itemsControlHeight >= 0)
                    {
                        startReportIndexOfAllCard += itemCount;
                        remainingHeight -= itemsControlHeight;
                    }
                    else
                    {
                        // Same partial-group calculation as the live list: the first visible row
                        // within the group, and the row where the viewport ends, both converted to
                        // item indexes.
                        int startRowInScreen = Math.Max(0, (int)((remainingHeight - titleHeight) / itemHeight));
                        int endRowOffsetInScreen = (int)Math.Ceiling((remainingHeight - titleHeight + viewportHeight) / itemHeight);
                        int reportStartIndex = startRowInScreen * columnNum;
                        int reportEndIndex = Math.Min(itemCount, endRowOffsetInScreen * columnNum);

                        startReportIndexOfAllCard += reportStartIndex;
                        FillReport(reportStartIndex, reportEndIndex, dateIndex);
                        remainingHeight -= itemsControlHeight;
                        break;
                    }
                }

                // 填充可见部分
                remainingHeight += viewportHeight;
                dateIndex++;

                // Fills the rest of the viewport with whole groups, then the visible rows of the
                // last partly shown group, as in the live list.
                for (; dateIndex < HistoryVm.Instance.vGroupedVideoHistory.Count; dateIndex++)
                {
                    int itemCount = HistoryVm.Instance.vGroupedVideoHistory[dateIndex].vHistoryItems.Count;
                    int allRowNum = (int)Math.Ceiling((double)itemCount / columnNum);
                    int titleHeight = _itemsControlTitleHeight;
                    double itemsControlHeight = _itemsControlTitleHeight + allRowNum * itemHeight;

                    if (remainingHeight - itemsControlHeight >= 0)
                    {
                        remainingHeight -= itemsControlHeight;
                        FillReport(0, itemCount, dateIndex);
                    }
                    else
                    {
                        if (remainingHeight <= titleHeight)
                        {
                            break;
                        }
                        remainingHeight -= titleHeight;
                        int endRowInScreen = (int)Math.Ceiling(remainingHeight / itemHeight);
                        FillReport(0, Math.Min(itemCount, endRowInScreen * columnNum), dateIndex);
                        break;
                    }
                }

                // 执行上报
                StringBuilder infoJsonSb = new StringBuilder();
                infoJsonSb.Append("[");
                int reportItemCount = 0;
                foreach (string reportItem in reportItems)
                {
                    infoJsonSb.Append(reportItem);
                    reportItemCount++;
                    // Batches of ten, each sent as one content_list array.
                    if (reportItemCount % 10 == 0 || reportItemCount >= reportItems.Count)
                    {
                        infoJsonSb.Append("]");
                        List<Tuple<string, string>> propItems = new List<Tuple<string, string>>();
                        propItems?.Add(new Tuple<string, string>("content_list", infoJsonSb.ToString()));
                        WelriTo.ReportEventWithPropParam("show/video_card", "曝光视频卡片", propItems, module: "历史页", element: "视频卡片");
                        infoJsonSb.Clear();
                        infoJsonSb.Append("[");
                    }
                    else
                    {
                        infoJsonSb.Append(",");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Registered in the constructor as the view model's live-list change callback. Emptying
        /// the set lets cards in a changed list be reported again.
        /// </summary>
        private void ClearWatchReportedData()
        {
            _reportedWatchHistory.Clear();
        }

        /// <summary>
        /// Registered as the video-list change callback, with the same effect for video ids.
        /// </summary>
        private void ClearVideoReportedData()
        {
            _reportedVideoHistory.Clear();
        }

        /// <summary>
        /// The default widths set the minimum column width in the resize handlers, and the video
        /// width and height define the aspect ratio kept when cards are widened.
        /// </summary>
        public const double DefaultWatchCardWidth = 318;
        public const double DefaultWatchCardHeight = 106;
        public const double DefaultVideoCardWidth = 269;
        public const double DefaultVideoCardHeight = 217;

        /// <summary>
        /// Both timers are null until the first report is scheduled and are reused after that.
        /// </summary>
        private DispatcherTimer? _watchReportTimer;
        private DispatcherTimer? _videoReportTimer;

        /// <summary>
        /// Pixel heights of the login tip above the first live group when logged out, and of each
        /// group's title. The visible-range calculation assumes they match the rendered layout.
        /// </summary>
        private const int _loginTipHeight = 48;
        private const int _itemsControlTitleHeight = 36;

        /// <summary>
        /// Ids already reported as shown, one set per list. They stop repeat reports during
        /// scrolling until the view model callbacks clear them.
        /// </summary>
        private readonly HashSet<long> _reportedWatchHistory = new HashSet<long>();
        private readonly HashSet<long> _reportedVideoHistory = new HashSet<long>();

        /// <summary>
        /// Each flag is true until that list's first visibility notification.
        /// </summary>
        private bool _isWatchHistoryFirstTimeShow = true;
        private bool _isVideoHistoryFirstTimeShow = true;
    }
}
