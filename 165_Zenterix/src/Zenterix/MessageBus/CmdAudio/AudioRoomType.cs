namespace Zenterix.MessageBus.CmdAudio {
	/// <summary>
	/// 房间身份
	/// </summary>
	public enum AudioRoomType {
		/// <summary>
		/// 默认值(比如唱歌房)
		/// </summary>
		NomalType = 0,
		
		/// <summary>
		/// 交友房
		/// </summary>
		JiaoYou = 1,
	} // end of enum AudioRoomType
} // end of namespace Zenterix.MessageBus.CmdAudio
