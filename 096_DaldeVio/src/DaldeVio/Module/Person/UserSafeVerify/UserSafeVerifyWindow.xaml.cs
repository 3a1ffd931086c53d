/*
 * Hosts a verification web page in a draggable window and exposes UserSaveVerifyScript to the
 * page's script. On load, the window navigates to an address built by LoginService from one of two
 * destinations, chosen by the development-environment flag. The script pulls verification data,
 * the device identifier and query data through the exposed methods. It reports back through two
 * delegates the window wires up: a success callback closes the window, and an open-url request
 * launches only absolute http or https addresses through the shell.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.UI;

namespace DaldeVio.Module.Person.UserSafeVerify
{
    /// <summary>
    /// Interaction logic for UserSafeVerifyWindow.xaml
    /// </summary>
    public partial class UserSafeVerifyWindow : Window
    {
        UserSaveVerifyScript jsScript = new UserSaveVerifyScript();

        public UserSafeVerifyWindow()
        {
            InitializeComponent();

            // Wired before the script object is handed to the page so its callbacks already reach
            // this window; an unset delegate would be skipped by the script object's
            // null-conditional invoke.
            jsScript.EventVerifySDKCallback = OnVerifySDKCallback;
            jsScript.EventOpenUrl = OnJsOpenUrlCallback;
            webCtrl.ObjectForScripting = jsScript;
        }

        //验证成功Js回调
        private void OnVerifySDKCallback(string sData)
        {
            try
            {
                // Close is queued through Helper.InvokeOnUIAsync rather than called directly; the
                // received data is not used.
                Helper.InvokeOnUIAsync(new Action(Close));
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
                Helper.InvokeOnUIAsync(new Action(() =>
                {
                    if (!string.IsNullOrEmpty(sUrl))
                    {
                        try
                        {
                            // Anything but an absolute http or https address, such as a relative
                            // path or a file: or mailto: address, is dropped without logging.
                            if (!Uri.TryCreate(sUrl, UriKind.Absolute, out Uri uri)
                                || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                            {
                                return;
                            }

                            // With UseShellExecute the address is opened by the system's default
                            // handler for its scheme, not run as a program.
                            Process.Start(new ProcessStartInfo()
                            {
                                FileName = sUrl,
                                UseShellExecute = true,
                            });
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    }
                }));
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
                string dstUrl = "https://aq.safeverify.example/p/safe_redirect/safe_redirect.html";
                if(FXService.Instance.bDevEnv)
                {
                    dstUrl = "http://aq-test.safeverify.example/p/safe_redirect/safe_redirect.html";
                }

                string strUrl = LoginService.Instance.GetWebTokenUri(dstUrl);
                webCtrl.Navigate(strUrl, false);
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
                // DragMove throws unless the left button is down, so the press state is checked
                // first.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

    /// <summary>
    /// ComVisible exposes the public members to COM, which script access through ObjectForScripting
    /// depends on.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class UserSaveVerifyScript
    {
        public string HYUDBMSDKCommon()
        {
            try
            {
                return LoginService.Instance.GetSafeVerifyData(FXService.Instance.UserId().lUid);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return "";
        }

        public void HYUDBVerifySDKCallback(string data)
        {
            try
            {
                EventVerifySDKCallback?.Invoke(data);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public string getDeviceInfo()
        {
            try
            {
                return FXService.Instance.UserId().sGuid;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return "";
        }

        /// <summary>
        /// Unlike the other methods, an exception here is not caught and goes back to the calling
        /// script.
        /// </summary>
        public string HYUDBMSDKQUrlCommon()
        {
            return LoginService.Instance.GetQUrlData();
        }

        public void HYUDBMSDKOpenUrl(string url)
        {
            try
            {
                EventOpenUrl?.Invoke(url);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public Action<string> EventVerifySDKCallback;
        public Action<string> EventOpenUrl;
    }
}
