/*
 * Shows one advertisement card in the live feed, either a static image or a video played from a
 * local cache, and sends impression, play, click and close tracking through the AdvertiseModel
 * held in vm. On Loaded the card subscribes to the shared LivesVM scroll and download callbacks,
 * takes vm from its LivingItem DataContext and calls StartAdvertise. StartAdvertise downloads a
 * missing video and returns, and DownloadFinish calls it again once the file is cached.
 * PlayNextMedia and PlayMedia then wait for the player to open, build the progress tables, start
 * the 100 ms report timer and fade out the cover image. Scrolling and visibility changes pause or
 * resume the video, and Clear or Unloaded stops the timer and releases the player.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using Zenterix.LivesPage.Model;
using Zenterix.LivesPage.ViewModel;
using Zenterix.MediaPlay;
using Zenterix.MediaPlay.ViewModel;
using VelreNex.TeldaTix;
using BelvaTra.Log;
using BelvaTra.Tools;
using BelvaTra.UI;

namespace Zenterix.LivesPage.Views
{
    /// <summary>
    /// 加载容器
    /// </summary>
    public partial class AdvMediaCard : UserControl
    {
        /// <summary>
        /// Kinds of card playback; none of the code shown here reads these values.
        /// </summary>
        private enum DiyPlayType
        {
            diy_null,
            diy_video,
            diy_staticImg,
        }

        public AdvMediaCard()
        {
            InitializeComponent();
            this.Loaded += AdvMediaCard_OnLoaded;
            this.Unloaded += AdvMediaCard_Unloaded;

            this.IsVisibleChanged += AdvMediaCard_IsVisibleChanged;
        }

        public const int _timeTick = 60;        // 播放视频时间轴定时总时长

        /// <summary>
        /// Reset to 0 by Clear and otherwise not read in this file.
        /// </summary>
        public int _timeoutTick = 1;

        public const int _preAllocateItemCount = 20;       // 预创建对象个数
        public const int _preAllocateImgCount = 10;       // 预创建对象个数
        public const int _preAllocateTxtCount = 10;       // 预创建对象个数

        /// <summary>
        /// Countdown timer, created lazily by BeginCountDown and dropped by Clear, so each new
        /// countdown starts with a fresh instance.
        /// </summary>
        private Timer _reportTimer;
        /// <summary>
        /// Timer interval in milliseconds; one tick is 100 ms, so 10 ticks make one second in every
        /// progress calculation below.
        /// </summary>
        private int _lastBoxTimeTick = 100;
        /// <summary>
        /// Ticks counted since PlayMedia reset it to 0; UpadatePlayProgress turns it into
        /// milliseconds played.
        /// </summary>
        private int _lastBoxCount = 0;
        /// <summary>
        /// Milliseconds per second, used to convert seconds of ad duration into timer ticks.
        /// </summary>
        private int _second = 1000;

        /// <summary>
        /// Maps a quartile percentage (25, 50, 75, 100) to the tick count at which that play
        /// progress is reported.
        /// </summary>
        private Dictionary<int, int> _playProgressList = new Dictionary<int, int>();
        /// <summary>
        /// Next quartile waiting to be reported; it steps 25, 50, 75, 100 and then wraps back to
        /// 25.
        /// </summary>
        private int _progeress = 25;

        private AdvertiseModel vm;
        /// <summary>
        /// Set while a start or download is in progress; it only triggers warning logs and blocks
        /// BeginAnimation from playing.
        /// </summary>
        private bool bReqingAdv = false;        //是否正在请求广告
        /// <summary>
        /// Gate for video playback, set when playback starts or the card becomes visible and
        /// cleared when it is hidden.
        /// </summary>
        private bool bCanPlayVideo = false;     //是否可以播放视频
        /// <summary>
        /// Records whether the report timer was running when the card was hidden, so it resumes on
        /// reshow only if it had been running.
        /// </summary>
        private bool bReportTimerPaused = false;
        /// <summary>
        /// Number of times PlayMedia has found the video not yet opened; reset by PlayNextMedia.
        /// </summary>
        private int iFailTime = 0;              //广告播放失败的次数

        public Boolean _isUseSoftwareRender = false;

        /// <summary>
        /// 卡片加载广告使用方法：
        /// 1、在Datacontext里设置Livingitem的tAdvInfo
        /// 2、调用StartAdvertise，启动播放广告
        /// 
        /// vm，AdvMediaCard创建后的一组属性：
        ///   bCountDownFinish为true时倒计时读完
        ///   bLoadTimeOut为true时广告加载超时
        /// </summary>
        private int iPlayCount = 0;
        /// <summary>
        /// Binds the card to an item only when it carries ad info; otherwise the previous
        /// DataContext and vm stay in place.
        /// </summary>
        public void UpdateDataContext(LivingItem data)
        {
            // When this local marker file exists, a debug value can override how many times the
            // video loops.
            if (File.Exists("C:\\huyatest1111.test"))
            {
                int iMaxPlayCount = Convert.ToInt32(LivesVM.Instance.GetDebugValue("AdvMaxPlayCount"));
                // A debug value of -9999 is skipped, leaving MaxPlayCount unchanged.
                if (-9999 != iMaxPlayCount)
                {
                    MaxPlayCount = iMaxPlayCount;
                }
            }

            if (bReqingAdv)
            {
                LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：警告，正在请求广告，重复接受广告数据", (int)LogLvl.Activity);
            }
            if (data != null)
            {
                if (data.tAdvInfo != null)
                {
                    this.DataContext = data;
                    this.vm = data.tAdvInfo;

                    // The card index is copied into vm because every report builds its AdStyle as
                    // "feedcard" plus this index.
                    vm.iCardIndex = data.iIndexPos;
                }
            }
        }
        void AdvMediaCard_OnLoaded(object sender, RoutedEventArgs e)
        {
            // These are shared callbacks on the shared LivesVM. Loading a card adds its handlers
            // alongside any other card's handlers.
            LivesVM.Instance.scCallback -= OnEntryViewScrollOffsetChange;
            LivesVM.Instance.scCallback += OnEntryViewScrollOffsetChange;
            LivesVM.Instance.downloadCallback -= DownloadFinish;
            LivesVM.Instance.downloadCallback += DownloadFinish;
            //设置卡片的数据信息对象
            UpdateDataContext(this.DataContext as LivingItem);

            //开始播放广告
            StartAdvertise();
        }

        /// <summary>
        /// Unsubscribes from the shared callbacks first, so a card with no ad still stops receiving
        /// scroll and download events.
        /// </summary>
        void AdvMediaCard_Unloaded(object sender, RoutedEventArgs e)
        {
            LivesVM.Instance.scCallback -= OnEntryViewScrollOffsetChange;
            LivesVM.Instance.downloadCallback -= DownloadFinish;
            if (vm == null)
                return;
            Clear();
        }

        /// <summary>
        /// 视频控件可见性发生变化时，判断是否需要播放视频。
        /// 当卡片不是可见状态的时候，暂停视频播放
        /// 当卡片变为可见状态时，播放视频
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AdvMediaCard_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Skipped entirely while LivesVM is refreshing, so a refresh does not pause or resume
            // the video.
            if (vm == null)
                return;

            if (LivesVM.Instance.bRefreshing)
                return;

            // Visible to hidden: pause the video, remember whether the countdown was running, then
            // stop it.
            if (!(Boolean)e.NewValue && (Boolean)e.OldValue)
            {
                if (vm.bVideoAdv)
                {
                    VideoElement.Pause();
                }
                bReportTimerPaused = _reportTimer != null && _reportTimer.Enabled;
                _reportTimer?.Stop();
                bCanPlayVideo = false;
            }
            else if ((Boolean)e.NewValue && !(Boolean)e.OldValue)
            {
                // 首页被遮挡然后重新显示的问题修改
                if (vm.bVideoAdv && (VideoElement.state == State.Paused || VideoElement.state == State.Complete))
                {
                    // Playback resumes only from Paused or Complete, so a video that is still
                    // loading is not started early.
                    VideoElement.Play();
                }
                if (bReportTimerPaused)
                {
                    _reportTimer?.Start();
                    bReportTimerPaused = false;
                }
                bCanPlayVideo = true;
            }
        }


        /// <summary>
        /// 下载资源后的回调
        /// </summary>
        /// <param name="resId"></param>
        void DownloadFinish(string resId)
        {
            // Called for every finished download in LivesVM; the resource id is rebuilt from vm's
            // own video URL to pick out this card's file.
            if (vm == null)
                return;
            string sUrlTemp = vm.sVideoUrl;
            // The id is "LivePageAdv_" plus the MD5 of the video URL, so only a download started
            // for the same URL matches.
            string sMd5 = StringTools.GetStringMD5(ref sUrlTemp);
            string resIdName = "LivePageAdv_" + sMd5;

            if (resId == resIdName)
            {
                bReqingAdv = false;

                // Restarts with bDownload true, which skips a second impression report; bReport
                // stays true, so play tracking and the countdown still start.
                if (Visibility == Visibility.Visible)
                {
                    LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：视频下载成功，准备加载广告", (int)LogLvl.Activity);
                    StartAdvertise(true, true);
                }
                else
                {
                    LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：视频下载成功，但是不在LivePage了，不显示广告", (int)LogLvl.Activity);
                }
            }
        }

        /// <summary>
        /// Resolves the ad media and starts playback; it runs on Loaded and again after a download,
        /// and that second pass has bDownload set to true.
        /// </summary>
        public void StartAdvertise(bool bReport = true, bool bDownload = false)
        {
            try
            {
                if (this.vm == null)
                    return;

                // Resets the cover image: removing the animation clears any earlier fade-out, so
                // the image is fully opaque again before playback.
                Helper.InvokeOnUIAsync(() =>
                {
                    this.ImageAdvGrid.Visibility = Visibility.Visible;
                    this.ImageAdvGrid.BeginAnimation(UIElement.OpacityProperty, null);
                    this.ImageAdvGrid.ClearValue(UIElement.OpacityProperty);
                    this.ImageAdvGrid.Opacity = 1.0;
                    ImageAdvGrid.UpdateLayout();                    
                });

                if (bReqingAdv)
                {
                    LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：警告，正在请求广告，重复接受广告数据", (int)LogLvl.Activity);
                }

                LogUtils.Log("Advertise", $"信息流卡片广告信息（品类）：视频准备播放, 卡片位置{vm.iCardIndex}", (int)LogLvl.Activity);
                bReqingAdv = true;

                vm.bVideoReady = false;
                vm.bVideoPlay = false;

                // The impression is reported only on a first start, not on the restart after a
                // download, and play progress and AMS JSON are reset here.
                if (bReport && !bDownload)
                {
                    vm.iPlayProgress = 0;
                    vm.sPlayAmsJson = "";
                    vm.ReportTrack(ETrackType.Impression, true, new NewHsReportInfo() { AdStyle = "feedcard" + vm.iCardIndex, AdClickArea = "", CloseType = "" }, true);
                }

                if (!String.IsNullOrEmpty(vm.sVideoUrl))
                {
                    // A malformed URL throws here; the catch below resets bReqingAdv and logs the
                    // error.
                    Uri uri = new Uri(vm.sVideoUrl);
                    if (String.IsNullOrEmpty(LivesVM.Instance.sResCacheRootDir))
                    {
                        LivesVM.Instance.sResCacheRootDir = LivesVM.GetResCacheRootDir();
                    }
                    string sFileName = Path.Combine(LivesVM.GetResCacheRootDir(), Path.GetFileName(uri.AbsolutePath));

                    // The cache file is named after the last path segment of the URL, e.g.
                    // ".../a/clip.mp4" becomes clip.mp4 in the cache root.
                    if (!System.IO.File.Exists(sFileName))
                    {
                        LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：uri:" + uri.AbsolutePath + ",localpath:" + sFileName, (int)LogLvl.Activity);
                        LivesVM.DownLoadResource(vm.sVideoUrl, sFileName, "mp4");
                        // Returns with bReqingAdv still set; DownloadFinish clears it and restarts
                        // once the file arrives.
                        return;
                    }
                    else
                    {
                        vm.sLocalVideoUrl = sFileName;
                    }
                }
                else
                {
                    // An empty video URL means an image ad, so no local video path is used.
                    bReqingAdv = false;
                    vm.sLocalVideoUrl = "";
                    LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：接收到图片广告。", (int)LogLvl.Activity);
                }
                bReqingAdv = false;

                // Playback starts through the UI dispatcher, and bCanPlayVideo is set there so
                // PlayMedia's gate passes.
                Helper.InvokeOnUIAsync(() =>
                {
                    LogUtils.Log("Advertise", $"信息流卡片广告信息（品类）：开始播放广告, firstPlay={vm.bFirstPlay}, videoUrl={vm.sVideoUrl}", (int)LogLvl.Activity);
                    bCanPlayVideo = true;
                    PlayNextMedia(bReport);
                });

            }
            catch (Exception err)
            {
                bReqingAdv = false;
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：" + err.Message);
            }
        }

        /// <summary>
        /// Marks the video as opened, which lets PlayMedia stop retrying and start the countdown,
        /// and resets the loop counter.
        /// </summary>
        private void VideoElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            if (vm == null)
                return;
            //视频打开成功
            LogUtils.Log("Advertise", "LivePage Open视频成功, source=" + vm.sLocalVideoUrl, (int)LogLvl.Activity);

            iPlayCount = 0;
            vm.bVideoReady = true;
            vm.bCountDownFinish = false;

        }

        /// <summary>
        /// Number of times the video may end before the card is cleared; default 5 and can be
        /// changed by the debug override.
        /// </summary>
        private int MaxPlayCount = 5;
        private void VideoElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            // With MaxPlayCount 5, the 1st to 4th endings rewind to the start and the 5th ending
            // calls Clear.
            iPlayCount++;
            if (iPlayCount >= MaxPlayCount)
            {
                LogUtils.Log("Advertise", $"信息流卡片广告信息（品类）：播放{MaxPlayCount}次后暂停", (int)LogLvl.Activity);
                Clear();
                return;
            }
            VideoElement.Position = TimeSpan.Zero;
        }
        private void VideoElement_MediaFailed(object sender, MediaExceptionEventArgs e)
        {
            LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：" + e.ToString());
        }

        /// <summary>
        /// Applies the volume, then for a video ad plays or pauses based on the nearest
        /// ScrollViewer's viewport and fades the cover image to reveal the video; image ads keep
        /// the cover. Returns false only if an exception was caught.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                updateMuteButton();
                if (vm != null)
                {
                    if (vm.bVideoAdv
                        && !bReqingAdv)
                    {
                        // IsAddInside returns false when no ScrollViewer ancestor is found, so the
                        // video stays paused.
                        ScrollViewer entyr = FindParent<ScrollViewer>(this);
                        if (IsAddInside(entyr))
                        {
                            VideoElement.Play();
                        }
                        else
                        {
                            VideoElement.Pause();
                        }
                        LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：VideoElement.Play");
                        vm.bVideoPlay = true;
                        ImageAdv_Animation();
                    }
                    else
                    {
                        ImageAdv_ClearAnimation();
                    }
                }
                else
                {
                    Clear();
                }
                return true;
            }
            catch (Exception err)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：" + err.Message);
            }
            return false;
        }

        /// <summary>
        /// 启动倒计数开始播放（视频时间结束了再进行计时）
        /// </summary>
        public void BeginCountDown()
        {
            try
            {
                if (_reportTimer == null)
                {
                    // AutoReset keeps the timer firing every 100 ms until it is stopped; Elapsed
                    // is raised on a thread-pool thread, not the UI thread.
                    _reportTimer = new Timer(_lastBoxTimeTick);
                    _reportTimer.Elapsed += OnReportTimer;
                    _reportTimer.AutoReset = true;
                }
                // Stop and then Start restarts the interval, even on a reused timer.
                _reportTimer.Stop();
                _reportTimer.Start();
            }
            catch (Exception err)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：" + err.Message);
            }
        }

        /// <summary>
        /// Runs every 100 ms and handles three things: first-play reports at fixed times, quartile
        /// progress reports, and a per-second countdown that sends the final play report.
        /// </summary>
        private void OnReportTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    _reportTimer?.Stop();
                    return;
                }
                // First-play reports are sent only when iReaptTime is 0, at ticks 0, 30 and 100 (0
                // s, 3 s and 10 s).
                if (vm.iReaptTime == 0)
                {
                    // 检查首播上报时间点
                    if (vm.vFirstPlayReportTime.ContainsKey(_lastBoxCount))
                    {
                        UpadatePlayProgress();
                        vm.sPlayAmsJson = "";

                        // 查找最近的关键帧
                        int minDelta = 1000;
                        int nearestIndex = 0;
                        // The tick count is already a key here, so the scan settles on that key
                        // with delta 0; e.g. at tick 30 the progress becomes 400 + 3 = 403.
                        foreach (KeyValuePair<int, int> kv in vm.vFirstPlayReportTime)
                        {
                            int delta = Math.Abs(_lastBoxCount - kv.Key);
                            if (delta < minDelta)
                            {
                                minDelta = delta;
                                nearestIndex = kv.Key;
                            }
                        }
                        vm.iCurrentProgress = 400 + vm.vFirstPlayReportTime[nearestIndex];
                        vm.ReportTrack(ETrackType.Play, false, null, true);
                    }
                }
                // Increments after the first-play check, so tick 0 is reported on the first
                // callback and quartiles are compared against the incremented count.
                _lastBoxCount++;

                // Equality test against the precomputed tick, so each quartile fires exactly once;
                // for a 20 s ad the ticks are 50, 100, 150 and 180.
                if (_playProgressList.ContainsKey(_progeress)
                    && _playProgressList[_progeress] == _lastBoxCount)
                {
                    UpadatePlayProgress();
                    vm.sPlayAmsJson = "";
                    vm.iCurrentProgress = _progeress;

                    vm.ReportTrack(ETrackType.Play, false, null, true);
                    _progeress += 25;
                    if (_progeress > 100)
                    {
                        _progeress = 25;
                    }
                }

                // Every 10 ticks (one second) the remaining duration drops by one; for iDuration
                // 20 it reaches -1 at tick 210.
                if (_lastBoxCount % 10 == 0)
                {
                    vm.iLastVideoDuration--;
                }

                // When the countdown passes zero: clamp it, send the final play report with
                // progress 200 and AMS JSON (_lt "1", _at "3"), mark the countdown finished and
                // stop the timer.
                if (vm.iLastVideoDuration < 0)
                {
                    vm.iLastVideoDuration = 0;
                    UpadatePlayProgress();
                    string bt = vm.iBt.ToString();
                    string bu = vm.iPlayProgress.ToString();
                    string bf = vm.iBf.ToString();
                    string iLocalType = "1";
                    string CloseType = "0";
                    string _ast = "11";
                    string _at = "3";
                    string json = JsonSerializer.Serialize(new { bt = bt, bu = bu, bf = bf, _lt = iLocalType, CloseType = CloseType, _ast = _ast, _at = _at });
                    vm.sPlayAmsJson = json;

                    vm.iCurrentProgress = 200;
                    vm.ReportTrack(ETrackType.Play, true, null, true);
                    vm.bCountDownFinish = true;
                    _reportTimer?.Stop();
                }
            }
            catch (Exception err)
            {
                LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：" + err.Message);
            }
        }

        /// <summary>
        /// Ends the ad as failed: vm is marked finished and timed out, which PlayFinish later sees
        /// as finished, and the player is released.
        /// </summary>
        private void OnPlayVideoFail()
        {
            if (vm == null)
                return;

            vm.bCountDownFinish = true;
            vm.bLoadTimeOut = true;
            Clear();
            if (vm.bVideoAdv)
            {
                VideoElement.Source = null;
                VideoElement.Close();
            }
        }

        /// <summary>
        /// Reports a close; the AMS JSON (_lt "0", _at "4") is attached only if the countdown had
        /// not finished, because a finished countdown already sent its final report.
        /// </summary>
        public void PlayFinish(NewHsReportInfo hs, bool bClear = false)
        {
            vm.bFirstPlay = false;
            UpadatePlayProgress();
            bool bReport = false;

            if (!vm.bCountDownFinish)
            {
                string bt = vm.iBt.ToString();
                string bu = vm.iPlayProgress.ToString();
                string bf = vm.iBf.ToString();
                string iLocalType = "0";
                string CloseType = "0";
                string _ast = "11";
                string _at = "4"; ;
                string json = JsonSerializer.Serialize(new { bt = bt, bu = bu, bf = bf, _lt = iLocalType, CloseType = CloseType, _ast = _ast, _at = _at });
                vm.sPlayAmsJson = json;
                bReport = true;
            }
            else
            {
                vm.sPlayAmsJson = "";
                bReport = false;
            }

            // Progress 200 is the same code the countdown sends when it ends.
            vm.iCurrentProgress = 200;
            vm.ReportTrack(ETrackType.Close, bReport, hs, true);

            // With bClear the whole card is torn down; otherwise only the countdown stops and the
            // player keeps its state.
            if (bClear)
                Clear();
            else
                _reportTimer?.Stop();
        }

        /// <summary>
        /// 清除广告
        /// </summary>
        public void Clear()
        {

            // Resets playback flags, drops the timer, restores the cover image and releases the
            // video source; vm itself is kept.
            try
            {
                if (vm == null)
                {
                    return;
                }
                vm.bVideoReady = false;
                vm.bVideoPlay = false;
                _reportTimer?.Stop();
                // Dropping the timer makes the next BeginCountDown create a fresh one.
                _reportTimer = null;
                _timeoutTick = 0;
                ImageAdv_ClearAnimation();

                if (vm != null && vm.bVideoAdv)
                {
                    VideoElement.Stop();
                    VideoElement.Source = null;
                    VideoElement.Close();
                }
            }
            catch (Exception err)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：" + err.Message);
            }
        }
        /// <summary>
        /// Handled is set first so the click does not go on to other handlers; the close is
        /// reported with CloseType "close" and then LivesVM removes the card at its index.
        /// </summary>
        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (vm == null)
                    return;
                PlayFinish(new NewHsReportInfo() { AdStyle = "feedcard" + vm.iCardIndex, AdClickArea = "", CloseType = "close" }, true);
                LivesVM.Instance.deleteAdvCard(vm.iCardIndex);
            }
            catch (Exception ex)
            {
                LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：" + ex.Message);
            }
        }
        /// <summary>
        /// A muted vm sets volume 0; otherwise the volume comes from vm.SoundInfo.Sound. Image ads
        /// are left alone.
        /// </summary>
        public void updateMuteButton()
        {
            if (vm == null)
                return;
            if (!vm.bVideoAdv)
                return;
            if (vm.bVolumeMute)
            {
                VideoElement.Volume = 0;
            }
            else
            {
                VideoElement.Volume = vm.SoundInfo.Sound;
            }
        }
        /// <summary>
        /// 跳转至页面http
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void JumpToUrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (vm == null)
            {
                return;
            }
            // A click on a scan-only QR ad or an ad with no landing URL is ignored and not marked
            // handled.
            if (vm.iLocalType == MediaAdvLocalType.QR_Scan || String.IsNullOrEmpty(vm.sLandingUrl))
            {
                //点击无效
                return;
            }
            e.Handled = true;
            if (String.IsNullOrEmpty(vm.sLandingUrl))
                return;

            vm.AdvertiseLanding();
            UpadatePlayProgress();
            // The sender's Tag names the click area; the "button" tag is swapped for the ad's
            // action text before it is reported.
            String ac = ((sender as FrameworkElement).Tag).ToString();

            if (ac == "button")
            {
                ac = vm.sActionTxt;
            }

            vm.sPlayAmsJson = "";
            vm.ReportTrack(ETrackType.Click, true, new NewHsReportInfo() { AdStyle = "feedcard" + vm.iCardIndex, AdClickArea = ac, CloseType = "" }, true);
        }
        /// <summary>
        /// 播放下一个Video
        /// </summary>
        public void PlayNextMedia(bool bReport = true)
        {
            // Sets the player source and then defers PlayMedia; image ads go straight to
            // PlayMedia, and a video ad that cannot play yet does nothing.
            try
            {
                if (vm == null)
                    return;
                if (vm.bVideoAdv && bCanPlayVideo && this.Visibility == Visibility.Visible)
                {
                    VideoElement.Source = new Uri(vm.sLocalVideoUrl);

                    // The countdown starts from the full ad duration in seconds.
                    vm.iLastVideoDuration = vm.iDuration;
                    iFailTime = 0;

                    // The deferred call is dropped if the feed list was requested again since this
                    // ad was created, because the ListRequestId values then differ.
                    DelayTaskHelp.Instance.AddTask(500, (o) =>
                    {
                        if (vm != null && vm.ListRequestId == LivesVM.Instance.ListRequestId)
                        {
                            PlayMedia(bReport);
                        }
                    });
                }
                else if (!vm.bVideoAdv)
                {
                    PlayMedia(bReport);
                }
            }
            catch (Exception err)
            {
                OnPlayVideoFail();
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：PlayNextVideoFail " + err.ToString());
            }
        }

        /// <summary>
        /// On the UI dispatcher, retries every 1000 until MediaOpened sets bVideoReady, giving up
        /// after more than 5 attempts; then it resets the progress state, builds the tables,
        /// reports and starts the countdown.
        /// </summary>
        void PlayMedia(bool bReport = true)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (vm == null || !bCanPlayVideo)
                        return;
                    // A newer list request makes this ad outdated, so nothing plays.
                    if (vm.ListRequestId != LivesVM.Instance.ListRequestId)
                        return;

                    if (vm.bVideoAdv && !vm.bVideoReady)
                    {
                        VideoElement.Source = new Uri(vm.sLocalVideoUrl);
                        // Re-assigns the source on each attempt; the 6th attempt calls
                        // OnPlayVideoFail and stops retrying.
                        iFailTime += 1;
                        if (iFailTime > 5)
                        {
                            OnPlayVideoFail();
                            iFailTime = 0;
                            return;
                        }
                        DelayTaskHelp.Instance.AddTask(1000, (o) =>
                        {
                            PlayMedia(bReport);
                        });
                    }
                    else
                    {
                        VideoElement.Visibility = System.Windows.Visibility.Hidden;

                        vm.bCountDownFinish = false;
                        vm.iCurrentProgress = 300;
                        vm.iPlayProgress = 0;
                        // Resets all tick-based state so progress and quartile reports start again
                        // from zero.
                        _lastBoxCount = 0;
                        _progeress = 25;
                        if (vm.bVideoAdv)
                        {
                            VideoElement.Visibility = System.Windows.Visibility.Visible;
                        }

                        // Quartile ticks = duration in ms times the fraction, divided by 100; e.g.
                        // 20 s gives 50, 100, 150, and the last mark uses 90%, giving 180.
                        _playProgressList[25] = (int)((vm.iDuration * _second * 0.25) / _lastBoxTimeTick);
                        _playProgressList[50] = (int)((vm.iDuration * _second * 0.50) / _lastBoxTimeTick);
                        _playProgressList[75] = (int)((vm.iDuration * _second * 0.75) / _lastBoxTimeTick);
                        _playProgressList[100] = (int)((vm.iDuration * _second * 0.9) / _lastBoxTimeTick);

                        // Keys are ticks and values are seconds: tick 0 for 0 s, tick 30 for 3 s,
                        // tick 100 for 10 s.
                        vm.vFirstPlayReportTime = new Dictionary<int, int>
                        {
                            { 0 / _lastBoxTimeTick, 0 },
                            { _second * 3 / _lastBoxTimeTick, 3 },
                            { _second * 10 / _lastBoxTimeTick, 10 },
                        };
                        // Without bReport neither the start-of-play report nor the countdown runs;
                        // only the animation starts.
                        if (bReport)
                        {
                            vm.iBf = (int)EBf.Display;
                            vm.iBt = (int)EBt.FirstScreen;
                            vm.iCurrentProgress = 300;
                            vm.sPlayAmsJson = "";
                            vm.ReportTrack(ETrackType.Play, false, null, true);
                            BeginCountDown();
                        }
                        BeginAnimation();
                    }

                }
                catch (Exception err)
                {
                    LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：PlayNextVideoFail " + err.ToString());
                }
            });
        }

        public void UpadatePlayProgress()
        {
            if (vm == null)
                return;
            // Converts ticks to milliseconds played, e.g. 150 ticks gives 15000.
            vm.iPlayProgress = _lastBoxCount * _lastBoxTimeTick;
        }
        /// <summary>
        /// Shared scroll callback: pauses a playing video that has left the viewport and resumes it
        /// when it is back in view.
        /// </summary>
        public void OnEntryViewScrollOffsetChange(object sender)
        {
            try
            {
                if (vm == null)
                    return;
                if (vm.bVideoAdv && bCanPlayVideo && this.Visibility == Visibility.Visible)
                {
                    bool atCenter = IsAddInside(sender);
                    if (atCenter == false)
                    {
                        VideoElement.Pause();
                    }
                    else if (VideoElement.state == State.Paused || VideoElement.state == State.Complete)
                    {
                        VideoElement.Play();
                    }
                }
            }
            catch (Exception err)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：OnEntryViewScrollOffsetChange " + err.ToString());
            }
        }

        /// <summary>
        /// Treats any partial overlap with the ScrollViewer's viewport as inside; a sender that is
        /// not a ScrollViewer counts as outside.
        /// </summary>
        private bool IsAddInside(Object sender)
        {
            ScrollViewer sv = sender as ScrollViewer;
            if (sv != null)
            {
                // 获取对象在视口中的位置
                Point point = TransformToAncestor(sv).Transform(new Point(0, 0));

                // The card's top is measured relative to the viewer; e.g. height 200 at top -250
                // ends at -50, which is outside, while top -150 ends at 50, which is inside.
                if ((point.Y + base.ActualHeight) < 0 || point.Y > sv.ViewportHeight)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 查找父控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="child"></param>
        /// <returns></returns>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            // Walks up the visual tree one parent at a time and returns the first ancestor of type
            // T, or null at the root.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
                return null;

            if (parentObject is T parent)
                return parent;
            else
                return FindParent<T>(parentObject);
        }

        /// <summary>
        /// Moving over the close button hides the QR code that hovering the card shows.
        /// </summary>
        private void Close_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (vm == null)
                    return;
                vm.bShowQRCode = false;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）:" + ex.ToString());
            }
        }

        /// <summary>
        /// Only QR-type ads show a QR code on hover.
        /// </summary>
        private void Border_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm == null)
                    return;
                if (vm.iLocalType == MediaAdvLocalType.QR_Scan || vm.iLocalType == MediaAdvLocalType.QR_ClickScan)
                {
                    vm.bShowQRCode = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）:" + ex.ToString());
            }
        }

        /// <summary>
        /// Fades the hover back layer from 0 to 1 over 0.3 s.
        /// </summary>
        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                e.Handled = true;
                cardback.Visibility = Visibility.Visible;
                storyboard.Stop();
                // Clearing the storyboard before adding an animation keeps repeated enters from
                // stacking animations.
                storyboard.Children.Clear();
                DoubleAnimation doubleAnimation = new DoubleAnimation();
                doubleAnimation.From = 0;
                doubleAnimation.To = 1;
                doubleAnimation.Duration = TimeSpan.FromSeconds(0.3);//持续时间
                storyboard.Children.Add(doubleAnimation);
                Storyboard.SetTarget(doubleAnimation, cardback);
                Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(UIElement.OpacityProperty));
                storyboard.Begin();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）:" + ex.ToString());
            }
        }

        /// <summary>
        /// Hides the back layer at once without a fade and hides the QR code.
        /// </summary>
        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (vm == null)
                    return;
                vm.bShowQRCode = false;

                cardback.Visibility = Visibility.Hidden;
                storyboard.Stop();
                storyboard.Children.Clear();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）:" + ex.ToString());
            }
        }

        /// <summary>
        /// storyboard drives the hover back layer and advboard the cover image fade; each is
        /// cleared and rebuilt on every use.
        /// </summary>
        Storyboard storyboard = new Storyboard();
        Storyboard advboard = new Storyboard();
        /// <summary>
        /// Fades the cover image from 1 to 0 over 0.5 s to reveal the video underneath.
        /// </summary>
        private void ImageAdv_Animation()
        {
            try
            {
                LogUtils.Log("Advertise", "信息流卡片广告信息（品类）：图片渐隐动画", (int)LogLvl.Activity);
                ImageAdvGrid.Visibility = Visibility.Visible;
                advboard.Stop();
                advboard.Children.Clear();
                DoubleAnimation doubleAnimation = new DoubleAnimation();
                doubleAnimation.From = 1;
                doubleAnimation.To = 0;
                doubleAnimation.Duration = TimeSpan.FromSeconds(0.5);//持续时间
                // Hidden after the fade, so the transparent cover no longer covers the video.
                doubleAnimation.Completed += (sender, args) =>
                {
                    ImageAdvGrid.Visibility = Visibility.Hidden;
                };
                advboard.Children.Add(doubleAnimation);
                Storyboard.SetTarget(doubleAnimation, ImageAdvGrid);
                Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(UIElement.OpacityProperty));
                advboard.Begin();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）:" + ex.ToString());
            }
        }

        /// <summary>
        /// Stops the fade and makes the cover image visible again.
        /// </summary>
        private void ImageAdv_ClearAnimation()
        {
            try
            {
                advboard.Stop();
                ImageAdvGrid.Visibility = Visibility.Visible;
                advboard.Children.Clear();
                // Removing the animation and clearing the local value returns Opacity to its
                // default, so the image shows fully.
                ImageAdvGrid.BeginAnimation(UIElement.OpacityProperty, null);
                ImageAdvGrid.ClearValue(UIElement.OpacityProperty);
                ImageAdvGrid.UpdateLayout();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）:" + ex.ToString());
            }
        }
    }
}
