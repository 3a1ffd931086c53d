/*
 * Links the host client to a separate web child process through a named-pipe SignalServer.
 * StartProcess sets up message-bus listeners, starts the server and, when asked to, launches the
 * child with the pipe name in its command line. Messages from the child go through OnRecvCrossMsg
 * into one of four paths: a readiness handshake, route changes, raw service requests relayed
 * through NetService, and keyed JSON requests handled by DispatchJson. Replies go back through
 * m_epipeServer; JSON answers copy the request's iReqId and relayed service answers restore the
 * page's RequestId so the page can pair them. Handlers share the last reported route, a paging
 * context per feed, the rank-group flags, a lazily loaded advertise plugin and a one-time login
 * wait handle.
 */
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using ELCrossMsg;
using DaldeVio.Module.Advertise.ViewModel;
using DaldeVio.TitleBar.Setting.ViewModel;
using DaldeVio.Web2.Models;
using DaldeVio.ViewModel;
using DaldeVio.Module.Watch;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Wup;
namespace DaldeVio.Web2
{
    /// <summary>
    /// Singleton that owns the pipe server and the handlers behind it. Callers must run
    /// StartProcess first: until then m_epipeServer is null, and every send written with ?. quietly
    /// does nothing.
    /// </summary>
    public class Web2Helper
    {
        /// <summary>
        /// The Lazy default mode runs the factory only once, even when several threads reach
        /// Instance together, so all callers get the same helper and the same pipe server.
        /// </summary>
        private static readonly Lazy<Web2Helper> Lazy =
            new Lazy<Web2Helper>(() => new Web2Helper());
        public static Web2Helper Instance => Lazy.Value;

        /// <summary>
        /// Name the server listens on and the name handed to the child. It is a fresh GUID per run
        /// when this class launches the child, and a fixed name otherwise.
        /// </summary>
        private string m_pipeName;
        /// <summary>
        /// Server end of the pipe. It stays null until StartProcess runs, which is why the senders
        /// below use ?. instead of checking first.
        /// </summary>
        private SignalServer m_epipeServer;
        /// <summary>
        /// Set at the very start of StartProcess, so a second call returns at once, including when
        /// the first call threw partway through.
        /// </summary>
        private bool m_inited;
        /// <summary>
        /// True while the online-rank global group is joined. RegisterOnLineRankGroup refuses when
        /// it is set and UnRegisterOnLineRankGroup refuses when it is clear, so repeated page
        /// requests never stack joins.
        /// </summary>
        private bool _bHaveRegisterOnLineRank;
        /// <summary>
        /// Same role as the online-rank flag, for the vip-bar group handled by RegisterVipRankGroup
        /// and UnRegisterVipRankGroup.
        /// </summary>
        private bool _bHaveRegisterVipRank;
        /// <summary>
        /// Advertise plugin, loaded on first need by ReqHeaderAd, ReqBannerAd or
        /// GetAdvertiseMapExtInfo. A failed load leaves it null, so the next caller tries the load
        /// again.
        /// </summary>
        private IModulePlugin _advPlugin;
        /// <summary>
        /// Home-page load flag; no code in this class reads or writes it.
        /// </summary>
        private bool _loadedHomepage;

        // 添加属性以获取父指针
        public Action<nint> HandlerSetWndParent { get; set; }
        /// <summary>
        /// Raised for the page's "watchfullscreen" key. The host decides what entering full screen
        /// means.
        /// </summary>
        public Action HandlerEnterFullScreen { get; set; }
        /// <summary>
        /// Raised for the page's "watchexitfull" key, the counterpart of HandlerEnterFullScreen.
        /// </summary>
        public Action HandlerExitFullScreen { get; set; }
        /// <summary>
        /// Window handle that the child reports in its Ready message. It is kept so
        /// SetWndParentHandleOk can hand it to the host again later; it stays zero before Ready.
        /// </summary>
        private nint m_web2Handle = IntPtr.Zero;
        /// <summary>
        /// Starts the bridge once per process. bAppRun true means this class also launches the
        /// child executable and passes it the pipe details.
        /// </summary>
        public void StartProcess(bool bAppRun = false)
        {
            try
            {
                if (m_inited)
                {
                    return;
                }
                // The flag is set before any work, so a failure in the steps below still counts as
                // started and nothing retries the setup.
                m_inited = true;
                // The bus listeners and the advertise view model are set up before the pipe opens,
                // so the handlers they feed already exist by the time the child can connect and
                // send requests.
                InitMsgBus();
                AdvertiseVm.Instance.Init();
                // Launching the child gets a new GUID pipe name each run, so two client instances
                // don't collide. Without a launch the fixed name is used, and a child started some
                // other way must connect with that same name.
                if (bAppRun)
                {
                    m_pipeName = Guid.NewGuid().ToString();
                }
                else
                {
                    m_pipeName = "guid.exe.111";
                }

                
                m_epipeServer = new SignalServer();
                // The receive callback is assigned before Start, so a message that arrives right
                // after the server starts still reaches OnRecvCrossMsg.
                m_epipeServer.InvokeCrossMsg = OnRecvCrossMsg;
                m_epipeServer.Start(m_pipeName);
                if (bAppRun)
                {
                    // StartParams carries the pipe name and the host's log folder, so the child
                    // can connect and write logs to the same place.
                    var param = new StartParams()
                    {
                        sPipeName = m_pipeName,
                        sLogDir = LogUtils.GetLogDirPath()
                    };

                    // The params are serialized and base64 encoded. Base64 text has no spaces, so
                    // the whole block reaches the child as one argument even when the log path
                    // contains spaces.
                    var rlt = WupHelper.RspToBase64<StartParams>(param);
                    // The child executable lives in an External folder under the application's
                    // base directory.
                    var proc = System.AppDomain.CurrentDomain.BaseDirectory + @"External\huyapc.exe";
                    var process_info = new System.Diagnostics.ProcessStartInfo()
                    {
                        FileName = proc,
                        Arguments = rlt,
                        UseShellExecute = true
                    };
                    // The child is started after the server, so the pipe named in its arguments
                    // already has a listener when the child tries to connect.
                    Process.Start(process_info);
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Asks the child to show or hide its web window. Unlike most senders it also checks
        /// IsConnected, so a call made before the child has connected sends nothing.
        /// </summary>
        public void NoticeShowWnd(bool show = true)
        {
            if (m_epipeServer != null && m_epipeServer.IsConnected())
            {
                var showmsg = new MsgShowWebWnd();
                showmsg.bShow = show;
                m_epipeServer.SendAsync(showmsg, SecPackType.kSecPackType_ShowWebWnd);
            }
        }
        /// <summary>
        /// Entry point for every message from the child, chosen by iUri. URIs other than the four
        /// handled below are ignored, with no reply and no log.
        /// </summary>
        private void OnRecvCrossMsg(CrossMsg cross)
        {
            // Ready handshake. The child's window handle is decoded and handed to the host for
            // parenting, the log folder is sent, and the show request goes out last, once the
            // window has a parent.
            if (cross.iUri == (int)SecPackType.kSecPackType_Ready)
            {
                var rsp = WupHelper.ByteToResp<CrossReady>(cross.vData.ToArray());
                m_web2Handle = new nint(rsp.lWndHandle);
                HandlerSetWndParent?.Invoke(m_web2Handle);
                NotifyMsgInitLog();

                NoticeShowWnd(true);
            }
            else if (cross.iUri == (int)SecPackType.kSecPackType_GoWebRouter)
            {
                // A route change reported by the page. A payload that decodes to null is ignored.
                var msg = WupHelper.ByteToResp<MsgGoWebRouter>(cross.vData.ToArray());
                if (msg != null)
                {
                    RouterFromWebview2(msg);
                }
            }
            else if (cross.iUri == (int)SecPackType.kSecPackType_TafReq)
            {
                Console.WriteLine($"OnRecvCrossMsg .. {cross.iUri}  ");

                var req = WupHelper.ByteToResp<MsgTafReq>(cross.vData.ToArray());
                
                Req(req);
            }
            else if (cross.iUri == (int)SecPackType.kSecPackType_JsonReq)
            {
                System.Console.WriteLine($"kSecPackType_JsonReq {cross.iUri}");

                var msg = WupHelper.ByteToResp<JsonValueReq>(cross.vData.ToArray());
                DispatchJson(msg);
            }
        }
        /// <summary>
        /// Hands the stored child window handle to the host again. Before the Ready handshake the
        /// handle is zero and the call does nothing.
        /// </summary>
        public void SetWndParentHandleOk()
        {
            if (m_web2Handle != IntPtr.Zero)
            {
                HandlerSetWndParent?.Invoke(m_web2Handle);
            }
        }
        /// <summary>
        /// Bus handler that builds the answer to an "adreq" JSON request. The payload's big-card ad
        /// and each home-page card become one AdItem each, and the list is returned as a JSON array
        /// under key "adreq". With neither present the array is empty.
        /// </summary>
        private void _doAdvertiseBcAndHcMsg(List<byte> data)
        {
            try
            {
                var bc = WupHelper.ByteToResp<PriviZa.Rsp.AdvertiseBcAndHcMsg>(data.ToArray());
                var adItems = new List<AdItem>();

                // The big card is added only when both the card and its AdvInfo exist, so the ?.
                // on AdvInfo below always finds a value. Its video URL comes from the separate
                // AdvVideoInfo and may be null.
                if (bc != null && bc.tBigCardMsg != null && bc.tBigCardMsg.AdvInfo != null)
                {
                    adItems.Add(new AdItem
                    {
                        sAdId = bc.tBigCardMsg.AdvInfo?.Id,
                        iAdType = (int)PriviZa.EAdvertiseType.BannerCardReq,
                        iLandingType = (int)bc.tBigCardMsg.AdvInfo?.LandingType,
                        sSlotCode = bc.tBigCardMsg.AdvInfo?.SlotCode,
                        iSlotCnt = bc.tBigCardMsg.AdvInfo?.SlotCnt ?? 0,
                        iAdvPlatform = bc.tBigCardMsg.AdvInfo?.AdPlatform ?? 0,
                        iTemplateId = bc.tBigCardMsg.AdvInfo?.TemplateId ?? 0,
                        iElementId = bc.tBigCardMsg.AdvInfo?.ElementId ?? 0,
                        iTrackType = 0,
                        sTraceId = bc.tBigCardMsg.AdvInfo?.TraceId,
                        sRecommendTraceId = "",
                        sAdenvReqUniqId = bc.tBigCardMsg.AdvInfo?.AdEnvReqUniqId,
                        sPlayAmsJson = "",
                        sTitle = bc.tBigCardMsg.AdvInfo?.Title,
                        sBrand = bc.tBigCardMsg.AdvInfo?.Brand,
                        sAvatarUrl = bc.tBigCardMsg.AdvInfo?.IconUrl,
                        sImageUrl = bc.tBigCardMsg.AdvInfo?.ImageUrl,
                        sVideoUrl = bc.tBigCardMsg.AdvVideoInfo?.VideoUrl,
                        sLandingUrl = bc.tBigCardMsg.AdvInfo?.LandingUrl,
                        sActionText = bc.tBigCardMsg.AdvInfo?.ActionTxt,
                        sAdvUUid = bc.tBigCardMsg.AdvInfo?.AdvUuid,
                    });
                }

                // Home-page cards are added in list order after the big card, so the page receives
                // the big card first when there is one.
                if (bc != null && bc.tHomepageCardMsg != null &&
                    bc.tHomepageCardMsg.HomepageCardMsgVec != null &&
                    bc.tHomepageCardMsg.HomepageCardMsgVec.Count > 0)
                {
                    foreach (var item in bc.tHomepageCardMsg.HomepageCardMsgVec)
                    {
                        // Field mapping matches the big card, except that iAdType is
                        // HomePageCardReq and each value is read from the list entry.
                        adItems.Add(new AdItem
                        {
                            sAdId = item.AdvInfo?.Id,
                            iAdType = (int)PriviZa.EAdvertiseType.HomePageCardReq,
                            iLandingType = (int)item.AdvInfo?.LandingType,
                            sSlotCode = item.AdvInfo?.SlotCode,
                            iSlotCnt = item.AdvInfo?.SlotCnt ?? 0,
                            iAdvPlatform = item.AdvInfo?.AdPlatform ?? 0,
                            iTemplateId = item.AdvInfo?.TemplateId ?? 0,
                            iElementId = item.AdvInfo?.ElementId ?? 0,
                            iTrackType = 0,
                            sTraceId = item.AdvInfo?.TraceId,
                            sRecommendTraceId = "",
                            sAdenvReqUniqId = item.AdvInfo?.AdEnvReqUniqId,
                            sPlayAmsJson = "",
                            sTitle = item.AdvInfo?.Title,
                            sBrand = item.AdvInfo?.Brand,
                            sAvatarUrl = item.AdvInfo?.IconUrl,
                            sImageUrl = item.AdvInfo?.ImageUrl,
                            sVideoUrl = item.AdvVideoInfo?.VideoUrl,
                            sLandingUrl = item.AdvInfo?.LandingUrl,
                            sActionText = item.AdvInfo?.ActionTxt,
                            sAdvUUid = item.AdvInfo?.AdvUuid,
                        });
                    }
                }

                var options = new JsonSerializerOptions
                {
                    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                };

                var msg = new JsonValueRsp();
                // The id is copied from the bus payload, so the page can match this answer to the
                // "adreq" request that started it.
                msg.iReqId = bc.iReqId;
                msg.sKey = "adreq";
                msg.sValue = JsonSerializer.Serialize<List<AdItem>>(adItems, options);

               
                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }
        /// <summary>
        /// Sends a JSON answer that the caller has already built, unchanged. The caller must set
        /// iReqId and sKey so the page can match it.
        /// </summary>
        public void SendAdvertise(JsonValueRsp msg)
        {
            m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
        }

        /// <summary>
        /// Reads sArgs as a BeginLiving object and passes it to AdvertiseVm together with the
        /// request id. Parse errors are logged and nothing is answered from here.
        /// </summary>
        private void ReqEnterRoomAd(JsonValueReq req)
        {
            try
            {
                var beginLiving = JsonSerializer.Deserialize<BeginLiving>(req.sArgs);
                AdvertiseVm.Instance.SetAdvertise(beginLiving,req.iReqId);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Same pattern as ReqEnterRoomAd, but through SetRewardAdvertise for the reward-ad
        /// variant.
        /// </summary>
        private void ReqEnterRoomRewardAd(JsonValueReq req)
        {
            try
            {
                var beginLiving = JsonSerializer.Deserialize<BeginLiving>(req.sArgs);
                AdvertiseVm.Instance.SetRewardAdvertise(beginLiving,req.iReqId);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Expects sArgs to be a JSON array of slot codes and sends the plugin one
        /// HomepageHeaderReq as bus data. Example: ["a","b","c"] gives the entries (a, count 1,
        /// BannerCardReq), (b, count 1, HomePageCardReq) and (c, count 2, HomePageCardReq). An
        /// empty array throws on [0], and the empty catch drops the request.
        /// </summary>
        private void ReqHeaderAd(JsonValueReq req)
        {
            try
            {
                var adItems = new List<AdItem>();
                var slotcodesStr = JsonSerializer.Deserialize<string[]>(req.sArgs);
                var hsreq = new PriviZa.Req.HomepageHeaderReq();
                hsreq.iReqId = req.iReqId;
                hsreq.info = new List<PriviZa.Req.HomepageHeaderAdInfo>();
                hsreq.info.Add(new PriviZa.Req.HomepageHeaderAdInfo()
                {
                    iSlotCnts = 1,
                    sSlotCodes = slotcodesStr[0],
                    iId = (int)PriviZa.EAdvertiseType.BannerCardReq
                });
                adItems.Add(new AdItem { sSlotCode = slotcodesStr[0] });
                for (var i = 1; i < slotcodesStr.Length; i++)
                {
                    hsreq.info.Add(new PriviZa.Req.HomepageHeaderAdInfo()
                    {
                        iSlotCnts = i,
                        sSlotCodes = slotcodesStr[i],
                        iId = (int)PriviZa.EAdvertiseType.HomePageCardReq
                    });
                    adItems.Add(new AdItem { sSlotCode = slotcodesStr[i] });
                }

                // The trace id is the local time down to milliseconds, in
                // year-month-day_hour:minute:second:millisecond format.
                hsreq.TraceId = DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss:fff") ?? "";
                var msg = new PriviZa.AdvReqBusData();
                // The bus data names its payload by the request's full type name. The plugin's
                // input dictionary is keyed by the AdvReqBusData type name.
                msg.MsgBusName = hsreq.GetType().ToString();
                msg.vData = WupHelper.RespToBytes<PriviZa.Req.HomepageHeaderReq>(hsreq).ToList();

                var cfg = new Dictionary<string, object>()
                {
                    { typeof(PriviZa.AdvReqBusData).ToString(), msg }
                };

                // The plugin is loaded under _pluginLock on first use. A failed load is logged and
                // leaves _advPlugin null, so SetBusData below is skipped through ?. and the next
                // request tries again.
                if (_advPlugin == null)
                {
                    lock (_pluginLock)
                    {
                        _advPlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                    }
                    if (_advPlugin == null)
                    {
                        LogUtils.Error("Advertise", "load Zenterix.Advertise dll fail.");
                    }
                }
                _advPlugin?.SetBusData(cfg);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Expects a JSON object with "slotCnt" and "slotCode". slotCnt goes through ToString and
        /// int.Parse, so both the number 2 and the string "2" give 2. A missing key throws and is
        /// logged.
        /// </summary>
        private void ReqReward(JsonValueReq req)
        {
            try
            {
                var dci = JsonSerializer.Deserialize<Dictionary<string, object>>(req.sArgs);
                if (dci == null)
                {
                    return;
                }
                AdvertiseVm.Instance.QueryAd_Reward(req.iReqId,int.Parse(dci["slotCnt"].ToString()),dci["slotCode"].ToString());
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Wraps the page's AdvReq in a ChatTopBannerReq with Turn 1 and the request id, then hands
        /// it to the plugin as AdvReqBusData. A null parse result returns before the plugin is
        /// touched.
        /// </summary>
        private void ReqBannerAd(JsonValueReq req)
        {
            var areq = JsonSerializer.Deserialize<PriviZa.Req.AdvReq>(req.sArgs);
            if (areq == null)
            {
                return;
            }

            var bc = new PriviZa.Req.ChatTopBannerReq();
            bc.iReqId = req.iReqId;
            bc.Turn = 1;
            bc.AdvReqInfo = areq;
            var msg = new PriviZa.AdvReqBusData();
            msg.iReqId = req.iReqId;
            msg.MsgBusName = bc.GetType().ToString();
            msg.vData = WupHelper.RespToBytes<PriviZa.Req.ChatTopBannerReq>(bc).ToList();
            // ReqAdvType is set here, unlike ReqHeaderAd, which tells the plugin which ad kind the
            // wrapped bytes hold.
            msg.ReqAdvType = (int)PriviZa.EAdvertiseType.ChatTopBannerReq;
            if (_advPlugin == null)
            {
                lock (_pluginLock)
                {
                    _advPlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                }
                if (_advPlugin == null)
                {
                    LogUtils.Error("Advertise", "load Zenterix.Advertise dll fail.");
                }
            }

            var cfg = new Dictionary<string, object>()
            {
                { typeof(PriviZa.AdvReqBusData).ToString(), msg }
            };
            _advPlugin?.SetBusData(cfg);
        }

        /// <summary>
        /// Turns the page's ad trace JSON into an AdvertiseTrackNotice for the advertise plugin.
        /// iTraceType 1, 2 and 3 set IsHaiSeeReport to true, 5 sets it to false and adds play
        /// details, and any other value leaves it at its default. Parse errors fall into the empty
        /// catch and nothing is reported.
        /// </summary>
        private void AdReport(JsonValueReq req)
        {
            try
            {
                var rptJson = JsonSerializer.Deserialize<AdTraceJson>(req.sArgs);
                var rpt = new PriviZa.Report.AdvertiseTrackNotice();
                rpt.IsThirdReport = rptJson.bThirdReport;
                rpt.IsZenterixReport = rptJson.bIsZenterixReport;

                rpt.TrackType = rptJson.iTraceType;
                rpt.ShowType = rptJson.iShowType;
                rpt.Id = rptJson.adItem.sAdId;
                rpt.LandingUrl = rptJson.adItem.sLandingUrl;
                rpt.LandingType = (PriviZa.EAdLandingType)rptJson.adItem.iLandingType;
                rpt.TraceId = rptJson.adItem.sTraceId;
                rpt.TemplateId = rptJson.adItem.iTemplateId;
                rpt.ElementId = rptJson.adItem.iElementId;
                // The style block is created only when at least one of the three strings is
                // non-empty. AdTraceJson defaults them to "", so a page that omits all three
                // leaves NewAdHsReportInfo null.
                if (!string.IsNullOrEmpty(rptJson.sAdStyle) ||
                    !string.IsNullOrEmpty(rptJson.sAdClickArea) ||
                    !string.IsNullOrEmpty(rptJson.sAdCloseType)
                    )
                {
                    rpt.NewAdHsReportInfo = new PriviZa.Report.NewHsReportInfo()
                    {
                        AdStyle = rptJson.sAdStyle,
                        AdClickArea = rptJson.sAdClickArea,
                        CloseType = rptJson.sAdCloseType
                    };
                }

                rpt.slotCode = rptJson.adItem.sSlotCode;
                rpt.slotCnt = rptJson.adItem.iSlotCnt;
                rpt.adenvReqUniqId = rptJson.adItem.sAdenvReqUniqId;
                // The recommendation trace id is sent as UTF-8 bytes inside extra, and only when
                // it is non-empty.
                if (!string.IsNullOrEmpty(rptJson.adItem.sRecommendTraceId))
                {
                    rpt.extra = new Dictionary<string, byte[]>
                    {
                        {"recom_traceid", Encoding.UTF8.GetBytes(rptJson.adItem.sRecommendTraceId)}
                    };
                }
                // Type 1 also sets IsPersonalReport when the ad platform is 2.
                if (rptJson.iTraceType == 1)
                {
                    rpt.IsHaiSeeReport = true;
                    if(rptJson.adItem.iAdvPlatform == 2){
                        rpt.IsPersonalReport = true;
                    }
                }
                else if (rptJson.iTraceType == 5)
                {
                    rpt.IsHaiSeeReport = false;

                    // A play-info JSON is built only for platforms 1 and 3, with playStop choosing
                    // one of three fixed templates. Example: playProgress 40 with playStop 2 gives
                    // newPlayProgress "40", is_valid "0" and play_sound_over_type "3". playStop 3
                    // differs only in play_sound_over_type "4". Any other playStop leaves
                    // PlayAmsJson as "".
                    if (rptJson.adItem.iAdvPlatform == 1 || rptJson.adItem.iAdvPlatform == 3)
                    {
                        var ammPlayInfoJson = "";
                        if (rptJson.playStop == 1)
                        {
                            var result = new
                            {
                                loadType = 0.ToString(),
                                newPlayProgress = rptJson.playProgress.ToString(),
                                playSoundOpen = 1.ToString(),
                                is_valid= "1",
                                is_time_over = "0",
                                play_type="11",
                                play_sound_over_type="3"
                            };
                            ammPlayInfoJson = JsonSerializer.Serialize(result);
                        }
                        else if (rptJson.playStop == 2)
                        {
                            var result = new
                            {
                                loadType = 0.ToString(),
                                newPlayProgress = rptJson.playProgress.ToString(),
                                playSoundOpen = 1.ToString(),
                                is_valid= "0",
                                is_time_over = "0",
                                play_type="11",
                                play_sound_over_type="3"
                            };
                            ammPlayInfoJson = JsonSerializer.Serialize(result);
                        }
                        else if (rptJson.playStop == 3)
                        {
                            var result = new
                            {
                                loadType = 0.ToString(),
                                newPlayProgress = rptJson.playProgress.ToString(),
                                playSoundOpen = 1.ToString(),
                                is_valid= "0",
                                is_time_over = "0",
                                play_type="11",
                                play_sound_over_type="4"
                            };
                            ammPlayInfoJson = JsonSerializer.Serialize(result);
                        }
                        rpt.PlayAmsJson = ammPlayInfoJson;
                    }


                    // PlayInfo is filled for every type-5 report, whatever the platform. Voice is
                    // 0 when muted and 1 otherwise. bMute defaults to true, so a page that leaves
                    // it out reports muted. Frame is fixed at 1 and CurrentProgress takes
                    // playMode.
                    var pif = new PriviZa.Report.PlayInfo();
                    pif.CurrentProgress = rptJson.playMode;
                    pif.Voice = rptJson.bMute ? 0 : 1;
                    pif.PlayProgress = rptJson.playProgress;
                    pif.Frame = 1;
                    rpt.AdPlayInfo = pif;
                }
                else if (rptJson.iTraceType == 2)
                {
                    rpt.IsHaiSeeReport = true;
                }
                else if (rptJson.iTraceType == 3)
                {
                    rpt.IsHaiSeeReport = true;
                    // Type 3 sets CloseNeedEnv only when the page says the countdown finished.
                    if (rptJson.bCountDownFinish)
                    {
                        rpt.CloseNeedEnv = true;
                    }
                }
                rpt.AdvUuid = rptJson.adItem.sAdvUUid;

                var cfg = new Dictionary<string, Object>()
                {
                    { rpt.GetType().ToString(), rpt }
                };
                // The notice goes through PluginService by DLL name rather than through
                // _advPlugin, keyed by its own full type name.
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", cfg);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Posts an AdvertiseLandingMsg built from the same AdTraceJson shape as AdReport. Only
        /// iShowType and the adItem fields are read.
        /// </summary>
        private void AdLanding(JsonValueReq req)
        {
            var rptJson = JsonSerializer.Deserialize<AdTraceJson>(req.sArgs);
            var msg = new PriviZa.Landing.AdvertiseLandingMsg()
            {
                AdvUuid = rptJson.adItem.sAdvUUid,
                AdvertiseId = rptJson.adItem.sAdId,
                LandingUrl = rptJson.adItem.sLandingUrl,
                LandingType = (PriviZa.EAdLandingType)rptJson.adItem.iLandingType,
                ShowType = rptJson.iShowType,
                SlotCode = rptJson.adItem.sSlotCode
            };
            var settingAssign = new Dictionary<string, Object>()
                {
                    { msg.GetType().ToString(), msg }
                };
            PluginService.Instance.SetBusData("Zenterix.Advertise.dll", settingAssign);
        }

        /// <summary>
        /// Reloads the current page when a RefreshPage bus message arrives, but only while the web
        /// view is visible. The last reported route picks the target, and a new GUID as args makes
        /// every reload distinct. Example: "/video/play/9" reloads "/video", "/home/lives/5@x"
        /// reloads itself, and a path such as "/search/abc" is not reloaded.
        /// </summary>
        private void _doWeb2RefreshPage(List<byte> data)
        {
            if (!MainVM.Instance.bWeb2Visible)
            {
                return;
            }
            if (m_lastRouterPath == "/home")
            {
                RouterToWeb2("/home", Guid.NewGuid().ToString());
            }
            else if (m_lastRouterPath == "/match")
            {
                RouterToWeb2("/match", Guid.NewGuid().ToString());
            }
            else if (m_lastRouterPath == "/video" || m_lastRouterPath.Contains("/video/play"))
            {
                RouterToWeb2("/video", Guid.NewGuid().ToString());
            }
            else if (m_lastRouterPath == "/community")
            {
                RouterToWeb2("/community", Guid.NewGuid().ToString());
            }
            else if (m_lastRouterPath.Contains("/home/lives"))
            {
                RouterToWeb2(m_lastRouterPath, Guid.NewGuid().ToString());
            }
        }
        /// <summary>
        /// Subscribes the bus template to four message types by full type name and hooks websocket
        /// pushes. It runs once, from StartProcess, behind the m_inited guard.
        /// </summary>
        private void InitMsgBus()
        {
            try
            {
                msgBus.vRegisters.Add(typeof(PriviZa.Rsp.AdvertiseBcAndHcMsg).ToString());
                msgBus.vRegisters.Add(typeof(VelreNex.SolvoVo.RefreshPage).ToString());
                msgBus.vRegisters.Add(typeof(OpenUserLevelWnd).ToString());
                msgBus.vRegisters.Add(typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString());

                // The handler is attached before Register, so messages delivered as soon as
                // registration completes still reach OnInvokeBusRecv2.
                msgBus.InvokeBusRecv += OnInvokeBusRecv2;
                MsgService.Register(msgBus);
                NetService.Instance.wsPushAction += OnWebsocketPushMessage;
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Routes bus messages by comparing uri with the same type-name strings registered in
        /// InitMsgBus. A name that is missing in either place means that message type is dropped
        /// without notice.
        /// </summary>
        private void OnInvokeBusRecv2(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(PriviZa.Rsp.AdvertiseBcAndHcMsg).ToString())
                {
                    _doAdvertiseBcAndHcMsg(data);
                    return;
                }
                if (uri == typeof(VelreNex.SolvoVo.RefreshPage).ToString())
                {
                    _doWeb2RefreshPage(data);
                    return;
                }
                if (uri == typeof(OpenUserLevelWnd).ToString())
                {
                    // The click source from the bus message is passed straight to the page as the
                    // args of "@openLevelH5".
                    var openUserLevelWnd = WupHelper.ByteToResp<OpenUserLevelWnd>(data.ToArray());
                    var csource = openUserLevelWnd.clicksource;
                    NotifyOpenUserLevelH5(csource);
                    return;
                }
                
                if (uri == typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString())
                {
                    _doLogin(data);
                    return;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Joins or leaves the chat group of a room id. A join passes an empty callback, so the
        /// response is ignored; a leave passes null.
        /// </summary>
        private void DoRegisterRoom(long pid, bool reg)
        {
            if (reg)
            {
                NetService.Instance.RegChatGroup(pid, true, (rsp) =>
                {
                    return;
                });
            }
            else
            {
                NetService.Instance.RegChatGroup(pid, false, null);
            }
        }
        /// <summary>
        /// Forwards each websocket push unchanged to the child as TafPush, with its uri, message id
        /// and raw bytes. A failure is swallowed so the network layer's callback is not disturbed.
        /// </summary>
        private void OnWebsocketPushMessage(long uri, long msgid, List<byte> data)
        {
            try
            {
                var msg = new MsgTafPush();
                msg.iUri = uri;
                msg.vData = data;
                msg.iMsgId = msgid;
                m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafPush);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The page asks to join or leave a chat group. bReg true joins lPid and false leaves it. A
        /// null parse result does nothing, and parse errors go to the console.
        /// </summary>
        private void RegisterChatGroup(JsonValueReq req)
        {
            try
            {
                var group = JsonSerializer.Deserialize<IChatGroup>(req.sArgs);
                if (group != null)
                {
                    if (group.bReg == true)
                    {
                        NetService.Instance.RegChatGroup(group.lPid, true, (rsp) =>
                        {
                            return;
                        });
                    }
                    else if (group.bReg == false)
                    {
                        NetService.Instance.RegChatGroup(group.lPid, false, null);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Sends an enter or leave user event for pid, with tid and sid set to 0 and the user id
        /// taken from FXService. It uses normal request mode with no response handler, so only the
        /// send is logged.
        /// </summary>
        private void ReqUserEvent(bool enter, long pid)
        {
            try
            {
                var userEvent = new ZENTERIX.UserEventReq();
                userEvent.tId = BelvaTra.FXService.Instance.UserId(true);
                userEvent.lPid = pid;
                userEvent.lTid = 0;
                userEvent.lSid = 0;
                userEvent.eOp = enter ? (int)ZENTERIX.EOp.E_op_In : (int)ZENTERIX.EOp.E_op_Out;
                userEvent.sTraceSource = "";
                var req = new BelvaTra.Net.TafReq();
                req.reqPack = WupHelper.MakeupPacket<ZENTERIX.UserEventReq>(userEvent, "onlineui", "OnUserEvent");
                req.eReqMode = ReqMode.Normal;

                NetService.Instance.Req(req);
                LogHelper.LogInfo($"send user event pid:{pid}, bIsIn:{enter}");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Handles the login-state bus message. When the user is logged in it signals
        /// LoginWaitHandle, releasing getPcHomePageHeaderV8 if that method is waiting. A logout
        /// changes nothing.
        /// </summary>
        private void _doLogin(List<byte> data)
        {
            try
            {
                var rsp = WupHelper.ByteToResp<BelvaTra.Login.LoginStateChangeNotcie>(data.ToArray());
                var login = rsp.bLogined;
                if (login)
                {
                    LoginWaitHandle.Set();
                }

            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Starts unsignaled and is set by _doLogin. getPcHomePageHeaderV8 waits on it at most
        /// once, then disposes it and sets it to null, so later header requests skip the wait.
        /// </summary>
        ManualResetEvent LoginWaitHandle = new ManualResetEvent(false);
        public System.Windows.Controls.Grid g_pageContainer { get; set; }
        public bool g_bFullScreen { get; set; } = false;

        /// <summary>
        /// Shows the web view. Used by the "appinit" request once login and theme have been sent.
        /// </summary>
        private void GoFirstPage()
        {
            MainVM.Instance.bWeb2Visible = true;
        }

        private void NotifyMsgInitLog()
        {
            try
            {
                var dirpath = LogUtils.GetLogDirPath();
                NotifyMsgToWeb2("@initlog", dirpath);
            }
            catch
            {
            }
        }
        private void NotifyMsgUserId()
        {
            try
            {
                var uid = BelvaTra.FXService.Instance.UserId(false);
                var json = System.Text.Json.JsonSerializer.Serialize(uid);
                NotifyMsgToWeb2("@userid", json.ToString());
            }
            catch
            {
            }
        }
        public void NoticeLoginEvent(bool state, long uid)
        {
            try
            {
                NotifyMsgUserId();
                var msg = new MsgNotify();
                msg.sKey = "@loginEvent";
                msg.sArgs = $"{{\"state\":{state.ToString().ToLower()},\"uid\":{uid}}}";
                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_NotifyMsg);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Tells the page the host window lost focus, with empty args.
        /// </summary>
        public void NoticeFocusOut()
        {
            try
            {
                var msg = new MsgNotify();
                msg.sKey = "@WndFocusOut";
                msg.sArgs = "";
                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_NotifyMsg);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads the current skin type from FXService. The overload below sends a theme id supplied
        /// by the caller instead.
        /// </summary>
        public void NotifyClientThemeChanged()
        {
            var themeId = BelvaTra.FXService.Instance.iSkinType;
            NotifyMsgToWeb2("@clientThemeChanged", themeId.ToString());
        }
        public void NotifyClientThemeChanged(int theme)
        {
            NotifyMsgToWeb2("@clientThemeChanged", theme.ToString());
        }
        /// <summary>
        /// Asks the page to open its charge page, with empty args.
        /// </summary>
        public void NotifyOpenChargeH5()
        {
            NotifyMsgToWeb2("@openChargeH5", "");
        }
        /// <summary>
        /// Asks the page to open its level page, passing the click source unchanged.
        /// </summary>
        public void NotifyOpenUserLevelH5(string source)
        {
            NotifyMsgToWeb2("@openLevelH5", source);
        }

        /// <summary>
        /// Handles the page's keyed JSON requests. Most cases answer later through m_epipeServer
        /// with the same iReqId. Others only act, by posting messages, changing flags or raising
        /// handlers, and send no answer. Unknown keys are logged.
        /// </summary>
        private void DispatchJson(JsonValueReq req)
        {
            switch (req.sKey)
            {
                case "zenterixAction":
                    HandleZenterixAction(req);
                    break;
                // Startup handshake from the page. It sends the login state (logged in when the
                // uid is non-zero), then the theme, then shows the web view.
                case "appinit":
                    {
                        NoticeLoginEvent(BelvaTra.FXService.Instance.lUid != 0, 
                            BelvaTra.FXService.Instance.lUid);
                        NotifyClientThemeChanged();
                        GoFirstPage();
                    break;
                    }
                // On the UI thread, turning Topmost on and then off again brings the main window
                // to the front without leaving it pinned above other windows.
                case "appfocus":
                    {
                        Helper.InvokeOnUI(() =>
                        {
                            MainVM.Instance.HyClientMainWindow.Topmost = true;
                            MainVM.Instance.HyClientMainWindow.Topmost = false;
                        });
                    break;
                    }
                case "getuserid":
                    HandleUserId(req.iReqId);
                    break;
                case "routerCanGoBack":
                    HandleCanGoBack(req);
                    break;
                case "homegamelist":
                    GetHomeHeaderGameListJson(req.iReqId);
                    break;
                case "welrito-play":
                    _welritoReportPlay(req);
                    break;
                case "welrito-report":
                    _welritoReportExtern(req);
                    break;
                case "welrito-watch":
                    _welritoReportWatch(req);
                    break;
                case "homerecommand":
                    JsonHomeHeaderRecommand(req.iReqId);
                    break;
                case "enter-room-ad-req":
                    ReqEnterRoomAd(req);
                    break;
                case "adreq":
                    ReqHeaderAd(req);
                    break;
                case "onpush-rewardad-req":
                    ReqReward(req);
                    break;
                case "enter-room-rewardad-req":
                    ReqEnterRoomRewardAd(req);
                    break;
                case "adreport":
                    AdReport(req);
                    break;
                case "adlanding":
                    AdLanding(req);
                    break;
                case "joinroom":
                    _switchToLivingRoom(req);
                    break;
                case "registerroom":
                    RegisterChatGroup(req);
                    break;
                case "feedback":
                    ShowFeedbackView(req);
                    break;
                case "watchfullscreen":
                    EnterFullScreen(req);
                    break;
             
                case "watchexitfull":
                    HandlerExitFullScreen?.Invoke();
                    break;
                case "showlogin":
                    _switchShowLoginWnd(req);
                    break;
                case "H5GetAppInfo":
                    JsonAppInfoRecommand(req.iReqId);
                    break;
                case "H5GetUserInfo":
                    JsonUserInfoRecommand(req.iReqId);
                    break;
                case "H5GetCurrentChannelInfo":
                    JsonChannelInfoRecommand(req.iReqId);
                    break;
                // A blank url is logged and ignored. Otherwise the raw sArgs is posted as a
                // TelmeTo message with a fixed source name for the host to open.
                case "openUrl":
                    if (string.IsNullOrWhiteSpace(req.sArgs))
                    {
                        LogHelper.LogError("sUrl is null.");
                        break;
                    }
                    MsgService.PostMsg(new TelmeTo()
                    {
                        sUrl = req.sArgs,
                        sSource = "Zenterix.Webview2"
                    });
                    break;
                case "H5GetAdvEnv":
                    JsonAdvEnvRecommand(req.iReqId);
                    break;
                case "H5GetTokenUrl":
                    JsonTokenUrlRecommand(req.iReqId, req.sArgs);
                    break;
                case "getClientTheme":
                    GetClientTheme(req.iReqId);
                    break;
                case "getHomepageAutoPlaySetting":
                    GetHomepageAutoPlaySetting(req.iReqId);
                    break;
                case "openIM":
                    OpenIM(req);
                    break;
                case "saveUserSelectedGameList":
                    SaveUserSelectedGameList(req);
                    break;
                case "readUserSelectedGameList":
                    ReadUserSelectedGameList(req);
                    break;
                case "onlineRankGroup":
                    JsonOnLineRankGroup(req);
                    break;
                case "vipRankGroup":
                    JsonVipRankGroup(req);
                    break;
               
                case "liveroompanel":
                    HandleTelmeToLiveRoomPanel();
                    break;
                default:
                    LogHelper.LogError("Unknown key: " + req.sKey);
                    break;
            }
        }

        /// <summary>
        /// Answers "homegamelist" from the first source that works: the in-memory cache, then
        /// naviHomePageEx2.json in the config folder, then a built-in resource. Only the resource
        /// text is wrapped, so a resource holding [1,2] becomes {"0":[1,2]}; the config file is
        /// used as it is. If every source fails, "" is still sent so the page gets an answer.
        /// </summary>
        private void GetHomeHeaderGameListJson(int reqid)
        {
            try
            {
                string reply = String.Empty;
                if (!string.IsNullOrWhiteSpace(_homeHeaderGameListJson))
                {
                    reply = _homeHeaderGameListJson;
                }
                else
                {
                    try
                    {
                        var jsonpath = BelvaTra.FXService.Instance.AppConfigPath + "naviHomePageEx2.json";
                        // Path.Combine with a single part returns it unchanged.
                        var jsonpath2 = Path.Combine(jsonpath);
                        if (File.Exists(jsonpath2))
                        {
                            using (var reader = new System.IO.StreamReader(jsonpath2))
                            {
                                _homeHeaderGameListJson = reader.ReadToEnd();
                                reply = _homeHeaderGameListJson;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("Read naviHomePageEx2 Exception: " + e.ToString());
                    }

                    // The fallback also runs when the config file exists but is blank, because
                    // reply is still empty in that case.
                    if (string.IsNullOrWhiteSpace(reply))
                    {
                        var gameJsons = ReadResourceStream("Module/HomePage/Resources/naviNew.json");
                        if (gameJsons != null)
                        {
                            using (var reader = new StreamReader(gameJsons))
                            {
                                var str = reader.ReadToEnd();

                                _homeHeaderGameListJson = "{\"0\":" + str + "}";
                                reply = _homeHeaderGameListJson;
                            }
                        }
                    }
                }

                var msg = new ELCrossMsg.JsonValueRsp();
                msg.iReqId = reqid;
                msg.sKey = "homegamelist";
                msg.sValue = reply;

                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);


            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }
        // Apart, so that the answer's method itself touches no WPF type.
        private static Stream ReadResourceStream(string path)
        {
            return System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/DaldeVio;component/" + path))?.Stream;
        }
        private void HandleUserId(int reqid)
        {
            try
            {
                var uid = BelvaTra.FXService.Instance.UserId(false);
                var json = System.Text.Json.JsonSerializer.Serialize(uid);
                NotifyMsgToWeb2("@userid", json.ToString());

                var msg = new ELCrossMsg.JsonValueRsp();
                msg.iReqId = reqid;
                msg.sKey = "getuserid";
                msg.sValue = json;
                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Replaces the cache, so later "homegamelist" requests return this JSON, and pushes it to
        /// the page at once under "%homeHeaderGameListChanged".
        /// </summary>
        public void NotifyHomeHeaderGameListChanged(string json)
        {
            _homeHeaderGameListJson = json;
            NotifyMsgToWeb2("%homeHeaderGameListChanged", _homeHeaderGameListJson);
        }
        /// <summary>
        /// Replies with the current skin type as text under sKey "clienttheme".
        /// </summary>
        private void GetClientTheme(int reqid)
        {
            var theme = BelvaTra.FXService.Instance.iSkinType;

            var msg = new ELCrossMsg.JsonValueRsp();
            msg.iReqId = reqid;
            msg.sKey = "clienttheme";
            msg.sValue = theme.ToString();

            m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
        }
        /// <summary>
        /// Returns "1" when the home-page start-up play setting is not false, but "0" whenever the
        /// watch window is in any state other than hidden, so a visible watch window always wins.
        /// </summary>
        private void GetHomepageAutoPlaySetting(int reqid)
        {

            var playeropen = SettingViewModel.Instance.SettingItems.HomePagePlayVideoOnStartUp != false ? 1 : 0;
            if (WatchProxy.Instance.iMainWndState != (int)WatchStateEnum.kWatch_Hide)
            {
                playeropen = 0;
            }
            var msg = new ELCrossMsg.JsonValueRsp();

            

            msg.iReqId = reqid;
            msg.sKey = "homepageautoplaysetting";
            msg.sValue = playeropen.ToString();

            m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
        }
        private void SaveUserSelectedGameList(JsonValueReq req)
        {
            var json = req.sArgs;
            try
            {
                var cfgPath = BelvaTra.FXService.Instance.AppConfigPath + "Classpage";
                if (!System.IO.Directory.Exists(cfgPath))
                {
                    System.IO.Directory.CreateDirectory(cfgPath);
                }
                using (StreamWriter outputFile = File.CreateText(cfgPath + "\\userSelectedGameList.json"))
                {
                    outputFile.Write(json);
                    outputFile.Flush();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// Reads the saved list, or the built-in naviNewWeb.json when no saved file exists. If
        /// reading fails, json stays "" and a reply is still sent, so the page never waits on this
        /// key.
        /// </summary>
        private void ReadUserSelectedGameList(JsonValueReq req)
        {
            var json = "";
            var cfgPath = BelvaTra.FXService.Instance.AppConfigPath + "Classpage\\userSelectedGameList.json";
            try
            {
                if (System.IO.File.Exists(cfgPath))
                {
                    using (var reader = new System.IO.StreamReader(cfgPath))
                    {
                        json = reader.ReadToEnd();
                    }
                }
                else
                {
                    var gameJsons = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/DaldeVio;component/Resources/naviNewWeb.json"));
                    if (gameJsons != null)
                    {
                        using (var reader = new StreamReader(gameJsons.Stream))
                        {
                            json = reader.ReadToEnd();

                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            var msg = new JsonValueRsp();
            msg.iReqId = req.iReqId;
            msg.sKey = "readUserSelectedGameList";
            msg.sValue = json;
            m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
        }

        /// <summary>
        /// Asks the server for intervene categories and answers "homerecommand" with those active
        /// now. A missing or empty map gets an immediate "" reply. If entries exist but none pass
        /// the filter, no reply is sent.
        /// </summary>
        private void JsonHomeHeaderRecommand(int reqid)
        {
            try
            {
                var req = new ZENTERIX.GetPcInterveneCategoryReq();
                req.tId = BelvaTra.FXService.Instance.UserId(false);
                var send = new TafReq();
                send.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetPcInterveneCategoryReq>(req, "wupui", "getPcInterveneCategory");
                send.OnCallRsp += (BelvaTra.Net.TafRsp obj) =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.GetPcInterveneCategoryRsp>(obj.rspPack);
                    if (rsp == null || rsp.mpPos2PcSesction == null || rsp.mpPos2PcSesction.Count <= 0)
                    {
                        var msg = new JsonValueRsp();
                        msg.iReqId = reqid;
                        msg.sKey = "homerecommand";
                        msg.sValue = "";
                        m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
                        return;
                    }
                    var hsList = new List<NaviForceItem>();
                    foreach (var keyvalue in rsp.mpPos2PcSesction)
                    {
                        if (keyvalue.Value == null)
                        {
                            continue;
                        }
                        // An entry is kept when it is not range-timed, when both times are 0, or
                        // when lNow lies between start and end inclusive. Example: with start 100
                        // and end 200, lNow 150 or 200 keeps it and lNow 201 drops it.
                        if (keyvalue.Value.iEffectType != (int)ZENTERIX.EInterveneCateByTimeType.EType_Range ||
                            (keyvalue.Value.lStartTime == 0 && keyvalue.Value.lEndTime == 0) ||
                            (keyvalue.Value.lStartTime <= rsp.lNow && keyvalue.Value.lEndTime >= rsp.lNow))
                        {
                            var item = new NaviForceItem
                            {
                                iIndex = keyvalue.Key,
                                iType = keyvalue.Value.iType,
                                iGameId = keyvalue.Value.iGameId,
                                sName = keyvalue.Value.sName,
                                sIcon = keyvalue.Value.sIcon,
                                sAction = keyvalue.Value.sAction,
                            };
                            hsList.Add(item);
                        }
                    }
                    if (hsList.Count > 0)
                    {
                        var sbjson = System.Text.Json.JsonSerializer.Serialize(hsList);
                        var msg = new JsonValueRsp();
                        msg.iReqId = reqid;
                        msg.sKey = "homerecommand";
                        msg.sValue = sbjson;
                        m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
                    }

                };
                NetService.Instance.Req(send);
            }
            catch
            {
            }
        }
        /// <summary>
        /// A page action: the action string and its source are posted as a TelmeTo message for the
        /// host to open. Parse errors are logged.
        /// </summary>
        private void HandleZenterixAction(JsonValueReq req)
        {
            try
            {
                var jsonReq = System.Text.Json.JsonSerializer.Deserialize<ZenterixActionJsonReq>(req.sArgs);
                MsgService.PostMsg(new TelmeTo()
                {
                    sUrl = jsonReq.sAction,
                    sSource = jsonReq.sSource
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError("HandleZenterixAction error: " + e.Message);
            }
        }
        /// <summary>
        /// Opens a chat with the given uid by posting ChatToUserById.
        /// </summary>
        private void OpenIM(JsonValueReq req)
        {
            try
            {
                var jsonReq = System.Text.Json.JsonSerializer.Deserialize<OpenIMJsonReq>(req.sArgs);
                MsgService.PostMsg(new VelreNex.WelriVo.ChatToUserById()
                {
                    lUid = jsonReq.lUid
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError("OpenIM error: " + e.Message);
            }
        }

        /// <summary>
        /// Builds the failure JSON used when a request cannot be answered. MakeErrRsp(-2, "fail",
        /// "x") gives {"status":"fail","err_code":-2,"err_msg":"fail","err_detail":"x"}, since the
        /// serializer keeps property names as written.
        /// </summary>
        public string MakeErrRsp(int errorCode, string errorMessage = "", string errorDetail = "")
        {
            var rsp = new InvokeResponse
            {
                status = "fail",
                err_code = errorCode,
                err_msg = errorMessage,
                err_detail = errorDetail
            };
            return JsonSerializer.Serialize(rsp);
        }

        /// <summary>
        /// Answers "H5GetAdvEnv" with the plugin's environment map plus the device field from the
        /// current user info. The plugin is asked by putting the request key in a dictionary and
        /// reading "AdvertiseMapExtInfo" back from it. If the call fails or throws, the -2 error
        /// JSON is sent instead.
        /// </summary>
        private void JsonAdvEnvRecommand(int reqid)
        {
            try
            {
                var json = "";
                try
                {
                    var configs = new Dictionary<string, object>()
                    {
                        { "GetAdvertiseMapExtInfo", null }
                    };
                    if (PluginService.Instance.GetBusData("Zenterix.Advertise.dll", configs))
                    {
                        Dictionary<string, string> mpEnv = null;
                        // If the plugin answers without the key, mpEnv stays null and is
                        // serialized as null, while the device field is still sent.
                        if (configs.TryGetValue("AdvertiseMapExtInfo", out var value) && value != null)
                        {
                            mpEnv = (Dictionary<string, string>)value;
                        }
                        json = JsonSerializer.Serialize(new GetAdvEnvResponse
                        {
                            mpEnv = mpEnv,
                            sQiMei36 = MainVM.Instance.CurUserInfo.sQiMei36
                        });
                    }
                }
                catch
                {
                }
                if (string.IsNullOrEmpty(json))
                {
                    json = MakeErrRsp(-2, "fail", "GetAdvInfo Fail");
                }
                var msg = new JsonValueRsp();
                msg.iReqId = reqid;
                msg.sKey = "H5GetAdvEnv";
                msg.sValue = json;
                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Answers "H5GetAppInfo" from the current user info. The system version, app name and
        /// privilegeUseIAP 0 are fixed values in this code.
        /// </summary>
        private void JsonAppInfoRecommand(int reqid)
        {
            try
            {
                var userInfo = MainVM.Instance.CurUserInfo;
                var json = JsonSerializer.Serialize(new GetAppInfoResponse
                {
                    status = "ok",
                    systemVersion = "19.7.3.1",
                    appVersion = userInfo.sAppVersion,
                    appName = "zenterix-pc",
                    zenterixUA = userInfo.sZenteRixUA,
                    privilegeUseIAP = 0,
                    guid = userInfo.sGuid,
                    mid = userInfo.sMid
                });
                var msg = new JsonValueRsp();
                msg.iReqId = reqid;
                msg.sKey = "H5GetAppInfo";
                msg.sValue = json;
                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Answers "H5GetUserInfo". When logged in it sends the full profile: tid, sid and pid in
        /// channelInfo all carry the current room pid, and gender 1 maps to "male" while any other
        /// value maps to "female". When logged out it sends default fields with status null, but
        /// nobleInfo and channelInfo are still present.
        /// </summary>
        private void JsonUserInfoRecommand(int reqid)
        {
            try
            {
                var userInfo = MainVM.Instance.CurUserInfo;
                UserInfoResponse rsp = null;
                if (userInfo.bLogined)
                {
                    rsp = new UserInfoResponse
                    {
                        status = "ok",
                        uid = userInfo.lUid,
                        elriliaToken = BelvaTra.FXService.Instance.UserId(false).sToken,
                        ticketType = "",
                        avatarUrl = userInfo.sAvatarUrl,
                        sex = userInfo.iGender == 1 ? "male" : "female",
                        name = userInfo.sNickName,
                        sign = userInfo.sSign,
                        userLevel = userInfo.iUserLevel,
                        userCurrentExp = (int)userInfo.lCurrLevelExp,
                        nextLevelExp = (int)userInfo.lNextLevelExp,
                        dailyExp = (int)userInfo.lDailyIncExp,
                        nobleInfo = new H5SdkNobleInfo
                        {
                            isNoble = userInfo.isNoble,
                            uid = userInfo.lUid,
                            validDate = (int)userInfo.lValidDate,
                            nobleName = userInfo.sNobleName,
                            nobleLevel = userInfo.iNobleLevel,
                            nobleNick = userInfo.sNickName,
                            channelInfo = new H5SdkChannelInfo
                            {
                                tid = userInfo.lRoomPid,
                                sid = userInfo.lRoomPid,
                                pid = userInfo.lRoomPid,
                                presenterNick = userInfo.sRoomPresenterNick,
                                isGuard = false,
                                guardLevel = 0,
                                isFans = false,
                                fansLevel = 0,
                                fansName = ""
                            }
                        }
                    };
                }
                else
                {
                    // The nested objects are still created, so the logged-out JSON has the same
                    // shape as the logged-in one, with empty values.
                    rsp = new UserInfoResponse
                    {
                        nobleInfo = new H5SdkNobleInfo
                        {
                            channelInfo = new H5SdkChannelInfo()
                        }
                    };
                }
                var json = JsonSerializer.Serialize(rsp);
                var msg = new JsonValueRsp();
                msg.iReqId = reqid;
                msg.sKey = "H5GetUserInfo";
                msg.sValue = json;
                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Answers "H5GetCurrentChannelInfo". topSid and subSid are both the room pid as text, and
        /// the subscribe and living flags are turned into 1 or 0.
        /// </summary>
        private void JsonChannelInfoRecommand(int reqid)
        {
            try
            {
                var userInfo = MainVM.Instance.CurUserInfo;
                var json = JsonSerializer.Serialize(new CurrentChannelResponse
                {
                    status = "ok",
                    aSid = "",
                    topSid = userInfo.lRoomPid.ToString(),
                    subSid = userInfo.lRoomPid.ToString(),
                    presenterId = userInfo.lRoomPid,
                    presenterName = userInfo.sRoomPresenterNick,
                    currentNickName = userInfo.sNickName,
                    currentUid = userInfo.lUid,
                    currentLogoUrl = "",
                    presenterLogoUrl = userInfo.sRoomPresenterAvatar,
                    durationAfterJoinSuccess = 0,
                    gameId = userInfo.iRoomGameID.ToString(),
                    subscribeState = userInfo.bCurPresenterSubscribe != false ? 1 : 0,
                    isLiving = userInfo.bRoomLiving != false ? 1 : 0,
                    roomId = userInfo.lRoomId
                });
                var msg = new JsonValueRsp();
                msg.iReqId = reqid;
                msg.sKey = "H5GetCurrentChannelInfo";
                msg.sValue = json;
                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// When logged in, tokenUrl comes from LoginService for the given urls. When logged out,
        /// the urls are echoed back unchanged with isLogin false.
        /// </summary>
        private void JsonTokenUrlRecommand(int reqid, string urls)
        {
            try
            {
                var rsp = new TokenUrlResponse();
                if (MainVM.Instance.CurUserInfo.bLogined)
                {
                    rsp.isLogin = true;
                    rsp.tokenUrl = LoginService.Instance.GetWebTokenUri(urls);
                }
                else
                {
                    rsp.isLogin = false;
                    rsp.tokenUrl = urls;
                }
                var json = JsonSerializer.Serialize(rsp);
                var msg = new JsonValueRsp();
                msg.iReqId = reqid;
                msg.sKey = "H5GetTokenUrl";
                msg.sValue = json;
                m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_JsonRsp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// sArgs holds a register flag and a pid. true joins the online-rank group and false leaves
        /// it.
        /// </summary>
        private void JsonOnLineRankGroup(JsonValueReq req)
        {
            var jsonReq = JsonSerializer.Deserialize<RegisterOnlineRankJsonReq>(req.sArgs);
            if (jsonReq.bIsRegister)
            {
                RegisterOnLineRankGroup(jsonReq.lCurPid);
                return;
            }
            UnRegisterOnLineRankGroup(jsonReq.lCurPid);
        }

        /// <summary>
        /// Same shape as JsonOnLineRankGroup, but for the vip-bar group.
        /// </summary>
        private void JsonVipRankGroup(JsonValueReq req)
        {
            var jsonReq = JsonSerializer.Deserialize<RegisterOnlineRankJsonReq>(req.sArgs);
            if (jsonReq.bIsRegister)
            {
                RegisterVipRankGroup(jsonReq.lCurPid);
                return;
            }
            UnRegisterVipRankGroup(jsonReq.lCurPid);
        }

        /// <summary>
        /// Joins "comm:onlinerank_{pid}" at most once. pid 0 and the user's own uid are skipped.
        /// Example: pid 123 joins comm:onlinerank_123 and sets the flag, so further register calls
        /// do nothing until an unregister clears it.
        /// </summary>
        private void RegisterOnLineRankGroup(long curPid)
        {
            try
            {
                if (_bHaveRegisterOnLineRank)
                {
                    return;
                }
                if (curPid == 0)
                {
                    return;
                }
                if (curPid == BelvaTra.FXService.Instance.UserId(false).lUid)
                {
                    return;
                }
                lock (_lockOnLineRegObject)
                {
                    var gid = $"comm:onlinerank_{curPid}";
                    NetService.Instance.RegGlobalGroup(gid, true, null);
                    _bHaveRegisterOnLineRank = true;
                    LogHelper.LogInfo($"RegisterOnLineRankGroup finish, pid:{curPid}");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Leaves the group named after the pid passed in and clears the flag. It does nothing when
        /// no group is joined or when pid is 0.
        /// </summary>
        private void UnRegisterOnLineRankGroup(long curPid)
        {
            try
            {
                if (!_bHaveRegisterOnLineRank)
                {
                    return;
                }
                if (curPid == 0)
                {
                    return;
                }
                lock (_lockOnLineRegObject)
                {
                    var gid = $"comm:onlinerank_{curPid}";
                    NetService.Instance.RegGlobalGroup(gid, false, null);
                    _bHaveRegisterOnLineRank = false;
                    LogHelper.LogInfo($"UnRegisterOnLineRankGroup finish, pid:{curPid}");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Vip-bar counterpart of RegisterOnLineRankGroup, using the group id comm:vipbar_{pid} and
        /// the same skip rules.
        /// </summary>
        private void RegisterVipRankGroup(long curPid)
        {
            try
            {
                if (_bHaveRegisterVipRank)
                {
                    return;
                }
                if (curPid == 0)
                {
                    return;
                }
                if (curPid == BelvaTra.FXService.Instance.UserId(false).lUid)
                {
                    return;
                }
                lock (_lockVipRegObject)
                {
                    var gid = $"comm:vipbar_{curPid}";
                    NetService.Instance.RegGlobalGroup(gid, true, null);
                    _bHaveRegisterVipRank = true;
                    LogHelper.LogInfo($"RegisterRankGroup finish, pid:{curPid}");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Vip-bar counterpart of UnRegisterOnLineRankGroup, keyed on _bHaveRegisterVipRank.
        /// </summary>
        private void UnRegisterVipRankGroup(long curPid)
        {
            try
            {
                if (!_bHaveRegisterVipRank)
                {
                    return;
                }
                if (curPid == 0)
                {
                    return;
                }
                lock (_lockVipRegObject)
                {
                    var gid = $"comm:vipbar_{curPid}";
                    NetService.Instance.RegGlobalGroup(gid, false, null);
                    _bHaveRegisterVipRank = false;
                    LogHelper.LogInfo($"UnRegisterRankGroup finish, pid:{curPid}");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Posts TaskGoHomepage in Cross mode, so the message can also reach bus listeners outside
        /// this process.
        /// </summary>
        private void HandleTelmeToLiveRoomPanel()
        {
            MsgService.PostMsg(new VelreNex.Task.TaskGoHomepage(), MsgBusCrossMode.Cross);
        }

        /// <summary>
        /// Common reply shape. The error text fields default to "", so success replies carry empty
        /// strings rather than null; status has no default and is null unless set.
        /// </summary>
        public class InvokeResponse
        {
            public string status { get; set; }
            public int err_code { get; set; }
            public string err_msg { get; set; } = "";
            public string err_detail { get; set; } = "";
        }
        /// <summary>
        /// Reply for "H5GetAdvEnv": the plugin's map plus one device field from the current user
        /// info.
        /// </summary>
        public class GetAdvEnvResponse : InvokeResponse
        {
            public Dictionary<string, string> mpEnv { get; set; }
            public string sQiMei36 { get; set; }
        }
        /// <summary>
        /// Reply for "H5GetAppInfo"; the property names are the JSON names the page reads.
        /// </summary>
        public class GetAppInfoResponse : InvokeResponse
        {
            public string systemVersion { get; set; }
            public string appVersion { get; set; }
            public string appName { get; set; }
            public string zenterixUA { get; set; }
            public int privilegeUseIAP { get; set; }
            public string guid { get; set; }
            public string mid { get; set; }
        }
        /// <summary>
        /// Room part of the user info reply. In this code tid, sid and pid all receive the same
        /// room pid.
        /// </summary>
        public class H5SdkChannelInfo
        {
            public long tid { get; set; }
            public long sid { get; set; }
            public long pid { get; set; }
            public string presenterNick { get; set; }
            public bool isGuard { get; set; }
            public int guardLevel { get; set; }
            public bool isFans { get; set; }
            public int fansLevel { get; set; }
            public string fansName { get; set; }
        }
        /// <summary>
        /// Noble part of the user info reply. It holds channelInfo, so the logged-out reply still
        /// nests an empty channel.
        /// </summary>
        public class H5SdkNobleInfo
        {
            public bool isNoble { get; set; }
            public long uid { get; set; }
            public int validDate { get; set; }
            public string nobleName { get; set; }
            public int nobleLevel { get; set; }
            public string nobleNick { get; set; }
            public H5SdkChannelInfo channelInfo { get; set; }
        }
        /// <summary>
        /// Reply for "H5GetUserInfo". imid is never set here and serializes as 0.
        /// </summary>
        public class UserInfoResponse : InvokeResponse
        {
            public int imid { get; set; }
            public long uid { get; set; }
            public string elriliaToken { get; set; }
            public string ticketType { get; set; }
            public string avatarUrl { get; set; }
            public string sex { get; set; }
            public string name { get; set; }
            public string sign { get; set; }
            public int userLevel { get; set; }
            public int userCurrentExp { get; set; }
            public int nextLevelExp { get; set; }
            public int dailyExp { get; set; }
            public H5SdkNobleInfo nobleInfo { get; set; }
        }
        /// <summary>
        /// Reply for "H5GetCurrentChannelInfo"; the room ids appear both as numbers and as text.
        /// </summary>
        public class CurrentChannelResponse : InvokeResponse
        {
            public string aSid { get; set; }
            public string topSid { get; set; }
            public string subSid { get; set; }
            public long presenterId { get; set; }
            public string presenterName { get; set; }
            public string currentNickName { get; set; }
            public long currentUid { get; set; }
            public string currentLogoUrl { get; set; }
            public string presenterLogoUrl { get; set; }
            public int durationAfterJoinSuccess { get; set; }
            public string gameId { get; set; }
            public int subscribeState { get; set; }
            public int isLiving { get; set; }
            public long roomId { get; set; }
        }
        /// <summary>
        /// Reply for "H5GetTokenUrl". tokenUrl defaults to "", so an unset URL is sent as an empty
        /// string rather than null.
        /// </summary>
        public class TokenUrlResponse
        {
            public string tokenUrl { get; set; } = "";
            public bool isLogin { get; set; }
        }
        /// <summary>
        /// One ad as the page receives it, shared by the "adreq" answer, the wrapped feed cards and
        /// the trace requests. iAdType defaults to -1 when not set, and the three trace-related
        /// strings default to "".
        /// </summary>
        public class AdItem
        {
            public string sAdId { get; set; }
            public int iAdType { get; set; } = -1;
            public int iLandingType { get; set; }
            public string sSlotCode { get; set; }
            public int iSlotCnt { get; set; }
            public int iAdvPlatform { get; set; }
            public int iTemplateId { get; set; }
            public long iElementId { get; set; }
            public int iTrackType { get; set; }
            public string sTraceId { get; set; }
            public string sRecommendTraceId { get; set; } = "";
            public string sAdenvReqUniqId { get; set; } = "";
            public string sPlayAmsJson { get; set; } = "";
            public string sTitle { get; set; }
            public string sBrand { get; set; }
            public string sAvatarUrl { get; set; }
            public string sImageUrl { get; set; }
            public string sVideoUrl { get; set; }
            public string sLandingUrl { get; set; }
            public string sActionText { get; set; }
            public string sDescription { get; set; }
            public int iVideoShowRatio { get; set; }
            public int iVideoDuration { get; set; }
            public int iShowSec { get; set; }
            public string sAdvUUid { get; set; }
            public string sSoundInfo { get; set; }
        };
        /// <summary>
        /// The page's ad trace request. bThirdReport, bMute and bIsZenterixReport default to true
        /// when the JSON leaves them out, and the strings default to "".
        /// </summary>
        class AdTraceJson
        {
            public int iTraceType { get; set; }
            public int iShowType { get; set; }
            public int playStop { get; set; }
            public int playMode { get; set; }
            public int playProgress { get; set; }
            public bool bThirdReport { get; set; } = true;
            public string sAdStyle { get; set; } = "";
            public string sAdClickArea { get; set; } = "";
            public string sAdCloseType { get; set; } = "";
            public bool bMute { get; set; } = true;
            public string sPlayAmsJson { get; set; } = "";
            public bool bIsZenterixReport { get; set; } = true;
            public bool bCountDownFinish { get; set; }
            public AdItem adItem { get; set; }
        };
        /// <summary>
        /// The page's chat-group request; bReg chooses between join and leave.
        /// </summary>
        class IChatGroup
        {
            public long lPid { get; set; }
            public bool bReg { get; set; }
        }

       

        class GameItem
        {
            public long gameId { get; set; }
            public string gameName { get; set; }
            public string gameIcon { get; set; }
        }

        /// <summary>
        /// Shape of each "homerecommand" entry. iIndex is the map key from the server reply.
        /// </summary>
        class NaviForceItem
        {
            public int iIndex { get; set; }
            public int iType { get; set; }
            public string sName { get; set; }
            public int iGameId { get; set; }
            public string sIcon { get; set; }
            public string sAction { get; set; }
        }
        /// <summary>
        /// Sends the host's width and height to the child window.
        /// </summary>
        public void NoticeWndPos(int w, int h)
        {
            var tbmsg = new ELCrossMsg.MsgWndMsg();
            tbmsg.width = w;
            tbmsg.height = h;
            m_epipeServer?.SendAsync(tbmsg, SecPackType.kSecPackType_WndMsg);
        }

        /// <summary>
        /// Tells the page to navigate to path with args. Each call is also logged under
        /// "web2model".
        /// </summary>
        public void RouterToWeb2(string path, string args)
        {
            var msg = new MsgGoWebRouter();
            msg.sPath = path;
            msg.sParams = args;
            m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_GoWebRouter);
            LogUtils.Log("web2model", path+"  "+args);
        }
        /// <summary>
        /// Generic keyed notice, used by most Notify helpers in this class.
        /// </summary>
        public void NotifyMsgToWeb2(string keys, string args)
        {
            var msg = new MsgNotify();
            msg.sKey = keys;
            msg.sArgs = args;
            m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_NotifyMsg);
        }
        private void RouterFromWebview2(MsgGoWebRouter msg)
        {
            if (msg.sParams == "web2router")
            {
                RouterToWeb2(msg.sPath, Guid.NewGuid().ToString());
            }

            if (msg.sPath.Contains("@watchlive"))
            {
                long.TryParse(msg.sParams, out var pid);
                MsgService.PostMsg(new VelreNex.WelriVo.EnterToLiveChat()
                {
                    bEnter = pid > 0
                });
            }

            if (msg.sPath.Contains("/video"))
            {
                MainVM.Instance.SetCurGameId(-104);
            }
            m_lastRouterPath = msg.sPath;
        }
        /// <summary>
        /// Last route reported by the page, read by _doWeb2RefreshPage to choose what to reload.
        /// </summary>
        string m_lastRouterPath = "";
        /// <summary>
        /// Home route used by GoToHome; only GoToHome writes it.
        /// </summary>
        string m_lastHomePath = "";
        /// <summary>
        /// Id of the current watch session. It is created on "startup" and reused on "endup".
        /// </summary>
        string m_sCurSessionId2 = "";
        /// <summary>
        /// Routes to /golive/{uid} and shows the web view.
        /// </summary>
        public void RouterWatchRoom(long uid)
        {
            RouterToWeb2($"/golive/{uid}", "");
            MainVM.Instance.bWeb2Visible = true;
        }
        /// <summary>
        /// Shows the web view without changing its route.
        /// </summary>
        public void GoToWatchRoom(long uid)
        {
            MainVM.Instance.bWeb2Visible = true;
        }
        /// <summary>
        /// Stops home playback before hiding the web view, because NoticeWeb2HomePlay only sends
        /// while the web view is visible.
        /// </summary>
        public void GoToWatch()
        {
            NoticeWeb2HomePlay(false);
            MainVM.Instance.bWeb2Visible = false;
        }
        /// <summary>
        /// Routes to /anchor and then hides the web view.
        /// </summary>
        public void GoToAnchor()
        {
            RouterToWeb2("/anchor", "");
            MainVM.Instance.bWeb2Visible = false;
        }
        /// <summary>
        /// bOffPage is read before m_lastHomePath is filled. On the first call the path is empty,
        /// so bOffPage is false and no play notice goes out. On later calls the path is "/home", so
        /// after routing the page is told to resume playback.
        /// </summary>
        public void GoToHome()
        {
            bool bOffPage = m_lastHomePath == "/home";
            if (string.IsNullOrEmpty(m_lastHomePath) &&
                   !m_lastHomePath.Contains("/home"))
            {
                m_lastHomePath = "/home";
            }

            RouterToWeb2(m_lastHomePath, "");
            MainVM.Instance.bWeb2Visible = true;
            //根据返回页面判断播放不播放
            if (bOffPage)
            {
                NoticeWeb2HomePlay(true);
            }
        }
        /// <summary>
        /// Example: gameid 5 and gamename "abc" route to /home/lives/5@abc.
        /// </summary>
        public void GoToLives(int gameid, string gamename)
        {
            RouterToWeb2($"/home/lives/{gameid}@{gamename}", "");

            MainVM.Instance.bWeb2Visible = true;
        }
        /// <summary>
        /// Routes to /match, shows the web view and sets the schedule game id.
        /// </summary>
        public void GoToMatch()
        {
            RouterToWeb2("/match", "");
            MainVM.Instance.bWeb2Visible = true;
            MainVM.Instance.SetCurGameId((int)EHomeGameId.EGame_Schedule);
        }
        /// <summary>
        /// Routes to /community with the url as args and sets the community game id.
        /// </summary>
        public void GoToCommunity(string url)
        {
            RouterToWeb2("/community", url);
            MainVM.Instance.bWeb2Visible = true;
            MainVM.Instance.SetCurGameId((int)EHomeGameId.EGame_Community);
        }
        /// <summary>
        /// vid 42 routes to /video/play/42, and vid 0 or below routes to /video. args are passed
        /// through unchanged.
        /// </summary>
        public void GoToVideo(long vid, string args)
        {
            var path = "/video";
            if (vid > 0)
            {
                path = path + $"/play/{vid}";
            }
            RouterToWeb2(path, args);
            MainVM.Instance.bWeb2Visible = true;
            MainVM.Instance.SetCurGameId((int)EHomeGameId.EGame_Video);
        }
        /// <summary>
        /// Routes to /subscribe with null args, then sets the subscribe game id.
        /// </summary>
        public void GoToSubscribe()
        {
            RouterToWeb2("/subscribe", null);
            MainVM.Instance.bWeb2Visible = true;
            MainVM.Instance.SetCurGameId((int)EHomeGameId.EGame_Subscribe);
        }
        /// <summary>
        /// Routes to /history with null args, then sets the history game id.
        /// </summary>
        public void GoToHistory()
        {
            RouterToWeb2("/history", null);
            MainVM.Instance.bWeb2Visible = true;
            MainVM.Instance.SetCurGameId((int)EHomeGameId.EGame_History);
        }
        /// <summary>
        /// The keyword is appended to the path as it is, without encoding.
        /// </summary>
        public void GoToSearch(string keyword)
        {
            RouterToWeb2("/search/"+keyword, "");
            MainVM.Instance.bWeb2Visible = true;
            MainVM.Instance.SetCurGameId((int)EHomeGameId.EGame_Search);
        }
        public void NoticeWeb2HomePlay(bool play = false)
        {
            if (play)
            {
                if (MainVM.Instance.bAudience && MainVM.Instance.bWeb2Visible)
                {
                    NotifyMsgToWeb2("@onTrayNotify", "show");
                }
            }
            else
            {
                if (MainVM.Instance.bAudience && MainVM.Instance.bWeb2Visible)
                {
                    NotifyMsgToWeb2("@onTrayNotify", "hide");
                }
            }
        }

        /// <summary>
        /// Join request from the page. sLiveAction defaults to "-1", which means no action and
        /// keeps it out of the extra context.
        /// </summary>
        class JoinRoomArgs
        {
            public long lPid { get; set; }
            public string sTraceId { get; set; } = "";
            public string sLiveAction { get; set; } = "-1";
        };

        class ExitRoomArgs
        {
            public long lPid { get; set; }
        }

        /// <summary>
        /// Opens the login window asynchronously on the UI thread, owned by the top window. The
        /// request args are not read.
        /// </summary>
        private void _switchShowLoginWnd(JsonValueReq req)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                BelvaTra.Login.LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
            });
        }


        /// <summary>
        /// Posts EnterWatch for the pid together with its recommendation trace id. liveAction is
        /// added to the extra context only when the page supplied one.
        /// </summary>
        private void _switchToLivingRoom(JsonValueReq req)
        {
            try
            {
                var room = JsonSerializer.Deserialize<JoinRoomArgs>(req.sArgs);
                var msg = new VelreNex.SolvoVo.EnterWatch();
                msg.bEnter = true;
                msg.sRecommendTraceId = room.sTraceId;
                msg.lPid = room.lPid;
                if (room.sLiveAction != "-1")
                {
                    msg.mpExtraContext ??= new Dictionary<string, string>();
                    msg.mpExtraContext.Add("liveAction", room.sLiveAction);
                }
                MsgService.PostMsg(msg);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// When logged out it opens the login window instead; when logged in it posts
        /// EnterSubscribe.
        /// </summary>
        private void EnterSubscribePage(JsonValueReq req)
        {
            if (!FXService.Instance.bLogined)
            {
                LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                return;
            }
            
            
            MsgService.PostMsg(new VelreNex.SolvoVo.EnterSubscribe());
        }
        
        /// <summary>
        /// The page's play-state payload. The attributes give the JSON names, and the ids arrive as
        /// strings.
        /// </summary>
        internal class WelritoPlayData
        {
           
            [JsonPropertyName("play")]
            public bool Play { get; set; }

            [JsonPropertyName("pid")]
            public string Pid { get; set; }

            [JsonPropertyName("gameid")]
            public string GameId { get; set; }

            [JsonPropertyName("roomid")]
            public string RoomId { get; set; }
        }

        /// <summary>
        /// The page's watch payload. Key chooses startup, heartbeat or endup in
        /// _welritoReportWatch.
        /// </summary>
        internal class WelritoWatchData
        {
            [JsonPropertyName("key")]
            public string Key { get; set; }

            [JsonPropertyName("pid")]
            public long Pid { get; set; }

            [JsonPropertyName("gameid")]
            public int GameId { get; set; }

            [JsonPropertyName("roomid")]
            public long RoomId { get; set; }

            [JsonPropertyName("livetemplate")]
            public int LiveTemplate { get; set; }

            [JsonPropertyName("traceid")]
            public string TraceId { get; set; }
        }
        
        /// <summary>
        /// Sets or clears three heartbeat keys according to Play. A null parse result does nothing.
        /// </summary>
        private void _welritoReportPlay(JsonValueReq req)
        {
            var hsreq = System.Text.Json.JsonSerializer.Deserialize<WelritoPlayData>(req.sArgs);
            if (hsreq != null)
            {
                BelvaTra.Report.WelriTo.SetHeartKey("hayyuid", hsreq.Pid.ToString(), hsreq.Play);
                BelvaTra.Report.WelriTo.SetHeartKey("hgame_id", hsreq.GameId.ToString(), hsreq.Play);
                BelvaTra.Report.WelriTo.SetHeartKey("hroomid", hsreq.RoomId.ToString(), hsreq.Play);
            }
        }
        
        /// <summary>
        /// Passes the raw sArgs to the report service when it is not blank.
        /// </summary>
        private void _welritoReportExtern(JsonValueReq req)
        {
            var hsreq = req.sArgs;
            if (!string.IsNullOrWhiteSpace(hsreq))
            {
                BelvaTra.Report.WelriTo.ReportExternString(hsreq);
            }
        }
        
        /// <summary>
        /// On "startup" it creates a session id of the form {GUID}_{yyyyMMdd_HHmmss}, sets the
        /// heartbeat keys and reports a start event. On "heartbeat" it reports a heartbeat event.
        /// On "endup" it reports an end event with the same properties if a session exists, then
        /// clears the keys. Other keys do nothing.
        /// </summary>
        private void _welritoReportWatch(JsonValueReq req)
        {
            var hsreq = System.Text.Json.JsonSerializer.Deserialize<WelritoWatchData>(req.sArgs);
            var watchType = hsreq.Key;
            if (watchType == "startup")
            {
                m_sCurSessionId2 = Guid.NewGuid().ToString() + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");

                BelvaTra.Report.WelriTo.SetHeartKey("cid", "0/0", true);
                BelvaTra.Report.WelriTo.SetHeartKey("ayyuid", hsreq.Pid.ToString(), true);
                BelvaTra.Report.WelriTo.SetHeartKey("game_id", hsreq.GameId.ToString(), true);
                BelvaTra.Report.WelriTo.SetHeartKey("roomid", hsreq.RoomId.ToString(), true);
                BelvaTra.Report.WelriTo.SetHeartKey("sessionid2", m_sCurSessionId2, true);
                BelvaTra.Report.WelriTo.SetHeartKey("liveroom_template", hsreq.LiveTemplate.ToString(), true);
                BelvaTra.Report.WelriTo.SetHeartKey("traceid", hsreq.TraceId, true);
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("live_startup", "开启直播", null, "直播间", "");
            }
            else if (watchType == "heartbeat")
            {
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("live_heartbeat", "直播心跳", null, "直播间", "");
            }
            else if (watchType == "endup")
            {
                // The end event is skipped when no startup has been seen, but the keys are cleared
                // either way.
                if (!string.IsNullOrEmpty(m_sCurSessionId2))
                {
                    var pros = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("ayyuid", hsreq.Pid.ToString()),
                        new Tuple<string, string>("game_id", hsreq.GameId.ToString()),
                        new Tuple<string, string>("roomid", hsreq.RoomId.ToString()),
                        new Tuple<string, string>("sessionid2", m_sCurSessionId2),
                        new Tuple<string, string>("traceid", hsreq.TraceId),
                        new Tuple<string, string>("liveroom_template", hsreq.LiveTemplate.ToString())
                    };
                    
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("live_endup", "结束直播", pros, "直播间", "");
                }
                BelvaTra.Report.WelriTo.SetHeartKey("cid", "", false);
                BelvaTra.Report.WelriTo.SetHeartKey("ayyuid", "", false);
                BelvaTra.Report.WelriTo.SetHeartKey("game_id", "", false);
                BelvaTra.Report.WelriTo.SetHeartKey("roomid", "", false);
                BelvaTra.Report.WelriTo.SetHeartKey("sessionid2", m_sCurSessionId2, false);
                BelvaTra.Report.WelriTo.SetHeartKey("liveroom_template", "", false);
                BelvaTra.Report.WelriTo.SetHeartKey("traceid", "", false);
            }
        }

        /// <summary>
        /// Relays a raw service packet from the page. Function names containing '#' are served
        /// locally by DispatchReq, and all others go to NetService unchanged. The page's RequestId
        /// is kept in reqContext and written back into the reply, so the reply carries the id the
        /// page used.
        /// </summary>
        private void Req(MsgTafReq msg)
        {
            var req_pack = WupHelper.MakeupPacket(msg.vData.ToArray());
            if (req_pack.FuncName.Contains('#'))
            {
                DispatchReq(req_pack);
                return;
            }
            
            var send = new BelvaTra.Net.TafReq();
            send.reqPack = req_pack;
            send.reqContext = send.reqPack.RequestId;
            send.OnCallRsp = (BelvaTra.Net.TafRsp response) =>
            {
                var msg = new MsgTafRsp();
                response.rspPack.RequestId = int.Parse(response.reqContext.ToString());
                msg.vData = response.rspPack.Encode().ToList();
                m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);
            };
            send.eReqMode = ReqMode.Promise;
            NetService.Instance.Req(send);
        }
        /// <summary>
        /// Local handlers for '#' names. Each one rebuilds the request with the host's user id and
        /// calls the real server function, whose name has no '#'. Unknown names are ignored and get
        /// no reply.
        /// </summary>
        private void DispatchReq(UniPacket pack)
        {
            try
            {
                switch (pack.FuncName)
                {
                    case "#getPcHomePageHeader":
                        getPcHomePageHeader(pack);
                        break;
                    case "#getPcHomePageHeaderV8":
                        getPcHomePageHeaderV8(pack);
                        break;
                    case "#getPcHomePageFlowV8":
                        getPcHomePageFlowV8(pack);
                        break;
                    case "#getPcRecListHeaderByGame":
                        getPcRecListHeaderByGame(pack);
                        break;
                    case "#getPcRecListFlowByGame":
                        getPcRecListFlowByGame(pack);
                        break;
                    case "#getPcHomePageSubscribeModuleV8":
                        getPcHomePageSubscribe(pack);
                        break;
                    case "#subscribeUpcommingEvent":
                        reqSubscribeUpcoming(pack);
                        break;
                    case "#getPcLivingInfo":
                        getPcLivinfoInfo(pack);
                        break;
                    case "#getUserProfile":
                        getUserProfile(pack);
                        break;
                    case "#metrics":
                        HandleMetrics(pack);
                        break;
                   
                    default:
                        break;
                }
            
            }
            catch(Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// Paging context for the older header feed. It is kept only while the server reports
        /// iHasMore 1 and cleared otherwise, so the next request starts from the beginning.
        /// </summary>
        private List<byte> vHomePageHeaderContext { get; set; } = null;
        private void getPcHomePageHeader(UniPacket pack)
        {
            var oldreq = WupHelper.PacketToReq<ZENTERIX.GetPcHomePageHeaderReq>(pack);
            oldreq.tId = BelvaTra.FXService.Instance.UserId(false);
            oldreq.vContext = vHomePageHeaderContext;
            oldreq.mpExtInfo = GetAdvertiseMapExtInfo();
            var send = new BelvaTra.Net.TafReq();
            send.lTimeoutTime = 5000;
            send.reqContext = pack.RequestId;
            send.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetPcHomePageHeaderReq>(oldreq, "wupui", "getPcHomePageHeader");
            send.OnCallRsp = (BelvaTra.Net.TafRsp response) =>
            {
                var msg = new MsgTafRsp();
                response.rspPack.RequestId = int.Parse(response.reqContext.ToString());
                msg.vData = response.rspPack.Encode().ToList();
                m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetPcHomePageHeaderRsp>(response.rspPack);

                // The reply is forwarded before the context is saved. The saved context feeds only
                // the next request, not this one.
                vHomePageHeaderContext = rsp.iHasMore == 1 ? rsp.vContext : null;
            };
            send.eReqMode = ReqMode.Promise;
            NetService.Instance.Req(send);
        }
        private List<byte> vHomePageHeaderContextV8 { get; set; } = null;
        private void getPcHomePageHeaderV8(UniPacket pack)
        {
            // With no user id yet but auto-login possible, the method waits up to 3 seconds for
            // _doLogin's signal, so the first header request can carry the logged-in user. The
            // wait blocks the calling thread. Afterwards the handle is disposed and set to null,
            // so no later call waits.
            if (BelvaTra.FXService.Instance.lUid == 0 && BelvaTra.Login.LoginService.Instance.CanAutoLogin())
            {
                if (LoginWaitHandle != null)
                {
                    LoginWaitHandle.WaitOne(TimeSpan.FromSeconds(3));
                    LoginWaitHandle.Dispose();
                    LoginWaitHandle = null;
                }
            }
            
            var oldreq = WupHelper.PacketToReq<ZENTERIX.GetPcHomePageHeaderV8Req>(pack);
            oldreq.tId = BelvaTra.FXService.Instance.UserId(false);
            oldreq.vContext = vHomePageHeaderContextV8;
            oldreq.mpExtInfo = GetAdvertiseMapExtInfo();
            var send = new BelvaTra.Net.TafReq();
            send.lTimeoutTime = 5000;
            send.reqContext = pack.RequestId;
            send.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetPcHomePageHeaderV8Req>(oldreq, "wupui", "getPcHomePageHeaderV8");
           
            send.OnCallRsp = (BelvaTra.Net.TafRsp response) =>
            {
                try
                {
                    var msg = new MsgTafRsp();
                    response.rspPack.RequestId = int.Parse(response.reqContext.ToString());
                    msg.vData = response.rspPack.Encode().ToList();
                    m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);

                    var rsp = WupHelper.PacketToResp<ZENTERIX.GetPcHomePageHeaderV8Rsp>(response.rspPack);
                    // The context is replaced on every reply, and set to null when the reply
                    // doesn't decode.
                    vHomePageHeaderContextV8 = rsp?.vContext;
                }
                catch(Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            send.eReqMode = ReqMode.Promise;
            NetService.Instance.Req(send);
        }
        private List<byte> vHomePageFlowContextV8 { get; set; } = null;
        /// <summary>
        /// Flow feed. Before replying, each advertising card the server attached gets a ready
        /// AdItem JSON, made with the advertise plugin's help, stored in mpContext under
        /// "DaldeVioWrappedAdInfoToWeb". Because rsp is changed, the reply is re-encoded with
        /// MakeupRspPacket instead of forwarding the server's bytes. A null rsp is logged and
        /// nothing is sent to the page.
        /// </summary>
        private void getPcHomePageFlowV8(UniPacket pack)
        {
            
            var oldreq = WupHelper.PacketToReq<ZENTERIX.GetPcHomePageFlowV8Req>(pack);
            oldreq.tId = BelvaTra.FXService.Instance.UserId(false);
            oldreq.vContext = vHomePageFlowContextV8;
            oldreq.mpExtInfo = GetAdvertiseMapExtInfo();
            var send = new BelvaTra.Net.TafReq();
            send.lTimeoutTime = 5000;
            send.reqContext = pack.RequestId;
            send.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetPcHomePageFlowV8Req>(oldreq, "wupui", "getPcHomePageFlowV8");
            send.OnCallRsp = (BelvaTra.Net.TafRsp response) =>
            {
                try
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.GetPcHomePageFlowV8Rsp>(response.rspPack);
                    
                    if (rsp == null)
                    {
                        LogHelper.LogError("getPcHomePageFlowV8 failed, rsp is null");
                        return;
                    }
                    
                    vHomePageFlowContextV8 = rsp.vContext;
                    
                    // 遍历所有列表项，检查是否需要包装AdInfo
                    foreach (var item in rsp.vRcmdLive)
                    {
                        // Each item has its own try, so one bad ad card is logged and skipped
                        // while the rest of the list is still sent.
                        try
                        {
                            // 检查 当前请求是否是大卡广告
                            if (item.tItem?.iViewType != (int)ZENTERIX.ViewType.VIEW_TYPE_UbarM)
                            {
                                continue;
                            }
                            
                            if (item.tItem?.tMCard?.iCardType != (int)ZENTERIX.MCardType.MCARD_TYPE_ADVERTICE)
                            {
                                continue;
                            }

                            var card = item.tItem.tMCard;
                            if ((card.vAdCard?.Count ?? 0) <= 0)
                            {
                                continue;
                            }

                            // Only the first ad card of an item is used; any further cards are not
                            // wrapped.
                            var adCardInfo = card.vAdCard![0];
                            if (adCardInfo.iType != (int)ZENTERIX.ViewType.VIEW_TYPE_ADVERTICE)
                            {
                                continue;
                            }
                            var slotAd = adCardInfo.tAttachedSlotAd;
                            if (slotAd == null || slotAd.ads == null || slotAd.ads.Count <= 0)
                            {
                                continue;
                            }

                            // 设为大卡类型
                            slotAd.id = (int)PriviZa.EAdvertiseType.HomePageCardReq;

                            // The plugin receives the slot ad as bytes under the AdvGetBySlotAd
                            // key. On success it writes its result into the same dictionary under
                            // the AdvertiseCardMsg type name, which the code reads back just
                            // below.
                            var advertiseCfg = new Dictionary<string, object>()
                            {
                                {
                                    typeof(PriviZa.AdvGetBySlotAd).ToString(),
                                    new PriviZa.AdvGetBySlotAd()
                                    {
                                        ReqAdvType =
                                            (int)PriviZa.EAdvertiseType.HomePageCardReq,
                                        vData = WupHelper.RespToBytes<ZENTERIX.SlotAd>(slotAd).ToList(),
                                        SlotCode = adCardInfo.sSlotCode,
                                        SlotCnt = 1
                                    }
                                }
                            };
                            
                            if (PluginService.Instance.SetBusData("Zenterix.Advertise.dll", advertiseCfg))
                            {
                                var advtiseCardMsgClassName = typeof(PriviZa.Rsp.AdvertiseCardMsg).ToString();
                                if (!advertiseCfg.TryGetValue(advtiseCardMsgClassName, out var oval) || oval == null)
                                {
                                    LogHelper.LogError("Cannot wrap AdInfo("+item?.tItem?.sId+"), advertiseCfg does not contain key PriviZa.Rsp.AdvertiseCardMsg or the value is null.");
                                    continue;
                                }
                                var advCardMsg = WupHelper.JceToResp<PriviZa.Rsp.AdvertiseCardMsg>(advertiseCfg[advtiseCardMsgClassName] as Wup.Jce.JceStruct);
                                // Both AdvInfo and AdvVideoInfo must be present, because
                                // GenerateAdItem reads the video URL. Otherwise the item goes out
                                // unwrapped.
                                if (advCardMsg != null && advCardMsg.AdvInfo != null && advCardMsg.AdvVideoInfo != null)
                                {
                                    var advinfo = advCardMsg.AdvInfo;
                                    var adItemJson = JsonSerializer.Serialize<object>(
                                        GenerateAdItem(advinfo, advCardMsg, PriviZa.EAdvertiseType.HomePageCardReq));
                                    item.mpContext["DaldeVioWrappedAdInfoToWeb"] = adItemJson;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("Wrap AdInfo("+item?.tItem?.sId+") failed, " + e.Message);
                        }
                    }
                    
                    // 分割：修改完成，发送数据给网页
                    var pack0 = MakeupRspPacket(rsp, int.Parse(response.reqContext.ToString()),
                        response.rspPack.ServantName, response.rspPack.FuncName);
                    var msg = new MsgTafRsp();
            
                    msg.vData = pack0.Encode().ToList();                                                                  
                    m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);
                    
                }catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            send.eReqMode = ReqMode.Promise;
            NetService.Instance.Req(send);
        }
        private List<byte> vPcRecListHeaderByGameContext { get; set; } = null;
        /// <summary>
        /// Works like getPcHomePageFlowV8 for the per-game header list: the same ad wrapping, with
        /// LivePageCardReq written into the slot id and the AdItem type, and the same
        /// paging-context handling.
        /// </summary>
        private void getPcRecListHeaderByGame(UniPacket pack)
        {
            var oldreq = WupHelper.PacketToReq<ZENTERIX.GetPcRecListHeaderByGameReq>(pack);
            oldreq.tId = BelvaTra.FXService.Instance.UserId(false);
            oldreq.vContext = vPcRecListHeaderByGameContext;
            oldreq.mpExtInfo = GetAdvertiseMapExtInfo();
            var send = new BelvaTra.Net.TafReq();
            send.lTimeoutTime = 5000;
            send.reqContext = pack.RequestId;
            send.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetPcRecListHeaderByGameReq>(oldreq, "wupui", "getPcRecListHeaderByGame");
            send.OnCallRsp = (BelvaTra.Net.TafRsp response) =>
            {
                try
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.GetPcRecListHeaderByGameRsp>(response.rspPack);
                    
                    if (rsp == null)
                    {
                        LogHelper.LogError("getPcRecListHeaderByGame failed, rsp is null");
                        return;
                    }
                    vPcRecListHeaderByGameContext = rsp.vContext;
                    
                    // 遍历所有列表项，检查是否需要包装AdInfo
                    foreach (var item in rsp.vItems)
                    {
                        try
                        {
                            // 检查 当前请求是否是大卡广告
                            if (item.tItem?.iViewType != (int)ZENTERIX.ViewType.VIEW_TYPE_UbarM)
                            {
                                continue;
                            }
                            
                            if (item.tItem?.tMCard?.iCardType != (int)ZENTERIX.MCardType.MCARD_TYPE_ADVERTICE)
                            {
                                continue;
                            }

                            var card = item.tItem.tMCard;
                            if ((card.vAdCard?.Count ?? 0) <= 0)
                            {
                                continue;
                            }

                            // The first card is cast with as, so a card of another type yields
                            // null and the item's own catch logs it.
                            var adCardInfo = card.vAdCard[0] as ZENTERIX.LiveListAdInfo;
                            if (adCardInfo.iType != (int)ZENTERIX.ViewType.VIEW_TYPE_ADVERTICE)
                            {
                                continue;
                            }
                            var slotAd = adCardInfo.tAttachedSlotAd;
                            if (slotAd == null || slotAd.ads == null || slotAd.ads.Count <= 0)
                            {
                                continue;
                            }

                            // 设为大卡类型
                            slotAd.id = (int)PriviZa.EAdvertiseType.LivePageCardReq;
                            
                            var advertiseCfg = new Dictionary<string, object>()
                            {
                                {
                                    typeof(PriviZa.AdvGetBySlotAd).ToString(),
                                    new PriviZa.AdvGetBySlotAd()
                                    {
                                        ReqAdvType = (int)PriviZa.EAdvertiseType.HomePageCardReq,
                                        vData = WupHelper.RespToBytes<ZENTERIX.SlotAd>(slotAd).ToList(),
                                        SlotCode = adCardInfo.sSlotCode,
                                        SlotCnt = 1
                                    }
                                }
                            };
                            
                            if (PluginService.Instance.SetBusData("Zenterix.Advertise.dll", advertiseCfg))
                            {
                                var advtiseCardMsgClassName =
                                    typeof(PriviZa.Rsp.AdvertiseCardMsg).ToString();
                                if (!advertiseCfg.TryGetValue(advtiseCardMsgClassName, out var oval) || oval == null)
                                {
                                    LogHelper.LogError("Cannot wrap AdInfo("+item?.tItem?.sId+"), advertiseCfg does not contain key PriviZa.Rsp.AdvertiseCardMsg or the value is null.");
                                    continue;
                                }
                                var advCardMsg = WupHelper.JceToResp<PriviZa.Rsp.AdvertiseCardMsg>(
                                    advertiseCfg[advtiseCardMsgClassName] as Wup.Jce.JceStruct);
                                if (advCardMsg != null && advCardMsg.AdvInfo != null && advCardMsg.AdvVideoInfo != null)
                                {
                                    var advinfo = advCardMsg.AdvInfo;
                                    var adItemJson = JsonSerializer.Serialize<object>(
                                        GenerateAdItem(advinfo, advCardMsg, PriviZa.EAdvertiseType.LivePageCardReq));
                                    item.mpContext["DaldeVioWrappedAdInfoToWeb"] = adItemJson;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("Wrap AdInfo("+item?.tItem?.sId+") failed, " + e.Message);
                        }
                    }
                    
                    // 分割：修改完成，发送数据给网页
                    var pack0 = MakeupRspPacket(rsp, int.Parse(response.reqContext.ToString()),
                        response.rspPack.ServantName, response.rspPack.FuncName);
                    var msg = new MsgTafRsp();
            
                    msg.vData = pack0.Encode().ToList();                                                                  
                    m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);
                    
                }catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            send.eReqMode = ReqMode.Promise;
            NetService.Instance.Req(send);
        }
        
        private List<byte> vPcRecListFlowByGameContext { get; set; } = null;
        /// <summary>
        /// Works like getPcRecListHeaderByGame for the per-game flow list. Here both the slot id
        /// and the plugin request use LivePageCardReq.
        /// </summary>
        private void getPcRecListFlowByGame(UniPacket pack)
        {
            
            var oldreq = WupHelper.PacketToReq<ZENTERIX.GetPcRecListFlowByGameReq>(pack);
            oldreq.tId = BelvaTra.FXService.Instance.UserId(false);
            oldreq.vContext = vPcRecListFlowByGameContext;
            oldreq.mpExtInfo = GetAdvertiseMapExtInfo();
            var send = new BelvaTra.Net.TafReq();
            send.lTimeoutTime = 5000;
            send.reqContext = pack.RequestId;
            send.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetPcRecListFlowByGameReq>(oldreq, "wupui", "getPcRecListFlowByGame");
            send.OnCallRsp = (BelvaTra.Net.TafRsp response) =>
            {
                try
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.GetPcRecListFlowByGameRsp>(response.rspPack);
                    
                    if (rsp == null)
                    {
                        LogHelper.LogError("getPcRecListFlowByGame failed, rsp is null");
                        return;
                    }
                    vPcRecListFlowByGameContext = rsp.vContext;
                    // 遍历所有列表项，检查是否需要包装AdInfo
                    foreach (var item in rsp.vItems)
                    {
                        try
                        {
                            // 检查 当前请求是否是大卡广告
                            if (item.tItem?.iViewType != (int)ZENTERIX.ViewType.VIEW_TYPE_UbarM)
                            {
                                continue;
                            }
                            
                            if (item.tItem?.tMCard?.iCardType != (int)ZENTERIX.MCardType.MCARD_TYPE_ADVERTICE)
                            {
                                continue;
                            }

                            var card = item.tItem.tMCard;
                            if ((card.vAdCard?.Count ?? 0) <= 0)
                            {
                                continue;
                            }

                            var adCardInfo = card.vAdCard[0] as ZENTERIX.LiveListAdInfo;
                            if (adCardInfo.iType != (int)ZENTERIX.ViewType.VIEW_TYPE_ADVERTICE)
                            {
                                continue;
                            }
                            var slotAd = adCardInfo.tAttachedSlotAd;
                            if (slotAd == null || slotAd.ads == null || slotAd.ads.Count <= 0)
                            {
                                continue;
                            }

                            // 设为大卡类型
                            slotAd.id = (int)PriviZa.EAdvertiseType.LivePageCardReq;
                            
                            var advertiseCfg = new Dictionary<string, object>()
                            {
                                {
                                    typeof(PriviZa.AdvGetBySlotAd).ToString(),
                                    new PriviZa.AdvGetBySlotAd()
                                    {
                                        ReqAdvType = (int)PriviZa.EAdvertiseType.LivePageCardReq,
                                        vData = WupHelper.RespToBytes<ZENTERIX.SlotAd>(slotAd).ToList(),
                                        SlotCode = adCardInfo.sSlotCode,
                                        SlotCnt = 1
                                    }
                                }
                            };
                            
                            if (PluginService.Instance.SetBusData("Zenterix.Advertise.dll", advertiseCfg))
                            {
                                var advtiseCardMsgClassName =
                                    typeof(PriviZa.Rsp.AdvertiseCardMsg).ToString();
                                if (!advertiseCfg.TryGetValue(advtiseCardMsgClassName, out var oval) || oval == null)
                                {
                                    LogHelper.LogError("Cannot wrap AdInfo("+item?.tItem?.sId+"), advertiseCfg does not contain key PriviZa.Rsp.AdvertiseCardMsg or the value is null.");
                                    continue;
                                }
                                var advCardMsg = WupHelper.JceToResp<PriviZa.Rsp.AdvertiseCardMsg>(
                                    advertiseCfg[advtiseCardMsgClassName] as Wup.Jce.JceStruct);
                                if (advCardMsg != null && advCardMsg.AdvInfo != null && advCardMsg.AdvVideoInfo != null)
                                {
                                    var advinfo = advCardMsg.AdvInfo;
                                    var adItemJson = JsonSerializer.Serialize<object>(
                                        GenerateAdItem(advinfo, advCardMsg, PriviZa.EAdvertiseType.LivePageCardReq));
                                    item.mpContext["DaldeVioWrappedAdInfoToWeb"] = adItemJson;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("Wrap AdInfo("+item?.tItem?.sId+") failed, " + e.Message);
                        }
                    }
                    
                    // 分割：修改完成，发送数据给网页
                    var pack0 = MakeupRspPacket(rsp, int.Parse(response.reqContext.ToString()),
                        response.rspPack.ServantName, response.rspPack.FuncName);
                    var msg = new MsgTafRsp();
            
                    msg.vData = pack0.Encode().ToList();                                                                  
                    m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);
                    
                }catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            send.eReqMode = ReqMode.Promise;
            NetService.Instance.Req(send);
        }
        /// <summary>
        /// Subscribe module. It sets the user id and forwards the server's reply unchanged, with
        /// the page's RequestId restored. No paging context is kept.
        /// </summary>
        private void getPcHomePageSubscribe(UniPacket pack)
        {
            var req = WupHelper.PacketToReq<ZENTERIX.GetPcHomePageSubscribeModuleV8Req>(pack);
            req.tId = BelvaTra.FXService.Instance.UserId(false);

            var send = new BelvaTra.Net.TafReq();
            send.lTimeoutTime = 5000;
            send.reqContext = pack.RequestId;
            send.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetPcHomePageSubscribeModuleV8Req>(req, "wupui", "getPcHomePageSubscribeModuleV8");
            send.OnCallRsp = (BelvaTra.Net.TafRsp response) =>
            {
                try
                {
                    var msg = new MsgTafRsp();
                    response.rspPack.RequestId = int.Parse(response.reqContext.ToString());
                    msg.vData = response.rspPack.Encode().ToList();
                    m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);
                }
                catch(Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            send.eReqMode = ReqMode.Promise;
            NetService.Instance.Req(send);
        }
        /// <summary>
        /// When logged out it opens the login window on the UI thread and sends no reply. When
        /// logged in it forwards the request with iAppType 0.
        /// </summary>
        private void reqSubscribeUpcoming(UniPacket pack)
        {
            if (!FXService.Instance.bLogined)
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                });
                return;
            }
            var req = WupHelper.PacketToReq<ZENTERIX.SubscribeUpcommingEventReq>(pack);
            req.tId = BelvaTra.FXService.Instance.UserId(false);
            req.iAppType = 0;

            var send = new BelvaTra.Net.TafReq();
            send.lTimeoutTime = 5000;
            send.reqContext = pack.RequestId;
            send.reqPack = WupHelper.MakeupPacket<ZENTERIX.SubscribeUpcommingEventReq>(req, "liveui", "subscribeUpcommingEvent");
            send.OnCallRsp = (BelvaTra.Net.TafRsp response) =>
            {
                try
                {
                    var msg = new MsgTafRsp();
                    response.rspPack.RequestId = int.Parse(response.reqContext.ToString());
                    msg.vData = response.rspPack.Encode().ToList();
                    m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            send.eReqMode = ReqMode.Promise;
            NetService.Instance.Req(send);
        }
        /// <summary>
        /// Living info. The reply is forwarded to the page right away, while a background task
        /// checks iSuccess, retCode and the decode before storing the result in CurUserInfo through
        /// SetLivingInfo. A failed check is logged and only skips the store.
        /// </summary>
        private void getPcLivinfoInfo(UniPacket pack)
        {
            var req = WupHelper.PacketToReq<DaldeVio.Taf.ZENTERIX.GetPcLivingInfoReq>(pack);
            req.tLivingInfoReq.tId = BelvaTra.FXService.Instance.UserId(false);

            var send = new BelvaTra.Net.TafReq();
            send.reqContext = pack.RequestId;
            send.reqPack = WupHelper.MakeupPacket<DaldeVio.Taf.ZENTERIX.GetPcLivingInfoReq>(req, "wupui", "getPcLivingInfo");
            send.OnCallRsp = (BelvaTra.Net.TafRsp response) =>
            {
                try
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            if (response.iSuccess != 0 || response.rspPack == null)
                            {
                                LogHelper.LogError($"getPcLivingInfo obj.iSuccess:{response.iSuccess}, obj.rspPack is null");
                                return;
                            }
                            if (response.retCode != 0)
                            {
                                LogHelper.LogError($"getPcLivingInfo error, obj.retCode:{response.retCode}");
                                return;
                            }
                            var rsp = WupHelper.PacketToResp<DaldeVio.Taf.ZENTERIX.GetPcLivingInfoRsp>(response.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("getPcLivingInfo error, rsp is null");
                                return;
                            }
                            MainVM.Instance.CurUserInfo.SetLivingInfo(rsp, true);
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    });

                    var msg = new MsgTafRsp();
                    response.rspPack.RequestId = int.Parse(response.reqContext.ToString());
                    msg.vData = response.rspPack.Encode().ToList();
                    m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            NetService.Instance.Req(send);
        }
        /// <summary>
        /// User profile. The user id is set, and the reply is forwarded unchanged with the page's
        /// RequestId restored.
        /// </summary>
        private void getUserProfile(UniPacket pack)
        {
            var req = WupHelper.PacketToReq<ZENTERIX.GetUserProfileReq>(pack);
            req.tId = BelvaTra.FXService.Instance.UserId(false);

            var send = new BelvaTra.Net.TafReq();
            send.reqContext = pack.RequestId;
            send.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetUserProfileReq>(req, "huyauserui", "getUserProfile");
            send.OnCallRsp = (BelvaTra.Net.TafRsp res) =>
            {
                try
                {
                    var msg = new MsgTafRsp();
                    res.rspPack.RequestId = int.Parse(res.reqContext.ToString());
                    msg.vData = res.rspPack.Encode().ToList();
                    m_epipeServer?.SendAsync(msg, ELCrossMsg.SecPackType.kSecPackType_TafRsp);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            NetService.Instance.Req(send);
        }

        /// <summary>
        /// Returns the plugin's ad environment map, attached to feed requests as mpExtInfo. It
        /// returns null when the plugin can't load, doesn't fill "AdvertiseMapExtInfo", or throws.
        /// It uses the same in/out dictionary as JsonAdvEnvRecommand, but goes through _advPlugin
        /// directly.
        /// </summary>
        public Dictionary<string, string> GetAdvertiseMapExtInfo()
        {
            try
            {
                if (_advPlugin == null)
                {
                    lock (_pluginLock)
                    {
                        _advPlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                    }
                    if (_advPlugin == null)
                    {
                        LogUtils.Error("Advertise", "load Zenterix.Advertise dll fail.");
                        return null;
                    }
                }
                var configs = new Dictionary<string, object>()
                {
                    { "GetAdvertiseMapExtInfo", null }
                };
                _advPlugin.SetBusData(configs);
                if (configs.ContainsKey("AdvertiseMapExtInfo"))
                {
                    // The as cast gives null when the plugin stores a value of another type.
                    return configs["AdvertiseMapExtInfo"] as Dictionary<string, string>;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[HomePage]GetAdvertiseMapExtInfo Exception: " + e.Message);
            }
            return null;
        }
        
        /// <summary>
        /// Builds a reply packet: version 3, the page's request id, the original servant and
        /// function names, and the body under key "tRsp".
        /// </summary>
        private UniPacket MakeupRspPacket<Rsp>(
            Rsp rsp, int requestId, string servantName, string funcName)
        {
            var wupPack = new UniPacket();
            wupPack.setVersion((short)3);
            wupPack.RequestId = requestId;
            wupPack.ServantName = servantName;
            wupPack.FuncName = funcName;
                
            wupPack.Put<Rsp>("tRsp", rsp);
            
            return wupPack;
        }

        /// <summary>
        /// Maps plugin ad data to an AdItem. info.AdvVideoInfo must be non-null; the callers check
        /// this before calling.
        /// </summary>
        private object GenerateAdItem(PriviZa.Rsp.AdvertiseInfo advInfo, PriviZa.Rsp.AdvertiseCardMsg info, PriviZa.EAdvertiseType type)
        {
            return new AdItem
            {
                sAdId = advInfo.Id,
                iAdType = (int)type,
                iLandingType = (int)advInfo.LandingType,
                sSlotCode = advInfo.SlotCode,
                iSlotCnt = advInfo.SlotCnt,
                iAdvPlatform = advInfo.AdPlatform,
                iTemplateId = advInfo.TemplateId,
                iElementId = advInfo.ElementId,
                iTrackType = 0,
                sTraceId = advInfo.TraceId,
                sRecommendTraceId = "",
                sAdenvReqUniqId = advInfo.AdEnvReqUniqId,
                sPlayAmsJson = "",
                sTitle = advInfo.Title,
                sBrand = advInfo.Brand,
                sAvatarUrl = advInfo.IconUrl,
                sImageUrl = advInfo.ImageUrl,
                sVideoUrl = info.AdvVideoInfo.VideoUrl,
                sLandingUrl = advInfo.LandingUrl,
                sActionText = advInfo.ActionTxt,
                sAdvUUid = advInfo.AdvUuid
            };
        }

        /// <summary>
        /// Stamps the metric with the current local time in DateTime ticks (100-nanosecond units)
        /// before reporting it. A null decode is dropped.
        /// </summary>
        void HandleMetrics(UniPacket pack)
        {
            var metric = WupHelper.PacketToReq<ZENTERIX.MetricDetail>(pack);
            if (metric != null)
            {
                metric.iTS = DateTime.Now.Ticks;
                Metric.Report(metric);
            }
        }
        /// <summary>
        /// sArgs must parse as a long. If it doesn't, the exception is swallowed and no feedback
        /// window opens.
        /// </summary>
        private void ShowFeedbackView(JsonValueReq req)
        {
            try
            {
                var pid = long.Parse(req.sArgs);


                SettingViewModel.Instance.ShowFeedBackWnd(0, 0, 0, true);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Raises the host's full-screen handler, if one is attached. The request args are not
        /// read.
        /// </summary>
        private void EnterFullScreen(JsonValueReq req)
        {
            HandlerEnterFullScreen?.Invoke();
        }

        /// <summary>
        /// The page reports how many back steps it has. "2" sets bRouterCanGoBack to true, "0" sets
        /// it to false, and non-numeric text leaves it unchanged.
        /// </summary>
        private void HandleCanGoBack(JsonValueReq req)
        {
            try
            {
                var num = long.Parse(req.sArgs);

                MainVM.Instance.bRouterCanGoBack = num > 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks the page to go back one route step, with empty args.
        /// </summary>
        public void NotifyRouterBack()
        {
            var msg = new MsgNotify();
            msg.sKey = "notifyRouterBack";
            msg.sArgs = "";
            m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_NotifyMsg);
        }

        /// <summary>
        /// Asks the page to refresh its current route, with empty args.
        /// </summary>
        public void FreshPages()
        {
            var msg = new MsgNotify();
            msg.sKey = "notifyRouterRefresh";
            msg.sArgs = "";
            m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_NotifyMsg);
        }

        /// <summary>
        /// Asks the page to open the given web path.
        /// </summary>
        public void GoAnchorPage(string path)
        {
            var msg = new MsgNotify();
            msg.sKey = "goWeb2Page";
            msg.sArgs = path;
            m_epipeServer?.SendAsync(msg, SecPackType.kSecPackType_NotifyMsg);
        }
        /// <summary>
        /// Bus listener filled by InitMsgBus with the four subscribed type names.
        /// </summary>
        MsgBusTemplate msgBus = new MsgBusTemplate();
        /// <summary>
        /// Guards registration changes for the online-rank group.
        /// </summary>
        private object _lockOnLineRegObject = new ();
        /// <summary>
        /// Guards registration changes for the vip-bar group.
        /// </summary>
        private readonly object _lockVipRegObject = new ();
        /// <summary>
        /// Cached "homegamelist" JSON. It is empty until the first read or until
        /// NotifyHomeHeaderGameListChanged sets it.
        /// </summary>
        private string _homeHeaderGameListJson = string.Empty;

        /// <summary>
        /// Serializes plugin loading across the three methods that load _advPlugin on demand.
        /// </summary>
        private readonly object _pluginLock = new object();
    }
}
