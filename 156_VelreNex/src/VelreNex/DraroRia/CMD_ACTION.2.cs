/*
 * Declares order action commands as int codes 1 to 13, with Null_action = 0 for no action. Every
 * value is explicit, so member order does not change the codes.
 */
namespace VelreNex.DraroRia
{
    public enum CMD_ACTION : int
    {
        Null_action = 0,
        Master_Rejection_of_orders = 1, //老板拒绝订单
        Master_Refusal_of_refund = 2,
        Master_Prove_evidence = 3,
        Master_Confirmation_of_orders = 4, //老板确认订单
        Master_Immediate_service = 5,      //老板立即服务
        Master_Agree_to_refund = 6,
        Boss_Cancellation_of_order = 7,
        Boss_Application_for_refund = 8,
        Boss_Denial_of_service = 9,     //老板拒绝服务
        Boss_Appeal = 10,
        Boss_Payment_of_orders = 11,
        Boss_Consent_service = 12,      //老板同意服务
        Boss_Complete_the_order = 13,
    }
}
