/*
 * Shows an image in a separate FloatImageCtrlWin that is laid over this control's screen rectangle
 * and owned by the window hosting the control. On Loaded it walks up the visual tree to find that
 * window. It then creates the float window once, reads DPI ratios, places the window and applies
 * any image or background set earlier. Moves, resizes and state changes of the host window
 * re-place the float window, while dragging the float window moves the host so the control stays
 * under it. Unloaded unhooks these handlers and closes the float window, so a later Loaded builds
 * a fresh one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.FloatCtrl
{
    public partial class FloatImageCtrl : UserControl
    {
        /// <summary>
        /// Created on Loaded and reset to null on Unloaded. The setCtrl methods at the end call
        /// into it without a null check, so they need Loaded to have run first.
        /// </summary>
        private FloatImageCtrlWin _imageWin = null;
        private Window parentWin = null;

        /// <summary>
        /// Last image and background passed in. They are kept so they can be applied when the float
        /// window is created on a later Loaded.
        /// </summary>
        private Uri _curUri = null;
        Brush _crBrush = null;

        public event EventHandler? InitialFinish;

        /// <summary>
        /// Divisor that turns PointToScreen device pixels into WPF units for Left and Top. It is
        /// read from GetDpiScale on load and is 1 until then.
        /// </summary>
        double dDpiScale = 1;
        /// <summary>
        /// Effective DPI ratio of the host window's monitor, captured once when the float window is
        /// created.
        /// </summary>
        double dDpiShowScale = 1;

        public FloatImageCtrl()
        {
            InitializeComponent();
            Loaded += FloatImageCtrl_Loaded;
            Unloaded += FloatImageCtrl_Unloaded;
        }

        private void FloatImageCtrl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Walks up parents until a Window is found. If there is none, parentWin ends null,
                // the float window gets no owner and UpdateWindowPostion returns without placing
                // it.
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
                // Loaded can fire again after re-parenting; this check keeps a second float window
                // from being created while one exists.
                if (_imageWin == null)
                {
                    _imageWin = new FloatImageCtrlWin();
                    _imageWin.Owner = parentWin;
                    _imageWin.SetFloatCtrl(this);

                    if (parentWin != null)
                    {
                        var interopHelper = new System.Windows.Interop.WindowInteropHelper(parentWin);
                        var test = interopHelper.Handle;
                        dDpiShowScale = Win32.GetHwndDpi(test);
                    }

                    dDpiScale = Win32.GetDpiScale();

                    // Placement runs before the event hooks below, so the float window is already
                    // positioned and shown when host events start arriving.
                    UpdateWindowPostion();

                    if (_imageWin != null)
                    {
                        _imageWin.LocationChanged += FloatPositionChanged;
                    }
                    if (parentWin != null)
                    {
                        parentWin.LocationChanged += PositionChanged;
                        parentWin.SizeChanged += PositionChanged;
                        parentWin.StateChanged += PositionChanged;
                    }
                    // Replays a URI set before load; a URI whose string form is empty is skipped.
                    if (_imageWin != null && _curUri != null && _curUri.ToString().Length > 0)
                    {
                        _imageWin.SetImage(_curUri);
                    }
                    if (_crBrush != null)
                    {
                        _imageWin.SetBkColor(_crBrush);
                    }
                    // Raised once per float window creation, with null event args. It is not
                    // raised if an earlier step throws, because the catch below swallows the
                    // exception.
                    InitialFinish?.Invoke(this, null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void FloatImageCtrl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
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
                if (_imageWin != null)
                {
                    _imageWin.LocationChanged -= FloatPositionChanged;
                    // Closing and nulling here means the next Loaded creates a new float window
                    // instead of reusing this one.
                    _imageWin.Close();
                    _imageWin = null;
                }
            }
            catch (Exception ex)
            {

            }
        }

        public void SetImage(Uri source)
        {
            _curUri = source;
            if (_imageWin != null)
            {
                _imageWin.SetImage(_curUri);
            }
        }

        public void SetBkColor(Brush crBrush)
        {
            _crBrush = crBrush;
            if (_imageWin != null)
            {
                _imageWin.SetBkColor(crBrush);
            }
        }

        /// <summary>
        /// Replaces the owner chosen on load; a null owner is ignored.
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

        private void FloatPositionChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateParentPostion();
            }
            catch
            {

            }

        }


        private void UpdateWindowPostion()
        {
            // Skipped while the float window is being dragged. UpdateParentPostion then moves the
            // host, and the host's LocationChanged would otherwise pull the float window back
            // mid-drag.
            if (parentWin == null || _imageWin == null || _imageWin.IsMouseDown())
            {
                return;
            }

            // A hidden host hides the float window too; the next host event after it becomes
            // visible shows it again.
            if (!parentWin.IsVisible)
            {
                _imageWin.Hide();
                return;
            }
            if (_imageWin != null)
            {
                System.Windows.Point pointt = this.PointToScreen(new System.Windows.Point(0, 0));


                // Example: a control origin at 300,150 device pixels with dDpiScale 1.5 puts the
                // window at 200,100. Width and height are copied unscaled because ActualWidth and
                // ActualHeight are already in WPF units.
                _imageWin.Left = pointt.X / dDpiScale;
                _imageWin.Top = pointt.Y / dDpiScale;
                _imageWin.Width = this.ActualWidth;
                _imageWin.Height = this.ActualHeight;


                // The first successful placement is what makes the float window appear.
                if (!_imageWin.IsVisible)
                {
                    _imageWin.Show();
                }
            }
        }

        public void UpdateParentPostion()
        {
            // Acts only during a drag. The host moves to the float window's origin plus the
            // host-to-control offset. With scale 1, a float at 500, host origin at 100 and control
            // at 300 give a new host Left of 500 + (100 - 300) = 300.
            if (_imageWin.IsMouseDown())
            {
                System.Windows.Point subWindowPt = _imageWin.PointToScreen(new System.Windows.Point(0, 0));
                System.Windows.Point parentWinPt = parentWin.PointToScreen(new System.Windows.Point(0, 0));
                System.Windows.Point pointt = this.PointToScreen(new System.Windows.Point(0, 0));

                parentWin.Left = subWindowPt.X / dDpiScale + (parentWinPt.X / dDpiScale - pointt.X / dDpiScale);
                parentWin.Top = subWindowPt.Y / dDpiScale + (parentWinPt.Y / dDpiScale - pointt.Y / dDpiScale);
            }
        }

        /// <summary>
        /// These four forward layout of the image element inside the float window; they do not
        /// change the float window itself.
        /// </summary>
        public void setCtrlMargin(System.Windows.Thickness mgr)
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
