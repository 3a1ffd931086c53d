/*
 * Holds the state of one rewarded video ad for the UI and turns that state into messages for the
 * server. Most properties store their value through the base class's Set helper for binding. A
 * few, such as the progress values, dpiScale and the ids used in reports, are plain properties
 * that never call Set. AdvertiseLanding, ReportTrack, PopupClose and PopupClick all send through
 * AppletClient.Instance on the kSecPackTypeAdvertiseVideo pack type. ReportTrack reads whatever
 * the properties hold when it is called, so callers must fill them before reporting.
 */
using BelvaTra.UI;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using PriviZa;
using SharedLiveRoomPopupMsg;
using String = System.String;
using System;
using PriviZa.Landing;
using PriviZa.Report;
using VelreNex.NORRORIA;
using VelreNex.WelriVo;

namespace SeldaNo.Advertisement.ViewModel
{
    public class RewardViewModle : BelvaTra.UI.ViewModelBase
	{
        public Action fullWndHandle;
        /// <summary>
        /// Lazy&lt;T&gt; builds the object on the first read of Instance. In its default
        /// thread-safety mode, concurrent first reads still get the same object, and every later
        /// read returns it.
        /// </summary>
        private static readonly Lazy<RewardViewModle> lazeVM = new Lazy<RewardViewModle>(() => new RewardViewModle());
        public static RewardViewModle Instance => lazeVM.Value;
        private bool _bIsFullWnd;

        public Action<LocationChangedVideoPlayer> LocationChanged;
        public Action ShowAdv;

        public bool bIsFullWnd
        {
            get { return _bIsFullWnd; }
            // The handler runs after Set on every assignment, even when the new value equals the
            // old one, so it can fire repeatedly for the same state.
            set { Set("bIsFullWnd", ref _bIsFullWnd, value); fullWndHandle?.Invoke(); }
        }

        public PriviZa.Config.AdvertiseSoundInfo SoundInfo { get; set; }

        public bool _bLoadTimeOut = false;

        private bool _bVolumeMute = false;
        public bool bVolumeMute
        {
            get { return _bVolumeMute; }
            set { Set("bVolumeMute", ref _bVolumeMute, value); }
        }

        /// <summary>
        /// Starts as the unmuted icon path. Nothing in this class updates it when bVolumeMute
        /// changes, so code that toggles mute must swap the path too.
        /// </summary>
        private string _sVolumePath = "/SeldaNo;Component/Resources/volumeOpen.png";
        public string sVolumePath
        {
            get { return _sVolumePath; }
            set { Set("sVolumePath", ref _sVolumePath, value); }
        }

        private int _iLastVideoDuration = 30;
        public int iLastVideoDuration
        {
            get { return _iLastVideoDuration; }
            set { Set("iLastVideoDuration", ref _iLastVideoDuration, value); }
        }

        private int _iDuration;
        public int iDuration
        {
            get { return _iDuration; }
            set { Set("iDuration", ref _iDuration, value); }
        }

        private int _iCloseButtonAppear;
        public int iCloseButtonAppear
        {
            get { return _iCloseButtonAppear; }
            set { Set("iCloseButtonAppear", ref _iCloseButtonAppear, value); }
        }

        private bool _bCountDownFinish = false;
        public bool bCountDownFinish
        {
            get { return _bCountDownFinish; }
            set { Set("bCountDownFinish", ref _bCountDownFinish, value); }
        }

        //不需要监控
        public bool bPlayFinish { get; set; } = true;

        private string _sTaskId = "";
        public string sTaskId
        {
            get { return _sTaskId; }
            set { Set("sTaskId", ref _sTaskId, value); }
        }

        private string _sVideoUrl = "";
        public string sVideoUrl
        {
            get { return _sVideoUrl; }
            set { Set("sVideoUrl", ref _sVideoUrl, value); }
        }

        private string _sVideoLocalPath = "";
        public string sVideoLocalPath
        {
            get { return _sVideoLocalPath; }
            set { Set("sVideoLocalPath", ref _sVideoLocalPath, value); }
        }

        private string _sBrand = "";
        public string sBrand
        {
            get { return _sBrand; }
            set { Set("sBrand", ref _sBrand, value); }
        }

        private string _sTitle = "";
        public string sTitle
        {
            get { return _sTitle; }
            set { Set("sTitle", ref _sTitle, value); }
        }

        private string _sIconUrl = "";
        public string sIconUrl
        {
            get { return _sIconUrl; }
            set { Set("sIconUrl", ref _sIconUrl, value); }
        }

        private string _sImageUrl = "";
        public string sImageUrl
        {
            get { return _sImageUrl; }
            set { Set("sImageUrl", ref _sImageUrl, value); }
        }

        private string _sLandingUrl = "";
        public string sLandingUrl
        {
            get { return _sLandingUrl; }
            set { Set("sLandingUrl", ref _sLandingUrl, value); }
        }

        //0：非交互转端；非零：互动强弹框
        private int _iInteractionType;
        public int iInteractionType
        {
            get { return _iInteractionType; }
            set { Set("iInteractionType", ref _iInteractionType, value); }
        }
        /// <summary>
        /// sId, sTraceId and sSe start empty rather than null and are copied unchanged into the
        /// landing and track messages. Like the other auto-properties here, they raise no change
        /// notification.
        /// </summary>
        public string sId { get; set; } = "";
        public int iTemplateId { get; set; }
        public long lElementId { get; set; }
        public string sTraceId { get; set; } = "";
        public string sSe { get; set; } = "";

        /// <summary>
        /// Copied as LandingType into both the landing message and every track message.
        /// </summary>
        public EAdLandingType RewardLandingType { get; set; }

        private bool _bCanPlayNextVideo = false;
        public bool bCanPlayNextVideo
        {
            get { return _bCanPlayNextVideo; }
            set { Set("bCanPlayNextVideo", ref _bCanPlayNextVideo, value); }
        }

        /// <summary>
        /// This setter does not call Set, so bindings are not told about changes. ReportTrack sends
        /// the value as CurrentProgress, which stays 300 until something assigns it.
        /// </summary>
        private int _iCurrentProgress = 300;
        public int iCurrentProgress { get { return _iCurrentProgress; } set { _iCurrentProgress = value; } }

        private int _iPlayProgress = 0;  // 进度条正向进度
        /// <summary>
        /// This setter also skips Set. ReportTrack sends the value as PlayProgress, which is 0
        /// until assigned.
        /// </summary>
        public int iPlayProgress { get { return _iPlayProgress; } set { _iPlayProgress = value; } }

        /// <summary>
        /// Starts null until something assigns a dictionary, so readers must handle the unset case.
        /// </summary>
        private Dictionary<int, int> _vFirstPlayReportTime = null;
        public Dictionary<int, int> vFirstPlayReportTime
        {
            get { return _vFirstPlayReportTime; }
            set { Set("vFirstPlayReportTime", ref _vFirstPlayReportTime, value); }
        }
        public string sPlayAmsJson { get; set; } = "";

        public int iBt { get; set; }
        public int iBf { get; set; } = 1;

        private int _iWndMode;

        private double _dpiScale = 1;
        public int iWndMode
        {
            get { return _iWndMode; }
            set { Set("iWndMode", ref _iWndMode, value); }
        }
        /// <summary>
        /// This setter does not call Set, so a change of scale is not pushed to bindings.
        /// </summary>
        public double dpiScale
        {
            get { return _dpiScale; }
            set { _dpiScale = value; }
        }

        /// <summary>
        /// The backing fields for position and size are public. Writing a field such as _iLeft
        /// directly skips Set, and bindings are not told about the change.
        /// </summary>
        public int _iLeft;
        public int iLeft
        {
            get { return _iLeft; }
            set { Set("iLeft", ref _iLeft, value); }
        }
        public int _iTop;
        public int iTop
        {
            get { return _iTop; }
            set { Set("iTop", ref _iTop, value); }
        }
        public int _iVideoWidth;
        public int iVideoWidth
        {
            get { return _iVideoWidth; }
            set { Set("iVideoWidth", ref _iVideoWidth, value); }
        }
        public int _iVideoHeight;
        public int iVideoHeight
        {
            get { return _iVideoHeight; }
            set { Set("iVideoHeight", ref _iVideoHeight, value); }
        }
        public int _iWidth;
        public int iWidth
        {
            get { return _iWidth; }
            set { Set("iWidth", ref _iWidth, value); }
        }
        public int _iHeight;
        public int iHeight
        {
            get { return _iHeight; }
            set { Set("iHeight", ref _iHeight, value); }
        }

        //播放器是否可见，用来控制只有播放器渲染后才显示
        private bool _bVideoPlayerVisible = false;
        public bool bVideoPlayerVisible
        {
            get { return _bVideoPlayerVisible; }
            set { Set("bVideoPlayerVisible", ref _bVideoPlayerVisible, value); }
        }

        //显示关闭按钮，控制是否显示关闭按钮
        private bool _bShowCloseBtn = false;
        public bool bShowCloseBtn
        {
            get { return _bShowCloseBtn; }
            set { Set("bShowCloseBtn", ref _bShowCloseBtn, value); }
        }

        public string sAdenvReqUniqId { get; set; } = "";

        public byte[] vRewardAdvList = null; //贴片广告数据
        public int iRewardAdvCount { get; set; } // 展示的个数 顺便是不是上一次请求的缓存
        public bool _bVideoAdv = false;
        public bool bVideoAdv
        {
            get { return _bVideoAdv; }
            set { Set("bVideoAdv", ref _bVideoAdv, value); }
        }

        private string _sActionTxt = "";
        public string sActionTxt
        {
            get { return _sActionTxt; }
            set { Set("sActionTxt", ref _sActionTxt, value); }
        }

        private bool _bDownloadingAdv = false;
        public bool bDownloadingAdv
        {
            get { return _bDownloadingAdv; }
            set { Set("bDownloadingAdv", ref _bDownloadingAdv, value); }
        }

        private MediaAdvLocalType _iLocalType = MediaAdvLocalType.Normal;
        public MediaAdvLocalType iLocalType
        {
            get { return _iLocalType; }
            set 
            { 
                // Set runs first, then the brand width is recomputed from the new local type, so
                // iQRBrandMaxWidth follows every assignment made through this setter.
                Set("iLocalType", ref _iLocalType, value);
                SetQRBrandMaxWidth();
            }
        }

        public BitmapImage QRImage
        {
            get { return _QRImage; }
            set { Set("QRImage", ref _QRImage, value); }
        }

        private string _sQRCodeTips = "扫码了解详情";
        public string sQRCodeTips
        {
            get { return _sQRCodeTips; }
            set { Set("sQRCodeTips", ref _sQRCodeTips, value); }
        }

        public bool bShowQRCode
        {
            get { return _bShowQRCode; }
            set { Set("bShowQRCode", ref _bShowQRCode, value); }
        }

        /// <summary>
        /// Starts at 70 even though the local type starts as Normal. It becomes 90 only when
        /// iLocalType is assigned a value other than QR_ClickScan.
        /// </summary>
        private int _iQRBrandMaxWidth = 70;
        public int iQRBrandMaxWidth
        {
            get { return _iQRBrandMaxWidth; }
            set { Set("iQRBrandMaxWidth", ref _iQRBrandMaxWidth, value); }
        }
        /// <summary>
        /// QR_ClickScan maps to 70 and every other value, Normal included, maps to 90. In this
        /// class it is called only from the iLocalType setter.
        /// </summary>
        private void SetQRBrandMaxWidth()
        {
            if (iLocalType == MediaAdvLocalType.QR_ClickScan)
            {
                iQRBrandMaxWidth = 70;
            }
            else
            {
                iQRBrandMaxWidth = 90;
            }
        }

        private BitmapImage _QRImage;
        private bool _bShowQRCode;

        public PopupInfo popupInfo { get; set; }

        public int iMaxDuration { get; set; }
        public int iVideoMaxDuration { get; set; }

        /// <summary>
        /// Sends a landing request for the current ad, using sId, sLandingUrl and
        /// RewardLandingType, with ShowType set to RewardVideo.
        /// </summary>
        public void AdvertiseLanding()
        {
            try
            {
                // A null, empty or whitespace URL leaves nowhere to land, so the method returns
                // before building the message and logs nothing.
                if (string.IsNullOrWhiteSpace(sLandingUrl))
                {
                    return;
                }
                AdvertiseLandingMsg msg = new AdvertiseLandingMsg();
                msg.AdvertiseId = sId;
                msg.LandingUrl = sLandingUrl;
                msg.LandingType = RewardLandingType;
                msg.ShowType = (int)EAdvShowType.RewardVideo;
                AppletClient.Instance.SendToServer(msg, PrimaryPackType.kSecPackTypeAdvertiseVideo);
                LogHelper.LogError("赏金广告信息：post offline landing msg, url=" + sLandingUrl);
            }
            catch (Exception e)
            {
                // Any failure while building or sending is logged and swallowed, so the caller
                // gets no sign that the request was not sent.
                LogHelper.LogError("赏金广告信息：" + e.ToString());
            }
        }

        //埋点之前用来区分播放事件 用了上报
        public void ReportTrack(ETrackType reportType, bool bMeIsThirdReport, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            // Builds a track message from a snapshot of the current properties. The same values
            // reported at different times can therefore differ if the properties changed in
            // between.
            var msg = new AdvertiseTrackNotice();
            msg.TrackType = (int)reportType;
            msg.ShowType = (int)EAdvShowType.RewardVideo;

            msg.LandingUrl = sLandingUrl;
            msg.Se = sSe;
            msg.Id = sId;
            msg.LandingType = RewardLandingType;
            //播放信息，见ADI-3018
            PlayInfo tmpPlayInfo = new PlayInfo();
            tmpPlayInfo.CurrentProgress = iCurrentProgress;
            // Voice is 0 while muted and 1 otherwise.
            tmpPlayInfo.Voice = bVolumeMute ? 0 : 1;
            tmpPlayInfo.PlayProgress = iPlayProgress;
            tmpPlayInfo.Frame = (int)EAdvPlayFrame.Player;
            msg.AdPlayInfo = tmpPlayInfo;
            // CloseNeedEnv is set only for a Close report made after the countdown has finished.
            // An earlier Close, or any other report type, leaves the message's default value.
            if (reportType == ETrackType.Close && bCountDownFinish)
            {
                msg.CloseNeedEnv = true; //关闭事件，如果广告已经播放完了关闭的时候需要带下con=3
            }
            msg.PlayAmsJson = sPlayAmsJson;//需要EA透传返回

            msg.IsThirdReport = bMeIsThirdReport;

            HsReportInfo tmpHsInfo = new HsReportInfo();
            // The template id goes out twice: inside AdHsReportInfo and as the top-level
            // TemplateId.
            tmpHsInfo.TemplateId = iTemplateId;
            msg.AdHsReportInfo = tmpHsInfo;
            msg.TraceId = sTraceId;
            msg.TemplateId = iTemplateId;
            msg.ElementId = lElementId;

            // hs defaults to null and is passed through as given.
            msg.NewAdHsReportInfo = hs;

            msg.IsZenterixReport = bMeIsZenterixReport;

            msg.adenvReqUniqId = sAdenvReqUniqId;
            // ReportTrack has no try/catch, unlike the other senders in this class, so an
            // exception from SendToServer reaches the caller.
            AppletClient.Instance.SendToServer(msg, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        /// <summary>
        /// Forwards the caller's message unchanged. Only bIsAutoClose is read, and only for the log
        /// line. Exceptions are logged and swallowed.
        /// </summary>
        public void PopupClose(NoticeManualClosePopup msg)
        {
            try
            {
                LogHelper.LogError($"赏金广告：关闭popup, bIsAutoClose={msg.bIsAutoClose}");
                AppletClient.Instance.SendToServer(msg, PrimaryPackType.kSecPackTypeAdvertiseVideo);
            }
            catch (Exception e)
            {
                LogHelper.LogError("赏金广告：" + e.ToString());
            }
        }

        /// <summary>
        /// Forwards the caller's click report unchanged on the same pack type. Exceptions are
        /// logged and swallowed, so the caller cannot tell whether the report was sent.
        /// </summary>
        public void PopupClick(PopupClickReport msg)
        {
            try
            {
                LogHelper.LogError("赏金广告：点击popup");
                AppletClient.Instance.SendToServer(msg, PrimaryPackType.kSecPackTypeAdvertiseVideo);
            }
            catch (Exception e)
            {
                LogHelper.LogError("赏金广告：" + e.ToString());
            }
        }
    }
}
