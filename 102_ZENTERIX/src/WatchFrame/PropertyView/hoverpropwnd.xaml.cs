/*
 * Code-behind for a floating window that shows gift details above a gift button once the pointer
 * rests on it. HoverBtnMouseEnter loads the gift into one of two child panels, chosen by whether
 * the gift's iPropsPermission is 1, and starts a 300 ms delay. When the delay fires and
 * CheckWindowNeedShow still agrees, ShowHoverPropWnd shows the window and places it above the
 * button. A second 300 ms timer, started when the pointer leaves the button or the window, hides
 * the window once nothing still needs it.
 */
using Zenterix.WatchFrame.PropertyView.ViewModel;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Zenterix.WatchFrame.PropertyView.Ui;
namespace Zenterix.WatchFrame.PropertyView
{
    /// <summary>
    /// HoverPropWnd.xaml 的交互逻辑
    /// </summary>
    public partial class HoverPropWnd : Window
    {
        private DispatcherTimer DelayShowWndTimer = null;//控制触发延迟时间
        private DispatcherTimer CheckNeedHideTimer = null;//修正窗口
        private bool bBtnHover = false;
        private bool bWinHover = false;

        private Button HoverBtn = null;

        /// <summary>
        /// SetDataContext overwrites vm.propertyItem on each hover, so the panels and
        /// CheckNeedShowSupreFansWnd see the gift of the latest hovered button.
        /// </summary>
        private SendPropViewModel vm = SendPropViewModel.Instance();
        private UIPorpertyItem giftItem = null;
        public HoverPropWnd()
        {
            DataContext = vm;
            InitializeComponent();

            DelayShowWndTimer = new DispatcherTimer();
            DelayShowWndTimer.Interval = TimeSpan.FromMilliseconds(300);
            DelayShowWndTimer.Tick += new EventHandler(DelayShowWndTimer_Tick);

            CheckNeedHideTimer = new DispatcherTimer();
            CheckNeedHideTimer.Interval = TimeSpan.FromMilliseconds(300);
            CheckNeedHideTimer.Tick += new EventHandler(CheckNeedHideTimer_Tick);

            // Starting far off-screen keeps the window out of view until AdjustWindowPosition
            // moves it after Show.
            Left = -3000;
            Top = -3000;
        }


        /// <summary>
        /// Clears the button, both hover flags and giftItem, and stops both timers. Afterwards a
        /// pending delay tick returns early, and ShowHoverPropWnd does nothing until a new hover
        /// sets giftItem.
        /// </summary>
        public void HideWindow()
        {
            try
            {
                Hide();
                HoverBtn = null;
                bBtnHover = false;
                bWinHover = false;
                giftItem = null;

                if (DelayShowWndTimer != null && DelayShowWndTimer.IsEnabled)
                {
                    DelayShowWndTimer.Stop();
                }
                if (CheckNeedHideTimer != null && CheckNeedHideTimer.IsEnabled)
                {
                    CheckNeedHideTimer.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only when the current gift's iPropsPermission is 1. A null propertyItem
        /// throws into the catch and yields false, which selects the SendExpressLotteryGift panel.
        /// </summary>
        private bool CheckNeedShowSupreFansWnd()
        {
            try
            {
                if (vm.propertyItem.iPropsPermission == 1)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        private void SetDataContext(UIPorpertyItem item)
        {
            try
            {
                giftItem = item;
                vm.propertyItem = item.propertyItem;
                if (CheckNeedShowSupreFansWnd())
                {
                    SendSuperFansGift.SetDataContext(item);
                }
                else
                {
                    SendExpressLotteryGift.SetDataContext(item);
                }
                
            }
            catch (Exception)
            {
            }
        }

        public void ShowHoverPropWnd()
        {
            try
            {
                if (giftItem == null)
                {
                    return;
                }
                PropertyViewModel.Instance().CurChoseId = giftItem.propertyItem.iPropsId;

                // Owner is set to the video window before each Show, and an owned window stays
                // above its owner. The active panel is refreshed before Show so the window opens
                // with current data.
                Owner = PropertyViewModel.Instance().GetVideoPlayWindow();

                if (CheckNeedShowSupreFansWnd())
                {
                    SendSuperFansGift.UpdateJiaoyouStatus();
                }
                else
                {
                    SendExpressLotteryGift.UpdateJiaoyouStatus();
                }
                Show();
                AdjustWindowPosition();
            }
            catch (Exception)
            {
            }
        }

        public void HoverBtnMouseEnter(Button btn, UIPorpertyItem item)
        {
            try
            {
                // A window still open for an earlier button is hidden first, which also resets the
                // flags and timers before the new gift is loaded.
                if (Visibility == Visibility.Visible)
                {
                    HideWindow();
                }

                SetDataContext(item);

                bBtnHover = true;
                HoverBtn = btn;

                if (DelayShowWndTimer == null)
                {
                    return;
                }
                if (DelayShowWndTimer.IsEnabled)
                {
                    DelayShowWndTimer.Stop();
                }
                // The delay restarts on every entry. Its tick 300 ms later shows the window only
                // if the pointer is still over the button at that moment.
                DelayShowWndTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        public void HoverBtnMouseLeave()
        {
			try
			{
                bBtnHover = false;
                if (CheckNeedHideTimer == null)
                {
                    return;
                }
                if (CheckNeedHideTimer.IsEnabled)
                {
                    CheckNeedHideTimer.Stop();
                }
                // The hide timer is armed only while the window is showing. Leaving before the
                // delay ends is handled by the delay tick's own CheckWindowNeedShow call.
                if (Visibility == Visibility.Visible)
                {
                    CheckNeedHideTimer.Start();
                }
			}
			catch (Exception)
			{
			}
        }

        private void Window_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                if (!CheckWindowNeedShow())
                {
                    HideWindow();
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
                if (CheckNeedHideTimer.IsEnabled)
                {
                    CheckNeedHideTimer.Stop();
                }
                bWinHover = true;
            }
            catch (Exception)
            {
            }
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                bWinHover = false;
                if (CheckNeedHideTimer == null)
                {
                    return;
                }
                if (CheckNeedHideTimer.IsEnabled)
                {
                    CheckNeedHideTimer.Stop();
                }
                CheckNeedHideTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        private void Window_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!CheckWindowNeedShow())
                {
                    HideWindow();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks in priority order. When the button flag is set, the answer depends only on
        /// whether the pointer is strictly inside the button's bounds; for example, a 40 by 40
        /// button with the pointer at (10, 45) gives false. Otherwise a hovered window keeps the
        /// window open. Failing both, it stays only while the active panel's recipient popup is
        /// open.
        /// </summary>
        private bool CheckWindowNeedShow()
        {
            bool bNeedShow = false;
            Point myPoint = Mouse.GetPosition(HoverBtn);
            if (bBtnHover)
            {
                if (myPoint.X > 0 && myPoint.Y > 0 && myPoint.X < HoverBtn.ActualWidth && myPoint.Y < HoverBtn.ActualHeight)
                {//鼠标在按钮上
                    bNeedShow = true;
                }
                else
                {//不在按钮上
                    bNeedShow = false;
                }
            }
            else if(bWinHover)
            {
                bNeedShow = true;
            }
            else
            {
                if (CheckNeedShowSupreFansWnd())
                {
                    bNeedShow = SendSuperFansGift.IsUserForSendPopup();
                }
                else
                {
                    bNeedShow = SendExpressLotteryGift.IsUserForSendPopup();
                }
                
            }
            return bNeedShow;
        }

        void DelayShowWndTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The delay is one-shot; stopping the timer first keeps it from firing again every
                // 300 ms.
                DelayShowWndTimer.Stop();
				if (HoverBtn == null)
				{
                    return;
				}

                Point myPoint = Mouse.GetPosition(HoverBtn);

                if (!CheckWindowNeedShow())
                {
                    return;
                }

                if (CheckWindowNeedShow())
                {
                    ShowHoverPropWnd();
                }
                else
                {
                    if (IsVisible == true)
                    {
                        HideWindow();
                        ShowHoverPropWnd();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        void CheckNeedHideTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Keeps ticking every 300 ms while something still needs the window. It stops on
                // the first tick that finds nothing needs it, and hides the window.
                if (!CheckWindowNeedShow())
                {
                    CheckNeedHideTimer.Stop();
                    HideWindow();
                }
			}
			catch (Exception)
			{
			}
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        /// <summary>
        /// 获取当前电脑的缩放比 
        /// </summary>
        /// <returns>比例</returns>
        private double GetDPI()
        {
            try
            {
                // Reads the device-caps value at index 88 from the screen's DC and divides it by
                // 96; for example, 144 gives 1.5. If no DC is obtained or a call throws, the
                // method returns 1, which leaves positions unscaled.
                IntPtr hDc = GetDC(IntPtr.Zero);
                if (hDc != IntPtr.Zero)
                {
                    int LogicalScreenHeight = GetDeviceCaps(hDc, 88);
                    ReleaseDC(IntPtr.Zero, hDc);
                    return LogicalScreenHeight / 96d;
                }
            }
            catch (Exception)
            {
            }
            return 1;
        }

        private void AdjustWindowPosition()
        {
            try
            {
                if (HoverBtn == null)
                {
                    return;
                }
                // PointToScreen returns device pixels while Left and Top are in device-independent
                // units, so the screen point is divided by the scale.
                Point p = HoverBtn.PointToScreen(new Point(0, 0));

                double dDpi = GetDPI();

                // Centres the window on the button, shifts it 112 units left, and places its
                // bottom 3 units below the button's top. For example, a button at screen (960,
                // 540) with scale 1.5 and width 40, and a 300 by 200 window, gives Left 640 - 150
                // + 20 - 112 = 398 and Top 360 - 200 + 3 = 163.
                Left = p.X / dDpi - ActualWidth / 2 + HoverBtn.ActualWidth / 2 - 112;
                Top = p.Y / dDpi - ActualHeight + 3;
            }
            catch (Exception)
            {
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustWindowPosition();
        }
    }
}
