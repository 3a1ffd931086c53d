/*
 * Starts an anonymous login through the proxy, with an anonymous-login event handler bound to this
 * procedure from construction.
 */
namespace Zenterix.Login.Procedure
{
    internal class AnonymousLoginProcedure : LoginProxyProcedure
    {
        public AnonymousLoginProcedure()
        {
            LoginEventHandler = new EventHandler.AnonymousLoginEventHandler() { LoginProcedure = this };
        }

        protected override void OnExecuteProcedure()
        {
            LoginProxy.AnonymousLogin();
        }
    }
}
