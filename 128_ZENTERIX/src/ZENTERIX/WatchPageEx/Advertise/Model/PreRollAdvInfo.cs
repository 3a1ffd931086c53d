using System;
using System.Windows;
using PriviZa;
using PriviZa.Report;

namespace Zenterix.WatchPageEx.Advertise.Model
{
    /// <summary>
    /// The room page's pre-roll ad: the main client's model (096) with the play state and the
    /// actions of PreRollAdvView.
    /// </summary>
    public class PreRollAdvInfo : DaldeVio.Module.Advertise.Model.PreRollAdvInfo
    {
        public Action LeaveRoomEvent;

        public bool bShowAdv { get; set; }
        public bool bBeginPlayingAdv { get; set; }
        public bool bMouseEnter { get; set; }
        public int iStatus { get; set; }
        public int iCurrentProgress { get; set; }
        public int iPlayProgress { get; set; }
        public string sPlayAmsJson { get; set; } = "";
        public Thickness tCardMargin { get; set; }

        public void AdvMuteChange()
        {
            AdvertiseVm.Instance.AdvMuteChange();
        }

        public void AdvertiseLanding()
        {
            AdvertiseVm.Instance.AdvertiseLanding(this);
        }

        public void ReportTrack(ETrackType reportType, bool bMeIsThirdReport, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            AdvertiseVm.Instance.ReportTrack(this, reportType, bMeIsThirdReport, hs, iCurrentProgress, iPlayProgress, sPlayAmsJson);
        }

        /// <summary>The award the ad carries is claimed for its trace.</summary>
        public void GetPreRollAward()
        {
            AdTaskReqAward(sTraceId);
        }
    }
}
