/*
 * Runs the search results page: a tab control with a summary tab plus presenter, live and video
 * tabs, each in its own scroll viewer, all bound to the shared SearchVm singleton. The constructor
 * gives the view model callbacks for resetting the tab and scrolling lists to the top. Page
 * visibility tells the view model to show or clear its data. Scrolling, tab changes and becoming
 * visible all restart one 3-second DispatcherTimer, so exposure is measured only once the view
 * settles. Its tick picks the selected tab's viewer, works out which cards are inside the viewport
 * and sends them as batched JSON reports, while tab selections send throttled click reports and
 * reaching the bottom of the live or video list asks for more data.
 */
using DaldeVio.Module.Search.View;
using DaldeVio.Module.Search.ViewModel;
using DaldeVio.Helpers;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Controls.HyScrollViewer;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Helper = BelvaTra.UI.Helper;

namespace DaldeVio.Module.Search
{
    /// <summary>
    /// SearchPage.xaml 的交互逻辑
    /// </summary>
    public partial class SearchPage : UserControl
    {
        public static readonly int _normalGap = 31;
        /// <summary>
        /// Index of the tab last matched in TabCtrl_SelectionChanged: 0 summary, 1 presenter, 2
        /// live, 3 video. The timer tick reads it to choose which scroll viewer to measure.
        /// </summary>
        public int _iSelectedTab;
        /// <summary>
        /// Scroll viewer picked on the latest timer tick; StartReportTimer sets it back to null
        /// whenever it restarts a running timer.
        /// </summary>
        private ScrollViewer SCViewer;
        /// <summary>
        /// Created on first use by StartReportTimer and then reused, so a single timer debounces
        /// all four scroll viewers.
        /// </summary>
        private DispatcherTimer reportTimer = null;
        /// <summary>
        /// Holds DateTime.Now.Ticks of the last reported click on the summary tab; because it
        /// starts at 0, the first selection always passes the 3-second throttle.
        /// </summary>
        private long lLastHomeClickTime;        //BI上报过滤调
        /// <summary>
        /// Each tab keeps its own stamp, so switching between different tabs is throttled
        /// separately for each tab.
        /// </summary>
        private long lLastPresenterClickTime;        //BI上报过滤调
        private long lLastLiveClickTime;        //BI上报过滤调
        private long lLastVideoClickTime;       //BI上报过滤调
        public SearchPage()
        {
            InitializeComponent();
            // Every page instance binds to the same view model singleton.
            this.DataContext = SearchVm.Instance;
            // These are plain assignments on the singleton, so a newly constructed page replaces
            // the previous page's back-reference and callbacks instead of adding to them.
            SearchVm.Instance.SearchViewPage = this;
            SearchVm.Instance.ResetTabAction = ResetTab;
            SearchVm.Instance.PresenterPageScrollToHomeAction = PresenterPageScrollToHome;
            SearchVm.Instance.VideoPageScrollToHomeAction = VideoPageScrollToHome;
            SearchVm.Instance.LivePageScrollToHomeAction = LivePageScrollToHome;
            // Visibility controls both the report timer and whether the view model keeps its data;
            // see SearchView_IsVisibleChanged.
            IsVisibleChanged += SearchView_IsVisibleChanged;
            SizeChanged += SearchView_SizeChanged;
            Loaded += SearchView_Loaded;
            Unloaded += SearchView_Unloaded;
        }

        #region UI事件函数
        /// <summary>
        /// Callback stored as LivePageScrollToHomeAction; the scroll is scheduled through
        /// Helper.InvokeOnUIAsync rather than run inline, and the three sibling callbacks below
        /// follow the same pattern.
        /// </summary>
        void LivePageScrollToHome()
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
        void VideoPageScrollToHome()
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
        /// Callback stored as ResetTabAction: selects the summary tab item and scrolls the summary
        /// list back to the top.
        /// </summary>
        void ResetTab()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    homeTabItem.IsSelected = true;
                    svHome.ScrollToHome();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        void PresenterPageScrollToHome()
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
        /// <summary>
        /// Hidden: cancels any pending exposure report and clears the view model. Shown: restarts
        /// the 3-second countdown and lets the view model show its data again.
        /// </summary>
        void SearchView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                // Stopping here means no exposure report fires for a page that is no longer
                // visible; the tick also checks Visibility before it reports.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                // 当前页面不可见时清空数据 避免在多个页面复用
                SearchVm.Instance?.Clear();
            }
            else
            {
                StartReportTimer();
                SearchVm.Instance?.Show();
            }
        }

        /// <summary>
        /// Runs on each load: it sends the current size to the view model, subscribes the handlers
        /// that Unloaded removes again, and creates the game center element inside SummaryGameView.
        /// </summary>
        void SearchView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SearchVm.Instance.ChangeTabSize(this.ActualWidth, this.ActualHeight);
                // All four viewers share this one handler. It only restarts the report timer; the
                // tick decides which viewer to measure.
                svHome.ScrollChanged += SCViewer_ScrollChanged;
                svPresenter.ScrollChanged += SCViewer_ScrollChanged;
                svLive.ScrollChanged += SCViewer_ScrollChanged;
                svVideo.ScrollChanged += SCViewer_ScrollChanged;
                // Lets the view model ask the page to check whether the video list has reached its
                // bottom.
                SearchVm.Instance.VideoScBottomCall += OnVideoScBottomCall;
                // Gamecenter
                Dictionary<string, object> aParam = new Dictionary<string, object>();
                // The only parameter passed to CreateGameCenterElement is this single key with a
                // null value.
                aParam.Add("LoadGameSearchView", null);
                GameManager.Instance.CreateGameCenterElement(this.SummaryGameView, aParam);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors every subscription made in SearchView_Loaded, so a later reload does not attach
        /// each handler a second time.
        /// </summary>
        void SearchView_Unloaded(object sender, RoutedEventArgs e)
        {
            svHome.ScrollChanged -= SCViewer_ScrollChanged;
            svPresenter.ScrollChanged -= SCViewer_ScrollChanged;
            svLive.ScrollChanged -= SCViewer_ScrollChanged;
            svVideo.ScrollChanged -= SCViewer_ScrollChanged;
            SearchVm.Instance.VideoScBottomCall -= OnVideoScBottomCall;
        }

        void SearchView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the view model's tab size in step with the page on every resize, after the
            // initial size sent from Loaded.
            SearchVm.Instance.ChangeTabSize(this.ActualWidth, this.ActualHeight);
        }

        void OnVideoScBottomCall()
        {
            try
            {
                // Counts an offset within 0.001 of ScrollableHeight as the bottom, so
                // floating-point offsets that land just short still count; for example, offset
                // 1199.9996 against ScrollableHeight 1200 loads more videos.
                if (double.Abs(svVideo.VerticalOffset - svVideo.ScrollableHeight) < 0.001) //说明到了最下面
                {
                    SearchVm.Instance?.IncreaseVideoData();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A scroll in any of the four viewers only pushes the countdown back, so measuring happens
        /// 3 seconds after the last scroll event.
        /// </summary>
        private void SCViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                StartReportTimer();
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Debounce for exposure reports: the timer is built once with a 3000 ms interval, and each
        /// call stops a running timer and starts it again. ReportShowEvent_timer therefore runs
        /// once, 3 seconds after the last call.
        /// </summary>
        void StartReportTimer()
        {
            try
            {
                if(reportTimer == null)
                {
                    reportTimer = new DispatcherTimer();
                    reportTimer.Interval = TimeSpan.FromMilliseconds(3000);
                    reportTimer.Tick += ReportShowEvent_timer;
                }
                // 屏幕滑动时 暂定3秒 3秒后再计算曝光事件上报
                if (reportTimer.IsEnabled)
                {
                    // Forgets the previously measured viewer; the next tick assigns it again from
                    // _iSelectedTab.
                    SCViewer = null;
                    reportTimer.Stop();
                }
                // Starting after Stop resets the countdown to the full 3000 ms interval.
                reportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Acts as a one-shot: it stops the timer and skips pages that are not Visible. It then
        /// maps _iSelectedTab to its scroll viewer and, if that viewer has non-zero size, reports
        /// the cards exposed in it.
        /// </summary>
        void ReportShowEvent_timer(object sender, EventArgs e)
        {
            try
            {
                if (reportTimer.IsEnabled) reportTimer.Stop();
                if (Visibility != Visibility.Visible) return;
                // Uses the same index mapping that TabCtrl_SelectionChanged writes.
                switch (_iSelectedTab)
                {
                    case 0:
                        SCViewer = svHome;
                        break;
                    case 1:
                        SCViewer = svPresenter;
                        break;
                    case 2:
                        SCViewer = svLive;
                        break;
                    case 3:
                        SCViewer = svVideo;
                        break;
                }
                if (SCViewer == null) return;
                double h = SCViewer.ActualHeight;
                double w = SCViewer.ActualWidth;
                // A viewer with zero height or width has nothing on screen, so nothing is
                // reported.
                if (h > 0 && w > 0)
                {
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
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// The summary tab stacks four sections inside svHome. Each is measured and reported in a
        /// separate call with its own control's layout values.
        /// </summary>
        void ReportHomeShow()
        {
            // 游戏
            ReprotShowHelper(GameCtrl.LineNum, GameCtrl.ItemHeight, GameCtrl.MarginHor, ReportShowIndex.Game);
            ReprotShowHelper(PresenterCtrl.LineNum, PresenterCtrl.ItemHeight, PresenterCtrl.MarginHor, ReportShowIndex.SummaryPresenter);
            ReprotShowHelper(GameShowControl.LineNum, GameShowControl.ItemHeight, GameShowControl.MarginHor, ReportShowIndex.SummaryLive);
            ReprotShowHelper(VideoShowControl.LineNum, VideoShowControl.ItemHeight, VideoShowControl.MarginHor, ReportShowIndex.SummaryVideo);
        }
        /// <summary>
        /// Each dedicated tab reports only its single list, positioned at the top of its own
        /// viewer.
        /// </summary>
        void ReportPresenterShow()
        {
            ReprotShowHelper(PresenterCtrl.LineNum, PresenterCtrl.ItemHeight, PresenterCtrl.MarginHor, ReportShowIndex.Presenter);
        }
        void ReportLiveShow()
        {
            ReprotShowHelper(GameShowControl.LineNum, GameShowControl.ItemHeight, GameShowControl.MarginHor, ReportShowIndex.Live);
        }
        void ReportVideoShow()
        {
            ReprotShowHelper(VideoShowControl.LineNum, VideoShowControl.ItemHeight, VideoShowControl.MarginHor, ReportShowIndex.Video);
        }
        /*
         *  LineNum     代表一行几个
         *  ItemHeight  item的高度(不包括Magin)
         *  MarginHor   item的上下左右间隔(多个item的左右间隔就是2 * MarginHor
         *  type        什么类型      
         */
        void ReprotShowHelper(int LineNum, double ItemHeight, double MarginHor, ReportShowIndex type)
        {
            // Works out the index range of cards inside the viewport and reports them. It picks
            // the viewer, the section top and the item list for the type, turns visible rows into
            // item indices, then sends one JSON object per item in batches.
            try
            {
                // A zero layout value means there is nothing to measure; returning here also
                // prevents dividing by a zero LineNum below.
                if (LineNum == 0 || ItemHeight == 0 || MarginHor == 0) return;
                double h = 0;           //第一个元素的最上侧坐标(相对scrollviewer的坐标)
                ScrollViewer sc = null; //那个viewer
                string msg_name = "";   //埋点信息
                string page_id = "";    //埋点信息
                string mod = "";        //埋点信息
                string ReportPath = ""; //埋点信息
                SearchVm svm = SearchVm.Instance;
                int ReportCount = -1;    //需要更新的个数
                switch (type)
                {
                    case ReportShowIndex.Game:
                        sc = svHome;
                        // Summary sections sit inside svHome, so the section's origin is
                        // transformed into the viewer's coordinates. That position already
                        // reflects the scroll and turns negative once the section's top has moved
                        // above the viewport.
                        Point gameClassYPoint = SummaryClassCtrl.TransformToAncestor(sc).Transform(new Point(0, 0));
                        h = gameClassYPoint.Y;
                        ReportPath = "show/game_card";
                        msg_name = "曝光品类卡片";
                        page_id = "搜索结果页";
                        mod = "综合/品类卡片";
                        ReportCount = svm.vClassInfoShow.Count;
                        break;
                    case ReportShowIndex.SummaryPresenter:
                        sc = svHome;
                        Point summaryPresenterYPoint = SummaryPresenterCtrl.TransformToAncestor(sc).Transform(new Point(0, 0));
                        h = summaryPresenterYPoint.Y;
                        ReportPath = "show/anchor_card";
                        msg_name = "曝光主播卡片";
                        page_id = "搜索结果页";
                        mod = "综合/主播卡片";
                        ReportCount = svm.vSummaryPresenterInfo.Count;
                        break;
                    case ReportShowIndex.SummaryLive:
                        sc = svHome;
                        Point summaryGameYPoint = SummaryLiveCtrl.TransformToAncestor(sc).Transform(new Point(0, 0));
                        h = summaryGameYPoint.Y;
                        ReportPath = "show/live_card";
                        msg_name = "曝光直播卡片";
                        page_id = "搜索结果页";
                        mod = "综合/直播卡片";
                        ReportCount = svm.vSummarySubChannelInfo.Count;
                        break;
                    case ReportShowIndex.SummaryVideo:
                        sc = svHome;
                        Point summaryVideoYPoint = SummaryVideoCtrl.TransformToAncestor(sc).Transform(new Point(0, 0));
                        h = summaryVideoYPoint.Y;
                        ReportPath = "show/video_card";
                        msg_name = "曝光视频卡片";
                        page_id = "搜索结果页";
                        mod = "综合/视频卡片";
                        ReportCount = svm.vSummaryVideoInfo.Count;
                        break;
                    case ReportShowIndex.Presenter:
                        sc = svPresenter;
                        // Dedicated tabs start their list at the top of the content, so the first
                        // row's top in viewport coordinates is the negated offset; for example,
                        // -450 after scrolling 450 down.
                        h = -sc.VerticalOffset;
                        ReportPath = "show/anchor_card";
                        msg_name = "曝光主播卡片";
                        page_id = "搜索结果页";
                        mod = "主播/主播卡片";
                        ReportCount = svm.vPresenterInfo.Count;
                        break;
                    case ReportShowIndex.Live:
                        sc = svLive;
                        h = -sc.VerticalOffset;
                        ReportPath = "show/live_card";
                        msg_name = "曝光直播卡片";
                        page_id = "搜索结果页";
                        mod = "直播/直播卡片";
                        ReportCount = svm.vSubChannelInfo.Count;
                        break;
                    case ReportShowIndex.Video:
                        sc = svVideo;
                        h = -sc.VerticalOffset;
                        ReportPath = "show/video_card";
                        msg_name = "曝光视频卡片";
                        page_id = "搜索结果页";
                        mod = "视频/视频卡片";
                        ReportCount = svm.vVideoInfo.Count;
                        break;
                    default:
                        LogHelper.LogError($"ReprotShow error, illegal type.");
                        return;
                }

                int RowNum = 0;         //一共有几行
                int RowBegin = -1;      //曝光的开始行(包含) RowBegin个行是没有显示的
                int RowEnd = -1;        //曝光的结束行(不包含) RowEnd个行是没有显示的
                // RowBegin and RowEnd end up holding item indices (row number times LineNum), not
                // row numbers. Both stay -1 when the list is empty or no row edge falls inside the
                // viewport, and then nothing is reported.
                if (ReportCount != 0)
                {
                    // Ceiling of ReportCount / LineNum: 7 items at 3 per row gives 7/3+1 = 3 rows,
                    // while 6 items gives 3, reduced to 2 because 6 % 3 == 0.
                    RowNum = ReportCount / LineNum + 1;
                    if (ReportCount % LineNum == 0) RowNum--;
                    // Trace with h -250, ItemHeight 200, MarginHor 10, LineNum 4, ViewportHeight
                    // 500 and 14 items. Row 0 spans -240 to -60 and is outside. Row 1 (-40 to 140)
                    // sets begin 4 and end 8. Row 2 (160 to 340) sets end 12. Row 3 (360 to 540)
                    // sets end 16, capped to 14, so items 4 to 13 are reported.
                    for (int irow = 0; irow < RowNum; irow++)
                    {
                        //每一行的上下坐标
                        double ItemOne_Ymin = h + ItemHeight * irow + MarginHor;
                        // Rows are ItemHeight apart, and each row's card is inset by MarginHor at
                        // both its top and bottom.
                        double ItemOne_Ymax = h + ItemHeight * (irow + 1) - MarginHor;
                        if(RowBegin == -1)
                        {
                            // The first row whose bottom edge lies in the viewport starts the
                            // range, so a row cut off at the top still counts.
                            if (ItemOne_Ymax >= 0 && ItemOne_Ymax <= sc.ViewportHeight)
                            {
                                RowBegin = irow * LineNum;      //默认最少曝光一行(一个元素) 所以这里就将rowbegin赋值的
                                RowEnd = (irow + 1) * LineNum;  //默认最少曝光一行(一个元素) 所以这里就将rowend赋值的
                            }
                        }
                        // Every row whose top edge lies in the viewport moves the end past that
                        // row's last item, capped at ReportCount, so a row cut off at the bottom
                        // still counts.
                        if (ItemOne_Ymin >= 0 && ItemOne_Ymin <= sc.ViewportHeight) 
                        {
                            RowEnd = (irow+1) * LineNum;
                            if(RowEnd > ReportCount) RowEnd = ReportCount;
                        }
                    }
                    
                    //出现了视窗内甚至没有一个item的情况
                    if (RowEnd < RowBegin) RowEnd = ReportCount;

                    //记得填充 防止上面的两个判读后(比如上下移动最后items的尽头)出现begin end都小于0的情况
                    if(RowEnd != -1 && RowBegin == -1)
                    {
                        // When only top edges were seen, the range starts one row's worth of items
                        // before the end. For example, LineNum 4 with end 8 gives begin 4, and the
                        // start is floored at 0.
                        RowBegin = RowEnd - LineNum;
                        if (RowBegin < 0) RowBegin = 0;
                    }
                }
                
                
                //然后就可以埋点了
                List<string> vContentList = new List<string>();
                // The break covers an end that was set from a bottom edge only and so was never
                // capped to ReportCount.
                for (int i = RowBegin; i < RowEnd; i++)
                {
                    if (i >= ReportCount) break;
                    string content_list = "";
                    switch (type)
                    {
                        case ReportShowIndex.Game:
                            ZENTERIX.SSGameInfo game = svm.vClassInfoShow[i];
                            // Each item becomes one JSON object string carrying its ids and its
                            // position as indexpos.
                            content_list = $"{{\"game_id\":\"{game.iGameId}\",\"indexpos\":\"{i}\"}}";
                            break;
                        case ReportShowIndex.SummaryPresenter:
                            ZENTERIX.SSPresenterInfo summaryPresenter = svm.vSummaryPresenterInfo[i];
                            content_list = $"{{\"anchor_uid\":\"{summaryPresenter.lPresenterId}\",\"game_id\":\"{summaryPresenter.iGameId}\",\"indexpos\":\"{i}\"}}";
                            break;
                        case ReportShowIndex.SummaryLive:
                            ZENTERIX.LiveChannelInfo summaryLive = svm.vSummarySubChannelInfo[i];
                            content_list = $"{{\"anchor_uid\":\"{summaryLive.lPuid}\",\"game_id\":\"{summaryLive.iGameId}\",\"indexpos\":\"{i}\"}}";
                            break;
                        case ReportShowIndex.SummaryVideo:
                            ZENTERIX.MomentInfo summaryVideo = svm.vSummaryVideoInfo[i];
                            content_list = $"{{\"vid\":\"{summaryVideo.tVideoInfo.lVid}\",\"indexpos\":\"{i}\",\"traceid\":\"{summaryVideo.sTraceId}\"}}";
                            break;
                        case ReportShowIndex.Presenter:
                            // Presenter and live positions are offset by the view model's current
                            // page times 60, so page 2 with i 5 gives indexpos 125. The list
                            // itself is still read at i.
                            int index = svm.iPresenterCurrentPage * 60 + i;
                            ZENTERIX.SSPresenterInfo presenter = svm.vPresenterInfo[i];
                            content_list = $"{{\"anchor_uid\":\"{presenter.lPresenterId}\",\"game_id\":\"{presenter.iGameId}\",\"indexpos\":\"{index}\"}}";
                            break;
                        case ReportShowIndex.Live:
                            int index_ = svm.iLiveCurrentPage * 60 + i;
                            ZENTERIX.LiveChannelInfo live = svm.vSubChannelInfo[i];
                            content_list = $"{{\"anchor_uid\":\"{live.lPuid}\",\"game_id\":\"{live.iGameId}\",\"indexpos\":\"{index_}\"}}";
                            break;
                        case ReportShowIndex.Video:
                            ZENTERIX.MomentInfo video = svm.vVideoInfo[i];
                            content_list = $"{{\"vid\":\"{video.tVideoInfo.lVid}\",\"indexpos\":\"{i}\",\"traceid\":\"{video.sTraceId}\"}}";
                            break;
                    }
                    vContentList.Add(content_list);
                }
                //开始组合了 
                StringBuilder sb_content_list = new StringBuilder();
                // Objects are joined into JSON arrays and sent in batches of 10, or 5 for the
                // video types. A batch closes at each multiple of the limit and after the last
                // item, so 14 items send 10 then 4 and 12 videos send 5, 5 and 2. An empty list
                // sends nothing.
                sb_content_list.Append("[");
                int n = 0;
                foreach(var it in vContentList) 
                {
                    sb_content_list.Append(it);
                    n++;
                    int MaxIndexPerReport = 10;  //每10个上报一次
                    if(type == ReportShowIndex.Video || type == ReportShowIndex.SummaryVideo) {     
                        MaxIndexPerReport = 5;   //控制每次上报的个数 防止太多不知道为什么不展示了
                    }
                    if (n % MaxIndexPerReport == 0 || n >= vContentList.Count) {
                        sb_content_list.Append("]");
                        //可以上报埋点然后清空 又或者重置vContentList
                        List<Tuple<string, string>> extinfo = new List<Tuple<string, string>>()
                        {
                            new Tuple<string, string>("content_list", sb_content_list.ToString()),
                        };
                        WelriTo.ReportEventWithPropParam(ReportPath, msg_name, extinfo, page_id, mod);
                        // Resetting to an open bracket makes the next batch a fresh array.
                        sb_content_list.Clear();
                        sb_content_list.Append("[");
                    }
                    else
                    {
                        sb_content_list.Append(",");
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception with the type. Because each home section is reported in
                // its own call, a failure here stops only this section's report.
                LogHelper.LogError($"{ex.ToString()}, type={type}");
            }
        }
        #endregion
        #region UI函数
        /// <summary>
        /// Maps the selected tab item to _iSelectedTab. At most once per 3 seconds per tab it sends
        /// a click report and, for the presenter, live and video tabs, reloads that tab's list. It
        /// then copies the index into the view model and restarts the exposure countdown.
        /// </summary>
        private void TabCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                TabControl tabCtrl = sender as TabControl;
                if (tabCtrl != null)
                {
                    string page_id = "搜索结果页";
                    var item = tabCtrl.SelectedItem;
                    if (object.Equals(item, homeTabItem))
                    {
                        _iSelectedTab = 0;
                        // Ticks are 100 ns, so 3000_0000 ticks is 3 seconds; selecting the same
                        // tab again within that window neither reports nor reloads.
                        if(DateTime.Now.Ticks - lLastHomeClickTime > 3000_0000)
                        {
                            lLastHomeClickTime = DateTime.Now.Ticks;
                            string mod = "综合";
                            WelriTo.ReportEventWithPropParam("click/tab", "点击tab", new List<Tuple<string, string>>() { new Tuple<string, string>("tab_name", mod) }, page_id, mod);
                        }
                    }
                    else if (object.Equals(item, presenterTabItem))
                    {
                        _iSelectedTab = 1;
                        if(DateTime.Now.Ticks - lLastPresenterClickTime > 3000_0000)
                        {
                            lLastPresenterClickTime = DateTime.Now.Ticks;
                            // Reloads presenters from page 0, keeping the view model's current
                            // iPresenterLiveSteate value.
                            SearchVm.Instance.SearchPresenterList(0, SearchVm.Instance.iPresenterLiveSteate);
                            string mod = "主播";
                            WelriTo.ReportEventWithPropParam("click/tab", "点击tab", new List<Tuple<string, string>>() { new Tuple<string, string>("tab_name", mod) }, page_id, mod);
                        }
                    }
                    else if (object.Equals(item, liveTabItem))
                    {
                        _iSelectedTab = 2;
                        if(DateTime.Now.Ticks - lLastLiveClickTime > 3000_0000)
                        {
                            lLastLiveClickTime = DateTime.Now.Ticks;
                            SearchVm.Instance.SearchLiveList(0);
                            string mod = "直播";
                            WelriTo.ReportEventWithPropParam("click/tab", "点击tab", new List<Tuple<string, string>>() { new Tuple<string, string>("tab_name", mod) }, page_id, mod);
                        }
                    }
                    else if (object.Equals(item, videoTabItem))
                    {
                        _iSelectedTab = 3;
                        if(DateTime.Now.Ticks - lLastVideoClickTime > 3000_0000)
                        {
                            lLastVideoClickTime = DateTime.Now.Ticks;
                            SearchVm.Instance.InitVideoList();
                            string mod = "视频";
                            WelriTo.ReportEventWithPropParam("click/tab", "点击tab", new List<Tuple<string, string>>() { new Tuple<string, string>("tab_name", mod) }, page_id, mod);
                        }
                    }
                    // Runs for every selection; when the item matches none of the four tabs, the
                    // previous index is copied unchanged.
                    SearchVm.Instance.iSelectedTab = _iSelectedTab;
                    StartReportTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void MoreGameBtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SearchVm.Instance.ShowMoreGame();
            WelriTo.ReportEventWithPropParam("click/more", "点击更多按钮", null, "搜索结果页", "综合/更多游戏");
        }

        /// <summary>
        /// Switches tabCtrl to the presenter tab through the scheduled helper, then reports the
        /// summary section's more-presenters click.
        /// </summary>
        private void ShowAllSummaryPresenter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                tabCtrl.SelectedItem = presenterTabItem;
            });
            WelriTo.ReportEventWithPropParam("click/more", "点击更多按钮", null, "搜索结果页", "综合/更多主播");
        }

        /// <summary>
        /// Switches to the live tab and reports the summary section's more-live click.
        /// </summary>
        private void ShowAllGame_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                tabCtrl.SelectedItem = liveTabItem;
            });
            WelriTo.ReportEventWithPropParam("click/more", "点击更多按钮", null, "搜索结果页", "综合/更多直播");
        }

        private void ShowAllVideo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                tabCtrl.SelectedItem = videoTabItem;
            });
            WelriTo.ReportEventWithPropParam("click/more", "点击更多按钮", null, "搜索结果页", "综合/更多视频");
        }
        #endregion

        private void svLive_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer sc = sender as ScrollViewer;
                // Uses the same 0.001 bottom tolerance as the video list before asking the view
                // model for more live data.
                if(sc != null && double.Abs(sc.VerticalOffset - sc.ScrollableHeight) < 0.001) //说明到了最下面
                {
                    SearchVm.Instance.IncreaseLiveData();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void svVideo_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Shares its bottom check with the view model's VideoScBottomCall, so both scrolling
            // and the view model's request go through the same logic.
            OnVideoScBottomCall();
        }
    }
}
