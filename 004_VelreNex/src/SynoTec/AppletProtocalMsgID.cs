using VelreNex.Applet;

namespace SynoTec
{
    /// <summary>
    /// The iMsgType of the AppletMsg frames on the applet pipe, named by this client; each is the
    /// AppletMsgType of the message it carries (as 003's RPCType names WebControlMessageType).
    /// </summary>
    public enum AppletProtocalMsgID : int
    {
        kMsg_CefSharpInitializeReady = AppletMsgType.CefInitializeReady,
        kMsg_AppletHeartbeat = AppletMsgType.HeartBeat,
        kMsg_GSStateReq = AppletMsgType.EmuAppMsgReq,
        // No AppletMsgType names the rank whitelist request: the next free up-going id.
        kMsg_GetRankWhiteListReq = AppletMsgType.CheckActivityRsp + 1,

        kMsg_OnInitializedWindow = AppletMsgType.InitializedWindow,
        kMsg_OnLoginStateChangeNotcie = AppletMsgType.LoginChange,
        kMsg_OnBeginLiving = AppletMsgType.BeginLiving,
        kMsg_OnUserLevelInfoNotcie = AppletMsgType.UserLevel,
        kMsg_OnUserNobleInfoNotcie = AppletMsgType.UserNoble,
        kMsg_OnBeginPropListNotcie = AppletMsgType.BeginPropList,
        kMsg_OnUpdateSubscribeCount = AppletMsgType.UpdateSubscribeCount,
        kMsg_OnUpdateSubscribeState = AppletMsgType.UpdateSubscribeState,
        kMsg_OnOpenApplet = AppletMsgType.OpenApplet,
        kMsg_OnSendGiftRsp = AppletMsgType.SendGiftRsp,
        kMsg_OnUpdateStreamLine = AppletMsgType.LiveStreamLine,
        kMsg_OnGetGuardUnionIdRsp = AppletMsgType.GetUnionIdRsp,
        KMsg_OnUpdateToolWindow = AppletMsgType.UpdateToolWindow,
        KMsg_OnAnchorBeginLive = AppletMsgType.AnchorBeginLive,
        kMsg_GetRechargeWebToeknRsp = AppletMsgType.WebTokenUrlRsp,
        KMsg_OnJoinMicUserListRsp = AppletMsgType.GetJoinMicUserListRsp,
        kMsg_GetSendGiftUserRsp = AppletMsgType.GetSendGiftUserRsp,
        kMsg_SetSendGiftUserRsp = AppletMsgType.SetSendGiftUserRsp,
        kMsg_OnSendGiftUserChange = AppletMsgType.SendGiftUserChangeNotice,
        kMsg_OnExceptionQuitSignal = AppletMsgType.MainAppExit,
        kMsg_NativeLayoutNoticeReq = AppletMsgType.NativePostionNotice,
        kMsg_OnIsCompanyNoticeReq = AppletMsgType.IsCompanyNotice,
        kMsg_OnHasVideoNoticeReq = AppletMsgType.IsHasVideoNotice,
        kMsg_ShowReChargeRsp = AppletMsgType.Recharge,
        kMsg_ShowBuyEmoticon = AppletMsgType.BuyEmoticon,
        kMsg_ASFilterModeNotice = AppletMsgType.AppletFilter,
        kMsg_ServerCitInfoNotice = AppletMsgType.AppletServerConfig,
        kMsg_OnOpenInnerApplet = AppletMsgType.OpenInnerApplet,
        kMsg_OnCloseInnerApplet = AppletMsgType.CloseInnerApplet,
        kMsg_OnSendLocalMessage = AppletMsgType.SendLocalMessage,
        kMsg_OnOpenRenraVelWeb = AppletMsgType.OpenRenraVelWeb,
        kMsg_OnCloseRenraVelWeb = AppletMsgType.CloseRenraVelWeb,
        kMsg_UpdateCefSwitch = AppletMsgType.CefSharpInfo,
        kMsg_CloseReChargeRsp = AppletMsgType.CloseRecharge,
        kMsg_OnCurLineRsp = AppletMsgType.GetCurLineRsp,
        kMsg_OpenTelmeTo = AppletMsgType.ZalneLin,
        kMsg_NotifyPlayVap = AppletMsgType.GetVapGift,
        kMsg_OpenCommonH5UrlRsp = AppletMsgType.CommonH5,
        kMsg_ShowPayVideoWnd = AppletMsgType.ShowPayVideoWnd,
        kMsg_FacePerceptionNotice = AppletMsgType.FacePerceptionInfo,
        kMsg_OnUserIdPropNotice = AppletMsgType.UpdataUserID,
        kMsg_OpenWXAppletGame = AppletMsgType.OpenWXAppletGame,
        kMsg_GSStateRsp = AppletMsgType.EmuAppMsgRsp,
        kMsg_ShowAdReq = AppletMsgType.EmuAppShowAd,
        KMsg_OpenUserLevelWnd = AppletMsgType.OpenUserLevelWnd,
        KMsg_PopupNoticeRsp = AppletMsgType.NoticeModeQueueRsp,
        KMsg_PopupShowReq = AppletMsgType.NoticeModeShow,
        KMsg_PopupHideReq = AppletMsgType.NoticeModeHide,
        KMsg_OnRefreshVolumeRsp = AppletMsgType.RefreshVolumeRsp,
        kMsg_OnInitializeVideoWindow = AppletMsgType.InitializedVideoWindow,
        kMsg_AdvEnvInfoRsp = AppletMsgType.AdvEnvInfoRsp,
        KMsg_GetAllSubscribeListRsp = AppletMsgType.GetSubscribeListRsp,
        kMsg_SeiChange = AppletMsgType.OnSeiChange,
        kMsg_OnMediaStateChangeNotice = AppletMsgType.OnMediaStateChangeNotice,
        kMsg_UpdateUserCardPackage = AppletMsgType.UserCardPackageUpdateNotice,
        // No AppletMsgType names the rank resource notice: the next free notice id.
        kMsg_AppletCloseRankResourceNotice = AppletMsgType.CheckActivityReq + 1,
        kMsg_OpenWebViewReq = AppletMsgType.OpenWebViewReq,
        kMsg_CloseWebViewReq = AppletMsgType.CloseWebViewReq,
        kMsg_SkinChange = AppletMsgType.SkinInfo,
    }
}
