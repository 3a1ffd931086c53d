/*
 * Code-behind for a borderless-style window whose DataContext is the view model returned by
 * ChargeStationViewModel.Instance(). A press of the left button anywhere on it drags the window.
 * The close button closes the window and then asks the view model to clean its state.
 */
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using GalaSoft.MvvmLight.Threading;

using Zenterix.WatchFrame.ChargeStationView.ViewModel;

namespace Zenterix.WatchFrame.ChargeStationView {
    /// <summary>
    /// ChargeStationMainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChargeStationMainWindow : Window {
        ChargeStationViewModel vm;

        public ChargeStationMainWindow() {
            InitializeComponent();

            this.DataContext = vm = ChargeStationViewModel.Instance();
        }

        #region Mouse Event

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            try {
                // DragMove may only be called while the left button is down, and any exception it
                // throws is ignored.
                if(e.ButtonState == System.Windows.Input.MouseButtonState.Pressed) {
                    this.DragMove();
                }
            } catch {
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e) {
            Close();
            // CleanState runs after Close returns, while vm still refers to the same view model.
            vm.CleanState();
        }

        #endregion
    }
}
