/*
 * Runs a rewarded video advertisement in an overlay window centred over the host's video area,
 * using the shared TreasureBoxViewModle singleton for ad data, flags and tracking reports.
 * UpdateMedia or PlayNextVideo copies the pending ad into the view model's This* fields, reports
 * an impression, reuses or downloads the cached video file, and schedules PlayVideo. PlayVideo
 * polls once a second until the media has opened, or gives up after its retry limit. Once the
 * media is open, PlayVideo resets the counters, starts a 100 ms System.Timers timer and the card
 * animations. Each tick repositions the window, reports progress milestones and counts down the
 * rewarded seconds; when the countdown runs out, the reward is reported and the next ad is
 * requested. Closing, muting, link clicks and host position changes arrive through mouse handlers
 * and events that are hooked in Loaded and removed in Unloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SeldaNo.Advertisement.ViewModel;
using SeldaNo.Advertisement.Module.TreasureBox;
using SeldaNo.tools.Win32;
using BelvaTra;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using System.IO;
using System.Windows.Threading;
using System.Threading.Tasks;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using PriviZa;
using PriviZa.Report;

namespace SeldaNo.Advertisement.Module
{
    /// <summary>
    /// TreasureBoxWnd.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureBoxWnd : Window
    {
        /// <summary>
        /// Holds the same singleton that TreasureBoxViewModle.Instance returns, and it is also the
        /// window's DataContext, so flags, progress and This* fields written here feed both the
        /// bindings and every ReportTrack call.
        /// </summary>
        private TreasureBoxViewModle vm;
        public const int _timeTick = 60;
        /// <summary>
        /// PlayVideo uses this as its retry limit for opening the video: once _iFailTime passes 20,
        /// the ad is treated as failed.
        /// </summary>
        public const int _preAllocateItemCount = 20;
        public const int _preAllocateImgCount = 10;
        public const int _preAllocateTxtCount = 10;

        private const int _kTimeOutTickAmout = 40;
        /// <summary>
        /// UpdateMedia sets this to true when a video URL is present, and Clear resets it.
        /// BeginAnimation starts the video and card animation only while it is true.
        /// </summary>
        private bool _bVideoFileExists;

        public int _timeoutTick = 0;
        /// <summary>
        /// Created lazily by BeginCountDown with a 100 ms interval. Its Elapsed handler runs on a
        /// thread-pool thread, so OnReportTimer hands all control work to the UI thread through
        /// Helper.InvokeOnUIAsync.
        /// </summary>
        private System.Timers.Timer _reportTimer;
        /// <summary>
        /// Milliseconds in one second. It also serves as the retry delay in PlayVideo and as the
        /// starting distance in the nearest-key search in OnReportTimer.
        /// </summary>
        private const int secondTick = 1000;
        /// <summary>
        /// Number of timer ticks since the video opened. PlayVideo resets it; multiplied by
        /// _lastBoxTimeTick it gives the elapsed milliseconds.
        /// </summary>
        private int _lastBoxCount = 0;
        /// <summary>
        /// Timer interval in milliseconds. At 100, ten ticks make one second, and every tick
        /// threshold in this class is derived from this value.
        /// </summary>
        private int _lastBoxTimeTick = 100;
        /// <summary>
        /// Static, so it is shared by every window instance. When it is true, UpdateMedia goes
        /// straight to the failure path instead of playing.
        /// </summary>
        public  static bool _bPlayVideoTimeOutFail = false;
        /// <summary>
        /// Scale applied to the view model's logical coordinates before they are used as screen
        /// positions. It is refreshed from vm.dpiScale on each location change.
        /// </summary>
        public double _dDpiScale;
        /// <summary>
        /// Maps the milestone percentages 25, 50, 75 and 100 to the tick counts at which each one
        /// is reported. PlayVideo fills it each time a video opens.
        /// </summary>
        private Dictionary<int, int> _playProgressList = new Dictionary<int, int>();
        /// <summary>
        /// Next milestone to report. OnReportTimer advances it by 25 and wraps it back to 25 after
        /// 100; PlayVideo resets it.
        /// </summary>
        private int _progeress = 25;  //上报埋点进度，25/50/75/100


        /// <summary>
        /// Special hWndInsertAfter values for SetWindowPos: -2 means not topmost, -1 means topmost,
        /// and 0 means the top of the z-order.
        /// </summary>
        public static IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        public static IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static IntPtr HWND_TOP = new IntPtr(0);
        /// <summary>
        /// Set by the Closed event and by PlayFinish. LocationChangedEvent checks it both before
        /// and after switching to the UI thread, so a closing window is never repositioned.
        /// </summary>
        bool _isClosed = false;

        /// <summary>
        /// Counts the PlayVideo polls that found the media still unopened. PlayNextVideo resets it
        /// for each new ad.
        /// </summary>
        private int _iFailTime;
        /// <summary>
        /// Set by VideoElement_MediaOpened and polled by PlayVideo. PlayNextVideo and Clear reset
        /// it, so each new source has to report opening again.
        /// </summary>
        bool bMediaOpen { set; get; }

        /// <summary>
        /// BeginAnimation clears this once playback starts, so a PlayVideo call still queued in
        /// DelayTaskHelp returns without restarting the video. PlayNextVideo sets it again for the
        /// next ad.
        /// </summary>
        private bool bCanPlayVideo = true;  //是否可以播放视频，前置队列启播广告后可以timer播放下一个广告，使用此flag防止重复播放
        public bool _isUseSoftwareRender = false;

        /// <summary>
        /// Holds the card animations that Card_Animation adds. ClearAnimation empties it; without
        /// that, every call would add more children to the same storyboard.
        /// </summary>
        private Storyboard storyboard = new Storyboard();
        /// <summary>
        /// Holds only the fade of the forward image grid. Each call to ForwardImageGrid_Animation
        /// rebuilds it.
        /// </summary>
        private Storyboard ForwardImageStoryboard = new Storyboard();
        /// <summary>
        /// Binds the window to the singleton view model and registers it as the main window of
        /// RetainPage and FinishPage. It hooks the window's own lifecycle events and places the
        /// window; view-model event subscriptions wait until Loaded.
        /// </summary>
        public TreasureBoxWnd()
        {
            InitializeComponent();

            vm = TreasureBoxViewModle.Instance;
            this.DataContext = vm;

            _dDpiScale = DPIHelper.GetDpiFromVisual(this);
            vm.fullWndHandle = FullWndVideo;

            RetainPage._mainWindow = this;
            FinishPage._mainWindow = this;

            int iRoundMax = vm.iRound;

            this.Loaded += new RoutedEventHandler(TreasureBoxWnd_OnLoaded);
            this.Unloaded += new RoutedEventHandler(TreasureBoxWnd_Unloaded);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(TreasureBoxWnd_IsVisibleChanged);
            // Replaces the scale taken from the visual with the view model's scale, so the first
            // placement uses the same scale as later LocationChangedEvent moves.
            _dDpiScale = vm.dpiScale;
            // Centres this window over the video area in physical pixels. For example, iLeft 100,
            // iVideoWidth 800, iWidth 400 and scale 1.5 give (100 + 200) × 1.5 = 450.
            this.Left = (vm.iLeft + 1d * (vm.iVideoWidth - vm.iWidth) / 2) * _dDpiScale;
            this.Top = (vm.iTop + 1d * (vm.iVideoHeight - vm.iHeight) / 2) * _dDpiScale;
        }
        /// <summary>
        /// Removes the view-model and AdvertiseViewModel handlers added in TreasureBoxWnd_OnLoaded,
        /// so those singletons stop calling into this window after it unloads.
        /// </summary>
        private void TreasureBoxWnd_Unloaded(object sender, RoutedEventArgs e)
        {
            AdvertiseViewModel.Instance.BeginLivingChanged -= BeginLivingChanged;
            AdvertiseViewModel.Instance.LoginStateChanged -= PlayFinish;
            vm.OnVolumeChanged -= updateMuteButton;
            vm.LocationChanged -= LocationChangedEvent;
            vm.jumpToUrlHandle -= JumpToUrl_MouseLeftButtonDown;
            AdvertiseViewModel.Instance.downloadCallback -= DownloadFinish;
        }

        private void TreasureBoxWnd_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Subscriptions are made here rather than in the constructor. By Loaded the window has an
        /// HwndSource, which SetSoftwareRender needs in order to change the render mode.
        /// </summary>
        private void TreasureBoxWnd_OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AdvertiseViewModel.Instance.IsWin7CompatibilityMode())
                {
                    SetSoftwareRender(true);
                }

                vm.OnVolumeChanged += updateMuteButton;
                vm.jumpToUrlHandle += JumpToUrl_MouseLeftButtonDown;
                AdvertiseViewModel.Instance.BeginLivingChanged += BeginLivingChanged;
                // A login state change ends the ad through PlayFinish, the same way a channel
                // change does.
                AdvertiseViewModel.Instance.LoginStateChanged += PlayFinish;
                vm.LocationChanged += LocationChangedEvent;
                this.Closed += TreasureBoxWnd_Closed;
                AdvertiseViewModel.Instance.downloadCallback += DownloadFinish;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        private void TreasureBoxWnd_Closed(object sender, EventArgs e)
        {
            this._isClosed = true;
        }

        #region 广告数据
        /// <summary>
        /// Download-complete callback from AdvertiseViewModel. It rebuilds the resource id for the
        /// current ad from "TreasureBox_" plus the MD5 of the video URL. Only a matching id clears
        /// bDownloadingAdv, which lets PlayVideo assign the local file as the source on its next
        /// poll.
        /// </summary>
        private void DownloadFinish(string resId)
        {
            try
            {
                if (vm == null)
                {
                    return;
                }
                string imgUrl = vm.sVideoUrl;
                // The URL is copied into a local first, so the by-ref argument can only change the
                // local copy and never vm.sVideoUrl.
                string imageMd5 = StringTools.GetStringMD5(ref imgUrl);
                string Id = "TreasureBox_" + imageMd5;
                if (resId == Id)
                {
                    LogHelper.LogInfo("视频激励商业广告信息：" + $"视频下载成功，准备加载广告. {Id}");
                    vm.bDownloadingAdv = false;
                }
            }
            catch (Exception ex)
            {

                LogHelper.LogError($"视频激励商业广告信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// 更新视频文件，可用于广告下次前置加载
        /// </summary>
        public void UpdateMedia()
        {
            try
            {
                // This local shadows the field; the rest of the method reads the singleton through
                // it.
                TreasureBoxViewModle vm = TreasureBoxViewModle.Instance;
                if (vm == null || vm.sReqId == "")
                {
                    return;
                }

                // Without a URL, or once the static timeout flag is set, the ad goes to the
                // failure state. Otherwise the file is marked present so that BeginAnimation will
                // start it.
                if (string.IsNullOrEmpty(vm.sVideoUrl) || _bPlayVideoTimeOutFail)
                {
                    _bVideoFileExists = false;
                    OnPlayVideoFail("bPlayVideoTimeOutFail");
                }
                else
                {
                    _bVideoFileExists = true;
                    PlayNextVideo("auto");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// Flips bMediaOpen so the next PlayVideo poll takes the start branch, and clears the
        /// countdown and media-finish flags for the new video.
        /// </summary>
        private void VideoElement_MediaOpened(Object sender, RoutedEventArgs e)
        {
            LogHelper.LogInfo($"视频激励商业广告信息：打开视频");
            bMediaOpen = true;
            vm.bCountDownFinish = false;
            vm.bMeidaFinish = false;
        }

        /// <summary>
        /// Handles only ads of 30 seconds or longer. Their countdown is capped at 30 seconds, so
        /// the switch to the card waits for the real end of the video. Shorter ads make this switch
        /// in OnReportTimer when the countdown runs out.
        /// </summary>
        private void VideoElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.iDuration >= 30)
                {
                    vm.bMeidaFinish = true;
                    vm.bAnimationFinish = false;
                    ClearAnimation();
                    // Delay in seconds that the next Card_Animation call uses as its begin time.
                    vm.iAnimationStartTime = 2;
                    vm.OpenLiveRoomSound();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }


        /// <summary>
        /// Only logs the error. bMediaOpen stays false, so PlayVideo keeps polling until its retry
        /// limit marks the ad as failed.
        /// </summary>
        private void VideoElement_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            string Message = string.Format("VideoElement_MediaFailed {0}", e.ErrorException.ToString());
            LogHelper.LogError("视频激励商业广告信息：" + Message);
        }

        /// <summary>
        /// 开始播放广告动画
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                updateMuteButton();
                if (vm != null)
                {
                    if (_bVideoFileExists)
                    {

                        VideoElement.Stop();
                        //已操作动画，则不再播放视频
                        if (!vm.bRetainVis)
                        {
                            VideoElement.Play();
                            // Blocks any PlayVideo call still queued from starting this video a
                            // second time.
                            bCanPlayVideo = false;
                            ForwardImageGrid_Animation();
                            LogHelper.LogInfo("视频激励商业广告信息：" + "开始播放视频");
                        }

                        Card_Animation(vm.iAnimationStartTime);
                    }
                }
                else
                {
                    // With no view model there is nothing to play, so the timer and media are
                    // released.
                    Clear();
                }

                return true;

            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 开始上报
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
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// 设置是否使用软件渲染
        /// </summary>
        /// <param name="isUseSoftwareRender">是否使用软件渲染</param>
        public void SetSoftwareRender(bool isUseSoftwareRender)
        {
            _isUseSoftwareRender = isUseSoftwareRender;
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                HwndTarget ht = source.CompositionTarget;
                if (ht != null)
                {
                    if (isUseSoftwareRender)
                    {
                        if (ht.RenderMode != RenderMode.SoftwareOnly)
                        {
                            ht.RenderMode = RenderMode.SoftwareOnly;
                        }
                    }
                    else if (ht.RenderMode == RenderMode.SoftwareOnly)
                    {
                        ht.RenderMode = RenderMode.Default;
                    }
                }

            }
        }

        /// <summary>
        /// 更新进度和时间
        /// </summary>
        private void OnReportTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                // Repositions the window on every tick from the view model's current geometry.
                // bFirstTimePlay false selects the later-play z-order branch in
                // LocationChangedEvent.
                LocationChangedVideoPlayer _videoPlayer = new LocationChangedVideoPlayer();
                _videoPlayer.iLeft = vm.iLeft;
                _videoPlayer.iTop = vm.iTop;
                _videoPlayer.iWidth = vm.iVideoWidth;
                _videoPlayer.iHeight = vm.iVideoHeight;
                _videoPlayer.bVideoPlayerVisible = vm.bVideoPlayerVisible;
                _videoPlayer.bFirstTimePlay = false;
                _videoPlayer.iWndMode = vm.iWndMode;
                _videoPlayer.dpiScale = vm.dpiScale;
                LocationChangedEvent(_videoPlayer);

                //播放遇到switch，switch前只能上报0，15，switch后才能上报其他点，所以需要修正当前播放点；播放时观众切换了直播间（目前会新开一个进程），后续上报0点Loading时间
                if (vm.iRound == 1 && vm.vFirstPlayReportTime.ContainsKey(_lastBoxCount))
                {
                    UpadatePlayProgress();
                    vm.sPlayAmsJson = "";
                    int shoriginalSub = secondTick;
                    var trueTimingTemp = 0;
                    foreach (KeyValuePair<int, int> kvp in vm.vFirstPlayReportTime)
                    {
                        int shSub = Math.Abs(_lastBoxCount - kvp.Key);
                        if (shSub < shoriginalSub)
                        {
                            shoriginalSub = shSub;
                            trueTimingTemp = kvp.Key;
                        }
                    }
                    vm.iCurrentProgress = 400 + vm.vFirstPlayReportTime[trueTimingTemp];
                    vm.ReportTrack(ETrackType.Play);
                }

                // The increment comes before the milestone check, so a threshold of 75 is reported
                // on the 75th tick, 7.5 seconds into a 30-second video.
                ++_lastBoxCount;
                // The thresholds are filled by PlayVideo before it starts this timer.
                if (_playProgressList[_progeress] == _lastBoxCount)
                {
                    UpadatePlayProgress();
                    vm.sPlayAmsJson = "";
                    vm.iCurrentProgress = _progeress;
                    vm.ReportTrack(ETrackType.Play);
                    // 切换下一个时间
                    _progeress += 25;
                    if (_progeress > 100)
                    {
                        _progeress = 25;
                    }
                }

                int iCurrentTime = 0;
                int iLeftPlayTime = 0;
                // 1000 / 100 = 10, so the remaining duration drops by one every tenth tick, which
                // is once per second.
                if (this._lastBoxCount % (secondTick / _lastBoxTimeTick) == 0)
                {
                    vm.iLastVideoDuration--;
                }
                // Countdown finished. For example, iDuration 15 starts the countdown at 15; it
                // reaches 0 at tick 150 and -1 at tick 160, so the reward fires about 16 seconds
                // after the video opens.
                if (vm.iLastVideoDuration < 0)
                {
                    vm.iLastVideoDuration = 0;
                    UpadatePlayProgress();
                    iCurrentTime = vm.iBt;
                    iLeftPlayTime = vm.iPlayProgress;
                    // Built before the reports so the play report carries the segment start (iBt),
                    // the elapsed milliseconds and iBf. The literal fields are passed through
                    // unchanged.
                    var playAmsJson = new PlayAmsJson(iCurrentTime.ToString(),
                        iLeftPlayTime.ToString(), vm.iBf.ToString(),
                        "1", "0", "11", "3");

                    vm.sPlayAmsJson = JsonSerializer.Serialize(playAmsJson);
                    // The same progress code 200 that CloseReport and PauseVideo use for their
                    // final reports.
                    vm.iCurrentProgress = 100 * 2;
                    vm.ReportTrack(ETrackType.Play, true);
                    UpadatePlayProgress();
                    // The payload is cleared before each of the following reports, so only the
                    // play report carries it.
                    vm.sPlayAmsJson = "";
                    vm.ReportTrack(ETrackType.LandingImpression);

                    // 卡片曝光
                    vm.sPlayAmsJson = "";
                    vm.ReportTrack(ETrackType.Impression, false, new NewHsReportInfo
                    {
                        AdStyle = $"card{vm.iThisRound}",
                        AdClickArea = "",
                        CloseType = ""
                    }, false);

                    // 卡片关闭
                    vm.sPlayAmsJson = "";
                    vm.ReportTrack(ETrackType.Close, false, new NewHsReportInfo
                    {
                        AdStyle = $"video{vm.iThisRound}",
                        AdClickArea = "",
                        CloseType = "autoclose"
                    }, false);

                    // Clearing the URL makes a later PlayNextVideo request a new ad instead of
                    // replaying this one. GetNextVideo("award") asks the server for the next ad,
                    // and the timer stops because this countdown is over.
                    vm.eAwardSuccess = TreasureBoxRewardType.InfoReceiving;
                    vm.sVideoUrl = "";
                    vm.bCountDownFinish = true;
                    GetNextVideo("award");
                    _reportTimer?.Stop();
                    // For ads shorter than 30 seconds the countdown end is the switch point to the
                    // card; longer ads switch in VideoElement_MediaEnded. Control work is
                    // marshalled because this code runs on the timer thread.
                    if (vm.iDuration < 30)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            VideoElement.Pause();
                        });
                        vm.bMeidaFinish = true;
                        vm.bAnimationFinish = false;
                        Helper.InvokeOnUIAsync(() =>
                        {
                            ClearAnimation();
                        });
                        vm.iAnimationStartTime = 2;
                        vm.OpenLiveRoomSound();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }


        /// <summary>
        /// Puts the ad into its finished, failed state. Countdown and media flags become true, the
        /// award is set to AwardFail, and bRequesting is cleared so GetNextVideo can send again.
        /// The media is released on the UI thread because callers may be on other threads.
        /// </summary>
        private void OnPlayVideoFail(string Message)
        {
            if (vm == null)
            {
                return;
            }
            vm.bRetainVis = true;
            vm.bCountDownFinish = true;
            vm.bMeidaFinish = true;
            vm.eAwardSuccess = TreasureBoxRewardType.AwardFail;
            vm.bRequesting = false;
            LogHelper.LogError("视频激励商业广告信息：" + Message);
            vm._bLoadTimeOut = true;

            Helper.InvokeOnUIAsync(() =>
            {
                VideoElement.Source = null;
                VideoElement.Close();
            });
            vm.OpenLiveRoomSound();
        }

        #endregion

        #region IAdv / 回调

        /// <summary>
        /// 切子频道
        /// </summary>
        public void BeginLivingChanged(BeginLiving msg)
        {
            PlayFinish();
        }

        /// <summary>
        /// 关闭上报
        /// </summary>
        public void CloseReport()
        {
            bool isSecondBussiness;
            string strAdStyle;
            UpadatePlayProgress();

            // 视频阶段试，需要区分
            isSecondBussiness = false;
            if (!vm.bMeidaFinish)
            {
                var playAmsJson = new PlayAmsJson(vm.iBt.ToString(), vm.iPlayProgress.ToString(),
                                                  vm.iBf.ToString(),
                                                  "0", "0", "11", "4");

                vm.sPlayAmsJson = JsonSerializer.Serialize(playAmsJson);
                isSecondBussiness = true;
            }
            else
            {
                vm.sPlayAmsJson = "";
                isSecondBussiness = false;
            }

            vm.iCurrentProgress = 100 * 2;

            strAdStyle = "";
            if (!vm.bMeidaFinish)
            {
                strAdStyle = $"video{vm.iThisRound}";
            }
            else
            {
                strAdStyle = $"card{vm.iThisRound}";
            }

            vm.ReportTrack(ETrackType.Close, isSecondBussiness, new NewHsReportInfo
            {
                AdStyle = strAdStyle,
                AdClickArea = "",
                CloseType = "close"
            });
        }


        /// <summary>
        /// 播放结束停止计时
        /// </summary>
        public void PlayFinish()
        {
            try
            {
                vm.OpenLiveRoomSound();

                vm.bRetainVis = false;
                vm.iAnimationStartTime = 2; //广告播放完毕或倒计时结束(除券、SDK)，关闭置灰，按文案下发模式重新计算启播时间

                Helper.InvokeOnUIAsync2(() =>
                {
                    try
                    {
                        this._isClosed = true;
                        Clear();
                        AdvertiseViewModel.Instance.mAdvertiseSet.Remove("TreasureBox");
                        AdvertiseViewModel.Instance.SetZeroAsOwner(this);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
                    }
                    finally
                    {
                        //关闭
                        this.Close();
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            try
            {
                bMediaOpen = false;
                _reportTimer?.Stop();
                _timeoutTick = 0;
                _bVideoFileExists = false;
                VideoElement.Stop();
                VideoElement.Source = null;
                vm.bPlayFinish = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// 视频铺满图片
        /// </summary>
        public void FullWndVideo()
        {
            
        }

        /// <summary>
        /// 暂停视频播放
        /// </summary>
        public void PauseVideo()
        {

            VideoElement.Pause();
            _reportTimer?.Stop();
            vm.bRetainVis = true;
            //视频未播放完毕的情况下，需要区分关闭事件类型
            if (!vm.bCountDownFinish)
            {
                UpadatePlayProgress();
                // The payload is built before iBf and iBt change, so it reports the segment that
                // just ended. iBt then moves to the current progress so a resumed segment starts
                // from there. For example, iBt 0 and progress 12000 report bt 0, and iBt becomes
                // 12000.
                var playAmsJson = new PlayAmsJson(vm.iBt.ToString(), vm.iPlayProgress.ToString(),
                                                  vm.iBf.ToString(),
                                                  "0", "0", "11", "3");

                vm.iBf = 0;
                vm.iBt = vm.iPlayProgress;
                vm.sPlayAmsJson = JsonSerializer.Serialize(playAmsJson);
                vm.iCurrentProgress = 100 * 2;
                vm.ReportTrack(ETrackType.Play, true);
            }
        }

        /// <summary>
        /// The ad may end when no rounds are configured (iRoundMax 0), the round is past the
        /// maximum, or the countdown is done. Otherwise the click only pauses the ad.
        /// </summary>
        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //倒计时结束或红包是最后一个后上报和关闭
                if (vm.iRoundMax == 0 || vm.iRound > vm.iRoundMax || vm.bCountDownFinish)
                {
                    CloseReport();
                    PlayFinish();
                }
                else
                {
                    PauseVideo();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// 声音控制
        /// </summary>
        private void Mute_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                exchangeMuteButton();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        public void updateMuteButton()
        {
            // Mute wins when the flag is set or the system output is zero; otherwise the video
            // volume follows SoundOutput. The icon path is switched to match.
            if (vm.bVolumeMute || vm.SoundInfo.SoundOutput == 0)
            {
                VideoElement.Volume = 0;
                vm.bVolumeMute = true;
                vm.sVolumePath = "/SeldaNo;Component/Resources/volumeMute.png";
                return;
            }
            VideoElement.Volume = vm.SoundInfo.SoundOutput;
            vm.bVolumeMute = false;
            vm.sVolumePath = "/SeldaNo;Component/Resources/volumeOpen.png";
        }

        /// <summary>
        /// Toggles mute, except that a zero system output always forces the muted state, so the
        /// user cannot unmute into silence.
        /// </summary>
        public void exchangeMuteButton()
        {
            if (vm.SoundInfo.SoundOutput == 0)
            {
                VideoElement.Volume = 0;
                vm.bVolumeMute = true;
                vm.sVolumePath = "/SeldaNo;Component/Resources/volumeMute.png";
                return;
            }
            if (vm.bVolumeMute)//静音按钮
            {
                VideoElement.Volume = vm.SoundInfo.SoundOutput;
                vm.bVolumeMute = false;
                vm.sVolumePath = "/SeldaNo;Component/Resources/volumeOpen.png";
                return;
            }
            VideoElement.Volume = 0;
            vm.bVolumeMute = true;
            vm.sVolumePath = "/SeldaNo;Component/Resources/volumeMute.png";
        }

        /// <summary>
        /// 打开连接
        /// </summary>
        public async void JumpToUrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (vm.iLocalType == MediaAdvLocalType.QR_Scan || string.IsNullOrEmpty(vm.sLandingUrl))
            {
                return;
            }
            // 数据为空，则返回
            if (string.IsNullOrEmpty(vm.sThisLandingUrl))
            {
                return;
            }
            e.Handled = true;
            WinApi.SetFocus(SeldaNo.Advertisement.ViewModel.AdvertiseViewModel.Instance.GetMainWindow());
            await Task.Delay(200);

            // 统一计算进度
            UpadatePlayProgress();

            bool bSecondBusiness = false;
            // A click from VideoFinishPage is reported without the second-business flag; any other
            // sender is reported with it.
            if (sender is VideoFinishPage)
            {
                bSecondBusiness = false;
            }
            else
            {
                bSecondBusiness = true;
            }

            string sAdClickArea = ((sender as FrameworkElement).Tag).ToString();
            string sAdStyle = "";
            if (!vm.bMeidaFinish)
            {
                sAdStyle = $"video{vm.iThisRound}";
            }
            else
            {
                sAdStyle = $"card{vm.iThisRound}";
            }

            vm.sPlayAmsJson = "";
            vm.ReportTrack(ETrackType.Click, bSecondBusiness, new NewHsReportInfo
            {
                AdStyle = sAdStyle,
                AdClickArea = sAdClickArea,
                CloseType = ""
            });


            // 跳转到目标链接
            vm.AdvertiseLanding();
        }

        /// <summary>
        /// 点击跳转发送 预加载下一个广告
        /// </summary>
        public void GetNextVideo(string type)
        {
            try
            {
                if (vm.bRequesting)
                {
                    LogHelper.LogError("视频激励商业广告信息：正在请求，不要重复请求. type=click");
                    return;
                }
                vm.bRequesting = true;
                PrimaryProtocol header = new PrimaryProtocol();
                GetNextVedioReq req = new GetNextVedioReq();
                req.iMode = 5;
                req.lUId = FXService.Instance.lUid;
                req.sTaskId = vm.sTaskId;
                req.iRoundMax = vm.iRoundMax;
                req.iRound = vm.iRound;  //阶段播放次数
                req.sADuuid = vm.sId;
                req.sReqType = type;
                AppletClient.Instance.SendToServer(req, PrimaryPackType.kSecPackTypeAdvertiseVideo);
            }
            catch (Exception ex)
            {

                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// 播放下一个广告
        /// </summary>
        public void PlayNextVideo(string type)
        {
            try
            {
                if (vm.bDownloadingAdv)
                {
                    LogHelper.LogError("视频激励商业广告信息：正在下载广告，接受到新的广告数据");
                }
                // Set before any check. It is cleared below when the file is already cached, or by
                // DownloadFinish when the download completes.
                vm.bDownloadingAdv = true;
                if (vm.bRequesting)
                {
                    LogHelper.LogError("视频激励商业广告信息：正在请求，不要重复请求. type=" + type);
                    return;
                }
                //新数据为空，请求nextvideoReq
                if (string.IsNullOrEmpty(vm.sVideoUrl))
                {
                    GetNextVideo(type);
                    LogHelper.LogError("视频激励商业广告信息：sVideoUrl is empty. Request again to get adv info.");
                    return;
                }
                //#4.2 视频曝光20210730 卡片关闭埋点新增
                if (vm.bMeidaFinish && !string.IsNullOrEmpty(vm.sThisId))
                {
                    vm.ReportTrack(ETrackType.Close, false, new NewHsReportInfo
                    {
                        AdStyle = $"card{vm.iThisRound}",
                        AdClickArea = "",
                        CloseType = "autoclose"
                    }, false);
                }

                //存储当前阶段使用数据
                vm.bCountDownFinish = false;
                // The values are copied into the This* fields; the reports and click-throughs for
                // this round read those copies, so the pending fields can change without altering
                // this round.
                vm.bMeidaFinish = false;
                vm.iThisRound = vm.iRound;
                vm.sThisLandingUrl = vm.sLandingUrl;
                vm.ThisTrBoxLandingType = vm.TrBoxLandingType;
                vm.sThisSe = vm.sSe;
                vm.sThisTaskId = vm.sTaskId;
                vm.sThisId = vm.sId;
                vm.ThisElementId = vm.lElementId;
                vm.ThisTemplateId = vm.iTemplateId;
                vm.sThisTraceId = vm.sTraceId;
                vm.sThisIconUrl = vm.sIconUrl;
                vm.sThisBrand = vm.sBrand;
                vm.sThisTitle = vm.sTitle;
                vm.sThisActionTxt = vm.sActionTxt;
                vm.sThisAwardDesc = vm.sAwardDesc;
                vm.sThisQRCodeTips = vm.sQRCodeTips;
                vm.ThisQRImage = vm.QRImage;
                vm.iThisLocalType = vm.iLocalType;
                vm.sThisImageUrl = vm.sImageUrl;

                //显示前置广告图
                ForwardImageShow();

                //视频正式投放播放需要上报的信息
                UpadatePlayProgress();
                vm.sPlayAmsJson = "";
                vm.ReportTrack(ETrackType.Impression, true, new NewHsReportInfo
                {
                    AdStyle = $"video{vm.iThisRound}",
                    AdClickArea = "",
                    CloseType = ""
                });

                //先本地path后替换url，防止重复请求下载
                Uri uri = new Uri(vm.sVideoUrl);
                string dir = AdvertiseViewModel.GetResCacheRootDir();
                vm.sVideoLocalPath = Path.Combine(dir, Path.GetFileName(uri.AbsolutePath));
                if (!File.Exists(vm.sVideoLocalPath))
                {
                    LogHelper.LogInfo($"视频激励商业广告信息：uri:" + uri.AbsolutePath + ", localpath:" + vm.sVideoLocalPath);
                    AdvertiseViewModel.DownLoadResource(vm.sVideoUrl, vm.sVideoLocalPath, "mp4", "TreasureBox");
                }
                else
                {
                    vm.bDownloadingAdv = false;
                }

                LogHelper.LogInfo($"视频激励商业广告信息：PlayNextVideo");
                bMediaOpen = false; //在视频开始后置位，用于点击广告时宽数据监测
                // The source is assigned only when the file is ready. Otherwise PlayVideo assigns
                // it on a later poll, after DownloadFinish has cleared the flag.
                if (!vm.bDownloadingAdv)
                {
                    VideoElement.Stop();
                    VideoElement.Source = null;
                    VideoElement.Source = new Uri(vm.sVideoLocalPath);
                }

                // The rewarded countdown is capped at 30 seconds. Longer videos keep playing after
                // it ends until VideoElement_MediaEnded.
                if (vm.iDuration > 30)
                {
                    vm.iLastVideoDuration = 30;
                }
                else
                {
                    vm.iLastVideoDuration = vm.iDuration;
                }

                _iFailTime = 0;
                bCanPlayVideo = true;
                // The first poll runs 200 ms after this call; later retries come from PlayVideo
                // itself.
                DelayTaskHelp.Instance.AddTask(200, o =>
                {
                    PlayVideo();
                });

            }
            catch (Exception ex)
            {

                OnPlayVideoFail(ex.ToString());
            }
        }

        /// <summary>
        /// 开始视频播放
        /// </summary>
        private void PlayVideo()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if(!bCanPlayVideo)
                    {
                        return;
                    }
                    //当视频未缓存成功，需延时播放
                    if (!bMediaOpen)
                    {
                        if (!vm.bDownloadingAdv)
                        {
                            VideoElement.Stop();
                            VideoElement.Source = null;
                            VideoElement.Source = new Uri(vm.sVideoLocalPath);
                        }

                        ++_iFailTime;
                        if (_iFailTime > _preAllocateItemCount)
                        {
                            // 加载失败，按纯卡片策略处理
                            LogHelper.LogError("视频激励商业广告信息：初始化失败，播放失败");
                            OnPlayVideoFail(string.Format($"VideoElement iFailTime={_iFailTime}, sVideoUrl={vm.sVideoUrl}"));
                            return;
                        }

                        DelayTaskHelp.Instance.AddTask(secondTick, o =>
                        {
                            PlayVideo();
                        });
                    }
                    else
                    {
                        // The element stays hidden while the state is reset, then becomes visible
                        // again below.
                        this.VideoElement.Visibility = Visibility.Hidden;

                        if (null != vm.vAwardOld)
                        {
                            vm.vAwardOld.Clear();
                        }

                        // Copies the current award list into vAwardOld as it stands at the start
                        // of this playback.
                        foreach (var itera in vm.vAward)
                        {
                            vm.vAwardOld.Add(itera);

                        }
                        vm.bCountDownFinish = false;
                        vm.bMeidaFinish = false;
                        vm.bAnimationFinish = false;
                        ClearAnimation();
                        vm.iCurrentProgress = 300;
                        vm.iPlayProgress = 0;
                        _lastBoxCount = 0;
                        _progeress = 25;
                        this.VideoElement.Visibility = Visibility.Visible;
                        // The thresholds are tick counts. For a 30-second video they are 75, 150,
                        // 225 and 270; the 100 mark uses 90 percent, so it fires before the video
                        // ends.
                        _playProgressList[25] = (int)(vm.iDuration * secondTick * 0.25 / _lastBoxTimeTick); //25 %
                        _playProgressList[50] = (int)(vm.iDuration * secondTick * 0.5 / _lastBoxTimeTick); //50
                        _playProgressList[75] = (int)(vm.iDuration * secondTick * 0.75 / _lastBoxTimeTick);//75
                        _playProgressList[100] = (int)(vm.iDuration * secondTick * 0.9 / _lastBoxTimeTick);//100 修正避免出现结束

                        // The keys are tick counts (0, 30, 100), and the values are the seconds
                        // OnReportTimer adds to 400.
                        vm.vFirstPlayReportTime = new Dictionary<int, int>()
                        {
                            {0 / _lastBoxTimeTick, 0},
                            {3000 / _lastBoxTimeTick, 3},
                            {10000 / _lastBoxTimeTick, 10}
                        };

                        // Starts the first watched segment at 0 with iBf set to 1, and reports the
                        // start with progress code 300.
                        vm.iBf = 1;
                        vm.iBt = 0;
                        vm.iCurrentProgress = 300;
                        vm.sPlayAmsJson = "";

                        vm.ReportTrack(ETrackType.Play);

                        // While the retain view is visible the countdown is not started.
                        if (!vm.bRetainVis)
                        {
                            BeginCountDown();
                        }

                        BeginAnimation();
                    }

                }
                catch (Exception ex)
                {
                    LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
                }
            });


        }

        /// <summary>
        /// 更新播放进度
        /// </summary>
        public void UpadatePlayProgress()
        {

            vm.iPlayProgress = _lastBoxCount * _lastBoxTimeTick;
        }

        #endregion

        /// <summary>
        /// For the two QR ad types, moving the mouse while the video plays sets the card animation
        /// delay to zero, so the next Card_Animation starts at once.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (!vm.bMeidaFinish)
                {
                    if (vm.iLocalType == MediaAdvLocalType.QR_Scan || vm.iLocalType == MediaAdvLocalType.QR_ClickScan)
                    {
                        vm.iAnimationStartTime = 0; //移动取消卡片倒计时
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds two animations to the shared storyboard and starts it. The detail card's margin
        /// slides to (0,0,10,10) over 0.7 seconds after beginTime seconds, and when it completes it
        /// sets bAnimationFinish. The detail button fades from 1 to 0 over 0.3 seconds, starting 3
        /// seconds in.
        /// </summary>
        private void Card_Animation(int beginTime)
        {
            try
            {
                SplineThicknessKeyFrame animation = new SplineThicknessKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.7)),
                    Value = new Thickness(0, 0, 10, 10)
                };
                ThicknessAnimationUsingKeyFrames thicknessAnimation = new ThicknessAnimationUsingKeyFrames()
                {
                    BeginTime = TimeSpan.FromSeconds(beginTime),
                    Duration = new Duration(TimeSpan.FromSeconds(0.7))
                };

                thicknessAnimation.KeyFrames.Add(animation);

                thicknessAnimation.Completed += detaiMargin_Completed;

                storyboard.Children.Add(thicknessAnimation);
                Storyboard.SetTarget(thicknessAnimation, detailCard.detailStack);
                Storyboard.SetTargetProperty(thicknessAnimation, new PropertyPath("Margin"));

                DoubleAnimation doubleAnimation = new DoubleAnimation()
                {
                    From = 1,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromSeconds(0.3)),
                    BeginTime = TimeSpan.FromSeconds(3)
                };

                storyboard.Children.Add(doubleAnimation);

                Storyboard.SetTarget(doubleAnimation, detailButton);

                Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("Opacity"));

                storyboard.Begin();
            }
            catch (Exception ex)
            {

                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        private void detaiMargin_Completed(object sender, EventArgs e)
        {

            vm.bAnimationFinish = true;
        }
        /// <summary>
        /// 清除动画
        /// </summary>
        private void ClearAnimation()
        {
            try
            {
                storyboard.Stop();
                storyboard.Children.Clear();

                detailCard.detailStack.BeginAnimation(Grid.MarginProperty, null);


                detailButton.BeginAnimation(Grid.OpacityProperty, null);
            }
            catch (Exception ex)
            {

                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// 前置图开始播放
        /// </summary>
        private void ForwardImageGrid_Animation()
        {
            ForwardImageStoryboard.Stop();
            ForwardImageStoryboard.Children.Clear();
            ForwardImageGrid.BeginAnimation(Grid.OpacityProperty, null);
            DoubleAnimation doubleAnimation = new DoubleAnimation()
            {
                From = 1,
                To = 0,
                Duration = new Duration(TimeSpan.FromSeconds(0.5))
            };
            ForwardImageStoryboard.Children.Add(doubleAnimation);
            doubleAnimation.Completed += ForwardImageOpacityAnimation_Completed;
            Storyboard.SetTarget(doubleAnimation, ForwardImageGrid);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("Opacity"));

            ForwardImageStoryboard.Begin();
        }

        /// <summary>
        /// The held animation is removed before Opacity is set, because an active animation value
        /// would otherwise override the local value of 1.
        /// </summary>
        private void ForwardImageShow()
        {
            ForwardImageStoryboard.Stop();
            ForwardImageStoryboard.Children.Clear();
            ForwardImageGrid.BeginAnimation(Grid.OpacityProperty, null);
            ForwardImageGrid.Opacity = 1;
            ForwardImageGrid.Visibility = Visibility.Visible;
        }

        private void ForwardImageOpacityAnimation_Completed(object sender, EventArgs e)
        {
            ForwardImageGrid.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Copies the host geometry into the view model, then moves this window on the UI thread.
        /// The window stays centred over the video, keeps its size, and follows the tool window's
        /// topmost state.
        /// </summary>
        public void LocationChangedEvent(LocationChangedVideoPlayer msg)
        {
            try
            {
                if (_isClosed == true)
                {
                    return;
                }
                vm.iLeft = msg.iLeft;
                vm.iTop = msg.iTop;
                vm.iVideoWidth = msg.iWidth;
                vm.iVideoHeight = msg.iHeight;
                vm.bVideoPlayerVisible = msg.bVideoPlayerVisible;
                vm.dpiScale = msg.dpiScale;
                Helper.InvokeOnUIAsync(() =>
                {
                    // Checked again because the window can close between queueing this work and
                    // running it.
                    if (_isClosed == true)
                    {
                        return;
                    }

                    try
                    {
                        _dDpiScale = vm.dpiScale;

                        double left = (vm.iLeft + 1d * (vm.iVideoWidth - vm.iWidth) / 2) * _dDpiScale;
                        double top = (vm.iTop + 1d * (vm.iVideoHeight - vm.iHeight) / 2) * _dDpiScale;

                        IntPtr windowUtilityCtrl = new WindowInteropHelper(this).EnsureHandle();

                        // Replaces the visibility taken from the message with a live check of the
                        // tool window.
                        vm.bVideoPlayerVisible = User32.IsWindowVisible(SeldaNo.Advertisement.ViewModel.AdvertiseViewModel.Instance.GetToolWindow());

                        // When the tool window is topmost, this window is also made topmost,
                        // without activation or resizing.
                        if (User32.IsTopmost(SeldaNo.Advertisement.ViewModel.AdvertiseViewModel.Instance.GetToolWindow()))
                        {
                            User32.SetWindowPos(windowUtilityCtrl, HWND_TOPMOST, (int)left, (int)top, vm.iWidth, vm.iHeight,
                                              (uint)(User32.SetWindowPosFlags.DoNotActivate | User32.SetWindowPosFlags.IgnoreResize));
                            Topmost = true;
                        }

                        else
                        {
                            // The default flags ignore z-order, so outside the first play and
                            // outside iWndMode 0 the window is only moved. On the first play it
                            // goes directly behind the tool window in the z-order; in iWndMode 0
                            // it goes directly behind the top window.
                            UInt32 Flags = (uint)(User32.SetWindowPosFlags.DoNotChangeOwnerZOrder | User32.SetWindowPosFlags.DoNotActivate | User32.SetWindowPosFlags.IgnoreZOrder | User32.SetWindowPosFlags.IgnoreResize);
                            IntPtr windowUtilityInsertCtrl = IntPtr.Zero;
                            if (msg.bFirstTimePlay)
                            {
                                windowUtilityInsertCtrl = SeldaNo.Advertisement.ViewModel.AdvertiseViewModel.Instance.GetToolWindow();
                                Flags = ((uint)User32.SetWindowPosFlags.DoNotChangeOwnerZOrder | (uint)User32.SetWindowPosFlags.DoNotActivate | (uint)User32.SetWindowPosFlags.IgnoreResize);
                            }
                            else
                            {
                                if (vm.iWndMode == 0)
                                {
                                    Flags = ((uint)User32.SetWindowPosFlags.DoNotChangeOwnerZOrder | (uint)User32.SetWindowPosFlags.DoNotActivate | (uint)User32.SetWindowPosFlags.IgnoreResize);
                                }
                                windowUtilityInsertCtrl = SeldaNo.Advertisement.ViewModel.AdvertiseViewModel.Instance.GetTopWindow();
                            }

                            // The owner follows the window mode: the top window in mode 0, the
                            // tool window otherwise.
                            if (vm.iWndMode == 0)
                            {

                                SeldaNo.Advertisement.ViewModel.AdvertiseViewModel.Instance.SetTopWndAsOwner(this);
                            }
                            else
                            {
                                SeldaNo.Advertisement.ViewModel.AdvertiseViewModel.Instance.SetToolWndAsOwner(this);
                            }

                            // With IgnoreResize set, the width and height arguments are not
                            // applied; only the position changes, plus the z-order where the flags
                            // allow it.
                            User32.SetWindowPos(windowUtilityCtrl, windowUtilityInsertCtrl, (int)left, (int)top, vm.iWidth, vm.iHeight,
                                                      Flags);
                            Topmost = false;
                        }


                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.ToString()??"");
                    }
                });


            }
            catch (Exception ex)
            {

                LogHelper.LogError("视频激励商业广告信息：" + ex.ToString());
            }
        }

        private enum DiyPlayType
        {
            //下发类型不一样，临时替换
            diy_null = 0,
            diy_video = 1,
            diy_staticImg = 2
        }

    }
}
