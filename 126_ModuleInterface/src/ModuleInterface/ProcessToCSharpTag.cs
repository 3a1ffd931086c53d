/*
 * Tags messages the C++ process sends to the C# process, in the range from CLIENT_BEGIN 0x00100000
 * to CLIENT_END 0x001FFFFF. That range starts just past PRESENTER_END, so no value here equals one
 * in ProcessToCPlusTag. Each real tag sits strictly between the two markers.
 */
namespace ModuleInterface
{
    // C++进程发送给C#进程的消息
    public enum ProcessToCSharpTag
    {
        CLIENT_BEGIN = 0x00100000,                  // 游戏消息起点标志

        INIT_STATE = 0x00100001,                    // 通知C#进程初始化状态

        GET_VIWER_WIN_HANDLE = 0x00100002,          // 获取观看窗口

        GET_LOGIN_TOKEN = 0x00100003,               // 获取登录token

        GET_USER_INFO = 0x00100004,                 // 获取用户信息

        LIVE_STATE = 0x00100005,                    // 通知C#直播状态

        REG_CHANNEL_MSG = 0x00100006,               // 注册订阅频道消息

        GET_TOKEN = 0x00100007,                     // 获取授权Token

        REPORT_PRESENTER_EVENT = 0x00100008,        //开播过程事件上报

        OPEN_WEEK_STAR_RANK = 0x00100009,           // 主播端打开周星榜

        GET_PLANE_TICKET = 0x0010000A,              // 拉取订阅消息

        OPEN_VIDEO_MANAGER = 0x0010000B,            // 打开片单播放管理

        GET_ACTIVITY_DIY_RANKID_INFO = 0x0010000C,  // 获取活动直播DIY榜单参数

        OPEN_ACTIVITY_DIY_RANK_DLG = 0x0010000D,    // 打开DIY榜单配置窗口

        SDK_SERVICE_RSP = 0x0010000E,               // SDK回应

        CHANGE_TEMPLATE_TYPE = 0x0010000F,          // 变更模板类型（大屏 or 简版 or 全面屏）

        UPDATE_EXPERIMENT_INFO1 = 0x00100010,       //修改直播间实验信息
        GET_BUSINESS_CONFIG = 0x00100011,
        REG_GLOBAL_GROUP = 0x00100012,              // 注册通知去通知全局系统消息

        /// <summary>
        /// The next tag after REG_GLOBAL_GROUP would be 0x00100013; any value past 0x001FFFFF falls
        /// outside the range.
        /// </summary>
        CLIENT_END = 0x001FFFFF,                    // 游戏消息终点标志
    }
}
