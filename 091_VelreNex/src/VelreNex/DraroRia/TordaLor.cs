namespace VelreNex.DraroRia
{
    /// <summary>
    /// Numbered application entry ids.
    /// </summary>
    public enum EAppId
    {
        EAppId_None = 0,
        EAppId_GameCenter = 1,
        EAppId_HomePage = 2,
        EAppId_ClassPage = 3,
        EAppId_GameRoom = 4,
    }

    /// @enum ShowOrderDetailEnum
    /// @brief 交友订单窗口显示
    public enum ShowOrderDetailEnum
    {
        hide   = 0,     // 隐藏
        show   = 1,     // 显示
        update = 2,     // 更新
    };

    /// @enum PullFrom
    /// @brief 拉起入口来源   1、送礼物 2、交友订单模块 3、小应用 4、浮窗 5、粉丝团
    public enum PullFrom
    {
        FromNone        = 0,
        FromSendGift    = 1,
        FromOrderModule = 2,
        FromApplet      = 3,
        FromChangeListen= 4,
        FromFansGroup   = 5,
    };

    /// @enum CMD_ACTION
    /// @brief 交友订单cmd.org信息cmd动作 
    public enum CMD_ACTION
    {
        /// master端
        Null_action                     = 0,        // 无动作
        Master_Rejection_of_orders      = 1,        // 拒单
        Master_Refusal_of_refund        = 2,        // 拒绝退款
        Master_Prove_evidence           = 3,        // 举证
        Master_Confirmation_of_orders   = 4,        // 确认接单-老板赠送加时
        Master_Immediate_service        = 5,        // 立即服务
        Master_Agree_to_refund          = 6,        // 同意退款

        /// boss端
        Boss_Cancellation_of_order      = 7,        // 取消订单
        Boss_Application_for_refund     = 8,        // 申请退款
        Boss_Denial_of_service          = 9,        // 拒绝服务
        Boss_Appeal                     = 10,       // 申诉
        Boss_Payment_of_orders          = 11,       // 付款下单
        Boss_Consent_service            = 12,       // 同意服务
        Boss_Complete_the_order         = 13,       // 完单
    };
}
