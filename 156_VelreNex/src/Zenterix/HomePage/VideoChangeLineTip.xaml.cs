/*
 * Backs a playback-trouble tip whose two buttons both open the same line/stream popup through the
 * view model's optional action and differ only in the event path they report.
 */
using BelvaTra.Report;
using Zenterix.HomePage.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.HomePage
{
    public partial class VideoChangeLineTip : UserControl
    {

        public VideoChangeLineTip()
        {
            InitializeComponent();
            DataContext = HomePageVm.Instance;
        }

        private void changeLineBtn_Click(object sender, RoutedEventArgs e)
        {
            HomePageVm.Instance.ActPopupLineStream?.Invoke();
            WelriTo.ReportEvent("Audience/LiveRoom/CatonPage/SwitchLine", "");
        }

        private void changeRateBtn_Click(object sender, RoutedEventArgs e)
        {
            HomePageVm.Instance.ActPopupLineStream?.Invoke();
            WelriTo.ReportEvent("Audience/LiveRoom/CatonPage/SwitchRate", "");
        }
    }
}
