/*
 * Numeric code sets for activity states, activity scopes, advert states, package-water replies,
 * bonus kinds, client channels, error results and list operations. Almost every member has an
 * explicit value, so reordering the members does not change their numbers.
 */
namespace ZENTERIX
{
    public enum ActivityStatusType
    {
        /// <summary>
        /// Values start at 1, so a default-initialized ActivityStatusType, which holds 0, matches
        /// no member.
        /// </summary>
        WARM_UP_TYPE = 1,
        BEGIN_TYPE = 2,
        MONSTOR_TYPE = 3,
        BONUS_TYPE = 4,
        END_TYPE = 5,
    }
    public enum ActivityType
    {
        AT_ACTIVITY = 0, //活动ID
        AT_CHANNEL = 1, //频道ID
        /// <summary>
        /// With no explicit value, this member takes the number after AT_CHANNEL, which is 2.
        /// </summary>
        AT_PRESENTER,       //直播间ID
    }
    public enum AdvertStatus
    {
        AdvertStatus_PrePublish = 0,
        AdvertStatus_OnLine = 1,
        AdvertStatus_OffLine = 2,
        AdvertStatus_OutTime = 3,
    }
    public enum AppGetPackageWaterRspCode
    {
        AGPW_OK = 0,
        AGPW_MonthErr = 1,
        AGPW_OtherErr = 2,
    }
    public enum BonusType
    {
        EBT_NORMAL = 0,
        EBT_THUMP = 1,
        EBT_CRIT = 2,
        /// <summary>
        /// EBT_MAX is 3, which equals the number of bonus kinds declared before it (values 0 to 2).
        /// </summary>
        EBT_MAX = 3,
    }
    public enum CHANNELTYPE
    {
        /// <summary>
        /// Only the unknown channel is 0. The other channels run from 2001 to 2007.
        /// </summary>
        CHANNEL_UNKNOW = 0,
        CHANNEL_PC_CLIENT = 2001,
        CHANNEL_WEB_FLASH = 2002,
        CHANNEL_WEB_H5 = 2003,
        CHANNEL_IOS = 2004,
        CHANNEL_ANDROID = 2005,
        CHANNEL_IPAD = 2006,
        CHANNEL_APP_H5 = 2007,
    }
    public enum CP_ERRORCODE
    {
        /// <summary>
        /// This is the only negative code. No member has the value 3, and the values jump to 100,
        /// 20001, 30001 and 40001, so these codes cannot be treated as a dense range or used as an
        /// array index.
        /// </summary>
        CPEC_SYSTEMERR = -1,       //系统级别返回     
        CPEC_OK = 0,               //系统级别返回     
        CPEC_UNKOWN = 1,               //系统级别返回     
        CPEC_MYCLIENT = 2,          //系统级别返回       
        CPEC_NOMEMORY = 4,          //系统级别返回       
        CPEC_PERMISSIONDENIED = 5,  //系统级别返回       
        CPEC_NOCLIENTID = 6,       //系统级别返回     
        CPEC_NOSHARD = 7,
        CPEC_NOENOUGH = 8, //链接池连接数不够
        CPEC_INVALID = 9, // 参数错误
        CPEC_FAILED = 10,        //失败
        CPEC_NOTFOUND = 11,      //未发现
        CPEC_PARAMERROR = 100,//入参错误
        CPEC_ITEM_EXPIRED = 101, //道具已清空
        CPEC_NOT_ENOUGH = 102, //余额不足
        CPEC_USEITEM_ERR = 103, //道具值错误
        CPEC_GET_ITEM_ERR = 104, //写道具错误
        CPEC_ITEM_OVERFLOW = 105, //道具值增长太快,一般是程序bug
        CPEC_NOTALLSUCC = 106, //扣费没有完全成功
        CPEC_REORDER = 107, //重复下单  充值使用不同的订单服务进行重复下单,可认为已经成功
        CPEC_ORDERINVALID = 108, //订单不存在  订单不存在
        CPEC_DELITEM_ERR = 109, // 清空道具错误 如果存在这个错误，一般这个是因为其他条件导致不能删除道具
        CPEC_TRAN_TIMEOUT = 110, //操作超时
        CPEC_USE_TYPE_INVALID = 111, //用户类型不符(体验钻体验萌钻)
        CPEC_RECHARDFAILED = 20001,//充值请求失败
        CPEC_RECHARGEAGAIN = 30001,//重复充值
        CPEC_USEAGAIN = 30002,//重复使用

        CPEC_USERINBLACKLIST = 30003,//在黑名单里

        CPEC_STORAGE_NOT_EXIST = 40001,//checkStorage透传过来失败
        CPEC_STORAGE_NOT_PASSED = 40002,//checkStorage透传过来的value为0
    }
    public enum CWS_IDTYPE
    {
        IDT_TCID = 0,
        IDT_SCID = 1,
        IDT_UID = 2,
        IDT_BJGH = 3,
    }
    public enum CWS_OperType
    {
        /// <summary>
        /// The operation codes are 0, 1 and 2.
        /// </summary>
        OT_ADD = 0,      //添加
        OT_DEL = 1,      //删除
        OT_MODIFY = 2    //修改
    }
}
