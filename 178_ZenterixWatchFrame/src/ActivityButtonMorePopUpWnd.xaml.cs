/*
 * Holds the overflow activity buttons for ActivityButtonLayout, with each view wrapped in its own
 * Grid inside a wrap panel. It hides when it loses focus while the pointer is not over it, or 300
 * ms after the pointer leaves unless the more button is hovered or the window is focused. These
 * decisions read and write hover and focus flags on the shared WatchViewModel singleton, the same
 * flags the layout's timers use. Size changes call actSizeChange so the owner can reposition the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Zenterix.WatchFrame.ViewModel;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// ActivityButtonMorePopUpWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ActivityButtonMorePopUpWnd : Window
    {
        public ActivityButtonMorePopUpWnd()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;

            MouseLeaveTimer = new DispatcherTimer();
            MouseLeaveTimer.Interval = TimeSpan.FromMilliseconds(300);
            MouseLeaveTimer.Tick += MouseLeaveTimer_Tick;
        }

        /// <summary>
        /// size改变，需要重新校正窗口位置
        /// </summary>
        public Action actSizeChange
        {
            get;
            set;
        }

        /// <summary>
        /// 附属窗口清除所有btn
        /// </summary>
        public void ClearAllButtons()
        {
            try
            {
                // Empties each wrapper grid before removing the wrappers, which detaches the views
                // from them so the layout can place them in its slots again.
                foreach (var item in btnsWrapPanel.Children)
                {
                    (item as Grid).Children.Clear();
                }
                btnsWrapPanel.Children.Clear();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 附属窗添加一个btn
        /// </summary>
        /// <param name="element">btn</param>
        public void AddButton(UIElement element)
        {
            try
            {
                Grid grid = new Grid();
                // The count is taken before this button is added, so the fifth and later wrappers
                // get a top margin of 10, while the first four get none.
                if (btnsWrapPanel.Children.Count >= 4)
                {
                    grid.Margin = new Thickness(0, 10, 0, 0);
                }

                grid.Children.Add(element);
                btnsWrapPanel.Children.Add(grid);
            }
            catch (Exception)
            {
            }
        }

        public void HideWindow()
        {
            this.Hide();
        }

        /// <summary>
        /// Losing keyboard focus closes the window and clears the focus flag, but only when the
        /// pointer is not over it.
        /// </summary>
        private void Window_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                if (!WatchViewModel.Instance().bMoreBtnWinHover)
                {
                    HideWindow();
                    WatchViewModel.Instance().bMoreBtnWinFocus = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                WatchViewModel.Instance().bMoreBtnWinHover = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the hover flag right away so the more button's leave timer can also close the
        /// window, then starts this window's own delayed check.
        /// </summary>
        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                WatchViewModel.Instance().bMoreBtnWinHover = false;

                if (MouseLeaveTimer == null)
                {
                    return;
                }
                if (MouseLeaveTimer.IsEnabled)
                {
                    MouseLeaveTimer.Stop();
                }
                MouseLeaveTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        private void MouseLeaveTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                MouseLeaveTimer.Stop();

                // Stays open if within 300 ms the pointer is back on the more button or the window
                // has been focused by a click.
                if (!WatchViewModel.Instance().bBtnMoreHover && !WatchViewModel.Instance().bMoreBtnWinFocus)
                {
                    HideWindow();
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                actSizeChange?.Invoke();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same rule as for keyboard focus, applied when logical focus is lost.
        /// </summary>
        private void Window_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!WatchViewModel.Instance().bMoreBtnWinHover)
                {
                    HideWindow();
                    WatchViewModel.Instance().bMoreBtnWinFocus = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private DispatcherTimer MouseLeaveTimer;
    }
}
