/*
 * Applet message kinds, covering login, subscriptions, gifts, ads, lines, user data, inner
 * browsers and pipe connection callbacks. Each member carries a Chinese DescriptionAttribute from
 * System.ComponentModel that can be read back through reflection. Members after Unknown take
 * consecutive implicit values, from ShowLogin at 1 up to GetVapGift at 74. Inserting or reordering
 * a member therefore renumbers every member after it.
 */
namespace VelreNex.Applet
{
    using System.ComponentModel;

    public enum AppletMsgType
    {
        /// <summary>
        /// Unknown is 0, so default(AppletMsgType), such as an unset field, reads as Unknown.
        /// </summary>
        [Description("小程序没有消息返回空")]
        Unknown = 0,
        [Description("显示登录窗口")]
        ShowLogin,
        [Description("页面订阅状态更新, playid和newPlayid以及subscribeId会有一个不为空, 具体的还需要客户端判断")]
        UpdateSubscribe,
        [Description("赠送礼物")]
        SendGift,
        [Description("切换房间")]
        SwitchRoom,
        [Description("小程序按钮状态更新")]
        AppletButtonUpdate,
        /// <summary>
        /// This description text matches AppletButtonUpdate's, so the text alone cannot tell the
        /// two members apart.
        /// </summary>
        [Description("小程序按钮状态更新")]
        AppletButtonHotState,
        [Description("弹出引导窗口")]
        PopupGuideWin,
        [Description("客户端侧要求切换线路")]
        SwitchLine,
        /// <summary>
        /// GetUnionId is 9 and GetUnionIdRsp is 42. Requests and responses pair by name, not by a
        /// fixed numeric offset.
        /// </summary>
        [Description("获取UnionId")]
        GetUnionId,
        [Description("客户端上报数据")]
        ReportMetric,
        [Description("客户端上报多重数据")]
        ReportMultiMetric,
        [Description("客户端心跳消息")]
        HeartBeat,
        [Description("小程序接收本地消息")]
        RecvLocalMessage,
        [Description("订阅本机某个类型的消息")]
        Subscribe,
        [Description("获取完整的Url带token")]
        WebTokenUrlReq,
        [Description("请求某个位置的支持道具流程")]
        GetPropListReq,
        [Description("拉取上麦用户列表")]
        GetJoinMicUserListReq,
        [Description("拉取当前上下文用户")]
        GetSendGiftUser,
        [Description("设置当前上下文用户")]
        SetSendGiftUser,
        [Description("监听上下文用户变化")]
        RegSendGiftUserChange,
        [Description("获取导航的位置信息")]
        GetNativePostion,
        [Description("注册导航的位置信息更新")]
        RegistNativePostion,
        /// <summary>
        /// This text matches RegistNativePostion's, so registering and unregistering share one
        /// description.
        /// </summary>
        [Description("注册导航的位置信息更新")]
        UnRegistNativePostion,
        [Description("虎粮更新")]
        UpdateTigerFood,
        [Description("获取下一个广告")]
        GetNextAdvertisement,
        [Description("上报广告反馈")]
        ReportAdvertisement,
        /// <summary>
        /// GetCurLineReq is 27 while its partner GetCurLineRsp is 70, far from the other response
        /// members that run 40 to 50.
        /// </summary>
        [Description("获取热线线路线路")]
        GetCurLineReq,
        [Description("外站直播 -> root")]
        ExternalGiftStateNotice,
        [Description("打开主播聊天室")]
        ToChatImByUid,
        [Description("窗口初始化完成，点对点")]
        InitializedWindow,
        [Description("切换账号")]
        LoginChange,
        [Description("开始直播")]
        BeginLiving,
        [Description("用户信息")]
        UserInfo,
        [Description("用户等级")]
        UserLevel,
        [Description("用户贵族")]
        UserNoble,
        [Description("道具 - 将道具面板中的道具锁进声网通道与 “消息-love消息” 同通道发送")]
        BeginPropList,
        [Description("更新已订阅人数")]
        UpdateSubscribeCount,
        [Description("更新已订阅状态")]
        UpdateSubscribeState,
        [Description("打开小程序")]
        OpenApplet,
        [Description("发送偶像 / 明星的礼物响应")]
        SendGiftRsp,
        [Description("开始播放时通道选择后的道路信息")]
        LiveStreamLine,
        /// <summary>
        /// Responses from SendGiftRsp at 40 to SendGiftUserChangeNotice at 50 follow the requests
        /// in a separate block.
        /// </summary>
        [Description("获取UnionId响应")]
        GetUnionIdRsp,
        [Description("开始工具小窗")]
        UpdateToolWindow,
        [Description("主播本地开始直播")]
        AnchorBeginLive,
        [Description("获取完整的Url带token响应")]
        WebTokenUrlRsp,
        [Description("虎粮Id返回")]
        GetPropListRsp,
        [Description("上麦用户列表")]
        GetJoinMicUserListRsp,
        /// <summary>
        /// This shares the text "用户信息" with UserInfo at 33, so a lookup by description can find
        /// either member.
        /// </summary>
        [Description("用户信息")]
        GetSendGiftUserRsp,
        [Description("发送礼物的用户信息")]
        SetSendGiftUserRsp,
        /// <summary>
        /// This text matches SetSendGiftUserRsp's, so the two members can't be told apart by
        /// description.
        /// </summary>
        [Description("发送礼物的用户信息")]
        SendGiftUserChangeNotice,
        [Description("主程序退出")]
        MainAppExit,
        [Description("导航的位置信息通知")]
        NativePostionNotice,
        [Description("是否有公司通知")]
        IsCompanyNotice,
        [Description("是否有视频通知")]
        IsHasVideoNotice,
        [Description("是否有广告通知")]
        ShowAdvertisement,
        [Description("开始直播全屏")]
        FullScreen,
        [Description("开启充值")]
        Recharge,
        [Description("购买表情来自聊天彈幕打賞")]
        BuyEmoticon,
        [Description("XWin IOC 依赖 IAppletFilter")]
        AppletFilter,
        [Description("XWin IOC 依赖 IAppletServerConfig")]
        AppletServerConfig,
        [Description("交友打开内部浏览器")]
        OpenInnerApplet,
        [Description("交友关闭内部浏览器")]
        CloseInnerApplet,
        [Description("交友关闭内部浏览器完成")]
        OnCloseInnerApplet,
        [Description("小程序宿主消息通道链接回调")]
        OnAppletPipeConnected,
        [Description("小程序宿主消息通道断开回调")]
        OnAppletPipeDisConnected,
        [Description("小程序发送本地消息")]
        SendLocalMessage,
        [Description("打开交友sdk带cookie")]
        OpenRenraVelWeb,
        [Description("cef sharp宿主传输的sdk")]
        CefSharpInfo,
        [Description("关闭充值")]
        CloseRecharge,
        [Description("获取云游戏当前线路")]
        GetCurLineRsp,
        [Description("通知unity播放切语音礼物的动效")]
        PlayUnityGiftNotic,
        [Description("ios 切语音礼物动效播完告诉比瑟可以关闭了")]
        PlayUnityGiftFinish,
        [Description("TelmeTos 宿主消息回调")]
        ZalneLin,
        /// <summary>
        /// GetVapGift is last, at 74, so a new member added after it gets 75 and leaves the
        /// existing numbers unchanged.
        /// </summary>
        [Description("获取VAP图信息")]
        GetVapGift,
    }
}
