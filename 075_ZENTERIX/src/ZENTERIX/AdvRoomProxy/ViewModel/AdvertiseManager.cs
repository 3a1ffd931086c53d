/*
 * Takes bus dictionaries from PluginImpl and forwards advertise traffic to the other process
 * through AdvertiseProxy. SetBusData looks for a key equal to a Jce type's full name and converts
 * the value to that type. It then wraps the value as a CrossAdvMsgBus and sends it with the
 * SecPackType code for requests, reports, landings or downloads. A BeginLiving message only
 * records the anchor id. The GetQRCodeImage key is answered in place by writing an image back into
 * the same dictionary. Errors are logged and never thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wup;
using Wup.Jce;
using PriviZa;
using PriviZa.Config;
using PriviZa.Landing;
using PriviZa.Report;
using PriviZa.Req;
using SelmeNia;
using SelmeNia.CrossAdvertise;
using VelreNex.WelriVo;

namespace Zenterix.AdvRoomProxy.ViewModel
{
    public class AdvertiseManager
    {
        public static AdvertiseManager Instance => Lazy.Value;
        private static readonly Lazy<AdvertiseManager> Lazy = new Lazy<AdvertiseManager>(()=> new AdvertiseManager());

        /// <summary>
        /// Zero until a BeginLiving message arrives; after that it holds that message's lPid.
        /// Nothing in this class reads it.
        /// </summary>
        public long AnchorPid { get; set; } = 0;

        /// <summary>
        /// Only the first matching branch runs, in the order written, so a dictionary holding
        /// several keys is handled by the earliest one. Keys come from typeof(T).ToString(), which
        /// is the namespace-qualified name, so a bare class name does not match. A value that is
        /// not a JceStruct becomes null through as, and its branch does nothing.
        /// </summary>
        internal void SetBusData(Dictionary<string,object> cfg)
        {
            try
            {
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    var jce = cfg[typeof(BeginLiving).ToString()] as JceStruct;
                    if (jce != null)
                    {
                        // JceToResp turns the general JceStruct into the concrete type so its
                        // fields can be read.
                        var beginLiveMsg = WupHelper.JceToResp<BeginLiving>(jce);
                        AnchorPid = beginLiveMsg.lPid;
                    }
                }
                else if (cfg.ContainsKey(typeof(AdvReqBusData).ToString()))
                {
                    var jce = cfg[typeof(AdvReqBusData).ToString()] as JceStruct;
                    if (jce != null)
                    {
                        var advReqResp = WupHelper.JceToResp<AdvReqBusData>(jce);
                        if (advReqResp == null)
                        {
                            LogHelper.LogError("AdvReqBusData error, rsp is null.");
                            return;
                        }
                        // This message already carries a bus name and payload, so both are passed
                        // through as they are instead of serializing the whole struct.
                        CrossAdvMsgBus crossAdvMsgBus = new CrossAdvMsgBus()
                        {
                            MsgBusName = advReqResp.MsgBusName,
                            vData = advReqResp.vData
                        };
                        // Sent with the request code 10000; AdAwardTaskReq and AdTaskBatchReq
                        // below use the same code.
                        AdvertiseProxy.Instance.SendCrossMessage((int)SecPackType.kSecPackType_Cmd_Advertise_Req, crossAdvMsgBus);
                        LogHelper.LogInfo($"recv adv req bus data, ReqAdvType:{advReqResp.ReqAdvType}, MsgBusName:{advReqResp.MsgBusName}");
                    }
                }
                else if (cfg.ContainsKey(typeof(AdvertiseTrackNotice).ToString()))
                {
                    var jce = cfg[typeof(AdvertiseTrackNotice).ToString()] as JceStruct;
                    if (jce != null)
                    {
                        var advTrackMsg = WupHelper.JceToResp<AdvertiseTrackNotice>(jce);
                        if (advTrackMsg == null)
                        {
                            LogHelper.LogError("AdvertiseTrackNotice error, rsp is null.");
                            return;
                        }
                        // The bus name is the notice's own full type name and the payload is the
                        // whole serialized struct, so the name identifies the type of the bytes.
                        CrossAdvMsgBus crossAdvMsgBus = new CrossAdvMsgBus()
                        {
                            MsgBusName = advTrackMsg.GetType().ToString(),
                            vData = WupHelper.RespToBytes(advTrackMsg).ToList()
                        };
                        // Track notices and SetTrackSdkConfig both use the report code 10001 and
                        // differ only by MsgBusName.
                        AdvertiseProxy.Instance.SendCrossMessage((int)SecPackType.kSecPackType_Cmd_Advertise_Report, crossAdvMsgBus);
                        // The casts to EAdvertiseType and ETrackType only shape the log text. A
                        // value with a matching member prints its name, so TrackType 2 prints
                        // Click, and a value with no member, such as 99, prints as 99.
                        LogHelper.LogInfo($"recv AdvertiseTrackNotice, 广告ID：{advTrackMsg.Id}, 广告位置:{(EAdvertiseType)advTrackMsg.ShowType}, 上报类型: {(ETrackType)advTrackMsg.TrackType}");
                    }
                }
                else if (cfg.ContainsKey(typeof(SetTrackSdkConfig).ToString()))
                {
                    var jce = cfg[typeof(SetTrackSdkConfig).ToString()] as JceStruct;
                    if (jce != null)
                    {
                        var advTrackMsg = WupHelper.JceToResp<SetTrackSdkConfig>(jce);
                        if (advTrackMsg == null)
                        {
                            LogHelper.LogError("SetTrackSdkConfig error, rsp is null.");
                            return;
                        }
                        CrossAdvMsgBus crossAdvMsgBus = new CrossAdvMsgBus()
                        {
                            MsgBusName = advTrackMsg.GetType().ToString(),
                            vData = WupHelper.RespToBytes(advTrackMsg).ToList()
                        };
                        AdvertiseProxy.Instance.SendCrossMessage((int)SecPackType.kSecPackType_Cmd_Advertise_Report, crossAdvMsgBus);
                        LogHelper.LogInfo($"recv SetTrackSdkConfig, 广告ID：{advTrackMsg.Id}");
                    }
                }
                else if (cfg.ContainsKey(typeof(AdvertiseLandingMsg).ToString()))
                {
                    var jce = cfg[typeof(AdvertiseLandingMsg).ToString()] as JceStruct;
                    if (jce != null)
                    {
                        var advLandingMsg = WupHelper.JceToResp<AdvertiseLandingMsg>(jce);
                        if (advLandingMsg == null)
                        {
                            LogHelper.LogError("AdvertiseLandingMsg error, rsp is null.");
                            return;
                        }
                        CrossAdvMsgBus crossAdvMsgBus = new CrossAdvMsgBus()
                        {
                            MsgBusName = advLandingMsg.GetType().ToString(),
                            vData = WupHelper.RespToBytes(advLandingMsg).ToList()
                        };
                        // Landing messages use code 10002.
                        AdvertiseProxy.Instance.SendCrossMessage((int)SecPackType.kSecPackType_Cmd_Advertise_Landing, crossAdvMsgBus);
                        LogHelper.LogInfo($"recv AdvertiseLandingMsg, 广告位置：{(EAdvertiseType)advLandingMsg.ShowType}, 广告ID：{advLandingMsg.AdvertiseId}, 落地方式:{advLandingMsg.LandingType}, 落地链接: {advLandingMsg.LandingUrl}");
                    }
                }
                else if (cfg.ContainsKey(typeof(AdAwardTaskReq).ToString()))
                {
                    var jce = cfg[typeof(AdAwardTaskReq).ToString()] as JceStruct;
                    if (jce != null)
                    {
                        var advSysMsg = WupHelper.JceToResp<AdAwardTaskReq>(jce);
                        // No null check follows this conversion. A null result throws at GetType
                        // and is logged by the outer catch.
                        CrossAdvMsgBus crossAdvMsgBus = new CrossAdvMsgBus()
                        {
                            MsgBusName = advSysMsg.GetType().ToString(),
                            vData = WupHelper.RespToBytes(advSysMsg).ToList()
                        };
                        AdvertiseProxy.Instance.SendCrossMessage((int)SecPackType.kSecPackType_Cmd_Advertise_Req, crossAdvMsgBus);
                        // ReqAdvType is printed as EAdvertiseType, so 6 prints RewardReq.
                        LogHelper.LogInfo($"recv AdAwardTaskReq, 广告位置：{(EAdvertiseType)advSysMsg.ReqAdvType}, taskId:{advSysMsg.TaskId}");
                    }
                }
                else if (cfg.ContainsKey(typeof(AdTaskBatchReq).ToString()))
                {
                    var jce = cfg[typeof(AdTaskBatchReq).ToString()] as JceStruct;
                    if (jce != null)
                    {
                        var advSysMsg = WupHelper.JceToResp<AdTaskBatchReq>(jce);
                        CrossAdvMsgBus crossAdvMsgBus = new CrossAdvMsgBus()
                        {
                            MsgBusName = advSysMsg.GetType().ToString(),
                            vData = WupHelper.RespToBytes(advSysMsg).ToList()
                        };
                        AdvertiseProxy.Instance.SendCrossMessage((int)SecPackType.kSecPackType_Cmd_Advertise_Req, crossAdvMsgBus);
                    }
                }
                else if (cfg.ContainsKey(typeof(PriviZa.DownLoad.AdvertiseDownloadRes).ToString()))
                {
                    var jce = cfg[typeof(PriviZa.DownLoad.AdvertiseDownloadRes).ToString()] as JceStruct;
                    if (jce != null)
                    {
                        var advDownloadMsg = WupHelper.JceToResp<PriviZa.DownLoad.AdvertiseDownloadRes>(jce);
                        if (advDownloadMsg == null)
                        {
                            // A failed conversion is logged here at info level, not at error
                            // level.
                            LogHelper.LogInfo("recv AdvertiseDownloadRes error, rsp is null.");
                            return;
                        }
                        CrossAdvMsgBus crossAdvMsgBus = new CrossAdvMsgBus()
                        {
                            MsgBusName = advDownloadMsg.GetType().ToString(),
                            vData = WupHelper.RespToBytes(advDownloadMsg).ToList()
                        };
                        // Download results use code 10004.
                        AdvertiseProxy.Instance.SendCrossMessage((int)SecPackType.kSecPackType_Cmd_Advertise_DownLoad, crossAdvMsgBus);
                    }
                }
                else if (cfg.ContainsKey("GetQRCodeImage"))
                {
                    // The dictionary doubles as the reply. The caller sets GetQRCodeImage along
                    // with url and, optionally, pixel and whiteEdge, then reads the image or null
                    // from the same key after SetBusData returns. The dictionary must therefore be
                    // writable.
                    try
                    {
                        // If whiteEdge is given without pixel, this branch runs and ignores
                        // whiteEdge, so the defaults of 140 and true apply.
                        if (cfg.ContainsKey("url") && !cfg.ContainsKey("pixel"))
                        {
                            cfg["GetQRCodeImage"] = Helper.QrCodeHelper.GetAdvQrCode(cfg["url"].ToString());
                        }
                        else if (cfg.ContainsKey("url") && cfg.ContainsKey("pixel") && !cfg.ContainsKey("whiteEdge"))
                        {
                            // pixel must be a boxed int, and a pixel of 200 gives a 200 by 200
                            // image. A boxed long such as 140L fails the cast, and the catch below
                            // sets the reply to null.
                            cfg["GetQRCodeImage"] = Helper.QrCodeHelper.GetAdvQrCode(cfg["url"].ToString(), (int)cfg["pixel"]);
                        }
                        else if (cfg.ContainsKey("url") && cfg.ContainsKey("pixel") && cfg.ContainsKey("whiteEdge"))
                        {
                            cfg["GetQRCodeImage"] = Helper.QrCodeHelper.GetAdvQrCode(cfg["url"].ToString(), (int)cfg["pixel"], (bool)cfg["whiteEdge"]);
                        }
                        else
                        {
                            // With no url key, the reply is null.
                            cfg["GetQRCodeImage"] = null;
                        }
                    }
                    catch (Exception e)
                    {
                        cfg["GetQRCodeImage"] = null;
                        LogHelper.LogError(e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                return;
            }
        }
    }
}
