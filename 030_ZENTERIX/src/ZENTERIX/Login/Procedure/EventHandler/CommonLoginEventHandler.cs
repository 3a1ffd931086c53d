using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;

namespace Zenterix.Login.Procedure.EventHandler
{
    /// <summary>
    /// Base for flows where a success callback ends the whole procedure; other events keep the
    /// log-and-fail defaults.
    /// </summary>
    internal class CommonLoginEventHandler : LogOnlyEventHandler
    {
        /// <summary>
        /// 公共登录流程中，登录成功意味着流程执行完毕，返回成功即可。
        /// </summary>
        public override void CallLoginSuccess(CallLoginSuccessArgs args)
        {
            // The procedure is finished before Handled is set, so work after FinishExecute sees
            // the event as not yet handled.
            LoginProcedure?.FinishExecute(ProcedureResult.New(FinishReason.Success, args));
            args.Handled = true;
        }
    }
}
