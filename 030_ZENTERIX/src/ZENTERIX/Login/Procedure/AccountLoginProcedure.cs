/*
 * Logs in with account credentials. Initialization verifies the account, keeps the verification
 * message for the view model on failure, and caches the account in the session. Execution lets the
 * account object drive the proxy login and then clears its record.
 */
using Zenterix.Login.Exceptions;
using Zenterix.Login.Procedure.EventHandler;
using Zenterix.Login.Session;

namespace Zenterix.Login.Procedure
{
    internal class AccountLoginProcedure : LoginVmProcedure
    {
        public Zenterix.Login.Procedure.SessionCache.ILoginAccountParameter AccountInfo { get; set; }

        public AccountLoginProcedure()
        {
            CurrentProxyProcedure = this;
        }

        protected override bool OnInitialize()
        {
            if (!base.OnInitialize())
            {
                return false;
            }

            if (AccountInfo == null)
            {
                return false;
            }

            // VerifyAccount returns error text. Any non-empty text fails initialization and is
            // stored in LoginVm.sAccountFailDesc.
            var errInfo = AccountInfo.VerifyAccount();
            if (!string.IsNullOrEmpty(errInfo))
            {
                LoginVm.sAccountFailDesc = errInfo;
                return false;
            }

            LoginSession.Cache.AddCache(AccountInfo);
            return true;
        }

        protected override void OnExecuteProcedure()
        {
            AccountInfo.Login(LoginProxy);
            AccountInfo.ClearRecord();
        }
    }
}
