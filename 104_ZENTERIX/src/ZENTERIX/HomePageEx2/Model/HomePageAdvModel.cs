/*
 * Holds the state of one homepage ad card and sends its landing and tracking notices to the
 * advertise plugin over the plugin bus. Play tracking runs on a 100 ms timer. ResetReportTimer
 * turns iDuration into tick milestones, and BeginCountDown starts the timer. On each tick,
 * OnReportTimer advances a counter, reports first-play and quarter-progress points through
 * ReportTrack, and lowers iLastVideoDuration once per second until it runs out; a final report
 * then stops the timer. Turning bShowQRCode on fetches the QR image from the plugin on a
 * background task. ReportTrack copies the card's current properties into every notice, so they
 * must be set before it is called.
 */
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Timers;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;

using PriviZa.Report;
using BelvaTra.Plugin;


namespace Zenterix.HomePageEx2.Model
{
    public class HomePageAdvModel : ViewModelBase
    {
        public int iCardIndex { get; set; } = -1;
        public int iRealCardIndex { get; set; } = -1;

        /// <summary>
        /// Maps a progress percentage (25, 50, 75, 100) to the tick count at which it is reported.
        /// It stays empty until ResetReportTimer fills it, so until then no milestone fires.
        /// </summary>
        private Dictionary<int, int> _playProgressList = new Dictionary<int, int>();
        /// <summary>
        /// Maps a tick count to a whole second (0, 3 or 10) of early playback that gets its own
        /// Play report on the first run. It is empty until ResetReportTimer fills it.
        /// </summary>
        private Dictionary<int, int> _vFirstPlayReportTime = new Dictionary<int, int>();
        
        /// <summary>
        /// Created on the first BeginCountDown and reused after that. Elapsed is subscribed only
        /// once, at creation, so restarting the timer never doubles the handler.
        /// </summary>
        private Timer _reportTimer;
        public Timer ReportTimer { get => _reportTimer; }

        /// <summary>
        /// Number of 100 ms ticks counted since the last ResetReportTimer. Every progress value
        /// below is derived from it.
        /// </summary>
        private int _lastBoxCount = 0;
        /// <summary>
        /// Timer interval in milliseconds. Ten ticks make one second, which is why the countdown
        /// steps on every tenth tick.
        /// </summary>
        private int _lastBoxTimeTick = 100;
        private int _second = 1000;
        
        /// <summary>
        /// Next milestone percentage to check. It advances 25 → 50 → 75 → 100, so a later milestone
        /// cannot fire before an earlier one.
        /// </summary>
        private int _progeress = 25;
        public const int _timeTick = 60;
        public const int _preAllocateItemCount = 20;
        public const int _preAllocateImgCount = 10;
        public const int _preAllocateTxtCount = 10;
        public Action<Object, ScrollChangedEventArgs> scChangedAct;
        
        private int _iAdvInedx = 0;
        public int iAdvInedx
        { 
            get { return _iAdvInedx; } 
            set 
            {
                Set("iAdvInedx", ref _iAdvInedx, value);
            } 
        }

        private int _iDuration = 0;

        public bool bLoadTimeOut { get; set; } = false;

        private bool _bVolumeMute = true;
        public bool bVolumeMute 
        {
            get { return _bVolumeMute; }
            set
            {
                Set("bVolumeMute", ref _bVolumeMute, value);
            }
        }  //声音是否静音
        
        /// <summary>
        /// Counted down once per second by OnReportTimer. ResetReportTimer does not restore it, so
        /// the caller sets it before each countdown. With 30 the finish report comes after 31 s,
        /// because the finish condition is a value below zero.
        /// </summary>
        private Int32 _iLastVideoDuration = 30; //广告还剩时长  秒
        public int iLastVideoDuration 
        { 
            get { return _iLastVideoDuration; } 
            set
            {
                Set("iLastVideoDuration", ref _iLastVideoDuration, value);
            }
        }
        
        public int iDuration 
        { 
            get { return _iDuration; }
            set
            { 
                Set("iDuration", ref _iDuration, value);
            }
        }
        
        private bool _bCountDownFinish = false;
        public bool bCountDownFinish
        { 
            get { return _bCountDownFinish; }
            set
            { 
                Set("bCountDownFinish", ref _bCountDownFinish, value);
            }
        }

        private string _sTaskId = "";
        public string sTaskId
        { 
            get { return _sTaskId; }
            set
            { 
                Set("sTaskId", ref _sTaskId, value);
            }
        }

        private string _sVideoUrl = "";
        public string sVideoUrl
        { 
            get { return _sVideoUrl; }
            set
            { 
                Set("sVideoUrl", ref _sVideoUrl, value);
            }
        }

        private string _sLocalVideoUrl = "";
        public string sLocalVideoUrl
        { 
            get { return _sLocalVideoUrl; }
            set
            { 
                Set("sLocalVideoUrl", ref _sLocalVideoUrl, value);
            }
        }

        private string _sBrand = "";
        public string sBrand
        { 
            get { return _sBrand; }
            set
            { 
                Set("sBrand", ref _sBrand, value);
            }
        }

        private string _sTitle = "";
        public string sTitle
        {
            get { return _sTitle; }
            set
            {
                Set("sTitle", ref _sTitle, value);
            }
        }

        private string _sIconUrl = "";
        public string sIconUrl
        {
            get { return _sIconUrl; }
            set
            {
                Set("sIconUrl", ref _sIconUrl, value);
            }
        }

        private string _sImageUrl = "";
        public string sImageUrl
        {
            get { return _sImageUrl; }
            set
            {
                Set("sImageUrl", ref _sImageUrl, value);
            }
        }

        private string _sLandingUrl = "";
        public string sLandingUrl
        { 
            get { return _sLandingUrl; }
            set
            { 
                Set("sLandingUrl", ref _sLandingUrl, value);
            }
        }

        public int iTemplateId { get; set; }
        public long lElementId { get; set; }

        public String sId { get; set; } = "";

        public String sTraceId { get; set; } = "";

        public String sSe { get; set; } = "";
        public PriviZa.EAdLandingType LandingType { get; set; }

        private bool _bCanPlayNextVideo = false;
        public bool bCanPlayNextVideo
        {
            get { return _bCanPlayNextVideo; }
            set
            {
                Set("bCanPlayNextVideo", ref _bCanPlayNextVideo, value);
            }
        }

        /// <summary>
        /// Only while this is 0 does OnReportTimer send the 0/3/10-second first-play reports. Any
        /// other value skips them and keeps only the quarter and finish reports.
        /// </summary>
        public int iReaptTime { get; set; } = 0;
        /// <summary>
        /// Progress code put into each notice. The code below assigns 300 on reset, 400 plus the
        /// seconds for first-play reports, 25/50/75/100 at the milestones and 200 at the finish. It
        /// is a plain field assignment, not done through Set.
        /// </summary>
        private int _iCurrentProgress = 300;
        public int iCurrentProgress
        {
            get { return _iCurrentProgress; }
            set { _iCurrentProgress = value; }
        }

        /// <summary>
        /// Elapsed play time in milliseconds. It is refreshed by UpadatePlayProgress only just
        /// before a report, so between reports it is stale.
        /// </summary>
        private int _iPlayProgress = 0;
        public int iPlayProgress
        {
            get { return _iPlayProgress; }
            set { _iPlayProgress = value; }
        }

        public string sPlayAmsJson { get; set; } = "";
        public int iBt { get; set; }
        public int iBf { get; set; } = 1;
        public string sGameid { get; set; } = "";
        public string sAdenvReqUniqId { get; set; } = "";
        public PriviZa.Report.FunnelTrack FunnelTrackInfo { get; set; } = new PriviZa.Report.FunnelTrack();
        public string sSlotCode { get; set; } = "";
        public int iSlotCnt { get; set; } = 1;
        public string sRecommendTraceId { get; set; } = "";

        public bool bVideoAdv
        {
            get { return _bVideoAdv; }
            set
            {
                Set("bVideoAdv", ref _bVideoAdv, value);
            }
        }
        
        public bool _bVideoAdv = false;

        public bool bVideoReady
        {
            get { return _bVideoReady; }
            set
            {
                Set("bVideoReady", ref _bVideoReady, value);
            }
        }
        
        public bool _bVideoReady = false;

        public bool bVideoPlay
        {
            get { return _bVideoPlay; }
            set
            {
                Set("bVideoPlay", ref _bVideoPlay, value);
            }
        }
        
        public bool _bVideoPlay = false;
        
        private string _sActionTxt = "";
        public string sActionTxt
        {
            get { return _sActionTxt; }
            set
            {
                Set("sActionTxt", ref _sActionTxt, value);
            }
        }

        private BitmapImage _CoverImage = null;
        public BitmapImage CoverImage
        {
            get { return _CoverImage; }
            set
            {
                Set("CoverImage", ref _CoverImage, value);
            }
        }

        private PriviZa.MediaAdvLocalType _iLocalType = PriviZa.MediaAdvLocalType.Normal;
        public PriviZa.MediaAdvLocalType iLocalType
        {
            get { return _iLocalType; }
            set
            {
                Set("iLocalType", ref _iLocalType, value);
            }
        }
        
        private BitmapImage _QRImage = null;
        public BitmapImage QRImage
        {
            get { return _QRImage; }
            set
            {
                Set("QRImage", ref _QRImage, value);
            }
        }
        
        private string _sQRCodeUrl = "";
        public string sQRCodeUrl
        {
            get { return _sQRCodeUrl; }
            set
            {
                Set("sQRCodeUrl", ref _sQRCodeUrl, value);
            }
        }
        
        private string _sQRCodeTips = "扫码了解详情";
        public string sQRCodeTips
        {
            get { return _sQRCodeTips; }
            set
            {
                Set("sQRCodeTips", ref _sQRCodeTips, value);
            }
        }
        
        private bool _bShowQRCode = false;
        public bool bShowQRCode
        {
            get { return _bShowQRCode; }
            set
            {
                Set("bShowQRCode", ref _bShowQRCode, value);
                
                // The fetch starts only when the QR code is shown, no image is cached yet and a
                // URL is available. Once an image arrives, showing the code again reuses it.
                if (_bShowQRCode && QRImage == null && !string.IsNullOrEmpty(sQRCodeUrl))
                {
                    // The fetch runs off the caller's thread. QRImage and iLocalType are therefore
                    // assigned from a thread-pool thread.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            Dictionary<string, object> sendData = new Dictionary<string, object> {
                                { "GetQRCodeImage", null },
                                { "url", sQRCodeUrl },
                                { "pixel", 180 }
                            };
                            
                            // The plugin answers by filling the "GetQRCodeImage" entry of this
                            // same dictionary in place. The result is read back from sendData, not
                            // taken from a return value.
                            PluginService.Instance.GetBusData("Zenterix.Advertise.dll", sendData);

                            if (sendData != null && sendData.ContainsKey("GetQRCodeImage"))
                            {
                                QRImage = (sendData["GetQRCodeImage"] as BitmapImage); 
                                
                                // The entry exists but did not hold a BitmapImage. The card falls
                                // back to the Normal local type so the view does not wait for a QR
                                // image that will not arrive.
                                if (QRImage == null)
                                {
                                    iLocalType = PriviZa.MediaAdvLocalType.Normal;
                                    LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageCardReq.ToString(), "下发二维码类型，但是二维码图片获取失败");
                                }
                            }
                            else
                            {
                                LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageCardReq.ToString(), "GetQRCodeImage error");
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageCardReq.ToString(), ex.ToString());
                        }
                    });
                }
            }
        }
        

        /// <summary>
        /// Must run before BeginCountDown, with iDuration already set, so the milestone ticks match
        /// the current video. It rewinds the tick counter and the progress codes but leaves
        /// iLastVideoDuration alone.
        /// </summary>
        public void ResetReportTimer()
        {
            bCountDownFinish = false;
            iCurrentProgress = 300;
            iPlayProgress = 0;
            _lastBoxCount = 0; 
            _progeress = 25;

            // Converts a fraction of iDuration seconds into ticks: seconds × 1000 / 100. With
            // iDuration = 30 the 25 % milestone is 30 × 1000 × 0.25 / 100 = 75 ticks, that is 7.5
            // s.
            _playProgressList[25] = (int) (iDuration * _second * 0.25 / _lastBoxTimeTick);
            _playProgressList[50] = (int)(iDuration * _second * 0.5 / _lastBoxTimeTick);
            _playProgressList[75] = (int)(iDuration * _second * 0.75 / _lastBoxTimeTick);

            // The 100 % milestone is placed at 90 % of the duration. With iDuration = 30 it fires
            // at tick 270 (27 s). If iDuration is 0, every milestone is tick 0, and since the
            // counter is raised before the comparison, none of them ever fires.
            _playProgressList[100] = (int)(iDuration * _second * 0.9 / _lastBoxTimeTick);

            // Keys are tick counts 0, 10 and 30, which are 0 s, 3 s and 10 s at 100 ms per tick.
            // Values are the seconds that are added to 400 in the report.
            _vFirstPlayReportTime = new Dictionary<int, int>
            {
                { 0 * _second / _lastBoxTimeTick, 0 },
                { 3 * _second / _lastBoxTimeTick, 3 },
                { 10 * _second / _lastBoxTimeTick, 10 }
            };
        }

        /// <summary>
        /// Stop followed by Start restarts the interval from zero whether or not the timer was
        /// running. The counters are not touched, so call ResetReportTimer first for a fresh run.
        /// Elapsed fires on a thread-pool thread because no SynchronizingObject is set.
        /// </summary>
        public void BeginCountDown()
        {
            try
            {
                if (_reportTimer == null)
                {
                    _reportTimer = new System.Timers.Timer(_lastBoxTimeTick);
                    _reportTimer.Elapsed += OnReportTimer;
                    _reportTimer.AutoReset = true;
                }
            
                _reportTimer.Stop();
                _reportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageCardReq.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Ticks times 100 ms gives elapsed milliseconds. For example, 150 ticks gives 15000.
        /// </summary>
        public void UpadatePlayProgress()
        {
            iPlayProgress = _lastBoxCount * _lastBoxTimeTick;
        }

        /// <summary>
        /// The order inside one tick matters. The first-play check uses the count before it is
        /// raised, so tick 0 is reported on the very first call. The milestone and countdown checks
        /// use the count after it is raised.
        /// </summary>
        private void OnReportTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                if (iReaptTime == 0 && _vFirstPlayReportTime.ContainsKey(_lastBoxCount))
                {
                    UpadatePlayProgress();
                    sPlayAmsJson = "";

                    int iDistance = 1000;
                    int iKey = 0;

                    // Looks for the key nearest the current count. The count is already a key
                    // here, so the search settles on that key at distance 0, and iCurrentProgress
                    // becomes 400, 403 or 410.
                    foreach (KeyValuePair<int, int> kvp in _vFirstPlayReportTime)
                    {
                        int temp = Math.Abs(_lastBoxCount - kvp.Key);
                        if (temp < iDistance)
                        {
                            iDistance = temp;
                            iKey = kvp.Key;
                        }
                    }

                    iCurrentProgress = 400 + _vFirstPlayReportTime[iKey];
                    ReportTrack(PriviZa.ETrackType.Play, false);
                }

                _lastBoxCount++;
                // Only the next pending milestone is compared, and by equality. For example, at
                // tick 75 with iDuration = 30, progress 25 is reported and the check moves on to
                // 50.
                if (_playProgressList.ContainsKey(_progeress) && _playProgressList[_progeress] == _lastBoxCount)
                {
                    UpadatePlayProgress();
                    sPlayAmsJson = "";
                    iCurrentProgress = _progeress;

                    ReportTrack(PriviZa.ETrackType.Play, false);

                    // After 100 the pointer wraps to 25. The count is already past the 25 tick by
                    // then, so in practice no milestone repeats until ResetReportTimer runs again.
                    _progeress += 25;
                    if (_progeress > 100)
                    {
                        _progeress = 25;
                    }
                }

                // One decrement per ten ticks, which is once per second.
                if (_lastBoxCount % 10 == 0)
                {
                    iLastVideoDuration--;
                }

                // The countdown has run out. The final report carries a JSON play summary and is
                // flagged as a third-party report. Stopping the timer here makes this branch run
                // once per countdown.
                if (iLastVideoDuration < 0)
                {
                    iLastVideoDuration = 0;
                    UpadatePlayProgress();
                    var model = new{
                        bt = iBt.ToString(),
                        pt = iPlayProgress.ToString(),
                        media_duration = iBf.ToString(),
                        play_status = "1",
                        video_volume = "0",
                        source_type = "11",
                        play_module = "3"
                    };

                    sPlayAmsJson = JsonSerializer.Serialize(model);
                    // Finish code for this final report. The Close report in ReportTrack also uses
                    // bCountDownFinish, which is set on the next line.
                    iCurrentProgress = 200;
                    ReportTrack(PriviZa.ETrackType.Play, true);
                    bCountDownFinish = true;
                    _reportTimer?.Stop();
                }
            }
            catch(Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageCardReq.ToString(), ex.ToString());
            }
        }
        
        /// <summary>
        /// Does nothing when the landing URL is empty or blank. Otherwise it posts a landing
        /// message for this card with show type 8. Failures are only logged, so the caller is never
        /// told whether the message went out.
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
                msg.ShowType = 8;
                
                // The bus key here is a literal type name. ReportTrack instead builds its key from
                // the message object's runtime type.
                Dictionary<string, object> sendData = new Dictionary<string, object> { { "PriviZa.Landing.AdvertiseLandingMsg", msg} };
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", sendData);

                LogHelper.AdvLogInfo(PriviZa.EAdvertiseType.HomePageCardReq.ToString(), "landing msg, url=" + sLandingUrl);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageCardReq.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Builds one tracking notice from a snapshot of the card's current fields and hands it to
        /// the advertise plugin. The timer path first sets iCurrentProgress, iPlayProgress and
        /// sPlayAmsJson, then calls this method. Any exception is logged and swallowed.
        /// </summary>
        public void ReportTrack(PriviZa.ETrackType reportType, bool bMeIsThirdReport = false, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            try
            {
                PriviZa.Report.AdvertiseTrackNotice msg = new PriviZa.Report.AdvertiseTrackNotice();
                msg.TrackType = (int)reportType;
                msg.ShowType = 8;
                msg.LandingUrl = sLandingUrl;
                msg.Se = sSe;
                msg.Id = sId;
                msg.LandingType = LandingType;
                PriviZa.Report.PlayInfo playInfo = new PriviZa.Report.PlayInfo();
                playInfo.CurrentProgress = iCurrentProgress;
                // Voice is 0 when muted and 1 when sound is on.
                playInfo.Voice = bVolumeMute ? 0 : 1;
                playInfo.PlayProgress = iPlayProgress;
                playInfo.Frame = 1;

                msg.AdPlayInfo = playInfo;

                // A Close notice asks for the environment data only after the countdown has
                // finished.
                if (reportType == PriviZa.ETrackType.Close && bCountDownFinish)
                {
                    msg.CloseNeedEnv = true;
                }

                msg.PlayAmsJson = sPlayAmsJson;
                msg.IsThirdReport = bMeIsThirdReport;

                if (reportType == PriviZa.ETrackType.Play)
                {
                    msg.IsHaiSeeReport = false;
                }

                HsReportInfo adHsReportInfo = new HsReportInfo();
                adHsReportInfo.GameId = sGameid;
                adHsReportInfo.TemplateId = iTemplateId;
                msg.AdHsReportInfo = adHsReportInfo;

                msg.TraceId = sTraceId;
                msg.TemplateId = iTemplateId;
                msg.ElementId = lElementId;
                msg.NewAdHsReportInfo = hs;
                msg.IsZenterixReport = bMeIsZenterixReport;
                msg.slotCode = sSlotCode;
                msg.slotCnt = iSlotCnt;
                msg.adenvReqUniqId = sAdenvReqUniqId;
                msg.FunnelTrackInfo = FunnelTrackInfo;
                
                // Ensures the extra map exists before the optional trace id is added, so Add does
                // not meet a null dictionary.
                if (msg.extra == null)
                {
                    msg.extra = new Dictionary<string, byte[]>();
                }
                
                // The recommendation trace id is sent only when one is set, encoded as UTF-8
                // bytes.
                if (!string.IsNullOrEmpty(sRecommendTraceId))
                {
                    msg.extra.Add("recom_traceid", System.Text.Encoding.UTF8.GetBytes(sRecommendTraceId));
                }
                
                // The bus key is the runtime full name of the notice's type. The receiving side
                // looks the message up by that name.
                Dictionary<string, object> sendData = new Dictionary<string, object> { { msg.GetType().ToString(), msg } };
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", sendData);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageCardReq.ToString(), ex.ToString());
            }
        }

    }
}
