namespace VelreNex.DraroRia
{
    /// <summary> JavaScript控制界面弹出订单界面 </summary>
    public enum ShowOrderDetailEnum : int
    {
        /// <summary> 隐藏 </summary>
        hide = 0,
        /// <summary> 显示 </summary>
        show = 1,
        /// <summary> 更新 </summary>
        update = 2,
    };

    /// <summary> 接单方C端的操作。动作与发来指令的行为一致 </summary>
    public enum CMD_ACTION : int
    {
        /// <summary> none of the above </summary>
        Null_action = 0,

        /// <summary> 师傅拒绝接单 </summary>
        Master_Rejection_of_orders = 1,

        /// <summary> 师傅拒绝退款 </summary>
        Master_Refusal_of_refund = 2,

        /// <summary> 师傅举证 </summary>
        Master_Prove_evidence = 3,

        /// <summary> 师傅同意接单 </summary>
        Master_Confirmation_of_orders = 4,

        /// <summary> 师傅同意立即服务 </summary>
        Master_Immediate_service = 5,

        /// <summary> 师傅同意退款 </summary>
        Master_Agree_to_refund = 6,

        /// <summary> 老板取消订单 </summary>
        Boss_Cancellation_of_order = 7,

        /// <summary> 老板申请退款 </summary>
        Boss_Application_for_refund = 8,

        /// <summary> 老板不同意服务 </summary>
        Boss_Denial_of_service = 9,

        /// <summary> 老板提起申述 </summary>
        Boss_Appeal = 10,

        /// <summary> 老板支付了订单款 </summary>
        Boss_Payment_of_orders = 11,

        /// <summary> 老板同意服务 </summary>
        Boss_Consent_service = 12,

        /// <summary> 订单完成 </summary>
        Boss_Complete_the_order = 13,
    };
}
