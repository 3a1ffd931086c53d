/*
 * Numbers order-flow actions from 0 to 13, with 0 meaning no action. Entries prefixed Master_ hold
 * 1 to 6 and entries prefixed Boss_ hold 7 to 13, so the value range alone tells which side an
 * action belongs to.
 */
namespace VelreNex.DraroRia
{
    public enum CMD_ACTION
    {
        Null_action                      = 0, //空动作
        Master_Rejection_of_orders       = 1, //老板拒绝订单
        Master_Refusal_of_refund         = 2, //老板拒绝退款
        Master_Prove_evidence            = 3, //老板对上诉发表证据
        Master_Confirmation_of_orders    = 4, //老板确认订单
        Master_Immediate_service         = 5, //老板立即服务
        Master_Agree_to_refund           = 6, //老板同意退款
        Boss_Cancellation_of_order       = 7, //客户撤销订单
        Boss_Application_for_refund      = 8, //客户申请退款
        Boss_Denial_of_service           = 9, //客户拒绝服务
        Boss_Appeal                      = 10,//客户上诉
        Boss_Payment_of_orders           = 11,//客户支付订单
        Boss_Consent_service             = 12,//客户同意服务
        Boss_Complete_the_order          = 13,//客户完成订单
    }
}
