/*
 * Shows web content in a separate window that floats over the screen area this user control
 * covers, and keeps that window matched to the control. On Loaded the control finds its nearest
 * Window ancestor and creates a FloatWebViewWin owned by it. It then reads two scale factors and
 * places the window. It hooks the parent's move, resize and state events so each of them runs the
 * placement again, replays any stored URI and raises InitialFinish. Unloaded unhooks the parent's
 * events and closes the window, so the next Loaded builds a new one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.FloatCtrl
{
    public partial class FloatWebViewCtrl:UserControl
    {
        /// <summary>
        /// Null before the first Loaded and after Unloaded; Loaded creates a window only when this
        /// is null, so repeated Loaded events do not stack windows.
        /// </summary>
        private FloatWebViewWin _webViewWin;

        /// <summary>
        /// Nearest Window ancestor; stays null when none exists, and then placement returns early
        /// and no parent events are hooked.
        /// </summary>
        private System.Windows.Window parentWin;
        /// <summary>
        /// Last URI given to Navigate, kept so it can be replayed once the window exists.
        /// </summary>
        private string _curUri;

        public event EventHandler InitialFinish;
        /// <summary>
        /// Scale read from the parent's handle when the window is created; UpdateWindowPostion
        /// compares the current value against it to pick a branch.
        /// </summary>
        public double dDpiShowScale = 1.0f;
        /// <summary>
        /// Factor from Win32.GetDpiScale that divides, or multiplies, the screen coordinates and
        /// sizes.
        /// </summary>
        public double dDpiScale = 1.0f;

        public FloatWebViewCtrl()
        {
            InitializeComponent();
            this.Loaded += FloatWebCtrl_Loaded;
            this.Unloaded += FloatWebCtrl_Unloaded;
        }

        private void FloatWebCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Climbs the visual tree until it reaches a Window or runs out of parents.
                DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(this);
                while ((parent != null) && !(parent is System.Windows.Window))
                    parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
                parentWin = parent as System.Windows.Window;

                if (_webViewWin == null)
                {
                    _webViewWin = new FloatWebViewWin();
                    _webViewWin.Owner = this.parentWin;
                    _webViewWin.SetFloatCtrl(this);
                    if (this.parentWin != null)
                    {
                        System.IntPtr intPtr = new System.Windows.Interop.WindowInteropHelper(this.parentWin).Handle;
                        // Both factors must be set before UpdateWindowPostion, which reads them.
                        this.dDpiShowScale = Win32.GetHwndDpi(intPtr);
                    }
                    this.dDpiScale = Win32.GetDpiScale();
                    UpdateWindowPostion();

                    if (this.parentWin != null)
                    {
                        // One handler serves all three events, so moving, resizing or minimizing
                        // the parent re-places the floating window.
                        this.parentWin.LocationChanged += new EventHandler(PositionChanged);
                        this.parentWin.SizeChanged += new SizeChangedEventHandler(PositionChanged);
                        this.parentWin.StateChanged += new EventHandler(PositionChanged);
                    }

                    if (this._webViewWin != null)
                    {
                        // Sends a URI that was set before load; if Navigate was never called, this
                        // passes null.
                        _webViewWin.Navigate(_curUri);
                    }
                    // Any exception above is swallowed, so InitialFinish is raised only when every
                    // earlier step succeeded.
                    InitialFinish?.Invoke(this, null);
                }

            }
            catch (Exception)
            {
            }
        }

        void FloatWebCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(this);

                if (this.parentWin != null)
                {
                    this.parentWin.LocationChanged -= PositionChanged;
                    this.parentWin.SizeChanged -= PositionChanged;
                    this.parentWin.StateChanged -= PositionChanged;
                }

                // Clearing the field lets the next Loaded create a fresh window.
                this._webViewWin.Close();
                this._webViewWin = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the URI first so it is replayed on Loaded, and forwards it at once if the window
        /// already exists.
        /// </summary>
        public void Navigate(string source)
        {
            _curUri = source;
            if (this._webViewWin != null)
            {
                _webViewWin.Navigate(_curUri);
            }
        }

        /// <summary>
        /// Replaces the owner chosen on Loaded; a null argument leaves it unchanged.
        /// </summary>
        public void SetOwner(Window ower)
        {
            if (ower != null)
            {
                this._webViewWin.Owner =ower;
            }
        }

        /// <summary>
        /// Returns null before Loaded and after Unloaded.
        /// </summary>
        public System.Windows.Window GetFloatWindow()
        {
            return this._webViewWin;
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

        /// <summary>
        /// While the parent is hidden, the floating window is hidden too. It is shown again on the
        /// first update after the parent becomes visible.
        /// </summary>
        private void UpdateWindowPostion()
        {
            if (this.parentWin == null || this._webViewWin == null)
            {
                return;
            }
            if (!this.parentWin.IsVisible)
            {
                this._webViewWin.Hide();
                return;
            }

            IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(this.parentWin).Handle;
            double hwndScale = Win32.GetHwndDpi(hwnd);


            if (this._webViewWin != null)
            {
                // PointToScreen returns the control's top-left corner in device pixels. With
                // dDpiScale 1.5 and X 300, Left is 133.3 if the scale has risen, 300 if it has
                // fallen and 200 if it is unchanged. Width 600 becomes 400, 900 or 600 in the same
                // three cases.
                Point point = this.PointToScreen(new Point(0.0, 0.0));
                if (hwndScale > dDpiShowScale)
                {
                    this._webViewWin.Left = point.X / dDpiScale / dDpiScale;
                    this._webViewWin.Top = point.Y / dDpiScale / dDpiScale;
                    this._webViewWin.Width = this.ActualWidth / dDpiScale;
                    this._webViewWin.Height = this.ActualHeight / dDpiScale;
                }
                else if (hwndScale < dDpiShowScale)
                {
                    this._webViewWin.Left = point.X / dDpiScale * dDpiScale;
                    this._webViewWin.Top = point.Y / dDpiScale * dDpiScale;
                    this._webViewWin.Width = this.ActualWidth * dDpiScale;
                    this._webViewWin.Height = this.ActualHeight * dDpiScale;
                }
                else
                {
                    this._webViewWin.Left = point.X / dDpiScale;
                    this._webViewWin.Top = point.Y / dDpiScale;
                    this._webViewWin.Width = this.ActualWidth;
                    this._webViewWin.Height = this.ActualHeight;
                }

                // Show comes after the bounds are set, so the window first appears at its new
                // place.
                if (!this._webViewWin.IsVisible)
                {
                    this._webViewWin.Show();
                }
            }
        }

    }
}
