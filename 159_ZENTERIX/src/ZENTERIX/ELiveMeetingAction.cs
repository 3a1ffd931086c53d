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
		// The Module generation's action names (its WatchVM sends them), as the JiaoYou and JiaoYouRoom generations send the
		// same actions: apply 3, boss apply 15, cancel 4, in-seat heartbeat 8, applying heartbeat 14, leave 9, kick 7,
		// the anchor's open and close of a guest's mic 11 and 10, lock 1, unlock 2. The three removals no call gives: numbered on.
		ELiveMeetingAction_BossMeetingApply = LIVEMEETING_APPLY_CUSTOMER_SEAT,
		ELiveMeetingAction_BossMeetingCancelReMoveFrom = LIVEMEETING_OFFER_SEAT_ALL_MASTER + 1,
		ELiveMeetingAction_CustomerMeetingApply = LIVEMEETING_APPLY_SEAT,
		ELiveMeetingAction_CustomerMeetingCancelApply = LIVEMEETING_CANCEL_APPLY,
		ELiveMeetingAction_CustomerMeetingCancelReMoveFrom = ELiveMeetingAction_BossMeetingCancelReMoveFrom + 1,
		ELiveMeetingAction_CustomerMeetingIsRemove = LIVEMEETING_KICK_USER,
		ELiveMeetingAction_CustomerMeetingKeepAlive = LIVEMEETING_HEARTBEAT,
		ELiveMeetingAction_CustomerMeetingLeaveMeeting = LIVEMEETING_LEAVE_SEAT,
		ELiveMeetingAction_CustomerMeetingReMoveFrom = ELiveMeetingAction_CustomerMeetingCancelReMoveFrom + 1,
		ELiveMeetingAction_CustomerMeetingSilenceSet = LIVEMEETING_APPLY_SEAT_HOLD,
		ELiveMeetingAction_MuteSet = LIVEMEETING_UNMUTE,
		ELiveMeetingAction_MuteSilence = LIVEMEETING_MUTE,
		ELiveMeetingAction_SeatLock = LIVEMEETING_LOCK_SEAT,
		ELiveMeetingAction_SeatUnlock = LIVEMEETING_UNLOCK_SEAT,
		// JiaoYouRoom's names of the same actions, its own mic opened and closed as 012's own seat (unsilence, silence);
		// the has-apply and weigui updates are numbered on.
		EMEETING_APPLY_GENERAL_CHAIR = LIVEMEETING_APPLY_SEAT,
		EMEETING_APPLY_GUARD_CHAIR = LIVEMEETING_APPLY_GUARD_SEAT,
		EMEETING_CANCELAPPLY = LIVEMEETING_CANCEL_APPLY,
		EMEETING_AGREE = LIVEMEETING_OFFER_SEAT,
		EMEETING_REJECT = LIVEMEETING_REJECT_SEAT,
		EMEETING_DOWN = LIVEMEETING_LEAVE_SEAT,
		EMEETING_CLOSE_MIC = LIVEMEETING_SILENCE,
		EMEETING_OPEN_MIC = LIVEMEETING_UNSILENCE,
		EMEETING_UPDATE_HAS_APPLY = ELiveMeetingAction_CustomerMeetingReMoveFrom + 1,
		EMEETING_UPDATE_WEIGUI_OPEN,
		EMEETING_UPDATE_WEIGUI_CLOSE
	}
}
