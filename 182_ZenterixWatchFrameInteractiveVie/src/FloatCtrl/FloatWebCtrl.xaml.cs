/*
 * Uses the same placement scheme as the image control, but the owned window hosts a web browser.
 * On Loaded the ancestor Window is found and FloatWebCtrlWin is created once, placed over this
 * control's screen area and navigated to the cached Uri. The parent's move, resize and state
 * events then keep it in place. Unlike the image version, this window is not dragged and never
 * moves the parent, and Unloaded unhooks the events and closes it.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using Zenterix.MessageBus.CmdLog;
using System.Windows;
using System.Windows.Media;
namespace Zenterix.WatchFrame.InteractiveView.FloatCtrl
{
    /// <summary>
    /// FloatWebCtrl.xaml 的交互逻辑
    /// </summary>

    public partial class FloatWebCtrl : UserControl
    {

        FloatWebCtrlWin _webWin = null;

        //窗口
        System.Windows.Window parentWin = null;

        //当前播放的链接
        Uri _curUri = null;

        /// <summary>
        /// Screen DPI over 96, used to convert pixel positions from PointToScreen into window Left
        /// and Top. For example, 120 DPI gives 1.25.
        /// </summary>
        public double dDpiScale = 1.0;

        /// <summary>
        /// 初始化完成
        /// </summary>
        public event EventHandler InitialFinish;

        #region 构造函数
        public FloatWebCtrl()
        {
            // DPI is read once at construction. Without a device context the scale stays 1.0.
            IntPtr dc = Win32.GetDC(IntPtr.Zero);
            if (dc != IntPtr.Zero)
            {
                int DpiX = Win32.GetDeviceCaps(dc, 88);
                Win32.ReleaseDC(IntPtr.Zero, dc);
                dDpiScale = ((double)DpiX) / 96.0;
            }

            InitializeComponent();
            this.Loaded += new RoutedEventHandler(FloatWebCtrl_Loaded);
            this.Unloaded += new RoutedEventHandler(FloatWebCtrl_Unloaded);
        }
        #endregion

        #region event Handle
        void FloatWebCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                //查找父级window窗口
                DependencyObject obj = VisualTreeHelper.GetParent(this);
                // If no Window ancestor exists, parentWin stays null and UpdateWindowPostion then
                // does nothing.
                while (obj != null && !(obj is Window))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }
                parentWin = obj as Window;

                if (_webWin == null)
                {
                    _webWin = new FloatWebCtrlWin();
                    _webWin.Owner = parentWin;
                    _webWin.SetFloatCtrl(this);
                    UpdateWindowPostion();

                    if (parentWin != null)
                    {
                        parentWin.LocationChanged += new EventHandler(PositionChanged);
                        parentWin.SizeChanged += new SizeChangedEventHandler(PositionChanged);
                        parentWin.StateChanged += new EventHandler(PositionChanged);
                    }
                    if (_webWin != null)
                    {
                        // Navigates to the Uri stored by any earlier Navigate call.
                        _webWin.Navigate(this._curUri);
                    }

                    if (InitialFinish != null)
                    {
                        InitialFinish(this, null);
                    }
                }
            }
            catch (Exception) { }
        }

        void FloatWebCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DependencyObject obj = VisualTreeHelper.GetParent(this);

                if (parentWin != null)
                {
                    parentWin.LocationChanged -= new EventHandler(PositionChanged);
                    parentWin.SizeChanged -= new SizeChangedEventHandler(PositionChanged);
                    parentWin.StateChanged -= new EventHandler(PositionChanged);
                }
                _webWin.Close();
                _webWin = null;
            }
            catch (Exception) { }
        }

        #endregion

        /// <summary>
        /// Stores the Uri so the next load navigates to it. If the window already exists, it
        /// navigates now.
        /// </summary>
        public void Navigate(Uri source)
        {
            _curUri = source;
            if (_webWin != null)
            {
                _webWin.Navigate(_curUri);
            }
        }

        /// <summary>
        /// Needs the control to have loaded, since the window is created there.
        /// </summary>
        public void SetOwner(Window ower)
        {
            if (ower != null)
            {
                _webWin.Owner = ower;
            }
        }
        public Window GetFloatWindow()
        {
            return _webWin;
        }

        void PositionChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateWindowPostion();
            }
            catch { }
        }

        void UpdateWindowPostion()
        {
            // A hidden parent hides the float window. It is shown again on the next position event
            // once the parent is visible.
            if (parentWin == null || _webWin == null)
                return;
            else if (!parentWin.IsVisible)
            {
                _webWin.Hide();
                return;
            }

            if (_webWin != null)
            {
                // Aligns the window's top-left corner with the control's. At scale 1.25, a control
                // at pixel (250, 125) gives Left 200 and Top 100, and the size copies ActualWidth
                // and ActualHeight.
                Point ctrlPos = this.PointToScreen(new Point(0, 0));
                _webWin.Left = ctrlPos.X / dDpiScale;
                _webWin.Top = ctrlPos.Y / dDpiScale;
                _webWin.Width = ActualWidth;
                _webWin.Height = ActualHeight;
                if (!_webWin.IsVisible)
                    _webWin.Show();
            }
        }
    }
}
