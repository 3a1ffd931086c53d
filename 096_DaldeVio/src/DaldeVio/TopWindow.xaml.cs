/*
 * Keeps a small overlay window centered over the main window and follows it as it moves, resizes,
 * minimizes or hides, and as the overlay's DPI changes. The constructor subscribes to the main
 * window's events, and once loaded it registers the overlay as FXService's TopMainWnd. Every event
 * funnels into UpdatePosition, which caches both native handles and moves the overlay in screen
 * pixels with SetWindowPos. If a handle can't be obtained or anything throws, OldUpdatePosition
 * places it through WPF Left and Top instead. SetOwnerWindow attaches the overlay to a given
 * native window, or to the main window when the given handle is unusable.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using BelvaTra;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;



namespace DaldeVio
{
    /// <summary>
    /// TopWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TopWindow : Window
    {
        private MainWindow _mainWindow;
        private IntPtr hwndMainWnd = IntPtr.Zero;
        private IntPtr hwndTopWnd = IntPtr.Zero;

        public TopWindow(MainWindow mainWindow)
        {
            InitializeComponent();
            this.DataContext = new TopVm();

            _mainWindow = mainWindow;

            _mainWindow.LocationChanged += MainWindow_LocationChanged;
            _mainWindow.IsVisibleChanged += MainWindow_IsVisibleChanged;
            _mainWindow.SizeChanged += MainWindow_SizeChanged;
            _mainWindow.StateChanged += _mainWindow_StateChanged;
            // This subscribes to the overlay's own DpiChanged event, not the main window's.
            DpiChanged += MainWindow_DpiChanged;
            Loaded += (sender, args) =>
            {
                BelvaTra.FXService.Instance.TopMainWnd = this;
                IntPtr hWnd = new WindowInteropHelper(this).Handle;
                // WS_EX_TOOLWINDOW
                BelvaTra.Tools.WinApi.SetWindowLong(hWnd, WinApi.GWL_EXSTYLE, BelvaTra.Tools.WinApi.GetWindowLong(hWnd, WinApi.GWL_EXSTYLE) | 0x80);
            };
        }

        /// <summary>
        /// The overlay hides while the main window is minimized. Exceptions are swallowed here
        /// because, from an async void handler, they would otherwise reach the dispatcher.
        /// </summary>
        private async void _mainWindow_StateChanged(object? sender, EventArgs e)
        {
            try
            {
                if (_mainWindow.WindowState == WindowState.Minimized)
                {
                    this.Hide();
                }
                else
                {
                    this.Show();
                }

                // 延迟，有时候最小化变换Location会自动修改
                await Task.Delay(500);
                UpdatePosition();
            }
            catch (Exception)
            {

            }
        }

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdatePosition();
        }

        private void MainWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            try
            {
                // A DPI event with an unchanged scale needs no move.
                if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
                {
                    return;
                }
                UpdatePosition();
            }
            catch (Exception)
            {

            }
        }

        private void MainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, and a null string form parses as false. The position
                // is set before Show so the overlay appears already in place.
                if (bool.Parse(e.NewValue.ToString() ?? "false"))
                {
                    UpdatePosition();
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
            catch (Exception)
            {

            }
        }

        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            UpdatePosition();
        }


		private void UpdatePosition()
		{
			try
			{
                double dpiFromVisual = DPIHelper.GetDpiFromVisual(_mainWindow);
                // Skipped while the main window is hidden or the scale reads as about zero,
                // because the scale multiplies every coordinate.
                if (_mainWindow.IsVisible && Math.Abs(dpiFromVisual) > 0.0001)
                {
                    // Handles are fetched once and cached; EnsureHandle creates the native window
                    // if it doesn't exist yet.
                    if (hwndMainWnd == IntPtr.Zero)
                    {
                        hwndMainWnd = new System.Windows.Interop.WindowInteropHelper(_mainWindow).EnsureHandle();
                    }

                    if (hwndTopWnd == IntPtr.Zero)
                    {
                        hwndTopWnd = new System.Windows.Interop.WindowInteropHelper(this).EnsureHandle();
                    }

                    if (hwndMainWnd == IntPtr.Zero || hwndTopWnd == IntPtr.Zero)
                    {
                        OldUpdatePosition();
                        return;
                    }

                    var point = GetLeftTopPoint(dpiFromVisual);
                    // 使用Win API同时修改Top和Left
                    WinApi.SetWindowPos(hwndTopWnd, IntPtr.Zero, (int)point.X, (int)point.Y, 0, 0, WinApi.SWP_NOSIZE | WinApi.SWP_NOZORDER | WinApi.SWP_NOACTIVATE);
                }
			}
			catch (Exception e)
			{
                OldUpdatePosition();
			}
		}

        /// <summary>
        /// Converts to screen pixels. When maximized, PointToScreen already gives pixels, so only
        /// the centering offset is scaled. Otherwise Left and Top are device-independent, so the
        /// whole sum is scaled, e.g. Left 100, ActualWidth 800, Width 200, scale 1.5 gives (100 +
        /// 300) * 1.5 = 600.
        /// </summary>
        private Point GetLeftTopPoint(double dpiScaleNew)
        {
            Point targetPoint = new Point(0, 0);
            if (_mainWindow.WindowState == WindowState.Maximized)
            {
                Point p = _mainWindow.PointToScreen(new Point(0, 0));
                targetPoint.X = p.X + (_mainWindow.ActualWidth - this.Width) / 2 * dpiScaleNew;
                targetPoint.Y = p.Y + (_mainWindow.ActualHeight - this.Height) / 2 * dpiScaleNew;
            }
            else
            {
                targetPoint.X = (_mainWindow.Left + (_mainWindow.ActualWidth - this.Width) / 2) * dpiScaleNew;
                targetPoint.Y = (_mainWindow.Top + (_mainWindow.ActualHeight - this.Height) / 2) * dpiScaleNew;
            }
            return targetPoint;
        }

        /// <summary>
        /// Divides the screen origin back into device-independent units and adds half the main
        /// window's size, which puts the overlay's top-left corner at the main window's center,
        /// e.g. p.X 300 at scale 1.5 with ActualWidth 800 gives Left 200 + 400 = 600.
        /// </summary>
        private void OldUpdatePosition()
        {
            try
            {
                double dpiFromVisual = DPIHelper.GetDpiFromVisual(_mainWindow);
                if (_mainWindow.IsVisible && Math.Abs(dpiFromVisual) > 0.0001)
                {
                    Point p = _mainWindow.PointToScreen(new Point(0, 0));
                    Left = p.X / dpiFromVisual + _mainWindow.ActualWidth / 2;
                    Top = p.Y / dpiFromVisual + _mainWindow.ActualHeight / 2;
                }

            }
            catch (Exception e)
            {

            }

        }

        /// <summary>
        /// An owner that is nonzero and still a window is used and, if visible, brought to the
        /// front; otherwise the main window becomes the owner. Any error leaves the ownership
        /// unchanged.
        /// </summary>
        public void SetOwnerWindow(IntPtr owner)
        {
            try
            {
                System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
                if (owner != IntPtr.Zero && WinApi.IsWindow(owner))
                {
                    helper.Owner = owner;
                    if (WinApi.IsWindowVisible(owner))
                    {
                        WinApi.ForegrounBringToTopEx(owner);
                    }
                }
                else
                {
                    System.Windows.Interop.WindowInteropHelper helperMain = new System.Windows.Interop.WindowInteropHelper(_mainWindow);
                    helper.Owner = helperMain.Handle;
                }
            }
            catch (Exception e)
            {

            }
        }
    }

}
