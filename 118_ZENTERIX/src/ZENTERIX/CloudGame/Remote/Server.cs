/*
 * Blocking request helper for remote service calls. Server.Req packs the request into a Wup packet
 * and hands the TafReq to NetService. It then waits until the OnCallRsp callback completes a
 * TaskCompletionSource with a FuncResult. FuncResult carries the transport status in iSuccess, the
 * service return code, the cache mode and the decoded response. On every failure path rsp stays at
 * its default, so callers must check iSuccess before reading it.
 */
using System;
using System.Threading.Tasks;
using Zenterix.CloudGame.Utility;
using BelvaTra.Net;
using Wup;

#pragma warning disable 1591

namespace Zenterix.CloudGame.Remote
{
    internal class FuncResult<T>
    {
        internal int retCode
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as UseResultCache and is overwritten from the network response whenever one
        /// arrives.
        /// </summary>
        public ReqMode eReqMode { get; set; } = ReqMode.UseResultCache;

        public int iSuccess
        {
            get;
            set;
        }

        internal T rsp
        {
            get;
            set;
        }
    }

    internal class Server<Q, P>
    {
        public static FuncResult<P> Req(string servantName, string funcName, Q req, TafReq tafReq = null)
        {
            // The local completion source is completed only by the callback below, which links the
            // response to the wait at the end of Req.
            var tcs = new TaskCompletionSource<FuncResult<P>>();
            if (tafReq == null)
            {
                tafReq = new TafReq();
            }

            tafReq.reqPack = WupHelper.MakeupPacket(req, servantName, funcName);
            tafReq.OnCallRsp += (netRsp) =>
            {
                try
                {
                    // -2 marks a failure with no network response or a local exception. When the
                    // network reports a nonzero iSuccess, that value replaces -2.
                    var ret = new FuncResult<P>()
                    {
                        retCode = 0,
                        rsp = default(P),
                        iSuccess = -2,
                    };

                    if (netRsp == null)
                    {
                        LogHelper.LogError(servantName + "::" + funcName + " Failed!");
                        tcs.SetResult(ret);
                        return;
                    }
                    
                    ret.iSuccess = netRsp.iSuccess;
                    ret.retCode = netRsp.retCode;
                    ret.eReqMode = netRsp.eReqMode;

                    // retCode and eReqMode are already copied here, so callers can still read them
                    // when the transport failed.
                    if (netRsp.iSuccess != 0)
                    {
                        LogHelper.LogError(string.Format("{0}::{1} Failed! iSuccess=>{2}", servantName, funcName,
                            netRsp.iSuccess));
                        tcs.SetResult(ret);
                        return;
                    }

                    Wup.UniPacket resPkg = netRsp.rspPack;
                    if (resPkg == null)
                    {
                        tcs.SetResult(ret);
                        return;
                    }

                    // A null from decoding still returns iSuccess 0 with a default rsp, so a zero
                    // status alone does not guarantee a response.
                    P res = WupHelper.PacketToResp<P>(resPkg);
                    if (res == null)
                    {
                        tcs.SetResult(ret);
                        return;
                    }

                    ret.rsp = res;
                    tcs.SetResult(ret);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                    var result = new FuncResult<P>()
                    {
                        retCode = 0,
                        rsp = default(P),
                        iSuccess = -2,
                    };
                    tcs.SetResult(result);
                }
            };

            NetService.Instance.Req(tafReq);
            // Blocks the calling thread and returns only after the callback has set a result.
            return tcs.Task.GetAwaiter().GetResult();
        }
    }
}
