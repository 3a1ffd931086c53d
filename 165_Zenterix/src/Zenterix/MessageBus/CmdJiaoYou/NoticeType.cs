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
		cmdReflash
	}
}
