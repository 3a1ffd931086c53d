/*
 * Receives reward-ad responses, turns every entry into a RewardAdvInfo in a locked shared list,
 * and always replies to the web page with an "adreward" JSON array. PostRewardPopupReq logs an
 * empty response and still calls PostAdInfoToAdv. PostAdInfoToAdv clears the list first, so any
 * early return or exception still reaches its finally block. That block serializes whatever
 * entries exist, possibly none. Notice popup settings are copied from AdvertiseVm's push config
 * when it is present. In development builds, a local marker file plus a debug value can replace
 * the response with two test slots.
 */
using ELCrossMsg;
using DaldeVio.Module.Advertise.Model;
using DaldeVio.Web2;
using BelvaTra;
using BelvaTra.Log;
using PriviZa;
using PriviZa.Rsp;
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.IO;

namespace DaldeVio.Module.Advertise.ViewModel
{
    internal class RewardNoticeVM : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// The Lazy&lt;T&gt; factory gives one shared instance, built on first access to Instance.
        /// </summary>
        private static Lazy<RewardNoticeVM> lazyInstance = new Lazy<RewardNoticeVM>(() => { return new RewardNoticeVM(); });
        public static RewardNoticeVM Instance
        {
            get { return lazyInstance.Value; }
        }
        /// <summary>
        /// This list is locked on itself while it is rebuilt, but the finally block in
        /// PostAdInfoToAdv reads it without the lock.
        /// </summary>
        internal List<RewardAdvInfo> advRewardInfo = new List<RewardAdvInfo>();
        private long LastReqAdvTime
        {
            get;
            set;
        }
        public int iNoticeDuration { get; set; }
        // 是否显示赏金弹窗，默认否
        public bool bNotice { get; set; } = false;
        // 赏金弹窗文案，默认"观看广告能给主播带来收益哦~"
        public string sNoticeText { get; set; } = "观看广告能给主播带来收益哦~";
        // 赏金弹窗背景图片
        public string sPcWebBgPic { get; set; } = "";


        /// <summary>
        /// A null or empty response is only logged here and still forwarded. With null data,
        /// PostAdInfoToAdv throws when it reads RewardMsgVec, catches the exception, and sends an
        /// empty list with a default iReqId.
        /// </summary>
        public void PostRewardPopupReq(PriviZa.Rsp.AdvertiseRewardMsg? data)
        {
            try
            {
                if (data == null || data.RewardMsgVec == null || data.RewardMsgVec.Count <= 0)
                {
                    LogHelper.AdvLogError(EAdvertiseType.None, $"赏金商业广告信息：广告返回为空");
                }

                PostAdInfoToAdv(data);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(EAdvertiseType.None, $"赏金商业广告信息：" + ex.ToString());
            }
        }

        public void PostAdInfoToAdv(PriviZa.Rsp.AdvertiseRewardMsg rsp)
        {
            try
            {
                // The list is cleared before validation, so an invalid response can't resend the
                // previous ads.
                lock (advRewardInfo)
                {
                    advRewardInfo.Clear();
                }
                List<RewardMsg>? vec = rsp.RewardMsgVec;
                if (vec == null || vec.Count <= 0)
                {
                    LogHelper.AdvLogError(EAdvertiseType.None, $"赏金商业广告信息：MapAllAdvertiseInfo is empty.");
                    return;
                }
                // Only the first entry is checked. A later entry with a null AdvInfo throws when
                // lPid is read, and the entries added before it, including that partly filled one,
                // are still sent.
                if (vec[0].AdvInfo == null || vec[0].AdvVideoInfo == null)
                {
                    LogHelper.AdvLogError(EAdvertiseType.None, $"赏金商业广告信息：vec[0].AdvInfo == null || vec[0].AdvVideoInfo == null");
                    return;
                }

                
                // The test mode runs only in a development environment, with the marker file
                // present and a nonzero "TestReward" debug value.
                if (FXService.Instance.bDevEnv && File.Exists("C:\\huyatest1111.test"))
                {
                    var val = AdvertiseVm.Instance.GetDebugValue("TestReward", 0);
                    if (val != 0)
                    {
                        LogUtils.Log("Advertise", $"赏金商业广告信息：开启测试赏金广告模式", 2);
                        if (rsp.RewardMsgVec.Count >= 1)
                        {
                            var tmpRewardMsg = rsp.RewardMsgVec[0];

                            // 组成广告位
                            rsp.RewardMsgVec = new List<PriviZa.Rsp.RewardMsg> { tmpRewardMsg, tmpRewardMsg }; // 2 个广告位用来测试序列播放

                            if (val == 1)
                            {
                                rsp.RewardMsgVec[0].AdvVideoInfo.TransferVideoUrl = "https://adsmind.gdtimg.com/ads_svp_video__0b53aaabaaaadyabmtk4fvtruaaecaaaaeca.f140010.mp4?dis_k=91a8b4b3e4a6adc168778a7d81baccc5&dis_t=1734084257&sha256=c0acb3019e32e0cc3126463a01280c760ae6c420df44c49164686aeb6d7763ee&m=df56a3497791da17fe1a73a0fe4702bf&stdfrom=25";
                                rsp.RewardMsgVec[0].AdvVideoInfo.VideoUrl = "https://adsmind.gdtimg.com/ads_svp_video__0b53aaabaaaadyabmtk4fvtruaaecaaaaeca.f140010.mp4?dis_k=91a8b4b3e4a6adc168778a7d81baccc5&dis_t=1734084257&sha256=c0acb3019e32e0cc3126463a01280c760ae6c420df44c49164686aeb6d7763ee&m=df56a3497791da17fe1a73a0fe4702bf&stdfrom=25";
                                rsp.RewardMsgVec[0].AdvInfo.ImageUrl = "https://img.cdn.example/cdnimage/roompublicity/pic_1733819252.jpg";
                                rsp.RewardMsgVec[0].AdvVideoInfo.VideoDuration = 15_000; // 15 秒
                                rsp.RewardMsgVec[0].AdvVideoInfo.VideoMaterialShowRatio = 1;
                            }

                            if (val == 2) // 测试图片
                            {
                                rsp.RewardMsgVec[0].AdvVideoInfo.TransferVideoUrl = "";
                                rsp.RewardMsgVec[0].AdvVideoInfo.VideoUrl = "";
                                rsp.RewardMsgVec[0].AdvInfo.ImageUrl = "https://img.cdn.example/cdnimage/roompublicity/pic_1733819252.jpg";
                                rsp.RewardMsgVec[0].AdvInfo.ShowSec = 15; // 15 秒
                                rsp.RewardMsgVec[0].AdvInfo.ImageMaterialShowRatio = 1;
                            }

                            if (val == 3) // 测试低画质视频
                            {
                                rsp.RewardMsgVec[0].AdvVideoInfo.TransferVideoUrl = "http://test-vod.cdn.example/leaf/sample_264_1080_1_max.mp4";
                                rsp.RewardMsgVec[0].AdvVideoInfo.VideoUrl = "http://test-vod.cdn.example/leaf/sample_264_1080_1_max.mp4";
                                rsp.RewardMsgVec[0].AdvInfo.ImageUrl = "https://img.cdn.example/cdnimage/roompublicity/pic_1733819252.jpg";
                                rsp.RewardMsgVec[0].AdvVideoInfo.VideoDuration = 15_000; // 15 秒
                                rsp.RewardMsgVec[0].AdvVideoInfo.VideoMaterialShowRatio = 2;
                            }

                            if (val == 4) // 测试低画质图片
                            {
                                rsp.RewardMsgVec[0].AdvVideoInfo.TransferVideoUrl = "";
                                rsp.RewardMsgVec[0].AdvVideoInfo.VideoUrl = "";
                                rsp.RewardMsgVec[0].AdvInfo.ImageUrl = "https://img.cdn.example/cdnimage/roompublicity/pic_1733819252.jpg";
                                rsp.RewardMsgVec[0].AdvInfo.ShowSec = 15; // 15 秒
                                rsp.RewardMsgVec[0].AdvInfo.ImageMaterialShowRatio = 2;
                            }


                        }
                    }
                }


                lock (advRewardInfo)
                {
                    // The null branch rebuilds the list in case advRewardInfo itself is null when
                    // this lock block runs.
                    if (advRewardInfo != null)
                    {
                        advRewardInfo.Clear();
                    }
                    else advRewardInfo = new List<RewardAdvInfo>();

                    for (int i = 0; i < rsp.RewardMsgVec.Count; ++i)
                    {
                        advRewardInfo.Add(new RewardAdvInfo());
                        advRewardInfo[i].eAdvShowType = EAdvertiseType.RewardReq;
                        advRewardInfo[i].iAdvIndex = i;        // 保存该广告的索引，以防止无法查找在数组位置
                        // Every entry records the total slot count, for example 2 in the debug
                        // mode, along with its own index.
                        advRewardInfo[i].iAdvLength = rsp.RewardMsgVec.Count;
                        advRewardInfo[i].advInfo = rsp.RewardMsgVec[advRewardInfo[i].iAdvIndex].AdvInfo;
                        advRewardInfo[i].advVideoInfo = rsp.RewardMsgVec[advRewardInfo[i].iAdvIndex].AdvVideoInfo;
                        advRewardInfo[i].qrCodeInfo = rsp.RewardMsgVec[advRewardInfo[i].iAdvIndex].QrCodeInfo;
                        // Sound info and trace id come from the whole response, so all slots share
                        // them.
                        advRewardInfo[i].SoundInfo = rsp.SoundInfo;
                        advRewardInfo[i].sTraceId = rsp.TraceId;
                        advRewardInfo[i].lPid = advRewardInfo[i].advInfo.RoomPid;
                        advRewardInfo[i].UpdateAdvInfo();

                        AdvertiseInfo? advertiseInfo = advRewardInfo[i].advInfo;
                        AdvertiseVideoInfo? advertiseVideoInfo = advRewardInfo[i].advVideoInfo;
                        LogUtils.Log("Advertise", $"赏金商业广告信息：第{i}个赏金广告, " +
                            $"Id：{advertiseInfo.Id}, LandingUrl：{advertiseInfo.LandingUrl}, Brand：{advertiseInfo.Brand}, " +
                            $"Title：{advertiseInfo.Title}, ActionTxt：{advertiseInfo.ActionTxt}, " +
                            $"VideoUrl:{advertiseVideoInfo.VideoUrl}, ImageUrl:{advertiseInfo.ImageUrl}, IconUrl:{advertiseInfo.IconUrl}, " +
                            $"Duration:{advertiseVideoInfo.VideoDuration}, " +
                            $"showSec:{advertiseInfo.ShowSec}", 2);
                    }


                }
                // The popup settings are overwritten only when the push config and its tIns exist;
                // otherwise they keep their last values or their defaults.
                if (AdvertiseVm.Instance.tPushRewardAdv != null && AdvertiseVm.Instance.tPushRewardAdv.tIns != null)
                {
                    bNotice = AdvertiseVm.Instance.tPushRewardAdv.tIns.notice;
                    iNoticeDuration = AdvertiseVm.Instance.tPushRewardAdv.tIns.noticeDuration;
                    sNoticeText = AdvertiseVm.Instance.tPushRewardAdv.tIns.noticeText;
                    sPcWebBgPic = AdvertiseVm.Instance.tPushRewardAdv.tIns.pcWebBgPic;
                }
                LogUtils.Log("Advertise", $"赏金商业广告信息：RewardAdv bNotice={bNotice}, iNoticeDuration={iNoticeDuration}, sNoticeText={sNoticeText}, sPcWebBgPic={sPcWebBgPic}", 2);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(EAdvertiseType.None, $"赏金商业广告信息：" + ex.ToString());
            }
            finally
            {
                // 发送广告页
                var options = new JsonSerializerOptions
                {
                    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                };

                // The finally block sends one item for each RewardAdvInfo, or an empty array if
                // validation failed or an exception stopped the loop.
                List<Web2.Web2Helper.AdItem> ads = new List<Web2.Web2Helper.AdItem>();
                if (advRewardInfo != null)
                {
                    for (int i = 0;i < advRewardInfo.Count;i++)
                    {
                        Web2.Web2Helper.AdItem tItem = new Web2.Web2Helper.AdItem();
                        tItem.sAdId = advRewardInfo[i].sId;
                        // Type 6 marks a reward item; BannerAdvVM uses 1 for banners.
                        tItem.iAdType = 6;
                        tItem.iLandingType = (int)advRewardInfo[i].LandingType;
                        tItem.sSlotCode = advRewardInfo[i].sSlotCode;
                        tItem.iSlotCnt = 1;
                        if (advRewardInfo[i].advInfo != null)
                        {
                            tItem.iAdvPlatform = advRewardInfo[i].advInfo.AdPlatform;
                            tItem.sAdvUUid = advRewardInfo[i].advInfo.AdvUuid;
                        }
                        tItem.sTraceId = advRewardInfo[i].sAdvTraceId;
                        tItem.sRecommendTraceId = "";
                        tItem.sAdenvReqUniqId = advRewardInfo[i].sAdenvReqUniqId;
                        tItem.sPlayAmsJson = "";
                        tItem.sTitle = advRewardInfo[i].sTitle;
                        tItem.sBrand = advRewardInfo[i].sBrand;
                        tItem.sAvatarUrl = advRewardInfo[i].sIconUrl;
                        tItem.sImageUrl = advRewardInfo[i].sImageUrl;
                        tItem.sVideoUrl = advRewardInfo[i].sVideoUrl;
                        tItem.sLandingUrl = advRewardInfo[i].sLandingUrl;
                        tItem.sActionText = advRewardInfo[i].sActionTxt;
                        tItem.iVideoShowRatio = advRewardInfo[i].iShowRatio;
                        tItem.iVideoDuration = advRewardInfo[i].iVideoDuration;
                        tItem.iShowSec = advRewardInfo[i].iDuration;
                        tItem.sDescription = advRewardInfo[i].sTitle;
                        // Sound info is sent as a nested JSON string, and as an empty string when
                        // it is null.
                        tItem.sSoundInfo = advRewardInfo[i].SoundInfo != null ? JsonSerializer.Serialize(advRewardInfo[i].SoundInfo, options) : string.Empty;
                        ads.Add(tItem);
                    }
                }

                JsonValueRsp jsonValueRsp = new JsonValueRsp();
                // When rsp is null, iReqId keeps its default so the page still gets a reply.
                if (rsp != null) jsonValueRsp.iReqId = rsp.iReqId;
                jsonValueRsp.sKey = "adreward";
                jsonValueRsp.sValue = JsonSerializer.Serialize(ads, options);
                Web2.Web2Helper.Instance.SendAdvertise(jsonValueRsp);
            }
        }

        /// <summary>
        /// The reply carries only the request id and the "adreward" key, with no value assigned.
        /// </summary>
        public void ReqEmptyRewardAd(int ReqId)
        {
            JsonValueRsp jsonValueRsp = new JsonValueRsp();
            jsonValueRsp.iReqId = ReqId;
            jsonValueRsp.sKey = "adreward";
            Web2.Web2Helper.Instance.SendAdvertise(jsonValueRsp);
        }

    }

}
