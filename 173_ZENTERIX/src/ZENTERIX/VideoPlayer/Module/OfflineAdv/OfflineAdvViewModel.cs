using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using VelreNex.TeldaTix;

namespace Zenterix.VideoPlayer.Module.OfflineAdv
{
    /// <summary>
    /// The off-air ad card over the player. The watch page hands its state through the plug-in's
    /// "OfflineAdvToClient" key; the card's clicks go out as track and landing messages on the bus.
    /// </summary>
    public class OfflineAdvViewModel
    {
        private static readonly Lazy<OfflineAdvViewModel> LazyInstance = new Lazy<OfflineAdvViewModel>(() => new OfflineAdvViewModel());
        public static OfflineAdvViewModel Instance => LazyInstance.Value;

        public Action ShowFirstPageAnimationEvent;
        public Action LeaveRoomEvent;
        public Action VideoFinishEvent;

        public bool bShowAdv { get; set; }
        public bool bPlayingAdv { get; set; }
        public bool bBeginPlayingAdv { get; set; }
        public bool bFinishAnimation { get; set; }
        public bool bShowQRCode { get; set; }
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
        public string sTransferVideoUrl { get; set; } = "";
        public string sFirstFrameUrl { get; set; } = "";
        public long lPid { get; set; }

        /// <summary>
        /// The page's message: the ad's video (show it), its end ("finish", with the page's bShowAdv)
        /// or the mute flag.
        /// </summary>
        public void DoOfflineAdvToClient(Dictionary<string, object> dict)
        {
            if (dict == null)
            {
                return;
            }
            if (dict.TryGetValue("TransferVideoUrl", out object url))
            {
                sTransferVideoUrl = url as string ?? "";
                sFirstFrameUrl = dict.TryGetValue("FirstFrameUrl", out object frame) ? frame as string ?? "" : "";
                lPid = dict.TryGetValue("lPid", out object pid) ? Convert.ToInt64(pid) : 0;
                bShowAdv = true;
                ShowFirstPageAnimationEvent?.Invoke();
            }
            if (dict.TryGetValue("finish", out object finish) && finish is bool bFinish && bFinish)
            {
                bShowAdv = dict.TryGetValue("bShowAdv", out object show) && show is bool bShow && bShow;
                bPlayingAdv = false;
                VideoFinishEvent?.Invoke();
            }
            if (dict.TryGetValue("mute", out object mute) && mute is bool bMute)
            {
                bVolumeMute = bMute;
            }
        }

        public void FirstPageLoaded()
        {
            if (bShowAdv)
            {
                ShowFirstPageAnimationEvent?.Invoke();
            }
        }

        /// <summary>
        /// The card has grown over the player: its video plays.
        /// </summary>
        public void SetOfflineAdv()
        {
            bPlayingAdv = true;
        }

        public void MuteOfflineAdv()
        {
            LogHelper.AdvLogInfo(EShowType.Offline.ToString(), "mute " + bVolumeMute);
        }

        public void OfflineAdvVideoFinish(bool Close)
        {
            if (Close)
            {
                bShowAdv = false;
            }
            bPlayingAdv = false;
            VideoFinishEvent?.Invoke();
        }

        public void ShowLivingState()
        {
            bShowAdv = false;
            bBeginPlayingAdv = false;
            LeaveRoomEvent?.Invoke();
        }

        public void AdvertiseLanding()
        {
            if (string.IsNullOrWhiteSpace(sLandingUrl))
            {
                return;
            }
            MsgService.PostMsg(new AdvertiseLandingMsg { AdvertiseId = sId, LandingUrl = sLandingUrl, ShowType = (int)EShowType.Offline });
        }

        public void ReportTrack(ETrackType reportType, bool bMeIsThirdReport, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            MsgService.PostMsg(new AdvertiseTrackNotice
            {
                TrackType = (int)reportType,
                ShowType = (int)EShowType.Offline,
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
