using System;
using Wup;

namespace BelvaTra.Net
{
    /// <summary>
    /// The request form the "model" parts write: the packet as Pack, their own object as TempObj and
    /// the answer as ActOnCall(packet, request id, return code, TempObj); the same request as
    /// reqPack, reqContext and OnCallRsp.
    /// </summary>
    public partial class TafReq
    {
        public UniPacket Pack
        {
            get { return reqPack; }
            set { reqPack = value; }
        }

        public object TempObj
        {
            get { return reqContext; }
            set { reqContext = value; }
        }

        private Action<UniPacket, int, int, object> _actOnCall;
        /// <summary>The packet is null when no answer came.</summary>
        public Action<UniPacket, int, int, object> ActOnCall
        {
            get { return _actOnCall; }
            set
            {
                _actOnCall = value;
                OnCallRsp = value == null ? null : new Action<TafRsp>(rsp => value(rsp.rspPack, rsp.iReqId, rsp.retCode, rsp.reqContext));
            }
        }
    }
}
