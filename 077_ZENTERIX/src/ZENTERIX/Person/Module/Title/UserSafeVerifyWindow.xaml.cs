/*
 * Shows a movable dialog that loads a verification web page and exposes a script object to it. The
 * page calls UserSaveVerifyScript for verification data, a device id and query data. It reports
 * back through two callbacks the window wires in its constructor. A verification callback closes
 * the window, and an open-URL request launches an absolute http or https address in the default
 * program. Both callbacks are marshaled to the UI thread before they touch the window or start a
 * process.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.UI;
using BelvaTra.WebViewProxy;
using BelvaTra.WebViewProxy.UI;

namespace Zenterix.Person.Module.Title
{
    /// <summary>
    /// UserSafeVerifyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserSafeVerifyWindow : Window
    {
        /// <summary>
        /// One script object per window; its callbacks are set in the constructor.
        /// </summary>
        private UserSaveVerifyScript jsScript = new UserSaveVerifyScript();

        public UserSafeVerifyWindow()
        {
            InitializeComponent();
            jsScript.EventVerifySDKCallback = OnVerifySDKCallback;
            jsScript.EventOpenUrl = OnJsOpenUrlCallback;
            // Assigned in the constructor, before Window_Loaded navigates, so the page can reach
            // the script object from its first script.
            webCtrl.ObjectForScripting = jsScript;
        }

        private void OnVerifySDKCallback(string sData)
        {
            try
            {
                // Any verification callback closes the window, whatever its data. Closing ends
                // ShowDialog in TitleVM.OnShowUserSafeVerifyWnd, which then clears its window
                // field.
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
                    if (!string.IsNullOrEmpty(sUrl))
                    {
                        try
                        {
                            // Only absolute URLs with the http or https scheme are launched; a
                            // relative path or any other scheme is ignored.
                            if (!Uri.TryCreate(sUrl, UriKind.Absolute, out Uri uri)
                                || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                                return;
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                            {
                                FileName = sUrl,
                                UseShellExecute = true // use ShellExecute to open with default program
                            });
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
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
                string url = "https://aq.safecheck.example/p/safe_redirect/safe_redirect.html";
                // The development flag switches to the test page; either address is passed through
                // GetWebTokenUri before navigation.
                if (FXService.Instance.bDevEnv)
                    url = "http://aq-test.safecheck.example/p/safe_redirect/safe_redirect.html";
                var urlnew = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(url);
                    webCtrl.Navigate(urlnew);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
        }


        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove requires the left button to be pressed, so this check avoids the
                // exception it would raise otherwise.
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
            Close();
        }
    }

    /// <summary>
    /// javascript 脚本处理逻辑
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class UserSaveVerifyScript
    {
        /// <summary>
        /// 验证SDK回调
        /// </summary>
        public Action<string> EventVerifySDKCallback;

        /// <summary>
        /// Receives URLs the page asks to open; the window checks the scheme before launching them.
        /// </summary>
        public Action<string> EventOpenUrl;

        /// <summary>
        /// Returns the login service's verification data for the current uid, or an empty string if
        /// that lookup throws.
        /// </summary>
        public string HYUDBMSDKCommon()
        {
            try
            {
                return LoginService.Instance.GetSafeVerifyData((BelvaTra.FXService.Instance.UserId()).lUid);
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

        /// <summary>
        /// Returns the GUID from the current user id as the device info, or an empty string if
        /// reading it throws.
        /// </summary>
        public string getDeviceInfo()
        {
            try
            {
                return (FXService.Instance.UserId()).sGuid;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Unlike the other methods on this object, this one does not catch exceptions itself.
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
    }
}
