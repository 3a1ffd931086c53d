/*
 * Message-type codes exchanged with applet windows, grouped into numbered blocks. Unknown and
 * CefInitializeReady stand alone at 0 and 1, then blocks start at 0x1000, 0x2000, 0x3000, 0x4000
 * and 0x5000. Inside each block only the first member has an explicit value, so every later member
 * is the previous value plus one. Because values follow by position, inserting or reordering a
 * member inside a block changes the value of every member after it, so new members belong at the
 * end of a block.
 */
namespace VelreNex.Applet {
    public enum AppletMsgType
    {
        /// <summary>
        /// Unknown is 0, the default for an unassigned AppletMsgType field, so a message whose type
        /// was never set reads as Unknown.
        /// </summary>
        Unknown = 0,

        /// CEF初始化完成
        CefInitializeReady = 1,

        /// 显示登陆框
        ShowLogin = 0x1000,
        /// 更新订阅小程序按钮
        UpdateSubscribe,
        // 发送礼物
        SendGift,
        // 切换房间
        SwitchRoom,
        // 更新小程序按钮
        AppletButtonUpdate,
        // 小程序按钮置灰
        AppletButtonHotState,
        // 弹出引导小窗
        PopupGuideWin,
        // 切换线路
        SwitchLine,
        // 获取unionid
        GetUnionId,
        // 打点信息
        ReportMetric,
        // 多路打点
        ReportMultiMetric,
        // 心跳
        HeartBeat,
        // 本地消息
        RecvLocalMessage,
        // 服务端通知后台可以更新角标
        Subscribe,
        // 获取小程序token url请求
        WebTokenUrlReq,
        // 获取RPC道具列表请求
        GetPropListReq,
        /// <summary>
        /// Counting from ShowLogin at 0x1000, this is the seventeenth member, so
        /// GetJoinMicUserListReq is 0x1000 + 16 = 0x1010 (4112).
        /// </summary>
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
        // WEB获取当前直播线路请求
        GetCurLineReq,
        // CMS推送小秘书应用开关
        ExternalGiftStateNotice,
        // 打开房间的私聊窗口
        ToChatImByUid,
        // 打开群聊窗口
        OpenFansGroup,
        // H5小游戏请求调用APP侧小游戏方法
        EmuAppMsgReq,
        // 请求进入小程序个人主页
        EnterHomePage,
        // 小程序任务跳转
        TaskGoHomepage,
        // 唤起虎牙支付
        ShowRecharge,
        // 下发课程数据到小程序首页——待看课
        EnterLives,
        // 小程序任务跳转
        TaskGoAnchor,
        //游戏中心直播间详情
        GameCentreDetailed,
        // H5通过app容器向RN发送消息
        H5NoticeToClient,
        // 游戏加速器操作用户
        GameBoosterAction,
        // 未排座——请求小程序展示提示
        NoticeModeQueueup,
        // 未排座——请求隐藏小程序提示
        NoticeModeManualClose,
        // 小程序内部通知客户端已经退出排座了
        NoticeModeQueueout,
        ///客户端主动打开客户开发的额外按钮
        OpenExtraDiyButton,
        ///请求刷新声量
        RefreshVolumeReq,
        ///请求打开或关闭广告
        OpenAdReq,
        //请求打开或关闭电视面板
        OpenTVPanel,
        ///通知游戏状态改变
        OpenWXGameState,
        // 小游戏获取广告所需的环境信息
        AdvEnvInfoReq,
        OpenH5WXApplet,
        /// 请求订阅列表
        GetSubscribeListReq,
        /// 服务端主动推送SEI数据给小程序
        RegistSeiChange,
        UnRegistSeiChange,
        // {"enPostType":1061,"data":"{"videoMode":1,"appName":"cdndetect","retryTimes":0,"msg":"req record file url ok","api":"getRecordFileUrl","reqTime":1624959830422,"isSuccess":1,"rspTime":1624959831031,"other":{"fileSize":116244}}"}
        WXAppletStartReport,
        // 获取个人卡包
        GetUserCardPackage,
        // 监听小程序个人卡包改变
        RegistUserCardPackage,
        UnRegistUserCardPackage,
        CheckActivityRsp,

        GetFreamDataReq,

        MainWinZenterixAction,
        /// 请求 动能活动参与人员信息 
        GetSourceDataListReq,
        /// <summary>
        /// Last member of the 0x1000 block: ShowLogin plus 60 members gives 0x103C (4156), far
        /// below 0x2000, so this block can grow without colliding with InitializedWindow.
        /// </summary>
        OpenAppletCallBack,
        // 主APP 初始化小程序小窗口
        InitializedWindow = 0x2000,
        // 登录状态变化
        LoginChange,
        // 开始直播状态变化
        BeginLiving,
        //个人信息变化
        UserInfo,
        ///个人等级变化
        UserLevel,
        // 贵族状态变化
        UserNoble,
        /// 道具状态发生变化,开始获取道具列表
        BeginPropList,
        UpdateSubscribeCount,
        UpdateSubscribeState,
        // 打开小程序页面
        OpenApplet,
        /// <summary>
        /// SendGiftRsp is 0x2000 + 10 = 0x200A; response values are not derived from their
        /// requests, for example GetPropListReq is 0x100F in the first block while GetPropListRsp
        /// is 0x2010 in this one.
        /// </summary>
        SendGiftRsp,
        // 码率、清晰度改变
        LiveStreamLine,
        // 获取unionid回包
        GetUnionIdRsp,
        // 工具条位置上下文
        UpdateToolWindow,

        // 主播开播 
        AnchorBeginLive,

        // 获取小程序token url响应
        WebTokenUrlRsp,
        // 获取道具列表响应
        GetPropListRsp,
        // 获取麦序列表
        GetJoinMicUserListRsp,
        /// 请求获取当前用户送出礼物数量
        GetSendGiftUserRsp,
        // 请求设置当前用户送出礼物数量
        SetSendGiftUserRsp,
        //送礼人序发生改变
        SendGiftUserChangeNotice,
        // 通知多人H5任务主窗口退出代码流程。
        MainAppExit,
        // 通知左右贴边提示
        NativePostionNotice,
        ///事实企业号或处于认证过程中通知
        IsCompanyNotice,
        /// 当前直播是否有视频通知
        IsHasVideoNotice,
        // 显示广告banner
        ShowAdvertisement,
        /// 播放器全屏状态通知
        FullScreen,
        ///充值成功通知
        Recharge,
        ///购买表情
        BuyEmoticon,
        ///提供过滤器
        AppletFilter,
        ///向来客户端发送服务端配置,可以重复发送
        AppletServerConfig,
        ///通知小程序打开内部小程序
        OpenInnerApplet,
        ///关闭打开的小程序
        CloseInnerApplet,
        /// 小窗内部小程序主动触发关闭事件
        OnCloseInnerApplet,
        OnAppletPipeConnected,
        OnAppletPipeDisConnected,
        SendLocalMessage,
        // 向小程序发送消息,通知打开sdk 小窗H5
        OpenRenraVelWeb,
        // 向小程序发送消息,通知关闭sdk 小窗H5
        CloseRenraVelWeb,
        CefSharpInfo,   //通知web状态
        GetCurLineRsp,
        PlayUnityGiftNotic,
        PlayUnityGiftFinish,
        PlayUnityGiftConfig,
        ZalneLin,
        GetVapGift,
        CommonH5,
        ShowPayVideoWnd,   //显示付费弹窗
        FacePerceptionInfo,//面部捕捉添加挂件ID
        UpdataUserID,
        OpenWXAppletGame,//打开微信小游戏
        EmuAppMsgRsp,
        EmuAppShowAd,
        OpenUserLevelWnd,
        // 广告状态
        NoticeModeQueueRsp,
        // 是否展示浮动窗口
        NoticeModeShow,
        NoticeModeHide,
        RefreshVolumeRsp,
        InitializedVideoWindow,
        AdvEnvInfoRsp,
        GetSubscribeListRsp,
        OnSeiChange,
        /// 当前小程序视频地址发生改变
        OnMediaStateChangeNotice,
        /// 角色的卡包更新通知
        UserCardPackageUpdateNotice,
        CheckActivityReq,
        GetFreamDataRsp,
        UpdataStreamName,
        GetSourceDataListRsp,
        NoticeSourceChanged,
        /// <summary>
        /// Last member of the 0x2000 block, at 0x2000 + 69 = 0x2045 (8261); LiveAppStart then
        /// restarts the count at 0x3000, so LiveAppTopwnd is 0x3001 and LiveAppExit is 0x3002.
        /// </summary>
        OpenAppletEx,
        /// 直播间业务发送资源准备
        LiveAppStart = 0x3000,
        // 直播间业务发送资源准备
        LiveAppTopwnd,
        // 直播间业务发送资源准备
        LiveAppExit,

        /// <summary>
        /// OpenWebViewReq is set to 0x4000, and CloseWebViewReq follows at 0x4001.
        /// </summary>
        OpenWebViewReq = 0x4000,

        CloseWebViewReq,
        /// <summary>
        /// Responses restart at 0x5000, so each web-view response is its request plus 0x1000:
        /// CloseWebViewRsp is 0x5001 against CloseWebViewReq at 0x4001.
        /// </summary>
        OpenWebViewRsp = 0x5000,
        CloseWebViewRsp,

        /// <summary>
        /// SkinInfo is set explicitly to 0x5002, the value the next implicit member after
        /// CloseWebViewRsp would get; C# accepts duplicate enum values without error, so a member
        /// added between them would silently share SkinInfo's value.
        /// </summary>
        SkinInfo = 0x5002,
    }

    internal enum EAwardADTaskCode
    {
        EAwardADTaskCode_SysErr = -1,       // 系统错误
        EAwardADTaskCode_Succ = 0,          // 领取成功
        EAwardADTaskCode_NoCfg = 1,         // 配置不存在
        EAwardADTaskCode_NoFinish = 2,      // 任务未完成
    };
}
