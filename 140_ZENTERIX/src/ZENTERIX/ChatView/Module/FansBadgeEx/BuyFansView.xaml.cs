/*
 * Code-behind for the fans purchase panel. It binds to the shared FansBadgeVMEx singleton and
 * sends both of its send buttons to JoinFansGroup, with only the boolean argument differing, while
 * the help button opens an external page.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ChatView.Module.FansBadgeEx.ViewModel;

namespace Zenterix.ChatView.Module.FansBadgeEx
{
    /// <summary>
    /// BuyFansView.xaml 的交互逻辑
    /// </summary>
    public partial class BuyFansView : UserControl
    {
        private FansBadgeVMEx vm;

        public BuyFansView()
        {
            InitializeComponent();
            vm = FansBadgeVMEx.Instance;
            DataContext = vm;
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string url = "https://fans.help.example/web/intro/index.html";
                // UseShellExecute lets the shell choose the default handler for the web address,
                // and any failure to launch is swallowed.
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            }
            catch { }
        }

        private void SendFansGiftBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm?.JoinFansGroup(false);
            }
            catch { }
        }

        private void SendDisFansGiftBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm?.JoinFansGroup(true);
            }
            catch { }
        }
    }
}
