using System.Collections.Concurrent;

namespace Zenterix.MessageBus.CmdWatchView
{
	/// <summary>
	/// kActivityUnknown is 0, so an unset button type reads as unknown.
	/// </summary>
	public enum ActivityButtonType
	{
		kActivityUnknown,
		kActivityTreasureBox,
		kActivityGambleView,
		kActivityTVView,
		kActivityRanking,
		kActivityAccompanyOrder,
		kActivityMiniPrograms,
		kActivityReceptionResult,
		kActivityAccompanyOrderCtrl
	}
}
