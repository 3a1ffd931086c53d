/*
 * Opens the modal QR-code login window, passing it this procedure, the LoginProxy, the source
 * login type and a page address chosen by whether the configuration reports a test environment.
 */
using BelvaTra.Kit;
using Zenterix.Login.Views;
using Application = System.Windows.Application;

namespace Zenterix.Login.Procedure
{
    internal class QrCodeLoginWindowProcedure : LoginProxyProcedure
    {
        public System.Windows.Window OwnerWindow { get; set; }
        public Model.LoginType SourceLoginType { get; set; }
        private string GetQrLoginUrl()
        {
            if (!Config.Impl.IsInTestEnvironment())
            {
                return @"https://auth.example/p/qrcode.html";
            }
            return @"http://auth-test.example/p/qrcode.html";
        }
        
        protected override void OnExecuteProcedure()
        {
            // ShowDialog is called directly, not dispatched, so this has to start on the UI
            // thread. The owner falls back to the main window when OwnerWindow is null.
            var actionWindow = new QrCodeLoginWnd()
            {
                Owner = OwnerWindow ?? Application.Current.MainWindow,
                LoginProcedure = this,
                QrLoginUrl = GetQrLoginUrl(),
                LoginProxy = LoginProxy,
                SourceLoginType = SourceLoginType
            };
            actionWindow.ShowDialog();
        }
    }
}
