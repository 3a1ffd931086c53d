namespace VelreNex.Applet
{
    /// <summary>
    /// Message codes between the UI/native side and the applet process. 0x1xxx are sent by the
    /// applet, 0x2xxx are received from native, 0x3xxx are program signals, and 0x4xxx/0x5xxx are
    /// web view requests and results. The values cross a process boundary, so existing numbers must
    /// not change.
    /// </summary>
    public enum AppletMsgType
    {
        /// <summary>
        /// Zero is the default for an unset or unknown message.
        /// </summary>
        Unknown = 0,
        // HMessageBoxFlag.Send 
        // PARAM[CefSharp::JavascriptObjectRepository a_jsObject]
        // a_jsObject 接口里  PipeName PipeReqEventName PipeRspEventName 三个参数，代表进程通讯管道
        CefInitializeReady = 1,

        // HMessageBoxFlag.Send
        // PARAM[NULL]
        // UI 发送该消息，具体逻辑需要由 Applet 支持.
        ShowLogin = 0x1000,

        // HMessageBoxFlag.Send
        // PARAM[CefSharp::JavascriptObjectRepository a_jsObject]
        // Applet 订阅, 续订成功后，该消息会被发送，用于更新游戏道具
        UpdateSubscribe = 0x1001,

        // HMessageBoxFlag.Send
        // PARAM[IGiftItem applet_gift, RoomIdentify room, int sendNum, int sendWay]
        // Applet 赠送礼物
        SendGift = 0x1002,

        // HMessageBoxFlag.Send
        // PARAM[RoomIdentify room, GameIdentify game]
        // Applet 房间跳转
        SwitchRoom = 0x1003,

        // HMessageBoxFlag.Send
        // PARAM[string vertical, AppButtonItem.IconDataItem[] buttons]
        // Applet 按钮状态更新
        AppletButtonUpdate = 0x1004,

        // HMessageBoxFlag.Send
        // PARAM[string vertical, int icon, int hotstate]
        // Applet 按钮热区更新
        AppletButtonHotState = 0x1005,

        // HMessageBoxFlag.Send
        // PARAM[string vertical, Dictionary<string, string> metaInfo]
        // Applet 请求弹窗
        PopupGuideWin = 0x1006,

        // HMessageBoxFlag.Send
        // PARAM[string transInfo]
        // Applet 请求线路切换
        SwitchLine = 0x1007,

        // HMessageBoxFlag.Send
        // PARAM[GetUnionIdReq req]
        // Applet 请求 FL
        GetUnionId = 0x1008,

        // HMessageBoxFlag.Send
        // PARAM[uint metricCode, string metricInfo]
        // Applet 请求 FL
        ReportMetric = 0x1009,

        // HMessageBoxFlag.Send
        // PARAM[List<ZenterixNet.ReportMetricInfo> metricInfos]
        // Applet 请求 FL
        ReportMultiMetric = 0x100A,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 定时心跳消息
        HeartBeat = 0x100B,

        // HMessageBoxFlag.Send
        // PARAM[null]
        RecvLocalMessage = 0x100C,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 用户订阅
        Subscribe = 0x100D,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 通知游戏免登陆地址
        WebTokenUrlReq = 0x100E,

        // HMessageBoxFlag.Send
        // PARAM[string page]
        // Applet 通知主站道具列表
        GetPropListReq = 0x100F,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 通知主站获取连线用户
        GetJoinMicUserListReq = 0x1010,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 通知主站获取赠送用户
        GetSendGiftUser = 0x1011,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 通知主站设置赠送用户
        SetSendGiftUser = 0x1012,

        // HMessageBoxFlag.Send
        // PARAM[null]
        RegSendGiftUserChange = 0x1013,

        // HMessageBoxFlag.Send
        // PARAM[string callback]
        // Applet 通知主站获取native位置
        GetNativePostion = 0x1014,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 主动注册native位置
        RegistNativePostion = 0x1015,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 主动注销native位置
        UnRegistNativePostion = 0x1016,

        // HMessageBoxFlag.Send
        // PARAM[string userConfig]
        // Applet 更新世界杯小程序竞猜信息
        UpdateTigerFood = 0x1017,

        // HMessageBoxFlag.Send
        // PARAM[string position]
        // Applet 请求Native下一个ad客户端广告
        GetNextAdvertisement = 0x1018,

        // HMessageBoxFlag.Send
        // PARAM[string position]
        // Applet 请求Native上报广告
        ReportAdvertisement = 0x1019,

        // HMessageBoxFlag.Send
        // PARAM[string linetype]
        // Applet 请求Native获取当前线路
        GetCurLineReq = 0x101A,

        // HMessageBoxFlag.Send
        // PARAM[string state]
        // Applet 到外链礼物状态变化，显示应援遮罩的进度通知
        ExternalGiftStateNotice = 0x101B,

        // HMessageBoxFlag.Send
        // PARAM[AnchorInfo info]
        // Applet 通过主播UID开启拉取私信到AnchorInfo.uid 主播窗口
        ToChatImByUid = 0x101C,

        // HMessageBoxFlag.Send
        // PARAM[AnchorInfo info]
        // Applet 通过主播UID开启粉丝群,单三端互斥,直接打开专享标签
        OpenFansGroup = 0x101D,

        // HMessageBoxFlag.Send
        // PARAM[EmuAppMsg info]
        // Applet 请求Native,锁链,打开应用的通用请求
        EmuAppMsgReq = 0x101E,

        // HMessageBoxFlag.Send
        // PARAM[nodeInfo info]
        // Applet 跳转首页位置接口
        EnterHomePage = 0x101F,

        // HMessageBoxFlag.Send
        // PARAM[long pid,long sid,long uid]}
        // Applet 跳转活动中心,礼物橱窗的活动
        TaskGoHomepage = 0x1020,

        // HMessageBoxFlag.Send
        // PARAM[string]
        // Applet 跳转充值接口
        ShowRecharge = 0x1021,

        // HMessageBoxFlag.Send
        // PARAM[LiveRoomJumpInfo]
        // Applet 跳转生活区域接口
        EnterLives = 0x1022,

        // HMessageBoxFlag.Send
        // PARAM[long pid,long sid,long uid]}
        // Applet 跳转活动中心,礼物橱窗的活动2
        TaskGoAnchor = 0x1023,

        // HMessageBoxFlag.Send
        // PARAM[visit_url string]
        // Applet 游戏详情接口
        GameCentreDetailed = 0x1024,

        // HMessageBoxFlag.Send
        // PARAM[notice str]
        H5NoticeToClient = 0x1025,

        // HMessageBoxFlag.Send
        // PARAM[command str]
        // Applet 加速器通用action
        GameBoosterAction = 0x1026,

        // HMessageBoxFlag.Send
        // PARAM[boolean true]
        // Applet 开启排麦模式通告
        NoticeModeQueueup = 0x1027,

        // HMessageBoxFlag.Send
        // PARAM[boolean true]
        // Applet 收到排麦管家主动关闭指令
        NoticeModeManualClose = 0x1028,

        // HMessageBoxFlag.Send
        // PARAM[any]
        // Applet 排麦排队回复
        NoticeModeQueueout = 0x1029,

        // HMessageBoxFlag.Send
        // PARAM[string params]
        // Applet 右下角额外按钮打开任务
        OpenExtraDiyButton = 0x102A,

        // HMessageBoxFlag.Send
        // PARAM[userinfo]
        // Applet 弹幕间播放音量请求
        RefreshVolumeReq = 0x102B,

        // HMessageBoxFlag.Send
        // PARAM[AdOpenRequest]
        // Applet 打开原生广告
        OpenAdReq = 0x102C,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 打开tv面板
        OpenTVPanel = 0x102D,

        // HMessageBoxFlag.Send
        // PARAM[WxH5GameStateRequest]
        // Applet 发送h5游戏状态，是否允许跳转游戏
        OpenWXGameState = 0x102E,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 请求应援页效果性能环境信息
        AdvEnvInfoReq = 0x102F,

        // HMessageBoxFlag.Send
        // PARAM[WxH5RequestInfo]
        // Applet 打开微信导出游戏
        OpenH5WXApplet = 0x1030,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 请求订阅状态列表
        GetSubscribeListReq = 0x1031,

        // HMessageBoxFlag.Send
        // PARAM[string `OnSeiChange`]
        // Applet 注册Sei改变
        RegistSeiChange = 0x1032,

        // HMessageBoxFlag.Send
        // PARAM[string `OnSeiChange`]
        // Applet 反注册Sei改变
        UnRegistSeiChange = 0x1033,

        // HMessageBoxFlag.Send
        // PARAM[Dict]
        // Applet 上报反外挂
        WXAppletStartReport = 0x1034,

        // HMessageBoxFlag.Send
        // PARAM[null]
        // Applet 主动请求背包
        GetUserCardPackage = 0x1035,

        // HMessageBoxFlag.Send
        // PARAM[Dictionary]
        // Applet 主动请求背包列表变化
        RegistUserCardPackage = 0x1036,

        // HMessageBoxFlag.Send
        // PARAM[Dictionary]
        // Applet 反注册背包列表变化
        UnRegistUserCardPackage = 0x1037,

        // HMessageBoxFlag.Send
        // PARAM[ActivityListRsp]
        // Applet 主动请求活动中心列表
        CheckActivityRsp = 0x1038,

        // HMessageBoxFlag.recv
        // PARAM[JavascriptObjectRepository WebObject]
        // 该消息通知 UI， WebObject对象已经创建，可以加载附 加的 js 脚本，如测试时的 pc_test.js
        InitializedWindow = 0x2000,

        // HMessageBoxFlag.recv
        // PARAM[bool bLogined]
        // 用户登录状态改变通知
        LoginChange = 0x2001,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 用户开播通知, 在开播成功之前不会发送该通知
        BeginLiving = 0x2002,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // null 请求 用户信息
        UserInfo = 0x2003,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 请求 用户等级
        UserLevel = 0x2004,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 请求 用户贵族
        UserNoble = 0x2005,

        // HMessageBoxFlag.recv
        // PARAM[List<IGiftItem> prop_list]
        // 请求 道具列表
        BeginPropList = 0x2006,

        // HMessageBoxFlag.recv
        // PARAM[uint subscribeCount]
        // Applet 收到订阅数变更通知
        UpdateSubscribeCount = 0x2007,

        // HMessageBoxFlag.recv
        // PARAM[uint subscribeCount]
        // Applet 收到订阅数变更通知
        UpdateSubscribeState = 0x2008,

        // HMessageBoxFlag.recv
        // PARAM[string]
        // Applet 收到 "打开小程序" 协议
        OpenApplet = 0x2009,

        // HMessageBoxFlag.Recv
        // PARAM[GetGiftItem giftItem]
        // String id
        // 送达礼物请求回包
        SendGiftRsp = 0x200A,

        // HMessageBoxFlag.recv
        // PARAM[uint line_index]
        // 直播线路改变通知
        LiveStreamLine = 0x200B,

        // HMessageBoxFlag.recv
        // PARAM[uint iResult, string openId, string appId, string unionId]
        // 获取 FL 回包
        GetUnionIdRsp = 0x200C,

        // HMessageBoxFlag.recv
        // PARAM[string window_tag]
        // Applet 请求打开窗口
        UpdateToolWindow = 0x200D,

        // HMessageBoxFlag.recv
        // PARAM [List<IMediaInfo> media_info]
        AnchorBeginLive = 0x200E,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 请求 免登陆webtokenurl
        WebTokenUrlRsp = 0x200F,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 请求 道具列表
        GetPropListRsp = 0x2010,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 请求 连麦用户列表
        GetJoinMicUserListRsp = 0x2011,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 请求 赠送用户
        GetSendGiftUserRsp = 0x2012,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 赠送用户修改完成通知
        SetSendGiftUserRsp = 0x2013,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 赠送用户改变通知
        SendGiftUserChangeNotice = 0x2014,

        // HMessageBoxFlag.Recv
        MainAppExit = 0x2015,

        // HMessageBoxFlag.Recv
        // PARAM[POINT win_pos]
        // Native 通知native位置的变化
        NativePostionNotice = 0x2016,

        // HMessageBoxFlag.Recv
        // PARAM[is_company]
        // Native 通知当前主播是否是公会主播
        IsCompanyNotice = 0x2017,

        // HMessageBoxFlag.Recv
        // PARAM[is_has_video]
        // Native 通知当前主播是否播放视频
        IsHasVideoNotice = 0x2018,

        // HMessageBoxFlag.Recv
        // PARAM[AdOpenRequest]
        // Native 通知原生UI，展示广告信息
        ShowAdvertisement = 0x2019,

        // HMessageBoxFlag.Recv
        // PARAM[null]
        // Native 通知原生全屏应援!!
        FullScreen = 0x201A,

        // HMessageBoxFlag.Recv
        // PARAM[true]
        // Native 打开充值通知
        Recharge = 0x201B,

        // HMessageBoxFlag.Recv
        // PARAM[true null]
        // Native 打购买表情包通知
        BuyEmoticon = 0x201C,

        // HMessageBoxFlag.Recv
        // PARAM[AppletFilterData data]
        // Native applet过滤数据发送
        AppletFilter = 0x201D,

        // HMessageBoxFlag.Recv
        // PARAM[AppletServerConfig config]
        // Native applet服务器配置
        AppletServerConfig = 0x201E,

        // HMessageBoxFlag.Recv
        // PARAM[JavascriptObjectRepository WebObject, Rectangle appletRect]
        // 该消息通知 UI， WebObject对象已经创建，可以加载附 加的 js 脚本，如测试时的 pc_test.js
        OpenInnerApplet = 0x201F,

        // HMessageBoxFlag.recv
        // CloseInnerApplet该接口是native向Web发出的接口.
        // 通知前端用于处理前端回退或退出
        // Parms[string(json) exitReason]
        // Return[void]
        // exitReason={type:[0:系统获取当前Applet退出原因,1:applet应用主动通知Native退出].
        // 通知前端本进程要被强制关闭
        CloseInnerApplet = 0x2020,

        // OnClose该接口用于native向applet通知本进程要被强制关闭
        // 通知前端本进程要被强制关闭
        // Parms[nil]
        // Return[void]
        OnCloseInnerApplet = 0x2021,

        //OnAppletPipeConnected该接口用于native向applet通知管道已连接好
        // Parms[nil]
        // Return[void]
        OnAppletPipeConnected = 0x2022,

        //OnAppletPipeDisConnected该接口用于native向applet通知管道已断开
        // Parms[nil]
        // Return[void]
        OnAppletPipeDisConnected = 0x2023,

        //SendLocalMessage Native发送本地消息
        //parms [string(json) data]
        SendLocalMessage = 0x2024,

        //OpenSdkWeb Native打开SsdkWeb信号
        //parms []
        OpenRenraVelWeb = 0x2025,

        //CloseSdkWeb Native关闭SdkWeb信号
        //parms []
        CloseRenraVelWeb = 0x2026,

        //CefSharpInfo  发送cefsharp信息到子进程中
        //string json
        CefSharpInfo = 0x2027,

        // HMessageBoxFlag.Recv
        // PARAM[true]
        // Native 关闭充值通知
        CloseRecharge = 0x2028,

        /// <summary>
        /// The reply that pairs with GetCurLineReq (0x101A).
        /// </summary>
        GetCurLineRsp = 0x2029,

        // HMessageBoxFlag.Recv
        // PARAM[PlayUnityGiftNoticRsp rsp]
        // Native 通知Applet播放Unity礼物
        PlayUnityGiftNotic = 0x202A,

        // HMessageBoxFlag.Recv
        // PARAM[integer]
        // Native 通知Unity礼物播放完成
        PlayUnityGiftFinish = 0x202B,

        // HMessageBoxFlag.Recv
        // PARAM[PlayUnityGiftConfig]
        // Native 通知Unity礼物配置
        PlayUnityGiftConfig = 0x202C,

        // HMessageBoxFlag.Recv
        // PARAM[string&json info
        // Native发送Applet的json消息
        ZalneLin = 0x202D,

        // HMessageBoxFlag.Recv
        // PARAM[CGetVapGfitInfo applet_gift, RoomIdentify room, int sendNum]
        // Native 通知获取vap礼物信息回调
        GetVapGift = 0x202E,

        // HMessageBoxFlag.Recv
        // PARAM[CommonH5Rsp commonH5Rsp]
        // Native 请求web的方法
        CommonH5 = 0x202F,

        // HMessageBoxFlag.Recv
        // PARAM[string&rid, oid, mid]
        // Native 通知悬浮小窗打开付费视频
        ShowPayVideoWnd = 0x2030,

        // HMessageBoxFlag.Recv
        // PARAM[]
        // Native通知前端face套领当前信息
        FacePerceptionInfo = 0x2031,

        // HMessageBoxFlag.Recv
        // PARAM[]
        // 更新userId到APP
        UpdataUserID = 0x2032,

        // HMessageBoxFlag.Recv
        // PARAM[string gameId, string data]
        // Native通知WeChatGame打开游戏
        OpenWXAppletGame = 0x2033,

        // HMessageBoxFlag.Recv
        // PARAM[EmuAppMsgRsp info]
        // Native返回EmuAppMsgRsp数据
        EmuAppMsgRsp = 0x2034,

        // HMessageBoxFlag.Recv
        // PARAM[position as string]
        // Native通知Applet上报了广告
        EmuAppShowAd = 0x2035,

        // HMessageBoxFlag.Recv
        //: // PARAM[]
        // native通知前端打开用户等级区域，公聊管理台等页面
        OpenUserLevelWnd = 0x2036,

        // HMessageBoxFlag.recv
        // PARAM[NoticeModeQueueRsp rsp]
        // 排麦排队应答消息
        NoticeModeQueueRsp = 0x2037,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 排麦模式开始通知
        NoticeModeShow = 0x2038,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 排麦模式结束通知
        NoticeModeHide = 0x2039,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // Applet返回是否调整弹幕间播放音量
        RefreshVolumeRsp = 0x203A,

        // HMessageBoxFlag.recv
        // PARAM[ZenterixJavascriptObject WebObject]
        // 该消息通知 UI， WebObject对象已经创建，可以加载附 加的 js 脚本，如测试时的 pc_test.js
        InitializedVideoWindow = 0x203B,

        // HMessageBoxFlag.recv
        // PARAM[AdvEnvInfoRsp rsp]
        // Applet返回应援页效果性能环境信息
        AdvEnvInfoRsp = 0x203C,

        // HMessageBoxFlag.recv
        // PARAM[SubscribeListRsp rsp]
        // Applet返回订阅状态列表
        GetSubscribeListRsp = 0x203D,

        // HMessageBoxFlag.recv
        // PARAM[Sei]
        // Native通知sei变化
        OnSeiChange = 0x203E,

        // HMessageBoxFlag.recv
        // PARAM[Msg]
        // Native通知播放状态变化
        OnMediaStateChangeNotice = 0x203F,

        // HMessageBoxFlag.recv
        // PARAM[Msg]
        // Native通知背包列表变化
        UserCardPackageUpdateNotice = 0x2040,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 活动中心列表
        CheckActivityReq = 0x2041,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // 发送Program信号
        LiveAppStart = 0x3000,

        // HMessageBoxFlag.recv
        // PARAM[stirng windowsName]
        // 发送Program信号
        LiveAppTopwnd = 0x3001,

        // HMessageBoxFlag.recv
        // PARAM[0/1, 0:未韦置出来,1:普通退出]
        // 发送Program信号
        LiveAppExit = 0x3002,

        // HMessageBoxFlag.Send
        // PARAM[HWebView.WebParam]
        // Applet 请求Native打开内嵌网页
        OpenWebViewReq = 0x4000,

        // HMessageBoxFlag.Send
        // PARAM[HWebView.WebParam]
        // Applet 请求Native关闭内嵌网页
        CloseWebViewReq = 0x4001,

        // HMessageBoxFlag.Send
        // PARAM[HWebView.Result]
        // Applet 请求Native打开内嵌网页结果
        OpenWebViewRsp = 0x5000,

        // HMessageBoxFlag.Send
        // PARAM[HWebView.Result]
        // Applet 请求Native关闭内嵌网页结果
        CloseWebViewRsp = 0x5001,

        // HMessageBoxFlag.recv
        // PARAM[null]
        // UI 通知 FX当前皮肤共变化
        SkinInfo = 0x5002,
    }
}
