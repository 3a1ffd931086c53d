/*
 * View model for one advertising card on the home page. It holds the ad's bindable content,
 * fetches a QR code image on demand, and sends landing and tracking messages to the advertising
 * plug-in over the plugin bus. Playback reporting runs on a 100 ms System.Timers.Timer: call
 * ResetReportTimer after iDuration is set, then BeginCountDown. On each tick OnReportTimer counts
 * ticks, sends Play reports at 0, 3 and 10 seconds on a first play and at each quarter of
 * iDuration, and counts iLastVideoDuration down once a second. When that countdown passes zero, it
 * sends a final report with serialized play data, sets bCountDownFinish and stops the timer.
 */
using Zenterix.HomePageEx2.Advertise.Model;
using BelvaTra.Plugin;
using BelvaTra.Report;
using BelvaTra.UI;
using PriviZa;
using PriviZa.Landing;
using PriviZa.Report;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace Zenterix.HomePageEx2.Model
{
    public class AdvCardModel : ViewModelBase
    {
        /// <summary>
        /// Created on the first BeginCountDown call and reused after that. No SynchronizingObject
        /// is set, so its Elapsed handler OnReportTimer runs on a thread-pool thread, and the
        /// property changes it makes come from that thread.
        /// </summary>
        private System.Timers.Timer _reportTimer;

        public const int _timeTick = 60;
        public const int _preAllocateItemCount = 20;
        public const int _preAllocateImgCount = 10;
        public const int _preAllocateTxtCount = 10;
        public Action<object, System.Windows.Controls.ScrollChangedEventArgs> scChangedAct;

        /// <summary>
        /// Maps a quarter mark (25, 50, 75, 100) to the tick count at which it is reached. Only
        /// ResetReportTimer fills it, so no quarter reports are sent before that call.
        /// </summary>
        private Dictionary<int, int> _playProgressList = new Dictionary<int, int>();
        /// <summary>
        /// Maps tick counts to whole seconds for the early reports. It is empty until
        /// ResetReportTimer fills it, and it is only read while iReaptTime is 0.
        /// </summary>
        private Dictionary<int, int> _vFirstPlayReportTime = new Dictionary<int, int>(); //After showing the first picture, report 0s, 3s, and 10s
        /// <summary>
        /// Timer interval in milliseconds and the unit of every tick count; 1000 / 100 gives 10
        /// ticks per second.
        /// </summary>
        private int _lastBoxTimeTick = 100;
        private int _second = 1000;
        /// <summary>
        /// Next quarter mark to watch for; it advances 25 → 50 → 75 → 100 and then wraps back to
        /// 25.
        /// </summary>
        private int _progeress = 25;
        /// <summary>
        /// Ticks elapsed since the last ResetReportTimer, each worth 100 ms.
        /// </summary>
        private int _lastBoxCount = 0;
        public EAdvertiseType advertiseType { get; set; } = EAdvertiseType.None;
        // Identify where the ad card was recorded
        public int iCardIndex { get; set; } = -1;
        public int iRealCardIndex { get; set; } = -1;
        private int _iAdvInedx;
        private bool _bVolumeMute = true;
        private int _iLastVideoDuration = 30;
        private string _sTaskId = "";
        private string _sVideoUrl = "";
        private string _sLocalVideoUrl = "";
        private string _sBrand = "";
        private string _sTitle = "";
        private string _sIconUrl = "";
        private string _sImageUrl = "";
        private string _sLandingUrl = "";

        public string sId { get; set; } = "";
        public string sTraceId { get; set; } = "";
        /// <summary>
        /// Search, recommend id
        /// </summary>
        public string sSe { get; set; } = "";
        private int _iCurrentProgress = 300;
        public string sPlayAmsJson { get; set; } = "";
        /// <summary>
        /// Serialized as bf in the completion JSON built by OnReportTimer.
        /// </summary>
        public int iBf { get; set; } = 1;
        public string sGameid { get; set; } = "";
        private string _sActionTxt = "";
        private MediaAdvLocalType _iLocalType = MediaAdvLocalType.Normal;
        private string _sQRCodeUrl = "";
        private string _sQRCodeTips = "扫码了解详情";

        public string sAdenvReqUniqId { get; set; } = "";
        public FunnelTrack FunnelTrackInfo { get; set; } = new FunnelTrack();

        /// <summary>
        /// ReportTrack copies sSlotCode, iSlotCnt and sRecommendTraceId into each track notice.
        /// </summary>
        public string sSlotCode { get; set; } = "";
        public int iSlotCnt { get; set; } = 1;
        public string sRecommendTraceId { get; set; } = "";
        public AdvCardModel()
        {
        }

        /// <summary>
        /// Null until BeginCountDown first runs.
        /// </summary>
        public System.Timers.Timer ReportTimer => _reportTimer;

        public bool bInit { get; set; }

        public int iCloseCardNum { get; set; }

        public int iAdvInedx
        {
            get => _iAdvInedx;
            set => Set("iAdvInedx", ref _iAdvInedx, value);
        }

        public bool bLoadTimeOut { get; set; }

        /// <summary>
        /// ReportTrack sends Voice 0 while this is true and 1 otherwise; the card starts muted.
        /// </summary>
        public bool bVolumeMute
        {
            get { return _bVolumeMute; }
            set { Set("bVolumeMute", ref _bVolumeMute, value); }
        }
        /// <summary>
        /// Video length
        /// </summary>
        public int iLastVideoDuration
        {
            // Seconds left in the countdown. OnReportTimer subtracts one every 10 ticks and
            // finishes once the value drops below zero, then clamps it to 0. With the default 30
            // this happens at tick 310, about 31 seconds in.
            get { return _iLastVideoDuration; }
            set { Set("iLastVideoDuration", ref _iLastVideoDuration, value); }
        }

        /// <summary>
        /// Countdown length
        /// </summary>
        public int iDuration
        {
            // Only ResetReportTimer reads this, turning it into quarter-mark tick targets. Set it
            // before that call; a later change does not alter a schedule that is already running.
            get => _iDuration;
            set => Set("iDuration", ref _iDuration, value);
        }

        #region video ad relationship
        private int _iDuration;
        /// <summary>
        /// Countdown completed
        /// </summary>
        private bool _bCountDownFinish = false;
        private bool _bCanPlayNextVideo = false;
        private int _iPlayProgress = 0;

        /// <summary>
        /// Countdown finished
        /// </summary>
        public bool bCountDownFinish
        {
            get { return _bCountDownFinish; }
            set { Set("bCountDownFinish", ref _bCountDownFinish, value); }
        }

        #region Information of advertisements at this locationsPart

        /// <summary>
        /// Advertising task id
        /// </summary>
        public string sTaskId
        {
            get { return _sTaskId; }
            set { Set("sTaskId", ref _sTaskId, value); }
        }

        /// <summary>
        /// video download address
        /// </summary>
        public string sVideoUrl
        {
            get { return _sVideoUrl; }
            set { Set("sVideoUrl", ref _sVideoUrl, value); }
        }

        /// <summary>
        /// local path
        /// </summary>
        public string sLocalVideoUrl
        {
            get { return _sLocalVideoUrl; }
            set { Set("sLocalVideoUrl", ref _sLocalVideoUrl, value); }
        }

        /// <summary>
        /// brand name
        /// </summary>
        public string sBrand
        {
            get { return _sBrand; }
            set { Set("sBrand", ref _sBrand, value); }
        }

        /// <summary>
        /// title
        /// </summary>
        public string sTitle
        {
            get { return _sTitle; }
            set { Set("sTitle", ref _sTitle, value); }
        }

        /// <summary>
        /// ICON address
        /// </summary>
        public string sIconUrl
        {
            get { return _sIconUrl; }
            set { Set("sIconUrl", ref _sIconUrl, value); }
        }

        /// <summary>
        /// image address
        /// </summary>
        public string sImageUrl
        {
            get { return _sImageUrl; }
            set { Set("sImageUrl", ref _sImageUrl, value); }
        }

        /// <summary>
        /// Jump address
        /// </summary>
        public string sLandingUrl
        {
            get { return _sLandingUrl; }
            set { Set("sLandingUrl", ref _sLandingUrl, value); }
        }

        /// <summary>
        /// templateId
        /// </summary>
        public int iTemplateId { get; set; }

        /// <summary>
        /// elementId
        /// </summary>
        public long lElementId { get; set; }

        /// <summary>
        /// Landing page type
        /// </summary>
        public EAdLandingType LandingType { get; set; }

        public bool bCanPlayNextVideo
        {
            get { return _bCanPlayNextVideo; }
            set { Set("bCanPlayNextVideo", ref _bCanPlayNextVideo, value); }
        }

        /// <summary>
        /// Advertising playback progress and report amount
        /// </summary>
        public int iReaptTime { get; set; }

        /// <summary>
        /// current progress
        /// At 0% of the progress bar, the reporting amount is 400; 
        /// When the countdown is over.Report the amount of 200 
        /// In the listening show play, close, click report, whoever isSee the current progress, which one?300
        /// </summary>
        public int iCurrentProgress
        {
            // Code sent as CurrentProgress by ReportTrack: 400 plus seconds (400, 403, 410) for
            // early reports, 25/50/75/100 at quarter marks, and 200 at the end of the countdown.
            // The setter assigns the field directly instead of going through Set.
            get { return _iCurrentProgress; }
            set { _iCurrentProgress = value; }
        }

        /// <summary>
        /// Playback progress time (ms)
        /// </summary>
        public int iPlayProgress
        {
            // Milliseconds of play, derived from the tick count by UpadatePlayProgress before each
            // timer-driven report.
            get { return _iPlayProgress; }
            set { _iPlayProgress = value; }
        }

        /// <summary>
        /// Serialized as bt in the completion JSON.
        /// </summary>
        public int iBt { get; set; }

        /// <summary>
        /// Is the video advertisement?
        /// </summary>
        public bool bVideoAdv
        {
            get { return _bVideoAdv; }
            set { Set("bVideoAdv", ref _bVideoAdv, value); }
        }
        /// <summary>
        /// Video download complete
        /// </summary>
        public bool bVideoReady
        {
            get { return _bVideoReady; }
            set { Set("bVideoReady", ref _bVideoReady, value); }
        }
        /// <summary>
        /// Video starts playing
        /// </summary>
        public bool bVideoPlay
        {
            get { return _bVideoPlay; }
            set { Set("bVideoPlay", ref _bVideoPlay, value); }
        }
        public bool _bVideoAdv = false;
        public bool _bVideoReady = false;
        public bool _bVideoPlay = false;
        #endregion


        #endregion

        #region Image on page
        /// <summary>
        /// Button callout text
        /// </summary>
        public string sActionTxt
        {
            get { return _sActionTxt; }
            set { Set("sActionTxt", ref _sActionTxt, value); }
        }
        /// <summary>
        /// Front cover diagram
        /// </summary>
        public BitmapImage CoverImage
        {
            get { return _CoverImage; }
            set { Set("CoverImage", ref _CoverImage, value); }
        }
        #endregion

        #region Two-dimensional code information
        /// <summary>
        /// Advertising content type
        /// </summary>
        public MediaAdvLocalType iLocalType
        {
            get { return _iLocalType; }
            set { Set("iLocalType", ref _iLocalType, value); }
        }
        /// <summary>
        /// Two-dimensional code image
        /// </summary>
        public BitmapImage QRImage
        {
            get { return _QRImage; }
            set { Set("QRImage", ref _QRImage, value); }
        }
        /// <summary>
        /// qr_code_url
        /// </summary>
        public string sQRCodeUrl
        {
            get { return _sQRCodeUrl; }
            set { Set("sQRCodeUrl", ref _sQRCodeUrl, value); }
        }
        /// <summary>
        /// Two-dimensional code prompt message
        /// </summary>
        public string sQRCodeTips
        {
            get { return _sQRCodeTips; }
            set { Set("sQRCodeTips", ref _sQRCodeTips, value); }
        }

        /// <summary>
        /// Whether to display two-dimensional codes
        /// </summary>
        public bool bShowQRCode
        {
            get { return _bShowQRCode; }
            set
            {
                // The fetch starts only when the value is true, no image is loaded yet and a URL
                // exists. Turning the code off, or showing it again once an image is present, does
                // nothing more.
                Set("bShowQRCode", ref _bShowQRCode, value);
                if (_bShowQRCode && QRImage == null && !string.IsNullOrEmpty(sQRCodeUrl))
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // The plug-in is queried through the dictionary itself: the
                            // GetQRCodeImage key is added with a null value, next to the URL and a
                            // 180-pixel size, and the image is read back from that same key after
                            // the call.
                            var pluginData = new Dictionary<string, object>
                            {
                                { "GetQRCodeImage", null },
                                { "url", sQRCodeUrl },
                                { "pixel", 180 }
                            };
                            PluginService.Instance.GetBusData("Zenterix.Advertise.dll", pluginData);
                            if (pluginData != null && pluginData.ContainsKey("GetQRCodeImage"))
                            {
                                // A value that is not a BitmapImage becomes null through the as
                                // cast. In that case the card falls back to the Normal content
                                // type and the failure is logged.
                                QRImage = pluginData["GetQRCodeImage"] as BitmapImage;
                                if (QRImage == null)
                                {
                                    iLocalType = MediaAdvLocalType.Normal;
                                    LogHelper.AdvLogError(advertiseType.ToString(), "下发二维码类型，但是二维码图片获取失败");
                                }
                            }
                            else
                            {
                                LogHelper.AdvLogError(advertiseType.ToString(), $"GetQRCodeImage error");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures are only logged and QRImage stays null, so assigning true
                            // again can start another fetch.
                            LogHelper.AdvLogError(advertiseType.ToString(), ex.ToString());
                        }
                    });
                }
                    
            }
        }

        private BitmapImage _CoverImage = null;
        private BitmapImage _QRImage = null;
        private bool _bShowQRCode = false; 
        #endregion
        public int ListRequestId { get; set; }

        public AdvBarrageModel _tAdvBarrageData;
        public AdvBarrageModel tAdvBarrageData
        {
            get { return _tAdvBarrageData; }
            set { Set("tAdvBarrageData", ref _tAdvBarrageData, value); }
        }

        /// <summary>
        /// Restores the playback report state for a new run and recomputes the tick schedule from
        /// iDuration. BeginCountDown resets nothing, so call this first. With iDuration 20, the
        /// quarter marks fall at ticks 50, 100, 150 and 180.
        /// </summary>
        public void ResetReportTimer()
        {
            bCountDownFinish = false;
            iCurrentProgress = 300;
            iPlayProgress = 0;
            _lastBoxCount = 0;
            _progeress = 25;
            _playProgressList[25] = (int)(iDuration * _second * 0.25 / _lastBoxTimeTick);
            _playProgressList[50] = (int)(iDuration * _second * 0.50 / _lastBoxTimeTick);
            _playProgressList[75] = (int)(iDuration * _second * 0.75 / _lastBoxTimeTick);
            // The 100 mark uses 90% of the duration rather than all of it: 20 s gives
            // 20*1000*0.9/100 = 180 ticks.
            _playProgressList[100] = (int)(iDuration * _second * 0.9 / _lastBoxTimeTick);
            // Keys are tick counts 0, 30 and 100. The values are the seconds added to 400 to form
            // the report code.
            _vFirstPlayReportTime = new Dictionary<int, int>
                {
                    {0/ _lastBoxTimeTick,0 },
                    {(_second* 3)/ _lastBoxTimeTick,3 },
                    {(_second* 10)/ _lastBoxTimeTick,10 },
                };
        }

        /// <summary>
        /// Starts or restarts the auto-repeating 100 ms timer. Calling Stop before Start restarts
        /// the interval from now; the tick counters keep their values.
        /// </summary>
        public void BeginCountDown()
        {
            try
            {
                // The Elapsed handler is attached only when the timer is created, so repeated
                // calls add no duplicate handlers.
                if (_reportTimer == null)
                {
                    _reportTimer = new System.Timers.Timer(_lastBoxTimeTick);
                    _reportTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnReportTimer);
                    _reportTimer.AutoReset = true;
                }
                _reportTimer.Stop();
                _reportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Update playback progress time
        /// </summary>
        public void UpadatePlayProgress()
        {
            // Converts ticks to milliseconds: 30 ticks × 100 = 3000 ms.
            iPlayProgress = _lastBoxCount * _lastBoxTimeTick;
        }

        /// <summary>
        /// Event listening, judging the conditions under which reporting can be done
        /// </summary>
        private void OnReportTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            // The early-report check uses the count before it is incremented, so the very first
            // tick reports at 0. The quarter marks are compared after the increment.
            try
            {
                if (iReaptTime == 0)
                {
                    // Early reports happen only on a first play (iReaptTime 0) and only when the
                    // current count is exactly 0, 30 or 100.
                    if (_vFirstPlayReportTime.ContainsKey(_lastBoxCount))
                    {
                        UpadatePlayProgress();
                        sPlayAmsJson = "";
                        // The nearest-key search always lands on _lastBoxCount itself here,
                        // because the check above requires it to be a key.
                        int minDef = 1000;
                        int minIndex = 0;
                        foreach (var tmp in _vFirstPlayReportTime)
                        {
                            int absD = Math.Abs(_lastBoxCount - tmp.Key);
                            if (absD < minDef)
                            {
                                minDef = absD;
                                minIndex = tmp.Key;
                            }
                        }
                        // At count 30 this gives 403, with iPlayProgress at 3000.
                        iCurrentProgress = 400 + _vFirstPlayReportTime[minIndex];
                        ReportTrack(ETrackType.Play, false, null);
                    }
                }
                _lastBoxCount++;
                if (_playProgressList.ContainsKey(_progeress))
                {
                    // Only the mark held in _progeress is tested, so marks are reported in order.
                    // With iDuration 20, the 25 mark fires when the count reaches 50.
                    if (_playProgressList[_progeress] == _lastBoxCount)
                    {
                        UpadatePlayProgress();
                        sPlayAmsJson = "";
                        iCurrentProgress = _progeress;
                        ReportTrack(ETrackType.Play, false, null);

                        // The wrapped target can only match again after ResetReportTimer resets
                        // the count.
                        _progeress += 25;
                        if (_progeress > 100)
                        {
                            _progeress = 25;
                        }
                    }
                }

                // Every 10 ticks is one second of countdown.
                if (_lastBoxCount % 10 == 0)
                {
                    iLastVideoDuration--;
                }
                // Completion step: send a final Play report, flagged as third-party and carrying
                // the serialized play data, then mark the countdown finished and stop the timer.
                if (iLastVideoDuration < 0)
                {
                    iLastVideoDuration = 0;
                    UpadatePlayProgress();
                    System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions();
                    // Anonymous object with string values, serialized with default options, so the
                    // JSON keys are the property names as written; at tick 310, pt is "31000".
                    sPlayAmsJson = System.Text.Json.JsonSerializer.Serialize(new
                    {
                        bt = iBt.ToString(),
                        pt = iPlayProgress.ToString(),
                        bf = iBf.ToString(),
                        tp = "1",
                        td = "0",
                        re = "11",
                        ce = "3"
                    },options);
                    iCurrentProgress = 200;
                    ReportTrack(ETrackType.Play, true, null);
                    bCountDownFinish = true;
                    // After this, bCountDownFinish also makes a later Close report request
                    // CloseNeedEnv.
                    _reportTimer?.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Click Landing Page
        /// </summary>
        public void AdvertiseLanding()
        {
            try
            {
                // A blank landing URL makes this a silent no-op: nothing is sent or logged.
                if (string.IsNullOrWhiteSpace(this.sLandingUrl))
                {
                    return;
                }
                // ShowType is the integer value of advertiseType. The message goes to the
                // advertising plug-in under the landing message's type name as key.
                var msg = new AdvertiseLandingMsg
                {
                    AdvertiseId = this.sId,
                    LandingUrl = this.sLandingUrl,
                    LandingType = this.LandingType,
                    ShowType = (int)advertiseType
                };
                var pluginData = new Dictionary<string, object>
                {
                    {
                        "PriviZa.Landing.AdvertiseLandingMsg",
                        msg
                    }
                };
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", pluginData);
                LogHelper.AdvLogInfo(advertiseType.ToString(), "landing msg, url=" + sLandingUrl);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(advertiseType.ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Sends a track report to the advertising plug-in
        /// </summary>
        /// <param name="reportType">Report type</param>
        public void ReportTrack(ETrackType reportType, bool bMeIsThirdReport = false, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            // Builds one track notice from the card's current fields. The report therefore
            // reflects whatever iCurrentProgress, iPlayProgress and sPlayAmsJson hold at call
            // time, and the timer sets those just before each call.
            try
            {
                AdvertiseTrackNotice msg = new AdvertiseTrackNotice();
                msg.TrackType = (int)reportType;
                msg.ShowType = (int)advertiseType;
                msg.LandingUrl = sLandingUrl;
                msg.Se = sSe;
                msg.Id = sId;
                msg.LandingType = LandingType;

                PlayInfo playInfo = new PlayInfo();
                playInfo.CurrentProgress = iCurrentProgress;
                // Voice is 0 while muted and 1 otherwise; Frame is always 1.
                playInfo.Voice = bVolumeMute == true ? 0 : 1;
                playInfo.PlayProgress = iPlayProgress;
                playInfo.Frame = 1;
                msg.AdPlayInfo = playInfo;

                // A Close report asks for CloseNeedEnv only after the countdown has finished.
                if (reportType == ETrackType.Close && bCountDownFinish == true)
                {
                    msg.CloseNeedEnv = true;
                }
                msg.PlayAmsJson = sPlayAmsJson;
                msg.IsThirdReport = bMeIsThirdReport;
                // Play reports always clear IsHaiSeeReport; other types leave it at the notice's
                // own default.
                if (reportType == ETrackType.Play)
                {
                    msg.IsHaiSeeReport = false;
                }
                HsReportInfo hsReportInfoObsolete = new HsReportInfo()
                {
                    GameId = sGameid, // gameid
                    TemplateId = iTemplateId // Report template id
                };
                msg.AdHsReportInfo = hsReportInfoObsolete;
                // The caller's hs object is changed in place, so passing the same instance on
                // repeated calls appends the suffix again each time.
                if (tAdvBarrageData != null && hs != null)//Danmu channels should have a different ad_style
                {
                    hs.AdStyle = hs.AdStyle + "_danmu";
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
                // extra is created if absent. The recommendation trace id is added as UTF-8 bytes
                // only when it is non-empty.
                if (msg.extra == null) msg.extra = new Dictionary<string, byte[]>();
                if (!string.IsNullOrEmpty(sRecommendTraceId))
                    msg.extra.Add("recom_traceid", Encoding.UTF8.GetBytes(sRecommendTraceId));
                // Keyed by the notice's full type name.
                var pluginData = new Dictionary<string, object>
                {
                    {
                        msg.GetType().ToString(),
                        msg
                    }
                };
                // Errors in building or sending are logged and swallowed, and the caller gets no
                // signal.
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", pluginData);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(advertiseType.ToString(), ex.ToString());
            }
        }
    }
}
