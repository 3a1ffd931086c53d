/*
 * Login handler that reacts to server requests by adding steps to the running procedure. A
 * verification-code page becomes a GetCodeVerifyWindowProcedure, and a forced upgrade becomes an
 * AccountForceUpgradeProcedure; each is appended and then started with ExecuteNext. When a
 * verification page returns an auth id, the id is written into the most recent matching parameter
 * object in the session cache, and that object's continuation is invoked. A login success also
 * turns on auto login and saves the local settings.
 */
using System;
using System.Text;
using System.Windows;
using Zenterix.Login.LocalStorage;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.SessionCache;
using BelvaTra.Dispatcher;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class LoginProxyEventHandler : CommonLoginEventHandler
    {
        /// <summary>
        /// Window that verification and upgrade windows are attached to; it may be null, and then
        /// the verification window falls back to the application's main window.
        /// </summary>
        public Window CurrentLoginWindow { get; set; }

        protected readonly LocalLoginSettings LoginSettings = LocalLoginSettings.Instance;

        /// <summary>
        /// Finishes the procedure through the base first, then sets the auto-login flag before
        /// UpdateLoginSettings and Save.
        /// </summary>
        public override void CallLoginSuccess(CallLoginSuccessArgs args)
        {
            base.CallLoginSuccess(args);
            LoginSettings.SetAutoLogin(true);
            LoginSettings.UpdateLoginSettings(args);
            LoginSettings.Save();
        }

        /// <summary>
        /// This URL is used as given, while JumpUrl below expects Base64 text.
        /// </summary>
        public override void SendSmsJumpUrl(SendSmsJumpUrl args)
        {
            AppendGetCodeVerifyProcedure(args.Url, OnHandleGetCodeAuthCode);
            args.Handled = true;
        }

        public override void JumpUrl(JumpUrlArgs args)
        {
            // Throws FormatException on text that is not valid Base64, and that is not caught
            // here; an empty string decodes to zero bytes and ends the procedure as failed.
            var byteArray = System.Convert.FromBase64String(args.Url);
            if (byteArray.Length == 0)
            {
                LoginProcedure?.FinishExecute(
                    ProcedureResult.New(
                        FinishReason.Failed, LoginFailedParam.New(LoginFailedType.JumpUrl, args)));
            }
            else
            {
                var nextJumpUrl = Encoding.UTF8.GetString(byteArray);
                AppendGetCodeVerifyProcedure(nextJumpUrl, OnHandleLoginAuthCode);
            }

            args.Handled = true;
        }

        private void AppendGetCodeVerifyProcedure(string url, Action<string, string> actGetVerifyCode)
        {
            // Posted to the UI thread without waiting; the step is appended first, then
            // ExecuteNext is called.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                LoginProcedure?.AppendProcedure(
                    new GetCodeVerifyWindowProcedure
                    {
                        OwnerWindow = CurrentLoginWindow?.Owner ?? Application.Current.MainWindow,
                        GetCodeVerifyParams = new GetCodeVerifyParameters {Url = url},
                        ActGetVerifyCode = actGetVerifyCode
                    });
                LoginProcedure?.ExecuteNext();
            });
        }

        private void OnHandleGetCodeAuthCode(string authId, string pageType)
        {
            // If LoginProcedure is null, the pattern fails and the null-conditional FinishExecute
            // does nothing, so the call ends with no result.
            if (!(LoginProcedure?.LoginSession.Cache.FindLastCache<IGetCodeAuthCodeParameters>() is
                IGetCodeAuthCodeParameters cache))
            {
                LoginProcedure?.FinishExecute(
                    ProcedureResult.New(
                        FinishReason.Failed,
                        LoginFailedParam.New(LoginFailedType.GetCodeAuthCode, "No auth param inside cache.")));
                return;
            }

            cache.GetCodeAuthCode = authId;
            cache.ActGetCodeAuthCodeNext?.Invoke();
        }

        private void OnHandleLoginAuthCode(string authId, string pageType)
        {
            if (!(LoginProcedure?.LoginSession.Cache.FindLastCache<ILoginAuthCodeParameters>() is
                ILoginAuthCodeParameters cache))
            {
                LoginProcedure?.FinishExecute(
                    ProcedureResult.New(
                        FinishReason.Failed,
                        LoginFailedParam.New(LoginFailedType.LoginAuthCode, "No auth param inside cache.")));
                return;
            }

            cache.LoginAuthCode = authId;
            cache.ActLoginAuthCodeNext?.Invoke();
        }

        public override void CallForceUpgrade(DescriptionEventArgs args)
        {
            var url = args.Description;
            LoginProcedure?.AppendProcedure(new AccountForceUpgradeProcedure
            {
                LoginEventHandler = new LoginProxyEventHandler
                {
                    CurrentLoginWindow = CurrentLoginWindow
                },
                OwnerWindow = CurrentLoginWindow,
                Url = url
            });
            LoginProcedure?.ExecuteNext();
            args.Handled = true;
        }
    }
}
