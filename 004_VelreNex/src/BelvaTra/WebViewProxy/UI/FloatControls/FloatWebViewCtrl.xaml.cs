/*
 * Lays an owned FloatWebViewWin over this control's screen area and keeps it there. Loaded locates
 * the enclosing Window, builds the float window once, positions it, subscribes to the parent's
 * location, size and state changes, and navigates to the stored address. Unloaded reverses that
 * and closes the window. Addresses given to Navigate before loading are kept and applied when the
 * window appears.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatWebViewCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class FloatWebViewCtrl
    {
        /// <summary>
        /// Fires once per newly built float window, after its first navigation, with null event
        /// arguments.
        /// </summary>
        public event EventHandler InitialFinish;
        private FloatWebViewWin _webViewWin;

        private Window parentWin;

        private string _curUri;

        /// <summary>
        /// Screen coordinates are divided by this. For example, 2.0 turns a device point of (400,
        /// 200) into Left 200 and Top 100.
        /// </summary>
        public double dDpiScale = 1;

        public FloatWebViewCtrl()
        {
            InitializeComponent();
            Loaded += FloatWebCtrl_Loaded;
            Unloaded += FloatWebCtrl_Unloaded;
        }

        /// <summary>
        /// Only refreshes the divisor; the window is moved with it at the next parent event.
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
                // Stops at the first Window ancestor, or at null when the control has no Window
                // above it.
                while (e1 is not null and not Window)
                {
                    e1 = VisualTreeHelper.GetParent(e1);
                }

                // Read before the first placement so the initial Left and Top use the current
                // scale.
                dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);

                parentWin = e1 as Window;

                // Only the first Loaded after creation or after an Unloaded builds a window.
                if (_webViewWin == null)
                {

                    _webViewWin = new FloatWebViewWin();

                    // Making the parent the owner keeps the float window above it and minimizes
                    // them together.
                    _webViewWin.Owner = parentWin;
                    _webViewWin.SetFloatCtrl(this);
                    // Does nothing when there is no parent Window.
                    UpdateWindowPostion();

                    if (parentWin != null)
                    {
                        // 只订阅几个可能会修改元素位置的事件
                        parentWin.LocationChanged += PositionChanged;
                        parentWin.SizeChanged += PositionChanged;
                        parentWin.StateChanged += PositionChanged;
                    }

                    // Loads the address remembered from Navigate, which may be null.
                    if (_webViewWin != null) _webViewWin.Navigate(_curUri);

                    InitialFinish?.Invoke(this, null);
                }

            }
            catch (Exception ex0)
            {

            }

        }

        /// <summary>
        /// Handlers are detached before the window closes. Clearing the field afterwards lets the
        /// next Loaded create a fresh window, since a closed one cannot reopen.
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
        /// Only valid once the float window exists; a null owner is skipped.
        /// </summary>
        public void SetOwner(Window ower)
        {
            if (ower != null)
            {
                _webViewWin.Owner = ower;
            }
        }

        /// <summary>
        /// Returns null before the first load and after unload.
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
        /// If the parent is hidden, the float window is hidden too. Otherwise it takes the
        /// control's top-left in screen space divided by the scale, uses the control's actual size,
        /// and shows the window if needed.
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
