/*
 * A dismissable tip panel bound to the shared SpeakVM instance. The close button only collapses
 * the control. The bind button asks LoginService for a web address and opens it, and does nothing
 * when that address is null or empty.
 */
using BelvaTra.Login;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AngleLive.Module.Speak
{
    /// <summary>
    /// BindMobileTips.xaml 的交互逻辑
    /// </summary>
    public partial class BindMobileTips : UserControl
    {
        public BindMobileTips()
        {
            InitializeComponent();
            DataContext = SpeakVM.Instance;
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Visibility = Visibility.Collapsed;
            }
            catch { }
        }

        private void BindBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string url = LoginService.Instance.GetBindMobileWebUrl();
                if (string.IsNullOrEmpty(url))
                {
                    return;
                }

                // UseShellExecute hands the address to the operating system's default handler. Any
                // exception from the lookup or the launch is swallowed.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                });
            }
            catch { }
        }
    }
}
