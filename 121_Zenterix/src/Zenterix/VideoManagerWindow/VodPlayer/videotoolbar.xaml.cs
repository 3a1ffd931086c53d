/*
 * Runs the player's toolbar window, which is owned by VideoWindow and drives the player's window
 * geometry. The view-model singleton calls back into it through the Max, Normal, Min, Close and
 * FullNormal actions, and it rewrites its own Left, Top, Width and Height, which its
 * LocationChanged and SizeChanged handlers copy onto the video window. The maximize, restore and
 * full-screen paths share the saved normal rectangle in the m_dLast fields and the flags
 * bIsWndMax, bIsFullWnd and eWindowState on the view model. Two System.Timers timers hide the
 * toolbar and cursor after the mouse rests and close the volume toast after Up/Down keys. Their
 * Elapsed handlers run off the UI thread, so they marshal back with InvokeOnUIAsync.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using Zenterix.VideoManagerWindow.VodPlayer.ViewModel;
using Application = System.Windows.Application;
using Timer = System.Timers.Timer;

namespace Zenterix.VideoManagerWindow.VodPlayer
{
    /// <summary>
    /// VideoToolBar.xaml 的交互逻辑
    /// </summary>
    public partial class VideoToolBar : System.Windows.Window
    {
        #region 成员变量段
        /// <summary>
        /// Set only by SetParent and null until then, which the size, location and DPI handlers
        /// check before touching it.
        /// </summary>
        private VideoWindow m_videoWindow;
        /// <summary>
        /// Mouse position from the last MouseMove; MouseTimerElapsed compares it with the current
        /// position to tell whether the pointer has rested since.
        /// </summary>
        private System.Windows.Point m_mouseOldPoint = new System.Windows.Point(0,0);
        /// <summary>
        /// One-shot idle timer (AutoReset is turned off in the constructor): 4000 ms after its last
        /// start, the toolbar and cursor are hidden if the mouse has not moved.
        /// </summary>
        private Timer m_mouseTimer = new Timer(4000);
        /// <summary>
        /// Scale from DPIHelper, filled on Loaded and refreshed on DpiChanged; screen pixel
        /// rectangles are divided by it to get window units.
        /// </summary>
        private double _dpiScale;
        //底部区域是否进入
        private bool bBottomBarEnter = false;
        /// <summary>
        /// DateTime ticks (100 ns each) of the last idle-timer restart or auto-hide, and 0 after
        /// MouseLeave so the next move acts at once. MouseMove only acts when more than 10,000,000
        /// ticks, one second, have passed.
        /// </summary>
        private long m_lMouseTick = 0;
        //缩放状态时用于保存正常状态的坐标和长宽
        private double m_dLastLeft;
        private double m_dLastTop;
        private double m_dLastWidth;
        private double m_dLastHeight;
        //键盘捕获
        private bool _isKeyInputCapturing = false;
        /// <summary>
        /// Receives the Up/Down key bindings in StartKeyInputCapture; _isKeyInputCapturing keeps
        /// them from being added twice.
        /// </summary>
        private KeyInputCapture _keyInputCapture = new KeyInputCapture();
        private readonly int _volumeIncreaseStep = 5; //按方向键上下加减音量的数值
        //调节音量时音量托盘框显示隐藏
        private Action<bool> actShowVolumeToastPopup;
        /// <summary>
        /// Closes the toast one second after the last volume key. Each key press stops and restarts
        /// it, so holding the key keeps the toast up. AutoReset stays true, so the Elapsed handler
        /// stops it itself.
        /// </summary>
        private System.Timers.Timer hideVolumeToastTimer;
        #endregion

        #region Methord
        /// <summary>
        /// Read and write the native window style; in this class they are used only to clear the
        /// maximize-box bit.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr GetWindowLong(IntPtr hwnd, int nIndex);
        #endregion
        /// <summary>
        /// Registers this instance on the view-model singleton and binds to it, then hands the view
        /// model the window-state callbacks so its commands end up in the methods below. The
        /// handlers are attached before SetParent first shows the window.
        /// </summary>
        public VideoToolBar()
        {
            InitializeComponent();
            VodPlayerVM.Instance.m_videoToolBar = this;

            this.DataContext = VodPlayerVM.Instance;

            m_mouseTimer.AutoReset = false;
            m_mouseTimer.Elapsed += MouseTimerElapsed;
            Loaded += VideoToolBar_Loaded;
            LocationChanged += VideoToolBar_LocationChanged;
            SizeChanged += VideoToolBar_SizeChanged;
            DpiChanged += VideoToolBar_DpiChanged;
            VodPlayerVM.Instance.MaxAction = OnMaxClicked;
            VodPlayerVM.Instance.NormalAction = OnNormalClicked;
            VodPlayerVM.Instance.MinAction = OnMinClicked;
            VodPlayerVM.Instance.CloseAction = OnCloseClicked;
            VodPlayerVM.Instance.FullNormalAction = OnFullNormalStateChange;
            //调节音量时音量托盘框显示隐藏
            hideVolumeToastTimer = new System.Timers.Timer();
            hideVolumeToastTimer.Interval = 1000;
            hideVolumeToastTimer.Elapsed += HideVolumeTimer_Elapsed;
            actShowVolumeToastPopup += (bShow) =>
            {
                try
                {
                    if (bShow == false && controlBar.volumeToastPopup.IsOpen == true)
                    {
                        controlBar.volumeToastPopup.IsOpen = false;
                    }
                    else if (bShow && controlBar.volumeToastPopup.IsOpen == false && controlBar.volumePopup.IsOpen == false)
                    {
                        controlBar.volumeToastPopup.IsOpen = true;
                    }
                }
                catch { }
            };

        }

        /// <summary>
        /// The native handle exists by Loaded, so the style edit and the DPI read happen here
        /// rather than in the constructor.
        /// </summary>
        private void VideoToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //禁止窗口最大化按钮有效
                DisableMaxmizedBox();
                _dpiScale = DPIHelper.GetDpiFromVisual(this);

                StartKeyInputCapture();
            }
            catch { }
        }

        //禁止窗口最大化按钮有效
        private void DisableMaxmizedBox()
        {
            try
            {
                // Clears bit 0x00010000 of the GWL_STYLE (-16) value and writes the rest back, so
                // the other style flags are kept.
                const int GWL_STYLE = -16;
                const int WS_MAXIMIZEBOX = 0x00010000;
                IntPtr hwnd = new WindowInteropHelper(this).Handle;
                Int64 dwLong = (Int64)GetWindowLong(hwnd, GWL_STYLE);
                dwLong = dwLong & ~WS_MAXIMIZEBOX;//设置WS_MAXIMIZEBOX无效
                SetWindowLong(hwnd, GWL_STYLE, (IntPtr)dwLong);
            }
            catch { }
        }

        /// <summary>
        /// A null window is ignored. Setting Owner before Show keeps the toolbar above the video
        /// window and ties it to that window's minimize and close; this call is what first shows
        /// the toolbar.
        /// </summary>
        public void SetParent(VideoWindow videoWindow)
        {
            if (videoWindow == null)
            {
                return;
            }
            m_videoWindow = videoWindow;
            this.Owner = videoWindow;
            this.Show();
        }

        #region Window events
        /// <summary>
        /// Saves the video window's current rectangle so OnNormalClicked can put the toolbar back,
        /// then fills the screen's working area. NoResize stops edge resizing while maximized.
        /// </summary>
        private void OnMaxClicked()
        {
            try
            {
                m_dLastLeft = m_videoWindow.Left;
                m_dLastTop = m_videoWindow.Top;
                m_dLastWidth = m_videoWindow.ActualWidth;
                m_dLastHeight = m_videoWindow.ActualHeight;

                RefreshWndState(VodPlayerVM.WindowStateType.WindowMax);
                UpdateVideoToolBarMax();
                this.ResizeMode = ResizeMode.NoResize;
            }
            catch { }
        }

        /// <summary>
        /// Keeps the state and the three flags in step. Only WindowNormal and WindowMax are
        /// handled; any other value changes eWindowState alone.
        /// </summary>
        private void RefreshWndState(VodPlayerVM.WindowStateType state)
        {
            try
            {
                VodPlayerVM.Instance.eWindowState = state;
                switch (state)
                {
                    case VodPlayerVM.WindowStateType.WindowNormal:
                        VodPlayerVM.Instance.bIsWndMax = false;
                        VodPlayerVM.Instance.bIsFullWnd = false;
                        VodPlayerVM.Instance.bIsMiniWnd = false;
                        break;
                    case VodPlayerVM.WindowStateType.WindowMax:
                        VodPlayerVM.Instance.bIsWndMax = true;
                        VodPlayerVM.Instance.bIsFullWnd = false;
                        VodPlayerVM.Instance.bIsMiniWnd = false;
                        break;
                }
            }
            catch { }
        }

        //更新视频工具栏 最大化数据值
        private void UpdateVideoToolBarMax()
        {
            try
            {
                // Uses the screen holding this window and its working area, which excludes the
                // taskbar. A 1920×1040 working area at scale 1.25 becomes 1536×832 window units.
                // The new rectangle reaches the video window through SizeChanged and
                // LocationChanged.
                System.Windows.Forms.Screen is1 = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(this).Handle);
                this.Left = is1.WorkingArea.Left / _dpiScale;
                this.Top = is1.WorkingArea.Top / _dpiScale;
                this.Width = is1.WorkingArea.Width / _dpiScale;
                this.Height = is1.WorkingArea.Height / _dpiScale;
            }
            catch { }
        }

        /// <summary>
        /// Restores the rectangle saved by OnMaxClicked or by OnFullNormalStateChange, whichever
        /// ran last.
        /// </summary>
        private void OnNormalClicked()
        {
            try
            {
                RefreshWndState(VodPlayerVM.WindowStateType.WindowNormal);
                this.Left = m_dLastLeft;
                this.Top = m_dLastTop;
                this.Width = m_dLastWidth;
                this.Height = m_dLastHeight;
                this.ResizeMode = ResizeMode.CanResize;
                // Switching ResizeMode back to CanResize lets WPF rebuild the style bits, so the
                // maximize box is cleared again afterwards.
                DisableMaxmizedBox();

            }
            catch { }
        }

        /// <summary>
        /// Toggles full screen. On entry bIsWndMax is left untouched, so on exit a maximized window
        /// goes back to the working area and a normal one to the saved rectangle.
        /// </summary>
        private void OnFullNormalStateChange()
        {
            try
            {
                if (VodPlayerVM.Instance.eWindowState == VodPlayerVM.WindowStateType.WindowFullScreen)
                {
                    if (VodPlayerVM.Instance.bIsWndMax == false)
                    {
                        RefreshWndState(VodPlayerVM.WindowStateType.WindowNormal);
                        this.Left = m_dLastLeft;
                        this.Top = m_dLastTop;
                        this.Width = m_dLastWidth;
                        this.Height = m_dLastHeight;
                        this.ResizeMode = ResizeMode.CanResize;
                        DisableMaxmizedBox();
                    }
                    else
                    {
                        VodPlayerVM.Instance.eWindowState = VodPlayerVM.WindowStateType.WindowMax;
                        VodPlayerVM.Instance.bIsFullWnd = false;
                        UpdateVideoToolBarMax();
                    }
                    // The video window only holds Topmost while full screen; the owned toolbar
                    // stays above it either way.
                    if (m_videoWindow!=null)
                    {
                        m_videoWindow.Topmost = false;
                    }
                }
                else
                {
                    VodPlayerVM.Instance.eWindowState = VodPlayerVM.WindowStateType.WindowFullScreen;
                    VodPlayerVM.Instance.bIsFullWnd = true;
                    // When maximized, the saved rectangle already holds the normal size from
                    // OnMaxClicked, so it is kept rather than overwritten with the maximized one.
                    if (VodPlayerVM.Instance.bIsWndMax == false)
                    {
                        m_dLastLeft = this.Left;
                        m_dLastTop = this.Top;
                        m_dLastWidth = this.ActualWidth;
                        m_dLastHeight = this.ActualHeight;
                    }
                    UpdateVideoToolBarFullScreen();
                    this.ResizeMode = ResizeMode.NoResize;
                    if (m_videoWindow != null)
                    {
                        m_videoWindow.Topmost = true;
                    }
                }
            }
            catch { }
        }

        private void UpdateVideoToolBarFullScreen()
        {
            try
            {
                // Same as the maximize case but uses Bounds, the whole screen including the
                // taskbar.
                System.Windows.Forms.Screen is1 = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(this).Handle);
                this.Left = is1.Bounds.Left / _dpiScale;
                this.Top = is1.Bounds.Top / _dpiScale;
                this.Width = is1.Bounds.Width / _dpiScale;
                this.Height = is1.Bounds.Height / _dpiScale;
            }
            catch { }
        }

        /// <summary>
        /// Minimizes the owner; the owned toolbar hides with it.
        /// </summary>
        private void OnMinClicked()
        {
            m_videoWindow.WindowState = WindowState.Minimized;
        }

        private void OnCloseClicked()
        {
            VodPlayerVM.Instance.ClosePlayerEntry();
        }

        /// <summary>
        /// The toolbar is the master for geometry. Each size change is copied to the video window,
        /// whose own SizeChanged copies the same values back, so the exchange stops there.
        /// </summary>
        private void VideoToolBar_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (m_videoWindow == null)
                {
                    return;
                }
                if (WindowState != WindowState.Maximized)
                {
                    m_videoWindow.Width = e.NewSize.Width;
                    m_videoWindow.Height = e.NewSize.Height;
                }
            }
            catch { }
        }

        /// <summary>
        /// Acts only on a real scale change of a normal window; maximized, full-screen and
        /// minimized states are left alone. The layout root's screen-pixel origin is divided by the
        /// new scale to give Left and Top. For example, pixel 300 at scale 1.5 gives 200.
        /// </summary>
        private void VideoToolBar_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            try
            {
                if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
                {
                    return;
                }

                double newScale = DPIHelper.GetDpiFromVisual(this);
                if(Math.Abs(newScale - _dpiScale) < 0.00001)
                {
                    return;
                }

                _dpiScale = newScale;

                if (VodPlayerVM.Instance.bIsFullWnd ||
                    VodPlayerVM.Instance.bIsWndMax||
                    VodPlayerVM.Instance.bIsMiniWnd)
                {
                    return;
                }

                // An unmeasured layout root would give a zero size and collapse the window, so
                // nothing is moved.
                if (layoutRoot.ActualWidth == 0 || layoutRoot.ActualHeight == 0)
                {
                    return;
                }

                // Guards the division against a zero scale; the size is still taken from the
                // layout root.
                if (Math.Abs(_dpiScale) > 0.001)
                {
                    Left = layoutRoot.PointToScreen(new System.Windows.Point(0, 0)).X / _dpiScale;
                    Top = layoutRoot.PointToScreen(new System.Windows.Point(0, 0)).Y / _dpiScale;

                    if(m_videoWindow != null)
                    {
                        m_videoWindow.Left = Left;
                        m_videoWindow.Top = Top;
                    }
                }
                Width = layoutRoot.ActualWidth;
                Height = layoutRoot.ActualHeight;
            }
            catch { }
            
        }
        /// <summary>
        /// Moves the video window with the toolbar; its own LocationChanged copies the same values
        /// back.
        /// </summary>
        private void VideoToolBar_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_videoWindow == null)
                {
                    return;
                }
                m_videoWindow.Left = Left;
                m_videoWindow.Top = Top;
            }
            catch { }
        }

        /// <summary>
        /// A single press drags the window only in the normal state, and a double click toggles
        /// full screen. Focus is taken so that Window_KeyDown receives Escape and Space.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed && e.ClickCount != 2)
                {
                    VodPlayerVM vm = VodPlayerVM.Instance;
                    if (vm.bIsFullWnd == false && vm.bIsWndMax == false)
                    {
                        DragMove();
                    }
                }
                else if (e.LeftButton == MouseButtonState.Pressed && e.ClickCount == 2)
                {
                    OnFullNormalStateChange();
                }
                Focus();
            }
            catch { }
        }
        /// <summary>
        /// While the pointer is over the bottom bar, MouseMove keeps the idle timer stopped, so the
        /// controls do not auto-hide under it.
        /// </summary>
        private void BottomBar_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                bBottomBarEnter = false;
            }
            catch { }
        }

        private void BottomBar_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bBottomBarEnter = true;
            }
            catch { }
        }
        /// <summary>
        /// Runs on a pool thread. It stops the repeating timer first, then closes the toast on the
        /// UI thread.
        /// </summary>
        private void HideVolumeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                hideVolumeToastTimer.Stop();
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        actShowVolumeToastPopup?.Invoke(false);
                    }
                    catch { }
                });

            }
            catch { }
        }
        /// <summary>
        /// Hides only when the pointer is where the last MouseMove left it and the stream popup is
        /// closed. Setting m_lMouseTick to now makes MouseMove ignore the next second of movement,
        /// so a small jitter right after hiding does not bring the toolbar straight back.
        /// </summary>
        private void MouseTimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (m_mouseOldPoint == Mouse.GetPosition(this) &&
                            controlBar.streamPopup.IsOpen == false)
                        {
                            m_lMouseTick = System.DateTime.Now.Ticks;
                            VodPlayerVM.Instance.bToolBarVisible = false;
                            this.Cursor = System.Windows.Input.Cursors.None;
                        }
                    }
                    catch (Exception err)
                    {
                        LogHelper.LogError("MouseTimerElapsed error: " + err.Message);
                    }
                });

            }
            catch { }
        }
        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                VodPlayerVM.Instance.bToolBarVisible = true;
            }
            catch { }
        }

        /// <summary>
        /// Hides at once, clears the tick so that re-entry shows the toolbar on the first move, and
        /// cancels a pending hide.
        /// </summary>
        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                VodPlayerVM.Instance.bToolBarVisible = false;
                m_lMouseTick = 0;
                if (m_mouseTimer.Enabled)
                {
                    m_mouseTimer.Stop();
                }
            }
            catch { }
        }

        /// <summary>
        /// Example: a move at t=0 s, with the tick long past, restarts the 4 s timer and shows the
        /// toolbar. Moves at 0.4 s and 0.9 s only update the position. If the pointer then rests,
        /// the timer fires at 4 s and hides the toolbar.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                m_mouseOldPoint = Mouse.GetPosition(this);
                // Entering the bottom bar cancels a pending hide, even within the one-second
                // window.
                if (bBottomBarEnter && m_mouseTimer.Enabled)
                {
                    m_mouseTimer.Stop();
                }
                if (System.DateTime.Now.Ticks - m_lMouseTick > 10000000)
                {
                    if (m_mouseTimer.Enabled)
                    {
                        m_mouseTimer.Stop();
                    }
                    if (!bBottomBarEnter)
                    {
                        m_mouseTimer.Start();
                        m_lMouseTick = System.DateTime.Now.Ticks;
                    }
                    if(this.Cursor != System.Windows.Input.Cursors.Arrow)
                    {
                        this.Cursor=System.Windows.Input.Cursors.Arrow;
                    }
                    if (VodPlayerVM.Instance.bToolBarVisible == false)
                    {
                        VodPlayerVM.Instance.bToolBarVisible = true;
                    }
                }
            }
            catch { }
            
        }
        #endregion

        #region Key Input Capture
        /// <summary>
        /// Registers Up and Down through KeyInputCapture; the flag keeps repeated calls from adding
        /// the bindings again.
        /// </summary>
        private void StartKeyInputCapture()
        {
            try
            {
                if (!_isKeyInputCapturing)
                {
                    _isKeyInputCapturing = true;
                    _keyInputCapture.AddCapture(new KeyBinding(new DelegateCommand(OnCaptureKeyUp), new KeyGesture(Key.Up)));
                    _keyInputCapture.AddCapture(new KeyBinding(new DelegateCommand(OnCaptureKeyDown), new KeyGesture(Key.Down)));
                }
            }
            catch { }
        }

        /// <summary>
        /// Ignored while the toolbar is hidden. Raises the volume by 5, shows the toast and
        /// restarts the one-second hide timer, so repeated presses keep the toast open until a
        /// second after the last one.
        /// </summary>
        private void OnCaptureKeyUp(object obj)
        {
            try
            {
                if (this.IsVisible)
                {
                    //增加音量
                    VodPlayerVM.Instance.ChangeVolume(_volumeIncreaseStep);
                    //显示音量托盘框
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        actShowVolumeToastPopup?.Invoke(true);
                    });
                    if (hideVolumeToastTimer.Enabled)
                    {
                        hideVolumeToastTimer.Stop();
                    }
                    hideVolumeToastTimer.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same as OnCaptureKeyUp with a step of −5.
        /// </summary>
        private void OnCaptureKeyDown(object obj)
        {
            try
            {
                if (this.IsVisible)
                {
                    //减少音量
                    VodPlayerVM.Instance.ChangeVolume(-_volumeIncreaseStep);
                    //显示音量托盘框
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        actShowVolumeToastPopup?.Invoke(true);
                    });

                    if (hideVolumeToastTimer.Enabled)
                    {
                        hideVolumeToastTimer.Stop();
                    }
                    hideVolumeToastTimer.Start();
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Escape only acts in full screen, and closes the stream popup first so it is not left
        /// open over the restored window. Space flips bVideoPlay and either pauses or refreshes the
        /// stream to resume.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var vm = VodPlayerVM.Instance;
                if (e.Key == Key.Escape)
                {
                    if (vm.bIsFullWnd)
                    {
                        if (controlBar.streamPopup.IsOpen)
                        {
                            controlBar.streamPopup.IsOpen = false;
                        }

                        OnFullNormalStateChange();
                    }

                }
                //暂停播放
                else if (e.Key == Key.Space)
                {
                    if (vm.bVideoPlay)
                    {
                        vm.bVideoPlay = false;
                        vm.NoticePause();
                    }
                    else
                    {
                        vm.bVideoPlay = true;
                        vm.DoRefreshStream();
                    }
                }
            }
            catch { }
        }

        
    }
}
