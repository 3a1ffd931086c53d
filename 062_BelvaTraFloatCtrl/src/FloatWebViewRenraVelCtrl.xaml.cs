/*
 * Floats a web view window over this user control's screen area and can hand a script API object
 * to it. On Loaded it finds the nearest Window ancestor and creates an owned
 * FloatWebViewRenraVelWin. It passes the stored API object on, reads two scale factors and places
 * the window. It then hooks the parent's move, resize and state events, replays the stored URI and
 * raises InitialFinish. SetApiObject and Navigate both store their argument, so calls made before
 * Loaded still take effect. Unloaded unhooks the parent's events and closes the window, and the
 * next Loaded builds a new one with the stored values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.FloatCtrl
{
    public partial class FloatWebViewRenraVelCtrl:UserControl
    {
        /// <summary>
        /// Null before the first Loaded and after Unloaded; its being null is what lets Loaded
        /// build a window.
        /// </summary>
        private FloatWebViewRenraVelWin _webViewWin;

        /// <summary>
        /// Nearest Window ancestor, or null when there is none, in which case placement does
        /// nothing.
        /// </summary>
        private System.Windows.Window parentWin;
        private string _curUri;
        /// <summary>
        /// Kept so that a window created later, including after an unload and reload, receives the
        /// same object.
        /// </summary>
        private object _apisdk;

        public event EventHandler InitialFinish;
        /// <summary>
        /// Scale from the parent's handle at creation, compared in UpdateWindowPostion with the
        /// current one.
        /// </summary>
        public double dDpiShowScale = 1.0f;
        /// <summary>
        /// Factor from Win32.GetDpiScale that scales screen coordinates and sizes.
        /// </summary>
        public double dDpiScale = 1.0f;
        
        public FloatWebViewRenraVelCtrl()
        {
            InitializeComponent();
            this.Loaded += FloatWebCtrl_Loaded;
            this.Unloaded += FloatWebCtrl_Unloaded;
        }

        /// <summary>
        /// Forwards the object at once when the window exists; otherwise Loaded passes it on when
        /// the window is created.
        /// </summary>
        public void SetApiObject(object apiObject)
        {
            _apisdk = apiObject;
            if (_webViewWin != null)
            {
                _webViewWin.SetApiObject(_apisdk);
            }
        }

        private void FloatWebCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(this);
                // Climbs the visual tree until a Window or the root is reached.
                while ((parent != null) && !(parent is System.Windows.Window))
                    parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
                parentWin = parent as System.Windows.Window;

                if (_webViewWin == null)
                {
                    _webViewWin = new FloatWebViewRenraVelWin();
                    _webViewWin.Owner = this.parentWin;
                    _webViewWin.SetFloatCtrl(this);

                    if (_apisdk != null)
                    {
                        // The API object is added before navigation, so it is already passed on
                        // when the first page is loaded.
                        _webViewWin.SetApiObject(_apisdk);
                    }

                    if (this.parentWin != null)
                    {
                        System.IntPtr intPtr = new System.Windows.Interop.WindowInteropHelper(this.parentWin).Handle;
                        this.dDpiShowScale = Win32.GetHwndDpi(intPtr);
                    }
                    // Both factors must be set before UpdateWindowPostion reads them.
                    this.dDpiScale = Win32.GetDpiScale();
                    UpdateWindowPostion();

                    if (this.parentWin != null)
                    {
                        // Moving, resizing or minimizing the parent all run the same placement.
                        this.parentWin.LocationChanged += new EventHandler(PositionChanged);
                        this.parentWin.SizeChanged += new SizeChangedEventHandler(PositionChanged);
                        this.parentWin.StateChanged += new EventHandler(PositionChanged);
                    }

                    if (this._webViewWin != null)
                    {
                        // Replays a URI set before load; passes null if none was set.
                        _webViewWin.Navigate(_curUri);
                    }
                    // Exceptions above are swallowed, so this is raised only if every earlier step
                    // succeeded.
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

                this._webViewWin.Close();
                // Clearing the field lets the next Loaded build a new window and re-apply the API
                // object and URI.
                this._webViewWin = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the URI for replay on Loaded and forwards it at once if the window exists.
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
        /// Overrides the owner set on Loaded; a null argument changes nothing.
        /// </summary>
        public void SetOwner(Window ower)
        {
            if (ower != null)
            {
                this._webViewWin.Owner =ower;
            }
        }

        /// <summary>
        /// Null before Loaded and after Unloaded.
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
        /// Hides the floating window while the parent is hidden and shows it again on a later
        /// update.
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
               
                // Device-pixel top-left. With dDpiScale 2 and Y 400, Top is 100 if the scale has
                // risen, 400 if it has fallen and 200 if it is unchanged.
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

                // Showing after the bounds are set makes the window appear in place.
                if (!this._webViewWin.IsVisible)
                {
                    this._webViewWin.Show();
                }
            }
        }

    }
}
