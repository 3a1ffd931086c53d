/*
 * Keeps a separate player window laid exactly over a Grid in the host window, with a tool window
 * on top. SetEntry ties it to that Grid. Afterwards, Grid size and visibility changes, host window
 * moves and DPI changes all lead to UpdateWndPosition, which copies the Grid's size and screen
 * position. The Grid's visibility also drives this window's visibility and ownership, and this
 * window's visibility in turn shows or hides the tool window. Playback calls are passed to the
 * embedded PlayerContainerView.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using Zenterix.AngleLive;

using BelvaTra.UI.Wnd;
using Zenterix.AngleLive.Module.Video.View;
using Zenterix.AngleLive.Module.Video;

namespace Zenterix.AngleLive
{
    /// <summary>
    /// VideoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VideoWindow : Window
    {
        public Window mainWindow_;
        private ToolWindow toolWindow_;
        private Grid playerView_;
        /// <summary>
        /// Device pixels per WPF unit, measured in OnLoaded and OnDpiChanged; it is zero until
        /// then, which makes UpdateWndPosition copy only the size.
        /// </summary>
        private double _dpiScale;
        private Zenterix.AngleLive.Module.Video.View.PlayerContainerView playerContainerView_;
        public VideoWindow(VideoVM vm)
        {
            InitializeComponent();

            toolWindow_ = new ToolWindow(vm);
            // Creates the tool window's native handle now without showing it, so it exists before
            // OnLoaded sets its parent and shows it.
            new WindowInteropHelper(toolWindow_).EnsureHandle();

            playerContainerView_ = new PlayerContainerView(vm);
            PlayerContainer.Children.Add(playerContainerView_);

            Loaded += OnLoaded;
            IsVisibleChanged += OnIsVisibleChanged;
            DpiChanged += OnDpiChanged;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var dpiScale = DPIHelper.GetDpiFromVisual(this);
                if (Math.Abs(dpiScale - _dpiScale) > 0.00001)
                {
                    _dpiScale = dpiScale;
                }
                toolWindow_.SetParentWnd(this);
                toolWindow_.Show();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Must be called with the host Grid before the overlay appears. The Grid's handlers are
        /// attached even when no host window is found, but ownership, the host move handler and
        /// Show follow only when GetWindow returns a window.
        /// </summary>
        public void SetEntry(Grid playerView)
        {
            try
            {
                playerView_ = playerView;
                mainWindow_ = Window.GetWindow(playerView);
                playerView_.IsVisibleChanged += OnPlayerViewIsVisibleChanged;
                playerView_.SizeChanged += OnPlayerViewSizeChanged;

                if (mainWindow_ == null)
                    return;
                Owner = mainWindow_;
                mainWindow_.LocationChanged += OnMainWindowLocationChanged;
                if (playerView_.IsVisible)
                    UpdateWndPosition();
                Show();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnDpiChanged(object sender, DpiChangedEventArgs e)
        {
            // Returns early when the per-DIP ratio is unchanged or the measured scale matches the
            // stored one within 0.00001, so only real changes trigger repositioning.
            if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
                return;
            double tempScale = DPIHelper.GetDpiFromVisual(this);
            if (Math.Abs(tempScale - _dpiScale) < 0.00001)
                return;
            _dpiScale = tempScale;
            UpdateWndPosition();
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The tool window is shown only when this window turns visible and already owns
                // it; any other change hides it.
                if (Boolean.Parse(e.NewValue.ToString() ?? "false") && toolWindow_.Owner == this)
                {
                    Activate();
                    toolWindow_.Show();
                }
                else
                    toolWindow_.Hide();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void OnMainWindowLocationChanged(object sender, EventArgs e)
        {
            if (mainWindow_.IsVisible)
                UpdateWndPosition();
        }

        private void OnPlayerViewSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (mainWindow_ != null && mainWindow_.IsVisible)
                UpdateWndPosition();
        }

        /// <summary>
        /// Follows the Grid: when it appears, the host becomes owner again and the window is placed
        /// and shown; when it hides, ownership is dropped and the window is hidden.
        /// </summary>
        private void OnPlayerViewIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (Boolean.Parse(e.NewValue.ToString() ?? "false"))
                {
                    Owner = mainWindow_;
                    UpdateWndPosition();
                    Show();
                }
                else
                {
                    Owner = null;
                    Hide();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void ChangeWindowState(WindowState state)
        {
            if (IsVisible) WindowState = state;
        }
        /// <summary>
        /// Nothing happens until the Grid is visible and attached to a presentation source, since
        /// PointToScreen needs one.
        /// </summary>
        public void UpdateWndPosition()
        {
            try
            {
                if (playerView_.Visibility != Visibility.Visible)
                    return;

                if (PresentationSource.FromVisual(playerView_) == null)
                    return;

                Grid v = playerView_;
                if (v == null)
                    return;

                Width = v.ActualWidth;
                Height = v.ActualHeight;

                // PointToScreen gives device pixels, so dividing by the scale gives WPF units; at
                // scale 1.5, a Grid origin at screen x 300 gives Left 200.
                if (Math.Abs(_dpiScale) > 0.001)
                {
                    Left = v.PointToScreen(new Point(0, 0)).X / _dpiScale;
                    Top = v.PointToScreen(new Point(0, 0)).Y / _dpiScale;
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Playback calls forward to the container view, and exceptions from it are discarded.
        /// </summary>
        public void StartPlay(VelreNex.MultiViewWatch.StreamInfo streamInfo)
        {
            try
            {
                playerContainerView_.StartPlay(streamInfo);
            }
            catch
            {

            }
        }

        public void StopPlay()
        {
            try
            {
                playerContainerView_.StopPlay();
            }
            catch
            {

            }
        }

        public void ChangeVolume(int volume)
        {
            try
            {
                playerContainerView_.ChangeVolume(volume);
            }
            catch
            {

            }

        }
    }
}
