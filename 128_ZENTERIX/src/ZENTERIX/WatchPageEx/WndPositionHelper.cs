/*
 * Places the player's main window, video window, tool window and a lazily created mini window, and
 * moves the video window between host containers as the view switches between normal, mini and
 * full-screen modes. The mode flags live on WatchVM.Instance: the Enter and Exit methods set a
 * flag, and the matching Switch method then reads the flags to re-host the video window and show
 * or hide the other windows. SwitchMiniMode posts an AWatchMode message on each mode change it
 * handles. Window handles are captured when windows are registered and are read back through
 * getters. SetToolWnd needs the video window set first, because it makes the video window the tool
 * window's owner and hosts the tool window inside it.
 */
extern alias mainframe;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using BelvaTra.UI.Wnd;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using VelreNex.WelriVo;
using Zenterix.WatchPageEx.Advertise;
using Zenterix.WatchPageEx.Left;
using Zenterix.WatchPageEx.ViewModel;
using ObroLia;
using Point = System.Windows.Point;
using AWatchMode = mainframe::VelreNex.WelriVo.AWatchMode;

namespace Zenterix.WatchPageEx
{
    partial class WndPositionHelper
    {
        /// <summary>
        /// Every caller shares one instance, which lazyVM builds on the first read of this
        /// property.
        /// </summary>
        public static WndPositionHelper Instance
        {
            get
            {
                return lazyVM.Value;
            }
        }

        public MiniWindow MiniWindow { get => m_miniWindow; }
        public Action<bool/* old value */, bool/*new value */> OnMainWndVisibleChanged { set; get; }
        /// <summary>
        /// Raised from the video window's IsVisibleChanged handler with the old and new IsVisible
        /// values, before the host refresh and the ad notification run.
        /// </summary>
        public Action<bool/* old value */, bool/*new value */> OnVideoWndVisibleChanged { set; get; }
        /// <summary>
        /// Raised on real show and hide, and also on minimize and restore, where "visible" means
        /// not minimized. Minimizing therefore reports (true, false).
        /// </summary>
        public Action<bool/* old value */, bool/*new value */> OnMiniWndVisibleChanged { set; get; }


        private Window m_mainWnd = null;
        private VideoWindow m_videoWnd = null;
        private ToolWindow m_toolWindow = null;
        private MiniWindow m_miniWindow = null;


        /// <summary>
        /// Each handle stays IntPtr.Zero until its window is registered. WindowInteropHelper also
        /// returns zero if the window has no Win32 source yet.
        /// </summary>
        private IntPtr m_videoWindowHandle = IntPtr.Zero;
        private IntPtr m_toolWindowHandle = IntPtr.Zero;
        private IntPtr m_mainWindowHandle = IntPtr.Zero;
        private IntPtr m_miniWindowHandle = IntPtr.Zero;


        /// <summary>
        /// Cached visibility flags. Several setters refresh the main flag from the live window
        /// rather than trusting the stored value.
        /// </summary>
        private bool m_bMainWinVisible = false;
        private bool m_bPlayerContainerVisible = false;

        private bool m_childMode = false;

        public WndPositionHelper()
        {
        }

        /// <summary>
        /// Stores the main window, its current visibility and its Win32 handle. If null is passed,
        /// the field is cleared and the helper constructor throws; that exception is only logged,
        /// so the previous handle is kept.
        /// </summary>
        public void SetMainWnd(Window mainWnd)
        {
            try
            {
                m_mainWnd = mainWnd;
                if (m_mainWnd != null)
                {
                    m_bMainWinVisible = m_mainWnd.IsVisible;
                }

                var helper = new System.Windows.Interop.WindowInteropHelper(m_mainWnd);
                m_mainWindowHandle = helper.Handle;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The container itself is not stored. Only its visibility and the main window's visibility
        /// are sampled.
        /// </summary>
        public void SetLeftContainer(LeftContainer container)
        {
            try
            {
                if (container == null)
                    return;

                if (m_mainWnd != null)
                {
                    m_bMainWinVisible = m_mainWnd.IsVisible;
                }

                m_bPlayerContainerVisible = container.IsVisible;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Registers the video window, subscribes to its visibility changes and hosts it in the
        /// left container. Each call adds another handler, so call it once per window.
        /// </summary>
        public void SetVideoWnd(VideoWindow wnd)
        {
            try
            {
                m_videoWnd = wnd;
                m_videoWnd.IsVisibleChanged += async (s, e) =>
                {
                    try
                    {
                        OnVideoWndVisibleChanged?.Invoke((bool)e.OldValue, (bool) e.NewValue);

                        //窗口显示瞬间为0，匹配窗口会出现问题
                        if ((bool)(e.NewValue))
                        {
                            // The delay applies only when the window becomes visible. The ad
                            // position below is therefore also read after the layout has settled,
                            // while a hide is reported at once.
                            await Task.Delay(300);
                            LeftContainer.Instance.VideoChildWindow.RefreshSubWindow(false);
                        }

                        // 通知广告位置发生了变化
                        double dpi = 1;
                        double height = 1;
                        double width = 1;
                        Point point = new Point(0, 0);

                        // PointToScreen returns device pixels, and the point is divided by the
                        // DPIHelper value while width and height are passed unchanged. For
                        // example, with a value of 1.5, a screen point of (1920, 300) is reported
                        // as (1280, 200).
                        dpi = DPIHelper.GetDpiFromVisual(m_videoWnd);
                        point = m_videoWnd.PointToScreen(new Point(0, 0));
                        height = m_videoWnd.ActualHeight;
                        width = m_videoWnd.ActualWidth;
                        AdvertiseVm.Instance.VideoPlayerLocationChanged(point.X / dpi, point.Y / dpi, width, height, dpi, (bool)(e.NewValue));
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                // On the singleton, Instance.m_videoWnd is the same window just stored. The
                // null-conditional skips hosting when the left container has no child window yet.
                LeftContainer.Instance.VideoChildWindow?.SetWindow(Instance.m_videoWnd, m_childMode, false, true);

                var helper = new System.Windows.Interop.WindowInteropHelper(m_videoWnd);
                m_videoWindowHandle = helper.Handle;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// async void returns to the caller at the first await, and any later exception is caught
        /// and logged here. The owner chain (tool owned by video, TopMainWnd owned by tool) keeps
        /// each owned window above its owner.
        /// </summary>
        public async void SetToolWnd(ToolWindow toolWindow)
        {
            try
            {
                m_toolWindow = toolWindow;
                m_toolWindow.Owner = m_videoWnd;
                FXService.Instance.TopMainWnd.Owner = m_toolWindow;

                //稍等让老画面先完成调用才开始设置
                await Task.Delay(500);
                // The tool window is hosted inside the video window before the video window is
                // placed back in the left container.
                m_videoWnd.ToolChildWindow.SetWindow(m_toolWindow, m_childMode, false, true);
                LeftContainer.Instance.VideoChildWindow.SetWindow(m_videoWnd, m_childMode, false, true);

                //让老画面在前
                await Task.Delay(100);
                WatchVM.Instance.Applet_SetWindow(m_mainWnd, m_videoWnd, m_toolWindow);

                // The handle is only captured after both delays, about 600 ms in all. Until then
                // GetToolWndHandle returns zero, or whatever SwitchMiniMode last stored.
                var helper = new System.Windows.Interop.WindowInteropHelper(m_toolWindow);
                m_toolWindowHandle = helper.Handle;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //主窗体可见性
        public void SetMainWinVisable(bool bVisible)
        {
            try
            {
                // Only the cached flag changes; no window is shown or hidden here.
                m_bMainWinVisible = bVisible;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 播放器区域可见行
        public void SetPlayerContainerVisable(bool bVisible)
        {
            try
            {
                if (m_mainWnd != null)
                {
                    // The main flag is re-read from the window, not taken from the argument.
                    m_bMainWinVisible = m_mainWnd.IsVisible;
                }

                m_bPlayerContainerVisible = bVisible;
                var child = LeftContainer.Instance.VideoChildWindow;
                if (child != null)
                {
                    // Collapsed, not Hidden, so the host takes up no layout space while the player
                    // area is off.
                    child.Visibility = bVisible ? Visibility.Visible : Visibility.Collapsed;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Show followed by Hide makes WPF create the Win32 window, so a non-zero handle can be
        /// read while the window stays off screen until SwitchMiniMode shows it.
        /// </summary>
        void CreateMiniWindow()
        {
            if (m_miniWindow == null)
            {
                m_miniWindow = new MiniWindow();
                m_miniWindow.Left = m_videoWnd.Left;
                m_miniWindow.Top = m_videoWnd.Top;
                m_miniWindow.Show();

                var helper = new System.Windows.Interop.WindowInteropHelper(m_miniWindow);
                m_miniWindowHandle = helper.Handle;

                // Closing the mini window exits mini mode while the reference is still set,
                // because SwitchMiniMode uses it. The field is then cleared, so the next entry
                // builds a fresh window.
                m_miniWindow.Closing += (s, e) =>
                {
                    ExitMiniMode();
                    m_miniWindow = null;
                };

                m_miniWindow.IsVisibleChanged += (s, e) =>
                {
                    try
                    {
                        OnMiniWndVisibleChanged?.Invoke((bool)e.OldValue, (bool)e.NewValue);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                m_miniWindow.StateChanged += (s, e) =>
                {
                    try
                    {
                        // _lastMiniState starts at Normal (the enum default). Minimizing reports
                        // (true, false), and restoring from minimized reports (false, true).
                        OnMiniWndVisibleChanged?.Invoke(_lastMiniState != WindowState.Minimized, m_miniWindow.WindowState != WindowState.Minimized);
                        _lastMiniState = m_miniWindow.WindowState;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                m_miniWindow.Hide();
            }
        }
        /// <summary>
        /// Sets the flag first, because SwitchMiniMode decides which branch to run by reading
        /// bMiniMode.
        /// </summary>
        public void EnterMiniMode()
        {
            try
            {
                WatchVM vm = WatchVM.Instance;
                vm.bMiniMode = true;

                SwitchMiniMode();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        public void ExitMiniMode()
        {
            try
            {
                WatchVM vm = WatchVM.Instance;
                vm.bMiniMode = false;

                SwitchMiniMode();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Places the mini window one unit up and to the left of the left container's video host
        /// and two units larger. For example, with the host at screen point (302, 202) and a DPI
        /// value of 2, Left = 150 and Top = 100, and a 640x360 video window gives a 642x362 mini
        /// window.
        /// </summary>
        public void OldMiniWndSwitch()
        {
            try
            {
                var point = LeftContainer.Instance.VideoChildWindow.PointToScreen(new Point(0, 0));
                var dpi = DPIHelper.GetDpiFromVisual(LeftContainer.Instance.VideoChildWindow);
                m_miniWindow.Left = point.X / dpi - 1;
                m_miniWindow.Top = point.Y / dpi - 1;
                m_miniWindow.Width = m_videoWnd.Width + 2;
                m_miniWindow.Height = m_videoWnd.Height + 2;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Restores the mini window rectangle saved when mini mode was last left. It falls back to
        /// OldMiniWndSwitch when the saved size is zero or the saved centre is not on any monitor.
        /// </summary>
        public void NewMiniWndSwitch()
        {
            try
            {
                //不兼容旧版配置文件
                if (WatchVM.Instance.rcMiniWndRect.Width == 0 || WatchVM.Instance.rcMiniWndRect.Height == 0)
                {
                    OldMiniWndSwitch();
                    return;
                }

                // MonitorFromPoint with flag 0 returns zero when no monitor contains the point.
                // The centre of a saved rect (100, 50, 400, 300) is (300, 200).
                var monitor = User32.MonitorFromPoint(new System.Drawing.Point((int)(WatchVM.Instance.rcMiniWndRect.Left + WatchVM.Instance.rcMiniWndRect.Width / 2),
                    (int)(WatchVM.Instance.rcMiniWndRect.Top + WatchVM.Instance.rcMiniWndRect.Height / 2)), 0);
                if(monitor == IntPtr.Zero)
                {
                    OldMiniWndSwitch();
                    return;
                }

                m_miniWindow.Left = WatchVM.Instance.rcMiniWndRect.Left;
                m_miniWindow.Top = WatchVM.Instance.rcMiniWndRect.Top;
                m_miniWindow.Width = WatchVM.Instance.rcMiniWndRect.Width;
                m_miniWindow.Height = WatchVM.Instance.rcMiniWndRect.Height;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Full screen is always left first, putting the video back into the left container, so
        /// mini and full-screen mode are never active together. The mode message is then posted
        /// before the mini or normal layout is applied.
        /// </summary>
        public void SwitchMiniMode()
        {
            try
            {
                if (WatchVM.Instance.bFullScreen)
                {
                    WatchVM.Instance.bFullScreen = false;

                    m_videoWnd.WindowState = WindowState.Normal;
                    //放回原来的地方
                    LeftContainer.Instance.VideoChildWindow.SetWindow(m_videoWnd, m_childMode, false, true);
                    LeftContainer.Instance.VideoChildWindow.BringWindowToTop();
                }
                RefreshAWatchMode();

                if (WatchVM.Instance.bMiniMode)
                {
                    // After a close has cleared the field, the next entry creates a new window
                    // here.
                    if (m_miniWindow == null)
                        CreateMiniWindow();

                    ExitMiniFullScrren();

                    NewMiniWndSwitch();

                    m_miniWindow.ShowInTaskbar = true;
                    m_miniWindow.Show();
                    User32.SetForegroundWindow(m_miniWindowHandle);

                    // The video window is detached from the left host before it is attached to the
                    // mini window's host.
                    LeftContainer.Instance.VideoChildWindow.SetWindow(null, false, false, true);
                    m_miniWindow.VideoChildWindow.SetWindow(m_videoWnd, m_childMode, false, true);
                    m_miniWindow.VideoChildWindow.BringWindowToTop();
                    RefreshMiniModeTopWnd();
                }
                else
                {
                    // This branch assumes a mini window exists. Its bounds are saved here so that
                    // NewMiniWndSwitch can restore them on the next entry.
                    WatchVM.Instance.rcMiniWndRect = new Rect(m_miniWindow.Left, m_miniWindow.Top,
                    m_miniWindow.Width, m_miniWindow.Height);

                    ExitMiniFullScrren();
                    m_miniWindow.ShowInTaskbar = false;
                    // Topmost is cleared so the hidden mini window keeps no z-order preference.
                    // RefreshMiniModeTopWnd sets it again on the next entry.
                    m_miniWindow.Topmost = false;
                    m_miniWindow.VideoChildWindow.SetWindow(null, false, false, true);
                    m_miniWindow.Hide();

                    m_mainWnd.WindowState = WindowState.Normal;
                    m_mainWnd.Show();
                    LeftContainer.Instance.VideoChildWindow.SetWindow(m_videoWnd, m_childMode, false, true);
                    LeftContainer.Instance.VideoChildWindow.BringWindowToTop();
                    WinApi.SetForegroundWindowEx(m_mainWnd);
                }

                // The stored tool handle is refreshed from the tool window on every mode switch
                // that reaches this line, so GetToolWndHandle keeps returning the live handle.
                if (m_toolWindow != null)
                    m_toolWindowHandle = new System.Windows.Interop.WindowInteropHelper(m_toolWindow).Handle;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void RefreshMiniModeTopWnd()
        {
            if (m_miniWindow != null)
            {
                // Applies the user's stay-on-top choice. This only has an effect while a mini
                // window exists.
                m_miniWindow.Topmost = WatchVM.Instance.bMiniWndTopMost;
            }
        }

        public void MiniModeMinWnd()
        {
            // Does nothing outside mini mode, so the main window is never minimized through this
            // call.
            if (WatchVM.Instance.bMiniMode && m_miniWindow != null)
            {
                m_miniWindow.WindowState = WindowState.Minimized;
            }
        }

        /// <summary>
        /// Also called when entering mini mode, so the mini window always starts un-maximized with
        /// the video hosted inside it. It requires m_miniWindow to be set.
        /// </summary>
        public void ExitMiniFullScrren()
        {
            try
            {
                WatchVM.Instance.bMiniFullScreen = false;
                if (m_miniWindow.WindowState == WindowState.Maximized)
                    m_miniWindow.WindowState = WindowState.Normal;

                m_videoWnd.WindowState = WindowState.Normal;
                m_miniWindow.VideoChildWindow.SetWindow(m_videoWnd, m_childMode, false, true);
                m_miniWindow.VideoChildWindow.BringWindowToTop();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void EnterFullScrren()
        {
            try
            {
                // The flag is set before the switch because SwitchFullScreen reads it.
                WatchVM.Instance.bFullScreen = true;

                SwitchFullScreen();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void ExitFullScrren()
        {
            try
            {
                WatchVM.Instance.bFullScreen = false;

                SwitchFullScreen();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Toggles full screen for whichever mode is active. Mini mode is checked first, so its own
        /// full-screen flag is used while bMiniMode is set.
        /// </summary>
        public void HandleFullScreenSwitch()
        {
            if (WatchVM.Instance.bMiniMode)
            {
                if (WatchVM.Instance.bMiniFullScreen)
                {
                    ExitMiniFullScrren();
                }
                else
                {
                    EnterMiniFullScrren();
                }
            }
            else
            {
                if (WatchVM.Instance.bFullScreen)
                {
                    ExitFullScrren();
                }
                else
                {
                    EnterFullScrren();
                }
            }
        }

        public void RefreshAWatchMode()
        {
            // The window mode is sent as a code: 0 for normal, 1 for mini, 2 for full screen. If
            // both flags are set, mini wins.
            AWatchMode mode = new AWatchMode();
            if (WatchVM.Instance.bMiniMode)
            {
                mode.iWndMode = 1;
            }
            else if (WatchVM.Instance.bFullScreen)
            {
                mode.iWndMode = 2;
            }
            else
            {
                mode.iWndMode = 0;
            }

            MsgService.PostMsg(mode);
        }

        public void SwitchNormal()
        {
            // Only one mode is left per call, and full screen is checked before mini mode.
            if (WatchVM.Instance.bFullScreen)
            {
                ExitFullScrren();
            }
            else if (WatchVM.Instance.bMiniMode)
            {
                ExitMiniMode();
            }
        }

        /// <summary>
        /// Returns zero until SetVideoWnd has run.
        /// </summary>
        public IntPtr GetVideoWndHandle()
        {
            return m_videoWindowHandle;
        }

        public IntPtr GetToolWndHandle()
        {
            return m_toolWindowHandle;
        }

        /// <summary>
        /// 主面体是否显示
        /// </summary>
        public bool IsMainWndVisble()
        {
            // Reads the window directly, so SetMainWnd must have stored a window first.
            return m_mainWnd.IsVisible;
        }

        public bool IsVideoWndVisble()
        {
            return m_videoWnd.IsVisible;
        }

        public bool IsMiniWndVisble()
        {
            // A mini window that was never created, or was cleared on close, counts as not
            // visible.
            if (m_miniWindow == null)
                return false;

            return m_miniWindow.IsVisible;
        }

        public void SyncPostionToolWindow(bool noSize = false)
        {

        }

        /// <summary>
        /// Lazy&lt;T&gt; uses its default thread-safe mode, so concurrent first reads of Instance
        /// still build a single helper.
        /// </summary>
        private static readonly Lazy<WndPositionHelper> lazyVM = new Lazy<WndPositionHelper>(() =>
        new WndPositionHelper());

        /// <summary>
        /// The last mini window state seen by the StateChanged handler, used as the "old" side of
        /// the next notification.
        /// </summary>
        private WindowState _lastMiniState;
    }
}
