/*
 * Failure payload placed in a Failed ProcedureResult: the LoginFailedType says which event failed,
 * and FailArgs holds its args or a message, or null if omitted.
 */
namespace Zenterix.Login.Procedure.Result
{
    internal class LoginFailedParam
    {
        public LoginFailedType FailType { get; set; }
        public object          FailArgs { get; set; }

        public static LoginFailedParam New(LoginFailedType failType, object failArgs = null)
        {
            return new LoginFailedParam
            {
                FailType = failType,
                FailArgs = failArgs,
            };
        }
    }
}
