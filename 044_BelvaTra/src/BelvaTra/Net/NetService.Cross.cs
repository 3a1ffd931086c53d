using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelvaTra.Log;
using BelvaTra.Net.Interface;
using Wup;

namespace BelvaTra.Net
{
    /// <summary>
    /// Cross mode: once CrossInit names an agent, requests go out through it under their own id and
    /// the main process's answer comes back through OnCrossPacketResponse.
    /// </summary>
    public partial class NetService
    {
        private ICrossNetAgent _crossAgent;
        private readonly Dictionary<int, TafReq> _crossReqs = new Dictionary<int, TafReq>();

        public void CrossInit(ICrossNetAgent agent)
        {
            _crossAgent = agent;
        }

        private void SendCross(TafReq req)
        {
            req.reqPack.RequestId = req.iReqId;
            lock (_crossReqs)
            {
                _crossReqs[req.iReqId] = req;
            }
            long timeout = req.lTimeoutTime > 0 ? req.lTimeoutTime : iNetReqTimeOutSeconds * 1000L;
            Task.Delay(TimeSpan.FromMilliseconds(timeout)).ContinueWith(t => EndCross(req.iReqId, null, (int)SendDataState.timeout));
            _crossAgent.SendPack(req.reqPack);
        }

        /// <summary>A push the main process passed on; its uri comes as the pipe message's long.</summary>
        public void DoAddPush(long iUri, List<byte> vData, long iMsgId = 0)
        {
            DoAddPush((int)iUri, vData, iMsgId);
        }

        /// <summary>The main process's answer to a request sent by SendCross; a late or unknown one is dropped.</summary>
        public void OnCrossPacketResponse(UniPacket pack)
        {
            if (pack == null)
                return;
            EndCross(pack.RequestId, pack, (int)SendDataState.success);
        }

        private void EndCross(int iReqId, UniPacket pack, int iSuccess)
        {
            TafReq req;
            lock (_crossReqs)
            {
                if (!_crossReqs.TryGetValue(iReqId, out req))
                    return;
                _crossReqs.Remove(iReqId);
            }
            var rsp = new TafRsp { reqContext = req.reqContext, eReqMode = req.eReqMode, iReqId = req.iReqId, rspPack = pack, iSuccess = iSuccess };
            if (pack != null)
                rsp.retCode = pack.Get("", -1);
            try
            {
                req.OnCallRsp?.Invoke(rsp);
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "OnCallRsp error: " + ex);
            }
        }
    }
}
