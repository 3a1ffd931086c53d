/*
 * Turns ad landing configs into actions, and sends ad queries for several slots whose responses
 * come back as UI messages. A landing config is routed by its type to an external URL, a mini-game
 * launch, a station jump, a detail page, or a background task that fires third-party tracking
 * GETs. Each query method builds one AdxServer.Imp, an environment map and a context dictionary
 * sharing one unique id, records a request funnel track, and sends the packet through NetService.
 * Its response callback converts the returned ad into a message and always delivers it from a
 * finally block, even when no ad came back. Tracking URIs are read from _mapThirdUri under a lock,
 * because other code shares that map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AdxServer;
using BelvaTra;
using BelvaTra.Config;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using PriviZa;
using PriviZa.Landing;
using PriviZa.Req;
using PriviZa.Rsp;
using Wup;
using Wup.Jce;

namespace Zenterix.Advertise.ViewModel
{
    public partial class AdvertiseVM : ViewModelBase
    {
        #region 三方广告

        /// <summary>
        /// 处理商业广告落地页
        /// </summary>
        /// <param name="process">默认参数 0，其他场景不用传；当比如banner需要关闭等操作时传入1，
        /// 由接入方处理小游戏点击后的UI逻辑</param>
        public void HandleAdvertiseLandingMsg(AdvertiseLandingMsg cfg, int process = 0)
        {
            //处理广告落地页
            try
            {
                // A null config is logged and the method returns at once, so the summary log at
                // the end is not written for it.
                if (cfg == null)
                {
                    LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"HandleAdvertiseLandingMsg error, cfg is null.");
                    return;
                }

                // landingUrl is a local copy that only the external case may replace; the summary
                // log prints this possibly rewritten value.
                var landingUrl = cfg.LandingUrl;
                var landingType = cfg.LandingType;
                switch (landingType)
                {
                    case EAdLandingType.EAD_LANDING_TYPE_EXTERNAL:
                        // The URL is rewritten with the report info only when GetAdvPlatform maps
                        // the ad to Platform360; other platforms open cfg.LandingUrl unchanged.
                        if (GetAdvPlatform(cfg.AdvertiseId) == (int)EPlatformType.Platform360)
                        {
                            landingUrl = Handle360ThirdUrl(cfg.LandingUrl, cfg.ReportInfo);
                        }

                        Helper.AdvertiseHelper.OpenUrlByExternal(landingUrl);
                        break;
                    // The mini-game branch forwards process unchanged. Its extra, SDK config and
                    // app JSON are looked up by AdvUuid, not by AdvertiseId.
                    case EAdLandingType.EAD_LANDING_TYPE_VXAPPLETS:
                        //启动小程序游戏
                        var advInfo = new WeChatGame.Model.OpenMiniGame()
                        {
                            AdvId = cfg.AdvertiseId,
                            AdEnvReqUniqId = cfg.adenvReqUniqId,
                            JumpUrl = landingUrl,
                            AdType = cfg.ShowType,
                            AdExtra = GetAdExtraByAdId(cfg.AdvUuid),
                            AdvConfig = GetAdSdkConfigByAdId(cfg.AdvUuid),
                            WxAdAppJson = GetWxAdExtraByAdId(cfg.AdvUuid),
                            Process = process,
                            Extra = cfg.extra,
                            AdvUuid = cfg.AdvUuid,
                        };
                        // The launch itself is left to the helper; this method only assembles the
                        // request.
                        WeChatGame.AppletGameHelper.Instance.HandleOpenAppletGameMsg(advInfo);
                        break;
                    case EAdLandingType.EAD_LANDING_TYPE_YYBVT:
                        Helper.AdvertiseHelper.JumpGameStation(landingUrl);
                        break;
                    case EAdLandingType.EAD_LANDING_TYPE_GAMEDETAIL:
                        JumpGameDetailPage(landingUrl);
                        break;
                    // This case passes the ids and show type rather than a URL, so landingUrl is
                    // unused here but still appears in the summary log.
                    case EAdLandingType.EAD_LANDING_TYPE_WEGAME:
                        HandleWeGameThirdUrl(cfg.AdvertiseId, cfg.AdvUuid, cfg.ShowType);
                        break;
                    // Unknown landing types log an error and then still reach the summary log
                    // below.
                    default:
                        LogUtils.Error(FXConst.LOG_FLAG_Advertise, "ad type does not match.");
                        break;
                }

                // Runs after every case, including default; the cast turns ShowType into its enum
                // name for the log.
                LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"商业广告落地页处理：广告位置：{(EAdvertiseType)cfg.ShowType}, slotCode:{cfg.SlotCode}, 广告ID：{cfg.AdvertiseId}, 落地方式:{cfg.LandingType}, 落地链接: {landingUrl}");
            }
            catch (Exception e)
            {
                // Only the message is logged, so no exception from any branch or helper reaches
                // the caller.
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
            }
        }

        /// <summary>
        /// Validates the ids, then starts a background task and returns before any network work is
        /// done; nothing awaits that task, so its outcome shows only in the logs.
        /// </summary>
        private void HandleWeGameThirdUrl(string advertiseId, string advUuid, int iShowType)
        {
            // advertiseId is rejected only when null or empty, while advUuid below is also
            // rejected when it is whitespace.
            if (string.IsNullOrEmpty(advertiseId))
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"HandleWeGameThirdUrl error, advertiseId is null, 广告位置:{(EAdvertiseType)iShowType}");
                return;
            }

            if (string.IsNullOrWhiteSpace(advUuid))
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"HandleWeGameThirdUrl error, advUuid is null, 广告位置:{(EAdvertiseType)iShowType}");
                return;
            }

            var platform = GetAdvPlatform(advertiseId);
            // Only these two platform values proceed; every other platform ends in the error log
            // of the else branch.
            if (platform == (int)EPlatformType.PlatformZenterixAms || platform == (int)EPlatformType.Platform35 /*企微*/)
            {
                // Task.Factory.StartNew with an async lambda runs the body on the thread pool;
                // exceptions inside are caught by the lambda's own catch.
                System.Threading.Tasks.Task.Factory.StartNew(async () =>
                {
                    try
                    {
                        // The landing JSON is looked up by advUuid. If it is missing, the task
                        // ends without sending any tracking request.
                        var json = GetWeGameLandingJsonByAdId(advUuid);
                        if (string.IsNullOrEmpty(json))
                        {
                            LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"HandleWeGameThirdUrl error, WeGameLandingJson is null, advUuid:{advUuid}, advertiseId:{advertiseId}, 广告位置:{(EAdvertiseType)iShowType}");
                            return;
                        }

                        // The two flags record whether any jump action is a web link or a download
                        // action of type 4; together they decide how the first tracking URI is
                        // called.
                        bool isWebType = false;
                        bool downloadType = false;
                        using (var jsonDoc = System.Text.Json.JsonDocument.Parse(json))
                        {
                            var root = jsonDoc.RootElement;
                            // When jump_link_info.jump_actions is absent or not an array, both
                            // flags stay false and reporting still goes on with apiCalled false.
                            if (root.TryGetProperty("jump_link_info", out var jumpLinkInfo) &&
                                jumpLinkInfo.TryGetProperty("jump_actions", out var jumpActions) &&
                                jumpActions.ValueKind == System.Text.Json.JsonValueKind.Array)
                            {
                                foreach (var action in jumpActions.EnumerateArray())
                                {
                                    // isWebType is set when web_data.url is present and holds a
                                    // link, not when it is blank or whitespace. GetString throws if
                                    // url is not a JSON string, and the outer catch then abandons
                                    // the whole flow.
                                    if (action.TryGetProperty("web_data", out var webData) &&
                                        webData.TryGetProperty("url", out var url) &&
                                        !string.IsNullOrWhiteSpace(url.GetString()))
                                    {
                                        isWebType = true;
                                    }

                                    // type must be a JSON number equal to 4; a string "4" does not
                                    // match, and other types are ignored.
                                    if (action.TryGetProperty("download_data", out var downloadData) &&
                                        downloadData.TryGetProperty("type", out var type) &&
                                        type.ValueKind == System.Text.Json.JsonValueKind.Number &&
                                        type.GetInt32() == 4)
                                    {
                                        downloadType = true;
                                    }

                                    // The scan stops at the first action that sets either flag,
                                    // and flags are never cleared. Example: [{web_data:{url:" "}},
                                    // {download_data:{type:4}}] sets nothing on the first action,
                                    // sets downloadType on the second, then breaks, so apiCalled
                                    // is true.
                                    if (isWebType || downloadType)
                                    {
                                        break;
                                    }
                                }
                            }

                            // apiCalled decides whether the first tracking URI is fetched with its
                            // full response, whose body is handed to DoAction.
                            var apiCalled = isWebType || downloadType;
                            List<string> trackUri = null;
                            // The list is copied inside the lock so the awaits below iterate a
                            // snapshot; C# does not allow await inside a lock block, and the lock
                            // is held only for the lookup.
                            lock (_mapThirdUri)
                            {
                                if (_mapThirdUri.ContainsKey(advUuid))
                                {
                                    var mapTrackUri = _mapThirdUri[advUuid];
                                    // Only the entry keyed 2 is used. A missing advUuid or key
                                    // leaves trackUri null and leads to the error log after the
                                    // if-block.
                                    int type = 2;
                                    if (mapTrackUri.ContainsKey(type))
                                    {
                                        trackUri = new List<string>(mapTrackUri[type]);
                                    }
                                }
                            }

                            if (trackUri != null)
                            {
                                for (int i = 0; i < trackUri.Count; i++)
                                {
                                    var uri = trackUri[i];
                                    // Empty URIs are skipped with no report. Indices are not
                                    // shifted, so an empty first entry means DoAction is never
                                    // called.
                                    if (!string.IsNullOrEmpty(uri))
                                    {
                                        int iCode = -1;
                                        bool bAlreadyCalled = false;
                                        // Only index 0 drives DoAction with the landing JSON;
                                        // later URIs are plain report GETs.
                                        if (i == 0)
                                        {
                                            var openUrl = json;
                                            var result = "";
                                            // With apiCalled, the one GET returns both status and
                                            // body, and bAlreadyCalled stops a second GET for the
                                            // same URI.
                                            if (apiCalled)
                                            {
                                                var response = await Helper.ReportHttpClientService.ReportGetAsyncWithResponse(uri);
                                                // continue skips DoAction and the quality report for
                                                // index 0, but the remaining URIs are still
                                                // processed.
                                                if (response == null || response.Content == null)
                                                {
                                                    LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"HandleWeGameThirdUrl error, data or data.Content is null, 广告ID：{advertiseId}, key:{advUuid}, 广告位置:{(EAdvertiseType)iShowType}");
                                                    continue;
                                                }
                                                iCode = response.StatusCode;
                                                result = response.Content;
                                                bAlreadyCalled = true;
                                            }
                                            // When apiCalled is false, result stays "", so
                                            // DoAction gets the JSON and an empty string.
                                            AMSPcSdk.SharpWrapper.DoAction(openUrl, result);
                                        }
                                        // Every URI except an index 0 already fetched above gets
                                        // its status code from ReportGetAsync. Example: three URIs
                                        // with apiCalled true give one response GET plus two plain
                                        // GETs.
                                        if (!bAlreadyCalled)
                                        {
                                            iCode = await Helper.ReportHttpClientService.ReportGetAsync(uri);
                                        }
                                        // One quality report per non-empty URI that reached this
                                        // point, each carrying its own URI and status code.
                                        NormalQualityReport("AdThirdQualityReport", iCode,
                                                advUuid, advertiseId, iShowType, (int)ThirdUrlType.ZENTERIX_AMS, uri, "");

                                        LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"wegame ams 上报请求完成：iCode:{iCode}, 广告ID：{advertiseId}, key:{advUuid}, 广告位置:{(EAdvertiseType)iShowType}");
                                    }
                                }

                                // Returning here skips the "no tracking link" error below, which
                                // is reached only when trackUri is null.
                                return;
                            }

                            LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"wegame ams 上报请求失败：广告ID：{advertiseId}, key:{advUuid}, 广告位置:{(EAdvertiseType)iShowType}, 没有上报链接");
                        }
                    }
                    catch (Exception e)
                    {
                        // Catches JSON parse failures from JsonDocument.Parse and network errors
                        // alike, logging only the message.
                        LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
                    }
                });
            }
            else
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"HandleWeGameThirdUrl error, platform is not ZenterixAms, 广告位置:{(EAdvertiseType)iShowType}");
            }
        }

        /// <summary>
        /// Wraps the URL in a detail-page message for MsgService without checking it; an empty URL
        /// is posted as-is.
        /// </summary>
        private void JumpGameDetailPage(string sUrl)
        {
            var req = new ShareGameCenterMsg.EnterGameDetailPage
            {
                Url = sUrl,
            };
            MsgService.PostMsg(req);
        }

        #endregion

        /// <summary>
        /// Each call gets a fresh GUID as rid, so no two requests share one. imps and env are left
        /// empty for the caller to fill.
        /// </summary>
        private AdxServer.AdReq GetAdReq(AdvReq ar)
        {
            return new AdxServer.AdReq()
            {
                rid = Guid.NewGuid().ToString(),
                userId = FXService.Instance.UserId(),
                pcWebDevice = GetPcWebDevice(),
                presenter = GetPresenter(ar),
                content = GetContent(ar),
            };
        }

        /// <summary>
        /// Queries one ad for this slot and sends the result to another process through
        /// AdvertiseProxy rather than posting it locally.
        /// </summary>
        private void QueryAd_ChatXfqReq(ChatXfqReq reqInfo)
        {
            try
            {
                if (reqInfo == null)
                {
                    LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"QueryAd_ChatXfqReq error, rsp is null.");
                    return;
                }

                // One Imp with a fixed slot code; its id is the show type, reused as adShowType in
                // the context and passed to GetSlotAd and GetAd.
                AdxServer.Imp imps = new AdxServer.Imp()
                {
                    id = (int)EAdvertiseType.ChatXfqReq,//信鸽ID
                    slotCnt = 1, //竞价请求的广告条数
                    slotCode = "2022pcxfq"
                };

                var lstImps = new List<Imp> { imps };

                // One unique id per query is shared by the env map, the context, the request track
                // and GetAdvertiseInfo, so request and response tracks carry the same value.
                var adEnvReqUniqId = GetAdEnvReqUniqId();
                var mapEnv = GetMapEnv(adEnvReqUniqId);

                // The callback captures this dictionary and passes it to GetSlotAd, GetAd,
                // AdEnvReqUniqIdHandle and OnFunnelRspTrack.
                var context = new Dictionary<string, object>
                {
                    ["slotCode"] = imps.slotCode,
                    ["slotCnt"] = imps.slotCnt,
                    ["adShowType"] = imps.id,
                    ["adenvReqUniqId"] = adEnvReqUniqId,
                };

                var adReq = GetAdReq(reqInfo.AdvReqInfo);
                adReq.imps = lstImps;
                adReq.env = mapEnv;

                // OnCallRsp runs later, when the response arrives. The outer try covers only
                // building and sending, so the callback needs its own try.
                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket<AdxServer.AdReq>(adReq, "adui", "queryAd"),
                    OnCallRsp = (TafRsp obj) =>
                    {       
                        // Created before the try so the finally block always has a message to
                        // send, even an empty one.
                        var rsp = new AdvertiseXfqMsg();

                        try
                        {
                            var slotAd = GetSlotAd(imps.id, context, obj);
                            var data = GetAd(imps.id, context, slotAd);

                            if (data == null)
                            {
                                // A return inside try still runs the finally, so an
                                // AdvertiseXfqMsg without AdvInfo is still sent, and no success
                                // track is recorded.
                                return;
                            }

                            var advertiseInfo = GetAdvertiseInfo(imps, data, adEnvReqUniqId);
                            //设置roomPid
                            if (reqInfo.AdvReqInfo != null)
                            {
                                // RoomPid is set only when the request carried AdvReqInfo;
                                // otherwise the value from GetAdvertiseInfo stays.
                                advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
                            }

                            rsp.AdvInfo = advertiseInfo;
                            AdEnvReqUniqIdHandle(data.extra, context);
                            OnFunnelRspTrack(slotAd, context, (int)FunnelTrackRs.rsSuccess);
                        }
                        catch (Exception e)
                        {
                            // The failure track has no slot ad, only the context and the exception
                            // text.
                            OnFunnelRspTrack(null, context, (int)FunnelTrackRs.rsFail, $"Exception: {e.ToString()}");
                            LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
                        }
                        finally
                        {
                            // The message is serialized with WupHelper into a byte list, and its
                            // full type name goes with it as MsgBusName.
                            var bus = new SelmeNia.CrossAdvertise.CrossAdvMsgBus
                            {
                                MsgBusName = rsp.GetType().ToString(),
                                vData = WupHelper.RespToBytes(rsp).ToList(),
                            };
                            AdvertiseProxy.Instance.SendCrossMessage((int)NotifyType.VMAdvMsgBusNotifyId, bus);
                        }
                    }
                };

                // Recorded before the send, so a request track exists even when NetService.Req
                // then throws into the outer catch.
                var track = new Dictionary<string, object>
                {
                    ["track_type"] = (int)ETrackType.Req,
                    ["slot_cnt"] = imps.slotCnt,
                    ["slot_code"] = imps.slotCode,
                    ["show_type"] = imps.id,
                    ["adenv_req_uniq_id"] = adEnvReqUniqId,
                };
                OnFunnelTrack(track);

                NetService.Instance.Req(tafReq);
                LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"QueryAd_ChatXfqReq start");
            }
            catch (Exception e)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
            }
        }

        /// <summary>
        /// Works like the query above, but also sends the turn value and a video, QR code and sound
        /// section, and posts the message locally through MsgService.
        /// </summary>
        private void QueryAd_ChatTopBannerReq(ChatTopBannerReq reqInfo)
        {
            try
            {
                if (reqInfo == null)
                {
                    LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"QueryAd_ChatTopBannerReq error, rsp is null.");
                    return;
                }

                AdxServer.Imp imps = new AdxServer.Imp()
                {
                    id = (int)EAdvertiseType.ChatTopBannerReq,
                    slotCnt = 1, //竞价请求的广告条数
                    slotCode = "2023pcbanner",
                };

                var lstImps = new List<Imp> { imps };

                var adEnvReqUniqId = GetAdEnvReqUniqId();
                var mapEnv = GetMapEnv(adEnvReqUniqId);
                // The turn number goes into the env map as a string under adenv_turn and is copied
                // back into rsp.Turn on success.
                mapEnv.Add("adenv_turn", reqInfo.Turn.ToString());
                
                var context = new Dictionary<string, object>
                {
                    ["slotCode"] = imps.slotCode,
                    ["slotCnt"] = imps.slotCnt,
                    ["adShowType"] = imps.id,
                    ["adenvReqUniqId"] = adEnvReqUniqId,
                };

                var adReq = GetAdReq(reqInfo.AdvReqInfo);
                adReq.imps = lstImps;
                adReq.env = mapEnv;
                
                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket<AdxServer.AdReq>(adReq, "adui", "queryAd"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        var rsp = new AdvertiseBannerMsg();

                        try
                        {
                            var slotAd = GetSlotAd(imps.id, context, obj);
                            var ad = GetAd(imps.id, context, slotAd);
                            
                            // These ids are set only after GetSlotAd and GetAd, so a throw from
                            // either posts a message without them; the offline and pre-roll
                            // queries set them first.
                            rsp.iReqId = reqInfo.iReqId;
                            rsp.TraceId = reqInfo.iReqId.ToString();

                            if (ad == null)
                            {
                                return;
                            }

                            var advertiseInfo = GetAdvertiseInfo(imps, ad, adEnvReqUniqId);
                            //设置roomPid
                            if (reqInfo.AdvReqInfo != null)
                            {
                                advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
                            }
                            var advertiseVideoInfo = GetAdvertiseVideoInfo(ad);

                            rsp.AdvInfo = advertiseInfo;
                            rsp.AdvVideoInfo = advertiseVideoInfo;

                            rsp.Turn = reqInfo.Turn;
                            // The QR code info is derived from the show type and the ad's extra
                            // data.
                            rsp.QrCodeInfo = GetAdvertiseQrCodeInfo(imps.id, ad.extra);
                            rsp.SoundInfo = GetBannerSoundInfo();

                            AdEnvReqUniqIdHandle(ad.extra, context);
                            OnFunnelRspTrack(slotAd, context, (int)FunnelTrackRs.rsSuccess);
                        }
                        catch (Exception e)
                        {
                            OnFunnelRspTrack(null, context, (int)FunnelTrackRs.rsFail, $"Exception: {e.ToString()}");
                            LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
                        }
                        finally
                        {
                            // Posted in every outcome: success, no ad, or exception.
                            MsgService.PostMsg(rsp);
                        }
                    }
                };

                var track = new Dictionary<string, object>
                {
                    ["track_type"] = (int)ETrackType.Req,
                    ["slot_cnt"] = imps.slotCnt,
                    ["slot_code"] = imps.slotCode,
                    ["show_type"] = imps.id,
                    ["adenv_req_uniq_id"] = adEnvReqUniqId,
                };
                OnFunnelTrack(track);

                NetService.Instance.Req(tafReq);
                LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"QueryAd_ChatTopBannerReq start");
            }
            catch (Exception e)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
            }
        }

        /// <summary>
        /// Queries one ad for this slot. The request ids are set before any parsing, so every
        /// posted message carries them.
        /// </summary>
        private void QueryAd_OfflineReq(OfflineReq reqInfo)
        {
            try
            {
                if (reqInfo == null)
                {
                    LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"QueryAd_OfflineReq error, rsp is null.");
                    return;
                }

                AdxServer.Imp imps = new AdxServer.Imp()
                {
                    id = (int)EAdvertiseType.OfflineReq,
                    slotCnt = 1, //竞价请求的广告条数
                    slotCode = "2022hyxbsp"
                };

                var lstImps = new List<Imp> { imps };

                var adEnvReqUniqId = GetAdEnvReqUniqId();
                var mapEnv = GetMapEnv(adEnvReqUniqId);

                var context = new Dictionary<string, object>
                {
                    ["slotCode"] = imps.slotCode,
                    ["slotCnt"] = imps.slotCnt,
                    ["adShowType"] = imps.id,
                    ["adenvReqUniqId"] = adEnvReqUniqId,
                };

                var adReq = GetAdReq(reqInfo.AdvReqInfo);
                adReq.imps = lstImps;
                adReq.env = mapEnv;
                
                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket<AdxServer.AdReq>(adReq, "adui", "queryAd"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        var rsp = new AdvertiseOfflineMsg();
                        try
                        {
                            rsp.iReqId = reqInfo.iReqId;
                            rsp.TraceId = reqInfo.iReqId.ToString();

                            var slotAd = GetSlotAd(imps.id, context, obj);
                            var data = GetAd(imps.id, context, slotAd);
                            if (data == null)
                            {
                                return;
                            }

                            var advertiseInfo = GetAdvertiseInfo(imps, data, adEnvReqUniqId);
                            //设置roomPid
                            if (reqInfo.AdvReqInfo != null)
                            {
                                advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
                            }

                            //设置text
                            if (data.element != null && !string.IsNullOrWhiteSpace(data.element.description))
                            {
                                advertiseInfo.Description = data.element.description;
                            }

                            var advertiseVideoInfo = GetAdvertiseVideoInfo(data);

                            rsp.AdvInfo = advertiseInfo;
                            rsp.AdvVideoInfo = advertiseVideoInfo;

                            rsp.QrCodeInfo = GetAdvertiseQrCodeInfo(imps.id, data.extra);
                            rsp.SoundInfo = GetOfflineSoundInfo();

                            AdEnvReqUniqIdHandle(data.extra, context);
                            OnFunnelRspTrack(slotAd, context, (int)FunnelTrackRs.rsSuccess);
                        }
                        catch (Exception e)
                        {
                            OnFunnelRspTrack(null, context, (int)FunnelTrackRs.rsFail, $"Exception: {e.ToString()}");
                            LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
                        }
                        finally
                        {
                            // Always posted, with AdvInfo left unset when no ad came back or
                            // parsing threw.
                            MsgService.PostMsg(rsp);
                        }
                    }
                };

                var track = new Dictionary<string, object>
                {
                    ["track_type"] = (int)ETrackType.Req,
                    ["slot_cnt"] = imps.slotCnt,
                    ["slot_code"] = imps.slotCode,
                    ["show_type"] = imps.id,
                    ["adenv_req_uniq_id"] = adEnvReqUniqId,
                };
                OnFunnelTrack(track);

                NetService.Instance.Req(tafReq);
                LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"QueryAd_OfflineReq start");
            }
            catch (Exception e)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
            }
        }

        /// <summary>
        /// Queries one pre-roll ad and echoes the request's test settings into the reply.
        /// </summary>
        private void QueryAd_PreRollReq(PreRollReq reqInfo)
        {
            try
            {
                if (reqInfo == null)
                {
                    LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"QueryAd_PreRollReq error, rsp is null.");
                    return;
                }

                AdxServer.Imp imps = new AdxServer.Imp()
                {
                    id = (int)EAdvertiseType.PreRollReq,
                    slotCnt = 1, //竞价请求的广告条数
                    slotCode = "2024pcqtp"
                };

                var lstImps = new List<Imp> { imps };

                var adEnvReqUniqId = GetAdEnvReqUniqId();
                var mapEnv = GetMapEnv(adEnvReqUniqId);
                
                var context = new Dictionary<string, object>
                {
                    ["slotCode"] = imps.slotCode,
                    ["slotCnt"] = imps.slotCnt,
                    ["adShowType"] = imps.id,
                    ["adenvReqUniqId"] = adEnvReqUniqId,
                };

                var adReq = GetAdReq(reqInfo.AdvReqInfo);
                adReq.imps = lstImps;
                adReq.env = mapEnv;
                
                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket<AdxServer.AdReq>(adReq, "adui", "queryAd"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        var rsp = new AdvertisePreRollMsg();
                        try
                        {
                            rsp.iReqId = reqInfo.iReqId;
                            rsp.TraceId = reqInfo.iReqId.ToString();

                            var slotAd = GetSlotAd(imps.id, context, obj);
                            var data = GetAd(imps.id, context, slotAd);
                            
                            if (data == null)
                            {
                                return;
                            }

                            var advertiseInfo = GetAdvertiseInfo(imps, data, adEnvReqUniqId);
                            //设置roomPid
                            if (reqInfo.AdvReqInfo != null)
                            {
                                advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
                            }

                            var advertiseVideoInfo = GetAdvertiseVideoInfo(data);

                            rsp.AdvInfo = advertiseInfo;
                            rsp.AdvVideoInfo = advertiseVideoInfo;
                            rsp.QrCodeInfo = GetAdvertiseQrCodeInfo(imps.id, data.extra);
                            // The test type fields are copied only on the success path, so the
                            // empty replies from the no-ad and exception paths lack them.
                            rsp.iTestType = reqInfo.iTestType;
                            rsp.iTestTimeType = reqInfo.iTestTimeType;
                            rsp.SoundInfo = GetPreRollSoundInfo();

                            AdEnvReqUniqIdHandle(data.extra, context);
                            OnFunnelRspTrack(slotAd, context, (int)FunnelTrackRs.rsSuccess);
                        }
                        catch (Exception e)
                        {
                            OnFunnelRspTrack(null, context, (int)FunnelTrackRs.rsFail, $"Exception: {e.ToString()}");
                            LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
                        }
                        finally
                        {
                            MsgService.PostMsg(rsp);
                        }
                    }
                };

                var track = new Dictionary<string, object>
                {
                    ["track_type"] = (int)ETrackType.Req,
                    ["slot_cnt"] = imps.slotCnt,
                    ["slot_code"] = imps.slotCode,
                    ["show_type"] = imps.id,
                    ["adenv_req_uniq_id"] = adEnvReqUniqId,
                };
                OnFunnelTrack(track);

                NetService.Instance.Req(tafReq);
                LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"QueryAd_PreRollReq start");
            }
            catch (Exception e)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
            }
        }

        /// <summary>
        /// Unlike the other queries, slot count and code come from the request, and the reply can
        /// carry several ads.
        /// </summary>
        private void QueryAd_RewardReq(RewardReq reqInfo)
        {
            try
            {
                if (reqInfo == null)
                {
                    LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"QueryAd_RewardReq error, rsp is null.");
                    return;
                }

                // slotCnt may be above 1 here, which is why GetAds returns a list instead of a
                // single ad.
                AdxServer.Imp imps = new AdxServer.Imp()
                {
                    id = (int)EAdvertiseType.RewardReq,
                    slotCnt = reqInfo.SlotCnt, //竞价请求的广告条数
                    slotCode = reqInfo.SlotCode
                };

                var lstImps = new List<Imp> { imps };

                var adEnvReqUniqId = GetAdEnvReqUniqId();
                var mapEnv = GetMapEnv(adEnvReqUniqId);

                var context = new Dictionary<string, object>
                {
                    ["slotCode"] = imps.slotCode,
                    ["slotCnt"] = imps.slotCnt,
                    ["adShowType"] = imps.id,
                    ["adenvReqUniqId"] = adEnvReqUniqId,
                };

                var adReq = GetAdReq(reqInfo.AdvReqInfo);
                adReq.imps = lstImps;
                adReq.env = mapEnv;
                
                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket<AdxServer.AdReq>(adReq, "adui", "queryAd"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        var rsp = new AdvertiseRewardMsg();
                        // iReqId is the integer parse of Traceid, and TraceId keeps the text, so
                        // "42" gives 42 and "42". Both are set before the try.
                        rsp.iReqId = int.Parse(reqInfo.Traceid);
                        rsp.TraceId = reqInfo.Traceid.ToString();

                        try
                        {
                            var slotAd = GetSlotAd(imps.id, context, obj);
                            var ads = GetAds(imps.id, context, slotAd);

                            // A null list posts the message with no RewardMsgVec set. An empty
                            // list instead sets an empty RewardMsgVec and records a success track.
                            if (ads == null)
                            {
                                return;
                            }

                            var rewardMsgList = new List<RewardMsg>();
                            // Each ad gets its own RewardMsg, and AdEnvReqUniqIdHandle runs once
                            // per ad against the shared context.
                            foreach (var data in ads)
                            {
                                var rewardMsg = new RewardMsg();
                                var advertiseInfo = GetAdvertiseInfo(imps, data, adEnvReqUniqId);
                                //设置roomPid
                                if (reqInfo.AdvReqInfo != null)
                                {
                                    advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
                                }

                                var advertiseVideoInfo = GetAdvertiseVideoInfo(data);

                                rewardMsg.AdvInfo = advertiseInfo;
                                rewardMsg.AdvVideoInfo = advertiseVideoInfo;
                                rewardMsg.QrCodeInfo = GetAdvertiseQrCodeInfo(imps.id, data.extra);

                                AdEnvReqUniqIdHandle(data.extra, context);
                                rewardMsgList.Add(rewardMsg);
                            }
                            rsp.RewardMsgVec = rewardMsgList;
                            rsp.SoundInfo = GetRewardSoundInfo();

                            // One success track covers the whole batch, however many ads it held.
                            OnFunnelRspTrack(slotAd, context, (int)FunnelTrackRs.rsSuccess);
                        }
                        catch (Exception e)
                        {
                            OnFunnelRspTrack(null, context, (int)FunnelTrackRs.rsFail, $"Exception: {e.ToString()}");
                            LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
                        }
                        finally
                        {
                            // Posted in every outcome, as in the other queries.
                            MsgService.PostMsg(rsp);
                        }
                    }
                };

                var track = new Dictionary<string, object>
                {
                    ["track_type"] = (int)ETrackType.Req,
                    ["slot_cnt"] = imps.slotCnt,
                    ["slot_code"] = imps.slotCode,
                    ["show_type"] = imps.id,
                    ["adenv_req_uniq_id"] = adEnvReqUniqId,
                };
                OnFunnelTrack(track);

                NetService.Instance.Req(tafReq);
                LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"QueryAd_RewardReq start");
            }
            catch (Exception e)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, e.Message);
            }
        }
    }
}
