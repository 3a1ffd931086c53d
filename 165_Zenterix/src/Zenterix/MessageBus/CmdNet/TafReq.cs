using System;
using Wup;

namespace Zenterix.MessageBus.CmdNet
{
    /// <summary>
    /// ReqModeTag members take implicit values 0 to 3 in declaration order; inserting or reordering
    /// them changes any stored numeric value.
    /// </summary>
    public class TafReq
    {
        /// <summary>
        /// 请求方式
        /// </summary>
        public enum ReqModeTag
        {
            /// <summary>
            /// HTTP
            /// </summary>
            ReqMode_Http,
            /// <summary>
            /// WebSocket
            /// </summary>
            ReqMode_WS,
            /// <summary>
            /// 并发，优先http
            /// </summary>
            ReqMode_WSAndHttp,
            /// <summary>
            /// 默认 http + wwebsocket重试
            /// </summary>
            ReqMode_Default,
            ModeDefault = ReqMode_Default,
            // The box pane's (057) mode; the bus does not tell the modes apart.
            eReq_ForceCluster = ReqMode_Default,
            /// <summary>
            /// 只走网络 (the IM's requests, 141)
            /// </summary>
            NetOnly,
            OnlyNetNoBlock = NetOnly,
            REQ_MODE_TIMEOUT_ACT = NetOnly,
            onlyNet = NetOnly,
            // The fans pane's (106) name for the default mode.
            RequestDefaultProxy = ReqMode_Default,
            // The boat lotto (179) sends its requests under this name; it asks for no other handling.
            ER_Notify = ReqMode_Default,
            // The express lottery (180): both ways at once, http first.
            wx_internet_first = ReqMode_WSAndHttp,
            // The TV pane (090) sends its requests under this name; it asks for no other handling.
            Tag_Async = ReqMode_Default,
            // The quiz pane's (092) names; it asks for no other handling.
            DEFAULT = ReqMode_Default,
            RMT_SENDONLY_RECVONLY = ReqMode_Default,
            Cache_Then_Network = ReqMode_Default,
            // The charge station's (116) paid send; it asks for no other handling.
            RequestTypeUnique = ReqMode_Default,
            // The week-star view model (127): its answers go to the request's act.
            FUNC_RESP = ReqMode_Default,
            // The chat pane (182): Retry is the default http + websocket retry, ReqNoBlock goes by
            // the network only, ReqMode_Async asks for no other handling.
            Retry = ReqMode_Default,
            ReqNoBlock = NetOnly,
            ReqMode_Async = ReqMode_Default,
            // The anchor frame's (152) update report; it asks for no other handling.
            Normal = ReqMode_Default,
            // The team room's (046) names; it asks for no other handling.
            ONLINE_REQ = ReqMode_Default,
            E_REQ_RSP = ReqMode_Default,
            IGNORE_PROBLEM_SERVER = ReqMode_Default,
            // The companion room's (159) names: by the network only, and its unordered fast answers.
            E_Mode_Net = NetOnly,
            TafReq_TUP = ReqMode_Default,
            // Its JiaoYouRoom generation's names; they ask for no other handling.
            Request_Direct_Mode = ReqMode_Default,
            PushPackageTag = ReqMode_Default,
            ASYNC = ReqMode_Default,
        };

        /// <summary>
        /// No initializer; stays 0 until the request time is stored.
        /// </summary>
        public long lReqTime { get; set; }  //保存请求时间

        public UniPacket Pack { get; set; } //请求包结构体

        /// <summary>
        /// Three alternative callback shapes, all null by default; act2 and act3 take extra object
        /// and int arguments.
        /// </summary>
        public Action<UniPacket> act { get; set; } = null; //请求返回回调function

        public Action<UniPacket, Object> act2 { get; set; } = null;            //请求返回回调function 2

        public Action<UniPacket, Object, int> act3 { get; set; } = null;            //请求返回回调function 3

        public Object TempObj { get; set; } = null;        //临时保存的对象

        public int iTimeoutTime { get; set; } = 6;                                    //默认请求超时6秒

        /// <summary>
        /// Defaults to ReqMode_Default, the last member (value 3), not ReqMode_Http (0).
        /// </summary>
        public ReqModeTag eReqMode { get; set; } = ReqModeTag.ReqMode_Default;    //请求模式

    }
}
