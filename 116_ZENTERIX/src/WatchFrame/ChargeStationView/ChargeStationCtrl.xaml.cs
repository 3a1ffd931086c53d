/*
 * Hosts the charge-station view over the shared ChargeStationViewModel instance, recolouring the
 * Tb text on hover and running the view model's main command when Tb is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zenterix.WatchFrame.ChargeStationView.ViewModel;

namespace Zenterix.WatchFrame.ChargeStationView {
    /// <summary>
    ///ChargeStationCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class ChargeStationCtrl : UserControl {
        private ChargeStationViewModel vm;

        /// <summary>
        /// Hover is orange (255,153,0) and normal is grey (119,119,119); the same two brushes are
        /// reused on every enter and leave.
        /// </summary>
        private  SolidColorBrush  HoverColorBrush = new SolidColorBrush(Color.FromRgb(255, 153, 0));
        private  SolidColorBrush  NormalColorBrush = new SolidColorBrush(Color.FromRgb(119, 119, 119));

        public ChargeStationCtrl() {
            try {
                InitializeComponent();
                // The data context is the singleton, so this view shares state with every other
                // caller of Instance(); construction errors are posted as a log message instead of
                // being thrown.
                this.DataContext = vm = ChargeStationViewModel.Instance();
            } catch (Exception ex) {
                MessageBus.CmdLog.TafLog tLog = new MessageBus.CmdLog.TafLog(ex.Message.ToString(), false);
                MessageBus.CommImpl.Impl.PostMessage(tLog);
            }
        }

        private void Grid_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Tb.Foreground = HoverColorBrush;
        }

        private void Grid_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            Tb.Foreground = NormalColorBrush;
        }

        private void Tb_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            vm.MainBtnClickCmd.Execute(new object());
        }

        private void Tb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            this.Cursor = System.Windows.Input.Cursors.Hand;
        }
    }
}
