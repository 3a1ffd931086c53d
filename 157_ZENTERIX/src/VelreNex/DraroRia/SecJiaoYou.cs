/*
 * Defines order actions, the source a pull comes from, and order-detail display states, each as
 * explicit ints.
 */
namespace VelreNex.DraroRia
{
    /// <summary>
    /// Master_ actions take 1 to 6 and Boss_ actions 7 to 13, with Null_action as the zero default.
    /// </summary>
    public enum CMD_ACTION : int
    {
        Null_action = 0,
        Master_Rejection_of_orders = 1,
        Master_Refusal_of_refund = 2,
        Master_Prove_evidence = 3,
        Master_Confirmation_of_orders = 4,
        Master_Immediate_service = 5,
        Master_Agree_to_refund = 6,
        Boss_Cancellation_of_order = 7,
        Boss_Application_for_refund = 8,
        Boss_Denial_of_service = 9,
        Boss_Appeal = 10,
        Boss_Payment_of_orders = 11,
        Boss_Consent_service = 12,
        Boss_Complete_the_order = 13,
    }
    public enum PullFrom : int
    {
        FromNone = 0,
        FromSendGift = 1,
        FromOrderModule = 2,
        FromApplet = 3,
        FromChangeListen = 4,
        FromFansGroup = 5,
    }
    /// <summary>
    /// Members are lower-case, and default(ShowOrderDetailEnum) is hide.
    /// </summary>
    public enum ShowOrderDetailEnum : int
    {
        hide = 0,
        show = 1,
        update = 2,
    }
}
