/*
 * Holds a callback that receives a GetNetStateRsp result.
 */
using System;

namespace BelvaTra.NetServer.UPNet
{
    public class GetNetStateReq
    {
        public Action<GetNetStateRsp> Action { get; set; }
    }
}
