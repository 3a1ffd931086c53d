using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using BelvaTra.Log;
using BelvaTra.Login.Interface;
using BelvaTra.MsgBus;
using Wup.Jce;

namespace BelvaTra.Login
{
    /// <summary>
    /// The client's login: drives the login agent plug-in, keeps FXService's user and token in
    /// step with its notices, posts them on the bus and raises LoginStateChanged.
    /// </summary>
    public class LoginService
    {
        public static readonly LoginService Instance = new LoginService();

        private const string LogTag = "Login";
        private const string AgentDll = "BelvaTra.LoginAgent.dll";
        private ILogin _agent;
        private Action<Window> _showLoginCross;

        /// <summary>Raised before LoginStateChanged, for those that must update first.</summary>
        public event Action<LoginContext> LoginStatePreviewChanged;
        public event Action<LoginContext> LoginStateChanged;
        public Action ActShowUserSafeVerifyWnd { get; set; }
        /// <summary>Replaces the agent's logout when set.</summary>
        public Action<LoginContext.LogoutReasonType> ActLogout { get; set; }
        /// <summary>
        /// Set by a login that answers these itself (030's session login); otherwise the agent
        /// answers.
        /// </summary>
        public Func<OTPInfo> FuncGetOTP { get; set; }
        public Func<string> FuncGetWebtoken { get; set; }
        public Func<string, string> FuncWebtokenUri { get; set; }
        public Func<string> FuncGetBindMobileWebUrl { get; set; }
        public Func<string> FuncFindPwdWebUrl { get; set; }
        public Func<long, string> FuncGetELRILIASafeVerifyData { get; set; }

        public static void LogInfo(string msg)
        {
            LogUtils.Log(LogTag, msg);
        }

        public static void LogError(string msg)
        {
            LogUtils.Error(LogTag, msg);
        }

        /// <summary>Whether the program was started with the system; it then tries the stored login.</summary>
        public static void SetAutoStart(bool bAutoStart)
        {
            FXService.Instance.bIsAutoStart = bAutoStart;
        }

        /// <summary>
        /// Login of the main program: starts the agent and, once its SDK is built (the agent builds
        /// it on its own thread), tries the stored login.
        /// </summary>
        public static void UsingLogin(string sAppId, string sAppKey)
        {
            InitLogin(sAppId, sAppKey, true, bRet =>
            {
                if (bRet)
                    Instance._agent?.TryAutoLogin();
            });
        }

        /// <summary>
        /// Loads the agent from the program's folder and starts it; initAct gets whether that
        /// worked. A later call (138's anchor page) keeps the agent that holds the session.
        /// </summary>
        public static void InitLogin(string sAppId, string sAppKey, bool bHome, Action<bool> initAct)
        {
            try
            {
                if (Instance._agent != null)
                {
                    initAct?.Invoke(true);
                    return;
                }
                string path = Path.Combine(FXService.GetInstallDir(), AgentDll);
                Type type = Assembly.LoadFrom(path).GetTypes().FirstOrDefault(t => !t.IsAbstract && typeof(ILogin).IsAssignableFrom(t));
                if (type == null)
                    throw new InvalidOperationException("no login agent in " + path);
                Instance._agent = (ILogin)Activator.CreateInstance(type, true);
                Instance._agent.Init(FXService.Instance.ExeVersion, sAppId, sAppKey, bHome, false, initAct, Instance.OnAgentNotice, FXService.Instance.bDevEnv);
            }
            catch (Exception ex)
            {
                LogError("InitLogin error: " + ex.Message);
                initAct?.Invoke(false);
            }
        }

        private void OnAgentNotice(JceStruct jce, bool bAnonymous)
        {
            var notice = jce as LoginStateChangeNotcie;
            if (notice == null)
                return;
            var fx = FXService.Instance;
            if (bAnonymous)
            {
                fx.lAnonymousUid = notice.lUid;
            }
            else
            {
                fx.bLogined = notice.bLogined;
                fx.lUid = notice.bLogined ? notice.lUid : 0;
                var otp = notice.bLogined ? GetOTP() : new KeyValuePair<int, string>(0, "");
                fx.iTokenType = otp.Key;
                fx.sToken = otp.Value;
                // The push connection learns who logged in, as 130's ModInterface tells it.
                if (notice.bLogined && fx.bAutoVerifyToken)
                    Net.NetService.Instance.VerifyToken(fx.UserId());
            }
            LogInfo(string.Format("state logined:{0} uid:{1} anonymous:{2}", notice.bLogined, notice.lUid, bAnonymous));
            MsgService.PostMsg(notice);
            if (!bAnonymous)
            {
                MsgService.PostMsg(new LoginStateNotice { bLogined = notice.bLogined, lUid = fx.lUid });
                CallLoginStateChanged(new LoginContext { bLogined = notice.bLogined, lUid = fx.lUid, sPassport = notice.sPassport });
            }
        }

        public void CallLoginStateChanged(LoginContext context)
        {
            try
            {
                LoginStatePreviewChanged?.Invoke(context);
                LoginStateChanged?.Invoke(context);
            }
            catch (Exception ex)
            {
                LogError("LoginStateChanged error: " + ex);
            }
        }

        /// <summary>In a process that shows no login itself, Login goes to showLogin instead.</summary>
        public void SetShowLoginCross(Action<Window> showLogin)
        {
            _showLoginCross = showLogin;
        }

        /// <summary>False when the login window was shown (or can't be), true when already logged in.</summary>
        public bool Login(Window parent = null)
        {
            if (FXService.Instance.bLogined)
                return true;
            if (_showLoginCross != null)
            {
                _showLoginCross(parent);
                return false;
            }
            return _agent != null && _agent.Login(parent);
        }

        /// <summary>Login over a window of another process.</summary>
        public bool LoginCross(IntPtr owner)
        {
            return _agent != null && _agent.Login2(owner);
        }

        public void LoginByOnceToken(ulong lUid, string sOnceToken, string sAppId)
        {
            _agent?.LoginByOnceToken(lUid, sOnceToken, sAppId);
        }

        public bool CanAutoLogin()
        {
            return _agent != null && _agent.CanAutoLogin();
        }

        public void LogOut()
        {
            if (ActLogout != null)
                ActLogout(LoginContext.LogoutReasonType.User);
            else
                _agent?.Logout();
        }

        public void Logout()
        {
            LogOut();
        }

        /// <summary>Token type and token of the login; (0, "") when logged out.</summary>
        public KeyValuePair<int, string> GetOTP()
        {
            int iTokenType = 0;
            string sToken = "";
            if (FuncGetOTP != null)
            {
                var otp = FuncGetOTP();
                return new KeyValuePair<int, string>(otp?.iTokenType ?? 0, otp?.sToken ?? "");
            }
            if (_agent != null && FXService.Instance.bLogined)
                _agent.GetOTP(out iTokenType, out sToken);
            return new KeyValuePair<int, string>(iTokenType, sToken ?? "");
        }

        public (int, string) GetBizToken()
        {
            int iTokenType = 0;
            string sToken = "";
            _agent?.GetBizToken(out iTokenType, out sToken);
            return (iTokenType, sToken ?? "");
        }

        public string GetOnceLoginToken()
        {
            return _agent?.GetOnceLoginToken() ?? "";
        }

        /// <summary>The address with the login's web token added, so the page opens logged in.</summary>
        public string GetWebTokenUri(string sBaseUri)
        {
            if (FuncWebtokenUri != null)
                return FuncWebtokenUri(sBaseUri);
            if (_agent == null || !FXService.Instance.bLogined)
                return sBaseUri;
            return _agent.GetWebtokenUri(sBaseUri);
        }

        public string GetSafeVerifyData(long lUid)
        {
            if (FuncGetELRILIASafeVerifyData != null)
                return FuncGetELRILIASafeVerifyData(lUid);
            return _agent?.GetSafeVerifyData(lUid) ?? "";
        }

        public string GetQUrlData()
        {
            return _agent?.GetQUrlData() ?? "";
        }

        public string GetBindMobileWebUrl()
        {
            if (FuncGetBindMobileWebUrl != null)
                return FuncGetBindMobileWebUrl();
            return _agent?.GetBindMobileWebUrl() ?? "";
        }

        public void OpenMobileBindWebPage()
        {
            string url = GetBindMobileWebUrl();
            if (string.IsNullOrEmpty(url))
                return;
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LogError("open bind page error: " + ex.Message);
            }
        }

        public Tuple<int, string> GetWxLoginBuffer(string wxAppId, string code)
        {
            if (_agent == null)
                return Tuple.Create(-1, "");
            return _agent.GetWxLoginBuffer(wxAppId, code);
        }
    }
}
