/*
 * Opens a modal verification code window whose URL comes from GetCodeVerifyParameters.
 * Initialization fails when the parameters are missing and otherwise adds them to the session
 * cache. Execution posts the window to the UI thread.
 */
using System;
using System.Windows;
using BelvaTra.Dispatcher;
using Zenterix.Login.Procedure.SessionCache;
using Zenterix.Login.Views;

namespace Zenterix.Login.Procedure
{
    internal class GetCodeVerifyWindowProcedure : LoginSessionProcedure
    {
        public Window OwnerWindow { get; set; }
        public GetCodeVerifyParameters GetCodeVerifyParams { get; set; }
        public Action<string, string> ActGetVerifyCode { get; set; }

        protected override bool OnInitialize()
        {
            if (GetCodeVerifyParams == null)
            {
                return false;
            }

            if (!base.OnInitialize())
            {
                return false;
            }

            LoginSession.Cache.AddCache(GetCodeVerifyParams);
            return true;
        }

        protected override void OnExecuteProcedure()
        {
            ShowGetCodeVerifyWindow();
        }

        private void ShowGetCodeVerifyWindow()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                // Cancelling the window calls ExecuteNext, which moves on to the next procedure,
                // and ActGetVerifyCode is passed through unchanged. Unlike the upgrade window, a
                // null OwnerWindow gets no fallback owner here.
                new GetCodeVerifyWnd
                {
                    Owner = OwnerWindow,
                    Url = GetCodeVerifyParams.Url,
                    ActGetVerifyCode = ActGetVerifyCode,
                    ActCanceled = ExecuteNext
                }.ShowDialog();
            });
        }
    }
}
