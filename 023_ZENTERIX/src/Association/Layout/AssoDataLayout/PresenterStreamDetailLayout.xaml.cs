/*
 * Lists a presenter's stream details for a chosen month, filtered by a search keyword, and the
 * list grows as the user scrolls to the bottom. The month combo box and the search button both
 * resend the request with the selected month's first timestamp and the trimmed keyword. Reaching
 * the bottom of the scroll viewer asks the view model for more items. When the view model reports
 * a list change, the scroll position is reset to the top or moved to the middle. ResetLayout only
 * clears the keyword box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Zenterix.Association.Ui;
using Zenterix.Association.Model;
using Zenterix.Association.ViewModel;
using Zenterix.Association.Func;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// PresenterStreamDetailLayout.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterStreamDetailLayout : UserControl
    {
        /// <summary>
        /// The flag is set only once a view model is found, so every Loaded retries the
        /// subscription until the DataContext is an AssociationViewModel.
        /// </summary>
        private bool IsInit = false;

        public PresenterStreamDetailLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        public void ResetLayout()
        {
            try
            {
                this.SearchTB.Text = "";
            }
            catch (Exception) { }          
        }

        #region UI Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitAction();
        }

        #endregion

        #region Private Methods

        private void InitAction()
        {
            try
            {
                if (this.IsInit)
                    return;
                AssociationViewModel vm = this.DataContext as AssociationViewModel;
                if (vm != null)
                {
                    // An oldCnt of 0 scrolls to the top. Otherwise a positive newCnt jumps to half
                    // the scrollable height; for example, ScrollableHeight 800 gives offset 400.
                    // This moves the view off the bottom, where ScrollViewer_ScrollChanged would
                    // request more items.
                    vm.AssoDataPStreamListEvent += (oldCnt, newCnt) =>
                    {
                        try
                        {
                            // The ScrollViewer is looked up inside ItemCtrl's visual tree; if none
                            // is found, nothing scrolls.
                            ScrollViewer scrollViewer = VisualHelper.GetVisualChild<ScrollViewer>(this.ItemCtrl);
                            if (scrollViewer != null)
                            {
                                if (oldCnt == 0)
                                {
                                    scrollViewer.ScrollToVerticalOffset(0);
                                }
                                else if (newCnt > 0)
                                {
                                    scrollViewer.ScrollToVerticalOffset(scrollViewer.ScrollableHeight / 2);
                                }
                            }
                        }
                        catch (Exception) { }
                    };
                    this.IsInit = true;
                }
            }
            catch (Exception) { }
        }
        private void ComboxEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AssoDataPTimeCbx.IsDropDownOpen = !AssoDataPTimeCbx.IsDropDownOpen;
            }
            catch (Exception) { }
        }

        private void PreStreamTimeCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox color = sender as ComboBox;
                e.Handled = true;
                // Ignores a missing sender or any ComboBox other than the month selector.
                if (color == null || color.Name != "AssoDataPTimeCbx")
                    return;
                AssoDataMonthTime preStreamTime = ((ComboBox)sender).SelectedItem as AssoDataMonthTime;
                if (preStreamTime == null)
                    return;
                // Each '-' in ShowText is replaced by the year character, and the month-total
                // suffix is appended for the header label.
                this.TimeTB.Text = preStreamTime.ShowText.Replace("-", "年") + "月合计";
                string sKeyWord = this.SearchTB.Text.Trim();
                // The keyword is read from the current search box, so changing the month keeps the
                // active filter.
                AssociationViewModel.VM.RetryReqAssoDataPresenterStreamDetail(preStreamTime.FirstTimeStamp, sKeyWord);                
            }
            catch (Exception) { }
        }

        private void SearchBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no month selected, the search does nothing.
                AssoDataMonthTime preStreamTime = this.AssoDataPTimeCbx.SelectedItem as AssoDataMonthTime;
                if (preStreamTime == null)
                    return;
                string sKeyWord = this.SearchTB.Text.Trim();
                AssociationViewModel.VM.RetryReqAssoDataPresenterStreamDetail(preStreamTime.FirstTimeStamp, sKeyWord);
            }
            catch (Exception) { }
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                AssociationViewModel vm = this.DataContext as AssociationViewModel;
                if (vm == null)
                    return;
                ScrollViewer sv = sender as ScrollViewer;
                if(sv != null)
                {
                    double fOffset = sv.VerticalOffset;
                    double fScrollableHeight = sv.ScrollableHeight;
                    // A zero offset or zero scrollable height is excluded, so a list that fits
                    // without scrolling, or one resting at the top, never loads more.
                    if(fOffset != 0 && fScrollableHeight != 0)
                    {
                        // The offset must equal the scrollable height exactly, which is true only
                        // at the very bottom.
                        if(fOffset == fScrollableHeight)
                        {
                            //滚动到最低
                            vm.IncreasePresenterStreamListItem();
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
