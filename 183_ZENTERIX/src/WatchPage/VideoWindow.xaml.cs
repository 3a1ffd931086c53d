/*
 * Keeps an owned overlay window aligned with the Grid that hosts PlayerView.Instance inside the
 * entry window, and moves it when that window moves, changes state or DPI, or when the player
 * resizes or changes visibility. SetEntry wires the owner and player events, and each handler
 * funnels into UpdateWndPosition. UpdateWndPosition converts the container's screen origin by the
 * stored DPI scale and reports the resulting rectangle to AdVideoProxy. On first load the window
 * records the DPI scale and gives its native handle and PlayerContainer to PlayerVM. After a 500
 * ms delay it creates a ToolWindow whose visibility then follows this window's.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Interop;
using Zenterix.WatchPage.Module.LRoom;
using Zenterix.WatchPage.Module.Player;
using Zenterix.WatchPage.ViewModel;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;

namespace Zenterix.WatchPage
{
    /// <summary>
    /// VideoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VideoWindow
    {
        /// <summary>
        /// Created on the UI thread 500 ms after Loaded, so it is null before that; every use here
        /// checks for null.
        /// </summary>
        private ToolWindow _toolWindow;
        /// <summary>
        /// Set by SetEntry; the owner and player handlers that SetEntry subscribes read it.
        /// </summary>
        public Window EntryWindow;
        /// <summary>
        /// Stays 0 until Loaded or DpiChanged stores a real scale, and UpdateWndPosition leaves the
        /// bounds untouched while it is near zero.
        /// </summary>
        private double _dpiScale;

        public VideoWindow()
        {
            InitializeComponent();

            Loaded += VideoWindow_Loaded;
            IsVisibleChanged += VideoWindow_IsVisibleChanged;
            DpiChanged += VideoWindow_DpiChanged;
        }

        private void VideoWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            var curDpiScale = DPIHelper.GetDpiFromVisual(this);
            // Events that leave the scale unchanged (within 1e-5) skip the reposition.
            if (Math.Abs(curDpiScale - _dpiScale) < 0.00001) return;
            _dpiScale = curDpiScale;
            UpdateWndPosition();
        }

        private void VideoWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool. The tool window is shown only when this window becomes
                // visible and the tool window exists and has an owner; every other case hides it.
                if (bool.Parse(e.NewValue.ToString() ?? "false") && _toolWindow != null
                    && _toolWindow.Owner != null)
                {
                    //如果退出全屏，先退出全屏，再处理tool是否显示
                    if (_toolWindow.ExitToNormal)
                    {
                        // Leaving full screen has to happen before the tool window is shown.
                        ChangeWindowState(WindowState.Normal);
                        _toolWindow.ExitToNormal = false;
                    }

                    _toolWindow?.Show();
                }
                else
                {
                    _toolWindow?.Hide();
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// 交友房切换时，隐藏视频窗口
        /// </summary>
        public void HideFromJiaoYou()
        {
            if (IsVisible && WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
            }
            
            _toolWindow?.Hide();
            Hide();
        }

        public void SetEntry(LivingEntry entry)
        {
            try
            {
                // If the entry is not hosted in a window, no events are wired and this window is
                // never shown.
                EntryWindow = Window.GetWindow(entry);
                if (EntryWindow == null) return;

                PlayerView.Instance.IsVisibleChanged += Instance_IsVisibleChanged;
                PlayerView.Instance.SizeChanged += Instance_SizeChanged;

                Owner = EntryWindow;

                EntryWindow.LocationChanged += _entryWindow_LocationChanged;
                EntryWindow.StateChanged += _entryWindow_StateChanged;

                // Positioning happens only while the player is visible, but Show runs either way.
                if (PlayerView.Instance.IsVisible)
                {
                    UpdateWndPosition();
                }
                Show();
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void _entryWindow_StateChanged(object sender, EventArgs e)
        {
            if (!ToolWindow.IsNormalWndMode() || !PlayerView.Instance.IsVisible)
                return;

            // On minimize, hide first and then drop the owner. On restore, set the owner before
            // repositioning and showing.
            if (EntryWindow.WindowState == WindowState.Minimized)
            {
                Hide();
                Owner = null;
            }
            else
            {
                Owner = EntryWindow;
                UpdateWndPosition();
                Show();
            }
        }

        private void _entryWindow_LocationChanged(object sender, EventArgs e)
        {
            if (ToolWindow.IsNormalWndMode() && EntryWindow.IsVisible)
            {
                UpdateWndPosition();
            }
        }

        private void Instance_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (ToolWindow.IsNormalWndMode() && EntryWindow.IsVisible)
            {
                UpdateWndPosition();
            }
        }

        /// <summary>
        /// Makes this window's visibility and ownership follow the player's, unless the mode check
        /// fails or the entry window is minimized.
        /// </summary>
        private void Instance_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (!ToolWindow.IsNormalWndMode() || EntryWindow?.WindowState == WindowState.Minimized)
                {
                    return; 
                }

                if (bool.Parse(e.NewValue.ToString() ?? "false"))
                {
                    Owner = EntryWindow;
                    UpdateWndPosition();
                    Show();
                }
                else
                {
                    Hide();
                    Owner = null;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        public void ChangeWindowState(WindowState state)
        {
            if (IsVisible)
                WindowState = state;
        }

        /// <summary>
        /// PointToScreen yields device pixels, while Left and Top are in device-independent units.
        /// At scale 1.5, a container origin at pixel (300,150) gives Left 200 and Top 100.
        /// ActualWidth and ActualHeight are already device-independent, so they are copied
        /// unchanged.
        /// </summary>
        public void UpdateWndPosition()
        {
            try
            {
                if (!ToolWindow.IsNormalWndMode()) return;

                if (PlayerView.Instance.Visibility != Visibility.Visible || EntryWindow?.WindowState == WindowState.Minimized)
                {
                    return;
                }

                var playerView = PlayerView.Instance;
                // PointToScreen throws when the visual is not connected to a presentation source,
                // so the method returns before that call.
                if (PresentationSource.FromVisual(playerView) == null)
                {
                    return;
                }
                // Only a Grid parent is used as the reference rectangle.
                if (!(playerView.Parent is System.Windows.Controls.Grid playerContainer))
                {
                    return;
                }
                if (Math.Abs(_dpiScale) > 0.001)
                {
                    var topLeft = playerContainer.PointToScreen(new Point(0, 0));
                    Left = topLeft.X / _dpiScale;
                    Top = topLeft.Y / _dpiScale;
                    Width = playerContainer.ActualWidth;
                    Height = playerContainer.ActualHeight;
                }

                // The current bounds are reported even when the DPI branch was skipped.
                AdVideoProxy.Instance.VideoPlayerLocationChanged(Left, Top, Width, Height);

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        
        private void VideoWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing makes this setup run only for the first Loaded event.
            Loaded -= VideoWindow_Loaded;

            try
            {
                var curDpiScale = DPIHelper.GetDpiFromVisual(this);
                // Loaded supplies the first real DPI scale, because _dpiScale starts at 0.
                if (Math.Abs(curDpiScale - _dpiScale) > 0.00001)
                {
                    _dpiScale = curDpiScale;
                    UpdateWndPosition();
                }

                Closing += VideoWindow_Closing;
                // After 500 ms the callback is marshalled back to the UI thread, because
                // ToolWindow is a WPF window.
                DelayTaskHelp.Instance.AddTask(500, _ =>
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        _toolWindow = new ToolWindow();
                        _toolWindow.SetParentWnd(this);
                        _toolWindow.Activated += (s, y) =>
                        {
                            if (ToolWindow.IsMiniWndMode())
                            {
                                if (Owner != BelvaTra.FXService.Instance.GetMainWnd())
                                {
                                    if (!Topmost)
                                    {
                                        // Setting Topmost to true and then back to false raises
                                        // this window in the z-order without leaving it topmost.
                                        // This runs only in mini mode, and only when the owner is
                                        // not the main window.
                                        Topmost = true;
                                        Topmost = false;
                                    }
                                }
                            }
                        };
                    });
                }, null);

                // The HWND exists once Loaded fires, so the handle is valid here.
                var hWnd = new WindowInteropHelper(this).Handle;
                PlayerVM.Instance.SetVideoWindowHandle(hWnd.ToInt64());
                PlayerVM.Instance.SetPlayerContainer(PlayerContainer);
                AdVideoProxy.Instance.VideoPlayerVisibleChanged(true);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Closing is always cancelled, so this window is never closed through this path; the tool
        /// window is switched to normal mode instead.
        /// </summary>
        private void VideoWindow_Closing(object sender, CancelEventArgs e)
        {
            _toolWindow?.EnterNormalWndMode();

            e.Cancel = true;
        }
    }
}
