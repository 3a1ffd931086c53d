/*
 * Holds one short-drama card's ad data for binding and drives its playback reporting.
 * BeginCountDown resets the tick counters and starts a 100 ms timer. Each OnReportTimer tick may
 * send early-play marks and quarter-progress marks. When the countdown in iLastVideoDuration runs
 * out, the tick sends a finish report and stops the timer. Every report goes through ReportTrack,
 * which packs the card's fields into a track notice and posts it to the advertising plugin over
 * the plugin bus; AdvertiseLanding posts an open request the same way. The progress fields the
 * timer writes are the same ones ReportTrack reads, so any report, from the timer or from outside
 * it, carries the latest values.
 */
using BelvaTra.UI;
using System.Collections.Generic;
using System.Timers;
using LogHelper = Zenterix.OrderModule.LogHelper;
using BelvaTra.Plugin;
using System.Text;
using System.Text.Json;
using AD;
using Zenterix.OrderModule.Helpers;
using System.Windows.Media.Imaging;

namespace Zenterix.OrderModule.ShortPlay.Model
{
    public class CardItem : ViewModelBase
    {
        public const int _timeTick = 60;
        public const int _preAllocateItemCount = 20;
        public const int _preAllocateImgCount = 10;
        public const int _preAllocateTxtCount = 10;

        /// <summary>
        /// 短剧广告元数据
        /// </summary>
        public AD.RetMiniProgram adv { get; set; }

        /// <summary>
        /// 轮播索引
        /// </summary>
        public int IndexPos { get; set; }

        /// <summary>
        /// 视频设置
        /// </summary>
        public string M3u8Url { get; set; } = "";

        /// <summary>
        /// 跳转链接url
        /// </summary>
        public string sLandingUrl { get; set; } = "";

        /// <summary>
        /// 拉起短剧透传的的id
        /// </summary>
        public string sMiniGameId { get; set; } = "";

        public string sGameName { get; set; } = "";

        /// <summary>
        /// 标题
        /// </summary>
        public string _Title = "短剧广场";

        public string Title
        {
            get => _Title;
            set => SetProperty(ref _Title, value);
        }

        public string sDesc
        {
            get => _sDesc;
            set => SetProperty(ref _sDesc, value);
        }
        private string _sDesc = "";

        /// <summary>
        /// 开关卡片
        /// </summary>
        public bool bShowCard
        {
            get => _bShowCard;
            set => SetProperty(ref _bShowCard, value);
        }
        private bool _bShowCard = true;

        /// <summary>
        /// 是否上报曝光
        /// </summary>
        public bool bShowReport { get; set; }

        /// <summary>
        /// 卡片取值
        /// </summary>
        public int iOperType { get; set; } = 1;
        /// <summary>
        /// 推广类型
        /// </summary>
        public PriviZa.EAdvertiseType advertiseType { get; set; } = PriviZa.EAdvertiseType.None;
        public bool isAd { get; set; }
        public int iReaptTime { get; set; }
        /// <summary>
        /// Seconds left in the countdown. The timer lowers it once every 10 ticks, and the card
        /// finishes when it drops below zero. GetCardItemList sets it from the ad's video length,
        /// and ResetReportTimer leaves it unchanged.
        /// </summary>
        public int iLastVideoDuration { get; set; } = 30;
        /// <summary>
        /// Video length in whole seconds. ResetReportTimer converts it into the tick counts at
        /// which the quarter-progress marks are sent.
        /// </summary>
        public int iDuration { get; set; }

        public int iTemplateId { get; set; }
        public long lElementId { get; set; }
        public string sId { get; set; } = "";
        public string sTraceId { get; set; } = "";
        public string sSe { get; set; } = "";
        public string sdkConf { get; set; } = "";

        public Dictionary<string, string> extra { get; set; }

        public bool bAdFlag
        {
            get => _AdFlag;
            set => SetProperty(ref _AdFlag, value);
        }
        public bool _AdFlag;

        public bool bCountDownFinish
        {
            get => _bCountDownFinish;
            set => Set(() => bCountDownFinish, ref _bCountDownFinish, value);
        }
        private bool _bCountDownFinish;

        /// <summary>
        /// 封面图
        /// </summary>
        public BitmapImage CoverImage
        {
            get => _coverImage;
            set => SetProperty(ref _coverImage, value);
        }
        private BitmapImage _coverImage;

        public PriviZa.EAdLandingType LandingType { get; set; }

        /// <summary>
        /// 当前播放进度
        /// </summary>
        public int iCurrentProgress
        {
            // Progress code sent as PlayInfo.CurrentProgress. It is 300 by default and after a
            // reset, 400 plus seconds at the early marks, 25/50/75/100 at the quarter marks, and
            // 200 when the countdown finishes.
            get { return _iCurrentProgress; }
            set { _iCurrentProgress = value; }
        }
        /// <summary>
        /// 播放进度
        /// </summary>
        public int iPlayProgress
        {
            // Elapsed play time in milliseconds, written by UpadatePlayProgress from the tick
            // count.
            get { return _iPlayProgress; }
            set { _iPlayProgress = value; }
        }
        private int _iPlayProgress;

        public int iBt { get; set; }

        /// <summary>
        /// 播放器数据
        /// </summary>
        public string sPlayAmsJson { get; set; } = "";

        public int iBf
        {
            get => _iBf;
            set => _iBf = value;
        }
        /// <summary>
        /// Goes into the bf field of the finish-report JSON.
        /// </summary>
        private int _iBf = 1;

        /// <summary>
        /// 是否在卡片页轮播中视频播放 true: 在列表中视频播放;
        /// </summary>
        public bool bVideoAdv
        {
            get { return _bVideoAdv; }
            set => Set(() => bVideoAdv, ref _bVideoAdv, value);
        }
        public bool _bVideoAdv = false;

        /// <summary>
        /// 透传
        /// </summary>
        public string sAdenvReqUniqId { get; set; } = "";

        /// <summary>
        /// Maps each quarter mark (25, 50, 75, 100) to the tick count at which it is reported;
        /// ResetReportTimer fills it.
        /// </summary>
        private Dictionary<int, int> _playProgressList = new Dictionary<int, int>();

        /// <summary>
        /// Timer interval in milliseconds, so 10 ticks make one second.
        /// </summary>
        private int _lastBoxTimeTick = 100;
        private int _second = 1000;
        /// <summary>
        /// Maps tick counts to the seconds value that is added to 400 for the early-play reports.
        /// </summary>
        private Dictionary<int, int> _vFirstPlayReportTime = new Dictionary<int, int>();
        /// <summary>
        /// Ticks elapsed since the last reset. OnReportTimer advances it by one per interval.
        /// </summary>
        private int _lastBoxCount = 0;
        private System.Timers.Timer _reportTimer;
        public System.Timers.Timer ReportTimer => _reportTimer;

        /// <summary>
        /// 点击漏斗
        /// </summary>
        public PriviZa.Report.FunnelTrack FunnelTrackInfo { get; set; } = new PriviZa.Report.FunnelTrack();

        /// <summary>
        /// 上报专用
        /// </summary>
        public string sSlotCode { get; set; } = "";

        public int iSlotCnt { get; set; } = 1;

        /// <summary>
        /// 运营位的上报需要recom_traceid 参数，透传回来
        /// </summary>
        public string sRecommendTraceId { get; set; } = "";

        /// <summary>
        /// 当前进度参数
        /// </summary>
        private int _iCurrentProgress = 300; //点击300就可以了
        /// <summary>
        /// Next quarter mark to watch for. It cycles 25, 50, 75, 100 and back to 25.
        /// </summary>
        private int _progeress = 25;

        /// <summary>
        /// 请求页面id
        /// </summary>
        public int ListRequestId { get; set; }


        /// <summary>
        /// 卡片循环播放计时重置
        /// </summary>
        public void ResetReportTimer()
        {
            // Restores every counter the timer reads, so a replayed card reports its marks again
            // from the start.
            bCountDownFinish = false;
            iCurrentProgress = 300; //点击300就可以了
            iPlayProgress = 0;
            _lastBoxCount = 0;
            // 播放进度对应的
            _progeress = 25;
            // Worked example for iDuration 30: 30*1000*0.25 = 7500 ms, /100 = tick 75; the 50 and
            // 75 marks fall at ticks 150 and 225. The 100 key uses 0.9, so it fires at tick 270,
            // not 300.
            _playProgressList[25] = (int)(iDuration * _second * 0.25) / _lastBoxTimeTick;
            _playProgressList[50] = (int)(iDuration * _second * 0.5) / _lastBoxTimeTick;
            _playProgressList[75] = (int)(iDuration * _second * 0.75) / _lastBoxTimeTick;
            _playProgressList[100] = (int)(iDuration * _second * 0.9) / _lastBoxTimeTick;

            // Rebuilt on each reset. Keys are ticks and values are seconds: tick 0 maps to 0, tick
            // 30 to 3, tick 100 to 10.
            _vFirstPlayReportTime = new Dictionary<int, int>
            {
                {_second * 0/_lastBoxTimeTick, 0},
                {_second * 3/_lastBoxTimeTick, 3},
                {_second * 10/_lastBoxTimeTick, 10},
            };
        }

        public void BeginCountDown()
        {
            try
            {
                // Resetting first means a call on an already running timer restarts its counters
                // from zero.
                ResetReportTimer();

                // The timer is created and subscribed only once, so repeated calls never attach
                // OnReportTimer twice.
                if (_reportTimer == null)
                {
                    _reportTimer = new System.Timers.Timer(_lastBoxTimeTick);
                    _reportTimer.Elapsed += OnReportTimer;
                    _reportTimer.AutoReset = true; //设置是执行一次（false）还是一直执行(true)； 
                }
                // Stop then Start restarts the 100 ms interval from this moment.
                _reportTimer.Stop();
                _reportTimer.Start();
            }
            catch (System.Exception ex)
            {
                LogHelper.AdvLogError(this.advertiseType, ex.ToString());
            }
        }

        public void UpadatePlayProgress()
        {
            // Each tick is 100 ms, so the count times 100 gives elapsed milliseconds; tick 30
            // gives 3000.
            iPlayProgress = _lastBoxCount * 100;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread when no synchronizing object
        /// is set. Property changes made here therefore arrive off the UI thread.
        /// </summary>
        private void OnReportTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                // Early-play marks are checked before the counter advances, so tick 0 fires on the
                // first Elapsed.
                if (_vFirstPlayReportTime.ContainsKey(_lastBoxCount))
                {
                    UpadatePlayProgress();
                    sPlayAmsJson = "";
                    int min = 1000;
                    int index = 0;
                    // Because _lastBoxCount is itself a key here, the nearest-key search ends on
                    // that key with distance 0. At tick 30 it picks 30 and sends 400 + 3 = 403.
                    foreach (var item in _vFirstPlayReportTime)
                    {
                        int sub = System.Math.Abs(_lastBoxCount - item.Key);
                        if (sub < min)
                        {
                            min = sub;
                            index = item.Key;
                        }
                    }

                    iCurrentProgress = 400 + _vFirstPlayReportTime[index];
                    ReportTrack(PriviZa.ETrackType.Play, false);
                }
                // Advanced before the quarter check, so a mark stored as tick 75 is sent on the
                // 75th Elapsed, about 7.5 s in.
                _lastBoxCount++;
                //播放进度上报
                if (_playProgressList.ContainsKey(_progeress) && _playProgressList[_progeress] == _lastBoxCount)
                {
                    // Only the next pending mark is compared, so marks go out in order and once
                    // each per cycle. With iDuration 0 every mark is tick 0, which the count,
                    // already at least 1 here, never equals.
                    UpadatePlayProgress();
                    sPlayAmsJson = "";
                    iCurrentProgress = _progeress;
                    ReportTrack(PriviZa.ETrackType.Play, false);
                    // After the 100 mark the key wraps to 25, ready for the next reset.
                    _progeress += 25;
                    if (_progeress > 100)
                    {
                        _progeress = 25;
                    }
                }

                //倒计时
                if (_lastBoxCount % 10 == 0) //每秒走一次
                {
                    // Ten 100 ms ticks make a second, so the countdown drops by one per second of
                    // play.
                    iLastVideoDuration--;
                }

                // With iLastVideoDuration 30, the 31st decrement at tick 310 (about 31 s) makes it
                // -1 and ends playback reporting.
                if (iLastVideoDuration < 0)
                {
                    iLastVideoDuration = 0;
                    UpadatePlayProgress();
                    var playamsInfo = new
                    {
                        bt = iBt.ToString(), sr = iPlayProgress.ToString(), bf = iBf.ToString(), cv = "1", pvt = "0", pvay = "11", pvak = "3"
                    };

                    // Only the finish report carries this JSON; the other Play reports from the
                    // timer send an empty string.
                    sPlayAmsJson = JsonSerializer.Serialize(playamsInfo);
                    iCurrentProgress = 200; //普通的播放完就200就可以了
                    ReportTrack(PriviZa.ETrackType.Play, true);
                    // Set before the timer stops so that a later Close report can mark
                    // CloseNeedEnv.
                    bCountDownFinish = true;
                    _reportTimer?.Stop();
                }


            }
            catch (System.Exception ex)
            {
                LogHelper.AdvLogError(this.advertiseType, ex.ToString());
            }

        }


        /// <summary>
        /// 短剧卡片落地页统一入口
        /// </summary>
        public void AdvertiseLanding()
        {
            try
            {
                // Without a landing URL nothing is posted and nothing is logged.
                if (string.IsNullOrWhiteSpace(sLandingUrl))
                {
                    return;
                }

                var mpStu = new PriviZa.Landing.MiniPrograms()
                {
                    Id = sId,
                    LandingUrl = sLandingUrl,
                    SdkConf = sdkConf,
                    Extra = extra,
                    IsAd = true,
                    TraceId = sTraceId,
                    TemplateId = iTemplateId,
                    ElementId = lElementId,
                    MiniGameId = sMiniGameId,
                    HsReportInfo = new()
                    {
                        AdStyle = "card" + IndexPos,
                        AdClickArea = "card",
                        CloseType = "",
                    },
                    NeedAdReport = true
                };

                //点击卡片
                PriviZa.Landing.OpenMiniPrograms stu = new PriviZa.Landing.OpenMiniPrograms()
                {
                    MiniProgramInfo = mpStu,
                    AdvSpaceType = 17,
                };

                
                // The bus payload is keyed by the request type's full name, the same key pattern
                // that ReportTrack and the view model use.
                Dictionary<string, object>
                    sParam = new Dictionary<string, object> { { stu.GetType().ToString(), stu } };
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", sParam);
                LogHelper.AdvLogInfo(this.advertiseType, "landing msg, url=" + sLandingUrl);
            }
            catch (System.Exception ex)
            {
                LogHelper.AdvLogError(this.advertiseType, ex.ToString());
            }
        }

        /// <summary>
        /// 上报打点
        /// </summary>
        public void ReportTrack(PriviZa.ETrackType reportType, bool bMeIsThirdReport, PriviZa.Report.NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            try
            {
                // Non-ad cards still post a notice, but with both the third-party and the Zenterix
                // report flags forced off.
                if (!isAd)
                {
                    bMeIsThirdReport = false;
                    bMeIsZenterixReport = false;
                }
                PriviZa.Report.AdvertiseTrackNotice adnotice = new PriviZa.Report.AdvertiseTrackNotice();
                adnotice.TrackType = (int)reportType;
                adnotice.ShowType = (int)this.advertiseType;
                adnotice.LandingUrl = this.sLandingUrl;
                adnotice.Se = this.sSe;
                adnotice.Id = this.sId;
                adnotice.LandingType = this.LandingType;
                PriviZa.Report.PlayInfo adplayInfo = new PriviZa.Report.PlayInfo();
                adplayInfo.CurrentProgress = iCurrentProgress;
                adplayInfo.Voice = 0;
                adplayInfo.PlayProgress = iPlayProgress;
                adplayInfo.Frame = 1;
                adnotice.AdPlayInfo = adplayInfo;
                // CloseNeedEnv is set only for a Close sent after the countdown has finished.
                if (reportType == PriviZa.ETrackType.Close)
                {
                    if (bCountDownFinish)
                    {
                        adnotice.CloseNeedEnv = true;
                    }
                }
                adnotice.PlayAmsJson = sPlayAmsJson;
                adnotice.IsThirdReport = bMeIsThirdReport;
                if (reportType == PriviZa.ETrackType.Play)
                {
                    adnotice.IsHaiSeeReport = false;
                }
                var advhsinfo = new PriviZa.Report.HsReportInfo();
                advhsinfo.GameId = "s";
                advhsinfo.TemplateId = iTemplateId;
                adnotice.AdHsReportInfo = advhsinfo;
                adnotice.TraceId = sTraceId;
                adnotice.TemplateId = iTemplateId;
                adnotice.ElementId = lElementId;
                adnotice.NewAdHsReportInfo = hs;
                adnotice.IsZenterixReport = bMeIsZenterixReport;
                //短剧需要的字段信息
                adnotice.slotCode = sSlotCode;
                adnotice.slotCnt = iSlotCnt;
                adnotice.adenvReqUniqId = sAdenvReqUniqId;
                adnotice.FunnelTrackInfo = FunnelTrackInfo;

                if (adnotice.extra == null)
                {
                    adnotice.extra = new Dictionary<string, byte[]>();
                }
                // The recommendation trace id is added as UTF-8 bytes under recom_traceid only
                // when it is not empty.
                if (!string.IsNullOrEmpty(sRecommendTraceId))
                {
                    adnotice.extra.Add("recom_traceid", Encoding.UTF8.GetBytes(sRecommendTraceId));
                }
                Dictionary<string, object> sParam = new Dictionary<string, object> { { adnotice.GetType().ToString(), adnotice } };
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", sParam);
            }
            catch (System.Exception ex)
            {
                LogHelper.AdvLogError(this.advertiseType, ex.ToString());
            }
        }
    }
}
