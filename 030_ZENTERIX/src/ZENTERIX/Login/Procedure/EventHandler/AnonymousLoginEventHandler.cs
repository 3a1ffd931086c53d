/*
 * Handles anonymous login. A finish notice with a numeric uid ends the procedure as success, with
 * a CallLoginSuccessArgs built from it. Anything else ends the procedure as failed.
 */
using BelvaTra.Log;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class AnonymousLoginEventHandler : LogOnlyEventHandler
    {
        /// <summary>
        /// A success notice is not expected in this flow, so it is reported as an anonymous-login
        /// failure.
        /// </summary>
        public override void CallLoginSuccess(CallLoginSuccessArgs args)
        {
            Logging.Impl.Error($"Unexpected Login Success Notify Received! args=>{args}");
            OnLoginFailed(LoginFailedType.AnonymousLoginFinish, args);
            args.Handled = true;
        }

        public override void AnonymousLoginFinish(AnonymousLoginFinishArgs args)
        {
            // TryParse returns false for null, non-numeric or out-of-range text; "12345" gives
            // 12345 and succeeds, while "abc" fails with "Invalid Uid".
            if (long.TryParse(args.Uid, out var uid))
            {
                LoginProcedure?.FinishExecute(
                    ProcedureResult.New(FinishReason.Success, new CallLoginSuccessArgs
                    {
                        LoginSession = LoginProcedure?.LoginSession,
                        Uid = uid,
                    }));
            }
            else
            {
                OnLoginFailed(LoginFailedType.AnonymousLoginFinish, "Invalid Uid");
            }

            args.Handled = true;
        }
    }
}
