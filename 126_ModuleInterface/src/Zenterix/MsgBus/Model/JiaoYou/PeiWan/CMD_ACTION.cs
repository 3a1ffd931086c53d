namespace Zenterix.MsgBus.Model.JiaoYou.PeiWan
{
    /// <summary>
    /// Values count up implicitly from Null_action at 0, so inserting or reordering members shifts
    /// every later number.
    /// </summary>
    public enum CMD_ACTION
    {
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
    };
}
