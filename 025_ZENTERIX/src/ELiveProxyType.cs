/*
 * Transport route for app requests: 0 default, 1 to 4 WUP or YY proxy and direct routes, 5 to 7
 * websocket.
 */
namespace ZENTERIX
{
    public enum ELiveProxyType
    {
        Live_APP_INVALID_PROXY = 0,  //  默认
        Live_APP_WUP_PROXY = 1, //WUPProxy
        Live_APP_YY_PROXY = 2, // YY代理方式
        Live_APP_ONLINE_WUP_PROXY = 3, // WUPProxy 走到线上服务器的句柄
        Live_APP_WUP_DIRECT = 4, //WUP直连方式
        Live_WebSocket_Proxy = 5,
        Live_WebSocket_Activity = 6,
        Live_WebSocket_Others= 7
    }
}
