/*
 * Window that hosts an off-screen web view for third-party login pages. The caller sets the page
 * with InitUrl, and optionally a close action, before the window loads. On Loaded the window
 * subscribes to LoginProxyService.OnCallSuccess, creates the web view and navigates to the stored
 * address. On Unloaded it destroys the view and unsubscribes. The web view gets an
 * H5ThirdLoginJsCallBack holding this window as its script object. JsCallTo passes the returned
 * codes to LoginThirdAsync on the UI thread and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BelvaTra.UI;
using BelvaTra.WebViewProxy.UI;

namespace BelvaTra.LoginAgent.Module.H5Third
{
    public partial class H5ThirdLoginWnd : Window
    {
        /// <summary>
        /// Read once on Loaded; if InitUrl was not called before then, an empty address is
        /// navigated.
        /// </summary>
        internal string m_sNavigateUrl { get; set; } = "";

        private WebViewOsr _webViewCtrl;

        private Action ActWndClosed { get; set; }

        private IntPtr hwndParent = IntPtr.Zero;

        public H5ThirdLoginWnd(LoginProxyService.ThirdType type)
        {
            InitializeComponent();
            try
            {
                Loaded += ThirdLoginWnd_Loaded;
                Unloaded += H5ThirdLoginWnd_Unloaded;
                // Reactivates the owner while closing, so focus goes back to the parent window.
                this.Closing += (z, v) => { Owner?.Activate(); };
                Closed += ThirdWindow_Closed;
            }
            catch
            {
            }
        }

        private void H5ThirdLoginWnd_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing to release when no web view was created.
                if (_webViewCtrl == null)
                {
                    return;
                }

                _webViewCtrl.Destroy();
                BrowerGrid.Children.Remove(_webViewCtrl);
                _webViewCtrl = null;
                LoginProxyService.Instance.OnCallSuccess -= QRCodeWnd_LoginSuccess;
            }
            catch
            {
            }
        }

        public bool CreateWebView()
        {
            try
            {
                // Reuses an existing view. Returns false only when creating the view throws.
                if (_webViewCtrl != null)
                {
                    return true;
                }

                _webViewCtrl = new WebViewOsr();
                BrowerGrid.Children.Add(_webViewCtrl);
                _webViewCtrl.WebViewType = 1;
                _webViewCtrl.InspectorPath = "D:\\front_end\\inspector.html";
                // The script object gets this window, so page callbacks can reach it.
                _webViewCtrl.ObjectForScripting = new H5ThirdLoginJsCallBack(this);
                _webViewCtrl.Create();
                return true;
            }
            catch
            {
            }

            return false;
        }

        public void JsCallTo(LoginProxyService.ThirdType type, string accessCode, string elriliaCode)
        {
            // Window operations such as Close must run on the UI thread. LoginThirdAsync is not
            // awaited, so the window closes right after the request starts.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    LoginProxyService.Instance.LoginThirdAsync(type, accessCode, elriliaCode);
                    this.Close();
                }
                catch
                {
                }
            });
        }

        private void ThirdLoginWnd_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoginProxyService.Instance.OnCallSuccess += QRCodeWnd_LoginSuccess;
                CreateWebView();
                // If creating the view failed, _webViewCtrl is null here; the resulting exception
                // is swallowed and nothing is shown.
                _webViewCtrl.Navigate(m_sNavigateUrl, false);
            }
            catch
            {
            }
        }

        private void QRCodeWnd_LoginSuccess(string arg1, string arg2)
        {
            // Raised by the login service, so the close action is queued onto the UI thread.
            // Nothing runs when no action was set.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    ActWndClosed?.Invoke();
                }
                catch
                {
                }
            });
        }

        private void OnCloseClick(object sender, MouseButtonEventArgs e)
        {
            this.Close();

            // The window closes first; then, in login mode 1, the normal login window is
            // requested.
            if (LoginProxyService.Instance.iLoginModel == 1)
            {
                LoginProxyService.Instance.OnShowNormalLoginWnd?.Invoke();
            }
        }

        public void ShowWindowDialog(bool bModal)
        {
            if (bModal)
            {
                // ShowDialog blocks the caller until the window closes; Show returns at once.
                this.ShowDialog();
            }
            else
            {
                this.Show();
            }
        }

        public void InitUrl(string sUrl)
        {
            try
            {
                m_sNavigateUrl = sUrl;
            }
            catch
            {
            }
        }

        public void SetWindowClosedAction(Action act)
        {
            ActWndClosed = act;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, hence the check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch
            {
            }
        }
    }
}
