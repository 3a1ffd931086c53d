/*
 * Registers a new account from phone number, SMS code and password. Initialization requires the
 * parameters to be RegisterAccountParameters that pass CheckAccountParameter, and then caches them
 * in the session. Execution sends the register request through the LoginProxy, and the login
 * auth-code continuation sends it again.
 */
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.SessionCache;
using BelvaTra.Dispatcher;
using Application = System.Windows.Application;

namespace Zenterix.Login.Procedure
{
    internal class RegisterAccountProcedure : MobileBasedProcedure
    {
        protected override bool OnInitialize()
        {
            if (!base.OnInitialize())
            {
                return false;
            }

            if (!(MobileParams is RegisterAccountParameters parameters) || !CheckAccountParameter(parameters))
            {
                return false;
            }
            LoginSession.Cache.AddCache(MobileParams);
            return true;
        }

        /// <summary>
        /// Checks, in order, the mobile number, an empty password, the password rules and the SMS
        /// code, and stops at the first failure, writing its prompt to sRegisterFailDesc. For
        /// example, a filled number with password "abcdef" fails the rule check before the SMS code
        /// is looked at.
        /// </summary>
        private bool CheckAccountParameter(RegisterAccountParameters parameters)
        {
            if (parameters.IsEmptyMobileNumber)
            {
                LoginVm.sRegisterFailDesc = "请输入手机号码！";
                return false;
            }

            if (parameters.IsEmptyPassword)
            {
                LoginVm.sRegisterFailDesc = "请输入密码！";
                return false;
            }

            if (!parameters.IsValidPassword)
            {
                LoginVm.sRegisterFailDesc = "请设置6-20位字母、数字、符号两种以上字符组合密码";
                return false;
            }

            if (parameters.IsEmptySmsCode)
            {
                LoginVm.sRegisterFailDesc = "请输入手机验证码！";
                return false;
            }
            
            return true;
        }

        protected override void OnLoginAuthCodeNext()
        {
            OnExecuteProcedure();
        }

        protected override void OnExecuteProcedure()
        {
            if (MobileParams is RegisterAccountParameters parameters)
            {
                LoginProxy.RegisterRequest(parameters.FullMobileNumber, parameters.SmsCode, parameters.Password);
            }
            else
            {
                FinishExecute(ProcedureResult.New(FinishReason.Error, InnerErrorParam.New(InnerErrorType.InvalidParam, MobileParams)));
            }
        }
    }
}
