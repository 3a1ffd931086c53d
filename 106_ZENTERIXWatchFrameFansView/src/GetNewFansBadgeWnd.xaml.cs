/*
 * Shows the new-badge window bound to the shared FansViewModel. Its wear button runs the view
 * model's WearNewBadgeWndCloseCmd with a null parameter and ignores any exception.
 */
using System.Windows;
using Zenterix.WatchFrame.FansView.ViewModel;

namespace Zenterix.WatchFrame.FansView
{
    /// <summary>
    /// GetNewFansBadgeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class GetNewFansBadgeWnd : Window
    {
        public GetNewFansBadgeWnd()
        {
            InitializeComponent();
            DataContext = FansViewModel.Instance();
        }

        private void wear_btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FansViewModel.Instance().WearNewBadgeWndCloseCmd.Execute(null);
            }
            catch (System.Exception)
            { }
        }
    }
}
