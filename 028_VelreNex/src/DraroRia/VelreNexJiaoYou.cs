/*
 * Defines the enums for the order feature: where a pull of the order list came from, what to do
 * with the order detail view, which party's action is applied to an order, and an app id set. Only
 * EAppId gives explicit values. The others number their members from zero in declaration order, so
 * reordering them changes what each value means.
 */
using Wup;

namespace VelreNex.DraroRia
{
    /// <summary>
    /// 监听订单列表类型
    /// </summary>
    public enum PullFrom
    {
        /// <summary>
        /// 默认不请求
        /// </summary>
        FromNone,

        /// <summary>
        /// 送礼物打开
        /// </summary>
        FromSendGift,

        /// <summary>
        /// 订单事件后拉起
        /// </summary>
        FromOrderModule,

        /// <summary>
        /// 从交友小程序拉起
        /// </summary>
        FromApplet,

        /// <summary>
        /// 切换监听对象
        /// </summary>
        FromChangeListen,

        /// <summary>
        /// 粉丝团切换
        /// </summary>
        FromFansGroup,
    }

    /// <summary>
    /// 展示订单详情命令
    /// </summary>
    public enum ShowOrderDetailEnum
    {
        /// <summary>
        /// hide is 0, so a default-initialized value means hide.
        /// </summary>
        hide,
        show,
        update
    }

    /// <summary>
    /// 大哥取消订单、大哥申请退款、大哥申诉、小姐姐拒绝接單、小姐姐拒绝退款、小姐姐提供证据、小姐姐确认接单、小姐姐立即开始
    /// </summary>
    public enum CMD_ACTION
    {
        /// <summary>
        /// Null_action is 0 and means no action. The Master_ actions are 1 to 6 and the Boss_
        /// actions are 7 to 13.
        /// </summary>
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
        Boss_Complete_the_order,
    }

    public enum EAppId
    {
        EAppId_None = 0,
        EAppId_GameCenter = 1,
        EAppId_HomePage = 2,
        EAppId_ClassPage = 3,
        EAppId_GameRoom = 4,
    }
}
