/*
 * Declares numeric enumerations for activity status and type, advert status, package reply codes,
 * bonus kinds, client channels, error codes and ID and operation kinds. Every member has an
 * explicit value, so its number does not depend on its position.
 */
namespace ZENTERIX
{
    /// <summary>
    /// Values start at 1, so a default or zero-initialised ActivityStatusType is 0 and matches no
    /// named member.
    /// </summary>
    public enum ActivityStatusType
    {
        WARM_UP_TYPE = 1,
        BEGIN_TYPE = 2,
        MONSTOR_TYPE = 3,
        BONUS_TYPE = 4,
        END_TYPE = 5,
    }
}


namespace ZENTERIX
{
    public enum ActivityType
    {
        AT_ACTIVITY = 0,
        AT_CHANNEL = 1,
        AT_PRESENTER = 2,
    }
}


namespace ZENTERIX
{
    public enum AdvertStatus
    {
        AdvertStatus_PrePublish = 0,
        AdvertStatus_OnLine = 1,
        AdvertStatus_OffLine = 2,
        AdvertStatus_OutTime = 3,
    }
}


namespace ZENTERIX
{
    public enum AppGetPackageWaterRspCode
    {
        AGPW_OK = 0,
        AGPW_MonthErr = 1,
        AGPW_OtherErr = 2,
    }
}


namespace ZENTERIX
{
    public enum BonusType
    {
        EBT_NORMAL = 0,
        EBT_THUMP = 1,
        EBT_CRIT = 2,
        EBT_MAX = 3,
    }
}


namespace ZENTERIX
{
    /// <summary>
    /// Apart from 0, the values run from 2001 to 2008 with no gaps. Any other integer still casts
    /// to this type without error but matches no name.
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
    }
}


namespace ZENTERIX
{
    /// <summary>
    /// CPEC_SYSTEMERR at -1 is the only negative code, and 0 is CPEC_OK. The rest are positive and
    /// spaced apart, with 3 left unused in the low range. CPEC_NOENOUGH (8) and CPEC_NOT_ENOUGH
    /// (102) are separate values, so code must test the one it means.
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
    }
}


namespace ZENTERIX
{
    public enum CWS_IDTYPE
    {
        IDT_TCID = 0,
        IDT_SCID = 1,
        IDT_UID = 2,
        IDT_BJGH = 3,
    }
}


namespace ZENTERIX
{
    public enum CWS_OperType
    {
        OT_ADD = 0,
        OT_DEL = 1,
        OT_MODIFY = 2,
    }
}
