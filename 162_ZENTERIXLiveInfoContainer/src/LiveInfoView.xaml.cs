/*
 * Binds the live-info panel to the shared LiveInfoVM singleton and opens a ranking web page
 * through Process.Start when clicked.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;

using MsgBus;

using Zenterix.LiveInfoContainer.ViewModel;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// LiveInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class LiveInfoView : UserControl
    {
        public LiveInfoView()
        {
            this.InitializeComponent();
            this.DataContext = LiveInfoVM.Instance();

            // RecommendLiveCtrl sizes and places its popup from this grid, so it has to be set
            // before that control is clicked.
            recommendCtrl.TargetPlacement = liveinfoRootGrid;
        }

        private void OnClickTopRank(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://events.example/rank/"));
            }
            catch
            {
            }
        }

    }
}
