/*
 * Base for procedures that work through the LoginProxy stored in the session cache. On initialize
 * it takes the most recently cached proxy, points the proxy at this procedure's session and
 * registers a forwarding event handler on it. On uninitialize it removes that handler again.
 */
using BelvaTra.Log;
using Zenterix.Login.Procedure.EventHandler;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.SessionCache;

namespace Zenterix.Login.Procedure
{
    internal class LoginProxyProcedure : LoginSessionProcedure
    {
        /// <summary>
        /// Stays registered on the proxy for the procedure's lifetime. Setting LoginEventHandler
        /// only changes where this forwarder points, so it can be set before or after Initialize.
        /// </summary>
        private readonly EventHandlerProxy _eventHandlerProxy = new EventHandlerProxy();
        protected LoginProxyProcedure CurrentProxyProcedure;

        protected LoginProxy LoginProxy { get; set; }

        public ILoginEventHandler LoginEventHandler
        {
            get => _eventHandlerProxy.LoginEventHandler;
            set => _eventHandlerProxy.LoginEventHandler = value;
        }
        
        protected override bool OnInitialize()
        {
            var loginProxy = LoginSession.Cache.FindLastCache<LoginProxy>();
            if (loginProxy == null)
            {
                Logging.Impl.Error("Invalid LoginProxy Instance!");
                return false;
            }

            loginProxy.LoginEventHandlers.AddEventHandler(_eventHandlerProxy);
            loginProxy.LoginSession = LoginSession;
            
            LoginProxy = loginProxy;
            
            return true;
        }

        protected override void OnUnInitialize(ProcedureResult result)
        {
            LoginProxy?.LoginEventHandlers.RemoveEventHandler(_eventHandlerProxy);
        }
    }
}
