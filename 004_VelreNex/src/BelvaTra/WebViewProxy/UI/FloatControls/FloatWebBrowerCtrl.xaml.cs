/*
 * Keeps a separate, owned top-level FloatWebBrowerWin lying over this control's area on screen. On
 * Loaded it finds the enclosing Window, creates the float window once, places it, hooks the
 * parent's move, resize and state events, and navigates to the last stored address; Unloaded
 * unhooks them and closes the window. Navigate only stores the address until the window exists, so
 * it may be called before the control loads.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatWebBrowerCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class FloatWebBrowerCtrl
    {
        /// <summary>
        /// Raised right after a new float window has been created and navigated, with this control
        /// as sender and null arguments.
        /// </summary>
        public event EventHandler InitialFinish;
        /// <summary>
        /// Null before the first Loaded and again after Unloaded; GetFloatWindow returns this value
        /// as it is.
        /// </summary>
        private FloatWebBrowerWin _webViewWin;

        private Window parentWin;

        private string _curUri;
        public double dDpiShowScale = 1;
        /// <summary>
        /// Divisor that turns device-pixel screen points into window units. For example, 1.5 maps
        /// point (300, 150) to Left 200 and Top 100.
        /// </summary>
        public double dDpiScale = 1;

        public FloatWebBrowerCtrl()
        {
            InitializeComponent();
            Loaded += FloatWebCtrl_Loaded;
            Unloaded += FloatWebCtrl_Unloaded;
        }

        /// <summary>
        /// Only the scale is updated here; the float window picks it up at the next parent move,
        /// resize or state change.
        /// </summary>
        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
        }

        private void FloatWebCtrl_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                // 搜索Window级元素
                var e1 = VisualTreeHelper.GetParent(this);
                // Climbs the visual tree until it reaches a Window or runs past the root, which
                // leaves parentWin null when the control is not under a Window.
                while (e1 is not null and not Window)
                {
                    e1 = VisualTreeHelper.GetParent(e1);
                }
                parentWin = e1 as Window;

                // Keeps a repeated Loaded from building a second float window while one still
                // exists.
                if (_webViewWin == null)
                {

                    _webViewWin = new FloatWebBrowerWin();

                    // An owned window stays above its owner and is minimized along with it.
                    _webViewWin.Owner = parentWin;
                    _webViewWin.SetFloatCtrl(this);

                    dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
                    // Returns at once when parentWin is null, so in that case the float window is
                    // never shown.
                    UpdateWindowPostion();

                    if (parentWin != null)
                    {
                        // 只订阅几个可能会修改元素位置的事件
                        parentWin.LocationChanged += PositionChanged;
                        parentWin.SizeChanged += PositionChanged;
                        parentWin.StateChanged += PositionChanged;
                    }

                    // Uses the address stored by any earlier Navigate call, or null if there was
                    // none.
                    if (_webViewWin != null) _webViewWin.Navigate(_curUri);

                    InitialFinish?.Invoke(this, null);
                }

            }
            catch (Exception ex0)
            {

            }

        }

        /// <summary>
        /// Handlers are removed before closing so later parent events cannot act on the closed
        /// window. The field is cleared because a closed Window cannot be shown again, so the next
        /// Loaded must build a new one.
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
        /// Must be called after Loaded has created the float window. A null owner is ignored.
        /// </summary>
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

        /// <summary>
        /// Hides the float window while the parent is not visible. Otherwise it converts the
        /// control's top-left corner to window units, copies the actual size (already in those
        /// units) and shows the window if it is hidden.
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
