/*
 * Message codes and control enums for the applet channel. AppletMsgType splits its values into
 * numeric bands: 4096, 8192, 12288, 16384 and 20480. The other enums number the net-signal, RPC
 * control, synced-window and web-control messages from 0. A message's number says which band it
 * belongs to, so a new value has to be placed in the right band.
 */
namespace VelreNex.Applet
{
    public enum AppletMsgType : int
    {
        /// <summary>
        /// CefInitializeReady is 1 and Unknown is 0 (declared further down). Every member has an
        /// explicit value, so its place in the list doesn't set its number.
        /// </summary>
        CefInitializeReady = 1,
        /// <summary>
        /// This band runs without gaps from 0x1000 (4096) to 4152. A new member here should take
        /// 4153 so it doesn't clash with an existing one.
        /// </summary>
        ShowLogin = 4096,
        UpdateSubscribe = 4097,
        SendGift = 4098,
        SwitchRoom = 4099,
        AppletButtonUpdate = 4100,
        AppletButtonHotState = 4101,
        PopupGuideWin = 4102,
        SwitchLine = 4103,
        GetUnionId = 4104,
        ReportMetric = 4105,
        ReportMultiMetric = 4106,
        HeartBeat = 4107,
        RecvLocalMessage = 4108,
        Subscribe = 4109,
        WebTokenUrlReq = 4110,
        /// <summary>
        /// Requests and responses are not a fixed distance apart. GetPropListReq 4111 pairs with
        /// GetPropListRsp 8208, a gap of 4097, but GetUnionId 4104 pairs with GetUnionIdRsp 8204, a
        /// gap of 4100. Each pair has to be mapped by name.
        /// </summary>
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
        /// The band sets the number, not the Req/Rsp suffix: CheckActivityRsp is 4152 in this band,
        /// while CheckActivityReq is 8257 in the 8192 band.
        /// </summary>
        CheckActivityRsp = 4152,
        Unknown = 0,
        /// <summary>
        /// This band runs without gaps from 0x2000 (8192) to 8257.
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
        CloseRecharge = 8232,
        GetCurLineRsp = 8233,
        PlayUnityGiftNotic = 8234,
        PlayUnityGiftFinish = 8235,
        PlayUnityGiftConfig = 8236,
        ZalneLin = 8237,
        GetVapGift = 8238,
        CommonH5 = 8239,
        ShowPayVideoWnd = 8240,
        FacePerceptionInfo = 8241,
        UpdataUserID = 8242,
        OpenWXAppletGame = 8243,
        EmuAppMsgRsp = 8244,
        EmuAppShowAd = 8245,
        OpenUserLevelWnd = 8246,
        NoticeModeQueueRsp = 8247,
        NoticeModeShow = 8248,
        NoticeModeHide = 8249,
        RefreshVolumeRsp = 8250,
        InitializedVideoWindow = 8251,
        AdvEnvInfoRsp = 8252,
        GetSubscribeListRsp = 8253,
        OnSeiChange = 8254,
        OnMediaStateChangeNotice = 8255,
        UserCardPackageUpdateNotice = 8256,
        CheckActivityReq = 8257,
        /// <summary>
        /// LiveApp messages sit in the 0x3000 band, 12288 to 12290.
        /// </summary>
        LiveAppStart = 12288,
        LiveAppTopwnd = 12289,
        LiveAppExit = 12290,
        /// <summary>
        /// Web-view requests sit at 0x4000 and their responses at 0x5000, so OpenWebViewReq 16384
        /// pairs with OpenWebViewRsp 20480. SkinInfo follows in that band.
        /// </summary>
        OpenWebViewReq = 16384,
        CloseWebViewReq = 16385,
        OpenWebViewRsp = 20480,
        CloseWebViewRsp = 20481,
        SkinInfo = 20482
    }
    /// <summary>
    /// SysErr is -1, so Succ is 0, NoCfg 1 and NoFinish 2.
    /// </summary>
    internal enum EAwardADTaskCode
    {
        EAwardADTaskCode_SysErr = -1,
        EAwardADTaskCode_Succ,
        EAwardADTaskCode_NoCfg,
        EAwardADTaskCode_NoFinish
    }
    /// <summary>
    /// Implicit values 0-4, Unknown through OnSignalled.
    /// </summary>
    public enum NetSignalMsgType : int
    {
        Unknown,
        RegisterSignal,
        UnRegisterSignal,
        WSGlobalRegister,
        OnSignalled
    }
    /// <summary>
    /// Implicit values 0-13. The shared names do not share numbers with WebControlMessageType:
    /// ResizeEvent is 7 here but 8 there, and CursorChanged is 6 here but 15 there.
    /// </summary>
    public enum RpcControlMessageType : int
    {
        Unknown,
        CreateControl,
        DestoryControl,
        CreateMMF,
        DestoryMMF,
        SetLayout,
        CursorChanged,
        ResizeEvent,
        MouseEvent,
        MouseWheelEvent,
        KeyDownEvent,
        KeyUpEvent,
        KeyPressEvent,
        OnLayoutChange
    }
    /// <summary>
    /// No base type is given, so it uses the default int. Values are 0-5.
    /// </summary>
    public enum RpcSyncWindowMsgType
    {
        Unknown,
        CreateSyncWindow,
        DestorySyncWindow,
        UpdataSyncWindow,
        SetOwnSyncWindow,
        RefreshSyncWindow
    }
    /// <summary>
    /// Implicit values from Unknown 0 up to DoWebsiteActive 23.
    /// </summary>
    public enum WebControlMessageType : int
    {
        Unknown,
        OpenUrl,
        Refresh,
        Back,
        Forward,
        ShowDevTools,
        Destory,
        CallH5Sdk,
        ResizeEvent,
        MouseEvent,
        MouseWheelEvent,
        KeyDownEvent,
        KeyUpEvent,
        KeyPressEvent,
        OnPaintChange,
        CursorChanged,
        TitleChanged,
        UrlsChanged,
        DocumentReady,
        LoadingError,
        LoadStateChange,
        DoSizeChange,
        DoCloseWebsite,
        DoWebsiteActive,
        /// <summary>
        /// The explicit 24 matches what implicit counting would give. If a member is added above
        /// it, DoWebsiteActive moves to 24 and shares that value with this one.
        /// </summary>
        DoWebsiteH5Notice = 24
    }
}
