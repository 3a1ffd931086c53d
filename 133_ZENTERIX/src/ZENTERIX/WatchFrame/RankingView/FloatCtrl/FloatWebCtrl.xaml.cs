/*
 * Uses the same overlay scheme as FloatPanel, but the floating window is a FloatWebCtrlWin that
 * shows a web page. On Loaded it finds the host window, creates the web window owned by it, places
 * it over this control and follows the host's move, resize and state changes. On Unloaded it
 * unhooks those events and closes the window. An address given to Navigate before loading is
 * remembered and opened once the window exists. Only the host drives the position; the web
 * window's own moves are not synced back.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Zenterix.WatchFrame.RankingView.FloatCtrl
{
    public partial class FloatWebCtrl : UserControl
    {
        /// <summary>
        /// Set only between a load and the next unload.
        /// </summary>
        private FloatWebCtrlWin _webWin = null;
        private Window parentWin = null;
        /// <summary>
        /// The last address passed to Navigate, so that a window created later opens it.
        /// </summary>
        private Uri _curUri = null;

        /// <summary>
        /// Screen pixels per device-independent unit. Every placement divides PointToScreen
        /// coordinates by it.
        /// </summary>
        public double dDpiScale = 1.0;

        public event EventHandler InitialFinish;

        public FloatWebCtrl()
        {
            // Same scale reading as FloatPanel: the value read with index 88 is divided by 96, so
            // 120 gives 1.25. It stays at 1.0 if no device context is returned.
            IntPtr dc = Win32.GetDC(IntPtr.Zero);
            if (dc != IntPtr.Zero)
            {
                int nDpi = Win32.GetDeviceCaps(dc, 88);
                Win32.ReleaseDC(IntPtr.Zero, dc);
                dDpiScale = nDpi / 96.0;
            }
            
            this.InitializeComponent();
            this.Loaded += FloatWebCtrl_Loaded;
            this.Unloaded += FloatWebCtrl_Unloaded;
        }

        void FloatWebCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(this);
                // Climbs the visual tree to the enclosing Window. Without one, parentWin is null
                // and the web window is never placed or shown.
                while (parent != null && !(parent is Window))
                {
                    parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
                }

                parentWin = parent as Window;
                // A Loaded without a preceding Unloaded finds _webWin set and does nothing.
                if (null == _webWin)
                {
                    _webWin = new FloatWebCtrlWin();
                    _webWin.Owner = parentWin;
                    _webWin.SetFloatCtrl(this);
                    // Places the window before any host event is hooked, so it appears over the
                    // control straight away.
                    UpdateWindowPostion();

                    if (null != parentWin)
                    {
                        parentWin.LocationChanged += PositionChanged;
                        parentWin.SizeChanged += PositionChanged;
                        parentWin.StateChanged += PositionChanged;
                    }

                    // A window is only sent somewhere once Navigate has supplied an address;
                    // otherwise it stays on whatever the web view starts with.
                    if (null != _webWin && null != _curUri)
                    {
                        _webWin.Navigate(_curUri);
                    }

                    // Fires only on the load that creates the window, with null event args.
                    if (null != InitialFinish)
                        InitialFinish(this, null);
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
                System.Windows.DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(this);

                if (null != parentWin)
                {
                    parentWin.LocationChanged -= PositionChanged;
                    parentWin.SizeChanged -= PositionChanged;
                    parentWin.StateChanged -= PositionChanged;
                }
                _webWin.Close();
                _webWin = null;
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Remembers the address even when no window exists, and navigates at once when one does.
        /// The same address is loaded again on every later load.
        /// </summary>
        public void Navigate(Uri source)
        {
            try
            {
                _curUri = source;
                if (null != _webWin)
                {
                    _webWin.Navigate(_curUri);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes effect only while the web window exists. A null owner is ignored.
        /// </summary>
        public void SetOwner(Window ower)
        {
            try
            {
                if (null != ower)
                {
                    _webWin.Owner = ower;
                }
            }
            catch
            {
            }
        }

        public Window GetFloatWindow()
        {
            return _webWin;
        }

		#region 位置同步处理

        /// <summary>
        /// 宿主窗口位置改变时同步悬浮窗口的位置处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
        /// 更新悬浮窗口位置
        /// </summary>
        private void UpdateWindowPostion()
        {
            try
            {
                // Nothing is placed until both the host and the web window are known.
                if (null == parentWin || null == _webWin)
                {
                    return;
                }

                if (!parentWin.IsVisible)
                {
                   _webWin.Hide();
                    return;
                }

                if (null != _webWin)
                {
                    // Example at scale 1.25: a control at screen pixel (250, 125) gives Left 200
                    // and Top 100. The size is copied from ActualWidth and ActualHeight unchanged.
                    Point pos = this.PointToScreen(new Point());

                   _webWin.Left = pos.X / dDpiScale;
                   _webWin.Top = pos.Y / dDpiScale;
                   _webWin.Width = this.ActualWidth;
                   _webWin.Height = this.ActualHeight;

                    // Show is called only the first time, or after a hide, so repeated host moves
                    // just reposition the window.
                    if (!_webWin.IsVisible)
                    {
                       _webWin.Show();
                    }
                }
            }
            catch
            {

            }
        }
		#endregion
    }
}
