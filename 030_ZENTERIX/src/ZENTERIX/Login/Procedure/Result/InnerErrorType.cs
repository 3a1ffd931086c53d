/*
 * Kinds of internal failure in the login procedures, with Unknown as zero, the default.
 */
namespace Zenterix.Login.Procedure.Result
{
    internal enum InnerErrorType
    {
        Unknown = 0,
        SendSmsFailed = 1,
        RegisterFail = 2,
        GetCodeAuthCode = 3,
        LoginAuthCode = 4,
        InvalidParam = 5,
        InitializeFailed = 6,
        NoPendingProcedure = 7
    }
}
