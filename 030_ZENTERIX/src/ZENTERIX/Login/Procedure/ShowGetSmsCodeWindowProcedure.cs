/*
 * Opens the SMS-code dialog on the UI thread, bound to the procedure's login view model and owned
 * by the login window. The call is queued asynchronously, so OnExecuteProcedure returns before the
 * dialog appears. Any failure while creating or showing the dialog is logged and swallowed.
 */
using System;
using System.Windows;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Zenterix.Login.Views;

namespace Zenterix.Login.Procedure
{
    internal class ShowGetSmsCodeWindowProcedure : LoginVmProcedure
    {
        public Window CurrentLoginWindow { get; set; }

        protected override void OnExecuteProcedure()
        {
            ShowGetSmsCodeWindow();
        }

        private void ShowGetSmsCodeWindow()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var smsCodeWnd = new SmsCodeWnd
                    {
                        Owner = CurrentLoginWindow ?? Application.Current.MainWindow,
                        DataContext = LoginVm,
                        LoginProcedure = this
                    };
                    // ShowDialog blocks this UI callback until the dialog closes.
                    smsCodeWnd.ShowDialog();
                }
                catch (Exception ex)
                {
                    // The exception is only logged, so the caller gets no signal that the dialog
                    // failed.
                    Logging.Impl.Exception($"Show Get Sms Code Error! exception=>{ex}", null);
                }
            });
        }
    }
}
