/*
 * Hosts a given UserControl in a separate owned window laid over this control, so the panel can
 * float above other content while tracking the control's screen position. It follows the same
 * scheme as FloatImageCtrl. Loaded finds the host Window, creates one FloatPlaneWin owned by it,
 * positions it and hooks host and float moves in both directions. Unloaded unhooks these and
 * closes the window. A panel and brush given before Loaded are cached and handed over once the
 * window exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatPanel.xaml 的交互逻辑
    /// </summary>
    public partial class FloatPanel : UserControl
    {
        /// <summary>
        /// Null before Loaded and after Unloaded; the setters only cache while it is null.
        /// </summary>
        private FloatPlaneWin _floatPanleWin;
        private Window parentWin;
        /// <summary>
        /// Cached so a panel given before Loaded is attached in FloatPanel_Loaded.
        /// </summary>
        private UserControl _panel;
        private Brush _crBrush;

        public event EventHandler InitialFinish;
        /// <summary>
        /// Divisor from device pixels to window Left/Top units; 1.0 until the first DPI read.
        /// </summary>
        private double dDpiScale = 1.0f;
        public FloatPanel()
        {
            InitializeComponent();

            Loaded += FloatPanel_Loaded;
            Unloaded += FloatPanel_Unloaded;

        }

        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
        }
        private void FloatPanel_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
                DependencyObject parent = VisualTreeHelper.GetParent(this);
                // Climb the visual tree to the enclosing Window; a null result leaves parentWin
                // null and disables positioning and host hooks.
                while (parent != null && !(parent is Window))
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }
                dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
                parentWin = parent as Window;
                if (_floatPanleWin == null)
                {                   
                    _floatPanleWin = new FloatPlaneWin();
                    _floatPanleWin.Owner = parentWin;
                    // Must come before SetPannel, because FloatPlaneWin only adds a panel once its
                    // parent control is set.
                    _floatPanleWin.SetFloatCtrl(this);

                    // Done before LocationChanged is hooked, so the first placement does not call
                    // UpdateParentPostion.
                    UpdateWindowPostion();
                    if (_floatPanleWin != null)
                    {
                        _floatPanleWin.LocationChanged += FloatPositionChanged;
                    }
                    if (parentWin != null)
                    {
                        parentWin.LocationChanged += PositionChanged;
                        parentWin.SizeChanged += PositionChanged;
                        parentWin.StateChanged += PositionChanged;
                    }

                    if (_floatPanleWin != null)
                    {
                        // Passed even when null; FloatPlaneWin ignores a null panel.
                        _floatPanleWin.SetPannel(_panel);
                    }
                    if (_floatPanleWin != null && _crBrush != null)
                    {
                        _floatPanleWin.SetBkColor(_crBrush);
                    }

                    // Raised only when a new float window was just created, with null args.
                    InitialFinish?.Invoke(this, null);
                }
            }
            catch (Exception)
            {

            }
        }

        private void FloatPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var parent = VisualTreeHelper.GetParent(this);
                if (parentWin != null)
                {
                    // Unhook host events before closing so no reposition targets the closing
                    // window.
                    parentWin.LocationChanged -= PositionChanged;
                    parentWin.SizeChanged -= PositionChanged;
                    parentWin.StateChanged -= PositionChanged;
                }

                if (_floatPanleWin != null)
                {
                    _floatPanleWin.LocationChanged -= FloatPositionChanged;
                    _floatPanleWin.Close();
                    // Clearing the field lets the next Loaded create a new float window.
                    _floatPanleWin = null;
                }
            }
            catch (Exception)
            {
            }
        }

        public void SetBkColor(Brush crBrush)
        {
            _crBrush = crBrush;
            if (_floatPanleWin != null)
            {
                _floatPanleWin.SetBkColor(crBrush);
            }
        }

        /// <summary>
        /// Only valid between Loaded and Unloaded, while the float window exists.
        /// </summary>
        public void SetOwner(Window ower)
        {
            if (ower != null)
            {
                _floatPanleWin.Owner = ower;
            }
        }

        public Window GetFloatWindow()
        {
            return _floatPanleWin;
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

        /// <summary>
        /// Skips while the float is being dragged, hides it when the host is hidden, and otherwise
        /// lays it over the control. Left/Top are the control's screen point divided by dDpiScale;
        /// at scale 2, (400, 200) gives (200, 100). Width and Height use the layout size unchanged.
        /// </summary>
        private void UpdateWindowPostion()
        {
            if (parentWin == null ||
                _floatPanleWin == null ||
                _floatPanleWin.IsMouseDown())
            {
                return;
            }
            if (parentWin.IsVisible==false)
            {
                _floatPanleWin.Hide();
                return;
            }

            if (_floatPanleWin != null)
            {
                var pt = this.PointToScreen(new Point(0, 0));
                _floatPanleWin.Left = pt.X / dDpiScale;
                _floatPanleWin.Top = pt.Y / dDpiScale;
                _floatPanleWin.Width = this.ActualWidth;
                _floatPanleWin.Height = this.ActualHeight;
                if (_floatPanleWin.IsVisible == false)
                {
                    _floatPanleWin.Show();
                }
            }
        }

        /// <summary>
        /// While the float is dragged, sets the host position to float + (host − control), each
        /// divided by dDpiScale, so the control stays under the float. At scale 1, with float Y 50,
        /// host Y 10 and control Y 40, the host moves to 20.
        /// </summary>
        public void UpdateParentPostion()
        {
            if (_floatPanleWin.IsMouseDown())
            {
                var ptImgWin = _floatPanleWin.PointToScreen(new Point(0, 0));
                var ptParent = parentWin.PointToScreen(new Point(0, 0));
                var ptFloatImageCtrl = this.PointToScreen(new Point(0, 0));

                parentWin.Left = ((ptImgWin.X / dDpiScale) + ((ptParent.X / dDpiScale) - (ptFloatImageCtrl.X / dDpiScale)));
                parentWin.Top = ((ptImgWin.Y / dDpiScale) + ((ptParent.Y / dDpiScale) - (ptFloatImageCtrl.Y / dDpiScale)));
            }
        }

        /// <summary>
        /// The float window keeps the first panel it receives and ignores others until RemovePanel.
        /// </summary>
        public void SetPanel(UserControl panel)
        {
            _panel = panel;
            if (_floatPanleWin != null)
            {
                _floatPanleWin.SetPannel(_panel);
            }
        }
        /// <summary>
        /// Detaches the panel, and the float window closes itself; this control still holds its
        /// reference until Unloaded clears it.
        /// </summary>
        public void RemovePanel()
        {
            if (_floatPanleWin != null)
            {
                _floatPanleWin.RemovePannel();
            }
        }
    }
}
