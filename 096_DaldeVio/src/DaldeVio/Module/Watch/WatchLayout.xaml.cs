/*
 * Keeps an external window, whose handle arrives as an integer, laid exactly over this control's
 * screen area while the app is in watch mode. InitWatch installs the callback that stores that
 * handle and subscribes to size, visibility, location, DPI and state events of this control and
 * the main window. Most of these handlers end in UpdatePos, which turns the control's position and
 * size into pixels and calls SetWindowPos. Shared flags and the last applied size and DPI let
 * handlers suppress each other during delayed multi-step sequences. OnEventPipeConnected counts
 * pipe disconnects and shows an error panel after too many.
 */
using DaldeVio.ViewModel;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using VelreNex.Applet;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using static DaldeVio.ViewModel.MainVM;

namespace DaldeVio.Module.Watch
{
    /// <summary>
    /// WatchLayout.xaml 的交互逻辑
    /// </summary>
    public partial class WatchLayout : UserControl
    {
        /// <summary>
        /// Stays Zero until the EventCrossHandle callback fires; UpdatePos moves nothing while it
        /// is Zero.
        /// </summary>
        IntPtr _wndHandle = IntPtr.Zero;
        WatchProxy _watchProxy;
        /// <summary>
        /// True while MainWindow_StateChanged runs its delayed steps; the size and location
        /// handlers then return early so they do not fight that sequence.
        /// </summary>
        bool _stateChangeding = false;
        /// <summary>
        /// State seen at the end of the previous state change; it starts as Normal, the enum
        /// default.
        /// </summary>
        WindowState _lastState;
        /// <summary>
        /// Stops a second DPI change from starting another delayed update pair while one is
        /// pending.
        /// </summary>
        bool _dpichangeing = false;

        /// <summary>
        /// Last scale factor and pixel size sent to SetWindowPos; starting at 1 makes the first
        /// real update send a full size.
        /// </summary>
        double _lastDpi = 1;
        int _lastW = 1;
        int _lastH = 1;

        public WatchLayout()
        {
            InitializeComponent();

            InitWatch();

            // Assigned with =, so a later WatchLayout replaces this handler on the shared
            // singleton.
            WatchProxy.Instance.EventPipeConnected = OnEventPipeConnected;
        }

        public void InitWatch()
        {
            _watchProxy = WatchProxy.Instance;
            // Runs when the proxy reports the external window: wnd becomes the handle to position,
            // and a nonzero lTopWnd is stored as LiveTopWndHandle.
            _watchProxy.EventCrossHandle = (wnd, lTopWnd) =>
            {
                try
                {
                    _wndHandle = new IntPtr(wnd);
                    if (lTopWnd != 0)
                    {
                        WatchProxy.Instance.LiveTopWndHandle = new IntPtr(lTopWnd);
                    }

                    _watchProxy.AddSolteRenMonitor((int)_wndHandle);

                    // Window ownership and positioning touch WPF objects, so this part is
                    // marshalled onto the UI thread.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(async () =>
                    {
                        try
                        {
                            if (this.IsVisible)
                            {
                                if (lTopWnd != 0)
                                {
                                    MainVM.Instance.HyClientMainWindow.TopWindow.SetOwnerWindow(WatchProxy.Instance.LiveTopWndHandle);
                                }
                                else
                                {
                                    MainVM.Instance.HyClientMainWindow.TopWindow.SetOwnerWindow(IntPtr.Zero);
                                }

                                // Positioned at once and again 500 ms later, so a layout that
                                // settles late is still matched.
                                UpdatePos();
                                
                                await Task.Delay(500);
                                UpdatePos();
                            }
                            else
                            {
                                MainVM.Instance.HyClientMainWindow.TopWindow?.SetOwnerWindow(IntPtr.Zero);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError("[CheckSolteRen] InitWatch Ui Error: " + ex.Message);
                        }
                    });
                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"[CheckSolteRen] InitWatch Error: " + ex.Message);
                }
            };

            this.SizeChanged += WatchLayout_SizeChanged;
            this.IsVisibleChanged += WatchLayout_IsVisibleChanged;

            Application.Current.MainWindow.LocationChanged += MainWindow_LocationChanged;
            Application.Current.MainWindow.IsVisibleChanged += MainWindow_IsVisibleChanged;
            Application.Current.MainWindow.DpiChanged += MainWindow_DpiChanged;

            Application.Current.MainWindow.StateChanged += MainWindow_StateChanged;
        }

        private async void MainWindow_StateChanged(object sender, EventArgs e)
        {
            try
            {
                _stateChangeding = true;
                // 最大化
                if (Application.Current.MainWindow.WindowState == WindowState.Maximized && MainVM.Instance.ModeTag == PageModeTag.Mode_Watch)
                {
                    // Waits 150 ms for the maximized layout, then sends position and size.
                    await Task.Delay(150);

                    UpdatePos(false);
                }
                // 最大化时恢复正常
                else if (Application.Current.MainWindow.WindowState == WindowState.Normal && _lastState == WindowState.Maximized && MainVM.Instance.ModeTag == PageModeTag.Mode_Watch)
                {
                    // 先移走，把WatchLayout_SizeChanged动画掩盖掉
                    await Task.Delay(50);

                    double dpi = DPIHelper.GetDpiFromVisual(this);
                    Point pt = this.PointToScreen(new Point(0, 0));
                    // Pixel size, e.g. 800 x 450 at factor 1.25 gives 1000 x 562 after truncation.
                    int iW = (int)((this.ActualWidth * dpi));
                    int iH = (int)((this.ActualHeight * dpi));
                    // Parks the window at 30000,30000 with the new size; 0x0004 keeps the Z order.
                    WinApi.SetWindowPos(_wndHandle, IntPtr.Zero, 30000, 30000, iW, iH, 0x0004);
                    // Recording this size makes the following UpdatePos(true) see no change and
                    // add the no-size flag, so only the position moves.
                    _lastW = iW;
                    _lastH = iH;
                    _lastDpi = dpi;

                    await Task.Delay(50);

                    UpdatePos(true);
                }

                _stateChangeding = false;
                // The stored state decides whether MainWindow_LocationChanged acts.
                _lastState = Application.Current.MainWindow.WindowState;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }

        private async void MainWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            try
            {
                // Ignores events where the scale factor did not change.
                if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
                {
                    return;
                }

                if (_dpichangeing)
                {
                    return;
                }

                _dpichangeing = true;

                // Repositions after 100 ms and again after another 1000 ms; the flag is cleared
                // only after the second pass.
                await Task.Delay(100);
                UpdatePos();

                await Task.Delay(1000);
                UpdatePos();

                _dpichangeing = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }

        private void MainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // 不显示
                if ((bool)e.NewValue == false && MainVM.Instance.ModeTag == PageModeTag.Mode_Watch)
                {
                    _watchProxy?.UpdateSolteRenVisible(false);
                }
                // 显示
                else if ((bool)e.NewValue == true && MainVM.Instance.ModeTag == PageModeTag.Mode_Watch)
                {
                    _watchProxy?.UpdateSolteRenVisible(true);
                }
            }
            catch
            { }
        }

        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // Moves are ignored while the last state was Maximized or a state change is
                // running; otherwise only the position follows.
                if (_lastState == WindowState.Maximized || _stateChangeding)
                {
                    return;
                }

                UpdatePos(true);
            }
            catch
            { }
        }

        private void WatchLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                LogHelper.LogInfo($"[CheckSolteRen]: wnd watch layout IsVisible = {this.IsVisible}, ModeTag = {MainVM.Instance.ModeTag}");
                // Becoming visible in watch mode repositions; hiding sends false only if the mode
                // has also left watch, so hiding while still in watch mode does nothing here.
                if (this.IsVisible && MainVM.Instance.ModeTag == PageModeTag.Mode_Watch)
                {
                    UpdatePos();
                }
                else if (!this.IsVisible && MainVM.Instance.ModeTag != PageModeTag.Mode_Watch)
                {
                    _watchProxy?.UpdateSolteRenVisible(false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("[CheckSolteRen] WatchLayout_IsVisibleChanged Error: " + ex.Message);
            }
        }

        private void WatchLayout_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (_stateChangeding)
                {
                    return;
                }

                UpdatePos();
            }
            catch
            { }
        }

        void UpdatePos(bool noSize = false)
        {
            // Needs both a known handle and bLiveing true; otherwise it logs which condition
            // failed and leaves the window alone.
            if (_wndHandle == IntPtr.Zero || !WatchProxy.Instance.bLiveing)
            {
                LogHelper.LogError($"[CheckSolteRen] Not UpdatePos, Reason: " +
                    $"_wndHandle = {_wndHandle == IntPtr.Zero}, bLiving = {WatchProxy.Instance.bLiveing}");
                return;
            }

            double dpi = DPIHelper.GetDpiFromVisual(this);
            // PointToScreen gives the control's top-left in screen pixels, used directly as the
            // target position.
            Point pt = this.PointToScreen(new Point(0, 0));
            int iW = (int)((this.ActualWidth * dpi));
            int iH = (int)((this.ActualHeight * dpi));

            // Any change in factor or pixel size overrides noSize, so a resize is never skipped.
            if (dpi != _lastDpi || _lastW != iW || _lastH != iH)
            {
                noSize = false;
            }

            int flag = 0x0004; // 不调整Z序
            // Adds 0x0001 (no size) only when the caller asked and nothing changed; 0x0004 |
            // 0x0001 = 0x0005 moves without resizing.
            if (noSize && dpi == _lastDpi && _lastW == iW && _lastH == iH)
            {
                flag |= 0x0001;
            }
            WinApi.SetWindowPos(_wndHandle, IntPtr.Zero, (int)pt.X, (int)pt.Y, iW, iH, flag);

            _lastW = iW;
            _lastH = iH;
            _lastDpi = dpi;
        }

        private void RestartButton_Click(object sender, RoutedEventArgs e)
        {
            LogHelper.LogInfo("restart watch");
        }

        /// <summary>
        /// Millisecond tick of the last disconnect and the number of counted disconnects.
        /// </summary>
        long lastRestartLiveExeTick = 0;
        int iRestartTime = 0;
        private void OnEventPipeConnected(bool v)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // true hides the error panel; false handles a disconnect.
                        if (v)
                        {
                            ErrorLayout.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            // 不让看得层级太高
                            MainVM.Instance.HyClientMainWindow.TopWindow.SetOwnerWindow(IntPtr.Zero);

                            var cur = Environment.TickCount64;
                            //如果间隔超过10分钟，重置一下限制
                            if (lastRestartLiveExeTick != 0 && (cur - lastRestartLiveExeTick) > 600 * 1000)
                            {
                                iRestartTime = 0;
                                LogHelper.LogInfo($"重置重启live进程的次数限制");
                            }

                            // Updated on each disconnect, so the window is measured from the most
                            // recent one.
                            lastRestartLiveExeTick = cur;

                            var vm = MainVM.Instance;

                            // 如果没退出观看，退出观看
                            if (WatchProxy.Instance.bLiveing && vm.ModeTag != PageModeTag.Mode_Watch)
                            {
                                WatchProxy.Instance.ExitWatch();
                                MsgService.PostMsg(new LeaveRoom() { bEnter = false });
                            }

                            // The counter climbs to 1..6 on the first six disconnects; the
                            // seventh, with the counter at 6, shows ErrorLayout and stops
                            // counting.
                            if (iRestartTime > 5)
                            {
                                ErrorLayout.Visibility = Visibility.Visible;
                                LogHelper.LogError($"重启次数超过5次，不自动重启live进程");
                            }
                            else
                            {
                                iRestartTime++;
                                LogHelper.LogInfo($"管道断开，自动重启live进程，重启次数：{iRestartTime}");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            catch { }
        }
    }
}
