/*
 * Numeric tags for local traffic: the request mode, the kind of pipe message, and message
 * identifiers for each process direction. The two direction enums use adjacent ranges that do not
 * overlap, so a single integer identifies both the direction and the message.
 */
namespace Zenterix.AnchorModel.TafLocal
{
    public enum ReqModeTag
    {
        ReqMode_Http = 0,
        ReqMode_WS = 1,
    }

    public enum PipeProtocolTag
    {
        /// <summary>
        /// Numbering starts at 1, so a zero value matches no protocol kind.
        /// </summary>
        PipeProtocol_TafReq = 1,
        PipeProtocol_TafRsp = 2,
        PipeProtocol_TafPush = 3,
        PipeProtocol_ProcessToCPlus = 4,
        PipeProtocol_ProcessToCSharp = 5,
    };

    public enum ProcessToCPlusTag
    {
        /// <summary>
        /// Together with PRESENTER_END, this bounds the range 0 to 1048575 (0xFFFFF), which ends
        /// just below CLIENT_BEGIN.
        /// </summary>
        PRESENTER_BEGIN = 0,
        VIWER_WIN_HANDLE = 1,       //主播窗口句柄
        LOGIN_TOKEN = 2,            //token
        USER_INFO = 3,              //登录uid
        WINDOW_MESSAGE = 4,
        LOGIN_STATE = 5,            //登录状态
        WEBSOCKET_STATE = 6,        //websocket状态
        STOP_LIVE = 7,              //开播状态
        TOKEN = 8,
        PLANE_TICKET = 9,            // 飞甲票
        CHANGE_CHANNEL = 10,        //切换频道
        ACTIVITY_DIY_RANKID_INFO = 11, //用户活动自定义榜单ID信息
        SDK_SERVICE_REQ = 12,       // sdk channel service
        UPDATE_EXPERIMENT_INFO = 13,       // 活动实验信息里面
        BUSINESS_CONFIG = 14,
        PRESENTER_END = 1048575,
    };

    public enum ProcessToCSharpTag
    {
        /// <summary>
        /// Later members count up from here, so INIT_STATE is 0x100001 and REG_GLOBAL_GROUP is
        /// 0x100012. Inserting a member shifts every later value.
        /// </summary>
        CLIENT_BEGIN = 0x100000,
        INIT_STATE,
        GET_VIWER_WIN_HANDLE,
        GET_LOGIN_TOKEN,
        GET_USER_INFO,
        LIVE_STATE,                 //开播状态
        REG_CHANNEL_MSG,
        GET_TOKEN,
        REPORT_PRESENTER_EVENT,
        OPEN_WEEK_STAR_RANK,
        GET_PLANE_TICKET,           // 获取飞甲票
        OPEN_VIDEO_MANAGER,
        GET_ACTIVITY_DIY_RANKID_INFO,   // 获取自定义榜单ID信息
        OPEN_ACTIVITY_DIY_RANK_DLG,     // 开启自定义活动榜单
        SDK_SERVICE_RSP,            // sdk channel service
        CHANGE_TEMPLATE_TYPE,       // 切换模板
        UPDATE_EXPERIMENT_INFO1,    // 活动实验信息上报, wns云端
        GET_BUSINESS_CONFIG,        //获取业务侧配置
        REG_GLOBAL_GROUP,
        /// <summary>
        /// This value is set explicitly, so the end of the range stays fixed as members are added.
        /// </summary>
        CLIENT_END = 0x1FFFFF
    };
}
