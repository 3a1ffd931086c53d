/*
 * Declares the message codes exchanged over the applet channel. AppletMsgType covers applet
 * messages, NetSignalMsgType signal registration, RpcControlMessageType and WebControlMessageType
 * remotely hosted controls and web views, and RpcSyncWindowMsgType synchronized windows;
 * EAwardADTaskCode holds reward-ad task results. Every member has an explicit value. Reordering
 * members therefore changes no code, while editing a value changes what that member converts to
 * and from as an integer. Each enum reserves 0 for Unknown or its base case.
 */
namespace VelreNex.Applet
{
    public enum AppletMsgType
    {
        /// <summary>
        /// Zero is the default of any uninitialised field of this type, so it stands for an
        /// unrecognised message.
        /// </summary>
        Unknown = 0,
        CefInitializeReady = 1,
        /// <summary>
        /// 4096 (0x1000) opens the first block, numbered consecutively from 4096 to 4156 with no
        /// gaps. A new member of this block takes the next free number after 4156.
        /// </summary>
        ShowLogin = 4096,
        UpdateSubscribe = 4097,
        SendGift = 4098,
        SwitchRoom = 4099,
        AppletButtonUpdate = 4100,
        AppletButtonHotState = 4101,
        /// <summary>
        /// The names mark requests with Req and replies with Rsp. Pairs are split across blocks,
        /// for example GetPropListReq 4111 here with GetPropListRsp 8208 in the 0x2000 block.
        /// </summary>
        PopupGuideWin = 4102,
        SwitchLine = 4103,
        GetUnionId = 4104,
        ReportMetric = 4105,
        ReportMultiMetric = 4106,
        HeartBeat = 4107,
        RecvLocalMessage = 4108,
        Subscribe = 4109,
        WebTokenUrlReq = 4110,
        GetPropListReq = 4111,
        GetJoinMicUserListReq = 4112,
        GetSendGiftUser = 4113,
        SetSendGiftUser = 4114,
        RegSendGiftUserChange = 4115,
        GetNativePostion = 4116,
        RegistNativePostion = 4117,
        UnRegistNativePostion = 4118,
        UpdateTigerFood = 4119,
        GetNextAdvertisement = 4120,
        ReportAdvertisement = 4121,
        GetCurLineReq = 4122,
        ExternalGiftStateNotice = 4123,
        ToChatImByUid = 4124,
        OpenFansGroup = 4125,
        EmuAppMsgReq = 4126,
        EnterHomePage = 4127,
        TaskGoHomepage = 4128,
        ShowRecharge = 4129,
        EnterLives = 4130,
        TaskGoAnchor = 4131,
        GameCentreDetailed = 4132,
        H5NoticeToClient = 4133,
        GameBoosterAction = 4134,
        NoticeModeQueueup = 4135,
        NoticeModeManualClose = 4136,
        NoticeModeQueueout = 4137,
        OpenExtraDiyButton = 4138,
        RefreshVolumeReq = 4139,
        OpenAdReq = 4140,
        OpenTVPanel = 4141,
        OpenWXGameState = 4142,
        AdvEnvInfoReq = 4143,
        OpenH5WXApplet = 4144,
        GetSubscribeListReq = 4145,
        RegistSeiChange = 4146,
        UnRegistSeiChange = 4147,
        WXAppletStartReport = 4148,
        GetUserCardPackage = 4149,
        RegistUserCardPackage = 4150,
        UnRegistUserCardPackage = 4151,
        /// <summary>
        /// The pairing can run the other way: CheckActivityRsp sits in this block at 4152, and
        /// CheckActivityReq sits in the 0x2000 block at 8256.
        /// </summary>
        CheckActivityRsp = 4152,
        GetFreamDataReq = 4153,
        MainWinZenterixAction = 4154,
        GetSourceDataListReq = 4155,
        OpenAppletCallBack = 4156,
        /// <summary>
        /// 8192 (0x2000) opens the second block, numbered consecutively from 8192 to 8261.
        /// </summary>
        InitializedWindow = 8192,
        LoginChange = 8193,
        BeginLiving = 8194,
        UserInfo = 8195,
        UserLevel = 8196,
        UserNoble = 8197,
        BeginPropList = 8198,
        UpdateSubscribeCount = 8199,
        UpdateSubscribeState = 8200,
        OpenApplet = 8201,
        SendGiftRsp = 8202,
        LiveStreamLine = 8203,
        GetUnionIdRsp = 8204,
        UpdateToolWindow = 8205,
        AnchorBeginLive = 8206,
        WebTokenUrlRsp = 8207,
        GetPropListRsp = 8208,
        GetJoinMicUserListRsp = 8209,
        GetSendGiftUserRsp = 8210,
        SetSendGiftUserRsp = 8211,
        SendGiftUserChangeNotice = 8212,
        MainAppExit = 8213,
        NativePostionNotice = 8214,
        IsCompanyNotice = 8215,
        IsHasVideoNotice = 8216,
        ShowAdvertisement = 8217,
        FullScreen = 8218,
        Recharge = 8219,
        BuyEmoticon = 8220,
        AppletFilter = 8221,
        AppletServerConfig = 8222,
        OpenInnerApplet = 8223,
        CloseInnerApplet = 8224,
        OnCloseInnerApplet = 8225,
        OnAppletPipeConnected = 8226,
        OnAppletPipeDisConnected = 8227,
        SendLocalMessage = 8228,
        OpenRenraVelWeb = 8229,
        CloseRenraVelWeb = 8230,
        CefSharpInfo = 8231,
        GetCurLineRsp = 8232,
        PlayUnityGiftNotic = 8233,
        PlayUnityGiftFinish = 8234,
        PlayUnityGiftConfig = 8235,
        ZalneLin = 8236,
        GetVapGift = 8237,
        CommonH5 = 8238,
        ShowPayVideoWnd = 8239,
        FacePerceptionInfo = 8240,
        UpdataUserID = 8241,
        OpenWXAppletGame = 8242,
        EmuAppMsgRsp = 8243,
        EmuAppShowAd = 8244,
        OpenUserLevelWnd = 8245,
        NoticeModeQueueRsp = 8246,
        NoticeModeShow = 8247,
        NoticeModeHide = 8248,
        RefreshVolumeRsp = 8249,
        InitializedVideoWindow = 8250,
        AdvEnvInfoRsp = 8251,
        GetSubscribeListRsp = 8252,
        OnSeiChange = 8253,
        OnMediaStateChangeNotice = 8254,
        UserCardPackageUpdateNotice = 8255,
        CheckActivityReq = 8256,
        GetFreamDataRsp = 8257,
        UpdataStreamName = 8258,
        GetSourceDataListRsp = 8259,
        NoticeSourceChanged = 8260,
        OpenAppletEx = 8261,
        /// <summary>
        /// 12288 (0x3000) block for the live app's start, top-window and exit messages.
        /// </summary>
        LiveAppStart = 12288,
        LiveAppTopwnd = 12289,
        LiveAppExit = 12290,
        /// <summary>
        /// 16384 (0x4000) block holds web-view open and close requests. Their replies sit in the
        /// 0x5000 block from 20480, which also carries SkinInfo.
        /// </summary>
        OpenWebViewReq = 16384,
        CloseWebViewReq = 16385,
        OpenWebViewRsp = 20480,
        CloseWebViewRsp = 20481,
        SkinInfo = 20482,
    }

    /// <summary>
    /// Negative means a system error, 0 success, and positive values a specific failure: no
    /// configuration or not finished.
    /// </summary>
    internal enum EAwardADTaskCode
    {
        EAwardADTaskCode_SysErr = -1,
        EAwardADTaskCode_Succ = 0,
        EAwardADTaskCode_NoCfg = 1,
        EAwardADTaskCode_NoFinish = 2,
    }

    /// <summary>
    /// Register and unregister come in pairs. OnSignalled (5) is the delivery of a signal after
    /// registration.
    /// </summary>
    public enum NetSignalMsgType
    {
        Unknown = 0,
        RegisterSignal = 1,
        UnRegisterSignal = 2,
        WSGlobalRegister = 3,
        WSGlobalGroupsRegister = 4,
        OnSignalled = 5,
    }

    /// <summary>
    /// Values 1 to 5 manage controls, shared buffers and layout. Values 6 to 12 carry cursor,
    /// resize, mouse and keyboard events. 13 reports a layout change.
    /// </summary>
    public enum RpcControlMessageType
    {
        Unknown = 0,
        CreateControl = 1,
        DestoryControl = 2,
        CreateMMF = 3,
        DestoryMMF = 4,
        SetLayout = 5,
        CursorChanged = 6,
        ResizeEvent = 7,
        MouseEvent = 8,
        MouseWheelEvent = 9,
        KeyDownEvent = 10,
        KeyUpEvent = 11,
        KeyPressEvent = 12,
        OnLayoutChange = 13,
    }

    /// <summary>
    /// Lifecycle of a synchronized window: create, destroy, update, set owner and refresh.
    /// </summary>
    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,
        CreateSyncWindow = 1,
        DestorySyncWindow = 2,
        UpdataSyncWindow = 3,
        SetOwnSyncWindow = 4,
        RefreshSyncWindow = 5,
    }

    /// <summary>
    /// Values 1 to 8 are navigation and control commands, 9 to 14 input events, and 15 to 25
    /// page-side changes such as painting, title, address, load state and close.
    /// </summary>
    public enum WebControlMessageType
    {
        Unknown = 0,
        OpenUrl = 1,
        Refresh = 2,
        Back = 3,
        Forward = 4,
        ShowDevTools = 5,
        Destory = 6,
        Stop = 7,
        CallH5Sdk = 8,
        ResizeEvent = 9,
        MouseEvent = 10,
        MouseWheelEvent = 11,
        KeyDownEvent = 12,
        KeyUpEvent = 13,
        KeyPressEvent = 14,
        OnPaintChange = 15,
        CursorChanged = 16,
        TitleChanged = 17,
        UrlsChanged = 18,
        DocumentReady = 19,
        LoadingError = 20,
        LoadStateChange = 21,
        DoSizeChange = 22,
        DoCloseWebsite = 23,
        DoWebsiteActive = 24,
        DoWebsiteH5Notice = 25,
    }
}
