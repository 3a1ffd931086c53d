/*
 * Enums for voice chat rooms, cloud game sessions and queues, token kinds, assistant error codes
 * and timestamp checkpoint IDs, with no logic of their own. Every member has an explicit value, so
 * moving members around keeps their numbers, but changing a number changes what that value means
 * to any code that stores or compares it.
 */
namespace ZENTERIX
{
/**
 * 语聊房类别
 */
public enum EHYAudioChatRoomType 
{
    /// <summary>
    /// Numbering starts at 1, so a default or zeroed value of this type matches no named room type.
    /// </summary>
    EKaiHeiAudioChatRoom = 1, // 开黑语聊房
    ECloudGameAudioChatRoom = 2,// 云游戏语音房
}
            
/**
 * 语聊房userType
 */
public enum EHYAudioChatRoomUserType 
{
    /// <summary>
    /// Owner is the only member and is 1, so a zeroed user type is not Owner.
    /// </summary>
    EAudioChatRoomRoomUserTypeOwner = 1,
}
            
/**
 * 语聊房开关播状态
 */
public enum EHYAudioChatRoomStatusType 
{
    /// <summary>
    /// Online is 0, so a default or zeroed status reads as online, not offline.
    /// </summary>
    EAudioChatRoomStatusOnline = 0,//开播
    EAudioChatRoomStatusOffline = 1,//关播
}
            
/**
 * 语聊房性别类型
 */
public enum EGender 
{
    MALE = 0,
    FEMALE = 1,
}
            
public enum ELiveSource 
{
    PC_YY = 0,
    PC_ZENTERIX = 1,
    MOBILE_ZENTERIX = 2,
    WEB_ZENTERIX = 3,
}
            
/**
 * 游戏语聊房状态消息的状态
 */
public enum ECloudGameCmdType
{
  /// <summary>
  /// Requests and their _OK replies are not always adjacent: ACTIVE is 1 but ACTIVE_OK is 7.
  /// </summary>
  ECGC_ACTIVE = 1,//用户激活
  ECGC_DEACTIVE = 2,//用户退出
  ECGC_GAMESTART = 3,//打开游戏
  ECGC_GAMESTART_OK = 4,//打开游戏ok
  ECGC_GAMESTOP = 5,//关闭游戏
  ECGC_GAMESTOP_OK = 6,//关闭游戏ok
  ECGC_ACTIVE_OK = 7,//用户激活ok
  ECGC_GAME_EXCEPTION = 8,//关闭游戏异常（强制关闭游戏但是打开过）。报警用
  
}

/**
 * 游戏语聊房状态
 */
public enum ECloudGameState
{
  CGMS_INVALID = 0,//初始状态
  CGMS_IDLE = 1,//空闲状态
  CGMS_GAME_STARTING = 2,//游戏启动中
  CGMS_GAME_RUNNING = 3,//游戏运行中
  CGMS_GAME_STOPING = 4,//游戏正在关闭，属于中间状态
  
}

/**
 * 云游戏排队状态
 */
public enum ECloudGameQueueState
{
  CGQMS_INVALID = 0,//初始状态，无意义
  CGQMS_QUEUING = 1,//排队
  CGQMS_ENTERED_GAME = 2,//正在游戏
  CGQMS_ERR = 3,//其他错误状态
  CGQMS_HEARTBEAT_TIMEOUT = 4,
  
}

public enum EEnterCloudGameQueueRetCode
{
  CGQMS_ENTRER_RETCODE_NONE = 0,//刚创建，没有错误信息
  CGQMS_ENTRER_RETCODE_INQUEUE = 1,//进入排队队列
  CGQMS_ENTRER_RETCODE_INGAME = 2,//已在游戏中
  CGQMS_ENTRER_RETCODE_NOPRIVILEGE = 3,//没有权限
  CGQMS_ENTRER_RETCODE_UNKNOWNERR = 4,//未知错误
  CGQMS_ENTRER_RETCODE_AREA_NO_RESOURCE = 5, // 地区没有游戏资源
}

public enum ECloudGameType
{
  CLOUDGAME_PC = 1,//PC端
  CLOUDGAME_MOBILE = 2,//手机端
}

public enum GamingEvent
{
  EVENT_STEAM_GamePermission = 0,
  EVENT_STEAM_LOGIN_ACTIVE = 1,
  EVENT_STEAM_NORMALQUIT = 2,
}

public enum ETokenType 
{
    ELRILIA_TOKEN = 0,
    ELRILIA_OTP = 1,
    ZENTERIX_ELRILIA = 2,
    ZENTERIX_ELRILIA_HYBIRD = 3,
    /// <summary>
    /// Values 4 to 9 are unnamed, so casting them from an integer gives a value that matches no
    /// member.
    /// </summary>
    OVERSEAS_ELRILIA = 10,
}

public enum MAErrorCode
{
    //Modeare Assistant专用，特殊点：错误码是小于0
    MAEC_SYSTEM_ERROR           = -101,        // 系统发生错误，建议客户端应用重启

    //普通错误，错误码是大于等于101
    MAEC_OK                     = 0,        // 没有错误
    /// <summary>
    /// The sign separates the groups: -101 is the assistant-only system error, 0 is success, and
    /// ordinary errors start at 101.
    /// </summary>
    MAEC_INVALID_ARGUMENT       = 101,        // SDK: SDK使用时参数无效; Server: 服务端调用时参数无效;
    MAEC_AUTH_FAILED            = 102,        // SDK: 认证失败; Server: 服务端调用时认证失败;
    MAEC_NO_PRIVILEGE           = 103,        // 没有权限操作，此状态表明无权操作；例如服务须要认证，而当前认证不通过。
    MAEC_OVER_COUNT_LIMIT       = 104,        // 数目超过限制
    MAEC_OVER_TIME_LIMIT        = 105,        // 超时
    MAEC_OVER_FREQUENCY_LIMIT   = 106,        // 超频
    MAEC_TARGET_NOT_FOUND       = 107,        // 目标不存在状态码
    MAEC_FORBIDDEN              = 108,        // 已经被封禁
    MAEC_EXISTED                = 109,        // 已经存在状态码
};

public enum ENUM_TSID                       //each add one elemet, to notice stat server
{
    /***************************************************
    * sdkside base:0~5
    *****************************************************/
    TSID_SDK_RECV = 0,
    TSID_BUSINESS_RECV = 1,
    TSID_BUSINESS_SEND = 2,
    TSID_SDK_SEND = 3,
    TSID_SDK_RECV_LOCAL = 4,
    TSID_SDK_SEND_LOCAL = 5,

    /// <summary>
    /// Marks the end of the SDK base range 0 to 5, so base IDs are those below this value.
    /// </summary>
    TSID_BASE_END = 6,

    /***************************************************
    * signal module:20~39
    *****************************************************/
    TSID_SIG_CAP = 20,
    TSID_SIG_SEND = 21,
    TSID_SIG_SERVER = 22,
    TSID_SIG_RECV = 23,
    TSID_SIG_PLAY = 24,

    /***************************************************
    * stream module:40~60
    *****************************************************/
    TSID_STREAM_CAP = 40,
    TSID_STREAM_AFTER_VIDEO_CAPTURE = 41,
    TSID_STREAM_AFTER_VIDEO_PREPROCESS = 42,
    TSID_STREAM_AFTER_VIDEO_ENCODE = 43,
    TSID_STREAM_BEFOREPUSH = 44,
    TSID_STREAM_SEND_TO_VP_LOCAL = 45,
    TSID_STREAM_SEND_TO_VP_NTP = 46,

    TSID_STREAM_SERVER_RECV_NTP = 50,
    TSID_STREAM_SERVER_SEND_NTP = 51,

    TSID_STREAM_RECV_FIRST_PACKET = 60,
    TSID_STREAM_RECV_FRAME_NTP = 65,
    TSID_STREAM_RECV_FRAME_LOCAL = 66,
    TSID_STREAM_PULLCALLBACK = 67,
    TSID_STREAM_ADD_VIDEO_PACKET = 68,

    /// <summary>
    /// These are listed after 65 to 68 but numbered 61 to 64, filling the gap after 60.
    /// </summary>
    TSID_STREAM_TO_PENDING = 61,
    TSID_STREAM_TO_DECODE = 62,
    TSID_STREAM_DECODED = 63,
    TSID_STREAM_RENDER = 64,

    /// <summary>
    /// At 69 this is one above the largest ID, 68, so it can size a table indexed by any ID here.
    /// </summary>
    TSID_END = 69,
};
}
