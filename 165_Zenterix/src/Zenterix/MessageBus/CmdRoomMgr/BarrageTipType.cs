namespace Zenterix.MessageBus.CmdRoomMgr
{
	/// <summary>
	/// FORBID is 0 and the default.
	/// </summary>
	public enum BarrageTipType
	{
		BARRAGE_TIPTYPE_FORBID,
		BARRAGE_TIPTYPE_AGAINST
	}
}
