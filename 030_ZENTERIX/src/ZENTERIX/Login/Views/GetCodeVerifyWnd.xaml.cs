using System;
using System.Windows;
using Zenterix.Login.Procedure.Scripts;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// The verification page a login or code request is sent to: its auth id goes to
    /// ActGetVerifyCode; closed without one, ActCanceled.
    /// </summary>
    public partial class GetCodeVerifyWnd : Window
    {
        private bool _verified;

        public string Url { get; set; }
        public Action<string, string> ActGetVerifyCode { get; set; }
        public Action ActCanceled { get; set; }

        public GetCodeVerifyWnd()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            VerifyWeb.ObjectForScripting = new GetCodeVerifyScriptObject
            {
                EventPageClose = () => Dispatcher.BeginInvoke(new Action(Close)),
                EventPageSizeChange = (width, height) => Dispatcher.BeginInvoke(new Action(() =>
                {
                    Width = width;
                    Height = height;
                })),
                EventNextAction = (authId, pageType) => Dispatcher.BeginInvoke(new Action(() =>
                {
                    _verified = true;
                    Close();
                    ActGetVerifyCode?.Invoke(authId, pageType);
                }))
            };
            if (!string.IsNullOrEmpty(Url))
            {
                VerifyWeb.Navigate(new Uri(Url));
            }
        }

        private void OnClosed(object sender, EventArgs e)
        {
            if (!_verified)
            {
                ActCanceled?.Invoke();
            }
        }
    }
}
