namespace VelreNex.Applet
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum AppletMsgType
    {
        Unknown = 0,                    //未知
        CefInitializeReady = 1,         //CEF初始化完成

        // app -> applet
        ShowLogin               = 0x1000,   //拉取登录窗口
        UpdateSubscribe         = 0x1001,   //更新订阅数量
        SendGift                = 0x1002,   //送礼物
        SwitchRoom              = 0x1003,   //切换房间
        AppletButtonUpdate      = 0x1004,   //小程序按钮更新请求
        AppletButtonHotState    = 0x1005,   //小程序按钮热区状态改变
        PopupGuideWin           = 0x1006,   //弹出搜索引导 弹窗状态通知
        SwitchLine              = 0x1007,   //通知applet线路改变
        GetUnionId              = 0x1008,   //获取unionId 请求
        ReportMetric            = 0x1009,   //上报metric
        ReportMultiMetric       = 0x100A,   //上报多个metric
        HeartBeat               = 0x100B,   //心跳
        RecvLocalMessage        = 0x100C,   //转发LocalApp消息
        Subscribe               = 0x100D,   //PC--》APP订阅请求
        WebTokenUrlReq          = 0x100E,   //WebTokenUrl请求
        GetPropListReq          = 0x100F,   //礼物面板
        GetJoinMicUserListReq   = 0x1010,   //连麦列表
        GetSendGiftUser         = 0x1011,   //获取当前赠送人
        SetSendGiftUser         = 0x1012,   //设置当前赠送人
        RegSendGiftUserChange   = 0x1013,   //监听录制人变化 请求
        GetNativePostion        = 0x1014,   //获取小程序位置信息
        RegistNativePostion     = 0x1015,   //注册位置信息变化
        UnRegistNativePostion   = 0x1016,   //解除位置信息变化
        UpdateTigerFood         = 0x1017,   //打虎粮
        GetNextAdvertisement    = 0x1018,   //获取广告数据
        ReportAdvertisement     = 0x1019,   //广告数据上报
        GetCurLineReq           = 0x101A,   //获取线路请求
        ExternalGiftStateNotice = 0x101B,   //三方礼物状态通知
        ToChatImByUid           = 0x101C,   //跳转到im聊天界面
        OpenFansGroup           = 0X101D,   // 打开粉丝团
        /// <summary>
        /// Left without a comment; 0x2033 EmuAppMsgRsp in the reply range carries the matching
        /// reply.
        /// </summary>
        EmuAppMsgReq            = 0x101E,
        EnterHomePage           = 0x101F,   //进入主站首页
        TaskGoHomepage          = 0x1020,   //任务跳转首页, req带type参数
        ShowRecharge            = 0x1021,   //显示充值
        EnterLives              = 0x1022,   //进入直播列表
        TaskGoAnchor            = 0x1023,   //任务跳转主播页
        GameCentreDetailed      = 0x1024,   //游戏中心详细页请求
        H5NoticeToClient        = 0x1025,   //H5主动向客户端发送消息
        GameBoosterAction       = 0x1026,   //游戏加速器
        NoticeModeQueueup       = 0x1027,   //通知小程序queue
        NoticeModeManualClose   = 0x1028,   //通过小程序关闭queue
        NoticeModeQueueout      = 0x1029,   //通知小程序queueOut，预约上麦消失
        OpenExtraDiyButton      = 0x102A,   //打开其他Diy按钮
        RefreshVolumeReq        = 0x102B,   //刷新音量请求
        /// <summary>
        /// An id below 0 opens the global advert instead of a single advert.
        /// </summary>
        OpenAdReq               = 0x102C,   //打开APP广告， 参数为广告id，当id<0 为打开全局广告
        OpenTVPanel             = 0x102D,   //打开推电视面板
        OpenWXGameState         = 0x102E,   // 打开微信小游戏状态请求
        AdvEnvInfoReq           = 0x102F,   // 点广告环境信息
        OpenH5WXApplet          = 0X1030,   //通过H5打开小程序小游戏
        GetSubscribeListReq     = 0x1031,   //获取订阅请求
        RegistSeiChange         = 0x1032,   //SEI变化通知
        UnRegistSeiChange       = 0x1033,   //取消SEI变化通知
        WXAppletStartReport     = 0x1034,   //小程序启动上报结果
        GetUserCardPackage      = 0x1035,   //获取卡包
        RegistUserCardPackage   = 0x1036,   //监听卡包数据变化
        UnRegistUserCardPackage = 0x1037,   //取消监听卡包数据变化
        CheckActivityRsp        = 0x1038,   //能量查活动
        GetFreamDataReq         = 0x1039,   //获取暂离封面请求
        /// <summary>
        /// The next value in this range after 0x1039.
        /// </summary>
        MainWinZenterixAction       = 0x103A,   //发送各路消息，端内小程序之间通信
        GetSourceDataListReq    = 0x103B,   //游戏声纹条请求
        /// <summary>
        /// Ends the app to applet range; the next free value is 0x103D.
        /// </summary>
        OpenAppletCallBack      = 0x103C,

        //applet -> app
        InitializedWindow       = 0x2000,   //初始化完成
        LoginChange             = 0x2001,   //登录通知
        BeginLiving             = 0x2002,   //开始直播
        UserInfo                = 0x2003,   //用户信息
        UserLevel               = 0x2004,   //用户等级
        UserNoble               = 0x2005,   //用户贵族
        BeginPropList           = 0x2006,   //开始拉取礼物列表
        UpdateSubscribeCount    = 0x2007,   //更新订阅数量
        UpdateSubscribeState    = 0x2008,   //更新订阅状态
        OpenApplet              = 0x2009,   //拉起其他小程序
        SendGiftRsp             = 0x200A,   //送礼物回包
        LiveStreamLine          = 0x200B,   //直播线路
        GetUnionIdRsp           = 0x200C,   //获取unionId 返回
        UpdateToolWindow        = 0x200D,   //小程序view尺寸发生改变
        AnchorBeginLive         = 0x200E,   //主播是否开播
        WebTokenUrlRsp          = 0x200F,   //WebTokenUrl回包
        GetPropListRsp          = 0x2010,   //礼物面板
        GetJoinMicUserListRsp   = 0x2011,   //连麦列表
        GetSendGiftUserRsp      = 0x2012,   //获取当前赠送人
        SetSendGiftUserRsp      = 0x2013,   //设置当前赠送人
        SendGiftUserChangeNotice= 0x2014,   //录屏人变化通知
        MainAppExit             = 0x2015,   //主应用即将退出
        NativePostionNotice     = 0x2016,   //位置信息通知
        IsCompanyNotice         = 0x2017,   //云游通知
        IsHasVideoNotice        = 0x2018,	//视频通知
        ShowAdvertisement       = 0x2019,   //显示下一条广告
        FullScreen              = 0x201A,   //是否全屏
        Recharge                = 0x201B,   //代为充值
        BuyEmoticon             = 0x201C,   //代为表情购
        AppletFilter            = 0x201D,   //端内小应用过滤层
        AppletServerConfig      = 0x201E,   //端内小应用画质解锁层
        OpenInnerApplet         = 0x201F,   //打开端内小应用
        CloseInnerApplet        = 0x2020,   //关闭端内小应用
        OnCloseInnerApplet      = 0x2021,   //小应用退出通知
        OnAppletPipeConnected   = 0x2022,   //小应用启动通知
        OnAppletPipeDisConnected= 0x2023,   //小应用退出通知
        SendLocalMessage        = 0x2024,   //发送LocalApp消息
        OpenRenraVelWeb          = 0x2025,   //打开sdk web
        CloseRenraVelWeb         = 0x2026,   //关闭sdk web
        CefSharpInfo            = 0x2027,   //下发给渲染进程的参数
        GetCurLineRsp           = 0x2028,   //获取当前线路返回
        PlayUnityGiftNotic      = 0X2029,   //播放Unity礼物 
        PlayUnityGiftFinish     = 0X202A,   //播放Unity礼物完成
        PlayUnityGiftConfig     = 0X202B,   //播放Unity配置
        ZalneLin             = 0X202C,   //任务音浪动作消息
        GetVapGift              = 0X202D,   //获取本地礼物 
        CommonH5                = 0X202E,   //通用h5下行消息
        ShowPayVideoWnd         = 0x202F,   //弹付费视频
        FacePerceptionInfo      = 0x2030,   //端内小应用人脸识别
        UpdataUserID            = 0x2031,   //小应用切换账号
        OpenWXAppletGame        = 0x2032,   //打开微信小游戏
        EmuAppMsgRsp            = 0x2033,
        EmuAppShowAd            = 0x2034,
        OpenUserLevelWnd        = 0x2035,   //等级特权弹窗
        NoticeModeQueueRsp      = 0x2036,	//通知端内queueSize
        NoticeModeShow          = 0x2037,   //通知端内queue展示
        NoticeModeHide          = 0x2038,   //通知端内queue隐藏
        RefreshVolumeRsp        = 0x2039,   //音量响应
        InitializedVideoWindow  = 0x203A,   //视图模式初始化完成
        AdvEnvInfoRsp           = 0x203B,   //点广告环境信息响应
        GetSubscribeListRsp     = 0x203C,   //获取订阅响应
        OnSeiChange             = 0x203D,   //SEI变化通知
        OnMediaStateChangeNotice= 0x203E,   //MediaState变化通知
        UserCardPackageUpdateNotice = 0x203F, //卡包更新通知
        /// <summary>
        /// Lies in the applet to app range even though its name reads as a request; it pairs with
        /// CheckActivityRsp 0x1038.
        /// </summary>
        CheckActivityReq        = 0x2040,   //能量查活动请求
        GetFreamDataRsp         = 0x2041,   //获取暂离封面响应
        UpdataStreamName        = 0x2042,   //更新流名
        GetSourceDataListRsp    = 0x2043,   //游戏声纹条响应
        NoticeSourceChanged     = 0x2044,   //通知声纹条改变，小应用设置
        /// <summary>
        /// Ends the applet to app range; the next free value is 0x2046.
        /// </summary>
        OpenAppletEx            = 0x2045,   //打开app
		
        // live
        LiveAppStart            = 0x3000,       //直播小程序初始化完成
        LiveAppTopwnd           = 0x3001,       //设置为顶层窗口
        LiveAppExit             = 0x3002,       //直播端内小程序退出前通知

        // web
        OpenWebViewReq          = 0x4000,       //打开Web小程序
        CloseWebViewReq         = 0x4001,       //关闭Web小程序

        OpenWebViewRsp          = 0x5000,       //打开Web小程序返回
        CloseWebViewRsp         = 0x5001,       //关闭Web小程序返回

        /// <summary>
        /// Shares the reply range but is not the reply to any request.
        /// </summary>
        SkinInfo                = 0x5002,       //皮肤信息


    };

    /// <summary>
    /// Result codes of the rewarded ad task; -1 is a system error and 0 success.
    /// </summary>
    enum EAwardADTaskCode
    {
        EAwardADTaskCode_SysErr     = -1,  //< 系统错误
        EAwardADTaskCode_Succ       = 0,   //< 成功
        EAwardADTaskCode_NoCfg      = 1,   //< 没有激励任务
        EAwardADTaskCode_NoFinish   = 2,   //< 没有激励任务
    }
}
