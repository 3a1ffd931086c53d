/*
 * Keeps a separate WPF window lying over the screen area of this control, so the window looks like
 * part of the control's layout. It has two modes. In child mode the window's HWND is reparented
 * into the host window with SetParent and placed relative to the host's client origin. Otherwise
 * it stays a top-level window owned by the host and is moved to the control's screen coordinates.
 * Host-window events and the control's own size and visibility changes all funnel into
 * RefreshSubWindow, which places the window or parks it at 35000,35000 when it should not show.
 * After each placement IsWinSinkBottom is checked, and the window is re-stacked against the host
 * when it reports true; WindowSinkCheckHelp can also run that check repeatedly.
 */
using BelvaTra.Log;
using BelvaTra.Tools;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using BelvaTra.UI.Wnd;
using System.Media;
using System.Threading.Tasks;

namespace ObroLia
{
    public class SyncChildWindowCtrl : UserControl
    {
        /// <summary>
        /// Window that hosts this control; InitOwnerWnd resolves it once, and it is the source of
        /// the location, size, state and DPI events.
        /// </summary>
        private Window _ownWindow = null;
        /// <summary>
        /// Window being kept in sync; while null, RefreshSubWindow returns at once and no placement
        /// happens.
        /// </summary>
        private Window _chilidWindow = null;
        private nint _ownWindowHandle = IntPtr.Zero;
        private nint _chilidWindowHandle = IntPtr.Zero;
        /// <summary>
        /// Visibility of this control; both it and _isOwnWinVisable must be true, with the host not
        /// minimized, before owned mode shows the window.
        /// </summary>
        private bool _isVisable;
        private bool _isOwnWinVisable = false;
        /// <summary>
        /// When false, showing and hiding rely only on moving the window on or off screen, without
        /// calling Show or Hide.
        /// </summary>
        private bool _isNeedShowWnd = true;
        private bool _childMode = false;
        private bool _listenWindowLocationChange = false;
        private bool _showBringTop = true;
        private bool _useToolWnd = false;
        private Window _topWindow = null;
        private nint _topWindowHandle = IntPtr.Zero;
        /// <summary>
        /// Last DPI scale seen by the DPI-changed handler, so a repeated event for the same scale
        /// does nothing.
        /// </summary>
        private double _curDpi = 1;
        private bool _needRefreshDpi = false;
        private bool _useCheckSkinBottom = false;
        /// <summary>
        /// Identifier under which this instance registers its periodic z-order check with
        /// WindowSinkCheckHelp.
        /// </summary>
        private long _checkHelpId;
        /// <summary>
        /// Pixel width, height and DPI last passed to SetWindowPos; RefreshSubWindow compares them
        /// to skip resizing on plain moves.
        /// </summary>
        private int _lastW = 1;
        private int _lastH = 1;
        private double _lastDpi = 1;
        
        /// <summary>
        /// Set while the delayed refreshes after a DPI change run, so further DPI events in that
        /// time are dropped.
        /// </summary>
        private bool _dpichangeing = false;
        private bool _stateChangeding = false;
        private WindowState _lastState = WindowState.Normal; 

        public SyncChildWindowCtrl()
        {
            // Generated once per instance, so Start and Stop for the z-order check always refer to
            // the same task.
            _checkHelpId = WindowSinkCheckHelp.Instance.GenerateCheckId();

            Loaded += ChildWindow_Loaded;
            Unloaded += ChildWindow_Unloaded;
        }

        private void ChildWindow_Unloaded(object sender, RoutedEventArgs e) {
            ListenWindowLocationChange(false);
        }

        /// <summary>
        /// On WM_WINDOWPOSCHANGED the window is refreshed, except in child mode or while
        /// _stateChangeding is set.
        /// </summary>
        private nint WndProc(nint hWnd, int msg, nint wParam, nint lParam, ref bool handled)
        {
            switch (msg){
                case WinApi.WM_WINDOWPOSCHANGED:
                    if (_childMode) return 0;
                    if(_stateChangeding)return 0;
                    RefreshSubWindow();
                    break;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// The flag makes subscribing and unsubscribing happen at most once per change of state.
        /// Callers must ensure _ownWindow is non-null before the state changes.
        /// </summary>
        private void ListenWindowLocationChange(bool listen) 
        {
            if (_listenWindowLocationChange != listen) 
            {
                _listenWindowLocationChange = listen;
                if (listen)
                {
                    _ownWindow.LocationChanged += OwnWindow_LocationChanged;
                    _ownWindow.SizeChanged += OwnWindow_SizeChanged;
                    _ownWindow.IsVisibleChanged += OwnWindow_IsVisibleChanged;
                    _ownWindow.StateChanged += OwnWindow_StateChanged;
                    _ownWindow.DpiChanged += _ownWindow_DpiChanged;
                }
                else 
                {
                    _ownWindow.LocationChanged -= OwnWindow_LocationChanged;
                    _ownWindow.SizeChanged -= OwnWindow_SizeChanged;
                    _ownWindow.IsVisibleChanged -= OwnWindow_IsVisibleChanged;
                    _ownWindow.StateChanged -= OwnWindow_StateChanged;
                    _ownWindow.DpiChanged -= _ownWindow_DpiChanged;
                }
            }
        }

        /// <summary>
        /// Waits for the layout at the new DPI, then refreshes twice, 100 ms after the event and
        /// again 1100 ms after it. Events with equal old and new scale, or with a scale equal to
        /// _curDpi, are ignored.
        /// </summary>
        private async void _ownWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
            {
                return;
            }

            if (_dpichangeing) 
            {
                return;
            }

            if (_curDpi == e.NewDpi.PixelsPerDip)
            {
                return;
            }

            _curDpi = e.NewDpi.PixelsPerDip;

            _dpichangeing = true;
            await Task.Delay(100);
            RefreshSubWindow();
            await Task.Delay(1000);
            RefreshSubWindow();
            _dpichangeing = false;
        }

        /// <summary>
        /// Reacts only in owned mode. After maximize or restore it waits 150 ms before refreshing,
        /// then records the state, which the location handler uses.
        /// </summary>
        private async void OwnWindow_StateChanged(object sender, EventArgs e)
        {
            if (!_childMode)
            {
                if (Application.Current.MainWindow.WindowState == WindowState.Maximized)
                {
                    await Task.Delay(150);
                    RefreshSubWindow();
                }
                else if (Application.Current.MainWindow.WindowState == WindowState.Normal)
                {
                    await Task.Delay(150);
                    RefreshSubWindow();
                }

                _stateChangeding = false;
                _lastState = Application.Current.MainWindow.WindowState;
            }
        }

        /// <summary>
        /// Stores the host's new visibility before refreshing, because owned mode hides the window
        /// whenever the host is hidden.
        /// </summary>
        private void OwnWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _isOwnWinVisable = (bool)e.NewValue;
            if (!_childMode)
            {
                RefreshSubWindow();
            }
        }

        /// <summary>
        /// Resolves the host on load and subscribes to its events, but only once a window has been
        /// attached with SetWindow.
        /// </summary>
        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            InitOwnerWnd();

            if(!_listenWindowLocationChange)
            {
                if (_ownWindow != null && _chilidWindow != null)
                {
                    ListenWindowLocationChange(true);
                }
            }
        }

        /// <summary>
        /// Runs only while _ownWindow is null, so the host and its handle are taken once, from the
        /// first call after the control is in a window.
        /// </summary>
        private void InitOwnerWnd() 
        {
            if (_ownWindow == null)
            {
                _ownWindow = Window.GetWindow(this);
                var ownWin32Window = new WindowInteropHelper(_ownWindow);
                _ownWindowHandle = ownWin32Window.Handle;
            }
        }

        /// <summary>
        /// Moves are ignored in child mode and while the last recorded state is Maximized.
        /// Otherwise noSize is passed so a pure move can skip resizing.
        /// </summary>
        private void OwnWindow_LocationChanged(object sender, EventArgs e)
        {
            if (_childMode)return;
            if(_stateChangeding)return;
            if(_lastState==WindowState.Maximized)return;
            RefreshSubWindow(true);
        }

        private void OwnWindow_SizeChanged(object sender, EventArgs e)
        {
            // Timestamp read by ChildWindow_SizeChanged to skip the refresh the host resize has
            // already done.
            lastMainSizecange = Environment.TickCount64;
            RefreshSubWindow();
        }

        private long lastMainSizecange = 0;
        private void ChildWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Example: the host resizes at tick 1000 and this control at 1050; 50 is not over 100,
            // so no second refresh happens.
            if (Environment.TickCount64 - lastMainSizecange > 100) {
                RefreshSubWindow();
            }
        }

        /// <summary>
        /// Registers OnCheckSinkBottomAction under this instance's id, only if no check is running
        /// for it yet.
        /// </summary>
        private void StartCheckSinkBottom() 
        {
            if (!WindowSinkCheckHelp.Instance.IsChecking(_checkHelpId))
            {
                WindowSinkCheckHelp.Instance.AddCheckTask(_checkHelpId, OnCheckSinkBottomAction);
                LogUtils.Log("ObroLia", $"SyncChildWindowCtrl StartCheckSinkBottom : {_checkHelpId} : {_ownWindow}, {_chilidWindow}/{_chilidWindowHandle}");
            }
        }

        private void StopCheckSinkBottom()
        {
            if (WindowSinkCheckHelp.Instance.IsChecking(_checkHelpId))
            {
                WindowSinkCheckHelp.Instance.RemoveCheckTask(_checkHelpId);
                LogUtils.Log("ObroLia", $"SyncChildWindowCtrl StopCheckSinkBottom : {_checkHelpId} : {_ownWindow}, {_chilidWindow}/{_chilidWindowHandle}");
            }
        }

        /// <summary>
        /// Callback run by WindowSinkCheckHelp. When IsWinSinkBottom reports the window sunk, it
        /// re-stacks the window against the host without moving or resizing it. Exceptions are
        /// logged so none escape into the helper.
        /// </summary>
        private void OnCheckSinkBottomAction() 
        {
            try
            {
                // When either handle is zero or no longer names a window, the check task for this
                // id is removed.
                if (_ownWindowHandle == IntPtr.Zero || !WinApi.IsWindow(_ownWindowHandle)
                    || _chilidWindowHandle == IntPtr.Zero || !WinApi.IsWindow(_chilidWindowHandle)) 
                {
                    StopCheckSinkBottom();
                }

                // While the host is not visible there is nothing to re-stack.
                if (!WinApi.IsWindowVisible(_ownWindowHandle))
                {
                    return;
                }

                if (WinApi.IsWinSinkBottom(_ownWindowHandle, _chilidWindowHandle))
                {
                    WinApi.SetWindowPos(_chilidWindowHandle, _ownWindowHandle, 0, 0, 0, 0,
                    WinApi.SWP_NOMOVE | WinApi.SWP_NOSIZE);
                    LogUtils.Log("ObroLia", $"SyncChildWindowCtrl OnCheckSinkBottomAction : {_checkHelpId} : {_ownWindow}, {_chilidWindow} {_chilidWindowHandle} 沉底了");
                }

            }
            catch (Exception e) {
                LogUtils.Error("ObroLia", e.ToString());
            }
        }

        /// <summary>
        /// Refreshes at once, then again after delays so that placement and z-order settle. Only
        /// when visible does it restore the window above the host and the optional top window above
        /// the window.
        /// </summary>
        private async void ChildWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            LogUtils.Log("ObroLia", "ChildWindow_IsVisibleChanged : " + e.NewValue);
            _isVisable = (bool)e.NewValue;
            RefreshSubWindow();

            if (_isVisable)
            {
                await Task.Delay(500);
                RefreshSubWindow();

                if (WinApi.IsWinSinkBottom(_ownWindowHandle, _chilidWindowHandle))
                {
                    WinApi.SetWindowPos(_chilidWindowHandle, _ownWindowHandle, 0, 0, 0, 0,
                    WinApi.SWP_NOOWNERZORDER |
                    WinApi.SWP_NOACTIVATE |
                    WinApi.SWP_NOMOVE |
                    WinApi.SWP_NOSIZE);
                    LogUtils.Log("ObroLia", "SyncChildWindowCtrl ChildWindow_IsVisibleChanged 沉底了");
                }

                if (_topWindowHandle != IntPtr.Zero)
                {
                    if (WinApi.IsWinSinkBottom(_chilidWindowHandle, _topWindowHandle)) 
                    {
                        WinApi.SetForegroundWindow(_topWindowHandle);
                        LogUtils.Log("ObroLia", "SyncChildWindowCtrl ChildWindow_IsVisibleChanged _topWindowHandle SetForegroundWindow");
                    }
                }
            }
            else 
            {
                // The hidden path waits 500 ms and then 1000 ms more. It re-reads _isVisable
                // afterwards, because the control may have become visible during the waits, and
                // only then fixes z-order.
                await Task.Delay(500);
                RefreshSubWindow();

                await Task.Delay(1000);
                RefreshSubWindow();

                if (_isVisable)
                {
                    if (WinApi.IsWinSinkBottom(_ownWindowHandle, _chilidWindowHandle))
                    {
                        WinApi.SetWindowPos(_chilidWindowHandle, _ownWindowHandle, 0, 0, 0, 0,
                        WinApi.SWP_NOOWNERZORDER |
                        WinApi.SWP_NOACTIVATE |
                        WinApi.SWP_NOMOVE |
                        WinApi.SWP_NOSIZE);
                        LogUtils.Log("ObroLia", "SyncChildWindowCtrl ChildWindow_IsVisibleChanged 沉底了");
                    }

                    if (_topWindowHandle != IntPtr.Zero)
                    {
                        if (WinApi.IsWinSinkBottom(_chilidWindowHandle, _topWindowHandle))
                        {
                            WinApi.SetWindowPos(_topWindowHandle, _chilidWindowHandle, 0, 0, 0, 0,
                            WinApi.SWP_NOOWNERZORDER |
                            WinApi.SWP_NOACTIVATE |
                            WinApi.SWP_NOMOVE |
                            WinApi.SWP_NOSIZE);
                            LogUtils.Log("ObroLia", "SyncChildWindowCtrl ChildWindow_IsVisibleChanged _topWindowHandle 沉底了");
                        }
                    }
                }              
            }
        }

        /// <summary>
        /// In child mode the HWND is detached from the host by setting its parent to zero. In both
        /// modes the references are cleared, so RefreshSubWindow stops touching the old window.
        /// </summary>
        private void CleanWindow() 
        {
            if (_chilidWindowHandle != IntPtr.Zero)
            {
                if (_childMode) 
                {
                    User32.SetParent(_chilidWindowHandle, IntPtr.Zero);
                }
                _chilidWindowHandle = IntPtr.Zero;
                _chilidWindow = null;
            }
        }

        public void SetUseShowHideWnd(bool use)
        {
            _isNeedShowWnd = use;
        }

        /// <summary>
        /// Returns true when no window is attached.
        /// </summary>
        public bool IsSetWindow() 
        {
            return _chilidWindow == null;
        }

        public void SetNeedRefreshDpi(bool b)
        {
            _needRefreshDpi = b;
        }

        public void SetCheckSkinBottom(bool b)
        {
            _useCheckSkinBottom = b;
        }

        /// <summary>
        /// Attaches a window, or detaches with null, and sets the mode and options. Any previous
        /// window is cleaned first. Child mode uses _ownWindowHandle as resolved by InitOwnerWnd,
        /// so the control should already be loaded.
        /// </summary>
        public void SetWindow(Window childWindow, bool childMode = false, bool toolWindow = false, bool showBringTop = true, Window topWindow = null)
        {
            try
            {
                _showBringTop = showBringTop;
                _topWindow = topWindow;
                _useToolWnd = toolWindow;

                // The top window's handle is used by the visibility handler to keep that window
                // above the synced one.
                if (_topWindow != null)
                {
                    var ownWin32Window = new WindowInteropHelper(_topWindow);
                    _topWindowHandle = ownWin32Window.Handle;
                }

                CleanWindow();

                // Null means detach: host and control handlers are removed and nothing further is
                // set.
                if (childWindow == null)
                {
                    ListenWindowLocationChange(false);
                    SizeChanged -= ChildWindow_SizeChanged;
                    IsVisibleChanged -= ChildWindow_IsVisibleChanged;
                    return;
                }

                SizeChanged += ChildWindow_SizeChanged;
                IsVisibleChanged += ChildWindow_IsVisibleChanged;
                _isVisable = IsVisible;
                _childMode = childMode;

                // Child mode sets the parent at once; owned mode instead sets Owner and relies on
                // the host event subscriptions.
                if (_childMode)
                {
                    _chilidWindow = childWindow;
                    var chilidWin32Window = new WindowInteropHelper(_chilidWindow);
                    _chilidWindowHandle = chilidWin32Window.Handle;

                    User32.SetParent(_chilidWindowHandle, _ownWindowHandle);
                }
                else
                {
                    if(_ownWindow ==null) 
                    {
                        InitOwnerWnd();
                    }
                    // If the control is not yet hosted in a window, the call returns before the
                    // window is stored.
                    if (_ownWindow == null)
                    {
                        return;
                    }

                    childWindow.Owner = _ownWindow;

                    _isOwnWinVisable = _ownWindow.IsVisible;
                    ListenWindowLocationChange(true);
                    _chilidWindow = childWindow;
                }
                RefreshSubWindow();
                LogUtils.Log("ObroLia", $"SyncChildWindowCtrl SetWindow : {_checkHelpId} : {_ownWindow}, {_chilidWindow}/{_chilidWindowHandle}");
            }
            catch (Exception e)
            {
                LogUtils.Error("ObroLia", "SyncChildWindowCtrl " + e.Message);
            }
        }

        /// <summary>
        /// Places or parks the attached window from the control's current screen position and size.
        /// noSize lets a move skip resizing when nothing size-related changed. Errors are logged
        /// and not thrown.
        /// </summary>
        public void RefreshSubWindow(bool noSize = false)
        {
            if (_chilidWindow == null) 
            {
                return;
            }

            // PointToScreen needs the control connected to a presentation source, so without one
            // nothing is done.
            if (PresentationSource.FromVisual(this) == null)
            {
                return;
            }

            try
            {
                if (_childMode)
                {
                    if (_chilidWindowHandle == IntPtr.Zero)
                    {
                        _chilidWindowHandle = new WindowInteropHelper(_chilidWindow).Handle;
                    }

                    if (_isVisable)
                    {
                        // PointToScreen returns device pixels while ActualWidth and ActualHeight
                        // are in DIPs, so the size is multiplied by the DPI scale. Example:
                        // 200x100 DIPs at scale 1.5 gives 300x150 pixels.
                        double curDpi = DPIHelper.GetDpiFromVisual(this);
                        var ownLocation = this.PointToScreen(new Point(0, 0));
                        var ownWndLocation = _ownWindow.PointToScreen(new Point(0, 0));

                        // A reparented window is positioned in its parent's client coordinates, so
                        // the offset from the host's client origin is used. Example: control at
                        // 500,300 and host client at 400,200 gives 100,100.
                        var newLocation = ownLocation - ownWndLocation;
                        var left = newLocation.X;
                        var top = newLocation.Y;
                        var width = ActualWidth;
                        var height = ActualHeight;
                        User32.SetWindowPos(_chilidWindowHandle, IntPtr.Zero, (int)left, (int)top, (int)(width * curDpi), (int)(height * curDpi),
                    WinApi.SWP_SHOWWINDOW | WinApi.SWP_NOZORDER | WinApi.SWP_NOOWNERZORDER | WinApi.SWP_NOACTIVATE | WinApi.SWP_NOREDRAW | WinApi.SWP_NOCOPYBITS | WinApi.SWP_DEFERERASE);
                    }
                    else
                    {
                        // An invisible child is parked far off screen instead of hidden; its size
                        // and z-order stay unchanged.
                        User32.SetWindowPos(_chilidWindowHandle, IntPtr.Zero, 35000, 35000, 1, 1,
                    WinApi.SWP_NOSIZE | WinApi.SWP_NOOWNERZORDER | WinApi.SWP_NOACTIVATE | WinApi.SWP_NOZORDER);
                    }
                }
                else
                {
                    // Owned mode shows the window only when the control and host are both visible
                    // and the host is not minimized; any other case takes the hiding path.
                    if (_isVisable && _isOwnWinVisable && _ownWindow.WindowState != WindowState.Minimized)
                    {
                        double curDpi = DPIHelper.GetDpiFromVisual(this);
                        var location = this.PointToScreen(new Point(0, 0));

                        var left = location.X;
                        var top = location.Y;

                        if (_isNeedShowWnd)
                        {
                            _chilidWindow.Show();
                        }

                        // When the handle is first taken, the window is placed through WPF
                        // properties, which are in DIPs. The screen position is divided by the
                        // scale: for example x 600 at scale 1.5 gives Left 400.
                        if (_chilidWindowHandle == IntPtr.Zero)
                        {
                            if (_chilidWindow.Owner == null)
                            {
                                _chilidWindow.Owner = _ownWindow;
                            }

                            _chilidWindowHandle = new WindowInteropHelper(_chilidWindow).Handle;

                            _chilidWindow.Width = (int)ActualWidth;
                            _chilidWindow.Height = (int)ActualHeight;
                            _chilidWindow.Left = left / curDpi;
                            _chilidWindow.Top = top / curDpi;
                        }
                        else
                        {
                            // Z-order is changed only when Owner was just reassigned. If the owner
                            // was kept, NOZORDER and NOOWNERZORDER leave the stacking as it is.
                            int setWndFlag = 
                                WinApi.SWP_SHOWWINDOW
                                | WinApi.SWP_NOACTIVATE
                                ; 

                            if (_chilidWindow.Owner == null)
                            {
                                _chilidWindow.Owner = _ownWindow;
                            }
                            else 
                            {
                                setWndFlag |= WinApi.SWP_NOZORDER;
                                setWndFlag |= WinApi.SWP_NOOWNERZORDER;
                            }

                            var w = (int)(ActualWidth * curDpi);
                            var h = (int)(ActualHeight * curDpi);
                            // Size is kept only when the caller asked and the scale and pixel size
                            // equal those last applied. Example: a move at 300x150 and scale 1.5
                            // with the same stored values adds SWP_NOSIZE.
                            if (noSize && curDpi==_lastDpi && _lastW == w && _lastH == h)
                            {
                                setWndFlag |= WinApi.SWP_NOSIZE;
                            }

                            User32.SetWindowPos(_chilidWindowHandle, _ownWindowHandle, (int)left, (int)top, w, h, setWndFlag);
                            _lastW = w;
                            _lastH = h;
                            _lastDpi = curDpi;
                        }

                        // A shown window has WS_EX_TOOLWINDOW cleared; the hiding path sets it
                        // again.
                        if (_useToolWnd)
                        {
                            int style = User32.GetWindowLong(_chilidWindowHandle, User32.GWL_EXSTYLE);
                            style &= ~WinApi.WS_EX_TOOLWINDOW;
                            User32.SetWindowLong(_chilidWindowHandle, User32.GWL_EXSTYLE, style);
                        }

                        // When the HWND is visible but WPF still reports the window hidden, Show
                        // brings WPF's state in line.
                        if (WinApi.IsWindowVisible(_chilidWindowHandle))
                        {
                            if (!_chilidWindow.IsVisible)
                            {
                                _chilidWindow.Show();
                            }
                        }

                        // Rounds Height, then nudges it up and back, so WPF handles a size change
                        // while the final height stays the same.
                        if (_needRefreshDpi)
                        {
                            _chilidWindow.Height = (int)_chilidWindow.Height;
                            _chilidWindow.Height += 1;
                            _chilidWindow.Height -= 1;
                        }

                        // If the window has sunk below the host, it is stacked against the host
                        // again without moving or resizing.
                        if (WinApi.IsWinSinkBottom(_ownWindowHandle, _chilidWindowHandle))
                        {
                            WinApi.SetWindowPos(_chilidWindowHandle, _ownWindowHandle, 0, 0, 0, 0,
                            WinApi.SWP_SHOWWINDOW | WinApi.SWP_NOMOVE | WinApi.SWP_NOSIZE);
                        }

                        if (_useCheckSkinBottom) {
                            StartCheckSinkBottom();
                        }
                    }
                    else
                    {
                        if (_useCheckSkinBottom) {
                            StopCheckSinkBottom();
                        }

                        // The handle may not be cached yet, so a temporary one is taken just for
                        // parking the window.
                        nint tempHandle = _chilidWindowHandle;
                        if (tempHandle == IntPtr.Zero)
                        {
                            tempHandle = new WindowInteropHelper(_chilidWindow).Handle;
                        }
                        // Owner is removed while hidden; the showing path assigns it again.
                        if (_chilidWindow.Owner != null)
                        {
                            _chilidWindow.Owner = null;
                        }

                        User32.SetWindowPos(tempHandle, IntPtr.Zero, 35000, 35000, 1, 1,
                        WinApi.SWP_NOSIZE | WinApi.SWP_NOOWNERZORDER | WinApi.SWP_NOACTIVATE | WinApi.SWP_NOZORDER);

                        if (_isNeedShowWnd)
                        {
                            _chilidWindow.Hide();
                        }

                        if (_useToolWnd)
                        {
                            int style = User32.GetWindowLong(tempHandle, User32.GWL_EXSTYLE);
                            style |= WinApi.WS_EX_TOOLWINDOW;
                            User32.SetWindowLong(tempHandle, User32.GWL_EXSTYLE, style);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ObroLia", "SyncChildWindowCtrl RefreshSubWindow " + e.Message);
            }
        }

        /// <summary>
        /// Brings the attached window to the foreground first, then the host 500 ms later, so the
        /// host ends in front.
        /// </summary>
        public async void BringWindowToTop() 
        {
            if (_chilidWindowHandle != IntPtr.Zero) 
            {
                User32.SetForegroundWindow(_chilidWindowHandle);
            }
            if (_ownWindowHandle != IntPtr.Zero)
            {
                await Task.Delay(500);
                User32.SetForegroundWindow(_ownWindowHandle);
            }
        }
    }
}
