/*
 * Window hosting a web control that loads a security verification page. A UserSaveVerifyScript
 * object is exposed to the page as its scripting object, and the page calls it for data and to
 * report back. A verification callback closes the window. Open-URL requests are passed to the
 * default browser only when they are absolute http or https addresses.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using BelvaTra.WebViewProxy.UI;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace DaldeVio.Module.Person.UserSafeVerify
{
    /// <summary>
    /// UserSafeVerifyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserSafeVerifyWindow : Window
    {
        /// <summary>
        /// One script object per window. Its callbacks are assigned in the constructor before it is
        /// handed to the web control.
        /// </summary>
        private UserSaveVerifyScript jsScript = new UserSaveVerifyScript();

        public UserSafeVerifyWindow()
        {
            InitializeComponent();

            jsScript.EventVerifySDKCallback = OnVerifySDKCallback;
            jsScript.EventOpenUrl = OnJsOpenUrlCallback;
            webCtrl.ObjectForScripting = jsScript;
        }

        private void OnVerifySDKCallback(string sData)
        {
            try
            {
                // The callback data is ignored; any verification callback queues `Close` on the UI
                // thread.
                Helper.InvokeOnUIAsync(Close);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnJsOpenUrlCallback(string sUrl)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    if (string.IsNullOrEmpty(sUrl))
                    {
                        return;
                    }
                    // Relative URLs and any scheme other than http or https, such as file, are
                    // logged and ignored.
                    if (!Uri.TryCreate(sUrl, UriKind.Absolute, out var uri)
                        || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                    {
                        LogHelper.LogError("OpenUrl ignored: unsupported url scheme");
                        return;
                    }
                    try
                    {
                        var startInfo = new ProcessStartInfo(uri.AbsoluteUri);
                        startInfo.UseShellExecute = true;
                        Process.Start(startInfo);
                    }
                    catch (Exception exception)
                    {
                        LogHelper.LogError(exception.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The development environment uses a plain-http test host.
                string url = "https://aq.streamhub.example/p/safe_redirect/safe_redirect.html";
                if (FXService.Instance.bDevEnv)
                {
                    url = "http://aq-test.streamhub.example/p/safe_redirect/safe_redirect.html";
                }
                // The page is loaded through the token-wrapped form of the URL from LoginService.
                var webTokenUrl = LoginService.Instance.GetWebTokenUri(url);
                webCtrl.Navigate(webTokenUrl, false);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // `DragMove` throws `InvalidOperationException` unless the left button is down, so
                // it is called only while the button is pressed.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
