/*
 * Defines the integer-backed enumerations shared across this namespace: result and error codes,
 * game, PK and Texas hold'em states, card values, payment codes, task modes and user or presenter
 * roles. These are value definitions with no behaviour of their own. A member without an explicit
 * value takes the previous value plus one, so inserting a member mid-list renumbers every later
 * member, while appending does not. Several enums are bit sets built from powers of two, several
 * use negative values for failures, and several start at 1, leaving default(T), which is 0,
 * without a named member.
 */
namespace ZENTERIX
{
    /// <summary>
    /// Numbered contiguously from 0 to 7, so EFFECTTYPE_NULL is the default value of an unset
    /// field.
    /// </summary>
    public enum EffectType
    {
        EFFECTTYPE_NULL = 0,
        EFFECTTYPE_YJZQ = 1,
        EFFECTTYPE_QTYH = 2,
        EFFECTTYPE_XXXY = 3,
        EFFECTTYPE_MAIN_LOW = 4,
        EFFECTTYPE_MAIN_MID = 5,
        EFFECTTYPE_MAIN_TOP = 6,
        EFFECTTYPE_MAIN_BIGGIFT = 7
    }
    /// <summary>
    /// Implicitly numbered from 0, so E_PLAYING is 0 and the default, and E_ChangeFirstMic is 7.
    /// </summary>
    public enum EndGameType
    {
        E_PLAYING,
        E_BYPRESENTER,
        E_ENDSESSION,
        E_ENDTIME,
        E_NOJACKPOT,
        E_TIMEOUT,
        E_OTHER,
        E_ChangeFirstMic,
    }
    /// <summary>
    /// Starts at 1 with AUTH_OK, and the failure reasons run 2 through 6; a zero value such as
    /// default(EnumAuthStats) matches no member.
    /// </summary>
    public enum EnumAuthStats
    {
        AUTH_OK = 1,
        NOT_PLATINUM_UNION = 2,
        NOT_AUTH_LEVEL = 3,
        NOT_AUTH_RETRIEVE = 4,
        NOT_AUTH_FREEZE = 5,
        NOT_AUTH_USER = 6
    }
    /// <summary>
    /// Success is 0, the two general failures are negative (-901 and -902), and the specific
    /// failures run contiguously from 903 to 924.
    /// </summary>
    public enum ErrorCode
    {
        EC_UNKNOWN = -901,
        EC_SYSTEM_BUSY = -902,
        EC_OK = 0,
        EC_UNAVAILABLE = 903,
        EC_INVALID_ARGUMENT = 904,
        EC_NO_PRIVILEGE = 905,
        EC_OVER_LIMIT = 906,
        EC_OVER_COUNT_LIMIT = 907,
        EC_OVER_TIME_LIMIT = 908,
        EC_OVER_FREQUENCY_LIMIT = 909,
        EC_ALWAYS_EXISTS = 910,
        EC_NO_ENOUGH_MONEY = 911,
        EC_NO_ENOUGH_ITEM = 912,
        EC_TARGET_NOT_FOUND = 913,
        EC_GOAL_NOT_COMPLATE = 914,
        EC_MYSQL = 915,
        EC_REDIS = 916,
        EC_JSON_DECODE = 917,
        EC_NO_TASK = 918,
        EC_HTTP = 919,
        EC_THRIFT = 920,
        EC_ALREADY_GOT = 921,
        EC_ZENTERIX_LIMIT = 922,
        EC_ANTI_BRUSH = 923,
        EC_AUDIT_TEXT_FAIL = 924
    }
    /// <summary>
    /// Only the first member is explicit: ENUM_LOGIN_PC is 1 and the rest count up, so
    /// ENUM_LOGIN_ANDROID is 2 and ENUM_LOGIN_EXEPC is 9, leaving 0 unnamed.
    /// </summary>
    public enum FromType
    {
        ENUM_LOGIN_PC = 1,
        ENUM_LOGIN_ANDROID,
        ENUM_LOGIN_IOS,
        ENUM_LOGIN_WIN_PHONE,
        ENUM_LOGIN_WEB,
        ENUM_LOGIN_SJIOS,
        ENUM_LOGIN_SJANDRIOD,
        ENUM_LOGIN_XIAOMI,
        ENUM_LOGIN_EXEPC
    }
    public enum GameOverType
    {
        GOT_NONE = 0,
        GOT_NORMAL = 1,
        GOT_EXECPTION = 2,
        GOT_DEALER_TIMEOUT = 3,
        GOT_SETTLE_FAILD = 4,
        GOT_MANUAL = 5
    }
    /// <summary>
    /// Not contiguous: E_OK is 0, then the other two codes jump to 100 and 101.
    /// </summary>
    public enum GuardianRspCode
    {
        E_OK = 0,
        E_NotFound = 100,
        E_Unknow = 101
    }
    public enum HotFixScene
    {
        HotFixScene_NONE,
        HotFixScene_StartUp,
        HotFixScene_WakeUp
    }
    public enum HotFixType
    {
        HotFixType_DEFAULT,
        HotFixType_BYUID
    }
    public enum IllegalLevel
    {
        ILLEGAL_OTHER = 0,
        ILLEGAL_PLUGIN,
        ILLEGAL_CHEAT_AD,
        ILLEGAL_SEXY,
        ILLEGAL_COPYRIGHT,
        ILLEGAL_CURSE,
        ILLEGAL_VOICE
    }
    public enum InOutCashPoolType
    {
        IOCPT_IN,
        IOCPT_OUT,
    }
    public enum ItemEventType
    {
        ITEMEVENT_TYPE_COMM,
        ITEMEVENT_TYPE_GIFTGUESS,
    }
    public enum LiveSharePlatform
    {
        LIVE_SHARE_WEIXIN_ZONE = 1,
        LIVE_SHARE_WEIXIN_FRIEND = 2,
        LIVE_SHARE_SINA_WEIBO = 3,
        LIVE_SHARE_QQ = 4,
        LIVE_SHARE_QQZONE = 5,
        LIVE_SHARE_BAIDUTIEBA = 6,
        LIVE_SHARE_COPY_URL = 7
    }
    public enum LuckBagType
    {
        SMALL_LUCK_BAG = 1,
        BIG_LUCK_BAG = 2
    }
    public enum LuckMoenyStats
    {
        LuckMoenyStat_Waitting = 1,
        LuckMoenyStat_Normal = 2,
        LuckMoneyStat_Finish = 3,
        LuckMoneyStat_TimeOut = 4,
        LuckMoneyStat_Delete = 5,
    }
    /// <summary>
    /// Apart from NULL the values are powers of two (1, 2, 4), so they can be combined with |; BEST
    /// | LAST gives 5, which has no member name, and without a Flags attribute its ToString is just
    /// "5".
    /// </summary>
    public enum LuckMoneyType
    {
        LUCKMONEY_TYPE_NULL = 0,
        LUCKMONEY_TYPE_BEST = 1,
        LUCKMONEY_TYPE_FIRST = 2,
        LUCKMONEY_TYPE_LAST = 4
    }
    public enum MActivityTargetType
    {
        MActivityTargetType_ALL = 0,
        MActivityTargetType_GAME = 1,
        MActivityTargetType_SUBCHANNEL = 2,
        MActivityTargetType_PRESENTER = 3,
        MActivityTargetType_TOPCHANNEL = 4
    }
    public enum MActivityType
    {
        MActivityType_HOME = 1,
        MActivityType_ROOM = 2,
        MACTIVITYType_NOBLE = 3,
        MACTIVITYType_LIVELIST = 4,
    }
    /// <summary>
    /// Actions are 1 to 14, bracketed by MLINKMIC_ACTION_BEGIN (0) and MLINKMIC_ACTION_END (15), so
    /// a value is one of them exactly when BEGIN &lt; value &lt; END.
    /// </summary>
    public enum MLinkMicAction
    {
        MLINKMIC_ACTION_BEGIN = 0,
        MLINKMIC_OPEN = 1,
        MLINKMIC_CLOSE = 2,
        MLINKMIC_LOCK_SEAT = 3,
        MLINKMIC_UNLOCK_SEAT = 4,
        MLINKMIC_INVITE_USER = 5,
        MLINKMIC_KICK_USER = 6,
        MLINKMIC_MUTE_USER = 7,
        MLINKMIC_UNMUTE_USER = 8,
        MLINKMIC_GET_SEAT = 9,
        MLINKMIC_RELEASE_SEAT = 10,
        MLINKMIC_SPEAK_BEGIN = 11,
        MLINKMIC_SPEAK_END = 12,
        MLINKMIC_SPEAK_HOLD = 13,
        MLINKMIC_INVITE_USER_BAT = 14,
        MLINKMIC_ACTION_END = 15,
    }
    public enum MPresenterType
    {
        /// <summary>
        /// 主播开播
        /// </summary> 
        MPT_ZENTERIX = 0,
        /// <summary>
        /// 粉丝圈开播
        /// </summary>  
        MPT_FANSCIRCLE = 1,
        /// <summary>
        /// 视频开播
        /// </summary>
        MPT_VIDEO = 2,
        /// <summary>
        /// 商晶开播
        /// </summary>
        MPT_SHANGJING = 3,
        /// <summary>
        /// Declared last but valued -1, below MPT_ZENTERIX; the default value of this enum is
        /// MPT_ZENTERIX (0), not MPT_NONE.
        /// </summary>
        MPT_NONE = -1,
    }
    /// <summary>
    /// Same bracketing as MLinkMicAction: actions are 1 to 12, between BEGIN (0) and END (13).
    /// </summary>
    public enum MVideoLinkMicAction
    {
        MVIDEOLINKMIC_ACTION_BEGIN = 0,
        MVIDEOLINKMIC_OPEN = 1,
        MVIDEOLINKMIC_CLOSE = 2,
        MVIDEOLINKMIC_INVITE_USER = 3,       // 主播发出视频通话邀请
        MVIDEOLINKMIC_INVITE_ACCEPT = 4,     // 观众接受视频通话邀请
        MVIDEOLINKMIC_INVITE_REJECT = 5,     // 观众拒绝视频通话邀请
        MVIDEOLINKMIC_HANGUP = 6,            // 主播挂断视频通话 
        MVIDEOLINKMIC_INVITE_HOLD = 7,       //观众预约
        MVIDEOLINKMIC_CONVERSATION_HOLD = 8, // 视频通话保持
        MVIDEOLINKMIC_INVITE_TIMEOUT = 9,    // 观众接受超时
        MVIDEOLINKMIC_CONVERSATION_TIMEOUT = 10, // 通话超时
        MVIDEOLINKMIC_USER_HANGUP = 11,      // 观众挂断视频通话
        MVIDEOLINKMIC_KICK_USER = 12,        // 主播踢出观众（结束通话）
        MVIDEOLINKMIC_ACTION_END = 13,
    }
    public enum MicOperation
    {
        EMO_ON = 1,
        EMO_OFF = 2,
    }
    /// <summary>
    /// Declared from highest to lowest, but comparisons and Enum.GetValues follow the numeric
    /// value, so JIANSHI (1) is smallest and DADI (6) largest.
    /// </summary>
    public enum NobleLevel
    {
        DADI = 6,
        JUNWANG = 5,
        GONGJUE = 4,
        LINGZHU = 3,
        QISHI = 2,
        JIANSHI = 1
    }
    public enum NobleOp
    {
        FIRST = 1,
        RENEW = 2
    }
    /// <summary>
    /// SUCCESS is 1 and every failure is negative, from -1 to -5; a zero result matches neither
    /// success nor any named failure.
    /// </summary>
    public enum NobleResult
    {
        GET_NOBLE_INFO_SQL_FAILED = -1,
        GET_NOBLE_INFO_UNKNOWN_FAILED = -2,
        ADD_GOLD_TICKET_FAILED = -3,
        SET_NOBLE_INFO_FAILED = -4,
        ADD_NEW_NOBLE_FAILED = -5,
        SUCCESS = 1
    }
    public enum NobleStatus
    {
        ISNOT_NOBLE = 1,
        IS_NOBLE = 2,
        LESS_DAY_NOBLE = 3,
        PROTECT_NOBLE = 4
    }
    public enum NobleType
    {
        NORMAL_NOBLE = 0,
        ACTIVITY_NOBLE = 1,
    }
    public enum NoticeType
    {
        ENT_NEW = 0,
        ENT_ENTER = 1
    }
    public enum OptimizationLevel
    {
        Optimization_Full,
        Optimization_Hight,
        Optimization_low,
        Optimization_close
    }
    /// <summary>
    /// Grades ascend with value, from EPK_D at 0 to EPK_SS at 5, so a higher grade compares
    /// greater.
    /// </summary>
    public enum PKLevel
    {
        EPK_D = 0,
        EPK_C = 1,
        EPK_B = 2,
        EPK_A = 3,
        EPK_S = 4,
        EPK_SS = 5
    }
    /// <summary>
    /// The sign carries the outcome: negative for a left win, 0 for a draw, positive for a right
    /// win.
    /// </summary>
    public enum PKResult
    {
        EPK_LEFT_WIN = -1,
        EPK_DRAW = 0,
        EPK_RIGHT_WIN = 1
    }
    public enum PKStatus
    {
        E_PK_MODE = 0,
        E_PK_READY = 1,
        E_PK_ROUND_GOING = 2,
        E_PK_ROUND_FINISH = 3,
        E_PK_ROUND_CDTOSTART = 4,
        E_PK_END = 5,
    }
    public enum PackageCashPoolType
    {
        PCPT_Permanent,
        PCPT_Temporary,
    }
    /// <summary>
    /// All implicit from ER_PAYRESPCODE_OK = 0, so each member equals its position:
    /// ER_PAYRESPCODE_OVERLIMIT is 9 and ER_PAYRESPCODE_OVERDAYLIMIT is 19.
    /// </summary>
    public enum PayRespCode
    {
        ER_PAYRESPCODE_OK = 0,
        ER_PAYRESPCODE_CONFIRM,
        ER_PAYRESPCODE_FAIL,
        ER_PAYRESPCODE_NOTENOUGHMONEY,
        ER_PAYRESPCODE_NOTINLEVEL,
        ER_PAYRESPCODE_NOTALLOW,
        ER_PAYRESPCODE_CLOSE,
        ER_PAYRESPCODE_PAYINFORETURN,
        ER_PAYRESPCODE_INVAILDTYPE,
        ER_PAYRESPCODE_OVERLIMIT,
        ER_PAYRESPCODE_ELRILIA,
        ER_PAYRESPCODE_ANTIBRUSH,
        ER_PAYRESPCODE_PARAM,
        ER_PAYRESPCODE_NORESOURCE,
        ER_PAYRESPCODE_YBDJ,
        ER_PAYRESPCODE_OVERFREQUENCY,
        ER_PAYRESPCODE_ORDEREXIST,
        ER_PAYRESPCODE_INBACKLIST,
        ER_PAYRESPCODE_USERRISKFAIL,
        ER_PAYRESPCODE_OVERDAYLIMIT
    }
    /// <summary>
    /// Unlike PayRespCode, success here is 1 and failures are negative with gaps (-10, -11, -22,
    /// -30 and so on); 0 is unnamed.
    /// </summary>
    public enum PaymentCode
    {
        PaymentCode_OK = 1,
        PaymentCode_ParamterError = -10,
        PaymentCode_SignError = -11,
        PaymentCode_OrderNotExist = -22,
        PaymentCode_Unauthorized = -30,
        PaymentCode_UserCancelPay = -31,
        PaymentCode_NotEnoughMoney = -32,
        PaymentCode_TimeOut = -34,
        PaymentCode_RequestFrequently = -38,
        PaymentCode_RiskControlException = -80,
        PaymentCode_UserFreeze = -82
    }
    public enum PlayerStatusType
    {
        kStatus_Playing = 0,
        kStatus_DroppedGame = 1,
        kStatus_WaitForNextGame = 2,
        kStatus_NotEnoughBankroll = 3,
        kStatus_Ready = 4,
        kStatus_NotReady = 5
    }
    /// <summary>
    /// PRESENTER_EFFECT_COLOR_NULL is -1 and the levels are offset by one: level n has value n - 1,
    /// so LV3 is 2.
    /// </summary>
    public enum PresenterEffectColorType
    {
        PRESENTER_EFFECT_COLOR_NULL = -1,
        PRESENTER_EFFECT_COLOR_LV1 = 0,
        PRESENTER_EFFECT_COLOR_LV2 = 1,
        PRESENTER_EFFECT_COLOR_LV3 = 2,
        PRESENTER_EFFECT_COLOR_LV4 = 3,
    }
    /// <summary>
    /// Starts at 0 for tasks; the two bag members take 1 and 2, the same numbers as SMALL_LUCK_BAG
    /// and BIG_LUCK_BAG in LuckBagType.
    /// </summary>
    public enum PresenterTaskBagStatType
    {
        TASK_TYPE = 0,
        SMALL_LUCK_BAG_TYPE,
        BIG_LUCK_BAG_TYPE
    }
    public enum PrizeType
    {
        PrizeType_Whitebean200 = 1,
        PrizeType_Whitebean500 = 2,
        PrizeType_Whitebean1000 = 3,
        PrizeType_Whitebean5000 = 4,
        PrizeType_Whitebean10000 = 5,
        PrizeType_Whitebean50000 = 6,
        PrizeType_Greenbean500 = 7,
        PrizeType_Greenbean1000 = 8,
        PrizeType_Greenbean10000 = 9,
        PrizeType_Mobai = 10,
        PrizeType_YYBig = 11,
        PrizeType_YYSmall = 12,
        PrizeType_Speaker = 13,
        PrizeType_QB100 = 14,
        PrizeType_Lang = 15,
    }
    public enum RequestWhiteListType
    {
        kPresenter,
        kGambler
    }
    /// <summary>
    /// 0 is success and -1 a general failure; the other codes run from 1 to 44, skip 45 and 46,
    /// continue at 47 and 48, and RETCODE_UNKONOWN sits at 65535 (0xFFFF).
    /// </summary>
    public enum ResponseCode
    {
        RETCODE_FAIL = -1,
        RETCODE_OK = 0,
        RETCODE_PERMISSIONDENIED = 1,
        RETCODE_NORESOURCE = 2,
        RETCODE_EXIST = 3,
        RETCODE_NOTFOUND = 4,
        RETCODE_MAINTAIN = 5,
        RETCODE_INVALIDSESSIONID = 6,
        RETCODE_NOROOM = 7,
        RETCODE_SESSIONNOTFOUND = 8,
        RETCODE_PRESENTERBAN = 9,
        RETCODE_CHANNELBAN = 10,
        RETCODE_PARAMERR = 11,
        RETCODE_NOTENOUGHMONEY = 12,
        RETCODE_SYSTEMERR = 13,
        RETCODE_BETCLOSE = 14,
        RETCODE_BETAMOUNTNOENOUGH = 15,
        RETCODE_BETBOUGHT = 16,
        RETCODE_ONLYONCE = 17,
        RETCODE_NOTENOUGHTWHITEBEAN = 18,
        RETCODE_TREASUREALREADYEXISTS = 19,
        RETCODE_ISZERO = 20,
        RETCODE_DEPOSITSYSTEMERR = 21,
        RETCODE_GAMBLEMAINTENANCE = 22,
        RETCODE_PROPSMAINTENANCE = 23,
        RETCODE_SPEAKERBANLIMIT = 24,
        RETCODE_SPEAKERWASBANNED = 25,
        RETCODE_MYBANNEDUSER = 26,
        RETCODE_NOTASK = 27,
        RETCODE_TASKTAKEFAILED = 28,
        RETCODE_JACKPOTNOTFOUND = 29,
        RETCODE_JACKPOTNOUSERBUY = 30,
        RETCODE_JACKOTMAXNUM = 31,
        RETCODE_PRESENTERUIDINVALID = 32,
        RETCODE_PRESENTERDESKTOPBAN = 33,
        RETCODE_PRESENTERFINGGERPRINTBAN = 34,
        RETCODE_TASKHASTAKED = 35,
        RETCODE_POPUPUNCOOLDOWN = 36,
        RETCODE_BEANSTORAGEIDCARDEEE = 37,
        RETCODE_BEANSRORAGEPWDERR = 38,
        RETCODE_LMPresenterNOTBEGIN = 39,
        RETCODE_LMPresenterNOTACCEPT = 40,
        RETCODE_LMPRESENTERNOTINWHITELISTORLEVEL = 41,
        RETCODE_LMPRESENTERALREADYLINKING = 42,
        RETCODE_LMPRESENTERXP = 43,
        RETCODE_LMCONFIGERR = 44,
        RETCODE_REQERR = 47,
        RETCODE_TICKET_ERR = 48,
        RETCODE_UNKONOWN = 65535
    }
    /// <summary>
    /// Each member is a separate bit (1, 2, 4, 8, 16), so several display targets can be combined;
    /// DISPLAY_TALKZONE | DISPLAY_BANNER is 5.
    /// </summary>
    public enum SendItemDisplayInfoType
    {
        DISPLAY_TALKZONE = 1,
        DISPLAY_MARQUEE = 2,
        DISPLAY_BANNER = 4,
        DISPLAY_CHATBANNER = 8,
        DISPLAY_ENDDEFINE = 16,
    }
    /// <summary>
    /// Powers of two from 1 to 32, one bit per payment option; PAYPLOY_WHITEBEAN |
    /// PAYPLOY_GREENBEAN is 12, and (value &amp; PAYPLOY_GREENBEAN) != 0 tests one option.
    /// </summary>
    public enum SendItemPayPloy
    {
        PAYPLOY_FLAG = 1,
        PAYPLOY_FREEITEM = 2,
        PAYPLOY_WHITEBEAN = 4,
        PAYPLOY_GREENBEAN = 8,
        PAYPLOY_GOLDTICKET = 16,
        PAYPLOY_MIBI = 32
    }
    public enum SeqType
    {
        SeqType_25 = 0,
        SeqType_32,
        SeqType_64
    }
    /// <summary>
    /// DESC is -1 and the following members count up from it, so NORMAL is 0 (the default) and ASC
    /// is 1.
    /// </summary>
    public enum SortFlag
    {
        DESC = -1,
        NORMAL,
        ASC
    }
    public enum SubscribeAction
    {
        SA_SUBSCRIBE = 1,
        SA_UNSUBSCRIBE
    }
    public enum SubscriberType
    {
        ST_USER = 1
    }
    public enum TeaseRetCode
    {
        ETRC_OK = 0,
        ETRC_UnknowErr,
        ETRC_GameOver,
        ETRC_ErrPara,
        ETRC_NotEnough,
        ETRC_JackpotNotEnough,
    }
    /// <summary>
    /// Only 1 and 2 are named; a zero value, such as an unset field, is neither template.
    /// </summary>
    public enum TemplateType
    {
        PRIMARY = 1,
        RECEPTION = 2
    }
    public enum TempletType
    {
        TempletType_Default = 0,
        TempletType_Jiedai = 1,
        TempletType_Match = 2,
        TempletType_DeZhou = 3,
        TempletType_App = 4,
        TempletType_Web = 5,
        TempletType_ShangJing = 6
    }
    /// <summary>
    /// The first block is one bit per action (1 to 0x20), and the blinds are combinations: small
    /// blind is 0x20 | 1 = 33, big blind is 2 | 0x20 = 34, and newcomer blind is 34 | 33 = 35.
    /// </summary>
    public enum TexasActionType
    {
        kAT_NONE = 0,
        kAT_BET = 1,
        kAT_CALL = 2,
        kAT_FOLD = 4,
        kAT_CHECK = 8,
        kAT_RAISE = 0x10,
        kAT_ALLIN = 0x20,
        kAT_SMALL_BLIND = kAT_ALLIN | kAT_BET,
        kAT_BIG_BLIND = kAT_CALL | kAT_ALLIN,
        kAT_NEWCOMER_BLIND = kAT_BIG_BLIND | kAT_SMALL_BLIND,
        /// <summary>
        /// From here the values are sequential codes 64 to 72 (0x40 to 0x48, partly written in
        /// decimal) rather than single bits, and they share low bits with the actions above; for
        /// example, 0x41 &amp; kAT_BET is 1.
        /// </summary>
        kAT_DEAL_CARD = 0x40,
        kAT_ACTION_NOTIFY = 0x41,
        kAT_DEALER_NOTIFY = 0x42,
        kAT_GATHER_BET = 0x43,
        kAT_GAME_RESULT = 0x44,
        kAT_SHOW_PRICARD_REQ = 0x45,
        kAT_SHOW_PRICARD = 70,
        kAT_ERROR = 0x47,
        kAT_RETURN_BET = 72
    }
    public enum TexasBeanType
    {
        ChipType_FreeBean = 1,
        ChipType_WhiteBean = 8,
        ChipType_GreenBean = 9
    }
    /// <summary>
    /// Values 2 to 10 equal the card's pip number, the court cards continue at 11 to 13 and CN_ACE
    /// is 14, so ranks compare as plain integers; CN_FAKE_ACE takes 1, below CN_TWO.
    /// </summary>
    public enum TexasCardNumber
    {
        CN_NONE = 0,
        CN_FAKE_ACE = 1,
        CN_TWO = 2,
        CN_THREE = 3,
        CN_FOUR = 4,
        CN_FIVE = 5,
        CN_SIX = 6,
        CN_SEVEN = 7,
        CN_EIGHT = 8,
        CN_NINE = 9,
        CN_TEN = 10,
        CN_JACK = 11,
        CN_QUEEN = 12,
        CN_KING = 13,
        CN_ACE = 14
    }
    public enum TexasCardType
    {
        CT_NONE = 0,
        CT_HEART = 1,
        CT_DIAMOND = 2,
        CT_SPADE = 3,
        CT_CLUB = 4
    }
    public enum TexasDemoType
    {
        DEMO_FLAG_FALSE = 0,
        DEMO_FLAG_TRUE = 1
    }
    public enum TexasDeskModel
    {
        DM_MANUAL = 0,
        DM_AUTO = 1,
        DM_SYSTEM = 2
    }
    /// <summary>
    /// Play steps run 0 to 8; after a gap come 10 and then a block from 99 to 103, written in a mix
    /// of hex (0x63, 0x65 to 0x67) and decimal (100).
    /// </summary>
    public enum TexasGameStep
    {
        TGS_INIT = 0,
        TGS_PREFLOP = 1,
        TGS_FLOP = 2,
        TGS_TURN = 3,
        TGS_RIVER = 4,
        TGS_SETTLE = 5,
        TGS_SHOWCARD = 6,
        TGS_OVER = 7,
        TGS_NODATA = 8,
        TGS_CHECK_COUNTDOWN = 10,
        TGS_WAIT_SETTLE = 0x63,
        TGS_ERROR = 100,
        TGS_LOCK = 0x65,
        TGS_COUNTDOWN = 0x66,
        TGS_COUNTDOWN_FINISH = 0x67
    }
    /// <summary>
    /// Categories ascend from 1 for a high card to 10 for a royal straight flush, following the
    /// standard poker hand ranking, so a larger value is a stronger category; CST_UNDEFINED is 0.
    /// </summary>
    public enum TexasHandCardsType
    {
        CST_UNDEFINED = 0,
        CST_HIGHCARD = 1,
        CST_ONEPAIR = 2,
        CST_TWOPAIR = 3,
        CST_THREEOFKIND = 4,
        CST_STRAIGHT = 5,
        CST_FLUSH = 6,
        CST_FULLHOUSE = 7,
        CST_FOUROFKIND = 8,
        CST_STRAIGHTFLUSH = 9,
        CST_ROYALSTRAIGHTFLUSH = 10
    }
    public enum TransationRecordStat
    {
        kStatBet = 1,
        kStatBuy,
        kStatCancel,
        kStatBought
    }
    /// <summary>
    /// Failures are negative from -4 to -1, success is 0, and RETCODE_LASTTIMES is the only
    /// positive value, 1.
    /// </summary>
    public enum TreasureBoxRetCode
    {
        RETCODE_SUBOVERTIMES = -4,
        RETCODE_UNKNOW = -3,
        RETCODE_NOTEXIST = -2,
        RETCODE_OVERTIMES = -1,
        RETCODE_SUCESS = 0,
        RETCODE_LASTTIMES = 1
    }
    public enum UserLocationType
    {
        USER_LOC_NONE,
        USER_LOC_GPS,
        USER_LOC_CITY,
        USER_LOC_IP
    }
    /// <summary>
    /// The three roles take 0 to 2 and UR_NOSESSION is 3; UR_VIEWER (0) is the default.
    /// </summary>
    public enum UserRole
    {
        UR_VIEWER = 0,
        UR_PLAYER = 1,
        UR_PRESENTER = 2,
        UR_NOSESSION = 3,
    }
    public enum UserTaskPrizeType
    {
        USERTASKPRIZE_EXPR = 1,
    }
    /// <summary>
    /// USERTASKMODE_AND_SET is 2, 3 is skipped, the map modes are 4 and 5, and USERTASKMODE_MAX
    /// follows implicitly at 6.
    /// </summary>
    public enum UserTaskProgressMode
    {
        USERTASKMODE_NONE = 0,
        USERTASKMODE_ONE,
        USERTASKMODE_AND_SET,
        USERTASKMODE_OR_MAP = 4,
        USERTASKMODE_AND_MAP = 5,
        USERTASKMODE_MAX
    }
    /// <summary>
    /// The user task types count 0 to 3 implicitly, while PRESENTERTASKTYPE_DAILY jumps to 10.
    /// </summary>
    public enum UserTaskType
    {
        USERTASKTYPE_NONE,
        USERTASKTYPE_ONCE,
        USERTASKTYPE_DAILY,
        USERTASKTYPE_NOVICE,
        PRESENTERTASKTYPE_DAILY = 10
    }
    public enum VOD_TOKEN_TYPE
    {
        VOD_READ = 1,
        VOD_WRITE = 2
    }
    /// <summary>
    /// Bit values 1, 2 and 4, so one int can hold several VIP kinds at once; kNoble | kFans is 5.
    /// </summary>
    public enum VipType
    {
        kNoble = 1,
        kGuard = 2,
        kFans = 4
    }
    public enum WeekStarType
    {
        CommonWeekStar,
        FaceWeekStar
    }
    public enum ePresenterOperation
    {
        PRESENTER_OPERATION_ONAIR = 1,
        PRESENTER_OPERATION_OFFLINE,
    }
    public enum eUserOperation
    {
        USER_IN = 1,
        USER_OUT = 2,
        USER_MOVE = 3,
    }
}
