namespace Zenterix.MessageBus.CmdAudio
{
	/// <summary>
	/// NomalType is 0, the default wherever iType is left unset.
	/// </summary>
	public enum ModuleType
	{
		NomalType,
		JiaoYou,
		JiaoYouFirthViwer,
		AudioPlayer,
		NomalTypeVideo
	}

	public enum PlayStatusEventItem
	{
		NOMAL,
		START,
		PAUSE,
		STOP,
		EXIT
	}
}
