/*
 * Shows the appeal or evidence window for one order. The window creates its own GuruOrderApealVM,
 * gives it a reference to itself and two callbacks, then asks it to load the order by id. The view
 * model calls UpdateOrderInfo to set the title and caption text and the read-only state of the
 * text boxes, and AdjustWindowHeight to size the window to its content. The remaining handlers
 * drag and close the window, and every method swallows exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using BelvaTra.UILibrary.UI;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    /// <summary>
    /// GuruOrderApealWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuruOrderApealWindow : Window
    {
        GuruOrderApealVM vm;
        public GuruOrderApealWindow(string sOrderId)
        {
            vm = new GuruOrderApealVM();
            this.DataContext = vm;
            InitializeComponent();
            // The callbacks are in place before ReqOrderInfo, so a response from the request can
            // reach them.
            try
            {
                vm.apealWin = this;
                vm.UpdateOrderInfoAction = new Action(UpdateOrderInfo);
                vm.AdjustWindowHeightAction = new Action(AdjustWindowHeight);

                vm.ReqOrderInfo(sOrderId);

            }
            catch
            {

            }
        }

        void UpdateOrderInfo()
        {
            try
            {
                // In detail view, bIsApeal picks appeal or evidence wording, and bCanModify picks
                // "submit" or "details"; the evidence case also relabels the reason caption. Both
                // submit view types use bIsCustomer to choose appeal or evidence.
                switch(vm.eViewType)
                {
                    case GuruOrderApealVM.ApealViewType.kApealDetail:
                        {
                            if(vm.bIsApeal)
                            {
                                if(vm.bCanModify)
                                {
                                    tbTitle.Text = "提交申诉";
                                }
                                else
                                {
                                    tbTitle.Text = "申诉详情";
                                }
                            }
                            else
                            {
                                if (vm.bCanModify)
                                {
                                    tbTitle.Text = "提交举证";
                                }
                                else
                                {
                                    tbTitle.Text = "举证详情";
                                }
                                tbReasion.Text = "举证原因";
                            }

                            // Reason and contact fields can only be edited when the view model
                            // allows changes.
                            ReasonTextBox.IsReadOnly = !vm.bCanModify;
                            ContactTextBox.IsReadOnly = !vm.bCanModify;
                        }
                        break;
                    case GuruOrderApealVM.ApealViewType.kSubmitApeal:
                    case GuruOrderApealVM.ApealViewType.kSubmitForgeryProof:
                        {
                            if (vm.bIsCustomer)
                                tbTitle.Text = "提交申诉";
                            else
                                tbTitle.Text = "提交举证";
                        }
                        break;
                }

                //调整悬浮窗高度
                AdjustWindowHeight();

            }
            catch
            {

            }
        }

        /// <summary>
        /// Detail view height is built from fixed parts plus one 92-pixel row for every four
        /// pictures. For example, with changes allowed and 5 pictures: 58 + 220 + 100 + 60 = 438,
        /// then (5 + 3) / 4 = 2 rows, adding 184 for 622. Every other view type is a fixed 226.
        /// </summary>
        void AdjustWindowHeight()
        {
            try
            {
                if(vm.eViewType == GuruOrderApealVM.ApealViewType.kApealDetail)
                {
                    int MAXHeight = 58;  // 标题高度

                    MAXHeight += 220;    // 固定内容高度

                    MAXHeight += 100;    //订单信息内容高度

                    if (vm.bCanModify)
                    {
                        MAXHeight += 60;//申诉或举证按钮区高度
                    }

                    // Integer ceiling division by four: 0 pictures give 0 rows, and 1 to 4
                    // pictures give 1 row.
                    int ImgLine = (vm.vApealPics.Count + 3) / 4;
                    MAXHeight += ImgLine * 92;

                    this.Height = MAXHeight;
                }
                else
                {
                    Height = 226;
                }
            }
            catch
            {

            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove is called only while the button is still pressed, since it needs the
                // left mouse button to be down.
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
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
    }
}
