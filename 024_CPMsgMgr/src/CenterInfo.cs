using System;
using CP.MsgMgr.Login;

namespace CP.MsgMgr
{
    /// <summary>
    /// The signed-in user of the cloud-game client: the shown user info and the request id.
    /// </summary>
    public class CenterInfo
    {
        public static CenterInfo Instance => _lazy.Value;
        private static Lazy<CenterInfo> _lazy = new Lazy<CenterInfo>(() => { return new CenterInfo(); });

        public Model.UserInfo UserInfo { get; } = new Model.UserInfo();

        public ZENTERIX.UserId UserIdProp { get; set; } = new ZENTERIX.UserId();

        /// <summary>
        /// With bFresh the token of a signed-in user is renewed with a one-time password.
        /// </summary>
        public ZENTERIX.UserId UserId(bool bFresh = false)
        {
            if (!UserInfo.bLogined)
            {
                UserIdProp.sToken = "";
                UserIdProp.iTokenType = 0;
            }
            else if (bFresh)
            {
                var otp = LoginImpl.Instance.GetOTP();
                if (!string.IsNullOrEmpty(otp.Value))
                {
                    UserIdProp.iTokenType = otp.Key;
                    UserIdProp.sToken = otp.Value;
                }
            }
            return UserIdProp;
        }
    }
}
