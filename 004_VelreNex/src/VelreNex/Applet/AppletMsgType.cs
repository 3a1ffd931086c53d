namespace VelreNex.Applet
{
    /// <summary>
    /// Applet消息类型
    /// </summary>
    public enum AppletMsgType
    {
        #region 2>1 ,消息ID以4为步进

#pragma warning disable 1591

        #region 公共
        /*-----------------------------------------------------------------
        * 公共代码
        ----------------------------------------------------------------- */
        /// <summary>
        /// 未知消息
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// cef库初始化完成
        /// </summary>
        CefInitializeReady = 1,
        #endregion

        #region 3>2 命令
        /*-----------------------------------------------------------------
        * 上行代码
        ----------------------------------------------------------------- */

        /// <summary>
        /// 登陆
        /// </summary>
        ShowLogin = 1024 * 4,

        /// <summary>
        /// 更新订阅状态
        /// </summary>
        UpdateSubscribe,

        /// <summary>
        /// Members without an explicit value count up from the one above. ShowLogin is 1024 * 4 =
        /// 4096, UpdateSubscribe is 4097 and SendGift is 4098. Inserting or removing a member here
        /// shifts every later number in the block, so new commands belong at the end.
        /// </summary>
        SendGift,

        SwitchRoom,

        AppletButtonUpdate,

        AppletButtonHotState,

        PopupGuideWin,

        SwitchLine,

        GetUnionId,

        ReportMetric,

        ReportMultiMetric,

        HeartBeat,

        RecvLocalMessage,

        Subscribe,

        WebTokenUrlReq,

        GetPropListReq,

        GetJoinMicUserListReq,

        GetSendGiftUser,

        SetSendGiftUser,

        RegSendGiftUserChange,

        GetNativePostion,

        RegistNativePostion,

        UnRegistNativePostion,

        UpdateTigerFood,

        GetNextAdvertisement,

        ReportAdvertisement,

        GetCurLineReq,

        ExternalGiftStateNotice,

        ToChatImByUid,

        OpenFansGroup,

        EmuAppMsgReq,

        EnterHomePage,

        TaskGoHomepage,

        ShowRecharge,

        EnterLives,

        TaskGoAnchor,

        GameCentreDetailed,

        H5NoticeToClient,

        GameBoosterAction,

        NoticeModeQueueup,

        NoticeModeManualClose,

        NoticeModeQueueout,

        OpenExtraDiyButton,

        RefreshVolumeReq,

        OpenAdReq,

        OpenTVPanel,

        OpenWXGameState,

        AdvEnvInfoReq,

        OpenH5WXApplet,

        GetSubscribeListReq,

        RegistSeiChange,

        UnRegistSeiChange,

        WXAppletStartReport,

        GetUserCardPackage,

        RegistUserCardPackage,

        /// <summary>
        /// This block covers 4096 to 8191, because the next base is InitializedWindow = 1024 * 2 *
        /// 4 = 8192. UnRegistUserCardPackage is 4151 and CheckActivityRsp is 4152, so there is
        /// ample room before the ranges meet.
        /// </summary>
        UnRegistUserCardPackage,

        /// <summary>
        /// 活动任务检查结果返回
        /// </summary>
        CheckActivityRsp,

        #endregion

        #region 2>3 通知

        /// <summary>
        /// 小程序窗口初始化成功
        /// </summary>
        InitializedWindow = 1024 * 2 * 4,

        /// <summary>
        /// 登陆状态变化
        /// </summary>
        LoginChange = 1024 * 2 * 4 + 1,


        /// <summary>
        ///开播
        /// </summary>
        BeginLiving,

        /// <summary>
        /// 用户信息
        /// </summary>
        UserInfo,

        /// <summary>
        /// 用户等级
        /// </summary>
        UserLevel,

        /// <summary>
        /// 用户贵族情况
        /// </summary>
        UserNoble,

        /// <summary>
        /// 开播了道具信息
        /// </summary>
        BeginPropList,

        /// <summary>
        /// 更新订阅数量
        /// </summary>
        UpdateSubscribeCount,

        /// <summary>
        /// 更新订阅状态
        /// </summary>
        UpdateSubscribeState,

        /// <summary>
        /// 打开小程序
        /// </summary>
        OpenApplet,

        /// <summary>
        /// 送礼响应
        /// </summary>
        SendGiftRsp,

        /// <summary>
        ///主播直播
        /// </summary>
        LiveStreamLine,
        /// <summary>
        ///获取unionId Rsp
        /// </summary>
        GetUnionIdRsp,
        /// <summary>
        /// Counting resumes from LoginChange = 8193, so BeginLiving is 8194 and UpdateToolWindow is
        /// 8205. LoginChange is pinned on its own, so moving InitializedWindow alone would not move
        /// it or anything after it.
        /// </summary>
        UpdateToolWindow,
        /// <summary>
        ///anchor开播
        /// </summary>
        AnchorBeginLive,
        /// <summary>
        ///开启运营手机h5广告
        /// </summary>
        WebTokenUrlRsp,

        /// <summary>
        /// GetPropListRsp is 8208 while GetPropListReq is 4111. A request and its reply sit in
        /// different blocks with no fixed offset between them, so pair them by name, not by
        /// arithmetic. GetCurLineReq 4122 and GetCurLineRsp 8233 work the same way.
        /// </summary>
        GetPropListRsp,

        GetJoinMicUserListRsp,

        GetSendGiftUserRsp,

        SetSendGiftUserRsp,

        SendGiftUserChangeNotice,

        MainAppExit,
        /// <summary>
        /// 本浏览器支付推送层位置改变
        /// </summary>
        NativePostionNotice,
        /// <summary>
        /// 是否公会运营广告位。
        /// </summary>
        IsCompanyNotice,
        /// <summary>
        /// 是否直播公司是否有视频广告
        /// </summary>
        IsHasVideoNotice,
        /// <summary>
        /// 向活动推送广告结果
        /// </summary>
        ShowAdvertisement,
        /// <summary>
        /// 开启是否全屏来源标示
        /// HY-ML打开小程序填充参数topFrom，值为“BTN：TOP/HALF”，顶部/一半屏展示（不遮挡底部送礼	），本期要求传参，后续走面板配置）
        /// </summary>
        FullScreen,
        /// <summary>
        /// 充值埋点
        /// </summary>
        Recharge,
        /// <summary>
        /// 表情购买埋点
        /// </summary>
        BuyEmoticon,
        /// <summary>
        /// 内嵌b站过滤器
        /// </summary>
        AppletFilter,
        /// <summary>
        /// 内嵌小程序服务器配置
        /// </summary>
        AppletServerConfig,
        /// <summary>
        /// 打开内嵌小程序窗口。
        /// </summary>
        OpenInnerApplet,
        /// <summary>
        /// 关闭内嵌小程序窗口。
        /// </summary>
        CloseInnerApplet,
        /// <summary>
        /// 关闭内嵌小程序窗口后的通知。
        /// </summary>
        OnCloseInnerApplet,

        /// <summary>
        /// OnAppletPipeConnected is 8226 and OnAppletPipeDisConnected is 8227. Like every implicit
        /// member here, their numbers depend on every line above them in the block.
        /// </summary>
        OnAppletPipeConnected,

        OnAppletPipeDisConnected,
        /// <summary>
        /// 发送本地通用消息
        /// </summary>
        SendLocalMessage,
        /// <summary>
        /// 打开小程序里面的renraVel的web
        /// </summary>
        OpenRenraVelWeb,
        /// <summary>
        /// 关闭小程序里面的renraVel的web
        /// </summary>
        CloseRenraVelWeb,

        CefSharpInfo,

        CloseRecharge,

        GetCurLineRsp,

        PlayUnityGiftNotic,

        PlayUnityGiftFinish,

        PlayUnityGiftConfig,
        /// <summary>
        /// InnerAppltet和小程序交互消息
        /// </summary>
        ZalneLin,

        GetVapGift,
        /// <summary>
        /// h5页
        /// </summary>
        CommonH5,
        /// <summary>
        /// 展示打赏-视频面板
        /// </summary>
        ShowPayVideoWnd,
        /// <summary>
        /// H5刷感知数据
        /// </summary>
        FacePerceptionInfo,
        /// <summary>
        /// 更新用户ID
        /// </summary>
        UpdataUserID,
        /// <summary>
        /// 打开微信小游戏弹框
        /// </summary>
        OpenWXAppletGame,
        /// <summary>
        /// 答题活动交付消息
        /// </summary>
        EmuAppMsgRsp,
        /// <summary>
        /// 展示活动 的 广告
        /// </summary>
        EmuAppShowAd,
        /// <summary>
        /// 打开用户升级弹框
        /// </summary>
        OpenUserLevelWnd,

        NoticeModeQueueRsp,
        /// <summary>
        /// 展示专属模式
        /// </summary>
        NoticeModeShow,
        /// <summary>
        /// 隐藏专属模式
        /// </summary>
        NoticeModeHide,

        RefreshVolumeRsp,

        InitializedVideoWindow,

        AdvEnvInfoRsp,

        GetSubscribeListRsp,

        OnSeiChange,

        OnMediaStateChangeNotice,

        UserCardPackageUpdateNotice,

        /// <summary>
        /// CheckActivityReq takes 8257, the last value used in the notification block. LiveAppStart
        /// restarts at 1024 * 3 * 4 = 12288, so this block can still grow by 4030 members.
        /// </summary>
        CheckActivityReq,
        #endregion

        #region 3>3 应用

        /*-----------------------------------------------------------------
        * 应用代码
        ----------------------------------------------------------------- */

        /// <summary>
        /// 客户端启动进度同步
        /// </summary>
        LiveAppStart = 1024 * 3 * 4,

        /// <summary>
        /// 工具箱弹窗是否需要置顶
        /// </summary>
        LiveAppTopwnd,

        /// <summary>
        /// 客户端退出
        /// </summary>
        LiveAppExit,


        #endregion

        #region 4>4 消息总线下行IPC
        #endregion
        #region 4>5 消息总线上行IPC


        /// <summary>
        /// 打开浏览器
        /// </summary>
        OpenWebViewReq = 1024 * 4 * 4,
        /// <summary>
        /// 关闭内嵌浏览器
        /// </summary>
        CloseWebViewReq,

        /// <summary>
        /// 通知web窗口已经初始化完成
        /// </summary>
        OpenWebViewRsp = 1024 * 5 * 4,
        /// <summary>
        /// 关闭内嵌浏览器
        /// </summary>
        CloseWebViewRsp,
        /// <summary>
        /// 皮肤信息
        /// </summary>
        SkinInfo,
        #endregion


#pragma warning restore 1591
        #endregion
    }
}
