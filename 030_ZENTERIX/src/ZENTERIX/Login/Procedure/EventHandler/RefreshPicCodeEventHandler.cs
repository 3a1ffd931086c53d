using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;

namespace Zenterix.Login.Procedure.EventHandler
{
    /// <summary>
    /// Answers of a picture-code refresh: the SDK answers it as a failed login carrying the new
    /// picture's text, which goes to the account page; the account login is tried again from there.
    /// </summary>
    internal class RefreshPicCodeEventHandler : LoginWndVmEventHandler
    {
        public override void CallLoginFailed(DescriptionEventArgs args)
        {
            LoginWndVm.sAccountFailDesc = args.Description;
            LoginProcedure?.FinishExecute(
                ProcedureResult.New(
                    FinishReason.Failed, LoginFailedParam.New(LoginFailedType.CallPicVerify, args)));
            args.Handled = true;
        }
    }
}
