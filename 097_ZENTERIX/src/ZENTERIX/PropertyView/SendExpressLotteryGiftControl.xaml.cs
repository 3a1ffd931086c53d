/*
 * Sends the current gift in fixed counts of 1, 10, 20 or 200, one button each, through the view
 * model from SendPropViewModel.Instance(). The control reads that view model's propertyItem but
 * never sets it, so a send does nothing until some other code has chosen an item. SetDataContext
 * stores the gift picture URL that goes with every later send. Each click uses the pressed
 * button's top-left corner on screen as the send point.
 */
using ZENTERIX;
using Zenterix.PropertyView.ViewModel;
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropertyView
{
    public partial class SendExpressLotteryGiftControl : UserControl
    {
        private SendPropViewModel vm;
        private string giftPicUrl = "";
        public SendExpressLotteryGiftControl()
        {
            // The DataContext is assigned before InitializeComponent, so bindings declared in the
            // XAML find the view model when they are first built.
            vm = SendPropViewModel.Instance();
            this.DataContext = vm;
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
        public void SetDataContext(UIPorpertyItem item)
        {
            try
            {
                // If item is null, the exception is swallowed and the previous URL stays in use.
                giftPicUrl = item.giftPicUrl;
            }
            catch (Exception)
            {
            }
        }
        public void UpdateJiaoyouStatus()
        {
        }
        public bool IsUserForSendPopup()
        {
            return false;
        }

        private void SendGift(int iCount, System.Windows.Point ptSend)
        {
            PropsItem propsItem = vm.propertyItem;
            // When the view model has no item selected, the click is dropped without any message.
            if (null == propsItem)
                return;
            vm.SendGift(iCount, propsItem, ptSend, this.giftPicUrl, null);
        }

        private void Button_Click1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == sender)
                    return;
                Button btn = sender as Button;
                if (null == btn)
                    return;
                // Point (0,0) in the button's own coordinates becomes its top-left corner in
                // screen pixels, and SendGift receives it as the origin of the send.
                System.Windows.Point ptSend = btn.PointToScreen(new System.Windows.Point(0, 0));
                SendGift(1, ptSend);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same steps as Button_Click1, with a count of 10.
        /// </summary>
        private void Button_Click10(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == sender)
                    return;
                Button btn = sender as Button;
                if (null == btn)
                    return;
                System.Windows.Point ptSend = btn.PointToScreen(new System.Windows.Point(0, 0));
                SendGift(10, ptSend);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same steps as Button_Click1, with a count of 20.
        /// </summary>
        private void Button_Click20(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == sender)
                    return;
                Button btn = sender as Button;
                if (null == btn)
                    return;
                System.Windows.Point ptSend = btn.PointToScreen(new System.Windows.Point(0, 0));
                SendGift(20, ptSend);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same steps as Button_Click1, with a count of 200.
        /// </summary>
        private void Button_Click200(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == sender)
                    return;
                Button btn = sender as Button;
                if (null == btn)
                    return;
                System.Windows.Point ptSend = btn.PointToScreen(new System.Windows.Point(0, 0));
                SendGift(200, ptSend);
            }
            catch (Exception)
            {
            }
        }
    }
}
