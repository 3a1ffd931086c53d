namespace Zenterix.MessageBus.CmdJiaoYou
{
	/// <summary>
	/// cmdNone is 0 and so is the default value.
	/// </summary>
	public enum NoticeType
	{
		cmdNone,
		cmdBeforePlayLive,
		cmdLiveInfo,
		cmdPause,
		cmdCfgSetting,
		cmdWndSizeChange,
		cmdReflash,
		// The names the home page views of later versions send and handle; kNone is their default.
		kNone = cmdNone,
		kLoadJiaoYouView = 7,
		kPlayJiaoyouStream,
		kJiaoyouRefresh,
		kJiaoyouSettingChange,
		kResetData,
		kStop,
		kSettingInfo,
		kStartLiving,
		kPauseVideo,
		kAttentionRoomChange,
		kCancelFollowSuccess,
		kSetting,
		kAttentionRoomContinue,
		TCP_CLOSE,
		TCP_RECONNECT,
		NAVIGATE_ANOTHER_PAGE,
		SETTING_CHANGED,
		DOWN_NET_RETRY_NOTIFYROOM_SUCC
	}
}
