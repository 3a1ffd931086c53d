/*
 * Holds one homepage game-ad card and sends its landing and tracking notices to the advertise
 * plugin over the plugin bus. The notices are built the same way as in HomePageAdvModel, but use
 * show type 14 and the game-card log category, and carry no timer, play progress or QR code.
 */
using BelvaTra.UI;
using System;
using System.Collections.Generic;

namespace Zenterix.HomePageEx2.Model
{
    public class HomePageGameAdvModel : ViewModelBase
    {
        public String sId { get; set; } = "";

        public String sTraceId { get; set; } = "";

        public String sSe { get; set; } = "";
        public string sAdenvReqUniqId { get; set; } = "";
        public PriviZa.Report.FunnelTrack FunnelTrackInfo { get; set; } = new PriviZa.Report.FunnelTrack();
        public string sSlotCode { get; set; } = "";
        public int iSlotCnt { get; set; } = 1;

        private string _sLandingUrl = "";
        public string sLandingUrl
        {
            get { return _sLandingUrl; }
            set
            {
                Set("sLandingUrl", ref _sLandingUrl, value);
            }
        }

        public string sBrand { get; set; } = "";

        public string sActionTxt { get; set; } = "";

        public string sIconUrl { get; set; } = "";

        private int _iInteractionType = 0;
        public int iInteractionType
        {
            get { return _iInteractionType; }
            set
            {
                Set("iInteractionType", ref _iInteractionType, value);
            }
        }

        public PriviZa.EAdLandingType LandingType { get; set; }

        /// <summary>
        /// Defaults to 5 until a caller assigns another game type.
        /// </summary>
        public int iGameType { get; set; } = 5;

        public string sHeadCount { get; set; } = "";

        public int iTemplateId { get; set; }

        public long lElementId { get; set; }

        public int iAdvIndex { get; set; } = 0;

        /// <summary>
        /// Does nothing when the landing URL is empty or blank. Otherwise it posts a landing
        /// message tagged with show type 14, and any exception is logged rather than thrown.
        /// </summary>
        public void AdvertiseLanding()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(sLandingUrl))
                {
                    return;
                }

                PriviZa.Landing.AdvertiseLandingMsg msg = new PriviZa.Landing.AdvertiseLandingMsg();
                msg.AdvertiseId = sId;
                msg.LandingUrl = sLandingUrl;
                msg.LandingType = LandingType;
                msg.ShowType = 14;

                Dictionary<string, object> sendData = new Dictionary<string, object> { { "PriviZa.Landing.AdvertiseLandingMsg", msg } };
                BelvaTra.Plugin.PluginService.Instance.SetBusData("Zenterix.Advertise.dll", sendData);

                LogHelper.AdvLogInfo(PriviZa.EAdvertiseType.HomePageGameCardReq.ToString(), "landing msg, url=" + sLandingUrl);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageGameCardReq.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// The notice carries no play progress, only a frame value of 1, because this card has no
        /// video timer. The caller's flags choose a third-party or Zenterix report.
        /// </summary>
        public void ReportTrack(PriviZa.ETrackType reportType, bool bMeIsThirdReport = false, PriviZa.Report.NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            try
            {
                PriviZa.Report.AdvertiseTrackNotice msg = new PriviZa.Report.AdvertiseTrackNotice();
                msg.TrackType = (int)reportType;
                msg.ShowType = 14;
                msg.LandingUrl = sLandingUrl;
                msg.Se = sSe;
                msg.Id = sId;
                msg.LandingType = LandingType;
                PriviZa.Report.PlayInfo playInfo = new PriviZa.Report.PlayInfo();
                playInfo.Frame = 1;

                msg.AdPlayInfo = playInfo;

                // Every Close asks for the environment data. The video card only does this after
                // its countdown has finished.
                if (reportType == PriviZa.ETrackType.Close)
                {
                    msg.CloseNeedEnv = true;
                }

                // Always empty, since this card builds no play summary.
                msg.PlayAmsJson = "";
                msg.IsThirdReport = bMeIsThirdReport;

                if (reportType == PriviZa.ETrackType.Play)
                {
                    msg.IsHaiSeeReport = false;
                }

                msg.TraceId = sTraceId;
                msg.TemplateId = iTemplateId;
                msg.ElementId = lElementId;
                msg.NewAdHsReportInfo = hs;
                msg.IsZenterixReport = bMeIsZenterixReport;
                msg.slotCode = sSlotCode;
                msg.slotCnt = iSlotCnt;
                msg.adenvReqUniqId = sAdenvReqUniqId;
                msg.FunnelTrackInfo = FunnelTrackInfo;

                // The map is only guaranteed to exist here; unlike the video card, this model adds
                // no recommendation trace id to it.
                if (msg.extra == null)
                {
                    msg.extra = new Dictionary<string, byte[]>();
                }

                // Keyed by the notice's runtime type name, matching how HomePageAdvModel posts its
                // track notices.
                Dictionary<string, object> sendData = new Dictionary<string, object> { { msg.GetType().ToString(), msg } };
                BelvaTra.Plugin.PluginService.Instance.SetBusData("Zenterix.Advertise.dll", sendData);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageGameCardReq.ToString(), ex.ToString());
            }
        }

    }
}
