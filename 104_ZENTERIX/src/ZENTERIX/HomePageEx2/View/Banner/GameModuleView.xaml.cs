/*
 * Sizes and runs the home page's game banner area. It turns the control's width into banner,
 * info-strip and side-item sizes, which it writes to the shared HomePageVM singleton. It also
 * turns banner pages on a five-second DispatcherTimer and sends report events when the area is
 * shown, hovered or clicked. Width changes flow through GameModuleView_SizeChanged into
 * UpdateCtrl. DiamondPositions_IsVisibleChanged also calls UpdateCtrl when the item count differs
 * from _dpCount. Hovering a thumbnail schedules a 50 ms delayed task that stops the timer and
 * switches the page, and leaving cancels that task and restarts the timer. Most methods wrap their
 * work in try/catch and log only the exception message.
 */
using Zenterix.HomePageEx2.Model.Banner;
using Zenterix.HomePageEx2.ViewModel;
using BelvaTra;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ClippingBorder = Zenterix.HomePageEx2.UI.ClippingBorder;
using InnerBorder = BelvaTra.UI.Controls.Border.InnerBorder;

namespace Zenterix.HomePageEx2.View.Banner
{
    public partial class GameModuleView
    {
        /// <summary>
        /// Created lazily the first time the grid becomes visible with more than one module, so it
        /// stays null until then; every other use goes through a null check or a pattern match.
        /// </summary>
        private DispatcherTimer _bannerTimer;
        /// <summary>
        /// Last width passed to UpdateCtrl; starts at 0, so the first real size change always
        /// triggers a layout pass.
        /// </summary>
        private double _lastWidth;
        /// <summary>
        /// Item count used by the last UpdateCtrl; reset to 0 on hide so that the next show
        /// recomputes whenever items exist.
        /// </summary>
        private int _dpCount;
        /// <summary>
        /// Id of the pending hover task from DelayTaskHelp; 0 means none is pending.
        /// </summary>
        private ulong _taskId;
        public GameModuleView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only builds the timer and wires its Tick; callers must call Start themselves.
        /// </summary>
        private void InitBannerTimer()
        {
            try
            {
                _bannerTimer = new DispatcherTimer();
                _bannerTimer.Interval = TimeSpan.FromSeconds(5);
                _bannerTimer.Tick += BannerTimer_Tick;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Each tick asks the view model to move to the next banner page.
        /// </summary>
        private void BannerTimer_Tick(object sender, EventArgs e)
        {
            HomePageVM.Instance.BannerPageChangeByTimer();
        }

        private void GameModuleView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var newW = e.NewSize.Width;
                // Widths below 1 come from a collapsed or not-yet-measured control and would
                // produce zero-sized layout values.
                if (newW < 1)
                {
                    return;
                }

                // Skips near-identical widths so repeated SizeChanged events don't redo the
                // layout.
                if (Math.Abs(_lastWidth - newW) < 0.0001)
                {
                    return;
                }

                _lastWidth = newW;

                UpdateCtrl(newW);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Derives all banner sizes from one width. For example, a width of 1232 gives a banner
        /// height of 321, a diamond column width of 299 and a button height of 50.
        /// </summary>
        private void UpdateCtrl(double iWidth)
        {
            try
            {
                _dpCount = HomePageVM.Instance.DiamondPositions.Count;
                var bannerW = iWidth;
                // Keeps the banner height at 321/1232 of its width.
                var bannerH = bannerW * 321.0 / 1232.0;
                HomePageVM.Instance.BannerHeight = bannerH;

                // Based on BannerView's current ActualWidth rather than iWidth, and floored at 80.
                // A width of 921 gives 120, and anything under about 614 is clamped.
                var iTemp4 = BannerView.ActualWidth * 120.0 / 921.0;
                if (iTemp4 < 80)
                {
                    iTemp4 = 80;
                }
                HomePageVM.Instance.InfoHeight = iTemp4;

                var iTemp1 = bannerH * 299.0 / 321.0;
                HomePageVM.Instance.DiamondWidth = iTemp1;
                var iTemp2 = iTemp1 * 50.0 / 299.0; //banner帽子的高度
                HomePageVM.Instance.BannerGameBtnHeight = iTemp2;

                // With no items the per-item sizes are left unchanged, which also avoids a
                // division by zero.
                if (_dpCount > 0)
                {
                    // h1 is the button strip plus a 12-unit gap; h2 is the banner height less a
                    // 12-unit margin.
                    var h1 = iTemp2 + 12;
                    var h2 = bannerH - 12;
                    if (GameBtnGrid.Visibility == Visibility.Visible)
                    {
                        // Only subtract the button strip when it takes up space. With a banner
                        // height of 321, h2 becomes 309 - 62 = 247.
                        h2 -= h1;
                    }
                    
                    // eachHeight divides the space by the real item count, but actualHeight always
                    // divides by 4, so the font size does not depend on how many items there are.
                    var eachHeight = h2 / _dpCount;
                    var actualHeight = h2 / 4;
                    var fontSizeChanged = false;
                    // The thresholds pick a font size: under 48 gives 12, under 58 gives 14, under
                    // 68 gives 16, and otherwise 20. An actualHeight of 61.75 gives 16.
                    if (actualHeight < 48)
                    {
                        HomePageVM.Instance.DiamondTitleFontSize = 12;
                        fontSizeChanged = true;
                    }
                    else if (actualHeight < 58)
                    {
                        HomePageVM.Instance.DiamondTitleFontSize = 14;
                        fontSizeChanged = true;
                    }
                    else if (actualHeight < 68)
                    {
                        HomePageVM.Instance.DiamondTitleFontSize = 16;
                        fontSizeChanged = true;
                    }

                    if (!fontSizeChanged)
                    {
                        HomePageVM.Instance.DiamondTitleFontSize = 20;
                    }
                    HomePageVM.Instance.DiamondItemHeight = eachHeight;
                    // The 12 and 24 subtractions leave padding inside each item.
                    HomePageVM.Instance.DiamondItemActualHeight = actualHeight - 12;
                    HomePageVM.Instance.DiamondItemWidth = iTemp1 - 24;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Debounces hover: only the latest thumbnail entered within 50 ms leads to a page change.
        /// </summary>
        private void ThumbnailImage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                var dataContext = (sender as Grid)?.DataContext;
                if (dataContext is GameModuleInfo it)
                {
                    // With no selected module there is nothing to switch from, so hovering does
                    // nothing.
                    if (HomePageVM.Instance.SelectedGameModule == null)
                    {
                        return;
                    }

                    // Cancels the previous pending hover so that quick moves across thumbnails
                    // don't queue several page changes.
                    if (_taskId > 0)
                    {
                        DelayTaskHelp.Instance.RemoveTaskId(_taskId);
                        _taskId = 0;
                    }

                    // The callback runs outside the UI thread's control, so the work is marshalled
                    // back with InvokeOnUIAsync.
                    _taskId = DelayTaskHelp.Instance.AddTask(50,
                        data => { BelvaTra.UI.Helper.InvokeOnUIAsync(() => { HoverGameSmallBanner(it); }); }, null);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Stops auto-rotation while the user hovers, so the page they chose is not replaced five
        /// seconds later.
        /// </summary>
        private void HoverGameSmallBanner(GameModuleInfo it)
        {
            try
            {
                _bannerTimer?.Stop();
                HomePageVM.Instance.BannerPageChange(it);
                var paramList = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("smallimage_url", it.ThumbnailUrl),
                    new Tuple<string, string>("action_url", it.LandingUrl)
                };
                // Reporting keys on the module's Index so that the event carries the sequence
                // values for that card.
                var (rseq, rseqsource) = HomePageVM.Instance.GetReportEventByIndex("banner卡片", it.Index);
                WelriTo.ReportEventWithPropParam("hover/game_small_banner",
                    "鼠标hover到游戏缩略banner卡片", paramList, rseq, rseqsource);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Undoes the hover: drops any page change not yet run and resumes rotation.
        /// </summary>
        private void ThumbnailImage_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (_taskId > 0)
                {
                    DelayTaskHelp.Instance.RemoveTaskId(_taskId);
                    _taskId = 0;
                }

                // The pattern match is false when the timer was never created, such as when only
                // one module exists, so no rotation starts then.
                if (_bannerTimer is {IsEnabled: false})
                {
                    _bannerTimer.Start();
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// On show, thumbnails and rotation are enabled only when there is more than one module,
        /// but the exposure report is sent for any non-empty list.
        /// </summary>
        private void GameModuleViewGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool whose ToString gives "True" or "False"; a failed parse
                // leaves isVisible false.
                Boolean.TryParse(e.NewValue.ToString(), out bool isVisible);
                if (isVisible)
                {
                    var gameModuleList = HomePageVM.Instance.GameModuleList;
                    if (gameModuleList.Count > 1)
                    {
                        ThumbnailImageList.Visibility = Visibility.Visible;
                        // Both branches start the timer; the first one also creates it.
                        if (_bannerTimer == null)
                        {
                            InitBannerTimer();
                            _bannerTimer.Start();
                        }
                        else
                        {
                            _bannerTimer.Start();
                        }
                    }

                    // One entry per module, in list order, with its thumbnail, landing URL and
                    // index.
                    var bannerReportList = new List<BannerReport>();
                    foreach (var it in gameModuleList)
                    {
                        var bannerReport = new BannerReport();
                        bannerReport.smallimage_url = it.ThumbnailUrl;
                        bannerReport.action_url = it.LandingUrl;
                        bannerReport.indexpos = it.Index;
                        bannerReportList.Add(bannerReport);
                    }

                    if (bannerReportList.Count > 0)
                    {
                        // System.Text.Json keeps the property names as written by default, so the
                        // JSON keys match the lower-case names in BannerReport.
                        var bannerReportJson = System.Text.Json.JsonSerializer.Serialize(bannerReportList);
                        var paramList = new List<Tuple<string, string>> {
                            new Tuple<string, string>("contentlist", bannerReportJson)
                        };
                        var (rseq, rseqsource) = HomePageVM.Instance.GetReportEvent("banner卡片");

                        WelriTo.ReportEventWithPropParam("show/game_small_banner",
                            "曝光游戏缩略banner卡片", paramList, rseq, rseqsource);
                    }
                   
                }
                else
                {
                    // Hiding stops rotation so it does not keep changing pages off-screen.
                    _bannerTimer?.Stop();
                    ThumbnailImageList.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Opens the clicked item's URL through the view model, then reports the click together
        /// with the current banner game id.
        /// </summary>
        private void DiamondPositions_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((sender as Button)?.DataContext is DiamondPosition diamondPosition)
                {
                    var url = diamondPosition.OpenUrl;
                    HomePageVM.Instance.PostZalneLin(url);
                    var gameId = HomePageVM.Instance.BannerGameId;
                    var paramList = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("title", diamondPosition.TitleText),
                        new Tuple<string, string>("indexpos", diamondPosition.Index.ToString()),
                        new Tuple<string, string>("gameid", gameId.ToString())
                    };
                    var (rseq, rseqsource) = HomePageVM.Instance.GetReportEventByIndex("金刚位", diamondPosition.Index);
                    WelriTo.ReportEventWithPropParam("click/quick_access_area", "点击金刚位", paramList, rseq, rseqsource);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Opens and reports the currently selected module, not the element under the mouse.
        /// </summary>
        private void BannerView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var gameModuleInfo = HomePageVM.Instance.SelectedGameModule;
                var url = gameModuleInfo.LandingUrl;
                HomePageVM.Instance.PostZalneLin(url);

                var paramList = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("smallimage_url", gameModuleInfo.ThumbnailUrl),
                    new Tuple<string, string>("action_url", gameModuleInfo.LandingUrl)
                };
                var (rseq, rseqsource) = HomePageVM.Instance.GetReportEventByIndex("banner卡片", gameModuleInfo.Index);
                WelriTo.ReportEventWithPropParam("click/game_banner", "点击游戏banner卡片", paramList, rseq,
                    rseqsource);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Recomputes layout only when the item count changed since the last pass, and only if the
        /// control has a usable width.
        /// </summary>
        private void DiamondPositions_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Boolean.TryParse(e.NewValue.ToString(), out bool isVisible);
                if (isVisible)
                {
                    var dpCount = HomePageVM.Instance.DiamondPositions.Count;
                    if (_dpCount != dpCount)
                    {
                        var width = ActualWidth;
                        if (width > 1)
                        {
                           UpdateCtrl(width);
                        }
                    }

                    var dpts = HomePageVM.Instance.DiamondPositions;
                    var titleText = "";
                    var gameId = HomePageVM.Instance.BannerGameId;
                    foreach (var it in dpts)
                    {
                        // A separator goes before every item whose Index is above 0. Indexes 0, 1
                        // and 2 titled A, B and C give "A|B|C".
                        if (it.Index > 0)
                        {
                            titleText += "|";
                        }

                        titleText += it.TitleText;
                    }

                    var paramList = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("title", titleText),
                        new Tuple<string, string>("gameid", gameId.ToString())
                    };
                    var (rseq, rseqsource) = HomePageVM.Instance.GetReportEvent("金刚位");
                    WelriTo.ReportEventWithPropParam("show/quick_access_area", "点击金刚位", paramList, rseq, rseqsource);
                }
                else
                {
                    // Zeroing forces the count check above to recompute on the next show.
                    _dpCount = 0;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Reports the game button impression each time it becomes visible, with nothing sent when
        /// it is hidden.
        /// </summary>
        private void GameBtnGrid_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Boolean.TryParse(e.NewValue.ToString(), out bool isVisible);
                if (isVisible)
                {

                    HomePageVM.Instance.ImpressionGameButton();
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Marking the routed event handled stops it from bubbling to ancestor MouseDown handlers.
        /// </summary>
        private void ThumbnailImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Shape of each serialized entry in the show report's contentlist; string fields default
        /// to empty so null URLs are not implied by a missing value.
        /// </summary>
        public class BannerReport
        {
            public int indexpos { get; set; }
            public string smallimage_url { get; set; } = "";
            public string action_url { get; set; } = "";
        }
    }
}
