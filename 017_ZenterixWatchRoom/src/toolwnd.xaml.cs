/*
 * Runs the overlay window that sits over video playback. It passes mouse enter, leave and move
 * events to the toolbar, the mini-window top bar and the replay layout, and hides them again with
 * a one-shot five-second timer. In mini-player mode it answers WM_NCHITTEST so the borderless
 * window can be resized from its edges and corners. KeyInputCapture hooks WPF's InputManager;
 * ToolWnd starts it when the window is loaded or shown and stops it when hidden or unloaded, so Up
 * and Down change the volume. The current ToolWndMode, set by SwitchMode, is passed as an int to
 * every child callback.
 */
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPBusiness;
using LoginService = BelvaTra.Login.LoginService;
using Zenterix.PlayerModel;
using static Zenterix.PlayerModel.VideoServer;
using Zenterix.PlayerModel.ViewModel;
using Zenterix.RoomInfo;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Zenterix.WatchRoom.MiniProgram;

namespace Zenterix.WatchRoom
{
    /// <summary>
    /// Runs a list of KeyBindings against every key-down that InputManager processes, not only keys
    /// sent to one element. The InputManager handler is attached while the list is non-empty and
    /// detached when it is cleared.
    /// </summary>
    public class KeyInputCapture
    {
        /// <summary>
        /// Returns early on an empty list so the handler is detached only after it was attached.
        /// This keeps subscribe and unsubscribe paired.
        /// </summary>
        public void ClearAll()
        {
            if(_keyBindings.Count <= 0)
            {
                return;
            }
            _keyBindings.Clear();
            UpdatePreProcessing(false);
        }

        /// <summary>
        /// The handler is attached only when the first binding makes the count 1. Later bindings
        /// reuse that one subscription, so the handler never runs twice per key.
        /// </summary>
        public void AddCapture(KeyBinding keyBinding)
        {
            if(keyBinding == null)
            {
                return;
            }
            _keyBindings.Add(keyBinding);
            if(_keyBindings.Count == 1)
            {
                UpdatePreProcessing(true);
            }
        }

        /// <summary>
        /// Attaches to PostProcessInput when bBinding is true and detaches otherwise. Any exception
        /// from InputManager is swallowed.
        /// </summary>
        private void UpdatePreProcessing(bool bBinding)
        {
            try
            {
                if(bBinding)
                {
                    InputManager.Current.PostProcessInput += OnHandlePreProcessInput;
                }
                else
                {
                    InputManager.Current.PostProcessInput -= OnHandlePreProcessInput;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ignores input that is not a KeyEventArgs, that some element already marked Handled, or
        /// that is not KeyDown (so key-up and other routed key events pass through). When at least
        /// one binding ran, the staging input item is popped.
        /// </summary>
        private void OnHandlePreProcessInput(object sender, ProcessInputEventArgs e)
        {
            KeyEventArgs keyEventArgs = (e?.StagingItem?.Input as KeyEventArgs);
            if(keyEventArgs == null)
            {
                return;
            }
            if(keyEventArgs.Handled)
            {
                return;
            }
            if(keyEventArgs.RoutedEvent != Keyboard.KeyDownEvent)
            {
                return;
            }
            if(NotifyKeyEvent(keyEventArgs))
            {
                e.PopInput();
            }
        }

        /// <summary>
        /// Runs every binding whose Key matches and whose command's CanExecute accepts the event,
        /// so two bindings on the same key both execute. Returns true if at least one ran. For
        /// example, pressing Up with one Up binding gives a count of 1, and the method returns
        /// true.
        /// </summary>
        private bool NotifyKeyEvent(KeyEventArgs keyEventArgs)
        {
            int nKeyBindingCount = 0;
            foreach(KeyBinding currentKeyBinding in _keyBindings)
            {
                if(currentKeyBinding.Key == keyEventArgs.Key && currentKeyBinding.Command.CanExecute(keyEventArgs))
                {
                    currentKeyBinding.Command.Execute(keyEventArgs);
                    ++nKeyBindingCount;
                }
            }
            return nKeyBindingCount > 0;
        }

        private readonly IList<KeyBinding> _keyBindings = new List<KeyBinding>();
    }

    public partial class ToolWnd : Window
    {
        /// <summary>
        /// The numeric values are what the toolbar, top bar and replay layout receive through the
        /// (int)_mode casts.
        /// </summary>
        public enum ToolWndMode
        {
            NORMAL = 0,
            FULL_SCREEN = 1,
            MINI_SCREEN = 2,
        }
        private ToolWndMode _mode;
        /// <summary>
        /// 5000 ms; with AutoReset set to false in InitUIActions, each Start gives exactly one
        /// Elapsed after five seconds of no restart.
        /// </summary>
        private readonly System.Timers.Timer _autoHideToolBarTimer = new System.Timers.Timer(5000);
        private VToolBar _toolBar;
        private MiniWindowTopBar _miniWindowTopBar;
        /// <summary>
        /// PixelsPerDip read once in the constructor; used only to turn right-click positions into
        /// pixels.
        /// </summary>
        private double _curDpi = 1.0;
        private ReplayLayout _replayLayout;
        private long lLastMovetime = 0L;
        /// <summary>
        /// _isKeyInputCapturing guards against adding the two arrow bindings twice when both Loaded
        /// and a visibility change call StartKeyInputCapture.
        /// </summary>
        private KeyInputCapture _keyInputCapture = new KeyInputCapture();
        private bool _isKeyInputCapturing = false;
        /// <summary>
        /// Volume change per Up or Down key press; Down passes it negated.
        /// </summary>
        private readonly int _volumeIncreaseStep = 10;
        /// <summary>
        /// Set after the first LoadVToolBar so the toolbar and the other one-time views are created
        /// only once.
        /// </summary>
        private bool bHasLoadedComponent = false;
        public ToolWnd()
        {
            InitializeComponent();
            InitUIActions();
            _curDpi = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            Loaded += OnLoaded;
            IsVisibleChanged += OnVisibleChanged;
            Unloaded += OnUnloaded;
        }

        private void InitUIActions()
        {
            // The HWND exists only after SourceInitialized, so the WndProc hook must be added here
            // rather than in the constructor.
            SourceInitialized += (s, e) =>
            {
                try
                {
                    HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
                    if(source != null)
                    {
                        source.AddHook(WndProc);
                    }
                }
                catch
                {
                }
            };
            _autoHideToolBarTimer.AutoReset = false;
            // Elapsed fires on a thread-pool thread, so the hide work is marshalled to the
            // window's Dispatcher before it touches UI state.
            _autoHideToolBarTimer.Elapsed += (s, e) =>
            {
                try
                {
                    Dispatcher.InvokeAsync(() =>
                    {
                        try
                        {
                            bool bHideCursor = false;
                            if(_toolBar != null)
                            {
                                // The cursor is hidden only when the toolbar or the top bar
                                // reports true; |= keeps one true result even if the other returns
                                // false.
                                bHideCursor |= _toolBar.OnToolWndAutoHide((int)_mode);
                            }
                            if(_miniWindowTopBar != null)
                            {
                                bHideCursor |= _miniWindowTopBar.OnToolWndAutoHide((int)_mode);
                            }
                            _replayLayout?.OnToolWndAutoHide((int)_mode);
                            if(bHideCursor)
                            {
                                Cursor = Cursors.None;
                            }
                        }
                        catch(Exception ex)
                        {
                            BelvaTra.Log.Logging.Impl.Exception("Exception : " + ex.Message);
                        }
                    });
                }
                catch
                {
                }
            };
            UIDispatcher.Instance.RegisterAsync(typeof(BarrageTipNotice).ToString(), OnCallBarrageTipNotice);
            // Replay can become possible after construction; this notification creates the replay
            // layout then. The check below covers the case where replay is already possible at
            // startup.
            UIDispatcher.Instance.Register(typeof(NotifyReplaying).ToString(), (param) =>
            {
                try
                {
                    if(param is NotifyReplaying notify)
                    {
                        if(notify.bCanReplay)
                        {
                            LoadReplayLayout();
                        }
                    }
                }
                catch
                {
                }
            });
            if(VServer.CanReplay())
            {
                LoadReplayLayout();
            }
        }

        /// <summary>
        /// The world banner and the gift-animation view are set up on every call, that is, each
        /// time the window is shown. The components inside the bHasLoadedComponent block are
        /// created only on the first call.
        /// </summary>
        internal void LoadVToolBar()
        {
            Zenterix.RoomExtra.Module.GiftWorldBanner.Impl.CreateWorldBannerLayout(gdWorldBanner);
            BelvaTra.UILibrary.Helper.ViewMgr.GoInstanceView(gdRoot, Zenterix.RoomExtra.Module.SendGiftAnim.SendGiftAnimationLayout.ViewInstance);
            if(!bHasLoadedComponent)
            {
                _toolBar = VServer.CreateVToolBar(VToolBarLayout);
                VServer.CreateVChangeLineTip(LineStreamChangeLayout);
                Zenterix.RoomExtra.Module.LMAndPKAndCF.Impl.CreateLMCtrl(LMCtrlLayout);
                RecommendLive.Impl.CreateRecommendView(RecommendView);
                PresenterFreeze.Impl.CreateFreezeView(FreezeLayout);
                bHasLoadedComponent = true;
            }
        }

        /// <summary>
        /// Called both from the NotifyReplaying handler and from InitUIActions; the null check
        /// keeps it to one replay layout.
        /// </summary>
        internal void LoadReplayLayout()
        {
            if(_replayLayout == null)
            {
                _replayLayout = VServer.CreateReplayLayout(gdReplayLayout);
            }
        }

        public void LoadMiniWindowTopBar()
        {
            try
            {
                _miniWindowTopBar = VServer.CreateMiniWindowTopBar(gdMiniWinTopBar);
                VServer.SetMiniWindowTopBarVisible(false);
            }
            catch
            {
            }
        }

        public void ShowExpandPropertyBar(bool bShow)
        {
            try
            {
                VServer.SetPropertyCollapseBarVisible(bShow);
            }
            catch
            {
            }
        }

        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double click change full screen mode
            VServer.DoFullPlayer();
        }

        /// <summary>
        /// The arrow cursor is restored here because the auto-hide timer may have set Cursor to
        /// None.
        /// </summary>
        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if(Cursor != Cursors.Arrow)
                {
                    Cursor = Cursors.Arrow;
                }
                _toolBar?.OnToolWndMouseEnter((int)_mode);
                _miniWindowTopBar?.OnToolWndMouseEnter((int)_mode);
                _replayLayout?.OnToolWndMouseEnter((int)_mode);
            }
            catch(Exception ex)
            {
                BelvaTra.Log.Logging.Impl.Exception("Exception : " + ex.Message);
            }
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                _toolBar?.OnToolWndMouseLeave((int)_mode);
                _miniWindowTopBar?.OnToolWndMouseLeave((int)_mode);
                _replayLayout?.OnToolWndMouseLeave((int)_mode);
            }
            catch(Exception ex)
            {
                BelvaTra.Log.Logging.Impl.Exception("Exception : " + ex.Message);
            }
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if(Cursor != Cursors.Arrow)
                {
                    Cursor = Cursors.Arrow;
                }
                
                bool bStartAutoHideToolBar = false;
                // Checks are short-circuited: if the toolbar returns false, the top bar and replay
                // layout are not notified and the timer is stopped. An absent toolbar or top bar
                // counts as agreeing. The timer restarts only when every present bar returns true.
                if(_toolBar == null || _toolBar.OnToolWndMouseMove((int)_mode))
                {
                    if(_miniWindowTopBar == null || _miniWindowTopBar.OnToolWndMouseMove((int)_mode))
                    {
                        _replayLayout?.OnToolWndMouseMove((int)_mode);
                        bStartAutoHideToolBar = true;
                    }
                }
                if(bStartAutoHideToolBar)
                {
                    RestartAutoHideToolBarTimer();
                }
                else
                {
                    StopAutoHideToolBarTimer();
                }
            }
            catch(Exception ex)
            {
                BelvaTra.Log.Logging.Impl.Exception("Exception : " + ex.Message);
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove lets the whole borderless window be dragged, and only in mini-player
                // mode.
                if(PlayerVM.Vm.bMiniPlayer)
                {
                    DragMove();
                }
            }
            catch
            {
            }
        }
        private void Window_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Point clickedPoint = e.GetPosition(this);
                // Converts the DIP position to device pixels. For example, with PixelsPerDip 1.5,
                // a click at (100.4, 40) becomes (150, 60) after truncation by the int cast.
                clickedPoint.X = (int)(clickedPoint.X * _curDpi);
                clickedPoint.Y = (int)(clickedPoint.Y * _curDpi);
                CenterInfo.Instance.WatchRoomInfo.ToolWinRightClick?.Invoke(clickedPoint);
            }
            catch
            {
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Only while full video is on does Escape call the same DoFullPlayer that double-click
            // uses.
            if(e.Key == Key.Escape && PlayerVM.Vm.bFullVideo)
            {
                VServer.DoFullPlayer();
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == System.Windows.Input.Key.Enter)
            {
                // Enter passes the current mode to the toolbar's ChangeVisible. The key is not
                // marked handled, so it keeps routing.
                _toolBar?.ChangeVisible((int)_mode);
            }
        }

        private void OnCallBarrageTipNotice(object obj)
        {
            BarrageTipNotice barrageTip = null;
            try
            {
                barrageTip = obj as BarrageTipNotice;
                if(barrageTip == null)
                {
                    return;
                }
                // Drops notices with no positive Uid, an empty content or nick, or the TV-barrage
                // flag set.
                if(barrageTip == null || barrageTip.Uid <= 0 || string.IsNullOrEmpty(barrageTip.Content) || string.IsNullOrEmpty(barrageTip.Nick) || barrageTip.bIsTVBarrage)
                {
                    return;
                }
                bool bIsManage = CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager;
                // Room managers get the AGAINST type and other users get REPORT. The button label
                // set below comes from TipTypeText, so it stays in step with the type.
                barrageTip.TipType = bIsManage ? BarrageTipType.BarrageTipType_AGAINST : BarrageTipType.BarrageTipType_REPORT;
                barrageTip.TipTypeText = bIsManage ? "禁言" : "举报";
                // The notice can come from a non-UI thread, so the popup is filled on the UI
                // thread.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if(BarragePopup != null)
                        {
                            this.SpeakTB.Text = barrageTip.Content;
                            this.SpeakTB.ToolTip = barrageTip.Content;
                            this.HandleBtn.Content = barrageTip.TipTypeText;
                            BarragePopup.HorizontalOffset = barrageTip.ClickedX;
                            BarragePopup.VerticalOffset = barrageTip.ClickedY;
                            // The notice is kept in Tag so that HandleBtn_Click can act on the
                            // barrage the popup currently shows.
                            BarragePopup.Tag = barrageTip;
                            BarragePopup.IsOpen = true;
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Edge and corner widths in DIPs; WmNCHitTest compares them with the cursor position after
        /// dividing by the window DIP factor.
        /// </summary>
        private readonly int customBorderThickness = 10;
        private readonly int cornerWidth = 10; //! 角头宽度
        private Point mousePoint = new Point();

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                // Hit-testing is replaced only in mini-player mode. In any other case handled
                // stays false and the default window procedure runs.
                if(PlayerVM.Vm.bMiniPlayer)
                {
                    if(msg == 0x84) // WM_NCHITTEST
                    {
                        return WmNCHitTest(lParam, ref handled);
                    }
                }
            }
            catch
            {
            }
            return IntPtr.Zero;
        }

        private IntPtr WmNCHitTest(IntPtr lParam, ref bool handled)
        {
            try
            {
                // A maximized window returns zero and leaves handled false, so no resize edges are
                // offered.
                if(WindowState == WindowState.Maximized)
                {
                    return IntPtr.Zero;
                }
                handled = true;

                double dWndDIP = BelvaTra.UILibrary.Wnd.Utils.SystemHelper.dWndDIP;
                // lParam packs screen x in its low word and y in the next word, both signed
                // 16-bit. For example, x = 300 with dWndDIP 1.5 gives 200 DIPs.
                mousePoint.X = unchecked((short)(lParam.ToInt64() & 0xffff)) / dWndDIP;
                mousePoint.Y = unchecked((short)(lParam.ToInt64() >> 16)) / dWndDIP;

                // Top-Left
                if(Math.Abs(mousePoint.Y - Top) <= cornerWidth && Math.Abs(mousePoint.X - Left) <= cornerWidth)
                {
                    // Returning one of these Win32 hit-test codes with handled true tells Windows
                    // to resize from that corner or edge.
                    return new IntPtr(13);
                }
                // Buttom-Left
                if(Math.Abs(ActualHeight + Top - mousePoint.Y) <= cornerWidth && Math.Abs(mousePoint.X - Left) <= cornerWidth)
                {
                    return new IntPtr(16);
                }
                // Top-Right
                if(Math.Abs(mousePoint.Y - Top) <= cornerWidth && Math.Abs(ActualWidth + Left - mousePoint.X) <= cornerWidth)
                {
                    return new IntPtr(14);
                }
                // Bottom-Right
                if(Math.Abs(ActualWidth + Left - mousePoint.X) <= cornerWidth && Math.Abs(ActualHeight + Top - mousePoint.Y) <= cornerWidth)
                {
                    return new IntPtr(17);
                }
                // Left
                if(Math.Abs(mousePoint.X - Left) <= customBorderThickness)
                {
                    return new IntPtr(10);
                }
                // Right
                if(Math.Abs(ActualWidth + Left - mousePoint.X) <= customBorderThickness)
                {
                    return new IntPtr(11);
                }
                // Top
                if(Math.Abs(mousePoint.Y - Top) <= customBorderThickness)
                {
                    return new IntPtr(12);
                }
                // Bottom
                if(Math.Abs(ActualHeight + Top - mousePoint.Y) <= customBorderThickness)
                {
                    return new IntPtr(15);
                }
                // No edge matched, so handled is reset to false and the default hit test runs
                // (client area and so on).
                handled = false;
                return IntPtr.Zero;
            }
            catch
            {
            }
            return IntPtr.Zero;
        }

        private void HandleBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Not logged in: a login is started and the action is skipped; the popup stays as
                // it is.
                if(!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login(null);
                    return;
                }
                if(BarragePopup.Tag is BarrageTipNotice barrageTip)
                {
                    CenterInfo.Instance.WatchRoomInfo.UserRoomRole.ActShowBarrageAgainstWindow?.Invoke(barrageTip);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stopping before starting makes the five-second countdown begin again from this mouse
        /// move.
        /// </summary>
        private void RestartAutoHideToolBarTimer()
        {
            try
            {
                StopAutoHideToolBarTimer();
                StartAutoHideToolBarTimer();
            }
            catch(Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message);
            }
        }

        private void StartAutoHideToolBarTimer()
        {
            _autoHideToolBarTimer.Start();
        }

        private void StopAutoHideToolBarTimer()
        {
            if(_autoHideToolBarTimer.Enabled)
            {
                _autoHideToolBarTimer.Stop();
            }
        }

        /// <summary>
        /// Stopping the timer keeps a hide queued under the previous mode from firing after the
        /// switch.
        /// </summary>
        public void SwitchMode(ToolWndMode mode)
        {
            try
            {
                _mode = mode;
                StopAutoHideToolBarTimer();
            }
            catch(Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message);
            }
        }

        #region 响应快捷键相关
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Both mini-program views are initialized here with 0 and 400, the values their
            // InitalizeLayoutView takes.
            this.MiniProgramVideoViewL0.InitalizeLayoutView(0);
            this.MiniProgramVideoViewL400.InitalizeLayoutView(400);
            StartKeyInputCapture();
        }

        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is a boxed bool, so its text parses back to true or false.
            bool bSHow = bool.Parse(e.NewValue.ToString());
            if(bSHow)
            {
                // Showing builds the toolbar if needed and resumes arrow-key capture; hiding below
                // stops capture and collapses both mini-program views.
                LoadVToolBar();
                StartKeyInputCapture();
                this.MiniProgramVideoViewL0.InvalidateVisual();
                this.MiniProgramVideoViewL400.InvalidateVisual();

                this.MiniProgramVideoViewL0.Visibility = Visibility.Visible;
                this.MiniProgramVideoViewL400.Visibility = Visibility.Visible;

            }
            else
            {
                StopKeyInputCapture();
                this.MiniProgramVideoViewL0.InvalidateVisual();
                this.MiniProgramVideoViewL400.InvalidateVisual();


                this.MiniProgramVideoViewL0.Visibility = Visibility.Collapsed;
                this.MiniProgramVideoViewL400.Visibility = Visibility.Collapsed;

            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            StopKeyInputCapture();
        }

        private void StartKeyInputCapture()
        {
            if(!_isKeyInputCapturing)
            {
                _isKeyInputCapturing = true;
                // Up and Down are captured globally so volume changes even when focus is not on
                // this window; capture stops when it is hidden or unloaded.
                _keyInputCapture.AddCapture(new KeyBinding(new DelegateCommand(OnCaptureKeyUp), new KeyGesture(Key.Up)));
                _keyInputCapture.AddCapture(new KeyBinding(new DelegateCommand(OnCaptureKeyDown), new KeyGesture(Key.Down)));
            }
        }

        private void StopKeyInputCapture()
        {
            if(_isKeyInputCapturing)
            {
                _isKeyInputCapturing = false;
                _keyInputCapture.ClearAll();
            }
        }

        private void OnCaptureKeyUp(object obj)
        {
            _toolBar?.ChangeVolume(_volumeIncreaseStep);
        }

        private void OnCaptureKeyDown(object obj)
        {
            // Negating the step lowers the volume by 10 for each Down key press.
            _toolBar?.ChangeVolume(-_volumeIncreaseStep);
        }
        #endregion
    }
}
