/*
 * Modal blacklist dialog bound to the shared IMVM.Vm. ShowBlacklistWnd sets IMVM.Vm.MainWin as the
 * owner and blocks until the dialog closes. When the list is scrolled to its bottom, the window
 * asks the view model for more entries through ReqBlacklist.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Zenterix.IM.ViewModel;

namespace Zenterix.IM.View
{
    /// <summary>
    /// BlacklistWnd.xaml 的交互逻辑
    /// </summary>
    public partial class BlacklistWnd : Window
    {
        public BlacklistWnd()
        {
            this.DataContext = IMVM.Vm;

            InitializeComponent();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch { }
        }

        //显示窗口
        public bool ShowBlacklistWnd()
        {
            try
            {
                // Returns true once the dialog has been shown and closed. If setting the owner or
                // showing the dialog throws, the method returns false instead.
                this.Owner = IMVM.Vm.MainWin;
                this.ShowDialog();

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();  
        }

        private void BlackList_Scrolled(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // The handler ignores any source that is not a ScrollViewer.
                ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;
                if (scrollViewer == null)
                {
                    return;
                }

                // Loading is triggered only at the very bottom of a list that can scroll. A list
                // that fits without scrolling has ScrollableHeight 0, and a list at the top has
                // offset 0, so neither triggers. With ScrollableHeight 300, only offset 300
                // triggers.
                if (scrollViewer.VerticalOffset != 0 && scrollViewer.ScrollableHeight != 0
                    && scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight)
                {
                    IMVM.Vm.ReqBlacklist();
                }
            }
            catch
            {

            }
        }
    }
}
