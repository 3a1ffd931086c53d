namespace Zenterix.MessageBus.CmdRoomMgr
{
	/// <summary>
	/// FORBID is 0 and the default.
	/// </summary>
	public enum BarrageTipType
	{
		BARRAGE_TIPTYPE_FORBID,
		BARRAGE_TIPTYPE_AGAINST,
		// The chat pane's (182) names: a manager mutes, anyone else reports.
		BarrageTip_Shut = BARRAGE_TIPTYPE_FORBID,
		BarrageTip_Report = BARRAGE_TIPTYPE_AGAINST
	}
}
