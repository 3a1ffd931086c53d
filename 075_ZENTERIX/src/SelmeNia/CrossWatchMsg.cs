/*
 * Defines the integer codes that tag each message on the cross-process pipe, plus a RegGroupType
 * enum with four kinds.
 */
namespace SelmeNia
{
	/// <summary>
	/// Each value is compared as an int with a message's iUri, so both processes must agree on it.
	/// AdvertiseProxy and AdvertiseManager send or match all of the advertise codes from 10000 to
	/// 10004.
	/// </summary>
	public enum SecPackType : int
	{
		kSecPackType_Cross_Break = -1,
		kSecPackType_Cross_Ready = 0,
		kSecPackType_Taf_Request = 1,
		kSecPackType_Taf_Response = 2,
		kSecPackType_Taf_PushMessage = 3,
		kSecPackType_RegGroup_Request = 4,
		kSecPackType_RegGroup_Response = 5,
		kSecPackType_Cross_AppExit = 6,
		kSecPackType_Report_WelriTo = 10,
		kSecPackType_Report_WelriToHeartKey = 11,
		kSecPackType_Report_Metric = 12,
		kSecPackType_Cmd_EventSkin = 900,
		kSecPackType_Cmd_MsgBus = 1000,
		kSecPackType_Cmd_EnterWatch = 1001,
		kSecPackType_Cmd_LoginToken = 1002,
		kSecPackType_Cmd_ShowLogin = 1003,
		kSecPackType_Cmd_Guid = 1004,
		kSecPackType_Cmd_Advertise_Req = 10000,
		kSecPackType_Cmd_Advertise_Report = 10001,
		kSecPackType_Cmd_Advertise_Landing = 10002,
		kSecPackType_Cmd_Advertise_Rsp = 10003,
		kSecPackType_Cmd_Advertise_DownLoad = 10004,
		kSecPackType_Cmd_WndVisible = 11001,
		kSecPackType_Cmd_LiveWatchMode = 11002,
		kSecPackType_Cmd_MainWndState = 11003,
		// Names the live room side of a later version uses for the values above.
		kSecPackType_Taf_Respones = kSecPackType_Taf_Response,
		/// <summary>
		/// Each alias has the same integer as its target. A switch cannot list both names as
		/// separate cases, and ToString on such a value may return either name.
		/// </summary>
		kSecPackType_Push_Message = kSecPackType_Taf_PushMessage,
		kSecPackType_RegGroup_Respones = kSecPackType_RegGroup_Response,
		kSecPackType_CrossAppExit = kSecPackType_Cross_AppExit,
		kSecPackType_Event_Skin = kSecPackType_Cmd_EventSkin,
		kSecPackType_Cmd_Watch = kSecPackType_Cmd_EnterWatch,
		kSecPackType_Login_Token = kSecPackType_Cmd_LoginToken,
		kSecPackType_Cross_UpdateGuid = kSecPackType_Cmd_Guid,
		kSecPackType_Update_SolteRenVisible = kSecPackType_Cmd_WndVisible,
		kSecPackType_Update_DaldeVioState = kSecPackType_Cmd_MainWndState,
		/// <summary>
		/// Unlike the names just above, this is a new code of its own and not an alias.
		/// </summary>
		kSecPackType_Notice_StopRecoveLockTray = 11004,
	}
}

namespace SelmeNia.CrossMsg
{
	/// <summary>
	/// Zero is kNone, which is also the value of an unset field.
	/// </summary>
	public enum RegGroupType : int
	{
		kNone = 0,
		kChatAndLive = 1,
		kGlobal = 2,
		kP2P = 3,
	}
}
