/*
 * Insufficient-balance popup for an official invitation order. It shows the remaining amount
 * passed in, reports its display against the card's order id, and offers close or recharge. The
 * recharge button closes the window, serializes an IMToWeb2CommandMsg with Jce, posts the bytes on
 * the IM message bus and then reports the click. Every handler swallows its exceptions.
 */
using System.Windows;
using Wup.Jce;
using VelreNex.IM;

using ZENROLIX.Model;
using ZENROLIX.ViewModel;
using ZENROLIX.JiaoyouOrder.CustomerService.Model;

namespace ZENROLIX.JiaoyouOrder.CustomerService
{
    /// <summary>
    /// InsufficientBalanceWindow.xaml 的交互逻辑
    /// </summary>
    public partial class InsufficientBalanceWindow : Window
    {
        private OfficialInvitationCardInfo cardInfo = null;

        #region 常量字符串
        private readonly string kTitle = "余额不足";
        #endregion

        #region 方法

        #region 构造函数

        public InsufficientBalanceWindow(double dLeftHYC, OfficialInvitationCardInfo card)
        {
            InitializeComponent();
            try
            {
                this.cardInfo = card;
                // dLeftHYC is shown with default double formatting and no rounding, so 12.5
                // appears as 12.5.
                tbCost.Text = dLeftHYC.ToString();
                EventReporter.ReportShowPopupWnd(this.cardInfo.sOrderId, IMVM.Instance.lPeiWanCustomerServiceUid, kTitle);
            }
            catch{ }
        }
        #endregion

        #region 按钮点击事件


        /// <summary>
        /// 按钮点击 (关闭窗口按钮)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                EventReporter.ReportClickPopupWnd(this.cardInfo.sOrderId, IMVM.Instance.lPeiWanCustomerServiceUid, kTitle, "关闭");
            }
            catch { }
        }

        /// <summary>
        /// 立即充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ///关闭余额不足窗口
                this.Close();
                // iCommandId is the only field set on the command before it is serialized.
                IMToWeb2CommandMsg ev = new IMToWeb2CommandMsg { iCommandId = 4 };

                // The message is written into a JceOutputStream, and its byte array is posted with
                // the message's ToString() value as the first argument to PostMsg.
                JceOutputStream output = new JceOutputStream();
                ev.WriteTo(output);
                IMService.Instance.MsgBus.PostMsg(ev.ToString(), output.toByteArray());
                EventReporter.ReportClickPopupWnd(this.cardInfo.sOrderId, IMVM.Instance.lPeiWanCustomerServiceUid, kTitle, this.btnText.Content.ToString());
            }
            catch { }
        }

        #endregion

        #endregion
    }
}
