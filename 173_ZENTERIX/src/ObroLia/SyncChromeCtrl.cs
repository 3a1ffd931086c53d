using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Zenterix.VideoPlayer.ViewModel.Win32;

namespace ObroLia
{
    /// <summary>
    /// Shows its content in a borderless transparent window of its own, owned by the given window
    /// and kept over this control's place, so the content can lie above a native child window
    /// (the video). The window's options apply once it exists (WindowInitialized).
    /// </summary>
    public class SyncChromeCtrl : Grid
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TRANSPARENT = 0x20;
        private const int WS_EX_NOACTIVATE = 0x08000000;
        private const int SWP_NOSIZE_NOMOVE_NOACTIVATE = 0x0013;

        private readonly Window _owner;
        private Window _wnd;
        private IntPtr _hwnd;

        public event EventHandler WindowInitialized;

        private int _hitFilterOption;
        /// <summary>1: clicks go through the window.</summary>
        public int HitFilterOption
        {
            get { return _hitFilterOption; }
            set { _hitFilterOption = value; SetExStyle(WS_EX_TRANSPARENT, value == 1); }
        }

        private int _noActivateOption;
        /// <summary>1: the window never takes the focus.</summary>
        public int NoActivateOption
        {
            get { return _noActivateOption; }
            set { _noActivateOption = value; SetExStyle(WS_EX_NOACTIVATE, value == 1); }
        }

        private int _softwareRender;
        public int SoftwareRender
        {
            get { return _softwareRender; }
            set
            {
                _softwareRender = value;
                if (HwndSource.FromHwnd(_hwnd) is HwndSource source)
                {
                    source.CompositionTarget.RenderMode = value == 1 ? RenderMode.SoftwareOnly : RenderMode.Default;
                }
            }
        }

        public SyncChromeCtrl(Window owner)
        {
            _owner = owner;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            IsVisibleChanged += (s, e) => SyncVisible();
            LayoutUpdated += (s, e) => SyncPosition();
        }

        public void SetDisplayContent(UIElement content)
        {
            if (_wnd != null)
            {
                _wnd.Content = content;
            }
        }

        public void RemoveDisplayContent()
        {
            if (_wnd != null)
            {
                _wnd.Content = null;
            }
        }

        public IntPtr GetSyncHwnd()
        {
            return _hwnd;
        }

        public void SetHwndInsertAfter(IntPtr hwndInsertAfter)
        {
            if (_hwnd != IntPtr.Zero)
            {
                User32.SetWindowPos(_hwnd, hwndInsertAfter, 0, 0, 0, 0, SWP_NOSIZE_NOMOVE_NOACTIVATE);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_wnd != null)
            {
                return;
            }
            _wnd = new Window
            {
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                Background = Brushes.Transparent,
                ShowInTaskbar = false,
                ShowActivated = false,
                ResizeMode = ResizeMode.NoResize,
                Owner = _owner
            };
            _hwnd = new WindowInteropHelper(_wnd).EnsureHandle();
            if (_owner != null)
            {
                _owner.LocationChanged += OnOwnerMoved;
            }
            SyncPosition();
            SyncVisible();
            WindowInitialized?.Invoke(this, EventArgs.Empty);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (_owner != null)
            {
                _owner.LocationChanged -= OnOwnerMoved;
            }
            _wnd?.Close();
            _wnd = null;
            _hwnd = IntPtr.Zero;
        }

        private void OnOwnerMoved(object sender, EventArgs e)
        {
            SyncPosition();
        }

        private void SyncVisible()
        {
            if (_wnd == null)
            {
                return;
            }
            if (IsVisible && Visibility == Visibility.Visible)
            {
                _wnd.Show();
            }
            else
            {
                _wnd.Hide();
            }
        }

        private void SyncPosition()
        {
            if (_wnd == null || PresentationSource.FromVisual(this) == null)
            {
                return;
            }
            var topLeft = PointToScreen(new Point(0, 0));
            var dpi = VisualTreeHelper.GetDpi(this);
            _wnd.Left = topLeft.X / dpi.DpiScaleX;
            _wnd.Top = topLeft.Y / dpi.DpiScaleY;
            _wnd.Width = ActualWidth;
            _wnd.Height = ActualHeight;
        }

        private void SetExStyle(int flag, bool on)
        {
            if (_hwnd == IntPtr.Zero)
            {
                return;
            }
            int style = User32.GetWindowLong(_hwnd, GWL_EXSTYLE);
            User32.SetWindowLong(_hwnd, GWL_EXSTYLE, on ? style | flag : style & ~flag);
        }
    }
}
