/*
 * Enums for order-detail display, order actions, pull sources and app ids. ShowOrderDetailEnum and
 * EAppId set every value explicitly; the others count up from their first member.
 */
namespace VelreNex.DraroRia
{
    public enum ShowOrderDetailEnum
    {
        hide = 0,
        show = 1,
        update = 2,
    }

    /// <summary>
    /// Master_ actions take values 1 to 6 and Boss_ actions take 7 to 13, so the acting side can be
    /// read from the number range.
    /// </summary>
    public enum CMD_ACTION
    {
        Null_action = 0,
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
        Boss_Complete_the_order       // 用户完成订单
    }

    public enum PullFrom
    {
        FromNone,
        FromSendGift,
        FromOrderModule,
        FromApplet,
        FromChangeListen,
        FromFansGroup
    };

    /// <summary>
    /// Values 0, 2 and 3 reappear in WeChatGame.EAppId, so changing them here breaks that
    /// correspondence.
    /// </summary>
    public enum EAppId
    {
        EAppId_None = 0,
        EAppId_GameCenter = 1,          // 游戏中心
        EAppId_HomePage = 2,            // 直播主页
        EAppId_ClassPage = 3,           // 直播分类
        EAppId_GameRoom = 4,            // 游戏房间
    }
}
