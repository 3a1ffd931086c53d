/*
 * Handles two account-login events against the window's view model: a failed verification shows
 * its text and ends the procedure as failed, while a failed login call only shows its text and
 * leaves the procedure running.
 */
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.ViewModel;
using BelvaTra.Dispatcher;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class AccountLoginEventHandler : LoginWndVmEventHandler
    {
        public override void VerifyFailed(VerifyFailedArgs args)
        {
            // Posted to the UI thread without waiting, so the text may change after FinishExecute
            // below has already run.
            DispatcherHelper.InvokeOnUIAsync(() => { LoginWndVm.SmsFailDesc = args.Description; });
            LoginProcedure?.FinishExecute(
                ProcedureResult.New(
                    FinishReason.Failed, LoginFailedParam.New(LoginFailedType.VerifyFailed, args)));
            args.Handled = true;
        }

        public override void CallLoginFailed(DescriptionEventArgs args)
        {
            LoginWndVm.sAccountFailDesc = args.Description;
            args.Handled = true;
        }
    }
}
