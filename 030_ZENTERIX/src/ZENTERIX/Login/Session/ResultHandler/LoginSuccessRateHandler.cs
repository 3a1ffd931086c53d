/*
 * Handler created once per session type. It maps each login outcome to a private LoginResultType
 * value and passes that value to ReportLoginState.
 */
using Zenterix.Login.Exceptions;
using Zenterix.Login.Procedure.EventHandler.EventArgs;

namespace Zenterix.Login.Session.ResultHandler
{
    internal class LoginSuccessRateHandler : ILoginResultHandler
    {
        private readonly SessionType _sessionType;

        public LoginSuccessRateHandler(SessionType sessionType)
        {
            _sessionType = sessionType;
        }

        private void ReportLoginState(LoginResultType loginResultType)
        {

        }

        public void LoginSuccess(CallLoginSuccessArgs args)
        {
            ReportLoginState(LoginResultType.Success);
        }

        public void LoginFailed()
        {
            ReportLoginState(LoginResultType.Failed);
        }

        /// <summary>
        /// A canceled login reports no state, unlike the other four outcomes.
        /// </summary>
        public void LoginCanceled()
        {
        }

        public void LoginError()
        {
            ReportLoginState(LoginResultType.LoginError);
        }

        public void LoginException(LoginException exception)
        {
            ReportLoginState(LoginResultType.LoginException);
        }

        /// <summary>
        /// Success, Failed, LoginError and LoginException are the values these methods pass.
        /// </summary>
        private enum LoginResultType
        {
            Unknown,
            Success,
            Failed,
            Canceled,
            LoginError,
            LoginException,
        }
    }
}
