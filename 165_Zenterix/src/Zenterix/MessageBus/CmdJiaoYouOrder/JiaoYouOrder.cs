/*
 * Order actions split by role into the Master_ and Boss_ prefixes, with Null_action as zero, plus
 * a hide, show or update choice for the order detail view.
 */
namespace Zenterix.MessageBus.CmdJiaoYouOrder
{
	public enum CMD_ACTION
	{
		Null_action,
		Master_Rejection_of_orders,
		Master_Refusal_of_refund,
		Master_Prove_evidence,
		Master_Confirmation_of_orders,
		Master_Immediate_service,
		Master_Agree_to_refund,
		Boss_Cancellation_of_order,
		Boss_Application_for_refund,
		Boss_Denial_of_service,
		Boss_Appeal,
		Boss_Payment_of_orders,
		Boss_Consent_service,
		Boss_Complete_the_order
	}

	public enum ShowOrderDetailEnum
	{
		hide,
		show,
		update
	}
}
