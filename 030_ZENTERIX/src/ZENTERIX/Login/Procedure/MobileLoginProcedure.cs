/*
 * Logs in with phone number and SMS code through the LoginProxy. Initialization rejects an empty
 * SMS code with a prompt on the view model. The login auth-code continuation resends the request,
 * which always includes the current LoginAuthCode.
 */
using Zenterix.Login.Procedure.Result;
using BelvaTra.Dispatcher;
using Application = System.Windows.Application;

namespace Zenterix.Login.Procedure
{
    internal class MobileLoginProcedure : MobileBasedProcedure
    {
        protected override  bool OnInitialize()
        {
            if (!base.OnInitialize())
            {
                return false;
            }

            if (MobileParams.IsEmptySmsCode)
            {
                LoginVm.sMobileFailDesc = "请输入手机验证码！";
                return false;
            }

            LoginSession.Cache.AddCache(MobileParams);
            return true;
        }

        protected override void OnLoginAuthCodeNext()
        {
            OnExecuteProcedure();
        }

        protected override void OnExecuteProcedure()
        {
            if (MobileParams == null)
            {
                // Finishes with an InvalidParam error instead of calling the proxy without
                // parameters.
                FinishExecute(ProcedureResult.New(FinishReason.Error, InnerErrorParam.New(InnerErrorType.InvalidParam, null)));
                return;
            }
            LoginProxy.MobileLoginRequest(MobileParams.MobileNumber, MobileParams.SmsCode, MobileParams.LoginAuthCode);
        }
    }
}
