/*
 * A popup window that holds extra activity buttons, each wrapped in its own Grid inside a wrap
 * panel, and hides itself when focus or the mouse moves away. It shares state with the BtmBarVM
 * singleton. Mouse enter and leave set bMoreBtnWinHover, and the focus-loss handlers clear
 * bMoreBtnWinFocus. Leaving the window starts a 300 ms timer whose tick hides the window only if
 * bBtnMoreHover and bMoreBtnWinFocus are both false. Size changes are passed to whatever callback
 * the owner assigns to actSizeChange.
 */
namespace Zenterix.LiveInfoContainer
{
    using Zenterix.LiveInfoContainer.ViewModel;

    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    public partial class ActivityButtonMorePopUpWnd : Window
    {
        /// <summary>
        /// Gives the pointer 300 ms after leaving the window before the hide check, so moving onto
        /// the more button in that time keeps the window open.
        /// </summary>
        DispatcherTimer MouseLeaveTimer;

        public System.Action actSizeChange { get; set; }

        public ActivityButtonMorePopUpWnd()
        {
            InitializeComponent();

            // The timer is created stopped and only starts from Window_MouseLeave.
            MouseLeaveTimer = new DispatcherTimer();
            MouseLeaveTimer.Interval = TimeSpan.FromMilliseconds(300);
            MouseLeaveTimer.Tick += MouseLeaveTimer_Tick;
        }

        public void ClearAllButtons()
        {
            try
            {
                // Each child is expected to be a Grid made by AddButton. Clearing the inner
                // Children first detaches the wrapped elements from their Grids, so they can be
                // given a new parent later; an element can have only one parent in WPF.
                foreach (var item in this.btnsWrapPanel.Children)
                {
                    (item as System.Windows.Controls.Grid).Children.Clear();
                }

                this.btnsWrapPanel.Children.Clear();
            }
            catch (Exception) { }
        }

        public void AddButton(UIElement element)
        {
            try
            {
                System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();

                // Count is taken before the new grid is added. The first four buttons get no top
                // margin, and every later one gets 10 px; for example, with 4 already present, the
                // fifth grid gets Thickness(0,10,0,0).
                if (this.btnsWrapPanel.Children.Count >= 4)
                {
                    grid.Margin = new Thickness(0, 10, 0, 0);
                }

                grid.Children.Add(element);
                this.btnsWrapPanel.Children.Add(grid);
            }
            catch (Exception) { }
        }

        public void HideWindow()
        {
            this.Hide();
        }

        private void Window_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                // Losing keyboard focus while the mouse is still over the window does not hide it.
                if (BtmBarVM.Instance().bMoreBtnWinHover == false)
                {
                    HideWindow();
                    BtmBarVM.Instance().bMoreBtnWinFocus = false;
                }

            }
            catch (Exception) { }
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                BtmBarVM.Instance().bMoreBtnWinHover = true;
            }
            catch (Exception) { }
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                BtmBarVM.Instance().bMoreBtnWinHover = false;

                // Stopping before starting restarts the interval, so the 300 ms always counts from
                // the latest leave.
                if (MouseLeaveTimer == null)
                    return;
                if (MouseLeaveTimer.IsEnabled == true)
                    MouseLeaveTimer.Stop();

                MouseLeaveTimer.Start();
            }
            catch (Exception) { }
        }

        private void MouseLeaveTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopped first so the check runs once per leave rather than on every interval.
                MouseLeaveTimer.Stop();

                // Hides only when neither the more button is hovered nor the window is marked
                // focused.
                if (false == BtmBarVM.Instance().bBtnMoreHover
                    && false == BtmBarVM.Instance().bMoreBtnWinFocus)
                {
                    HideWindow();
                }
            }
            catch (Exception) { }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Null-conditional, so nothing happens until an owner assigns the callback.
                actSizeChange?.Invoke();
            }
            catch (Exception) { }
        }

        private void Window_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same rule as the keyboard-focus handler: hide and clear the focus flag only when
                // the mouse is not over the window.
                if (BtmBarVM.Instance().bMoreBtnWinHover == false)
                {
                    HideWindow();
                    BtmBarVM.Instance().bMoreBtnWinFocus = false;
                }

            }
            catch (Exception) { }
        }
    }
}
