namespace VelreNex.Applet;

/// <summary>
/// CONST_MESSAGE中定义的小程序CEF与客户端通讯需求相关的消息类型
/// </summary>
public enum AppletMsgType
{
    /// <summary>
    /// Values are exchanged with other processes as numbers, so existing values must not be
    /// renumbered.
    /// </summary>
    Unknown = 0,
    
  //一般来说每个UI只负责发送一个（REQ）对应三个状态（RSP）的消息。需要外部对接的文档可以和后端协商新增常量定义，消息转发直接复用例如ShowLogin这个msg
    #region 主程序 -> 小程序消息范围
    CefInitializeReady = 1,              //CEFSharp.dll加载成功，可以打开小程序
    /// <summary>
    /// 0x1000–0x103c are messages from the main program to the mini-app. New messages take the next
    /// free number in this range.
    /// </summary>
    ShowLogin = 0x1000,   //显示登录窗口
    /// <summary>
    /// The payload is 0 for unsubscribe and 1 for subscribe.
    /// </summary>
    UpdateSubscribe = 0x1001,   //订阅按钮状态更新 0-取消关注；1.订阅
    SendGift = 0x1002,  //赠送礼物
    SwitchRoom = 0x1003,  //切换房间
    AppletButtonUpdate = 0x1004,  //小程序按钮更新状态同步
    AppletButtonHotState = 0x1005,  //应用按钮热点状态
    PopupGuideWin = 0x1006, //小程序通知弹窗动导航
    SwitchLine = 0x1007,    // 切换直播线路
    GetUnionId = 0x1008,    //获取小程序normalid
    ReportMetric= 0x1009,// 小程序 report 用
    ReportMultiMetric = 0x100A,// 小程序 report 用 Mulit
    HeartBeat = 0x100B,         //心跳
    RecvLocalMessage = 0x100C,   //接收本地消息
    Subscribe = 0x100D,       //订阅主播
    WebTokenUrlReq = 0x100E,      //获取WebtokenUrl请求 
    GetPropListReq = 0x100F,      //获取礼物列表请求
    GetJoinMicUserListReq = 0x1010, //获取连麦用户列表请求
    GetSendGiftUser = 0x1011, //获取默认送礼者
    SetSendGiftUser = 0x1012, //设置默认送礼者
    RegSendGiftUserChange = 0x1013, //关系默认送礼者
    GetNativePostion = 0x1014, //获取小程序位置
    RegistNativePostion = 0x1015, //注册小程序位置改变通知
    UnRegistNativePostion = 0x1016, //取消注册小程序位置改变通知
    UpdateTigerFood = 0x1017, //答题小游戏获取奖励通知
    GetNextAdvertisement = 0x1018, //获取广告
    ReportAdvertisement = 0x1019, //上报广告
    GetCurLineReq = 0x101A, //线路相关
    ExternalGiftStateNotice = 0x101b, //外部送礼通知
    ToChatImByUid = 0x101c, //uid 跳转私信
    OpenFansGroup = 0x101d, //打开粉丝群
    EmuAppMsgReq  = 0x101e, //安卓模拟器消息请求
    EnterHomePage = 0x101f, //进入主页
    TaskGoHomepage = 0x1020, //去主页聊天
    ShowRecharge = 0x1021,	//唤起充值
    EnterLives = 0x1022, //进入直播
    TaskGoAnchor = 0x1023,// 任务去主播频道
    GameCentreDetailed = 0x1024,//游戏中心详情调用
    H5NoticeToClient = 0x1025,//h5向客户端发消息
    GameBoosterAction = 0x1026,//游戏加速器动作
    NoticeModeQueueup = 0x1027,//提示模式-排队
    NoticeModeManualClose = 0x1028,//提示模式-人工关闭
    NoticeModeQueueout = 0x1029,//提示模式-排队退出
    OpenExtraDiyButton = 0x102a, //显示额外diy
    RefreshVolumeReq = 0x102b,//刷新当先房间音量
    OpenAdReq = 0x102c,			//打开广告
    OpenTVPanel = 0x102d,	//打开大屏幕
    OpenWXGameState = 0x102e, // 打开小游戏biz.booster.mini
    AdvEnvInfoReq = 0x102f,         // 获取广告广告环境信息，userInfo、roomInfo等环境相关
    OpenH5WXApplet = 0x1030,	//打开实时玩着玩小程序
	GetSubscribeListReq = 0x1031,	//获取关注列表
    RegistSeiChange = 0x1032,//注册SEI内容改变通知
    UnRegistSeiChange = 0x1033,//注销SEI内容改变通知
    WXAppletStartReport = 0x1034,   //微信小程序打开上报
    GetUserCardPackage = 0x1035,    //获取用户卡包
    RegistUserCardPackage = 0x1036,//注册卡包更新通知
    UnRegistUserCardPackage = 0x1037,//注销卡包更新通知
    CheckActivityRsp = 0x1038,//检查活动返回
    GetFreamDataReq = 0x1039,		//获取数据
    MainWinZenterixAction = 0x103a,		//控制播放动作
    GetSourceDataListReq = 0x103b,  // 获取视频源数据列表
    OpenAppletCallBack = 0x103c,	//小程序打开的回调
    #endregion

    #region 小程序 -> 主程序
    /// <summary>
    /// 0x2000–0x2045 are messages from the mini-app to the main program. Each side tells the
    /// direction by the range alone.
    /// </summary>
    InitializedWindow = 0x2000,   //初始化窗口
    LoginChange = 0x2001,  //登陆状态改变
    BeginLiving = 0x2002,  //开播时的处理
    UserInfo = 0x2003,  //用户信息
    UserLevel = 0x2004, //用户等级信息
    UserNoble = 0x2005, //用户贵族信息
    BeginPropList = 0x2006, //通知小程序开始加载礼物列表
    UpdateSubscribeCount = 0x2007,  //取消关注 通知小程序关注数更新
    UpdateSubscribeState = 0x2008,  //关注 通知小程序关注数量变更
    OpenApplet = 0x2009,    //通知Mini打开小程序
    SendGiftRsp = 0x200A,   //送礼物的回应消息
    /// <summary>
    /// Uses an upper-case X hex prefix, which C# accepts; the value is still 0x200B.
    /// </summary>
    LiveStreamLine = 0X200B, //视频线路情况，切换线路返回的信息通知给小程序
    GetUnionIdRsp = 0x200C,  //获取小程序normalid
    UpdateToolWindow = 0x200D,     //需要主程序更新工具栏窗口坐标
    AnchorBeginLive = 0x200E,      //主播开播
    WebTokenUrlRsp = 0x200F,      //获取礼物并返回WebtokenUrl回复 
    GetPropListRsp = 0x2010,      //获取礼物列表返回
    GetJoinMicUserListRsp = 0x2011, //获取连麦用户列表请求
    GetSendGiftUserRsp = 0x2012, //获取送礼者返回
    SetSendGiftUserRsp = 0x2013, //设置送礼者返回
    SendGiftUserChangeNotice = 0x2014, //送礼者变化通知
    MainAppExit = 0x2015,   //主窗口退出
    NativePostionNotice = 0x2016, //位置变化通知
    IsCompanyNotice = 0x2017, //是企业号
    IsHasVideoNotice = 0x2018, //是否有视频源
    ShowAdvertisement = 0x2019, //显示广告
    FullScreen = 0x201a,// 全屏
    Recharge = 0x201b,//充值
    BuyEmoticon = 0x201c,//购买表情
    AppletFilter = 0x201d, //获取应用过滤信息
    AppletServerConfig = 0x201e,//获取应用服务器配置信息
    OpenInnerApplet = 0x201f,//打开小窗
    CloseInnerApplet = 0x2020,//关闭小窗
    OnCloseInnerApplet = 0x2021,//关闭小窗通知
    OnAppletPipeConnected = 0x2022,//Pipe connected
    OnAppletPipeDisConnected = 0x2023,//Pipe disconnected
    SendLocalMessage = 0x2024,//发送本地消息
    OpenRenraVelWeb = 0x2025,
    CloseRenraVelWeb = 0x2026,
    CefSharpInfo = 0x2027, //获取cefsharp 信息
    GetCurLineRsp = 0x2028, //当前线路
    PlayUnityGiftNotic = 0x2029, //通知小程序播放礼物开始
    PlayUnityGiftFinish = 0x202a, //通知小程序播放礼物结束
    PlayUnityGiftConfig = 0x202B, //通知小程序礼物特效配置
    ZalneLin = 0x202c, //动作响应
    GetVapGift = 0x202d, //通知其他phping 协议没有通知得到的vap 礼物id url config
    CommonH5 = 0x202e,      //通用H5通知
    ShowPayVideoWnd = 0x202f, //显示独立回放窗口
    FacePerceptionInfo = 0x2030, // 人数检测信息
    UpdataUserID = 0x2031,	//userid
    OpenWXAppletGame = 0x2032, //打开小程序游戏 ，如简易版的微信小游戏
    EmuAppMsgRsp= 0x2033, //安卓模拟器消息通知
    EmuAppShowAd = 0x2034, //安卓模拟器是否展示广告
    OpenUserLevelWnd = 0x2035,//打开等级详情
    NoticeModeQueueRsp = 0x2036,//提示模式-队列消息响应
    NoticeModeShow = 0x2037,//提示模式-打开
    NoticeModeHide = 0x2038,//提示模式-隐藏
    RefreshVolumeRsp = 0x2039,//刷新当先房间音量返回值
    InitializedVideoWindow = 0x203A,//初始化视频窗口
    AdvEnvInfoRsp = 0x203B,         //广告环境信息返回
    GetSubscribeListRsp = 0x203C,//获取订阅列表返回
    OnSeiChange = 0x203D,//SEI内容改变
    OnMediaStateChangeNotice = 0x203E,        //网页视频播放状态通知(start/stop)
    UserCardPackageUpdateNotice = 0x203F,//卡包更新通知
    /// <summary>
    /// Although named Req, it sits in the mini-app to main-program range. CheckActivityRsp is at
    /// 0x1038.
    /// </summary>
    CheckActivityReq = 0x2040,//检查活动资格
    GetFreamDataRsp = 0x2041,//BigMonitorWX通信 传数据
    UpdataStreamName = 0x2042,	//直播名
    GetSourceDataListRsp = 0x2043, // 获取视频源数据列表返回
    NoticeSourceChanged = 0x2044, // 获取视频源变化
    OpenAppletEx = 0x2045,// OpenAppletEx恢复(反向代理)
	#endregion
    /// <summary>
    /// The live app, web view and skin messages use their own ranges outside the two blocks above.
    /// </summary>
    LiveAppStart = 0x3000,
    LiveAppTopwnd = 0x3001,
    LiveAppExit = 0x3002,
	/// <summary>
	/// Web view requests use 0x4000 and responses 0x5000, keeping the same low part: open 0, close
	/// 1.
	/// </summary>
	OpenWebViewReq = 0X4000,    //打开webview
    CloseWebViewReq = 0X4001,   //关闭webview
    OpenWebViewRsp = 0X5000,    //打开webview响应
    CloseWebViewRsp = 0X5001,   //关闭webview响应
    SkinInfo = 0x5002,  //皮肤信息
}
