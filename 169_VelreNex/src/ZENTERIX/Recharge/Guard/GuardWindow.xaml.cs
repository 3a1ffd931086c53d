/*
 * Shows a draggable window that hosts floatWeb and loads a URL given by the caller. ShowUrl sizes
 * the window, stores the URL and shows it. On the first show, the Loaded handler creates floatWeb,
 * attaches a RenraVelAPIFunction object and navigates. Later ShowUrl calls create and navigate
 * directly, because _init is true by then. Unloading destroys floatWeb.
 */
using Zenterix.MsgBus;
using BelvaTra.Dispatcher;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Recharge.Guard
{
    /// <summary>
    /// GuardWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuardWindow : Window
    {
        public GuardWindow()
        {
            InitializeComponent();
        }
        private bool _init = false;
        private bool _mouseDown = false;
        private string _url = "";
        /// <summary>
        /// _url has to be set before Show, because the first Show raises Loaded, which reads _url
        /// to decide whether to set up floatWeb.
        /// </summary>
        public void ShowUrl(string url)
        {
            try
            {
                // 528 + 44 = 572 and 668 + 24 = 692, the same size later passed to setSize.
                int width = 528 + 44;
                int height = 668 + 24;
                _url = url;
                this.Width = width;
                this.Height = height;
                // On the first call _init is still false, so navigation is left to Window_Loaded.
                // An empty URL shows the window without navigating.
                if (_init && _url.Length > 0)
                {
                    floatWeb.Create();
                    floatWeb.Navigate(_url);
                }
                this.Show();
            }
            catch (Exception ex)
            {
                BelvaTra.Log.Logging.Impl.Error(ex.Message);
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setup runs at most once, and only if ShowUrl already supplied a URL. A window
                // loaded with an empty _url stays blank and leaves _init false.
                if (!_init && _url.Length > 0)
                {
                    _init = true;
                    floatWeb.Create();
                    RenraVelAPIFunction function = new RenraVelAPIFunction();
                    function.setSize(572, 692);
                    floatWeb.AddApiObject(function);
                    floatWeb.Navigate(_url);
                }
            }
            catch (Exception ex)
            {
                BelvaTra.Log.Logging.Impl.Error(ex.Message);
            }
        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            floatWeb.Destroy();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        public void CloseWebViewerWin()
        {
            try
            {
                DispatcherHelper.InvokeOnUI(new Action(() =>
                {
                    try
                    {
                        this.Close();
                    }
                    catch (Exception excep)
                    {
                    }
                }));
            }
            catch (Exception excep)
            {
            }
        }
        public bool IsMouseDown()
        {
            return _mouseDown;
        }
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    _mouseDown = true;
                    // DragMove returns only after the drag ends, so _mouseDown is true for exactly
                    // the length of the move.
                    this.DragMove();
                    _mouseDown = false;
                }
            }
            catch (Exception excep)
            {

            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);
                _mouseDown = false;
            }
            catch (Exception excep)
            {

            }
        }
    }
}
