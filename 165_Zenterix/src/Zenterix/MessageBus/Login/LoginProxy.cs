using System;
using System.Reflection;

using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;

namespace Zenterix.MessageBus.Login
{
    public class LoginArgs
    {
        public bool bLogin { get; set; }
        public long lUid { get; set; }
        public int iTokenType { get; set; }
        public string sToken { get; set; } = "";
        public string sPassport { get; set; } = "";
        public string LoginFrom { get; set; } = "";
        public long lAnonymousLoginUid { get; set; }
        public string sZenterixUA { get; set; } = "";
    }

    public class LoginEventArgs : EventArgs
    {
        public bool bLogin { get; set; }
        public long lUid { get; set; }
        public LoginNotice.LoginNoticeType NoticeType { get; set; }
        public string sForm { get; set; }
    }

    /// <summary>
    /// Keeps the login state that the login module posts on the bus (LoginNotice) and fills the
    /// UserId of outgoing requests from it.
    /// </summary>
    public class LoginProxy
    {
        public LoginArgs LoginArgs { get; private set; } = new LoginArgs();

        /// <summary>
        /// The state before the latest change, so a logout can still be reported with the old uid.
        /// </summary>
        public LoginArgs OldLoginArgs { get; private set; } = new LoginArgs();

        public string MachineId { get; set; } = "";
        public string sDeviceId { get; set; } = "";
        public string AudienceNick { get; set; } = "";
        public string PresenterNick { get; set; } = "";

        public event EventHandler<LoginEventArgs> EventLogin;

        public LoginProxy()
        {
            CommImpl.Impl.Register(typeof(LoginNotice), obj =>
            {
                try
                {
                    LoginNotice notice = obj as LoginNotice;
                    if (notice == null)
                    {
                        return;
                    }
                    bool bLogin = notice.LoginType == LoginNotice.LoginNoticeType.kLoginTypeSuccessed;
                    SetLoginArgs(bLogin, notice.lUid, notice.iTokenType, notice.sToken, notice.Passport, notice.LoginFrom);
                    EventLogin?.Invoke(this, new LoginEventArgs() { bLogin = bLogin, lUid = notice.lUid, NoticeType = notice.LoginType, sForm = notice.LoginFrom });
                    if (bLogin)
                    {
                        UpdateUserInfo();
                    }
                }
                catch (Exception ex)
                {
                    CommImpl.Impl.PostMessage(new TafLog("LoginProxy LoginNotice error " + ex.Message, true));
                }
            });
            CommImpl.Impl.Register(typeof(AnonymousLoginNotice), obj =>
            {
                AnonymousLoginNotice notice = obj as AnonymousLoginNotice;
                if (notice != null)
                {
                    LoginArgs.lAnonymousLoginUid = notice.lUid;
                }
            });
            CommImpl.Impl.Register(typeof(UserInfoNotice), obj =>
            {
                UserInfoNotice notice = obj as UserInfoNotice;
                if (notice != null)
                {
                    AudienceNick = notice.UserNick;
                    PresenterNick = notice.PresenterNick;
                }
            });
        }

        private void SetLoginArgs(bool bLogin, long lUid, int iTokenType, string sToken, string sPassport, string sLoginFrom)
        {
            OldLoginArgs = LoginArgs;
            LoginArgs = new LoginArgs()
            {
                bLogin = bLogin,
                lUid = bLogin ? lUid : 0,
                iTokenType = bLogin ? iTokenType : 0,
                sToken = bLogin ? (sToken ?? "") : "",
                sPassport = bLogin ? (sPassport ?? "") : "",
                LoginFrom = sLoginFrom ?? "",
                lAnonymousLoginUid = OldLoginArgs.lAnonymousLoginUid,
                sZenterixUA = global::MsgBus.CenterInfo.Instance().UserId().sZenteRixUA,
            };
        }

        /// <summary>
        /// Asks the login module for its current state on the caller's thread, so a view that
        /// subscribes late reads an up to date LoginArgs right after.
        /// </summary>
        public void UpdateLoginState()
        {
            CommImpl.Impl.SendMessage(new StateReq()
            {
                act = obj =>
                {
                    StateRsp rsp = obj as StateRsp;
                    if (rsp != null)
                    {
                        SetLoginArgs(rsp.bLogin, rsp.lUid, rsp.iTokenType, rsp.sToken, rsp.sPassport, rsp.LoginFrom);
                    }
                }
            });
            if (LoginArgs.bLogin)
            {
                UpdateUserInfo();
            }
        }

        private void UpdateUserInfo()
        {
            CommImpl.Impl.PostMessage(new UserInfoReq()
            {
                act = obj =>
                {
                    UserInfoRsp rsp = obj as UserInfoRsp;
                    if (rsp != null)
                    {
                        AudienceNick = rsp.UserNick;
                        PresenterNick = rsp.PresenterNick;
                    }
                }
            });
        }

        /// <summary>
        /// Takes object because each protocol assembly has its own UserId class; the fields are
        /// matched by name.
        /// </summary>
        public void FillUserId(object tId)
        {
            if (tId == null)
            {
                return;
            }
            LoginArgs args = LoginArgs;
            SetField(tId, "lUid", args.lUid);
            SetField(tId, "sToken", args.sToken);
            SetField(tId, "iTokenType", args.iTokenType);
            SetField(tId, "sGuid", MachineId);
            SetField(tId, "sZenteRixUA", args.sZenterixUA);
        }

        private static void SetField(object target, string sName, object value)
        {
            PropertyInfo prop = target.GetType().GetProperty(sName);
            if (prop != null && prop.CanWrite && prop.PropertyType == value.GetType())
            {
                prop.SetValue(target, value);
            }
        }
    }
}
