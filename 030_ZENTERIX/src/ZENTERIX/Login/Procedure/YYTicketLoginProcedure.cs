/*
 * Ticket login through the LoginProxy. The parameters are checked before the proxy setup and then
 * cached in the session. Execution sends the Uid and Ticket as a ticket login request without
 * finishing the procedure itself.
 */
using Zenterix.Login.Procedure.SessionCache;

namespace Zenterix.Login.Procedure
{
    internal class YYTicketLoginProcedure : LoginProxyProcedure
    {
        public YYTicketLoginParameters LoginParams { get; set; }

        protected override bool OnInitialize()
        {
            if (LoginParams == null || !LoginParams.IsValidParameters())
            {
                return false;
            }

            if (!base.OnInitialize())
            {
                return false;
            }

            LoginSession.Cache.AddCache(LoginParams);
            return true;
        }

        protected override void OnExecuteProcedure()
        {
            LoginProxy.YYTicketLoginRequest(LoginParams.Uid, LoginParams.Ticket);
        }
    }
}
