/*
 * Drives a home-page feed card that shows one advertisement, either a static image or a cached
 * video, and reports its impression, play, click and close events through the bound
 * AdvertiseModel. UpdateDataContext supplies the model. StartAdvertise resolves the video to a
 * local cache file, starting a download and resuming from DownloadFinish when it is missing.
 * PlayNextMedia and PlayMedia wait for the media to open, then seed the progress thresholds that
 * the 100 ms report timer checks box by box. Visibility changes, scrolling and the close button
 * stop, pause or tear down playback through Clear and PlayFinish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using Zenterix.HomePage2.Model;
using Zenterix.HomePage2.ViewModel;
using Zenterix.MediaPlay.ViewModel;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Tools;
using BelvaTra.UI;
using VelreNex.TeldaTix;

namespace Zenterix.HomePage2.View
{
    public partial class AdvMediaCard : UserControl
    {
        public const int _timeTick = 60;
        public const int _preAllocateItemCount = 20;
        public const int _preAllocateImgCount = 10;
        public const int _preAllocateTxtCount = 10;

        public int _timeoutTick = 0;
        Timer _reportTimer = null;
        private int _lastBoxCount = 0;
        /// <summary>
        /// Interval of the report timer in milliseconds; each timer tick counts as one "box", so 10
        /// boxes make one second.
        /// </summary>
        private int _lastBoxTimeTick = 100;
        private int _second = 1000;
        /// <summary>
        /// Percent key of the next quartile report to send (25, 50, 75 or 100); it returns to 25
        /// after 100.
        /// </summary>
        private int _progeress = 25;
        /// <summary>
        /// Maps a quartile percent to the box count at which that quartile is reported; PlayMedia
        /// rebuilds it for every play round.
        /// </summary>
        private Dictionary<int, int> _playProgressList = new Dictionary<int, int>();
        /// <summary>
        /// Maps a box count to the second it stands for (0, 3 and 10 seconds); only used while the
        /// model's iReaptTime is 0.
        /// </summary>
        private Dictionary<int, int> _vFirstPlayReportTime = new Dictionary<int, int>();

        private int MaxPlayCount = 5;
        private AdvertiseModel vm = null;
        /// <summary>
        /// Set while the video is being located or downloaded; BeginAnimation will not start video
        /// playback while it is set.
        /// </summary>
        private bool bReqingAdv = false;
        /// <summary>
        /// Time of the last accepted PlayNextMedia call, used to drop calls closer than 200 ms; the
        /// default value lets the first call through.
        /// </summary>
        DateTime currentTime = new DateTime();
        /// <summary>
        /// Gate for playback: cleared when the card becomes hidden and set again before playing, so
        /// delayed PlayMedia retries stop once it is false.
        /// </summary>
        private bool bCanPlayVideo = false;
        /// <summary>
        /// Number of PlayMedia attempts that found the video not yet opened; reset whenever a new
        /// play round starts.
        /// </summary>
        int iFailTime = 0;

        enum DiyPlayType
        {
            diy_null = 0,
            diy_video = 1,
            diy_staticImg = 2,
        }

        public bool _isUseSoftwareRender = false;

        private Storyboard storyboard = new Storyboard();
        private Storyboard advboard = new Storyboard();

        public AdvMediaCard()
        {
            InitializeComponent();

            // Placeholder model for binding only; vm stays null until UpdateDataContext, so the
            // handlers that check vm do nothing before then.
            this.DataContext = new AdvertiseModel();
            this.Loaded += AdvMediaCard_OnLoaded;
            this.Unloaded += AdvMediaCard_Unloaded;
            this.IsVisibleChanged += AdvMediaCard_IsVisibleChanged;
        }

        public void UpdateDataContext(CardInfoItem data)
        {
            // The debug override is read only when this specific file exists; the lookup result
            // replaces MaxPlayCount unless it is -9999.
            if (File.Exists("C:\\huyatest1111.test"))
            {
                int iMaxPlayCount = HomePageVM.Instance.GetDebugValue("AdvMaxPlayCount");
                if (iMaxPlayCount != -9999)
                {
                    MaxPlayCount = iMaxPlayCount;
                }
            }

            // A request already in flight is only logged; the incoming model still replaces the
            // current one.
            if (bReqingAdv)
            {
                LogUtils.Log("Advertise", "信息流卡片广告信息（首页）：警告，正在请求广告，重复接受广告数据");
            }

            if (data != null && data.tAdvInfo != null)
            {
                this.DataContext = data.tAdvInfo;
                vm = data.tAdvInfo;
                // The card index feeds the "feedcard" AdStyle of every report and identifies the
                // card to deleteAdvCard.
                vm.iCardIndex = data.iIndexPos;
            }
        }

        void AdvMediaCard_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Each loaded card adds its own callback, so every card receives download
            // notifications.
            HomePageVM.Instance.downloadCallback -= DownloadFinish;
            // Removing before adding keeps one subscription even when the card is loaded several
            // times.
            HomePageVM.Instance.downloadCallback += DownloadFinish;
        }

        void AdvMediaCard_Unloaded(object sender, RoutedEventArgs e)
        {
            HomePageVM.Instance.downloadCallback -= DownloadFinish;
        }


        void AdvMediaCard_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {


            if (vm == null)
                return;

            // Visibility flips during a refresh, or within 200 ms of the last size change (Ticks /
            // 10000 gives milliseconds), are ignored so layout churn does not restart or stop the
            // ad.
            if (HomePageVM.Instance.bRefreshing ||
                (DateTime.Now.Ticks / 10000) - HomePageVM.Instance.lSizeChangeTick < 200)
            {
                return;
            }

            // Becoming hidden releases the video source and stops the report timer;
            // bCanPlayVideo=false also cancels pending PlayMedia retries.
            if ((bool)e.NewValue == false && (bool)e.OldValue == true)
            {
                if (vm.bVideoAdv)
                {
                    VideoElement.Stop();
                    VideoElement.Source = null;
                }

                bCanPlayVideo = false;
                _reportTimer?.Stop();
            }
            else if ((bool)e.NewValue == true && (bool)e.OldValue == false)
            {
                // Becoming visible restores the image cover and restarts without reports, so
                // showing the card again sends no second impression or play-start event.
                ImageAdv_ClearAnimation();
                bCanPlayVideo = true;
                StartAdvertise(false, false);
            }
        }

        private void DownloadFinish(string resId)
        {
            if (vm == null) return;

            string sUrl = vm.sVideoUrl;
            // The expected resource id is "HomePageAdv_" plus the MD5 of the video URL;
            // notifications for other ids, such as other cards' downloads, are ignored.
            string sMd5 = StringTools.GetStringMD5(ref sUrl);
            string sResId = "HomePageAdv_" + sMd5;
            if (resId == sResId)
            {
                bReqingAdv = false;
                if (Visibility == Visibility.Visible)
                {
                    LogUtils.Log("Advertise", "信息流卡片广告信息（首页）：视频下载成功，准备加载广告. " + sResId);
                    // bReport=true with bDownload=true reports play start but skips the
                    // impression, which the first StartAdvertise call sent before it started the
                    // download.
                    StartAdvertise(true, true);
                }
                else
                {
                    LogUtils.Log("Advertise", "信息流卡片广告信息（首页）：视频下载成功，但是不在Homepage了，不显示");
                }
            }
        }

        public void StartAdvertise(bool bReport = true, bool bDownload = false)
        {
            try
            {
                if (vm == null) return;
                // Resets the image cover to fully opaque on the UI thread, so the static image
                // shows until the video starts.
                Helper.InvokeOnUIAsync(() =>
                {
                    ImageAdvGrid.Visibility = Visibility.Visible;
                    ImageAdvGrid.BeginAnimation(Grid.OpacityProperty, null);
                    ImageAdvGrid.ClearValue(Grid.OpacityProperty);
                    ImageAdvGrid.Opacity = 1;
                    ImageAdvGrid.UpdateLayout();
                });

                if (bReqingAdv) LogUtils.Log("Advertise", "信息流卡片广告信息（首页）：警告，正在请求广告，重复接受广告数据");
                LogUtils.Log("Advertise", $"信息流卡片广告信息（首页）：视频准备播放, 卡片位置{vm.iCardIndex}");

                bReqingAdv = true;
                vm.bVideoReady = false;
                vm.bVideoPlay = false;

                // The impression is sent only on a fresh reported start, not when playback resumes
                // after a download or on re-show, and it resets progress and the extra JSON first.
                if (bReport && !bDownload)
                {
                    vm.iPlayProgress = 0;
                    vm.sPlayAmsJson = "";
                    NewHsReportInfo reportInfo = new NewHsReportInfo()
                    {
                        AdStyle = "feedcard" + vm.iCardIndex,
                        AdClickArea = "",
                        CloseType = ""
                    };
                    vm.ReportTrack(ETrackType.Impression, true, reportInfo);
                }

                if (!string.IsNullOrEmpty(vm.sVideoUrl))
                {
                    Uri uri = new Uri(vm.sVideoUrl);
                    // The cache root is resolved lazily once and then kept on the shared
                    // HomePageVM instance.
                    if (string.IsNullOrEmpty(HomePageVM.Instance.sResCacheRootDir))
                    {
                        HomePageVM.Instance.sResCacheRootDir = HomePageVM.GetResCacheRootDir();
                    }
                    // The cache file is named after the last segment of the URL path: a path
                    // ending in /v/clip.mp4 maps to clip.mp4 under the cache root.
                    string localpath = Path.Combine(HomePageVM.Instance.sResCacheRootDir, System.IO.Path.GetFileName(uri.AbsolutePath));
                    if (!File.Exists(localpath))
                    {
                        LogUtils.Log("Advertise", "信息流卡片广告信息（首页）：uri:" + uri.AbsolutePath + ",localpath:" + localpath);
                        // Returns with bReqingAdv still set; DownloadFinish clears it and calls
                        // StartAdvertise again when the matching download completes.
                        HomePageVM.DownLoadResource(vm.sVideoUrl, localpath, "mp4");
                        return;
                    }
                    vm.sLocalVideoUrl = localpath;
                }
                else
                {
                    vm.sLocalVideoUrl = "";
                    LogUtils.Log("Advertise", "信息流卡片广告信息（首页）：视频链接为空，为图片广告。");
                }

                //播放
                bReqingAdv = false;
                Helper.InvokeOnUIAsync(() =>
                {
                    LogUtils.Log("Advertise", $"信息流卡片广告信息（首页）：开始播放, firstPlay={vm.bFirstPlay}, videoUrl={vm.sVideoUrl}");

                    bCanPlayVideo = true;
                    PlayNextMedia(bReport);
                });
            }
            catch (Exception ex)
            {
                // Any failure, for example a video URL that new Uri cannot parse, clears the
                // request flag so later starts are not blocked.
                bReqingAdv = false;
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：" + ex.Message);
            }
        }

        void VideoElement_MediaOpened(object sender, System.Windows.RoutedEventArgs e)
        {
            LogUtils.Log("Advertise", "HomePage Open视频成功, source=" + vm.sLocalVideoUrl);
            // A freshly opened source restarts the loop count, and bVideoReady is the signal
            // PlayMedia polls for before it starts a play round.
            iPlayCount = 0;
            vm.bVideoReady = true;
            vm.bCountDownFinish = false;
        }

        void VideoElement_MediaEnded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each end rewinds to loop the video until it has ended MaxPlayCount times; with the
            // default of 5 the fifth end calls Clear instead of rewinding.
            iPlayCount++;
            if (iPlayCount >= MaxPlayCount)
            {
                LogUtils.Log("Advertise", $"信息流卡片广告信息（首页）：播放{MaxPlayCount}次后暂停");
                Clear();
                return;
            }
            VideoElement.Position = TimeSpan.Zero;
        }

        private int iPlayCount = 0;
        void VideoElement_MediaFailed(object sender, MediaExceptionEventArgs e)
        {
            LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：" + e.ToString());
        }

        /// <summary>
        /// Starts the visual side of a play round: applies volume, plays the video only when the
        /// card overlaps its ScrollViewer's viewport and otherwise pauses it, then fades out the
        /// image cover. Returns false only when an exception was caught.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                updateMuteButton();
                if (null != vm)
                {
                    if (vm.bVideoAdv && !bReqingAdv)
                    {
                        var scrollViewer = FindParent<ScrollViewer>(this);
                        if (IsAddInside(scrollViewer))
                        {
                            VideoElement.Play();
                        }
                        else
                        {
                            VideoElement.Pause();
                        }
                        LogUtils.Log("Advertise", $"信息流卡片广告信息（首页）：VideoElement.Play");
                        // Marked as playing even when the video was paused for being off-screen;
                        // OnEntryViewScrollOffsetChange resumes it when it scrolls into view.
                        vm.bVideoPlay = true;
                        ImageAdv_Animation();
                    }
                    else
                    {
                        // Image ads, and video ads still waiting on their file, keep the cover
                        // image fully shown.
                        ImageAdv_ClearAnimation();
                    }
                }
                else
                {
                    Clear();
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：" + ex.Message);
            }
            return false;
        }


        public void BeginCountDown()
        {
            try
            {
                // The timer is created once and reused; Stop then Start restarts the 100 ms
                // interval from zero for each play round.
                if (null == _reportTimer)
                {
                    _reportTimer = new Timer(_lastBoxTimeTick);
                    _reportTimer.Elapsed += OnReportTimer;
                    _reportTimer.AutoReset = true;
                }
                _reportTimer.Stop();
                _reportTimer.Start();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：" + ex.Message);
            }
        }

        /// <summary>
        /// Runs on a timer thread once per box. It sends the 0/3/10-second first-play reports, the
        /// quartile reports and the final countdown report, then stops itself when the countdown
        /// passes zero.
        /// </summary>
        void OnReportTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                // The check uses the box count before the increment, so the 0-second report fires
                // on the first tick and the 3 s and 10 s reports at boxes 30 and 100.
                if (vm.iReaptTime == 0 && _vFirstPlayReportTime.ContainsKey(_lastBoxCount))
                {
                    UpadatePlayProgress();
                    vm.sPlayAmsJson = "";
                    int iMinValue = 1000;
                    int iBoxCount = 0;
                    foreach (var item in _vFirstPlayReportTime)
                    {
                        // Chooses the key closest to the current box count; since the current
                        // count is itself a key, it resolves to that key.
                        int iNum = Math.Abs(_lastBoxCount - item.Key);
                        if (iNum < iMinValue)
                        {
                            iMinValue = iNum;
                            iBoxCount = item.Key;
                        }
                    }

                    // First-play progress codes are 400 plus the seconds: 400, 403 and 410.
                    vm.iCurrentProgress = 400 + _vFirstPlayReportTime[iBoxCount];
                    vm.ReportTrack(ETrackType.Play, false);
                }

                _lastBoxCount++;

                // Example with iDuration 20: the 25% report fires at box 50 (5 s) and the 100%
                // report at box 180, because the 100 key is seeded with 0.9 of the duration.
                if (_playProgressList.ContainsKey(_progeress) && _playProgressList[_progeress] == _lastBoxCount)
                {
                    UpadatePlayProgress();
                    vm.sPlayAmsJson = "";
                    vm.iCurrentProgress = _progeress;
                    vm.ReportTrack(ETrackType.Play, false);
                    _progeress += 25;
                    if (_progeress > 100)
                    {
                        _progeress = 25;
                    }
                }

                // One second of remaining duration is removed every 10 boxes; starting at 20 it
                // reaches -1 at box 210 (about 21 s), which triggers the final report.
                if (_lastBoxCount % 10 == 0) vm.iLastVideoDuration--;
                if (vm.iLastVideoDuration < 0)
                {
                    vm.iLastVideoDuration = 0;
                    UpadatePlayProgress();
                    // Final report of a countdown that ran out: lastbox "1" and result "3", sent
                    // with progress code 200, and bCountDownFinish set so a later PlayFinish does
                    // not count as a manual cancel.
                    var tagDic = new
                    {
                        bt = vm.iBt.ToString(),
                        playprograce = vm.iPlayProgress.ToString(),
                        bf = vm.iBf.ToString(),
                        lastbox = "1",
                        lastvideoduration = "0",
                        lastvideosource = "11",
                        result = "3"
                    };
                    vm.sPlayAmsJson = JsonSerializer.Serialize(tagDic);
                    vm.iCurrentProgress = 200;
                    vm.ReportTrack(ETrackType.Play, true);
                    vm.bCountDownFinish = true;
                    _reportTimer?.Stop();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：" + ex.Message);
            }
        }

        /// <summary>
        /// Gives up on the video: marks the countdown finished and the load as timed out, then
        /// stops playback and releases the media.
        /// </summary>
        private void OnPlayVideoFail()
        {
            vm.bCountDownFinish = true;
            vm.bLoadTimeOut = true;
            Clear();
            if (vm.bVideoAdv)
            {
                VideoElement.Source = null;
                VideoElement.Close();
            }
        }

        //NewHsReportInfo构造方法
        //AdStyle:feedcard{index}  index表示第几张数据卡，上报数据越详细越好
        //CloseType: 关闭按钮close无其他点击上报空字符串""

        /// <summary>
        /// PlayFinish
        /// </summary>
        public void PlayFinish(NewHsReportInfo hs, bool bClear = false)
        {
            // Reports the close. If the countdown had not finished, the close counts as a manual
            // cancel and carries lastbox "0" and result "4"; otherwise no extra JSON is sent.
            // bClear also tears playback down, while the default only stops the report timer.
            vm.bFirstPlay = false;
            UpadatePlayProgress();
            bool isCancelManually = false;
            if (!vm.bCountDownFinish)
            {
                var tagDic = new
                {
                    bt = vm.iBt.ToString(),
                    playprograce = vm.iPlayProgress.ToString(),
                    bf = vm.iBf.ToString(),
                    lastbox = "0",
                    lastvideoduration = "0",
                    lastvideosource = "11",
                    result = "4"
                };
                vm.sPlayAmsJson = JsonSerializer.Serialize(tagDic);
                isCancelManually = true;
            }
            else
            {
                vm.sPlayAmsJson = "";
                isCancelManually = false;
            }
            vm.iCurrentProgress = 200;

            vm.ReportTrack(ETrackType.Close, isCancelManually, hs);
            if (bClear)
            {
                Clear();
            }
            else
            {
                _reportTimer?.Stop();
            }
        }

        /// <summary>
        /// Returns the card to its idle state: clears the ready and play flags, stops the timer,
        /// restores the image cover and releases the video. It does nothing while no model is set.
        /// </summary>
        public void Clear()
        {
            try
            {
                if (null == vm) return;
                vm.bVideoReady = false;
                vm.bVideoPlay = false;
                _reportTimer?.Stop();
                ImageAdv_ClearAnimation();

                _timeoutTick = 0;

                if (null != vm && vm.bVideoAdv)
                {
                    VideoElement.Stop();
                    VideoElement.Source = null;
                    VideoElement.Close();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：" + ex.Message);
            }
        }

        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marked handled so the click does not bubble on to other mouse handlers.
            e.Handled = true;
            //关闭按钮也要上报
            try
            {
                NewHsReportInfo hs = new NewHsReportInfo()
                {
                    AdStyle = "feedcard" + vm.iCardIndex,
                    AdClickArea = "",
                    CloseType = "close"
                };
                // The close is reported before the card is removed, with playback torn down; the
                // index identifies which card HomePageVM deletes.
                PlayFinish(hs, true);
                HomePageVM.Instance.deleteAdvCard(vm.iCardIndex);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：" + ex.Message);
            }
        }

        public void updateMuteButton()
        {
            // Volume is applied to video ads only: 0 when muted, otherwise the shared sound level.
            if (false == vm.bVideoAdv)
            {
                return;
            }

            if (vm.bVolumeMute)
                VideoElement.Volume = 0;
            else
            {
                VideoElement.Volume = vm.SoundInfo.Sound;
            }
        }

        public void JumpToUrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // QR_Scan ads and ads without a landing URL do not react to clicks, and the event is
            // left unhandled for them.
            if (vm.iLocalType == MediaAdvLocalType.QR_Scan) return;
            if (string.IsNullOrEmpty(vm.sLandingUrl)) return;

            e.Handled = true;
            if (string.IsNullOrEmpty(vm.sLandingUrl)) return;
            vm.AdvertiseLanding();
            UpadatePlayProgress();

            // The clicked element's Tag names the click area; the value "button" is replaced with
            // the ad's action text before reporting.
            string sClickType = (sender as FrameworkElement).Tag.ToString();
            if (sClickType == "button")
            {
                sClickType = vm.sActionTxt;
            }

            vm.sPlayAmsJson = "";
            NewHsReportInfo hs = new NewHsReportInfo()
            {
                AdStyle = "feedcard" + vm.iCardIndex,
                AdClickArea = sClickType,
                CloseType = "",
            };

            vm.ReportTrack(ETrackType.Click, true, hs);
        }

        public void PlayNextMedia(bool bReport = true)
        {
            // Calls within 200 ms of the last accepted one are dropped; DateTime ticks divided by
            // 10000 give milliseconds.
            long lLastTick = currentTime.Ticks / 10000;
            if ((DateTime.Now.Ticks / 10000) - lLastTick < 200)
            {
                return;
            }
            currentTime = DateTime.Now;

            try
            {
                //处理视频
                if (vm.bVideoAdv && bCanPlayVideo && Visibility == Visibility.Visible)
                {
                    VideoElement.Source = new Uri(vm.sLocalVideoUrl);
                    // Restores the full countdown for the new round; OnReportTimer counts it down.
                    vm.iLastVideoDuration = vm.iDuration;   //每轮更新视频播放秒数
                    iFailTime = 0;
                    // The first PlayMedia attempt waits 500 ms to give the new source time to
                    // open.
                    DelayTaskHelp.Instance.AddTask(500, o => { PlayMedia(bReport); });
                }
                else if (false == vm.bVideoAdv)
                {
                    PlayMedia(bReport);
                }
            }
            catch (Exception ex)
            {
                OnPlayVideoFail();
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：PlayNextVideoFail " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread. While the video has not opened, it re-sets the source and retries
        /// every 1000 ms; the sixth attempt without MediaOpened calls OnPlayVideoFail. Once ready,
        /// it resets the progress state, seeds the report thresholds, optionally reports play start
        /// and starts the timer, then calls BeginAnimation.
        /// </summary>
        private void PlayMedia(bool bReport = true)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (!bCanPlayVideo) return;
                    if (vm.bVideoAdv && !vm.bVideoReady)
                    {
                        VideoElement.Source = new Uri(vm.sLocalVideoUrl);
                        iFailTime++;
                        if (iFailTime > 5)
                        {
                            OnPlayVideoFail();
                            iFailTime = 0;
                        }
                        else
                        {
                            DelayTaskHelp.Instance.AddTask(1000, o => { PlayMedia(bReport); });
                        }
                    }
                    else
                    {
                        // The video is hidden while the round's state is reset, then shown again
                        // for video ads only.
                        VideoElement.Visibility = Visibility.Hidden;

                        vm.bCountDownFinish = false;                //公共进度条

                        vm.iCurrentProgress = 300;
                        vm.iPlayProgress = 0;
                        _lastBoxCount = 0;
                        _progeress = 25;
                        if (vm.bVideoAdv)
                        {
                            VideoElement.Visibility = Visibility.Visible;
                        }
                        // Quartile thresholds in boxes are duration × 1000 × fraction / 100; for a
                        // 20 s video that gives 50, 100, 150 and 180 (the last uses 0.9).
                        _playProgressList[25] = (int)(vm.iDuration * _second * 0.25 / _lastBoxTimeTick);
                        _playProgressList[50] = (int)(vm.iDuration * _second * 0.5 / _lastBoxTimeTick);
                        _playProgressList[75] = (int)(vm.iDuration * _second * 0.75 / _lastBoxTimeTick);
                        _playProgressList[100] = (int)(vm.iDuration * _second * 0.9 / _lastBoxTimeTick);
                        // Keys 0, 30 and 100 boxes stand for 0, 3 and 10 seconds.
                        _vFirstPlayReportTime = new Dictionary<int, int>()
                        {
                            { 0 / _lastBoxTimeTick, 0 },
                            { _second * 3 / _lastBoxTimeTick, 3 },
                            { _second * 10 / _lastBoxTimeTick, 10 }
                        };

                        // Play-start is reported with progress code 300, and the timer-driven
                        // reports run only for reported starts; re-shows with bReport=false play
                        // without them.
                        if (bReport)
                        {
                            vm.iBf = 1;
                            vm.iBt = 0;
                            vm.iCurrentProgress = 300;
                            vm.sPlayAmsJson = "";
                            vm.ReportTrack(ETrackType.Play, false);
                            BeginCountDown();
                        }

                        BeginAnimation();
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：PlayNextVideoFail " + ex.ToString());
                }
            });
        }

        /// <summary>
        /// Elapsed play time in milliseconds from the box count: 37 boxes give 3700.
        /// </summary>
        public void UpadatePlayProgress()
        {
            vm.iPlayProgress = _lastBoxCount * _lastBoxTimeTick;
        }

        public void OnEntryViewScrollOffsetChange(object sender)
        {
            try
            {
                // The sender is expected to be the scrolling ScrollViewer; any other sender makes
                // IsAddInside false, which pauses the video.
                if (vm == null || sender == null) return;
                if (!vm.bVideoAdv || !bCanPlayVideo || Visibility != Visibility.Visible) return;
                if (IsAddInside(sender))
                {
                    // Only Pause and Open states are resumed, so a video that is already playing
                    // is not sent Play again.
                    if (VideoElement.state == Zenterix.MediaPlay.State.Pause || VideoElement.state == Zenterix.MediaPlay.State.Open)
                    {
                        VideoElement.Play();
                    }
                }
                else
                {
                    VideoElement.Pause();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：OnEntryViewScrollOffsetChange " + ex.ToString());
            }
        }

        /// <summary>
        /// True when any part of the card overlaps the viewport. The card's top-left is mapped into
        /// viewer coordinates: with ActualHeight 300 and Y = -250 the bottom edge is at 50, so the
        /// card counts as inside, while Y = -350 is outside.
        /// </summary>
        private bool IsAddInside(object sender)
        {
            if (sender is ScrollViewer scrollViewer)
            {
                var transformer = TransformToAncestor(scrollViewer);
                Point position = transformer.Transform(new Point(0, 0));       //top,height
                if (position.Y + ActualHeight < 0 || position.Y > scrollViewer.ViewportHeight)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks up the visual tree starting at the parent, so the child itself is never returned,
        /// and returns the nearest ancestor of type T or null at the root.
        /// </summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            if (null == parentObject)
            {
                return null;
            }
            if (parentObject is T parent)
            {
                return parent;
            }
            else
            {
                return FindParent<T>(parentObject);
            }
        }

        private void Close_MouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true;

            if (vm == null)
            {
                return;
            }

            // Hovering the close button hides the QR code even while the pointer stays over the
            // card.
            vm.bShowQRCode = false;
        }

        private void Border_MouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true;

            if (vm == null)
            {
                return;
            }

            // Only the two QR types show the code on hover.
            if (vm.iLocalType == MediaAdvLocalType.QR_Scan || vm.iLocalType == MediaAdvLocalType.QR_ClickScan)
            {
                vm.bShowQRCode = true;
            }
        }

        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            amin.Visibility = Visibility.Visible;
            // The shared storyboard is stopped and emptied first so repeated hovers do not stack
            // animations; the overlay fades from 0 to 0.2 over 0.2 s.
            storyboard.Stop();
            storyboard.Children.Clear();

            DoubleAnimation animationOpa = new DoubleAnimation();
            animationOpa.From = 0;
            animationOpa.To = 0.2;
            animationOpa.Duration = TimeSpan.FromSeconds(0.2);
            storyboard.Children.Add(animationOpa);
            Storyboard.SetTarget(animationOpa, amin);
            Storyboard.SetTargetProperty(animationOpa, new PropertyPath(Grid.OpacityProperty));
            storyboard.Begin();
        }

        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            if (vm == null)
            {
                return;
            }

            vm.bShowQRCode = false;
            // Hides the hover overlay and drops its animation, matching what Border_MouseEnter set
            // up.
            amin.Visibility = Visibility.Hidden;
            storyboard.Stop();
            storyboard.Children.Clear();
        }

        /// <summary>
        /// 图片渐隐动画
        /// </summary>
        private void ImageAdv_Animation()
        {
            try
            {
                LogUtils.Log("Advertise", "信息流卡片广告信息（首页）：图片渐隐动画");
                // Fades the image cover from 1 to 0 over 0.5 s and then hides it, revealing the
                // video underneath; ImageAdv_ClearAnimation empties advboard and undoes this.
                ImageAdvGrid.Visibility = Visibility.Visible;

                DoubleAnimation animationOpa = new DoubleAnimation();
                animationOpa.From = 1;
                animationOpa.To = 0;
                animationOpa.Duration = TimeSpan.FromSeconds(0.5);
                animationOpa.Completed += delegate (object sender, EventArgs args) { ImageAdvGrid.Visibility = Visibility.Hidden; };
                advboard.Children.Add(animationOpa);
                Storyboard.SetTarget(animationOpa, ImageAdvGrid);
                Storyboard.SetTargetProperty(animationOpa, new PropertyPath(Grid.OpacityProperty));
                advboard.Begin();

            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：" + ex.ToString());
            }
        }

        private void ImageAdv_ClearAnimation()
        {
            try
            {
                // Removing the animation clock and the animated value first lets the local Opacity
                // of 1 take effect, because an active animation overrides local values.
                advboard.Stop();
                ImageAdvGrid.Visibility = Visibility.Visible;
                advboard.Children.Clear();
                ImageAdvGrid.BeginAnimation(Grid.OpacityProperty, null);
                ImageAdvGrid.ClearValue(Grid.OpacityProperty);
                ImageAdvGrid.Opacity = 1;
                ImageAdvGrid.UpdateLayout();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（首页）：" + ex.ToString());
            }
        }

    }
}
