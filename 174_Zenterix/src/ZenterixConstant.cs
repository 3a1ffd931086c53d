/*
 * Declares the numeric codes that the rest of the program shares as named constants: push and
 * deregister options, game, link-mic and PK states, noble data, and the result codes of several
 * services. Some enums start at 0 by C# default, and some start at 1, at negative numbers or at
 * scattered explicit values. For the enums whose members carry no explicit value, each member's
 * number depends on its position. Inserting or reordering such members renumbers every later
 * member, which changes any value already stored or exchanged as a number.
 */
namespace ZENTERIX
{
    /// <summary>
    /// UID, CHANNEL and GROUP are distinct bits (1, 2, 4), so they can be combined with bitwise OR.
    /// ALL is 7, which is 1 | 2 | 4, so it carries all three bits; for example, UID | GROUP gives
    /// 5.
    /// </summary>
    public enum EWSDeRegisterFlag
    {
        EWSDeRegisterFlag_ALL = 7,
        EWSDeRegisterFlag_UID = 1,
        EWSDeRegisterFlag_CHANNEL = 2,
        EWSDeRegisterFlag_GROUP = 4
    }

    /// <summary>
    /// Values run from 1 to 9 with no member at 0, so an unset field of this type (default 0)
    /// matches no named member.
    /// </summary>
    public enum EWebSocketPushMessageType
    {
        EWSPushMsgTypeBcByTid = 1,
        EWSPushMsgTypeBcByTidExUid = 2,
        EWSPushMsgTypeBcBySid = 3,
        EWSPushMsgTypeBcBySidExUid = 4,
        EWSPushMsgTypeBcByGroup = 5,
        EWSPushMsgTypeBcByTmpId = 6,
        EWSPushMsgTypeUcByUid = 7,
        EWSPushMsgTypeMcByUids = 8,
        EWSPushMsgTypeUcBySession = 9
    }

    /// <summary>
    /// Members are implicitly numbered 0 to 3. EWSPushProtoTypeMax is 3, which equals the number of
    /// members declared before it.
    /// </summary>
    public enum EWebSocketPushProtocolType
    {
        EWSPushProtoTypeLow,
        EWSPushProtoTypeYY,
        EWSPushProtoTypeTaf,
        EWSPushProtoTypeMax
    }

    public enum EffectColorType
    {
        EFFECTCOLORTYPE_GREEN,
        EFFECTCOLORTYPE_BLUE,
        EFFECTCOLORTYPE_RED,
        EFFECTCOLORTYPE_GOLD
    }

    public enum EffectType
    {
        /// <summary>
        /// The zero member is EFFECTTYPE_NULL, so a default-initialised EffectType reads as NULL.
        /// </summary>
        EFFECTTYPE_NULL,
        EFFECTTYPE_YJZQ,
        EFFECTTYPE_QTYH,
        EFFECTTYPE_XXXY,
        EFFECTTYPE_MAIN_LOW,
        EFFECTTYPE_MAIN_MID,
        EFFECTTYPE_MAIN_TOP,
        EFFECTTYPE_MAIN_BIGGIFT
    }

    /// <summary>
    /// Implicit numbering gives E_PLAYING 0 through E_ChangeFirstMic 7. A default value of this
    /// type is therefore E_PLAYING.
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
        E_ChangeFirstMic
    }

    /// <summary>
    /// AUTH_OK is pinned to 1, and each later member counts up from it, so NOT_AUTH_USER is 6. No
    /// member has the value 0.
    /// </summary>
    public enum EnumAuthStats
    {
        AUTH_OK = 1,
        NOT_PLATINUM_UNION,
        NOT_AUTH_LEVEL,
        NOT_AUTH_RETRIEVE,
        NOT_AUTH_FREEZE,
        NOT_AUTH_USER
    }

    /// <summary>
    /// The values are not contiguous. EC_UNKNOWN and EC_SYSTEM_BUSY are negative (-901, -902),
    /// EC_OK is 0, and the rest are explicit positives from 903 to 924.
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
    /// Numbering starts at 1 and continues implicitly, so ENUM_LOGIN_WEB is 5 and ENUM_LOGIN_EXEPC
    /// is 9. The trailing comma after the last member is legal C#.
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
        ENUM_LOGIN_EXEPC,
    }

    public enum GameOverType
    {
        GOT_NONE,
        GOT_NORMAL,
        GOT_EXECPTION,
        GOT_DEALER_TIMEOUT,
        GOT_SETTLE_FAILD,
        GOT_MANUAL,
    }

    /// <summary>
    /// E_OK is implicitly 0, and the remaining members jump to the explicit values 100 and 101.
    /// </summary>
    public enum GuardianRspCode
    {
        E_OK,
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
        ILLEGAL_OTHER,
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
        IOCPT_OUT
    }

    public enum ItemEventType
    {
        ITEMEVENT_TYPE_COMM,
        ITEMEVENT_TYPE_GIFTGUESS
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
        BIG_LUCK_BAG
    }

    /// <summary>
    /// Starts at 1, so the five states take the values 1 to 5 (LuckMoneyStat_Delete is 5). Despite
    /// the mixed spelling of the prefixes, all members belong to the same sequence.
    /// </summary>
    public enum LuckMoenyStats
    {
        LuckMoenyStat_Waitting = 1,
        LuckMoenyStat_Normal,
        LuckMoneyStat_Finish,
        LuckMoneyStat_TimeOut,
        LuckMoneyStat_Delete
    }

    /// <summary>
    /// BEST, FIRST and LAST are distinct powers of two, so they can be combined with bitwise OR.
    /// For example, BEST | LAST gives 5. LUCKMONEY_TYPE_NULL is 0, meaning no bit is set.
    /// </summary>
    public enum LuckMoneyType
    {
        LUCKMONEY_TYPE_NULL,
        LUCKMONEY_TYPE_BEST = 1,
        LUCKMONEY_TYPE_FIRST = 2,
        LUCKMONEY_TYPE_LAST = 4
    }

    public enum MActivityTargetType
    {
        MActivityTargetType_ALL,
        MActivityTargetType_GAME,
        MActivityTargetType_SUBCHANNEL,
        MActivityTargetType_PRESENTER,
        MActivityTargetType_TOPCHANNEL
    }

    public enum MActivityType
    {
        MActivityType_HOME = 1,
        MActivityType_ROOM,
        MACTIVITYType_NOBLE,
        MACTIVITYType_LIVELIST
    }

    /// <summary>
    /// MLINKMIC_ACTION_BEGIN (0) and MLINKMIC_ACTION_END (15) bound the list. The actual actions
    /// occupy 1 to 14, strictly between them, and a new action added before END moves END up by
    /// one.
    /// </summary>
    public enum MLinkMicAction
    {
        MLINKMIC_ACTION_BEGIN,
        MLINKMIC_OPEN,
        MLINKMIC_CLOSE,
        MLINKMIC_LOCK_SEAT,
        MLINKMIC_UNLOCK_SEAT,
        MLINKMIC_INVITE_USER,
        MLINKMIC_KICK_USER,
        MLINKMIC_MUTE_USER,
        MLINKMIC_UNMUTE_USER,
        MLINKMIC_GET_SEAT,
        MLINKMIC_RELEASE_SEAT,
        MLINKMIC_SPEAK_BEGIN,
        MLINKMIC_SPEAK_END,
        MLINKMIC_SPEAK_HOLD,
        MLINKMIC_INVITE_USER_BAT,
        MLINKMIC_ACTION_END
    }

    /// <summary>
    /// The first four members are implicitly 0 to 3, and MPT_NONE is pinned to -1. A
    /// default-initialised value is therefore MPT_ZENTERIX, not MPT_NONE.
    /// </summary>
    public enum MPresenterType
    {
        MPT_ZENTERIX,
        MPT_FANSCIRCLE,
        MPT_VIDEO,
        MPT_SHANGJING,
        MPT_NONE = -1
    }

    /// <summary>
    /// Like the audio link-mic actions, the real actions lie strictly between BEGIN (0) and END
    /// (13), that is, 1 to 12.
    /// </summary>
    public enum MVideoLinkMicAction
    {
        MVIDEOLINKMIC_ACTION_BEGIN,
        MVIDEOLINKMIC_OPEN,
        MVIDEOLINKMIC_CLOSE,
        MVIDEOLINKMIC_INVITE_USER,
        MVIDEOLINKMIC_INVITE_ACCEPT,
        MVIDEOLINKMIC_INVITE_REJECT,
        MVIDEOLINKMIC_HANGUP,
        MVIDEOLINKMIC_INVITE_HOLD,
        MVIDEOLINKMIC_CONVERSATION_HOLD,
        MVIDEOLINKMIC_INVITE_TIMEOUT,
        MVIDEOLINKMIC_CONVERSATION_TIMEOUT,
        MVIDEOLINKMIC_USER_HANGUP,
        MVIDEOLINKMIC_KICK_USER,
        MVIDEOLINKMIC_ACTION_END
    }

    public enum MicOperation
    {
        EMO_ON = 1,
        EMO_OFF = 2
    }

    /// <summary>
    /// The explicit values 1 to 6 follow declaration order, so comparing levels numerically matches
    /// their listed order.
    /// </summary>
    public enum NobleLevel
    {
        JIANSHI = 1,
        QISHI = 2,
        LINGZHU = 3,
        GONGJUE = 4,
        JUNWANG = 5,
        DADI = 6
    }

    public enum NobleOp
    {
        FIRST = 1,
        RENEW = 2
    }

    /// <summary>
    /// All failure codes are negative (-1 to -5), and SUCCESS is 1. No member has the value 0.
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
        NORMAL_NOBLE,
        ACTIVITY_NOBLE
    }

    public enum NoticeType
    {
        ENT_NEW,
        ENT_ENTER
    }

    public enum OptimizationLevel
    {
        Optimization_Full,
        Optimization_Hight,
        Optimization_low,
        Optimization_close
    }

    public enum PKLevel
    {
        EPK_D,
        EPK_C,
        EPK_B,
        EPK_A,
        EPK_S,
        EPK_SS
    }

    /// <summary>
    /// EPK_DRAW gets 0 implicitly, as it follows -1. The sign of a result therefore names the side:
    /// negative for left, zero for a draw, positive for right.
    /// </summary>
    public enum PKResult
    {
        EPK_LEFT_WIN = -1,
        EPK_DRAW,
        EPK_RIGHT_WIN
    }

    /// <summary>
    /// Implicitly numbered 0 to 5 in declaration order, from E_PK_MODE to E_PK_END.
    /// </summary>
    public enum PKStatus
    {
        E_PK_MODE,
        E_PK_READY,
        E_PK_ROUND_GOING,
        E_PK_ROUND_FINISH,
        E_PK_ROUND_CDTOSTART,
        E_PK_END
    }

    public enum PackageCashPoolType
    {
        PCPT_Permanent,
        PCPT_Temporary
    }

    /// <summary>
    /// All twenty members are numbered implicitly, from ER_PAYRESPCODE_OK 0 to
    /// ER_PAYRESPCODE_OVERDAYLIMIT 19. Inserting a member anywhere shifts every code after it.
    /// </summary>
    public enum PayRespCode
    {
        ER_PAYRESPCODE_OK,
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
    /// Only PaymentCode_OK is positive (1). The failure codes are explicit negatives with gaps
    /// between them, such as -22, -30 and -80.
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
        kStatus_Playing,
        kStatus_DroppedGame,
        kStatus_WaitForNextGame,
        kStatus_NotEnoughBankroll,
        kStatus_Ready,
        kStatus_NotReady
    }

    /// <summary>
    /// PRESENTER_EFFECT_COLOR_NULL is -1, so the levels count up from 0. LV1 is 0 and LV4 is 3, one
    /// less than the digit in their names.
    /// </summary>
    public enum PresenterEffectColorType
    {
        PRESENTER_EFFECT_COLOR_NULL = -1,
        PRESENTER_EFFECT_COLOR_LV1,
        PRESENTER_EFFECT_COLOR_LV2,
        PRESENTER_EFFECT_COLOR_LV3,
        PRESENTER_EFFECT_COLOR_LV4
    }

    public enum PresenterTaskBagStatType
    {
        TASK_TYPE,
        SMALL_LUCK_BAG_TYPE,
        BIG_LUCK_BAG_TYPE
    }

    public enum PrizeType
    {
        /// <summary>
        /// Each prize has an explicit value from 1 to 15, so no member has the value 0.
        /// </summary>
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
        PrizeType_Lang = 15
    }

    public enum RequestWhiteListType
    {
        kPresenter,
        kGambler
    }

    /// <summary>
    /// RETCODE_FAIL is -1 and RETCODE_OK is 0, and the specific codes run from 1 to 44. The values
    /// 45 and 46 have no member, so the sequence resumes at 47 and 48.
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
        /// <summary>
        /// RETCODE_UNKONOWN sits far from the rest at 65535, which is the largest unsigned 16-bit
        /// value.
        /// </summary>
        RETCODE_UNKONOWN = 65535
    }
}
