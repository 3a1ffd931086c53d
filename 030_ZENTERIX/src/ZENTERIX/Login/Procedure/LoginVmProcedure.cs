/*
 * Proxy-based procedure that also needs a login view model. It fails initialization without one,
 * and once the proxy setup succeeds it caches a LoginWindowType, derived from the view model's
 * window and login modes, in the session.
 */
using Zenterix.Login.Model;
using Zenterix.Login.ViewModel;

namespace Zenterix.Login.Procedure
{
    internal class LoginVmProcedure : LoginProxyProcedure
    {
        public LoginWndVM LoginVm { get; set; }

        protected override bool OnInitialize()
        {
            if (LoginVm == null)
            {
                return false;
            }

            if (!base.OnInitialize())
            {
                return false;
            }

            LoginSession.Cache.AddCache(new LoginWindowType
            {
                LoginType = LoginWindowTypeTranslator.From(LoginVm.eWndMode, LoginVm.eLoginMode)
            });
            return true;
        }
    }
}
