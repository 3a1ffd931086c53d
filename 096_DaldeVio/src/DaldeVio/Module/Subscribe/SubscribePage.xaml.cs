/*
 * Code-behind for the subscription list page, bound to the shared SubscribeVm singleton. Tab, sort
 * and page clicks go to that view model, and a resize sets the card size so whole cards fill the
 * width. Scrolling, tab changes, becoming visible and scroll-to-home requests all restart a
 * 1.5-second debounce timer. When it fires, ReportShow finds the cards in the viewport and sends
 * exposure events in batches of up to five, skipping presenters already reported. The reported set
 * is cleared when the page is hidden, so cards are reported again once it shows.
 */
namespace DaldeVio.Module.Subscribe;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DaldeVio.Module.Subscribe.Model;
using DaldeVio.Module.Subscribe.UI;
using DaldeVio.Module.Subscribe.ViewModel;
using DaldeVio.UI;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Controls.HyScrollViewer;
using BelvaTra.UI.Controls.Pages;

/// <summary>
///     SubscribePage.xaml 的交互逻辑
/// </summary>
public partial class SubscribePage
{
    /// <summary>
    /// Baseline card size: the width sets how many cards fit on a line, and the height keeps the
    /// card's aspect ratio when the width is stretched.
    /// </summary>
    public const double DefaultCardWidth = 245;
    public const double DefaultCardHeight = 204;
    /// <summary>
    /// Presenter ids already sent in an exposure event while the page is visible, so scrolling back
    /// over a card does not report it twice.
    /// </summary>
    private readonly HashSet<long> _reportPids = new HashSet<long>();
    /// <summary>
    /// Created on first use by StartReportTimer and reused after that.
    /// </summary>
    private DispatcherTimer _reportTimer;

    public SubscribePage()
    {
        this.InitializeComponent();
        DataContext = SubscribeVm.Instance;
        SubscribeVm.Instance.ActScrollToHome += OnActionScrollToHome;
        // Shows the view model's current sort order on the matching radio button.
        if (SubscribeVm.Instance.SubSortSelected == SubSortType.SortByWatchTime)
            TimeSortBtn.IsChecked = true;
        else
            FavoriteSortBtn.IsChecked = true;
        IsVisibleChanged += SubscriptionView_IsVisibleChanged;
    }

    /// <summary>
    /// Only real transitions count: hidden to shown restarts the report timer, and shown to hidden
    /// forgets reported cards so they count as new exposures next time.
    /// </summary>
    private void SubscriptionView_IsVisibleChanged(object sender,
        DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is true && e.OldValue is false) StartReportTimer();
        if (e.NewValue is false && e.OldValue is true) _reportPids.Clear();
    }

    #region Action

    private void OnActionScrollToHome()
    {
        try
        {
            // Runs on the UI thread because it moves the scroll viewer and starts a
            // DispatcherTimer.
            Helper.InvokeOnUIAsync(() =>
            {
                SubsScrollView.ScrollToHome();
                StartReportTimer();
            });
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    #endregion

    #region Event

    /// <summary>
    /// The radio's Tag carries the GameTypeItem. Switching tags resets the pager to page 1 and
    /// scrolls to the top so the viewport matches the new list, then restarts the report timer. The
    /// click event is sent even when the view model is missing.
    /// </summary>
    private void ClassMarkRadio_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            if (sender is not ClassMarkRadio classMarkRadio) return;
            if (classMarkRadio.Tag is not GameTypeItem gameTypeItem) return;
            if (SubscribeVm.Instance != null)
            {
                SubscribeVm.Instance.ChangeSelectedTag(gameTypeItem.iGameType);
                PaginationControl.PageIndex = 1;
                SubsScrollView.ScrollToTop();
                StartReportTimer();
            }

            var prop = new List<Tuple<string, string>>();
            prop.Add(new Tuple<string, string>("tab_name", gameTypeItem.sGameTypeName));
            WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮",
                prop, "订阅", "tab列表");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void OnPaginationClick(object sender, RoutedEventArgs e)
    {
        try
        {
            if (e.OriginalSource is Control control)
            {
                // Tag holds a 1-based page number: Tag "3" gives index 2. A null Tag or
                // non-numeric text throws, and the outer catch logs it.
                var index = int.Parse(control.Tag.ToString() ?? string.Empty) - 1;
                SubscribeVm.Instance.OnNextPage(index);
                SubsScrollView.ScrollToTop();
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private void SubscribePage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            // A bool boxes to "True" or "False", which TryParse reads back. If parsing fails,
            // visibility stays false, so ReportShow stops sending.
            var isVisibility = bool.TryParse(e.NewValue.ToString(), out var visibility);
            SubscribeVm.Instance.SubscribeUiVisible = visibility;
        }
        catch (Exception e1)
        {
            LogHelper.LogError(e1.Message);
        }
    }

    private void FavoriteSortBtn_Checked(object sender, RoutedEventArgs e)
    {
        SubscribeVm.Instance.ReqSubscribeListBySubSortOption(SubSortType.SortByPopularity, "热度排序");
    }

    private void TimeSortBtn_Checked(object sender, RoutedEventArgs e)
    {
        SubscribeVm.Instance.ReqSubscribeListBySubSortOption(SubSortType.SortByWatchTime, "最近常看");
    }

    private void OnSubsPageShowCtrlClick(object sender, RoutedEventArgs e)
    {
        try
        {
            // The card's Tag must be a SubscribeItem; other senders are ignored.
            if (sender is SubscribePageShowCtrl { Tag: SubscribeItem item })
            {
                var id = SubscribeVm.Instance.iSelectedGameTypeTag;
                var name = "";
                // Finds the selected tab's display name and leaves it empty when no tag matches.
                foreach (var gameTagItem in SubscribeVm.Instance.vGameTypeTag)
                    if (gameTagItem.iGameType == id)
                    {
                        name = gameTagItem.sGameTypeName;
                        break;
                    }

                var prop = new List<Tuple<string, string>>
                {
                    new("anchor_uid", item.lPresenterId.ToString()),
                    new("game_id", item.iGameId.ToString()),
                    new("indexpos", SubscribeVm.Instance.vPaginationItems.IndexOf(item).ToString()),
                    new("tab_name", name)
                };
                WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片",
                    prop, "订阅", "直播卡片");
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    #endregion

    private void SubsScrollView_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        try
        {
            // Each scroll step restarts the timer, so exposure is reported only after scrolling
            // rests for 1.5 seconds.
            if (sender is ScrollViewer)
            {
                StartReportTimer();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void SubscribeItemControl_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        try
        {
            var actualWidth = e.NewSize.Width;
            // Width below 1 is skipped; negative widths
            // throw.
            if (actualWidth < 1) //负数会抛异常
                return;

            // Fits as many whole baseline-width cards as possible and stretches them to fill the
            // line. For width 800: floor(800/245)=3, card width 266.67, height 266.67/245*204 ≈
            // 222.04. For width 200, Max lifts the count to 1, so a single card is 200 wide.
            var perLine = Math.Max(1, Math.Floor(actualWidth / DefaultCardWidth));
            SubscribeVm.Instance.SubscribeCardWidth = actualWidth / perLine;
            SubscribeVm.Instance.SubscribeCardHeight =
                SubscribeVm.Instance.SubscribeCardWidth / DefaultCardWidth * DefaultCardHeight;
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
            // Tick runs on the UI thread's dispatcher, so ReportShow can read the scroll viewer
            // directly.
            if (_reportTimer == null)
            {
                _reportTimer = new DispatcherTimer();
                _reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                _reportTimer.Tick += ReportShow;
            }

            // Stopping and starting resets the interval, giving debounce behaviour.
            if (_reportTimer.IsEnabled) _reportTimer.Stop();
            _reportTimer.Start();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void ReportShow(object sender, EventArgs e)
    {
        try
        {
            // Stopping makes each Start produce one report.
            if (_reportTimer.IsEnabled) _reportTimer.Stop();
            var vm = SubscribeVm.Instance;
            if (!vm.SubscribeUiVisible) return;

            var sHeight = SubsScrollView.ActualHeight;
            var sWidth = SubsScrollView.ActualWidth;
            if (sHeight > 0 && sWidth > 0 && SubsScrollView != null)
            {
                // Maps the viewport to item indices using 251 for width and 210 for row height.
                // Example: width 800, offset 300, height 600 gives perLine 3 and
                // from=(300/210=1)*3=3. The visible height is 600-(210-90)=480, so eleLine=2+1=3,
                // and the remainder 60 raises it to 4. Then to=3+4*3-1=14, clamped to the last
                // item.
                var perLine = (int)(sWidth / 251);
                var verticalOffsetY = SubsScrollView.VerticalOffset;
                var from = (int)(verticalOffsetY / 210) * perLine;
                var showHeight = sHeight - (210 - verticalOffsetY % 210);

                var eleLine = (int)(showHeight / 210) + 1;
                if (showHeight % 210 > 0)
                    eleLine++;
                var to = from + eleLine * perLine - 1;
                if (to > vm.vPaginationItems.Count - 1)
                    to = vm.vPaginationItems.Count - 1;
                var tabName = "";
                foreach (var gameTagItem in vm.vGameTypeTag)
                    if (gameTagItem.iGameType == vm.iSelectedGameTypeTag)
                    {
                        tabName = gameTagItem.sGameTypeName;
                        break;
                    }

                var arr = new List<string>();
                // Bad indices or failed items are logged per item, so one failure does not drop
                // the rest of the batch.
                for (var i = from; i <= to; i++)
                    try
                    {
                        if (vm.vPaginationItems.Count <= i) continue;

                        if (_reportPids.Contains(vm.vPaginationItems[i].lPresenterId)) continue;
                        _reportPids.Add(vm.vPaginationItems[i].lPresenterId);

                        // Doubled braces are literal braces in string.Format, giving one JSON
                        // object per card.
                        var str =
                            "{{\"anchor_uid\":\"{0}\",\"game_id\":\"{1}\",\"indexpos\":\"{2}\",\"tab_name\":\"{3}\"}}";
                        var format = string.Format(str, vm.vPaginationItems[i].lPresenterId,
                            vm.vPaginationItems[i].iGameId, i, tabName);
                        arr.Add(format);
                    }
                    catch (Exception ex1)
                    {
                        LogHelper.LogError(ex1.Message);
                    }

                // Objects are joined with commas into arrays of at most five, and each array is
                // sent when it fills or when the last item is added. For example, 12 new cards
                // give arrays of 5, 5 and 2.
                var sb = new StringBuilder();
                sb.Append("[");
                var index = 0;
                foreach (var s in arr)
                {
                    sb.Append(s);
                    index++;
                    if (index % 5 == 0 || index >= arr.Count)
                    {
                        sb.Append("]");
                        if (sb.Length > 3)
                        {
                            var prop = new List<Tuple<string, string>>();
                            prop?.Add(new Tuple<string, string>("content_list", sb.ToString()));
                            WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片",
                                prop, "订阅", "直播卡片");
                        }

                        // Resets the buffer to an open bracket for the next batch.
                        sb.Clear();
                        sb.Append("[");
                    }
                    else
                    {
                        sb.Append(",");
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
}
