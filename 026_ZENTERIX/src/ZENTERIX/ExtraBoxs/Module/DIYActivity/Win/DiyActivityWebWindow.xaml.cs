/*
 * Shows an activity page in a web view inside a window sized from the activity data, creating the
 * view lazily. ShowUrl stores the URL and size and then calls Show. The first creation happens in
 * Window_Loaded, which registers a RenraVelAPIFuction with the window's size, navigates, and sets
 * _init so that later ShowUrl calls create and navigate the view directly. Window_Unloaded
 * destroys the view. The left-button handlers drag the window and keep _mouseDown up to date, and
 * IsMouseDown reports that flag.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BelvaTra.UI;
using BelvaTra.WebViewProxy.UI;
using Zenterix.ExtraBoxs.Module.DIYActivity.RenraVel;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Win
{
    public partial class DiyActivityWebWindow : Window
    {
        public DiyActivityWebWindow()
        {
            InitializeComponent();
        }

        public void ShowUrl(ActivityDIYData diyData)
        {
            try
            {
                DataContext = diyData;

                int nWinWidth = diyData.tH5ResourceData.WinWidth;
                int nWinHeight = diyData.tH5ResourceData.WinHeight;
                // _url must be stored before Show, because the Loaded pass triggered by the first
                // Show reads it.
                _url = diyData.sJumpBrowserUrl;

                Width = nWinWidth;
                Height = nWinHeight;

                // _init is true only after Window_Loaded has done the first creation; until then,
                // Window_Loaded does the create and navigate.
                if (_init)
                {
                    // An empty URL skips creation and navigation here and in Window_Loaded alike.
                    if (_url.Length > 0)
                    {
                        floatWeb.Create();
                        floatWeb.Navigate(_url);
                    }
                }

                Show();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!_init)
                {
                    if (_url.Length > 0)
                    {
                        _init = true;
                        floatWeb.Create();
                        RenraVelAPIFuction handler = new RenraVelAPIFuction();
                        // DataContext was set by ShowUrl, so the handler gets the same WinWidth
                        // and WinHeight as the window itself.
                        var data = DataContext as ActivityDIYData;
                        handler.setSize(data.tH5ResourceData.WinWidth, data.tH5ResourceData.WinHeight);
                        floatWeb.AddApiObject(handler);
                        floatWeb.Navigate(_url);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the Create calls and releases the web view when the window unloads.
            floatWeb.Destroy();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void CloseWebViewerWin()
        {
            try
            {
                // The close is marshalled onto the UI thread so it can be requested from any
                // thread.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        Close();
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
            catch (Exception e)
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
                    // DragMove returns only once the button is released, so _mouseDown reads true
                    // for the whole drag.
                    DragMove();
                    _mouseDown = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);
                // The flag is cleared here as well, for releases that do not end a DragMove.
                _mouseDown = false;
            }
            catch (Exception ex)
            {
            }
        }

        private bool _init = false;
        private String _url = "";
        private bool _mouseDown = false;
    }
}
