/*
 * Logs in with an H5 login code. Initialization rejects missing parameters or an empty code, then
 * caches the parameters in the session. Execution sends the code through the proxy.
 */
using Zenterix.Login.Procedure.SessionCache;

namespace Zenterix.Login.Procedure
{
    internal class H5LoginProcedure : LoginProxyProcedure
    {
        public H5LoginParameters LoginParams { get; set; }

        protected override bool OnInitialize()
        {
            if (LoginParams == null || LoginParams.IsEmptyCode)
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
            LoginProxy.LoginH5Data(LoginParams.H5LoginCode);
        }
    }
}
