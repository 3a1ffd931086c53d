/*
 * Shows an image in a separate owned window laid over this control, so the image can sit above
 * other content while tracking the control's place on screen. On Loaded it walks up the visual
 * tree to find the host Window and creates one FloatImageCtrlWin owned by it. It places that
 * window over the control, then hooks the host's move, resize and state events to keep it aligned.
 * It also hooks the float window's LocationChanged so that dragging the image moves the host
 * window. An image or brush set before Loaded is cached and applied once the window exists.
 * Unloaded unhooks both sides and closes the window, so a later Loaded builds a fresh one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatImageCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class FloatImageCtrl : UserControl
    {
        /// <summary>
        /// The floating window: null before the first Loaded and again after Unloaded, which is
        /// what lets the next Loaded create a new one.
        /// </summary>
        private FloatImageCtrlWin _imageWin;
        private Window parentWin;
        /// <summary>
        /// Cached so that an image set before the window exists is applied in
        /// FloatImageCtrl_Loaded.
        /// </summary>
        private Uri _curUri;
        private Brush _crBrush;

        public event EventHandler InitialFinish;
        /// <summary>
        /// Divisor that turns device-pixel results of PointToScreen into the units used for window
        /// Left/Top. It is 1.0 until the first DPI read. With a value of 1.5, a screen X of 300
        /// becomes Left 200.
        /// </summary>
        private double dDpiScale = 1.0f;
        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
        }
        public FloatImageCtrl()
        {
            InitializeComponent();

            Loaded += FloatImageCtrl_Loaded;
            Unloaded += FloatImageCtrl_Unloaded;
        }

        private void FloatImageCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Climb parents until a Window is reached; if none is found, parentWin stays null,
                // positioning is skipped and no host events are hooked.
                DependencyObject parent = VisualTreeHelper.GetParent(this);
                while (parent != null && !(parent is Window))
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }
                dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
                parentWin = parent as Window;
                // Guards against creating a second float window while one from this load cycle
                // still exists.
                if (_imageWin == null)
                {
                    _imageWin = new FloatImageCtrlWin();
                    _imageWin.Owner = parentWin;
                    _imageWin.SetFloatCtrl(this);
                    dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
                    // Placed before its LocationChanged handler is attached, so this first
                    // placement does not feed back into UpdateParentPostion.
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

                    // Apply values that were set before the window existed.
                    if (_imageWin != null && _curUri != null && _curUri.ToString().Length > 0)
                    {
                        _imageWin.SetImage(_curUri);
                    }
                    if (_imageWin != null && _crBrush != null)
                    {
                        _imageWin.SetBkColor(_crBrush);
                    }

                    // Raised only when a new float window was just created, with null event args.
                    InitialFinish?.Invoke(this, null);
                }
            }
            catch (Exception)
            {

            }
        }

        private void FloatImageCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var parent = VisualTreeHelper.GetParent(this);
                if (parentWin != null)
                {
                    // Unhook the host first so a late move or resize cannot reposition a window
                    // that is being closed.
                    parentWin.LocationChanged -= PositionChanged;
                    parentWin.SizeChanged -= PositionChanged;
                    parentWin.StateChanged -= PositionChanged;
                }

                if (_imageWin != null)
                {
                    _imageWin.LocationChanged -= FloatPositionChanged;
                    _imageWin.Close();
                    // Clearing the field is what makes the next Loaded create a new float window
                    // and makes the setters only cache until then.
                    _imageWin = null;
                }

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Stores the image and forwards it at once if the window exists; otherwise
        /// FloatImageCtrl_Loaded applies it later.
        /// </summary>
        public void SetImage(Uri source)
        {
            _curUri = source;
            if  (_imageWin != null)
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
        /// Needs the float window to exist, so it only works between Loaded and Unloaded.
        /// </summary>
        public void SetOwner(Window ower)
        {
            if(ower!=null)
            {
                _imageWin.Owner = ower;
            }
        }
        /// <summary>
        /// Returns null before Loaded and after Unloaded.
        /// </summary>
        public Window GetFloatWindow()
        {
            return _imageWin;
        }
        /// <summary>
        /// Handles host move, resize and state change; exceptions are swallowed so a failed
        /// reposition does not escape the event.
        /// </summary>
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

        /// <summary>
        /// Returns early while the float window is being dragged, so the snap back to the control
        /// does not fight the drag. A hidden host hides the float. Otherwise the float gets the
        /// control's top-left screen point divided by dDpiScale: at scale 1.25, a point (250, 125)
        /// gives Left 200, Top 100.
        /// </summary>
        private void UpdateWindowPostion()
        {
            if (parentWin == null ||
                _imageWin == null ||
                _imageWin.IsMouseDown())
            {
                return;
            }
            if (parentWin.IsVisible == false)
            {
                _imageWin.Hide();
                return;
            }

            if (_imageWin != null)
            {
                var pt = this.PointToScreen(new Point(0, 0));
                _imageWin.Left = pt.X / dDpiScale;
                _imageWin.Top = pt.Y / dDpiScale;
                // ActualWidth and ActualHeight are already in layout units, so no DPI division is
                // applied to the size.
                _imageWin.Width = this.ActualWidth;
                _imageWin.Height = this.ActualHeight;
                if (_imageWin.IsVisible == false)
                {
                    _imageWin.Show();
                }
            }
        }
        /// <summary>
        /// During a drag, moves the host so the control ends up under the float: host = float +
        /// (host − control), each divided by dDpiScale. At scale 1, with float X 500, host X 100
        /// and control X 300, the offset is −200 and the host moves to 300. Needs both windows to
        /// exist.
        /// </summary>
        public void UpdateParentPostion()
        {
            if (_imageWin.IsMouseDown())
            {
                var ptImgWin = _imageWin.PointToScreen(new Point(0, 0));
                var ptParent = parentWin.PointToScreen(new Point(0, 0));
                var ptFloatImageCtrl = this.PointToScreen(new Point(0, 0));

                parentWin.Left = ((ptImgWin.X / dDpiScale) + ((ptParent.X / dDpiScale) - (ptFloatImageCtrl.X / dDpiScale)));
                parentWin.Top = ((ptImgWin.Y / dDpiScale) + ((ptParent.Y / dDpiScale) - (ptFloatImageCtrl.Y / dDpiScale)));
            }
        }

        /// <summary>
        /// These four setters style the image element inside the float window and need that window
        /// to exist.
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
