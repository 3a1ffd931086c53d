/*
 * Message kinds exchanged with applets: requests, responses, user and room state updates, inner
 * applet lifecycle and pipe connection events.
 */
namespace VelreNex.Applet
{
	/// <summary>
	/// Members take implicit values counting up from Unknown at 0, so inserting or reordering a
	/// member shifts the value of every later member.
	/// </summary>
	public enum AppletMsgType
	{
		Unknown,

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

		HeartBeat,

		RecvLocalMessage,

		Subscribe,

		Recharge,

		WebTokenUrlReq,

		GetPropListReq,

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

		OpenInnerApplet,

		CloseInnerApplet,

		OnCloseInnerApplet,

		OnAppletPipeConnected,

		OnAppletPipeDisConnected,

		SendLocalMessage,

		CefSharpInfo,
	}
}
