/*
 * Shows a window for sending one prop in a quantity the user types or picks from preset buttons,
 * working against the view model from SendPropViewModel.Instance(). ShowWindow has to run first:
 * it puts the item into the shared view model, resets the quantity box and shows the window. While
 * the quantity changes, the white and green bean totals are recalculated from the PropsItem held
 * in the box's Tag. Key filtering and a blocked right-click keep the box to digits. Send parses
 * the quantity and passes it to the view model with the send button's screen position.
 */
using ZENTERIX;
using Zenterix.MsgBus.TPBusiness.JiaoYou;
using Zenterix.PropertyView.Ui;
using Zenterix.PropertyView.ViewModel;
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using BelvaTra.UILibrary.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.PropertyView
{
    public partial class SendPropWnd : Window
    {
        #region 公共方法
        private SendPropViewModel vm;
        private string giftPicUrl = "";
        public SendPropWnd()
        {
            vm = SendPropViewModel.Instance();
            this.DataContext = vm;
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        #endregion

        #region  其他方法
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hiding instead of closing keeps this window instance alive, so ShowWindow can
                // show it again.
                this.Hide();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        private void PropNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                UInt32 number = 0;
                // Empty text counts as 0, so both totals show 0. Text too large for UInt32 makes
                // Convert throw, and the catch leaves the old totals in place.
                if (propNumber.Text.Length > 0)
                    number = Convert.ToUInt32(propNumber.Text);
                // A quantity of 100000 or more returns early, so the totals keep their last
                // values.
                if (number < 0 || number >= 100000)
                    return;
                FrameworkElement fe = sender as FrameworkElement;
                if (null == fe)
                    return;
                PropsItem p = fe.Tag as PropsItem;
                if (null == p)
                    return;
                // For example, with iPropsWhiteBean 5 and the text "12", the white total shows 60.
                txWhiteBean.Text = (p.iPropsWhiteBean * number).ToString();
                txGreenBean.Text = (p.iPropsGreenBean * number).ToString();
            }
            catch
            {

            }
        }

        private void propNumber_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only digits from either keypad row (without Shift), Delete, Backspace and the
                // left and right arrows reach the box. Every other key, including V for Ctrl+V
                // pasting, is marked handled and dropped.
                if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                    (((e.Key >= Key.D0 && e.Key <= Key.D9)
                     && (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)))) ||
                    e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Left || e.Key == Key.Right)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch
            {

            }
        }

        private void propNumber_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Handling the right-button release blocks the context menu, which shuts off the
                // other way to paste non-digits.
                e.Handled = true;
            }
            catch
            {
            }
        }

        private void Send_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FrameworkElement fe = sender as FrameworkElement;
                if (null == fe)
                    return;
                PropsItem propsItem = fe.Tag as PropsItem;
                if (null == propsItem)
                    return;

                // Only empty input gets the tip; "0" goes on to the send.
                if (propNumber.Text.Length == 0)
                {
                    ShowTipBox("道具数量输入错误，请重新输入！");
                    return;
                }

                // A digit string beyond int range throws OverflowException here, which ends up
                // logged by the catch below.
                int iCount = int.Parse(propNumber.Text);
                Point ptSend = SendBtn.PointToScreen(new Point(0, 0));
                vm.SendGift(iCount, propsItem, ptSend, this.giftPicUrl, null);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }

        private void ShowTipBox(string text)
        {
            try
            {
                var option = new MessageBoxOption();
                option.MsgText = text;
                option.CancelVisible = false;
                // The tip is shown asynchronously and has no cancel button, so only the confirm
                // button appears.
                BelvaTra.MsgBox.Impl.ShowAsync(option);
            }
            catch (Exception)
            {
            }
        }

        private void PropNumItemCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each preset button keeps its count as text in Tag. A null Tag or non-numeric
                // text throws and is ignored, and counts outside 1 to 99999 leave the box
                // unchanged.
                int Count = int.Parse(((FrameworkElement)sender).Tag.ToString());
                if (Count > 0 && Count < 100000)
                {
                    propNumber.Text = Count.ToString();
                }
            }
            catch
            {
                /*异常不处理*/
            }
        }

        public void ShowWindow(UIPorpertyItem item)
        {
            try
            {
                // The item is stored in the view model before the quantity text changes, because
                // Send_Click and the sending path read it from there.
                vm.propertyItem = item.propertyItem;
                chooseAnchor.UpdateJiaoyouStatus();
                this.giftPicUrl = item.giftPicUrl;
                propNumber.Text = "0";//先初始化为0，以便setter监听后setter不触发，确保后续显示正确，这个问题由XAML默认设置1引起
                propNumber.Text = "1";
                this.Show();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }

        private void SendGirtUserItemCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks from any other kind of sender are ignored. The user in Tag may be null,
                // and it is passed to AddSelectItem unchanged.
                SendGirtUserItemCtrl ctrl = sender as SendGirtUserItemCtrl;
                if (null == ctrl)
                    return;
                JiaoYouSendGiftUserInfo user = ((FrameworkElement)sender).Tag as JiaoYouSendGiftUserInfo;
                vm.AddSelectItem(user);
            }
            catch
            { /*异常不处理*/ }
        }
    }
}
