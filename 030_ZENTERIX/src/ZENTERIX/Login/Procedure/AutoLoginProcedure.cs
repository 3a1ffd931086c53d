/*
 * Tries a credit login with the UID and login type saved in local settings.
 */
using Zenterix.Login.LocalStorage;
using Zenterix.Login.Procedure.Result;

namespace Zenterix.Login.Procedure
{
    internal class AutoLoginProcedure : LoginProxyProcedure
    {
        private readonly LocalLoginSettings _localLoginSettings = LocalLoginSettings.Instance;

        public AutoLoginProcedure()
        {
            LoginEventHandler = new EventHandler.AutoLoginEventHandler() { LoginProcedure = this };
        }

        protected override void OnExecuteProcedure()
        {
            if (_localLoginSettings.CanAutoLogin())
            {
                LoginProxy.SendCreditLoginReq(_localLoginSettings.AutoLoginUid, _localLoginSettings.LoginType);
            }
            else
            {
                // When auto login is not allowed, the procedure finishes with Ignore.
                // ProcedureResultTranslator drops that reason, so no result handler is told
                // anything.
                FinishExecute(ProcedureResult.New(FinishReason.Ignore, null));
            }
        }

    }
}
