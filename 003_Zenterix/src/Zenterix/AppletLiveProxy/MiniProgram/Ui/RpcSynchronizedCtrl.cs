/*
 * Tracks where this WPF element sits on screen and reports that rectangle, or a hide notice, to a
 * client process over the applet RPC channel. Size, visibility, window move, resize and state
 * events, plus events from LayerLayoutManger, all go through Refhresh, which pushes a shared
 * deadline later. A 50 ms DispatcherTimer runs UpdateWindowPostion once that deadline passes.
 * UpdateWindowPostion chooses between SendUpdatePostionArgs and SendHideArgs; both fill the single
 * shared _globalArg and hand it to SendMessage. Initialize must run on Loaded before any update
 * does anything, and Unloaded undoes it so the next Loaded subscribes again.
 */
using VelreNex.Applet;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using BelvaTra;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;

using Vector = System.Windows.Vector;
using Wup;
using Wup.Jce;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public class RpcSynchronizedCtrl : Decorator
    {
        /// <summary>
        /// Window type sent with every message. A value of 2 makes Initialize listen for watch-mode
        /// changes and sends UpdateWindowPostion down the video-window path; any other value uses
        /// this element's own bounds.
        /// </summary>
        private int _iWindowType = -1;
        /// <summary>
        /// Set to 1 in the constructor when the process's main module has the name checked there.
        /// It is sent with updates and zeroed in hide messages.
        /// </summary>
        private int _iStartModelType = 0;
        private Window _parentWin;
        private Window _ownerWin;
        private Window _videoWin;
        private IntPtr _ownWinPtr = IntPtr.Zero;
        private IntPtr _mainWindow = IntPtr.Zero;
        private IntPtr _topWindow = IntPtr.Zero;
        /// <summary>
        /// Last scale read from DPIHelper. Screen coordinates are divided by it before sending, and
        /// a change to it triggers another refresh.
        /// </summary>
        private double _dDpiScale = 1;
        /// <summary>
        /// Polls every 50 ms while running and stops itself once _nextUpdateTick has passed.
        /// </summary>
        private DispatcherTimer _delayDTimer = new DispatcherTimer();
        private bool _isInitialized = false;
        private bool _isInitializedVideo = false;
        private int _lastWidth;
        private int _lastHeight;
        /// <summary>
        /// Tick count from DelayTaskHelp.GetTickCount64 after which the pending update may run;
        /// Refhresh only ever moves it later.
        /// </summary>
        private ulong _nextUpdateTick;

        /// <summary>
        /// Ancestor found hidden by the last IsAllVidable walk. It is checked first, so a
        /// still-hidden ancestor fails fast without walking the tree again.
        /// </summary>
        private UIElement lastNotVisableElement;
        /// <summary>
        /// Cached handle that GetToolHwnd returns once a top main window exists.
        /// </summary>
        public IntPtr _toolHwnd = IntPtr.Zero;

        /// <summary>
        /// One reusable argument object, overwritten by each update or hide before it is
        /// serialized.
        /// </summary>
        private UpdataPostionSyncWinsArgs _globalArg = new UpdataPostionSyncWinsArgs();

        public RpcSynchronizedCtrl(int iType = 0, Window ownerWin = null)
        {
            // Handlers are wired here, but the real work waits for Initialize on Loaded; until
            // then UpdateWindowPostion returns early.
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
            this.IsVisibleChanged += OnVisableChange;
            this.SizeChanged += OnSizeChange;
            FXService.Instance.ActAppExit += OnClose;

            _delayDTimer.Interval = TimeSpan.FromMilliseconds(50);
            _delayDTimer.Tick += OnDDelayRefresh;
            _ownerWin = ownerWin;
            _iWindowType = iType;
            if (Process.GetCurrentProcess().MainModule.ModuleName == "ZenterixAnchor.exe")
            {
                _iStartModelType = 1;
            }

            // Two start-up passes: a refresh 3500 ms out, then a task queued on DelayTaskHelp with
            // 3800 that asks for another refresh 2500 ms after it runs.
            Refhresh(3500);
            DelayTaskHelp.Instance.AddTask(3800, (obj) => { Refhresh(2500); return; }, null);
        }

        private void OnSizeChange(object sender, SizeChangedEventArgs e)
        {
            Refhresh();
        }

        /// <summary>
        /// Looks up the video tools window from LayerLayoutManger. This is retried on every update
        /// because the lookup can return null, and _isInitializedVideo latches it so StateChanged
        /// is subscribed only once per load.
        /// </summary>
        private void InitializeVideoWindow()
        {
            if (!_isInitializedVideo)
            {
                _videoWin = GetVideoWindow();
                if (_videoWin == null)
                    return;
                _videoWin.StateChanged += OnStateChanged;
                _isInitializedVideo = true;
            }
        }

        /// <summary>
        /// Runs once per load. It sets the flag first, subscribes to layout-manager events,
        /// resolves the parent and owner windows and their native handles, then hooks the parent
        /// window's move, size and state events. The owner falls back to the parent window when
        /// none was passed in.
        /// </summary>
        private void Initialize()
        {
            if (!_isInitialized)
            {
                _isInitialized = true;
                InitializeVideoWindow();
                LayerLayoutManger.Instance.RefreshWindowPostion += OnRefreshWindowPostion;
                if (_iWindowType == 2)
                {
                     LayerLayoutManger.Instance.ActWatchModeChange += OnActWatchModeChange;
                }
                _parentWin = Window.GetWindow(this);
                if (_ownerWin == null)
                {
                    _ownerWin = _parentWin;
                }
                _ownWinPtr = new WindowInteropHelper(_ownerWin).Handle;
                _mainWindow = new WindowInteropHelper(Application.Current.MainWindow).Handle;
                _topWindow = new WindowInteropHelper(FXService.Instance.GetTopWnd()).Handle;

                if (_parentWin != null)
                {
                    // Moves use a short 50 ms delay, while resizes wait 650 ms.
                    _parentWin.LocationChanged += SyncPositionChanged;
                    _parentWin.SizeChanged += PositionChanged;
                    _parentWin.StateChanged += OnStateChanged;
                }
            }
        }

        private void OnStateChanged(object sender, EventArgs e)
        {
            Refhresh();
        }

        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try  {
                Initialize();
            } catch (Exception) { };

        }

        /// <summary>
        /// Sends a hide first, then removes every subscription made in Initialize and clears both
        /// flags so the next Loaded sets everything up again.
        /// </summary>
        private void OnUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try  {
                SendHideArgs();
                if (_parentWin != null)
                {
                    _parentWin.LocationChanged -= SyncPositionChanged;
                    _parentWin.SizeChanged -= PositionChanged;
                    _parentWin.StateChanged -= OnStateChanged;
                }
                if (_videoWin != null)
                {
                    _videoWin.StateChanged -= OnStateChanged;
                }
                LayerLayoutManger.Instance.RefreshWindowPostion -= OnRefreshWindowPostion;
                // Removed whatever the window type; removing a handler that was never added has no
                // effect.
                LayerLayoutManger.Instance.ActWatchModeChange -= OnActWatchModeChange;
                _isInitializedVideo = false;
                _isInitialized = false;
            } catch (Exception) { };

        }

        private void OnVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Becoming visible schedules a normal 500 ms refresh; becoming hidden sends the hide
            // message at once, with no delay.
            if ((bool)e.NewValue)
            {
                Refhresh();
            } else {
                SendHideArgs();
            }
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            Refhresh();
        }

        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
        }

        /// <summary>
        /// Hooked to the application exit action in the constructor, so a hide message goes out on
        /// shutdown.
        /// </summary>
        private void OnClose()
        {
            SendHideArgs();
        }

        /// <summary>
        /// Replaces the owner window. _ownWinPtr takes that window's native owner handle, not its
        /// own handle, and a null owner is ignored.
        /// </summary>
        public void SetOwner(Window owner)
        {
            if (owner != null)
            {
                _ownerWin = owner;
                WindowInteropHelper owner1 = new WindowInteropHelper(_ownerWin);
                _ownWinPtr = owner1.Owner;
            }
        }

        private void PositionChanged(object sender, EventArgs e)
        {
            Refhresh(650);
        }

        private void SyncPositionChanged(object sender, EventArgs e)
        {
            Refhresh(50);
        }

        /// <summary>
        /// Raised by LayerLayoutManger; the refresh, with a 650 ms delay, is queued through
        /// Helper.InvokeOnUIAsync.
        /// </summary>
        public void OnRefreshWindowPostion(int val)
        {
             Helper.InvokeOnUIAsync(new Action(() =>
            {
                Refhresh(650);
            }));
        }

        public void OnActWatchModeChange(int watchMode)
        {
            Refhresh();
        }

        /// <summary>
        /// Timer tick. It does nothing until the deadline has passed, then stops the timer before
        /// updating, so a Refhresh called during the update can start it again.
        /// </summary>
        public void OnDDelayRefresh(object sender, EventArgs e)
        {
            if (DelayTaskHelp.GetTickCount64() > _nextUpdateTick)
            {
                _delayDTimer.Stop();
                UpdateWindowPostion();
            }
        }

        /// <summary>
        /// Debounces update requests. The deadline becomes now plus delayWait only if that is later
        /// than the current deadline, so a longer pending wait is never cut short. Example: at tick
        /// 1000, Refhresh(3500) sets 4500; Refhresh(500) at tick 2000 gives 2500, which is ignored,
        /// and the update runs on the first timer tick after 4500.
        /// </summary>
        public void Refhresh(int delayWait = 500)
        {
            ulong nowtick = DelayTaskHelp.GetTickCount64() + (ulong)delayWait;

            if (nowtick > _nextUpdateTick)
            {
                _nextUpdateTick = nowtick;
            }
            if (!_delayDTimer.IsEnabled)
            {
                _delayDTimer.Start();
            }
        }

        /// <summary>
        /// Decides visibility first, then geometry. Type 2 needs watch mode 2 and a visible video
        /// window. Other types need this element and all its visual ancestors visible, plus visible
        /// parent and owner windows. Any failed check sends a hide.
        /// </summary>
        public void UpdateWindowPostion()
        {
            try
            {
                if (!_isInitialized)
                    return;
                InitializeVideoWindow();
                bool allVisable = false;
                if (_iWindowType == 2)
                {
                    if (GetVideoMaximizedVisable())
                    {
                        allVisable = true;
                    }
                } else if (IsAllVidable())
                {
                    if (_parentWin.IsVisible && _ownerWin.IsVisible)
                    {
                        allVisable = true;
                    }
                }

                if (!allVisable)
                {
                    SendHideArgs();
                    return;
                }

                var newDpiScale = DPIHelper.GetDpiFromVisual(this);
                // A DPI change is stored and a fresh refresh is requested, but this pass still
                // goes on using the new scale.
                if (newDpiScale != _dDpiScale)
                {
                    _dDpiScale = newDpiScale;
                    Refhresh();
                }
                if (_iWindowType == 2) { //主播播放器相关
                    if (LayerLayoutManger.Instance.iCurWatchMode == 1)
                    {
                        SendHideArgs();
                        return;
                    }
                    else if (LayerLayoutManger.Instance.iCurWatchMode == 2)
                    { //视窗模式
                        if (_videoWin == null)
                            return;

                        if (PresentationSource.FromVisual(_videoWin) == null)
                            return;
                        // Screen position of the video window's origin, divided by the DPI scale,
                        // together with its actual size. Passing handle 0 makes
                        // SendUpdatePostionArgs use GetToolHwnd.
                        var vtt = _videoWin.PointToScreen(new Point(0, 0));
                        var trect = new Rect((int)vtt.X / _dDpiScale, (int)vtt.Y / _dDpiScale,(int)_videoWin.ActualWidth, (int)_videoWin.ActualHeight);
                        SendUpdatePostionArgs((int)trect.X, (int)trect.Y, (int)trect.Width, (int)trect.Height, 0);
                        return;
                    }
                }
                // PointToScreen throws when the visual has no presentation source, so the update
                // stops while the window is not connected.
                if (PresentationSource.FromVisual(_parentWin) == null)
                    return;

                var pt = _parentWin.PointToScreen(new Point(0, 0));
                var pt2 = PointToScreen(new Point(0, 0));
                // Both rectangles use screen pixels divided by the scale. For example, an element
                // at screen (300, 150) with scale 1.5 gives left 200, top 100. Only the top-left
                // corner is tested against the parent window, so a partly clipped element is still
                // positioned.
                var rect = new Rect((int)pt2.X / _dDpiScale, (int)pt2.Y / _dDpiScale, (int)ActualWidth, (int)ActualHeight);
                var rect2 = new Rect((int)pt.X / _dDpiScale, (int)pt.Y / _dDpiScale, (int)_parentWin.ActualWidth, (int)_parentWin.ActualHeight);
                if (!rect2.Contains(rect.TopLeft))
                {
                    SendHideArgs();
                } else {
                    // Height is padded by 2 before sending.
                    SendUpdatePostionArgs((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height + 2, 0);
                    return;
                }

            } catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        public Window GetVideoWindow()
        {
            return LayerLayoutManger.Instance.VideoToolsWindow;
        }

        /// <summary>
        /// Walks the visual tree upward from this element. Any ancestor that is not Visible makes
        /// the result false and is remembered in lastNotVisableElement.
        /// </summary>
        public bool IsAllVidable()
        {
            if (Visibility != System.Windows.Visibility.Visible)
                return false;
            if (lastNotVisableElement != null && lastNotVisableElement.Visibility != System.Windows.Visibility.Visible)
                return false; 
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            while (parent != null)
            {
                if (((UIElement)parent).Visibility != System.Windows.Visibility.Visible)
                {
                    lastNotVisableElement = (UIElement)parent;
                    return false;
                }
                parent = VisualTreeHelper.GetParent(parent);
            }
            return true;
        }

        public bool GetVideoMaximizedState()
        {
            return LayerLayoutManger.Instance.iCurWatchMode == 2;
        }

        /// <summary>
        /// Reads _videoWin directly, so it relies on InitializeVideoWindow having found it.
        /// </summary>
        public bool GetVideoMaximizedVisable()
        {
            return LayerLayoutManger.Instance.iCurWatchMode == 2 && _videoWin.IsVisible;
        }

        /// <summary>
        /// Prefers FXService's TopMainWnd handle and caches it. While TopMainWnd is null it returns
        /// MainWnd's handle without caching, so a later call can still pick up the top window.
        /// </summary>
        public IntPtr GetToolHwnd()
        {
            if (_toolHwnd == IntPtr.Zero)
            {
                if (FXService.Instance.TopMainWnd == null)
                    return new WindowInteropHelper(FXService.Instance.MainWnd).Handle;
                _toolHwnd = new WindowInteropHelper(FXService.Instance.TopMainWnd).Handle;
            }
            return _toolHwnd;
        }

        /// <summary>
        /// Records the last size and fills the shared _globalArg with the rectangle, visible flag
        /// 1, DPI scale and owner handle (GetToolHwnd when hwnd is 0), then sends it as an
        /// UpdateSyncWindow message.
        /// </summary>
        private void SendUpdatePostionArgs(int left, int top, int width, int height, int hwnd = 0)
        {
            try
            {
                _lastWidth = width;
                _lastHeight = height;
                _globalArg.iWindowType = _iWindowType;
                _globalArg.iLeft = left;
                _globalArg.iTop = top;
                _globalArg.iWidth = width;
                _globalArg.iHeight = height;
                _globalArg.iVisible = 1;
                _globalArg.dDpi = _dDpiScale;
                if (hwnd == 0)
                {
                    _globalArg.ownWindow = GetToolHwnd();
                } else {
                    _globalArg.ownWindow = new IntPtr(hwnd);
                }
                _globalArg.iStartModelType = _iStartModelType;
                SendMessage((int)RPCType.RPCType_UpdateSyncWindow, _globalArg);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SendHideArgs exception : " + ex.Message);
                LogHelper.LogError("Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Uses the same message type as an update, but with zero geometry, visible flag 0, zero
        /// DPI, a zero owner and start-model type 0.
        /// </summary>
        private void SendHideArgs()
        {
            try
            {
                _globalArg.iWindowType = _iWindowType;
                _globalArg.iLeft = 0;
                _globalArg.iTop = 0;
                _globalArg.iWidth = 0;
                _globalArg.iHeight = 0;
                _globalArg.iVisible = 0;
                _globalArg.dDpi = 0;
                _globalArg.ownWindow = IntPtr.Zero;
                _globalArg.iStartModelType = 0;
                SendMessage((int)RPCType.RPCType_UpdateSyncWindow, _globalArg);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SendHideArgs exception : " + ex.Message);
                LogHelper.LogError("Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Serializes the Jce struct with WupHelper, wraps the bytes with the window type and
        /// message type in RpcSyncWindowMsg, and passes that to AppletService as a sync-window
        /// packet. Errors are logged, not thrown.
        /// </summary>
        public void SendMessage(int rpcMsgType, JceStruct jce)
        {
            try
            {
                var vdata = WupHelper.RespToBytes(jce);
                var syncMsg = new VelreNex.Applet.RpcSyncWindowMsg
                {
                    iWindowType = _iWindowType,
                    iMsgType = rpcMsgType,
                    vData = vdata.ToList()
                };
                AppletService.Instance.ToSendClient(syncMsg, VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeSyncWindowMsg, false);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SendMessage exception : " + ex.Message);
                LogHelper.LogError("Exception: " + ex.Message);
            }
        }
    }
}
