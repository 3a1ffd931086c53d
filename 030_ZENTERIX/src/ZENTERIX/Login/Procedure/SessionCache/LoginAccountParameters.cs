/*
 * Account-and-password login input that validates itself and sends the login through a LoginProxy.
 * It also keeps a continuation that repeats that login when an auth code is required.
 */
using System;
using Zenterix.Login.Session;
using BelvaTra.Dispatcher;

namespace Zenterix.Login.Procedure.SessionCache
{
    internal class LoginAccountParameters : ILoginAccountParameter, ILoginAuthCodeParameters
    {
        public string Account { get; set; }
        public string Password { get; set; }
        public string LoginAuthCode { get; set; }

        public Action ActLoginAuthCodeNext { get; set; }

        public Action ActClearRecord { get; set; }

        /// <summary>
        /// Returns the prompt for the first empty field, account before password, or null when both
        /// are filled.
        /// </summary>
        public virtual string VerifyAccount()
        {
            if (string.IsNullOrEmpty(Account))
            {
                return "请输入登录账号！";
            }
            if (string.IsNullOrEmpty(Password))
            {
                return "请输入登录密码！";
            }
            return null;
        }

        public void Login(LoginProxy loginProxy)
        {
            // The continuation captures the same proxy, so a later auth-code step reruns DoLogin,
            // including any subclass override, without the proxy being passed again.
            ActLoginAuthCodeNext = () => { DoLogin(loginProxy); };
            DoLogin(loginProxy);
        }

        protected virtual void DoLogin(LoginProxy loginProxy)
        {
            loginProxy.Login(Account, Password);
        }

        public void ClearRecord()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                ActClearRecord?.Invoke();
            });
        }
    }
}
