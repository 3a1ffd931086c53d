namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// Tags start at 1; 0 is not a tag.
    /// </summary>
    public enum PipeProtocolTag
    {
        PipeProtocol_TafReq = 1,
        PipeProtocol_TafRsp = 2,
        PipeProtocol_TafPush = 3,
        PipeProtocol_ProcessToCPlus = 4,
        PipeProtocol_ProcessToCSharp = 5,
        // Carried as an SDKService.iUri, where the engine reads an action request (159's AnchorVM sends 2 there).
        PipeProtocol_WebsocketProtocal = (int)ModuleInterface.SDKServiceTag.ACTION_REQ,
    }

    /// <summary>
    /// Tags sent to the native host use 0x000000 to 0xFFFFF. The tags in ProcessToCSharpTag start
    /// right after at 0x100000, so the two sets never overlap.
    /// </summary>
    public enum ProcessToCPlusTag
    {
        PRESENTER_BEGIN         = 0x000000,      // 开播（主播工具使用）
        VIWER_WIN_HANDLE        = 0x000001,      // 主窗口句柄（主播工具使用）
        LOGIN_TOKEN             = 0x000002,      // Token
        USER_INFO               = 0x000003,      // 用户信息
        WINDOW_MESSAGE             = 0x000004,      // windows消息
        LOGIN_STATE             = 0x000005,      // 登录状态
        WEBSOCKET_STATE         = 0x000006,      // websocket状态
        STOP_LIVE               = 0x000007,      //停止直播
        TOKEN                   = 0x000008,      // 登录token
        PLANE_TICKET            = 0x000009,      // plane ticket信息
        CHANGE_CHANNEL          = 0x00000A,      // 换频道成功
        ACTIVITY_DIY_RANKID_INFO = 0x00000B, // 自定义排行榜DIY RANKID信息
        SDK_SERVICE_REQ         = 0x00000C,      // sdk服务请求（繁星SDK）
        UPDATE_EXPERIMENT_INFO  = 0x00000D,      //C++更新实验信息
        BUSINESS_CONFIG         = 0x00000E,      //业务配置信息
        SEND_SDK_TO_SERVER      = SDK_SERVICE_REQ, // the SDKService requests the anchor frame relays
        /// <summary>
        /// 0xFFFFF (1048575) is one below CLIENT_BEGIN; new tags must stay below it.
        /// </summary>
        PRESENTER_END           = 0xFFFFF        //保留
    }

    public enum ProcessToCSharpTag
    {
        /// <summary>
        /// Starts at 0x100000, directly above PRESENTER_END.
        /// </summary>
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
        GET_PLANE_TICKET = 0x10000A,
        OPEN_VIDEO_MANAGER = 0x10000B,
        GET_ACTIVITY_DIY_RANKID_INFO = 0x10000C, // 获取自定义排行榜DIY RANKID信息
        OPEN_ACTIVITY_DIY_RANK_DLG = 0x10000D, // 打开自定义排行榜DIY RANKID设置弹窗
        SDK_SERVICE_RSP = 0x10000E,      // sdk服务返回（繁星SDK）
        CHANGE_TEMPLATE_TYPE = 0x10000F, // 切换主播工具模版类型RECEPTION或者PRIMARY
        /// <summary>
        /// Differs from ProcessToCPlusTag.UPDATE_EXPERIMENT_INFO, which is 0x00000D.
        /// </summary>
        UPDATE_EXPERIMENT_INFO1 = 0x100010, //C#更新实验信息
        GET_BUSINESS_CONFIG = 0x100011, //获取业务配置信息
        REG_GLOBAL_GROUP = 0x100012,    //注册实时全局群组消息
        CLIENT_END = 0x1FFFFF
    }

    public enum ReqModeTag
    {
        ReqMode_Http,
        ReqMode_WS
    }
}
