

/*
 * Declares only enums, no logic. Every member has an explicit integer value, so the number, not
 * the order of declaration, is what a cast or a serialized field carries. `default` of any of
 * these types is 0, which not every enum here names.
 */
namespace ZENTERIX
{
	/// <summary>
	/// Two values, 0 and 1; 0 is `MALE` and is also the default.
	/// </summary>
	public enum EGender
	{
		MALE = 0,
		FEMALE = 1,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Has no `[Flags]` attribute, so `ALL` (0) is a separate value and not a combination of 1 and
	/// 2.
	/// </summary>
	public enum ESearchUserTypeFlag
	{
		E_SEARCH_USER_ALL = 0,
		E_SEARCH_USER_ENT = 1,
		E_SEARCH_USER_NORMAL = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// `ECUS_FAILED` is the only negative member, so a test for less than 0 picks out failure
	/// alone; an unset field reads as `ECUS_CONTINUE` (0).
	/// </summary>
	public enum ECUS_RSTCODE
	{
		ECUS_FAILED = -1,
		ECUS_CONTINUE = 0,
		ECUS_STOP = 1,
		ECUS_KEEP = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// `EGHMT_NONE` is 0, so an unset field reads as none.
	/// </summary>
	public enum EGHManagerType
	{
		EGHMT_NONE = 0,
		EGHMT_MANAGER = 1,
		EGHMT_VP = 2,
		EGHMT_PRESIDENT = 3,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Values run 0 to 2 with no gaps.
	/// </summary>
	public enum DeliverProtocolType
	{
		YY_PROTOCOL = 0,
		TAF_PROTOCOL = 1,
		JSON_PROTOCOL = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Values 0 to 3; only `UC_BY_UID` uses the UC prefix, and the other three use BC.
	/// </summary>
	public enum DeliverType
	{
		BC_BY_TOPSID = 0,
		BC_BY_SUBSID = 1,
		BC_BY_USERGROUP = 2,
		UC_BY_UID = 3,
	};
}

namespace ZENTERIX
{
	public enum EWhisperFlag
	{
		EWF_PRESENTER = 0,
		EWF_CHAIR = 1,
		EWF_VICE_CHAIR = 2,
		EWF_ENT = 3,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Four members, 0 to 3.
	/// </summary>
	public enum EAWordsType
	{
		EWT_GAME = 0,
		EWT_PROFILE_WITHTAG = 1,
		EWT_TID = 2,
		EWT_STID = 3,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Four members, 0 to 3.
	/// </summary>
	public enum CWS_IDTYPE
	{
		IDT_TCID = 0,
		IDT_SCID = 1,
		IDT_UID = 2,
		IDT_BJGH = 3,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Add, delete and modify, as 0 to 2.
	/// </summary>
	public enum CWS_OperType
	{
		OT_ADD = 0,
		OT_DEL = 1,
		OT_MODIFY = 2,
	};
}

namespace ZENTERIX
{
	public enum EBadgeInfoType
	{
		BADGE_INFO_ALL = 0,
		BADGE_INFO_EXCLUDE_EXTERNAL = 1,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Starts at 1, so `default(EFilterCond)` (0) matches no member and prints as "0".
	/// </summary>
	public enum EFilterCond
	{
		E_ALL = 1,
		E_SOMECHANNEL = 2,
		E_HOT = 3,
		E_GAMEID = 4,
		E_GAMETYPE = 5,
		E_RECTYPE = 6,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// 0 and 1 are accept and reject; 2 to 8 are the error and timeout cases. The spelling of
	/// `ACCPECT` must be kept as it stands in any name-based parse.
	/// </summary>
	public enum EGamePKInvitateRspType
	{
		E_INVITATION_GAMEPK_ACCPECT = 0,
		E_INVITATION_GAMEPK_REJECT = 1,
		E_INVITATION_GAMEPK_ING_ERR = 2,
		E_INVITATION_GAMEPK_OFFLINE_ERR = 3,
		E_INVITATION_GAMEPK_LINK_MIC_NOT_SUPPORTED_ERR = 4,
		E_INVITATION_GAMEPK_LINKING_MIC_ERR = 5,
		E_INVITATION_GAMEPK_VERSION_ERR = 6,
		E_INVITATION_GAMEPK_OTHER_ERR = 7,
		E_INVITATION_GAMEPK_TIMEOUT = 8,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Single member, 0, which is also the default.
	/// </summary>
	public enum EGamePKType
	{
		E_GAME_PK_NORMAL = 0,
	};
}

namespace ZENTERIX
{
	public enum EGamePKProgressEvent
	{
		E_GAMEPK_PROGRESS_DEFAULT = 0,
		E_GAMEPK_PROGRESS_KILL_NORMAL = 1,
		E_GAMEPK_PROGRESS_KILL_BACKHP = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Three members, 0 to 2.
	/// </summary>
	public enum ECharaderGuess
	{
		E_CHARADE_GUESS_MISS = 0,
		E_CHARADE_GUESS_CATCH = 1,
		E_CHARADE_GUESS_CATCHED = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Four members, 0 to 3, with `LOGOUT` as the default.
	/// </summary>
	public enum ECharaderStatus
	{
		E_CHARADE_LOGOUT = 0,
		E_CHARADE_PART_RUNNING = 1,
		E_CHARADE_PART_STOP = 2,
		E_CHARADE_ROUND_STOP = 3,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// `Unknown` is 0, so an unset result reads as unknown and not as a loss.
	/// </summary>
	public enum EGambleResult
	{
		EGambleResultUnknown = 0,
		EGambleResultWin = 1,
		EGambleResultLose = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Six states, 0 to 5.
	/// </summary>
	public enum EGambleResettlementStats
	{
		kResettlementAvailable = 0,
		kResettlementFinish = 1,
		kResettlementForbid = 2,
		kResettlementTDing = 3,
		kResettlementGetbacking = 4,
		kResettlementGetbackOK = 5,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// The closing brace sits on the same line as the last member; the values are 0 to 2.
	/// </summary>
	public enum EChlModeMode
	{
		EZiYouMode = 0,
		EZhuXiMode = 1,
		EMaiXuMode = 2,};
}

namespace ZENTERIX
{
	/// <summary>
	/// No member is 0; an unset value names none.
	/// </summary>
	public enum ECompatibleFlag
	{
		ECompatibleFlag_PerformanceRequired = 1,
		ECompatibleFlag_Disable = 2,
	};
}

namespace ZENTERIX
{
	public enum ECdnPolicyLevel
	{
		ECdnPolicyLevel_Schedule = 0,
		ECdnPolicyLevel_Force = 1,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Members are not grouped by codec family, so only the explicit numbers decide the mapping.
	/// </summary>
	public enum ECodecType
	{
		H264 = 0,
		NV_H265 = 1,
		NV_H264 = 2,
		MY_H264 = 3,
		INTEL_H265 = 4,
		INTEL_H264 = 5,
		X265 = 6,
		AMD_H264 = 7,
		AMD_H265 = 8,
	};
}

namespace ZENTERIX
{
	public enum EFansTipsType
	{
		TIPS_NONE = 0,
		BADGE_SCORE_WILL_DECREASE = 1,
		BADGE_SCORE_DECREASE = 2,
		BADGE_WILL_LOSE = 3,
	};
}

namespace ZENTERIX
{
	public enum EAccessType
	{
		Live_ACCESS_SERVICE = 0,
		Live_ACCESS_HTTP = 1,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Success is 0 and the errors start at 501; values 1 to 500 name nothing.
	/// </summary>
	public enum EBoxErrorCode
	{
		ERR_BOX_SUCCESS = 0,
		ERR_BOX_NOT_FINISH = 501,
		ERR_BOX_WAIGUA = 502,
		ERR_BOX_RECHARGE_FAIL = 503,
		ERR_BOX_PHONE_BIND = 504,
	};
}

namespace ZENTERIX
{
	public enum CreateGameRspType
	{
		ECGRT_OK = 0,
		ECGRT_UnknowErr = 1,
		ECGRT_NoPermission = 2,
		ECGRT_OutOfJackpotRange = 3,
		ECGRT_GamePlaying = 4,
		ECGRT_OutOfDailyTimes = 5,
		ECGRT_MySqlErr = 6,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// `EBT_MAX` is 3, one past the last other member.
	/// </summary>
	public enum BonusType
	{
		EBT_NORMAL = 0,
		EBT_THUMP = 1,
		EBT_CRIT = 2,
		EBT_MAX = 3,
	};
}

namespace ZENTERIX
{
	public enum ActivityType
	{
		AT_ACTIVITY = 0,
		AT_CHANNEL = 1,
		AT_PRESENTER = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Starts at 1, so 0 names no member.
	/// </summary>
	public enum ActivityStatusType
	{
		WARM_UP_TYPE = 1,
		BEGIN_TYPE = 2,
		MONSTOR_TYPE = 3,
		BONUS_TYPE = 4,
		END_TYPE = 5,
	};
}

namespace ZENTERIX
{
	public enum EGuildPos
	{
		EGuildPos_NONE = 0,
		EGuildPos_CDR = 1,
		EGuildPos_VC = 2,
		EGuildPos_Admin = 3,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Values are 7 to 10; 0 to 6 name nothing, including the default.
	/// </summary>
	public enum EDaiyanClubUserType
	{
		EDCUT_HEADER = 7,
		EDCUT_VICE_HEADER = 8,
		EDCUT_NORMAL_MEMBER = 9,
		EDCUT_NORMAL_USER = 10,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Values are spread from 100 to 11100 with gaps. Some names begin with a capital `K` and
	/// others with a lower-case `k`; `Enum.Parse` is case-sensitive by default, so names must match
	/// exactly.
	/// </summary>
	public enum EDecorationAppType
	{
		kDecorationAppTypeCommon = 100,
		kDecorationAppTypeChannel = 10000,
		kDecorationAppTypeGuildAdmin = 10090,
		kDecorationAppTypeAdmin = 10100,
		kDecorationAppTypeDaiyanClub = 10150,
		kDecorationAppTypeNoble = 10200,
		KDecorationAppTypeGuildVip = 10210,
		kDecorationAppTypeGuard = 10300,
		kDecorationAppTypeFans = 10400,
		kDecorationAppTypeVIP = 10500,
		kDecorationAppTypeUserProfile = 10560,
		kDecorationAppTyperPurpleDiamond = 10600,
		kDecorationAppTypeStamp = 10700,
		KDecorationAppTypeNobleEmoticon = 10800,
		KDecorationAppTypePresenter = 10900,
		KDecorationAppTypeFirstRecharge = 11000,
		kDecorationAppTypeCheckRoom = 11100,
	};
}

namespace ZENTERIX
{
	public enum EDecorationViewType
	{
		kDecorationViewTypeCustomized = 0,
		kDecorationViewTypeText = 1,
		kDecorationViewTypeIcon = 2,
	};
}

namespace ZENTERIX
{
	public enum ECardItemDivideType
	{
		CIDT_FREE = 0,
		CIDT_DIVIDE = 1,
	};
}

namespace ZENTERIX
{
	public enum ECardExpiredType
	{
		CET_DEFAULT = 1,
		CET_FLOATINGTIME = 2,
		CET_UNEXPIRE = 3,
	};
}

namespace ZENTERIX
{
	public enum ChangeNickCardType
	{
		GOLDBEAN = 1,
		PIECE = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// The values are the numbers 30 and 360 themselves, so a cast to `int` yields those numbers,
	/// not 0 or 1.
	/// </summary>
	public enum ChangeNickCardDatesType
	{
		MONTH = 30,
		YEAR = 360,
	};
}

namespace ZENTERIX
{
	public enum EFreeFlag
	{
		EFREEFLAG_TX_WANGKA = 1,
		EFREEFLAG_AL_BAOKA = 2,
	};
}

namespace ZENTERIX
{
	public enum EBuyType
	{
		TWEB = 0,
		TTOPIC = 1,
		TCCombine = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// `RC_FAIL` is -1 and `RC_OK` is 0; the positive values are specific errors.
	/// </summary>
	public enum CfgChatErrCode
	{
		RC_FAIL = -1,
		RC_OK = 0,
		RC_InvalidUseFlag = 1,
		RC_StopTimeError = 2,
		RC_InvalidStopTime = 3,
		RC_ChannelIDListIsEmpty = 4,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// No member has the value 3. `CPEC_NOENOUGH` (8) and `CPEC_NOT_ENOUGH` (102) are distinct
	/// codes.
	/// </summary>
	public enum CP_ERRORCODE
	{
		CPEC_SYSTEMERR = -1,
		CPEC_OK = 0,
		CPEC_UNKOWN = 1,
		CPEC_MYCLIENT = 2,
		CPEC_NOMEMORY = 4,
		CPEC_PERMISSIONDENIED = 5,
		CPEC_NOCLIENTID = 6,
		CPEC_NOSHARD = 7,
		CPEC_NOENOUGH = 8,
		CPEC_INVALID = 9,
		CPEC_FAILED = 10,
		CPEC_NOTFOUND = 11,
		CPEC_PARAMERROR = 100,
		CPEC_ITEM_EXPIRED = 101,
		CPEC_NOT_ENOUGH = 102,
		CPEC_USEITEM_ERR = 103,
		CPEC_GET_ITEM_ERR = 104,
		CPEC_ITEM_OVERFLOW = 105,
		CPEC_NOTALLSUCC = 106,
		CPEC_REORDER = 107,
		CPEC_ORDERINVALID = 108,
		CPEC_DELITEM_ERR = 109,
		CPEC_TRAN_TIMEOUT = 110,
		CPEC_USE_TYPE_INVALID = 111,
		CPEC_RECHARDFAILED = 20001,
		CPEC_RECHARGEAGAIN = 30001,
		CPEC_USEAGAIN = 30002,
		CPEC_USERINBLACKLIST = 30003,
		CPEC_STORAGE_NOT_EXIST = 40001,
		CPEC_STORAGE_NOT_PASSED = 40002,
		/// <summary>
		/// Declared after the 40000-range codes, but its explicit value keeps it at 30004.
		/// </summary>
		CPEC_FAIL_TOKEN_VERIFY = 30004,
	};
}

namespace ZENTERIX
{
	public enum AppGetPackageWaterRspCode
	{
		AGPW_OK = 0,
		AGPW_MonthErr = 1,
		AGPW_OtherErr = 2,
	};
}

namespace ZENTERIX
{
	public enum AdvertStatus
	{
		AdvertStatus_PrePublish = 0,
		AdvertStatus_OnLine = 1,
		AdvertStatus_OffLine = 2,
		AdvertStatus_OutTime = 3,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Starts at 1, so 0 names no member.
	/// </summary>
	public enum AuditExpectedPunishActionResultEnum
	{
		AEPARE_SUCCES = 1,
		AEPARE_FAILED = 2,
		AEPARE_IGNORED = 3,
	};
}

namespace ZENTERIX
{
	public enum AuditExpectedPunishActionType
	{
		AEPAT_WARN = 1,
		AEPAT_MASK = 2,
		AEPAT_KILL = 3,
	};
}

namespace ZENTERIX
{
	public enum AuditMediaType
	{
		AMT_WEB = 1,
		AMT_M3U8 = 2,
		AMT_FLV = 3,
	};
}

namespace ZENTERIX
{
	public enum AuditProofTypeEnum
	{
		APTE_PIC = 1,
		APTE_VIDEO = 2,
		APTE_AUDIO = 3,
		APTE_TEXT = 4,
	};
}

namespace ZENTERIX
{
	public enum AuditPunishLevelEnum
	{
		APLE_A = 1,
		APLE_B = 2,
		APLE_C = 3,
		APLE_TS = 4,
	};
}

namespace ZENTERIX
{
	public enum AuditPunishSourceEnum
	{
		APSE_INSPECTION = 1,
		APSE_SYSTEM = 2,
		APSE_REPORTED = 3,
		APSE_DIRECT = 4,
	};
}

namespace ZENTERIX
{
	public enum AuditReplayStreamType
	{
		ARST_URL = 1,
		ARST_ALIRECORD = 2,
	};
}

namespace ZENTERIX
{
	public enum AuditResponseCodeEnum
	{
		ARCE_SUCCESS = 0,
		ARCE_ERROR = 1,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// `CHANNEL_UNKNOW` is 0 and every other member falls in 2001 to 2008.
	/// </summary>
	public enum CHANNELTYPE
	{
		CHANNEL_UNKNOW = 0,
		CHANNEL_PC_CLIENT = 2001,
		CHANNEL_WEB_FLASH = 2002,
		CHANNEL_WEB_H5 = 2003,
		CHANNEL_IOS = 2004,
		CHANNEL_ANDROID = 2005,
		CHANNEL_IPAD = 2006,
		CHANNEL_APP_H5 = 2007,
		CHANNEL_DALDEVIO = 2008,
	};
}

namespace ZENTERIX
{
	public enum DomainCompany
	{
		EDOMAINCOMPANY_ALI = 0,
		EDOMAINCOMPANY_TX = 1,
		EDOMAINCOMPANY_WS = 2,
		EDOMAINCOMPANY_WS_NGB = 3,
		EDOMAINCOMPANY_TX_PUSH = 4,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Values 1 to 8, with no 0.
	/// </summary>
	public enum EAuditOpType
	{
		CP_OPRECHARGE = 1,
		CP_OPUSE = 2,
		CP_OPINOFFICIAL = 3,
		CP_OPOUTOFFICIAL = 4,
		CP_OPEXPIRED = 5,
		CP_TRANSLATION = 6,
		CP_OPINSTORAGE = 7,
		CP_OPOUTSTORAGE = 8,
	};
}

namespace ZENTERIX
{
	public enum EAuditorAction
	{
		EAA_ADD = 1,
		EAA_REVOKE = 2,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Six user types, 1 to 6.
	/// </summary>
	public enum EAuditorUserType
	{
		EAR_SUPER_MANAGER = 1,
		EAR_NORMAL_MANAGER = 2,
		EAR_MUTED_USER = 3,
		EAR_NORMAL_USER = 4,
		EAR_BLACK_USER = 5,
		EAR_OWVP_USER = 6,
	};
}

namespace ZENTERIX
{
	/// <summary>
	/// Values 0 to 2.
	/// </summary>
	public enum EHistoryType
	{
		LMHistoryReq = 0,
		LMHistoryUpload = 1,
		LMHistoryDelete = 2,
	};
}
