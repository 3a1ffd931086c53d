/*
 * A WPF control that sends the selected prop in fixed counts of 1, 10, 20 or 200. It binds to the
 * shared SendPropViewModel instance and keeps a picture URL copied from a UIPorpertyItem. Each
 * click handler takes the clicked button's top-left screen point and passes the count, that point
 * and the URL to the view model's SendGift.
 */
namespace Zenterix.WatchFrame.PropertyView {
	using System;
using System.Windows;
using System.Windows.Controls;

    using ZENTERIX;
    using ViewModel;

    /// <summary>
    /// SendExpressLotteryGiftControl.xaml 的交互逻辑
    /// </summary>
    public partial class SendExpressLotteryGiftControl : UserControl
    {
        /// <summary>
        /// Obtained from SendPropViewModel.Instance(), so its propertyItem decides what every
        /// button here sends.
        /// </summary>
        private SendPropViewModel vm;
        private String giftPicUrl = "";

        public SendExpressLotteryGiftControl()
        {
            this.vm = SendPropViewModel.Instance();
            // DataContext is assigned before InitializeComponent, so the bindings in the XAML
            // resolve against vm once they are created.
            this.DataContext = this.vm;
            this.InitializeComponent();
        }

        public void SetDataContext(UIPorpertyItem item)
        {
            try
            {
                // If this throws, for example on a null item, the exception is swallowed and the
                // previous URL stays in place.
                this.giftPicUrl = item.giftPicUrl;
            }
            catch (Exception)
            {
            }
        }

		public void UpdateJiaoyouStatus() {
			try {
				chooseAnchor.UpdateJiaoyouStatus();
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Unlike UpdateJiaoyouStatus, this has no try/catch, so exceptions from chooseAnchor reach
		/// the caller.
		/// </summary>
		public bool IsUserForSendPopup() {
			return chooseAnchor.IsUserForSendPopup();
		}


        private void SendGift(int iCount, Point ptSend)
        {
            ZENTERIX.PropsItem item = vm.propertyItem;
            // Nothing is sent while no prop is selected.
            if (null == item) return;
            this.vm.SendGift(iCount, item, ptSend, this.giftPicUrl, null);
        }

        private void Button_Click1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == sender) return;
                Button button = sender as Button;
                if (null == button) return;
                // Converts the button's local origin (0,0) to screen coordinates, so a button
                // whose corner sits at screen (300,500) passes (300,500) as the send point.
                Point send = button.PointToScreen(new Point(0, 0));
                this.SendGift(1, send);
            }
            catch (Exception)
            {
            }
        }

        private void Button_Click10(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == sender) return;
                Button button = sender as Button;
                if (null == button) return;
                Point send = button.PointToScreen(new Point(0, 0));
                this.SendGift(10, send);
            }
            catch (Exception)
            {
            }
        }

        private void Button_Click20(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == sender) return;
                Button button = sender as Button;
                if (null == button) return;
                Point send = button.PointToScreen(new Point(0, 0));
                this.SendGift(20, send);
            }
            catch (Exception)
            {
            }
        }

        private void Button_Click200(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == sender) return;
                Button button = sender as Button;
                if (null == button) return;
                Point send = button.PointToScreen(new Point(0, 0));
                this.SendGift(200, send);
            }
            catch (Exception)
            {
            }
        }
    }
}
