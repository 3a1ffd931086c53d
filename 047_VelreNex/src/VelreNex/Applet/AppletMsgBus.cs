/*
 * Numbers the applet and player-control message types, and the result codes of an ad-award task.
 * The values fall into blocks: applet requests from 4096, player-control messages from 8192,
 * live-app messages from 12288, and webview requests and responses at 0x4000 and 0x5000.
 */
namespace VelreNex.Applet
{
    /// <summary>
    /// Every member has an explicit value, so reordering or inserting members changes no existing
    /// number. A new member needs a value that is unused within its block.
    /// </summary>
    public enum AppletMsgType
    {
        Unknown = 0,
        CefInitializeReady = 1,

        // 小程序
        ShowLogin = 4096,
        /// <summary>
        /// Request and response values sit in different blocks at no fixed distance. GetUnionId
        /// 4104 and GetUnionIdRsp 8204 are 4100 apart, while WebTokenUrlReq 4110 and WebTokenUrlRsp
        /// 8207 are 4097 apart, so a response value cannot be derived from its request by a fixed
        /// offset.
        /// </summary>
        UpdateSubscribe = 4097,
        SendGift = 4098,
        SwitchRoom = 4099,
        AppletButtonUpdate = 4100,// 外部已不再使用
        AppletButtonHotState = 4101,// 外部已不再使用
        PopupGuideWin = 4102,// 外部已不再使用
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
        CheckActivityRsp = 4152,

        // 播放器控件
        InitializedWindow = 8192,
        /// <summary>
        /// The 8192 block also holds replies such as SendGiftRsp 8202 and GetCurLineRsp 8233, not
        /// only notices.
        /// </summary>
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
        BuyEmoticon = 8220,// 已经没用了
        AppletFilter = 8221,
        AppletServerConfig = 8222,
        OpenInnerApplet = 8223,
        CloseInnerApplet = 8224,
        OnCloseInnerApplet = 8225,
        OnAppletPipeConnected = 8226,
        OnAppletPipeDisConnected = 8227,

        SendLocalMessage = 8228,// 已经没用了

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
        /// 12288 is 0x3000, which places the live-app messages in their own block after 8257.
        /// </summary>
        LiveAppStart = 12288,
        LiveAppTopwnd = 12289,
        LiveAppExit = 12290,

        /// <summary>
        /// 0x4000 is 16384 and 0x5000 is 20480. Each webview response sits 0x1000 above its
        /// request, as with OpenWebViewReq 16384 and OpenWebViewRsp 20480.
        /// </summary>
        OpenWebViewReq = 0x4000,//请求打开webview
        CloseWebViewReq = 0x4001,//请求关闭webview
        OpenWebViewRsp = 0x5000,//请求打开webview结果
        CloseWebViewRsp = 0x5001,//请求关闭webview结果

        /// <summary>
        /// SkinInfo, at 20482, is in the response block without a matching request value.
        /// </summary>
        SkinInfo = 0x5002,//皮肤信息
    }

    /// <summary>
    /// Succ is 0 and SysErr is the only negative value; NoCfg and NoFinish are positive.
    /// </summary>
    internal enum EAwardADTaskCode
    {
        EAwardADTaskCode_SysErr = -1,
        EAwardADTaskCode_Succ = 0,
        EAwardADTaskCode_NoCfg = 1,
        EAwardADTaskCode_NoFinish = 2,
    }
}
