/*
 * Shows an authentication page in an embedded WebBrowser and turns the page's completion signal
 * into a request for fresh verification info. Page script reaches AuthenFinished on a COM-visible
 * callback object, whose event runs AuthCallback, which drops repeats within five seconds.
 * RefreshAuthWeb drives navigation on load and on the view model's AuthRefreshEvent, ending the
 * WinINet session before loading a tokenised URL.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Runtime.InteropServices;

using BelvaTra.Login;
using Zenterix.AnchorPage.ViewModel;

namespace Zenterix.AnchorPage.View
{
    /// <summary>
    /// ComVisible is required for an object assigned to WebBrowser.ObjectForScripting, which page
    /// script reaches through window.external; the try stops handler exceptions from returning to
    /// the page.
    /// </summary>
    [ComVisible(true)]

    public class AuthenJsCallBack
    {
        public Action EventAuthBack;
        public void AuthenFinished()
        {
            try
            {
                EventAuthBack?.Invoke();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// AuthenView.xaml 的交互逻辑
    /// </summary>
    public partial class AuthenView : UserControl
    {
        AuthenJsCallBack AuthCallBack = new AuthenJsCallBack();
        /// <summary>
        /// Set at construction, so even the first page callback is dropped if it arrives within
        /// five seconds of the view being created.
        /// </summary>
        DateTime LastCallBackTime = DateTime.Now;

        public AuthenView()
        {
            InitializeComponent();
            try
            {
                if (AuthCallBack != null)
                {
                    AuthCallBack.EventAuthBack += AuthCallback;
                    AuthBrowser.ObjectForScripting = AuthCallBack;
                }

                AnchorPageVM.Instance.AuthRefreshEvent += AuthenLayout_AuthRefreshEvent;
            }
            catch
            {

            }
        }

        private void AuthCallback()
        {
            try
            {
                var span = DateTime.Now - LastCallBackTime;
                // Example: a callback 3 seconds after the last accepted one is dropped without
                // touching the timestamp; one at 6 seconds passes and resets it, so calls every 3
                // seconds get through every 6.
                if ((long)span.TotalMilliseconds <= 5000)
                {
                    LogHelper.LogInfo("call back was abandoned");
                    return;
                }

                LastCallBackTime = DateTime.Now;
                LogHelper.LogInfo("recv auth page callback");
                AnchorPageVM.Instance.ReqPresenterVerifyInfo();
            }
            catch
            {
            }


        }

        private void AuthBrowser_Navigated(object sender, NavigationEventArgs e)
        {
            try
            {

                // WebBrowser keeps its ActiveX IWebBrowser2 object in a private field; setting its
                // Silent property through reflection suppresses dialog boxes from the hosted page,
                // and a missing field or object just skips this.
                var fileInfo = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);

                if (fileInfo == null)
                {
                    return;
                }

                var axObject = fileInfo.GetValue(AuthBrowser);
                if (axObject == null)
                {
                    return;
                }

                axObject.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, axObject, new object[] { true });
            }
            catch (Exception)
            {
            }
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AnchorPageVM.Instance.ReqPresenterVerifyInfo();
            }
            catch
            {

            }
        }

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        void AuthenLayout_AuthRefreshEvent()
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    RefreshAuthWeb();
                });
            }
            catch
            {

            }
        }


        private async void RefreshAuthWeb()
        {
            try
            {
                // Ending the session clears WinINet session cookies, so the page loads under the
                // new token instead of an earlier login.
                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);

                string sBaseUrl = BelvaTra.FXService.Instance.bDevEnv ? "http://auth-test.example/p/auth/auth_peo.html?appId=APP_ID" : "https://auth.example/p/auth/auth_peo.html?appId=APP_ID";
                var sUrl = LoginService.Instance.GetWebTokenUri(sBaseUrl);

                // Only one retry: if the token URI is still empty after a one-second wait, nothing
                // navigates and the browser keeps its current page.
                if (string.IsNullOrEmpty(sUrl))
                {
                    await Task.Delay(1000);
                    sUrl = LoginService.Instance.GetWebTokenUri(sBaseUrl);
                }

                if (!string.IsNullOrEmpty(sUrl))
                {
                    AuthBrowser.Navigate(new Uri(sUrl));
                }

                LogHelper.LogInfo(sBaseUrl);
            }
            catch
            {
            }
        }

        private void btnWebAuth_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Falls back to the untokenised URL, and shell execute hands it to the system's
                // default browser.
                string sWebAuthUrl = LoginService.Instance.GetWebTokenUri("https://profile.example/index.php?m=ProfileAuth&goPage=auth_peo");

                if (string.IsNullOrEmpty(sWebAuthUrl))
                {
                    sWebAuthUrl = "https://profile.example/index.php?m=ProfileAuth&goPage=auth_peo";
                }

                Process.Start(new ProcessStartInfo
                {
                    FileName = sWebAuthUrl,
                    UseShellExecute = true
                });
            }
            catch
            {

            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshAuthWeb();
            }
            catch
            {
            }
        }
    }
}
