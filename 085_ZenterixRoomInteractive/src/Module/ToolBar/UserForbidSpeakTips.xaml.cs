/*
 * A tip panel whose DataContext is the shared ToolBarViewModel.Instance. Its close button hides it
 * by clearing ShowUserForbidTip on that view model rather than by removing the control.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomInteractive.Ui;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// UserForbidSpeakTips.xaml 的交互逻辑
    /// </summary>
    public partial class UserForbidSpeakTips : UserControl
    {
        public UserForbidSpeakTips()
        {
            this.DataContext = ToolBarViewModel.Instance;
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ToolBarViewModel.Instance.ShowUserForbidTip = false;
            }
            catch
            {
            }
        }
    }
}
