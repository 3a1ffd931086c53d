extern alias advertise;
extern alias notifypopup;

using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Tools;
using DaldeVio.Module.Advertise.Model;
using DaldeVio.Module.Advertise.ViewModel;
using PriviZa;
using PriviZa.Report;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Wup.Jce;
using Zenterix.MediaPlay;
using Zenterix.MediaPlay.ViewModel;
using AdAwardTaskReq = notifypopup::PriviZa.Req.AdAwardTaskReq;
using AdvertiseDownloadRes = advertise::PriviZa.DownLoad.AdvertiseDownloadRes;
using AdvertiseBannerMsg = notifypopup::PriviZa.Rsp.AdvertiseBannerMsg;
using AdvertiseLandingMsg = notifypopup::PriviZa.Landing.AdvertiseLandingMsg;
using AdvertiseSoundInfo = notifypopup::PriviZa.Config.AdvertiseSoundInfo;

namespace Zenterix.ChatView.ViewModel
{
    /// <summary>
    /// The ad on top of the chat (MediaTopBannerAdv and the small ad views): the banner the main
    /// client's BannerAdvVM (096) reads from the ad answer, its play state, and the reports, landing,
    /// video download and award claim handed to the ad plug-in.
    /// </summary>
    public partial class ChatViewVM
    {
        public Action OnMeRefreshRoom { get; set; }
        public Action<long> OnMeShowMediaAdv { get; set; }
        public Action<object, MouseButtonEventArgs> OnClickButton { get; set; }
        public Action<object, MouseButtonEventArgs> OnClickMedia { get; set; }
        public Action<object, MouseButtonEventArgs> OnClickMuteButton { get; set; }
        public Action<string> downloadCallback { get; set; }
        public Action<object, RoutedEventArgs> OnMediaOpened { get; set; }
        public Action<object, RoutedEventArgs> OnMediaEnded { get; set; }
        public Action<object, MediaExceptionEventArgs> OnMediaFailed { get; set; }
        public Action OnMediaAnimation { get; set; }
        public Action OnMediaClearAnimation { get; set; }

        public MediaPlayMmfCtrl VideoElement { get; set; }

        public AdvertiseBannerMsg tMeAdverInfo { get; set; }
        public string sMeAdvName { get; set; } = EAdvertiseType.ChatTopBannerReq.ToString();
        public int iMeShowType { get; set; }
        public string sMeAdId { get; set; } = "";
        public string sMeAdvUuid { get; set; } = "";
        public string sMeTraceId { get; set; } = "";
        public string sMeRspTraceId { get; set; } = "";
        public string sMeAdenvReqUniqId { get; set; } = "";
        public string sMeSlotCode { get; set; } = "";
        public int iMeTemplateId { get; set; }
        public long lMeElementId { get; set; }
        public int iMeLandingType { get; set; }
        public string sMeLandingUrl { get; set; } = "";
        public string sMeActionTxt { get; set; } = "";
        public string sMeVideoUrl { get; set; } = "";
        public string sMeVideoUrlAbs { get; set; } = "";
        public string sMeImageUrl { get; set; } = "";
        public string sMeIconUrl { get; set; } = "";
        public string sMeVolumePath { get; set; } = "";
        public MediaAdvLocalType iMeLocalType { get; set; } = MediaAdvLocalType.Normal;
        public AdvertiseSoundInfo MeSoundInfo { get; set; } = new AdvertiseSoundInfo();
        public List<BaseAdvInfo.Award> vMeAward { get; set; } = new List<BaseAdvInfo.Award>();

        public bool bChatVisible { get; set; } = true;
        private bool _AdChatViewTop;
        /// <summary>
        /// Whether the banner shows on top of the chat (TopBannerAdv binds to it).
        /// </summary>
        public bool AdChatViewTop
        {
            get => _AdChatViewTop;
            set => SetProperty(ref _AdChatViewTop, value);
        }
        public bool bMeInit { get; set; }
        public bool bMeVideoAdv { get; set; }
        public bool bMeShowMediaCard { get; set; }
        public bool bMeShowQRCode { get; set; }
        public bool bMeShowVerInfo { get; set; } = true;
        public bool DelayShowFinish { get; set; }
        public bool bShowAward { get; set; }
        public bool bShowTopImage { get; set; }
        public bool bMeVolumeMute { get; set; } = true;
        public bool bMeCountDownFinish { get; set; }
        public bool bMeCanPlayNextVideo { get; set; }
        public double dMeAdvHeight { get; set; }

        public int iMeShowSec { get; set; }
        public int iMeLastVideoDuration { get; set; }
        public int iMeCurrentProgress { get; set; } = 300;
        public int iMePlayProgress { get; set; }
        public int iMeBf { get; set; }
        public int iMeBt { get; set; }
        public string sMePlayAmsJson { get; set; } = "";
        public Dictionary<int, int> vMeFirstPlayReportTime { get; set; } = new Dictionary<int, int>();

        /// <summary>
        /// The room the banner was asked for; the view drops it if the room changed before it shows.
        /// </summary>
        private long m_lMeAdvPid;

        private void InitAdvertise()
        {
            // BannerAdvVM raises this before it fills the new banner in; queued to the UI thread,
            // the banner is read once filled.
            BannerAdvVM.Instance.OnBannerDataContextChange = info => BelvaTra.UI.Helper.InvokeOnUIAsync(() => ShowBannerAdv(info));
            BannerAdvVM.Instance.OnClearAdv = () => OnMeRefreshRoom?.Invoke();
        }

        /// <summary>
        /// Takes the banner the ad answer gave: an image ad shows at once, a video ad once its file
        /// is downloaded (DownloadFinish).
        /// </summary>
        public void ShowBannerAdv(BannerAdvInfo info)
        {
            try
            {
                if (info?.advInfo == null)
                {
                    return;
                }
                tMeAdverInfo = BannerAdvVM.Instance.tMeAdverInfo;
                sMeAdvName = info.sAdvName;
                iMeShowType = (int)info.eAdvShowType;
                sMeAdId = info.sId;
                sMeAdvUuid = info.advInfo.AdvUuid;
                sMeTraceId = info.sTraceId;
                sMeRspTraceId = info.sRspTraceId;
                sMeAdenvReqUniqId = info.sAdenvReqUniqId;
                sMeSlotCode = info.sSlotCode;
                iMeTemplateId = info.iTemplateId;
                lMeElementId = info.lElementId;
                iMeLandingType = (int)info.LandingType;
                sMeLandingUrl = info.sLandingUrl;
                sMeActionTxt = info.sActionTxt;
                sMeImageUrl = info.sImageUrl;
                sMeIconUrl = info.sIconUrl;
                iMeLocalType = (MediaAdvLocalType)(int)info.iLocalType;
                MeSoundInfo = info.SoundInfo ?? new AdvertiseSoundInfo();
                iMeShowSec = info.iDuration;
                vMeAward = info.vAward != null ? new List<BaseAdvInfo.Award>(info.vAward) : new List<BaseAdvInfo.Award>();
                bShowAward = vMeAward.Count > 0;
                bMeVideoAdv = info.bHasVideo && !string.IsNullOrEmpty(info.sVideoUrl);
                bMeCanPlayNextVideo = true;
                bShowTopImage = false;
                AdChatViewTop = true;
                m_lMeAdvPid = info.advInfo.RoomPid;
                LogHelper.AdvLogInfo(sMeAdvName, $"adId:{sMeAdId}, pid:{m_lMeAdvPid}, video:{info.sVideoUrl}, image:{sMeImageUrl}");

                if (bMeVideoAdv)
                {
                    sMeVideoUrlAbs = info.sVideoUrl;
                    sMeVideoUrl = "";
                    HandOnAdv(MakeVideoDownloadReq());
                }
                else
                {
                    OnMeShowMediaAdv?.Invoke(m_lMeAdvPid);
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(sMeAdvName, ex.ToString());
            }
        }

        /// <summary>
        /// The download of the ad's video, under the resource id MediaTopBannerAdv waits for.
        /// </summary>
        public AdvertiseDownloadRes MakeVideoDownloadReq()
        {
            string url = sMeVideoUrlAbs;
            string sMd5 = StringTools.GetStringMD5(ref url);
            return new AdvertiseDownloadRes
            {
                sResId = "ChatViewAdv_" + sMd5,
                sUrl = sMeVideoUrlAbs,
                sResPath = GetAdvVideoPath(sMd5),
                sFileType = "mp4"
            };
        }

        private static string GetAdvVideoPath(string sMd5)
        {
            return Path.Combine(FXService.Instance.AppResCache, "SeldaNo", "AdvMedia", "ChatViewAdv_" + sMd5 + ".mp4");
        }

        /// <summary>
        /// The video is on disk: it plays from there.
        /// </summary>
        public void DownloadFinish()
        {
            string url = sMeVideoUrlAbs;
            sMeVideoUrl = GetAdvVideoPath(StringTools.GetStringMD5(ref url));
            OnMeShowMediaAdv?.Invoke(m_lMeAdvPid);
        }

        private void OnAdvDownloadRsp(SecDownloadRsp rsp)
        {
            downloadCallback?.Invoke(rsp.sResId);
        }

        public bool IsWin7CompatibilityMode()
        {
            int nMajor = 0;
            int nMinor = 0;
            int nBuildNumber = 0;
            BelvaTra.Management.Utils.GetNtVersionNumbers(ref nMajor, ref nMinor, ref nBuildNumber);
            return nMajor <= 6 && nMinor <= 1;
        }

        public void HeightChangeStateNotice()
        {
            RaisePropertyChanged(nameof(dMeAdvHeight));
        }

        /// <summary>
        /// The user closed the banner: nothing is shown on top of the chat until the next ad.
        /// </summary>
        public void CloseBanner()
        {
            AdChatViewTop = false;
            bShowTopImage = false;
        }

        /// <summary>
        /// The quality report's upload is not in the code: the state reached is logged.
        /// </summary>
        public void FailImpressionReportQuality(string sState)
        {
            LogHelper.AdvLogInfo(sMeAdvName, $"impression quality: {sState}, adId:{sMeAdId}, pid:{lRoomPId}");
        }

        public AdvertiseTrackNotice MakeTrackNotice(ETrackType reportType, bool bMeIsThirdReport, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            AdvertiseTrackNotice trackInfo = new AdvertiseTrackNotice();
            trackInfo.TrackType = (int)reportType;
            trackInfo.ShowType = iMeShowType;
            trackInfo.LandingUrl = sMeLandingUrl;
            trackInfo.LandingType = (EAdLandingType)iMeLandingType;
            trackInfo.Id = sMeAdId;
            trackInfo.AdPlayInfo = new PlayInfo
            {
                CurrentProgress = iMeCurrentProgress,
                Voice = bMeVolumeMute ? 0 : 1,
                PlayProgress = iMePlayProgress,
            };
            trackInfo.CloseNeedEnv = reportType == ETrackType.Close && bMeCountDownFinish;
            trackInfo.PlayAmsJson = sMePlayAmsJson;
            trackInfo.IsThirdReport = bMeIsThirdReport;
            trackInfo.AdHsReportInfo = new HsReportInfo { RoomId = iRoomId.ToString(), GameId = iRoomGameId.ToString(), TemplateId = iMeTemplateId };
            trackInfo.AnchorUid = lRoomPId.ToString();
            trackInfo.TraceId = sMeTraceId;
            trackInfo.TemplateId = iMeTemplateId;
            trackInfo.ElementId = lMeElementId;
            trackInfo.NewAdHsReportInfo = hs;
            trackInfo.IsZenterixReport = bMeIsZenterixReport;
            trackInfo.slotCode = sMeSlotCode;
            trackInfo.adenvReqUniqId = sMeAdenvReqUniqId;
            return trackInfo;
        }

        public void ReportTrack(ETrackType reportType, bool bMeIsThirdReport, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            HandOnAdv(MakeTrackNotice(reportType, bMeIsThirdReport, hs, bMeIsZenterixReport));
        }

        public void OnMeLanding(EAdvertiseType advType)
        {
            HandOnAdv(new AdvertiseLandingMsg
            {
                LandingUrl = sMeLandingUrl,
                LandingType = (notifypopup::PriviZa.EAdLandingType)iMeLandingType,
                AdvertiseId = sMeAdId,
                ShowType = (int)advType,
                adenvReqUniqId = sMeAdenvReqUniqId
            });
        }

        /// <summary>
        /// The claim of the pre-roll award the player handed on (AwardRsp); none without one.
        /// </summary>
        public AdAwardTaskReq MakePreRollAwardReq()
        {
            if (AwardRsp == null)
            {
                return null;
            }
            return new AdAwardTaskReq
            {
                ReqAdvType = (int)EAdvertiseType.PreRollReq,
                ADuUid = sMeAdvUuid,
                TaskId = AwardRsp.TaskId,
                iBusiness = AwardRsp.iBusiness
            };
        }

        public void GetPreRollAward()
        {
            HandOnAdv(MakePreRollAwardReq());
            LogHelper.AdvLogInfo(sMeAdvName, $"领取前贴片奖励, traceId:{AwardRsp?.sTraceId}, taskId:{AwardRsp?.TaskId}");
        }

        /// <summary>
        /// Hands a message to the ad plug-in under its type name, as the room page's ads do.
        /// </summary>
        private void HandOnAdv(JceStruct msg)
        {
            if (msg == null)
            {
                return;
            }
            PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll")?.SetBusData(new Dictionary<string, object> { { msg.GetType().ToString(), msg } });
        }
    }
}
