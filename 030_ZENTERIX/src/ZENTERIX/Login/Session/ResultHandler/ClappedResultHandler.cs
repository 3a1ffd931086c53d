/*
 * Forwards each login result to an optional inner LoginResultHandler, routing every call through
 * the inherited InvokeHandler.
 */
using Zenterix.Login.Exceptions;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Utils;

namespace Zenterix.Login.Session.ResultHandler
{
    internal class ClappedResultHandler : ClappedFunctionInvoker, ILoginResultHandler
    {
        public ILoginResultHandler LoginResultHandler { get; set; }

        /// <summary>
        /// All five methods are virtual, so a subclass can change one outcome and keep the
        /// forwarding for the rest.
        /// </summary>
        public virtual void LoginSuccess(CallLoginSuccessArgs args)
        {
            InvokeHandler(() =>
            {
                // With no inner handler set, InvokeHandler still runs, with a body that does
                // nothing. LoginSessionGuard uses this form and sets only PostHandleEvent.
                LoginResultHandler?.LoginSuccess(args);
            });
        }

        public virtual void LoginFailed()
        {
            InvokeHandler(() =>
            {
                LoginResultHandler?.LoginFailed();
            });
        }

        public virtual void LoginCanceled()
        {
            InvokeHandler(() =>
            {
                LoginResultHandler?.LoginCanceled();
            });
        }

        public virtual void LoginError()
        {
            InvokeHandler(() =>
            {
                LoginResultHandler?.LoginError();
            });
        }

        public virtual void LoginException(LoginException exception)
        {
            InvokeHandler(() =>
            {
                LoginResultHandler?.LoginException(exception);
            });
        }
    }
}
