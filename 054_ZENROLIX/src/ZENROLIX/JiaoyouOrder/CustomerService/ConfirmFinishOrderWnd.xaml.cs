/*
 * Confirmation dialog for finishing an order. It keeps the header order passed in and reports that
 * the popup was shown. On confirm it asks the shared ViewModel to finish that order. Both buttons
 * close the window first and then report which button was clicked, and any exception is swallowed.
 */
using ZENROLIX.JiaoyouOrder.CustomerService.Model;
using System.Windows;

namespace ZENROLIX.JiaoyouOrder.CustomerService
{
    public partial class ConfirmFinishOrderWnd : Window
    {
        private HeaderOrderInfo headerInfo = null;

        private readonly string kTitle = "确认完单";

        public ConfirmFinishOrderWnd(HeaderOrderInfo item)
        {
            InitializeComponent();
            {
                // The order is kept so that both button handlers report and act on the same order
                // id.
                this.headerInfo = item;
                EventReporter.ReportShowPopupWnd(item.sOrderId, ZENROLIX.ViewModel.IMVM.Instance.lPeiWanCustomerServiceUid, this.kTitle);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                EventReporter.ReportClickPopupWnd(this.headerInfo.sOrderId, ZENROLIX.ViewModel.IMVM.Instance.lPeiWanCustomerServiceUid, this.kTitle, this.btnCancel.Content.ToString());
            }
            catch { }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                if (this.headerInfo != null)
                {
                    // Only this confirm path sends the finish request; cancel just closes the
                    // window and reports.
                    ViewModel.Instance.DoReqFinsinOfficialOrder(headerInfo);
                }
                EventReporter.ReportClickPopupWnd(this.headerInfo.sOrderId, ZENROLIX.ViewModel.IMVM.Instance.lPeiWanCustomerServiceUid, this.kTitle, this.btnOk.Content.ToString());
            }
            catch { }
        }
    }
}
