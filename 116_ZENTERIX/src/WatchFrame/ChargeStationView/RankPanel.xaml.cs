/*
 * Code-behind for a user control that keeps its ChargeStationViewModel DataContext once loaded.
 * When a Grid whose DataContext is a MemberInfo is pressed, it asks the view model to jump to that
 * member's channel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Zenterix.WatchFrame.ChargeStationView.ViewModel;

namespace Zenterix.WatchFrame.ChargeStationView {
    /// <summary>
    /// Interaction logic for RankPanel.xaml
    /// </summary>
    public partial class RankPanel : UserControl {
        ChargeStationViewModel vm;

        public RankPanel() {
            // The handler only has to be attached before the control loads, so attaching it ahead
            // of InitializeComponent works the same.
            Loaded += new RoutedEventHandler(RankPanel_Loaded);
            InitializeComponent();
        }

        private void RankPanel_Loaded(object sender, RoutedEventArgs e) {
            try {
                if(DataContext != null) {
                    vm = DataContext as ChargeStationViewModel;
                }
            } catch {
            }
        }

        #region Mouse Event

        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // Uses a direct cast, so a sender that is not a Grid, or a DataContext that is not a
            // MemberInfo, throws here.
            ChargeStationViewModel.MemberInfo o = (ChargeStationViewModel.MemberInfo)((Grid)sender).DataContext;
            // Entries with lTid 0 are skipped. lUid is passed as the third argument, where the
            // award panel passes lPid.
            if(o.lTid != 0) {
                vm.JumpChannel(o.lTid, o.lSid, o.lUid);
            }
        }

        #endregion
    }
}
