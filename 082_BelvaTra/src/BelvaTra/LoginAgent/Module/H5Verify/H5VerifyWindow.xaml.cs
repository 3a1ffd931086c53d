/*
 * Hosts the verification web page in a modal window and relays its script callbacks. The caller
 * sets the URL and owner with InitUrl and the result and close callbacks with the Set methods,
 * then calls ShowWindowDialog. Loaded builds the WebViewOsr, binds H5VerifyJsCallBack as its
 * scripting object and navigates; Unloaded destroys the control. Script events can resize or close
 * the window, open links in the shell browser, pass login data to LoginProxyService, or hand the
 * authId and pageType to the caller's next-step action. On close, the main window is brought to
 * the foreground before the close action runs.
 */
using BelvaTra.UI;
using BelvaTra.WebViewProxy.UI;
using LibELRILIASharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace BelvaTra.LoginAgent.Module.H5Verify
{
    /// <summary>
    /// H5VerifyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class H5VerifyWindow : Window
    {
        [DllImport("user32")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        private H5VerifyJsCallBack jsCallback;
        private WebViewOsr _webViewCtrl;

        private Action<string, string> ActEventNext {  get; set; }
        private Action ActWndClosed { get; set; }

        /// <summary>
        /// Read only in OnWindow_Loaded. InitUrl must therefore run before the window is shown, or
        /// the page navigates to an empty string.
        /// </summary>
        private string m_sVerifyUrl = "";
        public H5VerifyWindow()
        {
            InitializeComponent();
            this.Closed += this.OnWindow_Closed;
            this.Loaded += this.OnWindow_Loaded;
            this.Unloaded += this.H5VerifyWindow_Unloaded;
        }

        private void H5VerifyWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this._webViewCtrl == null)
                {
                    return;
                }
                // Destroying the control, removing it from the grid and nulling the field let a
                // later CreateWebView build a fresh control instead of returning early.
                this._webViewCtrl.Destroy();
                this.BrowerGrid.Children.Remove(this._webViewCtrl);
                this._webViewCtrl = null;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 创建WebView控制层
        /// </summary>
        /// <returns></returns>
        public void CreateWebView()
        {
            try
            {
                // This guard keeps a second call from adding another control or replacing the
                // scripting object.
                if (this._webViewCtrl != null)
                {
                    return;
                }
                this._webViewCtrl = new WebViewOsr();
                this.BrowerGrid.Children.Add(this._webViewCtrl);
                this._webViewCtrl.WebViewType = 1;
                this._webViewCtrl.InspectorPath = "D:\\front_end\\inspector.html";

                // Handlers are subscribed before ObjectForScripting is set, so the control never
                // holds a callback object with missing handlers.
                this.jsCallback = new H5VerifyJsCallBack();
                this.jsCallback.EventPageClose += OnEventPageClose;
                this.jsCallback.EventPageSizeChange += OnEventPageSizeChange;
                this.jsCallback.EventNextAction += this.OnEventNextAction;
                this.jsCallback.EventH5Login += this.OnEventH5Login;
                this.jsCallback.EventOpenUrl += this.OnEventOpenUrl;
                this._webViewCtrl.ObjectForScripting = this.jsCallback;
                this._webViewCtrl.Create();
            }
            catch (Exception) { }
        }
        private void OnWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // Activates the main window first, so focus returns there before the caller's
                // close action runs.
                SetForegroundWindow(new WindowInteropHelper(FXService.Instance.GetMainWnd()).Handle);
                this.ActWndClosed?.Invoke();
            }
            catch (Exception) { }
        }

        private void OnWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.CreateWebView();
                this._webViewCtrl.Navigate(this.m_sVerifyUrl, false);
            }
            catch (Exception) { }
        }

        private void OnEventH5Login(string data)
        {
            try
            {
                // An empty payload is ignored rather than passed to LoginH5Data.
                if(data.Length <= 0)
                {
                    return;
                }
                LoginProxyService.Instance.LoginH5Data(data);
            }
            catch (Exception) { }
        }

        private void OnEventNextAction(string authId, string pageType)
        {
            try
            {
                this.ActEventNext?.Invoke(authId, pageType);
            }
            catch (Exception) { }
        }

        private void OnEventPageSizeChange(int width, int height)
        {
            try
            {
                // Non-positive sizes are ignored. For a page reporting 400 by 300, the window
                // becomes 402 by 336 and the browser grid 400 by 300.
                if(width > 0 && height > 0)
                {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            //大小由H5 发送过来时计算的
                            this.Width = width + 2;
                            this.Height = height + 36;
                            this.BrowerGrid.Width = width;
                            this.BrowerGrid.Height = height;
                        }
                        catch (Exception) { }
                    });
                }
            }
            catch (Exception) { }
        }

        private void OnEventPageClose()
        {
            try
            {
                // Close is queued on the window's Dispatcher so it runs on the window's thread,
                // whatever thread the script callback arrives on.
                this.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        this.Close();
                    }
                    catch (Exception) { }
                });
            }
            catch (Exception) { }
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 初始化URL
        /// </summary>
        /// <param name="sUrl"></param>
        /// <param name="wndParent"></param>
        public void InitUrl(string sUrl, Window wndParent)
        {
            try
            {
                this.m_sVerifyUrl = sUrl;
                this.Owner = wndParent;
            }
            catch (Exception) { }
        }

        public void SetNextEventAction(Action<string, string> act)
        {
            this.ActEventNext = act;
        }

        public void SetWindowClosedAction(Action act)
        {
            this.ActWndClosed = act;
        }

        /// <summary>
        /// ShowDialog blocks the caller until the window is closed. Any exception it throws is
        /// swallowed.
        /// </summary>
        public void ShowWindowDialog()
        {
            try
            {
                this.ShowDialog();
            }
            catch (Exception) { }
        }

        private void OnEventOpenUrl(string sUrl)
        {
            try
            {
                // Only absolute http or https URLs are opened, using the shell's default handler.
                // A file: or javascript: URL, for example, fails the scheme test and is ignored.
                if (!string.IsNullOrEmpty(sUrl)
                    && Uri.TryCreate(sUrl, UriKind.Absolute, out Uri uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
                    }catch(Exception) { }
                }
            }
            catch(Exception) { }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, hence the state check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception) { }
        }
    }
}
