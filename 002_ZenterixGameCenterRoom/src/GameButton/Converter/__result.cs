/*
 * Maps a game's app state to what its button shows. Three WPF converters read bound values: one
 * picks the label from a built-in table unless a per-key dictionary supplies text, one chooses the
 * button's visual type, and one looks up an image URL in a dictionary keyed the same way. Each
 * converter is reached through a single lazily created instance. Label keys 0 to 10 follow the
 * state switch, and key 11 stands for the QR-code case, matching BtnTextState. Each Convert method
 * logs any exception and returns an empty string, while the enums below number the states, message
 * kinds and codes used across the program.
 */
namespace Zenterix.GameCenterRoom.GameButton.Converter
{
    /// <summary>
    /// Multi-binding converter. values[0] is the app state, meaning any object whose ToString
    /// parses as an AppStateEnum name or number. values[1] is the text style. The optional
    /// values[2] is a Dictionary&lt;int, string&gt; of configured labels, and the optional
    /// values[3] is the QR-code flag.
    /// </summary>
    public class AppStateToButtonText : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// Built on the first read of Instance. Lazy's default thread mode builds only one
        /// converter even when several threads read Instance at once.
        /// </summary>
        private static readonly System.Lazy<AppStateToButtonText> Lazy = new System.Lazy<AppStateToButtonText>(() => new AppStateToButtonText());

        public static AppStateToButtonText Instance
        {
            get { return Lazy.Value; }
        }

        /// <summary>
        /// Returns the configured label for key, or an empty string when the dictionary is null or
        /// lacks the key. Convert treats an empty or whitespace result as not configured and keeps
        /// its built-in text.
        /// </summary>
        private static string GetTextByBtnTextInfo(System.Collections.Generic.Dictionary<int, string> textVec, int key)
        {
            try
            {
                if (textVec == null || !textVec.ContainsKey(key))
                {
                    return "";
                }
                return textVec[key];
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }
        /// <summary>
        /// Reads the optional third binding value. A missing slot and a value of another type
        /// (through the as cast) both give null, which GetTextByBtnTextInfo treats as no configured
        /// labels. Convert has already rejected a null values array before calling this.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> GetBtnTextInfo(object[] values)
        {
            try
            {
                System.Collections.Generic.Dictionary<int, string> textInfo = null;
                if (values.Length > 2)
                {
                    textInfo = values[2] as System.Collections.Generic.Dictionary<int, string>;
                }
                return textInfo;
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Resolves the label in this order: the QR-code text first, then the built-in label for
        /// the state, replaced by the configured label under the state's key when that entry is not
        /// blank. For example, values {AppStateEnum.Paused, 0, {3: "X"}} gives key 3 and returns
        /// "X". Without key 3 in the dictionary, it returns the built-in label for Paused.
        /// </summary>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // With fewer than two values, no state or style is bound yet, so an empty label is
                // returned before values[1] would be indexed out of range.
                if (values == null || values.Length < 2)
                {
                    return "";
                }
                System.Collections.Generic.Dictionary<int, string> textInfo = GetBtnTextInfo(values);
                int textStyle;
                // A failed parse leaves textStyle at 0, which selects the shorter labels; only 1
                // (the number of GBtnTextStyle.Big) selects the longer ones. A null values[1]
                // throws on ToString, ends in the catch, and the result is an empty string.
                int.TryParse(values[1].ToString(), out textStyle);
                bool isQrCode = false;
                if (values.Length > 3)
                {
                    // bool.TryParse accepts "True" or "false" in any letter case but rejects "1".
                    // Anything unparsable leaves isQrCode false.
                    bool.TryParse(values[3].ToString(), out isQrCode);
                }
                // The QR-code flag overrides the state entirely. Key 11 (BtnTextState.QrCode) is
                // looked up, and a blank entry falls back to the built-in QR label, long or short
                // according to textStyle.
                if (isQrCode)
                {
                    string qrText = GetTextByBtnTextInfo(textInfo, 11);
                    if (string.IsNullOrWhiteSpace(qrText))
                    {
                        qrText = textStyle == 1 ? "手机游玩" : "扫码";
                    }
                    return qrText;
                }
                Zenterix.GameCenterRoom.Model.AppStateEnum state;
                // TryParse accepts a member name (case-sensitive) or a number string. A failed
                // parse leaves state at 0, which is None, so an unrecognised value shows the
                // download label. A number with no member, such as "42", reaches the default
                // branch and yields an empty string.
                System.Enum.TryParse<Zenterix.GameCenterRoom.Model.AppStateEnum>(values[0].ToString(), out state);
                string text;
                int textKey;
                // Each case sets both a built-in label and the key used to look up a configured
                // override. Keys 0 to 10 line up with BtnTextState (DownLoad=0 through
                // Reserved=10). States sharing a case share a key: None, DownloadError and
                // InstallError all use 0, and Installed and Running both use 5.
                switch (state)
                {
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.None:
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.DownloadError:
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.InstallError:
                        // Only the download, open, update and reserve labels depend on textStyle;
                        // the other states show the same label in both styles.
                        text = textStyle == 1 ? "立即下载" : "下载";
                        textKey = 0;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Downloading:
                        text = "暂停";
                        textKey = 1;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Downloaded:
                        text = "安装";
                        textKey = 2;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Paused:
                        text = "继续";
                        textKey = 3;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Installing:
                        text = "安装中";
                        textKey = 4;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Installed:
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Running:
                        text = textStyle == 1 ? "立即打开" : "打开";
                        textKey = 5;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Launching:
                        text = "打开中";
                        textKey = 6;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Uninstalling:
                        text = "卸载中";
                        textKey = 7;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.NeedUpdate:
                        text = textStyle == 1 ? "立即更新" : "更新";
                        textKey = 8;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Reserve:
                        text = textStyle == 1 ? "立即预约" : "预约";
                        textKey = 9;
                        break;
                    case Zenterix.GameCenterRoom.Model.AppStateEnum.Reserved:
                        text = "已预约";
                        textKey = 10;
                        break;
                    // Every named AppStateEnum member has a case above, so only a parsed number
                    // outside 0 to 13 lands here.
                    default:
                        return "";
                }
                // A configured label wins only if it contains a non-whitespace character, so an
                // entry made of spaces keeps the built-in text.
                string configuredText = GetTextByBtnTextInfo(textInfo, textKey);
                if (!string.IsNullOrWhiteSpace(configuredText))
                {
                    text = configuredText;
                }
                return text;
            }
            catch (System.Exception ex)
            {
                // An exception anywhere above is logged by its message only and becomes an empty
                // label, so the button shows no text instead of the exception reaching the
                // binding.
                LogHelper.LogError(ex.Message);
            }
            return "";
        }
        /// <summary>
        /// Returns null. There is no reverse mapping from a label back to the bound values.
        /// </summary>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Single-value converter for the button's visual type. It returns download while the state is
    /// Downloading and normal for any other parsed state. A null value or an exception gives an
    /// empty string.
    /// </summary>
    public class AppStateToButtonType : System.Windows.Data.IValueConverter
    {
        private static readonly System.Lazy<AppStateToButtonType> Lazy = new System.Lazy<AppStateToButtonType>(() => new AppStateToButtonType());

        public static AppStateToButtonType Instance
        {
            get { return Lazy.Value; }
        }

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value gives a string rather than a ButtonType, so the target receives an
                // empty string in that case.
                if (value == null)
                {
                    return "";
                }
                Zenterix.GameCenterRoom.Model.AppStateEnum state;
                // Parsing goes through ToString, so a name string, an AppStateEnum, or a
                // same-named member of another state enum (GameState uses the same names and
                // numbers) all parse. A failed parse leaves None, which yields normal.
                System.Enum.TryParse<Zenterix.GameCenterRoom.Model.AppStateEnum>(value.ToString(), out state);
                if (state == Zenterix.GameCenterRoom.Model.AppStateEnum.Downloading)
                {
                    return Zenterix.GameCenterRoom.GameButton.UI.ButtonType.download;
                }
                return Zenterix.GameCenterRoom.GameButton.UI.ButtonType.normal;
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }
        /// <summary>
        /// Returns null. No reverse mapping from ButtonType back to a state exists.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Multi-binding converter for the button's image. values[0] is the state, values[1] is a
    /// Dictionary&lt;int, string&gt; of URLs keyed like the label keys, and the optional values[2]
    /// is the QR-code flag. The flag sits at index 2 here but at index 3 in AppStateToButtonText.
    /// </summary>
    public class GameButtonImageUrlConverter : System.Windows.Data.IMultiValueConverter
    {
        private static readonly System.Lazy<GameButtonImageUrlConverter> Lazy = new System.Lazy<GameButtonImageUrlConverter>(() => new GameButtonImageUrlConverter());

        public static GameButtonImageUrlConverter Instance
        {
            get { return Lazy.Value; }
        }

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Both the state and the URL dictionary must be bound, otherwise an empty string
                // is returned.
                if (values == null || values.Length < 2)
                {
                    return "";
                }
                bool isQrCode = false;
                if (values.Length > 2)
                {
                    bool.TryParse(values[2].ToString(), out isQrCode);
                }
                Zenterix.GameCenterRoom.Model.AppStateEnum state;
                // A failed parse leaves the state at None, and the helper below still receives
                // that value.
                System.Enum.TryParse<Zenterix.GameCenterRoom.Model.AppStateEnum>(values[0].ToString(), out state);
                System.Collections.Generic.Dictionary<int, string> imageUrls = values[1] as System.Collections.Generic.Dictionary<int, string>;
                // A missing, wrong-typed or empty URL dictionary gives an empty string before any
                // key is computed.
                if (imageUrls == null || imageUrls.Count <= 0)
                {
                    return "";
                }
                // GameCenterRoomHelper.GetBtnTextState turns the state into the dictionary key.
                // The QR flag then replaces that key with 11 whatever the state is, mirroring the
                // QR branch of the label converter.
                int textState = Zenterix.GameCenterRoom.Helpers.GameCenterRoomHelper.GetBtnTextState(state);
                if (isQrCode)
                {
                    textState = 11;
                }
                // ContainsKey is checked first so a missing key gives an empty URL instead of a
                // KeyNotFoundException. For example, with the QR flag set and no entry 11, the
                // result is an empty string.
                string url = imageUrls.ContainsKey(textState) ? imageUrls[textState] : string.Empty;
                // A null entry and an empty entry both collapse to an empty string, so this path
                // does not hand null to the target.
                if (string.IsNullOrEmpty(url))
                {
                    return "";
                }
                return url;
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
namespace VelreNex.Applet
{
    /// <summary>
    /// Values fall into blocks: 0 and 1, then runs starting at 0x1000 (4096), 0x2000 (8192), 0x3000
    /// (12288), 0x4000 (16384) and 0x5000 (20480). Each run is gapless, so a new member takes the
    /// number after the last one in its block; reusing a number would make two members compare
    /// equal.
    /// </summary>
    public enum AppletMsgType
    {
        Unknown = 0,
        
        CefInitializeReady = 1,
        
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
        /// Request and response names sit in different blocks without a fixed offset.
        /// WebTokenUrlRsp minus WebTokenUrlReq is 8207 − 4110 = 4097, but GetCurLineRsp minus
        /// GetCurLineReq is 8233 − 4122 = 4111, so a response number cannot be computed from its
        /// request.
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
        
        /// <summary>
        /// The 0x2000 block starts here at 8192 and runs without gaps to 8257.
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
        /// The short 0x3000, 0x4000 and 0x5000 blocks hold three, two and three members
        /// respectively.
        /// </summary>
        LiveAppStart = 12288,
        
        LiveAppTopwnd = 12289,
        
        LiveAppExit = 12290,
        
        OpenWebViewReq = 16384,
        
        CloseWebViewReq = 16385,
        
        OpenWebViewRsp = 20480,
        
        CloseWebViewRsp = 20481,
        
        SkinInfo = 20482
    }
    
    /// <summary>
    /// Internal, so only code in the same assembly can use it. It has a negative member, so a code
    /// read as an unsigned number would not map back to SysErr (-1).
    /// </summary>
    internal enum EAwardADTaskCode
    {
        
        EAwardADTaskCode_SysErr = -1,
        
        EAwardADTaskCode_Succ = 0,
        
        EAwardADTaskCode_NoCfg = 1,
        
        EAwardADTaskCode_NoFinish = 2
    }
    
    /// <summary>
    /// Numbered 0 to 4. Unknown is 0, so it is the value an unset field of this type holds.
    /// </summary>
    public enum NetSignalMsgType
    {
        Unknown = 0,
        
        RegisterSignal = 1,
        
        UnRegisterSignal = 2,
        
        WSGlobalRegister = 3,
        
        OnSignalled = 4
    }
    
    /// <summary>
    /// Shares input-event names with WebControlMessageType but not their numbers: ResizeEvent is 7
    /// here and 8 there, and MouseEvent is 8 here and 9 there. A number must therefore be read with
    /// the enum it was written with, not cast across.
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
        
        OnLayoutChange = 13
    }
    
    /// <summary>
    /// Numbered 0 to 5, with Unknown as the default value.
    /// </summary>
    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,
        
        CreateSyncWindow = 1,
        
        DestorySyncWindow = 2,
        
        UpdataSyncWindow = 3,
        
        SetOwnSyncWindow = 4,
        
        RefreshSyncWindow = 5
    }
    
    /// <summary>
    /// Numbered without gaps from 0 to 24; Unknown (0) is what an unset field holds.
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
        
        CallH5Sdk = 7,
        
        ResizeEvent = 8,
        
        MouseEvent = 9,
        
        MouseWheelEvent = 10,
        
        KeyDownEvent = 11,
        
        KeyUpEvent = 12,
        
        KeyPressEvent = 13,
        
        OnPaintChange = 14,
        
        CursorChanged = 15,
        
        TitleChanged = 16,
        
        UrlsChanged = 17,
        
        DocumentReady = 18,
        
        LoadingError = 19,
        
        LoadStateChange = 20,
        
        DoSizeChange = 21,
        
        DoCloseWebsite = 22,
        
        DoWebsiteActive = 23,
        
        DoWebsiteH5Notice = 24
    }
}
namespace VelreNex.AudioRoom
{
    /// <summary>
    /// The name SecPackType also exists in VelreNex.MultiViewWatch with other members. The two are
    /// distinct types, so a file importing both namespaces must qualify which one it means.
    /// </summary>
    public enum SecPackType
    {
        
        kSecPackTypeUpdateUserId = 0,
        
        kSecPackTypeAppCommonData = 1,
        
        kSecPackTypeLogOut = 2,
        
        kSecDownloadRsp = 3,
        
        kSecPresenterVerifyUrl = 4
    }
    
    /// <summary>
    /// Backed by uint instead of int, so no member can be negative.
    /// </summary>
    public enum SharedMessage : uint
    {
        
        kSharedMessage_ApplyMic = 0
    }
}
namespace VelreNex.GameStation
{
    /// <summary>
    /// Uses the same names and numbers 0 to 13 as both AppStateEnum types and CrossMsg.GameState.
    /// An integer cast or a ToString/Enum.Parse round trip therefore lands on the like-named member
    /// in any of them.
    /// </summary>
    public enum GameState
    {
        None = 0,
        
        Downloading = 1,
        
        Paused = 2,
        
        Downloaded = 3,
        
        Installing = 4,
        
        DownloadError = 5,
        
        InstallError = 6,
        
        Installed = 7,
        
        Launching = 8,
        
        Running = 9,
        
        Uninstalling = 10,
        
        NeedUpdate = 11,
        
        Reserve = 12,
        
        Reserved = 13
    }
}
namespace VelreNex.DraroRia
{
    /// <summary>
    /// 0 is the no-action default. Members 1 to 6 carry the Master_ prefix and 7 to 13 the Boss_
    /// prefix.
    /// </summary>
    public enum CMD_ACTION
    {
        
        Null_action = 0,
        
        Master_Rejection_of_orders = 1,
        
        Master_Refusal_of_refund = 2,
        
        Master_Prove_evidence = 3,
        
        Master_Confirmation_of_orders = 4,
        
        Master_Immediate_service = 5,
        
        Master_Agree_to_refund = 6,
        
        Boss_Cancellation_of_order = 7,
        
        Boss_Application_for_refund = 8,
        
        Boss_Denial_of_service = 9,
        
        Boss_Appeal = 10,
        
        Boss_Payment_of_orders = 11,
        
        Boss_Consent_service = 12,
        
        Boss_Complete_the_order = 13
    }
    
    /// <summary>
    /// Casting EAppId_GameCenter (1) or EAppId_GameRoom (4) to WeChatGame.EAppId gives a value with
    /// no named member there, and Enum.IsDefined reports false for it.
    /// </summary>
    public enum EAppId
    {
        EAppId_None = 0,
        
        EAppId_GameCenter = 1,
        
        EAppId_HomePage = 2,
        
        EAppId_ClassPage = 3,
        
        EAppId_GameRoom = 4
    }
    
    public enum PullFrom
    {
        FromNone = 0,
        
        FromSendGift = 1,
        
        FromOrderModule = 2,
        
        FromApplet = 3,
        
        FromChangeListen = 4,
        
        FromFansGroup = 5
    }
    
    /// <summary>
    /// hide is 0, so a default value of this type means hide.
    /// </summary>
    public enum ShowOrderDetailEnum
    {
        hide = 0,
        
        show = 1,
        
        update = 2
    }
}
namespace VelreNex.WelriVo
{
    /// <summary>
    /// KExtraBoxUnknown is 0 and is the default. The last member's name differs in letter case from
    /// the rest and must be written exactly that way.
    /// </summary>
    public enum ExtraBoxType
    {
        
        KExtraBoxUnknown = 0,
        
        KExtraBoxTreasureBox = 1,
        
        KExtraBoxGambleView = 2,
        
        KExtraBoxTvView = 3,
        
        KExtraBoxJYOrder = 4,
        
        KextraBoxJYRecption = 5
    }
    
    /// <summary>
    /// Internal. Default is 0, so an unset value selects it.
    /// </summary>
    internal enum MediaPlayMode
    {
        
        Default = 0,
        
        LAVFilters = 1,
        
        FFmpeg = 2
    }
    
    public enum RechargeCloseFrom
    {
        None = 0,
        
        LivingRoom = 1
    }
    
    /// <summary>
    /// AddSubscribe is 0, so an unset SubscribeType reads as add rather than delete.
    /// </summary>
    public enum SubscribeType
    {
        AddSubscribe = 0,
        
        DelSubscribe = 1
    }
    
    /// <summary>
    /// Null is 0 and is the default; the four kinds of video take 1 to 4.
    /// </summary>
    public enum VideoType
    {
        Null = 0,
        
        Live = 1,
        
        Vod = 2,
        
        HistoryReplay = 3,
        
        RealTimeReplay = 4
    }
}
namespace VelreNex.NORRORIA
{
    /// <summary>
    /// Runs from 1000 to 1018 with no zero member. default(PrimaryPackType) is therefore 0, which
    /// matches no named value; Enum.IsDefined tells it apart.
    /// </summary>
    public enum PrimaryPackType
    {
        kSecPackTypeHYLocal = 1000,
        
        kSecPackTypeDownload = 1001,
        
        kSecPackTypeNet = 1002,
        
        kSecPackTypeApplet = 1003,
        
        kSecPackTypeELRILIA = 1004,
        
        kSecPackTypeMars = 1005,
        
        kSecPackTypeAppletRpcCtrlMsg = 1006,
        
        kSecPackTypeWelrito = 1007,
        
        kSecPackTypeNetSignal = 1008,
        
        kSecPackTypeAudioRoom = 1009,
        
        kSecPackTypePrivateMessage = 1010,
        
        kSecPackTypeMultiViewWatch = 1011,
        
        kSecPackTypeVoco = 1012,
        
        kSecPackTypeSyncWindowMsg = 1013,
        
        kSecPackTypeAdvertiseVideo = 1014,
        
        kSecPackTypeExternalConfig = 1015,
        
        kSecPackTypeExternalAnchor = 1016,
        
        kSecPackTypeSoftwareReport = 1017,
        
        kSecPackTypeAppletWebViewMsg = 1018
    }
}
namespace VelreNex.SolvoVo
{
    
    /// <summary>
    /// Internal, and numbered from 1 with no zero member, so a default value is not a named entry.
    /// </summary>
    internal enum EPCEntryType
    {
        
        EPC_EntryType_PropMall = 1,
        
        EPC_EntryType_MiniGameCenter = 2,
        
        EPC_EntryType_WebPageGameCenter = 3,
        
        EPC_EntryType_H5 = 4
    }
    
    /// <summary>
    /// Numbered 1 to 5 with no zero member, so default(EPCSideBarType) is not a named value.
    /// </summary>
    public enum EPCSideBarType
    {
        
        EPC_SideBar_HomePage = 1,
        
        EPC_SideBar_Match = 2,
        
        EPC_SideBar_Hot = 3,
        
        EPC_SideBar_Video = 4,
        
        EPC_SideBar_GameCenter = 5
    }
    
    /// <summary>
    /// Numbered 1 to 5 with no zero member, like the side-bar enum above.
    /// </summary>
    public enum EPCTopBarType
    {
        
        EPC_TopBar_HomePage = 1,
        
        EPC_TopBar_GameCenter = 2,
        
        EPC_TopBar_CasualGame = 3,
        
        EPC_TopBar_CloudGame = 4,
        
        EPC_TopBar_GameBooster = 5
    }
    
    /// <summary>
    /// The page values -1100, -1200 and -1300 equal E_MiniGamePage, E_WebGamePage and
    /// E_PropMallPage in ShareGameCenterMsg.GamePageViewType, so those members match by integer
    /// cast.
    /// </summary>
    public enum GameHallChildTabEnum
    {
        eNone = 0,
        
        eH5PageTab = -1,
        
        eMiniGamePage = -1100,
        
        eWebGamePage = -1200,
        
        ePropMallPage = -1300
    }
    
    /// <summary>
    /// eAllLive is 0 and the rest are negative, in two runs: -99 to -107 and -200 to -202.
    /// </summary>
    public enum LiveRoomEnum
    {
        eAllLive = 0,
        
        eWatchLive = -99,
        
        eAllClass = -100,
        
        eMatchLive = -101,
        
        eHomePage = -102,
        
        eVocoPage = -103,
        
        eVideoPage = -104,
        
        eSubscribePage = -105,
        
        eHistoryPage = -106,
        
        eSearchPage = -107,
        
        eGamePage = -200,
        
        eMyGamePage = -201,
        
        eGameDetailPage = -202
    }
    
    /// <summary>
    /// None (0) is separate from Normal (1), so an unset state is distinguishable from a normal
    /// window.
    /// </summary>
    public enum MainWindowState
    {
        None = 0,
        
        Normal = 1,
        
        Maximize = 2,
        
        Minimize = 3
    }
    
    /// <summary>
    /// Both values are negative. C# identifiers may use any Unicode letters, so the second member
    /// is valid and is referenced by that exact name.
    /// </summary>
    public enum SpecialRommPid
    {
        eMiniWindow = -999,
        
        小窗切换到直播间 = -998
    }
}
namespace VelreNex.Welrito
{
    /// <summary>
    /// Numbered 0 to 2, with Unknown as the default.
    /// </summary>
    public enum WelritoMsgType
    {
        Unknown = 0,
        
        WelritoEvent = 1,
        
        WelritoEventWithParam = 2
    }
}
namespace VelreNex.ZenterixGameServer
{
    /// <summary>
    /// Holds aria2's JSON-RPC field names and status strings. Matching is by exact, case-sensitive
    /// text, so totalLength and TotalLength are different keys.
    /// </summary>
    public static class Aria2String
    {
        
        public const string Result = "result";
        
        public const string Status = "status";
        
        /// <summary>
        /// Active through Removed are values that the status field can hold, not keys.
        /// </summary>
        public const string Active = "active";
        
        public const string Waiting = "waiting";
        
        public const string Paused = "paused";
        
        public const string Error = "error";
        
        public const string Complete = "complete";
        
        public const string Removed = "removed";
        
        public const string Gid = "gid";
        
        /// <summary>
        /// aria2 sends lengths and speeds as decimal strings, so values under these keys need
        /// parsing before arithmetic.
        /// </summary>
        public const string TotalLength = "totalLength";
        
        public const string CompletedLength = "completedLength";
        
        public const string DownloadSpeed = "downloadSpeed";
    }
    
    /// <summary>
    /// Pipe and mutex names plus command names as string constants. Each is matched by exact text,
    /// so changing a value breaks agreement with any peer built against the old text.
    /// </summary>
    public static class GameServerApiFunc
    {
        
        /// <summary>
        /// A named pipe connects only to one opened with the identical name, so both ends must use
        /// this exact string.
        /// </summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";
        
        /// <summary>
        /// Named mutexes are shared across processes by exact name. Opening this name while another
        /// process holds it yields that same mutex rather than a new one.
        /// </summary>
        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";
        
        public const string AndroidIsEngineInstalled = "AndroidIsEngineInstalled";
        
        public const string AndroidInstallEngine = "AndroidInstallEngine";
        
        public const string AndroidUnInstallEngine = "AndroidUnInstallEngine";
        
        public const string AndroidGetInstalledEngineInfo = "AndroidGetInstalledEngineInfo";
        
        public const string AndroidGetEngineUpgradeInfo = "AndroidGetEngineUpgradeInfo";
        
        public const string AndroidUpgradeEngine = "AndroidUpgradeEngine";
        
        public const string AndroidInstallApp = "AndroidInstallApp";
        
        public const string AndroidUnInstallApp = "AndroidUnInstallApp";
        
        public const string AndroidLaunchApp = "AndroidLaunchApp";
        
        public const string AndroidCloseApp = "AndroidCloseApp";
        
        public const string AndroidGetInstalledApps = "AndroidGetInstalledApps";
        
        public const string AndroidGetRunningList = "AndroidGetRunningList";
        
        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";
        
        public const string CloudInstallEngine = "CloudInstallEngine";
        
        public const string CloudLaunchApp = "CloudLaunchApp";
        
        public const string AndroidDownloadRootPath = "AndroidDownloadRootPath";
        
        public const string AndroidDownloadAppDir = "AndroidDownloadAppDir";
        
        public const string AndroidGenerateDiagnosisFile = "AndroidGenerateDiagnosisFile";
        
        /// <summary>
        /// The Aria2* commands act on download tasks, from adding one through pausing, cancelling,
        /// starting and querying.
        /// </summary>
        public const string Aria2AddTask = "Aria2AddTask";
        
        public const string Aria2PauseTask = "Aria2PauseTask";
        
        public const string Aria2PauseAllTask = "Aria2PauseAllTask";
        
        public const string Aria2ForcePauseTask = "Aria2ForcePauseTask";
        
        public const string Aria2ForcePauseAllTask = "Aria2ForcePauseAllTask";
        
        public const string Aria2CancelTask = "Aria2CancelTask";
        
        public const string Aria2StartTask = "Aria2StartTask";
        
        public const string Aria2GetTaskInfo = "Aria2GetTaskInfo";
        
        public const string Aria2GetActiveTaskInfo = "Aria2GetActiveTaskInfo";
        
        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp";
        
        public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK";
        
        public const string AndroidStartVM = "AndroidStartVM";
        
        public const string AndroidStopVM = "AndroidStopVM";
        
        /// <summary>
        /// The Get*Event and Start* names are separate strings from the Android* commands above,
        /// even where their wording overlaps.
        /// </summary>
        public const string GetEngineInstallEvent = "GetEngineInstallEvent";
        
        public const string GetEngineUnInstallEvent = "GetEngineUnInstallEvent";
        
        public const string GetAppInstallEvent = "GetAppInstallEvent";
        
        public const string GetAppUnInstallEvent = "GetAppUnInstallEvent";
        
        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent";
        
        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent";
        
        public const string StartInstallEngine = "StartInstallEngine";
        
        public const string StartUninstallEngine = "StartUninstallEngine";
        
        public const string StartInstallApp = "StartInstallApp";
        
        public const string StartUninstallApp = "StartUninstallApp";
        
        public const string StartInstallLocalEngine = "StartInstallLocalEngine";
        
        public const string StartUpgradeLocalEngine = "StartUpgradeLocalEngine";
        
        public const string StartInstallAppV2 = "StartInstallAppV2";
    }
    
    /// <summary>
    /// None is 0, so an unset type is distinct from Response (1), EventCallBack (2) and Error (3).
    /// </summary>
    public enum ResponseCommandType
    {
        None = 0,
        
        Response = 1,
        
        EventCallBack = 2,
        
        Error = 3
    }
}
namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// D3D11 is 0, so a default RenderStrategy selects it.
    /// </summary>
    public enum RenderStrategy
    {
        D3D11 = 0,
        
        D3D9 = 1,
        
        GDI = 2
    }
    
    /// <summary>
    /// Numbered 0 to 6 without gaps. It is distinct from the AudioRoom enum of the same name.
    /// </summary>
    public enum SecPackType
    {
        kSecMultiViewWatchStartPlay = 0,
        
        kSecMultiViewWatchStopPlay = 1,
        
        kSecMultiViewWatchSetVolume = 2,
        
        kSecMultiViewWatchChangeSize = 3,
        
        kSecMultiViewWatchStreamStateNotify = 4,
        
        kSecMultiViewWatchTafPushNotice = 5,
        
        kSecMultiViewWatchChangeRenderMode = 6
    }
}
namespace VelreNex.WeChatGame
{
    /// <summary>
    /// Keeps the same numbers as DraroRia.EAppId for the members it has. 1 and 4 are left out, not
    /// renumbered.
    /// </summary>
    public enum EAppId
    {
        EAppId_None = 0,
        
        EAppId_HomePage = 2,
        
        EAppId_ClassPage = 3
    }
}
namespace Zenterix.GameCenterRoom.GameButton.UI
{
    /// <summary>
    /// normal is 0 and is the default. AppStateToButtonType produces only normal or download.
    /// </summary>
    public enum ButtonType
    {
        normal = 0,
        
        download = 1,
        
        hoverDownload = 2
    }
}
namespace Zenterix.GameCenterRoom.Model
{
    /// <summary>
    /// AppStateToButtonText's switch covers each member here. A member added without a matching
    /// case falls to that switch's default branch and gets an empty label.
    /// </summary>
    public enum AppStateEnum
    {
        None = 0,
        
        Downloading = 1,
        
        Paused = 2,
        
        Downloaded = 3,
        
        Installing = 4,
        
        DownloadError = 5,
        
        InstallError = 6,
        
        Installed = 7,
        
        Launching = 8,
        
        Running = 9,
        
        Uninstalling = 10,
        
        NeedUpdate = 11,
        
        Reserve = 12,
        
        Reserved = 13
    }

    /// <summary>
    /// No zero member, so default(GamePostStatus) is 0 and matches neither Published nor
    /// PreRelease.
    /// </summary>
    public enum GamePostStatus
    {
        Published = 1,
        PreRelease = 2
    }

    /// <summary>
    /// APPGame and MobileGame share the value 1, so they compare equal. Enum.Parse accepts both
    /// names, but ToString of 1 may return either of them.
    /// </summary>
    public enum GameTypeEnum
    {
        MobileGame = 1,
        // the app (mobile) games, as GameBtnManager names them
        APPGame = MobileGame,
        WebGame = 2,
        PCGame = 3,
        H5Game = 4,
        MiniGame = 5
    }
}
namespace ShareGameCenterMsg
{
    /// <summary>
    /// Same names and numbers as the Model AppStateEnum, but a separate type, so moving between the
    /// two needs a cast or a name round trip.
    /// </summary>
    public enum AppStateEnum
    {
        None = 0,
        
        Downloading = 1,
        
        Paused = 2,
        
        Downloaded = 3,
        
        Installing = 4,
        
        DownloadError = 5,
        
        InstallError = 6,
        
        Installed = 7,
        
        Launching = 8,
        
        Running = 9,
        
        Uninstalling = 10,
        
        NeedUpdate = 11,
        
        Reserve = 12,
        
        Reserved = 13
    }
    
    /// <summary>
    /// Keys 0 to 10 are the ones AppStateToButtonText assigns per state. QrCode (11) is the key
    /// both the label and image converters use when the QR flag is set.
    /// </summary>
    public enum BtnTextState
    {
        DownLoad = 0,
        
        Pause = 1,
        
        Install = 2,
        
        Continue = 3,
        
        Installing = 4,
        
        Open = 5,
        
        Opening = 6,
        
        Uninstalling = 7,
        
        Update = 8,
        
        Reserve = 9,
        
        Reserved = 10,
        
        QrCode = 11
    }
    
    /// <summary>
    /// Numbered 1 to 3 with no zero member, so a default value is not a named style.
    /// </summary>
    public enum GBtnStyle
    {
        GBtnStyle_BorderBg = 1,
        
        GBtnStyle_BorderTs = 2,
        
        GBtnStyle_BorderTsBg = 3
    }
    
    /// <summary>
    /// Big (1) is the number AppStateToButtonText compares textStyle against. Normal and any other
    /// number give the short labels.
    /// </summary>
    public enum GBtnTextStyle
    {
        Normal = 0,
        
        Big = 1
    }
    
    /// <summary>
    /// All non-zero pages are negative, grouped by range: -1001 and -1002, -1100 and -1101, -1200,
    /// -1300, -2001 and -2002, and -3001.
    /// </summary>
    public enum GamePageViewType
    {
        E_None = 0,
        
        E_GameRecoPage = -1001,
        
        E_MobileGamePage = -1002,
        
        E_MiniGamePage = -1100,
        
        E_MiniChessGamePage = -1101,
        
        E_WebGamePage = -1200,
        
        E_PropMallPage = -1300,
        
        E_MyGamePage = -2001,
        
        E_GameReservePage = -2002,
        
        E_GameDetailPage = -3001
    }
    
    /// <summary>
    /// Same numbers as Model.GamePostStatus, again with no zero member.
    /// </summary>
    public enum GamePostStatus
    {
        Published = 1,
        
        PreRelease = 2
    }
    
    /// <summary>
    /// GameSource_None is 0; the seven sources run from 1 to 7.
    /// </summary>
    public enum GameSource
    {
        GameSource_None = 0,
        
        GameSource_AnchorRecommend = 1,
        
        GameSource_AnchorGameCard = 2,
        
        GameSource_HomepageGamesCard = 3,
        
        GameSource_LiveRoomGameHall = 4,
        
        GameSource_GameHallDetails = 5,
        
        GameSource_LiveRoomGameBanner = 6,
        
        GameSource_RoomGameCustomMade = 7
    }
    
    /// <summary>
    /// Values 1 to 5 match Model.GameTypeEnum, so integer casts carry across. This type lacks the
    /// APPGame alias, so Enum.Parse with "APPGame" succeeds only for the Model type.
    /// </summary>
    public enum GameTypeEnum
    {
        MobileGame = 1,
        
        WebGame = 2,
        
        PCGame = 3,
        
        H5Game = 4,
        
        MiniGame = 5
    }
}
namespace ShareGameCenterMsg.CrossMsg
{
    /// <summary>
    /// All members are negative and none is 0, so a default value is not a named message type.
    /// </summary>
    public enum CrossGameMsgTypeEnum
    {
        
        InsertGame = -1,
        
        GetGame = -2,
        
        GameState = -3
    }
    
    /// <summary>
    /// Same names and numbers 0 to 13 as the other state enums in this document.
    /// </summary>
    public enum GameState
    {
        None = 0,
        
        Downloading = 1,
        
        Paused = 2,
        
        Downloaded = 3,
        
        Installing = 4,
        
        DownloadError = 5,
        
        InstallError = 6,
        
        Installed = 7,
        
        Launching = 8,
        
        Running = 9,
        
        Uninstalling = 10,
        
        NeedUpdate = 11,
        
        Reserve = 12,
        
        Reserved = 13
    }
    
    /// <summary>
    /// Get is 0 and therefore the default; Auto sits below it at -1.
    /// </summary>
    public enum GetGameCommand
    {
        Auto = -1,
        
        Get = 0,
        
        Pause = 1,
        
        Cancel = 2
    }
}
namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// None is 0, so an unreported state reads as None rather than Installing.
    /// </summary>
    public enum GSDownloadStateType
    {
        None = 0,
        
        Installing = 1,
        
        Installed = 2,
        
        Failed = 3,
        
        UserCanceled = 4
    }
    
    /// <summary>
    /// The default is None (0), not NotInstalled (1), so an unset value does not claim the app is
    /// missing.
    /// </summary>
    public enum GSInstallStateType
    {
        None = 0,
        
        NotInstalled = 1,
        
        Installing = 2,
        
        Installed = 3,
        
        InstallFailed = 4
    }

    /// <summary>
    /// None is 0 and the default, followed by Launching through AppNotFound as 1 to 4.
    /// </summary>
    public enum GSLaunchStateType
    {
        None = 0,
        
        Launching = 1,
        
        Launched = 2,
        
        Failed = 3,
        
        AppNotFound = 4
    }
    
    /// <summary>
    /// None (0) is the default; the four operations take 1 to 4.
    /// </summary>
    public enum GSOperateType
    {
        None = 0,
        
        InstallState = 1,
        
        DownloadApp = 2,
        
        LaunchApp = 3,
        
        LaunchPcGame = 4
    }
    
    /// <summary>
    /// None (0) is distinct from NotInstalled (1), so an unset result is not read as a missing
    /// game.
    /// </summary>
    public enum PCGameLaunchResultEnum
    {
        None = 0,
        
        NotInstalled = 1,
        
        LaunchSuccessful = 2,
        
        LaunchFailed = 3
    }
}
