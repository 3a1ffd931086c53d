/*
 * Runs an overlay window that carries the video tool bar. It shows the bar when the pointer enters
 * or moves, and hides it on leave or when a 2.5 s timer fires; the timer also hides the cursor. A
 * WndProc hook answers hit-tests so the window's edges and corners act as resize handles, using a
 * process-wide DPI scale read once in the static constructor. Size and position changes are
 * written back to the shared MinVM, which MinWindow reads to restore its geometry. Double-click or
 * Escape goes to the view model's full-screen command.
 */
using System;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MiniVideo.Ui;
using Zenterix.PlayerModel;
using MsgBus;
using Button = Zenterix.MiniVideo.Ui.IconButton;

namespace Zenterix.MiniVideo
{
    /// <summary>
    /// 对话框窗口
    /// </summary>
    public partial class MinToolWindow
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread.
        /// OnHideBarTimer stops it on each tick, so despite AutoReset it fires once per Start.
        /// </summary>
        public Timer _hideToolBarTimer;
        private ViewModel.MinVM _vm = ViewModel.MinVM.Instance();

        // 边框宽度
        private readonly int customBorderThickness = 10;
        // 边角宽度
        private readonly int cornerWidth = 10;
        /// <summary>
        /// Screen pixels per device-independent unit. It stays 1 if the screen DC cannot be
        /// obtained, and it is read only once, so a later DPI change is not picked up.
        /// </summary>
        public static double dDpiScale = 1;                //DPI缩放值
        private Point mousePoint;                   //鼠标操作

        #region DPI

        static MinToolWindow()
        {
            try
            {
                IntPtr dumpHWND = Win32.GetDC(IntPtr.Zero);
                if(dumpHWND != IntPtr.Zero)
                {
                    int dumpValue = Win32.GetDeviceCaps(dumpHWND, 88);
                    Win32.ReleaseDC(IntPtr.Zero, dumpHWND);
                    // The value is divided by 96, so 96 gives 1.0, 120 gives 1.25 and 144 gives
                    // 1.5. The DC is released before the division, and WmNCHitTest and
                    // WmGetMinMaxInfo scale by this factor.
                    dDpiScale = ((double)dumpValue) / 96.0;
                }
            }
            catch (Exception)
            {

            }
        }
        
        #endregion

        public MinToolWindow()
        {
            try
            {
                InitializeComponent();
                DataContext = _vm;
                // The hook is added in SourceInitialized because the window handle does not exist
                // before then.
                this.SourceInitialized += MinToolWindow_SourceInitialized;
                // 2500 ms is the delay before the tool bar and cursor are hidden, once the pointer
                // stops moving or leaves in full screen.
                _hideToolBarTimer = new Timer(2500);
                _hideToolBarTimer.Elapsed += OnHideBarTimer;
                _hideToolBarTimer.AutoReset = true;
            }
            catch (Exception)
            {
            }
        }

        #region 加载大小事件、hook 边缘缩放窗口事件

        void MinToolWindow_SourceInitialized(object sender, EventArgs e)
        {
            try
            {
                IntPtr pHandle = new WindowInteropHelper(this).Handle;
                HwndSource pSource = HwndSource.FromHwnd(pHandle);
                if(pSource != null)
                {
                    pSource.AddHook(WndProc);
                }
            }
            catch
            {
            }
        }

        //! 显示动作条
        internal void SetVideoToolBar()
        {
            try
            {
                // Builds the bar inside ToolBarLayout; MinWindow calls this again on every show
                // and on every resize of this window.
                VideoImpl.CreateBarView(this.ToolBarLayout);
            }
            catch
            {
            }
        }

        #endregion

        #region 鼠标事件
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if(this.WindowState != WindowState.Maximized)
            {
                // Maximized windows are not dragged. bDraging stays true while DragMove runs its
                // modal move loop, which returns once the button is released.
                _vm.bDraging = true;
                this.DragMove();
            }
        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if(this.WindowState != WindowState.Maximized)
            {
                _vm.bDraging = false;
            }
        }

        //! 鼠标进入
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                _vm.BarVisibility = Visibility.Visible;
                VideoImpl.OnVideoToolVisibleChanged(true);
                // Stopping the timer keeps a pending hide from firing while the pointer is over
                // the window.
                _hideToolBarTimer.Stop();
            }
            catch
            {
                
            }
        }
        //! 鼠标离开 微窗 显示条
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Outside room full screen the bar hides at once. In full screen the timer delays
                // the hide, and its tick also hides the cursor.
                if(!CenterInfo.Instance().bRoomFullScreen)
                {
                    _vm.BarVisibility = Visibility.Collapsed;
                    Zenterix.PlayerModel.VideoImpl.OnVideoToolVisibleChanged(false);
                }
                else
                {
                    _hideToolBarTimer.Start();
                }
            }
            catch
            {
               
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Forwarded only when ToolBarLayout holds exactly one child; with zero or several
            // children nothing happens.
            if(ToolBarLayout.Children.Count==1)
            {
                VideoImpl.ParentMouseLeftButtonDownEvent(ToolBarLayout, ToolBarLayout.Children[0]);
            }
        }
        //! 隐掉 微窗 显示bar 定时器
        public void OnHideBarTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                _hideToolBarTimer.Stop();
                // This runs on the timer thread. The view-model property is set directly, but the
                // Cursor change goes through the dispatcher because it touches the window.
                _vm.BarVisibility = Visibility.Collapsed;
                Zenterix.PlayerModel.VideoImpl.OnVideoToolVisibleChanged(false);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        this.Cursor = Cursors.None;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        #endregion
        /*
        * WND PROC Events
        * */
        #region ------------Events--------------

        //! 原始事件
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                switch(msg)
                {
                    case 0x0084:
                        //WM_NCHITTEST // 左上角，右下角，左下角，右上角拉伸鼠标指针的改变
                        return WmNCHitTest(lParam, ref handled);
                    default:
                        break;
                }
                // Returning zero with handled left unchanged lets WPF and the default window
                // procedure process every other message.
                return IntPtr.Zero;
            }
            catch
            {
                return IntPtr.Zero;
            }
        }

        //! 高度测试
        private IntPtr WmNCHitTest(IntPtr lParam, ref bool handled)
        {
            try
            {
                if(this.WindowState == WindowState.Maximized)
                {
                    return IntPtr.Zero;
                }
                // lParam packs screen coordinates in physical pixels, x in the low 16 bits and y
                // in the next 16. Each is read as signed, so positions on monitors left of or
                // above the primary stay negative; dividing by dDpiScale puts them in the same
                // units as Left and Top.
                mousePoint.X = unchecked((short)(lParam.ToInt64() & 0xffff)) / dDpiScale;
                mousePoint.Y = unchecked((short)(lParam.ToInt64() >> 16)) / dDpiScale;

                handled = true;
                // Corners are tested before edges so a point within 10 units of two edges resizes
                // diagonally. E.g. with Left 100, Top 50 and Width 400, the point (105, 55) is
                // HTTOPLEFT, while (300, 55) fails every corner and side test until the top edge
                // and becomes HTTOP.
                if(Math.Abs(mousePoint.Y - this.Top) <= cornerWidth
                    && Math.Abs(mousePoint.X - this.Left) <= cornerWidth)
                {
                    return new IntPtr((int)InteropValues.HitTest.HTTOPLEFT);
                }
                else if(Math.Abs(this.ActualHeight + this.Top - mousePoint.Y) <= cornerWidth
                        && Math.Abs(mousePoint.X - this.Left) <= cornerWidth)
                {
                    return new IntPtr((int)InteropValues.HitTest.HTBOTTOMLEFT);
                }
                else if(Math.Abs(mousePoint.Y - this.Top) <= cornerWidth
                        && Math.Abs(this.ActualWidth + this.Left - mousePoint.X) <= cornerWidth)
                {
                    return new IntPtr((int)InteropValues.HitTest.HTTOPRIGHT);
                }
                else if(Math.Abs(this.ActualWidth + this.Left - mousePoint.X) <= cornerWidth
                        && Math.Abs(this.ActualHeight + this.Top - mousePoint.Y) <= cornerWidth)
                {
                    return new IntPtr((int)InteropValues.HitTest.HTBOTTOMRIGHT);
                }
                else if(Math.Abs(mousePoint.X - this.Left) <= customBorderThickness)
                {
                    return new IntPtr((int)InteropValues.HitTest.HTLEFT);
                }
                else if(Math.Abs(this.ActualWidth + this.Left - mousePoint.X) <= customBorderThickness)
                {
                    return new IntPtr((int)InteropValues.HitTest.HTRIGHT);
                }
                else if(Math.Abs(mousePoint.Y - this.Top) <= customBorderThickness)
                {
                    return new IntPtr((int)InteropValues.HitTest.HTTOP);
                }
                else if(Math.Abs(this.ActualHeight + this.Top - mousePoint.Y) <= customBorderThickness)
                {
                    return new IntPtr((int)InteropValues.HitTest.HTBOTTOM);
                }
                else
                {
                    // Points away from all edges report not handled, so normal client-area hit
                    // testing applies and mouse events reach the content.
                    handled = false;
                    return IntPtr.Zero;
                }
            }
            catch
            {
                // ignored
            }
            return IntPtr.Zero;
        }

        //! 获取最大化窗口内容
        private void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            try
            {
                //DPI . 最大化问题
                //! 1、xaml 获取的为 96DPI 尺寸
                //! 2、Win32.GetMonitorInfo 获取的尺寸为屏幕实际值
                Win32.MINMAXINFO mmi = (Win32.MINMAXINFO) Marshal.PtrToStructure(lParam, typeof(Win32.MINMAXINFO));
                WindowInteropHelper wih = new WindowInteropHelper(this);
                IntPtr pMonitor = Win32.MonitorFromWindow(wih.Handle, Win32.MONITOR_DEFAULTTONEAREST);

                Win32.MONITORINFOEX monitorInfo = new Win32.MONITORINFOEX();
                monitorInfo.cbSize = Marshal.SizeOf(monitorInfo);
                Win32.GetMonitorInfo(new HandleRef(this, pMonitor), monitorInfo);

                HwndSource source = HwndSource.FromHwnd(wih.Handle);

                if(source == null)
                {
                    return;
                }
                if(source.CompositionTarget == null)
                {
                    return;
                }
                // TransformFromDevice turns the work-area size from pixels into device-independent
                // units, and multiplying by dDpiScale turns it back into pixels for ptMaxSize.
                // E.g. a 1920x1040 work area at scale 1.5 gives 1280x693.33 units and then
                // 1920x1040 again.
                Matrix matrix = source.CompositionTarget.TransformFromDevice;
                Win32.RECT rcWorkingArea = monitorInfo.rcWork;
                Point dpiWorkingArea =
                    matrix.Transform(new Point(rcWorkingArea.Right - rcWorkingArea.Left, rcWorkingArea.Bottom - rcWorkingArea.Top));
                Point dpiMin = matrix.Transform(new Point(this.MinWidth, this.MinHeight));

                mmi.ptMaxSize.x = (int) (dpiWorkingArea.X * dDpiScale);
                mmi.ptMaxSize.y = (int) (dpiWorkingArea.Y * dDpiScale);
                // (0, 0) places the maximized window at the monitor's origin, and the minimum
                // track size is MinWidth and MinHeight scaled to pixels.
                mmi.ptMaxPosition.x = 0;
                mmi.ptMaxPosition.y = 0;

                mmi.ptMinTrackSize.x = (int) (this.MinWidth * dDpiScale);
                mmi.ptMinTrackSize.y = (int) (this.MinHeight * dDpiScale);
                Marshal.StructureToPtr(mmi, lParam, true);
            }
            catch
            {
            }
        }

        #endregion


        private void MinToolWindow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // MinModeFullScreenCmd receives 0 as its parameter; Escape below runs the same
                // command, but only while the window is maximized.
                _vm?.MinModeFullScreenCmd.Execute(0);

            }
            catch (Exception)
            {
            }
        }

        private void MinToolWindow__KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if(e.Key == Key.Escape && this.WindowState == WindowState.Maximized)
                {
                    _vm?.MinModeFullScreenCmd.Execute(0);
                }
            }
            catch (Exception)
            {
            }
        }

        private void MinToolWindow_OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if(this.Cursor == Cursors.None)
            {
                this.Cursor = Cursors.Arrow;
            }
            // Each movement restarts the 2.5 s countdown, so the bar and cursor hide only after
            // the pointer rests that long, in or out of full screen.
            if(_hideToolBarTimer.Enabled)
            {
                _hideToolBarTimer.Stop();
            }
            if(_vm.BarVisibility == Visibility.Collapsed)
            {
                _vm.BarVisibility = Visibility.Visible;
                VideoImpl.OnVideoToolVisibleChanged(true);
            }
            _hideToolBarTimer.Start();
        }

        private void MinToolWindow_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Stored so MinWindow can restore this size, and the position below, the next time it
            // becomes visible.
            _vm.MinWinDefaultHeight = e.NewSize.Height;
            _vm.MinWinDefaultWidth = e.NewSize.Width;
        }

        private void MinToolWindow_OnLocationChanged(object sender, EventArgs e)
        {
            _vm.MinWinDefaultTop = Top;
            _vm.MinWinDefaultLeft = Left;
        }

        private void OnVolumeChanging(object sender, VolumeChangingEventArgs e)
        {
            if(_vm.BarVisibility != Visibility.Visible)
            {
                // Null event args are passed because OnMouseEnter does not read them. It stops the
                // timer, which is then restarted so the bar hides 2.5 s after a volume change.
                OnMouseEnter(this, null);
                _hideToolBarTimer.Start();
            }
            // Handled stops the event from routing further, while the volume change itself still
            // goes ahead.
            e.CancelVolumeChange = false;
            e.Handled = true;
        }
    }
}
