/*
 * Shows the shared VideoView instance in a small movable window that remembers its bounds.
 * EnterMini moves the view into mainLayout, links the view to this window with the mini flag,
 * shows the top bar and applies the saved topmost setting. ExitMini first brings the main
 * application window back, then unlinks the view and hides this window. Default placement is
 * applied once and clamped to the work area; later moves and resizes are written into the shared
 * mini-window setting, which is saved when the application exits. Closing is cancelled and raised
 * as an exit request, so the same window object is reused.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.PlayerModel;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchRoom
{
    /// <summary>
    /// MiniWnd.xaml 的交互逻辑
    /// </summary>
    public partial class MiniWnd : Window
    {
        /// <summary>
        /// True only between a completed EnterMini and the next ExitMini; it keeps ExitMini from
        /// acting on a window that was never shown.
        /// </summary>
        private bool            bShow = false;
        /// <summary>
        /// Set after the first placement attempt so saved bounds are applied only once per window
        /// instance.
        /// </summary>
        private bool            bSetDefaultCfg = false;

        public MiniWnd()
        {
            InitializeComponent();

            try
            {
                // Registered under the type name string of MinimizedMiniWin; when that name is
                // dispatched, the window minimizes.
                UIDispatcher.Instance.Register(typeof(MinimizedMiniWin).ToString(), obj =>
                {
                    try
                    {
                        WindowState = WindowState.Minimized;
                    }
                    catch
                    {
                    }
                    return;
                }, null);
                
                MsgBusImpl.AppExitedAct += DoOnAppExited;
                CenterInfo.Instance.WatchRoomInfo.actMiniWindowTopMostStateChange += DoOnMiniWindowTopMostStateChange;
                
                // The top bar is loaded once here; EnterMini and ExitMini only toggle its
                // visibility.
                VideoView.ViewInstance.LoadMiniWndTopBar();
            }
            catch
            {

            }
        }

        private void DoOnMiniWindowTopMostStateChange(int iTopMost)
        {
            try
            {
                // Any positive value means topmost; zero or negative clears it.
                bool bTopMost = iTopMost > 0 ? true : false;
                Topmost = bTopMost;
            }
            catch
            {
            }
        }

        private void DoOnAppExited()
        {
            try
            {
                CenterInfo.Instance.WatchRoomInfo.SaveMiniWinSetting();
            }
            catch
            {
            }
        }

        private void OnGridLButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove(); 
        }

        /// <summary>
        /// 进入贴边隐藏
        /// 按照原状态clone至MiniWnd做显示
        /// </summary>
        internal void EnterMini()
        {
            try
            {
                VideoView.ViewInstance.CheckBarrageOnVideoModelChanage();
                // Runs before Show so the first display already uses the clamped saved bounds.
                CheckApplyDefaultCfg();

                Show();
                ViewMgr.GoInstanceView(mainLayout, VideoView.ViewInstance);
                
                VideoView.ViewInstance.SetToolWindowWnd(this, true);
                VideoView.ViewInstance.ShowMiniWinTopBar(true);

                if (CenterInfo.Instance.WatchRoomInfo.GetMiniWinSetting().iTopMost > 0)
                {
                    Topmost = true;
                }
                else
                {
                    // Topmost is set true before it is cleared, so the window ends non-topmost
                    // when the setting is zero or negative.
                    Topmost = true;
                    Topmost = false;
                }

                bShow = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 退出贴边隐藏
        /// 按照当前的状态clone至接受者
        /// </summary>
        internal void ExitMini()
        {
            try
            {
                if (!bShow)
                {
                    return;
                }

                // The main window is restored and shown before the view is unlinked, so the user
                // is returned to a visible main window.
                if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                {
                    Application.Current.MainWindow.WindowState = WindowState.Normal;
                }

                if (!Application.Current.MainWindow.IsVisible)
                {
                    Application.Current.MainWindow.Show();
                }

                VideoView.ViewInstance.CheckBarrageOnVideoModelChanage();
                VideoView.ViewInstance.SetToolWindowWnd(null, true);
                VideoView.ViewInstance.ShowMiniWinTopBar(false);
                Hide();

                bShow = false;
            }
            catch
            {
            }
        }
        private void CheckApplyDefaultCfg()
        {
            if (bSetDefaultCfg)
            {
                return;
            }

            try
            {
                MiniWinSetting cfg = CenterInfo.Instance.WatchRoomInfo.GetMiniWinSetting();
                double xPos = cfg.defaultLeft;
                double yPos = cfg.defaultTop;
                double width = cfg.defaultWidth;
                double height = cfg.defaultHeight;

                // Example with a 1920x1040 work area and saved values 300x200 at (-5, 2000): width
                // becomes 480 and height 270. Because -5 is below 0, x becomes 1920-480-2 = 1438.
                // Because 2000 is above 1020, y becomes 1040-270-2 = 768.
                double rcWidth = SystemParameters.WorkArea.Width;
                double rcHeight = SystemParameters.WorkArea.Height;
                int iGap = 20;

                width = Math.Max(width, 480);
                width = Math.Min(width, rcWidth - iGap);

                height = Math.Max(height, 270);
                height = Math.Min(height, rcHeight - iGap);

                // Only the saved corner is checked against the work area, less the 20-unit gap; an
                // out-of-range value moves the window to the bottom-right with a 2-unit margin.
                if (xPos < 0 || xPos > (rcWidth - iGap))
                {
                    xPos = SystemParameters.WorkArea.Width - width - 2;
                }

                if (yPos < 0 || yPos > (rcHeight - iGap))
                {
                    yPos = SystemParameters.WorkArea.Height - height - 2;
                }

                Left = xPos;
                Top = yPos;
                Width = width;
                Height = height;
            }
            catch
            {

            }

            // Set even when the try block throws, so placement is attempted only once.
            bSetDefaultCfg = true;
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Skipped while minimized or hidden, so those states do not overwrite the last
                // real size.
                if (WindowState == WindowState.Minimized || !IsVisible)
                {
                    return;
                }

                MiniWinSetting cfg = CenterInfo.Instance.WatchRoomInfo.GetMiniWinSetting();
                cfg.defaultHeight = e.NewSize.Height;
                cfg.defaultWidth = e.NewSize.Width;
            }
            catch
            {
            }
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // The same guard as for size keeps the last visible position.
                if (WindowState == WindowState.Minimized || !IsVisible)
                {
                    return;
                }

                MiniWinSetting cfg = CenterInfo.Instance.WatchRoomInfo.GetMiniWinSetting();
                cfg.defaultTop = Top;
                cfg.defaultLeft = Left;
            }
            catch
            {
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                CenterInfo.Instance.WatchRoomInfo.actExitMiniWindow?.Invoke();
                // Cancelling keeps this instance alive; actExitMiniWindow is raised in its place.
                e.Cancel = true;
            }
            catch
            {
            }
        }
    }
}
