/*
 * Shared numeric enums for activity states and types, advert status, package-water response codes,
 * audit punishment, proof, media and replay-stream kinds, bonus levels, client channel kinds, an
 * error-code table, and ID and operation kinds. A member with no explicit value counts on from the
 * previous one, or starts at 0 when it is first.
 */
namespace ZENTERIX
{
  public enum ActivityStatusType
  {
    WARM_UP_TYPE = 0x1,
    BEGIN_TYPE = 0x2,
    MONSTOR_TYPE = 0x3,
    BONUS_TYPE = 0x4,
    END_TYPE = 0x5,
  }
  public enum ActivityType
  {
    /// <summary>
    /// Implicitly numbered 0, 1 and 2.
    /// </summary>
    AT_ACTIVITY,
    AT_CHANNEL,
    AT_PRESENTER,
  }
  public enum AdvertStatus
  {
    AdvertStatus_PrePublish,
    AdvertStatus_OnLine,
    AdvertStatus_OffLine,
    AdvertStatus_OutTime,
  }
  public enum AppGetPackageWaterRspCode
  {
    AGPW_OK,
    AGPW_MonthErr,
    AGPW_OtherErr,
  }
  public enum AuditExpectedPunishActionResultEnum
  {
    /// <summary>
    /// FAILED and IGNORED follow on as 2 and 3.
    /// </summary>
    AEPARE_SUCCES = 0x1,
    AEPARE_FAILED,
    AEPARE_IGNORED,
  }
  public enum AuditExpectedPunishActionType
  {
    AEPAT_WARN = 0x1,
    AEPAT_MASK = 0x2,
    AEPAT_KILL = 0x3,
  }
  public enum AuditMediaType
  {
    AMT_WEB = 0x1,
    AMT_M3U8 = 0x2,
    AMT_FLV = 0x3,
  }
  public enum AuditProofTypeEnum
  {
    APTE_PIC = 0x1,
    APTE_VIDEO = 0x2,
    APTE_AUDIO = 0x3,
    APTE_TEXT = 0x4,
  }
  public enum AuditPunishLevelEnum
  {
    APLE_A = 0x1,
    APLE_B = 0x2,
    APLE_C = 0x3,
    APLE_TS = 0x4,
  }
  public enum AuditPunishSourceEnum
  {
    APSE_INSPECTION = 0x1,
    APSE_SYSTEM = 0x2,
    APSE_REPORTED = 0x3,
    APSE_DIRECT = 0x4,
  }
  public enum AuditReplayStreamType
  {
    ARST_URL = 0x1,
    ARST_ALIRECORD = 0x2,
  }
  public enum AuditResponseCodeEnum
  {
    ARCE_SUCCESS,
    ARCE_ERROR,
  }
  public enum BonusType
  {
    /// <summary>
    /// EBT_NORMAL is 0 by default, and EBT_MAX, 3, is the last declared member.
    /// </summary>
    EBT_NORMAL,
    EBT_THUMP = 0x1,
    EBT_CRIT = 0x2,
    EBT_MAX = 0x3,
  }
  public enum CHANNELTYPE
  {
    /// <summary>
    /// Client channel kinds run from 0x7d1 to 0x7d8, that is, 2001 to 2008, with 0 for unknown.
    /// </summary>
    CHANNEL_UNKNOW = 0,
    CHANNEL_PC_CLIENT = 0x7d1,
    CHANNEL_WEB_FLASH = 0x7d2,
    CHANNEL_WEB_H5 = 0x7d3,
    CHANNEL_IOS = 0x7d4,
    CHANNEL_ANDROID = 0x7d5,
    CHANNEL_IPAD = 0x7d6,
    CHANNEL_APP_H5 = 0x7d7,
    CHANNEL_DALDEVIO = 0x7d8,
  }
  public enum CP_ERRORCODE
  {
    /// <summary>
    /// Error codes are sparse and grouped: -1, then 0 to 0xb, then 0x64 to 0x6f (100 to 111), then
    /// 20001, 30001 to 30004 and 40001 to 40002. An integer outside these values has no named
    /// member.
    /// </summary>
    CPEC_SYSTEMERR = -1,
    CPEC_OK = 0,
    CPEC_UNKOWN = 0x1,
    CPEC_MYCLIENT = 0x2,
    CPEC_NOMEMORY = 0x4,
    CPEC_PERMISSIONDENIED = 0x5,
    CPEC_NOCLIENTID = 0x6,
    CPEC_NOSHARD = 0x7,
    CPEC_NOENOUGH = 0x8,
    CPEC_INVALID = 0x9,
    CPEC_FAILED = 0xa,
    CPEC_NOTFOUND = 0xb,
    CPEC_PARAMERROR = 0x64,
    CPEC_ITEM_EXPIRED = 0x65,
    CPEC_NOT_ENOUGH = 0x66,
    CPEC_USEITEM_ERR = 0x67,
    CPEC_GET_ITEM_ERR = 0x68,
    CPEC_ITEM_OVERFLOW = 0x69,
    CPEC_NOTALLSUCC = 0x6a,
    CPEC_REORDER = 0x6b,
    CPEC_ORDERINVALID = 0x6c,
    CPEC_DELITEM_ERR = 0x6d,
    CPEC_TRAN_TIMEOUT = 0x6e,
    CPEC_USE_TYPE_INVALID = 0x6f,
    CPEC_RECHARDFAILED = 0x4e21,
    CPEC_RECHARGEAGAIN = 0x7531,
    CPEC_USEAGAIN = 0x7532,
    CPEC_USERINBLACKLIST = 0x7533,
    CPEC_STORAGE_NOT_EXIST = 0x9c41,
    CPEC_STORAGE_NOT_PASSED = 0x9c42,
    /// <summary>
    /// Declared last, but its value of 30004 places it with the 0x753x group.
    /// </summary>
    CPEC_FAIL_TOKEN_VERIFY = 0x7534,
  }
  public enum CWS_IDTYPE
  {
    /// <summary>
    /// IDT_TCID is implicitly 0, so the explicit values that follow continue in sequence.
    /// </summary>
    IDT_TCID,
    IDT_SCID = 0x1,
    IDT_UID = 0x2,
    IDT_BJGH = 0x3,
  }
  public enum CWS_OperType
  {
    OT_ADD,
    OT_DEL = 0x1,
    OT_MODIFY = 0x2,
  }
}
