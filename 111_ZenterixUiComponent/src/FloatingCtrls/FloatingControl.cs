/*
 * Shows FloatingContent in a separate top-level window that sits over this control and follows its
 * screen position, size and visibility. On Loaded it uses the content as the window or wraps it in
 * a FloatingWindow, makes the nearest Window ancestor the owner and subscribes to that owner's
 * move, size, state and visibility events. Those handlers, with this control's own
 * IsVisibleChanged, keep _mFloatingWindow's Left/Top, Width/Height and shown state in step. On
 * Unloaded the handlers are removed and the window is hidden or closed, so each later Loaded
 * associates again.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Controls;
using Zenterix.UiComponent.Util;

namespace Zenterix.UiComponent.FloatingCtrls
{
    public class FloatingControl : UserControl
    {
        public object FloatingContent
        {
            get { return GetValue(FloatingContentProperty); }
            set { SetValue(FloatingContentProperty, value); }
        }
        /// <summary>
        /// Read only in OnLoaded; with the null default nothing floats, and a value set after load
        /// takes effect at the next Loaded.
        /// </summary>
        public static readonly DependencyProperty FloatingContentProperty =
            DependencyProperty.Register("FloatingContent", typeof(object), typeof(FloatingControl), new PropertyMetadata(null));

        /// <summary>
        /// Either the Window passed as FloatingContent or a FloatingWindow built around the
        /// content; null until a load finds content.
        /// </summary>
        private Window _mFloatingWindow;
        /// <summary>
        /// Read once per instance; turns the physical pixels PointToScreen returns into window
        /// units, so a point at 300 with a scale of 1.5 puts Left at 200.
        /// </summary>
        private readonly double _mDpiScale = Util.DpiScale.GetDpiScale();

        public FloatingControl()
        {
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
            this.IsVisibleChanged += OnHandleVisibilityChanged;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (FloatingContent == null)
            {
                return;
            }
            // Both steps must succeed before syncing; if the owner lookup fails the window exists
            // without an owner and any later SyncVisibility hides it.
            if (!SetFloatingWindow() || !AssociateWindow())
            {
                return;
            }
            // Position and size are set before SyncVisibility may show the window, so it appears
            // in place.
            SyncPosition();
            ResizeWindow();
            SyncVisibility();
        }

        private bool SetFloatingWindow()
        {
            try
            {
                switch (FloatingContent)
                {
                    case Window wnd:
                        _mFloatingWindow = wnd;
                        break;
                    default:
                        _mFloatingWindow = new FloatingWindow
                        {
                            Content = FloatingContent
                        };
                        break;
                }
                return _mFloatingWindow != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool AssociateWindow()
        {
            try
            {
                var window = GetOwnerWindow();
                if (window == null)
                {
                    return false;
                }
                // Owning keeps the floating window above the owner and minimizes and closes it
                // with the owner.
                _mFloatingWindow.Owner = window;
                window.LocationChanged += OnHandleLocationChanged;
                window.SizeChanged += OnHandleSizeChanged;
                window.StateChanged += OnHandleStateChanged;
                window.IsVisibleChanged += OnHandleVisibilityChanged;
                // Hooked again here after an unload removed it.
                this.IsVisibleChanged -= OnHandleVisibilityChanged;
                this.IsVisibleChanged += OnHandleVisibilityChanged;
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void OnHandleVisibilityChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            SyncVisibility();
        }

        private void OnHandleStateChanged(object sender, EventArgs args)
        {
            SyncVisibility();
        }

        private void OnHandleSizeChanged(object o, SizeChangedEventArgs args)
        {
            // Runs after layout so this control's new position and size are read.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The control may be unloaded by the time the queued call runs; the check skips
                // PointToScreen then.
                if (IsLoaded)
                {
                    SyncPosition();
                    ResizeWindow();
                }
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        private void OnHandleLocationChanged(object o, EventArgs args)
        {
            SyncPosition();
        }

        private void SyncVisibility()
        {
            if (_mFloatingWindow == null)
            {
                return;
            }
            var ownerWnd = _mFloatingWindow.Owner;
            // Shown only while an owner exists and both it and this control are visible;
            // collapsing the control inside a visible owner hides the window.
            if (ownerWnd != null
                && ownerWnd.IsVisible
                && IsVisible)
            {
                _mFloatingWindow.Show();
            }
            else
            {
                _mFloatingWindow.Hide();
            }
        }

        private void ResizeWindow()
        {
            if (_mFloatingWindow == null)
            {
                return;
            }
            // ActualWidth and ActualHeight are already in the same device-independent units as
            // Window.Width, so they are not divided by the DPI scale.
            _mFloatingWindow.Width = ActualWidth;
            _mFloatingWindow.Height = ActualHeight;
        }

        private void SyncPosition()
        {
            if (_mFloatingWindow == null)
            {
                return;
            }
            var position = PointToScreen(new Point(0, 0));
            _mFloatingWindow.Left = position.X / _mDpiScale;
            _mFloatingWindow.Top = position.Y / _mDpiScale;
        }

        private Window GetOwnerWindow()
        {
            // Walks visual parents upward and returns the first Window; a control not inside a
            // Window yields null and OnLoaded stops.
            for (DependencyObject current = VisualTreeHelper.GetParent(this); current != null; current = VisualTreeHelper.GetParent(current))
            {
                switch (current)
                {
                    case Window window:
                        return window;
                }
            }
            return null;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            UnAssociateWindow();
        }

        private void UnAssociateWindow()
        {
            try
            {
                // With no floating window, as when FloatingContent was null at load, this throws
                // and the catch below makes the unload a no-op.
                var window = _mFloatingWindow.Owner;
                if (window == null)
                {
                    return;
                }
                window.LocationChanged -= OnHandleLocationChanged;
                window.SizeChanged -= OnHandleSizeChanged;
                window.StateChanged -= OnHandleStateChanged;
                window.IsVisibleChanged -= OnHandleVisibilityChanged;
                // Also detaches the control's own handler; AssociateWindow hooks it again.
                this.IsVisibleChanged -= OnHandleVisibilityChanged;
                // A closed window cannot be shown again, so a window given as content is only
                // hidden; a created one gives the content back and OnLoaded builds a new one.
                if (ReferenceEquals(_mFloatingWindow, FloatingContent))
                {
                    _mFloatingWindow.Hide();
                }
                else
                {
                    // An element can have only one logical parent, so Content is cleared before
                    // the next FloatingWindow takes it.
                    _mFloatingWindow.Content = null;
                    _mFloatingWindow.Close();
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
