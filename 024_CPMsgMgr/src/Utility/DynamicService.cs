/*
 * Fetches server-side configuration values for a set of named variables through the message
 * server. FetchDynamicConfigAsync builds a request from the caller's pairs and sends it with a
 * callback that completes a TaskCompletionSource. It then blocks a thread-pool thread until that
 * callback runs, so the caller only awaits.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Wup;
using BelvaTra.Log;
using BelvaTra.Net;

namespace CP.MsgMgr.Utility
{
    public class DynamicService
    {
        public static DynamicService Instance => _lazy.Value;
        private static Lazy<DynamicService> _lazy = new Lazy<DynamicService>(() => { return new DynamicService(); });

        /// <summary>
        /// Yields the server's config map on success and null on an error response or a failure
        /// inside the callback; a duplicate key in vCfg makes Dictionary.Add throw out of the task.
        /// </summary>
        public static async Task<Dictionary<string, string>> FetchDynamicConfigAsync(List<Tuple<string, string>> vCfg, int timeout = 3000)
        {
            return await Task.Run<Dictionary<string, string>>(() =>
            {
                TaskCompletionSource<Dictionary<string, string>> tcs = new TaskCompletionSource<Dictionary<string, string>>();
                ZENTERIX.GetConfigReq req = new ZENTERIX.GetConfigReq()
                {
                    tId = CenterInfo.Instance.UserId(),
                    mpVariable = new Dictionary<string, string>(),
                    sBizId = "hycloudgame"
                };
                foreach (var pair in vCfg)
                {
                    req.mpVariable.Add(pair.Item1, pair.Item2);
                }

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig"),
                    lTimeoutTime = timeout,
                    OnCallRsp = tafRsp =>
                    {
                        try
                        {
                            if(tafRsp != null && tafRsp.iSuccess == 0 && tafRsp.rspPack != null)
                            {
                                var rsp = WupHelper.PacketToResp<ZENTERIX.GetConfigRsp>(tafRsp.rspPack);
                                if(rsp != null)
                                {
                                    tcs.SetResult(rsp.mpConfig);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Logging.Impl.Exception(e.Message);
                        }
                        finally
                        {
                            // After a successful SetResult this TrySetResult does nothing; on
                            // every other path it completes the task with null, which releases the
                            // waiting thread.
                            tcs.TrySetResult(null);
                        }
                    }
                };
                MsgServer.Instance.Req(tafReq);
                // Blocks until the callback runs; the timeout value is only passed on in the
                // request, and this wait has no limit of its own.
                return tcs.Task.GetAwaiter().GetResult();
            });            
        }
    }
}
