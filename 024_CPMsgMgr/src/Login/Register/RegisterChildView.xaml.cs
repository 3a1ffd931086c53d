using System.Windows;
using System.Windows.Controls;
using BelvaTra.LoginProxy;

namespace CP.MsgMgr.Login.Register
{
    /// <summary>
    /// Mobile registration of the login window.
    /// </summary>
    public partial class RegisterChildView : UserControl
    {
        public RegisterChildView()
        {
            InitializeComponent();
        }

        private void SmsButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetWarningDesc("");
                LoginProxyService.Instance.RegisterSendSMS(mobileBox.Text);
            }
            catch
            {
            }
        }

        private async void RegisterButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetWarningDesc("");
                await LoginProxyService.Instance.Register(mobileBox.Text, smsCodeBox.Text, passwordBox.Password);
            }
            catch
            {
            }
        }

        internal void SetWarningDesc(string sDesc)
        {
            warningText.Text = sDesc;
        }
    }
}
