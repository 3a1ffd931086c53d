/*
 * Issues a picture-code refresh through the login proxy for the inherited Uid and Passport. The
 * view model passed to LoginWndVm is handed to a handler that the constructor installs as the
 * procedure's login event handler.
 */
using Zenterix.Login.Procedure.EventHandler;
using Zenterix.Login.ViewModel;

namespace Zenterix.Login.Procedure
{
    internal class RefreshPicVerifyCodeProcedure : UidPassportLoginProcedure
    {
        private readonly RefreshPicCodeEventHandler _refreshPicCodeEventHandler = new RefreshPicCodeEventHandler();

        public LoginWndVM LoginWndVm
        {
            get => _refreshPicCodeEventHandler.LoginWndVm;
            set => _refreshPicCodeEventHandler.LoginWndVm = value;
        }

        public RefreshPicVerifyCodeProcedure()
        {
            // Installs the handler before any execution, so responses to the refresh go to it and
            // reach the view model set through LoginWndVm.
            LoginEventHandler = _refreshPicCodeEventHandler;
        }

        protected override void OnExecuteProcedure()
        {
            LoginProxy.RefreshPic(Uid, Passport);
        }
    }
}
