/*
 * Drives a QR-code login window that hosts a web page in QRWeb and receives the page's script
 * calls through JsCallBack events. On load it subscribes to LoginServer.LoginAction and fetches
 * the QR address on a pool thread. It then navigates to that address on the UI thread. A success
 * notice closes the window, and a failure notice reloads the page. On unload it removes the
 * subscription and blanks the page. Script callbacks hand login data or tickets to LoginServer,
 * open http(s) links, or switch to the account-upgrade tips. Cross-thread work goes through
 * DispatcherHelper.
 */
using GalaSoft.MvvmLight.Threading;
using Zenterix.Login.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// QRCodeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class QRCodeWnd : Window
    {
        /// <summary>
        /// Page scripts reach native code only through this object. Each of its four events is
        /// routed to a handler in the JS Callback region.
        /// </summary>
        private QRJsCallBacjk JsCallBack = new QRJsCallBacjk();
        public QRCodeWnd()
        {
            this.InitializeComponent();

            JsCallBack.EventQRCodeLogin += OnQrCodeLoginJsCallback;
            JsCallBack.EventQRQuickLogin += OnQrQuickLoginJsCallback;
            JsCallBack.EventOpenUrl += OnJsOpenUrlCallback;
            JsCallBack.EventAccountForceUpgrade += OnJsAccountForceUpgrade;

            // This is assigned in the constructor, before Window_Loaded triggers any navigation,
            // so the page can call back once its scripts run.
            QRWeb.ObjectForScripting = JsCallBack;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Window_Unloaded removes this handler. Without that removal, the LoginServer
                // event would keep holding this window and acting on it after it closes.
                LoginServer.Instance().LoginAction += QRCodeWnd_LoginAction;

                // 加载二维码
                ThreadPool.QueueUserWorkItem(new WaitCallback((object o) =>
                {
                    // The address is fetched off the UI thread so the window does not stall. QRWeb
                    // belongs to the UI thread, so navigation is marshalled back. An empty address
                    // leaves the browser blank.
                    string uri = LoginServer.Instance().GetQrUri();

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            if (uri.Length > 0)
                            {
                                QRWeb.Navigate(new Uri(uri));
                            }
                        }
                        catch (Exception)
                        { }
                    });
                }), this);

                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginNormalEventReport("Pageview/QuickLogin");
                }
            }
            catch (Exception)
            { }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoginServer.Instance().LoginAction -= QRCodeWnd_LoginAction;
                // Blanking the page stops the loaded QR page and its scripts once the window is
                // gone.
                QRWeb.Navigate(new Uri("about:blank"));
            }
            catch (Exception)
            { }
        }

        private void QRCodeWnd_LoginAction(LoginNotice cmd)
        {
            try
            {
                if (cmd == null) return;
                // Handling is marshalled to the UI thread because the notice may arrive on any
                // thread. Notice types other than success and failure are ignored.
                if (cmd.LoginType == LoginNotice.LoginNoticeType.kLoginTypeSuccessed)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            this.Close();
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
                else if (cmd.LoginType == LoginNotice.LoginNoticeType.kLoginTypeFailed)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            // A failed login reloads the page so a fresh code can be scanned.
                            this.QcRefresh();
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
            }
            catch (Exception)
            { }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, hence the state check.
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception)
            { }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            { }
        }


        // 刷新二维码
        private void QcRefresh()
        {
            try
            {
                // Reloads the current page rather than asking GetQrUri for a new address.
                QRWeb.Refresh();
            }
            catch
            { }
        }


        #region QRCodeWnd JS Callback
        /// <summary>
        /// 二维码登录回调，H5页面扫码登录之后回调需要登录的登陆信息给到native前端
        /// </summary>
        /// <param name="data">Base64编码后的加密信息</param>
        private void OnQrCodeLoginJsCallback(string data)
        {
            try
            {
                // An empty payload is ignored. Otherwise the data goes to LoginH5Data unchanged.
                if (string.IsNullOrEmpty(data)) return;

                LoginServer.Instance().LoginH5Data(data);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 切换成二维码页面授权登录回调
        /// </summary>
        /// <param name="ticket">授权Ticket</param>
        private void OnQrQuickLoginJsCallback(UInt64 uid, string ticket)
        {
            try
            {
                string msg = String.Format("OnQrQuickLoginJsCallback uid={0}", uid);
                // The uid is logged before the ticket check, so calls with an empty ticket are
                // still recorded.
                CommImpl.Impl.PostMessage(new TafLog(msg));

                if (string.IsNullOrEmpty(ticket)) return;
                // The unchecked cast wraps uid values above long.MaxValue to negatives; for
                // example, 2^63 becomes long.MinValue.
                LoginServer.Instance().YYTicketLoginRequest((long)uid, ticket);
            }
            catch (Exception)
            { }

        }
        /// <summary>
        /// 页面需要打开一个指定url的回调
        /// </summary>
        /// <param name="sUrl">需要打开的Url</param>
        private void OnJsOpenUrlCallback(string sUrl)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // invalid URI: The format of the URI could not be determined.
                    if (!string.IsNullOrEmpty(sUrl))
                    {
                        try
                        {
                            Uri webUri;
                            // Only absolute http or https addresses are opened. Relative text, or
                            // other schemes such as file:, is silently dropped.
                            if (Uri.TryCreate(sUrl, UriKind.Absolute, out webUri) &&
                                (webUri.Scheme == Uri.UriSchemeHttp || webUri.Scheme == Uri.UriSchemeHttps))
                            {
                                Process.Start(new ProcessStartInfo(webUri.AbsoluteUri));
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                });
            }
            catch
            {

            }
        }
        /// <summary>
        /// 跳转注册强更账号页面，弹强更提示框
        /// </summary>
        private void OnJsAccountForceUpgrade(string sUrl)
        {
            try
            {
                if (string.IsNullOrEmpty(sUrl)) return;

                // CheckBeginInvokeOnUI runs the action at once on the UI thread and queues it
                // otherwise. So the tips window may show before or after this window closes.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        LoginServer.Instance().ShowAccountUpgradeTipsWindow(sUrl, true);
                    }
                    catch (Exception)
                    { }
                });

                this.Close();
            }
            catch
            {

            }
        }
        #endregion

        private void AccountLoginBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This window closes first, then the account login is shown with the main window
                // as owner, and the click is reported.
                this.Close();

                LoginServer.Instance().ShowLogin(Application.Current.MainWindow);

                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginClickEventReport("QuickLogin/AccountLogin");
                }
            }
            catch (Exception)
            {
            }
        }

        private void FreeRegistrationTb_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string registerWebUrl = LoginServer.Instance().GetRegisterWebUrl();
                // Only non-empty, well-formed absolute addresses are opened and logged. Any
                // exception is logged with the second TafLog argument set to true.
                if (!string.IsNullOrEmpty(registerWebUrl) && Uri.IsWellFormedUriString(registerWebUrl, UriKind.Absolute))
                {
                    Process.Start(new ProcessStartInfo(registerWebUrl));

                    CommImpl.Impl.PostMessage(new TafLog("QRCodeRegist: " + registerWebUrl));
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(ex.Message, true));
            }
        }
    }
}
