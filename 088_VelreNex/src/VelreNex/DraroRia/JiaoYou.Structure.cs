/*
 * States for showing, hiding or updating an order-detail panel, and action codes for the steps
 * each side takes on an order.
 */
using VelreNex.DraroRia;

namespace VelreNex.DraroRia
{
    public enum ShowOrderDetailEnum
    {
        hide = 0,
        show = 1,
        update = 2,
    }


    public enum CMD_ACTION
    {
        Null_action = 0, //存储空
        Master_Rejection_of_orders = 1, //老师拒绝接单
        Master_Refusal_of_refund = 2, //老师拒绝退款
        Master_Prove_evidence = 3, //老师举证
        Master_Confirmation_of_orders = 4, //老师接单
        Master_Immediate_service = 5, //老师开始服务
        Master_Agree_to_refund = 6, //老师同意退款
        /// <summary>
        /// Codes 1 to 6 are Master_ actions and 7 to 13 are Boss_ actions, so a code's range shows
        /// which side acted.
        /// </summary>
        Boss_Cancellation_of_order = 7,
        Boss_Application_for_refund = 8,
        Boss_Denial_of_service = 9, //玩家结束服务
        Boss_Appeal = 10,
        Boss_Payment_of_orders = 11, //用户下单
        Boss_Consent_service = 12, //玩家同意开始服务
        Boss_Complete_the_order = 13, //用户确认完成订单
    }


}
