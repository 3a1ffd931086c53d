namespace VelreNex.Applet
{
    /// <summary>
    /// 小程序消息类型
    /// </summary>
    public enum AppletMsgType
    {
        /// <summary>
        /// The value ranges mark the direction of a message: 1&lt;&lt;12 (4096) starts
        /// applet-to-client requests, 1&lt;&lt;13 (8192) starts client-to-applet messages,
        /// 8192+4096 starts internal applet app messages, and 1&lt;&lt;14 (16384) starts webview
        /// requests, with +4096 for their responses.
        /// </summary>
        Unknown = 0,
        CefInitializeReady = 1,             //CefSharp初始化完成
        /// <summary>
        /// Each following member is one higher than the last, so inserting or reordering entries
        /// shifts every later value and breaks the other side. New entries go only just before the
        /// next explicit base value.
        /// </summary>
        ShowLogin = (1 << 12),
        UpdateSubscribe,
        SendGift,
        SwitchRoom,
        AppletButtonUpdate,                 //小程序悬浮按钮数据更新消息，Json包
        AppletButtonHotState,               //小程序悬浮按钮上热度状态，localmsg
        PopupGuideWin,                      //微信专属活动引导窗口
        SwitchLine,
        GetUnionId,
        ReportMetric,                       //指标上报请求
        ReportMultiMetric,                  //复合指标上报请求
        HeartBeat,                          //客户端收到心跳后响应。防止嵌入小程序心跳超时掉线。mobile 小程序专用
        RecvLocalMessage,                   //收到小详情页发些localmsg
        Subscribe, //as mobile 小程序推送订阅开关
        WebTokenUrlReq, //QQ号登录网页Query请求
        GetPropListReq, //礼物道具清单请求
        GetJoinMicUserListReq,  //SUBTEXT 请求麦位情况
        GetSendGiftUser,    //宝箱 获取送礼人
        SetSendGiftUser,    //宝箱 设置送礼人
        RegSendGiftUserChange,  //宝箱 监听送礼人变化

        /// <summary>
        /// Still part of the implicit run from ShowLogin; the blank lines do not reset the
        /// numbering.
        /// </summary>
        GetNativePostion,   //获取原生位置偏移量
        RegistNativePostion,   //监听原生位置偏移量
        UnRegistNativePostion,   //关闭监听原生位置偏移量

        UpdateTigerFood, //更新虎粮
        GetNextAdvertisement,   //请求广告数据
        ReportAdvertisement,    //广告上报
        GetCurLineReq,  //查询当前线路带宽
        ExternalGiftStateNotice, //支持外链礼物的拉齐状态消息
        ToChatImByUid,  //跳转IM
        OpenFansGroup,  //开通粉丝团

        EmuAppMsgReq, //云游戏小程序emuApp请求

        EnterHomePage, // 跳转到首页
        TaskGoHomepage,//横幅多岗位- 跳转到首页
        ShowRecharge,// 显示充值页面
        EnterLives,// 横幅多岗 - 跳转到直播选队列
        TaskGoAnchor,   // 横幅多岗 - 进入首页后再进入需要观看的主播直播间

        GameCentreDetailed, //打开游戏中心游戏详情页

        H5NoticeToClient, 
        GameBoosterAction,//直播间游戏加速

        NoticeModeQueueup, //进入提示模式的请求，嵌入小程序->客户端
        NoticeModeManualClose,//提示模式小程序手动关闭，嵌入小程序->客户端
        NoticeModeQueueout, //频道内轮到嵌入小程序退出提示模式，客户端->小程序。收到改消息后退出

        OpenExtraDiyButton, // 打开diy外链入口

        RefreshVolumeReq,//刷新=游戏声音笔/拉后音量

        OpenAdReq,  //广告跳转剧集，统一协议

        OpenTVPanel,    //yes第六期，TV模式拉起二级菜单

        OpenWXGameState,    //小游戏启动完成

        AdvEnvInfoReq,  //语音té搜  请求小时代轮卡数据

        OpenH5WXApplet,  //横幅广告 - H5跳转小程序

        GetSubscribeListReq,    //大盘活动 请求预约数据
        RegistSeiChange,    //直播间视频流的sei 数据
        UnRegistSeiChange,  //关闭直播间视频流的sei 数据
        WXAppletStartReport,    //小游戏界面启动 打点上报

        GetUserCardPackage,         //小卡 请求小卡数据
        RegistUserCardPackage,      //小卡 监听送礼人变化
        UnRegistUserCardPackage,    //小卡 监听送礼人变化消息 

        /// <summary>
        /// Last implicit value in the 4096 block; the block must stay below 8192 so it does not
        /// collide with InitializedWindow.
        /// </summary>
        CheckActivityRsp,

        // 客户端/服务端发送消息的 消息类型枚举 
        InitializedWindow = (1 << 13),
        LoginChange,
        BeginLiving,            
        UserInfo,
        UserLevel,
        UserNoble,
        BeginPropList,
        UpdateSubscribeCount,
        UpdateSubscribeState,
        OpenApplet,
        SendGiftRsp,            //SUBTEXT 送礼返回给前端
        LiveStreamLine,         //原生层推带宽
        GetUnionIdRsp,
        UpdateToolWindow,
        AnchorBeginLive,
        WebTokenUrlRsp,//QQ号登录网页Query返回
        GetPropListRsp,//礼物道具清单返回
        GetJoinMicUserListRsp,//参与连麦用户请求
        GetSendGiftUserRsp, //宝箱 获取送礼人 返回
        SetSendGiftUserRsp, //宝箱 设置送礼人 返回
        SendGiftUserChangeNotice,//宝箱 送礼人变更 通知
        MainAppExit, //通知小程序收卡退出
        NativePostionNotice,//回包通知原生位置偏移量
        IsCompanyNotice,    //返回携带登录态消息
        IsHasVideoNotice,   //返回是否关联视频
        ShowAdvertisement,
        FullScreen, //小程序自动全屏
        Recharge,//通知土豪去充值
        BuyEmoticon, //购买表情通知商城打开二级表情界面
        AppletFilter,   //终端滤镜
        AppletServerConfig,//服务端配置
        OpenInnerApplet,
        CloseInnerApplet,
        OnCloseInnerApplet,
        OnAppletPipeConnected,
        OnAppletPipeDisConnected,
        SendLocalMessage,
        OpenRenraVelWeb,
        CloseRenraVelWeb,
        CefSharpInfo,   //CefSharp信息通知
        CloseRecharge, //关闭充值

        GetCurLineRsp,  //查询当前线路带宽返回
        PlayUnityGiftNotic, //播放大型通用礼物开始通知
        PlayUnityGiftFinish, //播放大型通用礼物完成通知
        PlayUnityGiftConfig, //礼物动效配置消息
        ZalneLin,    //游戏开始通知
        GetVapGift,  //请求动画礼物
        CommonH5,  //带回调的通用H5协议
        ShowPayVideoWnd,    //通知小程序弹起视频播放
        FacePerceptionInfo, //面部识别 开关  和 消息通知
        UpdataUserID, //更新用户id
        OpenWXAppletGame, //打开小游戏
        EmuAppMsgRsp, //云游戏小程序emuApp回包
        EmuAppShowAd, //云游戏小程序emuApp广告消息
        OpenUserLevelWnd, //打开大客户中心
        NoticeModeQueueRsp, //进入提示模式的响应，原生->小程序，原生不再以此响应作为进入状态
        NoticeModeShow, //客户端->小程序，进入指定提示模式，小程序开始在自己的工具栏里展示按钮
        NoticeModeHide, //客户端->小程序，退出指定提示模式，小程序开始隐藏自己的按钮
        RefreshVolumeRsp,//刷新=游戏声音笔/拉后音量，返回

        InitializedVideoWindow,     //小详情页 外层窗口添加完成

        AdvEnvInfoRsp,  //返回携带小时代轮卡数据
        GetSubscribeListRsp, //返回预约数据
        OnSeiChange, //视频流Sei 数据更新通知
        OnMediaStateChangeNotice,//主播播放状态改变的通知

        UserCardPackageUpdateNotice,//小卡数据更新通知

        /// <summary>
        /// Last implicit value in the 8192 block; it must stay below 12288, where LiveAppStart
        /// begins.
        /// </summary>
        CheckActivityReq,

        //小程序内部向客户端发送消息
        LiveAppStart = (1 << 13) + (1 << 12),
        LiveAppTopwnd = (1 << 13) + (1 << 12) + 1,
        LiveAppExit = (1 << 13) + (1 << 12) + 2,

        //webview 窗口操作请求
        OpenWebViewReq = (1 << 14),           //打开WebView
        CloseWebViewReq = (1 << 14) + 1,

        /// <summary>
        /// A response sits at its request value plus 4096.
        /// </summary>
        OpenWebViewRsp = (1 << 14) + (1 << 12),
        CloseWebViewRsp = (1 << 14) + (1 << 12) + 1,
        SkinInfo = (1 << 14) + (1 << 12) + 2

    }

    
}
