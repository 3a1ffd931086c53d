/*
 * Floats an owned FloatWebViewRenraVelWin over this control and forwards both an address and an
 * optional API object to it. Loaded finds the parent Window, creates the float window once, hands
 * it the stored API object before placing and navigating it, and subscribes to the parent's move,
 * resize and state events. Unloaded unsubscribes and closes it. Both SetApiObject and Navigate
 * store their value first, so either may be called before the control loads.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatWebViewRenraVelCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class FloatWebViewRenraVelCtrl
    {
        /// <summary>
        /// Raised after a new float window has received its API object and first address, with null
        /// event arguments.
        /// </summary>
        public event EventHandler InitialFinish;
        private FloatWebViewRenraVelWin _webViewWin;

        private Window parentWin;

        private string _curUri;
        /// <summary>
        /// Kept so that every newly created float window, including one rebuilt after an unload and
        /// reload, receives the same API object.
        /// </summary>
        private object _apisdk;

        /// <summary>
        /// Screen-point divisor. For example, 1.25 maps (250, 125) to Left 200 and Top 100.
        /// </summary>
        public double dDpiScale = 1;

        public FloatWebViewRenraVelCtrl()
        {
            InitializeComponent();
            Loaded += FloatWebCtrl_Loaded;
            Unloaded += FloatWebCtrl_Unloaded;
        }

        /// <summary>
        /// Refreshes only the divisor; the next parent event repositions the window with it.
        /// </summary>
        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
        }

        /// <summary>
        /// Stores the object and passes it on at once if the float window already exists; otherwise
        /// Loaded passes it on later.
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
                dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
                // 搜索Window级元素
                var e1 = VisualTreeHelper.GetParent(this);
                // Walks up to the first Window ancestor, leaving null if none is found.
                while (e1 is not null and not Window)
                {
                    e1 = VisualTreeHelper.GetParent(e1);
                }

                dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);

                parentWin = e1 as Window;

                // Prevents a second float window while the current one is alive.
                if (_webViewWin == null)
                {

                    _webViewWin = new FloatWebViewRenraVelWin();

                    // As owner, the parent keeps the float window above itself and minimizes it
                    // with itself.
                    _webViewWin.Owner = parentWin;
                    _webViewWin.SetFloatCtrl(this);

                    // The API object is added before Navigate, so it is registered by the time the
                    // first page loads.
                    if (_apisdk != null)
                    {
                        _webViewWin.SetApiObject(_apisdk);
                    }

                    // Returns early without showing anything when parentWin is null.
                    UpdateWindowPostion();

                    if (parentWin != null)
                    {
                        // 只订阅几个可能会修改元素位置的事件
                        parentWin.LocationChanged += PositionChanged;
                        parentWin.SizeChanged += PositionChanged;
                        parentWin.StateChanged += PositionChanged;
                    }

                    // Navigates to the address stored by Navigate, or null if none was given.
                    if (_webViewWin != null) _webViewWin.Navigate(_curUri);

                    InitialFinish?.Invoke(this, null);
                }

            }
            catch (Exception ex0)
            {

            }

        }

        /// <summary>
        /// Event handlers are detached before the window is closed. The field is then cleared,
        /// because a closed Window cannot be shown again and the next Loaded must create a new one.
        /// </summary>
        private void FloatWebCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var e1 = VisualTreeHelper.GetParent(this);
                if (parentWin != null)
                {
                    parentWin.LocationChanged -= PositionChanged;
                    parentWin.SizeChanged -= PositionChanged;
                    parentWin.StateChanged -= PositionChanged;
                }
                _webViewWin.Close();
                _webViewWin = null;

            }
            catch (Exception ex0)
            {

            }
        }

        public void Navigate(string source)
        {
            _curUri = source;
            if (_webViewWin != null)
            {
                _webViewWin.Navigate(_curUri);
            }

        }

        /// <summary>
        /// Requires the float window to exist already; a null owner is ignored.
        /// </summary>
        public void SetOwner(Window ower)
        {
            if (ower != null)
            {
                _webViewWin.Owner = ower;
            }
        }

        /// <summary>
        /// Null until Loaded creates the window and again after Unloaded.
        /// </summary>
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

        /// <summary>
        /// Hides the float window while the parent is not visible. Otherwise it maps the control's
        /// top-left to screen units with dDpiScale, copies the actual size, and shows the window
        /// when it is hidden.
        /// </summary>
        private void UpdateWindowPostion()
        {
            if (parentWin == null || _webViewWin == null) return;

            if (!parentWin.IsVisible)
            {
                _webViewWin.Hide();
                return;
            }

            if (_webViewWin != null)
            {
                var p1 = PointToScreen(new Point(0, 0));
                _webViewWin.Left = p1.X / dDpiScale;
                _webViewWin.Top = p1.Y / dDpiScale;
                _webViewWin.Width = ActualWidth;
                _webViewWin.Height = ActualHeight;

                if (!_webViewWin.IsVisible)
                {
                    _webViewWin.Show();
                }
            }
        }
    }
}
