/*
 * A self-closing notification window placed 80 units below the top of the main window and centred
 * horizontally on it. ShowToast sets the text and icon, shows the window and restarts a
 * three-second timer. When the timer fires, the timer is dropped, IsClosed is set and the window
 * closes on the UI thread, after which the window is not reused. While shown, it follows the main
 * window's moves and recentres when its own size changes.
 */
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Timer = System.Timers.Timer;
// ReSharper disable InconsistentlySynchronizedField

namespace BelvaTra.MsgBoxAgent
{
    /// <summary>
    /// ToastWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ToastWindow : Window
    {
        /// <summary>
        /// Set to null once it fires, which is how ShowToast detects a window that is closing.
        /// </summary>
        private Timer _closeTimer = new Timer();
        /// <summary>
        /// Read by MessageBoxVM to decide whether a new toast window is needed.
        /// </summary>
        public bool IsClosed = false;
        public ToastWindow()
        {
            InitializeComponent();
            _closeTimer.Interval = TimeSpan.FromSeconds(3).TotalMilliseconds;
            _closeTimer.Elapsed += CloseTimerOnElapsed;
            SizeChanged += OnSizeChanged;
        }
        /// <summary>
        /// Shows the text with the icon of its type and (re)starts the close timer, so a toast
        /// shown again while open stays three more seconds. Does nothing once the timer has fired
        /// and the window is closing.
        /// </summary>
        public void ShowToast(ToastOption option)
        {
            if (_closeTimer == null)
            {
                return;
            }
            ToastText.Content = option.ToastText;
            ImageIcon.Source = GetToastIcon(option.ToastType);
            ImageIcon.Visibility = ImageIcon.Source == null ? Visibility.Collapsed : Visibility.Visible;
            // Subscribes to the main window's moves only on the first show, so repeated toasts on
            // the open window do not add duplicate handlers.
            if (!IsVisible)
            {
                FXService.Instance.GetMainWnd().LocationChanged += MainWindowOnLocationChanged;
                Show();
            }
            _closeTimer.Stop();
            _closeTimer.Start();
        }

        /// <summary>
        /// Success and Busy share the info icon; any other type returns null, which collapses the
        /// image.
        /// </summary>
        private static BitmapImage GetToastIcon(ToastType type)
        {
            switch (type)
            {
                case ToastType.Warning:
                    return ImageFunc.GetImageCacheFromApplication("pack://application:,,,/BelvaTra.MsgBoxAgent;Component/Resource/tips_warning.png");
                case ToastType.Error:
                    return ImageFunc.GetImageCacheFromApplication("pack://application:,,,/BelvaTra.MsgBoxAgent;Component/Resource/tips_error.png");
                case ToastType.Success:
                case ToastType.Busy:
                    return ImageFunc.GetImageCacheFromApplication("pack://application:,,,/BelvaTra.MsgBoxAgent;Component/Resource/tips_inform.png");
                default:
                    return null;
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var window = FXService.Instance.GetMainWnd();
                double dpi = DPIHelper.GetDpiFromVisual(window);
                // Skips repositioning while the main window is hidden or the scale is near zero,
                // which avoids a division by zero.
                if (window.IsVisible && Math.Abs(dpi) > 1e-4)
                {
                    var p = window.PointToScreen(new Point(0, 0));
                    // Centres using the new width from the event: a screen X of 300 at a scale of
                    // 1.5 gives an origin of 200, and an 800-wide main window with a 300-wide
                    // toast gives Left = 200 + 250 = 450.
                    this.Left = p.X / dpi + (window.ActualWidth - e.NewSize.Width) / 2; ;
                    this.Top = p.Y / dpi + 80;
                }
            }
            catch (Exception exception)
            {
                LogUtils.Error("MsgBox",exception.Message);
            }
        }
        private void CloseTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _closeTimer.Stop();
            // Elapsed runs on a thread-pool thread, so the close and the unsubscribe are handed to
            // Helper.InvokeOnUIAsync.
            _closeTimer = null;
            
            Helper.InvokeOnUIAsync(() =>
            {
                IsClosed = true;
                this.Close();
                FXService.Instance.GetMainWnd().LocationChanged -= MainWindowOnLocationChanged;
            });
        }
        private void MainWindowOnLocationChanged(object sender, EventArgs e)
        {
            try
            {
                Window mainWnd = FXService.Instance.GetMainWnd();
                double dpi = DPIHelper.GetDpiFromVisual(mainWnd);
                if (mainWnd.IsVisible && Math.Abs(dpi) > 1e-4)
                {
                    var p = mainWnd.PointToScreen(new Point(0, 0));
                    this.Left = p.X / dpi + (mainWnd.ActualWidth - this.ActualWidth) / 2; ;
                    this.Top = p.Y / dpi + 80;
                }
            }
            catch (Exception exception)
            {
                LogUtils.Error("MsgBox", exception.Message);
            }
        }
    }
}
