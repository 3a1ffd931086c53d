/*
 * Drives the gift-quantity picker: a combo box of preset counts, a text box whose edits are
 * checked against the view model's sSendGiftCount string, and a send button. Choosing a preset
 * copies it into sSendGiftCount, and typing keeps that string non-empty and clears a preset
 * selection that no longer matches. SendGift_Click parses the string and asks the view model to
 * send. The input handlers let only digit characters into the text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.WatchFrame.ChargeStationView.ViewModel;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace Zenterix.WatchFrame.ChargeStationView {
    /// <summary>
    /// BottomPannel.xaml 的交互逻辑
    /// </summary>
    public partial class BottomPannel : UserControl {
        private ChargeStationViewModel vm;
        private System.Collections.ObjectModel.ObservableCollection<String> ItemCountList = new ObservableCollection<String>();

        public BottomPannel() {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(BottomPannel_Loaded);
        }

        void BottomPannel_Loaded(object sender, RoutedEventArgs e) {
            try {
                if (this.DataContext != null) {
                    // vm stays null if the data context is another type; the handlers that use vm
                    // then throw, the exception is swallowed, and they do nothing.
                    vm = this.DataContext as ChargeStationViewModel;

                    ItemCountList.Add("1");
                    ItemCountList.Add("10");
                    ItemCountList.Add("66");
                    ItemCountList.Add("188");
                    ItemCountList.Add("520");
                    ItemCountList.Add("1314");

                    ItemCount.ItemsSource = ItemCountList;
                }
            } catch {
            }
        }

        // 下拉按钮单击时
        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            try {
                ItemCount.IsDropDownOpen = !ItemCount.IsDropDownOpen;
            } catch(Exception ex) {
 
            }
        }

        private void SendGift_Click(object sender, RoutedEventArgs e) {

            try {
                // int.Parse throws on an empty or out-of-range string such as eleven digits, and
                // the catch drops it, so no request is sent; a parsed 0 is skipped by the positive
                // check.
                int count = int.Parse(vm.sSendGiftCount);
                if (count > 0) {
                    vm.reqQuickSendGift(vm.iSendGiftItemId, count);
                }
            } catch {
            }
        }

        private void ItemCountTB_TextChanged(object sender, TextChangedEventArgs e) {
            try {

                // Empty text and exactly "0" are reset to "1"; other zero forms such as "00" stay
                // and later parse to 0, which SendGift_Click does not send.
                if (string.IsNullOrEmpty(vm.sSendGiftCount)) {
                    vm.sSendGiftCount = "1";
                } else {
                    if (vm.sSendGiftCount == "0") {
                        vm.sSendGiftCount = "1";
                    }
                }

                // A selection that no longer equals the text is cleared: with 66 selected, typing
                // 7 gives 667 and SelectedIndex becomes -1, which ItemCount_SelectionChanged
                // ignores through its range check.
                int selectedIndex = ItemCount.SelectedIndex;
                if (selectedIndex >= 0 && selectedIndex < ItemCountList.Count) {
                    if (vm.sSendGiftCount != ItemCountList[selectedIndex]) {
                        ItemCount.SelectedIndex = -1;
                    }
                }
            } catch {
            }
        }

        private void ItemCount_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            try {
                int selectedIndex = ItemCount.SelectedIndex;
                if (selectedIndex >= 0 && selectedIndex < ItemCountList.Count) {
                    int iTemp = 0;
                    if (int.TryParse(ItemCountList[selectedIndex], out iTemp)) {
                        vm.sSendGiftCount = ItemCountList[selectedIndex];
                    }
                }
            } catch {
            }
        }

        private void ItemCountTB_PreviewTextInput(object sender, TextCompositionEventArgs e) {
            try {
                // Any non-digit character marks the input handled so it is not inserted; a
                // composition that mixes digits with other characters is rejected whole.
                Regex regex = new Regex("[^0-9]");
                e.Handled = regex.IsMatch(e.Text);
            } catch {
            }
        }


        private void ItemCountTB_PreviewKeyDown(object sender, KeyEventArgs e) {
            try {
                // Only digit keys, numpad digits, Backspace, Left and Right pass, and only with no
                // modifier held, so Shift+digit, Ctrl shortcuts, Delete and Tab are all swallowed.
                if ((e.Key >= Key.D0 && e.Key <= Key.D9) ||                                  // 数字0-9    
                    (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||                        // 小数字盘

                    (e.Key == Key.Back || e.Key == Key.Left || e.Key == Key.Right)) {        // 退格, 左, 右
                    if (e.KeyboardDevice.Modifiers != ModifierKeys.None) {                   //keyboard
                        e.Handled = true;
                    }
                } else {
                    e.Handled = true;
                }
            } catch {
            }
        }




        /// <summary>
        /// Right-button presses and releases are marked handled so the text box does not process
        /// them.
        /// </summary>
        private void ItemCountTB_MouseRightButtonDown(object sender, MouseButtonEventArgs e) {
            try {
                e.Handled = true;
            } catch {
            }
        }

        private void ItemCountTB_MouseRightButtonUp(object sender, MouseButtonEventArgs e) {
            try {
                e.Handled = true;
            } catch {
            }
        }
    }
}
