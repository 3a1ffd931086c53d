using System;
using BelvaTra.Log;

namespace Zenterix.Login
{
    /// <summary>
    /// The account login's verification answers (picture, mobile token, SMS, hardware code) and
    /// their refresh/retry, forwarded to the wrapper like the other requests.
    /// </summary>
    internal partial class LoginProxy
    {
        private void SendVerifyCode(ulong uid, string user, string pwd, string code, string codeType)
        {
            try
            {
                _loginWrapper?.SendVerifyCode(uid, user, pwd, code, codeType);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("SendVerifyCode Error! type=>{0}, exception=>{1}", codeType, exception));
            }
        }

        public void LoginWithPictureCode(ulong uid, string user, string pwd, string code)
        {
            SendVerifyCode(uid, user, pwd, code, "pic");
        }

        public void LoginWithMobileCode(ulong uid, string user, string pwd, string code)
        {
            SendVerifyCode(uid, user, pwd, code, "mob");
        }

        public void LoginWithSMSCode(ulong uid, string user, string pwd, string code)
        {
            SendVerifyCode(uid, user, pwd, code, "sms");
        }

        public void LoginWithHWCode(string user, string pwd, string code)
        {
            SendVerifyCode(0, user, pwd, code, "hw");
        }

        public void RefreshPic(ulong uid, string passport)
        {
            try
            {
                _loginWrapper?.RefreshPicCode(uid, passport);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("RefreshPic Error! exception=>{0}", exception));
            }
        }

        public void PhoneVerifyCodeRetry(ulong uid, string passport)
        {
            try
            {
                _loginWrapper?.RetryPhoneVerifyCode(uid);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("PhoneVerifyCodeRetry Error! exception=>{0}", exception));
            }
        }
    }
}
