/*
 * Refund request window for one order. After the XAML is loaded, it builds a GuruOrderRefundVM
 * from the order id, binds it, and gives it this window. Clicks on reason check items are mirrored
 * into the view model's Reasons list. The submit button is enabled only while that list holds at
 * least one reason.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Zenterix.JiaoYou.RoomOrderModule.ViewModel;
using Zenterix.JiaoYouOrder.UI;

namespace Zenterix.JiaoYou.RoomOrderModule.Viwer
{
    /// <summary>
    /// GuruOrderRefundWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuruOrderRefundWindow : Window
    {
        private GuruOrderRefundVM vm;

        public GuruOrderRefundWindow(string sOrderId)
        {
            InitializeComponent();

            vm = new GuruOrderRefundVM(sOrderId);
            DataContext = vm;
            vm.refundWin = this;
        }

        #region 附属功能

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }
        private void ReasonCheckItem_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is RefundCheckItem ck)
                {
                    // Checking adds the item's text once and unchecking removes it, so Reasons
                    // holds no duplicates and matches the checked items by text.
                    if (ck.IsChecked.Value)
                    {
                        if (!vm.Reasons.Contains(ck.Text))
                        {
                            vm.Reasons.Add(ck.Text);
                        }
                    }
                    else
                    {
                        if (vm.Reasons.Contains(ck.Text))
                        {
                            vm.Reasons.Remove(ck.Text);
                        }
                    }

                    // Re-evaluated on every click, so submit cannot be pressed while zero reasons
                    // are selected.
                    SubmitBtn.IsEnabled = vm.Reasons.Count > 0;
                }
            }
            catch
            {
            }

        }

        #endregion
    }
}
