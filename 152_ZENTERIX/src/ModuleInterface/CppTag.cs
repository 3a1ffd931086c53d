/*
 * Defines fixed integer tags for messages. The two message-tag enums each sit inside their own
 * numeric range, and the three smaller enums number pipe protocol kinds, request modes and action
 * types.
 */
namespace ModuleInterface {
    /// <summary>
    /// PRESENTER_BEGIN (0) and PRESENTER_END (0xfffff) bound this range, and the real tags 1
    /// through 12 sit between them.
    /// </summary>
    public enum ProcessToCPlusTag {
        PRESENTER_BEGIN = 0,
        VIWER_WIN_HANDLE = 1,
        LOGIN_TOKEN = 2,
        USER_INFO = 3,
        WINDOW_MESSAGE = 4,
        LOGIN_STATE = 5,
        WEBSOCKET_STATE = 6,
        STOP_LIVE = 7,
        TOKEN = 8,
        PLANE_TICKET = 9,
        CHANGE_CHANNEL = 10, //大厅聊天频道切换
        ACTIVITY_DIY_RANKID_INFO = 11,
        SDK_SERVICE_REQ = 12,
        PRESENTER_END = 0xfffff,
    }

    /// <summary>
    /// Starts at 0x100000, one above PRESENTER_END (0xfffff), so no value here equals a
    /// ProcessToCPlusTag value; new tags belong below CLIENT_END.
    /// </summary>
    public enum ProcessToCSharpTag {
        CLIENT_BEGIN = 0x100000,
        INIT_STATE = 0x100001,
        GET_VIWER_WIN_HANDLE = 0x100002,
        GET_LOGIN_TOKEN = 0x100003,
        GET_USER_INFO = 0x100004,
        LIVE_STATE = 0x100005,
        REG_CHANNEL_MSG = 0x100006,
        GET_TOKEN = 0x100007,
        REPORT_PRESENTER_EVENT = 0x100008,
        OPEN_WEEK_STAR_RANK = 0x100009,
        GET_PLANE_TICKET = 0x10000a,
        OPEN_VIDEO_MANAGER = 0x10000b,
        GET_ACTIVITY_DIY_RANKID_INFO = 0x10000c,
        OPEN_ACTIVITY_DIY_RANK_DLG = 0x10000d,
        SDK_SERVICE_RSP = 0x10000e,
        CHANGE_TEMPLATE_TYPE = 0x10000f,
        CLIENT_END = 0x1fffff,
    }

    /// <summary>
    /// Numbering starts at 1, so a zero value matches none of these tags.
    /// </summary>
    public enum PipeProtocolTag {
        PipeProtocol_TafReq = 1,
        PipeProtocol_TafRsp = 2,
        PipeProtocol_TafPush = 3,
        PipeProtocol_ProcessToCPlus = 4,
        PipeProtocol_ProcessToCSharp = 5,
    }

    public enum ReqModeTag {
        ReqMode_Http = 0,
        ReqMode_WS = 1,
    }

    /// <summary>
    /// Every member has an explicit value, running 0 to 23 without gaps.
    /// </summary>
    public enum ActionType {
        ON_TVGAME = 0,
        ON_TVGAME_STATE = 1,
        SOUND_VOUME_MIC = 2,
        SOUND_VOUME_SOUND = 3,
        SOUND_VOUME_KalaOk = 4,
        TO_JIAOYOU_LIVE = 5,
        LIVE_BEGIN = 6,
        LIVE_END = 7,
        STREAM_NOTICE = 8,
        LIVE_ROOM_PARAM = 9,
        GIFT_HISTORY = 10,
        TRANSFER_PRESENTER_NOTICE = 11,
        TO_SETTING = 12,
        TransSuccess_SessionId = 13,
        GET_SOUND_VALUE = 14,
        USER_STREAM_STATE = 15,
        ENABLE_FUNCTION = 16,
        OPEN_CHAT_ASSIST = 17, //弹幕助手
        OPEN_LIVING_TOOLS = 18, //直播工具箱
        OPEN_LAYER_EDITOR = 19, //打开布局编辑器
        VIDEO_WIDGET = 20,
        UPDATE_BEGIN_LIVE_CONTEXT = 21,
        GO_TO_ANCHOR_PAGE = 22,
        CHANGE_MODULE_TYPE = 23,
    }



}
