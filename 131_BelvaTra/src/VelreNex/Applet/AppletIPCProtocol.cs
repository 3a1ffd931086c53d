/*
 * Defines integer-coded message kinds for an applet IPC channel, result codes for an ad award
 * task, and message kinds for network signal registration. Only enums appear here, and their
 * explicit values identify each kind, so existing values must stay stable.
 */
using VelreNex;
using Wup;
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Members run contiguously from 0 to 91. A new kind should take the next unused value, and
    /// changing an existing value changes which kind a given integer decodes to.
    /// </summary>
    public enum AppletMsgType
    {
        /// <summary>
        /// Zero is default(AppletMsgType), so an unset field reads as Unknown.
        /// </summary>
        Unknown = 0,
        ShowLogin = 1,
        UpdateSubscribe = 2,
        SendGift = 3,
        SwitchRoom = 4,
        AppletButtonUpdate = 5,
        AppletButtonHotState = 6,
        PopupGuideWin = 7,
        SwitchLine = 8,
        GetUnionId = 9,//小程序请求获取联合ID
        ReportMetric = 10,
        ReportMultiMetric = 11,
        HeartBeat = 12, //心跳
        RecvLocalMessage = 13,//webcefsharp主进程通知小程序OnRecvLocalMessage
        Subscribe = 14,//订阅
        WebTokenUrlReq = 15,
        GetPropListReq = 16,
        GetJoinMicUserListReq = 17,
        GetSendGiftUser = 18,
        SetSendGiftUser = 19,
        RegSendGiftUserChange = 20,
        GetNativePostion = 21,
        RegistNativePostion = 22,
        UnRegistNativePostion = 23,
        UpdateTigerFood = 24,
        GetNextAdvertisement = 25,
        ReportAdvertisement = 26,
        GetCurLineReq = 27,
        ExternalGiftStateNotice = 28,
        ToChatImByUid = 29,
        OpenFansGroup = 30,
        EmuAppMsgReq = 31,
        EnterHomePage = 32,
        TaskGoHomepage = 33,
        ShowRecharge = 34,
        EnterLives = 35,
        TaskGoAnchor = 36,
        GameCentreDetailed = 37,

        /// <summary>
        /// A blank line splits values 1 to 37 from 38 onward. Several request kinds in the first
        /// group have a response kind of matching name in the second, such as GetPropListReq at 16
        /// and GetPropListRsp at 54.
        /// </summary>
        InitializedWindow = 38,
        LoginChange = 39,
        BeginLiving = 40,
        UserInfo = 41,
        UserLevel = 42,
        UserNoble = 43,
        BeginPropList = 44,
        UpdateSubscribeCount = 45,
        UpdateSubscribeState = 46,
        OpenApplet = 47,
        SendGiftRsp = 48,
        LiveStreamLine = 49,
        GetUnionIdRsp = 50,
        UpdateToolWindow = 51,
        AnchorBeginLive = 52,        
        WebTokenUrlRsp = 53,
        GetPropListRsp = 54,
        GetJoinMicUserListRsp = 55,
        GetSendGiftUserRsp = 56,
        SetSendGiftUserRsp = 57,
        SendGiftUserChangeNotice = 58,
        MainAppExit = 59,
        NativePostionNotice = 60,
        IsCompanyNotice = 61,
        IsHasVideoNotice = 62,
        ShowAdvertisement = 63,
        FullScreen = 64,
        Recharge = 65,
        BuyEmoticon = 66,
        AppletFilter = 67,
        AppletServerConfig = 68,
        OpenInnerApplet = 69,
        CloseInnerApplet = 70,
        OnCloseInnerApplet = 71,
        OnAppletPipeConnected = 72,
        OnAppletPipeDisConnected = 73,
        SendLocalMessage = 74,
        OpenRenraVelWeb = 75,
        CefSharpInfo = 76,
        CloseRecharge = 77,
        GetCurLineRsp = 78,
        PlayUnityGiftNotic = 79,
        PlayUnityGiftFinish = 80,
        PlayUnityGiftConfig = 81,
        ZalneLin = 82,
        GetVapGift = 83,
        CommonH5 = 84,
        ShowPayVideoWnd = 85,
        FacePerceptionInfo = 86,
		UpdataUserID = 87,
		OpenWXAppletGame = 88,	// 打开微信小游戏
		EmuAppMsgRsp = 89,		// 通用请求回包
		EmuAppShowAd = 90,		// 通知小程序进行广告请求
        OpenUserLevelWnd = 91,  //打开用户等级窗口
    }

    /// <summary>
    /// Visible only inside this assembly. -1 is a system error, 0 is success, and the positive
    /// codes mean no config or not finished.
    /// </summary>
    internal enum EAwardADTaskCode
    {
        EAwardADTaskCode_SysErr = -1,
        EAwardADTaskCode_Succ = 0,
        EAwardADTaskCode_NoCfg = 1,
        EAwardADTaskCode_NoFinish = 2,
    }

    /// <summary>
    /// Zero is again the default; register and unregister kinds are paired at 1 and 2.
    /// </summary>
    public enum NetSignalMsgType
    {
        Unknown = 0,
        RegisterSignal = 1,
        UnRegisterSignal = 2,
        WSGlobalRegister = 3,
        OnSignalled = 4,
    }
}
