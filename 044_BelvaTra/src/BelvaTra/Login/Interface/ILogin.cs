using System;
using System.Windows;
using Wup.Jce;

namespace BelvaTra.Login.Interface
{
    /// <summary>
    /// The login agent plug-in (BelvaTra.LoginAgent.dll) that LoginService drives. Members only
    /// newer agents have are virtual, so older agents still load.
    /// </summary>
    public abstract class ILogin
    {
        /// <summary>actCall gets each LoginStateChangeNotcie and whether it is an anonymous login.</summary>
        public abstract void Init(string ver, string sId, string sKey, bool bHome, bool bCross, Action<bool> intAct, Action<JceStruct, bool> actCall, bool bDevEnv);
        public abstract void LoginAnonymous();
        public abstract void TryAutoLogin();
        public abstract bool CanAutoLogin();
        /// <summary>False when the login window was shown, true when already logged in.</summary>
        public abstract bool Login(Window parent);
        public abstract bool Login2(IntPtr parentHandle);
        public abstract void Logout();
        public abstract void LoginByOnceToken(ulong lUid, string sOtp, string sAppId);
        public abstract void GetOTP(out int iTokenType, out string sToken);
        public abstract string GetOnceLoginToken();
        public abstract string GetWebToekn();
        public abstract string GetWebtokenUri(string sBaseUri);
        public abstract string GetSafeVerifyData(long lUid);
        public abstract string GetQUrlData();
        public abstract string GetBindMobileWebUrl();
        public abstract string GetAppCommonData(long lUid);
        public abstract string GetUnionId(ulong lUid, string sDevId);

        public virtual string GetUnionIdNew(ulong lUid, string sDevId, int iType)
        {
            return GetUnionId(lUid, sDevId);
        }

        public virtual void GetBizToken(out int iTokenType, out string sToken)
        {
            GetOTP(out iTokenType, out sToken);
        }

        public virtual Tuple<int, string> GetWxLoginBuffer(string wxAppId, string code)
        {
            throw new NotSupportedException("login agent has no wx login");
        }
    }
}
