namespace MsgBus
{
	/// <summary>
	/// Gaps are deliberate: 1 to 5, then 10, 12, 20 and 21 for kShowBackButton.
	/// </summary>
	public enum LocalCenterDefine
	{
		kNotifyFullScreen = 1,
		kNotifyVideoMin,
		kNotifyNoLiving,
		kNotifyRoomChanged,
		kNotifyNoStream,
		kAnchorEngineLoad = 10,
		kAnchorEngineState = 12,
		kShowLoginWnd = 20,
		kShowBackButton,
		// The name the mini video (166) posts its close under.
		LC_Msg_EnterVideoMin = kNotifyVideoMin,
		// The names the replay bar (119) reads the same notices under.
		notifyRoomChanged = kNotifyRoomChanged,
		NotifyRoomChanged = kNotifyRoomChanged, // as the companion-order module (143) registers it
		// The mini programs (056) reset on it under this name.
		LC_NOTIFY_ROOM_CHANGED = kNotifyRoomChanged,
		notifyNoLivingInfo = kNotifyNoLiving,
		// The names the player model (168) posts and registers them under.
		Center_FullScreen = kNotifyFullScreen,
		DEFINE_LOCAL_UI_INFO = kNotifyFullScreen,
		LC_UI2Mainframe_NotifyFullScreen = kNotifyFullScreen,
		DEFINE_LOCAL_VIDEO_INFO = kNotifyVideoMin,
		LC_UI2Mainframe_NotifyVideoMin = kNotifyVideoMin,
		Center_StreamNone2 = kNotifyNoLiving,
		Center_EnterRoomChangeInfo = kNotifyRoomChanged,
		Center_StreamNone = kNotifyNoStream,
		// The name the title bar (172) registers the back button under.
		GAME_SHOW_BACK = kShowBackButton,
		// The names the PK panel (146) reads them under.
		LocalCenter_NotifyRoomChanged = kNotifyRoomChanged,
		LocalCenter_NotifyNoLivingInfo = kNotifyNoLiving,
		// The names the live info container (162) registers them under.
		NotifyFullScreen = kNotifyFullScreen,
		DEF_LOCAL_CENTER_NOTIFY_FULL_SCREEN = kNotifyFullScreen,
		NOTIFY_ROOM_CHANGED = kNotifyRoomChanged,
		NOTIFY_NO_LIVEING_INFO = kNotifyNoLiving,
		CENTER_NOLIVING_INFO = kNotifyNoLiving,
		// The name the chat pane (182) reads it under.
		LocalEnterRoomChanged = kNotifyRoomChanged,
		// The names the watch container (177) posts and registers it under.
		FULLSCREEN = kNotifyFullScreen,
		LocalCenterFullScreen = kNotifyFullScreen,
		// The navigation pane's (025) names.
		CENTER_NAV_ROOM_CHANGE = kNotifyRoomChanged,
		NOTIFY_CHANGED_ROOM = kNotifyRoomChanged,
		// The anchor frame's (152) names: the anchor's room entered or left, and the engine's state.
		LM_MEK_ROOM_CHANGED = kNotifyRoomChanged,
		LM_MEK_ANCHOR_STATE = kAnchorEngineState,
		// 159's JiaoYouRoom names: the anchor's room change it broadcasts, and the engine's load.
		LocalCenterBroadcast = kNotifyRoomChanged,
		LOCALCENTER_ANCHOR_ENGINE_LOAD = kAnchorEngineLoad,
		AnchorEngineLoad = kAnchorEngineLoad
	}
}
