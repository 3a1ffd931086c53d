/*
 * Code-behind for a sign task control bound to the shared FansBadgeVMEx instance; its button only
 * forwards to SetFansSign on that view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.FansBadgeEx.UI
{
    /// <summary>
    /// 立即签到任务
    /// </summary>
    public partial class SignTaskView : UserControl
    {
        ViewModel.FansBadgeVMEx _vm;
        public SignTaskView()
        {
            InitializeComponent();
            _vm = ViewModel.FansBadgeVMEx.Instance;
            DataContext = _vm;
        }
        private void FansSignBtn_Click(object sender, RoutedEventArgs e)
        {
            _vm?.SetFansSign();
        }
    }
}
