/*
 * Code-behind for a refund dialog bound to the shared GuruOrderRefundVM singleton, which is
 * initialized with the order id passed in. Checking or unchecking a reason item keeps the view
 * model's Reasons list in step, and the submit button is enabled only while at least one reason is
 * selected.
 */
using BelvaTra.Log;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYou.OrderModule.Guru.UI;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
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
            vm = GuruOrderRefundVM.Instance;
            // init runs on the shared instance before it becomes the data context, and refundWin
            // gives that instance a reference back to this window.
            GuruOrderRefundVM.Instance.init(sOrderId);
            this.DataContext = vm;
            vm.refundWin = this;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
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
                RefundCheckItem check = sender as RefundCheckItem;
                if (check != null)
                {
                    if (check.IsChecked.Value)
                    {
                        // The Contains checks keep each reason text in the list at most once, so
                        // repeated clicks add no duplicates.
                        if (!vm.Reasons.Contains(check.Text))
                        {
                            vm.Reasons.Add(check.Text);
                        }
                    }
                    else
                    {
                        if (vm.Reasons.Contains(check.Text))
                        {
                            vm.Reasons.Remove(check.Text);
                        }
                    }
                    // Recomputed on every click: for example, checking two reasons and then
                    // unchecking one leaves one reason, so the button stays enabled.
                    this.SubmitBtn.IsEnabled = vm.Reasons.Count > 0;
                }
            }
            catch
            {
            }
        }


    }
}
