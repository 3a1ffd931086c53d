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
		TYPE_EXTERNAL_ENGINE,
		// 159's JiaoYouRoom generation names the companion room's audience stream so, and the anchor's voice volumes MODULE_AUDIO.
		Jiaoyou = JiaoYou,
		MODULE_TYPE_JIAOYOU = JiaoYou,
		ModuleType_JiaoYou = JiaoYou,
		AUDIOLIVE_MEETING = JiaoYou,
		RemoteMovieVideo = JiaoYou,
		VIDEO = JiaoYou,
		Audience = JiaoYou,
		kAudienceModule = JiaoYou,
		kModuleLive = JiaoYou,
		MODULE_AUDIO = TYPE_EXTERNAL_ENGINE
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
