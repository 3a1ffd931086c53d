/*
 * Keeps one shared top-banner ad state and turns incoming banner bus data into that state and into
 * a JSON message for the embedded web page. OnInvokeAdvertiseBusRecv deserializes the response and
 * checks its template. It refills the reused BannerAdvInfo after ClearBannerAdv, starts award
 * handling, and in its finally block adds an AdItem to AdvertiseVm's shared list and sends that
 * list as "adbanner" once the send condition holds. HandleAppServerConfig loads the interaction
 * config that InitTopBanneInteractInfo later reads. LeaveRoomClearChatViewAdv and ReGetBannerAdv
 * share the iBannerTurn counter that each response updates.
 */
using DaldeVio.Web2;
using BelvaTra.Log;
using PriviZa;
using System;
using System.Text;
using Wup;
using PriviZa.Rsp;
using PriviZa.Req;
using PriviZa.Config;
using BelvaTra.UI;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Linq;
using BelvaTra;
using VelreNex.WelriVo;
using DaldeVio.Module.Advertise.Model;
using ELCrossMsg;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace DaldeVio.Module.Advertise.ViewModel
{
    public class BannerAdvVM : ViewModelBase
    {
        /// <summary>
        /// A Lazy&lt;T&gt; given only a factory is thread-safe by default, so concurrent first
        /// reads of Instance still build one object.
        /// </summary>
        private static Lazy<BannerAdvVM> lazyInstance = new Lazy<BannerAdvVM>(() => { return new BannerAdvVM(); });
        public static BannerAdvVM Instance
        {
            get { return lazyInstance.Value; }
        }

        /// <summary>
        /// 商业广告：Banner 广告的 roomPid
        /// </summary>
        private long lNowPid = 0;

        public const int RetryTime = 10;

        /// <summary>
        /// This is parsed from the "AdvertiseInteractCfg" entry in HandleAppServerConfig and stays
        /// null until such an entry is parsed.
        /// </summary>
        AdvertiseInteractCfg? _advertiseInteractCfg;
        /// <summary>
        /// ClearBannerAdv calls this only when bannerAdvInfo already exists.
        /// </summary>
        public Action OnClearAdv { get; set; }

        /// <summary>
        /// This is invoked with the reused BannerAdvInfo before ClearBannerAdv runs and the new ad
        /// fields are written. Subscribers therefore hold the same object that is updated
        /// afterwards.
        /// </summary>
        public Action<BannerAdvInfo> OnBannerDataContextChange { get; set; }

        /// <summary>
        /// 商业广告：Banner 广告的信息
        /// </summary>
        public BannerAdvInfo? bannerAdvInfo { get;  set; }

        /// <summary>
        /// This runs at most once per flag state, on the UI thread, the first time a valid banner
        /// arrives while bAddBannerCtrl is false.
        /// </summary>
        public Action actAddBannerAdvCtrl { get; set; }

        /// <summary>
        /// The flag is set inside the queued UI callback and not at the moment the callback is
        /// queued.
        /// </summary>
        private bool bAddBannerCtrl { get; set; } = false;

        public ulong lPreRollTaskId { get; set; } = 0;
        public ulong lBannerDelayTaskId { get; set; } = 0;
        
        /// <summary>
        /// 暂时保存  PriviZa.Rsp.AdvertiseBannerMsg 应答中，我方的广告数据
        /// </summary>
        public PriviZa.Rsp.AdvertiseBannerMsg? tMeAdverInfo { get; set; } = null;

        /// <summary>
        /// Banner广告的 间隔时间，0/null 表示第一次加载就请求，大于 0 表示间隔多少秒后再次请求
        /// </summary>
        public ulong lBannerDelayTime { get; set; } = 10;

        /// <summary>
        /// 商业广告：Banner透出时长, 默认：5 秒
        /// </summary>
        public ulong lPlayDuration { get; set; } = 5 * 1000;

        /// <summary>
        /// 第一次透出 banner 时，需要用到的 PriviZa.Config.AdvertiseInteractInfo 透出信息
        /// </summary>
        public AdvertiseInteractInfo? tBanneInteractInfo { get; set;} = null;

        /// <summary>
        /// InitTopBanneInteractInfo resets this to false before it reads the interaction config.
        /// </summary>
        public bool bBannerWithoutDelayTime { get; set; } = false;

        /// <summary>
        /// PriviZa.AdvReqBusData 总线收到商业广告请求的处理
        /// </summary>
        /// <param name="rsp"></param>
        public void OnInvokeAdvertiseBusRecv(PriviZa.AdvReqBusData rsp)
        {
            // Only top-banner requests are handled here; any other type returns at once, before
            // the try block, so no ad item is pushed to the web page.
            if (rsp.ReqAdvType != (int)EAdvertiseType.ChatTopBannerReq)
                return;

            // bannerDataState becomes true as soon as a banner response starts parsing, even if
            // parsing later fails. The finally block uses it only to log a missing
            // tBanneInteractInfo. preRollDataState is only logged.
            bool bannerDataState = false;
            bool preRollDataState = false;

            try
            {
                int vvv = 1;
                var str = $"recv advertise info";
                
                    if (rsp.ReqAdvType == (int)EAdvertiseType.ChatTopBannerReq)
                {
                    bannerDataState = true;
                    // tMeAdverInfo is assigned before the null check. A failed parse therefore
                    // leaves it null, and the later JSON reply gets no iReqId from it.
                    AdvertiseBannerMsg mapAllAdInfo = Wup.WupHelper.ByteToResp<AdvertiseBannerMsg>(rsp.vData.ToArray());
                    tMeAdverInfo = mapAllAdInfo;
                    if (null == mapAllAdInfo)
                    {
                        LogUtils.Error("Advertise", $"banner2023商业广告信息：广告数据解析失败, AdReqType:{EAdvertiseType.ChatTopBannerReq}", 2);
                    }
                    else
                    {
                        AdvertiseInfo? advertiseInfo = mapAllAdInfo.AdvInfo;
                        AdvertiseVideoInfo? advertiseVideoInfo = mapAllAdInfo.AdvVideoInfo;
                        AdvertiseQrCodeInfo? AdvertiseQrCodeInfo = mapAllAdInfo.QrCodeInfo;  // 可能为 null
                        // Both the ad info and the video info are required, while the QR-code info
                        // may be absent.
                        if (advertiseInfo == null || advertiseVideoInfo == null)
                        {
                            LogUtils.Error("Advertise", $"banner2023商业广告信息：MapAllAdvertiseInfo is empty, AdReqType:{EAdvertiseType.ChatTopBannerReq}", 2);
                        }
                        else
                        {
                            LogHelper.AdvLogInfo(EAdvertiseType.ChatTopBannerReq,
                                $"adId:{advertiseInfo.Id}, AdenvId:{advertiseInfo.AdEnvReqUniqId}," +
                                $" templateid:{(MediaAdvTemplate)advertiseInfo.TemplateId}," +
                                $" brand:{advertiseInfo.Brand}, title:{advertiseInfo.Title}, videoUrl:{advertiseVideoInfo.VideoUrl}, imageUrl:{advertiseInfo.ImageUrl}, iconUrl:{advertiseInfo.IconUrl}," +
                                $" showSec:{advertiseInfo.ShowSec}, duration:{advertiseVideoInfo.VideoDuration}, LandingUrl:{advertiseInfo.LandingUrl}," +
                                $" ActionTxt:{advertiseInfo.ActionTxt}");
                            if (AdvertiseQrCodeInfo != null)
                            {
                                // The QR-code details are logged only when the tips or the URL is
                                // non-empty.
                                if (!string.IsNullOrEmpty(AdvertiseQrCodeInfo.QrCodeTips) || !string.IsNullOrEmpty(AdvertiseQrCodeInfo.QrCodeUrl)) // 点扫一体类型
                                {
                                    LogHelper.AdvLogInfo(EAdvertiseType.ChatTopBannerReq,
                                        $"点扫一体类型广告。Mode:{AdvertiseQrCodeInfo.QrCodeMode}，" +
                                        $"Tips:{AdvertiseQrCodeInfo.QrCodeTips}，Url:{AdvertiseQrCodeInfo.QrCodeUrl}");
                                }
                            }
                            // 此处判断服务到 AppTemplateId 的设计
                            if (Enum.IsDefined(typeof(MediaAdvTemplate), advertiseInfo.TemplateId) && advertiseInfo.TemplateId != (int)MediaAdvTemplate.None)
                            {
                                // This is reached only for a TemplateId that is a defined
                                // MediaAdvTemplate other than None. An undefined id goes to the
                                // error branch and leaves the earlier banner state untouched. The
                                // BannerAdvInfo is created once and reused for every later banner.
                                if (null == bannerAdvInfo)
                                    bannerAdvInfo = new BannerAdvInfo();

                                if (bAddBannerCtrl == false)
                                {
                                    Helper.FastInvokeOnUIAsync(() =>
                                    {
                                        bAddBannerCtrl = true;
                                        if (null != actAddBannerAdvCtrl)
                                            actAddBannerAdvCtrl();
                                    });
                                }


                                OnBannerDataContextChange?.Invoke(bannerAdvInfo);


                                // The server's turn is stored so that ReGetBannerAdv can ask for
                                // the next one. For example, a response with Turn 3 leads to a
                                // request for turn 4.
                                iBannerTurn = mapAllAdInfo.Turn;
                                // ClearBannerAdv resets bDefaultAward, AwardRsp and sRspTraceId
                                // and fires OnClearAdv. sRspTraceId is written again a few lines
                                // below with the new response's trace id.
                                ClearBannerAdv();  // 先清理上一个banner广告信息，再置入新的广告
                                bannerAdvInfo.advInfo = advertiseInfo;
                                bannerAdvInfo.sAdenvReqUniqId = advertiseInfo.AdEnvReqUniqId;
                                bannerAdvInfo.sAdvName = EAdvertiseType.ChatTopBannerReq.ToString();
                                bannerAdvInfo.eAdvShowType = EAdvertiseType.ChatTopBannerReq;

                                bannerAdvInfo.sVideoLocalPath = advertiseVideoInfo.VideoUrl;
                                bannerAdvInfo.sAdvTraceId = advertiseInfo.TraceId;
                                // The room pid is kept in lNowPid and passed on to
                                // MediaAdvHandler.
                                lNowPid = advertiseInfo.RoomPid;
                                bannerAdvInfo.sRspTraceId = mapAllAdInfo.TraceId;


                                // The AdItem built in the finally block reads sId, sTitle,
                                // sImageUrl and similar fields from bannerAdvInfo, and none of
                                // them is assigned directly in this method.
                                bannerAdvInfo.MediaAdvHandler(advertiseVideoInfo, advertiseInfo, AdvertiseQrCodeInfo
                                                        , mapAllAdInfo.SoundInfo, lNowPid, mapAllAdInfo.TraceId);

                                // 商业广告：需要领取赏金
                                bannerAdvInfo.AdTaskReqAward(mapAllAdInfo.TraceId, advertiseInfo.Id);
                            }
                            else
                            {
                                // With an unknown template the earlier bannerAdvInfo, if any, is
                                // still used for the AdItem sent in the finally block.
                                LogHelper.AdvLogError(EAdvertiseType.ChatTopBannerReq, $"不存在该templateid:{advertiseInfo.TemplateId}");
                            }
                        }
                    }
                }

                if (vvv == 0)
                {
                    LogUtils.Error("Advertise", $"不是同一个直播间，不修改显示配置. AdReqType:{(EAdvertiseType)rsp.ReqAdvType}", 2);
                }

                    str += $",  bannerDataState:{bannerDataState}, preRollDataState:{preRollDataState}";
                    // The summary log records both flags, so a failed parse can be told apart from
                    // a request that never reached parsing.
                    LogUtils.Log("Advertise", $"商业广告信息（悬浮球&公屏顶部栏&前贴片）：" + str, 2);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, and the finally block still builds
                // and may send the ad list.
                LogUtils.Error("Advertise", $"商业广告信息（悬浮球&公屏顶部栏&前贴片）：" + ex.Message, 2);
            }
            finally
            {
                // A parsed banner with no interaction info can't be shown in the chat view yet, so
                // this is only logged.
                if (rsp.ReqAdvType == (int)EAdvertiseType.ChatTopBannerReq && bannerDataState)
                {
                    if (null == tBanneInteractInfo)
                    {
                        LogUtils.Error("Advertise", $"banner2023商业广告信息：看不到chatview，等下次可以看见时再重新请求", 2);
                    }
                }


                // The ad list is sent to the web page for every banner request; when no banner was
                // parsed, an empty AdItem is still added.
                try
                {
                    // Relaxed escaping leaves non-ASCII text, such as Chinese titles, unescaped in
                    // the JSON sent to the page.
                    var options = new JsonSerializerOptions
                    {
                        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                    };

                    // iAdType 1 marks a banner item; reward items in RewardNoticeVM use 6. When
                    // bannerAdvInfo is null, the item keeps its default field values.
                    Web2.Web2Helper.AdItem tItem = new Web2.Web2Helper.AdItem();
                    if (bannerAdvInfo != null)
                    {
                        tItem.sAdId = bannerAdvInfo.sId;
                        tItem.iAdType = 1;
                        tItem.iLandingType = (int)bannerAdvInfo.LandingType;
                        tItem.sSlotCode = bannerAdvInfo.sSlotCode;
                        tItem.iSlotCnt = 1;
                        tItem.sTraceId = bannerAdvInfo.sAdvTraceId;
                        tItem.sRecommendTraceId = "";
                        tItem.sAdenvReqUniqId = bannerAdvInfo.sAdenvReqUniqId;
                        if (bannerAdvInfo.advInfo != null)
                        {
                            tItem.iAdvPlatform = bannerAdvInfo.advInfo.AdPlatform;
                            tItem.sAdvUUid = bannerAdvInfo.advInfo.AdvUuid;
                        }
                        tItem.sPlayAmsJson = "";
                        tItem.sTitle = bannerAdvInfo.sTitle;
                        tItem.sBrand = bannerAdvInfo.sBrand;
                        tItem.sAvatarUrl = bannerAdvInfo.sIconUrl;
                        tItem.sImageUrl = bannerAdvInfo.sImageUrl;
                        tItem.sVideoUrl = bannerAdvInfo.sVideoUrl;
                        tItem.sLandingUrl = bannerAdvInfo.sLandingUrl;
                        tItem.sActionText = bannerAdvInfo.sActionTxt;
                        tItem.iVideoShowRatio = bannerAdvInfo.iShowRatio;
                        tItem.iVideoDuration = bannerAdvInfo.iVideoDuration;
                        tItem.iShowSec = bannerAdvInfo.iDuration;
                        tItem.sDescription = bannerAdvInfo.sTitle;
                    }
                    
                    // The item joins AdvertiseVm's shared list. The list is sent only when
                    // bNeedOffline is false or it holds at least two items. For example, with
                    // bNeedOffline true and only this banner in the list (count 1), nothing is
                    // sent and the item waits for another entry.
                    AdvertiseVm.Instance.AddAdItem(tItem);
                    // 需要填充前贴片信息才发送
                    if (!AdvertiseVm.Instance.bNeedOffline || AdvertiseVm.Instance.AdList.Count >= 2)
                    {
                        JsonValueRsp jsonValueRsp = new JsonValueRsp();
                        if (tMeAdverInfo != null)
                        {
                            jsonValueRsp.iReqId = tMeAdverInfo.iReqId;
                        }
                        // The page tells banner data apart by this key.
                        jsonValueRsp.sKey = "adbanner";
                        jsonValueRsp.sValue = JsonSerializer.Serialize(AdvertiseVm.Instance.AdList, options);
                        Web2.Web2Helper.Instance.SendAdvertise(jsonValueRsp);

                        // The list is cleared after sending, so the next batch starts empty.
                        AdvertiseVm.Instance.ClearAdList();
                    }
                }
                catch (Exception ex2)
                {
                    // Serialization or send errors are logged with the full exception text and are
                    // not rethrown.
                    LogHelper.AdvLogError(EAdvertiseType.ChatTopBannerReq, ex2.ToString() ?? "");
                }
            }
        }

        /// <summary>
        /// This copies BannerInteractInfo from the parsed config and takes its refresh seconds as
        /// the banner delay. A negative iRefreshSeconds wraps in the unchecked cast to ulong, so -1
        /// becomes 18446744073709551615.
        /// </summary>
        private void InitTopBanneInteractInfo()
        {
            try
            {
                // 默认情况下不加载
                bBannerWithoutDelayTime = false;

                tBanneInteractInfo = _advertiseInteractCfg.BannerInteractInfo;
                if (tBanneInteractInfo != null)
                {
                    lBannerDelayTime = (ulong)tBanneInteractInfo.iRefreshSeconds;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(bannerAdvInfo.eAdvShowType, ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// The batch award response goes to the current BannerAdvInfo, and nothing happens before
        /// the first banner has been parsed.
        /// </summary>
        public void OnInvokeAdvertiseRewardRecv(PriviZa.Rsp.AdAwardBatchInfo rsp)
        {
            try
            {
                if (null == bannerAdvInfo)
                    return;

                bannerAdvInfo.OnInvokeAdvertiseRewardRecv(rsp);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(bannerAdvInfo.eAdvShowType, ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// The award is stored right away, but the view refresh through UpdateAward is queued to
        /// the UI thread.
        /// </summary>
        private void OnInvokeAdvertiseRewardRecv(AdAwardInfo rsp)
        {
            try
            {
                if (rsp == null || bannerAdvInfo == null)
                    return;

                bannerAdvInfo.AwardRsp = rsp;

                Helper.InvokeOnUIAsync(() =>
                {
                    bannerAdvInfo.UpdateAward();
                });

            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.ToString(), 2);
            }
        }

        /// <summary>
        /// 处理 该 bannerVM 从 AdvertiseVM 获取的配置参数（间隔时间，播放时长和范围）
        /// </summary>
        /// <param name="cfg">启动参数</param>
        public void HandleAppServerConfig(VelreNex.WelriVo.AppServerCfg cfg)
        {
            try
            {
                // If the dictionary is null or the key is missing, nothing changes and the
                // previous config stays. A blank value throws into the catch below, which also
                // keeps the previous config.
                Dictionary<string, string> dictAllCfg = cfg.dictAllCfg;
                if (dictAllCfg == null) return;

                if (dictAllCfg.ContainsKey("AdvertiseInteractCfg"))
                {
                    string value = dictAllCfg["AdvertiseInteractCfg"];
                    if (string.IsNullOrWhiteSpace(value))
                        throw new Exception("HandleAppServerConfig Exception: AppServerCfg rsp.dictAllCfg[\"AdvertiseInteractCfg\"] is null");
                    // Default System.Text.Json options match property names case-sensitively, and
                    // a malformed value throws and is caught below.
                    _advertiseInteractCfg = JsonSerializer.Deserialize<AdvertiseInteractCfg>(value);
                    LogUtils.Log("Advertise", "[AdvertiseVm]Interact config: " + value, 2);
                }

            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "商业广告信息（悬浮球&公屏顶部栏）获取配置信息：" + ex.Message, 2);
            }
        }

        /// <summary>
        /// Resetting the turn to 1 makes the next ReGetBannerAdv ask for turn 2, as on a fresh
        /// start.
        /// </summary>
        public void LeaveRoomClearChatViewAdv()
        {
            try
            {
                ClearBannerAdv();                         // 关闭 banner 广告

                iBannerTurn = 1;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(EAdvertiseType.ChatTopBannerReq, ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// This does nothing, including not firing OnClearAdv, until a banner has been created.
        /// </summary>
        public void ClearBannerAdv()
        {
            try
            {
                if (bannerAdvInfo != null)
                {
                    bannerAdvInfo!.bDefaultAward = false; // 领取赏金是否 固定领取 1赏金
                    bannerAdvInfo.AwardRsp = null;        // 清除赏金
                    bannerAdvInfo.sRspTraceId = "";       // 清除赏金

                    if (OnClearAdv != null)
                    {
                        OnClearAdv();
                    }
                }
            } 
            catch(Exception ex)
            {
                LogHelper.AdvLogError(EAdvertiseType.ChatTopBannerReq, ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// This builds a top-banner request for turn iBannerTurn + 1 and carries AdvertiseVm's
        /// shared request info. The bus name is the request's full type name, and the payload is
        /// the Wup-encoded request as a byte list.
        /// </summary>
        public void ReGetBannerAdv()
        {
            try
            {
                AdvReqBusData data = new AdvReqBusData();
                ChatTopBannerReq req = new ChatTopBannerReq();
                req.Turn = iBannerTurn + 1;  // 曝光轮次
                req.AdvReqInfo = AdvertiseVm.Instance.AdvReqInfo;

                data.MsgBusName = req.GetType().ToString();
                data.vData = Wup.WupHelper.RespToBytes(req).ToList();
                data.ReqAdvType = (int)EAdvertiseType.ChatTopBannerReq;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(bannerAdvInfo.eAdvShowType, ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// The server's Turn overwrites this on every valid banner, and leaving a room resets it to
        /// 1.
        /// </summary>
        public int iBannerTurn { get; set; } = 1;   // 广告的轮次，从 1 开始
    }
}
