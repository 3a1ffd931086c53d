/*
 * Hosts the video page: binds to the shared VideoViewVM singleton, forwards its scroll, pagination
 * and tag-expand requests to the UI thread, and turns size, scroll, page, tab and button events
 * into view-model calls. It also reports which video cards were shown. Each scroll, or each signal
 * from the view model, restarts a 1.5 s timer. When the timer fires, the visible viewport
 * rectangle is compared with rectangles computed from each card's index. Cards that newly
 * intersect it are sent once as a JSON list. Card width and height come from the items panel
 * width, and the on-screen item count comes from the root grid size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Zenterix.VideoPage.Model;
using Zenterix.VideoPage.UI;
using BelvaTra.UI.Controls.Buttons;
using BelvaTra.UI;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Zenterix.VideoPage.Module.VideoView
{
    /// <summary>
    /// Interaction logic for VideoView.xaml
    /// </summary>
    public partial class VideoView : UserControl
    {
        /// <summary>
        /// Created lazily in StartReportTimer and reused; each restart pushes the report back, so
        /// it fires only after 1.5 s without a new scroll or signal.
        /// </summary>
        private DispatcherTimer _reportTimer;
        private static Thickness _videoItemMargin = new Thickness(6);
        /// <summary>
        /// Video ids already reported as shown. It is cleared only when the view model raises
        /// ActPrepareToReportShow, so a card is reported at most once between those signals.
        /// </summary>
        private readonly HashSet<long> ReportedVideoCardSet = new HashSet<long>();
        /// <summary>
        /// The visible part of the data panel in content coordinates: the top is shifted by the
        /// vertical scroll offset, so it can be compared directly with card rectangles laid out
        /// from index 0.
        /// </summary>
        private Rect _scrollViewerRect;
        private Thickness _dataPanelMargin = new Thickness(0);
        public const double DefaultCardWidth = 269;
        public const double DefaultCardHeight = 217;
        /// <summary>
        /// Items panel width used for the last card-size calculation; zero means none has been done
        /// yet.
        /// </summary>
        private double _lastChangedCardWidth = 0;

        /// <summary>
        /// Last page asked for by the pager or a tab switch, reused by the retry button.
        /// </summary>
        public int LastReqPageIndex => _lastReqPageIndex;

        private int _lastReqPageIndex = 1;

        public VideoView()
        {
            this.InitializeComponent();
            try
            {
                this.IsVisibleChanged += VideoView_IsVisibleChanged;

                // The singleton view model is shared, so its events are subscribed here and its
                // web-site host grid is set to this control's grid.
                this.DataContext = VideoViewVM.Instance;
                VideoViewVM.Instance.ActScrollToHome += OnActionScrollToHome;
                VideoViewVM.Instance.ActGoFirstPagination += OnActionGoFirstPage;
                VideoViewVM.Instance.ActCheckToShowExpand += OnActionCheckToShowExpand;
                VideoViewVM.Instance.ActPrepareToReportShow += () =>
                {
                    ReportedVideoCardSet.Clear();
                    StartReportTimer();
                };
                VideoViewVM.Instance.VideoWebSite = this.VideoWebSiteGrid;
                // A pending URL takes priority over the default one built from GetVideoUrl(0L, 0).
                if (!string.IsNullOrEmpty(VideoViewVM.Instance.WillOpenUrls))
                {
                    VideoViewVM.Instance.Navigate(VideoViewVM.Instance.WillOpenUrls);
                }
                else
                {
                    VideoViewVM.Instance.Navigate(VideoViewVM.Instance.GetVideoUrl(0L, 0));
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void VideoView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Becoming visible marks the UI as shown, which ReportCheck requires before
                // reporting, and resets the view model's day interval. Hiding clears the flag and
                // disposes the view model's timer.
                if (e.NewValue != null && (bool)e.NewValue)
                {
                    VideoViewVM.Instance.m_bUIVisible = true;
                    VideoViewVM.Instance.SetCurrentAndNextDayTimeInterval(false);
                }
                else
                {
                    VideoViewVM.Instance.m_bUIVisible = false;
                    VideoViewVM.Instance.DisposeTimer(); // 释放 timer 
                    return;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnActionScrollToHome()
        {
            try
            {
                // These view-model actions may be raised off the UI thread, so the work on
                // controls is marshalled to it.
                Helper.InvokeOnUIAsync(() =>
                {
                    VideoScrollViewer.ScrollToHome();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void OnActionGoFirstPage()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    VideoPagination.PageIndex = 1;
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnActionCheckToShowExpand()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    // A height of 0 means the tag list is not laid out yet, so the current button
                    // state is kept.
                    if (TagItemCtrl.ActualHeight == 0)
                    {
                        return;
                    }
                    // 40 is the collapsed MaxHeight set in FXIconButton_Click_1, so a list that
                    // reaches it has more tags than fit and needs the expand button.
                    if (TagItemCtrl.ActualHeight >= 40)
                    {
                        VideoViewVM.Instance.bExpandButtonShow = true;
                    }
                    else
                    {
                        VideoViewVM.Instance.bExpandButtonShow = false;
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Worked example: a viewport 2000 wide with left and right margins of 20 gives maxWidth
        /// 1960, which is capped to 1688. The rect then starts at the left margin and at top margin
        /// plus scroll offset, and is as tall as the viewport minus the top margin.
        /// </summary>
        private void UpdateScrollViewerRect()
        {
            var scrollViewer = VideoScrollViewer;
            _dataPanelMargin = DataPanel.Margin;
            var maxWidth = scrollViewer.ViewportWidth - _dataPanelMargin.Left - _dataPanelMargin.Right;
            var width = Math.Min(MAX_DATA_PANEL_WIDTH, maxWidth);
            _scrollViewerRect = new Rect(_dataPanelMargin.Left, _dataPanelMargin.Top + scrollViewer.VerticalOffset, width,
                scrollViewer.ViewportHeight - _dataPanelMargin.Top);
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                if (sender is ScrollViewer scrollViewer)
                {
                    // Requests more videos only at the true bottom. The non-zero checks stop this
                    // from firing when the content is too short to scroll.
                    if (scrollViewer.VerticalOffset != 0
                        && scrollViewer.ScrollableHeight != 0
                        && scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight)
                    {
                        VideoViewVM.Instance.InscreaseVideo();
                    }

                    // The rectangle is refreshed before the timer restarts, so the delayed report
                    // uses the latest scroll position.
                    UpdateScrollViewerRect();
                    StartReportTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                int width = (int)RootGrid.ActualWidth;
                int height = (int)RootGrid.ActualHeight;

                // Despite the names, row counts cards across the width and col counts rows down
                // the height. Example: 1100 x 700 gives 4 and 3, so 4 * (3 + 1) = 16 items are
                // asked for, enough to fill the screen plus one extra row.
                int row = (int)Math.Floor(width / (double)DefaultCardWidth);
                int col = (int)Math.Floor(height / (double)DefaultCardHeight);
                // A grid narrower than one card or shorter than one card gives 0 here, so the
                // count is left unchanged.
                if (row <= 0 || col <= 0)
                {
                    LogHelper.LogError($"cal screen list count error! row:{col}, col:{row}");
                    return; // 小于零说明，数据有问题
                }
                // 多显示一行
                int cnt = row * (col + 1);
                VideoViewVM.Instance.iOnScreenShowCount = cnt;
                VideoViewVM.Instance.FillUpScreenWithVideoItems();
                OnActionCheckToShowExpand();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnPagesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var clickButton = e.OriginalSource as Control;
                if (clickButton != null)
                {
                    // A Tag that does not parse leaves page at 0, and that 0 is what gets
                    // requested and remembered.
                    Int32.TryParse(clickButton.Tag.ToString(), out int page);
                    _lastReqPageIndex = page;
                    VideoViewVM.Instance.ReqVideoItems(page, false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ClassMarkRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FXTextRadio clickRadio = sender as FXTextRadio;
                if (clickRadio == null)
                {
                    return;
                }
                ClassModel tag = clickRadio.Tag as ClassModel;
                if (tag == null)
                {
                    return;
                }

                // The class name is stored here because Report later attaches it to every shown
                // card as its channel.
                VideoViewVM.Instance.iSelectedClassId = tag.iClassId;
                VideoViewVM.Instance.sReportSelectedClassName = tag.sClassName;
                _lastReqPageIndex = 1;  // 切换tab导航，始终请求第一页数据
                VideoViewVM.Instance.ReqVideoItems(1, false);


                List<Tuple<string, string>> lsProp = new List<Tuple<string, string>>();
                lsProp?.Add(new Tuple<string, string>("tab_name", tag.sClassName));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮", lsProp, "视频", "tab列表");

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Calls InitVideoView with true to reload the whole view.
        /// </summary>
        private void FXTextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                VideoViewVM.Instance.InitVideoView(true);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void FXTextButton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Re-requests the page remembered from the pager or the last tab switch; the true
                // flag separates this from a normal page click.
                VideoViewVM.Instance.ReqVideoItems(_lastReqPageIndex, true);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void FXIconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                VideoViewVM.Instance.bTagExpanded = true;
                // Expanding removes the height cap so every tag row shows; FXIconButton_Click_1
                // restores the 40 cap.
                TagItemCtrl.MaxHeight = Double.PositiveInfinity; // 点击之后不限定标题显示高度
                List<Tuple<string, string>> lsProp = new List<Tuple<string, string>>();
                lsProp?.Add(new Tuple<string, string>("tab_name", "展开标签列表"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮", lsProp, "视频", "tab列表");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void FXIconButton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                VideoViewVM.Instance.bTagExpanded = false;
                TagItemCtrl.MaxHeight = 40;
                List<Tuple<string, string>> lsProp = new List<Tuple<string, string>>();
                lsProp?.Add(new Tuple<string, string>("tab_name", "收起标签列表"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮", lsProp, "视频", "tab列表");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Upper limit on the data panel width used for the visible rectangle, so report
        /// hit-testing never uses a wider area.
        /// </summary>
        const double MAX_DATA_PANEL_WIDTH = 1688;
        private void StartReportTimer()
        {
            try
            {
                if (_reportTimer == null)
                {
                    _reportTimer = new DispatcherTimer();
                    //uc需求是滚动停止1.5s进行上报
                    _reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    _reportTimer.Tick += ReportCheck;
                }

                // Stopping and starting again resets the interval, which gives the debounce.
                if (_reportTimer.IsEnabled)
                {
                    _reportTimer.Stop();
                }

                _reportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ReportCheck(object sender, EventArgs e)
        {
            try
            {
                // Stopping here makes each start give at most one tick.
                if (_reportTimer.IsEnabled)
                {
                    _reportTimer.Stop();
                }

                // 非主页前台 或 数据未返回时，都不上报
                if (!VideoViewVM.Instance.m_bUIVisible
                    || VideoViewVM.Instance.eDataMode != VideoViewVM.DataMode.DATA_SUCCEED)
                {
                    return;
                }

                // The card scan runs on the thread pool. It reads the view model's video list, the
                // shared reported set and the cached rectangle without locks.
                Task.Run(DoVideoCardReport);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void DoVideoCardReport()
        {
            List<VideoModel> report = new List<VideoModel>();
            var notFind = true;
            // Assumes vVideos is in layout order, so visible cards form one unbroken run. Leading
            // cards outside the viewport are skipped, and the first miss after a hit ends the
            // scan.
            foreach (var item in VideoViewVM.Instance.vVideos)
            {
                // 检查是否已经上报过
                if (ReportedVideoCardSet.Contains(item.lVid))
                {
                    continue;
                }

                // Cards are located by index arithmetic rather than by asking the visual tree,
                // which is not reachable from this background thread.
                var videoCardRect = GetVideoCardRectByIndex(item.IndexInCurrentPage);
                if (!_scrollViewerRect.IntersectsWith(videoCardRect))
                {
                    if (notFind) // 一开始没有一个相交时，然后就没有了，退出循环
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }

                notFind = false;
                // A card is marked as reported before the report is sent, so a failed Report is
                // not retried for it.
                ReportedVideoCardSet.Add(item.lVid);
                report.Add(item);
            }

            if (report.Count > 0)
            {
                Report(report);
            }
        }

        private void Report(List<VideoModel> reportList)
        {
            try
            {
                //上报逻辑：进入【当前可视区域】视频卡片元素：视频ID，视频所属频道，位于当前频道的第几个元素（？），标签名称，专辑ID
                string jsonParamForJsce = JsonSerializer.Serialize(reportList
                    .Select(cardItem => new VideoCardReportJson()
                    {
                        VideoId = cardItem.lVid.ToString(),
                        IndexInCurrentPage = cardItem.IndexInCurrentPage.ToString(),
                        VideoChannel = VideoViewVM.Instance.sReportSelectedClassName,
                        TagName = cardItem.TagName,
                        CollectionId = cardItem.CollectionId,
                    }).ToList(), new JsonSerializerOptions()
                {
                    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                });
                var jParams = new List<Tuple<string, string>>() { new Tuple<string, string>("content_list", jsonParamForJsce) };

                BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/video_card", "曝光视频卡片", jParams, "视频", "视频卡片");
            }
            catch (Exception ex)
            {
                LogHelper.LogError("video page report error! " + ex.Message);
            }
        }

        private Rect GetVideoCardRectByIndex(int index)
        {
            try
            {
                var itemWidth = VideoViewVM.Instance.dVideoCardWidth;
                var itemHeight = VideoViewVM.Instance.dVideoCardHeight;
                // Example: a rect width of 1688 and a card width of 281.33 give 6 per row, so
                // index 8 maps to row 1, column 2. X is then 2 * 281.33 plus the left margin, and
                // width and height each lose 12 for the 6-unit item margins.
                int nItemPerRow = (int)Math.Floor(_scrollViewerRect.Width / itemWidth);
                // If the rect is narrower than one card, nItemPerRow is 0 and this integer
                // division throws. The catch then returns Rect.Empty, which intersects nothing, so
                // the card is treated as off-screen.
                int row = index / nItemPerRow;
                int col = index % nItemPerRow;
                return new Rect()
                {
                    X = col * itemWidth + _dataPanelMargin.Left,
                    Y = row * itemHeight + _dataPanelMargin.Top,
                    Width = itemWidth - _videoItemMargin.Left - _videoItemMargin.Right,
                    Height = itemHeight - _videoItemMargin.Top - _videoItemMargin.Bottom
                };
            }
            catch (Exception e)
            {
                LogHelper.LogError("GetVideoCardRectByIndex error!," + e.Message);
            }

            return Rect.Empty;
        }

        private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var w = e.NewSize.Width;
                // Changes under 0.1 are ignored, so layout passes of the same width do not
                // recompute card sizes.
                if (_lastChangedCardWidth > 0 && Math.Abs(_lastChangedCardWidth - w) < 0.1d)
                {
                    return;
                }

                _lastChangedCardWidth = w;
                // 281 is the slot width per card. Example: w = 1688 gives 6 columns, so each card
                // is 1688 / 6 = 281.33 wide and cards fill the row exactly.
                int m = (int)Math.Floor(w / 281);

                VideoViewVM.Instance.dVideoCardWidth = w / m;
                // Height keeps the default 269:217 ratio, so a 281.33-wide card is about 226.96
                // tall.
                VideoViewVM.Instance.dVideoCardHeight = VideoViewVM.Instance.dVideoCardWidth * DefaultCardHeight /
                                                        DefaultCardWidth;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ItemsControl_SizeChanged error!," + ex.Message);
            }
        }


    }
}
