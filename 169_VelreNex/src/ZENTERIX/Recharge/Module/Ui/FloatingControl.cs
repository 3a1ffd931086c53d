/*
 * Keeps a separate window positioned and sized over this control so that FloatingContent appears
 * where the control sits. On Loaded it takes FloatingContent as the window if it is one, or wraps
 * it in a new FloatingWindow, makes the nearest ancestor Window the owner and subscribes to the
 * owner's location, size, state and visibility events. Those events move, resize and show or hide
 * the floating window to follow the control's screen rectangle and visibility. On Unloaded the
 * subscriptions are dropped and the window is hidden or closed. _mFloatingWindow is the shared
 * state, and each sync method returns early while it is null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BelvaTra.UI.Wnd; 
namespace Zenterix.Recharge.Module.Ui
{
    /// <summary>
    ///     Provides an association between a Window and an adjacent content so that the Window gets "anchored" to the
    ///     content of the FloatingControl.
    /// </summary>
    public class FloatingControl : UserControl
    {
        /// <summary>
        /// No change callback is registered, so a new value only takes effect on the next Loaded.
        /// </summary>
        public static readonly DependencyProperty FloatingContentProperty =
            DependencyProperty.Register("FloatingContent", typeof(object), typeof(FloatingControl),
                new PropertyMetadata(null));


        /// <summary>
        /// Read once when the control is built; SyncPosition divides device pixels by it, so with a
        /// scale of 1.5 a screen point of (300, 150) gives Left 200 and Top 100.
        /// </summary>
        private readonly double _mDpiScale = DPIHelper.GetDpiScale();


        private Window _mFloatingWindow;

        public FloatingControl()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            // The visibility handler is added here and re-added in AssociateWindow after a
            // removal, so it is not attached twice.
            IsVisibleChanged += OnHandleVisibilityChanged;
        }

        public object FloatingContent
        {
            get => GetValue(FloatingContentProperty);
            set => SetValue(FloatingContentProperty, value);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Without content there is nothing to float, and no owner events are subscribed.
            if (FloatingContent == null)
            {
                return;
            }

            if (!SetFloatingWindow())
            {
                return;
            }

            if (!AssociateWindow())
            {
                return;
            }

            // Position and size are set before SyncVisibility so the window is first shown already
            // in place.
            SyncPosition();
            ResizeWindow();
            SyncVisibility();
        }

        private bool SetFloatingWindow()
        {
            try
            {
                // A Window given as content is used directly; any other content is placed inside a
                // new FloatingWindow.
                if (FloatingContent is Window floatingWindow)
                {
                    _mFloatingWindow = floatingWindow;
                }
                else
                {
                    _mFloatingWindow = new FloatingWindow {Content = FloatingContent};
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
                // A control outside any Window in the visual tree gets no owner, and OnLoaded
                // stops here.
                var ownerWindow = GetOwnerWindow();
                if (ownerWindow == null)
                {
                    return false;
                }

                // Setting Owner keeps the floating window above its owner and minimizes and closes
                // it along with the owner.
                _mFloatingWindow.Owner = ownerWindow;

                ownerWindow.LocationChanged += OnHandleLocationChanged;
                ownerWindow.SizeChanged += OnHandleSizeChanged;
                ownerWindow.StateChanged += OnHandleStateChanged;
                ownerWindow.IsVisibleChanged += OnHandleVisibilityChanged;
                // Hooked again here after an unload removed it.
                IsVisibleChanged -= OnHandleVisibilityChanged;
                IsVisibleChanged += OnHandleVisibilityChanged;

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
                // The call is deferred, so the control may have been unloaded by the time it runs;
                // IsLoaded skips the update then.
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
            // The window is shown only when it has an owner and both the owner and this control
            // are visible; otherwise it is hidden.
            if (ownerWnd != null && ownerWnd.IsVisible && IsVisible)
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

            // ActualWidth and ActualHeight are already in device-independent units, so unlike the
            // position they are not divided by the DPI scale.
            _mFloatingWindow.Width = ActualWidth;
            _mFloatingWindow.Height = ActualHeight;
        }

        private void SyncPosition()
        {
            if (_mFloatingWindow == null)
            {
                return;
            }

            // PointToScreen gives the control's top-left corner in device pixels, which Left and
            // Top do not use directly.
            var point = PointToScreen(new Point(0.0, 0.0));
            _mFloatingWindow.Left = point.X / _mDpiScale;
            _mFloatingWindow.Top = point.Y / _mDpiScale;
        }

        private Window GetOwnerWindow()
        {
            DependencyObject dependencyObject = this;
            // Walks up visual parents until a Window is found, returning null at the root.
            while ((dependencyObject = VisualTreeHelper.GetParent(dependencyObject)) != null)
            {
                var result = dependencyObject as Window;
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            UnAssociateWindow();
        }

        /// <summary>
        /// Unsubscribes the same handlers added in AssociateWindow, then hides or closes the floating
        /// window, and an Unload before a successful Load simply ends in the catch.
        /// </summary>
        private void UnAssociateWindow()
        {
            try
            {
                var ownerWindow = _mFloatingWindow.Owner;
                if (ownerWindow == null)
                {
                    return;
                }

                ownerWindow.LocationChanged -= OnHandleLocationChanged;
                ownerWindow.SizeChanged -= OnHandleSizeChanged;
                ownerWindow.StateChanged -= OnHandleStateChanged;
                ownerWindow.IsVisibleChanged -= OnHandleVisibilityChanged;

                IsVisibleChanged -= OnHandleVisibilityChanged;

                // A closed window cannot be shown again, so a window given as content is only
                // hidden; a created one gives the content back and OnLoaded builds a new one.
                if (ReferenceEquals(_mFloatingWindow, FloatingContent))
                {
                    _mFloatingWindow.Hide();
                }
                else
                {
                    _mFloatingWindow.Content = null;
                    _mFloatingWindow.Close();
                }
            }
            catch
            {
            }
        }
    }
}
