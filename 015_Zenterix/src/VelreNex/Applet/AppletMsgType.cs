/*
 * Defines one shared numbering for applet messages. Each value is a group number shifted left by
 * 12 bits plus an index, so value >> 12 gives the group and value & 0xFFF gives the index. Group 0
 * holds Unknown and CefInitializeReady, group 1 starts at 4096, group 2 at 8192 and group 3 at
 * 12288, and the web view messages use groups 4 and 5 at 16384 and 20480. An index must stay under
 * 4096, or the value would land in the next group.
 */
namespace VelreNex.Applet
{
    /// <summary>
    /// Every member has an explicit value, so reordering lines keeps the numbers, but editing an
    /// offset changes what both ends see. A new member takes the next unused index in its group.
    /// </summary>
    public enum AppletMsgType
    {
        Unknown = 0,

        /// <summary>
        /// Value 1 sits in group 0, below every grouped value.
        /// </summary>
        CefInitializeReady = 1,

        #region 小程序 --> 主程序

        //请求开始登录
        ShowLogin = 1 << 12,

        //请求订阅或取订阅
        UpdateSubscribe = 1 + (1 << 12),

        //发送消息, use ByteBuffers
        SendGift = 2 + (1 << 12),

        //转换视频流
        SwitchRoom = 3 + (1 << 12),

        /// <summary>
        /// 4 + 4096 = 4100.
        /// </summary>
        AppletButtonUpdate = 4 + (1 << 12),

        AppletButtonHotState = 5 + (1 << 12),

        PopupGuideWin = 6 + (1 << 12),

        SwitchLine = 7 + (1 << 12),

        /// <summary>
        /// GetUnionId is 4104, but its reply GetUnionIdRsp is 8204, at index 12 rather than 8. A
        /// reply code is therefore not the request code with the group changed.
        /// </summary>
        GetUnionId = 8 + (1 << 12),

        //事件和数据上报. 透传给mars进行上报, use string.
        ReportMetric = 9 + (1 << 12),
        /// <summary>
        /// 4106, right after ReportMetric at 4105.
        /// </summary>
        ReportMultiMetric = 10 + (1 << 12),

        //心跳
        HeartBeat = 11 + (1 << 12),

        /// <summary>
        /// 4108; SendLocalMessage in group 2 is 8228.
        /// </summary>
        RecvLocalMessage = 12 + (1 << 12),

        Subscribe = 13 + (1 << 12),

        /// <summary>
        /// 4110, answered by WebTokenUrlRsp at 8207.
        /// </summary>
        WebTokenUrlReq = 14 + (1 << 12),

        /// <summary>
        /// 4111; GetPropListRsp is 8208.
        /// </summary>
        GetPropListReq = 15 + (1 << 12),

        // 获取联播连麦用户请求
        GetJoinMicUserListReq = 16 + (1 << 12),

        // 获取礼物赠送接收人请求
        GetSendGiftUser = 17 + (1 << 12),

        // 设置礼物赠送接收人请求
        SetSendGiftUser = 18 + (1 << 12),

        // 注册赠送接收人变更通知
        RegSendGiftUserChange = 19 + (1 << 12),

        // 获取直播间现有的通知模块位置
        GetNativePostion = 20 + (1 << 12),

        // 通知直播间活动模块位置注册 小程序推送
        RegistNativePostion = 21 + (1 << 12),

        /// <summary>
        /// 4118, one above RegistNativePostion at 4117.
        /// </summary>
        UnRegistNativePostion = 22 + (1 << 12),

        // 小游戏上报礼物信息
        UpdateTigerFood = 23 + (1 << 12),

        // 获取一轮广告内容
        GetNextAdvertisement = 24 + (1 << 12),

        // 上报广告数据
        ReportAdvertisement = 25 + (1 << 12),

        // 获取直播分线列表
        GetCurLineReq = 26 + (1 << 12),

        // 外部主播礼物互动状体通知
        ExternalGiftStateNotice = 27 + (1 << 12),

        // 导流私信
        ToChatImByUid = 28 + (1 << 12),

        //开放平台：打开粉丝群
        OpenFansGroup = 29 + (1 << 12),

        //模拟器应用管理请求
        EmuAppMsgReq = 30 + (1 << 12),

        //手游：进入分区主页
        EnterHomePage = 31 + (1 << 12),

        //打开指定游戏界面
        TaskGoHomepage = 32 + (1 << 12),

        //用于资源位跳转的H5页面可以唤起充值页面
        ShowRecharge = 33 + (1 << 12),

        //进入分区详情
        EnterLives = 34 + (1 << 12),

        //任务大厅打开主播间
        TaskGoAnchor = 35 + (1 << 12),

        //击鼓传花页面跳转详情页面
        GameCentreDetailed = 36 + (1 << 12),

        //任务前往其他推广入口（预留）
        H5NoticeToClient = 37 + (1 << 12),
        //任务推广页下载
        GameBoosterAction = 38 + (1 << 12),

        //通知排队位置
        NoticeModeQueueup = 39 + (1 << 12),

        //通知排他活动被闭
        NoticeModeManualClose = 40 + (1 << 12),

        //通知退出排他队列
        NoticeModeQueueout = 41 + (1 << 12),

        //开启额外资源位
        OpenExtraDiyButton = 42 + (1 << 12),

        //插件控制语音音量请求
        RefreshVolumeReq = 43 + (1 << 12),

        //请求插件打开广告
        OpenAdReq = 44 + (1 << 12),

        //请求插件打开TV面板
        OpenTVPanel = 45 + (1 << 12),

        //请求插件打开微信小游戏状态页
        OpenWXGameState = 46 + (1 << 12),

        //插件广告环境信息请求
        AdvEnvInfoReq = 47 + (1 << 12),

        //请求插件打开微信小程序H5
        OpenH5WXApplet = 48 + (1 << 12),

        //获取已经关注的列表
        GetSubscribeListReq = 49 + (1 << 12),

        //通知插件注册和反注册Sei变更
        RegistSeiChange = 50 + (1 << 12),
        /// <summary>
        /// 4147; RegistSeiChange is 4146, and OnSeiChange in group 2 is 8253.
        /// </summary>
        UnRegistSeiChange = 51 + (1 << 12),

        //小游戏迷你启动上报请求
        WXAppletStartReport = 52 + (1 << 12),

        //获取卡包
        GetUserCardPackage = 53 + (1 << 12),

        //通知卡包更新的生命周期
        RegistUserCardPackage = 54 + (1 << 12),
        /// <summary>
        /// 4151, paired with RegistUserCardPackage at 4150; UserCardPackageUpdateNotice is 8255.
        /// </summary>
        UnRegistUserCardPackage = 55 + (1 << 12),

        //活动落地页检查活动状态
        CheckActivityRsp = 56 + (1 << 12),

        //活动落地页获取历史表中数据
        GetFreamDataReq = 57 + (1 << 12),

        MainWinZenterixAction = 58 + (1 << 12),

        /// <summary>
        /// 4155, answered by GetSourceDataListRsp at 8259.
        /// </summary>
        GetSourceDataListReq = 59 + (1 << 12),

        // 自定义消息,js-->naive-->js
        OpenAppletCallBack = 60 + (1 << 12),
        #endregion

        #region 主程序 --> 小程序

        //主程序登录后
        InitializedWindow = 2 << 12,

        //返回结果. 若为Msg.Name.LiveAppmore则use string
        LoginChange = 1 + (2 << 12),

        /// <summary>
        /// Group 2 starts at 8192, so BeginLiving is 2 + 8192 = 8194.
        /// </summary>
        BeginLiving = 2 + (2 << 12),

        UserInfo = 3 + (2 << 12),

        UserLevel = 4 + (2 << 12),

        UserNoble = 5 + (2 << 12),

        //返回结果，use ByteBuffers
        BeginPropList = 6 + (2 << 12),

        //返回结果. 若为Msg.Name.LiveAppmore则use string
        UpdateSubscribeCount = 7 + (2 << 12),

        UpdateSubscribeState = 8 + (2 << 12),

        /// <summary>
        /// 8201; OpenAppletEx at the end of the group is 8261.
        /// </summary>
        OpenApplet = 9 + (2 << 12),

        /// <summary>
        /// 8202, answering SendGift at 4098.
        /// </summary>
        SendGiftRsp = 10 + (2 << 12),

        LiveStreamLine = 11 + (2 << 12),

        GetUnionIdRsp = 12 + (2 << 12),

        UpdateToolWindow = 13 + (2 << 12),

        AnchorBeginLive = 14 + (2 << 12),

        // web获取URl返回
        WebTokenUrlRsp = 15 + (2 << 12),

        GetPropListRsp = 16 + (2 << 12),

        // 获取联播连麦用户回复
        GetJoinMicUserListRsp = 17 + (2 << 12),

        // 获取礼物赠送人回复
        GetSendGiftUserRsp = 18 + (2 << 12),

        // 设置礼物赠送人回复
        SetSendGiftUserRsp = 19 + (2 << 12),

        // 礼物赠送人变更通知
        SendGiftUserChangeNotice = 20 + (2 << 12),

        // 主程序退出
        MainAppExit = 21 + (2 << 12),

        // 直播间现有的通知模块位置推送
        NativePostionNotice = 22 + (2 << 12),

        // 是否外部主播通知
        IsCompanyNotice = 23 + (2 << 12),

        // 是否看视频通知
        IsHasVideoNotice = 24 + (2 << 12),

        // 展示广告的通知
        ShowAdvertisement = 25 + (2 << 12),

        // 直播间全屏呼出小程序
        FullScreen = 26 + (2 << 12),

        // 小游戏呼出充值窗口
        Recharge = 27 + (2 << 12),

        BuyEmoticon = 28 + (2 << 12),

        //小窗自测
        AppletFilter = 29 + (2 << 12),

        //小窗服务端地址变化通知
        AppletServerConfig = 30 + (2 << 12),

        /// <summary>
        /// 8223, followed by CloseInnerApplet at 8224 and OnCloseInnerApplet at 8225.
        /// </summary>
        OpenInnerApplet = 31 + (2 << 12),

        //关闭小窗
        CloseInnerApplet = 32 + (2 << 12),

        //小窗的关闭通知
        OnCloseInnerApplet = 33 + (2 << 12),

        /// <summary>
        /// 8226; OnAppletPipeDisConnected is 8227.
        /// </summary>
        OnAppletPipeConnected = 34 + (2 << 12),

        OnAppletPipeDisConnected = 35 + (2 << 12),

        SendLocalMessage = 36 + (2 << 12),

        OpenRenraVelWeb = 37 + (2 << 12),

        CloseRenraVelWeb = 38 + (2 << 12),

        //cefsharp 通知主程序调试用信息
        CefSharpInfo = 39 + (2 << 12),

        /// <summary>
        /// 8232, answering GetCurLineReq at 4122.
        /// </summary>
        GetCurLineRsp = 40 + (2 << 12),

        /// <summary>
        /// The three PlayUnityGift members take 8233 to 8235.
        /// </summary>
        PlayUnityGiftNotic = 41 + (2 << 12),

        PlayUnityGiftFinish = 42 + (2 << 12),

        PlayUnityGiftConfig = 43 + (2 << 12),

        /// <summary>
        /// 8236.
        /// </summary>
        ZalneLin = 44 + (2 << 12),

        GetVapGift = 45 + (2 << 12),

        CommonH5 = 46 + (2 << 12),

        ShowPayVideoWnd = 47 + (2 << 12),

        FacePerceptionInfo = 48 + (2 << 12),

        UpdataUserID = 49 + (2 << 12),

        //通知活动模块可以发起传奇家族分享小游戏
        OpenWXAppletGame = 50 + (2 << 12),

        //模拟器应用请求回复
        EmuAppMsgRsp = 51 + (2 << 12),

        // 模拟器应用广告回复
        EmuAppShowAd = 52 + (2 << 12),

        //活动模块通知打开主播勋章
        OpenUserLevelWnd = 53 + (2 << 12),

        //通知排队位置
        NoticeModeQueueRsp = 54 + (2 << 12),

        //通知活动显示推送
        NoticeModeShow = 55 + (2 << 12),

        //通知活动隐藏推送
        NoticeModeHide = 56 + (2 << 12),

        //推送音量信息
        RefreshVolumeRsp = 57 + (2 << 12),

        /// <summary>
        /// 58 + 8192 = 8250.
        /// </summary>
        InitializedVideoWindow = 58 + (2 << 12),

        //广告环境信息通知
        AdvEnvInfoRsp = 59 + (2 << 12),

        //获取已经关注的列表的回包
        GetSubscribeListRsp = 60 + (2 << 12),

        //sei变更通知
        OnSeiChange = 61 + (2 << 12),

        //mediaEngine通知状态变化
        OnMediaStateChangeNotice = 62 + (2 << 12),

        //卡包更新通知
        UserCardPackageUpdateNotice = 63 + (2 << 12),

        //落地页检测活动参加状态
        CheckActivityReq = 64 + (2 << 12),

        //落地页获取最新的历史表中数据
        GetFreamDataRsp = 65 + (2 << 12),

        UpdataStreamName = 66 + (2 << 12),

        /// <summary>
        /// 8259: the reply uses index 67, while its request uses 59.
        /// </summary>
        GetSourceDataListRsp = 67 + (2 << 12),

        NoticeSourceChanged = 68 + (2 << 12),

        //开启小程序窗口
        OpenAppletEx = 69 + (2 << 12),

        /// <summary>
        /// Group 3 begins at 12288; LiveAppTopwnd and LiveAppExit follow at 12289 and 12290.
        /// </summary>
        LiveAppStart = 3 << 12,

        LiveAppTopwnd = 1 + (3 << 12),

        LiveAppExit = 2 + (3 << 12),

        /// <summary>
        /// Group 4 is 16384. CloseWebViewReq is (0x4 &lt;&lt; 12) | 0x1 = 16385, because &lt;&lt;
        /// binds tighter than |. The replies sit in group 5 at 20480 and 20481, with SkinInfo at
        /// 20482.
        /// </summary>
        OpenWebViewReq = (0x4 << 12),

        //关闭页面
        CloseWebViewReq = (0x4 << 12 | 0x1),

        //打开始成功
        OpenWebViewRsp = (0x5 << 12),

        //关闭成功
        CloseWebViewRsp = (0x5 << 12 | 0x1),

        // 皮肤信息管理
        SkinInfo = (0x5 << 12 | 0x2),
        #endregion
    }
}
