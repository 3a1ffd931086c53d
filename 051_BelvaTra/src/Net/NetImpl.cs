using System;
using System.Collections.Generic;

namespace BelvaTra.Net
{
    /// <summary>
    /// Modules' entry to the network service: requests, and the pushes they listen for.
    /// </summary>
    public static partial class NetImpl
    {
        private static Action<PushItemData> _anchorPush;
        private static bool _bAnchorHooked;

        /// <summary>Sends the request; the answer goes to req.OnCallRsp. Returns the request id.</summary>
        public static int Req(TafReq req)
        {
            return NetService.Instance.Req(req);
        }

        /// <summary>Pushes of iUri go to actPush while funcPush (if given) returns true.</summary>
        public static void RegisterSignal(long iUri, Action<List<byte>> actPush, Func<bool> funcPush = null)
        {
            NetService.Instance.RegisterSignal((int)iUri, actPush, funcPush);
        }

        /// <summary>Joins (bReg) or leaves the presenter's room group, whose pushes then reach the registered signals.</summary>
        public static void WsRegister(long lPid, bool bReg)
        {
            NetService.Instance.RegChatGroup(lPid, bReg);
        }

        /// <summary>Every push also goes to act (the anchor tool relays them); null stops that.</summary>
        public static void SetAnchorPush(Action<PushItemData> act)
        {
            lock (typeof(NetImpl))
            {
                _anchorPush = act;
                if (_bAnchorHooked)
                    return;
                _bAnchorHooked = true;
            }
            NetService.Instance.wsPushAction += (uri, msgId, data) => _anchorPush?.Invoke(new PushItemData { iUri = uri, vData = data });
        }
    }
}
