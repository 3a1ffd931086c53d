using System;
using PriviZa;
using PriviZa.Report;

namespace Zenterix.WatchPageEx.Advertise.Model
{
    /// <summary>
    /// The room page's off-air ad: the main client's model (096) with the play state and the
    /// actions of OfflineAdvView, FirstPage and FinishPage.
    /// </summary>
    public class OfflineAdvInfo : DaldeVio.Module.Advertise.Model.OfflineAdvInfo
    {
        public Action LeaveRoomEvent;
        public Action VideoFinishEvent;
        public Action<int> ShowFirstPageAnimationEvent;

        public bool bShowAdv { get; set; }
        public bool bBeginPlayingAdv { get; set; }
        public bool bMouseEnter { get; set; }
        public bool bFinishAnimation { get; set; }
        public bool bShowQRCode { get; set; }
        public bool bWaitingBuffer { get; set; }
        public bool bPlayingAdvMedia { get; set; }
        public int iStatus { get; set; }
        public int iCurrentProgress { get; set; }
        public int iPlayProgress { get; set; }
        public string sPlayAmsJson { get; set; } = "";

        /// <summary>The first page of a shown ad is loaded: it starts its animation.</summary>
        public void FirstPageLoaded(int type)
        {
            if (bShowAdv)
            {
                ShowFirstPageAnimationEvent?.Invoke(type);
            }
        }

        /// <summary>The card has grown into the ad's video: the ad plays when it has one.</summary>
        public void SetOfflineAdv()
        {
            bPlayingAdvMedia = bHasVideo;
        }

        public void OfflineAdvVideoFinish(bool bClose)
        {
            bPlayingAdvMedia = false;
            if (bClose)
            {
                bShowAdv = false;
            }
            VideoFinishEvent?.Invoke();
        }

        /// <summary>The ad gives way to the room's living state.</summary>
        public void ShowLivingState()
        {
            bShowAdv = false;
            bBeginPlayingAdv = false;
        }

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
    }
}
