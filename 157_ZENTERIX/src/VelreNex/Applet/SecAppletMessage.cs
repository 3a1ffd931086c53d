/*
 * Fixes the numeric codes for applet messages, award ad task results, remote control messages and
 * synced-window messages. Every member has an explicit value, so adding or reordering members
 * never shifts existing numbers. Changing a value changes what any stored or exchanged int maps
 * to.
 */
namespace VelreNex.Applet
{
    /// <summary>
    /// Codes fall in two blocks: 4096 to 4138 (0x1000 upward) and 8192 to 8249 (0x2000 upward), so
    /// the block can be read from the 0x1000 and 0x2000 bits. A new member that keeps this split
    /// takes the next free number in its block, 4139 or 8250.
    /// </summary>
    public enum AppletMsgType : int
    {
        /// <summary>
        /// Unknown is also default(AppletMsgType), so an unset field reads as Unknown. Casting an
        /// int outside both blocks yields an unnamed value rather than an error.
        /// </summary>
        Unknown = 0,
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
        /// <summary>
        /// Req-named members here pair by name with Rsp members in the second block, but the gap
        /// varies: 4110 to 8207 is 4097, while 4122 to 8232 is 4110. A reply code can't be derived
        /// from a request code by one fixed offset.
        /// </summary>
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
        NoticeModeQueueup = 4133,
        NoticeModeManualClose = 4134,
        NoticeModeQueueout = 4135,
        OpenExtraDiyButton = 4136,
        RefreshVolumeReq = 4137,
        OpenAdReq = 4138,
        /// <summary>
        /// The second block starts here at 8192, and its members run without gaps up to 8249.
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
        CefSharpInfo = 8230,
        CloseRecharge = 8231,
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
    }
    /// <summary>
    /// Only EAwardADTaskCode_Succ is zero, so default(EAwardADTaskCode) reads as success, and the
    /// single negative value sits apart from the positive codes.
    /// </summary>
    internal enum EAwardADTaskCode : int
    {
        EAwardADTaskCode_SysErr = -1,
        EAwardADTaskCode_Succ = 0,
        EAwardADTaskCode_NoCfg = 1,
        EAwardADTaskCode_NoFinish = 2,
    }
    /// <summary>
    /// Runs 0 to 13 without gaps, and the input events ResizeEvent through KeyPressEvent hold 7 to
    /// 12.
    /// </summary>
    public enum RpcControlMessageType : int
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
    /// Runs 0 to 5, with Unknown again as the zero and default value.
    /// </summary>
    public enum RpcSyncWindowMsgType : int
    {
        Unknown = 0,
        CreateSyncWindow = 1,
        DestorySyncWindow = 2,
        UpdataSyncWindow = 3,
        SetOwnSyncWindow = 4,
        RefreshSyncWindow = 5,
    }
}
