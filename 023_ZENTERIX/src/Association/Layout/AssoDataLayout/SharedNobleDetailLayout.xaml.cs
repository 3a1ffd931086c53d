/*
 * Drives a month-based detail panel for noble revenue. A month picked in SharedNobleTimeCbx
 * triggers a chart request and a fresh list request through AssociationViewModel.VM, the search
 * button refetches only the list with the trimmed filter, and scrolling to the bottom asks the
 * DataContext view model for more rows. The first Loaded styles liveChart and lets InitAction
 * subscribe to two view-model events: chart data goes straight to liveChart, and list-count
 * changes move the ScrollViewer found inside ItemCtrl. All handlers swallow exceptions, so a
 * failure leaves the view unchanged.
 */
namespace Zenterix.Association.Layout.AssoDataLayout
{
    using Zenterix.Association.Func;
    using Zenterix.Association.Model;
    using Zenterix.Association.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// SharedNobleDetailLayout.xaml 的交互逻辑
    /// </summary>
    public partial class SharedNobleDetailLayout : UserControl
    {
        /// <summary>
        /// Keeps chart setup and event subscription to the first Loaded only; it is set even if no
        /// AssociationViewModel was found then, and subscription is never retried.
        /// </summary>
        private bool IsInit = false;

        public SharedNobleDetailLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        public void ResetLayout()
        {
            try
            {
                // Clears the filter text only; nothing is reloaded until the next month change or
                // search.
                SearchTB.Text = "";
            }
            catch (Exception) { }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!IsInit)
                {
                    liveChart.SetChartTitle("日期", "金元宝（个）");
                    liveChart.SetLineText("金元宝");
                    liveChart.SetChartColor(Color.FromRgb(71, 118, 234), Color.FromArgb(0, 117, 154, 244), Color.FromArgb(76, 117, 154, 244));
                    this.InitAction();
                    IsInit = true;
                }
            }
            catch (Exception) { }
        }

        private void InitAction()
        {
            try
            {
                AssociationViewModel tmpDataContext = this.DataContext as AssociationViewModel;
                if (tmpDataContext != null)
                {
                    // Date labels and values arrive as two lists and go to the chart unchanged.
                    tmpDataContext.AssoDataNobleSharedEvent += (List<string> vDataX, List<double> vDataY) =>
                    {
                        this.liveChart.SetChartData(vDataX, vDataY);
                    };
                    tmpDataContext.AssoDataNobleSharedListEvent += (int oldCnt, int newCnt) =>
                    {
                        try
                        {
                            // The ScrollViewer is looked up inside ItemCtrl's visual tree on each
                            // update; if none is found, the position is left alone.
                            var tmpScroll = VisualHelper.GetVisualChild<ScrollViewer>(this.ItemCtrl);
                            if (tmpScroll != null)
                            {
                                // An update starting from no items returns to the top whatever
                                // newCnt is; with items before and newCnt of zero or less, nothing
                                // moves.
                                if (oldCnt == 0)
                                {
                                    tmpScroll.ScrollToVerticalOffset(0);
                                }
                                else if (newCnt > 0)
                                {
                                    // For an appended page (newCnt is the page's own count) the
                                    // view moves to the share of the new scroll range held by the
                                    // old items, which keeps it near where the user was reading and
                                    // off the bottom edge so the scroll handler does not request yet
                                    // another page at once. Example: ScrollableHeight 800 with 20
                                    // old and 20 new items puts the offset at 400.
                                    tmpScroll.UpdateLayout();
                                    // ScrollableHeight is read after UpdateLayout, so it reflects
                                    // the layout with the new items; multiplying the double first
                                    // keeps the fraction from being cut off by integer division.
                                    tmpScroll.ScrollToVerticalOffset(tmpScroll.ScrollableHeight * oldCnt / (oldCnt + newCnt));
                                }
                            }
                        }
                        catch (Exception) { }
                    };
                }
            }
            catch (Exception) { }
        }

        private void ComboxEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SharedNobleTimeCbx.IsDropDownOpen = !this.SharedNobleTimeCbx.IsDropDownOpen;
            }
            catch (Exception) { }
        }

        private void SharedNobleTimeCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Handled so the change is not also seen by any selector further up the tree.
                e.Handled = true;
                var tmpSel = sender as ComboBox;
                // Any other ComboBox, or a cleared selection, stops the handler before requests go
                // out.
                if (tmpSel == null || tmpSel.Name != "SharedNobleTimeCbx")
                {
                    return;
                }
                AssoDataMonthTime selItem = tmpSel.SelectedItem as AssoDataMonthTime;
                if (selItem == null)
                {
                    return;
                }

                // Heading text: ShowText A-B turns into A年B月合计.
                TimeTB.Text = selItem.ShowText.Replace("-", "年") + "月合计";
                string searchText = SearchTB.Text.Trim();
                // Chart data depends only on the month; the list also receives the trimmed search
                // text, so a filter already typed still applies.
                AssociationViewModel.VM.ReqAssoDataNobleSharedChartData(selItem.FirstTimeStamp);
                AssociationViewModel.VM.RetryReqAssoDataNobleSharedListData(selItem.FirstTimeStamp, searchText);
            }
            catch (Exception) { }
        }

        private void SearchBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Search needs a selected month and refetches only the list, not the chart.
                AssoDataMonthTime selItem = SharedNobleTimeCbx.SelectedItem as AssoDataMonthTime;
                if (selItem == null)
                {
                    return;
                }
                string searchText = SearchTB.Text.Trim();
                AssociationViewModel.VM.RetryReqAssoDataNobleSharedListData(selItem.FirstTimeStamp, searchText);
            }
            catch (Exception) { }
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                AssociationViewModel tmpDataContext = this.DataContext as AssociationViewModel;
                if (tmpDataContext == null)
                {
                    return;
                }

                var sv = sender as ScrollViewer;
                // Paging is asked for only when the offset exactly matches a non-zero
                // ScrollableHeight, so a list that fits in the viewport stays as it is.
                if (sv != null && sv.VerticalOffset != 0 && sv.ScrollableHeight != 0
                    && sv.VerticalOffset == sv.ScrollableHeight)
                {
                    tmpDataContext.IncreaseNobleSharedListItem();
                }
            }
            catch (Exception) { }
        }

        private void ExportNobleDataBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AssoDataMonthTime selItem = SharedNobleTimeCbx.SelectedItem as AssoDataMonthTime;
                if (selItem == null)
                {
                    return;
                }

                // Titles the export window with the month's ShowText and passes the month's
                // FirstTimeStamp with the noble export type.
                string wndTitle = $"{selItem.ShowText} 贵族分成明细";
                AssociationViewModel.VM.ShowExportDataWnd(ExportDataType.EXPORTDATATYPE_NOBLE, wndTitle, selItem.FirstTimeStamp);
            }
            catch (Exception) { }
        }
    }
}
