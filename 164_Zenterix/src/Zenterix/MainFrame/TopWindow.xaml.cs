/*
 * Keeps a companion window tied to the main window. The constructor subscribes to the main
 * window's location, visibility, size and state events and to this window's own DPI change. Each
 * handler then repositions, hides or shows this window. UpdatePosition places its top-left corner
 * at the main window's center, converting screen pixels with the cached DPI scale. SkinHelper
 * holds the global dark-skin flag that ModInterface.UpdateSkinType sets.
 */
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using DaldeVio;
using System;
using System.Windows;

namespace Zenterix.MainFrame
{
    /// <summary>
    /// 置顶窗口，解决调用showwindow后主窗口落后于主窗口问题
    /// </summary>
    public partial class TopWindow : Window
    {
        private MainWindow _mainWindow;
        private double _dpiScale;
        public TopWindow(MainWindow mainWindow)
        {
            InitializeComponent();
            DataContext = new TopVm();
            this._mainWindow = mainWindow;
            _mainWindow.LocationChanged += MainWindow_LocationChanged;
            _mainWindow.IsVisibleChanged += MainWindow_IsVisibleChanged;
            _mainWindow.SizeChanged += MainWindow_SizeChanged;
            _mainWindow.StateChanged += _mainWindow_StateChanged;
            DpiChanged += MainWindow_DpiChanged;
            // The scale is cached here. A zero value makes UpdatePosition skip repositioning,
            // which avoids dividing by zero.
            _dpiScale = DPIHelper.GetDpiFromVisual(_mainWindow);
            Loaded += (sender, args) =>
            {
                // The window registers itself with FXService only once it has loaded.
                FXService.Instance.TopMainWnd = this;
            };
        }

        /// <summary>
        /// 最小化后隐去背后窗口
        /// </summary>
        private void _mainWindow_StateChanged(object sender, EventArgs e)
        {
            try
            {
                // Minimizing the main window hides this one, and any other state shows it again.
                if (_mainWindow.WindowState == WindowState.Minimized)
                {
                    Hide();
                    return;
                }

                Show();
            }
            catch
            {

            }

        }

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {            
            UpdatePosition();
        }

        /// <summary>
        /// 缩放
        /// </summary>
        private void MainWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            try
            {
                var dpiScale = DPIHelper.GetDpiFromVisual(_mainWindow);
                // The tolerance compare skips repositioning when the DPI change leaves the main
                // window's scale the same.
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
                // NewValue is a boxed bool, so its text is "True" or "False", and both parse.
                if (bool.Parse(e.NewValue.ToString() ?? "false"))
                {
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

        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            UpdatePosition();
        }/// <summary>
         /// 更新位置
         /// </summary>
        private void UpdatePosition()
        {
            try
            {
                if (_mainWindow.IsVisible && Math.Abs(_dpiScale) > 0.0001)
                {
                    var point = _mainWindow.PointToScreen(new Point());
                    // Example: the main window at screen pixels (300, 200), _dpiScale 1.5, and a
                    // size of 800 by 600 give Left 200 + 400 = 600 and Top 133.3 + 300 = 433.3.
                    Left = point.X / _dpiScale + _mainWindow.ActualWidth / 2;
                    Top = point.Y / _dpiScale + _mainWindow.ActualHeight / 2;
                }
            }
            catch (Exception)
            {

            }

        }
    }



    public class SkinHelper
    {
        public static bool bDarkSkin { get; set; } = true;
    }

    

}
