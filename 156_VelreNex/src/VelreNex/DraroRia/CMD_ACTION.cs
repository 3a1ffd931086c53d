namespace VelreNex.DraroRia
{
    /// <summary>
    /// 下订单回调
    /// </summary>
    public enum CMD_ACTION
    {
        /// <summary>
        /// NULL action, no action will happened
        /// </summary>
        Null_action=0,
        /// <summary>
        /// 服务方拒绝接单
        /// </summary>
        Master_Rejection_of_orders=1,
        /// <summary>
        /// 服务方拒绝接退款
        /// </summary>
        Master_Refusal_of_refund=2,
        /// <summary>
        /// 服务方拿出证据
        /// </summary>
        Master_Prove_evidence=3,
        /// <summary>
        /// 服务方接单
        /// </summary>
        Master_Confirmation_of_orders=4,
        /// <summary>
        /// 服务方立即服务  
        /// </summary>
        Master_Immediate_service=5,
        /// <summary>
        /// 服务方同意退款
        /// </summary>
        Master_Agree_to_refund=6,
        /// <summary>
        /// 买家取消订单
        /// </summary>
        Boss_Cancellation_of_order=7,
        /// <summary>
        /// 买家要求退款
        /// </summary>
        Boss_Application_for_refund=8,
        /// <summary>
        /// 买家拒绝服务
        /// </summary>
        Boss_Denial_of_service=9,
        /// <summary>
        /// 买家提交申述
        /// </summary>
        Boss_Appeal=10,
        /// <summary>
        /// 买家支付订单
        /// </summary>
        Boss_Payment_of_orders=11,
        /// <summary>
        /// 买家同意服务，进入确认 
        /// </summary>
        Boss_Consent_service=12,
        /// <summary>
        /// 完成订单
        /// </summary>
        Boss_Complete_the_order=13,
    }
}
