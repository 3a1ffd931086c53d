using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.Report;
using PriviZa.Report;
using Zenterix.Advertise.Helper;

namespace Zenterix.Advertise.ViewModel
{
    /// <summary>
    /// The controller's instance, and the tracking its other pieces call: the request funnel, the
    /// third-party report links of a track notice and the quality of those reports.
    /// </summary>
    public partial class AdvertiseVM
    {
        private static readonly Lazy<AdvertiseVM> Lazy = new Lazy<AdvertiseVM>(() => new AdvertiseVM());

        /// <summary>
        /// Request side of the ad funnel: the slot asked for, as the track dictionary names it.
        /// </summary>
        private void OnFunnelTrack(Dictionary<string, object> track)
        {
            try
            {
                if (track == null)
                {
                    return;
                }
                LogUtils.Log(FXConst.LOG_FLAG_Advertise, "funnel req: " + string.Join(", ", track.Select(kv => kv.Key + "=" + kv.Value)));
            }
            catch (Exception e)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, "OnFunnelTrack Exception: " + e.Message);
            }
        }

        /// <summary>
        /// Response side of the ad funnel: the request's context, the answer's status and the ads
        /// it brought (a null slotAd is an answer that brought none).
        /// </summary>
        private void OnFunnelRspTrack(AdxServer.SlotAd slotAd, Dictionary<string, object> context, int status, string reason = "")
        {
            try
            {
                var ctx = context == null ? "" : string.Join(", ", context.Select(kv => kv.Key + "=" + kv.Value));
                int adCount = slotAd?.ads?.Count ?? 0;
                LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"funnel rsp: {ctx}, status:{status}, ads:{adCount}, reason:{reason}");
            }
            catch (Exception e)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, "OnFunnelRspTrack Exception: " + e.Message);
            }
        }

        /// <summary>
        /// Sends the third-party report links the ad's config gave for the notice's track type.
        /// </summary>
        private void HandleAdvertiseTrackMsg(AdvertiseTrackNotice rsp)
        {
            try
            {
                if (rsp == null || string.IsNullOrEmpty(rsp.AdvUuid))
                {
                    LogUtils.Error(FXConst.LOG_FLAG_Advertise, "HandleAdvertiseTrackMsg error, rsp or AdvUuid is null.");
                    return;
                }

                List<string> lstUri = null;
                lock (_mapThirdUri)
                {
                    if (_mapThirdUri.TryGetValue(rsp.AdvUuid, out var mapThirdUrl) && mapThirdUrl.TryGetValue(rsp.TrackType, out var urls))
                    {
                        lstUri = new List<string>(urls);
                    }
                }

                foreach (var uri in lstUri ?? new List<string>())
                {
                    ReportThirdUrl(uri, rsp);
                }

                LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"商业广告上报：广告ID：{rsp.Id}, key:{rsp.AdvUuid}, TrackType:{rsp.TrackType}, 广告位置:{(PriviZa.EAdvertiseType)rsp.ShowType}, 三方链接:{lstUri?.Count ?? 0}");
            }
            catch (Exception e)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, "HandleAdvertiseTrackMsg Exception: " + e.Message);
            }
        }

        private async void ReportThirdUrl(string uri, AdvertiseTrackNotice rsp)
        {
            try
            {
                int iCode = await ReportHttpClientService.ReportGetAsync(uri);
                LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"三方上报：iCode:{iCode}, key:{rsp.AdvUuid}, TrackType:{rsp.TrackType}");
            }
            catch (Exception e)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, "ReportThirdUrl Exception: " + e.Message);
            }
        }

        /// <summary>
        /// Keeps the SDK config the tracked ad brought, under its id, for the landing that follows.
        /// </summary>
        private void HandleTrackSdkConfigTrack(SetTrackSdkConfig cfg)
        {
            if (cfg == null || string.IsNullOrEmpty(cfg.Id))
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, "HandleTrackSdkConfigTrack error, cfg or id is null.");
                return;
            }
            AddAdSdkConfig(cfg.Id, cfg.SdkConf);
        }

        /// <summary>
        /// A 360 landing link, its time macro filled in as the third-party links are.
        /// </summary>
        private string Handle360ThirdUrl(string url, AdvReportInfo reportInfo)
        {
            if (string.IsNullOrEmpty(url) || !url.Contains("__TS__"))
            {
                return url;
            }
            return url.Replace("__TS__", DateTime.Now.Ticks.ToString());
        }

        /// <summary>
        /// Records the mini program an acquire request brought.
        /// </summary>
        private void AcquireMiniProgramReport(AD.RetMiniProgram miniData, string reqUniqueId, int landingType, string slotCode)
        {
            LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"acquireMiniProgram: id:{miniData?.id}, name:{miniData?.name}, reqUniqueId:{reqUniqueId}, landingType:{landingType}, slotCode:{slotCode}");
        }

        /// <summary>
        /// Quality of one report call: its result code under the report's metric name.
        /// </summary>
        private void NormalQualityReport(string sMetricName, int iCode, string advUuid, string advertiseId, int iShowType, int iUrlType, string uri, string reason)
        {
            var dims = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("adv_uuid", advUuid ?? ""),
                new Tuple<string, string>("adv_id", advertiseId ?? ""),
                new Tuple<string, string>("show_type", iShowType.ToString()),
                new Tuple<string, string>("url_type", iUrlType.ToString()),
                new Tuple<string, string>("reason", reason ?? ""),
            };
            var values = new List<Tuple<string, double>> { new Tuple<string, double>("code", iCode) };
            Metric.Report(dims, values, sMetricName);
        }

        /// <summary>
        /// Answer of the ad task batch request.
        /// </summary>
        private void OnRspGetAdTask(TafRsp obj)
        {
            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
            {
                LogUtils.Error(FXConst.LOG_FLAG_Advertise, $"getADTaskBatch fail, iSuccess:{obj?.iSuccess}, retCode:{obj?.retCode}");
                return;
            }
            LogUtils.Log(FXConst.LOG_FLAG_Advertise, $"getADTaskBatch finish, retCode:{obj.retCode}");
        }
    }
}
