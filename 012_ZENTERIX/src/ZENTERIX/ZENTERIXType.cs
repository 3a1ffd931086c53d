/*
 * Shared enum definitions: relation operation flags, service result codes, guard levels, seat and
 * seat-apply types, codec choices, and a SecPackType of push message codes. Every member of every
 * enum here has an explicit value, so reordering members changes no number. This SecPackType is a
 * separate type from VelreNex.AudioRoom.SecPackType despite the shared name.
 */
namespace ZENTERIX
{
    /// <summary>
    /// The values are distinct powers of two, so they combine bitwise; for example, ERO_SUBSCRIBE |
    /// ERO_SET_BLACK is 5. The enum has no [Flags] attribute, so ToString of that combination
    /// prints "5".
    /// </summary>
    public enum ERelationOpCode
    {
        ERO_SUBSCRIBE = 1, //预约
        ERO_UNSUBSCRIBE = 2, //取消预约
        ERO_SET_BLACK = 4, //加入黑名单
        ERO_CANCEL_BLACK = 8, //取消黑名单
        ERO_BEGINLIVE_PUSH = 16, //开播提醒
        ERO_BEGINLIVE_UNPUSH = 32, //取消开播提醒
    };

    // 结果码
    public enum ErrorCode
    {
        /// <summary>
        /// Only EC_OK is 0, and failures are both negative (-901, -902) and positive (903 to 931),
        /// so the sign alone does not separate success from failure.
        /// </summary>
        EC_UNKNOWN = -901,      //未知错误
        EC_SYSTEM_BUSY = -902,  // 系统繁忙，需要重试
        EC_OK = 0,   // 成功
        EC_UNAVAILABLE = 903,     // 当前状态下服务不可用
        EC_INVALID_ARGUMENT = 904,  // Invalid argument
        EC_NO_PRIVILEGE = 905,    //权限不够
        EC_OVER_LIMIT = 906,      //超过限制
        EC_OVER_COUNT_LIMIT = 907,//超过次数
        EC_OVER_TIME_LIMIT = 908,//超过时间
        EC_OVER_FREQUENCY_LIMIT = 909,//超过频率
        EC_ALWAYS_EXISTS = 910, //已经存在
        EC_NO_ENOUGH_MONEY = 911,//没有足够的钱/道具
        EC_NO_ENOUGH_ITEM = 912, //没有足够的道具
        EC_TARGET_NOT_FOUND = 913, //没有找到请求的目标
        EC_GOAL_NOT_COMPLATE = 914, //没有完成目标
        EC_MYSQL = 915, //mysql出错
        EC_REDIS = 916, //redis出错
        EC_JSON_DECODE = 917, //jsondecode出错
        EC_NO_TASK = 918, //没有该任务
        EC_HTTP = 919, //请求Http结果失败
        EC_THRIFT = 920, //请求thrift服务失败
        EC_ALREADY_GOT = 921, // 不可重复领取
        EC_ZENTERIX_LIMIT = 922, //超出平台限制
        EC_ANTI_BRUSH = 923, // 风控拦截
        EC_AUDIT_TEXT_FAIL = 924, // 文本审核失败
        EC_NEED_VERIFY_CODE = 925, // 需要图形验证码
        EC_TARGET_DELETED = 926, // 目标已经被删除
        EC_NEED_BIND_PHONE = 927, // 需要绑定手机
        EC_NO_SYNCHRONOUS = 928 , //未同步外部数据（防止erp未及时同步数据到巨神）
        EC_NEED_VERIFY_CODE_V2 = 929, // 需要图形验证码v2
        EC_TOO_OLD_VERSION = 930, // 客户端版本过低
        EC_COPYRIGHT_LIMIT = 931 // 版权限制
    };
    /// <summary>
    /// Explicit values from 0 for E_NO_PRIVILEGE to 2 for E_HIGH_GUARD_PRIVILEGE.
    /// </summary>
    public enum EGuardStateType
    {
        E_NO_PRIVILEGE = 0, //非守护用户
        E_GUARD_PRIVILEGE = 1, //守护用户
        E_HIGH_GUARD_PRIVILEGE = 2 //高级守护
    }
    /// <summary>
    /// The member names echo MFSeatType, but the numbers differ after BOSS: casting
    /// MFApplySeat_GUARD (2) to MFSeatType gives MFSeat_RECEPTION, and MFApplySeat_HIGHGUARD (3)
    /// gives MFSeat_GUARD.
    /// </summary>
    internal enum MFApplySeatType
    {
        MFApplySeat_NORNAL = 0,
        MFApplySeat_BOSS = 1,
        MFApplySeat_GUARD = 2,
        MFApplySeat_HIGHGUARD = 3,
    }

    public enum MFSeatType
    {
        /// <summary>
        /// MFSeat_None is -1, so default(MFSeatType) is MFSeat_NORNAL rather than MFSeat_None.
        /// </summary>
        MFSeat_None = -1,
        MFSeat_NORNAL = 0, // 普通座位
        MFSeat_BOSS = 1, //专属座位。需要是观众(这里说的不是房间\运营等特殊身份)，且固态要满足一定要求
        MFSeat_RECEPTION = 2, // 约玩接待中心专属座位
        MFSeat_GUARD = 3, // 守护专属座位
        MFSeat_HIGHGUARD = 4, // 高级守护专属座位
        MFSeat_LIVEOWNER = 5
    }
    /// <summary>
    /// Explicit values 0 to 8 with no gaps; H264 = 0 is the default.
    /// </summary>
    public enum ECodecType
    {
        H264 = 0,
        NV_H265 = 1,
        NV_H264 = 2,
        MY_H264 = 3,
        INTEL_H265 = 4,
        INTEL_H264 = 5,
        X265 = 6,
        AMD_H264 = 7,
        AMD_H265 = 8
    }

    /// <summary>
    /// The codes are explicit and unordered: 6110, 6115 and 6212 sit among seven-digit codes from
    /// 1025601 to 1090009. No value repeats, so each number maps to exactly one member.
    /// </summary>
    public enum SecPackType 
    {
        kSecPackTypeLiveMeetingSyncNotice = 1025601, //直播连麦推送uri
        kSecPackTypeMakeFriendsPKInfoNotice = 1025604, // 语音交友PK推送uri
        kSecPackAccompanyRoomDispatchOrderNotice = 1060001,
        kSecPackAccompanyCustomerPurchaseInfoNotice = 1060005,
        kSecPackMultiPKMemberInfoNotice = 1090009,
        kSecPackPitayaBarListNotice = 6212,
        kSecPackAccompanyIntimateUserInteractInfo = 1060016 //陪伴室私密互动消息推送
        ,

        kSecPackVipEnterBanner = 6110,
        kSecPackMultiAudioRoomEnterMsg = 6115

        ,
        kSecPackACSendPairingInvitationResultNotice = 1060017,

        kSecPackTypeOfferSeatInvitationNotice   =   1025610,        // 老板找客服对话收到推送
        kSecPackTvpeRejectSeatInvitationNotice  =   1025611         // 老板拒绝邀请
    
    };
}
