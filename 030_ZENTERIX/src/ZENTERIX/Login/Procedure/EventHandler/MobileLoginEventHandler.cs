/*
 * Mobile-login handler: SMS send results and login failures update the view model's mobile fields
 * and end the procedure, while a registration check only sets MobileLoginAgree.
 */
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class MobileLoginEventHandler : LoginWndVmEventHandler
    {
        public override void CheckMobileRegResult(CheckMobileRegResultArgs args)
        {
            // True for an unregistered phone; the procedure is not finished here.
            LoginWndVm.MobileLoginAgree = args.IsUnRegisteredPhone;
            args.Handled = true;
        }

        /// <summary>
        /// 手机号登录失败向下传递应当继续失败给调用
        /// </summary>
        public override void CallLoginFailed(DescriptionEventArgs args)
        {
            LoginWndVm.sMobileFailDesc = args.Description;
            LoginProcedure?.FinishExecute(
                ProcedureResult.New(
                    FinishReason.Failed, LoginFailedParam.New(LoginFailedType.CallLoginFailed, args)));
            // Unlike the other overrides, the event is left unhandled after the failure is
            // reported.
            args.Handled = false;
        }

        public override void SendSmsFailed(DescriptionEventArgs args)
        {
            LoginWndVm.sMobileFailDesc = args.Description;
            LoginProcedure?.FinishExecute(
                ProcedureResult.New(
                    FinishReason.Failed, LoginFailedParam.New(LoginFailedType.SendSmsFailed, args)));
            args.Handled = true;
        }

        /// <summary>
        /// A sent SMS ends the procedure as success, with the DescriptionEventArgs as Params rather
        /// than login data.
        /// </summary>
        public override void SendSmsSuccess(DescriptionEventArgs args)
        {
            LoginWndVm.OnSendSmsSuccess();
            LoginProcedure?.FinishExecute(ProcedureResult.New(FinishReason.Success, args));
            args.Handled = true;
        }
    }
}
