/*
 * Keeps a separate owned window, FloatImageCtrlWin, laid exactly over this control's screen area
 * so an image floats above other content. On Loaded the control finds its ancestor Window, creates
 * the float window once, and hooks the parent's move, resize and state events to re-place it.
 * Unloaded unhooks these events and closes the window. Dragging the float window moves the parent
 * instead, which keeps the control under it, and the cached image Uri is applied when the window
 * is created.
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
    /// FloatImageCtrl.xaml 的交互逻辑
    /// </summary>

    public partial class FloatImageCtrl : UserControl
    {

        /// <summary>
        /// Created only in the Loaded handler and set to null on Unloaded, so the forwarding
        /// setters below need the control to be loaded.
        /// </summary>
        FloatImageCtrlWin _imageWin = null;

        //窗口
        System.Windows.Window parentWin = null;

        //当前播放的链接
        Uri _curUri = null;

        /// <summary>
        /// 初始化完成
        /// </summary>
        public event EventHandler InitialFinish;
        /// <summary>
        /// Screen DPI divided by 96. PointToScreen returns device pixels, while Left and Top take
        /// device-independent units, so positions are divided by this scale. At 144 DPI the scale
        /// is 1.5.
        /// </summary>
        private double dDpiScale = 1.0;

        #region 构造函数
        public FloatImageCtrl()
        {
            // The scale is derived from the value read into DpiX from the screen device context,
            // which is released right after. If no context is obtained, the scale stays 1.0.
            IntPtr dc = Win32.GetDC(IntPtr.Zero);
            if (dc != IntPtr.Zero)
            {
                int DpiX = Win32.GetDeviceCaps(dc, 88);
                Win32.ReleaseDC(IntPtr.Zero, dc);
                dDpiScale = ((double)DpiX) / 96.0;
            }

            InitializeComponent();
            this.Loaded += new RoutedEventHandler(FloatImageCtrl_Loaded);
            this.Unloaded += new RoutedEventHandler(FloatImageCtrl_Unloaded);
        }
        #endregion

        #region event Handle
        void FloatImageCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                //查找父级window窗口
                DependencyObject obj = VisualTreeHelper.GetParent(this);
                // Walks up the visual tree until a Window is found. parentWin stays null when the
                // control is not inside a window, and then no parent events are hooked.
                while (obj != null && !(obj is Window))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }
                parentWin = obj as Window;

                // This guard creates the float window and its hooks once per load. Unloaded resets
                // _imageWin, so the next Loaded builds them again.
                if (_imageWin == null)
                {
                    _imageWin = new FloatImageCtrlWin();
                    _imageWin.Owner = parentWin;
                    _imageWin.SetFloatCtrl(this);
                    UpdateWindowPostion();

                    if (_imageWin != null)
                    {
                        // Drags of the float window are reported back here so the parent can
                        // follow.
                        _imageWin.LocationChanged += new EventHandler(FloatPositionChanged);
                    }

                    if (parentWin != null)
                    {
                        parentWin.LocationChanged += new EventHandler(PositionChanged);
                        parentWin.SizeChanged += new SizeChangedEventHandler(PositionChanged);
                        parentWin.StateChanged += new EventHandler(PositionChanged);
                    }
                    if (_imageWin != null)
                    {
                        _imageWin.SetImage(this._curUri);
                    }

                    // Raised after the window has been placed and given its image.
                    if (InitialFinish != null)
                    {
                        InitialFinish(this, null);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Removing freshly created delegates still works, because delegate equality compares
        /// target and method. The handlers added in Loaded are therefore the ones removed.
        /// </summary>
        void FloatImageCtrl_Unloaded(object sender, RoutedEventArgs e)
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
                
                if (_imageWin != null )
                {
                    _imageWin.LocationChanged -= new EventHandler(FloatPositionChanged);
                    _imageWin.Close();
                    _imageWin = null;
                }
            }
            catch (Exception) { }

        }

        #endregion

        public void SetImage(Uri source)
        {
            _curUri = source;
            if (_imageWin != null)
            {
                _imageWin.SetImage(_curUri);
            }
        }

        /// <summary>
        /// Replaces the float window's owner, which needs Loaded to have created the window.
        /// </summary>
        public void SetOwner(Window ower)
        {
            if (ower != null)
            {
                _imageWin.Owner = ower;
            }
        }
        public Window GetFloatWindow()
        {
            return _imageWin;
        }

        void PositionChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateWindowPostion();
            }
            catch { }
        }
        void FloatPositionChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateParentPostion();
            }
            catch { }
        }

        void UpdateWindowPostion()
        {
            // Skipped while the float window is being dragged. Moving the parent raises
            // LocationChanged, which would otherwise re-place the float window against the drag. A
            // hidden parent hides the float window too.
            if (parentWin == null || _imageWin == null || _imageWin.IsMouseDown())
                return;
            else if (!parentWin.IsVisible)
            {
                _imageWin.Hide();
                return;
            }

            if (_imageWin != null)
            {
                // Example at scale 1.5: a control origin at pixel (300, 150) puts the window at
                // (200, 100). ActualWidth and ActualHeight are already device-independent, so they
                // are copied unscaled.
                Point ctrlPos = this.PointToScreen(new Point(0, 0));
                _imageWin.Left = ctrlPos.X / dDpiScale;
                _imageWin.Top = ctrlPos.Y / dDpiScale;
                _imageWin.Width = ActualWidth;
                _imageWin.Height = ActualHeight;
                if (!_imageWin.IsVisible)
                    _imageWin.Show();
            }
        }

        /// <summary>
        /// Acts only while the float window is being dragged. The parent is placed at the float
        /// window's position plus the offset from the control origin to the parent origin, all in
        /// device-independent units. With scale 1, a float window at 400, control at 150 and parent
        /// origin at 100, the parent Left becomes 350.
        /// </summary>
        public void UpdateParentPostion()
        {
            {
                if (_imageWin.IsMouseDown())
                {
                    Point imgWinPos = _imageWin.PointToScreen(new Point(0, 0));
                    Point WinPos = parentWin.PointToScreen(new Point(0, 0));
                    Point ctrlPos = this.PointToScreen(new Point(0, 0));

                    parentWin.Left = imgWinPos.X / dDpiScale + (WinPos.X / dDpiScale - ctrlPos.X / dDpiScale);
                    parentWin.Top = imgWinPos.Y / dDpiScale + (WinPos.Y / dDpiScale - ctrlPos.Y / dDpiScale);
                }
            }
        }

        /// <summary>
        /// These four setters forward layout of the inner image element to the float window.
        /// </summary>
        public void setCtrlMargin(Thickness mgr)
        {
            _imageWin.setCtrlMargin(mgr);
        }

        public void setCtrlSize(Size size)
        {
            _imageWin.setCtrlSize(size);
        }

        public void setCtrlVerticalAlignment(VerticalAlignment align)
        {
            _imageWin.setCtrlVerticalAlignment(align);
        }

        public void setCtrlHorizontalAlignment(HorizontalAlignment align)
        {
            _imageWin.setCtrlHorizontalAlignment(align);
        }

    }
}
