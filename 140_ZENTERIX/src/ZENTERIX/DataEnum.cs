/*
 * Defines the numeric codes used across the ZENTERIX namespace: single-bit masks meant to be
 * combined, signed direction and result codes, and plain ordinals whose numbers come from
 * declaration order. None of the types hold state or have methods, and every value is fixed when
 * the code is compiled, so changing a number changes what every user of that member sees. Several
 * enums give a second or third name to an existing value, and those aliases are the same constant,
 * not separate cases. Five of the enums are internal and cannot be used outside the assembly.
 */
namespace ZENTERIX
{
    /// <summary>
    /// BubblePosFlag
    /// </summary>
    public enum BubblePosFlag 
    {
        /// <summary>
        /// Each member sets one distinct bit, so positions combine with bitwise OR and are tested
        /// with AND; E_BubblePos1 | E_BubblePos3 is 1 + 4 = 5. The enum has no [Flags] attribute,
        /// so ToString on such a combination yields the number rather than the names.
        /// </summary>
        E_BubblePos1 = 1 <<  0,
        E_BubblePos2 = 1 <<  1,
        E_BubblePos3 = 1 <<  2,
        E_BubblePos4 = 1 <<  3,
        E_BubblePos5 = 1 <<  4,
    }

    /// <summary>
    /// BubbleTerminalFlag
    /// 终端类型定义
    /// </summary>
    public enum BubbleTerminalFlag
    {
        /// <summary>
        /// Same single-bit layout as the positions: E_BubblePlatform_Adr | E_BubblePlatform_Ios is
        /// 3, and a set holding all six terminals is 63.
        /// </summary>
        E_BubblePlatform_Adr = 1 <<  0, // adr
        E_BubblePlatform_Ios = 1 <<  1, // ios
        E_BubblePlatform_AdrZhushou = 1 <<  2, // adr助手
        E_BubblePlatform_IosZhushou = 1 <<  3, // ios助手
        E_BubblePlatform_Web = 1 <<  4, // web
        E_BubblePlatform_Pc = 1 <<  5, // pc
    }

    public enum BubbleCustomBusiType
    {
        EBubbleCustomBusi_Default = 0,
        EBubbleCustomBusi_FansNo  = 1,
    }
    

    public enum EInfoChangedType
    {
        /// <summary>
        /// Down, unchanged and up are -1, 0 and 1, so the sign gives the direction;
        /// INFO_BADGE_COUNT_LIMIT sits at 2 outside that scale, and a sign test alone would read it
        /// as an increase.
        /// </summary>
        INFO_DOWN = -1,
        INFO_UNCHANGED = 0,
        INFO_UP = 1,
        INFO_BADGE_COUNT_LIMIT = 2
    }

    public enum EDecorationViewType
    {
        kDecorationViewTypeCustomized = 0,
        kDecorationViewTypeText = 1,
        kDecorationViewTypeIcon = 2,
        /// <summary>
        /// The value 3 is skipped, so casting 3 to this type gives an unnamed value.
        /// </summary>
        kDecorationViewTypeSuperWord = 4
    }

    public enum EMutedAction
    {
        /// <summary>
        /// No initializers, so the six actions run 0 to 5 in declaration order.
        /// </summary>
        EMA_MuteSpeak,
        EMA_AddBlackList,
        EMA_MuteIP,
        EMA_DeleteVedioBarrage,
        EMA_DeleteVedioComment,
        EMA_Warning,
        // 085's names. Its black-list window shows "black list" for EMA_Mute and "IP ban" otherwise.
        kMuteActionMute = EMA_MuteSpeak,
        OnlyForbidSpeak = EMA_MuteSpeak,
        svr_muted = EMA_MuteSpeak,
        AddIntoBlackList = EMA_AddBlackList,
        EMA_Mute = EMA_AddBlackList,
        ForbidIP = EMA_MuteIP
    }

    public enum EAuditorUserType
    {
        EAR_SUPER_MANAGER = 1,
        EAR_NORMAL_MANAGER = 2,
        EAR_MUTED_USER = 3,
        EAR_NORMAL_USER = 4,
        EAR_BLACK_USER = 5,
        EAR_OWVP_USER = 6,
        /// <summary>
        /// The jump to 11 leaves 7 to 10 unnamed.
        /// </summary>
        EAR_GREEN_MANAGER = 11,
        // 085's names; the fans-group and tenant managers have no value here, so they follow on.
        EAU_Super = EAR_SUPER_MANAGER,
        EAUT_Super = EAR_SUPER_MANAGER,
        EAU_Auditor = EAR_NORMAL_MANAGER,
        EAU_Ban = EAR_MUTED_USER,
        EAU_NormalUser = EAR_NORMAL_USER,
        EAU_NoSpeak = EAR_BLACK_USER,
        /// <summary>
        /// These two and the last three take fresh numbers 12 to 16, above the green manager's 11,
        /// so none of them collide with the earlier roles.
        /// </summary>
        EAUT_FansGroup = 12,
        EAUT_Tennants = 13,
        // 182's names, whose room manager reads the same notice as 085; its guild, admin and moderator roles follow on.
        EAUT_NOT_AUDITOR = EAU_NormalUser,
        EAUT_AUDITOR = EAU_Auditor,
        EAUT_PRESIDENT = EAU_Super,
        EAUT_GUARD = EAU_Ban,
        EAUT_DEMO_AUDITOR = EAU_NoSpeak,
        EUT_ADMIN = 14,
        EUT_GUILD = 15,
        EUT_MODERATOR = 16
    }

    public enum EUnavailEmoticonActionType : int
    {
        /// <summary>
        /// Values run 0 to 9 without gaps, and NONE at 0 is also the value of an unset field.
        /// </summary>
        EUnavailEmoticonActionType_NONE = 0,
        EUnavailEmoticonActionType_RECHARGEPAGE = 1,
        EUnavailEmoticonActionType_NOBLEPAGE = 2,
        EUnavailEmoticonActionType_GuardPAGE = 3,
        EUnavailEmoticonActionType_FANSPAGE = 4,
        EUnavailEmoticonActionType_SFANSPAGE = 5,
        EUnavailEmoticonActionType_MINIAPP = 6,
        EUnavailEmoticonActionType_IACPAGE = 7,
        EUnavailEmoticonActionType_RNPAGE = 8,
        EUnavailEmoticonActionType_H5PAGE = 9
    }

    public enum ELiveSourceType : int
    {
        /// <summary>
        /// Members have no initializers, so they run 0 to 12 in order; inserting or reordering a
        /// member renumbers everything after it.
        /// </summary>
        ELiveSourceType_GameLive,
        ELiveSourceType_MMS,
        ELiveSourceType_ShangJing,
        ELiveSourceType_IxraNia,
        ELiveSourceType_ShangJingRecord,
        ELiveSourceType_YYLive,
        ELiveSourceType_MobileLive,
        ELiveSourceType_MobileDirector,
        ELiveSourceType_WSRtmp,
        ELiveSourceType_ZENTERIXOwnClient,
        ELiveSourceType_MutilAudio,
        ELiveSourceType_MobileStarShow,
        ELiveSourceType_MatchLive
    }

    internal enum EAuditorUserStatuType
    {
        /// <summary>
        /// Implicitly 0 to 5, so the null status is also default(EAuditorUserStatuType).
        /// </summary>
        E_AUDITOR_STATUS_NULL,
        E_AUDITOR_STATUS_MUTED_PID,
        E_AUDITOR_STATUS_MUTED_GLOBAL,
        E_AUDITOR_STATUS_BLACKLIST_PID,
        E_AUDITOR_STATUS_BLACKLIST_GLOBAL,
        E_AUDITOR_STATUS_WARNING
    }

    public enum EAuditorUserRoleType
    {
        /// <summary>
        /// Roles take 1 to 6 and then 11, like EAuditorUserType, but the numbers name different
        /// roles: 3 is EAR_MUTED_USER there and E_AUDITOR_ROLE_NET_POLICE here, so a cast between
        /// the two types pairs unrelated names.
        /// </summary>
        E_AUDITOR_ROLE_SUPER_MANAGER = 1,
        E_AUDITOR_ROLE_NORMAL_MANAGER = 2,
        E_AUDITOR_ROLE_NET_POLICE = 3,
        E_AUDITOR_ROLE_ZHIXU = 4,
        E_AUDITOR_ROLE_GUILD_MANAGER = 5,
        E_AUDITOR_ROLE_NORMAL_USER = 6,
        E_AUDITOR_ROLE_GREEN_MANAGER = 11
    }

    public enum EAuditorAction
    {
        EAA_ADD = 1,
        EAA_REVOKE = 2,
        /// <summary>
        /// Add and Del are the same constants as EAA_ADD and EAA_REVOKE, 1 and 2.
        /// </summary>
        Add = EAA_ADD,
        Del = EAA_REVOKE
    }

    internal enum EAuditorPermission
    {
        /// <summary>
        /// Each grant is a separate bit, so a set is built with OR, e.g. PermissionMute |
        /// PermissionAddBlack = 5. PermissionAll is -1 with every bit set, so (p &amp; bit) == bit
        /// holds for any grant, while PermissionNUll at 0 fails every such test.
        /// </summary>
        PermissionAll = -1,
        PermissionNUll = 0,
        PermissionMute = 1,
        PermissionUnMute = 2,
        PermissionAddBlack = 4,
        PermissionRevokeBlack = 8,
        PermissionDelComment = 16,
        PermissionWaring = 32
    }

    public enum EGuildPos
    {
        EGuildPos_NONE,
        EGuildPos_CDR,
        EGuildPos_VC,
        EGuildPos_Admin,
        // 085's names: chairman, vice chairman and administrator; a plain member holds no position.
        EG_NULL = EGuildPos_NONE,
        EGP_Unknown = EGuildPos_NONE,
        EGPosMember = EGuildPos_NONE,
        EG_Chairman = EGuildPos_CDR,
        EG_VicePresident = EGuildPos_VC,
        EGPosVC = EGuildPos_VC,
        EG_Administrator = EGuildPos_Admin,
        EGPosAdmin = EGuildPos_Admin
    }

    public enum EMessageReportResult
    {
        /// <summary>
        /// MRR_SUCCESS has no initializer and, as the first member, is 0.
        /// </summary>
        MRR_SUCCESS,
        MRR_FAILURE = -1
    }

    public enum ERelationOpCode
    {
        /// <summary>
        /// One bit per operation, from 0x1 to 0x20, so several operations can be carried in one
        /// value.
        /// </summary>
        ERO_SUBSCRIBE = 0x1,
        ERO_UNSUBSCRIBE = 0x2,
        ERO_SET_BLACK = 0x4,
        ERO_CANCEL_BLACK = 0x8,
        ERO_BEGINLIVE_PUSH = 0x10,
        ERO_BEGINLIVE_UNPUSH = 0x20
    }

    public enum FromType : int
    {
        /// <summary>
        /// Numbering starts at 1 and rises by one, so ENUM_LOGIN_VOICE_PC is 20; 0 matches no
        /// member, so default(FromType) names no login source.
        /// </summary>
        ENUM_LOGIN_PC = 1,
        ENUM_LOGIN_ANDROID,
        ENUM_LOGIN_IOS,
        ENUM_LOGIN_WIN_PHONE,
        ENUM_LOGIN_WEB,
        ENUM_LOGIN_SJIOS,
        ENUM_LOGIN_SJANDRIOD,
        ENUM_LOGIN_XIAOMI,
        ENUM_LOGIN_EXEPC,
        ENUM_LOGIN_WEIXINH5,
        ENUM_LOGIN_LIANYUN,
        ENUM_LOGIN_SYSTEM,
        ENUM_LOGIN_EXEPC_TEMPLATE,
        ENUM_LOGIN_MINI_ANDROID,
        ENUM_LOGIN_MINI_IOS,
        ENUM_LOGIN_PITAYA_ANDROID,
        ENUM_LOGIN_PITAYA_IOS,
        ENUM_LOGIN_VOICE_IOS,
        ENUM_LOGIN_VOICE_ANDROID,
        ENUM_LOGIN_VOICE_PC
    }

    public enum GuestRankType
    {
        E_ALL_RANK,
        E_LOVE_RANK,
        E_DISS_RANK
    }

    public enum EEmoticonErrorCode
    {
        /// <summary>
        /// Only the system error is negative; success is 0 and the other outcomes are 1 to 4.
        /// </summary>
        EEmoticonErrorCode_SYSERR = -1,
        EEmoticonErrorCode_SUCESS = 0,
        EEmoticonErrorCode_ALREADYUNLOCK = 1,
        EEmoticonErrorCode_NOTFOUND = 2,
        EEmoticonErrorCode_INVALIDARGUMENT = 3,
        EEmoticonErrorCode_ORDERREPEAT = 4
    }

    public enum ItemEventType
    {
        ITEMEVENT_TYPE_COMM,
        ITEMEVENT_TYPE_GIFTGUESS,
        ITEMEVENT_TYPE_MULTIVOIVE
    }

    public enum EGender
    {
        /// <summary>
        /// MALE is 0 and therefore the value of an unassigned EGender field.
        /// </summary>
        MALE,
        FEMALE
    }

    public enum EDIYMountsChangedType
    {
        /// <summary>
        /// Written in hex but numbered 0 to 3, not as bits: 0x3 equals 0x1 | 0x2, so OR-combining
        /// two of these would read as ModuleUpgrade.
        /// </summary>
        DIYMountsChangedType_MountsObtain = 0x0,
        DIYMountsChangedType_MountsUpgrade = 0x1,
        DIYMountsChangedType_ModuleScoreUp = 0x2,
        DIYMountsChangedType_ModuleUpgrade = 0x3
    }

    public enum ErrorCode : int
    {
        /// <summary>
        /// Only the unknown and busy codes are negative, at -901 and -902. EC_OK is 0, and the
        /// other failures are positive, running 903 to 931 without gaps, so a &lt; 0 test alone
        /// misses most failures.
        /// </summary>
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
        EC_AUDIT_TEXT_FAIL = 924,
        EC_NEED_VERIFY_CODE = 925,
        EC_TARGET_DELETED = 926,
        EC_NEED_BIND_PHONE = 927,
        EC_NO_SYNCHRONOUS = 928,
        EC_NEED_VERIFY_CODE_V2 = 929,
        EC_TOO_OLD_VERSION = 930,
        EC_COPYRIGHT_LIMIT = 931
    }

    internal enum EFGUserTaskActionType
    {
        E_FGUSERTASKACTION_NONE,
        E_FGUSERTASKACTION_SENDITEM
    }

    internal enum EADTaskBusiness
    {
        EADTaskBusiness_UsrBox = 1,
        EADTaskBusiness_UsrLvTask = 2 ,
        EADTaskBusiness_UsrSign = 3,
        EADTaskBusiness_UsrRename = 4,
        EADTaskBusiness_WebTips = 5,
        EADTaskBusiness_ZenterixGame = 6,
        EADTaskBusiness_PcGameQR = 7,
        EADTaskBusiness_PcTips = 8
    }

    internal enum EVipBarDecorationAppId
    {
        /// <summary>
        /// After the explicit 6, the last three members follow on as 7, 8 and 9; 2, 3 and 5 are
        /// unnamed.
        /// </summary>
        EVipBarDecorationAppId_VIP = 1,
        EVipBarDecorationAppId_UserDiamond = 4,
        EVipBarDecorationAppId_JYDiamond = 6,
        EVipBarDecorationAppId_JYBadge,
        EVipBarDecorationAppId_JYGuard,
        EVipBarDecorationAppId_GuardBot,
    }

    public enum EItemEffectBizType
    {
        /// <summary>
        /// Its only member is 1, so the default value 0 matches no member.
        /// </summary>
        kEItemEffectBizType_LEVEL_SCORE = 1
    }

    public enum EEggCounterVDataType
    {
        /// <summary>
        /// Implicitly 0 and 1 in declaration order.
        /// </summary>
        kEggCounterType_SetModle_Comment,
        kEggCounterType_SetModle_Icon
    }
}
