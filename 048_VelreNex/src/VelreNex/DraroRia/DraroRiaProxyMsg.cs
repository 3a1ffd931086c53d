/*
 * Enums for an order flow. In CMD_ACTION, 0 means no action, Master-prefixed actions take values 1
 * to 6, and Boss-prefixed actions take 7 to 13. EAppId names the page an action comes from and
 * PullFrom what started a pull. ShowOrderDetailEnum says whether the order detail panel hides,
 * shows or updates.
 */
namespace VelreNex.DraroRia;

public enum CMD_ACTION {
		Null_action                     = 0,  //没有动作
		Master_Rejection_of_orders      = 1,  //老板拒绝订单
		Master_Refusal_of_refund        = 2,  //老板拒绝退款
		Master_Prove_evidence           = 3,  //老板一键维权
		Master_Confirmation_of_orders   = 4,  //老板确认订单
		Master_Immediate_service        = 5,  //老板马上服务
		Master_Agree_to_refund          = 6,  //老板同意退款
		Boss_Cancellation_of_order      = 7,  //工会长取消订单
		Boss_Application_for_refund     = 8,  //工会长申请退款
		Boss_Denial_of_service          = 9,  //工会长拒绝服务
		Boss_Appeal                     = 10, //工会长申诉
		Boss_Payment_of_orders          = 11, //工会长支付订单
		Boss_Consent_service            = 12, //工会长同意服务
		Boss_Complete_the_order         = 13  //工会长完成订单
}

public enum EAppId {
		EAppId_None         = 0,
		EAppId_GameCenter   = 1,
		EAppId_HomePage     = 2,
		EAppId_ClassPage    = 3,
		EAppId_GameRoom     = 4
}

public enum PullFrom {
		FromNone            = 0,
		FromSendGift        = 1,
		FromOrderModule     = 2,
		FromApplet          = 3,
		FromChangeListen    = 4,
		FromFansGroup       = 5
}

public enum ShowOrderDetailEnum {
		hide    = 0,
		show    = 1,
		update  = 2
}
