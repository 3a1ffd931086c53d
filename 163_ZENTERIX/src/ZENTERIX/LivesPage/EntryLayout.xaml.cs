/*
 * Hosts the live-stream entry page. It binds to the shared LivesVM singleton, mounts elements
 * supplied by three plugins, and turns scroll, resize and visibility events into view-model
 * updates. The size handlers derive the card dimensions and the per-page card count from a 245×204
 * default card, and ReportShow later uses those dimensions to work out which list entries are on
 * screen. Scrolling, or the view model's prepare-to-report action, restarts a 1.5-second debounce
 * timer. When it fires, newly visible entries not yet reported are sent as exposure events in
 * batches of five, but only while the view model's UI-visible flag, set on visibility changes, is
 * true.
 */
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.UI;
using Zenterix.LivesPage.Model;
using Zenterix.LivesPage.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ZENTERIX;
using BelvaTra.Net;
using System.Windows.Threading;

namespace Zenterix.LivesPage
{
    /// <summary>
    /// EntryLayout.xaml 的交互逻辑
    /// </summary>
    public partial class EntryLayout : UserControl
    {
        /// <summary>
        /// Order-module plugin, loaded the first time the control becomes visible and reused on
        /// later shows.
        /// </summary>
        private IModulePlugin _mOrderPlugin;

        public EntryLayout()
        {
            InitializeComponent();

            // Bindings resolve against the LivesVM singleton, the same object every handler below
            // reads and writes.
            DataContext = LivesVM.Instance;

            this.IsVisibleChanged += EntryLayout_IsVisibleChanged;

            // 绑定viewport变化消息action
            try
            {
                // A failure while subscribing is logged, and construction continues to the plugin
                // loads below.
                LivesVM.Instance.ActScrollToHome += this.OnActionScrollToHome;
                LivesVM.Instance.initializePagination += this.InitializePagination;
                // Starting a new report pass forgets every pid reported so far, so entries can be
                // exposed again, and schedules a report 1.5 s later.
                LivesVM.Instance.ActPrepareToReportShow += () => { _dictReportedPid.Clear(); StartReportTimer(); };
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            // Both loaders catch and log their own failures, so a missing plugin leaves its host
            // panel empty without stopping construction.
            LoadFaceEntry();
            LoadGameCardView();
        }

        /// <summary>
        /// Loads the advertise plugin, asks it for a face advertisement element for channel 1, and
        /// places it in the FaceEntry panel; a null plugin or a null element is logged and the
        /// panel is left untouched.
        /// </summary>
        private void LoadFaceEntry()
        {
            try
            {
                var pl = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                if (pl == null)
                {
                    LogHelper.LogError("load Zenterix.Advertise dll fail.");
                    return;
                }

                var dicParams = new Dictionary<string, object>();
                int nChannelId = 1; // 暂时写死1
                dicParams.Add("FaceAdvertiseView", nChannelId);
                var el = pl.CreateElement(null, dicParams);
                if (el == null)
                {
                    LogHelper.LogError("create face entry fail.");
                    return;
                }

                FaceEntry.Children.Add(el);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Unlike LoadFaceEntry, this hands GameCardView's child collection to the plugin as the
        /// first CreateElement argument and does not add the returned element itself.
        /// </summary>
        private void LoadGameCardView()
        {
            try
            {
                var pl1 = PluginService.Instance.LoadPlugin("Zenterix.GameCenterProxy.dll");
                if (pl1 == null)
                {
                    LogHelper.LogError("load Zenterix.GameCenterProxy.dll fail.");
                    return;
                }

                var el1 = pl1.CreateElement(GameCardView.Children, new Dictionary<string, object>() { { "LoadGameCardView", null } });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 页面隐藏或者消失时，对应的页面需要可以
        /// 页面显示时，对应的页面可以
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EntryLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed new IsVisible value; true runs the attach path, while
                // anything else only clears m_bUIVisible.
                if (e.NewValue != null && (bool)e.NewValue)
                {
                    if (_mOrderPlugin == null)
                    {
                        _mOrderPlugin = PluginService.Instance.LoadPlugin("Zenterix.OrderModule.dll");

                    }

                    Dictionary<string, object> dicParam = new Dictionary<string, object>();
                    dicParam.Add("GuruListView", 1);

                    // The plugin is asked for its guru list element on every show, with the view
                    // id 1.
                    var frameElement = _mOrderPlugin.CreateElement(null, dicParam);

                    // A WPF element can have only one parent, so if the element still sits in
                    // another Grid it is detached first; adding it while it is parented elsewhere
                    // would throw.
                    if (frameElement.Parent != null)
                    {
                        Grid mParent = frameElement.Parent as Grid;

                        if (mParent != null)
                        {
                            mParent.Children.Remove(frameElement);
                        }
                    }

                    // Re-checks the parent: an element with no parent is added, and one still held
                    // by a different parent gets a second removal attempt before being added.
                    if (frameElement.Parent == null)
                    {
                        GuruItemsLayout.Children.Add(frameElement);
                    }
                    else if (frameElement.Parent != GuruItemsLayout)
                    {
                        Grid mParent = frameElement.Parent as Grid;

                        if (mParent != null)
                        {
                            mParent.Children.Remove(frameElement);
                        }

                        GuruItemsLayout.Children.Add(frameElement);
                    }

                    //如果直播和轮播页面上是可见的
                    LivesVM.Instance.m_bUIVisible = true;
                }
                else
                {
                    // While this flag is false, ReportShow returns early, so no exposure is
                    // reported for a hidden page.
                    LivesVM.Instance.m_bUIVisible = false;
                }
            }
            #region exception
            catch (Exception exc)
            {
                LogHelper.LogError(exc.Message);
            }
            #endregion
        }

        // 滑动到顶部
        private void OnActionScrollToHome()
        {
            // Subscribed to ActScrollToHome in the constructor; the scroll is posted through the
            // UI helper's async invoke rather than run inline.
            BelvaTra.UI.Helper.InvokeOnUIAsync(delegate ()
            {
                scrViewer.ScrollToHome();
            });
        }

        private void InitializePagination()
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(delegate ()
            {
                // Subscribed to the view model's initializePagination; it sets the pager control's
                // PageIndex back to 1.
                LivePagination.PageIndex = 1;
            });
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer viewer = sender as ScrollViewer;
                if (viewer != null)
                {
                    // More items are loaded only at the exact bottom. Requiring both values to be
                    // non-zero excludes content that does not scroll at all, where the offset and
                    // the scrollable height are both 0.
                    if (viewer.VerticalOffset != 0 && viewer.ScrollableHeight != 0 &&
                        viewer.VerticalOffset == viewer.ScrollableHeight)
                    {
                        LivesVM.Instance.InscreaseLiving();
                    }

                    // Every scroll change, not only reaching the bottom, goes to the view model
                    // and restarts the report debounce, so reporting waits until scrolling has
                    // paused for 1.5 s.
                    LivesVM.Instance.OnEntryScrollOffsetChange(viewer);

                    StartReportTimer();
                }
            }
            #region exception
            catch (Exception exc)
            {
                LogHelper.LogError(exc.Message);
            }
            #endregion
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // The integer pixel sizes are divided by double constants, so the divisions are
                // floating-point. For example, 1000×700 gives floor(4.08)=4 columns and
                // ceil(3.43)=4 rows, which is 16 cards per page.
                int width = (int)RootGrid.ActualWidth;
                int height = (int)RootGrid.ActualHeight;
                int col = (int)Math.Floor(width / DefaultCardWidth); // 横向向下取整
                int row = (int)Math.Ceiling(height / DefaultCardHeight); // 纵向向上取整

                // A zero-sized grid, such as one with ActualWidth 0 before layout, yields 0 rows
                // or columns; the error is logged and the previous page count stays in place.
                if (col <= 0 || row <= 0)
                {
                    LogHelper.LogError(string.Format("cal screen list count error! row:{0}, col:{1}", row, col));
                    return;
                }

                int count = col * row;
                LivesVM.Instance.iOnePageShowCount = count;
                LivesVM.Instance.AdjustListShowCount();
            }
            #region exception
            catch (Exception exc)
            {
                LogHelper.LogError(exc.Message);
            }
            #endregion
        }

        private void OnPagesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // OriginalSource lets one handler serve every page button. The button's Tag holds
                // a 1-based page number, which is reduced by one before SwitchToPage, so Tag "3"
                // becomes 2.
                var btn = e.OriginalSource as Control;
                if (btn != null)
                {
                    int pageIndex = 1;

                    int.TryParse(btn.Tag.ToString(), out pageIndex);

                    int pageRet = pageIndex - 1;

                    LivesVM.Instance.SwitchToPage(pageRet);
                }
            }
            #region exception
            catch (Exception exc)
            {
                LogHelper.LogError(exc.Message);
            }
            #endregion
        }


        #region report card list
        /// <summary>
        /// Reference card size in device-independent pixels: it drives the per-page count in
        /// Grid_SizeChanged and the 245:204 aspect ratio kept by ItemsControl_SizeChanged.
        /// </summary>
        public const double DefaultCardWidth = 245;
        public const double DefaultCardHeight = 204;

        /// <summary>
        /// Created on first use and reused afterwards; its Tick runs ReportShow.
        /// </summary>
        DispatcherTimer _reportTimer;
        /// <summary>
        /// Holds the pids already reported since the last ActPrepareToReportShow; only the keys are
        /// read, and the value is always 0.
        /// </summary>
        readonly Dictionary<long, int> _dictReportedPid = new Dictionary<long, int>();

        private void StartReportTimer()
        {
            try
            {
                if (_reportTimer == null)
                {
                    _reportTimer = new DispatcherTimer();
                    _reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    _reportTimer.Tick += ReportShow;
                }

                // Stopping and then restarting resets the interval, so repeated calls within 1.5 s
                // push the tick back and ReportShow runs once after the last call.
                if (_reportTimer.IsEnabled)
                    _reportTimer.Stop();

                _reportTimer.Start();
            }
            #region exception
            catch (Exception exc)
            {
                LogHelper.LogError(exc.Message);
            }
            #endregion
        }

        private void ReportShow(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped on each tick, so one Start yields a single report rather
                // than one every 1.5 s.
                if (_reportTimer.IsEnabled)
                    _reportTimer.Stop();

                // No report is made while the page is hidden, while bAccompanyTag is set, or
                // unless the list data is in the DATA_SUCCEED state.
                if (!LivesVM.Instance.m_bUIVisible || LivesVM.Instance.bAccompanyTag || LivesVM.Instance.eDataMode != LivesVM.DataMode.DATA_SUCCEED)
                    return;

                // The card size here is the one set by ItemsControl_SizeChanged, so the visible
                // rows and columns match the stretched cards.
                double dAverageCardWidth = LivesVM.Instance.CardWidth;
                double dAverageCardHeight = LivesVM.Instance.CardHeight;

                double dActualViewHeight = scrViewer.ActualHeight;
                double dActualViewWidth = scrViewer.ActualWidth;

                if (dActualViewHeight > 0 && dActualViewWidth > 0 && scrViewer != null)
                {
                    // Columns are truncated: a 1000 px view with 250 px cards gives 4.
                    int col = (int)(dActualViewWidth / dAverageCardWidth);
                    double dOffsetY = scrViewer.VerticalOffset;
                    double dSpaceHeight = 0.0;
                    #region 计算在显示区域之外的内容高度
                    // 计算banner高度+上下间距
                    if (LivesVM.Instance.vBanners.Count > 0)
                    {
                        dSpaceHeight += liveBanner.ActualHeight + 14;
                    }

                    // 计算标签控件+间距
                    dSpaceHeight += TitleTbAndTagCtrl.ActualHeight + 22;
                    #endregion

                    int nStartIndex = 0;
                    #region calc viewed first index
                    // dSpaceHeight is the content above the first card row. An offset inside it
                    // means the first row is at least partly visible, so counting starts at 0.
                    // Otherwise whole rows scrolled past are skipped: with space 100, offset 516
                    // and card height 208, (516−100)/208 gives 2 rows, so the start index is
                    // 2×4=8.
                    if (dOffsetY < dSpaceHeight)
                    {
                        nStartIndex = 0;
                    }
                    else
                    {
                        nStartIndex = ((int)((dOffsetY - dSpaceHeight) / dAverageCardHeight)) * col;
                    }
                    #endregion

                    double dRemainHeight = 0; // 本屏幕显示剩余区域高度
                    int row = 0; // 本屏幕显示行数
                    #region calc remain height && row
                    if (dOffsetY >= dSpaceHeight)
                    {
                        // When the first visible row is partly scrolled off, only (card height −
                        // offset into that row) of it shows. At offset 516 that is 208−0=208,
                        // leaving 600−208=392 px, so row = 1+1 = 2, and the 184 px remainder adds
                        // a partly shown third row.
                        dRemainHeight = dActualViewHeight - (dAverageCardHeight - (dOffsetY - dSpaceHeight) % dAverageCardHeight);
                        row = 1 + (int)(dRemainHeight / dAverageCardHeight);
                    }
                    else
                    {
                        // Here the visible part of the header is subtracted instead: offset 0,
                        // space 100 and a 600 px view leave 500 px, which is 2 full rows plus a
                        // partial third.
                        dRemainHeight = dActualViewHeight - (dSpaceHeight - dOffsetY);
                        row = (int)(dRemainHeight / dAverageCardHeight);
                    }

                    if (dRemainHeight % dAverageCardHeight > 0)
                        row++;
                    #endregion

                    // Index of the last visible card, clamped to the list: a start of 8 with 3
                    // rows × 4 columns gives 19.
                    int nEndIndex = nStartIndex + row * col - 1;
                    if (nEndIndex > LivesVM.Instance.vLives.Count - 1)
                    {
                        nEndIndex = LivesVM.Instance.vLives.Count - 1;
                    }

                    List<string> newReportItemList = new List<string>();
                    for (int i = nStartIndex; i <= nEndIndex; i++)
                    {
                        // Each item runs in its own try, so a failure on one item skips only that
                        // item.
                        try
                        {
                            if (LivesVM.Instance.vLives.Count <= i)
                                continue;

                            var vItem = LivesVM.Instance.vLives[i];
                            // A pid already in _dictReportedPid is skipped, so each pid is
                            // reported once per pass even if it appears twice or stays on screen
                            // across scrolls.
                            if (_dictReportedPid.ContainsKey(vItem.lPid))
                                continue;

                            // Doubled braces are literal braces in this interpolated verbatim
                            // string, and indexpos is the index i into vLives.
                            var sJs = $@"{{""anchor_uid"":""{vItem.lPid}"",""game_id"":""{LivesVM.Instance.iGameId}"",""indexpos"":""{i}"",""tab_name"":""{LivesVM.Instance.sReportCurTagName}""}}";
                            newReportItemList.Add(sJs);

                            _dictReportedPid.Add(vItem.lPid, 0);
                        }
                        catch
                        {

                        }
                    }

                    StringBuilder sbReport = new StringBuilder();
                    sbReport.Append("[");
                    int itr = 0;
                    foreach (var item in newReportItemList)
                    {
                        sbReport.Append(item);
                        itr++;
                        // A batch is closed after every fifth item and after the last one, so 12
                        // new items go out as three events of 5, 5 and 2.
                        if (itr % 5 == 0 || itr >= newReportItemList.Count)
                        {
                            sbReport.Append("]");
                            var sJsonArray = sbReport.ToString();
                            if (sJsonArray.Length > 3)
                            {
                                var props = new List<Tuple<string, string>>();
                                {
                                    props?.Add(new Tuple<string, string>("content_list", sJsonArray));
                                }

                                // Each batch is sent as one show/live_card event whose
                                // content_list property is the JSON array.
                                WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片", props, LivesVM.Instance.sGameName, "直播卡片");
                            }

                            // The builder is reset to an opening bracket for the next batch.
                            sbReport.Clear();
                            sbReport.Append("[");
                        }
                        else
                        {
                            sbReport.Append(",");
                        }
                    }
                }
            }
            #region exception
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
            #endregion
        }

        double dLastItemGridWidth;
        private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A width below 1 is logged and dropped without touching dLastItemGridWidth, so the
            // next real width is still compared with the last good one.
            double dWidth = e.NewSize.Width;
            if (dWidth < 1)
            {
                LogHelper.LogError("itemControl width < 1");
                return;
            }

            // 当横向变化宽度大于1时，重新计算 （只在变化超过1时，触发，小于1属于正常）
            if (dLastItemGridWidth > 0 && Math.Abs(dLastItemGridWidth - dWidth) < 1)
            {
                return;
            }

            // The width is recorded before the card size is computed, so the next event is
            // compared against this width.
            dLastItemGridWidth = dWidth;

            double dDefaultRatio = dWidth / DefaultCardWidth;
            // Cards stretch to fill the row. For example, width 1000 gives 4 columns of 250, and
            // the height scales to 250/245*204 ≈ 208.2. A width under 245 still gives 1 column.
            double dColCount = Math.Max(1.0, Math.Floor(dDefaultRatio));
            LivesVM.Instance.CardWidth = dWidth / dColCount;

            LivesVM.Instance.CardHeight = LivesVM.Instance.CardWidth / DefaultCardWidth * DefaultCardHeight;
        }

        private void TopBannerView_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var width = e.NewSize.Width;
                // The flag follows the banner width on every resize: true above 920, false at or
                // below it.
                LivesVM.Instance.IsShowGameCardSize = width > 920;
            }
            catch (Exception exc)
            {
                LogHelper.LogError(exc.Message);
            }
        }

        #endregion
    }
}
