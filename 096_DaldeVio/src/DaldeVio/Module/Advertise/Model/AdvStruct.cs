/*
 * Holds the data models for in-room ads. JSON-bound config classes cover pre-roll style, request
 * frequency, interaction components and per-state sound, and a separate class holds runtime
 * frequency state. BannerAdvInfo turns a server ad response into bindable display fields and award
 * text. A new ad goes through MediaAdvHandler, which calls SetMediaInfo to copy and normalise the
 * fields and then UpdateAward; a reward push goes through OnInvokeAdvertiseRewardRecv, which
 * caches AwardRsp and also calls UpdateAward, so whichever of the two arrives last fills vAward.
 * UpdateAward acts only when the cached award's trace id equals the ad's sTraceId, which ties the
 * two paths together, and OnADAwardRspInfo and ClearData empty the award list again. BaseAdvInfo
 * carries the fields shared by all ad kinds and its own UpdateAdvInfo copy path.
 */
using System;
using System.Collections.Generic;
using BelvaTra.UI;
using PriviZa.Config;
using PriviZa.Rsp;
using PriviZa;
using DaldeVio.Module.Advertise.ViewModel;
using PriviZa.WXGame;
using BelvaTra.Report;
using BelvaTra.UI.Converter;
using System.Text.Json.Serialization;

#region 前置广告数据结构

using PriviZa.Req;

namespace DaldeVio.Module.Advertise.Model
{
    /// <summary>
    /// 视频广告样式
    /// </summary>
    public class AdvTypeConfig
    {
        /// <summary>
        /// 视频广告样式 0或1：1.7.0样式；2：1.17.0新样式
        /// </summary>
        [JsonPropertyName("iPreRollType")]
        public int iPreRollType { get; set; } = 0;

        /// <summary>
        /// 视频广告时长 0或1：原始时长；2：增加3s时长（15s+3s）
        /// </summary>
        [JsonPropertyName("iPreRollTimeType")]
        public int iPreRollTimeType { get; set; } = 0;
    }

    /// <summary>
    /// 获取前置广告类型同时设置下行配置
    /// </summary>
    public class RoomFrequencyCfg
    {
        /// <summary>
        /// 房间游戏ID，例如王者荣耀ID=5873122
        /// </summary>
        [JsonPropertyName("iGameid")]
        public int iGameid { get; set; } = 0;
        /// <summary>
        /// NPC触发次数，默认是1，请求一次返回npc
        /// </summary>
        [JsonPropertyName("iCount")]
        public int iCount { get; set; } = 1;
    }

    /// <summary>
    /// 前置广告请求频控(xml标签为edgedata,由于拆分云控接口,接收json)
    /// </summary>
    public class FrequencyConfigJson
    {
        /// <summary>
        /// 切量开关：1:打开 2：关闭药水
        /// </summary>
        [JsonPropertyName("iExperimentSwitch")]
        public int iExperimentSwitch { get; set; } = 0;
        /// <summary>
        /// 云控关闭开关：1-开关
        /// </summary>
        [JsonPropertyName("iCommonSwitch")]
        public int iCommonSwitch { get; set; } = 1;
        /// <summary>
        /// 药水key，为空则所有人生效，若不为空需要命中key才生效
        /// </summary>
        [JsonPropertyName("sExperimentKey")]
        public string sExperimentKey { get; set; } = "";
        /// <summary>
        /// 药水value取值范围。
        /// </summary>
        [JsonPropertyName("sExperimentValue")]
        public string sExperimentValue { get; set; } = "";
        /// <summary>
        /// 默认次数，如果房间配置的次数不存在则取默认次数
        /// </summary>
        [JsonPropertyName("iCommonCount")]
        public int iCommonCount { get; set; } = 1;
        /// <summary>
        /// 请求超时次数限制，小于此值的重置为此值
        /// </summary>
        [JsonPropertyName("iReqTimeOutLimitCount")]
        public int iReqTimeOutLimitCount { get; set; } = 10;
        /// <summary>
        /// 广告请求间隔时间，默认300s
        /// </summary>
        [JsonPropertyName("iAdvIntervalSeconds")]
        public int iAdvIntervalSeconds { get; set; } = 300;
        /// <summary>
        /// No initialiser, so System.Text.Json leaves this null when the key is absent from the
        /// JSON; readers must handle null as well as an empty list.
        /// </summary>
        [JsonPropertyName("GameCountInfo")]
        public List<RoomFrequencyCfg> GameCountInfo { get; set; }
    }

    /// <summary>
    /// 前置广告请求频控的运行时数据
    /// </summary>
    public class Frequency2024Config
    {
        /// <summary>
        /// The parsed JSON config; it stays null until assigned, unlike roomCfg below.
        /// </summary>
        public FrequencyConfigJson cfg { get; set; }
        public bool bExperience { get; set; }
        public long lLastReqAdvTime { get; set; }
        /// <summary>
        /// Starts as an empty dictionary so lookups and inserts work before any config is loaded.
        /// </summary>
        public Dictionary<int, int> roomCfg { get; set; } = new Dictionary<int, int>();
    }

    /// <summary>
    /// 点扫一体交互样式组件配置
    /// </summary>
    public class AdvertiseInteractCfg
    {
        /// <summary>
        /// 浏览态交互样式组件
        /// </summary>
        [JsonPropertyName("offlineInfo")]
        public AdvertiseInteractInfo OfflineInteractInfo { get; set; }
    
        /// <summary>
        /// 底部banner的交互样式组件
        /// </summary>
        [JsonPropertyName("bannerInfo")]
        public AdvertiseInteractInfo BannerInteractInfo { get; set; }
    }

    /// <summary>
    /// 新广告声音策略, 0-关闭声音，24072601版本功能， 独立字段
    /// </summary>
    public class AdvertiseSoundCfg
    {
        /// <summary>
        /// 浏览态声音策略
        /// </summary>
        [JsonPropertyName("offlineInfo")]
        public AdvertiseSoundInfo OfflineSoundInfo { get; set; }

        /// <summary>
        /// 领取态声音策略
        /// </summary>
        [JsonPropertyName("rewardInfo")]
        public AdvertiseSoundInfo RewardSoundInfo { get; set; }

        /// <summary>
        /// 主播态声音策略
        /// </summary>
        [JsonPropertyName("bannerInfo")]
        public AdvertiseSoundInfo BannerSoundInfo { get; set; }

        /// <summary>
        /// 宝箱态声音策略
        /// </summary>
        [JsonPropertyName("treasureInfo")]
        public AdvertiseSoundInfo TreasureSoundInfo { get; set; }

        /// <summary>
        /// 小风车声音策略
        /// </summary>
        [JsonPropertyName("smallWindmillInfo")]
        public AdvertiseSoundInfo SmallWindmillSoundInfo { get; set; }

        /// <summary>
        /// 前置 声音策略
        /// </summary>
        [JsonPropertyName("preRollInfo")]
        public AdvertiseSoundInfo PreRollSoundInfo { get; set; }
    }
}
#endregion

#region Banner广告数据结构
namespace DaldeVio.Module.Advertise.Model
{
    /// <summary>
    /// Banner and pre-roll ad model. Fields come from SetMediaInfo and award text from UpdateAward,
    /// and eAdvShowType decides which extra checks apply: trace id matching for pre-roll, and the
    /// reward report for ChatTopBannerReq.
    /// </summary>
    public class BannerAdvInfo:BaseAdvInfo
    {
        /// <summary>
        /// 收到广告回包时间
        /// 前置广告的话它有可能会延迟才请求，发起延迟任务，到时间执行，先用bannerMilliseconds，
        /// 不然programMilliseconds在播放的时候屏幕右下角显示会出来。
        /// </summary>
        public long bannerMilliseconds { get; set; } = 0L;
        /// <summary>
        /// The default is the enum member's name as text, "ChatTopBannerReq".
        /// </summary>
        public string sAdvName { get; set; } = EAdvertiseType.ChatTopBannerReq.ToString();
        /// <summary>
        /// This is its own backing field, separate from BaseAdvInfo.iDuration, which this property
        /// hides; it starts at 15 seconds.
        /// </summary>
        private int _iDuration = 15;
        public int iDuration
        {
            get => _iDuration;
            // Zero is treated as "no duration given" and replaced by MeShowSec (15); any other
            // value, negative included, is stored as is. Example: a ShowSec of 0 gives an
            // iDuration of 15.
            set
            {
                if (0 != value)
                {
                    _iDuration = value;
                }
                else
                {
                    _iDuration = MeShowSec;
                }
            }
        }
        /// <summary>
        /// Set from advInfo.TemplateId in SetMediaInfo; it is None until then.
        /// </summary>
        public MediaAdvTemplate eTemplateId { get; set; } = MediaAdvTemplate.None;
        /// <summary>
        /// Reset to true at the start of every UpdateAward run, and made false only when the first
        /// award's key is 4.
        /// </summary>
        public bool bDefaultAward { get; set; } = true;

        /// <summary>
        /// 广告回包的traceid
        /// </summary>
        public string sRspTraceId { get; set; } = "";

        /// <summary>
        /// 是否可以请求下一次广告视频
        /// </summary>
        public bool bCanPlayNextVideo { get; set; }

        /// <summary>
        /// 测试播放不同类型广告。
        /// </summary>
        public PreRollAdvInfo.TestType eTestType { get; set; }

        public int iBf { get; set; }

        /// <summary>
        /// 请求目标 0-主播 1-用户
        /// 主播态 0 ；用户态 1、2
        /// </summary>
        public int iBt { get; set; }
        /// <summary>
        /// Cast straight from the server's numeric AdPlatform, so an unknown number becomes an
        /// unnamed enum value rather than an error.
        /// </summary>
        public EAdvPlatform eAdPlatform { get; set; }

        /**
       * 填充BannerAdvInfo的AdvVideoInfo和AdvInfo
       * 逻辑:
       * 前置广告换了房间不播放，避免登录新房间再弹出上一房间的广告。
       */
        public void MediaAdvHandler(AdvertiseVideoInfo AdvVideoInfo, AdvertiseInfo AdvInfo,
          AdvertiseQrCodeInfo QrCodeInfo, AdvertiseSoundInfo tSound, long pid, string traceId = "")
        {
            // Any exception is logged under eAdvShowType and swallowed, so the caller never sees a
            // failure and gets no result.
            try
            {
                // If either object is missing, nothing can be shown, so the call stops before any
                // field is touched.
                if (null == AdvVideoInfo || null == AdvInfo)
                {
                    LogHelper.AdvLogError(eAdvShowType, "广告信息为空");
                    return;
                }

                // Only pre-roll ads are checked. The delayed task carries the trace id of the
                // response it was scheduled for, and if sRspTraceId has since changed (new room,
                // new response), the stale ad is dropped. Banner ads skip this check.
                if (eAdvShowType == EAdvertiseType.PreRollReq && traceId != sRspTraceId)
                {
                    LogHelper.AdvLogError(eAdvShowType, $"换了房间，延迟任务才刚到达，已经不是同一个广告，就不播放了，advPid={pid}，advTraceId={traceId}，sMeRspTraceId={sRspTraceId}");
                    return;
                }

                // 广告数据加载
                bool bDataLoaded = SetMediaInfo(AdvVideoInfo, AdvInfo, QrCodeInfo, tSound);

                // 数据检查
                if (string.IsNullOrEmpty(AdvVideoInfo.VideoUrl)
                    && string.IsNullOrEmpty(AdvInfo.ImageUrl)
                    && string.IsNullOrEmpty(AdvInfo.IconUrl)
                    && 0 == AdvInfo.TemplateId)
                {
                    // SetMediaInfo has already run and overwritten this object's fields by this
                    // point, so returning here leaves them filled from the empty ad. The check
                    // fires only when the video, image and icon URLs are all empty and TemplateId
                    // is 0.
                    LogHelper.AdvLogError(eAdvShowType, "广告数据为空，不显示广告");
                    return;
                }

                // bDataLoaded is false only when SetMediaInfo caught an exception; the partial
                // data is still kept, and UpdateAward still runs.
                if (!bDataLoaded)
                {
                    LogHelper.AdvLogInfo(eAdvShowType, "数据未全部加载");
                }
                else
                {
                    LogHelper.AdvLogInfo(eAdvShowType, "数据加载成功");
                }

                // banner广告
                UpdateAward();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString());
            }
        }

        /// <summary>
        /// 加载广告图片信息
        /// </summary>
        public bool SetMediaInfo(AdvertiseVideoInfo AdvVideoInfo, AdvertiseInfo AdvInfo,
            AdvertiseQrCodeInfo QrCodeInfo, AdvertiseSoundInfo tSound)
        {
            // Returns true once every field is copied, and false if any step throws, including a
            // null advInfo or advVideoInfo. A throw can leave fields half updated, because earlier
            // assignments are not rolled back.
            try
            {
                var advInfo = AdvInfo;
                var advVideoInfo = AdvVideoInfo;
                var qrCodeInfo = QrCodeInfo;

                eAdPlatform = (PriviZa.Rsp.EAdvPlatform)advInfo.AdPlatform;
                eTemplateId = (MediaAdvTemplate)advInfo.TemplateId;
                // Set before the template branches, so templates outside them keep ShowSec; the
                // setter turns 0 into 15.
                iDuration = advInfo.ShowSec;
                sSlotCode = advInfo.SlotCode;

                // 更新广告类型
                if (eTemplateId == MediaAdvTemplate.Media_Image
                    || eTemplateId == MediaAdvTemplate.Media_SmallImage
                    || eTemplateId == MediaAdvTemplate.Media_Image_Test
                    || eTemplateId == MediaAdvTemplate.Media_SmallImage_Test
                    || eTemplateId == MediaAdvTemplate.VerticalMedia_IconImage_Test
                    || eTemplateId == MediaAdvTemplate.VerticalMedia_IconImage_Test)
                {
                    bHasVideo = true;

                    // 素材特殊处理,检查视频时长(有视频)
                    int iVideoDuration = advVideoInfo.VideoDuration / 1000;
                    // VideoDuration is in milliseconds, and integer division drops the fraction:
                    // 12500 gives 12. The shorter of video length and ShowSec wins, so ShowSec 15
                    // with 12 s of video gives 12. A clip under one second gives 0, which the
                    // setter turns into 15.
                    if (iVideoDuration < advInfo.ShowSec)
                    {
                        iDuration = iVideoDuration;
                    }
                }
                else if (eTemplateId == MediaAdvTemplate.PreRoll_Media_SmallImage
                    || eTemplateId == MediaAdvTemplate.PreRoll_VerticalMedia_IconImage)
                {
                    //前5s是跳过广告按钮倒计时,之后是奖励播放，所以展示时长在ShowSec基础上+5秒
                    bHasVideo = true;

                    // 素材特殊处理,检查视频时长(有视频)
                    int iVideoDurationnew = advVideoInfo.VideoDuration / 1000;

                    // The duration is capped at ShowSec + 5 to cover the 5 s skip countdown. With
                    // ShowSec 15, an 18000 ms video gives 18 (under 20), while a 30000 ms video
                    // gives 20.
                    if (iVideoDurationnew < (advInfo.ShowSec + 5))
                    {
                        iDuration = iVideoDurationnew;
                    }
                    else
                    {
                        iDuration = advInfo.ShowSec + 5;
                    }
                }
                else if(eTemplateId == MediaAdvTemplate.PreRoll_Image_SmallImage || eTemplateId == MediaAdvTemplate.PreRoll_VerticalImage_IconImage)
                {
                    bHasVideo = false;
                    // Image pre-roll has no video to limit it, so its length is always ShowSec +
                    // 5, for example 15 + 5 = 20.
                    iDuration = advInfo.ShowSec + 5;
                }
                else
                {
                    // Other templates keep the iDuration taken from ShowSec above.
                    bHasVideo = false;
                }

                // UpdateAward compares AwardRsp.sTraceId against sTraceId, so this must be set
                // before UpdateAward runs.
                sTraceId = advInfo.TraceId;
                iTemplateId = advInfo.TemplateId;
                lElementId = advInfo.ElementId;
                sImageUrl = advInfo.ImageUrl;
                sId = advInfo.Id;
                sTitle = advInfo.Title;

                if (string.IsNullOrEmpty(sTitle))
                {
                    //美工确认，和模板无关，产品确认，盘古控制，所以这里写死的。
                    sTitle = "不容错过，邀您体验";
                }

                sLandingUrl = advInfo.LandingUrl;
                LandingType = advInfo.LandingType;
                sBrand = advInfo.Brand;

                if (string.IsNullOrEmpty(sBrand))
                {
                    //美工确认，和模板无关，产品确认，盘古控制，所以这里写死的。
                    sBrand = "精彩推荐";
                }
                sActionTxt = advInfo.ActionTxt;
                // A null sound config is replaced by a default instance, so SoundInfo is non-null
                // after this call.
                if (null == tSound)
                {
                    tSound = new AdvertiseSoundInfo();
                }
                SoundInfo = tSound;

                if (string.IsNullOrEmpty(sActionTxt))
                {
                    //美工确认，和模板无关，产品确认，盘古控制，所以这里写死的。
                    sActionTxt = "了解详情";
                }

                // Tips and local type are reset first so a previous ad's QR settings don't carry
                // over. They change only when a QR code URL is present, and the default tip is
                // replaced only by non-empty tip text.
                sQRCodeTips = "扫码了解详情";
                iLocalType = MediaAdvLocalType.Normal;
                if (null != qrCodeInfo)
                {
                    // Copied whenever qrCodeInfo is present, even if the URL is empty; the local
                    // type follows only for a non-empty URL.
                    sQRCodeUrl = qrCodeInfo.QrCodeUrl;

                    if (!string.IsNullOrEmpty(qrCodeInfo.QrCodeUrl))
                    {
                        if (!string.IsNullOrEmpty(qrCodeInfo.QrCodeTips))
                        {
                            sQRCodeTips = qrCodeInfo.QrCodeTips;
                        }

                        iLocalType = qrCodeInfo.QrCodeMode;
                    }
                }

                //PreRoll_Video新模版，实际上是视频，但是不播放，
                //所以加个判断,不然图片不显示
                if (!string.IsNullOrEmpty(advVideoInfo.VideoUrl)
                    && (eTemplateId == MediaAdvTemplate.Media_SmallImage_Test
                        || eTemplateId == MediaAdvTemplate.Media_Image_Test
                        || eTemplateId == MediaAdvTemplate.VerticalMedia_IconImage_Test
                        || eTemplateId == MediaAdvTemplate.Media_SmallImage
                        || eTemplateId == MediaAdvTemplate.Media_Image
                        || eTemplateId == MediaAdvTemplate.VerticalMedia_IconImage_Test
                        || eTemplateId == MediaAdvTemplate.PreRoll_Media_SmallImage
                        || eTemplateId == MediaAdvTemplate.PreRoll_VerticalMedia_IconImage)
                    )
                {
                    // The final video flag is decided here from the video URL: a listed video
                    // template with an empty URL ends up false, so its image is shown instead.
                    bHasVideo = true;
                }
                else
                {
                    bHasVideo = false;
                }

                if (eTemplateId == MediaAdvTemplate.VerticalMedia_IconImage_Test
                    || eTemplateId == MediaAdvTemplate.VerticalMedia_IconImage_Test

                    || eTemplateId == MediaAdvTemplate.VerticalImage_IconImage_Test
                    || eTemplateId == MediaAdvTemplate.VerticalImage_IconImage_Test

                    || eTemplateId == MediaAdvTemplate.PreRoll_VerticalMedia_IconImage
                    || eTemplateId == MediaAdvTemplate.PreRoll_VerticalImage_IconImage)
                {
                    // Vertical templates don't play video in the banner; bHasVideo is forced false
                    // after the URL check, so this wins over it.
                    LogHelper.AdvLogInfo(eAdvShowType, "竖屏banner不播放视频");
                    sVideoUrl = "";
                    bHasVideo = false;
                }

                sVideoUrl = advVideoInfo.VideoUrl;

                // Reached only if no step above threw.
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// 响应奖励回报
        /// 此接口，请求奖励时只回包一次
        /// </summary>
        /// <param name="rsp"></param>
        public void OnInvokeAdvertiseRewardRecv(AdAwardBatchInfo rsp)
        {
            try
            {
                // Returns without any change when the award map is null or empty.
                if (null == rsp.AdAwardInfos
                    || rsp.AdAwardInfos.Count == 0
                    || !rsp.AdAwardInfos.ContainsKey(8) && !rsp.AdAwardInfos.ContainsKey(7) && rsp.AdAwardInfos[7].AwardGiftMap.Count > 0)
                {
                    return;
                }

                //每个广告保存一份奖励回包，
                //优先显示平台币的文案

                if (rsp.AdAwardInfos.ContainsKey(7) && IsContainAwardKey(2001007, rsp.AdAwardInfos[7]))
                {
                    // The priority order is as follows. Key 7 holding gift 2001007 (the key
                    // UpdateAward labels 平台币) gives hycoin; otherwise a non-empty key 8 gives
                    // huliang; otherwise a non-empty key 7 gives none; otherwise the cache is
                    // cleared. Example: the map {7: {2001007}, 8: {4}} picks key 7 and hycoin.
                    AwardRsp = rsp.AdAwardInfos[7];
                    eAwardType = PriviZa.WXGame.AwardType.hycoin;
                }
                else if (rsp.AdAwardInfos.ContainsKey(8) && rsp.AdAwardInfos[8].AwardGiftMap.Count > 0)
                {
                    AwardRsp = rsp.AdAwardInfos[8];
                    eAwardType = PriviZa.WXGame.AwardType.huliang;
                }
                else if (rsp.AdAwardInfos.ContainsKey(7) && rsp.AdAwardInfos[7].AwardGiftMap.Count > 0)
                {
                    AwardRsp = rsp.AdAwardInfos[7];
                    eAwardType = PriviZa.WXGame.AwardType.none;
                }
                else
                {
                    // With AwardRsp cleared, the UpdateAward call that follows returns early,
                    // leaving vAward as it was.
                    AwardRsp = null;
                    eAwardType = AwardType.none;
                }

                LogHelper.AdvLogInfo(eAdvShowType, $"OnInvokeAdvertiseRewardRecv eAwardType={eAwardType}");
                // Rebuilds vAward from the new AwardRsp, provided its trace id matches sTraceId.
                UpdateAward();

                //收到推荐位banner的奖励通知包，汇报
                //消息id：show/universal_ad_reward
                //消息名称：曝光广告激励标签
                if (eAwardType == PriviZa.WXGame.AwardType.hycoin && eAdvShowType == EAdvertiseType.ChatTopBannerReq)
                {
                    // The report is sent only for a platform-coin award on the top chat banner.
                    // Its fields come from the values SetMediaInfo stored, plus the award round,
                    // and reward_id is the numeric AwardType.
                    List<Tuple<string, string>> rptData = new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>("adid", sId),
                            new Tuple<string, string>("traceid", sTraceId),
                            new Tuple<string, string>("show_type", ((int)eAdvShowType).ToString()),
                            new Tuple<string, string>("type", ((int)LandingType).ToString()),
                            new Tuple<string, string>("templateid", iTemplateId.ToString()),
                            new Tuple<string, string>("elementid", lElementId.ToString()),
                            new Tuple<string, string>("url", sLandingUrl),
                            new Tuple<string, string>("round", AwardRsp.Round.ToString()),
                            new Tuple<string, string>("slotcode", sSlotCode),

                            //用于前后端对齐
                            new Tuple<string, string>("reward_id", ((int)eAwardType).ToString())
                        };
                    // SetMediaInfo does not set sAdenvReqUniqId, but UpdateAdvInfo does; on the
                    // SetMediaInfo path it keeps its previous value or the empty default.
                    rptData.Add(new Tuple<string, string>("adenv_req_uniq_id", sAdenvReqUniqId));
                    WelriTo.ReportEventWithPropParam("show/universal_ad_reward", "曝光广告激励标签", rptData, "", "");
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString());
            }
        }

        /// <summary>
        /// 检查奖励回包中是否包含指定的奖励类型
        /// </summary>
        /// <param name="awardKey"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool IsContainAwardKey(int awardKey, AdAwardInfo data)
        {
            // Scans the AwardGiftMap keys one by one; null data or any exception gives false.
            try
            {
                if (null != data)
                {
                    foreach (var info in data.AwardGiftMap)
                    {
                        if (info.Key == awardKey)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// 收到奖励后调用，ts端会调第二个接口que加载奖励图片，但是前端有一些图片需要以后端为准，所以需要解析奖励数据，更新图片相关显示
        /// </summary>
        public void UpdateAward()
        {
            // This guard ties the award to the ad on show. sTraceId is set in SetMediaInfo and the
            // award's sTraceId comes from the reward response, so an award for another ad, or no
            // award yet, leaves vAward untouched.
            if (null == AwardRsp || AwardRsp.sTraceId != sTraceId)
            {
                LogHelper.AdvLogError(eAdvShowType, "AwardRsp为空或者不是同一个traceid");
                return;
            }

            try
            {
                // An existing list is reused and cleared rather than replaced.
                if (null == vAward)
                {
                    vAward = new List<Award>();
                }
                else
                {
                    vAward.Clear();
                }

                bDefaultAward = true;

                //只取第一项奖励用于文案显示
                foreach (var giftInfo in AwardRsp.AwardGiftMap)
                {
                    // Only the first map entry becomes an Award, because the break at the end of
                    // the loop body stops after it.
                    Award award = new Award();
                    award.num = giftInfo.Value.AwardNum;
                    switch (giftInfo.Key)
                    {
                        // Key 4 (虎粮) shows the image and number but hides the name, and sets
                        // bDefaultAward to false. Example: {4: AwardNum 20} gives one Award named
                        // 虎粮 with num 20.
                        case 4:
                            award.name = "虎粮";
                            bDefaultAward = false;
                            award.bShowName = false;
                            award.bShowImage = true;
                            award.bShowNum = true;
                            break;
                        // Key 2001007 shows the name and image and hides the number; bDefaultAward
                        // stays true from the reset above.
                        case 2001007:
                            award.name = "平台币";
                            award.bShowName = true;
                            award.bShowImage = true;
                            award.bShowNum = false;
                            break;
                        default:
                            //TS端下发的非默认奖励都属于默认类型
                            award.name = "奖励";
                            // Any other key becomes a generic 奖励 entry that shows the name and
                            // number but no image.
                            award.bShowName = true;
                            award.bShowImage = false;
                            award.bShowNum = true;
                            bDefaultAward = true;
                            break;
                    }
                    vAward.Add(award);

                    // The raw key is cast to AwardType only to produce the log text.
                    LogHelper.AdvLogInfo(eAdvShowType, $"giftInfo.Key={(AwardType)giftInfo.Key}");
                    break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString());
            }
        }

        /// <summary>
        /// 奖励请求,用来发奖励
        /// </summary>
        /// <param name="TraceId"></param>
        /// <param name="AdId"></param>
        public void AdTaskReqAward(string TraceId, string AdId)
        {
            try
            {
                // A request is built only for the Normal local type; other QR modes do nothing
                // here.
                if (iLocalType == MediaAdvLocalType.Normal )
                {
                    int iReqAdvType = 1;//点扫一体下奖励请求广告类型为:1

                    AdTaskBatchReq rsp = new AdTaskBatchReq();
                    rsp.adTaskReqs = new List<AdTaskReq>
                    {
                        new AdTaskReq
                        {
                            // Each batch holds one task: the given trace and ad ids, the slot code
                            // stored by SetMediaInfo, business 7 and task id "1".
                            ReqAdvType = iReqAdvType,
                            sTraceId = TraceId,
                            SlotCode = sSlotCode,
                            sTaskId = "1",   //推荐位写死1
                            iBusiness = 7,
                            sAdId = AdId,
                        },
                    };
                    // The batch trace id repeats the task's trace id.
                    rsp.TraceId = TraceId;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString());
            }
        }


        /// <summary>
        /// 处理7项和4项奖励的返回结果，根据sTaskId和sAdId是否相等区分4项和7项奖励。
        /// </summary>
        /// <param name="info"></param>
        public void OnADAwardRspInfo(ADAwardRspInfo info)
        {
            try
            {
                // With no cached award there is nothing to clear, so a confirmation that arrives
                // after the cache was dropped is ignored.
                if (null == info || null == AwardRsp)
                {
                    return;
                }

                // Only pre-roll and top chat banner ads react; other types fall through the switch
                // unchanged.
                switch (eAdvShowType)
                {
                    //用广告类型判断区分奖励
                    case EAdvertiseType.PreRollReq:
                    case EAdvertiseType.ChatTopBannerReq:

                        //banner,前置广告奖励包
                        if (AwardRsp.iBusiness == 7
                            && AwardRsp.iBusiness == info.iBusiness)
                        {

                            // The first branch matches any business-7 confirmation whenever the
                            // cached award is business 7, without checking the trace, task or ad
                            // id.
                            LogHelper.AdvLogInfo(eAdvShowType, $"OnADAwardRspInfo 清理文案 iBusiness={AwardRsp.iBusiness}");
                            // The list is cleared on the UI thread because bindings observe it.
                            // AwardRsp is dropped right away on this thread, so a later
                            // UpdateAward returns early even before the clear has run.
                            BelvaTra.UI.Helper.FastInvokeOnUIAsync(() => vAward?.Clear());

                            AwardRsp = null;
                        }
                        else if (AwardRsp.sTraceId == sRspTraceId
                            && info.iBusiness == AwardRsp.iBusiness
                            && info.sTaskId == AwardRsp.TaskId
                            && info.sAdId == sId)
                        {
                            // The second branch needs the cached award to belong to the latest
                            // response (sRspTraceId), and the confirmation to match its business
                            // and task id and this ad's sId.
                            LogHelper.AdvLogInfo(eAdvShowType, $"OnADAwardRspInfo 清理文案 iBusiness={AwardRsp.iBusiness}");
                            BelvaTra.UI.Helper.FastInvokeOnUIAsync(() => vAward?.Clear());

                            AwardRsp = null;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, "OnADAwardRspInfo " + ex.ToString());
            }
        }

        /// <summary>
        /// Does not call the base ClearData, so sImageUrl and bHasVideo keep their values; only the
        /// image-download flag and the award list are reset. bLeavingRoom is not read.
        /// </summary>
        public override void ClearData(bool bLeavingRoom = false)
        {
            //清空时都置空标志位，当换房间移动banner时生效
            bDownloadingImage = false;

            ClearAward();
        }

        public void ClearAward()
        {
            // Null-safe because vAward has no initialiser and may not have been created by
            // UpdateAward yet.
            vAward?.Clear();
        }

        // 美工约定,素材16s,倒计时15s
        public const int MeShowSec = 15;

        public AdvertisePreRollMsg advMsg;
        private bool bDownloadingImage = false;
        private bool bDownloadingIcon = false;
    }
}
#endregion
#region 广告业务基类(原biz)

namespace DaldeVio.Module.Advertise.Model
{
    /// <summary>
    /// 广告业务实体部分采用Observable模式，
    /// 包含Banner，视频广告，视频脚本广告。
    /// </summary>
    public class BaseAdvInfo : ViewModelBase
    {
        /// <summary>
        /// No initialiser, so this is null until UpdateAward creates it, which is why the places
        /// that clear it check for null.
        /// </summary>
        public List<Award> vAward { get; set; }
        /// <summary>
        /// 缓存最近的奖励回包信息
        /// </summary>
        public AdAwardInfo AwardRsp;
        // 左下角提示内容
        public AwardType eAwardType { get; set; }
 
        /// <summary>
        /// 请求时的房间pid
        /// </summary>
        public long lPid { get; set; }
        /// <summary>
        /// These are the source objects for UpdateAdvInfo. advInfo and advVideoInfo must be set
        /// before it runs, since it reads them without null checks, while qrCodeInfo may be null.
        /// </summary>
        public AdvertiseInfo advInfo { get; set; }
        public AdvertiseVideoInfo advVideoInfo { get; set; }
        public AdvertiseQrCodeInfo qrCodeInfo { get; set; }

        /// <summary>
        /// Besides labelling logs, this selects the pre-roll trace check and which ad types react
        /// to award confirmations.
        /// </summary>
        public EAdvertiseType eAdvShowType { get; set; }
        public string sSlotCode { get; set; } = "";
        /// <summary>
        /// UpdateAward compares this with AwardRsp.sTraceId.
        /// </summary>
        public string sTraceId { get; set; } = "";
        public bool bHasVideo { get; set; } = false;
        public string sLiveForecast { get; set; } = "直播预告：主播正在赶来...";
        // 跳转地址 HTML,Deeplink
        public EAdLandingType LandingType { get; set; }
        public string sLandingUrl { get; set; } = "";
        public int iTemplateId { get; set; } = 0;
        public long lElementId { get; set; } = 0L;
        public int iShowRatio { get; set; } = 0;
        /// <summary>
        /// 广告Id 用于问卷页
        /// </summary>
        public string sId { get; set; } = "";
        public string sAdvTraceId { get; set; } = "";
        public string sAdvImageLocalPath { get; set; } = "";

        public string sImageUrl { get; set; } = "";
        public string sImageJsonUrl { get; set; } = "";
        public string sIconUrl { get; set; }

        public int iInteractionType { get; set; } = 0;
        public string sVideoUrl { get; set; }
        public int iVideoDuration { get; set; } = 0;
        public string sVideoLocalPath { get; set; }

        /// <summary>
        /// 品牌名，视频角标区域显示
        /// </summary>
        public string sBrand { get; set; }

        /// <summary>
        /// 图片，或者视频显示的文字，整体混编时是这个
        /// </summary>
        public string sTitle { get; set; }

        /// <summary>
        /// The field starts empty, but sFirstActionTxt and sFinishActionTxt stay unset until the
        /// setter first runs.
        /// </summary>
        private string _sActionTxt = "";
        /// <summary>
        /// 按钮文字，视频图片需区分开，有换行符
        /// </summary>
        public string sActionTxt
        {
            get => _sActionTxt;
            // Every assignment rebuilds both derived texts: "了解详情" gives "点击视频，了解详情" and
            // "点击卡片，了解详情". Assigning null gives the prefixes alone, since string concatenation
            // treats null as empty.
            set
            {
                _sActionTxt = value;
                sFirstActionTxt = "点击视频，" + value;
                sFinishActionTxt = "点击卡片，" + value;
            }
        }

        /// <summary>
        /// 按钮文字，只在第一帧显示，点击卡片文字会变
        /// </summary>
        public string sFirstActionTxt { get; set; }

        /// <summary>
        /// 播放完成，显示的按钮文字
        /// </summary>
        public string sFinishActionTxt { get; set; }

        /// <summary>
        /// 广告媒体时长，单位：秒
        /// </summary>
        public int iDuration { get; set; } = 0;


        private MediaAdvLocalType _iLocalType = MediaAdvLocalType.Normal;
        /// <summary>
        /// 媒体广告本地样式为，// 点扫一体添加
        /// 枚举，如果是 Normal，查看扫码文本 和 二维码地址
        /// </summary>
        public MediaAdvLocalType iLocalType
        {
            get => _iLocalType; 
            set { _iLocalType = value; }
        }
        public string sQRCodeTips { get; set; } = "扫码了解详情";
        public string sAdenvReqUniqId { get; set; } = "";
        public string sQRCodeUrl { get; set; }

        /// <summary>
        /// 声音策略
        /// </summary>
        public AdvertiseSoundInfo SoundInfo { get; set; }

        /// <summary>
        /// 交互样式组件
        /// </summary>
        public AdvertiseInteractInfo InteractInfo { get; set; }


        /// <summary>
        /// 广告请求时房间pid
        /// </summary>
        protected long lPidAdvRsp { get; set; } = -1L;
        private int iGameId { get; set; }
        public long LastReqAdvTime { get; set; }

        /// <summary>
        /// 房间直播状态，用于判断版权暂停时图片填充问题  
        /// </summary>
        internal bool bRoomLiving { get; set; }
        internal bool bOldRoomLiving { get; set; }

        /// <summary>
        /// 用广告信息更新当前使用的实际广告信息，适用于视频banner+natprere前置
        /// </summary>
        public virtual void UpdateAdvInfo()
        {
            // Copies the same server fields that SetMediaInfo covers, plus the request id, icon
            // URL, video duration and room pid. It writes sAdvTraceId rather than sTraceId, so
            // this path leaves UpdateAward's trace check as it was.
            sAdenvReqUniqId = advInfo.AdEnvReqUniqId;
            sSlotCode = advInfo.SlotCode;
            sId = advInfo.Id;
            sAdvTraceId = advInfo.TraceId;

            iTemplateId = advInfo.TemplateId; // 响应实际广告信息
            lElementId = advInfo.ElementId;
            sImageUrl = advInfo.ImageUrl;
            sImageJsonUrl = StringToImageV3Async.GetImageJson(sImageUrl);
            sIconUrl = advInfo.IconUrl;
            sLandingUrl = advInfo.LandingUrl;
            LandingType = advInfo.LandingType;
            sVideoUrl = advVideoInfo.VideoUrl;
            // Kept in milliseconds here, unlike iDuration, which is in seconds.
            iVideoDuration = advVideoInfo.VideoDuration;

            //目前盘古出来的广告，几乎都没配置声音的话，所以在这兼容一下
            if (null == SoundInfo)
            {
                // A new instance is created only when none is set, so a sound config assigned
                // earlier is kept.
                SoundInfo = new AdvertiseSoundInfo();
            }

            sTitle = advInfo.Title;
            sBrand = advInfo.Brand;

            if (string.IsNullOrEmpty(sBrand))
            {
                //美工确认，和模板无关，产品确认，盘古控制，所以这里写死的。
                sBrand = "精彩推荐";
            }

            // The room pid from the response; the field holds -1 before any response has been
            // copied.
            lPidAdvRsp = advInfo.RoomPid;
            sActionTxt = advInfo.ActionTxt;

            if (string.IsNullOrEmpty(sActionTxt))
            {
                // Assigning through the setter also refreshes sFirstActionTxt and sFinishActionTxt
                // with this fallback.
                sActionTxt = "了解详细";
            }

            sQRCodeTips = "扫码了解详情";
            // Unlike SetMediaInfo, the local type here follows QrCodeMode whenever qrCodeInfo
            // exists, even when its URL is empty.
            iLocalType = MediaAdvLocalType.Normal;
            if (null != qrCodeInfo)
            {
                sQRCodeUrl = qrCodeInfo.QrCodeUrl;

                if (!string.IsNullOrEmpty(qrCodeInfo.QrCodeTips))
                {
                    sQRCodeTips = qrCodeInfo.QrCodeTips;
                }

                iLocalType = qrCodeInfo.QrCodeMode;
            }

            LogHelper.AdvLogInfo(eAdvShowType, $"Id:{advInfo.Id}, AdenvId:{advInfo.AdEnvReqUniqId}, " +
                $"LandingUrl：{advInfo.LandingUrl}, Brand：{advInfo.Brand}, " +
                $"Title：{advInfo.Title}, ActionTxt：{advInfo.ActionTxt}, imageUrl:{advInfo.ImageUrl}, iconUrl:{advInfo.IconUrl}, " +
                $"VideoUrl:{advVideoInfo.VideoUrl}, Duration:{advVideoInfo.VideoDuration}");

            // This extra log is written only for QR ads, meaning ones whose tips or URL is
            // non-empty.
            if (null != qrCodeInfo && (!string.IsNullOrEmpty(qrCodeInfo.QrCodeTips) || !string.IsNullOrEmpty(qrCodeInfo.QrCodeUrl)))
            {
                LogHelper.AdvLogInfo(eAdvShowType, $"点扫一体类型广告。" +
                    $"Mode:{qrCodeInfo.QrCodeMode}，" +
                    $"Tips:{qrCodeInfo.QrCodeTips}，" +
                    $"Url:{qrCodeInfo.QrCodeUrl}");
            }
        }

        private List<Award> _vAward = new List<Award>();

        /// <summary>
        /// 清除数据
        /// </summary>
        public virtual void ClearData(bool bLeavingRoom = false)
        {
            // The base reset clears only the image URL and the video flag.
            sImageUrl = "";
            bHasVideo = false;
        }

        /// <summary>
        /// One award line shown in the UI; UpdateAward sets the three flags that choose which of
        /// name, image and number appear.
        /// </summary>
        public class Award : ViewModelBase
        {
            public string name { get; set; }
            public int num { get; set; }
            public bool bShowName { get; set; }
            public bool bShowImage { get; set; }
            public bool bShowNum { get; set; }
        }
    }
}
#endregion
