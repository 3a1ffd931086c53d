/*
 * Turns a procedure's FinishReason into the matching call on the login session, after checking
 * that the parameters have the type that call needs.
 */
using Zenterix.Login.Exceptions;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;
using BelvaTra.Log;

namespace Zenterix.Login.Session
{
    internal class ProcedureResultTranslator
    {
        public static void TranslateResult(LoginSession loginSession, ProcedureResult result)
        {
            switch (result.Reason)
            {
                case FinishReason.Unknown:
                    Logging.Impl.Error("Unknown Procedure Result!");
                     break;
                 case FinishReason.Success:
                     // Success needs CallLoginSuccessArgs, and Exception needs a LoginException.
                     // With any other parameter the session gets no call at all, and only the log
                     // records it.
                     if (result.Params is CallLoginSuccessArgs successArgs)
                     {
                         loginSession.LoginSuccess(successArgs);
                     }
                     else
                     {
                         Logging.Impl.Error($"Invalid Login Success Args! params=>{result.Params}");
                     }
                     break;

                 case FinishReason.Failed:
                     // Failed, Error and Canceled need no parameter. Failed also logs the
                     // parameter after the session has been told.
                     loginSession.LoginFailed();
                     Logging.Impl.Error($"Login Failed! params=>{result.Params}");
                     break;

                 case FinishReason.Error:
                     loginSession.LoginError();
                     break;

                 case FinishReason.Exception:
                     if (result.Params is LoginException exceptionArgs)
                     {
                         loginSession.LoginException(exceptionArgs);
                     }
                     else
                     {
                         Logging.Impl.Error($"Invalid Login Exception Result! param=>{result.Params}");
                     }
                     break;

                 case FinishReason.Canceled:
                     loginSession.LoginCanceled();
                     break;

                 // Ignore is what AutoLoginProcedure reports when auto login is not allowed, and
                 // it reaches no handler. Unknown is only logged.
                 case FinishReason.Ignore:
                     break;

                 default:
                     Logging.Impl.Error($"Unsupported Login Finish Reason. reason=>{result.Reason}, param=>{result.Params}");
                     break;
            }
        }
    }
}
