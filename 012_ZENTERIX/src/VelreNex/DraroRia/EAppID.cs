/*
 * Declares CMD_ACTION, whose explicit codes run from Null_action = 0 through 13, with Master_
 * members at 1 to 6 and Boss_ members at 7 to 13. It also declares EAppId, an application id with
 * implicit values. The file name matches neither enum.
 */
namespace VelreNex.DraroRia
{
    public enum CMD_ACTION
    {
        Null_action = 0,                // 无
        Master_Rejection_of_orders = 1,     // 拒接订单
        Master_Refusal_of_refund = 2,       // 拒绝退款
        Master_Prove_evidence = 3,          // 举证
        Master_Confirmation_of_orders = 4,  // 确认订单
        Master_Immediate_service = 5,       // 开始服务
        Master_Agree_to_refund = 6,         // 同意退款
        Boss_Cancellation_of_order = 7,     // 取消订单
        Boss_Application_for_refund = 8,    // 申请退款
        Boss_Denial_of_service = 9,         // 结束服务
        Boss_Appeal = 10,                   // 申请仲裁
        Boss_Payment_of_orders = 11,        // 付款
        Boss_Consent_service = 12,          // 同意开始服务
        Boss_Complete_the_order = 13,       // 完成订单
    };
    /// <summary>
    /// Values are implicit, so EAppId_None is 0 and EAppId_GameRoom is 4; appending keeps existing
    /// numbers, while inserting shifts them.
    /// </summary>
    public enum EAppId
    {
        EAppId_None,
        EAppId_GameCenter,
        EAppId_HomePage,
        EAppId_ClassPage,
        EAppId_GameRoom,
    };
}
