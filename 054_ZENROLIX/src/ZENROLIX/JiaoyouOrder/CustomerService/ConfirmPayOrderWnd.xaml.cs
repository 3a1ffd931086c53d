/*
 * Payment confirmation dialog for an official invitation order. The constructor stores the card
 * and its extra info, reports the popup and shows the total cost. The pay button closes the
 * window, hands both objects to IMVM for payment and then reports the click, while the close
 * button only closes and reports.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using ZENROLIX.Model;
using ZENROLIX.JiaoyouOrder.CustomerService.Model;
using ZENROLIX.ViewModel;

namespace ZENROLIX.JiaoyouOrder.CustomerService
{
    public partial class ConfirmPayOrderWnd : Window
    {
        private OfficialInvitationCardInfo cardInfo = null;

        private OfficialInvitationCardExtraInfo extraInfo = null;

        
        #region 

        private readonly string kTitle= "支付订单";
        #endregion

        public ConfirmPayOrderWnd(OfficialInvitationCardInfo card, OfficialInvitationCardExtraInfo extra)
        {
            this.InitializeComponent();
            try
            {
                // Any exception here, such as from a null card or extra, is swallowed by the
                // catch, and the cost text is then left unset.
                this.cardInfo = card;
                this.extraInfo = extra;
                EventReporter.ReportShowPopupWnd(this.cardInfo.sOrderId, IMVM.Instance.lPeiWanCustomerServiceUid, this.kTitle);
                // lTotalCost is divided by 100 and rounded to two decimals for display, e.g. 1999
                // shows as 19.99 and 500 shows as 5.
                var cost = extra.lTotalCost / 100.0;
                this.tbCost.Text = $"{System.Math.Round(cost, 2)}";
            }
            catch { }
        }

        private void TextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                IMVM.Instance.PayOfficialInvitationOrder(this.cardInfo, this.extraInfo);
                EventReporter.ReportClickPopupWnd(this.cardInfo.sOrderId, IMVM.Instance.lPeiWanCustomerServiceUid, this.kTitle, this.btnText.Content.ToString());
            }
            catch { }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                EventReporter.ReportClickPopupWnd(this.cardInfo.sOrderId, IMVM.Instance.lPeiWanCustomerServiceUid, this.kTitle, "关闭");
            }
            catch { }
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
