/*
 * Holds the state of one advertisement as a bindable view model, including its URLs, text, images,
 * playback progress, mute state and report ids. Most properties go through the base class Set with
 * their own name, while sId, sTraceId, sSe, the template and element ids, and the two progress
 * values are plain properties. AdvertiseLanding posts a landing message on the message bus when a
 * landing URL exists. ReportTrack copies the current fields into a track notice and posts it, and
 * bFirstPlay decides which report types get through.
 */
using VelreNex.TeldaTix;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.UI;
using System.Windows.Media.Imaging;

namespace Zenterix.HomePage2.Model
{
    /// <summary>
    /// 广告信息
    /// </summary>
    public class AdvertiseModel : ViewModelBase
    {
        /// <summary>
        /// 标示第几个广告，用于播放器多个切换使用
        /// </summary>
        private int _iAdvInedx;
        /// <summary>
        /// The index is stored through Set like the other bindable fields; nothing in this class
        /// reads it.
        /// </summary>
        public int iAdvInedx
        {
            get
            {
                return _iAdvInedx;
            }
            set
            {
                this.Set("iAdvInedx", ref _iAdvInedx, value);
            }
        }
        /// <summary>
        /// Starts true; once set to false, ReportTrack drops every report type except Click and
        /// Close.
        /// </summary>
        public bool bFirstPlay { get; set; } = true;
        public bool bLoadTimeOut { get; set; } = false;
        public int iCardIndex { get; set; } = -1;
        public AdvertiseSoundInfo SoundInfo { get; set; }

        private bool _bVolumeMute = false;
        /// <summary>
        /// ReportTrack turns this into the notice's Voice value: true gives 0 and false gives 1.
        /// </summary>
        public bool bVolumeMute
        {
            get
            {
                return _bVolumeMute;

            }
            set
            {
                this.Set("bVolumeMute", ref _bVolumeMute, value);
            }
        }

        /// <summary>
        /// Starts at 30, the same default as iDuration; neither value is read by the methods in
        /// this class.
        /// </summary>
        private int _iLastVideoDuration = 30;
        public int iLastVideoDuration
        {
            get { return _iLastVideoDuration; }
            set { this.Set("iLastVideoDuration", ref _iLastVideoDuration, value); }
        }

        private int _iDuration = 30;
        public int iDuration
        {
            get { return _iDuration; }
            set { this.Set("iDuration", ref _iDuration, value); }
        }


        /// <summary>
        /// When true, a Close report carries CloseNeedEnv = true; other report types ignore it.
        /// </summary>
        private bool _bCountDownFinish = false;
        public bool bCountDownFinish
        {
            get { return _bCountDownFinish; }
            set { this.Set("bCountDownFinish", ref _bCountDownFinish, value); }
        }

        private string _sTaskId = "";
        public string sTaskId
        {
            get { return _sTaskId; }
            set { this.Set("sTaskId", ref _sTaskId, value); }
        }

        private string _sVideoUrl = "";
        public string sVideoUrl
        {
            get { return _sVideoUrl; }
            set { this.Set("sVideoUrl", ref _sVideoUrl, value); }
        }

        private string _sLocalVideoUrl = "";
        public string sLocalVideoUrl
        {
            get { return _sLocalVideoUrl; }
            set { this.Set("sLocalVideoUrl", ref _sLocalVideoUrl, value); }
        }

        private string _sBrand = "";
        public string sBrand
        {
            get { return _sBrand; }
            set { this.Set("sBrand", ref _sBrand, value); }
        }

        private string _sTitle = "";
        public string sTitle
        {
            get { return _sTitle; }
            set { this.Set("sTitle", ref _sTitle, value); }
        }

        private string _sIconUrl = "";
        public string sIconUrl
        {
            get { return _sIconUrl; }
            set { this.Set("sIconUrl", ref _sIconUrl, value); }
        }

        private string _sImageUrl = "";
        public string sImageUrl
        {
            get { return _sImageUrl; }
            set { this.Set("sImageUrl", ref _sImageUrl, value); }
        }

        /// <summary>
        /// Both AdvertiseLanding and ReportTrack copy this value; if it is null, empty or
        /// whitespace, AdvertiseLanding returns without posting anything.
        /// </summary>
        private string _sLandingUrl = "";
        public string sLandingUrl
        {
            get { return _sLandingUrl; }
            set { this.Set("sLandingUrl", ref _sLandingUrl, value); }
        }

        /// <summary>
        /// These three are plain auto-properties that skip Set; ReportTrack copies sId to Id,
        /// sTraceId to TraceId and sSe to Se.
        /// </summary>
        public string sId { get; set; } = "";
        public string sTraceId { get; set; } = "";
        public string sSe { get; set; } = "";

        private int _iInteractionType = 0;
        public int iInteractionType
        {
            get { return _iInteractionType; }
            set { this.Set("iInteractionType", ref _iInteractionType, value); }
        }
		/// <summary>
		/// Kept apart from iTemplateid further down: ReportTrack writes this one to the notice's
		/// TemplateId and the other one to HsReportInfo.TemplateId.
		/// </summary>
		public int iTemplateId { get; set; }
        public long lElementId { get; set; }
        /// <summary>
        /// Passed unchanged into both the landing message and the track notice.
        /// </summary>
        public EAdLandingType LandingType { get; set; }
        private bool _bCanPlayNextVideo = false;
        public bool bCanPlayNextVideo
        {
            get { return _bCanPlayNextVideo; }
            set { this.Set("bCanPlayNextVideo", ref _bCanPlayNextVideo, value); }
        }

        public int iReaptTime { get; set; }

        /// <summary>
        /// Starts at 300, and unlike most properties the setter writes the field directly without
        /// Set; ReportTrack reads it as CurrentProgress.
        /// </summary>
        private int _iCurrentProgress = 300;
        public int iCurrentProgress
        {
            get
            {
                return _iCurrentProgress;
            }
            set
            {
                _iCurrentProgress = value;
            }
        }

        private int _iPlayProgress = 0;
        /// <summary>
        /// Also written directly without Set; ReportTrack sends it as PlayProgress.
        /// </summary>
        public int iPlayProgress
        {
            get
            {
                return _iPlayProgress;
            }
            set
            {
                _iPlayProgress = value;
            }
        }

        public int iBt { get; set; }
        public string sPlayAmsJson { get; set; } = "";
        public int iBf { get; set; } = 1;
        public string sGameid { get; set; } = "";

        /// <summary>
        /// The backing field is public, so assigning _bVideoAdv directly skips the Set call made by
        /// the property.
        /// </summary>
        public bool _bVideoAdv = false;
        public bool bVideoAdv
        {
            get
            {
                return _bVideoAdv;
            }
            set
            {
                this.Set("bVideoAdv", ref _bVideoAdv, value);
            }
        }

        /// <summary>
        /// Goes into HsReportInfo.TemplateId in ReportTrack, separately from iTemplateId.
        /// </summary>
        public int iTemplateid { get; set; }


        private string _sActionTxt = "";
        public string sActionTxt
        {
            get
            {
                return _sActionTxt;
            }
            set
            {
                this.Set("sActionTxt", ref _sActionTxt, value);
            }
        }
        /// <summary>
        /// Also a public backing field; only assignments made through bVideoReady go through Set.
        /// </summary>
        public bool _bVideoReady = false;
        public bool bVideoReady
        {
            get
            {
                return _bVideoReady;
            }
            set
            {
                this.Set("bVideoReady", ref _bVideoReady, value);
            }
        }

        public bool _bVideoPlay = false;
        public bool bVideoPlay
        {
            get
            {
                return _bVideoPlay;
            }
            set
            {
                this.Set("bVideoPlay", ref _bVideoPlay, value);
            }
        }
        private BitmapImage _CoverImage;//关闭弹窗推荐的封面图
        public BitmapImage CoverImage
        {
            get
            {
                return _CoverImage;
            }
            set
            {
                this.Set("CoverImage", ref _CoverImage, value);
            }
        }

        private MediaAdvLocalType _iLocalType = MediaAdvLocalType.Normal;
        public MediaAdvLocalType iLocalType
        {
            get
            {
                return _iLocalType;
            }
            set
            {
                this.Set("iLocalType", ref _iLocalType, value);
            }
        }

        private BitmapImage _QRImage;
        public BitmapImage QRImage
        {
            get
            {
                return _QRImage;
            }
            set
            {
                this.Set("QRImage", ref _QRImage, value);
            }
        }

        /// <summary>
        /// This default tip text stays until a caller replaces it.
        /// </summary>
        private string _sQRCodeTips = "扫码了解详情";
        public string sQRCodeTips
        {
            get
            {
                return _sQRCodeTips;
            }
            set
            {
                this.Set("sQRCodeTips", ref _sQRCodeTips, value);
            }
        }

        private bool _bShowQRCode = false;
        public bool bShowQRCode
        {
            get
            {
                return _bShowQRCode;
            }
            set
            {
                this.Set("bShowQRCode", ref _bShowQRCode, value);
            }
        }

        #region 赏金广告处理

        /// <summary>
        /// Builds a landing message from sId, sLandingUrl and LandingType with ShowType 8 and posts
        /// it on the message bus. Any exception is caught and logged under "Advertise" with level
        /// 2, so the caller never sees a failure.
        /// </summary>
        public void AdvertiseLanding()
        {
            try
            {
                // Return early on a missing landing URL, so nothing is posted and nothing is
                // logged.
                if (string.IsNullOrWhiteSpace(sLandingUrl)) { return; }

                var msg = new AdvertiseLandingMsg
                {
                    AdvertiseId = sId,
                    LandingUrl = sLandingUrl,
                    LandingType = LandingType,
                    ShowType = 8
                };
                BelvaTra.MsgBus.MsgService.PostMsg(msg);
                // The landing URL is logged only after PostMsg has returned without throwing.
                LogHelper.LogError("赏金广告信息：post offline landing msg, url=" + sLandingUrl);
            }
            catch (System.Exception ex)
            {
                LogUtils.Log("Advertise", "信息流卡片广告信息（首页）：" + ex.Message, 2);

            }
        }

        /// <summary>
        /// 易阅通监测
        /// </summary>
        public void ReportTrack(ETrackType reportType, bool bMeIsThirdReport, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            // Gate on first play: with bFirstPlay false, Click and Close still pass, and any other
            // type returns before a notice is built.
            if (!bFirstPlay && reportType != ETrackType.Click && reportType != ETrackType.Close)
            {
                return;
            }

            AdvertiseTrackNotice trackInfo = new AdvertiseTrackNotice();
            // The notice carries the enum as an int.
            trackInfo.TrackType = (int)reportType;
            // ShowType 8 matches the value AdvertiseLanding uses.
            trackInfo.ShowType = 8;
            trackInfo.LandingUrl = sLandingUrl;
            trackInfo.Se = sSe;
            trackInfo.Id = sId;
            trackInfo.LandingType = LandingType;

            PlayInfo info = new PlayInfo();
            info.CurrentProgress = iCurrentProgress;
            // Mute maps to Voice: bVolumeMute true gives 0, false gives 1.
            info.Voice = bVolumeMute ? 0 : 1;
            info.PlayProgress = iPlayProgress;
            // Frame is always sent as 1.
            info.Frame = 1;
            trackInfo.AdPlayInfo = info;
            // CloseNeedEnv is set only when the report is Close and the countdown has finished;
            // otherwise it keeps the notice's default.
            if (reportType == ETrackType.Close && bCountDownFinish)
            {
                trackInfo.CloseNeedEnv = true;
            }
            trackInfo.PlayAmsJson = sPlayAmsJson;
            trackInfo.IsThirdReport = bMeIsThirdReport;

            // A new HsReportInfo is built on every call from sGameid and iTemplateid; the optional
            // hs argument goes separately into NewAdHsReportInfo and may be null.
            HsReportInfo hsInfo = new HsReportInfo()
            {
                GameId = sGameid,
                TemplateId = iTemplateid
            };
            trackInfo.AdHsReportInfo = hsInfo;
            trackInfo.TraceId = sTraceId;
            trackInfo.TemplateId = iTemplateId;
            trackInfo.ElementId = lElementId;
            trackInfo.NewAdHsReportInfo = hs;
            trackInfo.IsZenterixReport = bMeIsZenterixReport;
            // Every check has passed by this point, so each call that reaches here posts exactly
            // one notice.
            BelvaTra.MsgBus.MsgService.PostMsg(trackInfo);
        }
        #endregion
    }
}
