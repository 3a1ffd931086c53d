/*
 * Pairs an InnerErrorType with optional error details; New leaves ErrorArgs null when no details
 * are given.
 */
namespace Zenterix.Login.Procedure.Result
{
    internal class InnerErrorParam
    {
        public InnerErrorType ErrorType { get; set; }
        public object         ErrorArgs { get; set; }

        public static InnerErrorParam New(InnerErrorType errorType, object errorArgs = null)
        {
            return new InnerErrorParam
            {
                ErrorType = errorType,
                ErrorArgs = errorArgs,
            };
        }
    }
}
