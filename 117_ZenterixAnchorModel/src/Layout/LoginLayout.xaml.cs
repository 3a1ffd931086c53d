/*
 * Login view whose button calls LoginService.Instance.Login with no owner window and ignores any
 * exception it throws.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.MsgBus;

namespace Zenterix.AnchorModel.Layout
{
    /// <summary>
    /// LoginLayout.xaml 的交互逻辑
    /// </summary>
    public partial class LoginLayout : UserControl
    {
        public LoginLayout()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Casting null to Window selects that Login overload.
                LoginService.Instance.Login((Window)null);
            }
            catch { }
        }
    }
}
