namespace ZENTERIX
{
	public enum ELiveMeetingAction
	{
		LIVEMEETING_LOCK_SEAT = 1,
		LIVEMEETING_UNLOCK_SEAT,
		LIVEMEETING_APPLY_SEAT,
		LIVEMEETING_CANCEL_APPLY,
		LIVEMEETING_OFFER_SEAT,
		LIVEMEETING_REJECT_SEAT,
		LIVEMEETING_KICK_USER,
		LIVEMEETING_HEARTBEAT,
		LIVEMEETING_LEAVE_SEAT,
		LIVEMEETING_MUTE,
		LIVEMEETING_UNMUTE,
		LIVEMEETING_SILENCE,
		LIVEMEETING_UNSILENCE,
		LIVEMEETING_APPLY_SEAT_HOLD,
		LIVEMEETING_APPLY_CUSTOMER_SEAT,
		LIVEMEETING_APPLY_GUARD_SEAT,
		LIVEMEETING_APPLY_HIGHGUARD_SEAT,
		/// <summary>
		/// The explicit 21 leaves 18 to 20 unused. Members through LIVEMEETING_KICK_BY_GUILD count
		/// on to 26.
		/// </summary>
		LIVEMEETING_APPLY_TIMEOUT = 21,
		LIVEMEETING_HAERTBEAT_TIMEOUT,
		LIVEMEETING_KICK_BY_BEGINLIVE,
		LIVEMEETING_KICK_BY_ZHIXU,
		LIVEMEETING_KICK_BY_AUTH,
		LIVEMEETING_KICK_BY_GUILD,
		/// <summary>
		/// Values 27 to 30 are unused, and LIVEMEETING_OFFER_SEAT_ALL_MASTER follows as 32.
		/// </summary>
		LIVEMEETING_KICK_ALL_MASTER = 31,
		LIVEMEETING_OFFER_SEAT_ALL_MASTER,
		// The Module generation's action names (its WatchVM sends them); no call gives their codes: numbered on.
		ELiveMeetingAction_BossMeetingApply,
		ELiveMeetingAction_BossMeetingCancelReMoveFrom,
		ELiveMeetingAction_CustomerMeetingApply,
		ELiveMeetingAction_CustomerMeetingCancelApply,
		ELiveMeetingAction_CustomerMeetingCancelReMoveFrom,
		ELiveMeetingAction_CustomerMeetingIsRemove,
		ELiveMeetingAction_CustomerMeetingKeepAlive,
		ELiveMeetingAction_CustomerMeetingLeaveMeeting,
		ELiveMeetingAction_CustomerMeetingReMoveFrom,
		ELiveMeetingAction_CustomerMeetingSilenceSet,
		ELiveMeetingAction_MuteSet,
		ELiveMeetingAction_MuteSilence,
		ELiveMeetingAction_SeatLock,
		ELiveMeetingAction_SeatUnlock,
		// JiaoYouRoom's names of the same actions; the has-apply update is numbered on.
		EMEETING_APPLY_GENERAL_CHAIR = LIVEMEETING_APPLY_SEAT,
		EMEETING_APPLY_GUARD_CHAIR = LIVEMEETING_APPLY_GUARD_SEAT,
		EMEETING_CANCELAPPLY = LIVEMEETING_CANCEL_APPLY,
		EMEETING_AGREE = LIVEMEETING_OFFER_SEAT,
		EMEETING_REJECT = LIVEMEETING_REJECT_SEAT,
		EMEETING_DOWN = LIVEMEETING_LEAVE_SEAT,
		EMEETING_CLOSE_MIC = LIVEMEETING_MUTE,
		EMEETING_OPEN_MIC = LIVEMEETING_UNMUTE,
		EMEETING_UPDATE_WEIGUI_OPEN = LIVEMEETING_SILENCE,
		EMEETING_UPDATE_WEIGUI_CLOSE = LIVEMEETING_UNSILENCE,
		EMEETING_UPDATE_HAS_APPLY = ELiveMeetingAction_SeatUnlock + 1
	}
}
