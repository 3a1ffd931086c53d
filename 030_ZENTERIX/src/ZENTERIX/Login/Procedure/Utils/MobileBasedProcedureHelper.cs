/*
 * Creates a mobile-based procedure of type T bound to the held view model, the parameters and the
 * event handler, links the handler back to the new procedure, and starts it as a sub-procedure
 * through the view model. Returns false when there is no view model, and true otherwise.
 */
using Zenterix.Login.Procedure.EventHandler;
using Zenterix.Login.Procedure.SessionCache;
using Zenterix.Login.ViewModel;

namespace Zenterix.Login.Procedure.Utils
{
    internal class MobileBasedProcedureHelper
    {
        public LoginWndVM LoginWndVm { get; set; }

        public bool StartProcedure<T>(MobileParameters parameters, ILoginProcedureEventHandler eventHandler, bool finishParentOnSuccess) where T : MobileBasedProcedure, new()
        {
            if (LoginWndVm == null)
            {
                return false;
            }
            var procedure = new T
            {
                LoginVm = LoginWndVm,
                MobileParams = parameters,
                LoginEventHandler = eventHandler
            };

            if (eventHandler != null)
            {
                eventHandler.LoginProcedure = procedure;
            }

            LoginWndVm.StartSubProcedure(procedure, finishParentOnSuccess);
            return true;
        }
    }
}
