/*
 * Base for phone-number procedures. Initialization requires MobileParams plus everything the
 * view-model and proxy bases need, then points the parameters' two auth-code continuation
 * callbacks at this procedure.
 */
using BelvaTra.Log;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.SessionCache;

namespace Zenterix.Login.Procedure
{
    internal class MobileBasedProcedure : LoginVmProcedure
    {
        public MobileParameters MobileParams { get; set; }

        protected override bool OnInitialize()
        {
            if (MobileParams == null || !base.OnInitialize())
            {
                return false;
            }
            MobileParams.ActGetCodeAuthCodeNext = OnGetCodeAuthCodeNext;
            MobileParams.ActLoginAuthCodeNext = OnLoginAuthCodeNext;

            return true;
        }

        /// <summary>
        /// Defaults for procedures that do not support a continuation: both log and finish with an
        /// error naming the step. Subclasses that resend their request override them.
        /// </summary>
        protected virtual void OnGetCodeAuthCodeNext()
        {
            var errorMsg = $"Default GetCode AuthCode Next Procedure! current-procedure=>{GetType().Name}";
            Logging.Impl.Error(errorMsg);
            FinishExecute(ProcedureResult.New(FinishReason.Error, InnerErrorParam.New(InnerErrorType.GetCodeAuthCode, errorMsg)));
        }

        protected virtual void OnLoginAuthCodeNext()
        {
            var errorMsg = $"Default Login AuthCode Next Procedure! current-procedure=>{GetType().Name}";
            Logging.Impl.Error(errorMsg);
            FinishExecute(ProcedureResult.New(FinishReason.Error, InnerErrorParam.New(InnerErrorType.LoginAuthCode, errorMsg)));
        }
    }
}
