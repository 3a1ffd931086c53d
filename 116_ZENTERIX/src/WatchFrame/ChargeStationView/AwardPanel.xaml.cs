/*
 * Code-behind for a user control that, once loaded, gives its AwardCombo control to the
 * ChargeStationViewModel taken from its DataContext and asks the view model to set it up, then
 * clears that reference when unloaded. Clicking the big-award area or the present button asks the
 * view model to jump to the channel held in its bigAwardInfo.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Zenterix.WatchFrame.ChargeStationView.ViewModel;

namespace Zenterix.WatchFrame.ChargeStationView {
    /// <summary>
    /// Interaction logic for AwardPanel.xaml
    /// </summary>
    public partial class AwardPanel : UserControl {
        /// <summary>
        /// Assigned only in the Loaded handler, so the click handlers depend on Loaded having run
        /// with a ChargeStationViewModel as DataContext.
        /// </summary>
        ChargeStationViewModel vm;

        public AwardPanel() {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(AwardPanel_Loaded);
            this.Unloaded += new RoutedEventHandler(AwardPanel_UnLoaded);
        }

        private void AwardPanel_Loaded(object sender, RoutedEventArgs e) {
            try {
                if(DataContext != null) {
                    vm = DataContext as ChargeStationViewModel;
                    // If DataContext is some other type, the as cast yields null, this line
                    // throws, and the empty catch swallows the exception.
                    vm._awardComboCtrl = AwardCombo;
                    vm.setCombo();
                }
            }
            catch {
            }
        }
        private void AwardPanel_UnLoaded(object sender, RoutedEventArgs e) {
            try {
                if(vm != null) {
                    // The control reference is dropped on unload, so the view model no longer
                    // holds onto this panel's combo.
                    vm._awardComboCtrl = null;
                }
            }
            catch {
            }
        }

        #region Mouse Event

        private void BigAwardPresent_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            vm.JumpChannel(vm.bigAwardInfo.lTid, vm.bigAwardInfo.lSid, vm.bigAwardInfo.lPid);
        }

        private void PresentButton_Click(object sender, RoutedEventArgs e) {
            vm.JumpChannel(vm.bigAwardInfo.lTid, vm.bigAwardInfo.lSid, vm.bigAwardInfo.lPid);
        }

        #endregion
    }
}
