/*
 * Declares integer enums with no logic of their own. Where a member sets a number, the members
 * after it count up by one from there. Enums with no set number start at 0.
 */
namespace ZENTERIX
{
    public enum ActivityStatusType
    {
        /// <summary>
        /// Values run 1 to 5, so END_TYPE is 5.
        /// </summary>
        WARM_UP_TYPE = 1,
        BEGIN_TYPE,
        MONSTOR_TYPE,
        BONUS_TYPE,
        END_TYPE
    }

    public enum ActivityType
    {
        AT_ACTIVITY,
        AT_CHANNEL,
        AT_PRESENTER
    }

    public enum AdMaterialRatio
    {
        RATIO_UNKNOWN,
        RATIO_16_9,
        RATIO_9_16,
        RATIO_4_3,
        RATIO_3_4,
        RATIO_125_41,
        RATIO_5_4_,
        RATIO_25_7,
        RATIO_25_4,
        /// <summary>
        /// RATIO_UNKNOWN is 0, so RATIO_1_1 is 9.
        /// </summary>
        RATIO_1_1
    }

    public enum AdShowType
    {
        BANNER = 1,
        XFQ,
        CBANNER,
        AD_TIME
    }

    public enum AdType
    {
        /// <summary>
        /// The three custom types take 98, 99 and 100, then QR restarts the count at 1, making
        /// VIDEO 6; the two ranges do not overlap.
        /// </summary>
        CUSTOM_IMAGE = 98,
        CUSTOM_VIDEO,
        CUSTOM_WEBVIEW,
        QR = 1,
        LITTLE_IMAGE,
        MIDDLE_IMAGE,
        BIG_IMAGE,
        BANNER_IMAGE,
        VIDEO
    }

    public enum AdvertStatus
    {
        AdvertStatus_PrePublish,
        AdvertStatus_OnLine,
        AdvertStatus_OffLine,
        AdvertStatus_OutTime
    }

    public enum AppGetPackageWaterRspCode
    {
        AGPW_OK,
        AGPW_MonthErr,
        AGPW_OtherErr
    }

    public enum AttendeeAdjusterType
    {
        EAAT_LiveTimeAttendee = 1,
        EAAT_RevenueViewer,
        EAAT_PointsViewer,
        EAAT_PointsRatio,
        EAAT_PresenterAttendee,
        EAAT_PresenterViewer,
        EAAT_CompressRatio,
        /// <summary>
        /// Values run 1 to 8, so EAAT_CategoryRatio is 8.
        /// </summary>
        EAAT_CategoryRatio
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

    public enum AuditProofTypeEnum
    {
        APTE_PIC = 1,
        APTE_VIDEO,
        APTE_AUDIO,
        APTE_TEXT
    }

    public enum AuditPunishLevelEnum
    {
        APLE_A = 1,
        APLE_B,
        APLE_C,
        APLE_TS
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
        ARCE_SUCCESS,
        /// <summary>
        /// ARCE_SUCCESS is 0 and ARCE_ERROR is 1, so any other code has no name.
        /// </summary>
        ARCE_ERROR = 1
    }

    public enum BonusType
    {
        EBT_NORMAL,
        EBT_THUMP,
        EBT_CRIT,
        /// <summary>
        /// EBT_MAX is 3, one past EBT_CRIT.
        /// </summary>
        EBT_MAX
    }

    /// <summary>
    /// The client channels start at 2001, so CHANNEL_DALDEVIO is 2008. Any value from 1 to
    /// 2000 has no name.
    /// </summary>
    public enum CHANNELTYPE
    {
        CHANNEL_UNKNOW = 0,
        CHANNEL_PC_CLIENT = 2001,
        CHANNEL_WEB_FLASH,
        CHANNEL_WEB_H5,
        CHANNEL_IOS,
        CHANNEL_ANDROID,
        CHANNEL_IPAD,
        CHANNEL_APP_H5,
        CHANNEL_DALDEVIO
    }
}
