/*
 * Adapts the login proxy singleton to the ILogin interface. Init stores the caller's callback and
 * subscribes to the proxy's success, anonymous, logout, failure, QR-config and show-window events.
 * After that, most public members forward to the proxy and turn exceptions into empty or false
 * results. Login state lives in instance fields that the event handlers update, and
 * NoticeLoginStateChange packs those fields into a LoginStateChangeNotcie for the callback.
 * Showing the login UI goes through InnerShowLogin, which either starts a third-party login
 * directly or opens a single LoginWnd on the UI thread. The window's Closed handler clears the
 * field, so a later request can open a fresh window.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Interop;
using BelvaTra.Report;
using BelvaTra.LoginAgent;
using BelvaTra.Login;
using BelvaTra.Login.Interface;
using Wup.Jce;
using BelvaTra.MsgBox;
using Wup;
using BelvaTra.LoginAgent.ViewModel;
using BelvaTra.Tools;
using System.Diagnostics;
using BelvaTra.LoginAgent.Setting;
using System.Windows;
using System.Threading.Tasks;
using System.Web;

namespace BelvaTra.LoginAgent
{
    /// <summary>
    /// Holds per-instance login state while the proxy, settings and view model are singletons; the
    /// handlers subscribed in Init give the proxy references back to this instance.
    /// </summary>
    public class AgentLoginService : ILogin
    {
        //登陆回调
        private Action<Wup.Jce.JceStruct, bool> m_loginCallback = null;

        //登陆窗口,普通登陆模式下面的窗口
        private LoginWnd m_loginWnd = null;

        //用户id
        private long m_lUid = 0;

        //匿名登录的uid
        private long m_lAUid = 0;

        //是否已经登陆
        private bool m_bLogined = false;

        #region 实现接口ILogin

        //初始化
        public override void Init(string ver, string sId, string sKey, bool bHome, bool bCross, Action<bool> intAct, Action<JceStruct, bool> actCall, bool bDevEnv)
        {
            // An exception during setup is only logged, so a failure part way leaves the earlier
            // subscriptions in place and skips the remaining steps.
            try
            {
                // Set before the subscriptions and InitAsync so that a notice raised afterwards
                // reaches the caller; while it is null, NoticeLoginStateChange skips the callback.
                m_loginCallback = actCall;

                //初始化信息变化事件
                LoginProxyService.Instance.OnCallSuccess += Instance_OnCallSuccess;
                // Each Init call adds another subscription to the singleton's events, so calling
                // Init twice would run every handler twice per event.
                LoginProxyService.Instance.OnCallAnonymous += Instance_OnCallAnonymous;
                LoginProxyService.Instance.OnCallLogout += Instance_OnCallLogout;
                LoginProxyService.Instance.OnCallFailed += Instance_OnCallFailed;
                LoginProxyService.Instance.OnQRLoginConfigFetched += Instance_OnQRLoginConfigFetched;

                // The proxy can request the normal login window itself, reaching the same handler
                // that InnerShowLogin posts to the UI thread.
                LoginProxyService.Instance.OnShowNormalLoginWnd += Instance_OnShowNormalLoginWnd;

                // bCross is not passed to the proxy; it only goes to the log line and to
                // LoginSetting's cross state below.
                LoginProxyService.Instance.InitAsync(ver, sId, sKey,bHome, bDevEnv, intAct);

                LoginService.LogInfo(string.Format("Init ver={0} home={1} dev={2}, cross:{3}",
                    ver, bHome, bDevEnv, bCross));

                LoginSetting.Instance.SetCrossState(bCross);
            }
            catch (Exception exc)
            {
                LoginService.LogError(exc.Message);
            }
        }

        //匿名登陆
        public override void LoginAnonymous()
        {
            try
            {
                // No result is returned here; the proxy reports back through the events subscribed
                // in Init, such as OnCallAnonymous.
                LoginProxyService.Instance.LoginAnonymousAsync();
            }
            catch { }
        }

        //尝试自动登陆
        public override void TryAutoLogin()
        {
            try
            {
                LoginSetting setting = LoginSetting.Instance;
                // Two gates must pass: the saved settings must allow auto-login, and the proxy
                // must accept the saved uid. CanAutoLogin below applies the same pair of checks.
                if (!setting.CanAutoLogin())
                {
                    return;
                }
                

                if (LoginProxyService.Instance.IsUidCanAutoLogin((ulong)(setting.AutoLoginUid)))
                {
                    // The signed saved uid is cast to ulong, and the saved login type selects the
                    // credential login; success or failure comes back through the proxy events.
                    LoginProxyService.Instance.LoginCreditAsync((ulong)setting.AutoLoginUid, setting.LoginType);
                }
                else
                {
                    //保存状态
                    LoginSetting.Instance.ResetAutoLogin();
                }
            }
            catch { }
        }

        //显示登陆界面
        public override bool Login(System.Windows.Window parent)
        {
            try
            {
                // Returns false when the login UI is being opened and true only when a user is
                // already logged in, so true here means no UI was shown.
                if (!m_bLogined)
                {
                    IntPtr handleParent = IntPtr.Zero;
                    if (parent != null)
                    {
                        WindowInteropHelper helper = new WindowInteropHelper(parent);
                        // A window whose HWND is not yet created yields IntPtr.Zero, which
                        // Instance_OnShowNormalLoginWnd treats like no parent by falling back to
                        // the framework's top window.
                        handleParent = helper.Handle;
                    }
                    InnerShowLogin(handleParent);
                    return false;
                }

                LoginService.LogError("Login fail, for cur has login!");
                return true;
            }
            catch { }
            // Reached only after an exception was swallowed.
            return false;
        }

        public override bool Login2(nint parentHandle)
        {
            try
            {
                if (!m_bLogined)
                {
                    InnerShowLogin(parentHandle);
                }
                else
                {
                    LoginService.LogError("Login2 fail, for cur has login!");
                }
                // Unlike Login, returns true both when the UI is opened and when a user is already
                // logged in; false only follows a swallowed exception.
                return true;
            }
            catch { }
            return false;
        }

        private void InnerShowLogin(IntPtr parentHandle)
        {
            try
            {
                // Kept on the shared view model because window creation and the Closed handler
                // read it later, after this call has returned.
                LoginVM.Instance.handleParent = parentHandle;
                // Login model 1 skips the window here and starts the third-party login directly;
                // any other value opens the normal window through the UI helper.
                if (LoginProxyService.Instance.iLoginModel == 1)
                {
                    // 直接拉起微信登录，回调会拿到登录页面
                    LoginVM.Instance.ThirdLogin(LoginProxyService.ThirdType.zenterixThirdLoginWX);
                }
                else
                {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                        Instance_OnShowNormalLoginWnd();
                    });
                }
            }
            catch { }
        }

        private void Instance_OnShowNormalLoginWnd()
        {
            try
            {
                // Only one window exists at a time: a second request while it is open is logged
                // and ignored. loginWnd_Closed clears the field.
                if (m_loginWnd == null)
                {
                    LoginVM loginVM = LoginVM.Instance;
                    m_loginWnd = new LoginWnd();

                    //设置owner
                    if (loginVM.handleParent != IntPtr.Zero && WinApi.IsWindow(loginVM.handleParent))
                    {
                        // A valid native parent becomes the Win32 owner through
                        // WindowInteropHelper; otherwise the WPF Owner is set to the framework's
                        // top window.
                        WindowInteropHelper helper = new WindowInteropHelper(m_loginWnd);
                        helper.Owner = loginVM.handleParent;
                    }
                    else
                    {
                        m_loginWnd.Owner = FXService.Instance.GetTopWnd();
                    }

                    //关闭事件
                    m_loginWnd.Closed += loginWnd_Closed;

                    //显示事件
                    if (!m_loginWnd.IsVisible)
                    {
                        // The new window has not been shown yet, so in login model 1 it opens on
                        // the mobile login page.
                        if (LoginProxyService.Instance.iLoginModel == 1)
                        {
                            loginVM.eLoginWndType = LoginVM.LoginWndType.Login_Mobile;
                        }
                    }

                    m_loginWnd.Show();

                    // A page-view event is reported each time a new window is shown.
                    WelriTo.ReportEvent("pageview/audience/login", "");
                }
                else
                {
                    LoginService.LogError("Show Login wnd but wnd has exist!");
                }
            }
            catch (Exception exc)
            {
                LoginService.LogError("Show Login wnd error: " + exc.Message.ToString());
            }
        }

        // 登录窗口关闭
        private void loginWnd_Closed(object sender, EventArgs e)
        {
            try
            {
                // Unhooking the handler and clearing DataContext drops the window's links, and
                // nulling the field lets the next request open a new window.
                m_loginWnd.Closed -= loginWnd_Closed;
                m_loginWnd.DataContext = null;
                m_loginWnd = null;

                //尝试修正父窗口
                try
                {
                    // Focus returns to the saved parent if it is still a live window other than
                    // the framework's top window; otherwise it goes to the main window.
                    IntPtr parentHandle = LoginVM.Instance.handleParent;
                    WindowInteropHelper testHelper = new WindowInteropHelper(FXService.Instance.GetTopWnd());
                    if (parentHandle != IntPtr.Zero && WinApi.IsWindow(parentHandle))
                    {
                        //回到父窗口
                        if (parentHandle.ToInt64() != testHelper.Handle.ToInt64())
                        {
                            WinApi.SetForegroundWindow(parentHandle);
                        }
                    }
                    else
                    {
                        //回到主窗口
                        WinApi.SetForegroundWindow(new WindowInteropHelper(FXService.Instance.GetMainWnd()).Handle);
                    }
                    //回到顶层窗口
                    IntPtr wndHWND = testHelper.Handle;
                    // When WinApi.IsWinSinkBottom reports true, SetWindowPos places the top window
                    // directly behind parentHandle in the Z order without moving, resizing or
                    // activating it. If parentHandle is zero, the insert-after value equals
                    // HWND_TOP, which moves the window to the top instead.
                    if (wndHWND != IntPtr.Zero && WinApi.IsWinSinkBottom(parentHandle, wndHWND))
                    {
                        WinApi.SetWindowPos(wndHWND, parentHandle, 0, 0, 0, 0, WinApi.SetWindowPosFlags.SWP_NOACTIVATE |
                            WinApi.SetWindowPosFlags.SWP_NOMOVE |
                            WinApi.SetWindowPosFlags.SWP_NOOWNERZORDER | WinApi.SetWindowPosFlags.SWP_NOSIZE);
                    }
                }
                catch (Exception exc)
                {
                    LoginService.LogError(exc.Message ?? "");
                }
            }
            catch { }
        }

        //登出
        public override void Logout()
        {
            try
            {
                // The logout result arrives through Instance_OnCallLogout, which clears the stored
                // state.
                LoginProxyService.Instance.Logout();
            }
            catch { }
        }

        //密码生成类型
        public override void GetOTP(out int iTokenType, out string sToken)
        {
            // Defaults are assigned first because out parameters must be set on every return,
            // including the path where the proxy throws.
            iTokenType = 0;
            sToken = "";

            try
            {
                LoginProxyService.Instance.GetOTP(out iTokenType, out sToken);
            }
            catch { }
        }

        //获取Webtoken
        public override string GetWebToekn()
        {
            try
            {
                return LoginProxyService.Instance.GetWebToken();
            }
            catch { }
            // This getter and the ones below return an empty string when the proxy throws, so
            // callers cannot tell a failure from an empty value.
            return "";
        }

        //获取带webtoken的url
        public override string GetWebtokenUri(string sBaseUri)
        {
            try
            {
                // Both the base URI and the fixed comma-separated domain list are URL-encoded
                // before the proxy builds the URL with the app id; the commas in the list become
                // %2c.
                string encodeBaseUrl = HttpUtility.UrlEncode(sBaseUri);
                string encodeDomain = HttpUtility.UrlEncode("lgn.portal-a.example,lgn.portal-b.example,lgn.portal-c.example,lgn.portal-d.example");
                return LoginProxyService.Instance.GetWebTokenUrl(encodeBaseUrl, "YOUR_WEBTOKEN_APP_ID", encodeDomain);
            }
            catch { }
            return "";
        }

        //直接获取绑定手机地址
        public override string GetBindMobileWebUrl()
        {
            try
            {
                return LoginProxyService.Instance.GetBindMobileWebUrl();
            }
            catch { }
            return "";
        }

        //获取安全验证的tutatoken
        public override string GetSafeVerifyData(long lUid)
        {
            try
            {
                return LoginProxyService.Instance.GetSafeVerifyData(lUid);
            }
            catch { }
            return "";
        }

        //获取常见登陆put参数
        public override string GetAppCommonData(long lUid)
        {
            try
            {
                // A negative uid wraps on the cast to ulong; for example, -1 becomes
                // 18446744073709551615.
                return LoginProxyService.Instance.GetAppCommonData((ulong)lUid);
            }
            catch { }
            return "";
        }

        public override string GetOnceLoginToken()
        {
            try
            {
                return LoginProxyService.Instance.GetOnceLoginToken();
            }
            catch { }
            return "";
        }

        public override void LoginByOnceToken(ulong lUid, string sOtp, string sAppId)
        {
            try
            {
                LoginProxyService.Instance.LoginByOnceToken(lUid, sOtp, sAppId);
            }
            catch { }
        }

        public override string GetUnionId(ulong lUid, string sDevId)
        {
            try
            {
                return LoginProxyService.Instance.GetUnionId(lUid, sDevId);
            }
            catch { }
            return "";
        }

        public override string GetQUrlData()
        {
            try
            {
                return LoginProxyService.Instance.GetQUrlData();
            }
            catch { }
            return "";
        }

        //获取是否可以自动登陆的标志
        public override bool CanAutoLogin()
        {
            // Applies the same two checks as TryAutoLogin without starting a login. With no
            // try/catch here, an exception from the settings or proxy reaches the caller.
            bool bRet = false;
            LoginSetting setting = LoginSetting.Instance;
            if (setting.CanAutoLogin())
            {
                bRet = LoginProxyService.Instance.IsUidCanAutoLogin((ulong)setting.AutoLoginUid);
            }
            return bRet;
        }
        #endregion

        #region 事件处理函数

        //登陆失败函数处理失败
        void Instance_OnCallFailed(string sLoginType, string sDesc, int lErrorCode)
        {
            try
            {
                //解析失败信息
                string errorStr = AnalyzeFailDesc(sDesc);
                // AnalyzeFailDesc returns text only when the description holds an http or https
                // link, in which case it has also opened a message box; otherwise the raw
                // description is shown.
                if (String.IsNullOrEmpty(errorStr))
                {
                    errorStr = sDesc;
                }
                // The warning appears only while the normal login window is open; the raw
                // description is logged either way.
                if (m_loginWnd != null)
                {
                    m_loginWnd.SetWarningDesc(errorStr);
                }

                //记录日志
                LoginService.LogInfo(string.Format("login fail! msg:{0}", sDesc));
            }
            catch { }
        }

        /// <summary>
        /// Login type of the current session: set on success, cleared on logout, and sent in
        /// non-anonymous notices.
        /// </summary>
        private string m_sLoginType = "";
        //匿名登陆通知
        void Instance_OnCallAnonymous(long auid)
        {
            try
            {
                // Only the anonymous uid is stored; m_bLogined keeps its value, so the anonymous
                // notice carries the current normal-login flag.
                m_lAUid = auid;
                NoticeLoginStateChange(true);
            }
            catch { }
        }

        //退出登陆
        void Instance_OnCallLogout()
        {
            try
            {
                // Clears the session fields and the saved auto-login before notifying, so the
                // notice carries bLogined false and uid 0, and the report uid is reset to 0.
                m_bLogined = false;
                m_lUid = 0;
                m_sLoginType = "";
                LoginSetting.Instance.ResetAutoLogin();
                NoticeLoginStateChange(false);
            }
            catch { }
        }

        //正常登陆通知
        void Instance_OnCallSuccess(string loginType, string uid)
        {
            try
            {
                //修改已经登陆状态
                m_bLogined = true;
                // If uid does not parse as a long, TryParse leaves m_lUid at 0 and the login is
                // still treated as successful.
                m_sLoginType = loginType;

                //uid解析
                long.TryParse(uid, out m_lUid);

                //发送登陆成功消息
                NoticeLoginStateChange(false);

                // The notice above goes out before the settings change, so the callback runs
                // before the auto-login uid and the login record are saved.
                LoginSetting setting = LoginSetting.Instance;

                //保存自动登陆变量
                if (setting.AutoLoginV2)
                {
                    // With AutoLoginV2 on, the uid and login type are kept so TryAutoLogin can
                    // reuse them; otherwise both are cleared.
                    setting.AutoLoginUid = m_lUid;
                    //记录登录类型
                    setting.LoginType = loginType;
                }
                else
                {
                    setting.AutoLoginUid = 0;
                    setting.LoginType = "";
                }

                //保存密码
                LoginVM loginVM = LoginVM.Instance;
                // The agreement checkbox is marked as accepted whenever any login succeeds.
                loginVM.CheckBoxSetting.bAgree = true;

                LocalLoginRecord record = new LocalLoginRecord();
                // The password goes into the record only when Remember is set; otherwise an empty
                // string is stored.
                record.Password = setting.Remember ? loginVM.sAccountPassword : "";
                record.UserAccount = loginVM.sAccount;

                // When UpdateLoginRecord invokes the callback, a new task saves the settings and
                // then tells the window, if it is still open at that moment, that login succeeded.
                setting.UpdateLoginRecord(m_lUid, loginType, record, () => {
                    Task.Factory.StartNew(()=> {
                        setting.Save();

                        if (m_loginWnd != null)
                        {
                            m_loginWnd.HandleLoginSuccess();
                        }
                    });
                });
            }
            catch { }
        }

        void Instance_OnQRLoginConfigFetched(string left, string right, string link, string url, double size)
        {
            try
            {
                // Copies the QR download texts, link and font size onto the shared view model for
                // the login UI.
                var instance = LoginVM.Instance;
                instance.sDownloadLeftContent = left;
                instance.sDownloadRightContent = right;
                instance.sDownloadLinkContent = link;
                instance.sDownloadLink = url;
                instance.dDownloadContentFontsize = size;
            }
            catch { }
        }

        // 通知登录状态变化
        void NoticeLoginStateChange(bool bAnonymousLogin)
        {
            try
            {
                #region 构造login通知
                LoginStateChangeNotcie loginNotice = new LoginStateChangeNotcie();
                loginNotice.bLogined = m_bLogined;
                string logStr = "";
                // An anonymous notice carries only the anonymous uid and the flag. It sets no
                // passport or type, reports nothing, and leaves the reported uid unchanged.
                if (bAnonymousLogin)
                {
                    loginNotice.lUid = m_lAUid;
                    logStr = string.Format("anonymous login id:{0}, m_bLogined={1}", m_lAUid, m_bLogined);
                }
                else
                {
                    LoginVM loginVM = LoginVM.Instance;
                    // Non-anonymous notices cover both login success and logout. They send the
                    // view model's account text, end the report, and set the report uid to the
                    // user or to 0.
                    loginNotice.lUid = m_lUid;
                    loginNotice.sPassport = loginVM.sAccount;
                    loginNotice.sLoginType = m_sLoginType;
                    //设置记录事件
                    if (m_bLogined)
                    {
                        logStr = string.Format("login success uid:{0} , type:{1}", m_lUid, m_sLoginType);
                    }

                    //上报登陆结果
                    WelriTo.ReportEndup();
                    //设置uid
                    if (m_bLogined)
                    {
                        WelriTo.SetUid(m_lUid);
                    }
                    else
                    {
                        WelriTo.SetUid(0);
                    }
                }

                #endregion

                //登陆回调
                if (m_loginCallback != null)
                {
                    // The callback receives the notice and the anonymous flag and runs directly on
                    // the thread that raised the proxy event.
                    m_loginCallback(loginNotice, bAnonymousLogin);
                }

                //写登陆记录
                if (!String.IsNullOrEmpty(logStr))
                {
                    // Only successful normal logins and anonymous logins write a log line; logout
                    // leaves logStr empty.
                    LoginService.LogInfo(logStr);
                }
            }
            catch { }
        }

        //解析错误描述
        string AnalyzeFailDesc(string description)
        {
            try
            {
                if (string.IsNullOrEmpty(description))
                {
                    return "";
                }

                // Splits the description around its first anchor: group 1 is the text before <a,
                // group 2 the href value, group 3 the link text and group 4 the text after </a>.
                // [\s\S] also matches newlines, and ^ without Multiline anchors only at the start,
                // so there is at most one match.
                MatchCollection matches = Regex.Matches(description, "^([\\s\\S]*?)<a[\\s\\S]*?href=\"([\\s\\S]*?)\"[\\s\\S]*?>([\\s\\S]*?)</a>([\\s\\S]*?)$",
                    RegexOptions.IgnoreCase);

                if (matches == null || matches.Count == 0)
                {
                    return "";
                }

                foreach(Match match in matches)
                {
                    string psurl = match.Groups[1].Value;
                    string surl = match.Groups[2].Value;
                    string smsg = match.Groups[3].Value;
                    string psrear = match.Groups[4].Value;

                    //弹出消息框
                    if (!string.IsNullOrEmpty(smsg) && !string.IsNullOrEmpty(surl) &&
                        Uri.IsWellFormedUriString(surl, UriKind.Absolute) && IsWebLink(surl))
                    {
                        // For example, with an absolute http href, "Locked <a href=...>Unlock</a>
                        // now." shows "Locked  now." with an OK button labelled Unlock, and that
                        // same text is returned for the warning.
                        string showString = psurl + psrear;

                        MsgBoxOption msgOption = new MsgBoxOption();
                        msgOption.MsgText = showString;
                        msgOption.OkContent = smsg;
                        msgOption.CancelVisible = true;
                        msgOption.Icon = IconType.KeyMistake;
                        // Only a confirmed box opens the link, which is started through shell
                        // execution.
                        msgOption.Act += (bRet) =>
                        {
                            try
                            {
                                if (!bRet)
                                {
                                    return;
                                }

                                if (!String.IsNullOrEmpty(surl))
                                {
                                    ProcessStartInfo info = new ProcessStartInfo();
                                    info.FileName = surl;
                                    info.UseShellExecute = true;
                                    Process.Start(info);
                                }
                            }
                            catch { }
                        };
                        // Returning here hands the caller the text without the link for the
                        // window's warning.
                        MsgBoxService.ShowAsync(msgOption);

                        return showString;
                    }
                }
            }
            catch { }
            // Reached for empty input, no anchor, empty link text, a link that is not an absolute
            // http or https URL, or a swallowed exception.
            return "";
        }

        //仅允许http/https链接
        private static bool IsWebLink(string url)
        {
            Uri linkUri;
            // Requires an absolute URI, and the scheme comparison is exact, so schemes such as
            // ftp, file or mailto are rejected.
            return Uri.TryCreate(url, UriKind.Absolute, out linkUri) &&
                (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps);
        }

        #endregion
    }
}
