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
		// The box pane (057) posts its button under this name.
		TreasureBox = kActivityTreasureBox,
		kActivityGambleView,
		kActivityTVView,
		kActivityRanking,
		// 133's ranking view posts its entries under this name.
		activity_button_type_rankview = kActivityRanking,
		kActivityAccompanyOrder,
		kActivityMiniPrograms,
		// The mini programs (056) post their entrance buttons under this name.
		BtnMiniProgram = kActivityMiniPrograms,
		kActivityReceptionResult,
		kActivityAccompanyOrderCtrl,
		// 143 posts its order button as DIY with one element in activityData, the form this type is read in.
		DIY = kActivityAccompanyOrderCtrl,
		// The boat lotto's button (179); the code gives no value, so it follows the last one.
		ABT_BOAT_LOTTO,
		// The express lottery's button (180), after it.
		ExpressLottery,
		// The TV pane (090) posts its button under this name.
		ONTV = kActivityTVView,
		// The quiz pane (092) posts its button under this name.
		GambleIcon = kActivityGambleView,
		// The names the live info container's bottom bar (162) reads; its operation button has no value in the code.
		kActivityButtonTypeTreasureBox = kActivityTreasureBox,
		kActivityButtonTypeGamble = kActivityGambleView,
		kActivityButtonTypeTVView = kActivityTVView,
		kActivityButtonTypeAccompanyOrder = kActivityAccompanyOrder,
		kActivityButtonTypeReceptionResult = kActivityReceptionResult,
		kActivityButtonTypeMiniProgram = kActivityMiniPrograms,
		kActivityButtonTypeAccompanyOrderCtrl = kActivityAccompanyOrderCtrl,
		kActivityButtonTypeOperation = ExpressLottery + 1,
		// The names the earlier watch frame (178) reads.
		kActivityButtonTreasureBox = kActivityTreasureBox,
		kActivityButtonGamble = kActivityGambleView,
		kActivityButtonTV = kActivityTVView,
		kActivityButtonBoatLotto = ABT_BOAT_LOTTO,
		kActivityButtonExpressLottery = ExpressLottery,
		kActivityButtonDIY = DIY,
		// 159's JiaoYouRoom: the accompany seat's entrance (the reception result's button, as 100 names it) and
		// the order-music button, numbered on.
		AccompanyCenterSeat = kActivityReceptionResult,
		EM_ACTIVITY_ORDER_MUSIC = kActivityButtonTypeOperation + 1
	}
}
