/*
 * Four login-parameter variants, one per second-factor type, each adding its code to the account
 * and password of the base class. VerifyAccount returns null when the input is usable and
 * otherwise a prompt to show the user. It runs the base check first and only then tests its own
 * code. DoLogin passes the collected values to the matching login method on the proxy.
 */
namespace Zenterix.Login.Procedure.SessionCache
{
    internal class PicCodeAccountLoginParameters : LoginAccountParameters
    {
        public ulong Uid { get; set; }
        public string PicVerifyCode { get; set; }

        public override string VerifyAccount()
        {
            // The base message takes precedence, so a missing account or password is reported
            // before a missing picture code.
            var baseMsg = base.VerifyAccount();
            if (!string.IsNullOrEmpty(baseMsg))
            {
                return baseMsg;
            }
            // Only null or "" counts as missing; a whitespace-only code passes on to the proxy.
            if (string.IsNullOrEmpty(PicVerifyCode))
            {
                return "请输入验证码！";
            }
            return null;
        }

        protected override void DoLogin(LoginProxy loginProxy)
        {
            // Uid is the value the maker copied from the view model's Uid.
            loginProxy.LoginWithPictureCode(Uid, Account, Password, PicVerifyCode);
        }
    }

    internal class MobCodeAccountLoginParameters : LoginAccountParameters
    {
        public ulong Uid { get; set; }
        public string MobileCode { get; set; }

        public override string VerifyAccount()
        {
            var baseMsg = base.VerifyAccount();
            if (!string.IsNullOrEmpty(baseMsg))
            {
                return baseMsg;
            }
            if (string.IsNullOrEmpty(MobileCode))
            {
                return "请输入手机令牌！";
            }
            return null;
        }

        protected override void DoLogin(LoginProxy loginProxy)
        {
            // Sends the mobile-token code along with Uid, account and password.
            loginProxy.LoginWithMobileCode(Uid, Account, Password, MobileCode);
        }
    }

    internal class HwCodeAccountLoginParameters : LoginAccountParameters
    {
        public string HwCode { get; set; }

        public override string VerifyAccount()
        {
            var baseMsg = base.VerifyAccount();
            if (!string.IsNullOrEmpty(baseMsg))
            {
                return baseMsg;
            }
            if (string.IsNullOrEmpty(HwCode))
            {
                return "请输入硬件令牌！";
            }
            return null;
        }

        protected override void DoLogin(LoginProxy loginProxy)
        {
            // The hardware-token login is the only call here that sends no Uid.
            loginProxy.LoginWithHWCode(Account, Password, HwCode);
        }
    }

    internal class SmsCodeAccountLoginParameters : LoginAccountParameters
    {
        public ulong Uid { get; set; }
        public string SmsCode { get; set; }

        public override string VerifyAccount()
        {
            var baseMsg = base.VerifyAccount();
            if (!string.IsNullOrEmpty(baseMsg))
            {
                return baseMsg;
            }
            if (string.IsNullOrEmpty(SmsCode))
            {
                // Null or "" triggers the prompt; any other string passes.
                return "请输入手机验证码";
            }
            return null;
        }

        protected override void DoLogin(LoginProxy loginProxy)
        {
            loginProxy.LoginWithSMSCode(Uid, Account, Password, SmsCode);
        }
    }
}
