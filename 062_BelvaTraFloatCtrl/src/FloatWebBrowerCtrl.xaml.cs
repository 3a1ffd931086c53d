/*
 * Shows web content in a separate FloatWebBrowerWin that is laid over this control's screen area
 * and owned by the window hosting the control. Loaded finds the host window, creates the browser
 * window once, records DPI ratios and places the window. It then hooks the host's move, resize and
 * state events and navigates to any address set earlier. The float window only follows the host;
 * there is no drag path back to it. Unloaded unhooks the events and closes the float window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.FloatCtrl
{
    public partial class FloatWebBrowerCtrl : UserControl
    {
        private FloatWebBrowerWin _webViewWin = null;
        private Window parentWin = null;

        /// <summary>
        /// Address kept so it can be loaded into a browser window created on a later Loaded.
        /// </summary>
        private string _curUri = null;

        public event EventHandler? InitialFinish;
        /// <summary>
        /// Monitor DPI ratio of the host at load. UpdateWindowPostion compares the current ratio
        /// with it to pick a placement.
        /// </summary>
        public double dDpiShowScale = 1;
        /// <summary>
        /// Ratio from GetDpiScale, used to convert screen pixels and, in some branches, to scale
        /// the size.
        /// </summary>
        public double dDpiScale = 1;
        public FloatWebBrowerCtrl()
        {
            InitializeComponent();
            Loaded += FloatWebCtrl_Loaded;
            Unloaded += FloatWebCtrl_Unloaded;


        }

        private void FloatWebCtrl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                DependencyObject parentObject = VisualTreeHelper.GetParent(this);
                while (parentObject != null)
                {
                    if (parentObject is Window)
                    {
                        break;
                    }
                    parentObject = VisualTreeHelper.GetParent(parentObject);
                }
                parentWin = parentObject as Window;
                // Prevents a second browser window when Loaded fires again.
                if (_webViewWin == null)
                {
                    _webViewWin = new FloatWebBrowerWin();
                    _webViewWin.Owner = parentWin;
                    _webViewWin.SetFloatCtrl(this);

                    if (parentWin != null)
                    {
                        var interopHelper = new System.Windows.Interop.WindowInteropHelper(parentWin);
                        var test = interopHelper.Handle;
                        // Raw DPI ratio at load; on failure this is 1.0 or the DpiScale fallback.
                        dDpiShowScale = Win32.GetHwndDpi(test);
                    }

                    dDpiScale = Win32.GetDpiScale();

                    UpdateWindowPostion();
                    if (parentWin != null)
                    {
                        parentWin.LocationChanged += PositionChanged;
                        parentWin.SizeChanged += PositionChanged;
                        parentWin.StateChanged += PositionChanged;
                    }
                    // Replays an address set before load; null or empty addresses are skipped.
                    if (_webViewWin != null && !string.IsNullOrEmpty(_curUri))
                    {
                        _webViewWin.Navigate(_curUri);
                    }
                    // Raised once per browser window creation with null args, unless an earlier
                    // step throws into the swallowing catch.
                    InitialFinish?.Invoke(this, null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void FloatWebCtrl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                DependencyObject parentObject = VisualTreeHelper.GetParent(this);
                if (parentWin != null)
                {
                    parentWin.LocationChanged -= PositionChanged;
                    parentWin.SizeChanged -= PositionChanged;
                    parentWin.StateChanged -= PositionChanged;
                }
                // Nulling the field lets the next Loaded build a new browser window.
                _webViewWin.Close();
                _webViewWin = null;
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Stores the address; navigation happens now if a browser window exists, otherwise on the
        /// next Loaded.
        /// </summary>
        public void Navigate(string source)
        {
            _curUri = source;
            if (_webViewWin != null)
            {
                _webViewWin.Navigate(_curUri);
            }
        }

        public void SetOwner(Window ower)
        {
            if (ower != null)
            {
                _webViewWin.Owner = ower;
            }
        }

        public Window GetFloatWindow()
        {

            return _webViewWin;

        }


        private void PositionChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateWindowPostion();
            }
            catch
            {

            }
        }

        private void UpdateWindowPostion()
        {
            if (parentWin == null || _webViewWin == null)
            {
                return;
            }

            if (!parentWin.IsVisible)
            {
                _webViewWin.Hide();
                return;
            }

            // Current monitor DPI ratio of the host, read on every update and compared with
            // dDpiShowScale.
            double dLocalScale = Win32.GetHwndDpi(new System.Windows.Interop.WindowInteropHelper(parentWin).Handle);
            if (_webViewWin != null)
            {
                System.Windows.Point point = this.PointToScreen(new System.Windows.Point(0, 0));

                // Example: loaded at 1.0 and now on a monitor giving 1.5 takes this branch.
                // Position is divided by dDpiScale twice and size once.
                if (dLocalScale > dDpiShowScale)
                {
                    _webViewWin.Left = point.X / dDpiScale / dDpiScale;
                    _webViewWin.Top = point.Y / dDpiScale / dDpiScale;
                    _webViewWin.Width = this.ActualWidth / dDpiScale;
                    _webViewWin.Height = this.ActualHeight / dDpiScale;
                }
                else if (dLocalScale < dDpiShowScale)
                {

                    // Host now reports a lower ratio than at load. Position is divided and then
                    // multiplied by dDpiScale, and size is multiplied by it.
                    _webViewWin.Left = point.X / dDpiScale * dDpiScale;
                    _webViewWin.Top = point.Y / dDpiScale * dDpiScale;
                    _webViewWin.Width = this.ActualWidth * dDpiScale;
                    _webViewWin.Height = this.ActualHeight * dDpiScale;
                }
                else
                {

                    // Same ratio as at load, giving the same placement as the image and panel
                    // controls.
                    _webViewWin.Left = point.X / dDpiScale;
                    _webViewWin.Top = point.Y / dDpiScale;
                    _webViewWin.Width = this.ActualWidth;
                    _webViewWin.Height = this.ActualHeight;
                }
                // The first successful placement shows the browser window.
                if (!_webViewWin.IsVisible)
                {
                    _webViewWin.Show();
                }
            }
        }

    }
}
