/*
 * Code-behind for the subscription page, bound to the shared PersonVM singleton. Tab, sort,
 * pagination and card clicks update that view model, save the chosen sort and send click reports
 * through WelriTo. Scrolling, tab changes and becoming visible all restart one debounced
 * DispatcherTimer. When it fires, ReportShow works out which cards fall inside the scroll viewport
 * and reports each presenter's exposure once, until the view is hidden and reportPids is cleared.
 * Width changes resize the cards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BelvaTra.Report;
using System.Windows.Threading;
using Zenterix.Person.LocalUI;
using BelvaTra.UI;

namespace Zenterix.Person.Module.Subscribe
{
    /// <summary>
    /// SubscriptionView.xaml 的交互逻辑，代表了订阅界面
    /// </summary>
    public partial class SubscriptionView : UserControl
    {
        /// <summary>
        /// Holds PersonVM.Instance; every handler reads and writes list, tab and sort state through
        /// it.
        /// </summary>
        private Zenterix.Person.ViewModel.PersonVM vm;

        /// <summary>
        /// Base card size. Layout scales from it, and ReportShow adds a 6-pixel gap to estimate the
        /// grid pitch.
        /// </summary>
        public const double DefaultCardWidth = 245;
        public const double DefaultCardHeight = 204;
        public SubscriptionView()
        {
            vm = ViewModel.PersonVM.Instance;
            InitializeComponent();
            //Binding
            this.DataContext = vm;
            //event
            Zenterix.Person.ViewModel.PersonVM tempVM = Zenterix.Person.ViewModel.PersonVM.Instance;
            tempVM.ActScrollToHome += OnActionScrollToHome;

            // Only the stored SortByWatchTime value checks the time button; any other value checks
            // the popularity button. Checking a button can raise its Checked handler, which
            // returns early when the view model already holds that sort.
            if (DaldeVio.Module.Subscribe.Model.LocalSubscribeSetting.Instance.iSubSortOption == (int)Zenterix.Person.ViewModel.PersonVM.SubSortType.SortByWatchTime)
                this.timeSortBtn.IsChecked = true;
            else
                this.favoriteSortBtn.IsChecked = true;

            this.IsVisibleChanged += SubscriptionView_IsVisibleChanged;
        }

        private void SubscriptionView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the hidden-to-visible edge starts the timer. The visible-to-hidden edge clears
            // reportPids, so cards are reported again the next time the page shows.
            if ((bool)e.NewValue && !(bool)e.OldValue)
            {
                StartReportTimer();
            }

            if (!(bool)e.NewValue && (bool)e.OldValue)
            {
                reportPids.Clear();
            }
        }

        /// <summary>
        /// The radio's Tag carries the GameTypeItem. After the tag changes, the page resets to 1,
        /// scrolls to the top and restarts exposure reporting for the new list.
        /// </summary>
        private void ClassMarkRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ClassMarkRadio cmRadio = sender as ClassMarkRadio;
                if (cmRadio == null)
                    return;
                DaldeVio.Module.Subscribe.Model.GameTypeItem item = cmRadio.Tag as DaldeVio.Module.Subscribe.Model.GameTypeItem;
                if (item == null)
                    return;
                if (Zenterix.Person.ViewModel.PersonVM.Instance != null)
                {
                    Zenterix.Person.ViewModel.PersonVM.Instance.ChangeSelectedTag(item.iGameType, false);
                    paginationControl.PageIndex = 1;
                    subsScrollView.ScrollToTop();

                    StartReportTimer();
                }
                // The tab click report is sent even when PersonVM.Instance is null.
                List<Tuple<string, string>> vctTemp = new List<Tuple<string, string>>();
                vctTemp?.Add(new Tuple<string, string>("tab_name", item.sGameTypeName));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮", vctTemp, "订阅", "tab列表");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The clicked control's Tag holds a 1-based page number; for example, Tag "3" becomes
        /// index 2 for DoPagination. A missing or non-numeric Tag throws, and the catch logs it.
        /// </summary>
        private void OnPaginationClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Control ctrl = e.OriginalSource as Control;
                if (ctrl != null)
                {
                    int iTargetPageIndex = int.Parse((ctrl.Tag).ToString()) - 1;
                    vm.DoPagination(iTargetPageIndex);
                    subsScrollView.ScrollToTop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// TryParse on the value's text leaves false for anything not parsable as a bool.
        /// ReportShow skips reporting while this flag is false.
        /// </summary>
        private void SubscritionPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool bVisibility = false;
                bool.TryParse((e.NewValue).ToString(), out bVisibility);
                vm.m_bSubscribeUIVisible = bVisibility;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The guard stops a repeated check from re-requesting the list, re-saving the setting and
        /// re-reporting. Otherwise the order is: set the sort, request the list with it, persist
        /// it, report.
        /// </summary>
        private void favoriteSortBtn_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm._subSortSelected == ViewModel.PersonVM.SubSortType.SortByPopularity)
                    return;
                vm._subSortSelected = ViewModel.PersonVM.SubSortType.SortByPopularity;
                vm.ReqSubscribeList();
                DaldeVio.Module.Subscribe.Model.LocalSubscribeSetting oSetting = DaldeVio.Module.Subscribe.Model.LocalSubscribeSetting.Instance;
                oSetting.iSubSortOption = (int)vm._subSortSelected;
                oSetting.SaveSetting();
                List<Tuple<string, string>> vctTemp = new List<Tuple<string, string>>();
                vctTemp?.Add(new Tuple<string, string>("rank_name", "热度排序"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/rank_tab", "点击排序按钮", vctTemp, "订阅", "排序按钮");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors favoriteSortBtn_Checked for the watch-time sort.
        /// </summary>
        private void timeSortBtn_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm._subSortSelected == ViewModel.PersonVM.SubSortType.SortByWatchTime)
                    return;
                vm._subSortSelected = ViewModel.PersonVM.SubSortType.SortByWatchTime;
                vm.ReqSubscribeList();
                DaldeVio.Module.Subscribe.Model.LocalSubscribeSetting oSetting = DaldeVio.Module.Subscribe.Model.LocalSubscribeSetting.Instance;
                oSetting.iSubSortOption = (int)vm._subSortSelected;
                oSetting.SaveSetting();
                List<Tuple<string, string>> vctTemp = new List<Tuple<string, string>>();
                vctTemp?.Add(new Tuple<string, string>("rank_name", "最近常看"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/rank_tab", "点击排序按钮", vctTemp, "订阅", "排序按钮");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Reports a card click. The tab name comes from a linear search of vGameTypeTag and stays
        /// empty if no tag matches. indexpos is the card's position in the current page's items, or
        /// -1 if absent.
        /// </summary>
        private void OnSubsPageShowCtrlClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SubscribePageShowCtrl oTglBtn = sender as SubscribePageShowCtrl;
                if (oTglBtn != null)
                {
                    Zenterix.Person.Model.SubscribeItem oItem = oTglBtn.Tag as Zenterix.Person.Model.SubscribeItem;
                    if (oItem != null)
                    {
                        int iTabId = vm.iSelectedGameTypeTag;
                        string sTabName = "";
                        foreach (var item in vm.vGameTypeTag)
                        {
                            if (item.iGameType == iTabId)
                            {
                                sTabName = item.sGameTypeName;
                                break;
                            }
                        }
                        List<Tuple<string, string>> vctTemp = new List<Tuple<string, string>>();
                        vctTemp?.Add(new Tuple<string, string>("anchor_uid", oItem.lPresenterId.ToString()));
                        vctTemp?.Add(new Tuple<string, string>("game_id", oItem.iGameId.ToString()));
                        vctTemp?.Add(new Tuple<string, string>("indexpos", vm.vPaginationItems.IndexOf(oItem).ToString()));
                        vctTemp?.Add(new Tuple<string, string>("tab_name", sTabName));
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", vctTemp, "订阅", "直播卡片");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Handler for the view model's ActScrollToHome action. The scroll and timer restart run
        /// inside Helper.InvokeOnUIAsync.
        /// </summary>
        private void OnActionScrollToHome()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    this.subsScrollView.ScrollToHome();
                    StartReportTimer();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Any scroll change, including extent or viewport size changes, pushes the exposure report
        /// back by restarting the timer.
        /// </summary>
        private void subsScrollView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                if (sender is ScrollViewer)
                {
                    StartReportTimer();
                }
            }
            catch (Exception exception)
            {
                Zenterix.Person.LogHelper.LogError(exception.Message);
            }
        }


        /// <summary>
        /// Created on first use and reused afterward.
        /// </summary>
        private DispatcherTimer reportTimer;
        /// <summary>
        /// Presenter ids already reported during the current visible period.
        /// </summary>
        private HashSet<long> reportPids = new HashSet<long>();
        /// <summary>
        /// Debounce: stopping and restarting resets the 1500 ms countdown. ReportShow therefore
        /// runs only once triggers stop arriving for 1.5 seconds.
        /// </summary>
        private void StartReportTimer()
        {
            try
            {
                if(reportTimer == null)
                {
                    reportTimer = new DispatcherTimer();
                    reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    reportTimer.Tick += ReportShow;
                }
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                reportTimer.Start();
            }
            catch (Exception exception)
            {
                Zenterix.Person.LogHelper.LogError(exception.Message);
            }
        }

        private void ReportShow(object sender, EventArgs e)
        {
            try
            {
                // Stops the timer so each start yields at most one report pass.
                if(reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }

                if (!vm.m_bSubscribeUIVisible)
                    return;
                double iHeight = subsScrollView.ActualHeight;
                double iWidth = subsScrollView.ActualWidth;

                if (iHeight <= 0 || iWidth <= 0 || subsScrollView == null)
                    return;
                // Example: width 1000 gives 1000/251 = 3 columns. Offset 300 gives 300/210 = 1
                // hidden row, so start = 3. Widths under 251 give 0 columns, so end falls below
                // start and nothing is reported.
                int column = (int)(iWidth / (DefaultCardWidth + 6));
                double Offset = subsScrollView.VerticalOffset;
                int offsetRowCount = ((int)(Offset / (DefaultCardHeight + 6)));
                int iStartPosition = offsetRowCount * column;
                // Viewport height left after the partly visible top row. With height 600 and
                // offset 300: 600 - (210 - 90) = 480.
                double surplusHeight = iHeight - ((DefaultCardHeight + 6) - Offset % (DefaultCardHeight + 6));
                // Continuing the example: 1 + 480/210 = 3 rows; the remainder 60 adds one, giving
                // 4. End = 3 + 4*3 - 1 = 14, then capped at the last item index.
                int surplusRow = 1 + ((int)(surplusHeight / (DefaultCardHeight + 6)));                   //剩余高度/行高
                if (surplusHeight % (DefaultCardHeight + 6) > 0)
                    surplusRow++;
                int iEndPosition = iStartPosition + surplusRow * column - 1;          //计算终点
                if (iEndPosition > vm.vPaginationItems.Count - 1)
                    iEndPosition = vm.vPaginationItems.Count - 1;

                // Same tab-name lookup as the card click report; empty when nothing matches.
                string sCurrentTabName = "";
                foreach (var item in vm.vGameTypeTag)
                {
                    if (item.iGameType == vm.iSelectedGameTypeTag)
                    {
                        sCurrentTabName = item.sGameTypeName;
                        break;
                    }
                }
                List<string> listReport = new List<string>();
                for (int iCount = iStartPosition; iCount <= iEndPosition; iCount++)
                {
                    try
                    {
                        // Guards against the list having shrunk; a per-item exception is logged
                        // and the loop continues with the next index.
                        if (vm.vPaginationItems.Count <= iCount)
                            continue;
                        // Skips presenters already in reportPids, so overlapping passes never
                        // report the same presenter twice while visible.
                        if (reportPids.Contains(vm.vPaginationItems[iCount].lPresenterId))
                            continue;
                        reportPids.Add(vm.vPaginationItems[iCount].lPresenterId);
                        // One JSON object per card, built by string interpolation with index and
                        // tab name.
                        string repo = $"{{\"anchor_uid\":\"{vm.vPaginationItems[iCount].lPresenterId}\",\"game_id\":\"{vm.vPaginationItems[iCount].iGameId}\",\"indexpos\":\"{iCount}\",\"tab_name\":\"{sCurrentTabName}\"}}";
                        listReport.Add(repo);
                    }
                    catch (Exception exc)
                    {
                        LogHelper.LogError(exc.Message);
                    }
                }

                // Sends the objects as JSON arrays of at most five per event. For example, 12 new
                // cards give three events holding 5, 5 and 2 objects. An empty list sends nothing.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("[");
                int i = 0;
                foreach (string repo in listReport)
                {
                    stringBuilder.Append(repo);
                    i++;
                    // Closes the array after every fifth object or after the last one, then starts
                    // a new array; otherwise a comma separates objects.
                    if (i % 5 == 0 || i >= listReport.Count)
                    {
                        stringBuilder.Append("]");
                        if (stringBuilder.Length > 3)
                        {
                            List<Tuple<string, string>> vctTemp = new List<Tuple<string, string>>();
                            vctTemp?.Add(new Tuple<string, string>("content_list", stringBuilder.ToString()));
                            WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片", vctTemp,
                                "订阅", "直播卡片");
                        }
                        stringBuilder.Clear();
                        stringBuilder.Append("[");
                    }
                    else
                    {
                        stringBuilder.Append(",");
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Fits as many whole base-width columns as the width allows, at least one, then stretches
        /// them to fill it. Width 1000 gives floor(1000/245) = 4 columns of 250, with height
        /// 250/245*204 ≈ 208.2, keeping the base aspect ratio. Widths below 1 are ignored.
        /// </summary>
        private void SubscribeItemControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                double newSize = e.NewSize.Width;
                if (newSize < 1.0) return;
                double rowCount = Math.Max(1.0, Math.Floor(newSize / DefaultCardWidth));
                vm.SubscribeCardWidth = newSize / rowCount;
                vm.SubscribeCardHeight = vm.SubscribeCardWidth / DefaultCardWidth * DefaultCardHeight;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
