/*
 * Sends ad-server queries for a big card, a homepage header, a live-page header and a notify
 * popup, plus ad-task fetch and award requests, and turns each reply into a message posted on the
 * bus. Each query method builds its impressions, one request id shared by all of them, an env map
 * and a per-impression context. It then sends an adui/queryAd packet and records a request funnel
 * event. Its reply callback parses each slot, fills a message, records the ad's extra data and a
 * funnel response, then posts the message from a finally block. Task and award requests carry a
 * reqContext into their response handlers.
 */
using AdxServer;
using BelvaTra;
using BelvaTra.Config;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using PriviZa;
using PriviZa.Req;
using PriviZa.Rsp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Wup;

namespace Zenterix.Advertise.ViewModel
{
    public partial class AdvertiseVM : ViewModelBase
    {
        #region Req

        /// <summary>
        /// Requests one ad for a fixed big-card slot (show type 18, one slot) and posts an
        /// AdvertiseBigCardMsg when the reply is handled.
        /// </summary>
        private void QueryAd_BigCardReq(BigCardReq reqInfo)
        {
            try
            {
                // A null request is logged and dropped before any id is generated or any funnel
                // event is recorded.
                if (reqInfo == null)
                {
                    LogUtils.Error("Advertise", "QueryAd_BigCardReq error, rsp is null.");
                    return;
                }

                // The slot is fixed here rather than taken from reqInfo; show-type id 18 is the
                // same id QueryAd_HomepageHeaderReq checks to fill its big-card part.
                var imps = new Imp
                {
                    id = 18,
                    slotCnt = 1,
                    slotCode = "2024pcsydp"//大卡广告位->原2021pcdjds 【2024.7.5 ABTest实验】
                };
                // queryAd takes a list of impressions, so the single impression is wrapped in one.
                var lstImp = new List<Imp>() { imps };

                // One id is generated per request and copied into the env map, the context and the
                // request funnel track, so request and response events share it.
                string adEnvReqUniqId = GetAdEnvReqUniqId();
                Dictionary<string, string> mapEnv = GetMapEnv(adEnvReqUniqId);

                // This context is handed to GetSlotAd, GetAd, AdEnvReqUniqIdHandle and
                // OnFunnelRspTrack in the callback; it describes the slot and carries the shared
                // request id.
                var context = new Dictionary<string, object>
                {
                    { "slotCode", imps.slotCode },
                    { "slotCnt", imps.slotCnt },
                    { "adShowType", imps.id },
                    { "adenvReqUniqId", adEnvReqUniqId }
                };

                // GetAdReq builds the common request from the caller's info; imps and env are
                // assigned afterwards, so anything it put in those two fields is replaced.
                var adReqInfo = GetAdReq(reqInfo.AdvReqInfo);
                adReqInfo.imps = lstImp;
                adReqInfo.env = mapEnv;

                // The callback receives the raw response and reads imps, context, adEnvReqUniqId
                // and reqInfo from this call.
                var sendInfo = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(adReqInfo, "adui", "queryAd"),
                    OnCallRsp = (obj) =>
                   {
                       // Created before the try so the finally block can post it on every path.
                       // When no ad is found or parsing throws, an empty message without a TraceId
                       // still goes out.
                       var bigCardInfo = new AdvertiseBigCardMsg();

                       try
                       {
                           var adSlotInfo = GetSlotAd(imps.id, context, obj);
                           var ad = GetAd(imps.id, context, adSlotInfo);
                           if (ad == null)
                           {
                               // Returning here still runs the finally block, so the empty message
                               // is posted and no success response is tracked.
                               return;
                           }
                           var adInfo = GetAdvertiseInfo(imps, ad, adEnvReqUniqId);
                           if (reqInfo.AdvReqInfo != null)
                           {
                               // Copies the anchor pid from the original request onto the ad info
                               // when request info was supplied.
                               adInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
                           }
                           var adVideoInfo = GetAdvertiseVideoInfo(ad);

                           bigCardInfo.AdvInfo = adInfo;
                           bigCardInfo.AdvVideoInfo = adVideoInfo;
                           bigCardInfo.TraceId = reqInfo.TraceId;
                           bigCardInfo.QrCodeInfo = GetAdvertiseQrCodeInfo(imps.id, ad.extra);
                           bigCardInfo.SoundInfo = GetBannerSoundInfo();

                           //记录请求信息
                           AdEnvReqUniqIdHandle(ad.extra, context);

                           // The success response is tracked only after the message fields and the
                           // extra-data handling are done. An exception before this point is
                           // tracked as a failure instead.
                           OnFunnelRspTrack(adSlotInfo, context, (int)TrackRetStatus.Suc, "");
                       }
                       catch (Exception ex)
                       {
                           // On failure the slot info is unknown, so null is passed along with the
                           // full exception text.
                           OnFunnelRspTrack(null, context, (int)TrackRetStatus.Fail, "Exception: " + ex.ToString());
                           LogUtils.Error("Advertise", ex.Message);
                       }
                       finally
                       {
                           // Posted on every path, including the early return when no ad is found
                           // and after an exception.
                           MsgService.PostMsg(bigCardInfo);
                       }
                   }
                };

                //漏斗请求_针对调广告sdk的请求
                var track = new Dictionary<string, object>
                {
                    { "track_type", (int)ETrackType.Req },
                    { "slot_cnt", imps.slotCnt },
                    { "slot_code", imps.slotCode },
                    { "show_type", imps.id },
                    { "adenv_req_uniq_id", adEnvReqUniqId }
                };

                // Records the request stage of the funnel with the same slot fields and request id
                // as the context, before the packet is sent.
                OnFunnelTrack(track);

                // The reply is handled by OnCallRsp above; an exception while building or sending
                // is only logged by the outer catch.
                NetService.Instance.Req(sendInfo);
                LogUtils.Log("Advertise", "QueryAd_BigCardReq start", 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        /// <summary>
        /// Queries several slots in one request, one impression per entry in reqInfo.info. It
        /// answers with a single AdvertiseBcAndHcMsg that carries a big-card part and a
        /// homepage-card part.
        /// </summary>
        private void QueryAd_HomepageHeaderReq(HomepageHeaderReq reqInfo)
        {
            try
            {
                // A null request, a null list or an empty list is logged, and nothing is sent or
                // tracked.
                if (reqInfo == null || reqInfo.info == null || reqInfo.info.Count <= 0)
                {
                    LogUtils.Error("Advertise", "QueryAd_HomepageHeaderReq error, rsp is null.");
                    return;
                }

                var vImps = new List<Imp>();
                // Copies each entry's id, slot count and slot code into an Imp, keeping the order
                // of reqInfo.info.
                for (var i = 0; i < reqInfo.info.Count; i++)
                {
                    var imp = new Imp
                    {
                        id = reqInfo.info[i].iId,
                        slotCnt = reqInfo.info[i].iSlotCnts,
                        slotCode = reqInfo.info[i].sSlotCodes,
                    };
                    if (imp != null)
                    {
                        vImps.Add(imp);
                    }
                }

                string adEnvReqUniqId = GetAdEnvReqUniqId();
                Dictionary<string, string> mapEnv = GetMapEnv(adEnvReqUniqId);

                // contexts[i] belongs to vImps[i]. The callback indexes both lists with the same
                // i, so they must keep the same length and order.
                var contexts = new List<Dictionary<string, object>>();
                for (var i = 0; i < vImps.Count; i++)
                {
                    contexts.Add(new Dictionary<string, object>()
                    {
                        { "slotCode", vImps[i].slotCode },
                        { "slotCnt", vImps[i].slotCnt },
                        { "adShowType", vImps[i].id },
                        { "adenvReqUniqId", adEnvReqUniqId }
                    });
                }

                var adReqInfo = GetAdReq(reqInfo.AdvReqInfo);
                // All impressions go into one queryAd request and share one env map and request
                // id.
                adReqInfo.imps = vImps;
                adReqInfo.env = mapEnv;

                // Copied into a local so the callback echoes this request id back in the combined
                // message.
                var iReqId = reqInfo.iReqId;

                var sendInfo = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(adReqInfo, "adui", "queryAd"),
                    OnCallRsp = (obj) =>
                   {
                       // All three messages exist before the try, so the finally block posts the
                       // combined message even when no slot returned an ad.
                       var bigCardInfo = new AdvertiseBigCardMsg();
                       var homepageCardInfo = new AdvertiseHomepageCardMsg();
                       var msgBCAndHCInfo = new AdvertiseBcAndHcMsg();
                       msgBCAndHCInfo.iReqId = iReqId;
                       homepageCardInfo.TraceId = reqInfo.TraceId;
                       bigCardInfo.TraceId = reqInfo.TraceId;

                       try
                       {
                           // Each impression is parsed on its own from the same response. A slot
                           // with no ads is skipped and leaves its part of the message unset.
                           for (var i = 0; i < vImps.Count; i++)
                           {
                               var slotAd = GetMultiSlotAd(vImps[i].id, contexts[i], obj);
                               var lstAd = GetMultiAd(vImps[i].id, contexts[i], slotAd);
                               if (lstAd == null || lstAd.Count <= 0)
                               {
                                   continue;
                               }

                               // A slot can return several ads; each one is converted, routed by
                               // show-type id, has its extra data recorded and gets a success
                               // response tracked.
                               foreach (var ad in lstAd)
                               {
                                   var adInfo = GetAdvertiseInfo(vImps[i], ad, adEnvReqUniqId);
                                   if (reqInfo.AdvReqInfo != null)
                                   {
                                       adInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
                                   }
                                   var adVideoInfo = GetAdvertiseVideoInfo(ad);
                                   // Only show type 18 fills the big-card part, and later ads
                                   // overwrite earlier ones. Example: ads A then B for id 18 leave
                                   // B in bigCardInfo.
                                   if (vImps[i].id == 18)
                                   {
                                       bigCardInfo.AdvInfo = adInfo;
                                       bigCardInfo.AdvVideoInfo = adVideoInfo;
                                       bigCardInfo.QrCodeInfo = GetAdvertiseQrCodeInfo(vImps[i].id, ad.extra);
                                       bigCardInfo.SoundInfo = GetBannerSoundInfo();
                                   }
                                   // Show type 8 appends to a list created on first use, so
                                   // HomepageCardMsgVec stays null when no such ad arrives. Ads
                                   // with ids other than 18 and 8 are tracked but not put in the
                                   // message.
                                   if (vImps[i].id == 8)
                                   {
                                       if (homepageCardInfo.HomepageCardMsgVec == null) homepageCardInfo.HomepageCardMsgVec = new List<HomepageCardMsg>();
                                       homepageCardInfo.HomepageCardMsgVec.Add(new HomepageCardMsg()
                                       {
                                           AdvInfo = adInfo,
                                           AdvVideoInfo = adVideoInfo,
                                           QrCodeInfo = GetAdvertiseQrCodeInfo(vImps[i].id, ad.extra)
                                       });
                                   }

                                   //记录请求信息
                                   AdEnvReqUniqIdHandle(ad.extra, contexts[i]);

                                   //返回
                                   OnFunnelRspTrack(slotAd, contexts[i], (int)TrackRetStatus.Suc, "");
                               }
                           }
                       }
                       catch (Exception ex)
                       {
                           // An exception stops processing of the remaining impressions and ads.
                           // Whatever was filled before it is still posted by the finally block.
                           LogUtils.Error("Advertise", ex.Message);
                       }
                       finally
                       {
                           //管控需要返回json格式Ad信息
                           msgBCAndHCInfo.tBigCardMsg = bigCardInfo;
                           // Both parts are attached even when empty, and each already carries the
                           // request's TraceId set before the try.
                           msgBCAndHCInfo.tHomepageCardMsg = homepageCardInfo;
                           MsgService.PostMsg(msgBCAndHCInfo);
                       }
                   }
                };
                //漏斗请求_针对调广告sdk的请求
                for (var i = 0; i < vImps.Count; i++)
                {
                    // One request funnel event per impression, each carrying the shared request
                    // id.
                    var track = new Dictionary<string, object>
                    {
                        { "track_type", (int)ETrackType.Req },
                        { "slot_cnt", vImps[i].slotCnt },
                        { "slot_code", vImps[i].slotCode },
                        { "show_type", vImps[i].id },
                        { "adenv_req_uniq_id", adEnvReqUniqId }
                    };
                    OnFunnelTrack(track);
                }
                // A single network request carries every impression built above.
                NetService.Instance.Req(sendInfo);
                LogUtils.Log("Advertise", "QueryAd_HomepageHeaderReq start", 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the homepage query but for live-page slots. Only show type 9 is collected,
        /// into one AdvertiseLivepageCardMsg that echoes TraceId and iReqId.
        /// </summary>
        private void QueryAd_LivepageHeaderReq(LivepageHeaderReq reqInfo)
        {
            try
            {
                // A null request, a null list or an empty list is logged, and nothing is sent or
                // tracked.
                if (reqInfo == null || reqInfo.info == null || reqInfo.info.Count <= 0)
                {
                    LogUtils.Error("Advertise", "QueryAd_LivepageHeaderReq error, rsp is null.");
                    return;
                }

                var vImps = new List<Imp>();
                for (var i = 0; i < reqInfo.info.Count; i++)
                {
                    var imp = new Imp
                    {
                        id = reqInfo.info[i].iId,
                        slotCnt = reqInfo.info[i].iSlotCnts,
                        slotCode = reqInfo.info[i].sSlotCodes,
                    };
                    if (imp != null)
                    {
                        vImps.Add(imp);
                    }
                }

                string adEnvReqUniqId = GetAdEnvReqUniqId();
                Dictionary<string, string> mapEnv = GetMapEnv(adEnvReqUniqId);

                var contexts = new List<Dictionary<string, object>>();
                for (var i = 0; i < vImps.Count; i++)
                {
                    contexts.Add(new Dictionary<string, object>()
                    {
                        { "slotCode", vImps[i].slotCode },
                        { "slotCnt", vImps[i].slotCnt },
                        { "adShowType", vImps[i].id },
                        { "adenvReqUniqId", adEnvReqUniqId }
                    });
                }

                var adReqInfo = GetAdReq(reqInfo.AdvReqInfo);
                adReqInfo.imps = vImps;
                adReqInfo.env = mapEnv;

                var sendInfo = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(adReqInfo, "adui", "queryAd"),
                    OnCallRsp = (obj) =>
                   {
                       // TraceId and iReqId are set before the try, so even an empty message
                       // posted by the finally block can be matched to its request.
                       var livepageInfo = new AdvertiseLivepageCardMsg();
                       livepageInfo.TraceId = reqInfo.TraceId;
                       livepageInfo.iReqId = reqInfo.iReqId;

                       try
                       {
                           // contexts[i] pairs with vImps[i] exactly as they were built above.
                           for (var i = 0; i < vImps.Count; i++)
                           {
                               var slotAd = GetMultiSlotAd(vImps[i].id, contexts[i], obj);
                               var lstAd = GetMultiAd(vImps[i].id, contexts[i], slotAd);
                               if (lstAd == null || lstAd.Count <= 0)
                               {
                                   continue;
                               }

                               foreach (var ad in lstAd)
                               {
                                   var adInfo = GetAdvertiseInfo(vImps[i], ad, adEnvReqUniqId);
                                   if (reqInfo.AdvReqInfo != null)
                                   {
                                       adInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
                                   }
                                   var adVideoInfo = GetAdvertiseVideoInfo(ad);
                                   
                                   // Ads from slots with any other show type are still recorded
                                   // and tracked but not added to the message. The list stays null
                                   // until the first id-9 ad.
                                   if (vImps[i].id == 9)
                                   {
                                       if (livepageInfo.LivepageCardMsgVec == null) livepageInfo.LivepageCardMsgVec = new List<LivepageCardMsg>();
                                       livepageInfo.LivepageCardMsgVec.Add(new LivepageCardMsg()
                                       {
                                           AdvInfo = adInfo,
                                           AdvVideoInfo = adVideoInfo,
                                           QrCodeInfo = GetAdvertiseQrCodeInfo(vImps[i].id, ad.extra)
                                       });
                                   }

                                   //记录请求信息
                                   AdEnvReqUniqIdHandle(ad.extra, contexts[i]);
                                   
                                   //返回
                                   OnFunnelRspTrack(slotAd, contexts[i], (int)TrackRetStatus.Suc, "");
                               }
                           }
                       }
                       catch (Exception ex)
                       {
                           // Only logs the error; funnel responses already tracked for earlier ads
                           // remain, and the partial message is still posted.
                           LogUtils.Error("Advertise", ex.Message);
                       }
                       finally
                       {
                           MsgService.PostMsg(livepageInfo);
                       }
                   }
                };
                //漏斗请求_针对调广告sdk的请求
                for (var i = 0; i < vImps.Count; i++)
                {
                    var track = new Dictionary<string, object>
                    {
                        { "track_type", (int)ETrackType.Req },
                        { "slot_cnt", vImps[i].slotCnt },
                        { "slot_code", vImps[i].slotCode },
                        { "show_type", vImps[i].id },
                        { "adenv_req_uniq_id", adEnvReqUniqId }
                    };
                    OnFunnelTrack(track);
                }
                NetService.Instance.Req(sendInfo);
                LogUtils.Log("Advertise", "QueryAd_LivepageHeaderReq start", 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        /// <summary>
        /// Single-slot query like the big card, but the slot id, count and code come from the
        /// request. The reply is posted as an AdvertiseNotifyPopupMsg.
        /// </summary>
        private void QueryAd_NotifyPopupReq(NotifyPopupReq reqInfo)
        {
            try
            {
                // A null request is logged and dropped before any id is generated or any funnel
                // event is recorded.
                if (reqInfo == null)
                {
                    LogUtils.Error("Advertise", "QueryAd_NotifyPopupReq error, rsp is null.");
                    return;
                }

                var imps = new Imp
                {
                    id = reqInfo.iId,
                    slotCnt = reqInfo.iSlotCnts,
                    slotCode = reqInfo.sSlotCodes,
                };
                var lstImp = new List<Imp>() { imps };

                var adEnvReqUniqId = GetAdEnvReqUniqId();
                Dictionary<string, string> mapEnv = GetMapEnv(adEnvReqUniqId);

                var context = new Dictionary<string, object>
                {
                    { "slotCode", imps.slotCode },
                    { "slotCnt", imps.slotCnt },
                    { "adShowType", imps.id },
                    { "adenvReqUniqId", adEnvReqUniqId }
                };

                var adReqInfo = GetAdReq(reqInfo.AdvReqInfo);
                adReqInfo.imps = lstImp;
                adReqInfo.env = mapEnv;

                var sendInfo = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(adReqInfo, "adui", "queryAd"),
                    OnCallRsp = (obj) =>
                    {
                        // Posted by the finally block on every path. It keeps a null TraceId when
                        // no ad is found or parsing fails, because TraceId is set only after an ad
                        // is found.
                        var notifyInfo = new AdvertiseNotifyPopupMsg();

                        try
                        {
                            var adSlotInfo = GetSlotAd(imps.id, context, obj);
                            var ad = GetAd(imps.id, context, adSlotInfo);
                            if (ad == null)
                            {
                                // The finally block still posts the empty notify message.
                                return;
                            }

                            var adInfo = GetAdvertiseInfo(imps, ad, adEnvReqUniqId);
                            if (reqInfo.AdvReqInfo != null)
                            {
                                adInfo.RoomPid = reqInfo.AdvReqInfo.AnchorPid;
                            }
                            var adVideoInfo = GetAdvertiseVideoInfo(ad);

                            notifyInfo.AdvInfo = adInfo;
                            notifyInfo.AdvVideoInfo = adVideoInfo;
                            notifyInfo.TraceId = reqInfo.TraceId;
                            notifyInfo.QrCodeInfo = GetAdvertiseQrCodeInfo(imps.id, ad.extra);
                            notifyInfo.SoundInfo = GetBannerSoundInfo();

                            //记录请求信息
                            AdEnvReqUniqIdHandle(ad.extra, context);

                            OnFunnelRspTrack(adSlotInfo, context, (int)TrackRetStatus.Suc, "");
                        }
                        catch (Exception ex)
                        {
                            // Failure is tracked with a null slot and the full exception text.
                            OnFunnelRspTrack(null, context, (int)TrackRetStatus.Fail, "Exception: " + ex.ToString());
                            LogUtils.Error("Advertise", ex.Message);
                        }
                        finally
                        {
                            MsgService.PostMsg(notifyInfo);
                        }
                    }
                };

                //漏斗请求_针对调广告sdk的请求
                var track = new Dictionary<string, object>
                {
                    { "track_type", (int)ETrackType.Req },
                    { "slot_cnt", imps.slotCnt },
                    { "slot_code", imps.slotCode },
                    { "show_type", imps.id },
                    { "adenv_req_uniq_id", adEnvReqUniqId }
                };

                // Request funnel event for the single slot, recorded before the packet is sent.
                OnFunnelTrack(track);

                NetService.Instance.Req(sendInfo);
                LogUtils.Log("Advertise", "QueryAd_NotifyPopupReq start", 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        /// <summary>
        /// Shows sToast as a Success-type toast inside the action passed to FastInvokeOnUIAsync;
        /// any exception thrown while showing it is caught and logged there. OnRspAwardAdTask also
        /// uses it for its fallback text, which therefore appears as Success too.
        /// </summary>
        public void ShowToast(string sToast)
        {
            BelvaTra.UI.Helper.FastInvokeOnUIAsync(() =>
            {
                try
                {
                    BelvaTra.MsgBox.MsgBoxService.ShowToast(new BelvaTra.MsgBox.ToastOption()
                    {
                        ToastType = BelvaTra.MsgBox.ToastType.Success,
                        ToastText = sToast,
                    });
                }
                catch (Exception e)
                {
                    LogUtils.Error("Advertise", "广告领取奖励：" + e.ToString());
                }
                
            });
        }

        /// <summary>
        /// 任务奖励
        /// </summary>
        /// <param name="reqInfo"></param>
        private void AwardAdTask(AdAwardTaskReq reqInfo)
        {
            // Sends one awardADTask request for the given business, task and ad; the reply goes to
            // OnRspAwardAdTask.
            try
            {
                if (reqInfo == null)
                {
                    LogUtils.Error("Advertise", "awardADTask error, rsp is null.");
                    return;
                }

                // iOpType 0 and iRoundLoopStart 1 are fixed. The user id comes from FXService, and
                // the business, task and ad ids come from the request.
                ZENTERIX.AwardADTaskReq awardADTaskReq = new ZENTERIX.AwardADTaskReq()
                {
                    tId = FXService.Instance.UserId(false),
                    iBusiness = reqInfo.iBusiness,
                    sTaskId = reqInfo.TaskId,
                    iOpType = 0,
                    sADuuid = reqInfo.ADuUid,
                    iRoundLoopStart = 1,
                };
                TafReq sendInfo = new TafReq();
                sendInfo.reqPack = WupHelper.MakeupPacket(awardADTaskReq, "wupui", "awardADTask");

                //赋值
                sendInfo.OnCallRsp = OnRspAwardAdTask;

                // The ids are carried as strings because OnRspAwardAdTask reads these exact keys
                // back and parses iBusiness and iReqId with int.Parse. Renaming a key or changing
                // a format breaks that handler.
                Dictionary<string, string> reqContext = new Dictionary<string, string>() {
                        { "iBusiness", reqInfo.iBusiness.ToString() },
                        { "sTaskId", reqInfo.TaskId },
                         { "sAdId", reqInfo.ADuUid },
                        { "iReqId", reqInfo.iReqId.ToString() },
                };
                sendInfo.reqContext = reqContext;
                NetService.Instance.Req(sendInfo);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

    

        /// <summary>
        /// Handles the award reply. It picks toast text from the awarded items, posts
        /// ADAwardRspInfo across processes, and shows exactly one toast from the finally block.
        /// </summary>
        private void OnRspAwardAdTask(TafRsp obj)
        {
            // Fallback text, shown when the call fails, the reply cannot be decoded, iCode is
            // non-zero, or no awarded key has a display name.
            var toastText = "奖励已被领光了";
            try
            {
                // A transport failure, a missing body or a non-zero return code ends here.
                // ADAwardRspInfo is not posted, but the fallback toast still is.
                if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogUtils.Error("Advertise", string.Format("awardADTask fail, obj.iSuccess:{0}, obj.rspPack == null:{1}, obj.retCode={2}", obj.iSuccess, obj.rspPack == null, obj.retCode));
                    return;
                }

                // A reply that decodes to null is logged and handled like a failure: only the
                // fallback toast is shown.
                var rsp = WupHelper.PacketToResp<ZENTERIX.AwardADTaskRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogUtils.Error("Advertise", string.Format("awardADTask fail, rsp == null"));
                    return;
                }

                StringBuilder strAward = new StringBuilder();
                if (rsp.iCode == 0)
                {
                    StringBuilder toastTemp = new StringBuilder();
                    // Each award entry maps a key to an amount, and only the five keys listed
                    // below get a display name. Example: entries {4: 10, 99: 3} give the toast
                    // part "<name for 4>*10", while key 99 goes only into strAward.
                    foreach (var item in rsp.mAward)
                    {
                        string strIndex = "";
                        switch (item.Key)
                        {
                            case 4: strIndex = "虎粮"; break;
                            case 8: strIndex = "银豆"; break;
                            case 2001001: strIndex = "积分"; break;
                            case 2001002: strIndex = "经验"; break;
                            case 2001007: strIndex = "虎牙币"; break;
                        }
                        if (!string.IsNullOrEmpty(strIndex))
                        {
                            if (toastTemp.Length > 0) toastTemp.Append(",");
                            toastTemp.Append(string.Format("{0}*{1}", strIndex, item.Value));
                        }
                        if (strAward.Length > 0) strAward.Append(",");
                        strAward.Append(string.Format("{0}*{1}", item.Key, item.Value));
                    }

                    // The suffix is appended only when at least one named item was found;
                    // otherwise the fallback text stays.
                    if (toastTemp.Length > 0)
                    {
                        toastTemp.Append("已到账，请到包裹中查看");
                        toastText = toastTemp.ToString();
                    }
                }

                // Reads back the ids that AwardAdTask stored. The message is posted after the
                // toast text is chosen but before the toast is shown.
                var reqContext = obj.reqContext as Dictionary<string, string>;
                // Posted in CROSS_PROCESS mode whenever the reply decoded, even when iCode is
                // non-zero.
                MsgService.PostMsg(new PriviZa.WXGame.ADAwardRspInfo()
                {
                    iBusiness = int.Parse(reqContext["iBusiness"]),
                    sTaskId = reqContext["sTaskId"],
                    sAdId = reqContext["sAdId"],
                    iReqId = int.Parse(reqContext["iReqId"]),
                }, MsgBusCrossMode.CROSS_PROCESS);

                LogUtils.Log("Advertise", "awardADTask finish, " + toastText, 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
            finally
            {
                // Runs on every path, including early returns and exceptions, so each call of this
                // handler shows exactly one toast.
                ShowToast(toastText);
            }
        }

        /// <summary>
        /// 获取任务
        /// </summary>
        /// <param name="reqInfo"></param>
        private void GetAdTask(AdTaskBatchReq reqInfo)
        {
            // Builds one batch request with an entry per adTaskReqs item, keyed by iBusiness.
            // Award parameters are added from the ad's stored extra data when it is found.
            try
            {
                if (reqInfo == null || reqInfo.adTaskReqs == null)
                {
                    LogUtils.Error("Advertise", "getADTask error, rsp is null.");
                    return;
                }

                ZENTERIX.GetADTaskBatchReq getAdTaskBatchReq = new ZENTERIX.GetADTaskBatchReq();
                getAdTaskBatchReq.mpReqList = new Dictionary<int, ZENTERIX.GetADTaskReq>();
                getAdTaskBatchReq.tId = FXService.Instance.UserId(false);

                // For each iBusiness, holds the serialized incoming task request and the award
                // params sent with it; this becomes reqContext for OnRspGetAdTask.
                Dictionary<int, Tuple<byte[], Dictionary<string, string>>> tmpContext = new Dictionary<int, Tuple<byte[], Dictionary<string, string>>>();
                // iBusiness is the key in both tmpContext and mpReqList, so two items with the
                // same iBusiness make Dictionary.Add throw. The outer catch then logs it and no
                // batch is sent.
                foreach (var adTaskReq in reqInfo.adTaskReqs)
                {
                    //由调用者保证一个iBusiness对应一个TaskId + AdvUuid，只会对应一个广告
                    //调用者保证到顶，不然这里又可以设计成不需要传AdvUuid，通过TaskId到Advertise服务缓存中反查AdvUuid。
                    Dictionary<string, string> extra = GetAdExtraByAdId(adTaskReq.AdvUuid);

                    ZENTERIX.GetADTaskReq getAdTaskReq = new ZENTERIX.GetADTaskReq()
                    {
                        tId = FXService.Instance.UserId(false),
                        iBusiness = adTaskReq.iBusiness,
                        sTaskId = adTaskReq.sTaskId,
                        iOpType = 0,
                        iRoundLoopStart = 1,
                    };

                    // When no extra is found, mpAdAwardParam is not assigned here, but the task is
                    // still added to the batch and to tmpContext.
                    if (extra != null)
                    {
                        bool isHyCoin = false;
                        // Landing type 2 marks the ad as a candidate; the flag is cleared below if
                        // the ad has no WeChat app JSON.
                        if (GetAdLandingType(extra) == 2)
                        {
                            isHyCoin = true;
                        }

                        string sWaWxAppJson = GetWxAdAppJson(extra);
                        int iOpenWxGameMode = 0;
                        if (string.IsNullOrEmpty(sWaWxAppJson))
                        {
                            //没有微游戏
                            isHyCoin = false;
                        }
                        else
                        {
                            // Malformed JSON makes Deserialize throw, which the outer catch turns
                            // into a logged error with no batch sent.
                            var mWxApp = JsonSerializer.Deserialize<Dictionary<string, object>>(sWaWxAppJson);
                            if (mWxApp != null && mWxApp.ContainsKey("openWxGameMode"))
                            {
                                // If the value does not parse, TryParse leaves iOpenWxGameMode at
                                // 0.
                                int.TryParse(mWxApp["openWxGameMode"].ToString(), out iOpenWxGameMode);
                            }
                        }
                        //客户端是否可以安装微信
                        var isWxInstalled = Advertise.WeChatGame.AppletGameHelper.Instance.IsWxSdkCanInstall();
                        //是否登录了微信
                        var isLoginWechat = Advertise.WeChatGame.AppletGameHelper.Instance.IsLoginWeChat();
                        //拉起小程序还是游戏
                        string sProgramType = "";
                        if (extra.ContainsKey("programType"))
                        {
                            sProgramType = extra["programType"].ToString();
                        }
                        // A missing extensionType counts as empty, which never equals "1" in the
                        // check below.
                        string _isExtensionType = (extra.ContainsKey("extensionType")) ? extra["extensionType"] : "";
                        bool _isWXGameinstalled = false;
                        // Only programType "2" depends on the WeChat state. Open mode 2 forces
                        // false; otherwise the flag is true only when WeChat is installable and
                        // not logged in. Any other programType, including a missing one, sets it
                        // true.
                        if (sProgramType == "2")
                        {
                            if(iOpenWxGameMode == 2)
                            {
                                _isWXGameinstalled = false;
                            }
                            else
                            {
                                _isWXGameinstalled = !isLoginWechat && isWxInstalled;
                            }
                        }
                        else
                        {
                            _isWXGameinstalled = true;
                        }
                        getAdTaskReq.mpAdAwardParam = new Dictionary<string, string>();
                        // All four conditions must hold for "1". Example: programType "1" (flag
                        // true), extensionType "1", landing type 2 with non-empty app JSON and
                        // HyCoinExperience true give "1"; the same ad with programType "2" and
                        // openWxGameMode 2 gives "0".
                        getAdTaskReq.mpAdAwardParam["is_hyc_inspire"] = (_isExtensionType == "1" && _isWXGameinstalled && isHyCoin && Advertise.WeChatGame.AppletGameHelper.Instance.HyCoinExperience) ? "1" : "0";


                        // ad_award_info is passed through unchanged when the extra data has it.
                        if (extra.ContainsKey("ad_award_info"))
                        {
                            getAdTaskReq.mpAdAwardParam["ad_award_info"] = extra["ad_award_info"];
                            LogUtils.Log("Advertise", string.Format("iBusiness:{0}, taskId:{1}, ad_award_info:{2}", adTaskReq.iBusiness, adTaskReq.sTaskId, extra["ad_award_info"]));
                        }

                        // is_hyc_inspire was set just above on this path, so this lookup always
                        // finds it.
                        LogUtils.Log("Advertise", string.Format("iBusiness:{0}, taskId:{1}, is_hyc_inspire:{2}", adTaskReq.iBusiness, adTaskReq.sTaskId, getAdTaskReq.mpAdAwardParam["is_hyc_inspire"]));

                    }
                    else
                    {
                        LogUtils.Error("Advertise", string.Format("iBusiness:{0}, taskId:{1}, id={2},找不到extra", adTaskReq.iBusiness, adTaskReq.sTaskId, adTaskReq.sAdId));
                    }
                    // Stores the incoming task request in serialized form next to its award
                    // params, under the same iBusiness key used in the batch.
                    tmpContext.Add(adTaskReq.iBusiness, new Tuple<byte[], Dictionary<string, string>>(WupHelper.RespToBytes(adTaskReq), getAdTaskReq.mpAdAwardParam));
                    getAdTaskBatchReq.mpReqList.Add(adTaskReq.iBusiness, getAdTaskReq);

                    //界面类型
                    LogUtils.Log("Advertise", string.Format("recv AdTaskBatchReq, 广告位置：{0}", (EAdvertiseType)adTaskReq.ReqAdvType));
                }

                // The whole batch goes out as one getADTaskBatch request; the reply is handled by
                // OnRspGetAdTask with tmpContext as its reqContext.
                TafReq sendInfo = new TafReq();
                sendInfo.reqPack = WupHelper.MakeupPacket(getAdTaskBatchReq, "wupui", "getADTaskBatch");

                //赋值
                sendInfo.OnCallRsp = OnRspGetAdTask;

                sendInfo.reqContext = tmpContext;
                NetService.Instance.Req(sendInfo);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }
        #endregion
    }
}
