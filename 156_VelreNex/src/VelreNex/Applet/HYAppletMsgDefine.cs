/*
 * Declares the applet message kinds and, in a second namespace, one extra ZENTERIX packet code.
 * AppletMsgType numbers every member implicitly from Unknown = 0, so its codes depend on member
 * order alone.
 */
namespace VelreNex.Applet
{
    public enum AppletMsgType
    {
        /// <summary>
        /// Counting from 0, Subscribe is 14 and CloseRecharge, the last member, is 66. Adding a
        /// member anywhere but the end renumbers all that follow.
        /// </summary>
        Unknown = 0,
        ShowLogin,
        UpdateSubscribe,
        SendGift,
        SwitchRoom,
        AppletButtonUpdate,
        AppletButtonHotState,
        PopupGuideWin,
        SwitchLine,
        GetUnionId,
        ReportMetric,
        ReportMultiMetric,
        HeartBeat,
        RecvLocalMessage,
        Subscribe,          // для некоторых лайв комнат из списка подписок подписаться/отписаться  
        WebTokenUrlReq,
        GetPropListReq,        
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
        InitializedWindow,
        LoginChange,
        BeginLiving,
        UserInfo,
        UserLevel,
        UserNoble,
        BeginPropList,
        UpdateSubscribeCount,
        UpdateSubscribeState,
        OpenApplet,
        SendGiftRsp,
        LiveStreamLine,
        GetUnionIdRsp,
        UpdateToolWindow,
        AnchorBeginLive,
        WebTokenUrlRsp,
        GetPropListRsp,
        GetJoinMicUserListRsp,	
        GetSendGiftUserRsp,
        SetSendGiftUserRsp,
        SendGiftUserChangeNotice,
        MainAppExit,
        NativePostionNotice,
        IsCompanyNotice,
        IsHasVideoNotice,
        ShowAdvertisement,
        FullScreen,
        Recharge,
        BuyMeme,
        AppletFilter,
        AppletServerConfig,
        OpenInnerApplet,
        CloseInnerApplet,
        OnCloseInnerApplet,
        OnAppletPipeConnected,
        OnAppletPipeDisConnected,
        SendLocalMessage,
        OpenRenraVelWeb,
        CefSharpInfo,
        CloseRecharge
    }
}

namespace ZENTERIX
{
    /// <summary>
    /// This SecPackType lives in ZENTERIX and is separate from the same-named enums in
    /// VelreNex.AudioRoom and VelreNex.MultiViewWatch. Code that uses more than one of them must
    /// qualify the name.
    /// </summary>
    public enum SecPackType
    {
        kSecPackTypeMuteInfoNotice = 1200000,
    };
}
