/*
 * Fetches server configuration as key/value pairs. It builds a GetConfigReq, packs it for the
 * "mobileui" service's "getConfig" method with WupHelper, and sends it through NetService.
 * FetchDynamicConfigAsync retries once over HTTP when the first reply reports failure.
 * FetchDynamicConfigAsyncAb adds machine and user ids to the variables, lets the caller choose the
 * request mode, and can pass returned experiment data to WelriTo. Both swallow every exception and
 * return an empty dictionary when no usable reply arrives, so a failure looks the same as an empty
 * config.
 */
using ZENTERIX;
using BelvaTra.Management;
using BelvaTra.Net;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Wup;

namespace BelvaTra.Config
{
    public class DynanicService
    {
        /// <summary>
        /// Both fetch methods are static, so they can be called without this instance.
        /// </summary>
        private static Lazy<DynanicService> _lazyInstance = new Lazy<DynanicService>();
        public static DynanicService Instance
        {
            get { return _lazyInstance.Value; }
        }

        /// <summary>
        /// Each vCfg tuple becomes a request variable, and the same timeout value goes into
        /// lTimeoutTime for each attempt.
        /// </summary>
        public static async Task<Dictionary<string, string>> FetchDynamicConfigAsync(List<Tuple<string, string>> vCfg, int timeout = 3000)
        {
            Dictionary<string, string> cfg = new Dictionary<string, string>();

            try
            {
                GetConfigReq req = new GetConfigReq();
                req.tId = FXService.Instance.UserId();
                req.mpVariable = new Dictionary<string, string>();
                // A duplicate Item1 makes Add throw, and the empty catch turns that into an empty
                // result.
                foreach (var item in vCfg) { req.mpVariable.Add(item.Item1, item.Item2); }

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig");
                tafReq.lTimeoutTime = timeout;

                TafRsp resp = await NetService.Instance.ReqAsync(tafReq);

                // A reply counts only with iSuccess 0 and a non-null packet.
                if (resp != null && resp.iSuccess == 0 && resp.rspPack != null)
                {
                    GetConfigRsp respConfig = WupHelper.PacketToResp<GetConfigRsp>(resp.rspPack);
                    if (respConfig != null) { cfg = respConfig.mpConfig; }
                }
                else if (resp.iSuccess != 0)
                {
                    // 降级国电
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig");
                    tafReq.lTimeoutTime = timeout;
                    // The retry sends the same request over HTTP; if it fails too, cfg stays
                    // empty.
                    tafReq.eReqMode = ReqMode.Http;

                    resp = await NetService.Instance.ReqAsync(tafReq);
                    if (resp != null && resp.iSuccess == 0 && resp.rspPack != null)
                    {
                        GetConfigRsp respConfig = WupHelper.PacketToResp<GetConfigRsp>(resp.rspPack);
                        if (respConfig != null) { cfg = respConfig.mpConfig; }
                    }
                }
            }
            catch { }

            return cfg;
        }

        /// <summary>
        /// Variables from vCfg take precedence, and vCfgAb only fills keys that are still missing.
        /// This method makes one attempt in mode iMode with no HTTP retry.
        /// </summary>
        public static async Task<Dictionary<string, string>> FetchDynamicConfigAsyncAb(
            List<Tuple<string, string>> vCfg, 
            bool bEnableAB = false, 
            List<Tuple<string, string>> vCfgAb = null, 
            ReqMode iMode = ReqMode.Default,     
            int timeout = 3000)
        {
            Dictionary<string, string> cfg = new Dictionary<string, string>();

            try
            {
                GetConfigReq req = new GetConfigReq();
                req.tId = FXService.Instance.UserId();
                req.mpVariable = new Dictionary<string, string>();
                foreach (var item in vCfg) { req.mpVariable.Add(item.Item1, item.Item2); }
                if (vCfgAb != null)
                {
                    foreach (var item in vCfgAb)
                    {
                        // Example: vCfg ("k","1") plus vCfgAb ("k","2"),("x","3") yields k=1, x=3.
                        if (!req.mpVariable.ContainsKey(item.Item1)) { req.mpVariable.Add(item.Item1, item.Item2); }
                    }
                }
                // client_mid and client_uid are added only if the caller did not supply them, and
                // client_uid is added only while logged in.
                if (!req.mpVariable.ContainsKey("client_mid")) { req.mpVariable.Add("client_mid", Utils.GetMachineId()); }
                if (FXService.Instance.bLogined)
                {
                    if (!req.mpVariable.ContainsKey("client_uid")) { req.mpVariable.Add("client_uid", FXService.Instance.lUid.ToString()); }
                }

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig");
                tafReq.lTimeoutTime = timeout;
                tafReq.eReqMode = iMode;

                TafRsp resp = await NetService.Instance.ReqAsync(tafReq);

                if (resp != null && resp.iSuccess == 0 && resp.rspPack != null)
                {
                    GetConfigRsp respConfig = WupHelper.PacketToResp<GetConfigRsp>(resp.rspPack);
                    if (respConfig != null) { cfg = respConfig.mpConfig; }
                    // Experiment data is forwarded only after a successful reply and only when
                    // bEnableAB is true.
                    if (bEnableAB) { WelriTo.AddExperimentInfo(respConfig.mpExperiment); }
                }
            }
            catch { }
            return cfg;
        }
    }
}
