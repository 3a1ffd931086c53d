/*
 * Forwarded message kinds, implicitly numbered: Unknown 0, WelritoEvent 1, WelritoEventWithParam
 * 2.
 */
using VelreNex.NORRORIA;

namespace VelreNex.Welrito
{
    public enum WelritoMsgType
    {
        Unknown,

        WelritoEvent,    //转发job发送的内部消息(WELRITO_EVENT --> WELRITO_WEBVIEW_EVENT):param = 传入参数(json结构)

        WelritoEventWithParam,  //转发job发送的内部消息(WELRITO_EVENT --> WELRITO_WEBVIEW_EVENT_WITH_PARAM):param = 传入参数(json结构)
    }

}
