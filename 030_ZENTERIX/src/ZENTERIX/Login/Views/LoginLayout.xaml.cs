/*
 * Code-behind for a login panel that checks the agreement checkbox on each login button, then
 * either asks the shared LoginServer view model to log in with entered credentials or opens a
 * modal third-party or QR-code window. For the third-party modes, a handler first closes the login
 * window through LoginServer and shows the dialog owned by the main window. Once the dialog
 * returns, it reads the code the dialog left and forwards it to the matching LoginServer request.
 * Refusals and browser warnings are posted as message-box requests through Impl rather than shown
 * directly, and handlers swallow exceptions so a failing step leaves the panel as it was.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Zenterix.Login.Control;
using System.Windows.Threading;
using System.Diagnostics;
using System.Web;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using System.Security.Cryptography;
using Zenterix.MessageBus.CmdWin;
using Zenterix.Login.Procedure.Windows;


namespace Zenterix.Login.Views
{ 
    using Convert = System.Convert;
    using static Zenterix.MessageBus.CommImpl;
    public partial class LoginLayout : Grid
    {
        /// <summary>
        /// Holds whichever third-party dialog was shown last; each click replaces it, and its
        /// ThirdLoginCode is read right after ShowDialog returns.
        /// </summary>
        private ThirdLoginWindow ThirdLoginWnd;
        private QRCodeWnd QRCodeLoginWnd;


        public LoginLayout()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Credential login: after the agreement check, the view model held by LoginServer does the
        /// work using whatever the panel has bound into it.
        /// </summary>
        private void Login_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                //判断是否禁止登陆
                if (LicenseCheck.IsChecked == false)
                {
                    // IsChecked is a nullable bool, so only an explicit false blocks login; the
                    // request hides Cancel to give an OK-only notice, and the handler returns
                    // before any login work.
                    MessageBoxReq InReq = new MessageBoxReq();
                    InReq.MsgText = "同意《星澜用户协议》和《隐私政策》后才可以登录！";
                    InReq.CancelVisible = false;
                    Impl.PostMessage(InReq);
                    return;
                }
                // LoginVm may not be set yet, in which case the click does nothing.
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginRequest();
                }
            }
            catch
            {                
            }
        }

        /// <summary>
        /// Order matters here: close the login window, show the modal third-party dialog, then read
        /// its code and send it to the server only if one came back.
        /// </summary>
        private void WeiXinLoginButton_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                //判断是否禁止登陆
                if (LicenseCheck.IsChecked == false)
                {
                    MessageBoxReq InReq = new MessageBoxReq();
                    InReq.MsgText = "同意《星澜用户协议》和《隐私政策》后才可以登录！";
                    InReq.CancelVisible = false;
                    Impl.PostMessage(InReq);
                    return;
                }
                LoginServer.Instance().CloseLoginWnd();
                ThirdLoginWnd = new WxLoginWindow();
                // Making the main window the owner keeps the modal dialog tied to and above it.
                ThirdLoginWnd.Owner = Application.Current.MainWindow;
                ThirdLoginWnd.InitLoginInfo(ThirdLoginWindow.ThirdLoginMode.LoginMode_Weixin);
                // ShowDialog blocks until the dialog closes, so the code below sees the result of
                // the finished third-party flow.
                ThirdLoginWnd.ShowDialog();
                string c = ThirdLoginWnd.ThirdLoginCode;
                // An empty code means the user did not complete the login, so no server request is
                // made.
                if (c.Length == 0)//code为空说明没有登录
                    return;
                   
                //微信数据
                LoginServer.Instance().WeiXinLoginRequest(c.ToString());
            }
            catch (Exception)
            {
 
            }
        }

        /// <summary>
        /// Same flow as the WeiXin handler, using the QQ mode and QQLoginRequest.
        /// </summary>
        private void QQLoginButton_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                //判断是否禁止登陆
                if (LicenseCheck.IsChecked == false)
                {
                    MessageBoxReq InReq = new MessageBoxReq();
                    InReq.MsgText = "同意《星澜用户协议》和《隐私政策》后才可以登录！";
                    InReq.CancelVisible = false;
                    Impl.PostMessage(InReq);
                    return;
                }
                LoginServer.Instance().CloseLoginWnd();
                ThirdLoginWnd = new QQLoginWindow();
                ThirdLoginWnd.Owner = Application.Current.MainWindow;
                ThirdLoginWnd.InitLoginInfo(ThirdLoginWindow.ThirdLoginMode.LoginMode_QQ);
                ThirdLoginWnd.ShowDialog();
                string c = ThirdLoginWnd.ThirdLoginCode;
                if (c.Length == 0)
                    return;
                LoginServer.Instance().QQLoginRequest(c.ToString());
            }
            catch (Exception)
            {

            }
        }
        
        /// <summary>
        /// Same flow as the WeiXin handler, using the Sina mode and SinaLoginRequest.
        /// </summary>
        private void SinaLoginButton_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                //判断是否禁止登陆
                if (LicenseCheck.IsChecked == false)
                {
                    MessageBoxReq InReq = new MessageBoxReq();
                    InReq.MsgText = "同意《星澜用户协议》和《隐私政策》后才可以登录！";
                    InReq.CancelVisible = false;
                    Impl.PostMessage(InReq);
                    return;
                }
                LoginServer.Instance().CloseLoginWnd();
                ThirdLoginWnd = new WeiBoLoginWindow();
                ThirdLoginWnd.Owner = Application.Current.MainWindow;
                ThirdLoginWnd.InitLoginInfo(ThirdLoginWindow.ThirdLoginMode.LoginMode_Sina);
                ThirdLoginWnd.ShowDialog();
                string c = ThirdLoginWnd.ThirdLoginCode;
                if (c.Length == 0)
                    return;
                LoginServer.Instance().SinaLoginRequest(c.ToString());
            }
            catch (Exception)
            {
 
            }
        }

        /// <summary>
        /// Unlike the third-party handlers, nothing is read back after the dialog closes; QRCodeWnd
        /// carries out the login on its own.
        /// </summary>
        private void QRCodeButton_Click(Object sender, RoutedEventArgs e)
        {
            //转到QR页面登录
            try
            {
                //判断是否禁止登陆
                if (LicenseCheck.IsChecked == false)
                {
                    MessageBoxReq InReq = new MessageBoxReq();
                    InReq.MsgText = "同意《星澜用户协议》和《隐私政策》后才可以登录！";
                    InReq.CancelVisible = false;
                    Impl.PostMessage(InReq);
                    return;
                }
                LoginServer.Instance().CloseLoginWnd();
                QRCodeLoginWnd = new QRCodeWnd();
                QRCodeLoginWnd.Owner = Application.Current.MainWindow;
                QRCodeLoginWnd.ShowDialog();
            }
            catch (Exception)
            {
 
            }
        }


        /// <summary>
        /// Enter anywhere in the panel triggers credential login, but only while the login button
        /// is visible, so other panel states ignore the key.
        /// </summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    if (LoginBtn.Visibility == System.Windows.Visibility.Visible)
                    {
                        // Moving focus to the button first takes it away from the input box. For
                        // TextBox bindings on the default LostFocus trigger, this pushes the typed
                        // text into the view model before LoginRequest reads it.
                        LoginBtn.Focus();
                        if (LoginServer.Instance().LoginVm != null)
                        {

                            LoginServer.Instance().LoginVm.LoginRequest();
                        }
                    }

                }
            }
            catch (Exception)
            { 
            }
        }

        /// <summary>
        /// A Hyperlink outside a navigation host does not open its target by itself, so the link is
        /// handed to Process.Start here.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports whether the installed browser's major version is at least 9. Each failed check
        /// posts a rich message with a download link and returns false. For example, Version
        /// "11.0.9600" gives iDot 2, major "11", and the method returns true; "8.0.7601" gives
        /// major 8, which shows the update message and returns false.
        /// </summary>
        private bool IsIEAdpateToQQLogin()
        {
            try
            {
                string StrDownLink = string.Format(@"<a href=""https://www.microsoft.com/zh-cn/download/internet-explorer-9-details.aspx"">点此下载</a>");

                // Reads from HKEY_LOCAL_MACHINE, so the result reflects the machine-wide install
                // rather than the current user.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer");
                if (key == null)
                {
                    string StrHit = string.Format("未能检测到IE浏览器，请确保本机安装了IE9.0或以上版本！{0}", StrDownLink);

                    RichMessageBoxReq InReq = new RichMessageBoxReq();
                    InReq.MsgText = StrHit;
                    InReq.CancelVisible = false;
                    Impl.PostMessage(InReq);
                    return false;
                }

                // A missing value and an empty string are treated alike as "browser not found".
                object versionValue = key.GetValue("Version");
                string version = versionValue == null ? null : versionValue.ToString();
                if (version == null || version.Length == 0)
                {
                    string StrHit = string.Format("未能检测到IE浏览器，请确保本机安装了IE9.0或以上版本！{0}", StrDownLink);

                    RichMessageBoxReq InReq = new RichMessageBoxReq();
                    InReq.MsgText = StrHit;
                    InReq.CancelVisible = false;
                    Impl.PostMessage(InReq);
                    return false;
                }

                // Without a dot there is no major part to cut off, so the version is reported as
                // unreadable.
                int iDot = version.IndexOf(".");
                if (iDot == -1)
                {
                    string StrHit = string.Format("检测IE浏览器失败，请确保本机安装了IE9.0或以上版本！{0}", StrDownLink);

                    RichMessageBoxReq InReq = new RichMessageBoxReq();
                    InReq.MsgText = StrHit;
                    InReq.CancelVisible = false;
                    Impl.PostMessage(InReq);
                    return false;
                }

                // Only the text before the first dot is parsed, so minor and build numbers never
                // affect the result.
                if (Convert.ToInt32(version.Substring(0, iDot)) < 9)
                {
                    string StrHit = string.Format(@"当前IE版本为[{0}],请更新到IE9.0或以上版本！{1}", version, StrDownLink);

                    RichMessageBoxReq InReq = new RichMessageBoxReq();
                    InReq.MsgText = StrHit;
                    InReq.CancelVisible = false;
                    Impl.PostMessage(InReq);
                    return false;
                }
            }
            catch (Exception)
            {
            }
            // Reached when every check passes.
            return true;
        }

        private void AutoLoginCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the user agreement page when its text is clicked.
        /// </summary>
        private void LicenseTB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://blog.streamco.example/regulation/index.html"));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the privacy policy page when its text is clicked.
        /// </summary>
        private void Privacy_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //隐私政策
            try
            {
                Process.Start(new ProcessStartInfo("https://blog.streamco.example/regulation/1811/406047305772.html"));
            }
            catch (Exception)
            {
            }
        }
    }
}
