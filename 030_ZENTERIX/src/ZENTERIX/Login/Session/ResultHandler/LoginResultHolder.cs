/*
 * Fans every login result out to a list of handlers, in the order they were appended.
 */
using Zenterix.Login.Exceptions;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using BelvaTra.Log;
using System;
using System.Collections.Generic;

namespace Zenterix.Login.Session.ResultHandler
{
    public class LoginResultHolder : ILoginResultHandler
    {
        private readonly IList<ILoginResultHandler> _loginResultHandlers = new List<ILoginResultHandler>();

        /// <summary>
        /// Null handlers are dropped, but duplicates are kept, so a handler appended twice receives
        /// each result twice.
        /// </summary>
        public void AppendHandler(ILoginResultHandler resultHandler)
        {
            if (resultHandler != null)
            {
                _loginResultHandlers.Add(resultHandler);
            }
        }

        private void Broadcast(Action<ILoginResultHandler> action)
        {
            foreach (var handler in _loginResultHandlers)
            {
                // Each handler runs in its own try/catch, so a handler that throws is logged and
                // the rest still receive the result.
                try
                {
                    action?.Invoke(handler);
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception($"Login Result Handler Process Error! exception=>{e}");
                }
            }
        }

        /// <summary>
        /// Each outcome method wraps its call in a lambda, so all five share Broadcast's loop and
        /// error handling.
        /// </summary>
        public void LoginSuccess(CallLoginSuccessArgs args)
        {
            Broadcast(handler => handler?.LoginSuccess(args));
        }

        public void LoginFailed()
        {
            Broadcast(handler => handler?.LoginFailed());
        }

        public void LoginCanceled()
        {
            Broadcast(handler => handler?.LoginCanceled());
        }

        public void LoginError()
        {
            Broadcast(handler => handler?.LoginError());
        }

        public void LoginException(LoginException exception)
        {
            Broadcast(handler => handler?.LoginException(exception));
        }
    }


}
