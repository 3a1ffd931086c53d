using System.Windows;
using Zenterix.JiaoYou.ViewModel;

namespace Zenterix.JiaoYou
{
    /// <summary>
    /// The seat applicants of the room WatchViewLayout shows (WatchVM.vApplyUserList).
    /// </summary>
    public partial class MeetingSeatApplyListWindow : Window
    {
        public MeetingSeatApplyListWindow()
        {
            this.DataContext = WatchVM.Instance();
            InitializeComponent();
        }
    }
}
