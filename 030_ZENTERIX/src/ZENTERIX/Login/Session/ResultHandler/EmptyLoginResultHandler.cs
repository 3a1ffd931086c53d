/*
 * No-op implementation of ILoginResultHandler. Subclasses override only the outcomes they handle,
 * as AccountUpgradeHandler and LoginProxyHandler do with LoginSuccess alone.
 */
using Zenterix.Login.Exceptions;
using Zenterix.Login.Procedure.EventHandler.EventArgs;

namespace Zenterix.Login.Session.ResultHandler
{
    internal class EmptyLoginResultHandler : ILoginResultHandler
    {
        /// <summary>
        /// Every outcome method just returns, so an outcome that is not overridden has no effect.
        /// </summary>
        public virtual void LoginSuccess(CallLoginSuccessArgs args)
        {
            return;
        }

        public virtual void LoginFailed()
        {
            return;
        }

        public virtual void LoginCanceled()
        {
            return;
        }

        public virtual void LoginError()
        {
            return;
        }

        public virtual void LoginException(LoginException exception)
        {
            return;
        }
    }
}
