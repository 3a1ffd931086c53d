using System;
using Wup;

namespace BelvaTra.Net
{
    /// <summary>
    /// One request: the packet to send, how to send it, and where the answer goes.
    /// </summary>
    public partial class TafReq
    {
        public UniPacket reqPack { get; set; }
        public Action<TafRsp> OnCallRsp { get; set; }
        public ReqMode eReqMode { get; set; } = ReqMode.Default;
        /// <summary>Caller data handed back unchanged on the TafRsp.</summary>
        public object reqContext { get; set; }
        /// <summary>Timeout in milliseconds; 0 means the service's default.</summary>
        public long lTimeoutTime { get; set; }
        public int iReqId { get; set; }
        /// <summary>When the request was made (Environment.TickCount64, in milliseconds).</summary>
        public long lStartTime { get; set; } = Environment.TickCount64;
    }

    public class TafRsp
    {
        public UniPacket rspPack { get; set; }
        /// <summary>0 when a reply packet came back; see SendDataState for the failures.</summary>
        public int iSuccess { get; set; }
        /// <summary>The server's return code from the reply packet ("" entry); 0 is success.</summary>
        public int retCode { get; set; }
        public object reqContext { get; set; }
        public ReqMode eReqMode { get; set; }
        public int iReqId { get; set; }
    }

    /// <summary>Posted on the bus when the push connection is up.</summary>
    public sealed class WSConnectedEvent : Wup.Jce.JceStruct
    {
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
        }
    }
}

namespace BelvaTra.Net
{
    /// <summary>The answer to a request sent over the push connection; null stands for no answer.</summary>
    public class JceRsp
    {
        /// <summary>0 on success.</summary>
        public int iSuccess { get; set; }
        public ZENTERIX.WebSocketCommand retCmd { get; set; }
    }
}
