/*
 * Keeps a small companion window pinned to the main window. It listens to the main window's move,
 * resize, visibility and minimize events, and repositions, shows or hides itself to match.
 * UpdatePosition works out the position from the main window's screen origin and size, using a DPI
 * scale cached in _dpiScale. That scale is refreshed when this window's own DPI changes. Once
 * loaded, the window registers itself with FXService.
 */
using System;
using System.Windows;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using MainWindow = DaldeVio.MainWindow;

namespace TorbeRen.MainFrame
{
    /// <summary>
    /// TopWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TopWindow
    {
        MainWindow _mainWindow;
        private double _dpiScale;
        public TopWindow(MainWindow mainWindow)
        {
            InitializeComponent();
            DataContext = new TopVm();
            _mainWindow = mainWindow;
            _mainWindow.LocationChanged += MainWindow_LocationChanged;
            _mainWindow.IsVisibleChanged += MainWindow_IsVisibleChanged;
            _mainWindow.SizeChanged += MainWindow_SizeChanged;
            _mainWindow.StateChanged += _mainWindow_StateChanged;
            DpiChanged += MainWindow_DpiChanged;
            // The scale is cached here so UpdatePosition can run before any DPI change arrives; a
            // value near zero makes UpdatePosition do nothing.
            _dpiScale = DPIHelper.GetDpiFromVisual(_mainWindow);
            // FXService only sees this window after Loaded fires, not at construction.
            Loaded += (sender, args) =>
            {
                FXService.Instance.TopMainWnd = this;
            };
            
        }

        private void _mainWindow_StateChanged(object? sender, EventArgs e)
        {
            if (_mainWindow.WindowState == WindowState.Minimized)
            {
                Hide();
            }
            else
            {
                Show();
            }
           
        }

        private void MainWindow_SizeChanged(object? sender, SizeChangedEventArgs e)
        {
           UpdatePosition();
        }

        private void MainWindow_DpiChanged(object? sender, DpiChangedEventArgs e)
        {
            try
            {
                double dpiScale = DPIHelper.GetDpiFromVisual(_mainWindow);
                // An unchanged scale (within 0.00001) is ignored, so repeated notifications do not
                // move the window.
                if (Math.Abs(dpiScale - _dpiScale) < 0.00001)
                {
                    return;
                }

                _dpiScale = dpiScale;
                UpdatePosition();
            }
            catch (Exception)
            {
            }
        }

        private void MainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString() ?? "false"))
                {
                    // The position is set before Show so the window appears at its new place.
                    UpdatePosition();
                    Show();
                }
                else
                {
                    Hide();
                }
            }
            catch (Exception)
            {
            }
        }

        private void MainWindow_LocationChanged(object? sender, EventArgs e)
        {
            UpdatePosition();
        }

        private void UpdatePosition()
        {
            try
            {
                // The scale check guards the divisions below against zero.
                if (_mainWindow.IsVisible && Math.Abs(_dpiScale) > 0.0001)
                {
                    
                        // PointToScreen returns device pixels while Left and ActualWidth are in
                        // device-independent units, so the point is divided by the scale, and the
                        // top-left corner lands at the main window's centre. Example: origin (300,
                        // 150), scale 1.5 and size 800x600 give Left = 200 + 400 = 600 and Top =
                        // 100 + 300 = 400.
                        var p = _mainWindow.PointToScreen(new Point(0, 0));
                        this.Left = p.X / _dpiScale + _mainWindow.ActualWidth / 2; 
                        this.Top = p.Y / _dpiScale + _mainWindow.ActualHeight / 2;
                    
                }
            }
            catch (Exception)
            {
            }
        }
    }

    public class TopVm : ViewModelBase
    {
        /// <summary>
        /// Each read builds a new command whose action does nothing.
        /// </summary>
        public DelegateCommand AltDoNothingCommand =>
            new DelegateCommand(obj => { });
    }
}
