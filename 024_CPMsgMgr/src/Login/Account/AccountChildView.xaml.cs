using System.Windows;
using System.Windows.Controls;
using BelvaTra.LoginProxy;
using CP.MsgMgr.Login.LocalStorage;

namespace CP.MsgMgr.Login.Account
{
    /// <summary>
    /// Account and password login of the login window.
    /// </summary>
    public partial class AccountChildView : UserControl
    {
        public AccountChildView()
        {
            InitializeComponent();
            rememberBox.IsChecked = LocalLoginSettings.Instance.Remember;
        }

        private async void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetWarningDesc("");
                LoginImpl.Instance.m_sAccount = accountBox.Text;
                LoginImpl.Instance.m_sPassword = passwordBox.Password;
                LocalLoginSettings.Instance.Remember = rememberBox.IsChecked == true;
                await LoginProxyService.Instance.LoginAsync(accountBox.Text, passwordBox.Password);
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
