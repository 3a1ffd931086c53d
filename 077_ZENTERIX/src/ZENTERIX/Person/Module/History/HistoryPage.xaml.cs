/*
 * Drives a history page with three lists: live-room watch records grouped by date, video records
 * grouped by date, and a horizontal strip of short-play records. It does this by wiring click,
 * size, scroll and visibility events to the shared PersonVM.Instance, which is also the
 * DataContext. Resize handlers compute card widths that the view model stores, and the exposure
 * code later reads them back to work out column counts. Scrolls and visibility changes restart a
 * 1500 ms debounce timer for each list; when it ticks, the page finds the cards inside the
 * viewport, skips keys already in that list's reported set, and sends the rest in batched JSON
 * arrays. Clear buttons delete records through the view model only after the user confirms in a
 * message box.
 */
using BelvaTra;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BelvaTra.MsgBox;
using Zenterix.Person.LocalProtocal;
using Zenterix.Person.ViewModel;
using BelvaTra.Login;
using System.Text;
using System.Windows.Threading;
using HistoryPageTabType = DaldeVio.Module.History.Model.HistoryPageTabType;
using VideoHistoryItem = DaldeVio.Module.History.Model.VideoHistoryItem;

namespace Zenterix.Person.Module.History
{
    /// <summary>
    /// HistoryPage.xaml 的交互逻辑
    /// </summary>
    public partial class HistoryPage : UserControl
    {
        #region 私有变量

        /// <summary>
        /// Base card sizes in device-independent pixels. The SizeChanged handlers use each width to
        /// pick a column count, and the video height keeps the video card's aspect ratio when the
        /// width is stretched.
        /// </summary>
        public const double DefaultWatchCardWidth = 318.0;
        public const double DefaultWatchCardHeight = 106.0;

        /// <summary>
        /// The video height scales by the same factor as the width. For example, a stretched width
        /// of 300 gives 300 / 269 * 217 ≈ 242.0.
        /// </summary>
        public const double DefaultVideoCardWidth = 269.0;
        public const double DefaultVideoCardHeight = 217.0;

        /// <summary>
        /// Created lazily by the Start...ReportTimer methods and then reused. Each acts as a
        /// one-shot debounce because its Tick handler stops it before doing any work.
        /// </summary>
        private DispatcherTimer _watchReportTimer = null;
        private DispatcherTimer _videoReportTimer = null;
        private DispatcherTimer _shortPlayReportTimer = null;

        /// <summary>
        /// Keys already reported for exposure: anchor lPid, video lVid, and an "AppId_Uid" string
        /// for short plays. A key stays until the matching Clear...ReportedData callback runs, so a
        /// card scrolled back into view is not reported a second time.
        /// </summary>
        HashSet<long> _reportedWatchHistory = new HashSet<long>();
        HashSet<long> _reportedVideoHistory = new HashSet<long>();
        HashSet<string> _reportedShortPlays = new HashSet<string>();

        // 防止第一次触发时的多余上报，因为看过的其实就不会再上报了
        bool _isWatchHistoryFirstTimeShow = true;
        /// <summary>
        /// Both flags swallow only the first IsVisibleChanged event of their list, whatever its new
        /// value. Every later change to visible restarts that list's timer.
        /// </summary>
        bool _isVideoHistoryFirstTimeShow = true;

        // 未登录多了一个提示条，将影响到叠加左侧显示的卡片数，需要区分位置
        private const int _loginTipHeight = 48;
        // 获取显示的高度偏移，需要去除标题的高度
        private const int _itemsControlTitleHeight = 36;

        #endregion

        #region 构造与加载

        /// <summary>
        /// 构造
        /// </summary>
        public HistoryPage()
        {
            InitializeComponent();
            // Snaps layout to whole device pixels, so cards stretched to fractional widths such as
            // 333.3 land on pixel boundaries.
            UseLayoutRounding = true;
            DataContext = PersonVM.Instance;
            // Plain assignment replaces any callbacks already stored on the singleton, so only the
            // most recently constructed page has its reported sets cleared when the view model
            // invokes them.
            PersonVM.Instance.OnLivesHistoryListChanged = ClearWatchReportedData;
            PersonVM.Instance.OnVideosHistoryListChanged = ClearVideoReportedData;
            PersonVM.Instance.OnShortsHistoryListChanged = ClearShortPlayReportedData;
        }

        /// <summary>
        /// 可见性检测，自动化曝光的判定源
        /// </summary>
        private void HistoryPageLayoutGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is a boxed bool read back through its string form. If parsing fails,
            // visible stays false and the page is marked hidden.
            bool.TryParse(e.NewValue.ToString(), out bool visible);
            PersonVM.Instance.IsHistoryPageVisible = visible;
        }

        /// <summary>
        /// 观看记录Tab按钮
        /// </summary>
        private void WatchHistoryTabRadio_Clicked(object sender, RoutedEventArgs e)
        {
            // The tab is set on the view model before EnterHistoryCards runs, so that call sees
            // the new tab value.
            PersonVM.Instance.HistoryPageTab = HistoryPageTabType.Watch;

            // 埋点上报
            PersonVM.Instance.EnterHistoryCards();
        }

        /// <summary>
        /// 视频记录Tab按钮
        /// </summary>
        private void VideoHistoryTabRadio_Clicked(object sender, RoutedEventArgs e)
        {
            PersonVM.Instance.HistoryPageTab = HistoryPageTabType.Video;

            // 埋点上报
            PersonVM.Instance.EnterHistoryCards();
        }
        #endregion

        #region 短剧记录

        /// <summary>
        /// 短剧左箭头按钮点击
        /// </summary>
        private void ShortPlayHistoryLeftBtn_Clicked(object sender, RoutedEventArgs e)
        {
            // Pages left by one viewport width. The ScrollChanged event that follows updates the
            // arrows, edge masks and exposure timer.
            double width = this.ShortPlayHistoryScrollViewer.ActualWidth;
            double nextHorizontalOffset = this.ShortPlayHistoryScrollViewer.HorizontalOffset - width;
            this.ShortPlayHistoryScrollViewer.ScrollToHorizontalOffset(nextHorizontalOffset);
        }

        /// <summary>
        /// 短剧右箭头按钮点击
        /// </summary>
        private void ShortPlayHistoryRightBtn_Clicked(object sender, RoutedEventArgs e)
        {
            // Pages right by one viewport width, mirroring the left button.
            double width = ShortPlayHistoryScrollViewer.ActualWidth;
            double nextHorizontalOffset = ShortPlayHistoryScrollViewer.HorizontalOffset + width;
            ShortPlayHistoryScrollViewer.ScrollToHorizontalOffset(nextHorizontalOffset);
        }

        #endregion

        #region 统一卡片

        /// <summary>
        /// 登录按钮点击
        /// </summary>
        private void Login_Clicked(object sender, RoutedEventArgs e)
        {
            // A click while already logged in does nothing. Otherwise the login service is started
            // with the window returned by FXService.GetTopWnd.
            if (!FXService.Instance.bLogined)
            {
                LoginService.Instance.Login(FXService.Instance.GetTopWnd());
            }
        }

        /// <summary>
        /// 观看ItemsControl的SizeChanged监听
        /// </summary>
        private void WatchItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Widths under one pixel are logged and ignored, so the view model keeps its last card
            // width instead of being set to zero.
            double controlWidth = e.NewSize.Width;
            if (controlWidth < 1)
            {
                LogHelper.LogError($"WatchItemsControl Width < 1");
                return;
            }
            // This fits as many whole default-width cards as the width allows, then stretches them
            // to fill the row. Example: a width of 1000 fits floor(1000/318)=3 cards, each 333.3
            // wide. A width below one card gives one column as wide as the control.
            new Action(() =>
            {
                double columnCount = Math.Max(1d, Math.Floor(controlWidth / DefaultWatchCardWidth));
                PersonVM.Instance.WatchCardWidth = controlWidth / columnCount;
            })();
        }

        /// <summary>
        /// 视频ItemsControl的SizeChanged监听
        /// </summary>
        private void VideoItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Uses the same sub-pixel guard as the watch list.
            double controlWidth = e.NewSize.Width;
            if (controlWidth < 1)
            {
                LogHelper.LogError($"VideoItemsControl Width < 1");
                return;
            }
            new Action(() =>
            {
                // Example: a width of 1000 fits floor(1000 / 269) = 3 columns, so each card is
                // 333.3 wide and 333.3 / 269 * 217 ≈ 268.9 tall, keeping the base proportions.
                double columnCount = Math.Max(1d, Math.Floor(controlWidth / DefaultVideoCardWidth));
                PersonVM.Instance.VideoCardWidth = controlWidth / columnCount;
                PersonVM.Instance.VideoCardHeight = PersonVM.Instance.VideoCardWidth / DefaultVideoCardWidth * DefaultVideoCardHeight;
            })();
        }

        /// <summary>
        /// 观看卡片点击
        /// </summary>
        private void WatchHistoryItem_Clicked(object sender, RoutedEventArgs e)
        {
            // Any exception from navigation or from the report call is logged and not rethrown out
            // of the click handler.
            try
            {
                // The button's Tag carries the bound record. Buttons whose Tag is not a
                // NewHistoryItem are ignored.
                if (sender is Button button && button.Tag is NewHistoryItem data && data != null)
                {
                    // 进入直播间
                    PersonVM.Instance.JumpLiveRoom(data, "历史记录列表");

                    // 埋点上报
                    int index = 0;
                    // indexpos is the item's position across all date groups flattened in order.
                    // For example, groups of 5 and 4 items with the clicked item third in the
                    // second group give 5 + 2 = 7. An item found in no group yields the total item
                    // count.
                    foreach (HistoryItemCard card in PersonVM.Instance.vHistoryItemCards)
                    {
                        if (card.vHistoryItems.Contains(data))
                        {
                            index += card.vHistoryItems.IndexOf(data);
                            break;
                        }
                        index += card.vHistoryItems.Count;
                    };
                    var content = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("anchor_uid", data.lPid.ToString()),
                        new Tuple<string, string>("game_id", data.iGameId.ToString()),
                        new Tuple<string, string>("indexpos", index.ToString()),
                    };
                    WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", content, "历史页", "直播卡片");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 视频卡片点击
        /// </summary>
        private void VideoHistoryItem_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same Tag pattern as the watch card, but with a VideoHistoryItem.
                if (sender is Button button && button.Tag is VideoHistoryItem data && data != null)
                {
                    // 进入视频页
                    PersonVM.Instance.JumpVideoPlay(data, "历史记录列表");

                    // 埋点上报
                    int index = 0;
                    // Same flattened-position count as the watch card click, but over the video
                    // date groups.
                    foreach (var videoHistoryGroup in PersonVM.Instance.vGroupedVideoHistory)
                    {
                        if (videoHistoryGroup.vHistoryItems.Contains(data))
                        {
                            index += videoHistoryGroup.vHistoryItems.IndexOf(data);
                            break;
                        }
                        index += videoHistoryGroup.vHistoryItems.Count;
                    };
                    var content = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("vid", data.lVid.ToString()),
                        new Tuple<string, string>("indexpos", index.ToString())
                    };
                    WelriTo.ReportEventWithPropParam("click/video_card", "点击视频卡片", content, "历史页", "视频卡片");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 短剧卡片点击
        /// </summary>
        private void ShortPlayHistoryItem_Clicked(object sender, RoutedEventArgs e)
        {
            // Reports only the mini program's AppId and Name; no list position is sent for
            // short-play clicks.
            if (sender is Button button && button.Tag is ShortPlayHistoryItem data && data != null)
            {
                // 播放短剧
                PersonVM.Instance.OpenMiniProgram(data);

                // 埋点上报
                var content = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("programsid", data.AppId.ToString()),
                    new Tuple<string, string>("programs_name", data.Name),
                };
                WelriTo.ReportEventWithPropParam("click/skit_card", "点击/短剧卡片", content, "历史页", "短剧卡片");
            }
        }
        #endregion

        #region 清空记录

        /// <summary>
        /// 观看清空记录按钮点击
        /// </summary>
        private void WatchHistoryClear_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Button button)
                {
                    // The button's Tag holds a date string that is matched against each group's
                    // sDate. A null Tag throws here, and the catch below logs it.
                    string date = button.Tag.ToString();
                    MsgBoxOption msgBoxOption = new MsgBoxOption
                    {
                        MsgText = "主人，真的要把我扔掉了么？",
                        OkContent = "是的",
                        CancelContent = "先不扔了"
                    };
                    // Runs after the user answers. Only a confirm deletes anything, and only the
                    // first group whose sDate equals the tag is removed.
                    msgBoxOption.Act += (ret) =>
                    {
                        if (ret)
                        {
                            foreach (HistoryItemCard card in PersonVM.Instance.vHistoryItemCards)
                            {
                                if (card.sDate == date)
                                {
                                    // Records are removed by anchor lPid, the same id that serves
                                    // as the exposure key.
                                    List<long> vLid = card.vHistoryItems.Select((NewHistoryItem item) => item.lPid).ToList();
                                    // Logged-in users delete on the server in one batch; otherwise
                                    // the locally stored history is edited instead.
                                    if (PersonVM.Instance.bIsLogin)
                                    {
                                        // 在线批量删除
                                        PersonVM.Instance.RemoveUserViewLiveHistoryBatch(vLid);
                                    }
                                    else
                                    {
                                        // 本地批量删除
                                        PersonVM.Instance.RemoveLocalWatchHistory(vLid);
                                    }

                                    LogHelper.LogInfo($"删除日期为{date}的直播记录，清除数量为{vLid.Count}");
                                    break;
                                }
                            }
                        }
                    };
                    // The clean_history event below does not depend on the answer: it is sent on
                    // each click whether or not the deletion is later confirmed.
                    MsgBoxService.ShowAsync(msgBoxOption);

                    // 埋点上报
                    WelriTo.ReportEventWithPropParam("click/clean_history", "点击清空历史", null, "历史页", "清空记录");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 视频清空记录按钮点击
        /// </summary>
        private void VideoHistoryClear_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Button button)
                {
                    // Mirrors the watch clear, but it always calls the online batch delete
                    // regardless of login state and sends no click report.
                    string date = button.Tag.ToString();
                    MsgBoxOption msgBoxOption = new MsgBoxOption
                    {
                        MsgText = "主人，真的要把我扔掉了么？",
                        OkContent = "是的",
                        CancelContent = "先不扔了"
                    };
                    msgBoxOption.Act += (ret) =>
                    {
                        if (ret)
                        {
                            foreach (var videoHistoryGroup in PersonVM.Instance.vGroupedVideoHistory)
                            {
                                if (videoHistoryGroup.sDate == date)
                                {
                                    List<long> vLid = videoHistoryGroup.vHistoryItems.Select((VideoHistoryItem item) => item.lVid).ToList();
                                    // 在线批量删除
                                    PersonVM.Instance.RemoveUserViewVideoHistoryBatch(vLid);

                                    LogHelper.LogInfo($"删除日期为{date}的视频记录，清除数量为{vLid.Count}");
                                    break;
                                }
                            }
                        }
                    };
                    MsgBoxService.ShowAsync(msgBoxOption);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 短剧清空记录按钮点击
        /// </summary>
        private void ShortPlayHistoryClear_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MsgBoxOption msgBoxOption = new MsgBoxOption
                {
                    MsgText = "主人，真的要把我扔掉了么？",
                    OkContent = "是的",
                    CancelContent = "先不扔了"
                };
                msgBoxOption.Act += (ret) =>
                {
                    // Deletes all short-play history rather than one date group. A logged-out user
                    // is passed uid 0.
                    if (ret) PersonVM.Instance.DeleteUserAllShortPlayHistory(FXService.Instance.bLogined ? FXService.Instance.lUid : 0);
                };
                MsgBoxService.ShowAsync(msgBoxOption);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion

        #region 上报

        /// <summary>
        /// The first change is swallowed even when it reports visible. Becoming hidden never stops
        /// a running timer; instead the tick handler re-checks the grid's Visibility before
        /// reporting.
        /// </summary>
        private void WatchHistoryPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool visible;
                bool.TryParse(e.NewValue.ToString(), out visible);
                if (_isWatchHistoryFirstTimeShow)
                {
                    _isWatchHistoryFirstTimeShow = false;
                }
                else
                {
                    if (visible)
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
        /// Same first-show handling as the watch list, using its own flag and timer.
        /// </summary>
        private void VideoHistoryPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool visible;
                bool.TryParse(e.NewValue.ToString(), out visible);
                if (_isVideoHistoryFirstTimeShow)
                {
                    _isVideoHistoryFirstTimeShow = false;
                }
                else
                {
                    if (visible)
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
        /// There is no first-show flag here, so each time the strip becomes visible its timer
        /// restarts.
        /// </summary>
        private void ShortPlayHistoryScrollViewer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool visible;
                bool.TryParse(e.NewValue.ToString(), out visible);
                if (visible)
                {
                    StartShortPlayReportTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Every scroll restarts the 1500 ms countdown. Exposure is therefore computed only after
        /// scrolling has paused for that long.
        /// </summary>
        private void WatchScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            StartWatchReportTimer();
        }

        private void VideoScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            StartVideoReportTimer();
        }

        /// <summary>
        /// Besides restarting the exposure timer, this sets the visibility of the paging arrows and
        /// the Offset of both edge masks from the current scroll position.
        /// </summary>
        private void ShortPlayHistoryScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                double offOset = this.ShortPlayHistoryScrollViewer.HorizontalOffset;
                double maxOffset = this.ShortPlayHistoryScrollViewer.ScrollableWidth;

                // A ScrollableWidth of about zero means every item fits in view. Both arrows hide,
                // and the masks sit at 0 and 1.
                if (Math.Abs(maxOffset) < 0.001)
                {
                    this.ShortPlayHistoryLeftButton.Visibility = Visibility.Hidden;
                    this.ShortPlayHistoryRightButton.Visibility = Visibility.Hidden;
                    this.ShortPlayListLeftMask.Offset = 0;
                    this.ShortPlayListRightMask.Offset = 1;
                }
                else
                {
                    // At the start only the right arrow shows and the right mask moves in to 0.96.
                    // At the end only the left arrow shows and the left mask moves to 0.04. In
                    // between, both arrows show and both masks move in.
                    if (offOset <= 0.0)
                    {
                        this.ShortPlayHistoryLeftButton.Visibility = Visibility.Hidden;
                        this.ShortPlayHistoryRightButton.Visibility = Visibility.Visible;
                        this.ShortPlayListLeftMask.Offset = 0;
                        this.ShortPlayListRightMask.Offset = 0.96;
                    }
                    else if (offOset >= maxOffset)
                    {
                        this.ShortPlayHistoryLeftButton.Visibility = Visibility.Visible;
                        this.ShortPlayHistoryRightButton.Visibility = Visibility.Hidden;
                        this.ShortPlayListLeftMask.Offset = 0.04;
                        this.ShortPlayListRightMask.Offset = 1;
                    }
                    else
                    {
                        this.ShortPlayHistoryLeftButton.Visibility = Visibility.Visible;
                        this.ShortPlayHistoryRightButton.Visibility = Visibility.Visible;
                        this.ShortPlayListLeftMask.Offset = 0.04;
                        this.ShortPlayListRightMask.Offset = 0.96;
                    }
                }

                // Runs for every ScrollChanged, including those raised by extent or viewport
                // changes, so exposure is recomputed once the strip settles.
                StartShortPlayReportTimer();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Stopping and then starting resets the interval, so repeated calls within 1500 ms keep
        /// pushing the tick back. The timer is created on the calling UI thread, so its tick can
        /// read layout properties directly.
        /// </summary>
        void StartWatchReportTimer()
        {
            try
            {
                if (_watchReportTimer == null)
                {
                    _watchReportTimer = new DispatcherTimer();
                    _watchReportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    _watchReportTimer.Tick += ReportWatchShow;
                }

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

        /// <summary>
        /// Same lazy-create and restart pattern as the watch timer, but ticking into
        /// ReportVideoShow.
        /// </summary>
        void StartVideoReportTimer()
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

        /// <summary>
        /// Same pattern again, ticking into ReportShortPlaysShow.
        /// </summary>
        void StartShortPlayReportTimer()
        {
            try
            {
                if (_shortPlayReportTimer == null)
                {
                    _shortPlayReportTimer = new DispatcherTimer();
                    _shortPlayReportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    _shortPlayReportTimer.Tick += ReportShortPlaysShow;
                }

                if (_shortPlayReportTimer.IsEnabled)
                {
                    _shortPlayReportTimer.Stop();
                }

                _shortPlayReportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Stopping first makes each restart produce a single tick. The early returns below leave
        /// the timer stopped until the next scroll or visibility change.
        /// </summary>
        void ReportWatchShow(object sender, EventArgs e)
        {
            try
            {
                if (_watchReportTimer.IsEnabled)
                {
                    _watchReportTimer.Stop();
                }

                // Checks only this grid's own Visibility property, not whether an ancestor hides
                // it.
                if (WatchHistoryGrid.Visibility != Visibility.Visible)
                {
                    return;
                }

                if (WatchScrollViewer == null || PersonVM.Instance.vHistoryItemCards == null)
                {
                    return;
                }

                // The height is read from the view model; this page only ever sets the width.
                double cardHeight = PersonVM.Instance.WatchCardHeight;
                double cardWidth = PersonVM.Instance.WatchCardWidth;
                double offset = WatchScrollViewer.VerticalOffset;
                double viewHeight = WatchScrollViewer.ActualHeight;
                // Columns come from the scroll viewer's width rather than the items control's. For
                // example, a viewer 1000 wide with cards 320 wide gives 3.
                int columns = (int)Math.Floor(WatchScrollViewer.ActualWidth / cardWidth);

                // Starts as the count of cards in groups and rows scrolled past. FillReport then
                // increments it only for the cards it actually reports.
                int startReportIndexOfAllCard = 0;

                int dateIdx = 0;
                List<string> reportItems = new List<string>();
                // Collects each not-yet-reported card in [start, end) of one date group as a JSON
                // object string and marks its lPid reported. A start beyond end or beyond the
                // group adds nothing.
                void FillReport(int start, int end, int dateIndex)
                {
                    var card = PersonVM.Instance.vHistoryItemCards[dateIndex];
                    if (start > end || start >= card.vHistoryItems.Count)
                        return;

                    for (int idx = Math.Max(0, start); idx < end && idx < card.vHistoryItems.Count; idx++)
                    {
                        var item = card.vHistoryItems[idx];
                        if (!_reportedWatchHistory.Contains(item.lPid))
                        {
                            // Builds objects such as
                            // {"anchor_uid":"123","game_id":"4","indexpos":"7"}, taking indexpos
                            // from the shared running counter.
                            var w = string.Format(@"{{""anchor_uid"":""{0}"",""game_id"":""{1}"",""indexpos"":""{2}""}}", item.lPid, item.iGameId, startReportIndexOfAllCard++);
                            reportItems.Add(w);
                            _reportedWatchHistory.Add(item.lPid);
                        }
                    }
                }

                // 以滚动条高度为基础，计算出当前屏幕上可见的卡片
                for (; dateIdx < PersonVM.Instance.vHistoryItemCards.Count; dateIdx++)
                {
                    // Each group is a 36-pixel title plus ceil(items / columns) card rows; the
                    // first group also includes the 48-pixel login tip when the user is logged
                    // out. Whole groups above the offset are subtracted and their items counted,
                    // and the group the offset lands in is the first partly visible one.
                    int curIndex = PersonVM.Instance.vHistoryItemCards[dateIdx].vHistoryItems.Count;
                    int rows = (int)Math.Ceiling((double)curIndex / columns);

                    int otherHeight = _itemsControlTitleHeight;
                    if (!PersonVM.Instance.bIsLogin && dateIdx == 0)
                    {
                        otherHeight += _loginTipHeight;
                    }
                    double blockHeball = otherHeight + rows * cardHeight;
                    if (offset - blockHeball >= 0)
                    {
                        startReportIndexOfAllCard += curIndex;
                        offset -= blockHeball;
                    }
                    else
                    {
                        // Worked example with 3 columns, card height 106, view height 400, offset
                        // 100 into this group and 10 items: the start row is (100 - 36) / 106 = 0,
                        // giving start 0. The end rows are ceil((400 + 64) / 106) = 5, giving end
                        // min(10, 15) = 10.
                        int start = Math.Max(0, (int)((offset - otherHeight) / cardHeight)) * columns;
                        int end = Math.Min(curIndex, (int)(Math.Ceiling((viewHeight + (offset - otherHeight)) / cardHeight)) * columns);
                        startReportIndexOfAllCard += start;
                        FillReport(start, end, dateIdx);
                        // After this subtraction, offset is the negative of the part of this group
                        // still below the top of the view.
                        offset -= blockHeball;
                        break;
                    }
                }

                // The screen height left below the partly visible group. For example, a view of
                // 400 with 150 of the group still showing leaves 250. The increment then moves on
                // to the next group.
                double leftOverHeight = viewHeight + offset;
                dateIdx++;
                for (; dateIdx < PersonVM.Instance.vHistoryItemCards.Count; dateIdx++)
                {
                    int curIndex = PersonVM.Instance.vHistoryItemCards[dateIdx].vHistoryItems.Count;
                    int rows = (int)Math.Ceiling((double)curIndex / columns);

                    int otherHeight = _itemsControlTitleHeight;
                    // Groups below are measured with a 36-pixel title and no login tip. A group
                    // that fits whole is reported in full. A group that is cut off reports
                    // ceil(remaining / card height) rows and ends the walk, and so does a leftover
                    // no taller than a title.
                    double blockHeball = 36 + rows * cardHeight;
                    if (leftOverHeight - blockHeball >= 0)
                    {
                        leftOverHeight -= blockHeball;
                        FillReport(0, curIndex, dateIdx);
                    }
                    else if (leftOverHeight > otherHeight)
                    {
                        leftOverHeight -= otherHeight;
                        // Example: 250 left minus 36 is 214, and ceil(214 / 106) = 3 rows, so up
                        // to 9 items with 3 columns.
                        int displayRows = (int)Math.Ceiling(leftOverHeight / cardHeight);
                        FillReport(0, Math.Min(curIndex, displayRows * columns), dateIdx);
                        break;
                    }
                    else
                    {
                        break;
                    }
                }

                // Items go out in arrays of up to 10 per event; for example, 23 items send three
                // events holding 10, 10 and 3. An empty list sends no event.
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                int count = 0;
                foreach (var ri in reportItems)
                {
                    sb.Append(ri);
                    ++count;
                    if (count % 10 == 0 || count >= reportItems.Count)
                    {
                        sb.Append("]");
                        List<Tuple<string, string>> content = new List<Tuple<string, string>>();
                        content?.Add(new Tuple<string, string>("content_list", sb.ToString()));
                        WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片", content, "历史页", "直播卡片");

                        sb.Clear();
                        sb.Append("[");
                    }
                    else
                    {
                        sb.Append(",");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Performs the same viewport walk as ReportWatchShow over the video date groups, keyed by
        /// lVid. The first group carries no login-tip height, and the card height is the one that
        /// follows the stretched width.
        /// </summary>
        void ReportVideoShow(object sender, EventArgs e)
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

                if (VideoScrollViewer == null || PersonVM.Instance.vGroupedVideoHistory == null)
                {
                    return;
                }

                double cardHeight = PersonVM.Instance.VideoCardHeight;
                double cardWidth = PersonVM.Instance.VideoCardWidth;
                double offset = VideoScrollViewer.VerticalOffset;
                double viewHeight = VideoScrollViewer.ActualHeight;
                int columns = (int)Math.Floor(VideoScrollViewer.ActualWidth / cardWidth);

                int startReportIndexOfAllCard = 0;

                int dateIdx = 0;
                List<string> reportItems = new List<string>();
                void FillReport(int start, int end, int dateIndex)
                {
                    var card = PersonVM.Instance.vGroupedVideoHistory[dateIndex];
                    if (start > end || start >= card.vHistoryItems.Count)
                        return;

                    for (int idx = Math.Max(0, start); idx < end && idx < card.vHistoryItems.Count; idx++)
                    {
                        var item = card.vHistoryItems[idx];
                        if (!_reportedVideoHistory.Contains(item.lVid))
                        {
                            // Each object carries only vid and indexpos, for example
                            // {"vid":"55","indexpos":"2"}.
                            var w = string.Format(@"{{""vid"":""{0}"",""indexpos"":""{1}""}}", item.lVid, startReportIndexOfAllCard++);
                            reportItems.Add(w);
                            _reportedVideoHistory.Add(item.lVid);
                        }
                    }
                }

                // 以滚动条高度为基础，计算出当前屏幕上可见的卡片
                for (; dateIdx < PersonVM.Instance.vGroupedVideoHistory.Count; dateIdx++)
                {
                    int curIndex = PersonVM.Instance.vGroupedVideoHistory[dateIdx].vHistoryItems.Count;
                    int rows = (int)Math.Ceiling((double)curIndex / columns);

                    int otherHeight = _itemsControlTitleHeight;
                    double blockHeball = otherHeight + rows * cardHeight;
                    if (offset - blockHeball >= 0)
                    {
                        startReportIndexOfAllCard += curIndex;
                        offset -= blockHeball;
                    }
                    else
                    {
                        int start = Math.Max(0, (int)((offset - otherHeight) / cardHeight)) * columns;
                        int end = Math.Min(curIndex, (int)(Math.Ceiling((viewHeight + (offset - otherHeight)) / cardHeight)) * columns);
                        startReportIndexOfAllCard += start;
                        FillReport(start, end, dateIdx);
                        offset -= blockHeball;
                        break;
                    }
                }

                double leftOverHeight = viewHeight + offset;
                dateIdx++;
                for (; dateIdx < PersonVM.Instance.vGroupedVideoHistory.Count; dateIdx++)
                {
                    int curIndex = PersonVM.Instance.vGroupedVideoHistory[dateIdx].vHistoryItems.Count;
                    int rows = (int)Math.Ceiling((double)curIndex / columns);

                    int otherHeight = _itemsControlTitleHeight;
                    double blockHeball = 36 + rows * cardHeight;
                    if (leftOverHeight - blockHeball >= 0)
                    {
                        leftOverHeight -= blockHeball;
                        FillReport(0, curIndex, dateIdx);
                    }
                    else if (leftOverHeight > otherHeight)
                    {
                        leftOverHeight -= otherHeight;
                        int displayRows = (int)Math.Ceiling(leftOverHeight / cardHeight);
                        FillReport(0, Math.Min(curIndex, displayRows * columns), dateIdx);
                        break;
                    }
                    else
                    {
                        break;
                    }
                }

                // Batches up to 10 objects per show/video_card event, the same as for live cards.
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                int count = 0;
                foreach (var ri in reportItems)
                {
                    sb.Append(ri);
                    ++count;
                    if (count % 10 == 0 || count >= reportItems.Count)
                    {
                        sb.Append("]");
                        List<Tuple<string, string>> content = new List<Tuple<string, string>>();
                        content?.Add(new Tuple<string, string>("content_list", sb.ToString()));
                        WelriTo.ReportEventWithPropParam("show/video_card", "曝光视频卡片", content, "历史页", "视频卡片");

                        sb.Clear();
                        sb.Append("[");
                    }
                    else
                    {
                        sb.Append(",");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void ReportShortPlaysShow(object sender, EventArgs e)
        {
            try
            {
                if (_shortPlayReportTimer.IsEnabled)
                {
                    _shortPlayReportTimer.Stop();
                }

                // Each slot is a 100-pixel card plus a 12-pixel gap, so slot positions are
                // multiples of 112.
                double itemWidth = 100 + 12; // item间隔12
                double viewWidth = this.ShortPlayHistoryScrollViewer?.ActualWidth ?? 0;
                if (viewWidth <= 0) return;
                
                double offset = ShortPlayHistoryScrollViewer.HorizontalOffset;
                // start is the first slot touching the left edge. viewEndOffset is the width left
                // after the rest of that slot, and end adds every slot it reaches, including a
                // partly visible one. Example: offset 50, width 500 gives start 0; 500 - 62 = 438,
                // and 438 / 112 is 3 remainder 102, so end = 4 and slots 0 to 4 inclusive are
                // checked.
                int start = (int)(offset / itemWidth);
                double viewEndOffset = viewWidth - (itemWidth - offset % itemWidth);
                int end = start + (int)(viewEndOffset / itemWidth) + (viewEndOffset % itemWidth > 0 ? 1 : 0);
                // end is clamped to the last index. With an empty list it becomes -1, and the loop
                // below does nothing.
                if (end > PersonVM.Instance.ShortPlayHistory.Count - 1)
                {
                    end = PersonVM.Instance.ShortPlayHistory.Count - 1;
                }
                
                List<string> reportItems = new List<string>();
                for (int i = start; i <= end; ++i)
                {
                    try
                    {
                        // The per-item try/catch logs a failing record without dropping the rest.
                        // Indexes beyond the list's current count are skipped.
                        if (PersonVM.Instance.ShortPlayHistory.Count <= i) continue;
                        var cur = PersonVM.Instance.ShortPlayHistory[i];
                        // The key combines AppId and Uid, so the same program under a different
                        // Uid counts as a new card.
                        var key = $"{cur.AppId}_{cur.Uid}";
                        if (_reportedShortPlays.Contains(key)) continue;
                        var content = $@"{{""programsid"":""{cur.AppId}"",""programs_name"":""{cur.Name}""}}";
                        reportItems.Add(content);
                        _reportedShortPlays.Add($"{cur.AppId}_{cur.Uid}");
                    }
                    catch (Exception exc)
                    {
                        LogHelper.LogError(exc.Message);
                    }
                }

                var sb = new StringBuilder();
                sb.Append("[");
                int count = 0;
                foreach (var ri in reportItems)
                {
                    sb.Append(ri);
                    ++ count;
                    // Short-play batches hold up to 5 items; for example, 12 items give events of
                    // 5, 5 and 2.
                    if (count % 5 == 0 || count >= reportItems.Count)
                    {
                        sb.Append("]");
                        if(sb.Length > 3) // 空奔溃保险判断
                        {
                            List<Tuple<string, string>> content = new List<Tuple<string, string>>();
                            content?.Add(new Tuple<string, string>("content_list", sb.ToString()));
                            WelriTo.ReportEventWithPropParam("show/skit_card", "曝光/短剧卡片", content, "历史页", "短剧卡片");
                        }
                        sb.Clear();
                        sb.Append("[");
                    }
                    else
                    {
                        sb.Append(",");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Invoked by the view model through the callback set in the constructor. Clearing lets
        /// every card of the new list be reported again the next time it is in view.
        /// </summary>
        void ClearWatchReportedData()
        {
            _reportedWatchHistory.Clear();
        }

        void ClearVideoReportedData()
        {
            _reportedVideoHistory.Clear();
        }

        void ClearShortPlayReportedData()
        {
            _reportedShortPlays.Clear();
        }

        #endregion
    }
}
