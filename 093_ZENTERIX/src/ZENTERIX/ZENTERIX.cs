/*
 * Declares shared enums for ads, ID types, error codes, channels, audits, activities, adverts and
 * bottom-bar items. They hold no logic, only named numeric values.
 */
using Zenterix.GameCenter;
namespace ZENTERIX
{
    public enum AdType
    {
        /// <summary>
        /// Starting at 1 makes LITTLE_IMAGE 2 through VIDEO 6. The custom kinds are 98, 99 and 100,
        /// so 7 to 97 have no name.
        /// </summary>
        QR = 1,
        LITTLE_IMAGE,
        MIDDLE_IMAGE,
        BIG_IMAGE,
        BANNER_IMAGE,
        VIDEO,
        CUSTOM_IMAGE = 98,
        CUSTOM_VIDEO,
        CUSTOM_WEBVIEW = 100
    }
    
    /// <summary>
    /// No explicit values, so IDT_TCID is 0 through IDT_BJGH 3.
    /// </summary>
    public enum CWS_IDTYPE
    {
        IDT_TCID,
        IDT_SCID,
        IDT_UID,
        IDT_BJGH
    }
    
    public enum CP_ERRORCODE
    {
        CPEC_SYSTEMERR = -1,
        CPEC_OK,
        CPEC_UNKOWN,
        CPEC_MYCLIENT,
        /// <summary>
        /// The explicit 4 leaves 3 without a name; the members that follow count up to
        /// CPEC_NOTFOUND at 11.
        /// </summary>
        CPEC_NOMEMORY = 4,
        CPEC_PERMISSIONDENIED,
        CPEC_NOCLIENTID,
        CPEC_NOSHARD,
        CPEC_NOENOUGH,
        CPEC_INVALID,
        CPEC_FAILED,
        CPEC_NOTFOUND,
        /// <summary>
        /// Numbering restarts at 100, so CPEC_USE_TYPE_INVALID is 111.
        /// </summary>
        CPEC_PARAMERROR = 100,
        CPEC_ITEM_EXPIRED,
        CPEC_NOT_ENOUGH,
        CPEC_USEITEM_ERR,
        CPEC_GET_ITEM_ERR,
        CPEC_ITEM_OVERFLOW,
        CPEC_NOTALLSUCC,
        CPEC_REORDER,
        CPEC_ORDERINVALID,
        CPEC_DELITEM_ERR,
        CPEC_TRAN_TIMEOUT,
        CPEC_USE_TYPE_INVALID,
        CPEC_ORDER_NOT_FOUND = 913,
        CPEC_RECHARDFAILED = 20001,
        /// <summary>
        /// CPEC_USEAGAIN is 30002 and CPEC_USERINBLACKLIST is 30003. CPEC_FAIL_TOKEN_VERIFY,
        /// declared last, is set to 30004, so numeric order differs from declaration order.
        /// </summary>
        CPEC_RECHARGEAGAIN = 30001,
        CPEC_USEAGAIN,
        CPEC_USERINBLACKLIST,
        /// <summary>
        /// CPEC_STORAGE_NOT_PASSED follows as 40002.
        /// </summary>
        CPEC_STORAGE_NOT_EXIST = 40001,
        CPEC_STORAGE_NOT_PASSED,
        CPEC_FAIL_TOKEN_VERIFY = 30004
    }
    
    public enum CHANNELTYPE
    {
        CHANNEL_UNKNOW = 0,
        /// <summary>
        /// Members after the PC client count up from 2001, so CHANNEL_DALDEVIO is 2008.
        /// </summary>
        CHANNEL_PC_CLIENT = 2001,
        CHANNEL_WEB_FLASH,
        CHANNEL_WEB_H5,
        CHANNEL_IOS,
        CHANNEL_ANDROID,
        CHANNEL_IPAD,
        CHANNEL_APP_H5,
        CHANNEL_DALDEVIO
    }
    
    public enum CWS_OperType
    {
        OT_ADD,
        OT_DEL,
        OT_MODIFY
    }
    
    public enum CRInvStatus
    {
        CRINV_DEFAULT,
        CRINV_ACCEPT,
        CRINV_REJECT,
        CRINV_FINISH
    }
    
    public enum BonusType
    {
        EBT_NORMAL,
        EBT_THUMP,
        EBT_CRIT,
        /// <summary>
        /// EBT_MAX is 3, equal to the number of members declared before it.
        /// </summary>
        EBT_MAX
    }
    
    public enum AuditPunishLevelEnum
    {
        /// <summary>
        /// Like the other audit enums here, numbering starts at 1, so zero, the default value,
        /// matches no named member.
        /// </summary>
        APLE_A = 1,
        APLE_B,
        APLE_C,
        APLE_TS
    }
    
    public enum AuditProofTypeEnum
    {
        APTE_PIC = 1,
        APTE_VIDEO,
        APTE_AUDIO,
        APTE_TEXT
    }
    
    public enum AuditExpectedPunishActionResultEnum
    {
        AEPARE_SUCCES = 1,
        AEPARE_FAILED,
        AEPARE_IGNORED
    }
    
    public enum AuditExpectedPunishActionType
    {
        AEPAT_WARN = 1,
        AEPAT_MASK,
        AEPAT_KILL
    }
    
    public enum AuditMediaType
    {
        AMT_WEB = 1,
        AMT_M3U8,
        AMT_FLV
    }
    
    public enum AuditPunishSourceEnum
    {
        APSE_INSPECTION = 1,
        APSE_SYSTEM,
        APSE_REPORTED,
        APSE_DIRECT
    }
    
    public enum AuditReplayStreamType
    {
        ARST_URL = 1,
        ARST_ALIRECORD
    }
    
    public enum AuditResponseCodeEnum
    {
        /// <summary>
        /// ARCE_SUCCESS is implicitly 0; ARCE_ERROR is set to 1.
        /// </summary>
        ARCE_SUCCESS,
        ARCE_ERROR = 1
    }
    
    public enum ActivityStatusType
    {
        /// <summary>
        /// Starts at 1, so END_TYPE is 5.
        /// </summary>
        WARM_UP_TYPE = 1,
        BEGIN_TYPE,
        MONSTOR_TYPE,
        BONUS_TYPE,
        END_TYPE
    }
    
    public enum AdvertStatus
    {
        /// <summary>
        /// Implicit values 0 to 3, so default(AdvertStatus) is AdvertStatus_PrePublish.
        /// </summary>
        AdvertStatus_PrePublish,
        AdvertStatus_OnLine,
        AdvertStatus_OffLine,
        AdvertStatus_OutTime
    }
    
    public enum AdShowType
    {
        BANNER = 1,
        XFQ,
        CBANNER,
        AD_TIME
    }
    
    public enum AppGetPackageWaterRspCode
    {
        AGPW_OK,
        AGPW_MonthErr,
        AGPW_OtherErr
    }
    
    public enum AttendeeAdjusterType
    {
        /// <summary>
        /// The explicit 1 makes EAAT_CategoryRatio 8.
        /// </summary>
        EAAT_LiveTimeAttendee = 1,
        EAAT_RevenueViewer,
        EAAT_PointsViewer,
        EAAT_PointsRatio,
        EAAT_PresenterAttendee,
        EAAT_PresenterViewer,
        EAAT_CompressRatio,
        EAAT_CategoryRatio
    }
    
    public enum ActivityType
    {
        AT_ACTIVITY,
        AT_CHANNEL,
        AT_PRESENTER
    }
    
    public enum BottomBarItemType
    {
    /// <summary>
    /// Zero-based: BOTTOM_BAR_ITEM_NONE is 0 and is the default value, and
    /// BOTTOM_BAR_ITEM_ACCOMPANY is 8.
    /// </summary>
    BOTTOM_BAR_ITEM_NONE,

    BOTTOM_BAR_ITEM_GIFT,

    BOTTOM_BAR_ITEM_QUICKGIFT,

    BOTTOM_BAR_ITEM_AD,

    BOTTOM_BAR_ITEM_GAME,

    BOTTOM_BAR_ITEM_VR,

    BOTTOM_BAR_ITEM_CART,

    BOTTOM_BAR_ITEM_FANS,

    BOTTOM_BAR_ITEM_ACCOMPANY,
    }
}
