/*
 * A user control with no logic of its own; before InitializeComponent runs, it sets its
 * DataContext to the shared FansBadgeVMEx singleton for its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.ChatView.Module.FansBadgeEx.ViewModel;

namespace Zenterix.ChatView.Module.FansBadgeEx
{
    /// <summary>
    /// GetNewTrialFansBadgeEx.xaml 的交互逻辑
    /// </summary>
    public partial class GetNewTrialFansBadgeEx : UserControl
    {
        public GetNewTrialFansBadgeEx()
        {
            this.DataContext = FansBadgeVMEx.Instance;
            InitializeComponent();
        }
    }
}
