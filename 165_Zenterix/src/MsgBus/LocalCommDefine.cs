namespace MsgBus
{
	/// <summary>
	/// Starts at 1 and runs on without gaps; inserting a member shifts every later value.
	/// </summary>
	public enum LocalCommDefine
	{
		kCommActivity = 1,
		kCommAnchor,
		kCommLives,
		kExitLives,
		kCommClass,
		kCommSearchPage,
		kSwitchRoom,
		kCommWatchRoom,
		kExitWatchRoom,
		kCommMatchRoom,
		kExitMatchRoom,
		kEnterMinRoom,
		kExitMinRoom,
		kCommJiaoYouRoom,
		kExitJiaoYouRoom,
		kExitAnchor,
		kExitHomePage,
		kOpenRechargeWin,
		kOpenActivateSuperFansWin,
		kShowUserSafeVerifyWin,
		kHideActivityPanel,
		kAddMoreListener,
		// The box pane (057) posts it when a prize claim answers 929 (app id error).
		LCID_AppId_Errno,
		// The names the watch container (177) registers the watch room's enter and exit under.
		LcUpdateRoom = kCommWatchRoom,
		LcExitRoom = kExitWatchRoom,
		// The names the mini video (166) registers them under.
		LC_Event_EnterMinRoom = kEnterMinRoom,
		LC_Event_ExitMinRoom = kExitMinRoom,
		// The names the player model (168) registers the mini room notices under.
		LocalComm_ShrinkToSmall = kEnterMinRoom,
		LocalComm_ExpandToFullScreen = kExitMinRoom,
		// The name the room rank's fans view (147) posts it under.
		LocalCommDefine_SuperFans_usrclick = kOpenActivateSuperFansWin,
		// The name the order module (143) posts the recharge request under.
		RechargeReq = kOpenRechargeWin,
		// The names the fans pane (106) posts the super-fans window under.
		OpenSuperFansWnd = kOpenActivateSuperFansWin,
		LM_MSG_OPEN_OR_RENEW_SUPER_FANS = kOpenActivateSuperFansWin,
		// Posted by the boat lotto (179) to open the IM window; it follows the last value.
		HOTKEY_ACTION_OPEN_IM = LCID_AppId_Errno + 1,
		// The prop panel (102): the super-fans window it asks for, and the answer code 26 it passes on (nothing handles it).
		WM_PROP_OPENSUPERFANS = kOpenActivateSuperFansWin,
		WM_PROP_SUPPORT_SPEED = LCID_AppId_Errno + 2,
		// Posted by the express lottery (180) when a payment asks for a bound phone; nothing handles it.
		ShowPayBindPhone = LCID_AppId_Errno + 3,
		// The TV pane (090): its recharge, super-fans (buy or renew) and answer-code-26 posts, as 102 names them.
		MODULE_DO_NAV_PAY = kOpenRechargeWin,
		ToBuySuperFans = kOpenActivateSuperFansWin,
		COMM_REQ_UPDATE_SFAN_INFO = kOpenActivateSuperFansWin,
		OpenFansCrad2 = WM_PROP_SUPPORT_SPEED,
		// The quiz pane (092): posted after its open-round window closes (nothing handles it), and its recharge.
		HYNOTIFY_SHOW_GAMBLE = LCID_AppId_Errno + 4,
		// The mini programs (056) take more push listeners (TafData) under this key; nothing in the tree posts it yet.
		ADD_MESSAGE_LISTENER = LCID_AppId_Errno + 6,
		OpenRecharge = kOpenRechargeWin,
		// The title bar's search box (087): the page switch and the search it posts.
		NotifyActivityChanged = kCommActivity,
		ToSearchPage = kCommSearchPage,
		// The title bar (172): the anchor side entered and left, the teaching room left, and the page it switches back to.
		SWITCH_ANCHOR = kCommAnchor,
		EXIT_ANCHOR = kExitAnchor,
		EXIT_JIAOYOU = kExitJiaoYouRoom,
		SWITCH_PAGE_ACTIVITY = kCommActivity,
		// The subscribe page (063): its activity notice, and the login it asks for on answer code 929 (nothing handles it).
		LCD_ACTIVITY = kCommActivity,
		LCD_LOGIN = LCID_AppId_Errno + 5,
		// The live info container (162): its recharge button, the answer 929 to a subscribe, and its watch-banned notice.
		LCD_M_SHOWRECHARGE = kOpenRechargeWin,
		LCMD_LOCAL_COMM_FORBID_LOGIN = LCID_AppId_Errno,
		LIVEINFO_SELFNOTICE = kCommActivity,
		// The navigation pane (025) posts its page switch under this name.
		ACTIVITY = kCommActivity,
		// The anchor frame (152): the anchor page entered and left, and the activity, jiaoyou room and anchor
		// posts it makes when the presenter engine changes the live template.
		LC_CMD_AnchorCreateRoom = kCommAnchor,
		LC_CMD_ExitAnchor = kExitAnchor,
		COMM_SIDE_ACTIVITY_CHANGE = kCommActivity,
		COMM_SIDE_JIAOYOUIDINFO = kCommJiaoYouRoom,
		COMM_SIDE_ANCHOR_CONFIG = kCommAnchor,
		// The companion room view (161): the room entered (its JiaoYouRoom parameter) and left.
		LCU_JiaoYouRoom = kCommJiaoYouRoom,
		LCU_StopLive = kExitJiaoYouRoom,
		// 159's JiaoYouRoom: the watch room, the companion room and the activity it posts on a room transfer, and
		// the login clear it posts when a subscribe finds the login gone (numbered on).
		LiveRoom = kCommWatchRoom,
		JiaoYouRoom = kCommJiaoYouRoom,
		Activity = kCommActivity,
		ClearLoginInfomation = kAddMoreListener + 1
	}
}
