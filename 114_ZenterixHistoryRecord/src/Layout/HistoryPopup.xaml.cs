/*
 * Small window listing vRecentRecords from the HistoryViewModel singleton, bound only while it is
 * visible and a CurUserRecord exists. The window hides itself when a recent item is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.HistoryRecord.Layout
{
    /// <summary>
    /// HistoryPopup.xaml 的交互逻辑
    /// </summary>
    public partial class HistoryPopup : Window
    {
        public HistoryPopup()
        {
            // Set before InitializeComponent so that XAML bindings find the view model as they are
            // created.
            this.DataContext = ViewModel.HistoryViewModel.Instance();
            InitializeComponent();
            this.IsVisibleChanged += OnVisibleChanged;
        }

        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()) && ViewModel.HistoryViewModel.Instance().CurUserRecord != null)
                {
                    popupItemsCtrl.ItemsSource = ViewModel.HistoryViewModel.Instance().vRecentRecords;
                }
                else
                {
                    popupItemsCtrl.ItemsSource = null;
                }
            }
            catch { }
        }

        private void RecentItemButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hide rather than Close, so that HistoryCtrl can show the same window again.
                this.Hide();
            }
            catch(Exception ex) { }
        }
    }
}
