/*
 * Drives a filterable, sortable list of presenter live-stream details that loads more rows as it
 * is scrolled. Every filter or sort change reads the day-range radios, the three sort check boxes
 * and the search box, and sends them as one request through
 * RetryReqAssoDataPresenterLiveDetailList. The highlighted check box picks the sort field, and its
 * IsChecked state picks descending or ascending. GetDayType, GetOrderBy and GetOrderType turn that
 * control state back into request codes. Scrolling to the bottom asks the view model for more
 * items, and the view model's list event then moves the scroll position. A statistics refresh
 * resets the controls to their defaults and requests the same default values.
 */
using Zenterix.Association.Convert;
using Zenterix.Association.Func;
using Zenterix.Association.Ui;
using Zenterix.Association.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// PresenterLiveDetailLayout.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterLiveDetailLayout : UserControl
    {
        /// <summary>
        /// Guards InitAction. It is set to true on the first Loaded whether or not a view model was
        /// found, so subscription is never retried.
        /// </summary>
        bool IsInit = false;
        /// <summary>
        /// Becomes true once UpdateHeaderMargin has bound the header margin. It stays false while
        /// the ScrollViewer or Header is null, so the binding is tried again on the next scroll
        /// change.
        /// </summary>
        bool IsBindingAdded = false;
        public PresenterLiveDetailLayout()
        {
            InitializeComponent();
            // Snaps layout sizes and positions to whole device pixels.
            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// 窗口初始化
        /// 控件有宽高之后执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // WPF raises Loaded again whenever the control re-enters the visual tree. Without this
            // guard, each time would add another pair of handlers and cause duplicate requests and
            // scrolls.
            if (!IsInit)
            {
                InitAction();
                IsInit = true;
            }
        }

        /// <summary>
        /// 窗口初始化
        /// </summary>
        private void InitAction()
        {
            try
            {

                // The view model comes from DataContext. If DataContext is not an
                // AssociationViewModel at the first Loaded, no handler is attached.
                AssociationViewModel vm = this.DataContext as AssociationViewModel;
                if (vm != null)
                {
                    // When the data-statistics state refreshes while the presenter-detail option
                    // is active, the filters are reset first. The list is then requested with
                    // seven days, duration, ascending and an empty search, which are the same
                    // values GetDayType, GetOrderBy and GetOrderType return after ResetLayout.
                    vm.RefreshEvent += (AssociationViewModel.AssoLayoutState nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_DATASTATISTIC)
                            {
                                if (vm.AssoDataOption == AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_PRESENTERDETAIL)
                                {
                                    ResetLayout();
                                    vm.RetryReqAssoDataPresenterLiveDetailList(
                                        (int)AssociationViewModel.DayType.DAY_SEVEN,
                                        (int)AssociationViewModel.OrderBy.ORDER_DURATION,
                                        (int)AssociationViewModel.OrderType.ORDER_ASC,
                                        "");
                                }
                            }
                        }
                        catch (Exception)
                        { }
                    };

                    // Raised after the list changes, with the old and new item counts. The first
                    // load (old count 0) scrolls to the top.
                    vm.AssoDataPLiveDetailListEvent += (int oldCnt, int newCnt) =>
                    {
                        try
                        {
                            ScrollViewer scroll = VisualHelper.GetVisualChild<ScrollViewer>(this.ItemCtrl);
                            if (scroll != null)
                            {
                                if (oldCnt == 0)
                                {
                                    scroll.ScrollToVerticalOffset(0);
                                }
                                else if (newCnt > 0)
                                {
                                    // Later loads jump to the middle of the scrollable range; for
                                    // example, a ScrollableHeight of 800 gives an offset of 400.
                                    // This moves the view off the bottom, so
                                    // ScrollViewer_ScrollChanged does not pass its end-of-list
                                    // test again until the user scrolls down.
                                    scroll.ScrollToVerticalOffset(scroll.ScrollableHeight / 2);
                                }
                            }
                        }
                        catch (Exception)
                        { }
                    };
                }
            }
            catch (Exception)
            {
            }
        }

        private void BackBtn_Click(object sender, RoutedEventArgs e)
        {
            ResetLayout();
        }

        /// <summary>
        /// Restores the default filters: empty search, seven-day range, duration highlighted and
        /// all sort boxes unchecked (ascending). Setting IsChecked in code raises Checked or
        /// Unchecked but not Click, so no request is sent from here; callers request separately.
        /// </summary>
        private void ResetLayout()
        {
            try
            {
                //清空筛选项
                SearchTB.Text = "";
                SevenRadio.IsChecked = true;
                TotalCbx.IsHighLight = true;
                TotalCbx.IsChecked = false;
                LiveCbx.IsHighLight = false;
                LiveCbx.IsChecked = false;
                AttCbx.IsHighLight = false;
                AttCbx.IsChecked = false;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Searches with the current range, sort field and order plus the trimmed search text.
        /// Unlike the other handlers, it reaches the view model through the static
        /// AssociationViewModel.VM instead of DataContext.
        /// </summary>
        private void SearchBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int nDayType = GetDayType();
                int nOrderBy = GetOrderBy();
                int nOrderType = GetOrderType();
                string strDetail = SearchTB.Text.Trim();

                AssociationViewModel.VM.RetryReqAssoDataPresenterLiveDetailList(nDayType, nOrderBy, nOrderType, strDetail);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs for every scroll change, including those caused by ScrollToVerticalOffset in the
        /// list-event handler.
        /// </summary>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer scroll = sender as ScrollViewer;
                // The header margin binding is attached here, where the ScrollViewer arrives as
                // sender, and only until it has succeeded once.
                if (!IsBindingAdded)
                {
                    UpdateHeaderMargin(scroll);
                }

                AssociationViewModel vm = this.DataContext as AssociationViewModel;
                if (vm == null)
                {
                    return;
                }

                // The bottom is reached when the offset equals ScrollableHeight. The zero checks
                // skip a list that cannot scroll (ScrollableHeight 0, where offset 0 would equal
                // it), so a short or empty list does not ask for more items.
                if (scroll != null
                    && scroll.VerticalOffset != 0
                    && scroll.ScrollableHeight != 0
                    && scroll.VerticalOffset == scroll.ScrollableHeight)
                {
                    vm.IncreaseAssoDataPLiveDetailListItem();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Requests seven-day data with the current sort and search text, then rewrites the three
        /// header tooltips to compare the last 7 days with the 7 days before. Each tooltip changes
        /// only when its ToolTip property holds a ToolTip object.
        /// </summary>
        private void SevenDayRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AssociationViewModel VM = this.DataContext as AssociationViewModel;
                if (VM != null)
                {
                    int nOrderBy = GetOrderBy();
                    int nOrderType = GetOrderType();
                    string strDetail = SearchTB.Text.Trim();

                    VM.RetryReqAssoDataPresenterLiveDetailList((int)AssociationViewModel.DayType.DAY_SEVEN,
                        nOrderBy,
                        nOrderType,
                        strDetail);
                }

                ToolTip tool = TotalQue.ToolTip as ToolTip;
                if (tool != null)
                {
                    tool.Content = "近7天累计开播时长与前7天对比";
                }

                ToolTip tool2 = LiveQue.ToolTip as ToolTip;
                if (tool2 != null)
                {
                    tool2.Content = "近7天平均开播时长与前7天对比";
                }

                ToolTip tool3 = AttQue.ToolTip as ToolTip;
                if (tool3 != null)
                {
                    tool3.Content = "近7天平均直播热度与前7天对比";
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as SevenDayRadio_Click, but with the thirty-day range and 30-day tooltip texts.
        /// </summary>
        private void ThirtyDayRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AssociationViewModel VM = this.DataContext as AssociationViewModel;
                if (VM != null)
                {
                    int nOrderBy = GetOrderBy();
                    int nOrderType = GetOrderType();
                    string strDetail = SearchTB.Text.Trim();

                    VM.RetryReqAssoDataPresenterLiveDetailList((int)AssociationViewModel.DayType.DAY_THIRTY,
                        nOrderBy,
                        nOrderType,
                        strDetail);
                }
                ToolTip tool = TotalQue.ToolTip as ToolTip;
                if (tool != null)
                {
                    tool.Content = "近30天累计开播时长与前30天对比";
                }

                ToolTip tool2 = LiveQue.ToolTip as ToolTip;
                if (tool2 != null)
                {
                    tool2.Content = "近30天平均开播时长与前30天对比";
                }

                ToolTip tool3 = AttQue.ToolTip as ToolTip;
                if (tool3 != null)
                {
                    tool3.Content = "近30天平均直播热度与前30天对比";
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same pattern for the current month, whose tooltips compare with the same period of the
        /// previous month.
        /// </summary>
        private void ThisMonthRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AssociationViewModel VM = this.DataContext as AssociationViewModel;
                if (VM != null)
                {
                    int nOrderBy = GetOrderBy();
                    int nOrderType = GetOrderType();
                    string strDetail = SearchTB.Text.Trim();

                    VM.RetryReqAssoDataPresenterLiveDetailList((int)AssociationViewModel.DayType.DAY_THISMONTH,
                         nOrderBy,
                         nOrderType,
                         strDetail);
                }

                ToolTip tool = TotalQue.ToolTip as ToolTip;
                if (tool != null)
                {
                    tool.Content = "本月累计开播时长与上月同期对比";
                }

                ToolTip tool2 = LiveQue.ToolTip as ToolTip;
                if (tool2 != null)
                {
                    tool2.Content = "本月平均开播时长与上月同期对比";
                }

                ToolTip tool3 = AttQue.ToolTip as ToolTip;
                if (tool3 != null)
                {
                    tool3.Content = "本月平均直播热度与上月同期对比";
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Makes duration the sort field by highlighting only TotalCbx, so later GetOrderBy calls
        /// return ORDER_DURATION.
        /// </summary>
        private void TotalCbx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TotalCbx.IsHighLight = true;
                LiveCbx.IsHighLight = false;
                AttCbx.IsHighLight = false;

                AssociationViewModel VM = this.DataContext as AssociationViewModel;
                if (VM != null)
                {
                    int nDayType = GetDayType();
                    int nOrderBy = (int)AssociationViewModel.OrderBy.ORDER_DURATION;
                    // Click is raised after the box toggles, so IsChecked already holds the new
                    // state. A first click on an unchecked box makes it checked and sorts
                    // descending; the next click sorts ascending.
                    int nOrderType = (TotalCbx.IsChecked.GetValueOrDefault() == true) ? (int)AssociationViewModel.OrderType.ORDER_DESC : (int)AssociationViewModel.OrderType.ORDER_ASC;
                    string strDetail = SearchTB.Text.Trim();

                    VM.RetryReqAssoDataPresenterLiveDetailList(nDayType, nOrderBy, nOrderType, strDetail);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as TotalCbx_Click, but it highlights LiveCbx and sorts by ORDER_COUNT.
        /// </summary>
        private void LiveCbx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TotalCbx.IsHighLight = false;
                LiveCbx.IsHighLight = true;
                AttCbx.IsHighLight = false;

                AssociationViewModel VM = this.DataContext as AssociationViewModel;
                if (VM != null)
                {
                    int nDayType = GetDayType();
                    int nOrderBy = (int)AssociationViewModel.OrderBy.ORDER_COUNT;
                    int nOrderType = (LiveCbx.IsChecked.GetValueOrDefault() == true) ? (int)AssociationViewModel.OrderType.ORDER_DESC : (int)AssociationViewModel.OrderType.ORDER_ASC;
                    string strDetail = SearchTB.Text.Trim();

                    VM.RetryReqAssoDataPresenterLiveDetailList(nDayType, nOrderBy, nOrderType, strDetail);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same pattern again: it highlights AttCbx and sorts by ORDER_HOT.
        /// </summary>
        private void AttCbx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TotalCbx.IsHighLight = false;
                LiveCbx.IsHighLight = false;
                AttCbx.IsHighLight = true;

                AssociationViewModel VM = this.DataContext as AssociationViewModel;
                if (VM != null)
                {
                    int nDayType = GetDayType();
                    int nOrderBy = (int)AssociationViewModel.OrderBy.ORDER_HOT;
                    int nOrderType = (AttCbx.IsChecked.GetValueOrDefault() == true) ? (int)AssociationViewModel.OrderType.ORDER_DESC : (int)AssociationViewModel.OrderType.ORDER_ASC;
                    string strDetail = SearchTB.Text.Trim();

                    VM.RetryReqAssoDataPresenterLiveDetailList(nDayType, nOrderBy, nOrderType, strDetail);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 以天为单位
        /// </summary>
        /// <returns></returns>
        private int GetDayType()
        {
            // Defaults to this month, so when neither the seven-day nor the thirty-day radio is
            // checked, the third range is used.
            int nDayType = (int)AssociationViewModel.DayType.DAY_THISMONTH;

            try
            {
                if (SevenRadio.IsChecked.GetValueOrDefault() == true)
                {
                    nDayType = (int)AssociationViewModel.DayType.DAY_SEVEN;
                }
                else if (ThirtyRadio.IsChecked.GetValueOrDefault() == true)
                {
                    nDayType = (int)AssociationViewModel.DayType.DAY_THIRTY;
                }
            }
            catch (Exception)
            { }

            return nDayType;

        }

        private int GetOrderBy()
        {
            // The highlight decides the field: TotalCbx gives duration, LiveCbx gives count, and
            // anything else (AttCbx or no highlight) gives hot.
            int nOrder = (int)AssociationViewModel.OrderBy.ORDER_HOT;

            try
            {
                if (TotalCbx.IsHighLight == true)
                {
                    nOrder = (int)AssociationViewModel.OrderBy.ORDER_DURATION;
                }
                else if (LiveCbx.IsHighLight == true)
                {
                    nOrder = (int)AssociationViewModel.OrderBy.ORDER_COUNT;
                }
            }
            catch (Exception)
            { }

            return nOrder;
        }

        private int GetOrderType()
        {
            // The direction comes from the IsChecked of whichever box is highlighted, where
            // checked means descending. The else branch reads AttCbx, matching GetOrderBy's
            // fallback to hot.
            int nOrderType = (int)AssociationViewModel.OrderType.ORDER_ASC;

            try
            {
                if (TotalCbx.IsHighLight == true)
                {
                    nOrderType = (TotalCbx.IsChecked.GetValueOrDefault() == true) ? (int)AssociationViewModel.OrderType.ORDER_DESC : (int)AssociationViewModel.OrderType.ORDER_ASC;
                }
                else if (LiveCbx.IsHighLight == true)
                {
                    nOrderType = (LiveCbx.IsChecked.GetValueOrDefault() == true) ? (int)AssociationViewModel.OrderType.ORDER_DESC : (int)AssociationViewModel.OrderType.ORDER_ASC;
                }
                else
                {
                    nOrderType = (AttCbx.IsChecked.GetValueOrDefault() == true) ? (int)AssociationViewModel.OrderType.ORDER_DESC : (int)AssociationViewModel.OrderType.ORDER_ASC;
                }
            }
            catch (Exception)
            { }

            return nOrderType;
        }

        /// <summary>
        /// Binds Header's margin to the ScrollViewer's ComputedVerticalScrollBarVisibility through
        /// VisibilityToMargin, so the header margin follows whether the vertical scroll bar is
        /// shown.
        /// </summary>
        private void UpdateHeaderMargin(ScrollViewer sv)
        {
            try
            {
                if (sv == null || Header == null)
                {
                    return;
                }

                Binding binding = new Binding();
                binding.Source = sv;
                binding.Path = new System.Windows.PropertyPath("ComputedVerticalScrollBarVisibility");
                binding.Converter = new VisibilityToMargin();
                Header.SetBinding(Grid.MarginProperty, binding);

                // Set only after SetBinding returns. An exception leaves it false, and the next
                // scroll change tries again.
                IsBindingAdded = true;
            }
            catch (Exception)
            { }
        }
    }
}
