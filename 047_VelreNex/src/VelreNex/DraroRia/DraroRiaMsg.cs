namespace VelreNex.DraroRia
{
    /// <summary>
    /// Identifies which page a request targets.
    /// </summary>
    public enum EAppId
    {
        EAppId_None = 0,
        EAppId_GameCenter = 1,
        EAppId_HomePage = 2,
        EAppId_ClassPage = 3,
        EAppId_GameRoom = 4,
    }

    /// <summary>
    /// Records which feature started the pull.
    /// </summary>
    public enum PullFrom
    {
        FromNone = 0,
        FromSendGift = 1,
        FromOrderModule = 2,
        FromApplet = 3,
        FromChangeListen = 4,
        FromFansGroup = 5,
    }
    /// <summary>
    /// Order actions; each comment gives the action, the resulting order state and the amount
    /// state.
    /// </summary>
    public enum CMD_ACTION
    {
        Null_action = 0,
        /// <summary>
        /// Master actions use 1 to 6, Boss actions use 7 to 13.
        /// </summary>
        Master_Rejection_of_orders = 1,//拒绝接单 - Order failed - N/A Amount
        Master_Refusal_of_refund = 2,//拒绝退款 - Contact boss to refund - Amount to be confirmed
        Master_Prove_evidence = 3,//举证 - Waiting for administrator - Amount to be confirmed
        Master_Confirmation_of_orders = 4,//确认接单 - To be paid - Amount to be confirmed
        Master_Immediate_service = 5,//立即服务 - Overpayment - Paid in full
        Master_Agree_to_refund = 6,//同意退款 - Refunded to user - N/A Amount
        Boss_Cancellation_of_order = 7,//取消订单 - Order closed - N/A Amount
        Boss_Application_for_refund = 8,//申请退款 - Waiting for master to handle - Amount to be confirmed
        Boss_Denial_of_service = 9,//拒绝服务 - Waiting for administrator intervene - Amount to be confirmed
        Boss_Appeal = 10,//申诉 - Waiting for repulsion - Amount to be confirmed
        Boss_Payment_of_orders = 11,//订单付款 - Paid - Not determined
        Boss_Consent_service = 12,//同意服务 - Underpayment - Paid deposit only
        Boss_Complete_the_order = 13,//完成订单 - Order completed - Paid in full
    }
    /// <summary>
    /// Matches the values that arrive on the wire.
    /// </summary>
    public enum ShowOrderDetailEnum
    {
        hide = 0,
        show = 1,
        update = 2,
    }
}
