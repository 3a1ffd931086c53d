/*
 * Runs two embedded-browser login windows: one loads a verification page and reacts to calls the
 * page makes back into the host, and the other takes an authorization code from a third-party page
 * and starts a login with it. In each window, a ComVisible object is set as the browser's
 * ObjectForScripting, so page script can call its public methods. Those methods raise delegates or
 * call back into the window, which then queues UI work onto the dispatcher. Callers must call
 * InitUrl before the window loads, because navigation happens in the Loaded handler. Closing
 * either window invokes the closed action registered by the caller, and most steps swallow their
 * exceptions.
 */
using BelvaTra.LoginAgent;
namespace BelvaTra.LoginProxy.Verify {
    public partial class UrlVerifyWindow : System.Windows.Window, H5VerifyWindowInterface {
        /// <summary>
        /// Created in the constructor and handed to the browser as its script object; page calls on
        /// it come back through the four handlers subscribed below.
        /// </summary>
        private VerifyWebJsCallObject verifyWebJs;
        /// <summary>
        /// Receives authId and pageType from a verification response that passed validation; it is
        /// set through SetNextEventAction, and while it is null the event is dropped.
        /// </summary>
        private System.Action<string, string> ActEventNext {
            get;
            set;
        }
        /// <summary>
        /// Invoked after the window has closed, whether the page, the close button or the caller
        /// closed it; it is set through SetWindowClosedAction.
        /// </summary>
        private System.Action ActWndClosed {
            get;
            set;
        }
        /// <summary>
        /// Navigated to on Loaded and set by InitUrl; if it is still empty then, the Uri
        /// constructor throws and the Loaded handler swallows it, leaving the browser blank.
        /// </summary>
        private string m_sVerifyUrl = "";
        public UrlVerifyWindow() {
            InitializeComponent();
            // If wiring the bridge fails, page callbacks never reach the window, but Closed and
            // Loaded are subscribed outside this try, so navigation and the close callback still
            // work.
            try {
                verifyWebJs = new VerifyWebJsCallObject();
                verifyWebJs.EventPageClose += new System.Action(OnEventPageClose);
                verifyWebJs.EventPageSizeChange += new System.Action<int, int>(OnEventPageSizeChange);
                verifyWebJs.EventNextAction += new System.Action<string, string>(OnEventNextAction);
                verifyWebJs.EventH5Login += new System.Action<string>(OnEventH5Login);
                VerifyWeb.ObjectForScripting = verifyWebJs;
            } catch {
            }
            base.Closed += new System.EventHandler(UrlVerifyWindow_Closed);
            base.Loaded += new System.Windows.RoutedEventHandler(UrlVerifyWindow_Loaded);
        }
        private void UrlVerifyWindow_Closed(object sender, System.EventArgs e) {
            try {
                ActWndClosed?.Invoke();
            } catch {
            }
        }
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e) {
            try {
                base.OnMouseLeftButtonDown(e);
                // Pressing the left button anywhere on the window drags it; DragMove is only valid
                // while the left button is down, hence the check.
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed) {
                    base.DragMove();
                }
            } catch {
            }
        }
        private void OnEventH5Login(string data) {
            try {
                // An empty payload is ignored; a null payload throws on Length and is swallowed by
                // the catch.
                if (data.Length <= 0) {
                    return;
                }
                LoginProxyService.Instance.LoginH5Data(data);
            } catch {
            }
        }
        private void OnEventNextAction(string authId, string pageType) {
            try {
                ActEventNext?.Invoke(authId, pageType);
            } catch {
            }
        }
        private void OnEventPageSizeChange(int width, int height) {
            try {
                // Non-positive sizes are ignored. The window gets 2 extra pixels of width and 36
                // of height over the browser, so a 400x300 page gives a 402x336 window with the
                // browser at 400x300.
                if (width > 0 && height > 0) {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(new System.Action(() => {
                        try {
                            Width = width + 2;
                            Height = height + 36;
                            VerifyWeb.Width = width;
                            VerifyWeb.Height = height;
                        } catch {
                        }
                    } ));
                }
            } catch {
            }
        }
        private void OnEventPageClose() {
            try {
                // Close is queued on the dispatcher rather than called inside the script callback,
                // so the page's call returns before the window starts closing.
                base.Dispatcher.InvokeAsync(new System.Action(() => {
                    try {
                        base.Close();
                    } catch {
                    }
                } ));
            } catch {
            }
        }
        /// <summary>
        /// Must run before the window loads, since Loaded reads m_sVerifyUrl; setting Owner keeps
        /// the dialog tied to the parent window.
        /// </summary>
        public void InitUrl(string sUrl, System.Windows.Window wndParent) {
            try {
                m_sVerifyUrl = sUrl;
                base.Owner = wndParent;
            } catch {
            }
        }
        private void UrlVerifyWindow_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            try {
                VerifyWeb.Navigate(new System.Uri(m_sVerifyUrl));
            } catch {
            }
        }
        private void OnCloseClick(object sender, System.Windows.RoutedEventArgs e) {
            try {
                base.Close();
            } catch {
            }
        }
        public void SetNextEventAction(System.Action<string, string> act) {
            ActEventNext = act;
        }
        public void SetWindowClosedAction(System.Action act) {
            ActWndClosed = act;
        }
        /// <summary>
        /// ShowDialog blocks until the window closes; any exception it throws is swallowed and the
        /// call simply returns.
        /// </summary>
        public void ShowWindowDialog() {
            try {
                base.ShowDialog();
            } catch {
            }
        }
    }
    /// <summary>
    /// Each public method is an entry point for page script and forwards its arguments to the
    /// matching delegate; while a delegate is unset, the call is dropped.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class VerifyWebJsCallObject {
        public System.Action EventPageClose;
        public System.Action<int, int> EventPageSizeChange;
        public System.Action<string, string> EventNextAction;
        public System.Action<string> EventH5Login;
        /// <summary>
        /// The payload is passed on unparsed; the window's handler ignores it when it is empty.
        /// </summary>
        public void HYUDBMSDKCallback(string data) {
            try {
                EventH5Login?.Invoke(data);
            } catch {
            }
        }
        /// <summary>
        /// Parses the page's JSON and raises EventNextAction only when pageType and
        /// param.data.authId are both non-empty. For example,
        /// {"pageType":"p","param":{"data":{"authId":"a1"}}} raises ("a1","p"), while a missing
        /// param or an empty authId drops it. System.Text.Json matches property names
        /// case-sensitively by default, so the page must use these exact lowercase names. Malformed
        /// JSON throws and is swallowed.
        /// </summary>
        public void HYUDBVerifySDKCallback(string response) {
            try {
                VerifyWebJsCallObject.VerifyResponse verifyResponse = System.Text.Json.JsonSerializer.Deserialize<VerifyWebJsCallObject.VerifyResponse>(response);
                if (verifyResponse == null || !verifyResponse.IsValid()) {
                    return;
                }
                EventNextAction?.Invoke(verifyResponse.param.data.authId, verifyResponse.pageType);
            } catch {
            }
        }
        public void HYUDBUpgradeClose() {
            try {
                EventPageClose?.Invoke();
            } catch {
            }
        }
        public void HYUDBPageSizeChange(int width, int heigt) {
            try {
                EventPageSizeChange?.Invoke(width, heigt);
            } catch {
            }
        }
        public VerifyWebJsCallObject() {
        }
        internal class VerifyData {
            public int nextAction {
                get;
                set;
            }
            public string nextAuthUrl {
                get;
                set;
            }
            public string sceneName {
                get;
                set;
            }
            public string authId {
                get;
                set;
            }
            public bool verifySuccess {
                get;
                set;
            }
            /// <summary>
            /// Only authId decides validity; the other fields are filled by deserialization but are
            /// not checked here.
            /// </summary>
            public bool IsValid() {
                return !string.IsNullOrEmpty(authId);
            }
            public VerifyData() {
            }
        }
        internal class VerifyResponseParam {
            public string version {
                get;
                set;
            }
            public string context {
                get;
                set;
            }
            public int requestId {
                get;
                set;
            }
            public int returnCode {
                get;
                set;
            }
            public string message {
                get;
                set;
            }
            public string description {
                get;
                set;
            }
            public VerifyWebJsCallObject.VerifyData data {
                get;
                set;
            }
            /// <summary>
            /// A missing data object counts as invalid; returnCode and message play no part in the
            /// result.
            /// </summary>
            public bool IsValid() {
                return data?.IsValid() ?? false;
            }
            public VerifyResponseParam() {
            }
        }
        internal class VerifyResponse {
            public string eventType {
                get;
                set;
            }
            public string code {
                get;
                set;
            }
            public string pageType {
                get;
                set;
            }
            public VerifyWebJsCallObject.VerifyResponseParam param {
                get;
                set;
            }
            /// <summary>
            /// Both checks are needed: a response with a pageType but no authId deep inside param
            /// is rejected, and so is the reverse.
            /// </summary>
            public bool IsValid() {
                if (string.IsNullOrEmpty(pageType)) {
                    return false;
                }
                return param?.IsValid() ?? false;
            }
            public VerifyResponse() {
            }
        }
    }
}
namespace BelvaTra.LoginProxy.Third {
    /// <summary>
    /// ComVisible is required for window.external calls from the page; each method forwards the
    /// code with its own ThirdType and an empty elriliaCode.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class IEWebJsCallBack {
        /// <summary>
        /// The window that receives the codes; calls through a null window are skipped by the
        /// null-conditional operator.
        /// </summary>
        private ThirdLoginWindowInterface m_thirdWnd;
        internal IEWebJsCallBack(ThirdLoginWindowInterface pWnd) {
            m_thirdWnd = pWnd;
        }
        public void getCodeByQQ(string code) {
            try {
                m_thirdWnd?.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginQQ, code, "");
            } catch (System.Exception) {
            }
        }
        public void getCodeByWeiXin(string code) {
            try {
                m_thirdWnd?.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginWX, code, "");
            } catch (System.Exception) {
            }
        }
        public void getCodeByWeiBo(string code) {
            try {
                m_thirdWnd?.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginWB, code, "");
            } catch (System.Exception) {
            }
        }
        public void getCodeByYY(string code) {
            try {
                m_thirdWnd?.JsCallTo(LoginProxyService.ThirdType.zenterixThridLoginYY, code, "");
            } catch (System.Exception) {
            }
        }
    }
    public partial class ThirdLoginWnd : System.Windows.Window, ThirdLoginWindowInterface {
        /// <summary>
        /// WinINet option that, passed with a null handle, ends the current browser session so that
        /// session cookies from an earlier login are dropped.
        /// </summary>
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;
        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetSetOption", SetLastError = true)]
        private static extern bool InternetSetOption(System.IntPtr hInternet, int dwOption, System.IntPtr lpBuffer, int lpdwBufferLength);
        /// <summary>
        /// Used on close to bring the application's main window back to the front.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(System.IntPtr hWnd);
        private System.Action ActWndClosed {
            get;
            set;
        }
        /// <summary>
        /// Set by InitUrl and navigated to when the window loads.
        /// </summary>
        internal string m_sNavigateUrl {
            get;
            set;
        } = "";
        public ThirdLoginWnd(LoginProxyService.ThirdType type) {
            InitializeComponent();
            try {
                base.Loaded += new System.Windows.RoutedEventHandler(ThirdLoginWnd_Loaded);
                // Activates the owner while this window is still closing, so activation passes
                // back to it rather than elsewhere.
                base.Closing += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs e) => {
                    base.Owner?.Activate();
                } );
                // The bridge is given this window, so a code from the page ends up in JsCallTo.
                webBrowser.ObjectForScripting = new IEWebJsCallBack(this);
                base.Closed += new System.EventHandler(ThirdWindow_Closed);
            } catch {
            }
        }
        private void ThirdWindow_Closed(object sender, System.EventArgs e) {
            try {
                // This call and the closed action share one try, so if getting the main window's
                // handle throws, ActWndClosed is not invoked.
                SetForegroundWindow(new System.Windows.Interop.WindowInteropHelper(FXService.Instance.GetMainWnd()).Handle);
                ActWndClosed?.Invoke();
            } catch {
            }
        }
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e) {
            try {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed) {
                    base.DragMove();
                }
            } catch (System.Exception) {
            }
        }
        /// <summary>
        /// Queued onto the UI thread, where it starts the login and closes the window; if
        /// LoginThirdAsync throws synchronously, Close is skipped and the window stays open.
        /// </summary>
        public void JsCallTo(LoginProxyService.ThirdType type, string accessCode, string elriliaCode) {
            BelvaTra.UI.Helper.InvokeOnUIAsync(new System.Action(() => {
                try {
                    LoginProxyService.Instance.LoginThirdAsync(type, accessCode, elriliaCode);
                    base.Close();
                } catch {
                }
            } ));
        }
        private void ThirdLoginWnd_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            try {
                // Ending the session before navigating means the provider's page does not start
                // with session cookies left over from an earlier visit.
                InternetSetOption(System.IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, System.IntPtr.Zero, 0);
                webBrowser.Navigate(new System.Uri(m_sNavigateUrl));
            } catch {
            }
        }
        private void webBrowser_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e) {
            try {
                // The WPF WebBrowser does not publicly expose its ActiveX browser, so the private
                // field is read by reflection and Silent is set to true, which suppresses
                // script-error dialogs; if the field or its value is missing, the method returns
                // quietly.
                System.Reflection.FieldInfo browserField = typeof(System.Windows.Controls.WebBrowser).GetField("_axIWebBrowser2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (browserField == null) {
                    return;
                }
                object activeXBrowser = browserField.GetValue(webBrowser);
                if (activeXBrowser == null) {
                    return;
                }
                activeXBrowser.GetType().InvokeMember("Silent", System.Reflection.BindingFlags.SetProperty, null, activeXBrowser, new object[]{true});
            } catch {
            }
        }
        private void OnCloseClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            base.Close();
        }
        /// <summary>
        /// In modal mode the call blocks until the window closes; otherwise it returns at once.
        /// </summary>
        public void ShowWindowDialog(bool bModal) {
            if (bModal) {
                base.ShowDialog();
                return;
            }
            base.Show();
        }
        public void InitUrl(string sUrl) {
            try {
                m_sNavigateUrl = sUrl;
            } catch {
            }
        }
        public void SetWindowClosedAction(System.Action act) {
            ActWndClosed = act;
        }
        /// <summary>
        /// A null parent leaves any existing owner in place.
        /// </summary>
        public void SetWindowOwner(System.Windows.Window parent) {
            try {
                if (parent != null) {
                    base.Owner = parent;
                }
            } catch {
            }
        }
    }
    /// <summary>
    /// Lets IEWebJsCallBack send codes back without depending on the window class; ThirdLoginWnd
    /// implements it.
    /// </summary>
    public interface ThirdLoginWindowInterface {
        void JsCallTo(LoginProxyService.ThirdType type, string accessCode, string elriliaCode);
        void ShowWindowDialog(bool bModal);
        void InitUrl(string sUrl);
        void SetWindowClosedAction(System.Action act);
        void SetWindowOwner(System.Windows.Window parent);
    }
}
namespace BelvaTra.LoginProxy.Verify {
    /// <summary>
    /// Implemented by UrlVerifyWindow; callers set the URL and actions through it before calling
    /// ShowWindowDialog.
    /// </summary>
    public interface H5VerifyWindowInterface {
        void ShowWindowDialog();
        void InitUrl(string sUrl, System.Windows.Window wndParent);
        void SetNextEventAction(System.Action<string, string> act);
        void SetWindowClosedAction(System.Action act);
    }
}
