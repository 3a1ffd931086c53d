/*
 * Code-behind bound to the shared FansBadgeVMEx instance; its close button hides the popup only by
 * setting ShowNewTrialFansBadge to false on that view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.FansBadgeEx.UI
{
    /// <summary>
    /// GetNewTrialFansBadgeEx.xaml 的交互逻辑
    /// </summary>
    public partial class GetNewTrialFansBadgeEx : UserControl
    {
        public GetNewTrialFansBadgeEx()
        {
            InitializeComponent();
            DataContext = ViewModel.FansBadgeVMEx.Instance;
        }
        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.FansBadgeVMEx.Instance.ShowNewTrialFansBadge = false;
        }
    }
}
