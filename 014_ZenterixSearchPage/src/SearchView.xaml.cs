/*
 * Code-behind for the search results view: it binds to the shared SearchVM instance, hands the
 * view model callbacks that reset or scroll its tabs, and reports which result cards are on
 * screen. Scrolling, tab changes and becoming visible all restart a 3-second one-shot timer. When
 * it fires, the selected tab picks its ScrollViewer, and ReprotShowHelper maps scroll position and
 * row geometry to a range of item indices, then sends those items in batches of ten through
 * WelriTo. Tab selection records the current tab here and in the view model, and reloads that
 * tab's data at most once every 3 seconds. Reaching the bottom of the live or video list asks the
 * view model for more items.
 */
using BelvaTra;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Zenterix.SearchPage.ViewModel;
using ReportShowIndex = DaldeVio.Module.Search.ViewModel.ReportShowIndex;
using BelvaTra.UI;

namespace Zenterix.SearchPage
{
    /// <summary>
    /// SearchView.xaml 的交互逻辑
    /// </summary>
    public partial class SearchView : UserControl
    {
        public static readonly int _normalGap = 6 + 25;     //阴影区域宽度 + 用来控制上下滚动的额外显示的区域
        /// <summary>
        /// One-shot report timer, created on first use by StartReportTimer and stopped in its own
        /// Tick handler, so it fires once per restart.
        /// </summary>
        private DispatcherTimer reportTimer = null;
        /// <summary>
        /// The shared SearchVM singleton; the view also stores itself and several callbacks on it.
        /// </summary>
        private SearchVM _vm;
        /// <summary>
        /// Index of the selected tab: 0 summary (svHome), 1 presenter (svPresenter), 2 live
        /// (svLive), 3 video (svVideo); set by TabCtrl_SelectionChanged and read when the report
        /// timer fires.
        /// </summary>
        public int _iSelectedTab = 0;
        /// <summary>
        /// ScrollViewer chosen for the current report; as a field rather than a local, it keeps the
        /// previous tick's viewer when the tab index is outside 0-3.
        /// </summary>
        private ScrollViewer SCViewer = null;
        /// <summary>
        /// Per-tab timestamps, in DateTime ticks, of the last handled selection; a reselection of
        /// the same tab within 3 seconds is not reported or reloaded.
        /// </summary>
        private long lLastHomeClickTime = 0;
        private long lLastPresenterClickTime = 0;
        private long lLastLiveClickTime = 0;
        private long lLastVideoClickTime = 0;
        public SearchView()
        {
            InitializeComponent();
            // The view model is a singleton, so every SearchView binds to the same data; the
            // back-reference lets the view model reach this view.
            DataContext = _vm = SearchVM.Instance;
            _vm.searchView = this;
            this.UseLayoutRounding = true;

            // Callbacks the view model invokes to reset the tab selection or scroll a tab's list
            // to its top; each one runs its UI work inside Helper.InvokeOnUIAsync.
            _vm.ResetTabAction = ResetTab;
            _vm.PresenterPageScrollToHomeAction = PresenterPageScrollToHome;
            _vm.VideoPageScrollToHomeAction = VideoPageScrollToHome;
            _vm.LivePageScrollToHomeAction = LivePageScrollToHome;

            IsVisibleChanged += SearchView_IsVisibleChanged;
            SizeChanged += SearchView_SizeChanged;
            Loaded += SearchView_Loaded;
            Unloaded += SearchView_Unloaded;
        }

        #region Report show event
        /// <summary>
        /// Shared by all four scroll viewers (hooked in SearchView_Loaded): any scroll restarts the
        /// report countdown instead of reporting at once.
        /// </summary>
        void SCViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                StartReportTimer();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void StartReportTimer()
        {
            try
            {
                // The Tick handler is attached only when the timer is created, so repeated calls
                // never add duplicate handlers.
                if (reportTimer == null)
                {
                    reportTimer = new DispatcherTimer();
                    reportTimer.Interval = TimeSpan.FromMilliseconds(3000);
                    reportTimer.Tick += ReportShowEvent_timer;
                }

                // Stopping and starting again restarts the 3000 ms countdown, so a burst of scroll
                // events leads to a single report 3 seconds after the last of them.
                if (reportTimer.IsEnabled)
                {
                    SCViewer = null;
                    reportTimer.Stop();
                }
                reportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Runs once per countdown: it reports the cards visible in the selected tab's list. It
        /// skips the report when the control is hidden, no ScrollViewer is known, or the viewer has
        /// no size yet.
        /// </summary>
        void ReportShowEvent_timer(object sender, EventArgs e)
        {
            try
            {
                // Stopping here makes the timer one-shot; only the next StartReportTimer call
                // schedules another report.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }

                // Only this control's own Visibility is checked here; becoming invisible for other
                // reasons is handled by SearchView_IsVisibleChanged, which stops the timer.
                if (this.Visibility != Visibility.Visible)
                {//界面隐藏时不上报
                    return;
                }

                // Maps the tab index to its ScrollViewer; the default case leaves SCViewer as it
                // was.
                switch (_iSelectedTab)
                {
                    case 0:
                    {
                        SCViewer = svHome;
                        break;
                    }
                    case 1:
                    {
                        SCViewer = svPresenter;
                        break;
                    }
                    case 2:
                    {
                        SCViewer = svLive;
                        break;
                    }
                    case 3:
                    {
                        SCViewer = svVideo;
                        break;
                    }
                    default:
                        break;
                }

                if (SCViewer == null || _vm == null)
                {
                    return;
                }

                
                double Height = SCViewer.ActualHeight;
                double Width = SCViewer.ActualWidth;

                // A zero ActualHeight or ActualWidth means the viewer is not laid out or is
                // collapsed, so nothing in it can be on screen.
                if (Height > 0 && Width > 0)
                {
                    // The summary tab reports its four sections; each other tab reports its single
                    // list.
                    if (SCViewer == svHome)
                    {
                        ReportHomeShow();
                    }
                    else if (SCViewer == svPresenter)
                    {
                        ReportPresenterShow();
                    }
                    else if (SCViewer == svLive)
                    {
                        ReportLiveShow();
                    }
                    else if (SCViewer == svVideo)
                    {
                        ReportVideoShow();
                    }
                }                
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        /// <summary>
        /// Each summary section is measured with its own control's items per line, item height and
        /// margin, and is reported under its own ReportShowIndex.
        /// </summary>
        private void ReportHomeShow()
        {
            ReprotShowHelper(GameCtrl.LineNum, GameCtrl.ItemHeight, GameCtrl.MarginHor, ReportShowIndex.Game);
            ReprotShowHelper(PresenterCtrl.LineNum, PresenterCtrl.ItemHeight, PresenterCtrl.MarginHor, ReportShowIndex.SummaryPresenter);
            ReprotShowHelper(GameShowControl.LineNum, GameShowControl.ItemHeight, GameShowControl.MarginHor, ReportShowIndex.SummaryLive);
            ReprotShowHelper(VideoShowControl.LineNum, VideoShowControl.ItemHeight, VideoShowControl.MarginHor, ReportShowIndex.SummaryVideo);
        }

        private void ReportPresenterShow()
        {
            ReprotShowHelper(PresenterCtrl.LineNum, PresenterCtrl.ItemHeight, PresenterCtrl.MarginHor, ReportShowIndex.Presenter);
        }

        private void ReportLiveShow()
        {
            ReprotShowHelper(GameShowControl.LineNum, GameShowControl.ItemHeight, GameShowControl.MarginHor, ReportShowIndex.Live);
        }

        private void ReportVideoShow()
        {
            ReprotShowHelper(VideoShowControl.LineNum, VideoShowControl.ItemHeight, VideoShowControl.MarginHor, ReportShowIndex.Video);
        }

        /// <summary>
        /// Works out which items of one list lie inside the container's viewport and reports them.
        /// LineNum is items per row, ItemHeight the height of a row's items, and MarginHor the
        /// margin above and below each row. Rows are laid out from dDeltaHeight, the list's top
        /// relative to the viewport's top. Exceptions are logged with the type and swallowed.
        /// </summary>
        private void ReprotShowHelper(int LineNum, double ItemHeight, double MarginHor, ReportShowIndex type)
        {
            try
            {
                // A zero LineNum would make the row count below divide by zero; a zero height or
                // margin leaves no usable geometry.
                if (LineNum == 0 || ItemHeight == 0 || MarginHor == 0)
                {
                    return;
                }

                double dDeltaHeight = 0;
                ScrollViewer kContainer = null;

                //上报信息
                string strPageTitle = "";
                string strPage = "";
                string strTitle = "";
                string strEvent = "";
                int Count = -1;

                // Summary sections sit inside svHome, so their offset is the section control's top
                // mapped into svHome's coordinates, which already includes the scroll position.
                // Each case also picks the event name, the page texts and the view-model list
                // whose Count bounds the indices.
                switch (type)
                {
                    case ReportShowIndex.Game:
                    {        //标签游戏展示
                        kContainer = svHome;
                        dDeltaHeight = SummaryClassCtrl.TransformToAncestor(kContainer).Transform(new Point(0, 0)).Y;
                        strEvent = "show/game_card";
                        strPageTitle = "曝光品类卡片";
                        strPage = "搜索结果页";
                        strTitle = "综合/品类卡片";
                        Count = _vm.vClassInfoShow.Count;
                    }
                    break;
                    case ReportShowIndex.SummaryPresenter:
                    {      //标签主播展示
                        kContainer = svHome;
                        dDeltaHeight = SummaryPresenterCtrl.TransformToAncestor(kContainer).Transform(new Point(0, 0)).Y;
                        strEvent = "show/anchor_card";
                        strPageTitle = "曝光主播卡片";
                        strPage = "搜索结果页";
                        strTitle = "综合/主播卡片";
                        Count = _vm.vSummaryPresenterInfo.Count;
                    }
                    break;
                    case ReportShowIndex.SummaryLive:
                    {         //标签直播展示
                        kContainer = svHome;
                        dDeltaHeight = SummaryLiveCtrl.TransformToAncestor(kContainer).Transform(new Point(0, 0)).Y;
                        strEvent = "show/live_card";
                        strPageTitle = "曝光直播卡片";
                        strPage = "搜索结果页";
                        strTitle = "综合/直播卡片";
                        Count = _vm.vSummarySubChannelInfo.Count;
                    }
                    break;
                    case ReportShowIndex.SummaryVideo:
                    {         //标签视频展示
                        kContainer = svHome;
                        dDeltaHeight = SummaryVideoCtrl.TransformToAncestor(kContainer).Transform(new Point(0, 0)).Y;
                        strEvent = "show/video_card";
                        strPageTitle = "曝光视频卡片";
                        strPage = "搜索结果页";
                        strTitle = "综合/视频卡片";
                        Count = _vm.vSummaryVideoInfo.Count;
                    }
                    break;
                    case ReportShowIndex.Presenter:
                    {         //主播展示
                        kContainer = svPresenter;
                        // On a dedicated tab the list starts at the top of the scroll content, so
                        // its top in viewport coordinates is minus the scroll offset, e.g. -250
                        // after scrolling 250 pixels down.
                        dDeltaHeight = -kContainer.VerticalOffset;
                        strEvent = "show/anchor_card";
                        strPageTitle = "曝光主播卡片";
                        strPage = "搜索结果页";
                        strTitle = "主播/主播卡片";
                        Count = _vm.vPresenterInfo.Count;
                    }
                    break;
                    case ReportShowIndex.Live:
                    {         //直播展示
                        kContainer = svLive;
                        dDeltaHeight = -kContainer.VerticalOffset;
                        strEvent = "show/live_card";
                        strPageTitle = "曝光直播卡片";
                        strPage = "搜索结果页";
                        strTitle = "直播/直播卡片";
                        Count = _vm.vSubChannelInfo.Count;
                    }
                    break;
                    case ReportShowIndex.Video:
                    {         //视频展示
                        kContainer = svVideo;
                        dDeltaHeight = -kContainer.VerticalOffset;
                        strEvent = "show/video_card";
                        strPageTitle = "曝光视频卡片";
                        strPage = "搜索结果页";
                        strTitle = "视频/视频卡片";
                        Count = _vm.vVideoInfo.Count;
                    }
                    break;
                    default:
                    {
                        LogHelper.LogError("ReprotShow error, illegal type.");
                        return;
                    }
                }

                //需要展示的行数
                int iLineCount = 0;
                int iBeginIndex = -1;
                int iEndIndex = -1;
                // With no items both indices stay -1, and the report loop below never runs.
                if (Count != 0)
                {
                    // Rounds Count / LineNum up. With LineNum 3, Count 7 gives 7/3 + 1 = 3 rows.
                    // Count 6 gives 6/3 + 1 = 3, and one row is then removed, leaving 2.
                    iLineCount = Count / LineNum + 1;
                    if (Count % LineNum == 0)
                    {//如果需要展示的数据刚好够一行，少余出来的一行去掉
                        iLineCount -= 1;
                    }

                    //计算实际展示的索引区间
                    for (int i = 0; i < iLineCount; i++)
                    {
                        //右侧控制显示的区域在Margin内
                        double dRightLineTop = dDeltaHeight + (ItemHeight + 2 * MarginHor) * i + MarginHor;
                        // Row i takes a slot of ItemHeight + 2 * MarginHor starting at
                        // dDeltaHeight, and its cards run from MarginHor below the slot top to
                        // MarginHor above the slot bottom. Example: dDeltaHeight -100, ItemHeight
                        // 180 and MarginHor 10 give 200-pixel slots, so row 0 spans -90..90, row 1
                        // 110..290 and row 2 310..490.
                        double dRightLineBottom = dDeltaHeight + (ItemHeight + 2 * MarginHor) * (i + 1) - MarginHor;
                        // The first row whose bottom lies within the viewport sets the start
                        // index, so a row cut off at the top still counts if its lower edge shows.
                        // In the example with a 400-pixel viewport, row 0's bottom at 90
                        // qualifies, so iBeginIndex is 0.
                        if (iBeginIndex == -1 && dRightLineBottom >= 0 && dRightLineBottom <= kContainer.ActualHeight)
                        {
                            iBeginIndex = i * LineNum;
                        }

                        // Each row whose top lies strictly inside the viewport moves the end index
                        // past that row, capped at Count. In the example rows 1 and 2 (tops 110
                        // and 310) qualify, so with LineNum 3 and Count 12 the items reported are
                        // 0 through 8 (iEndIndex 9).
                        if (dRightLineTop > 0 && dRightLineTop < (0 + kContainer.ActualHeight))
                        {
                            iEndIndex = (i + 1) * LineNum;
                            if (iEndIndex > Count)
                            {
                                iEndIndex = Count;
                            }
                        }
                    }

                    // Reached when a start row was found but no row top lay inside the viewport,
                    // which leaves iEndIndex at -1; the range then runs to the end of the list.
                    if (iEndIndex < iBeginIndex)
                    {
                        iEndIndex = Count;
                    }

                    // A row top was inside the viewport but no row bottom was, so the start is set
                    // one row before the end index, and never below 0.
                    if (iEndIndex != -1 && iBeginIndex == -1)
                    {//高度页全部元素数量较少，阅读区域较大，所以最终高度是一行
                        iBeginIndex = iEndIndex - LineNum;
                        if (iBeginIndex < 0)
                        {
                            iBeginIndex = 0;
                        }
                    }
                }
                
                // Builds one JSON object per item from iBeginIndex up to iEndIndex - 1, with i >=
                // Count as a further bound.
                List<string> TmpList = new List<string>();
                for (int i = iBeginIndex; i < iEndIndex; i++)
                {
                    if (i >= Count)
                    {
                        break;
                    }

                    string strJson = "";
                    // Each object carries the item's id fields and indexpos, its position in the
                    // list.
                    switch (type)
                    {
                        case ReportShowIndex.Game:
                        {        //标签游戏展示
                            ZENTERIX.SSGameInfo kGameInfo = _vm.vClassInfoShow[i];
                            strJson = string.Format(@"{{""game_id"":""{0}"",""indexpos"":""{1}""}}", kGameInfo.iGameId, i);
                        }
                        break;
                        case ReportShowIndex.SummaryPresenter:
                        {      //标签主播展示
                            ZENTERIX.SSPresenterInfo kPresenter = _vm.vSummaryPresenterInfo[i];
                            strJson = string.Format(@"{{""anchor_uid"":""{0}"",""game_id"":""{1}"",""indexpos"":""{2}""}}", kPresenter.lPresenterId, kPresenter.iGameId, i);
                        }
                        break;
                        case ReportShowIndex.SummaryLive:
                        {         //标签直播展示
                            ZENTERIX.LiveChannelInfo kSubChannel = _vm.vSummarySubChannelInfo[i];
                            strJson = string.Format(@"{{""anchor_uid"":""{0}"",""game_id"":""{1}"",""indexpos"":""{2}""}}", kSubChannel.lPuid, kSubChannel.iGameId, i);
                        }
                        break;
                        case ReportShowIndex.SummaryVideo:
                        {         //标签视频展示
                            ZENTERIX.MomentInfo kMomentInfo = _vm.vSummaryVideoInfo[i];
                            strJson = string.Format(@"{{""vid"":""{0}"",""indexpos"":""{1}""}}", kMomentInfo.tVideoInfo.lVid, i);
                        }
                        break;
                        case ReportShowIndex.Presenter:
                        {         //主播展示
                            // Presenter and live positions are offset by the current page number
                            // times 60: with iPresenterCurrentPage 2 and i 5, indexpos is 125. The
                            // other lists use i directly.
                            int iIndexPos = _vm.iPresenterCurrentPage * 60 + i;
                            ZENTERIX.SSPresenterInfo kPresenter = _vm.vPresenterInfo[i];
                            strJson = string.Format(@"{{""anchor_uid"":""{0}"",""game_id"":""{1}"",""indexpos"":""{2}""}}", kPresenter.lPresenterId, kPresenter.iGameId, iIndexPos);
                        }
                        break;
                        case ReportShowIndex.Live:
                        {         //直播展示
                            int iIndexPos = _vm.iLiveCurrentPage * 60 + i;
                            ZENTERIX.LiveChannelInfo kSubChannel = _vm.vSubChannelInfo[i];
                            strJson = string.Format(@"{{""anchor_uid"":""{0}"",""game_id"":""{1}"",""indexpos"":""{2}""}}", kSubChannel.lPuid, kSubChannel.iGameId, iIndexPos);
                        }
                        break;
                        case ReportShowIndex.Video:
                        {         //视频展示
                            ZENTERIX.MomentInfo kMomentInfo = _vm.vVideoInfo[i];
                            strJson = string.Format(@"{{""vid"":""{0}"",""indexpos"":""{1}""}}", kMomentInfo.tVideoInfo.lVid, i);
                        }
                        break;
                        default:
                            break;
                    }

                    TmpList.Add(strJson);
                }


                    // Sends the objects as JSON arrays under content_list, at most ten per event:
                    // 23 items go out as three events with 10, 10 and 3 entries. An empty list
                    // sends nothing.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("[");
                    int iCount = 0;
                    foreach (string item in TmpList)
                    {
                        sb.Append(item);
                        iCount += 1;
                        // A batch closes after every tenth item or at the last item, and the
                        // builder then restarts with an opening bracket for the next batch;
                        // otherwise a comma separates items.
                        if (iCount % 10 == 0 || iCount >= TmpList.Count)
                        {
                            sb.Append("]");
                            //上报数据并清空
                            List<Tuple<string, string>> extInfos = new List<Tuple<string, string>>()
                            {
                                new Tuple<string, string>("content_list", sb.ToString()),
                            };
                           
                            WelriTo.ReportEventWithPropParam(strEvent, strPageTitle, extInfos, strPage, strTitle);
                            sb.Clear();
                            sb.Append("[");
                        }
                        else
                        {
                            sb.Append(",");
                        }
                    }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(string.Format("{0}, type={1}", ex.ToString(), type));
            }
          
        }

        #endregion

        /// <summary>
        /// Hiding stops any pending report and lets the view model clear. Showing restarts the
        /// countdown and lets the view model show again, so a report follows 3 seconds after the
        /// view appears.
        /// </summary>
        void SearchView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                //关闭界面
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                _vm?.Clear();
            }
            else
            {
                StartReportTimer();
                _vm?.Show();
            }
        }

        /// <summary>
        /// Sends the initial size to the view model, hooks the shared report handler on all four
        /// scroll viewers and the view model's video-bottom event, then loads the game search view
        /// into SummaryGameView.
        /// </summary>
        void SearchView_Loaded(object sender, RoutedEventArgs e)
        {
            _vm.ChangeTabSize(this.ActualWidth, this.ActualHeight);
            svHome.ScrollChanged += SCViewer_ScrollChanged;
            svPresenter.ScrollChanged += SCViewer_ScrollChanged;
            svLive.ScrollChanged += SCViewer_ScrollChanged;
            svVideo.ScrollChanged += SCViewer_ScrollChanged;
            _vm.VideoScBottomCall += onVideoScBottomCall;
            // 加载游戏搜索模块
            SearchCtrlVm.Instance().LoadGameSearchView(SummaryGameView);
        }

        /// <summary>
        /// Removes the handlers added in SearchView_Loaded. While subscribed, the shared view model
        /// holds a reference to this view through VideoScBottomCall.
        /// </summary>
        void SearchView_Unloaded(object sender, RoutedEventArgs e)
        {
            svHome.ScrollChanged -= SCViewer_ScrollChanged;
            svPresenter.ScrollChanged -= SCViewer_ScrollChanged;
            svLive.ScrollChanged -= SCViewer_ScrollChanged;
            svVideo.ScrollChanged -= SCViewer_ScrollChanged;
            _vm.VideoScBottomCall -= onVideoScBottomCall;
        }

        /// <summary>
        /// Keeps the view model's tab size in step with the control's actual size; errors are
        /// logged with the full exception text.
        /// </summary>
        void SearchView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                _vm.ChangeTabSize(this.ActualWidth, this.ActualHeight);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// Called by the view model; the scroll runs inside Helper.InvokeOnUIAsync.
        /// </summary>
        private void PresenterPageScrollToHome()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    svPresenter.ScrollToHome();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void LivePageScrollToHome()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    svLive.ScrollToHome();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void VideoPageScrollToHome()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    svVideo.ScrollToHome();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Selects the summary tab, which raises TabCtrl_SelectionChanged when the selection
        /// changes, then scrolls its list to the top.
        /// </summary>
        private void ResetTab()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    this.homeTabItem.IsSelected = true;
                    this.svHome.ScrollToHome();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Loads more live items once the viewer is at its bottom, where VerticalOffset equals
        /// ScrollableHeight within 0.001 to allow for floating-point values. A list too short to
        /// scroll has both at 0, so it also counts as being at the bottom.
        /// </summary>
        private void svLive_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer scv = sender as ScrollViewer;
                if (scv != null)
                {
                    //滚动到底部
                    if (Math.Abs(scv.VerticalOffset - scv.ScrollableHeight) < 0.001)
                    {
                        _vm?.IncreaseLiveData();
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void svVideo_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                onVideoScBottomCall();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same bottom check for svVideo. It is reached both from that viewer's scroll handler and
        /// from the view model's VideoScBottomCall event, so the view model can request the check
        /// itself.
        /// </summary>
        private void onVideoScBottomCall()
        {
            try
            {
                if (Math.Abs(svVideo.VerticalOffset - svVideo.ScrollableHeight) < 0.001)
                {
                    _vm?.IncreaseVideoData();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Records the selected tab, reports a tab click and reloads that tab's data, then restarts
        /// the report countdown. The report and reload run at most once per 3 seconds per tab;
        /// selections in between only update the tab index.
        /// </summary>
        private void TabCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                TabControl tabCtrl = sender as TabControl;
                if (tabCtrl != null)
                {
                    string strPage = "搜索结果页";
                    object item = tabCtrl.SelectedItem;
                    if (object.Equals(item, this.homeTabItem))
                    {
                        _iSelectedTab = 0;

                        long duration = DateTime.Now.Ticks - lLastHomeClickTime;
                        // Ticks are 100 ns, so 3L * 10000000 ticks is 3 seconds; the 3L keeps the
                        // product in long arithmetic.
                        if(duration > 3L * 10000000)//防止频繁上报/click/tab
                        {
                            lLastHomeClickTime = DateTime.Now.Ticks;

                            //上报
                            string strTitle = "综合";
                            List<Tuple<string, string>> extInfos = new List<Tuple<string, string>>()
                            {
                                new Tuple<string, string>("tab_name", strTitle),
                            };
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/tab", "点击tab", extInfos, strPage, strTitle);
                        }
                   
                    }
                    else if (object.Equals(item, this.presenterTabItem))
                    {
                        _iSelectedTab = 1;

                        long duration = DateTime.Now.Ticks - lLastPresenterClickTime;
                        if(duration > 3L * 10000000)
                        {
                            lLastPresenterClickTime = DateTime.Now.Ticks;

                            //上报
                            _vm?.SearchPresenterList(0, _vm.iPresenterLiveSteate);
                            string strTitle = "主播";
                            List<Tuple<string, string>> extInfos = new List<Tuple<string, string>>()
                            {
                                new Tuple<string, string>("tab_name", strTitle),
                            };
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/tab", "点击tab", extInfos, strPage, strTitle);
                        }
                    }
                    else if (object.Equals(item, this.liveTabItem))
                    {
                        _iSelectedTab = 2;

                        long duration = DateTime.Now.Ticks - lLastLiveClickTime;
                        if(duration > 3L * 10000000)
                        {
                            lLastLiveClickTime = DateTime.Now.Ticks;

                            //上报
                            _vm?.SearchLiveList(0);
                            string strTitle = "直播";
                            List<Tuple<string, string>> extInfos = new List<Tuple<string, string>>()
                            {
                                new Tuple<string, string>("tab_name", strTitle),
                            };
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/tab", "点击tab", extInfos, strPage, strTitle);
                        }
                    }
                    else if (object.Equals(item, this.videoTabItem))
                    {
                        _iSelectedTab = 3;

                        long duration = DateTime.Now.Ticks - lLastVideoClickTime;
                        if(duration > 3L * 10000000)
                        {
                            lLastVideoClickTime = DateTime.Now.Ticks;

                            //上报
                            _vm?.InitVideoList();
                            string strTitle = "视频";
                            List<Tuple<string, string>> extInfos = new List<Tuple<string, string>>()
                            {
                                new Tuple<string, string>("tab_name", strTitle),
                            };
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/tab", "点击tab", extInfos, strPage, strTitle);
                        }
                    }
                    
                    // Runs on every selection, throttled or not, so the view model and the next
                    // report both see the current tab.
                    _vm.iSelectedTab = _iSelectedTab;
                    StartReportTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Lets the view model show more games, then reports the click with no extra properties.
        /// </summary>
        private void MoreGameBtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _vm.ShowMoreGame();

            //上报
            List<Tuple<string, string>> extInfos = null;
            string strPage = "搜索结果页";
            string strTitle = "综合/更多游戏";
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/more", "点击更多按钮", extInfos, strPage, strTitle);
        }

        /// <summary>
        /// Selecting presenterTabItem raises TabCtrl_SelectionChanged, which loads and reports that
        /// tab; this handler adds the more-button click report.
        /// </summary>
        private void ShowAllSummaryPresenter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                this.tabCtrl.SelectedItem = this.presenterTabItem;
            });
            //上报
            List<Tuple<string, string>> extInfos = null;
            string strPage = "搜索结果页";
            string strTitle = "综合/更多主播";
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/more", "点击更多按钮", extInfos, strPage, strTitle);
        }

        /// <summary>
        /// Selects the live tab, not a game view, and reports the click as more-live.
        /// </summary>
        private void ShowAllGame_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                this.tabCtrl.SelectedItem = this.liveTabItem;
            });

            //上报
            List<Tuple<string, string>> extInfos = null;
            string strPage = "搜索结果页";
            string strTitle = "综合/更多直播";
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/more", "点击更多按钮", extInfos, strPage, strTitle);
        }

        /// <summary>
        /// Selects the video tab through the same selection path, then reports the more-video
        /// click.
        /// </summary>
        private void ShowAllVideo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                this.tabCtrl.SelectedItem = this.videoTabItem;
            });

            //上报
            List<Tuple<string, string>> extInfos = null;
            string strPage = "搜索结果页";
            string strTitle = "综合/更多视频";
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/more", "点击更多按钮", extInfos, strPage, strTitle);
        }

    }
}
