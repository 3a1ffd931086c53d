/*
 * Header strip of the customer-service order view. It binds to the shared ViewModel instance and
 * turns button clicks into calls on that view model's current header order. Each order action is
 * reported with a short action name. Left and right page through header cards, and detail opens
 * the order's H5 window through IMVM. Send, remind-dispatch and finish act on the current card,
 * and send and remind-dispatch are throttled separately by their own last-click ticks.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using ZENROLIX.Model;
using ZENROLIX.ViewModel;
using ZENROLIX.JiaoyouOrder.CustomerService.Model;
using ZENROLIX.JiaoyouOrder.CustomerService;

namespace ZENROLIX.JiaoyouOrder.CustomerService
{
    /// <summary>
    /// TopHeaderPanel.xaml 的交互逻辑
    /// </summary>
    public partial class TopHeaderPanel : UserControl
    {
        private ViewModel vm = null;

        /// <summary>
        /// 请求发送订单
        /// </summary>
        private long lastReqSendOrderTick = 0;

        /// <summary>
        /// 催派单请求
        /// </summary>
        private long lastReqReminderDispatchOrderTick = 0;

        public TopHeaderPanel()
        {
            // DataContext is assigned before InitializeComponent, so XAML bindings see the view
            // model from the start.
            this.vm = ViewModel.Instance;
            this.DataContext = this.vm;
            InitializeComponent();
        }

        private void btnOrderDetail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.vm != null)
                {
                    // card is whatever curHeaderOrder holds at click time; a failure, such as a
                    // null card, is logged with its message and not rethrown.
                    var card = this.vm.curHeaderOrder;
                    IMVM.Instance.DoShowOfficialOrderH5Wnd(card.sOrderId);
                    EventReporter.ReportHeaderCardClick(card.sOrderId, "detail");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void btnRight_Click(object sender, RoutedEventArgs e)
        {
            // With no view model the click does nothing; the paging itself is done by the view
            // model.
            this.vm?.DoShowNextHeaderCard();
        }

        private void btnLeft_Click(object sender, RoutedEventArgs e)
        {
            this.vm?.DoShowPreHeaderCard();
        }

        private void btnSendOrder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                long currentTick = Environment.TickCount64;
                // Send requests less than 3000 ms apart are dropped: if one is accepted at tick
                // 10000, a click at 12000 is ignored and one at 13000 is accepted.
                if (currentTick - this.lastReqSendOrderTick < 3000)
                {
                    return;
                }
                this.lastReqSendOrderTick = currentTick;

                if (this.vm != null)
                {
                    var card = this.vm.curHeaderOrder;
                    this.vm.DoRequestSendOfficialOrderInvitationMsg(card);
                    EventReporter.ReportHeaderCardClick(card.sOrderId, "send_order");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void btnDispatchOrder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                long currentTick = Environment.TickCount64;
                // This throttle has its own tick, so a recent send click does not block a
                // remind-dispatch click.
                if (currentTick - this.lastReqReminderDispatchOrderTick < 3000)
                {
                    return;
                }
                this.lastReqReminderDispatchOrderTick = currentTick;

                if (this.vm != null)
                {
                    var card = this.vm.curHeaderOrder;
                    this.vm?.DoReqReminderDispatchOrder(card);
                    EventReporter.ReportHeaderCardClick(card.sOrderId, "remind_assign");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void btnFinishOrder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.vm != null)
                {
                    var card = this.vm.curHeaderOrder;
                    // Finish is not throttled. The click only passes the card to
                    // DoShowConfirmFinishOrderWindow and reports "confirm_finish"; this panel
                    // itself sends no finish request.
                    this.vm.DoShowConfirmFinishOrderWindow(card);
                    EventReporter.ReportHeaderCardClick(card.sOrderId, "confirm_finish");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
