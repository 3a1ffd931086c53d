/*
 * Auto-login handler that keeps the common success path but reports every failure as
 * AutoLoginFailed.
 */
using Zenterix.Login.Procedure.Result;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class AutoLoginEventHandler : CommonLoginEventHandler
    {
        protected override void OnLoginFailed(LoginFailedType loginFailedType, object args)
        {
            // The passed failure type is dropped; only its args are kept.
            LoginProcedure?.FinishExecute(
                ProcedureResult.New(
                    FinishReason.Failed, LoginFailedParam.New(LoginFailedType.AutoLoginFailed, args)));
        }
    }
}
