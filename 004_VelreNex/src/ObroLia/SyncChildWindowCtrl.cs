/*
 * Keeps a separate WPF Window attached to the window that hosts this control. SetWindow picks one
 * of two modes: in child mode the window is made a Win32 child of the host with SetParent, and in
 * owner mode it becomes the host's owned window and follows the host's location, size, visibility,
 * state and DPI events. Loading the control looks up the host window and its handle, repeats the
 * re-parenting and subscribes to those events; unloading unsubscribes. Most host and control
 * events lead to RefreshSubWindow, often after a short Task.Delay, and a few flags and timestamps
 * decide when a refresh is skipped.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Win32;
using System.Windows.Interop;
using System.Text.Json;
using BelvaTra.Log;
using System.Windows.Controls;

namespace ObroLia
{
    public partial class SyncChildWindowCtrl:UserControl
    {
		// 父窗口。
		private Window _ownWindow = null;
        /// <summary>
        /// Zero until the host window has a Win32 handle; InitOwnerWnd fills it in later if the
        /// window was found before its handle existed.
        /// </summary>
        private IntPtr _ownWindowHandle = IntPtr.Zero;
		// 子窗口。
		private Window _chilidWindow = null;
        /// <summary>
        /// SetWindow assigns this only in child mode, where SetParent needs it.
        /// </summary>
        private IntPtr _chilidWindowHandle = IntPtr.Zero;
        // 在最顶层的窗体~
        private Window _topWindow = null;
        /// <summary>
        /// Used as the insert-after window when SetTopWindowPosDelayed sets the child's Z order.
        /// </summary>
        private IntPtr _topWindowHandle = IntPtr.Zero;
        // 是否是当前可见的。
        private bool _isVisable = false;
        // 主窗体是否可见。
        private bool _isOwnWinVisable = false;
        // 是否是子窗口的模式。
        private bool _childMode = false;
        // 是否需要监听窗口的位置变化
        private bool _listenWindowLocationChange = false;
        // 是否使用工具窗口
        private bool _useToolWnd = false;
        // 是否需要show和hide窗口。
        private bool _isNeedShowWnd = true;
        // 是否需要执行bring top
        private bool _showBringTop = true;
        // 是否需要刷新Dpi
        private bool _needRefreshDpi = false;
        // dpi改变的监听。
        private double _lastDpi = 1.0;
        private int _lastW = 1;
        private int _lastH = 1;
        /// <summary>
        /// Set while a DPI refresh sequence runs, so further DPI events during it are ignored.
        /// </summary>
        private bool _dpichangeing = false;
        // 正在改变状态
        private bool _stateChangeding = false;
        // 上一次的窗口状态
        private WindowState _lastState = WindowState.Normal;
        // 主窗体尺寸改变时间
        private long lastMainSizecange = 0;
        /// <summary>
        /// The host window can only be found once the control is in a loaded visual tree, so all
        /// setup that needs it waits for Loaded.
        /// </summary>
        public SyncChildWindowCtrl():base()
		{
            this.Loaded += ChildWindow_Loaded;
            this.Unloaded += ChildWindow_Unloaded;
		}

        /// <summary>
        /// Unsubscribing also clears _listenWindowLocationChange, so a later Loaded subscribes
        /// again.
        /// </summary>
        private void ChildWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            // 卸载的时候取消监听。
            ListenWindowLocationChange(false);
        }

        // 听窗口的位置变化：
        private void ListenWindowLocationChange(bool listen)
        {
            // Comparing with the current flag keeps handlers from being attached twice or detached
            // when not attached. Whenever listen differs from the flag, _ownWindow must already be
            // set, or the first += or -= throws.
            if(_listenWindowLocationChange!=listen)
            {
                _listenWindowLocationChange = listen;
                if(listen)
                {
                    // 父窗口监听就好了。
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
        /// Ignores events where the scale did not change; otherwise refreshes twice, about 100 ms
        /// and about 1100 ms after the event.
        /// </summary>
        private async void _ownWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            if(e.NewDpi.PixelsPerDip==e.OldDpi.PixelsPerDip)
            {
                return;
            }
            if(_dpichangeing)
            {
                return;
            }
            _dpichangeing = true;
            // dpi改变了。
            await Task.Delay(100);
            RefreshSubWindow(false);

            await Task.Delay(1000);
            RefreshSubWindow(false);
            _dpichangeing = false;
        }

        /// <summary>
        /// Only owner mode reacts: Maximized and Normal each refresh after 150 ms, Minimized does
        /// not. _lastState is saved after that wait and is what OwnWindow_LocationChanged checks,
        /// so location events are ignored while the host is maximized.
        /// </summary>
        private async void OwnWindow_StateChanged(object sender, EventArgs e)
        {
            if (_childMode == false)
            {
                // 如果上次是最小化... 那么可能出现闪烁或者不显示的情况。稍微慢一点在做位置调整。
                if (_ownWindow.WindowState == WindowState.Maximized)
                {
                    // 最大化的时候闪屏... 做个延时处理
                    await Task.Delay(150);
                    RefreshSubWindow(false);
                }
                else if (_ownWindow.WindowState == WindowState.Normal)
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
            //先设置状态
            _isOwnWinVisable = (bool)e.NewValue;
            // 非子窗口模式下需要让子窗体跟随可见性变化而变化
            if (_childMode == false)
            {
                RefreshSubWindow(false);
            }
        }

        /// <summary>
        /// Parenting is repeated here because SetWindow in child mode skips SetParent when the host
        /// handle is still zero, as it is when SetWindow runs before the first Loaded.
        /// </summary>
        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            InitOwnerWnd();
            if (_childMode && _chilidWindow != null && _ownWindowHandle != IntPtr.Zero)
            {
                User32.SetParent(_chilidWindowHandle, _ownWindowHandle);
            }
            // 如果是第一次加载。
            if(_listenWindowLocationChange==false && _ownWindow!=null  && _chilidWindow!=null )
            {
                ListenWindowLocationChange(true);
            }
        }

        private void InitOwnerWnd()
        {
            // Window.GetWindow finds the Window that contains this control; the second branch only
            // retries the handle, which stays zero until the window's Win32 source exists.
            if(_ownWindow==null)
            {
                _ownWindow = Window.GetWindow(this);
                _ownWindowHandle = (new WindowInteropHelper(_ownWindow)).Handle;
            }
            else if (_ownWindowHandle == IntPtr.Zero)
            {
                _ownWindowHandle = (new WindowInteropHelper(_ownWindow)).Handle;
            }
        }

        /// <summary>
        /// Skipped in child mode, where the OS moves a child window along with its parent, and
        /// while _lastState is Maximized; this is the only call in this file that passes true.
        /// </summary>
        private void OwnWindow_LocationChanged(object sender, EventArgs e)
        {
            if(_childMode==true 
                || _stateChangeding 
                || _lastState== WindowState.Maximized)
            {
                return;
            }
            RefreshSubWindow(true);
        }

        private void OwnWindow_SizeChanged(object sender, EventArgs e)
        {
            // Environment.TickCount64 is in milliseconds; ChildWindow_SizeChanged compares against
            // this.
            lastMainSizecange = Environment.TickCount64;
            RefreshSubWindow(false);
        }

        private void ChildWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // 有了主窗口size之后不被窗口的尺寸了。
            if(Environment.TickCount64- lastMainSizecange>100)
            {
                RefreshSubWindow(false);
            }
        }

        /// <summary>
        /// Refreshes about 300 ms and 1300 ms after the change; _isVisable is read again after
        /// those waits, so hiding the control in between prevents the bring-to-top.
        /// </summary>
        private async void ChildWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // 只是保存状态，通过ShowWindow去调整显示方式.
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
        /// <summary>
        /// Returns true when no child window is held, including after an owner-mode SetWindow that
        /// returned early because no host was found.
        /// </summary>
        public bool IsSetWindow()
        {
            return _chilidWindow == null;
        }

        public void SetNeedRefreshDpi(bool need)
        {
            _needRefreshDpi = need;
        }
        /// <summary>
        /// Stores the options and releases the previous window through CleanWindow; with a null
        /// childWindow it only detaches this control's handlers and stops host listening. Otherwise
        /// it subscribes to this control's size and visibility, applies the chosen mode and
        /// refreshes once; any exception is logged, not thrown.
        /// </summary>
        public void SetWindow(Window childWindow,bool childMode=false, bool toolWindow = false, bool showBringTop=true,Window topWindow=null)
        {
            try
			{
                _showBringTop = showBringTop;
                _topWindow = topWindow;
                _useToolWnd = toolWindow;
                // The handle is only replaced when topWindow is given, so passing null keeps the
                // earlier handle while _topWindow becomes null.
                if (_topWindow != null)
                {
                    _topWindowHandle = (new WindowInteropHelper(_topWindow)).Handle;
                }
                CleanWindow();
                if (childWindow == null)
                {
                    // 置空了，就不需要监听Size变化了。
                    this.SizeChanged -= ChildWindow_SizeChanged;
                    this.IsVisibleChanged -= ChildWindow_IsVisibleChanged;
                   ListenWindowLocationChange(false);
                    return;
                }
                this.SizeChanged += ChildWindow_SizeChanged;
                this.IsVisibleChanged += ChildWindow_IsVisibleChanged;
                _isVisable = this.IsVisible;

                _childMode = childMode;
                if (childMode)
                {
                    _chilidWindow = childWindow;
                    _chilidWindowHandle = (new WindowInteropHelper(_chilidWindow)).Handle;
                    // The host is not looked up here in child mode; if the control has not loaded
                    // yet, SetParent is skipped and ChildWindow_Loaded does it.
                    if (_ownWindow != null)
                    {
                        InitOwnerWnd();
                    }
                    // 子窗口
                    if (_ownWindowHandle != IntPtr.Zero)
                    {
                        User32.SetParent(_chilidWindowHandle, _ownWindowHandle);
                    }
                    // 无需监听位置变化了。
                }
                else
                {
                    // 为Owner窗口
                    if (_ownWindow == null)
                    {
                        InitOwnerWnd();
                    }
                    // Owner mode needs the host; if the control is not in a window yet, the method
                    // returns with no child stored and nothing refreshed.
                    if (_ownWindow == null)
                    {
                        return;
                    }

                    // Setting Owner makes WPF keep the child in front of the host and minimize and
                    // close it with the host.
                    childWindow.Owner = _ownWindow;

                    _isOwnWinVisable = _ownWindow.IsVisible;
                    ListenWindowLocationChange(true);

                    _chilidWindow = childWindow;
                }
                RefreshSubWindow(false);
            }
            catch(Exception e)
            {
                LogUtils.Error("SyncChildWindowCtrl", e.ToString(), 2);
            }
        }
        /// <summary>
        /// Waits 500 ms, then changes only the child's Z order, placing it just below
        /// _topWindowHandle; the flags are SWP_NOACTIVATE, SWP_NOMOVE and SWP_NOSIZE, so position,
        /// size and focus stay as they are.
        /// </summary>
        private async Task SetTopWindowPosDelayed()
        {
            await Task.Delay(500);
            User32.SetWindowPos(_chilidWindowHandle, this._topWindowHandle, 0, 0, 0, 0, 0x0010 | 0x0002 | 0x0001);
        }
    }
}
