/*
 * Runs a login from an access code returned by an outside sign-in service. The shared base
 * validates the parameters, installs a proxy event handler tied to the login window, and stores
 * the parameters in the session cache. Each subclass only chooses which proxy request carries the
 * access code and the ElriliaCode.
 */
using System;
using System.Windows;

namespace Zenterix.Login.Procedure
{
    internal class AccessCodeLoginProcedure : LoginProxyProcedure
    {
        public SessionCache.AccessCodeLoginParameters AccessCodeParam;

        public Window LoginWindow { get; set; }

        protected override bool OnInitialize()
        {
            // The parameter check runs before base.OnInitialize, so a missing or InvalidCode
            // parameter fails initialization without running the base setup.
            if (AccessCodeParam == null || AccessCodeParam.InvalidCode)
            {
                return false;
            }

            if (!base.OnInitialize())
            {
                return false;
            }

            LoginEventHandler = new EventHandler.LoginProxyEventHandler()
            {
                LoginProcedure = this,
                CurrentLoginWindow = LoginWindow
            };

            // Caching happens only after every check has passed, so a rejected procedure adds
            // nothing to the session cache.
            LoginSession.Cache.AddCache(AccessCodeParam);
            return true;
        }
    }

    internal class QQLoginProcedure : AccessCodeLoginProcedure
    {
        protected override void OnExecuteProcedure()
        {
            LoginProxy.QQLoginRequest(AccessCodeParam.AccessCode, AccessCodeParam.ElriliaCode);
        }
    }

    internal class WeiXinLoginProcedure : AccessCodeLoginProcedure
    {
        protected override void OnExecuteProcedure()
        {
            LoginProxy.WeiXinLoginRequest(AccessCodeParam.AccessCode, AccessCodeParam.ElriliaCode);
        }
    }

    internal class WeiBoLoginProcedure : AccessCodeLoginProcedure
    {
        protected override void OnExecuteProcedure()
        {
            LoginProxy.SinaLoginRequest(AccessCodeParam.AccessCode, AccessCodeParam.ElriliaCode);
        }
    }

    internal class YYLoginProcedure : AccessCodeLoginProcedure
    {
        protected override void OnExecuteProcedure()
        {
            LoginProxy.YYThirdLoginRequest(AccessCodeParam.AccessCode, AccessCodeParam.ElriliaCode);
        }
    }
}
