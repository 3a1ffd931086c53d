/*
 * Declares the integer codes of a pipe message protocol as six int-backed enums, with no logic or
 * shared state of their own. A request mode picks between two values, a protocol tag names five
 * message kinds, two tag sets hold the codes for each direction, one enum holds version thresholds
 * and one holds SDK service subcodes. Values are fixed numbers, so a value changed here changes
 * its meaning on the wire.
 */
namespace ModuleInterface
{
/**
 * è¿›ç¨‹é—´é€šä¿¡åè®®
 * 
 */

public enum ReqModeTag : int
{
    /// <summary>
    /// Zero is the default of any ReqModeTag, so an unset field reads as ReqMode_Http.
    /// </summary>
    ReqMode_Http = 0,
    /**
     * WebSocketè¯·æ±‚
     */
    ReqMode_WS = 0x1,
}

/// <summary>
/// Numbering starts at 1, so default(PipeProtocolTag), which is 0, matches no named member and can
/// mark a missing tag.
/// </summary>
public enum PipeProtocolTag : int
{
    /**
     * è¯·æ±‚
     */
    PipeProtocol_TafReq = 0x1,
    /**
     * åº”ç­”
     */
    PipeProtocol_TafRsp = 0x2,
    /**
     * æ¨é€
     */
    PipeProtocol_TafPush = 0x3,
    /**
     * è¿›ç¨‹é—´åº”ç­”
     */
    PipeProtocol_ProcessToCPlus = 0x4,
    /**
     * è¿›ç¨‹é—´è¯·æ±‚
     */
    PipeProtocol_ProcessToCSharp = 0x5,
}

/// <summary>
/// PRESENTER_BEGIN (0) and PRESENTER_END (0xFFFFF) bound this set; new codes must stay below
/// PRESENTER_END so they never reach the 0x100000 range of ProcessToCSharpTag.
/// </summary>
public enum ProcessToCPlusTag : int
{
    /**
     * Flashå®¹å™¨->å‰ç«¯ æ¶ˆæ¯é€šé“å¼€å§‹
     */
    PRESENTER_BEGIN = 0x0,
    /**
     * è·å–çª—å£å®ä¾‹å¥æŸ„
     */
    VIWER_WIN_HANDLE = 0x1,
    /**
     * è·å–ç™»å½•Token
     */
    LOGIN_TOKEN = 0x2,
    /**
     * ä¸ªäººä¿¡æ¯
     */
    USER_INFO = 0x3,
    /**
     * çª—å£æ¶ˆæ¯
     */
    WINDOW_MESSAGE = 0x4,
    /**
     * ç™»å½•çŠ¶æ€
     */
    LOGIN_STATE = 0x5,
    /**
     * webSocketçŠ¶æ€
     */
    WEBSOCKET_STATE = 0x6,
    /**
     * åœæ­¢ç›´æ’­
     */
    STOP_LIVE = 0x7,
    /**
     * è·å–Token
     */
    TOKEN = 0x8,
    /**
     * è·å–Plane-Ticket
     */
    PLANE_TICKET = 0x9,
    /**
     * åˆ‡æ¢é¢‘é“
     */
    CHANGE_CHANNEL = 0xA,
    /**
     * DIYæ¦œå•RankIdå†…å®¹
     */
    ACTIVITY_DIY_RANKID_INFO = 0xB,
    /**
     * SDKæœåŠ¡è¯·æ±‚
     */
    SDK_SERVICE_REQ = 0xC,
    /**
     * æ›´æ–°å®éªŒä¿¡æ¯
     */
    UPDATE_EXPERIMENT_INFO = 0xD,
    /**
     * Business(é…ç½®)
     */
    BUSINESS_CONFIG = 0xE,
    /**
     * Flashå®¹å™¨->å‰ç«¯ æ¶ˆæ¯é€šé“ç»“æŸ
     */
    PRESENTER_END = 0xFFFFF,
}

/// <summary>
/// CLIENT_BEGIN (0x100000) and CLIENT_END (0x1FFFFF) bound this set, disjoint from
/// ProcessToCPlusTag, so a raw int such as 0x100003 belongs to this enum alone.
/// </summary>
public enum ProcessToCSharpTag : int
{
    /**
     * å‰ç«¯->Flashå®¹å™¨ æ¶ˆæ¯é€šé“å¼€å§‹
     */
    CLIENT_BEGIN = 0x100000,
    /**
     * å‰ç«¯åˆå§‹åŒ–å®Œæˆ
     */
    INIT_STATE = 0x100001,
    /**
     * ReportPresenterEvent:ä¸ŠæŠ¥äº‹ä»¶
     */
    GET_VIWER_WIN_HANDLE = 0x100002,
    /**
     * GetLoginToken: è·å–Token
     */
    GET_LOGIN_TOKEN = 0x100003,
    /**
     * GetUserInfo: è·å–ä¸ªäººä¿¡æ¯
     */
    GET_USER_INFO = 0x100004,
    /**
     * CefåŠ è½½å®Œæˆ
     */
    LIVE_STATE = 0x100005,
    /**
     * æ³¨å†Œç›‘å¬é¢‘é“æ¶ˆæ¯
     */
    REG_CHANNEL_MSG = 0x100006,
    /**
     * è·å–Token
     */
    GET_TOKEN = 0x100007,
    /**
     * ç»Ÿè®¡
     */
    REPORT_PRESENTER_EVENT = 0x100008,
    /**
     * open_week_star.æ‰“å¼€æ˜æ˜Ÿæ¦œ
     */
    OPEN_WEEK_STAR_RANK = 0x100009,
    /**
     * è·å–Plane-Ticket
     */
    GET_PLANE_TICKET = 0x10000A,
    /**
     * æ‰“å¼€éŸ³è§†é¢‘ç®¡ç†å™¨
     */
    OPEN_VIDEO_MANAGER = 0x10000B,
    /**
     * GetActivityDiyRankIdInfo: è·å–DIYæ¦œå•RankIdå†…å®¹
     */
    GET_ACTIVITY_DIY_RANKID_INFO = 0x10000C,
    /**
     * OpenActivityDiyRankDlg: æ‰“å¼€æ´»åŠ¨DIYæ¦œå•
     */
    OPEN_ACTIVITY_DIY_RANK_DLG = 0x10000D,
    /**
     * SDKæœåŠ¡åº”ç­”
     */
    SDK_SERVICE_RSP = 0x10000E,
    /**
     * æ”¹å˜æ¡†æ¶çš®è‚¤æ¨¡å¼
     */
    CHANGE_TEMPLATE_TYPE = 0x10000F,
    /**
     * æ›´æ–°å®éªŒä¿¡æ¯
     */
    UPDATE_EXPERIMENT_INFO1 = 0x100010,
    /**
     * Business
     */
    GET_BUSINESS_CONFIG = 0x100011,
    /**
     * æ³¨å†Œè·¨é¢‘é“æ¶ˆæ¯
     */
    REG_GLOBAL_GROUP = 0x100012,
    /**
     * å‰ç«¯->Flashå®¹å™¨ æ¶ˆæ¯é€šé“ç»“æŸ
     */
    CLIENT_END = 0x1FFFFF,
}

/// <summary>
/// The values are 1000 (0x3E8) and 1001 (0x3E9).
/// </summary>
public enum SUPPORTFUNCTION_VERSION : int
{
    /**
     * å¼€å¯æŒ‚ä»¶éŸ³è§†é¢‘
     */
    ENABLE_JIAOYOU_VIDEO = 0x3E8,
    /**
     * æ³¨å†Œè·¨é¢‘é“æ¶ˆæ¯
     */
    ENABLE_REG_GLOBAL_GROUP = 0x3E9,
}

/// <summary>
/// The first four pair up: each request has an even value and its response the next odd one, e.g.
/// GET_ACTIONS_REQ 0 and GET_ACTIONS_RSP 1.
/// </summary>
public enum SDKServiceTag : int
{
    /**
     * è·å–æŒ‡å®šæ˜æ˜Ÿæ”¯æŒçš„æ“ä½œè¯·æ±‚
     */
    GET_ACTIONS_REQ = 0x0,
    /**
     * è·å–æŒ‡å®šæ˜æ˜Ÿæ”¯æŒçš„æ“ä½œåº”ç­”
     */
    GET_ACTIONS_RSP = 0x1,
    /**
     * æ‰§è¡ŒæŒ‡å®šæ˜æ˜Ÿæ”¯æŒçš„æ“ä½œè¯·æ±‚
     */
    ACTION_REQ = 0x2,
    /**
     * æ‰§è¡ŒæŒ‡å®šæ˜æ˜Ÿæ”¯æŒçš„æ“ä½œåº”ç­”
     */
    ACTION_RSP = 0x3,
    /**
     * æ›´æ¢ä¸»å¡çš®è‚¤åº”ç­”
     */
    CHANGE_TEMPLATE_RSP = 0x4,
}
}
