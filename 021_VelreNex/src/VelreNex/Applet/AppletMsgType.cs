namespace VelreNex.Applet
{
    /// <summary>
    /// Message codes are grouped by direction into blocks: 0x1000 is Composite to Applet, 0x2000 is
    /// Widget to Composite, 0x3000 is Lobby to Stream, and 0x4000 and 0x5000 carry web view
    /// requests and replies.
    /// </summary>
    public enum AppletMsgType
    {
        Unknown = 0,                        //未知消息

        // Applet-->Composite
        CefInitializeReady = 0x1,        //Cef初始化就绪

        // Composite-->Applet
        ShowLogin = 0x1000,         //打开登录窗体
        UpdateSubscribe = 0x1001,   //更新订阅数量
        SendGift = 0x1002,          //发送礼物
        SwitchRoom = 0x1003,        //切换直播房间
        AppletButtonUpdate = 0x1004,    //小程序按钮状态更新             
        AppletButtonHotState = 0x1005,    //小程序button热力状态更新   
        PopupGuideWin = 0x1006, // 弹出引导窗口 在js代码里唤起下载页
        SwitchLine = 0x1007,    //切换直播线路
        GetUnionId = 0x1008, //获取unionid
        ReportMetric = 0x1009, // Cef上报Metric
        ReportMultiMetric = 0x100A,
        HeartBeat = 0x100B,                 //心跳检测
        RecvLocalMessage = 0x100C,          // 专属小程序地址过滤
        Subscribe = 0x100D, //订阅
        WebTokenUrlReq = 0x100E, //webtoken链接

        GetPropListReq = 0x100F, //获取礼物列表

        GetJoinMicUserListReq = 0x1010, //获取连麦用户名单

        GetSendGiftUser = 0x1011, //获取赠送对象

        SetSendGiftUser = 0x1012, //切换目标用户
        RegSendGiftUserChange = 0x1013, //注册赠送对象切换

        GetNativePostion = 0x1014,
        RegistNativePostion = 0x1015,
        UnRegistNativePostion = 0x1016,

        UpdateTigerFood = 0x1017,

        GetNextAdvertisement = 0x1018, // 弹幕去广告标准位
        ReportAdvertisement = 0x1019,

        GetCurLineReq = 0x101A,
        ExternalGiftStateNotice = 0x101B,   // 配置礼物信息

        ToChatImByUid = 0x101C, // 2022/06/08 私信客户点击私信按钮

        OpenFansGroup = 0x101D, // 2022/08/18 开启铁粉界面

        EmuAppMsgReq = 0x101E, // 2022/09/09 智能体向H5插件发消息
        EnterHomePage = 0x101F,

        TaskGoHomepage = 0x1020,

        ShowRecharge = 0x1021,

        EnterLives = 0x1022,

        TaskGoAnchor = 0x1023,

        GameCentreDetailed = 0x1024,

        H5NoticeToClient = 0x1025, //H5通知客户端
        GameBoosterAction = 0x1026,

        // H5 模式排队
        NoticeModeQueueup = 0x1027,

        // H5 模式排队手动关闭
        NoticeModeManualClose = 0x1028,

        // H5 模式排队下麦
        NoticeModeQueueout = 0x1029,

        OpenExtraDiyButton = 0x102A,

        // H5 音量调节
        RefreshVolumeReq = 0x102B,

        // H5 调起广告
        OpenAdReq = 0x102C,

        // H5 打开TV面板
        OpenTVPanel = 0x102D,

        // 微游戏检测
        OpenWXGameState = 0x102E,

        // 广告环境信息
        AdvEnvInfoReq = 0x102F,

        // H5 打开小程序
        OpenH5WXApplet = 0x1030,

        /// <summary>
        /// Takes the implicit value 0x1031. The entries that follow count up to CheckActivityRsp at
        /// 0x1038, so inserting a member shifts every later code.
        /// </summary>
        GetSubscribeListReq,

        RegistSeiChange,

        UnRegistSeiChange,

        WXAppletStartReport, // 小程序点击埋点上报

        GetUserCardPackage, // 获取用户卡包信息

        RegistUserCardPackage, // 用户卡包信息推送（注册）

        UnRegistUserCardPackage, // 用户卡包信息推送（取消注册）

        /// <summary>
        /// Has the value 0x1038. The next explicit value is 0x2000, so the 0x1000 block still has
        /// room.
        /// </summary>
        CheckActivityRsp, // H5检测运营活动数据回包


        // Widget-->Composite
        InitializedWindow = 0x2000,
        LoginChange = 0x2001,
        BeginLiving = 0x2002,
        UserInfo = 0x2003,
        UserLevel = 0x2004,
        UserNoble = 0x2005,
        BeginPropList = 0x2006,
        UpdateSubscribeCount = 0x2007,
        UpdateSubscribeState = 0x2008,
        OpenApplet = 0x2009,
        SendGiftRsp = 0x200A,               //发送礼物回报
        LiveStreamLine = 0x200B,            //直播线路激活
        GetUnionIdRsp = 0x200C,
        UpdateToolWindow = 0x200D,          //更新游戏中心信息状态
        AnchorBeginLive = 0x200E,           //主播开播

        WebTokenUrlRsp = 0x200F, //请求web 回包

        GetPropListRsp = 0x2010, //获取礼物列表 回包

        GetJoinMicUserListRsp = 0x2011, //获取连麦用户名单 回包

        GetSendGiftUserRsp = 0x2012, //获取赠送目标用户 回包

        SetSendGiftUserRsp = 0x2013, //设置赠送目标用户 回包

        SendGiftUserChangeNotice = 0x2014, //赠送目标用户切换 通知回调

        MainAppExit = 0x2015, //主程序退出 通知

        NativePostionNotice = 0x2016, //通用重复打开原生界面 通知

        IsCompanyNotice = 0x2017,  // 是否公会长

        IsHasVideoNotice = 0x2018, // 是否有视频流

        ShowAdvertisement = 0x2019, // 我要搞钱 ,点击弹出广告

        FullScreen = 0x201A,  // 全屏

        Recharge = 0x201B, //充值

        BuyEmoticon = 0x201C, //充值表情专属位

        AppletFilter = 0x201D, // 专属小程序地址过滤

        AppletServerConfig = 0x201E, // 小程序专属地址配置

        OpenInnerApplet = 0x201F, // 打开内部小程序

        CloseInnerApplet = 0x2020, // 关闭内部小程序

        OnCloseInnerApplet = 0x2021, // 小程序关闭

        OnAppletPipeConnected = 0x2022, // 小程序pipe连接成功

        OnAppletPipeDisConnected = 0x2023, // 小程序pipe连接失败

        SendLocalMessage = 0x2024, // 发送消息给小程序

        OpenRenraVelWeb = 0x2025,    // 小程序请求打开sdkweb

        CloseRenraVelWeb = 0x2026,

        CefSharpInfo = 0x2027,     // CEFSHAP广播信息

        CloseRecharge = 0x2028,     //关闭充值界面

        GetCurLineRsp = 0x2029,

        PlayUnityGiftNotic = 0x202A,  // unity 礼物通知

        PlayUnityGiftFinish = 0x202B, // unity 礼物动画播放完成通知

        PlayUnityGiftConfig = 0x202C, // unity 礼物动画播放配置

        ZalneLin = 0x202D,   // 行为日志msg

        GetVapGift = 0x202E,    // 下载礼物jsonq请求

        CommonH5 = 0x202F,  // 通用H5

        ShowPayVideoWnd = 0x2030, // 显示付费视频页面

        FacePerceptionInfo = 0x2031,    // face感知返回

        UpdataUserID = 0x2032,  //UserId

        OpenWXAppletGame = 0x2033, // 请求拉起微游戏

        EmuAppMsgRsp = 0x2034, // 智能体向H5插件发消息 回包

        EmuAppShowAd = 0x2035, // H5插件向应用层请求广告

        OpenUserLevelWnd = 0x2036, // 打开等级福利界面

        // H5 模式排队
        NoticeModeQueueRsp = 0x2037,
        // H5 模式接口显示
        NoticeModeShow  = 0x2038,
        // H5 模式接口隐藏
        NoticeModeHide  = 0x2039,
        // H5 音量调节回包
        RefreshVolumeRsp = 0x203A,
        // 内嵌视频窗口初始化完成
        InitializedVideoWindow = 0x203B,

        // 广告环境信息
        AdvEnvInfoRsp = 0x203C,

        /// <summary>
        /// Takes the implicit value 0x203D. The entries that follow continue up to CheckActivityReq
        /// at 0x2041, so a member must not be inserted before the end of this run.
        /// </summary>
        GetSubscribeListRsp,

        OnSeiChange,

        OnMediaStateChangeNotice,

        UserCardPackageUpdateNotice, // 进入直播间后，个人卡包更新

        CheckActivityReq, // Composite发送运营活动数据到H5

        // Lobby-->Stream
        LiveAppStart = 0x3000,
        LiveAppTopwnd = 0x3001,
        LiveAppExit = 0x3002,

        // 安全Pack专属
        OpenWebViewReq = 0x4000,
        CloseWebViewReq = 0x4001,
        OpenWebViewRsp = 0x5000,
        CloseWebViewRsp = 0x5001,
        SkinInfo = 0x5002,
    }


    /// <summary>
    /// Result codes for ad reward tasks. Negative means a system error, 0 means success, and
    /// positive values are business failures.
    /// </summary>
    internal enum EAwardADTaskCode
    {
        /// <summary>
        /// 系统错误
        /// </summary>
        EAwardADTaskCode_SysErr = -1,
        /// <summary> 
        /// 成功
        /// </summary>
        EAwardADTaskCode_Succ = 0,
        /// <summary>
        /// 没有获取到任务配置
        /// </summary>
        EAwardADTaskCode_NoCfg = 1,
        /// <summary>
        /// 观看时长未达标
        /// </summary>
        EAwardADTaskCode_NoFinish = 2,
    }
}
