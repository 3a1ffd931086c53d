using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;

namespace Zenterix.Login.Procedure.EventHandler
{
    /// <summary>
    /// The register page's code request and registration: failures show on the page
    /// (sRegisterFailDesc), a sent code starts the countdown, a registration ends in the login.
    /// </summary>
    internal class RegisterAccountEventHandler : LoginWndVmEventHandler
    {
        public override void SendSmsSuccess(DescriptionEventArgs args)
        {
            LoginWndVm.OnSendSmsSuccess();
            LoginProcedure?.FinishExecute(ProcedureResult.New(FinishReason.Success, args));
            args.Handled = true;
        }

        public override void SendSmsFailed(DescriptionEventArgs args)
        {
            LoginWndVm.sRegisterFailDesc = args.Description;
            LoginProcedure?.FinishExecute(
                ProcedureResult.New(
                    FinishReason.Failed, LoginFailedParam.New(LoginFailedType.SendSmsFailed, args)));
            args.Handled = true;
        }

        public override void RegisterFail(DescriptionEventArgs args)
        {
            LoginWndVm.sRegisterFailDesc = args.Description;
            LoginProcedure?.FinishExecute(
                ProcedureResult.New(
                    FinishReason.Failed, LoginFailedParam.New(LoginFailedType.RegisterFail, args)));
            args.Handled = true;
        }

        public override void CallLoginFailed(DescriptionEventArgs args)
        {
            LoginWndVm.sRegisterFailDesc = args.Description;
            LoginProcedure?.FinishExecute(
                ProcedureResult.New(
                    FinishReason.Failed, LoginFailedParam.New(LoginFailedType.CallLoginFailed, args)));
            args.Handled = true;
        }
    }
}
