/*
 * Declares integer-backed enums whose members all carry explicit values, so a number read from
 * elsewhere can be cast straight to the matching member. Some enums start at 0, which makes
 * default(T) a named member such as OK, NONE or UNKNOWN. Others start at 1 or higher, so an unset
 * value matches no member. Casting any integer that is not listed still succeeds but yields an
 * unnamed value, for which Enum.IsDefined returns false.
 */
using System.Windows;

namespace ZENTERIX
{
    /// <summary>
    /// Values fall in two bands, 1001–1003 and 2001; there is no zero member, so a
    /// default-initialised field equals none of them.
    /// </summary>
    public enum ActFansAwardType
    {
        E_ObtainBadgeCond = 1001,
        E_ScoreAndQuota = 1002,
        E_UserScoreAndQuota = 1003,
        E_UserScoreAndQuotaDetail = 2001,
    }

    /// <summary>
    /// Values run 1 to 5 in declaration order with no gaps, so numeric comparisons between states
    /// follow the listed sequence.
    /// </summary>
    public enum ActivityStatusType
    {
        WARM_UP_TYPE = 1,
        BEGIN_TYPE = 2,
        MONSTOR_TYPE = 3,
        BONUS_TYPE = 4,
        END_TYPE = 5,
    }

    /// <summary>
    /// AT_ACTIVITY is 0, so an uninitialised ActivityType reads as AT_ACTIVITY rather than as an
    /// unnamed value.
    /// </summary>
    public enum ActivityType
    {
        AT_ACTIVITY = 0,
        AT_CHANNEL = 1,
        AT_PRESENTER = 2,
    }

    /// <summary>
    /// Values 1–4 with no zero member.
    /// </summary>
    public enum AdShowType
    {
        BANNER = 1,
        XFQ = 2,
        CBANNER = 3,
        AD_TIME = 4,
    }

    /// <summary>
    /// Built-in kinds occupy 1–6 and the custom kinds 98–100, so a range test of 1 to 6 separates
    /// the two groups.
    /// </summary>
    public enum AdType
    {
        //二维码，小图，中图，大图，横幅,视频, 自定义小图, 自定义视频, 自定义活动页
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

    /// <summary>
    /// Zero is the unknown channel, so a default value reads as E_ADDSCORE_UNKNOWN.
    /// </summary>
    public enum AddFansScoreChannel
    {
        E_ADDSCORE_UNKNOWN = 0,
        E_ADDSCORE_FANSSIGN = 1,
        E_ADDSCORE_FANSGROUP = 2,
        E_ADDSCORE_GUARDIAN = 3,
        E_ADDSCORE_FANSPROMOTE = 4,
        E_ADDSCORE_ACTIVITY = 5,
        /// <summary>
        /// Sits at 2000, well apart from 1–5, so a range check over the regular channels leaves it
        /// out.
        /// </summary>
        E_ADDSCORE_REPAIR = 2000, // 补发
    }

    /// <summary>
    /// PrePublish is 0, so a default-initialised status reads as pre-publish.
    /// </summary>
    public enum AdvertStatus
    {
        AdvertStatus_PrePublish = 0,  //预发布
        AdvertStatus_OnLine = 1,      //上线
        AdvertStatus_OffLine = 2,     //下线
        AdvertStatus_OutTime = 3,     //超时
    }

    /// <summary>
    /// AGPW_OK is 0, so a default-initialised response code reads as success.
    /// </summary>
    public enum AppGetPackageWaterRspCode
    {
        /**
         * @brief 获取背包流水接口响应-OK
         */
        AGPW_OK = 0,

        /**
         * @brief 获取背包流水接口响应-起始日期小于当前时间的半年
         */
        AGPW_MonthErr = 1,

        /**
         * @brief 获取背包流水接口响应-OtherErr
         */
        AGPW_OtherErr = 2,
    }

    /// <summary>
    /// Values run 1 to 11 with no gaps and no zero member.
    /// </summary>
    public enum AttendeeAdjusterType
    {
        EAAT_LiveTimeAttendee = 1,
        EAAT_RevenueViewer = 2,
        EAAT_PointsViewer = 3,
        EAAT_PointsRatio = 4,
        EAAT_PresenterAttendee = 5,
        EAAT_PresenterViewer = 6,
        EAAT_CompressRatio = 7,
        EAAT_CategoryRatio = 8,
        EAAT_RevenueBottom = 9,
        EAAT_PointsRevenueRatio = 10,
        EAAT_ProductBottom = 11,
    }

    public enum AuditExpectedPunishActionResultEnum
    {
        AEPARE_SUCCES = 1,
        AEPARE_FAILED = 2,
        AEPARE_IGNORED = 3,
    }

    /// <summary>
    /// Values 1–3; zero is not a member.
    /// </summary>
    public enum AuditExpectedPunishActionType
    {
        AEPAT_WARN = 1,
        AEPAT_MASK = 2,
        AEPAT_KILL = 3,
    }

    public enum AuditMediaType
    {
        AMT_WEB = 1,
        AMT_M3U8 = 2,
        AMT_FLV = 3,
    }

    public enum AuditProofTypeEnum
    {
        APTE_PIC = 1,
        APTE_VIDEO = 2,
        APTE_AUDIO = 3,
        APTE_TEXT = 4,
    }

    public enum AuditPunishLevelEnum
    {
        APLE_A = 1,
        APLE_B = 2,
        APLE_C = 3,
        APLE_TS = 4,
    }

    public enum AuditPunishSourceEnum
    {
        APSE_INSPECTION = 1,
        APSE_SYSTEM = 2,
        APSE_REPORTED = 3,
        APSE_DIRECT = 4,
    }

    public enum AuditReplayStreamType
    {
        ARST_URL = 1,
        ARST_ALIRECORD = 2,
    }

    /// <summary>
    /// ARCE_SUCCESS is 0, so an unset response code compares equal to success.
    /// </summary>
    public enum AuditResponseCodeEnum
    {
        ARCE_SUCCESS = 0,
        ARCE_ERROR = 1,
    }

    /// <summary>
    /// EBT_MAX is the largest value, so a bound test such as value &lt; EBT_MAX admits 0, 1 and 2
    /// and rejects EBT_MAX itself.
    /// </summary>
    public enum BonusType
    {
        EBT_NORMAL = 0,
        EBT_THUMP = 1,
        EBT_CRIT = 2,
        EBT_MAX = 3,
    }

    /// <summary>
    /// NONE is 0, so default(BottomBarItemType) names no item; the real items run 1–8.
    /// </summary>
    public enum BottomBarItemType
    {
        BOTTOM_BAR_ITEM_NONE = 0,
        BOTTOM_BAR_ITEM_GIFT = 1,
        BOTTOM_BAR_ITEM_QUICKGIFT = 2,
        BOTTOM_BAR_ITEM_AD = 3,
        BOTTOM_BAR_ITEM_GAME = 4,
        BOTTOM_BAR_ITEM_VR = 5,
        BOTTOM_BAR_ITEM_CART = 6,
        BOTTOM_BAR_ITEM_FANS = 7,
        BOTTOM_BAR_ITEM_ACCOMPANY = 8,
    }

    /// <summary>
    /// Real channels are numbered 2001–2008 and 1–2000 are unassigned, so casting a small nonzero
    /// integer gives an unnamed value.
    /// </summary>
    public enum CHANNELTYPE
    {
        // 未知
        CHANNEL_UNKNOW = 0,
        // PC客户端
        CHANNEL_PC_CLIENT = 2001,
        // WEB平台(FLASH)
        CHANNEL_WEB_FLASH = 2002,
        // WEB平台(H5)
        CHANNEL_WEB_H5 = 2003,
        // 微信&QQ安装APP平台
        CHANNEL_IOS = 2004,
        // 微信&QQ安装APP平台
        CHANNEL_ANDROID = 2005,
        // IPAD
        CHANNEL_IPAD = 2006,
        // APP内嵌H5
        CHANNEL_APP_H5 = 2007,
        // 自有客户端
        CHANNEL_DALDEVIO = 2008,
    }

    /// <summary>
    /// Codes are grouped by size: -1 and 0, then 1–11 with 3 unused, then 100–111, then 910 and
    /// 913, then 20001 upward. Declaration order is not numeric order, because 30004 is declared
    /// last, after 40001 and 40002.
    /// </summary>
    public enum CP_ERRORCODE
    {
        /* SYSTEMERR = - 1 */
        CPEC_SYSTEMERR = -1,

        /* OK          0    OK */
        CPEC_OK = 0,

        /* UNKOWN      1    未定义 */
        CPEC_UNKOWN = 1,

        /* MYCLIENT    2    自定义 */
        CPEC_MYCLIENT = 2,

        /* NOMEMORY    4    内存不足 */
        CPEC_NOMEMORY = 4,

        /* PERMISSIONDENIED 5 拒绝权限 */
        CPEC_PERMISSIONDENIED = 5,

        /* NOCLIENTID  6    客户端没有找到 */
        CPEC_NOCLIENTID = 6,

        /* NOSHARD  7    分片服务没有找到 */
        CPEC_NOSHARD = 7,

        /* NOENOUGH    8    资源不够   */
        CPEC_NOENOUGH = 8,

        /* INVALID     9    非法操作 */
        CPEC_INVALID = 9,

        /* FAILED	   10   操作失败 */
        CPEC_FAILED = 10,

        /* NOTFOUND	   11   未找到结果 */
        CPEC_NOTFOUND = 11,

        /* PARAMERROR  100  输入参数有误 */
        CPEC_PARAMERROR = 100,

        /* ITEM_EXPIRED 101 物品已过期 */
        CPEC_ITEM_EXPIRED = 101,

        /* NOT_ENOUGH  102  用户金豆不足 */
        CPEC_NOT_ENOUGH = 102,

        /* USEITEM_ERR 103  用户道具消费失败 */
        CPEC_USEITEM_ERR = 103,

        /* GET_ITEM_ERR 104 用户道具获取失败 */
        CPEC_GET_ITEM_ERR = 104,

        /* ITEM_OVERFLOW 105 超过物品最大限制 */
        CPEC_ITEM_OVERFLOW = 105,

        /* NOTALLSUCC   106 部分成功 */
        CPEC_NOTALLSUCC = 106,

        /* REORDER 107  重复购买 */
        CPEC_REORDER = 107,

        /* ORDERINVALID 108 订单无效 */
        CPEC_ORDERINVALID = 108,

        /* DELITEM_ERR 109  删除装扮出错 */
        CPEC_DELITEM_ERR = 109,

        /* TRAN_TIMEOUT 110 交易超时 */
        CPEC_TRAN_TIMEOUT = 110,

        /* USE_TYPE_INVALID 111 道具消费类型不对 */
        CPEC_USE_TYPE_INVALID = 111,

        /* 订单已经被退订：910 */
        CPEC_ORDER_WITHDRAWED = 910,

        /* 订单不存在：913 */
        CPEC_ORDER_NOT_FOUND = 913,

        /* 能量塔充值失败 */
        CPEC_RECHARDFAILED = 20001,

        /* 能量塔充值相同ID重复提交 */
        CPEC_RECHARGEAGAIN = 30001,

        /* 相同ID重复消费 */
        CPEC_USEAGAIN = 30002,

        /* 黑名单用户 */
        CPEC_USERINBLACKLIST = 30003,

        /* 云存储记录不存在 */
        CPEC_STORAGE_NOT_EXIST = 40001,

        /* 云存储记录校验不通过 */
        CPEC_STORAGE_NOT_PASSED = 40002,

        // token校验失败
        CPEC_FAIL_TOKEN_VERIFY = 30004,
    }

    /// <summary>
    /// DEFAULT is 0, so an uninitialised status reads as the initial state.
    /// </summary>
    public enum CRInvStatus
    {
        // 初始化
        CRINV_DEFAULT = 0,
        // 接受
        CRINV_ACCEPT = 1,
        // 拒绝
        CRINV_REJECT = 2,
        // 完成
        CRINV_FINISH = 3,
    }

    /// <summary>
    /// Values 0–3 are contiguous, with IDT_TCID as the default.
    /// </summary>
    public enum CWS_IDTYPE
    {
        IDT_TCID = 0,
        IDT_SCID = 1,
        IDT_UID = 2,
        IDT_BJGH = 3
    }

    /// <summary>
    /// OT_ADD is 0, so an unset operation type reads as add.
    /// </summary>
    public enum CWS_OperType
    {
        OT_ADD = 0,
        OT_DEL = 1,
        OT_MODIFY = 2
    }

    /// <summary>
    /// RC_OK is 0 and RC_FAIL is -1, and each positive code from 1 to 4 names one specific
    /// rejection, so a test of != RC_OK catches both the generic and the specific failures.
    /// </summary>
    public enum CfgChatErrCode
    {
        RC_FAIL = -1,
        RC_OK = 0,
        RC_InvalidUseFlag = 1,
        RC_StopTimeError = 2,
        RC_InvalidStopTime = 3,
        RC_ChannelIDListIsEmpty = 4
    }

    /// <summary>
    /// YEAR is twelve times MONTH (12 × 30 = 360), not 365.
    /// </summary>
    public enum ChangeNickCardDatesType
    {
        MONTH = 30,
        YEAR = 360,
    }

    /// <summary>
    /// No zero member: 1 and 2 are the only named values.
    /// </summary>
    public enum ChangeNickCardType
    {
        //金豆购买
        GOLDBEAN = 1,

        //改名卡碎片兑换
        PIECE = 2,
    }

    /// <summary>
    /// Only one member, at 100.
    /// </summary>
    public enum CommonPrizeRuleType
    {
        RULETYPE_PRIZE_POPURLAR = 100,
    }

    public enum CommonShareContentType
    {
       E_COMMON_MOMENT_SHARE = 0,
       E_COMMON_TOPIC_PAGE_SHARE = 1,
       E_COMMON_AGREE_PAGE_SHARE = 2,
       E_COMMON_ACT_POPULAR_STAR_PAGE_SHARE = 3,
    }

    /// <summary>
    /// Value 3 is not assigned, and TASKMODE_MAX at 6 is one above the largest mode, so a check
    /// value &lt; TASKMODE_MAX admits 0–5, including the unnamed 3.
    /// </summary>
    public enum CommonTaskProgressMode
    {
        TASKMODE_NONE = 0,
        TASKMODE_ONE = 1,
        TASKMODE_AND_SET = 2,
        TASKMODE_OR_MAP = 4,
        TASKMODE_AND_MAP = 5,

        TASKMODE_MAX = 6,
    }

    /// <summary>
    /// Values mostly step by 100 from 200 to 700; 105 stands apart from that sequence.
    /// </summary>
    public enum CommonTaskRuleType
    {
        RULETYPE_TASK_NUMBER_RELATED = 105,
        RULETYPE_BROADCAST_DURATION = 200,
        RULETYPE_BROADCAST_CONTINUOUS_DAY = 300,
        RULETYPE_BROADCAST_DAY_LIMIT = 400,
        RULETYPE_SUBSCRIBE_NUMBER = 500,
        RULETYPE_BARRAGE_NUMBER = 600,
        RULETYPE_SHARE_NUMBER = 700,
    }

    /// <summary>
    /// TASKTYPE_NONE is 0 and the listed types run 1–5.
    /// </summary>
    public enum CommonTaskType
    {
        TASKTYPE_NONE = 0,
        TASKTYPE_ONCE = 1,
        TASKTYPE_DAILY = 2,
        TASKTYPE_NOVICE = 3,
        TASKTYPE_TIMELIMITED = 4,
        TASKTYPE_RUSH = 5,
    }

    public enum ContractType
    {
        PRESENTER = 1,
        BUSINESS = 2,
        AI = 3,
        SEI = 4,
    }

    /// <summary>
    /// ECGRT_OK is 0 and every failure is positive, 1–6.
    /// </summary>
    public enum CreateGameRspType
    {
        ECGRT_OK = 0,
        ECGRT_UnknowErr = 1,
        ECGRT_NoPermission = 2,
        ECGRT_OutOfJackpotRange = 3,
        ECGRT_GamePlaying = 4,
        ECGRT_OutOfDailyTimes = 5,
        ECGRT_MySqlErr = 6,
    }

    /// <summary>
    /// Only 1 and 2 are named, so a default 0 matches neither.
    /// </summary>
    public enum CreateWatchRoomCondType
    {
        CREATEROOMCONDMATCHVIP = 1,  //会员专属; 检查用户是否是VIP
        CREATEROOMCONDNOBLEINFO = 2,	 //不资付费查询用户功勋
    }

    public enum CustomBadgeDynamicExternalType
    {
        E_CUSTOM_FANSGROUP = 1, // 粉丝团
    }

    public enum DealReportMessageType
    {
        EDeal_Ignore = 1, // 忽略
    }
}
