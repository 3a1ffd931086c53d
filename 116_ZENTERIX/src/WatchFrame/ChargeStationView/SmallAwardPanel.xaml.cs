/*
 * Keeps the ChargeStationViewModel found in its data context once loaded; vm stays null if the
 * context is null or of another type.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using ZENTERIX;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.ChargeStationView.ViewModel;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.ChargeStationView {
    /// <summary>
    /// SmallAwardPanel.xaml 的交互逻辑
    /// </summary>
    public partial class SmallAwardPanel : UserControl {
        private ChargeStationViewModel vm;
        public SmallAwardPanel() {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(SmallAwardPanel_Loaded);
        }

        /// <summary>
        /// Errors while reading the data context are swallowed, so a failed load just leaves vm
        /// unset.
        /// </summary>
        void SmallAwardPanel_Loaded(object sender, RoutedEventArgs e) {
            try {
                if (this.DataContext != null) {
                    vm = this.DataContext as ChargeStationViewModel;
                }
            } catch {
            }
        }
    }
}
