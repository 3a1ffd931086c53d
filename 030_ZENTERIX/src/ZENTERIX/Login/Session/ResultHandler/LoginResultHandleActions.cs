/*
 * Adapter that lets a caller handle login results with delegates instead of a class. Each
 * ILoginResultHandler method invokes the matching action, and an action left null is skipped.
 */
using Zenterix.Login.Exceptions;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using System;

namespace Zenterix.Login.Session.ResultHandler
{
    public class LoginResultHandleActions: ILoginResultHandler
    {
        public Action<CallLoginSuccessArgs> ActLoginSuccess { get; set; }
        public Action ActLoginFailed { get; set; }
        public Action ActLoginCanceled { get; set; }
        public Action ActLoginError { get; set; }
        public Action<LoginException> ActLoginException { get; set; }

        public void LoginSuccess(CallLoginSuccessArgs args)
        {
            // Only the success and exception actions receive data. Failed, canceled and error
            // carry none, matching ILoginResultHandler.
            ActLoginSuccess?.Invoke(args);
        }

        public void LoginFailed()
        {
            ActLoginFailed?.Invoke();
        }

        public void LoginCanceled()
        {
            ActLoginCanceled?.Invoke();
        }

        public void LoginError()
        {
            ActLoginError?.Invoke();
        }

        public void LoginException(LoginException exception)
        {
            ActLoginException?.Invoke(exception);
        }
    }
}
