using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using VelreNex.TeldaTix;
using Wup.Jce;

namespace Zenterix.VideoPlayer.Module.Advertise
{
    /// <summary>
    /// The player's video ad (the pre-roll, and the off-air finish page): its state, the award it
    /// carries, and the track and landing messages its clicks post on the bus.
    /// </summary>
    public class AdvertiseViewModel
    {
        private static readonly Lazy<AdvertiseViewModel> LazyInstance = new Lazy<AdvertiseViewModel>(() => new AdvertiseViewModel());
        public static AdvertiseViewModel Instance => LazyInstance.Value;

        public Action LeaveRoomEvent;
        public Action ClearAnimationEvent;
        public Action BeginAnimationEvent;
        public Action VideoFinishEvent;

        public string sAdvName { get; set; } = EShowType.PreRoll.ToString();
        public bool bShowAdv { get; set; }
        public bool bBeginPlayingAdv { get; set; }
        public bool bMouseEnter { get; set; }
        public bool bVolumeMute { get; set; }
        public bool bClickToMute { get; set; }
        public MediaAdvLocalType iLocalType { get; set; } = MediaAdvLocalType.Normal;
        public int iStatus { get; set; }
        public int iCurrentProgress { get; set; }
        public int iPlayProgress { get; set; }
        public string sId { get; set; } = "";
        public string sSe { get; set; } = "";
        public string sLandingUrl { get; set; } = "";
        public string sActionTxt { get; set; } = "";
        public string sPlayAmsJson { get; set; } = "";
        public List<AdAwardInfo> vAward { get; set; } = new List<AdAwardInfo>();
        public JceStruct AwardRsp { get; set; }

        private int iShowType = (int)EShowType.PreRoll;

        /// <summary>
        /// The page of the ad's show type is loaded: a shown ad starts its animation.
        /// </summary>
        public void FirstPageLoaded(int iType)
        {
            iShowType = iType;
            if (bShowAdv)
            {
                BeginAnimationEvent?.Invoke();
            }
        }

        public void MuteAdv()
        {
            LogHelper.AdvLogInfo(sAdvName, "mute " + bVolumeMute);
        }

        public void OfflineAdvVideoFinish(bool Close)
        {
            if (Close)
            {
                bShowAdv = false;
            }
            VideoFinishEvent?.Invoke();
        }

        public void ShowLivingState()
        {
            bShowAdv = false;
            bBeginPlayingAdv = false;
            ClearAnimationEvent?.Invoke();
        }

        public void AdvertiseLanding()
        {
            if (string.IsNullOrWhiteSpace(sLandingUrl))
            {
                return;
            }
            MsgService.PostMsg(new AdvertiseLandingMsg { AdvertiseId = sId, LandingUrl = sLandingUrl, ShowType = iShowType });
        }

        public void ReportTrack(ETrackType reportType, bool bMeIsThirdReport, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            MsgService.PostMsg(new AdvertiseTrackNotice
            {
                TrackType = (int)reportType,
                ShowType = iShowType,
                LandingUrl = sLandingUrl,
                Se = sSe,
                Id = sId,
                AdPlayInfo = new PlayInfo { CurrentProgress = iCurrentProgress, Voice = bVolumeMute ? 0 : 1, PlayProgress = iPlayProgress, Frame = 1 },
                PlayAmsJson = sPlayAmsJson,
                IsThirdReport = bMeIsThirdReport,
                NewAdHsReportInfo = hs,
                IsZenterixReport = bMeIsZenterixReport
            });
        }
    }
}
