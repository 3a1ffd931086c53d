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
		NomalTypeVideo,
		ROOM_TYPE,
		HYMEDIA_UNKNOW,
		// 046's team room (TeammateViewModel.iRoomAudioType); the code gives no value.
		Taf,
		kLaiMai,
		kVoiceRoom,
		MeetingAudio,
		MeetingVideo,
		// The voice volumes of 159's anchor media engine (AnchorVM, UserVoiceVolume.iType).
		TYPE_EXTERNAL_ENGINE
	}

	public enum PlayStatusEventItem
	{
		NOMAL,
		START,
		START_PLAY = START,
		PAUSE,
		STOP,
		EXIT
	}
}
