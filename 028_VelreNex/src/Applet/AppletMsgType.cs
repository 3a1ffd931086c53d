namespace VelreNex.Applet
{
    /// <summary>
    /// Values are grouped into ranges by direction: requests from 0x1000, replies from 0x2000,
    /// lifecycle notices from 0x3000 and webview2 messages from 0x4000/0x5000.
    /// </summary>
    public enum AppletMsgType
    {
        //初始化CEF
        Unknown = 0,
        /// <summary>
        /// Takes the value 1 because it follows Unknown = 0.
        /// </summary>
        CefInitializeReady,

        //生成请求 Main>HyIE
        #region 生成请求
        ShowLogin = 0x1000,
        /// <summary>
        /// Members without explicit values count up from ShowLogin, so inserting one in the middle
        /// shifts every later value in the block.
        /// </summary>
        UpdateSubscribe,
        SendGift,         //送礼物
        SwitchRoom,       //切换房间
        AppletButtonUpdate,
        AppletButtonHotState,               //小程序热度变化通知
        PopupGuideWin,    //显示弹窗提示
        SwitchLine,       //切换线路
        GetUnionId,       //申请uid
        ReportMetric,     //上报一个数据
        ReportMultiMetric,      //上报多个数据
        HeartBeat,        //心跳包
        RecvLocalMessage,       //收到IE的数据
        Subscribe,              //预约场次
        WebTokenUrlReq,         //获取拼装过Token的Url
        GetPropListReq,         //获取礼物列表
        GetJoinMicUserListReq,         //获取参与PK用Uid
        GetSendGiftUser,         //获取送礼物用户
        SetSendGiftUser,        //设置送礼物用户
        RegSendGiftUserChange,  //通知送礼物用户变更
        GetNativePostion,        //返回可以附加的窗口位置信息
        RegistNativePostion,     //注册某个位置上的状态更改通知
        UnRegistNativePostion,   //取消注册某个位置上的状态更改通知
        UpdateTigerFood,         //通知虎粮变更
        GetNextAdvertisement,    //获取推荐ad视频
        ReportAdvertisement,     //上报推荐信息
        GetCurLineReq,           //获取当前线路配置信息
        ExternalGiftStateNotice, //外部礼物状态通知
        ToChatImByUid,           //进入专属客服
        OpenFansGroup,           //进入粉丝团
        EmuAppMsgReq,            //安卓游戏收到的消息
        EnterHomePage,           //跳转主页
        TaskGoHomepage,          //播放页任务指引跳首页
        ShowRecharge,            //显示充值
        EnterLives,              //播放页任务指引跳直播
        TaskGoAnchor,            //播放页任务指引跳主播自己的直播间
        GameCentreDetailed,      //游戏中心跳转
        H5NoticeToClient,        //H5互动原生化通知客户端     
        GameBoosterAction,       //游戏加速器操作
        NoticeModeQueueup,       
        NoticeModeManualClose,
        NoticeModeQueueout,
        OpenExtraDiyButton,      //额外按钮通知
        RefreshVolumeReq,        //刷新声音大小请求
        OpenAdReq,               //通知开启广告         
        OpenTVPanel,             //开启TV结果面板      
        OpenWXGameState,         //微信游戏状态
        AdvEnvInfoReq,          //媒资广告环境上报
        OpenH5WXApplet,             //H5游戏微信小游戏开关
        GetSubscribeListReq,//获取已经预约列表
        RegistSeiChange,
        UnRegistSeiChange,
        WXAppletStartReport,          //小游戏视频开始上报
        GetUserCardPackage,     //获取卡包数据
        RegistUserCardPackage,  //卡包数据刷新
        UnRegistUserCardPackage,//取消注册卡包数据
        CheckActivityRsp,//活动
        GetFreamDataReq, //抢画框
        MainWinZenterixAction, //虎牙活动透传
        GetSourceDataListReq, // 直播视频源 载入数据
        /// <summary>
        /// New requests belong before this line so that no existing value changes, and the block
        /// must stay below 0x2000.
        /// </summary>
        OpenAppletCallBack, // 打开小程序回调
        #endregion

        //消息发送 HyIE>Main
        #region 消息回复
        InitializedWindow = 0x2000, //应用初始化
        /// <summary>
        /// Counts up from InitializedWindow = 0x2000; an insertion here renumbers the rest of the
        /// replies.
        /// </summary>
        LoginChange,                //登陆状态变更
        BeginLiving,                //开播
        UserInfo,                   //用户信息
        UserLevel,                  //用户等级
        UserNoble,                  //用户贵族
        BeginPropList,              //游戏启动
        UpdateSubscribeCount,       //更新预约数量
        UpdateSubscribeState,       //更新预约状态
        OpenApplet,                 //打开小游戏
        SendGiftRsp,                //发送礼物响应
        LiveStreamLine,             //更新线路信息    
        GetUnionIdRsp,              //申请uid应答
        UpdateToolWindow,           //通知ToolWindow更新状态  
        AnchorBeginLive,            //主播开播
        WebTokenUrlRsp,             //返回拼装过Token的url
        GetPropListRsp,             //返回礼物列表
        GetJoinMicUserListRsp,             //参与PK用户
        GetSendGiftUserRsp,         //获取送礼物用户
        SetSendGiftUserRsp,         //设置送礼物用户回复
        SendGiftUserChangeNotice,  //通知送礼物用户变更
        MainAppExit,
        NativePostionNotice,        //PC客户端状态变更通知
        IsCompanyNotice,
        IsHasVideoNotice,
        ShowAdvertisement,          //显示广告界面
        FullScreen,                 //播放带推荐广告视频  
        Recharge,                   //支付通道
        BuyEmoticon,                //1V1付费，摇摇乐购买PayClientCallback
        AppletFilter,               //小程序需要显示，或隐藏
        AppletServerConfig,         //小程序服务状态关闭
        OpenInnerApplet,            //启动内置小程序
        CloseInnerApplet,           //关闭内置小程序
        OnCloseInnerApplet,         //通知内置小程序被关闭了
        OnAppletPipeConnected,         //小程序的pipe管道已经连接了
        OnAppletPipeDisConnected,      //小程序的pipe管道断开连接了
        SendLocalMessage,           //将事件发到IE上（ExecuteJavaScriptAsync）
        OpenRenraVelWeb,             //开启虎牙SDKWEB进程
        CloseRenraVelWeb,            //关闭虎牙SDKWEB进程
        CefSharpInfo,               //webview2报障信息
        GetCurLineRsp,              //返回当前线路配置信息
        PlayUnityGiftNotic,         //unity礼物播放前通知
        PlayUnityGiftFinish,        //播放unity礼物结束
        PlayUnityGiftConfig,        //unity礼物的配置
        ZalneLin,                //虎牙活动消息
        GetVapGift,                 //播放vap礼物
        CommonH5,                   //通用页面同步
        ShowPayVideoWnd,            //显示视频推荐activity
        FacePerceptionInfo,            //人脸捕捉
        UpdataUserID,             //用户信息
        OpenWXAppletGame,               //开始h5微信游戏逻辑
        EmuAppMsgRsp,               //安卓平台消息处理后的回复
        EmuAppShowAd,               //安卓平台显示广告
        OpenUserLevelWnd,           //展示用户等级相关信息或者signatrue 页面
        NoticeModeQueueRsp,         //排麦信息（数量等）
        NoticeModeShow,             //开始播放文案
        NoticeModeHide,             //关闭文案
        RefreshVolumeRsp,           //刷新音量通知
        InitializedVideoWindow,     //视频窗口打开初始化消息，2024-2-23 添加目的：为了解决视频窗口打开失败
        AdvEnvInfoRsp,          //媒资广告环境上报应答
        GetSubscribeListRsp,            //获取已经预约列表
        OnSeiChange,
        OnMediaStateChangeNotice, //游戏弹窗活动。
        UserCardPackageUpdateNotice,//卡包数据刷新
        CheckActivityReq,//活动
        GetFreamDataRsp, //抢画框
        UpdataStreamName,
        GetSourceDataListRsp, // 直播视频源 载入数据
        NoticeSourceChanged,// 直播视频源 切换
        /// <summary>
        /// The reply block must stay below 0x3000 so that it cannot overlap the lifecycle values.
        /// </summary>
        OpenAppletEx,     // 打开小程序 扩展
        #endregion

        //单向通知
        #region 生命周期
        LiveAppStart = 0x3000, // 直播app已启动
        LiveAppTopwnd = 0x3001, // 直播app已拉起
        LiveAppExit = 0x3002, // 直播app已退出
        #endregion 

        //webview2消息
        #region webview2消息
        OpenWebViewReq = 0x4000,    // 创建webview2
        CloseWebViewReq = 0x4001,    // 关闭webview2
        /// <summary>
        /// Responses use 0x5000 plus the offset of the matching request, e.g. CloseWebViewReq
        /// 0x4001 pairs with CloseWebViewRsp 0x5001.
        /// </summary>
        OpenWebViewRsp = 0x5000,    // 创建webview2响应
        CloseWebViewRsp = 0x5001,    // 关闭webview2响应
        SkinInfo = 0x5002,    // 主播换肤消息
        #endregion
    }
}
