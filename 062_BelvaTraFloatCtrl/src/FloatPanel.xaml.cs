/*
 * Hosts a caller-supplied UserControl in a separate FloatPlaneWin that is laid over this control's
 * screen area and owned by the window containing the control. Loaded finds that window and creates
 * the float window once. It then places the window, hooks the host's move, resize and state
 * events, and hands over any panel and background given earlier. Host changes re-place the float
 * window, while dragging the float window moves the host. Unloaded unhooks the events and detaches
 * the panel before closing the float window, so the same panel can go into a new float window on a
 * later Loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.FloatCtrl
{
    public partial class FloatPanel : UserControl
    {
        private FloatPlaneWin _floatPanleWin;
        private Window parentWin = null;
        /// <summary>
        /// Panel given through SetPanel, kept so it can be re-added to each newly created float
        /// window.
        /// </summary>
        private UserControl _panel = null;

        /// <summary>
        /// Background kept for the same reason, and applied when a float window is created.
        /// </summary>
        Brush _crBrush = null;
        public event EventHandler? InitialFinish;

        public FloatPanel()
        {
            InitializeComponent();
            Loaded += FloatPanel_Loaded;
            Unloaded += FloatPanel_Unloaded;
        }

        private void FloatPanel_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Walks up parents to the first Window. If there is none, parentWin stays null and
                // UpdateWindowPostion never places the float window.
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
                // Guards against building a second float window when Loaded fires again.
                if (_floatPanleWin == null)
                {

                    _floatPanleWin = new FloatPlaneWin();
                    _floatPanleWin.Owner = parentWin;
                    _floatPanleWin.SetFloatCtrl(this);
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
                        // Passes the stored panel even when it is null; SetPannel ignores a null
                        // panel or a window that already holds one.
                        _floatPanleWin.SetPannel(_panel);
                    }
                    if (_crBrush != null)
                    {
                        _floatPanleWin.SetBkColor(_crBrush);
                    }

                    // Raised once per float window creation with null args; skipped if any earlier
                    // step throws into the swallowing catch.
                    InitialFinish?.Invoke(this, null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void FloatPanel_Unloaded(object sender, System.Windows.RoutedEventArgs e)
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
                if (_floatPanleWin != null)
                {
                    _floatPanleWin.LocationChanged -= FloatPositionChanged;
                    // Removing the panel first frees it from the grid. A WPF element can have only
                    // one parent, so otherwise it could not be added to the next float window.
                    _floatPanleWin.RemovePannel();
                    _floatPanleWin.Close();
                    _floatPanleWin = null;
                }
            }
            catch (Exception ex)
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

        public void SetOwner(Window ower)
        {
            if (ower != null)
            {
                // Replaces the owner chosen on load; a null owner is ignored.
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
            catch { }

        }


        private void UpdateWindowPostion()
        {
            // Skipped during a drag so the host's LocationChanged, raised by UpdateParentPostion,
            // does not push the float window back.
            if (parentWin == null || _floatPanleWin == null || _floatPanleWin.IsMouseDown())
            {
                return;
            }

            if (!parentWin.IsVisible)
            {
                _floatPanleWin.Hide();
                return;
            }
            if (_floatPanleWin != null)
            {
                // The divisor is read on every update rather than cached at load, so each
                // placement uses the current GetDpiScale result.
                double dDpiScale = Win32.GetDpiScale();

                System.Windows.Point pointt = this.PointToScreen(new System.Windows.Point(0, 0));

                // Example: a control at 300,150 device pixels with a divisor of 1.5 gives Left 200
                // and Top 100. Size is copied as is, since ActualWidth and ActualHeight are in WPF
                // units.
                _floatPanleWin.Left = pointt.X / dDpiScale;
                _floatPanleWin.Top = pointt.Y / dDpiScale;
                _floatPanleWin.Width = this.ActualWidth;
                _floatPanleWin.Height = this.ActualHeight;
                if (!_floatPanleWin.IsVisible)
                {
                    _floatPanleWin.Show();

                }
            }
        }

        public void UpdateParentPostion()
        {
            // Only during a drag. The host is placed at the float window origin plus the
            // host-to-control offset, for example 500 + (100 - 300) = 300 at scale 1.
            if (_floatPanleWin.IsMouseDown())
            {
                System.Windows.Point subWindowPoint = _floatPanleWin.PointToScreen(new System.Windows.Point(0, 0));
                System.Windows.Point parentWinPoint = parentWin.PointToScreen(new System.Windows.Point(0, 0));
                System.Windows.Point pointCtrl = PointToScreen(new System.Windows.Point(0, 0));

                double dDpiScale = Win32.GetDpiScale();
                parentWin.Left = subWindowPoint.X / dDpiScale + (parentWinPoint.X / dDpiScale - pointCtrl.X / dDpiScale);
                parentWin.Top = subWindowPoint.Y / dDpiScale + (parentWinPoint.Y / dDpiScale - pointCtrl.Y / dDpiScale);
            }
        }

        /// <summary>
        /// Stores the panel and forwards it at once if a float window exists. If that window
        /// already holds a panel, the new one is not added.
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
        /// Detaches the panel but keeps _panel, so the float window created on the next Loaded
        /// shows it again.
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
