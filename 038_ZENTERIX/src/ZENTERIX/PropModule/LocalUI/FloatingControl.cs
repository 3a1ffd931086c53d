/*
 * Shows arbitrary content in a separate top-level window that is placed at this control's screen
 * position and given its size. On load, the content becomes that window or is wrapped in one, and
 * the window is owned by the nearest ancestor Window. The owner's move, size, state and visibility
 * events, plus this control's own visibility, keep the overlay's position, size and visibility in
 * step with the control. On unload those handlers are removed. A window the code created is
 * closed, while a window passed as content is only hidden.
 */
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Zenterix.PropModule.LocalUI
{
    public class FloatingControl : UserControl
    {
        /// <summary>
        /// Holds the overlay window: either FloatingContent itself when it is a Window, or a
        /// FloatingWindow wrapping it. It stays null until OnLoaded gets past SetFloatingWindow.
        /// </summary>
        private Window _mFloatingWindow;
		public object FloatingContent {
			get {
				return GetValue(FloatingContentProperty);
			}
			set {
				SetValue(FloatingContentProperty, value);
			}
		}

		public readonly static DependencyProperty FloatingContentProperty =
			DependencyProperty.Register("FloatingContent", typeof(object), typeof(FloatingControl), new PropertyMetadata(null));

		private readonly double _mDpiScale = DPIHelper.GetDpiScale(); //当前系统的dpi缩放比


        /// <summary>
        /// Handlers are wired once here, while OnLoaded and OnUnloaded may run many times as the
        /// control enters and leaves the visual tree.
        /// </summary>
        public FloatingControl()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            IsVisibleChanged += OnHandleVisibilityChanged;
        }

        #region //Show Time

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
			// Without content no window is created and nothing is hooked.
			if (FloatingContent == null)
			{
				return;
			}
			if (SetFloatingWindow() == false)
			{
				return;
			}

			if (AssociateWindow() == false)
			{
				return;
			}
			
			// The window gets its owner first, because SyncVisibility hides any window without
			// one. Position and size are also set before SyncVisibility may show it.
			SyncPosition();
			ResizeWindow();
			SyncVisibility();
        }

		private bool SetFloatingWindow()
		{
			try
			{
				// A Window cannot be placed inside another element, so one given as content is
				// used directly as the overlay.
				var win = FloatingContent as Window;
				if (win != null)
				{
					_mFloatingWindow = win;
				}
				else
				{
					_mFloatingWindow = new FloatingWindow
					{
						Content = FloatingContent
					};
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
				// If the control is not yet under a Window, association fails and the overlay
				// stays unowned, which keeps it hidden in SyncVisibility.
				Window ownWin = GetOwnerWindow();
				if (ownWin == null)
				{
					return false;
				}
				_mFloatingWindow.Owner = ownWin;

				ownWin.LocationChanged += OnHandleLocationChanged;
				ownWin.SizeChanged += OnHandleSizeChanged;
				ownWin.StateChanged += OnHandleStateChanged;
				// The control's own IsVisibleChanged is hooked in the constructor and hooked again
				// here after an unload; this adds the owner's visibility, so either one hiding hides the overlay.
				ownWin.IsVisibleChanged += OnHandleVisibilityChanged;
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
				// A size change queued before an unload can run after it, so the IsLoaded check
				// skips the update in that case.
				if (IsLoaded)
				{
					SyncPosition();
					ResizeWindow();
				}
			}), DispatcherPriority.Loaded);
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
            var win = _mFloatingWindow.Owner;
			// The overlay is shown only while it has an owner, the owner is visible and this
			// control is visible. Any other combination hides it.
			if(win != null && win.IsVisible && base.IsVisible)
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
			// ActualWidth and ActualHeight are in device-independent units, the same units as
			// Window.Width and Height, so no DPI conversion is applied here.
			_mFloatingWindow.Width = base.ActualWidth;
			_mFloatingWindow.Height = base.ActualHeight;
        }

		private void SyncPosition()
		{
			if (_mFloatingWindow == null)
			{
				return;
			}
			// PointToScreen returns device pixels while Left and Top take device-independent
			// units, hence the division. At a scale of 1.5, a control corner at screen pixel (300,
			// 150) puts the window at Left 200, Top 100.
			var p = PointToScreen(new Point(0, 0));	
			_mFloatingWindow.Left = p.X / _mDpiScale;
			_mFloatingWindow.Top = p.Y / _mDpiScale;

		}

        #endregion


        #region //Get OwnerWindow 

        private Window GetOwnerWindow()
        {
			// Walks the visual parents upward and returns the nearest Window. It returns null if
			// the control is not inside a window's visual tree.
			for (DependencyObject obj = VisualTreeHelper.GetParent(this); obj != null; obj = VisualTreeHelper.GetParent(obj))
			{
				var win = obj as Window;
				if (win != null)
				{
					return win;
				}
			}
			return null;
        }


        #endregion


        #region //ReleaseTime

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			UnAssociateWindow();
        }

        private void UnAssociateWindow()
        {
			try
			{
				// Owner is null when AssociateWindow did not succeed, so there are no handlers to
				// remove.
				Window ownerWin = _mFloatingWindow.Owner;
				if(ownerWin ==null)
				{
					return;
				}
				ownerWin.LocationChanged -= OnHandleLocationChanged;
				ownerWin.SizeChanged -= OnHandleSizeChanged;
				ownerWin.StateChanged -= OnHandleStateChanged;
				ownerWin.IsVisibleChanged -= OnHandleVisibilityChanged;
				// This also undoes the constructor's subscription; AssociateWindow adds it again
				// when the control is loaded again.
				IsVisibleChanged -= OnHandleVisibilityChanged;
				// Closing an owned window cannot be undone, so a window given as content is only
				// hidden; a created one is closed and OnLoaded creates a new one the next time it runs,
				// so it gives the content back first.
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

        #endregion
    }

	public class FloatingWindow : Window
	{
        #region //Constructor	

        public FloatingWindow()
        {
			// The window is borderless, not resizable, absent from the taskbar and transparent in
			// the background, so only the hosted content is seen. AllowsTransparency requires
			// WindowStyle.None and must be set before the window is shown.
			WindowStyle = System.Windows.WindowStyle.None;
			ResizeMode = System.Windows.ResizeMode.NoResize;
			ShowInTaskbar = false;
			AllowsTransparency = true;
			Background = Brushes.Transparent;
		}

        #endregion

	}
}
