using System;
using System.Diagnostics;
using System.Windows;
using BelvaTra.Log;
using BelvaTra.Login;
using Zenterix.Login.ViewModel;
using Zenterix.MessageBus.CmdLogin;
using ZallaNo;

namespace Zenterix.Login
{
    /// <summary>
    /// The module's login entry: the login itself, the token and the login state go through the
    /// client's LoginService (the login agent); the requests of the module's own login windows go to
    /// the SDK wrapper, whose callbacks LoginVm handles.
    /// </summary>
    public class LoginServer
    {
        private static LoginServer _instance = null;
        private static readonly object LockInstance = new object();

        public static LoginServer Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new LoginServer();
                        _instance.EnsureLoginVm();
                    }
                }
            }
            return _instance;
        }

        public static Window LoginWin { get; set; }

        public static Window RegisterWin { get; set; }

        public event Action<LoginNotice> LoginAction;

        /// <summary>True when the number is registered (the kit reports code and action 0 for an unknown one).</summary>
        public event Action<bool> ActCheckMobileRegResult;

        public LoginViewModel LoginVm { get; private set; }

        public DateTime dtLastClickEventTime { get; set; } = DateTime.MinValue;

        public long lUid { get; private set; }

        public string sLoginType { get; private set; } = "";

        public string sThirdNickName { get; private set; } = "";

        public string sThirdGender { get; private set; } = "";

        public string sThirdLogoUrl { get; private set; } = "";

        private readonly LoginWrapper _loginWrapper = new LoginWrapper();
        private string _userAction = "";

        private LoginServer()
        {
            _loginWrapper.OnLoginSuccess += OnLoginSuccess;
            _loginWrapper.OnCheckMobileRegResult += (code, action) => ActCheckMobileRegResult?.Invoke(!(code == 0 && action == 0));
            LoginService.Instance.LoginStateChanged += OnLoginStateChanged;
        }

        /// <summary>The view model is made after the instance is set, since its handlers ask for it.</summary>
        private LoginViewModel EnsureLoginVm()
        {
            if (LoginVm == null)
            {
                LoginVm = new LoginViewModel();
                LoginVm.InitLoginVm(_loginWrapper);
                LoginVm.InitLoginVm_MobileLogin(_loginWrapper);
                LoginVm.InitLoginVm_Register(_loginWrapper);
            }
            return LoginVm;
        }

        private void OnLoginSuccess(string loginType, int action, string yyid, string passport, string uid, int tokenType, string token, string thirdNickName, string thirdGender, string thirdLogoUrl, string des)
        {
            sLoginType = loginType ?? "";
            sThirdNickName = thirdNickName ?? "";
            sThirdGender = thirdGender ?? "";
            sThirdLogoUrl = thirdLogoUrl ?? "";
        }

        /// <summary>The agent reports each change of the login; the module's views hear it as a LoginNotice.</summary>
        internal void OnLoginStateChanged(LoginContext context)
        {
            if (context == null)
                return;

            try
            {
                if (context.bLogined)
                {
                    lUid = context.lUid;
                    LoginAction?.Invoke(new LoginNotice { LoginType = LoginNotice.LoginNoticeType.kLoginTypeSuccessed });
                }
                else
                {
                    lUid = 0;
                    sLoginType = "";
                    LoginAction?.Invoke(new LoginNotice { LoginType = LoginNotice.LoginNoticeType.kLoginTypeOut });
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(String.Format("LoginServer OnLoginStateChanged Error! exception=>{0}", ex));
            }
        }

        public void ShowLogin(Window owner)
        {
            EnsureLoginVm();
            LoginService.Instance.Login(owner);
        }

        public void ShowRegisterWnd()
        {
            ShowLogin(Application.Current?.MainWindow);
        }

        public void CloseLoginWnd()
        {
            LoginWin?.Close();
            LoginWin = null;
        }

        public void LoginOut()
        {
            LoginService.Instance.Logout();
        }

        public TokenPair GetOTP()
        {
            var otp = LoginService.Instance.GetOTP();
            return new TokenPair(otp.Key, otp.Value);
        }

        public string GetWebTokenUrl(string url)
        {
            return LoginService.Instance.GetWebTokenUri(url);
        }

        public string GetQUrlData()
        {
            return LoginService.Instance.GetQUrlData();
        }

        public string GetMobileBindingUrl()
        {
            return LoginService.Instance.GetBindMobileWebUrl();
        }

        public string GetELRILIASafeVerifyData()
        {
            return LoginService.Instance.GetSafeVerifyData(lUid);
        }

        public void UpdateLoginRecords(string loginType, long uid, string userIcon)
        {
            EnsureLoginVm().UpdateLocalLoginRecords(loginType, uid, userIcon);
        }

        public void ShowAccountUpgradeTipsWindow(string url, bool bModal)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(String.Format("ShowAccountUpgradeTipsWindow Error! exception=>{0}", ex));
            }
        }

        public void SetUserAction(string userAction)
        {
            _userAction = userAction ?? "";
            _loginWrapper.SetUserAction(_userAction);
        }

        public void Login(string user, string pwd, string userAction)
        {
            SetUserAction(userAction);
            _loginWrapper.SendLoginRequest(user, pwd);
        }

        public void LoginWithPictureCode(ulong uid, string user, string pwd, string code)
        {
            _loginWrapper.SendVerifyCode(uid, user, pwd, code, "pic");
        }

        public void LoginWithMobileCode(ulong uid, string user, string pwd, string code)
        {
            _loginWrapper.SendVerifyCode(uid, user, pwd, code, "mob");
        }

        public void LoginWithSMSCode(ulong uid, string user, string pwd, string code)
        {
            _loginWrapper.SendVerifyCode(uid, user, pwd, code, "sms");
        }

        public void LoginWithHWCode(string user, string pwd, string code)
        {
            _loginWrapper.SendVerifyCode(0, user, pwd, code, "hw");
        }

        public void PicRefreshRequest(ulong uid, string user)
        {
            _loginWrapper.RefreshPicCode(uid, user);
        }

        public void PhoneVerifyCodeRetryRequest(ulong uid)
        {
            _loginWrapper.RetryPhoneVerifyCode(uid);
        }

        public void CheckMobileNumberIsRegist(string mobile)
        {
            _loginWrapper.CheckMobileReg(mobile);
        }

        public void MobileLoginGetCode(string mobile)
        {
            _loginWrapper.MobileLoginGetCode(mobile);
        }

        public void MobileLoginRequest(string mobile, string smsCode, string authCode)
        {
            _loginWrapper.MobileLoginRequest(mobile, smsCode, authCode ?? "");
        }

        public void RegisterGetCode(string mobile)
        {
            _loginWrapper.RegisterGetCode(mobile);
        }

        public void RegisterRequest(string mobile, string smsCode, string password, string userAction)
        {
            SetUserAction(userAction);
            _loginWrapper.RegisterRequset(mobile, smsCode, password);
        }

        public void WeiXinLoginRequest(string data)
        {
            _loginWrapper.SendWeiXinLoginRequest(data, "");
        }

        public void QQLoginRequest(string data)
        {
            _loginWrapper.SendQQLoginRequest(data, "");
        }

        public void SinaLoginRequest(string data)
        {
            _loginWrapper.SendSinaLoginRequest(data, "");
        }

        public void YYTicketLoginRequest(long uid, string ticket)
        {
            _loginWrapper.SendYYTicketLoginRequest((ulong)uid, ticket);
        }

        public void LoginH5Data(string data)
        {
            _loginWrapper.LoginH5Data(data);
        }

        public string GetQrUri()
        {
            return _loginWrapper.GetQrUri();
        }

        public string GetRegisterWebUrl()
        {
            return _loginWrapper.GetRegisterWebUrl();
        }

        public string GetFindPwdWebUrl()
        {
            return _loginWrapper.GetFindPwdWebUrl();
        }
    }
}
