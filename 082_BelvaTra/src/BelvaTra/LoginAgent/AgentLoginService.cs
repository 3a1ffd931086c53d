/*
 * Adapts the login interface onto the shared LoginProxyService singleton. Init stores the caller's
 * callback and subscribes handlers to the proxy's success, anonymous, logout, failure, QR-config
 * and show-window events, then starts asynchronous initialization. The public methods mostly
 * forward to the proxy inside try/catch and fall back to 0, "" or false when the call throws. The
 * event handlers update private login state, persist auto-login and account records, and route
 * through NoticeLoginStateChange, which builds a LoginStateChangeNotcie and hands it to the stored
 * callback. Proxy events are handled here only after Init has subscribed to them.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using System.Web;

using Wup.Jce;
using BelvaTra.MsgBox;
using BelvaTra.Login;
using BelvaTra.LoginAgent.ViewModel;
using BelvaTra.LoginAgent.Setting;
using BelvaTra.Report;

namespace BelvaTra.LoginAgent
{
    /// <summary>
    /// 登录接口
    /// </summary>
    public partial class AgentLoginService : BelvaTra.Login.Interface.ILogin
    {
        #region public interface

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="ver">ver</param>
        public override void Init(string ver, string sId, string sKey, bool bHome, bool bCross, Action<bool> intAct, Action<JceStruct, bool> actCall, bool bDevEnv)
        {
            try
            {
                // The callback is later invoked by every NoticeLoginStateChange call, with the
                // bool telling an anonymous notice from an account notice.
                m_loginCallback = actCall;

                // Handlers are attached before InitAsync starts so that any event raised during
                // initialization already finds them.
                LoginProxyService.Instance.OnCallSuccess += Instance_OnCallSuccess;
                LoginProxyService.Instance.OnCallAnonymous += Instance_OnCallAnonymous;
                LoginProxyService.Instance.OnCallLogout += Instance_OnCallLogout;
                LoginProxyService.Instance.OnCallFailed += Instance_OnCallFailed;

                LoginProxyService.Instance.OnQRLoginConfigFetched += Instance_OnQRLoginConfigFetched;
                LoginProxyService.Instance.OnShowNormalLoginWnd += Instance_OnShowNormalLoginWnd;

                // bCross is not passed to the proxy. It is stored in LoginSetting after InitAsync
                // returns, so if InitAsync throws, the cross state is never set.
                LoginProxyService.Instance.InitAsync(ver, sId, sKey, bHome, bDevEnv, intAct);

                BelvaTra.Login.LoginService.LogInfo($"Init ver={ver} home={bHome} dev={bDevEnv}, cross:{bCross}");
                LoginSetting.Instance.SetCrossState(bCross);
            }
            catch (Exception ex)
            {
                // Only the message is logged. The exception does not reach the caller, so Init
                // gives no sign of failure.
                BelvaTra.Login.LoginService.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 异步匿名登录
        /// </summary>
        public override void LoginAnonymous()
        {
            try
            {
                LoginProxyService.Instance.LoginAnonymousAsync();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 尝试自动登录(内部处理时间)
        /// </summary>
        public override void TryAutoLogin()
        {
            try
            {
                LoginSetting setting = LoginSetting.Instance;
                // Auto login needs both the local setting and the proxy's approval of the stored
                // uid. If the proxy rejects the uid, the stored auto-login data is cleared through
                // ResetAutoLogin.
                if (setting.CanAutoLogin())
                {
                    // AutoLoginUid holds a signed value, taken from m_lUid on success, and is cast
                    // to ulong. A stored -1 would reach the proxy as 18446744073709551615.
                    if (LoginProxyService.Instance.IsUidCanAutoLogin((ulong)setting.AutoLoginUid))
                    {
                        LoginProxyService.Instance.LoginCreditAsync((ulong)setting.AutoLoginUid, setting.LoginType);
                    }
                    else
                    {
                        LoginSetting.Instance.ResetAutoLogin();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 显示登录窗口
        /// </summary>
        /// <param name="parent">父窗口</param>
        /// <returns>是否可以继续登录(false=auto login执行中)</returns>
        public override bool Login(Window parent)
        {
            try
            {
                // Returns false after showing the login UI, so the caller waits for the callback.
                // It returns true when already logged in, and false again if an exception is
                // caught.
                if (!m_bLogined)
                {
                    IntPtr parentHandle = IntPtr.Zero;
                    if (parent != null)
                    {
                        // WindowInteropHelper.Handle is IntPtr.Zero while the WPF window has no
                        // native handle yet. In that case the login UI gets no parent.
                        WindowInteropHelper helper = new WindowInteropHelper(parent);
                        parentHandle = helper.Handle;
                    }

                    InnerShowLogin(parentHandle);
                    return false;
                }
                else
                {
                    BelvaTra.Login.LoginService.LogError("Login fail, for cur has login!");
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 显示登录窗口 for web
        /// </summary>
        /// <param name="parentHandle">主窗口句柄</param>
        /// <returns>是否可以继续登录(false=auto login执行中)</returns>
        public override bool Login2(IntPtr parentHandle)
        {
            try
            {
                if (!m_bLogined)
                {
                    InnerShowLogin(parentHandle);
                }
                else
                {
                    BelvaTra.Login.LoginService.LogError("Login2 fail, for cur has login!");
                }
                // Unlike Login, this returns true both after showing the UI and when already
                // logged in. It returns false only when an exception was swallowed.
                return true;
            }
            catch
            {
            }
            return false;
        }

        private void InnerShowLogin(IntPtr parentHandle)
        {
            try
            {
                // The parent handle is kept on the view model, because the normal login window
                // below is centered on screen and gets no owner.
                LoginVM.Instance.handleParent = parentHandle;

                // Login model 1 skips the normal window and starts the zenterixThirdLoginWX
                // third-party login directly. Every other value shows the normal window.
                if (LoginProxyService.Instance.iLoginModel == 1)
                {
                    LoginVM.Instance.ThirdLogin(LoginProxyService.ThirdType.zenterixThirdLoginWX);
                }
                else
                {
                    // The window is created and shown on the UI thread. The same handler is also
                    // subscribed to the proxy's OnShowNormalLoginWnd event in Init.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        Instance_OnShowNormalLoginWnd();
                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public override void Logout()
        {
            try
            {
                LoginProxyService.Instance.Logout();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取OTP
        /// </summary>
        public override void GetOTP(out int iTokenType, out string sToken)
        {
            // Out parameters get their defaults before the try, so a throwing proxy call still
            // leaves the caller with type 0 and an empty token.
            iTokenType = 0;
            sToken = "";
            try {
                LoginProxyService.Instance.GetOTP(out iTokenType, out sToken);
            }
            catch {
            }
        }
              
        /// <summary>
        /// 生成bz_token
        /// </summary>
        public override void GetBizToken(out int iTokenType, out string sToken)
        {
            iTokenType = 0;
            sToken = "";
            try {
                LoginProxyService.Instance.GetBizToken(out iTokenType, out sToken);
            }
            catch {
            }
        }
        

        public override string GetWebToekn()
        {
            try
            {
                return LoginProxyService.Instance.GetWebToken();
            }
            catch
            {
            }
            return "";
        }

        public override string GetWebtokenUri(string sBaseUri)
        {
            try
            {
                // Both the base URI and the comma-separated whitelist are URL-encoded before they
                // go to the proxy. For example, "a b,c" becomes "a+b%2cc".
                var encodedBaseUri = HttpUtility.UrlEncode(sBaseUri);
                var encodedWhiteList = HttpUtility.UrlEncode("lgn.login-one.example,lgn.login-two.example,lgn.login-three.example,lgn.login-four.example");
                return LoginProxyService.Instance.GetWebTokenUrl(encodedBaseUri, "YOUR_APP_ID", encodedWhiteList);
            }
            catch
            {
            }
            return "";
        }

        public override string GetBindMobileWebUrl()
        {
            try
            {
                return LoginProxyService.Instance.GetBindMobileWebUrl();
            }
            catch
            {
            }
            return "";
        }

        public override string GetSafeVerifyData(long lUid)
        {
            try
            {
                return LoginProxyService.Instance.GetSafeVerifyData(lUid);
            }
            catch
            {
            }
            return "";
        }

        public override string GetAppCommonData(long lUid)
        {
            try
            {
                // The signed uid is cast to ulong here, whereas GetSafeVerifyData passes its long
                // unchanged.
                return LoginProxyService.Instance.GetAppCommonData((ulong)lUid);
            }
            catch
            {
            }
            return "";
        }

        public override string GetOnceLoginToken()
        {
            try
            {
                return LoginProxyService.Instance.GetOnceLoginToken();
            }
            catch
            {
            }
            return "";
        }

        public override void LoginByOnceToken(ulong lUid, string sOtp, string sAppId)
        {
            try
            {
                LoginProxyService.Instance.LoginByOnceToken(lUid, sOtp, sAppId);
            }
            catch
            {
            }
        }

        public override string GetUnionId(ulong lUid, string sDevId)
        {
            try
            {
                return LoginProxyService.Instance.GetUnionId(lUid, sDevId);
            }
            catch
            {
            }
            return "";
        }

        public override string GetQUrlData()
        {
            try
            {
                return LoginProxyService.Instance.GetQUrlData();
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Same test as TryAutoLogin, but without try/catch or reset, so exceptions from the
        /// setting or the proxy reach the caller.
        /// </summary>
        public override bool CanAutoLogin()
        {
            bool bRet = false;
            LoginSetting setting = LoginSetting.Instance;
            if (setting.CanAutoLogin())
            {
                bRet = LoginProxyService.Instance.IsUidCanAutoLogin((ulong)setting.AutoLoginUid);
            }
            return bRet;
        }

        public override string GetUnionIdNew(ulong lUid, string sDevId, int iType)
        {
            try
            {
                return LoginProxyService.Instance.GetUnionIdNew(lUid, sDevId, iType);
            }
            catch
            {
            }
            return "";
        }

        #endregion

        #region loginProxyService callback

        private void Instance_OnCallFailed(string sLoginType, string sDesc, int lErrorCode)
        {
            try
            {
                // AnalyzeFailDesc returns "" when the description has no usable link, and then the
                // raw description, markup included, is shown. When a link is found, it returns the
                // text with the anchor removed.
                string sMsg = AnalyzeFailDesc(sDesc);
                if (string.IsNullOrEmpty(sMsg))
                {
                    sMsg = sDesc;
                }
                // The warning is shown only when a login window has been assigned. The log always
                // records the original sDesc.
                if (m_loginWnd != null)
                {
                    m_loginWnd.SetWarningDesc(sMsg);
                }

                BelvaTra.Login.LoginService.LogInfo($"login fail! msg:{sDesc}");
            }
            catch
            {
            }
        }

        private void Instance_OnCallAnonymous(long auid)
        {
            try
            {
                // Only the anonymous uid changes. m_bLogined keeps its current value, and the
                // notice carries it.
                m_lAUid = auid;

                NoticeLoginStateChange(true);
            }
            catch
            {
            }
        }

        private void Instance_OnCallLogout()
        {
            try
            {
                //double check
                m_bLogined = false;
                // State is cleared before the notice is sent, so listeners receive bLogined false,
                // uid 0 and an empty login type.
                m_lUid = 0;
                m_sLoginType = "";

                // Clearing the auto-login data stops a later TryAutoLogin or CanAutoLogin from
                // using the account that just logged out.
                LoginSetting.Instance.ResetAutoLogin();

                //通知 其他模块
                NoticeLoginStateChange(false);
            }
            catch
            {
            }
        }

        private void Instance_OnCallSuccess(string loginType, string uid)
        {
            try
            {
                // State is set before NoticeLoginStateChange so that the notice and the reported
                // uid reflect this login.
                m_bLogined = true;
                m_sLoginType = loginType;
                // If uid does not parse, m_lUid becomes 0, and that 0 is then stored as the
                // auto-login uid and reported to WelriTo.
                long.TryParse(uid, out m_lUid);

                //先把登录总开关打开
                NoticeLoginStateChange(false);

                var setting = LoginSetting.Instance;

                // With AutoLoginV2 on, the uid and type are kept for TryAutoLogin. Otherwise they
                // are cleared, so no auto login is tried next time.
                if(setting.AutoLoginV2 == true)
                {
                    setting.AutoLoginUid = m_lUid;
                    setting.LoginType = loginType;
                }
                else
                {
                    setting.AutoLoginUid = 0;
                    setting.LoginType = "";
                }

                LoginVM vm = LoginVM.Instance;
                //登录成功设置.
                vm.CheckBoxSetting.bAgree = true;

                //save history record
                LocalLoginRecord localRecord = new LocalLoginRecord();
                // The password is saved only when Remember is set. The account name is always
                // saved.
                localRecord.Password = (setting.Remember) ? vm.sAccountPassword : "";
                localRecord.UserAccount = vm.sAccount;
                //save last login record
                setting.UpdateLoginRecord(m_lUid, loginType, localRecord, () =>
                {
                    // Saving the settings and telling the window about success run in a new task,
                    // started from UpdateLoginRecord's completion callback, rather than inside
                    // that callback.
                    Task.Factory.StartNew(() =>
                    {
                        setting.Save();

                        m_loginWnd?.HandleLoginSuccess();
                    });
                });
            }
            catch
            {
            }
        }

        private void Instance_OnQRLoginConfigFetched(string left, string right, string link, string url, double size)
        {
            try
            {
                // Copies the fetched QR download texts, link and font size into the view model for
                // binding.
                LoginVM viewModel = LoginVM.Instance;
                viewModel.sDownloadLeftContent = left;
                viewModel.sDownloadRightContent = right;
                viewModel.sDownloadLinkContent = link;
                viewModel.sDownloadLink = url;

                viewModel.dDownloadContentFontsize = size;
            }
            catch
            {
            }
        }

        private void NoticeLoginStateChange(bool bAnonymousLogin)
        {
            try
            {
                // The anonymous branch sets only lUid from m_lAUid and leaves passport, type and
                // WelriTo untouched. The account branch fills uid, account name and login type,
                // then updates WelriTo.
                LoginStateChangeNotcie notice = new LoginStateChangeNotcie();
                notice.bLogined = m_bLogined;

                string strlog = "";
                if (bAnonymousLogin)
                { 
                    notice.lUid = m_lAUid;
                    strlog = $"anonymous login id:{m_lAUid}, m_bLogined={m_bLogined}";
                }
                else
                {
                    LoginVM viewModel = LoginVM.Instance;
                    notice.lUid = m_lUid;
                    notice.sPassport = viewModel.sAccount;
                    notice.sLoginType = m_sLoginType;//新增 登录成功后 辅助用户查找是哪个账号

                    // strlog stays empty on logout, so nothing is logged for that notice.
                    if (m_bLogined)
                    {
                        strlog = $"login success uid:{m_lUid} , type:{m_sLoginType}";
                    }

                    //[zenterix] 更新hii_see uid.
                    WelriTo.ReportEndup();
                    // WelriTo gets the real uid while logged in, and 0 after logout.
                    if (m_bLogined)
                    {
                        WelriTo.SetUid(m_lUid);
                    }
                    else
                    {
                        WelriTo.SetUid(0);
                    }
                }

                // The null-conditional call makes this a no-op when Init has not stored a
                // callback.
                m_loginCallback?.Invoke(notice, bAnonymousLogin);

                if (!string.IsNullOrEmpty(strlog))
                {
                    BelvaTra.Login.LoginService.LogInfo(strlog);
                }
            }
            catch
            {
            }
        }
        
        private void Instance_OnShowNormalLoginWnd()
        {
            try
            {
                CreateLoginWnd();

                // Any owner is cleared so the window stands alone. It is centered on screen
                // instead of on the parent.
                if(m_loginWnd.Owner != null)
                {
                    m_loginWnd.Owner = null;
                }

                m_loginWnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                m_loginWnd.Show();
            }
            catch
            {
            }
        }

        private string AnalyzeFailDesc(string description)
        {
            try {
                if (string.IsNullOrEmpty(description))
                    return "";

                MatchCollection matches = Regex.Matches(description, @"^([\s\S]*?)<a[\s\S]*?href=""([\s\S]*?)""[\s\S]*?>([\s\S]*?)</a>([\s\S]*?)$", RegexOptions.IgnoreCase);
                // Because the pattern is anchored at both ends without Multiline, there is at most
                // one match, so the loop runs at most once.
                if (matches == null || matches.Count == 0)
                    return "";
                foreach (Match ma in matches) {
                    string allFrom = ma.Groups[1].Value;
                    string href = ma.Groups[2].Value;
                    string txt = ma.Groups[3].Value;
                    string allEnd = ma.Groups[4].Value;
                    // The link is used only if its text is non-empty and its href is an absolute,
                    // well-formed URI. Otherwise "" is returned and the caller falls back to the
                    // raw description.
                    if (!string.IsNullOrEmpty(txt) && !string.IsNullOrEmpty(href) && Uri.IsWellFormedUriString(href, UriKind.Absolute)) {
                        //putting everything together
                        string sResutl = allFrom + allEnd;

                        MsgBoxOption msgOption = new MsgBoxOption();
                        msgOption.MsgText = sResutl;
                        msgOption.OkContent = txt;
                        msgOption.CancelVisible = true;
                        msgOption.Icon = IconType.Warn;
                        // The box's OK button shows the link text. OK passes true and opens the
                        // href through the shell, which launches the default handler for the URL.
                        // Closing passes false and does nothing.
                        msgOption.Act += (bRet) =>
                        {
                            try
                            {
                                //false为close.
                                if (!bRet)
                                {
                                    return;
                                }

                                if (!string.IsNullOrEmpty(href))
                                {
                                    Process.Start(new ProcessStartInfo { FileName = href, UseShellExecute = true });
                                }
                            }
                            catch
                            {
                            }
                            
                        };

                        // The box is shown asynchronously, so the stripped text is returned at
                        // once for the login window's warning.
                        BelvaTra.MsgBox.MsgBoxService.ShowAsync(msgOption);

                        return sResutl;
                    }
                }
            }
            catch {
            }

            return "";
        }

        public override Tuple<int, string> GetWxLoginBuffer(string wxAppId, string code)
        {
            return LoginProxyService.Instance.GetWxLoginBuffer(wxAppId, code);
        }

        #endregion

        #region private memeber

        /// <summary>
        /// Set once by Init. It receives every login state notice.
        /// </summary>
        private Action<JceStruct, bool> m_loginCallback = null;

        private LoginWnd m_loginWnd = null;

        /// <summary>
        /// m_lUid holds the account uid, or 0 when logged out or when the uid string did not parse.
        /// m_lAUid holds the last anonymous uid and is never cleared here.
        /// </summary>
        private long m_lUid = 0;
        private long m_lAUid = 0;
        private string m_sLoginType = "";
        private bool m_bLogined = false;       

        #endregion      
    }

    public class ZenterixReportHelper
    {
        //usdk_login_result
        public static void loginQuality(string sName, int iBackCode, string sBackContext = "")
        {
            try
            {
                // The version is read once and cached in the static field. If the file is missing,
                // the field stays empty and the read is tried again on the next call.
                if(sElriliaVersion.Length == 0) {
                    // The path is built from the process's current working directory, so the
                    // result depends on where the process was started.
                    string sCurrentDirectory = System.IO.Directory.GetCurrentDirectory();
                    sCurrentDirectory += "\\ralvaza.dll";
                    if (File.Exists(sCurrentDirectory))
                    {
                        FileVersionInfo fv = FileVersionInfo.GetVersionInfo(sCurrentDirectory);
                        if (fv != null)
                        {
                            sElriliaVersion = $"{fv.ProductMajorPart}.{fv.ProductMinorPart}.{fv.ProductBuildPart}.{fv.ProductPrivatePart}";
                        }
                    }
                }

                // iBackCode is sent under the cost_time key. Any exception from the report is
                // swallowed.
                Metric.Report(new List<Tuple<string, string>>()
                        {
                        new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kClientLogin.ToString()),
                        new Tuple<string, string>("cost_time", iBackCode.ToString()),
                        new Tuple<string, string>("back_context", sBackContext),
                        new Tuple<string, string>("target_version", sElriliaVersion),
                        new Tuple<string, string>("user", sName),
                        }, null, BrasaVia.sCommonMetricName, false);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shared by all calls. An empty value means the version has not been read or the file was
        /// not found.
        /// </summary>
        private static string sElriliaVersion = "";
    }

    /// <summary>
    /// 最后一次登录时使用的参数.
    /// </summary>
    class LastLoginParams
    {
    }
}
