/*
 * Builds ad queries for the reward preload (a list of entries, or one slot in V2), small windmill,
 * treasure box video, treasure box task and search placements, and turns each reply into a message
 * for the rest of the client. Every method follows one path: it makes a single AdxServer.Imp,
 * creates a request id with GetAdEnvReqUniqId, builds the env map and a context dictionary, fills
 * the request from GetAdReq, records a funnel entry with OnFunnelTrack, then sends a TafReq
 * through NetService. The reply callback pulls ads out with GetSlotAd and GetAds or GetAd, maps
 * each ad into info objects, and records OnFunnelRspTrack with status 1 or 0. Delivery through
 * MsgService or AdvertiseProxy sits in the callback's finally block, so it runs whether the reply
 * parsed, failed or returned early.
 */
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.MsgBus;
using PriviZa.Req;
using PriviZa.Rsp;
using SelmeNia.CrossAdvertise;
using BelvaTra.UI;
using AD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Encodings.Web;
using BelvaTra.Report;
using Wup;

namespace Zenterix.Advertise.ViewModel
{
    public partial class AdvertiseVM : ViewModelBase
    {
        /// <summary>
        /// 预拉取广告
        /// </summary>
        /// <param name="reqInfo"></param>
        private void QueryAd_RewardPreloadReq(RewardPreloadReq reqInfo)
	    {
		    // A null request, a null list or an empty list means there is nothing to preload, so
		    // no request, funnel record or report is made.
		    if (reqInfo == null || reqInfo.vPreloadInfo == null || reqInfo.vPreloadInfo.Count == 0)
		    {
			    return;
		    }

		    LogUtils.Error("Advertise", $"[PreReward] start query ad , count: {reqInfo.vPreloadInfo.Count}, id:{reqInfo.Traceid}");

		    // Each preload entry gets its own network request; preInfo, imp, context and
		    // adEnvReqUniqId are declared inside the loop, so each callback captures the values of
		    // its own entry rather than those of the last one.
		    for (var i = 0; i < reqInfo.vPreloadInfo.Count; i++)
		    {
			    var preInfo = reqInfo.vPreloadInfo[i];
			    // The Imp carries the entry's slot code, ad count and passthrough map; its id is
			    // stored as the show type in context and monitor, and is the key later passed to
			    // GetSlotAd, GetAds and GetAdvertiseQrCodeInfo.
			    var imp = new AdxServer.Imp
			    {
				    id = 20, //直播间预拉取
				    slotCnt = preInfo.preloadAdCnt,
				    slotCode = preInfo.slotCode,
				    extra = preInfo.passthrough
			    };
			    var imps = new List<AdxServer.Imp>
			    {
				    imp
			    };

			    // One id per request ties together the env map, the funnel records, the log lines
			    // and the ad_prerequest report, so everything about one query can be matched.
			    var adEnvReqUniqId = GetAdEnvReqUniqId();
			    var mapEnv = GetMapEnv(adEnvReqUniqId);

			    // context travels with the request into GetSlotAd, GetAds, AdEnvReqUniqIdHandle
			    // and OnFunnelRspTrack; a new one is built per request, so concurrent queries do
			    // not share it.
			    var context = new Dictionary<string, object>()
			    {
				    { "slotCode", imp.slotCode },
				    { "slotCnt", imp.slotCnt },
				    { "adShowType", imp.id },
				    { "adenvReqUniqId", adEnvReqUniqId },
			    };

			    // imps and env are assigned after GetAdReq builds the base request, so the values
			    // set here are the ones that go into the packet.
			    var adReq = GetAdReq(reqInfo.AdvReqInfo!);
			    adReq.imps = imps;
			    adReq.env = mapEnv;
			    // The "adui" and "queryAd" pair names the service and function in the WUP packet;
			    // OnCallRsp handles the reply.
			    var req = new TafReq
			    {
				    reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
				    OnCallRsp = obj =>
				    {
					    // Created before the try so the finally block can post it even when
					    // parsing fails; on failure it goes out with RewardMsgVec still null, and
					    // the finish log then shows result False.
					    var rewardPreloadMsg = new AdvertiseRewardMsg();
					    try
					    {
						    var slotAd = GetSlotAd(imp.id, context, obj);
						    var ads = GetAds(imp.id, context, slotAd);
						    // A null list returns early and skips the success funnel record, but
						    // the finally block still runs and posts the empty message.
						    if (ads == null)
						    {
							    return;
						    }

						    var rewardMsgVec = new List<RewardMsg>();
						    foreach (var ad in ads)
						    {
							    var rewardMsg = new RewardMsg();
							    var advertiseInfo = GetAdvertiseInfo(imp, ad, adEnvReqUniqId);
							    // Copies the request's AnchorPid into RoomPid of each ad; without
							    // AdvReqInfo, RoomPid stays as GetAdvertiseInfo left it.
							    if (reqInfo.AdvReqInfo != null)
							    {
								    advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
							    }
							    var advertiseVideoInfo = GetAdvertiseVideoInfo(ad);
							    // Only the reward preload and treasure box video replies attach QR
							    // code info; the small windmill, task and search replies do not.
							    var advertiseQrCodeInfo = GetAdvertiseQrCodeInfo(imp.id, ad.extra);
							    rewardMsg.AdvInfo = advertiseInfo;
							    rewardMsg.AdvVideoInfo = advertiseVideoInfo;
							    rewardMsg.QrCodeInfo = advertiseQrCodeInfo;
							    // Called once per ad, with that ad's extra data and the context
							    // shared by the whole request.
							    AdEnvReqUniqIdHandle(ad.extra, context);
							    rewardMsgVec.Add(rewardMsg);
						    }

						    rewardPreloadMsg.RewardMsgVec = rewardMsgVec;
						    // Sound info is attached only on success, after every ad has been
						    // mapped.
						    rewardPreloadMsg.SoundInfo = GetRewardSoundInfo();

						    // Status 1 with the slot result marks a parsed reply; the catch below
						    // records status 0 with no slot and the exception text instead.
						    OnFunnelRspTrack(slotAd, context, 1, "");
					    }
					    catch (Exception e)
					    {
						    OnFunnelRspTrack(null, context, 0, "Exception: " + e.ToString());
						    LogUtils.Error("Advertise", e.Message);
					    }
					    finally
					    {
						    // Runs on success, early return and exception alike. iReqId is parsed
						    // from Traceid, so Traceid must be a decimal integer string; otherwise
						    // int.Parse throws here and the message is not posted.
						    MsgService.PostMsg(new AdvertiseRewardPreloadMsg
						    {
							    sTraceId = reqInfo.Traceid,
							    preloadInfo = preInfo,
							    rewardMsg = rewardPreloadMsg,
							    iReqId = int.Parse(reqInfo.Traceid)
						    });
						    LogUtils.Log("Advertise",
							    $"[PreReward] query ad finish , result:{rewardPreloadMsg?.RewardMsgVec != null}, cache key:{preInfo.cacheKey}, trace id:{adEnvReqUniqId}");
					    }
				    }
			    };
			    
			    // Funnel entry for the outgoing request, recorded before the request is sent; the
			    // keys mirror context in snake case, and track_type is 6 in every method here.
			    var monitor = new Dictionary<string, object>()
			    {
				    { "track_type", 6 },
				    { "slot_cnt", imp.slotCnt },
				    { "slot_code", imp.slotCode },
				    { "show_type", imp.id },
				    { "adenv_req_uniq_id", adEnvReqUniqId }
			    };
			    OnFunnelTrack(monitor);

			    NetService.Instance.Req(req);
			    LogUtils.Log("Advertise",
				    $"[PreReward] query ad , cache key:{preInfo.cacheKey}, slotCode:{preInfo.slotCode}, req id:{reqInfo.Traceid}, trace id:{adEnvReqUniqId}");
			    
			    var passStr = "";
			    
			    if (preInfo.passthrough is { Count: > 0 })
			    {
				    passStr = JsonSerializer.Serialize(preInfo.passthrough, new JsonSerializerOptions
				    {
					    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
				    });
			    }

			    // Event properties for the state/ad_prerequest report, which is sent once per
			    // entry after that entry's request has been issued.
			    List<Tuple<string, string>>? eventParams = new();
			    eventParams?.Add(new Tuple<string, string>("adenv_req_uniq_id", adEnvReqUniqId));
			    eventParams?.Add(new Tuple<string, string>("slot_code", preInfo.slotCode!));
			    eventParams?.Add(new Tuple<string, string>("passthrough", passStr));
			    WelriTo.ReportEventWithPropParam("state/ad_prerequest", "", eventParams, "", "");
		    }
	    }
	    
	    /// <summary>
	    /// 预拉取广告 v2
	    /// </summary>
	    /// <param name="reqInfo"></param>
	    private void QueryAd_RewardPreloadReqV2(RewardPreloadReqV2 reqInfo)
	    {
		    // V2 carries a single slot, so there is no loop and only a null request is rejected; a
		    // missing AdvReqInfo still reaches GetAdReq.
		    if (reqInfo == null)
		    {
			    return;
		    }

		    // Same Imp shape as the per-entry preload, filled from the request's own SlotCnt,
		    // SlotCode and Passthrough.
		    var imp = new AdxServer.Imp
		    {
			    id = 20, //直播间预拉取
			    slotCnt = reqInfo.SlotCnt,
			    slotCode = reqInfo.SlotCode,
			    extra = reqInfo.Passthrough
		    };
		    var imps = new List<AdxServer.Imp>
		    {
			    imp
		    };

		    var adEnvReqUniqId = GetAdEnvReqUniqId();
		    var mapEnv = GetMapEnv(adEnvReqUniqId);

		    var context = new Dictionary<string, object>()
		    {
			    { "slotCode", imp.slotCode },
			    { "slotCnt", imp.slotCnt },
			    { "adShowType", imp.id },
			    { "adenvReqUniqId", adEnvReqUniqId },
		    };

		    var adReq = GetAdReq(reqInfo.AdvReqInfo!);
		    adReq.imps = imps;
		    adReq.env = mapEnv;
		    var req = new TafReq
		    {
			    reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
			    OnCallRsp = obj =>
			    {
				    // Posted from the finally block even when empty, so the caller waiting on
				    // CacheKey and iReqId gets an answer for success and failure alike.
				    var rewardPreloadMsg = new AdvertiseRewardMsg();
				    try
				    {
					    var slotAd = GetSlotAd(imp.id, context, obj);
					    var ads = GetAds(imp.id, context, slotAd);
					    // An early return skips the success funnel record; the finally block still
					    // posts the empty message.
					    if (ads == null)
					    {
						    return;
					    }

					    var rewardMsgVec = new List<RewardMsg>();
					    foreach (var ad in ads)
					    {
						    var rewardMsg = new RewardMsg();
						    var advertiseInfo = GetAdvertiseInfo(imp, ad, adEnvReqUniqId);
						    if (reqInfo.AdvReqInfo != null)
						    {
							    advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
						    }

						    var advertiseVideoInfo = GetAdvertiseVideoInfo(ad);
						    var advertiseQrCodeInfo = GetAdvertiseQrCodeInfo(imp.id, ad.extra);
						    rewardMsg.AdvInfo = advertiseInfo;
						    rewardMsg.AdvVideoInfo = advertiseVideoInfo;
						    rewardMsg.QrCodeInfo = advertiseQrCodeInfo;
						    AdEnvReqUniqIdHandle(ad.extra, context);
						    rewardMsgVec.Add(rewardMsg);
					    }

					    rewardPreloadMsg.RewardMsgVec = rewardMsgVec;
					    rewardPreloadMsg.SoundInfo = GetRewardSoundInfo();

					    OnFunnelRspTrack(slotAd, context, 1, "");
				    }
				    catch (Exception e)
				    {
					    OnFunnelRspTrack(null, context, 0, "Exception: " + e.ToString());
					    LogUtils.Error("Advertise", e.Message);
				    }
				    finally
				    {
					    // V2 echoes CacheKey and the numeric iReqId directly, so, unlike the list
					    // version, no string parsing is needed to match the reply to its request.
					    MsgService.PostMsg(new AdvertiseRewardPreloadMsgV2
					    {
						    CacheKey = reqInfo.CacheKey,
						    AdvMsg = rewardPreloadMsg,
						    iReqId = reqInfo.iReqId
					    });
					    LogUtils.Log("Advertise",
						    $"[PreReward] query ad finish , req id:{reqInfo.iReqId}, result:{rewardPreloadMsg?.RewardMsgVec != null}, trace id:{adEnvReqUniqId}");
				    }
			    }
		    };
		    
		    var monitor = new Dictionary<string, object>()
		    {
			    { "track_type", 6 },
			    { "slot_cnt", imp.slotCnt },
			    { "slot_code", imp.slotCode },
			    { "show_type", imp.id },
			    { "adenv_req_uniq_id", adEnvReqUniqId }
		    };
		    OnFunnelTrack(monitor);
		    
		    NetService.Instance.Req(req);

		    LogUtils.Log("Advertise",
			    $"[PreReward] query ad , req id:{reqInfo.iReqId}, cache key:{reqInfo.CacheKey}, slotCode:{reqInfo.SlotCode}, slotCnt:{reqInfo.SlotCnt}. trace id:{adEnvReqUniqId}");
		    
		    // Serialized the same way as in the list version, leaving an empty string when
		    // Passthrough is null or empty.
		    var passStr = "";
		    if (reqInfo.Passthrough is { Count: > 0 })
		    {
			    passStr = JsonSerializer.Serialize(reqInfo.Passthrough, new JsonSerializerOptions
			    {
				    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
			    });
		    }

		    List<Tuple<string, string>>? eventParams = new();
		    eventParams?.Add(new Tuple<string, string>("adenv_req_uniq_id", adEnvReqUniqId));
		    eventParams?.Add(new Tuple<string, string>("slot_code", reqInfo.SlotCode!));
		    eventParams?.Add(new Tuple<string, string>("passthrough", passStr));
		    WelriTo.ReportEventWithPropParam("state/ad_prerequest", "", eventParams, "", "");
	    }

	    /// <summary>
        /// 小风车
        /// </summary>
        /// <param name="reqInfo"></param>
        private void QueryAd_SmallWindmillReq(SmallWindmillReq reqInfo)
        {
	        // The outer try covers only building and sending the request; exceptions there are
	        // logged and swallowed, while failures in handling the reply are caught inside the
	        // callback.
	        try
	        {
		        if (reqInfo == null)
		        {
			        LogUtils.Error(
				        "Advertise", "QueryAd_SmallWindmillReq error, rsp is null.");
			        return;
		        }
		        // No extra map is set on this Imp, unlike the preload queries.
		        var imp = new AdxServer.Imp
		        {
			        id = 10, //小风车
			        slotCnt = reqInfo.SlotCnt,
			        slotCode = reqInfo.SlotCode
		        };
		        var imps = new List<AdxServer.Imp>
		        {
			        imp
		        };

		        var adEnvReqUniqId = GetAdEnvReqUniqId();
		        var mapEnv = GetMapEnv(adEnvReqUniqId);

		        var context = new Dictionary<string, object>()
		        {
			        { "slotCode", imp.slotCode },
			        { "slotCnt", imp.slotCnt },
			        { "adShowType", imp.id },
			        { "adenvReqUniqId", adEnvReqUniqId },
		        };

		        var adReq = GetAdReq(reqInfo.AdvReqInfo!);
		        adReq.imps = imps;
		        adReq.env = mapEnv;
		        var req = new TafReq
		        {
			        reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
			        OnCallRsp = obj =>
			        {
				        // iReqId is set first, so even an empty or failed reply can be matched to
				        // its request by the receiver.
				        var rewardPreloadMsg = new AdvertiseSmallWindmillMsg();
				        try
				        {
					        rewardPreloadMsg.iReqId = reqInfo.iReqId;
					        var slotAd = GetSlotAd(imp.id, context, obj);
					        var ads = GetAds(imp.id, context, slotAd);
					        if (ads == null)
					        {
						        return;
					        }

					        var rewardMsgVec = new List<SmallWindmillMsg>();
					        foreach (var ad in ads)
					        {
						        var rewardMsg = new SmallWindmillMsg();
						        var advertiseInfo = GetAdvertiseInfo(imp, ad, adEnvReqUniqId);
						        if (reqInfo.AdvReqInfo != null)
						        {
							        advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
						        }
						        var advertiseVideoInfo = GetAdvertiseVideoInfo(ad);
						        rewardMsg.AdvInfo = advertiseInfo;
						        rewardMsg.AdvVideoInfo = advertiseVideoInfo;
						        AdEnvReqUniqIdHandle(ad.extra, context);
						        rewardMsgVec.Add(rewardMsg);
					        }

					        // Source is copied only on success, so a failed reply leaves it unset
					        // along with the empty ad list.
					        rewardPreloadMsg.SmallWindmillMsgVec = rewardMsgVec;
					        rewardPreloadMsg.Source = reqInfo.Source;
					        rewardPreloadMsg.SoundInfo = GetSmallWindmillSoundInfo();

					        OnFunnelRspTrack(slotAd, context, 1, "");
				        }
				        catch (Exception e)
				        {
					        OnFunnelRspTrack(null, context, 0, "Exception: " + e.ToString());
					        LogUtils.Error("Advertise", e.Message);
				        }
				        finally
				        {
					        // The whole message is posted as it stands, with no finish log, in
					        // every outcome of the callback.
					        MsgService.PostMsg(rewardPreloadMsg);
				        }
			        }
		        };
		        
		        var monitor = new Dictionary<string, object>()
		        {
			        { "track_type", 6 },
			        { "slot_cnt", imp.slotCnt },
			        { "slot_code", imp.slotCode },
			        { "show_type", imp.id },
			        { "adenv_req_uniq_id", adEnvReqUniqId }
		        };
		        OnFunnelTrack(monitor);
		        
		        NetService.Instance.Req(req);
		        LogUtils.Log("Advertise", "QueryAd_SmallWindmillReq start");
	        }
	        catch ( Exception e)
	        {
		        LogUtils.Error("Advertise", e.Message);
	        }
        }

        /// <summary>
        /// 获取开宝箱视频广告
        /// </summary>
        /// <param name="reqInfo"></param>
        private void QueryAd_TreasureBoxVideoReq(TreasureBoxVideoReq reqInfo)
        {
	        try
	        {
		        if (reqInfo == null)
		        {
			        LogUtils.Error("Advertise", "QueryAd_TreasureBoxTaskReq error, rsp is null.");
			        return;
		        }
		        // Slot code and count are fixed here rather than taken from the request, so the
		        // request supplies only AdvReqInfo, BoxIconUrl and BoxType.
		        var imp = new AdxServer.Imp
		        {
			        id = 5, //开宝箱直播间内视频预加载
			        slotCnt = 1,
			        slotCode = "2019bbxjlsp"
		        };
		        var imps = new List<AdxServer.Imp>
		        {
			        imp
		        };

		        var adEnvReqUniqId = GetAdEnvReqUniqId();
		        var mapEnv = GetMapEnv(adEnvReqUniqId);

		        var context = new Dictionary<string, object>()
		        {
			        { "slotCode", imp.slotCode },
			        { "slotCnt", imp.slotCnt },
			        { "adShowType", imp.id },
			        { "adenvReqUniqId", adEnvReqUniqId },
		        };

		        var adReq = GetAdReq(reqInfo.AdvReqInfo!);
		        adReq.imps = imps;
		        adReq.env = mapEnv;
		        var req = new TafReq
		        {
			        reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
			        OnCallRsp = obj =>
			        {
				        var rewardPreloadMsg = new AdvertiseTrBoxVideoMsg();
				        try
				        {
					        var slotAd = GetSlotAd(imp.id, context, obj);
					        // GetAd returns a single ad for this one-slot query; null returns
					        // early, and the finally block still sends the message without ad
					        // data.
					        var ad = GetAd(imp.id, context, slotAd);
					        if (ad == null)
					        {
						        return;
					        }
					        var advertiseInfo = GetAdvertiseInfo(imp, ad, adEnvReqUniqId);
					        if (reqInfo.AdvReqInfo != null)
					        {
						        advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
					        }
					        var advertiseVideoInfo = GetAdvertiseVideoInfo(ad);
					        rewardPreloadMsg.AdvInfo = advertiseInfo;
					        rewardPreloadMsg.AdvVideoInfo = advertiseVideoInfo;
					        rewardPreloadMsg.QrCodeInfo = GetAdvertiseQrCodeInfo(imp.id, ad.extra);
					        // Box icon and type are copied from the request only when an ad was
					        // found.
					        rewardPreloadMsg.BoxIconUrl = reqInfo.BoxIconUrl;
					        rewardPreloadMsg.BoxType = reqInfo.BoxType;
					        rewardPreloadMsg.SoundInfo = GetTreasureSoundInfo();
					        AdEnvReqUniqIdHandle(ad.extra, context);
					        OnFunnelRspTrack(slotAd, context, 1, "");
				        }
				        catch (Exception e)
				        {
					        OnFunnelRspTrack(null, context, 0, "Exception: " + e.ToString());
					        LogUtils.Error("Advertise", e.Message);
				        }
				        finally
				        {
					        // Instead of MsgService, the reply goes out through AdvertiseProxy: it
					        // is serialized with RespToBytes and labeled with its full runtime
					        // type name, under message id 10003.
					        var message = new CrossAdvMsgBus
					        {
						        MsgBusName = rewardPreloadMsg.GetType().ToString(),
						        vData = rewardPreloadMsg.RespToBytes().ToList()
					        };
					        AdvertiseProxy.Instance.SendCrossMessage(10003, message);
				        }
			        }
		        };
		        
		        var monitor = new Dictionary<string, object>()
		        {
			        { "track_type", 6 },
			        { "slot_cnt", imp.slotCnt },
			        { "slot_code", imp.slotCode },
			        { "show_type", imp.id },
			        { "adenv_req_uniq_id", adEnvReqUniqId }
		        };
		        OnFunnelTrack(monitor);
		        
		        NetService.Instance.Req(req);
		        LogUtils.Log("Advertise", "QueryAd_TreasureBoxTaskReq start");
	        }
	        catch ( Exception e)
	        {
		        LogUtils.Error("Advertise", e.Message);
	        }
        }

        /// <summary>
        /// 获取开宝箱任务广告
        /// </summary>
        /// <param name="reqInfo"></param>
        private void QueryAd_TreasureBoxTaskReq(TreasureBoxTaskReq reqInfo)
        {
	        try
	        {
		        // This is the only method here that also rejects a missing AdvReqInfo before
		        // building anything, so GetAdReq always receives a non-null value in it.
		        if (reqInfo == null || reqInfo.AdvReqInfo == null)
		        {
			        LogUtils.Error("Advertise", "QueryAd_TreasureBoxTaskReq error, rsp is null.");
			        return;
		        }
		        var imp = new AdxServer.Imp
		        {
			        id = 13, //开宝箱任务详情
			        slotCnt = 1,
			        slotCode = "2024rwzxxyxjlgg"
		        };
		        var imps = new List<AdxServer.Imp>
		        {
			        imp
		        };

		        var adEnvReqUniqId = GetAdEnvReqUniqId();
		        var mapEnv = GetMapEnv(adEnvReqUniqId);

		        var context = new Dictionary<string, object>()
		        {
			        { "slotCode", imp.slotCode },
			        { "slotCnt", imp.slotCnt },
			        { "adShowType", imp.id },
			        { "adenvReqUniqId", adEnvReqUniqId },
		        };

		        var adReq = GetAdReq(reqInfo.AdvReqInfo!);
		        adReq.imps = imps;
		        adReq.env = mapEnv;
		        var req = new TafReq
		        {
			        reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
			        OnCallRsp = obj =>
			        {
				        var rewardPreloadMsg = new AdvertiseTrBoxTaskMsg();
				        try
				        {
					        // UuidKey is set before the lookup, so the receiver can match even an
					        // empty reply.
					        rewardPreloadMsg.UuidKey = reqInfo.UuidKey;
					        var slotAd = GetSlotAd(imp.id, context, obj);
					        var ad = GetAd(imp.id, context, slotAd);
					        if (ad == null)
					        {
						        return;
					        }
					        var advertiseInfo = GetAdvertiseInfo(imp, ad, adEnvReqUniqId);
					        if (reqInfo.AdvReqInfo != null)
					        {
						        advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
					        }

					        rewardPreloadMsg.AdvInfo = advertiseInfo;

					        // FormId mirrors FormType, which also decides below how the reply is
					        // delivered.
					        rewardPreloadMsg.FormId = reqInfo.FormType;
					        
					        AdEnvReqUniqIdHandle(ad.extra, context);
					        OnFunnelRspTrack(slotAd, context, 1, "");
				        }
				        catch (Exception e)
				        {
					        OnFunnelRspTrack(null, context, 0, "Exception: " + e.ToString());
					        LogUtils.Error("Advertise", e.Message);
				        }
				        finally
				        {
					        // FormType 6 sends the serialized message through AdvertiseProxy with
					        // id 10003, 9 posts it on the local MsgService, and any other value
					        // delivers nothing from here.
					        if (reqInfo.FormType == 6)
					        {
						        var message = new CrossAdvMsgBus
						        {
							        MsgBusName = rewardPreloadMsg.GetType().ToString(),
							        vData = rewardPreloadMsg.RespToBytes().ToList()
						        };
						        AdvertiseProxy.Instance.SendCrossMessage(10003, message);
					        }
					        else if (reqInfo.FormType == 9)
					        {
						        MsgService.PostMsg(rewardPreloadMsg);
					        }
				        }
			        }
		        };
		        
		        var monitor = new Dictionary<string, object>()
		        {
			        { "track_type", 6 },
			        { "slot_cnt", imp.slotCnt },
			        { "slot_code", imp.slotCode },
			        { "show_type", imp.id },
			        { "adenv_req_uniq_id", adEnvReqUniqId }
		        };
		        OnFunnelTrack(monitor);
		        
		        NetService.Instance.Req(req);
		        LogUtils.Log("Advertise", "QueryAd_TreasureBoxTaskReq start, FormType: " + reqInfo.FormType);
	        }
	        catch ( Exception e)
	        {
		        LogUtils.Error("Advertise", e.Message);
	        }
        }
        
        /// <summary>
        /// 小程序端获取搜索区域广告
        /// </summary>
        /// <param name="reqInfo"></param>
        private void QueryAd_SearchReq(SearchReq reqInfo)
        {
	        try
	        {
		        if (reqInfo == null)
		        {
			        LogUtils.Error("Advertise", "QueryAd_SearchReq error, rsp is null.");
			        return;
		        }
		        // A fixed single slot, so GetAd below handles exactly one ad.
		        var imp = new AdxServer.Imp
		        {
			        id = 3, //小程序搜索广告
			        slotCnt = 1,
			        slotCode = "2022pcssbanner"
		        };
		        var imps = new List<AdxServer.Imp>
		        {
			        imp
		        };

		        var adEnvReqUniqId = GetAdEnvReqUniqId();
		        var mapEnv = GetMapEnv(adEnvReqUniqId);

		        var context = new Dictionary<string, object>()
		        {
			        { "slotCode", imp.slotCode },
			        { "slotCnt", imp.slotCnt },
			        { "adShowType", imp.id },
			        { "adenvReqUniqId", adEnvReqUniqId },
		        };

		        var adReq = GetAdReq(reqInfo.AdvReqInfo!);
		        adReq.imps = imps;
		        adReq.env = mapEnv;
		        var req = new TafReq
		        {
			        reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
			        OnCallRsp = obj =>
			        {
				        var searchMsg = new AdvertiseSearchMsg();
				        try
				        {
					        // iReqId is set first, so an empty or failed reply still carries the
					        // requester's id.
					        searchMsg.iReqId = reqInfo.iReqId;
					        var slotAd = GetSlotAd(imp.id, context, obj);
					        var ad = GetAd(imp.id, context, slotAd);
					        if (ad == null)
					        {
						        return;
					        }
					        var advertiseInfo = GetAdvertiseInfo(imp, ad, adEnvReqUniqId);
					        if (reqInfo.AdvReqInfo != null)
					        {
						        advertiseInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
					        }

					        searchMsg.AdvInfo = advertiseInfo;

					        AdEnvReqUniqIdHandle(ad.extra, context);
					        OnFunnelRspTrack(slotAd, context, 1, "");
				        }
				        catch (Exception e)
				        {
					        OnFunnelRspTrack(null, context, 0, "Exception: " + e.ToString());
					        LogUtils.Error("Advertise", e.Message);
				        }
				        finally
				        {
					        // Posted in every outcome; when no ad came back, AdvInfo is left
					        // unset.
					        MsgService.PostMsg(searchMsg);
				        }
			        }
		        };
		        
		        var monitor = new Dictionary<string, object>()
		        {
			        { "track_type", 6 },
			        { "slot_cnt", imp.slotCnt },
			        { "slot_code", imp.slotCode },
			        { "show_type", imp.id },
			        { "adenv_req_uniq_id", adEnvReqUniqId }
		        };
		        OnFunnelTrack(monitor);
		        
		        NetService.Instance.Req(req);
		        LogUtils.Log("Advertise", "QueryAd_ChatXfqReq start");
	        }
	        catch ( Exception e)
	        {
		        LogUtils.Error("Advertise", e.Message);
	        }
        }
    }
}
