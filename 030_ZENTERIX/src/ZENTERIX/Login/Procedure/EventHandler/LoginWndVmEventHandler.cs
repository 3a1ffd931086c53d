/*
 * Login handler tied to the login window's view model. On success it closes the window and
 * finishes the procedure, then saves auto-login, settings and the account record read from the
 * view model.
 */
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.LocalStorage;
using Zenterix.Login.ViewModel;
using BelvaTra.Dispatcher;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class LoginWndVmEventHandler : LoginProxyEventHandler
    {
        private LoginWndVM _loginWndVm;

        public LoginWndVM LoginWndVm
        {
            get => _loginWndVm;
            // Also points CurrentLoginWindow at the view model's window, so inherited upgrade and
            // verification steps use that window as owner; a null view model clears it.
            set
            {
                _loginWndVm = value;
                CurrentLoginWindow = _loginWndVm?.LoginWindow;
            }
        }

        protected void SaveLoginSettings(CallLoginSuccessArgs args)
        {
            // Runs synchronously on the UI thread, so the view model is read and Save completes
            // before the caller continues.
            DispatcherHelper.InvokeOnUI(() =>
            {
                LoginSettings.SetAutoLogin(_loginWndVm.AutoLogin);
                LoginSettings.UpdateLoginSettings(args);
                // The password is stored only when RememberPassword is set; otherwise an empty
                // string is stored.
                LoginSettings.UpdateLoginRecord(new LocalLoginRecord
                {
                    UserAccount = _loginWndVm.sAccountUser,
                    Password = _loginWndVm.RememberPassword ? _loginWndVm.sAccountPassword : "",
                    PhotoUrl = ""
                });
                LoginSettings.Save();
            });
        }

        public override void CallLoginSuccess(CallLoginSuccessArgs args)
        {
            //  需要先关闭窗口，否则会调用到MainWindow关闭时的回调，导致的结果就是.Net Core宿主进程中止
            LoginWndVm?.LoginWindow.CloseWindow();

            //  账号登录要保存登录流水，否则下次登录登录不成功
            LoginProcedure?.FinishExecute(ProcedureResult.New(FinishReason.Success, args));
            SaveLoginSettings(args);
            args.Handled = true;
        }
    }
}
