/*
 * Keeps a separate WPF window aligned with this control by calling RefreshSubWindow whenever the
 * hosting window or this control changes. On load it finds the host, and once a child window is
 * set it subscribes to the host's location, size, visibility, state and DPI events. SetWindow
 * picks one of two modes: child mode reparents the child with SetParent, and host moves, state and
 * visibility changes are not acted on; owned mode makes the host the child's Owner instead.
 * Several handlers wait with Task.Delay and refresh twice so the host layout can settle. Unloading
 * removes the host subscriptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Threading.Tasks;
using Win32;
using BelvaTra.Log;

namespace ObroLia
{
    public partial class SyncChildWindowCtrl : UserControl
    {
        /// <summary>
        /// Host window, found through Window.GetWindow. Once found it stays set, because
        /// InitOwnerWnd only looks it up while this field is null.
        /// </summary>
        Window _ownWindow = null;
        IntPtr _ownWindowHandle = IntPtr.Zero;

        Window _chilidWindow = null;
        IntPtr _chilidWindowHandle = IntPtr.Zero;

        Window _topWindow = null;
        IntPtr _topWindowHandle = IntPtr.Zero;


        /// <summary>
        /// _isVisable tracks this control's visibility and _isOwnWinVisable tracks the host's. The
        /// visibility handlers and SetWindow update them.
        /// </summary>
        bool _isVisable = false;
        bool _isOwnWinVisable = false;
        bool _childMode = false;
        bool _listenWindowLocationChange = false;
        bool _useToolWnd = false;
        bool _isNeedShowWnd = true;
        bool _showBringTop = true;
        bool _needRefreshDpi = false;
        bool _dpichangeing = false;
        bool _stateChangeding = false;
        /// <summary>
        /// Host state recorded after each handled state change. OwnWindow_LocationChanged ignores
        /// moves while this value is Maximized.
        /// </summary>
        System.Windows.WindowState _lastState = WindowState.Normal;
        double _lastDpi = 1;

        int _lastW = 1;
        int _lastH = 1;
        /// <summary>
        /// Environment.TickCount64 value, in milliseconds, of the last host resize.
        /// ChildWindow_SizeChanged uses it to skip refreshes that follow a host resize.
        /// </summary>
        long lastMainSizecange = 0;

        /// <summary>
        /// Only Loaded and Unloaded are wired here. This control's own size and visibility handlers
        /// are added by SetWindow, so they exist only while a child window is set.
        /// </summary>
        public SyncChildWindowCtrl()
        {
            Loaded += ChildWindow_Loaded;
            Unloaded += ChildWindow_Unloaded;
        }

        private void ChildWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removes the host subscriptions so the host no longer holds this control's handlers
            // after unload. Loaded adds them again if both windows are still set.
            ListenWindowLocationChange(false);
        }

        void ListenWindowLocationChange(bool listen)
        {
            // The flag makes repeated calls with the same value do nothing, so handlers are never
            // added twice. With listen true, _ownWindow must be non-null.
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

        private async void _ownWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            // Ignores DPI events whose scale factor did not change.
            if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
            {
                return;
            }
            if (_dpichangeing)
            {
                return;
            }
            // Refreshes after 100 ms and again after another 1000 ms. While this runs, further DPI
            // events are dropped, so a second change within that roughly 1.1 s window relies on
            // these two refreshes.
            _dpichangeing = true;
            await Task.Delay(100);
            RefreshSubWindow(false);
            await Task.Delay(1000);
            RefreshSubWindow(false);
            _dpichangeing = false;
        }

        private async void OwnWindow_StateChanged(object sender, EventArgs e)
        {
            // In child mode, state changes are ignored. Otherwise, maximize and restore each
            // refresh after 150 ms, while minimize triggers no refresh but still updates
            // _lastState.
            if(_childMode == false)
            {
                if(_ownWindow.WindowState ==WindowState.Maximized)
                {
                    await Task.Delay(150);
                    RefreshSubWindow(false);
                }
                else if(_ownWindow.WindowState == WindowState.Normal)
                {
                    await Task.Delay(150);
                    RefreshSubWindow(false);
                }
                _stateChangeding = false;
                _lastState = _ownWindow.WindowState;
            }
        }

        private void OwnWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The host's visibility is recorded in both modes, but only owned mode refreshes.
            _isOwnWinVisable = (bool)e.NewValue;
            if (_childMode == false)
            {                
                RefreshSubWindow(false);
            }
        }
        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The host lookup happens here because Window.GetWindow only finds a window once the
            // control sits in its tree. Subscriptions start only if a child window was already
            // set.
            InitOwnerWnd();
            if (_listenWindowLocationChange == false)
            {
                if (_ownWindow != null && _chilidWindow != null)
                {
                    ListenWindowLocationChange(true);
                }
            }
        }

        void InitOwnerWnd()
        {
            if (_ownWindow == null)
            {
                // Window.GetWindow returns null while the control is outside any window. The
                // handle stays zero until that window's native source exists.
                _ownWindow = Window.GetWindow(this);
                WindowInteropHelper wih = new WindowInteropHelper(_ownWindow);
                _ownWindowHandle = wih.Handle;
            }
        }

        private void OwnWindow_LocationChanged(object sender, EventArgs e)
        {
            // Moves are ignored in child mode and while the host was last recorded as maximized.
            if (_childMode == false && _stateChangeding == false && _lastState != WindowState.Maximized)
            {
                RefreshSubWindow(true);
            }            
        }
        void OwnWindow_SizeChanged(object sender, EventArgs e)
        {
            // The timestamp is taken before refreshing, so ChildWindow_SizeChanged can tell that a
            // resize of this control followed a host resize.
            lastMainSizecange = Environment.TickCount64;
            RefreshSubWindow(false);
        }
        private void ChildWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var now = Environment.TickCount64;
            var t = now - lastMainSizecange;
            // Example: a host resize at tick 5000 followed by a control resize at 5060 gives t =
            // 60, so no extra refresh happens; a control resize at 5150 gives t = 150, so it
            // refreshes.
            if (t> 100)
            {
                RefreshSubWindow(false);
            }
        }

        private async void ChildWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Refreshes after 300 ms and again after another 1000 ms. Only then, if the control is
            // still visible and SetWindow allowed it, does it bring the child to the top, which
            // adds its own 500 ms wait.
            _isVisable = (bool)e.NewValue;
            await Task.Delay(300);
            RefreshSubWindow(false);
            await Task.Delay(1000);
            RefreshSubWindow(false);
            if (_isVisable && _showBringTop)
            {
                BringWindowToTop();
            }
        }

        public void SetUseShowHideWnd(bool use)
        {
            _isNeedShowWnd = use;
        }

        public bool IsSetWindow()
        {
            // Returns true while no child window is set, and false once one is set.
            return _chilidWindow == null;

        }
        public void SetNeedRefreshDpi(bool need)
        {
            _needRefreshDpi = need;
        }

        public void SetWindow(Window childWindow, bool childMode = false, bool toolWindow = false, bool showBringTop = true, Window topWindow = null)
        {
            try
            {
                // Options are stored before CleanWindow runs. The top window's handle is read only
                // when a top window is passed in.
                _showBringTop = showBringTop;
                _topWindow = topWindow;
                _useToolWnd = toolWindow;

                if (_topWindow != null)
                {
                    WindowInteropHelper topw2 = new WindowInteropHelper(_topWindow);
                    _topWindowHandle = topw2.Handle;
                }

                CleanWindow();
                if (childWindow == null)
                {
                    // Passing null removes the host and control subscriptions but keeps the stored
                    // options.
                    ListenWindowLocationChange(false);
                    SizeChanged -= ChildWindow_SizeChanged;
                    IsVisibleChanged -= ChildWindow_IsVisibleChanged;
                }
                else
                {

                    SizeChanged += ChildWindow_SizeChanged;
                    IsVisibleChanged += ChildWindow_IsVisibleChanged;

                    _isVisable = IsVisible;
                    _childMode = childMode;
                    if (_childMode)
                    {
                        _chilidWindow = childWindow;
                        WindowInteropHelper wih = new WindowInteropHelper(_chilidWindow);
                        _chilidWindowHandle = wih.Handle;
                        // Reparents the child's native window under the host's handle, so Win32
                        // moves it with the host. No host subscription is made here.
                        User32.SetParent(_chilidWindowHandle, _ownWindowHandle);
                        
                    }
                    else
                    {
                        if (_ownWindow == null)
                        {
                            InitOwnerWnd();
                        }
                        // If _ownWindow is still null, the control is not in a window yet. The
                        // child is left unset, but the control handlers added above remain.
                        if (_ownWindow == null)
                        {
                            return;
                        }
                        // Setting Owner keeps the child above the host and minimizes it along with
                        // the host. The child field is assigned after subscribing, and then
                        // RefreshSubWindow aligns it.
                        childWindow.Owner = _ownWindow;
                        _isOwnWinVisable = _ownWindow.IsVisible;
                        ListenWindowLocationChange(true);
                        _chilidWindow = childWindow;
                    }
                    RefreshSubWindow(false);
                }                
            }
            catch(System.Exception ex)
            {
                // Errors are logged and not rethrown, so a failed call can leave part of the new
                // state applied.
                LogUtils.Error(nameof(SyncChildWindowCtrl), ex.ToString());
            }
        }

        /// <summary>
        /// 设置窗口到最前端
        /// </summary>
        public async void BringWindowToTop()
        {
            // Waits 500 ms, then places the child directly after _topWindowHandle in the z-order
            // without moving, resizing or activating it. A zero handle means HWND_TOP, which puts
            // the child at the top.
            await Task.Delay(500);
            User32.SetWindowPos(_chilidWindowHandle,_topWindowHandle,
                        0, 0, 0, 0, 
                        SetWindowPosFlag.SWP_NOSIZE|SetWindowPosFlag.SWP_NOMOVE|SetWindowPosFlag.SWP_NOACTIVATE);
        }
    }
}
