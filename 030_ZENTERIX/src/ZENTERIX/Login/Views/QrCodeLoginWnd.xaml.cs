using System;
using System.Diagnostics;
using System.Windows;
using Zenterix.Login.Procedure;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.Scripts;
using Zenterix.Login.Procedure.SessionCache;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// The QR login page: its script's code or quick-login ticket goes on as the H5 or ticket
    /// login under the window's LoginProcedure; "账号登录" goes back to the window it came from.
    /// </summary>
    public partial class QrCodeLoginWnd : Window
    {
        private bool _handedOver;

        internal ILoginProcedure LoginProcedure { get; set; }
        internal LoginProxy LoginProxy { get; set; }
        public string QrLoginUrl { get; set; }
        public Model.LoginType SourceLoginType { get; set; }

        public QrCodeLoginWnd()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            QrWeb.ObjectForScripting = new QrCodeLoginScript
            {
                LoginProxy = LoginProxy,
                ActQrCodeLogin = data => Dispatcher.BeginInvoke(new Action(() =>
                    NextProcedure(new H5LoginProcedure { LoginParams = new H5LoginParameters { H5LoginCode = data } }))),
                ActQrQuickLogin = (uid, ticket) => Dispatcher.BeginInvoke(new Action(() =>
                    NextProcedure(new YYTicketLoginProcedure { LoginParams = new YYTicketLoginParameters { Uid = (long)uid, Ticket = ticket } }))),
                ActOpenUrl = url => Process.Start(new ProcessStartInfo(url) { UseShellExecute = true })
            };
            if (!string.IsNullOrEmpty(QrLoginUrl))
            {
                QrWeb.Navigate(new Uri(QrLoginUrl));
            }
        }

        private void OnClickBackLogin(object sender, RoutedEventArgs e)
        {
            NextProcedure(new LoginWindowProcedure { LoginType = SourceLoginType });
        }

        /// <summary>Closed by the user, the login ends canceled.</summary>
        private void OnClosed(object sender, EventArgs e)
        {
            if (!_handedOver)
            {
                LoginProcedure?.FinishExecute(ProcedureResult.New(FinishReason.Canceled, null));
            }
        }

        private void NextProcedure(ILoginProcedure procedure)
        {
            _handedOver = true;
            Close();
            LoginProcedure?.AppendProcedure(procedure);
            LoginProcedure?.ExecuteNext();
        }
    }
}
