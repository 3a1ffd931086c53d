/*
 * Hosts an activity page in a floating web view next to a WebViewFramePanel frame, with both sized
 * from the activity data. The constructor hooks the init-finish events of floatPanel and floatWeb.
 * Each handler sets its own flag, and whichever event arrives second attaches floatPanel to the
 * web view's float window; the panel handler also puts _frame into floatPanel. ShowUrl sets the
 * data and size, then navigates and shows the window. Closing starts from either the frame's close
 * button or CloseWebViewerWin, and both remove the panel before calling Close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.UI.Controls.Buttons;
using BelvaTra.WebViewProxy.UI;
using BelvaTra.UI;
using Zenterix.ExtraBoxs.Module.DIYActivity.RenraVel;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using BelvaTra.FloatCtrl;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Win
{
    public partial class DiyActivityFloatWebWindow : Window
    {
        public DiyActivityFloatWebWindow()
        {
            InitializeComponent();

            floatPanel.InitialFinish += FloatPanelInitFinish;
            // _frame is created by its field initializer, which runs before this constructor body,
            // so it already exists when it is subscribed here.
            _frame.CloseEvent += OnCloseEvent;

            floatWeb.InitialFinish += WebInitFinish;
            // The API object is handed to floatWeb in the constructor, so it is in place before
            // ShowUrl navigates to any page.
            RenraVel.RenraVelAPIFuction handler = new RenraVelAPIFuction();
            floatWeb.SetApiObject(handler);
        }

        private void OnCloseEvent(object sender, EventArgs e)
        {
            try
            {
                // The main window is activated first so that focus goes back to it as this window
                // closes.
                Application.Current.MainWindow.Activate();
                floatPanel?.RemovePanel();
                Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void WebInitFinish(object sender, EventArgs e)
        {
            try
            {
                _bWebInitFinish = true;
                // The two init events can arrive in either order; checking both flags here and in
                // FloatPanelInitFinish means the owner is set once, by whichever event comes last.
                if (_bWebInitFinish && _bFloatPanelInitFinish)
                {
                    floatPanel.SetOwner(floatWeb.GetFloatWindow());
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void FloatPanelInitFinish(object sender, EventArgs e)
        {
            try
            {
                _bFloatPanelInitFinish = true;
                if (_bWebInitFinish && _bFloatPanelInitFinish)
                {
                    floatPanel.SetOwner(floatWeb.GetFloatWindow());
                }

                // The frame is placed into floatPanel on every panel init, whether or not the web
                // view has finished.
                floatPanel.SetPanel(_frame);
            }
            catch (Exception ex)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public void ShowUrl(ActivityDIYData diyData)
        {
            try
            {
                DataContext = diyData;
                _frame.SetDataContext(diyData);

                // The window and the frame take the same size; for example, WinWidth 400 and
                // WinHeight 300 give a 400x300 window and a 400x300 frame.
                int nWinWidth = diyData.tH5ResourceData.WinWidth;
                int nWinHeight = diyData.tH5ResourceData.WinHeight;
                string sUrl = diyData.sJumpBrowserUrl;

                Width = nWinWidth;
                Height = nWinHeight;
                _frame.Width = nWinWidth;
                _frame.Height = nWinHeight;

                floatWeb.Navigate(sUrl);
                Show();
            }
            catch (Exception e)
            {
            }
        }

        public void CloseWebViewerWin()
        {
            // Close is queued onto the UI thread, so callers on other threads can use this method.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    floatPanel?.RemovePanel();
                    Close();
                }
                catch (Exception e)
                {
                }
            });
        }

        private bool _bFloatPanelInitFinish = false;
        private bool _bWebInitFinish = false;
        private WebViewFramePanel _frame = new WebViewFramePanel();
    }
}
