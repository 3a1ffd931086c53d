// Stand-in for LoginWrapper and TokenPair, the C++/CLI binding of the native login SDK that ZallaNo.dll
// holds beside its callback delegates. The SDK and its servers are not here: initialisation fails, so
// none of the callbacks is ever raised, requests go nowhere and the tokens are empty.
namespace ZallaNo
{
    public class TokenPair
    {
        public TokenPair(int tokenType, string token)
        {
            TokenType = tokenType;
            sToken = token ?? "";
        }

        public int TokenType { get; }
        public string sToken { get; }
    }

    public class LoginWrapper
    {
#pragma warning disable 67
        public event EventLoginInited OnEventLoginInited;
        public event EventLoginSuccess OnLoginSuccess;
        public event EventLoginFailed OnLoginFailed;
        public event EventAccountForceUpgrade OnAccountForceUpgrade;
        public event EventKickOff OnKickOff;
        public event EventVerifyFailed OnVerifyFailed;
        public event EventSMSUP OnSmsUp;
        public event EventJUMPURL OnJumpUrl;
        public event EventSDKJumpToUrl OnSDKJumpToUrl;
        public event EventSendSmsFailedLogin OnSendSmsFailedLogin;
        public event EventSendSmsSuccessLogin OnSendSmsSuccessLogin;
        public event EventSendSmsFailedRegister OnSendSmsFailedRegister;
        public event EventSendSmsSuccessRegister OnSendSmsSuccessRegister;
        public event EventSendSmsJumpUrlLogin OnSendSmsJumpUrlLogin;
        public event EventSendSmsJumpUrlRegister OnSendSmsJumpUrlRegister;
        public event EventAnonymousLoginFinish OnAnonymousLoginFinish;
        public event EventLoginSendToServer OnSendToServer;
        public event EventCheckMobileRegResult OnCheckMobileRegResult;
        public event EventRegisterFail OnRegisterFail;
        public event EventPicVerify OnPicVerify;
        public event EventPicRefresh OnPicRefresh;
        public event EventSmsCode OnSmsCode;
        public event EventMobToken OnMobToken;
        public event EventHWToken OnHWToken;
#pragma warning restore 67

        private string _webToken = "";

        /// <summary>Without the native SDK there is nothing to initialise.</summary>
        public bool InitWrapperEx(string version, string appId, string appKey, bool bHome, bool bIsTest, bool bAsync)
        {
            return false;
        }

        public void SetDeviceInfo(string guid, string machineId)
        {
        }

        public void SetCurrentNetStatus(bool isConnect, int netType, string serverHost, bool isTestEnv)
        {
        }

        public void ServerSendToLoginSdk(ulong reqId, string data)
        {
        }

        public void SendLoginRequest(string user, string pwd)
        {
        }

        public void SendCreditLoginReq(ulong uid, string loginType)
        {
        }

        public void SendQQLoginRequest(string accessCode, string code)
        {
        }

        public void SendSinaLoginRequest(string data, string code)
        {
        }

        public void SendWeiXinLoginRequest(string data, string code)
        {
        }

        public void SendYYThirdLoginRequest(string data, string code)
        {
        }

        public void SendYYTicketLoginRequest(ulong uid, string ticket)
        {
        }

        public void MobileLoginGetCode(string mobile)
        {
        }

        public void MobileLoginRequest(string mobile, string smsCode, string authCode)
        {
        }

        public void RegisterGetCode(string mobile)
        {
        }

        public void RegisterRequset(string mobile, string smsCode, string password)
        {
        }

        public void SetUserAction(string userAction)
        {
        }

        public void SendVerifyCode(ulong uid, string user, string pwd, string code, string codeType)
        {
        }

        public void RefreshPicCode(ulong uid, string user)
        {
        }

        public void RetryPhoneVerifyCode(ulong uid)
        {
        }

        public void CheckMobileReg(string mobile)
        {
        }

        public void LoginH5Data(string data)
        {
        }

        public string GetQrUri()
        {
            return "";
        }

        public string GetRegisterWebUrl()
        {
            return "";
        }

        public void AnonymousLogin()
        {
        }

        public void Loginout()
        {
            _webToken = "";
        }

        public string GetFindPwdWebUrl()
        {
            return "";
        }

        public string GetMobileBindingUrl()
        {
            return "";
        }

        public string GetQUrlData()
        {
            return "";
        }

        public string GetWebTokenUrl(string encodeUrl, string businessId, string domainList)
        {
            return "";
        }

        public string GetWebToken()
        {
            return _webToken;
        }

        public string GetH5InfoEx(ulong uid)
        {
            return "";
        }

        /// <summary>No one is signed in through the SDK, so the token is empty.</summary>
        public TokenPair GetOTP()
        {
            return new TokenPair(0, "");
        }
    }
}
