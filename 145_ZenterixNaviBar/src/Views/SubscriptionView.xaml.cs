/*
 * Full subscription page bound to the shared PersonVM. It restores the saved sort choice into its
 * two sort buttons and limits how often list requests are made. It resets paging and scroll when
 * the game-type filter changes, and maps page buttons to zero-based indexes. It shares the view
 * model's refresh timer with PersonView through visibility flags. Sort changes are saved to
 * NavViewSetting so that the next construction restores them.
 */
namespace Zenterix.NaviBar.Views
{
    using BelvaTra;
    using BelvaTra.Report;
    using Zenterix.MsgBus;
    using Zenterix.NaviBar.ViewModel;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using Zenterix.NaviBar.Model;

    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", MessageId="View")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class SubscriptionView : UserControl
    {
        private PersonVM vm = PersonVM.Instance;
        private long _lSubscribeLastReqTime;

        public SubscriptionView()
        {
            this.InitializeComponent();
            this.DataContext = vm;
            // Only SortByWatchTime checks the time button, and any other stored value checks the
            // favorite button.
            if (NavViewSetting.Instance.iSubSortOption ==(int) PersonVM.SubSortType.SortByWatchTime)
                timeSortBtn.IsChecked = true;
            else
                favoriteSortBtn.IsChecked = true;
        }
        public void ReqSubscribeList()
        {
            long result = DateTime.Now.Ticks - _lSubscribeLastReqTime;
            // A DateTime tick is 100 ns, so the limit is 10 × 10,000,000 = 100,000,000 ticks, or
            // ten seconds. For example, the first call sees a last time of 0 and runs. A call four
            // seconds later gives 40,000,000, which is not above the limit, so it is skipped.
            long limit = 10 * Convert.ToInt64(Math.Pow(10, 7));
            if (_lSubscribeLastReqTime == 0 || result>limit)//如果开首没有请求，应该要执行
            {
                PersonVM.Instance.CheckUpdateSubscribe();
                _lSubscribeLastReqTime = DateTime.Now.Ticks;
            }
        }

        private void ClassMarkRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.UILibrary.UI.ClassMarkRadio radio = sender as BelvaTra.UILibrary.UI.ClassMarkRadio;
                if (radio == null)
                {
                    return;
                }
                GameTypeItem gameTypeItem = radio.Tag as GameTypeItem;
                if (gameTypeItem == null)
                {
                    return;
                }
                if (PersonVM.Instance != null)
                {
                    PersonVM.Instance.ChangeSelectedTag(gameTypeItem.iGameType);
                    // Changing the filter returns paging to page 1 and scrolls to the top, so no
                    // page index is kept from the previous filter.
                    paginationControl.PageIndex = 1;//跳转到第一页
                    subsScrollView.ScrollToTop();
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void OnPaginationClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // OriginalSource is the control that was actually clicked, and its Tag text is a
                // 1-based page number.
                Control control = e.OriginalSource as Control;
                if (control != null)
                {
                    // For example, Tag "3" gives index 2. Text that is not a number throws, and
                    // the catch leaves the page unchanged.
                    var pageIndex = int.Parse(control.Tag.ToString()) -1 ;   
                    vm.DoPagination(pageIndex);
                    subsScrollView.ScrollToTop();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void SubscritionPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool bIsVisible = bool.Parse(e.NewValue.ToString());
                vm.bSubscribePageIsVisible = bIsVisible;
                //控制订阅列表刷新的timer
                if (bIsVisible)
                {
                    if (!vm._subscribeFreshTime.Enabled)
                    {
                        vm._subscribeFreshTime.Start();
                        Trace.WriteLine("subscribeFresh Timer Start");
                    }
                }
                else
                {
                    // Stops the shared timer only when PersonView's visibility flag is also false.
                    // Unlike PersonView, showing this page starts the timer without an immediate
                    // check.
                    if (vm.bSubScribeViewIsVisible == false)
                    {
                        if (vm._subscribeFreshTime.Enabled)
                        {
                            vm._subscribeFreshTime.Stop();
                            Trace.WriteLine("subscribeFresh Timer Stop");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void favoriteSortBtn_Click(object sender, RoutedEventArgs e)
        {
            // Clicking the sort that is already active returns before any request, save or report.
            if (vm._subSortSelected == PersonVM.SubSortType.SortByPopularity)
            {
                return;
            }

            vm._subSortSelected = PersonVM.SubSortType.SortByPopularity;
            // The sort is set before the request, so the request is made with the new sort. The
            // choice is then saved for the constructor to restore.
            vm.ReqSubscribeList();
            NavViewSetting setting = NavViewSetting.Instance;
            setting.iSubSortOption = (int)vm._subSortSelected;
            setting.Save();

            ReportProxy.WelritoEvent("Click/Audience/SubscribePage/NumRakning", "");
        }

        private void timeSortBtn_Click(object sender, RoutedEventArgs e)
        {
            if (vm._subSortSelected == PersonVM.SubSortType.SortByWatchTime)
            {
                return;
            }

            vm._subSortSelected = PersonVM.SubSortType.SortByWatchTime;
            vm.ReqSubscribeList();
            NavViewSetting setting = NavViewSetting.Instance;
            setting.iSubSortOption = (int)vm._subSortSelected;
            setting.Save();

            ReportProxy.WelritoEvent("Click/Audience/SubscribePage/TimeRakning", "");
        }
    }
}
