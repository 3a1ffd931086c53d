/*
 * Outer wrapper that appends one login procedure as its child. On finish it runs the base handling
 * first and then ActExecuteFinish, which is how LoginSessionGuard learns the result.
 */
using Zenterix.Login.Procedure.Result;
using System;

namespace Zenterix.Login.Procedure
{
    internal class HostLoginProcedure : LoginSessionProcedure
    {
        public HostLoginProcedure(ILoginProcedure loginProcedure)
        {
            AppendProcedure(loginProcedure);
        }

        public Action<ProcedureResult> ActExecuteFinish { get; set; }

        public override void FinishExecute(ProcedureResult result)
        {
            base.FinishExecute(result);
            ActExecuteFinish?.Invoke(result);
        }
    }
}
