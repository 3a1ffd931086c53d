/*
 * Tags messages the C# process sends to the C++ process. PRESENTER_BEGIN and PRESENTER_END bound
 * the range 0x00000000 to 0x000FFFFF, which lies wholly below the C++-to-C# range.
 */
namespace ModuleInterface
{
    // C#进程发送给C++进程的消息
    public enum ProcessToCPlusTag
    {
        PRESENTER_BEGIN = 0x00000000,             // 开播接口起点标志 => 以下协议仅开播环节需要

        VIWER_WIN_HANDLE = 0x00000001,          // 观看窗口BS传递

        LOGIN_TOKEN = 0x00000002,               // 传递登录token

        USER_INFO = 0x00000003,                 // 传递用户信息

        WINDOW_MESSAGE = 0x00000004,            // 传递窗口消息

        LOGIN_STATE = 0x00000005,               // 传递登录状态

        WEBSOCKET_STATE = 0x00000006,           // 传递WebSocket状态

        STOP_LIVE = 0x00000007,                 // 结束直播

        TOKEN = 0x00000008,                     // 传递权限Token

        PLANE_TICKET = 0x00000009,              // 订阅消息

        CHANGE_CHANNEL = 0x0000000A,            // 修改开播频道

        ACTIVITY_DIY_RANKID_INFO = 0x0000000B,  // 活动直播DIY榜单参数

        SDK_SERVICE_REQ = 0x0000000C,           // SDK请求

        UPDATE_EXPERIMENT_INFO = 0x0000000D,    //更新直播间实验信息
        BUSINESS_CONFIG = 0x0000000E,           // 获取客户端业务配置

        /// <summary>
        /// A new tag belongs between BUSINESS_CONFIG and this marker, for example 0x0000000F, so
        /// that it stays inside the range.
        /// </summary>
        PRESENTER_END = 0x000FFFFF,             // 开播接口终点标志
    }
}
