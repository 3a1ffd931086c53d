/*
 * Numbers order actions: Null_action is 0, master-side commands are 1 to 6 and boss-side commands
 * are 7 to 13, followed by two sets of alias names that take their values from those members. A
 * cast number or a comparison on any alias matches its base member, but two aliases of one value
 * can't both be case labels in one switch, since the compiler rejects duplicate case values.
 */
namespace Zenterix.MsgBus.Model.JiaoYou.PeiWan
{
    public enum CMD_ACTION
    {
        /// <summary>
        /// Being 0, this is what default(CMD_ACTION) and an unset field read as.
        /// </summary>
        Null_action, // 空动作
        /*师傅侧指令*/
        Master_Rejection_of_orders, //师傅拒绝订单
        Master_Refusal_of_refund, // 师傅拒绝退款
        Master_Prove_evidence, //师傅举证
        Master_Confirmation_of_orders, // 师傅确认订单 
        Master_Immediate_service, // 师傅确认立即开始服务 
        Master_Agree_to_refund, // 师傅同意退款     
        /*老板侧指令*/
        Boss_Cancellation_of_order, // 老板取消订单
        Boss_Application_for_refund, // 老板申请退款
        Boss_Denial_of_service, // 老板拒绝服务
        Boss_Appeal, // 老板申诉
        Boss_Payment_of_orders, //老板支付订单
        Boss_Consent_service, // 老板同意吐服务
        Boss_Complete_the_order, // 完成订单
        // The guru order module's names (159) for the same thirteen commands, in the same order.
        ACTION_ORDER_MT_REJECT = Master_Rejection_of_orders,
        ACTION_ORDER_MT_REJECT_REFUND = Master_Refusal_of_refund,
        ACTION_ORDER_GURU_APPEAL = Master_Prove_evidence,
        ACTION_ORDER_MT_CONFIRM_ORDER = Master_Confirmation_of_orders,
        ACTION_ORDER_MT_ASK_SINCISE_SERVE = Master_Immediate_service,
        ACTION_ORDER_MT_AGREE_REFUND = Master_Agree_to_refund,
        ACTION_ORDER_CT_CANCEL = Boss_Cancellation_of_order,
        ACTION_ORDER_CT_APPY_REFUND = Boss_Application_for_refund,
        ACTION_ORDER_CT_CANCEL_SINCICE_SERVE = Boss_Denial_of_service,
        ACTION_ORDER_GURU_FAILED = Boss_Appeal,
        ACTION_ORDER_DETAIL_WINDOW = Boss_Payment_of_orders,
        ACTION_ORDER_CT_AGREE_SINCISE_SERVE = Boss_Consent_service,
        ACTION_ORDER_CT_FINISH_WINDOW = Boss_Complete_the_order,
        // The IM order panel's (159's ImOrderVm) names, as its button texts say.
        ACCEPTINT_ORDER = Master_Confirmation_of_orders,
        SERVE_NOW = Master_Immediate_service,
        HANDLE_RETURN_MONET = Master_Agree_to_refund,
        START_ORDER_DISPLAY = Boss_Payment_of_orders,
        ACCEPT_SERVICE = Boss_Consent_service,
        ORDER_COMPLETE = Boss_Complete_the_order,
        REFUSE_ORDER = Master_Rejection_of_orders,
        REFUSE_RETURN_MONET = Master_Refusal_of_refund,
        APPEAL_FILED = Master_Prove_evidence,
        CANCEL_ORDER = Boss_Cancellation_of_order,
        APPLY_RETURN_MONET = Boss_Application_for_refund,
        REFUSE_SERVER = Boss_Denial_of_service,
        /// <summary>
        /// A member appended after this one with no value would get 11 and duplicate
        /// Boss_Payment_of_orders.
        /// </summary>
        APPEAL = Boss_Appeal,
    };
}
