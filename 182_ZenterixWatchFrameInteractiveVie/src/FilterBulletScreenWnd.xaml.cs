/*
 * Shows the shared view model's keyword list in a small window that closes on its close button or
 * when it loses activation, and adds a keyword when Enter is pressed in the input box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.InteractiveView.ViewModel;

using System.Windows.Input;
using Zenterix.MessageBus;
using Zenterix.MsgBus;

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// FilterBulletScreenWnd.xaml 的交互逻辑
    /// </summary>
    public partial class FilterBulletScreenWnd : Window
    {
        private bool bIsClosed = false;

        public FilterBulletScreenWnd()
        {
            InteractiveViewViewModel vm = InteractiveViewViewModel.Instance();
            // The data context is set before InitializeComponent so the XAML bindings resolve
            // against the singleton view model.
            this.DataContext = vm;
            InitializeComponent();
            vm.filterWindow = this;
            // Typing is enabled only while fewer than 5 keywords exist.
            vm.SetInputFieldEnable(vm.vFilter.Count < 5);
            vm.FetchUserFilterBulletScreenKeyword();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The flag keeps either handler from calling Close again after this window has
                // been closed.
                if (!bIsClosed)
                {
                    Close();
                    bIsClosed = true;
                }
            }
            catch { }
        }

        private void tbInput_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    InteractiveViewViewModel.Instance().DoAddFilterKeyword();
                }
            }
            catch (Exception) { }
        }
        
        private void Window_Deactivated(object sender, EventArgs e)
        {
            try
            {
                if (!bIsClosed)
                {
                    Close();
                    bIsClosed = true;
                }
            }
            catch { }
        }
    }
}
