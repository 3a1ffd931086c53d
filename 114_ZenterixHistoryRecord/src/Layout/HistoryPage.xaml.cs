/*
 * Lists the current user's history grouped by day and loads more records when the list is scrolled
 * to the bottom. The ItemsControl is bound to CurUserRecord.vDayRecords of the HistoryViewModel
 * singleton only while the page is visible: showing the page binds it and hiding the page clears
 * it. The model's ActInitOk callback rebinds the list on the UI thread once data is ready.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.HistoryRecord.Layout
{
    /// <summary>
    /// HistoryPage.xaml 的交互逻辑
    /// </summary>
    public partial class HistoryPage : System.Windows.Controls.UserControl
    {
        public HistoryPage()
        {
            InitializeComponent();
            this.DataContext = ViewModel.HistoryViewModel.Instance();
            ViewModel.HistoryViewModel.Instance().ActInitOk += OnInitOk ;
            this.IsVisibleChanged += OnVisibleChanged;
        }

        private void OnInitOk()
        {
            try
            {
                // ActInitOk may be raised off the UI thread, so the rebind is marshalled. Clearing
                // ItemsSource first forces a full refresh even when the same collection instance
                // is assigned again.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (this.IsVisible)
                        {
                            pageItemsCtrl.ItemsSource = null;
                            pageItemsCtrl.ItemsSource = ViewModel.HistoryViewModel.Instance().CurUserRecord.vDayRecords;
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }

        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed IsVisible value. Becoming visible while CurUserRecord is
                // null clears the list, just as hiding does.
                if (bool.Parse(e.NewValue.ToString()) && ViewModel.HistoryViewModel.Instance().CurUserRecord != null)
                {
                    pageItemsCtrl.ItemsSource = ViewModel.HistoryViewModel.Instance().CurUserRecord.vDayRecords;
                }
                else
                {
                    pageItemsCtrl.ItemsSource = null;
                }
            }
            catch { }
        }

        private void ScrollViewer_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer scroller = sender as ScrollViewer;
                if (scroller != null)
                {
                    // Both nonzero checks exclude content too short to scroll and the top
                    // position. Example: ScrollableHeight 800 at offset 800 requests more records.
                    if (scroller.VerticalOffset != 0 && scroller.ScrollableHeight != 0 && scroller.VerticalOffset == scroller.ScrollableHeight)
                    {
                        ViewModel.HistoryViewModel.Instance().addCurUserRecords();
                    }
                }
            }
            catch (Exception ex) { }
        }
    }
}
