/*
 * Outcome of a login procedure: a FinishReason, an untyped payload and an optional inner result.
 * New makes a standalone result. ChainResult makes a new outer result with the current one as its
 * ChildResult, so a chain can be walked from the outermost result inward.
 */
namespace Zenterix.Login.Procedure.Result
{
    internal class ProcedureResult
    {
        public FinishReason     Reason      { get; set; }
        public object           Params      { get; set; }
        public ProcedureResult  ChildResult { get; set; }

        public bool IsSuccessResult()
        {
            return Reason == FinishReason.Success;
        }

        /// <summary>
        /// Private, so results come only from New or ChainResult.
        /// </summary>
        private ProcedureResult(ProcedureResult child = null)
        {
            ChildResult = child;
        }

        public static ProcedureResult New(FinishReason finishReason, object finishParams = null)
        {
            return new ProcedureResult
            {
                Reason = finishReason,
                Params = finishParams,
            };
        }

        public ProcedureResult ChainResult(FinishReason finishReason, object finishParams = null)
        {
            return new ProcedureResult(this)
            {
                Reason = finishReason,
                Params = finishParams,
            };
        }
    }
}
