/*
 * Runs a third-party login window. Initialization needs the window and gives it this procedure.
 * Execution shows it modally on the UI thread, leaving the procedure Started until the window's
 * code continues it.
 */
using Zenterix.Login.Views;
using BelvaTra.Dispatcher;

namespace Zenterix.Login.Procedure
{
    internal class WebLoginProcedure : LoginSessionProcedure
    {
        public ThirdLoginWindow LoginWindow { get; set; }
        
        protected override bool OnInitialize()
        {
            if (LoginWindow == null)
            {
                return false;
            }

            LoginWindow.LoginProcedure = this;
            
            return true;
        }
        
        protected override void OnExecuteProcedure()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                LoginWindow.ShowDialog();
            });
        }
    }
}
