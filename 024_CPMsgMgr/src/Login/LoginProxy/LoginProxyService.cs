using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using Agent = BelvaTra.LoginAgent.LoginProxyService;

namespace BelvaTra.LoginProxy
{
    /// <summary>
    /// The login entry of the cloud-game client (CP.MsgMgr): the same login SDK as the main
    /// client's BelvaTra.LoginAgent, in the form its callers use (awaitable init, success with
    /// passport and shown id, third-party windows by owner window).
    /// </summary>
    public class LoginProxyService
    {
        public static LoginProxyService Instance => _lazy.Value;
        private static readonly Lazy<LoginProxyService> _lazy = new Lazy<LoginProxyService>(() => new LoginProxyService());

        public enum ThirdType
        {
            QQ, WECHAT, WEIBO, YY,
        }

        /// <summary>login type, uid, passport, shown account id</summary>
        public event Action<string, string, string, string> OnCallSuccess;
        /// <summary>login type, description</summary>
        public event Action<string, string> OnCallFailed;
        public event Action OnCallLogout;
        public event Action<long> OnCallAnonymous;

        public Window LoginWnd { get; private set; }
        public string sLoginTip { get; private set; } = "";

        private LoginProxyService()
        {
            // The SDK tells neither passport nor shown id; they stay empty.
            Agent.Instance.OnCallSuccess += (sType, sUid) => OnCallSuccess?.Invoke(sType, sUid, "", "");
            Agent.Instance.OnCallFailed += (sType, sDesc, iCode) => OnCallFailed?.Invoke(sType, sDesc);
            Agent.Instance.OnCallLogout += () => OnCallLogout?.Invoke();
            Agent.Instance.OnCallAnonymous += uid => OnCallAnonymous?.Invoke(uid);
        }

        public Task<bool> InitAsync(string sVer, string sAppId, string sAppKey, bool bHome, bool bDevEnv)
        {
            var tcs = new TaskCompletionSource<bool>();
            Agent.Instance.InitAsync(sVer, sAppId, sAppKey, bHome, bDevEnv, ok => tcs.TrySetResult(ok));
            return tcs.Task;
        }

        public void SetLoginWndData(Window wnd, string sTip)
        {
            LoginWnd = wnd;
            sLoginTip = sTip ?? "";
        }

        public Task LoginAsync(string sUser, string sPwd) => Agent.Instance.LoginAsync(sUser, sPwd);

        public Task LoginMobileAsync(string sMobile, string sSmsCode) => Agent.Instance.LoginMobileAsync(sMobile, sSmsCode, "");

        public void SendSMS(string sMobile, Action startCountDown) => Agent.Instance.SendSMS(sMobile, startCountDown);

        public Task Register(string sMobile, string sSmsCode, string sPwd) => Agent.Instance.Register(sMobile, sSmsCode, sPwd);

        public void RegisterSendSMS(string sMobile) => Agent.Instance.RegisterSendSMS(sMobile);

        public void Logout() => Agent.Instance.Logout();

        public void LoginCreditAsync(ulong uid, string loginType) => Agent.Instance.LoginCreditAsync(uid, loginType);

        public void GetOTP(ref int iTokenType, ref string sToken) => Agent.Instance.GetOTP(out iTokenType, out sToken);

        public string GetWebTokenUrl(string sEncodeUrl, string sBusinessId, string sDomainList) => Agent.Instance.GetWebTokenUrl(sEncodeUrl, sBusinessId, sDomainList);

        public void ShowThirdWnd(ThirdType type, Window parent, bool bModal = true)
        {
            Agent.ThirdType agentType = Agent.ThirdType.zenterixThirdLoginQQ;
            switch (type)
            {
                case ThirdType.WECHAT: agentType = Agent.ThirdType.zenterixThirdLoginWX; break;
                case ThirdType.WEIBO: agentType = Agent.ThirdType.zenterixThirdLoginWB; break;
                case ThirdType.YY: agentType = Agent.ThirdType.zenterixThridLoginYY; break;
            }
            IntPtr hParent = parent != null ? new WindowInteropHelper(parent).Handle : IntPtr.Zero;
            Agent.Instance.ShowThirdWnd(agentType, hParent, bModal);
        }
    }
}
