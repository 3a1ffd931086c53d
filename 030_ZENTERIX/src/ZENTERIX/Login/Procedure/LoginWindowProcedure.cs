/*
 * Shows the modal login window for the configured LoginType, building its view model and giving
 * both the view model and the window a reference to this procedure.
 */
using BelvaTra.Dispatcher;
using Zenterix.Login.Model;
using Zenterix.Login.ViewModel;
using Zenterix.Login.Views;
using Application = System.Windows.Application;

namespace Zenterix.Login.Procedure
{
    internal class LoginWindowProcedure : LoginSessionProcedure
    {
        public LoginType LoginType { get; set; }
        
        protected override void OnExecuteProcedure()
        {
            // Replaces the default, which finishes at once. The window is built and shown on the
            // UI thread, and the procedure stays Started until code holding its reference ends or
            // continues it.
            DispatcherHelper.InvokeOnUIAsync(ShowLoginWindow);
        }

        private void ShowLoginWindow()
        {
            var loginWindowType = new LoginWindowType
            {
                LoginType = LoginType
            };
            var vm = new LoginWndVM
            {
                eWndMode = loginWindowType.GetWindowMode(),
                eLoginMode = loginWindowType.GetLoginMode(),
                LoginProcedure = this
            };
            var loginWnd = new LoginWnd
            {
                LoginProcedure = this,
                Owner = Application.Current.MainWindow,
                DataContext = vm
            };
            vm.LoginWindow = loginWnd;
            
            loginWnd.ShowDialog();
        }
    }
}
