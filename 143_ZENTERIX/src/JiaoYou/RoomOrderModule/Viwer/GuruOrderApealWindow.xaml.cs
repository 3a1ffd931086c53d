/*
 * Appeal or evidence window for one order. The constructor binds a new GuruOrderApealVM, gives it
 * this window and two callbacks, then asks it to load the order by id. When the view model calls
 * back, UpdateOrderInfo picks the title and read-only state from the view type and flags, then
 * resizes the window. AdjustWindowHeight is also handed to the view model directly, so it can
 * resize without retitling. Errors during setup and refresh are swallowed, and the window stays as
 * it was.
 */
using Microsoft.Win32;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Zenterix.JiaoYouOrder;
using Zenterix.JiaoYouOrder.UI;
using Zenterix.JiaoYouOrder.ViewModel;

namespace Zenterix.JiaoYou.RoomOrderModule.Viwer
{
    /// <summary>
    /// GuruOrderApealWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuruOrderApealWindow : Window
    {
        private GuruOrderApealVM vm = new GuruOrderApealVM();

        public GuruOrderApealWindow(string sOrderId)
        {
            DataContext = vm;
            InitializeComponent();
            try
            {
                vm.apealWin = this;
                // The callbacks are assigned before the request is made, so the view model already
                // has them whenever it reports the loaded order.
                vm.UpdateOrderInfoAction = UpdateOrderInfo;
                vm.AdjustWindowHeightAction = AdjustWindowHeight;

                vm.ReqOrderInfo(sOrderId);
            }
            catch
            {
            }
        }

        private void UpdateOrderInfo()
        {
            try
            {
                switch (vm.eViewType)
                {
                case GuruOrderApealVM.ApealViewType.kApealDetail:
                    // In detail view, bIsApeal chooses between appeal and evidence wording, and
                    // bCanModify chooses between the editable and read-only title. Only the
                    // evidence branch relabels the reason caption.
                    if (vm.bIsApeal)
                    {
                        if (vm.bCanModify)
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
                    // Both input boxes are editable exactly when the view model allows changes.
                    ReasonTextBox.IsReadOnly = !vm.bCanModify;
                    ContactTextBox.IsReadOnly = !vm.bCanModify;
                    break;
                case GuruOrderApealVM.ApealViewType.kApealReady:
                case GuruOrderApealVM.ApealViewType.kApealSubmit:
                    // Before submission the wording follows whether the user is the customer, not
                    // bIsApeal.
                    if (vm.bIsCustomer)
                    {
                        tbTitle.Text = "提交申诉";
                    }
                    else
                    {
                        tbTitle.Text = "提交举证";
                    }

                    break;
                default:
                    break;
                }

                AdjustWindowHeight();
            }
            catch
            {
            }
        }

        private void AdjustWindowHeight() 
        {
            try
            {
                // Detail height is a fixed base, plus 60 when editable, plus 92 per row of four
                // pictures, with the row count rounded up by (n + 3) / 4. For example, 5 pictures
                // and editable give 58 + 220 + 100 + 60 + 2 × 92 = 622.
                if (vm.eViewType == GuruOrderApealVM.ApealViewType.kApealDetail)
                {
                    int iHeight = 58;

                    iHeight += 220;
                    iHeight += 100;

                    if (vm.bCanModify)
                    {
                        iHeight += 60;
                    }

                    int iRow = (vm.vApealPics.Count + 3) / 4;
                    iHeight += iRow * 92;

                    Height = iHeight;


                }
                else
                {
                    // Every other view type gets a fixed height of 226.
                    Height = 58 + 60 + 40 + 60 + 8;
                }
            }
            catch
            {
            }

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
        #endregion
    }
}
