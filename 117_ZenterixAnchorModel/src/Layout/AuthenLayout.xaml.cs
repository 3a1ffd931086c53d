/*
 * Hosts an embedded web page for identity verification and keeps it in step with the presenter's
 * verification state. A script-callable object is given to the browser as its scripting object.
 * When the page calls AuthenFinished, the control drops repeat calls that come within five seconds
 * and asks AnchorViewModel to refresh the verification state. The view model's AuthRefreshEvent is
 * moved onto the UI thread and reloads the page after ending the WinINet browser session. Every
 * handler swallows its exceptions, so no failure escapes into the UI.
 */
using Zenterix.AnchorModel.ViewModel;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Zenterix.MsgBus;


namespace Zenterix.AnchorModel.Layout
{
    /// <summary>
    /// ComVisible is needed so the WPF WebBrowser can expose this object to page script through
    /// window.external.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class AuthenJsCallBack {

        /// <summary>
        /// Set by the owning control; while it is null, AuthenFinished does nothing.
        /// </summary>
        public Action EventAuthBack;

        /// <summary>
        /// Entry point called from page script; handler exceptions are swallowed so none travel
        /// back into the script host.
        /// </summary>
        public void AuthenFinished() {
            try {
                EventAuthBack?.Invoke();
            }catch(Exception) {
                //ignore
            }
        }
    }

    /// <summary>
    /// AuthenLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AuthenLayout : UserControl
    {
        /// <summary>
        /// Starts at construction time, so a callback within the first five seconds after the
        /// control is created is also dropped.
        /// </summary>
        private DateTime LastCallBackTime = System.DateTime.Now;
        private AuthenJsCallBack AuthCallBack = new AuthenJsCallBack();

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        /// <summary>
        /// The browser session is to be terminated.
        /// This value is used to send a request to the server to destroy all client information for the corresponding session.
        /// </summary>
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        public AuthenLayout()
        {
            InitializeComponent();
            try {

                if (this.AuthCallBack != null) {
                    // The same instance is subscribed here and then exposed to the page, so a
                    // script call ends in AuthCallback.
                    this.AuthCallBack.EventAuthBack += AuthCallback;
                    this.AuthBrowser.ObjectForScripting = this.AuthCallBack;
                }

                AnchorViewModel.Instance.AuthRefreshEvent += AuthenLayout_AuthRefreshEvent;

            } catch { } 
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try {
                RefreshAuthWeb();
            } catch { }
        }

        private void AuthCallback() {
            try {

                // Throttle: with the last accepted call at 0s, a call at 3s is dropped, one at 7s
                // passes and resets the mark, and one at 10s is dropped again.
                if ((long)(DateTime.Now - this.LastCallBackTime).TotalMilliseconds <= 1000 * 5) {
                    Logging.Impl.Info("call back was abandoned", null);
                    return;
                }
                
                LastCallBackTime = DateTime.Now;
                Logging.Impl.Info("recv callback", null);

                AnchorViewModel.Instance.RefreshPresenterAuthState(); //更新认证信息

            } catch { }
        }

        private void AuthenLayout_AuthRefreshEvent()
        {
            try {
                // The event can be raised off the UI thread, and AuthBrowser may only be touched
                // on the thread that owns it.
                DispatcherHelper.InvokeOnUIAsync(() => {
                    RefreshAuthWeb();
                });
                
            } catch { }

        }

        /// <summary>
        /// 刷新认证页面
        /// </summary>
        private void RefreshAuthWeb()
        {
            try
            {
                // Runs before every navigation so each reload starts a fresh WinINet session
                // instead of reusing the previous session's data.
                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
                string sUrl=AnchorViewModel.Instance.GetAuthenWebUrl();
                // On an empty URL the page is left as it is, but the URL is still logged; a
                // malformed URL throws in the Uri constructor and is swallowed.
                if (!string.IsNullOrEmpty(sUrl))
                {
                    this.AuthBrowser.Navigate(new Uri(sUrl));
                }

                Logging.Impl.Info(sUrl,null);

            }
            catch { }
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AnchorViewModel.Instance.RefreshPresenterAuthState(); //更新认证信息
            }
            catch { }
        }

        private void btnWebAuth_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Asks CenterInfo for a token-carrying form of the fixed verification page and
                // falls back to the plain page address when it returns nothing.
                var url = CenterInfo.Instance.GetWebtokenUri("https://account.example/index.php?m=ProfileAuth&goPage=auth_peo");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://account.example/index.php?m=ProfileAuth&goPage=auth_peo";
                }
                // UseShellExecute must be true for Process.Start to open a URL in the default
                // browser rather than treat it as an executable.
                Process.Start(new ProcessStartInfo()
                {
                    FileName = url,
                    UseShellExecute = true
                });
            }
            catch { }

        }

        /// <summary>
        /// 加载完成之后关闭脚本错误提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AuthBrowser_Navigated(object sender, NavigationEventArgs e)
        {
            try
            {
                //禁止脚本错误 关闭JS错误
                var fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // Reads WPF's private field by name; if the field does not exist or the ActiveX
                // object is not yet created, the method returns and script error prompts stay on.
                if (fiComWebBrowser == null)
                    return;
                var objComWebBrowser = fiComWebBrowser.GetValue(this.AuthBrowser);
                if (objComWebBrowser == null)
                    return;
                // The setting is applied again after each navigation.
                objComWebBrowser.GetType().InvokeMember("Silent", System.Reflection.BindingFlags.SetProperty, null, objComWebBrowser, new object[] { true });

            }
            catch
            { 
            }
        }
    }
}
