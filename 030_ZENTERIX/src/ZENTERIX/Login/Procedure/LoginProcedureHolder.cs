/*
 * Keeps the login procedure that is currently running, so other code can ask whether one is
 * active, reach its session and attach result handlers to it. HoldProcedure and ClearProcedure
 * mark the start and end of a run.
 */
using BelvaTra.Log;
using Zenterix.Login.Procedure.Scripts;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.SessionCache;
using Zenterix.Login.Procedure.Utils;
using Zenterix.Login.Procedure.Windows;
using Zenterix.Login.Session;
using Zenterix.Login.Session.ResultHandler;
using Zenterix.Login.ViewModel;

namespace Zenterix.Login.Procedure
{
    internal class LoginProcedureHolder
    {
        private ILoginProcedure _currentLoginProcedure;
        public bool IsExecuting => _currentLoginProcedure != null;
        /// <summary>
        /// Only valid while IsExecuting is true; with no procedure held, this property throws
        /// NullReferenceException.
        /// </summary>
        public LoginSession LoginSession => _currentLoginProcedure.LoginSession;

        public void HoldProcedure(ILoginProcedure loginProcedure)
        {
            _currentLoginProcedure = loginProcedure;
        }

        public void ClearProcedure()
        {
            _currentLoginProcedure = null;
        }

        public void AppendResultHandler(ILoginResultHandler resultHandler)
        {
            _currentLoginProcedure?.LoginSession.AppendHandler(resultHandler);
        }
    }
}
