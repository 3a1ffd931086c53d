/*
 * Command codes for messages between H5 pages, the native side and applets, grouped by numeric
 * range so a code's direction follows from its value. H5-to-native requests run from 4096, native
 * pushes to H5 from 8192, native-to-applet calls from 12288, and web-view requests and replies
 * from 16384 and 20480. Many requests have a reply in the push range, for example WebTokenUrlReq
 * 4110 answered by WebTokenUrlRsp 8207. A new command keeps this scheme by taking the next free
 * value in its own range.
 */
namespace VelreNex.Applet
{
    /// <summary>
    /// 小程序消息事件类型定义.
    /// </summary>
    /// <remarks>根据Applet方案使用场景，划分Command范围:</remarks>
    /// <example>
    /// <br><c>[4096, 8192)</c> H5调Native侧接口.
    /// <br><c>[8192, 12288)</c> Native侧向H5侧推送事件.
    /// <br><c>[12288, 16384)</c> Native调小程序.
    /// </example>
    public enum AppletMsgType
    {
        /// <summary>
        /// Zero is the default, so an unassigned message type reads as Unknown.
        /// </summary>
        Unknown = 0,
        //初始化ready
        CefInitializeReady = 1,
        #region H5 调 Native 相关
        //_start__H5 主动调 Native 侧接口，并期望Native应答
        //呼起登录
        ShowLogin = 4096,
        /// <summary>
        /// Request codes in this region are explicit and contiguous, from ShowLogin at 4096 up to
        /// OpenAppletCallBack at 4156; giving two names one value would make them
        /// indistinguishable.
        /// </summary>
        UpdateSubscribe = 4097,
        /// <summary>
        /// SendGift (4098) gets its completion reply as SendGiftRsp (8202) in the push range.
        /// </summary>
        SendGift = 4098,
        SwitchRoom = 4099,
        AppletButtonUpdate = 4100,
        AppletButtonHotState = 4101,
        PopupGuideWin = 4102,
        SwitchLine = 4103,
        /// <summary>
        /// GetUnionId (4104) is answered by GetUnionIdRsp (8204) in the push range.
        /// </summary>
        GetUnionId = 4104,
        ReportMetric = 4105,
        ReportMultiMetric = 4106,
        HeartBeat = 4107,
        RecvLocalMessage = 4108,
        //新版小窗订阅
        Subscribe = 4109,
        //获取web-token参数
        WebTokenUrlReq = 4110,
        //获取道具列表
        GetPropListReq = 4111,
        //获取连麦用户列表
        GetJoinMicUserListReq = 4112,
        //获取当前送礼用户信息
        GetSendGiftUser = 4113,
        //设置当前送礼用户信息
        SetSendGiftUser = 4114,
        //注册送礼用户变化
        RegSendGiftUserChange = 4115,
        //获取原生指定位置坐标
        GetNativePostion = 4116,
        //注册原生位置接收变化
        RegistNativePostion = 4117,
        //反注册原生位置接收变化
        UnRegistNativePostion = 4118,
        UpdateTigerFood = 4119,
        GetNextAdvertisement = 4120,
        ReportAdvertisement = 4121,
        /// <summary>
        /// GetCurLineReq (4122) has its reply in the push range as GetCurLineRsp (8232).
        /// </summary>
        GetCurLineReq = 4122,

        //用来处理外部平台送vap礼物状态通知
        ExternalGiftStateNotice = 4123,

        //私信消息面板
        ToChatImByUid = 4124,
        
        //打开粉丝团
        OpenFansGroup = 4125,

        //模拟器app请求h5
        EmuAppMsgReq = 4126,

        //进入行业
        EnterHomePage = 4127,
        
        //行业任务Go首页
        TaskGoHomepage = 4128,
        
        //触发【充值】情 显示开通会员
	    ShowRecharge = 4129,
        
        /// <summary>
        /// EnterLives (4130) keeps the sequence unbroken between ShowRecharge (4129) and
        /// TaskGoAnchor (4131).
        /// </summary>
        EnterLives = 4130,
        
        //行业任务go主播
        TaskGoAnchor = 4131,
        
        GameCentreDetailed = 4132,
        
        //H5给客户端发送通知，支持多种
        H5NoticeToClient = 4133,
        
        //游戏加速器
        GameBoosterAction = 4134,
        
        //推送窗口，抢位成功
        NoticeModeQueueup = 4135,
        
        //推送窗口，用户退出
        NoticeModeManualClose = 4136,
        
        //推送窗口，抢位失败
        NoticeModeQueueout = 4137,
        
        //最后一帧贴片，打开额外的按钮
        OpenExtraDiyButton = 4138,
        
        //减少应用宝等三方平台带入渠道号
        RefreshVolumeReq = 4139,

        //打开指定广告
        OpenAdReq = 4140,

        OpenTVPanel = 4141,

        //vr设备打开微信小游戏时，需要满足这些条件下打开，网络必须是4g或者wifi

        OpenWXGameState = 4142,
        
        //广告环境信息
        AdvEnvInfoReq = 4143,
        
        //打开钉钉，微信小程序
        OpenH5WXApplet=4144,
        
        //获取subscribe列表
        GetSubscribeListReq = 4145,

        //注册Sei通知
        RegistSeiChange = 4146,

        //反注册Sei通知
        UnRegistSeiChange = 4147,

        //通知一下进了微信小程序游戏
        WXAppletStartReport = 4148,

        //获取身份卡道具列表
        GetUserCardPackage = 4149,

        //注册身份卡道具更新通知
        RegistUserCardPackage = 4150,

        //反注册身份卡道具更新通知
        UnRegistUserCardPackage = 4151,

        //检查主播是否处于语聊房活动中
        CheckActivityRsp = 4152,

        //2023-09-12 获取WSBullet剧幕信息
        GetFreamDataReq = 4153,

        //2023-10-20 新增，主界面通知
        MainWinZenterixAction = 4154,

        //获取视频源列表
        GetSourceDataListReq = 4155,

        /// <summary>
        /// Highest request code here; a new H5-to-native command would take 4157, well below the
        /// 8192 push range.
        /// </summary>
        OpenAppletCallBack = 4156,
        #endregion
        #region Native 调 H5 相关
        //_start__Native 侧主动向 H5 推送事件
        //初始化窗口OK
        InitializedWindow = 8192,
        //登陆态发生变化
        LoginChange = 8193,
        // 开播
        BeginLiving = 8194,
        // 用户信息
        UserInfo = 8195,
        //登录用户等级
        UserLevel = 8196,
        //登录用户贵族等级
        UserNoble = 8197,
        //开始获取道具列表信息
        BeginPropList = 8198,
        //更新用户订阅数量
        UpdateSubscribeCount = 8199,
        //更新用户订阅状态
        UpdateSubscribeState = 8200,
        /// <summary>
        /// OpenApplet (8201) is a native push, distinct from OpenInnerApplet (8223) and
        /// OpenAppletEx (8261).
        /// </summary>
        OpenApplet = 8201,
        //送礼结束回调
        SendGiftRsp = 8202,
        //直播流线路
        LiveStreamLine = 8203,
        //获取UnionId结果回调
        GetUnionIdRsp = 8204,
        //工具窗口
        UpdateToolWindow = 8205,
        //主播开播的通知
        AnchorBeginLive = 8206,

        /// web-token参数返回H5
        WebTokenUrlRsp = 8207,

        /// 获取道具列表返回结果
        GetPropListRsp = 8208,

        /// 获取连麦用户列表返回结果
        GetJoinMicUserListRsp = 8209,

        /// 获取当前送礼用户信息返回
        GetSendGiftUserRsp = 8210,

        /// 设置当前送礼用户信息返回
        SetSendGiftUserRsp = 8211,

        /// 通知送礼用户变化情况
        SendGiftUserChangeNotice = 8212,

        ///主程序退出
        MainAppExit = 8213,

        /// 主侧定位坐标位置通知
        NativePostionNotice = 8214,

        ///酬金部落路线(0:普通;1:酬金体系;2:约战)
        IsCompanyNotice = 8215,

        ///ifr窗口中是否正在播放小视频，播放则新增的授权弹窗由H5控制（发送这个命令后continue授权弹窗）
        IsHasVideoNotice = 8216,

        /// 预加载广告并展示
        ShowAdvertisement = 8217,
        
        /// 全屏播放
        FullScreen = 8218,
        
        /// 充值命令
        Recharge = 8219,
        
        /// 道具专属表情-开通
        BuyEmoticon = 8220,

        /// 小程序过滤
        AppletFilter = 8221,
        
        /// 小程序服务端配置
        AppletServerConfig = 8222,
	    
        /// 打开小程序
        OpenInnerApplet = 8223,

        /// 关闭小程序
        CloseInnerApplet = 8224,

        /// 小程序关闭通知
        OnCloseInnerApplet = 8225,

        /// 小程序页面连接Pipe成功的回调
        OnAppletPipeConnected = 8226,

        /// 小程序页面断开Pipe的回调
        OnAppletPipeDisConnected = 8227,

        /// 给小程序页面发消息AppMsg
        SendLocalMessage = 8228,
        
        /// <summary>
        /// Opening and closing use the adjacent codes 8229 and 8230.
        /// </summary>
        OpenRenraVelWeb = 8229,
        
        CloseRenraVelWeb = 8230,

        CefSharpInfo = 8231,

        //获取最新直播流线路返回回调
        GetCurLineRsp = 8232,

        //小窗播放座驾通知
        PlayUnityGiftNotic = 8233,

        //小窗播放座驾结束
        PlayUnityGiftFinish = 8234,
        
        //小窗播放座驾配置
        PlayUnityGiftConfig = 8235,
        
        //小窗打开h5
        ZalneLin = 8236,

        //获取vap座驾
        GetVapGift = 8237,

        //通用专题h5容器
        CommonH5=8238,

        ShowPayVideoWnd = 8239,
        
        //整体打开关闭开关
        FacePerceptionInfo = 8240,
        
        UpdataUserID = 8241,
        
        OpenWXAppletGame = 8242,
        
        /// 获取模拟器app请求H5,返回消息
        EmuAppMsgRsp = 8243,
        
        /// 通知H5显示广告
        EmuAppShowAd = 8244,
        
        /// 打开热度的
        OpenUserLevelWnd = 8245,
        
        //返回类型
        NoticeModeQueueRsp = 8246,

        // 通知上报机器人
        NoticeModeShow = 8247,

        // 通知关闭机器人
        NoticeModeHide = 8248,
        
        //RefreshVolumeRsp 应用宝，通知H5去刷新渠道号
        RefreshVolumeRsp = 8249,

        /// 广告播放全屏小窗初始化完成
        InitializedVideoWindow = 8250,

        //获取渠道返回
        AdvEnvInfoRsp = 8251,

        //请求返回subscribe列表结果
        GetSubscribeListRsp=8252,

        //收到主播发送Sei消息通知
        OnSeiChange = 8253,

        ///可交互学堂通知
        OnMediaStateChangeNotice=8254,

        // 身份卡道具更新通知
        UserCardPackageUpdateNotice = 8255,

        //检查主播是否处于语聊房活动中
        CheckActivityReq = 8256,

        //2023-09-12 反参可以抽象一个QueryRsp
        GetFreamDataRsp=8257,

        //2023-10-20 新增，主界面通知
        UpdataStreamName = 8258,
        
        /// <summary>
        /// Reply to GetSourceDataListReq (4155), placed in the push range.
        /// </summary>
        GetSourceDataListRsp = 8259,

        ///可交互学堂变化了，主要是硬件ACK到海螺了
        NoticeSourceChanged = 8260,

        /// <summary>
        /// Highest native-to-H5 push code; the next would be 8262, far below the 12288 applet
        /// range.
        /// </summary>
        OpenAppletEx = 8261,
        //_end__Native 侧主动向 H5 推送事件
        
        #endregion
        #region Native 调小程序
        //打开小程序
        LiveAppStart = 12288,
        /// <summary>
        /// Follows LiveAppStart (12288) in the native-to-applet range, one code per step.
        /// </summary>
        LiveAppTopwnd = 12289,
        LiveAppExit = 12290,
        #endregion

        #region H5 调 web/phone 相关
        /// <summary>
        /// Web-view requests start at 16384, beyond the three ranges described in the type's
        /// remarks.
        /// </summary>
        OpenWebViewReq = 16384,  
        CloseWebViewReq = 16385,  
        /// <summary>
        /// Replies sit exactly 4096 above their requests: OpenWebViewReq 16384 maps to
        /// OpenWebViewRsp 20480, and CloseWebViewReq 16385 to CloseWebViewRsp 20481.
        /// </summary>
        OpenWebViewRsp = 20480,  
        CloseWebViewRsp = 20481,  
        /// <summary>
        /// SkinInfo (20482) shares the reply range, following the two web-view replies.
        /// </summary>
        SkinInfo = 20482,   //皮肤信息

        #endregion
    }
}
