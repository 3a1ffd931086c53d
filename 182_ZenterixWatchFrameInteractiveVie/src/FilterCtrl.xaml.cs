/*
 * A control whose button opens the popup named FilterPopup in its XAML; the click handler only
 * sets IsOpen to true and ignores any exception this throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.InteractiveView.ViewModel;

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// FilterCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class FilterCtrl : UserControl
    {
        public FilterCtrl()
        {
            InitializeComponent();
        }

        private void FilterBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FilterPopup.IsOpen = true;
            }
            catch (Exception)
            { }
        }
    }
}
