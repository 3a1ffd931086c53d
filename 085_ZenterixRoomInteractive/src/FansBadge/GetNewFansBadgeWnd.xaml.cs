/*
 * Window bound to the shared FansBadgeViewModel; its wear button only runs the view model's
 * WearNewBadgeWndCloseCmd with no parameter.
 */
using System.Windows;

namespace Zenterix.RoomInteractive.FansBadge
{
    public partial class GetNewFansBadgeWnd : Window
    {
        public GetNewFansBadgeWnd()
        {
            DataContext = FansBadgeViewModel.Instance;
            InitializeComponent();
        }
        private void wear_btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FansBadgeViewModel.Instance.WearNewBadgeWndCloseCmd.Execute(null);
            }
            catch
            {
            }
        }
    }
}
