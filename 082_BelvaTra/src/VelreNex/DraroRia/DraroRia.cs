/*
 * Declares order-action codes, app identifiers, pull sources and an order-detail display mode.
 * Each is an int enum that starts at 0 for its none or hide case.
 */
namespace VelreNex.DraroRia
{
    /// <summary>
    /// Values 1 to 6 are Master actions, 7 to 13 are Boss actions, and 0 means no action.
    /// </summary>
    public enum CMD_ACTION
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

    public enum EAppId
    {
        EAppId_None = 0,
        EAppId_GameCenter = 1,
        EAppId_HomePage = 2,
        EAppId_ClassPage = 3,
        EAppId_GameRoom = 4,
    }

    /// <summary>
    /// Records where a pull was started from; 0 means no source.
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

    public enum ShowOrderDetailEnum
    {
        hide = 0,
        show = 1,
        update = 2,
    }
}
