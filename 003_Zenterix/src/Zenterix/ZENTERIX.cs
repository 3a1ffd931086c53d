
/*
 * Defines int-backed enumerations for activity phases, ad placement and formats, audit and
 * punishment, item and currency error codes, client channel types and message delivery. Every
 * member has an explicit value, so code that stores or exchanges these as integers depends on the
 * numbers: renaming a member keeps that mapping, but renumbering breaks it. Casting any int to one
 * of these enums succeeds even without a matching member, so Enum.IsDefined is the check for
 * unknown values.
 */
namespace ZENTERIX
{
    public enum ActivityStatusType : int
    {
        /// <summary>
        /// Phases are numbered 1 to 5 in declaration order and no member is 0, so
        /// default(ActivityStatusType) matches no name.
        /// </summary>
        WARM_UP_TYPE = 1,
        BEGIN_TYPE = 2,
        MONSTOR_TYPE = 3,
        BONUS_TYPE = 4,
        END_TYPE = 5,
    }
    public enum ActivityType : int
    {
        /// <summary>
        /// AT_ACTIVITY is 0, so an unset field of this type reads as AT_ACTIVITY.
        /// </summary>
        AT_ACTIVITY = 0,
        AT_CHANNEL = 1,
        AT_PRESENTER = 2,
    }
    public enum AdShowType : int
    {
        BANNER = 1,
        XFQ = 2,
        CBANNER = 3,
        AD_TIME = 4,
    }
    public enum AdType : int
    {
        /// <summary>
        /// Values jump from 6 to 98, so 7 through 97 cast to AdType without error yet name no
        /// member.
        /// </summary>
        QR = 1,
        LITTLE_IMAGE = 2,
        MIDDLE_IMAGE = 3,
        BIG_IMAGE = 4,
        BANNER_IMAGE = 5,
        VIDEO = 6,
        CUSTOM_IMAGE = 98,
        CUSTOM_VIDEO = 99,
        CUSTOM_WEBVIEW = 100,
    }
    public enum AdvertStatus : int
    {
        AdvertStatus_PrePublish = 0,
        AdvertStatus_OnLine = 1,
        AdvertStatus_OffLine = 2,
        AdvertStatus_OutTime = 3,
    }
    public enum AppGetPackageWaterRspCode : int
    {
        /// <summary>
        /// As with ECGRT_OK, CPEC_OK, RC_OK, ARCE_SUCCESS and ERR_BOX_SUCCESS, 0 means success
        /// here.
        /// </summary>
        AGPW_OK = 0,
        AGPW_MonthErr = 1,
        AGPW_OtherErr = 2,
    }
    public enum AttendeeAdjusterType : int
    {
        /// <summary>
        /// Runs from 1 to 8 without gaps and has no 0 member.
        /// </summary>
        EAAT_LiveTimeAttendee = 1,
        EAAT_RevenueViewer = 2,
        EAAT_PointsViewer = 3,
        EAAT_PointsRatio = 4,
        EAAT_PresenterAttendee = 5,
        EAAT_PresenterViewer = 6,
        EAAT_CompressRatio = 7,
        EAAT_CategoryRatio = 8,
    }
    public enum AuditExpectedPunishActionResultEnum : int
    {
        /// <summary>
        /// Result codes start at 1, so 0 is not a valid result.
        /// </summary>
        AEPARE_SUCCES = 1,
        AEPARE_FAILED = 2,
        AEPARE_IGNORED = 3,
    }
    public enum AuditExpectedPunishActionType : int
    {
        AEPAT_WARN = 1,
        AEPAT_MASK = 2,
        AEPAT_KILL = 3,
    }
    public enum AuditMediaType : int
    {
        AMT_WEB = 1,
        AMT_M3U8 = 2,
        AMT_FLV = 3,
    }
    public enum AuditProofTypeEnum : int
    {
        APTE_PIC = 1,
        APTE_VIDEO = 2,
        APTE_AUDIO = 3,
        APTE_TEXT = 4,
    }
    public enum AuditPunishLevelEnum : int
    {
        APLE_A = 1,
        APLE_B = 2,
        APLE_C = 3,
        APLE_TS = 4,
    }
    public enum AuditPunishSourceEnum : int
    {
        APSE_INSPECTION = 1,
        APSE_SYSTEM = 2,
        APSE_REPORTED = 3,
        APSE_DIRECT = 4,
    }
    public enum AuditReplayStreamType : int
    {
        ARST_URL = 1,
        ARST_ALIRECORD = 2,
    }
    public enum AuditResponseCodeEnum : int
    {
        ARCE_SUCCESS = 0,
        ARCE_ERROR = 1,
    }
    public enum BonusType : int
    {
        EBT_NORMAL = 0,
        EBT_THUMP = 1,
        EBT_CRIT = 2,
        /// <summary>
        /// EBT_MAX equals the number of members declared before it, so the values below it are
        /// exactly the three named kinds.
        /// </summary>
        EBT_MAX = 3,
    }
    public enum CHANNELTYPE : int
    {
        /// <summary>
        /// Only the unknown member is 0; the named channels run from 2001 to 2008 with no gaps.
        /// </summary>
        CHANNEL_UNKNOW = 0,
        CHANNEL_PC_CLIENT = 2001,
        CHANNEL_WEB_FLASH = 2002,
        CHANNEL_WEB_H5 = 2003,
        CHANNEL_IOS = 2004,
        CHANNEL_ANDROID = 2005,
        CHANNEL_IPAD = 2006,
        CHANNEL_APP_H5 = 2007,
        CHANNEL_DALDEVIO = 2008,
    }
    public enum CP_ERRORCODE : int
    {
        /// <summary>
        /// Success is 0 and the only negative value is CPEC_SYSTEMERR. The values form separate
        /// ranges: 1 to 11 with 3 unnamed, 100 to 111, 913, 20001, 30001 to 30004, and 40001 to
        /// 40002. They are not in numeric order, since CPEC_FAIL_TOKEN_VERIFY is 30004 yet is
        /// declared last. No two members share a value, so ToString is unambiguous.
        /// </summary>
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
        CPEC_ORDER_NOT_FOUND = 913,
        CPEC_RECHARDFAILED = 20001,
        CPEC_RECHARGEAGAIN = 30001,
        CPEC_USEAGAIN = 30002,
        CPEC_USERINBLACKLIST = 30003,
        CPEC_STORAGE_NOT_EXIST = 40001,
        CPEC_STORAGE_NOT_PASSED = 40002,
        CPEC_FAIL_TOKEN_VERIFY = 30004,
    }
    public enum CRInvStatus : int
    {
        CRINV_DEFAULT = 0,
        CRINV_ACCEPT = 1,
        CRINV_REJECT = 2,
        CRINV_FINISH = 3,
    }
    public enum CWS_IDTYPE : int
    {
        /// <summary>
        /// IDT_TCID is 0, the value an uninitialized id type takes.
        /// </summary>
        IDT_TCID = 0,
        IDT_SCID = 1,
        IDT_UID = 2,
        IDT_BJGH = 3,
    }
    public enum CWS_OperType : int
    {
        OT_ADD = 0,
        OT_DEL = 1,
        OT_MODIFY = 2,
    }
    public enum CfgChatErrCode : int
    {
        /// <summary>
        /// Failure is -1, success is 0, and positive values name specific errors.
        /// </summary>
        RC_FAIL = -1,
        RC_OK = 0,
        RC_InvalidUseFlag = 1,
        RC_StopTimeError = 2,
        RC_InvalidStopTime = 3,
        RC_ChannelIDListIsEmpty = 4,
    }
    public enum ChangeNickCardDatesType : int
    {
        /// <summary>
        /// These values are not ordinals: MONTH is 30 and YEAR is 360, twelve times MONTH.
        /// </summary>
        MONTH = 30,
        YEAR = 360,
    }
    public enum ChangeNickCardType : int
    {
        GOLDBEAN = 1,
        PIECE = 2,
    }
    public enum ContractType : int
    {
        PRESENTER = 1,
        BUSINESS = 2,
        AI = 3,
        SEI = 4,
    }
    public enum CreateGameRspType : int
    {
        ECGRT_OK = 0,
        ECGRT_UnknowErr = 1,
        ECGRT_NoPermission = 2,
        ECGRT_OutOfJackpotRange = 3,
        ECGRT_GamePlaying = 4,
        ECGRT_OutOfDailyTimes = 5,
        ECGRT_MySqlErr = 6,
    }
    public enum DeliverProtocolType : int
    {
        /// <summary>
        /// Protocol 0 is the value an unset field of this type holds.
        /// </summary>
        YY_PROTOCOL = 0,
        TAF_PROTOCOL = 1,
        JSON_PROTOCOL = 2,
    }
    public enum DeliverType : int
    {
        BC_BY_TOPSID = 0,
        BC_BY_SUBSID = 1,
        BC_BY_USERGROUP = 2,
        UC_BY_UID = 3,
    }
    public enum DomainCompany : int
    {
        EDOMAINCOMPANY_ALI = 0,
        EDOMAINCOMPANY_TX = 1,
        EDOMAINCOMPANY_WS = 2,
        EDOMAINCOMPANY_WS_NGB = 3,
        EDOMAINCOMPANY_TX_PUSH = 4,
        EDOMAINCOMPANY_JS = 5,
    }
    public enum EAWordsType : int
    {
        EWT_GAME = 0,
        EWT_PROFILE_WITHTAG = 1,
        EWT_TID = 2,
        EWT_STID = 3,
    }
    public enum EAccessType : int
    {
        Live_ACCESS_SERVICE = 0,
        Live_ACCESS_HTTP = 1,
    }
    public enum EAdInfoTemplateId : int
    {
        /// <summary>
        /// Declaration order differs from numeric order: 202 and 203 come before 200 and 201, and
        /// 110 and 111 are declared last. The used values fall within 100 to 111, 200 to 209, 300
        /// and 302.
        /// </summary>
        E_APP_FLASH = 100,
        E_APP_TOP_BANNER = 101,
        E_APP_SUS_BALL = 102,
        E_APP_MIDDLE_BANNER = 103,
        E_APP_AD_MOMENT_IMAGE = 104,
        E_APP_AD_MOMENT_VIDEO = 105,
        E_APP_AD_VIDEO_PAGE = 106,
        E_APP_AD_MID_VID = 107,
        E_APP_AD_BALL = 108,
        E_APP_AD_MID_PIC = 109,
        E_APP_AD_SMALL_CARD = 202,
        E_APP_AD_BIG_CARD = 203,
        E_APP_AD_FLOW_VIDEO = 200,
        E_APP_AD_VIDEO_IMAGE = 201,
        E_APP_AD_FLOW_BIG_IMAGE = 204,
        E_APP_AD_VIDEO_IMAGE_2 = 205,
        E_APP_AD_BIG_CARD_2 = 206,
        E_APP_AD_SMALL_CARD_2 = 207,
        E_APP_AD_SY_XXL_TW = 208,
        E_APP_AD_SY_XXL_TWSP = 209,
        E_APP_AD_STIMULATE_VIDEO = 300,
        E_APP_AD_SY_XLSX = 302,
        E_APP_AD_ICON_IMAGE = 110,
        E_APP_AD_ICON_VIDEO = 111,
    }
    public enum EAssociateWordType : int
    {
        EAWT_NONE = 0,
        EAWT_PRESENTER = 1,
        EAWT_GAME = 2,
        EAWT_CHANNEL = 3,
    }
    public enum EAuditOpType : int
    {
        CP_OPRECHARGE = 1,
        CP_OPUSE = 2,
        CP_OPINOFFICIAL = 3,
        CP_OPOUTOFFICIAL = 4,
        CP_OPEXPIRED = 5,
        CP_TRANSLATION = 6,
        CP_OPINSTORAGE = 7,
        CP_OPOUTSTORAGE = 8,
        CP_OPPRECONSUME = 9,
        CP_OPPRERECHARGE = 10,
        CP_OPWDCONSUME = 11,
        CP_OPWDRECHARGE = 12,
    }
    public enum EAuditorAction : int
    {
        EAA_ADD = 1,
        EAA_REVOKE = 2,
    }
    public enum EAuditorUserType : int
    {
        EAR_SUPER_MANAGER = 1,
        EAR_NORMAL_MANAGER = 2,
        EAR_MUTED_USER = 3,
        EAR_NORMAL_USER = 4,
        EAR_BLACK_USER = 5,
        EAR_OWVP_USER = 6,
    }
    public enum EBadgeType : int
    {
        E_BADGE_TYPE_PERSONAL = 0,
        E_BADGE_TYPE_FAITH = 1,
    }
    public enum EBatchGetUri : int
    {
        EBatchGetUri_GameAd = 1,
        EBatchGetUri_OnTVPanel = 2,
        EBatchGetUri_UserCardDiyList = 3,
    }
    public enum EBoxErrorCode : int
    {
        ERR_BOX_SUCCESS = 0,
        /// <summary>
        /// Failure codes run from 501 to 520 with 517 unnamed; 0 is success.
        /// </summary>
        ERR_BOX_NOT_FINISH = 501,
        ERR_BOX_WAIGUA = 502,
        ERR_BOX_RECHARGE_FAIL = 503,
        ERR_BOX_PHONE_BIND = 504,
        ERR_BOX_CFG_NOT_EXIST = 505,
        ERR_BOX_DRAW_FAIL = 506,
        ERR_BOX_URL_AUTH = 507,
        ERR_BOX_DB_FAIL = 508,
        ERR_BOX_DBFrequency = 509,
        ERR_BOX_MD5 = 510,
        ERR_BOX_ELRILIA = 511,
        ERR_BOX_CUL = 512,
        ERR_BOX_IP = 513,
        ERR_BOX_GUID = 514,
        ERR_BOX_ADDRESS = 515,
        ERR_BOX_GUIDFREQ = 516,
        ERR_BOX_UAVERSION = 518,
        ERR_BOX_IPFREQ = 519,
        ERR_BOX_SECURITY = 520,
    }
    public enum EBuyType : int
    {
        TWEB = 0,
        TTOPIC = 1,
        TCCombine = 2,
    }
    public enum ECUS_RSTCODE : int
    {
        /// <summary>
        /// Unlike the other code enums, 0 here is ECUS_CONTINUE rather than a success code, and
        /// failure is -1.
        /// </summary>
        ECUS_FAILED = -1,
        ECUS_CONTINUE = 0,
        ECUS_STOP = 1,
        ECUS_KEEP = 2,
    }
    public enum ECardExpiredType : int
    {
        /// <summary>
        /// Starts at 1, so the default value 0 matches no member.
        /// </summary>
        CET_DEFAULT = 1,
        CET_FLOATINGTIME = 2,
        CET_UNEXPIRE = 3,
    }
}
