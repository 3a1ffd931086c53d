using System.Windows;
using System.Windows.Controls;
using BelvaTra.LoginProxy;

namespace CP.MsgMgr.Login.Mobile
{
    /// <summary>
    /// Mobile and SMS-code login of the login window.
    /// </summary>
    public partial class MobileChildView : UserControl
    {
        public MobileChildView()
        {
            InitializeComponent();
        }

        private void SmsButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetWarningDesc("");
                LoginProxyService.Instance.SendSMS(mobileBox.Text, null);
            }
            catch
            {
            }
        }

        private async void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetWarningDesc("");
                LoginImpl.Instance.m_sAccount = mobileBox.Text;
                LoginImpl.Instance.m_sPassword = "";
                await LoginProxyService.Instance.LoginMobileAsync(mobileBox.Text, smsCodeBox.Text);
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
