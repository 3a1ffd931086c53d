/*
 * Declares callbacks for each login outcome; only success and exception carry data, while failure,
 * cancellation and error take none.
 */
using Zenterix.Login.Exceptions;
using Zenterix.Login.Procedure.EventHandler.EventArgs;

namespace Zenterix.Login.Session.ResultHandler
{
    public interface ILoginResultHandler
    {
        void LoginSuccess(CallLoginSuccessArgs args);
        void LoginFailed();
        void LoginCanceled();
        void LoginError();
        void LoginException(LoginException exception);
    }
}
