/*
 * Enums for order actions, app ids, pull sources and order-detail visibility. All are int values
 * counted from 0 or from an explicit start.
 */
namespace VelreNex.DraroRia
{
    /// <summary>
    /// Null_action is 0, Master actions are 1-6 and Boss actions are 7-13. Master_Agree_to_refund
    /// is already 6, so the explicit 7 on Boss_Cancellation_of_order matches implicit counting. A
    /// Master member added before it would also get 7.
    /// </summary>
    public enum CMD_ACTION : int
    {
        Null_action,
        Master_Rejection_of_orders = 1,
        Master_Refusal_of_refund,
        Master_Prove_evidence,
        Master_Confirmation_of_orders,
        Master_Immediate_service,
        Master_Agree_to_refund,
        Boss_Cancellation_of_order = 7,
        Boss_Application_for_refund,
        Boss_Denial_of_service,
        Boss_Appeal,
        Boss_Payment_of_orders,
        Boss_Consent_service,
        Boss_Complete_the_order
    }
    /// <summary>
    /// Implicit 0-4. VelreNex.WeChatGame.EAppId keeps the same numbers for HomePage (2) and
    /// ClassPage (3).
    /// </summary>
    public enum EAppId : int
    {
        EAppId_None,
        EAppId_GameCenter,
        EAppId_HomePage,
        EAppId_ClassPage,
        EAppId_GameRoom
    }
    /// <summary>
    /// Implicit values 0-5, FromNone through FromFansGroup.
    /// </summary>
    public enum PullFrom : int
    {
        FromNone,
        FromSendGift,
        FromOrderModule,
        FromApplet,
        FromChangeListen,
        FromFansGroup
    }
    /// <summary>
    /// hide 0, show 1, update 2.
    /// </summary>
    public enum ShowOrderDetailEnum : int
    {
        hide,
        show,
        update
    }
}
