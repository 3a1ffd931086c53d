/*
 * Hosts the QR-code login page in an off-screen web view and connects its script callbacks to the
 * shared login service. The constructor attaches this window's handlers to a QRJsCallBack.
 * Window_Loaded subscribes to LoginProxyService success and failure events, creates the web view
 * with that callback object as its script object, and then navigates to a test or production page.
 * Page callbacks hand scanned data or a uid and ticket to the login service, open http or https
 * links in the shell, or resize the window. Success closes the window and failure reloads the
 * page, and both report a login-quality result. Window_Unloaded removes the subscriptions and
 * tears down the web view.
 */
using BelvaTra.Report;
using BelvaTra.WebViewProxy.UI;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace BelvaTra.LoginAgent.Views
{
    /// <summary>
    /// QRCodeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class QRCodeWnd : Window
    {
        /// <summary>
        /// Each window has its own callback object, so calls from this window's page reach only
        /// this window's handlers.
        /// </summary>
        private QRJsCallBack JsCallBack = new QRJsCallBack();
        /// <summary>
        /// Stays null until CreateWebView runs, and is set back to null on unload, which lets a
        /// later CreateWebView build a new view.
        /// </summary>
        private WebViewOsr _webViewCtrl = null;

        public QRCodeWnd()
        {
            InitializeComponent();
            JsCallBack.EventQRCodeLogin += OnQrCodeLoginJsCallback;
            JsCallBack.EventQRQuickLogin += OnQrQuickLoginJsCallback;
            JsCallBack.EventOpenUrl += OnJsOpenUrlCallback;
            JsCallBack.EventPageSizeChange += OnJsSizeChangeCallback;
        }

        public void CreateWebView()
        {
            try
            {
                // Repeated calls return here, so only one web view is ever added to BrowerGrid.
                if (_webViewCtrl != null)
                {
                    return;
                }

                _webViewCtrl = new WebViewOsr();
                BrowerGrid.Children.Add(_webViewCtrl);

                _webViewCtrl.WebViewType = 1;
                _webViewCtrl.InspectorPath = @"D:\front_end\inspector.html";
                _webViewCtrl.ObjectForScripting = JsCallBack;
                _webViewCtrl.Create();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // LoginProxyService.Instance is shared, so each subscription here is matched by an
                // unsubscription in Window_Unloaded; without that, the service would keep calling
                // into a closed window.
                LoginProxyService.Instance.OnCallSuccess += QRCodeWnd_LoginSuccess;
                LoginProxyService.Instance.OnCallFailed += QRCodeWnd_LoginFail;

                CreateWebView();

                // The page address is chosen on a thread-pool thread, and navigation is then sent
                // back to the UI thread, because the web view is a UI element; the lambda never
                // uses the state argument passed in.
                ThreadPool.QueueUserWorkItem(new WaitCallback(o =>
                {
                    string QrUri = "";
                    // bDevEnv selects the test page; otherwise the production page is used.
                    if (FXService.Instance.bDevEnv)
                        QrUri = "http://aq-test.qrlogin.example/p/qrcode1.html";
                    else
                        QrUri = "https://aq.qrlogin.example/p/qrcode1.html";
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (QrUri.Length > 0)
                            {
                                _webViewCtrl.Navigate(QrUri, false);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });
                }), this);
            }
            catch (Exception ex)
            {

            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoginProxyService.Instance.OnCallSuccess -= QRCodeWnd_LoginSuccess;
                LoginProxyService.Instance.OnCallFailed -= QRCodeWnd_LoginFail;

                // The events are unsubscribed before this check, so that step runs even when no
                // web view was created.
                if (_webViewCtrl == null)
                {
                    return;
                }
                // The view is destroyed first, then removed from the grid, and only then is the
                // field cleared.
                _webViewCtrl.Destroy();

                BrowerGrid.Children.Remove(_webViewCtrl);
                _webViewCtrl = null;
            }
            catch (Exception ex)
            {

            }
        }

        private void QRCodeWnd_LoginSuccess(string loginType, string uid)
        {
            // The service may raise this event off the UI thread, so Close is sent to the UI
            // thread instead of being called directly.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    Close();
                }
                catch { }
            });

            // 扫码直接退出上报
            ZenterixReportHelper.loginQuality($"qrcode-{uid}", 0);
        }

        private void QRCodeWnd_LoginFail(string loginType, string uid, int lErrorCode)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Reloading the page shows a fresh QR code after a failed attempt.
                    QcRefresh();
                }
                catch { }
            });

            // 扫码直接退出上报
            ZenterixReportHelper.loginQuality($"qrcode-{uid}", lErrorCode);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {

            }
        }

        private void QcRefresh()
        {
            try
            {
                // If _webViewCtrl is null, the call throws and the catch absorbs it, so no refresh
                // happens.
                _webViewCtrl.Reload();
            }
            catch (Exception ex)
            {

            }
        }

        // 手机登录后会收到token回调过来
        private void OnQrCodeLoginJsCallback(string data)
        {
            try
            {
                // Null or empty data is ignored; anything else goes to LoginH5Data unparsed.
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }
                ;
                LoginProxyService.Instance.LoginH5Data(data);
            }
            catch (Exception ex)
            {

            }
        }

        // 快捷登录二维码登录后会直接返回uid和ticket
        private void OnQrQuickLoginJsCallback(ulong uid, string ticket)
        {
            try
            {
                // The log records only whether a ticket is present, never its value.
                BelvaTra.Login.LoginService.LogInfo($"OnQrQuickLoginJsCallback hasTicket={!string.IsNullOrEmpty(ticket)}");
                if (string.IsNullOrEmpty(ticket))
                {
                    return;
                }
                // The cast from ulong to long wraps values above long.MaxValue to negatives; for
                // example, 2^63 becomes -2^63.
                LoginProxyService.Instance.YYTicketLoginRequest((long)uid, ticket);
            }
            catch (Exception ex)
            {

            }
        }

        private void OnJsOpenUrlCallback(string sUrl)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    if (!string.IsNullOrEmpty(sUrl))
                    {
                        try
                        {
                            // Only absolute http or https addresses are launched; a relative
                            // "page.html" or a file: URI returns here.
                            if (!Uri.TryCreate(sUrl, UriKind.Absolute, out Uri uri)
                                || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                            {
                                return;
                            }
                            // UseShellExecute = true makes the shell open the address with the
                            // default handler, instead of treating it as a program path.
                            var processStartInfo = new ProcessStartInfo()
                            {
                                FileName = sUrl,
                                UseShellExecute = true
                            };
                            Process.Start(processStartInfo);
                            // The report is sent only if Process.Start returned without throwing.
                            WelriTo.ReportEvent("click/audience/scavenginglogin/huyadownload");
                        }
                        catch { }
                    }
                });
            }
            catch (Exception ex)
            {

            }
        }

        private void OnJsSizeChangeCallback(int width, int height)
        {
            try
            {
                // Sizes of zero or less are ignored, which leaves the window as it is.
                if (width > 0 && height > 0)
                {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            // The window is 2 wider and 40 taller than the page; for a 300×400
                            // page, the window becomes 302×440 and the grid 300×400.
                            this.Width = width + 2;
                            this.Height = height + 40;
                            BrowerGrid.Width = width;
                            BrowerGrid.Height = height;
                        }
                        catch { }
                    });
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove is called only while the left button is still pressed, because WPF's
                // DragMove throws when it is not.
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {

            }
        }
    }
}
