namespace VelreNex.DraroRia {
    //操作指令
    public enum CMD_ACTION
    {
        /// <summary>
        /// Master-side actions are 1 to 6 and boss-side actions are 7 to 13, so the range of a code
        /// tells which side sent it. 0 means no action.
        /// </summary>
        Null_action = 0,

        /** 师傅端 */
        Master_Rejection_of_orders = 1,    //师傅拒接订单
        Master_Refusal_of_refund = 2,    //师傅拒绝退款
        Master_Prove_evidence = 3,    //师傅举证
        Master_Confirmation_of_orders = 4,    //师傅确定接单
        Master_Immediate_service = 5,    //师傅立即接单
        Master_Agree_to_refund = 6,    //师傅同意退款

        /** 老板端 */
        Boss_Cancellation_of_order = 7,    //老板取消订单
        Boss_Application_for_refund = 8,    //老板申请退款
        Boss_Denial_of_service = 9,    //老板拒绝服务
        Boss_Appeal = 10,    //老板申诉
        Boss_Payment_of_orders = 11,    //老板确定支付服务订单
        Boss_Consent_service = 12,    //老板确定同意服务
        Boss_Complete_the_order = 13,    //老板确定完成订单

    }
}
