/*
 * Adapts the messaging module's request calls to the shared network service: each TafReq builds a
 * BelvaTra.Net.TafReq, wires its response event to the caller's callback and submits it. One
 * overload takes and returns encoded bytes, and the other passes UniPacket objects through. Both
 * report a null response as success 0 and code -1, with null context and data. Signal registration
 * is passed on unchanged, and exceptions thrown while setting up a call are swallowed.
 */
using BelvaTra.Net;
using ZENROLIX.Wrapper.Interface;
using System;
using System.Collections.Generic;
using Wup;

namespace Zenterix.IMEx
{
    class IMNetImpl : IIMNet
    {
        public void TafReq(byte[] pack, object context, Action<int, int, Object, byte[]> onResult, int reqMode = 3)
        {
            try
            {
                BelvaTra.Net.TafReq req = new BelvaTra.Net.TafReq();
                var unii = new UniPacket();
                // Decodes the byte form from offset 0; a malformed pack throws here, and no
                // request is sent.
                unii.Decode(pack, 0);
                req.reqPack = unii;
                req.reqContext = context;
                // The int is cast straight to ReqMode, so the default 3 selects whichever member
                // has that value.
                req.eReqMode = (ReqMode)reqMode;
                req.OnCallRsp += (BelvaTra.Net.TafRsp rsp) =>
                {
                    if (rsp == null)
                    {
                        onResult?.Invoke(0, -1, null, null);
                        return;
                    }
                    var unii_rsp = rsp.rspPack.Encode();
                    onResult?.Invoke(rsp.iSuccess, rsp.retCode, rsp.reqContext, unii_rsp);
                };
                BelvaTra.Net.NetService.Instance.Req(req);
            }
            catch (Exception)
            {
            }
        }

        public void TafReq(object pack, object context, Action<int, int, Object, object> onResult, int reqMode = 3)
        {
            try
            {
                BelvaTra.Net.TafReq req = new BelvaTra.Net.TafReq();
                req.reqPack = (UniPacket)pack;
                req.reqContext = context;
                req.eReqMode = (ReqMode)reqMode;
                req.OnCallRsp += (BelvaTra.Net.TafRsp rsp) =>
                {
                    if (rsp == null)
                    {
                        onResult?.Invoke(0, -1, null, null);
                        return;
                    }
                    onResult?.Invoke(rsp.iSuccess, rsp.retCode, rsp.reqContext, rsp.rspPack);
                };
                BelvaTra.Net.NetService.Instance.Req(req);
            }
            catch (Exception)
            {
            }
        }

        public void RegisterSignal(int uri, Action<List<byte>> ActCallback, Func<bool> funcCheck = null)
        {
            try
            {
                NetService.Instance.RegisterSignal(uri, ActCallback, funcCheck);
            }
            catch (Exception)
            {
            }
        }
    }
}
