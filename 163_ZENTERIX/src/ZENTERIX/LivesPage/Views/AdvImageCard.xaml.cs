/*
 * Runs a timed image advertisement inside a feed card and emits its tracking reports. On load the
 * card binds to the LivingItem's tAdvInfo model and calls StartAdvertise, which leads to
 * PlayNextVideo. PlayNextVideo resets the counters, sends the impression and start-of-play
 * reports, and starts two timers: one counts down vm.iLastVideoDuration each second, the other
 * counts 100 ms ticks and reports progress milestones. When the countdown runs out, or the card is
 * unloaded, hidden or closed, PlayFinish stores the final progress payload and stops the timers.
 * The vm model is the state that the UI thread and the timer callbacks share.
 */
using System;
using System.Collections.Generic;
using BelvaTra.ViewModel;
using System.Windows.Controls;
using BelvaTra.Handler;
using BelvaTra.Global;

using Zenterix.LivesPage.Model;
using System.Windows.Input;
using BelvaTra.Log;
using Zenterix.LivesPage.ViewModel;

using System.Windows.Media.Animation;
using System.Windows;
using BelvaTra.UI;

using System.Text.Json;

using Zenterix.LivesPage.Views;
using System.Timers;
using Zenterix.LivesPage.MangerModel;
using VelreNex.TeldaTix;

using BelvaTra.Environment;
using BelvaTra.Threading;
using System.Threading;

namespace Zenterix.LivesPage.Views
{
    public partial class AdvImageCard : UserControl
    {
        private bool bReqingAdv = false; // 是否在和服务端请求中
        public double _dDpiScale;
        public bool _isUseSoftwareRender = false;

        public const int _timeTick = 60;

        public const int _preAllocateItemCount = 20;
        public const int _preAllocateImgCount = 10;
        public const int _preAllocateTxtCount = 10;

        /// <summary>
        /// This value also converts between units: PlayNextVideo divides milliseconds by it to get
        /// tick counts, and UpadatePlayProgress multiplies _lastBoxCount by it to get milliseconds.
        /// </summary>
        private int _lastBoxTimeTick = 100; //0.1s上报一次

        /// <summary>
        /// Besides being the countdown interval, this converts the seconds in vm.iDuration into
        /// milliseconds.
        /// </summary>
        private int _second = 1000;         //1s
        /// <summary>
        /// Created once, on the first BeginCountDown, and reused for later cycles, so its Elapsed
        /// handler is attached only once.
        /// </summary>
        private System.Timers.Timer _lastBoxTimer;

        private System.Timers.Timer _reportTimer;
        /// <summary>
        /// Counts the 100 ms ticks elapsed in the current cycle. PlayNextVideo resets it to 0, and
        /// it multiplied by 100 gives vm.iPlayProgress in milliseconds.
        /// </summary>
        private int _lastBoxCount;

        /// <summary>
        /// Maps each percentage mark (25, 50, 75, 100) to the tick count at which it is reported.
        /// For iDuration 8 this gives 20, 40, 60 and 72, the last using 90% of the duration.
        /// </summary>
        Dictionary<int, int> _playProgressList = new Dictionary<int, int>();
        /// <summary>
        /// The next percentage mark waiting to be reported. It advances 25, 50, 75, 100 and then
        /// wraps back to 25.
        /// </summary>
        int _progeress = 25;


        /// <summary>
        /// Null until UpdateDataContext receives an item that has tAdvInfo. The lifecycle handlers
        /// return early while it is null.
        /// </summary>
        private AdvertiseModel vm;

        /// <summary>
        /// A single storyboard reused by both hover handlers. Each handler stops and empties it
        /// before rebuilding, so enter and leave animations never run together.
        /// </summary>
        private Storyboard storyboard = new Storyboard();

        public int _timeoutTick;

        private enum DiyPlayType
        {
            diy_null,
            diy_video,
            diy_staticImg
        }

        /// <summary>
        /// Loaded binds the data and starts the cycle. Unloaded, and a change from visible to
        /// hidden, end the cycle with clearing.
        /// </summary>
        public AdvImageCard()
        {
            InitializeComponent();
            this.Loaded += OnLoaded;
            this.Unloaded += AdvImageCard_Unloaded;
            this.IsVisibleChanged += AdvImageCard_IsVisibleChanged;
        }

        /// <summary>
        /// Ignores the call while bReqingAdv is set. It also ignores a null item or one without
        /// tAdvInfo, keeping the previous DataContext and vm. The card index is copied into the
        /// model so every report carries the card position.
        /// </summary>
        public void UpdateDataContext(LivingItem data)
        {
            if (bReqingAdv)
            {
                LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：正在请求广告，不再重复接受广告数据");
                return;
            }
            if (data != null && data.tAdvInfo != null)
            {
                DataContext = data;
                this.vm = data.tAdvInfo;
                this.vm.iCardIndex = data.iIndexPos;
                vm.bCanPlayNextVideo = true;
            }
        }

        /// <summary>
        /// If DataContext is not a LivingItem the cast gives null, UpdateDataContext ignores it,
        /// and StartAdvertise then returns at once because vm stays null.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateDataContext(this.DataContext as LivingItem);

            StartAdvertise();
        }

        private void AdvImageCard_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this.vm == null)
            {
                return;
            }
            
            // Passing bClear true makes PlayFinish call Clear, which also resets bVideoReady and
            // _timeoutTick, not just stop the timers.
            PlayFinish(null, true);
        }

        private void AdvImageCard_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.vm == null)
            {
                return;
            }

            // Only the change from visible to hidden ends the cycle. Becoming visible again does
            // not restart playback here.
            if (!(bool)e.NewValue && (bool)e.OldValue)
            {
                PlayFinish(null, true);
            }
        }

        /// <summary>
        /// Logs, then hands PlayNextVideo to the UI thread. PlayNextVideo catches its own failures
        /// and routes them to OnPlayVideoFail.
        /// </summary>
        public void StartAdvertise()
        {
            try
            {
                if (vm == null)
                {
                    return;
                }

                LogUtils.Log("Advertise", $"信息流卡片广告信息（品类）：图片准备播放, 卡片位置{vm.iCardIndex}");
                Helper.InvokeOnUIAsync(() =>
                {
                    LogUtils.Log("Advertise", $"信息流卡片广告信息（品类）：开始播放image, firstPlay={vm.bFirstPlay}, imageUrl={vm.sImageUrl}");

                    PlayNextVideo();
                });
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"信息流卡片广告信息（品类）：" + ex.Message);
            }
        }

        /// <summary>
        /// Its only action is to call Clear when there is no model. It returns true whenever no
        /// exception escapes.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                if (vm == null)
                {
                    Clear();
                }

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"信息流卡片广告信息（品类）：" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Stopping and then starting each timer restarts its interval, so a new cycle does not
        /// inherit a partly elapsed period from the previous one.
        /// </summary>
        public void BeginCountDown()
        {
            try
            {
                if (_lastBoxTimer == null)
                {
                    _lastBoxTimer = new System.Timers.Timer(_second);
                    _lastBoxTimer.Elapsed += OnCountDown;
                    _lastBoxTimer.AutoReset = true;
                }
                _lastBoxTimer.Stop();
                _lastBoxTimer.Start();

                // 0.1s上一次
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
                LogUtils.Error("Advertise", $"信息流卡片广告信息（品类）：" + ex.Message);
            }
        }

        /// <summary>
        /// Runs every 100 ms on a timer thread. While iReaptTime is 0 and the current tick is a
        /// first-play milestone (ticks 0, 30 and 100, meaning 0, 3 and 10 s), it reports progress
        /// 400 plus the seconds. For example, tick 30 yields 403.
        /// </summary>
        private void OnReportTimer(Object source, ElapsedEventArgs e)
        {
            try
            {
                if (vm.iReaptTime == 0 && vm.vFirstPlayReportTime.ContainsKey(_lastBoxCount))
                {
                    UpadatePlayProgress();
                    vm.sPlayAmsJson = "";

                    int differTime = 1000;
                    int closeReportTime = 0;
                    // Because the exact key is present, this nearest-key search always settles on
                    // _lastBoxCount itself with difference 0. The starting difference of 1000 only
                    // seeds the comparison.
                    foreach (var reportTime in vm.vFirstPlayReportTime)
                    {
                        int differTimeTemp = Math.Abs(_lastBoxCount - reportTime.Key);
                        if (differTimeTemp < differTime)
                        {
                            differTime = differTimeTemp;
                            closeReportTime = reportTime.Key;
                        }
                    }
                    vm.iCurrentProgress = 400 + vm.vFirstPlayReportTime[closeReportTime];

                    vm.ReportTrack(ETrackType.Play);
                }

                // The increment comes after the milestone check, so tick 0 is tested on the first
                // elapse, about 100 ms after the start.
                _lastBoxCount += 1;

                // Compared after the increment, so a count of 0 never matches. With iDuration 0
                // every mark is 0, and no percentage report is sent.
                if (_playProgressList.ContainsKey(_progeress) && _playProgressList[_progeress] == _lastBoxCount)
                {
                    UpadatePlayProgress();
                    vm.sPlayAmsJson = "";
                    vm.iCurrentProgress = _progeress;
                    vm.ReportTrack(ETrackType.Play);

                    // Only one mark is handled per tick. After 100, the mark wraps to 25 for the
                    // next cycle, which PlayNextVideo also resets.
                    _progeress += 25;
                    if (_progeress > 100) 
                    {
                        _progeress = 25;
                    }
                }


                // Stops tick reporting once the countdown value is below zero.
                if (vm.iLastVideoDuration < 0)
                {
                    _reportTimer?.Stop();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"信息流卡片广告信息（品类）：" + ex.Message);
            }
        }

        /// <summary>
        /// Each second it decrements the countdown on the UI thread. With iDuration 5 the value
        /// goes 4, 3, 2, 1, 0 and then -1. On that sixth tick it is clamped to 0, the final report
        /// is sent and the cycle ends.
        /// </summary>
        private void OnCountDown(Object source, ElapsedEventArgs e)
        {
            try
            {
                Helper.InvokeOnUI(() =>
                {
                    if (--vm.iLastVideoDuration < 0)
                    {
                        vm.iLastVideoDuration = 0;

                        // 结束上报 - adtrack
                        UpadatePlayProgress();

                        // The finished payload carries isFinished "1" and finishType "3", with
                        // iBt, iPlayProgress and iBf sent as strings.
                        string musicPercent = vm.iBt.ToString();
                        string playTime = vm.iPlayProgress.ToString();
                        string playTimes = vm.iBf.ToString();
                        var json = new
                        {
                            musicPercent,
                            playTime,
                            playTimes,
                            isFinished = "1",
                            isMuted = "0",
                            scene = "11",
                            finishType = "3"
                        };

                        vm.sPlayAmsJson = System.Text.Json.JsonSerializer.Serialize(json);

                        // 播放上报 - ams
                        vm.iCurrentProgress = 200;
                        vm.ReportTrack(ETrackType.Play, true);

                        // Setting this before PlayFinish makes PlayFinish empty sPlayAmsJson
                        // rather than replace it with the unfinished payload.
                        vm.bCountDownFinish = true;

                        PlayFinish(null);
                        _lastBoxTimer.Stop();
                    }
                });
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"信息流卡片广告信息（品类）：" + ex.Message);
            }
        }

        /// <summary>
        /// Marks the model as finished and timed out, then stops the timers through Clear.
        /// </summary>
        private void OnPlayVideoFail()
        {
            vm.bCountDownFinish = true;
            vm.bLoadTimeOut = true;

            Clear();
        }

        /// <summary>
        /// Stores the final progress and prepares vm.sPlayAmsJson, but sends no report itself. If
        /// the countdown has not completed, it builds an unfinished payload (isFinished "0",
        /// finishType "4"); otherwise it empties the payload. It requires vm to be set. With bClear
        /// it calls Clear; without it, it only stops both timers.
        /// </summary>
        public void PlayFinish(NewHsReportInfo hs, bool bClear = false)
        {
            vm.bFirstPlay = false;

            UpadatePlayProgress();

            if (!vm.bCountDownFinish)
            {
                string musicPercent = vm.iBt.ToString();
                string playTime = vm.iPlayProgress.ToString();
                string playTimes = vm.iBf.ToString();
                var json = new
                {
                    musicPercent,
                    playTime,
                    playTimes,
                    isFinished = "0",
                    isMuted = "0",
                    scene = "11",
                    finishType = "4"
                };

                vm.sPlayAmsJson = System.Text.Json.JsonSerializer.Serialize(json);
            }
            else
            {
                vm.sPlayAmsJson = "";
            }

            if (bClear)
            {
                Clear();
            }
            else
            {
                _lastBoxTimer?.Stop();
                _reportTimer?.Stop();
            }
        }

        public void Clear()
        {
            try
            {
                if (vm == null)
                {
                    return;
                }

                vm.bVideoReady = false;
                _lastBoxTimer?.Stop();
                _reportTimer?.Stop();
                _timeoutTick = 0;
               
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"信息流卡片广告信息（品类）：" + ex.Message);
            }
        }

        // 关闭广告卡片
        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Ends the cycle with clearing before calling LivesVM.deleteAdvCard with this card's
            // index, so the timers are stopped first.
            try
            {
                NewHsReportInfo hs = new NewHsReportInfo()
                {
                    AdStyle = "feedcard" + vm.iCardIndex,
                    AdClickArea = "",
                    CloseType = "close"
                };

                PlayFinish(hs, true);

                LivesVM.Instance.deleteAdvCard(vm.iCardIndex);

            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"信息流卡片广告信息（品类）：" + ex.Message);
            }
        }
        
        /// <summary>
        /// Without a landing URL, neither the landing nor the click report happens. The sender must
        /// be a FrameworkElement with a non-null Tag. A Tag of "button" is reported as
        /// vm.sActionTxt, and any other Tag is reported as its own text.
        /// </summary>
        public void JumpToUrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrEmpty(vm.sLandingUrl))
            {
                return;
            }

            vm.AdvertiseLanding();

            UpadatePlayProgress();

            string area = ((sender as FrameworkElement).Tag).ToString();
            if (area == "button")
            {
                area = vm.sActionTxt;
            }

            vm.sPlayAmsJson = "";

            NewHsReportInfo hs = new NewHsReportInfo()
            {
                AdStyle = "feedcard" + vm.iCardIndex,
                AdClickArea = area,
                CloseType = ""
            };

            vm.ReportTrack(ETrackType.Click, true, hs);
        }

        /// <summary>
        /// Resets the countdown, the progress counters and the milestone tables before any report
        /// or timer runs, so ticks start from 0. It then sends the impression report, sets iBf to 1
        /// and iBt to 0, sends the start-of-play report with progress 300, and starts the timers.
        /// Any exception routes to OnPlayVideoFail.
        /// </summary>
        public void PlayNextVideo()
        {
            try
            {
                vm.iLastVideoDuration = vm.iDuration;
                vm.bCountDownFinish = false;

                vm.iCurrentProgress = 300;
                vm.iPlayProgress = 0;

                _lastBoxCount = 0;
                _progeress = 25;
                // Each mark is converted to a tick count as seconds × 1000 × fraction / 100,
                // truncated. For example, iDuration 3 gives 7, 15, 22 and 27.
                _playProgressList[25] = (int)(vm.iDuration * _second * 0.25 / _lastBoxTimeTick);
                _playProgressList[50] = (int)(vm.iDuration * _second * 0.5 / _lastBoxTimeTick);
                _playProgressList[75] = (int)(vm.iDuration * _second * 0.75 / _lastBoxTimeTick);
                //AMS上报时是素材时长的90%
                _playProgressList[100] = (int)(vm.iDuration * _second * 0.9 / _lastBoxTimeTick);
                //0s上报曝光数据
                vm.vFirstPlayReportTime = new Dictionary<int, int>()
                {
                    {0 / _lastBoxTimeTick, 0},
                    {3 * _second / _lastBoxTimeTick, 3},
                    {10 * _second / _lastBoxTimeTick, 10}
                };
                // Progress is 0 ms here because _lastBoxCount was just reset.
                UpadatePlayProgress();
                vm.sPlayAmsJson = "";
                NewHsReportInfo hs = new NewHsReportInfo()
                {
                    AdStyle = "feedcard" + vm.iCardIndex,
                    AdClickArea = "",
                    CloseType = ""
                };

                vm.ReportTrack(ETrackType.Impression, true, hs);

                vm.iBf = 1;
                vm.iBt = 0;

                // 0s - 广告播放上报
                vm.iCurrentProgress = 300;
                vm.sPlayAmsJson = "";
                vm.ReportTrack(ETrackType.Play);

                // The timers start only after the 0 s reports, so the first tick is measured from
                // this point.
                BeginCountDown();

                BeginAnimation();
            }
            catch (Exception ex)
            {
                OnPlayVideoFail();

                LogUtils.Error("Advertise", $"信息流卡片广告信息（品类）：PlayNextVideoFail " + ex.ToString());
            }
        }

        /// <summary>
        /// Elapsed milliseconds are computed as ticks × 100; for example, 35 ticks gives 3500.
        /// Callers run this just before building a report so the report carries current progress.
        /// </summary>
        public void UpadatePlayProgress()
        {
            vm.iPlayProgress = _lastBoxCount * _lastBoxTimeTick;
        }

        #region 广告卡片动画

        /// <summary>
        /// Shows both overlays and fades them in: amin to 0.2 opacity over 0.5 s, and cardback to
        /// full opacity over 0.3 s.
        /// </summary>
        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            amin.Visibility = Visibility.Visible;
            cardback.Visibility = Visibility.Visible;

            storyboard.Stop();
            storyboard.Children.Clear();
            DoubleAnimation borderDoubleAnimation = new DoubleAnimation();
            borderDoubleAnimation.From = 0.0;
            borderDoubleAnimation.To = 0.2;
            borderDoubleAnimation.Duration = TimeSpan.FromSeconds(.5);
            storyboard.Children.Add(borderDoubleAnimation);
            Storyboard.SetTarget(borderDoubleAnimation, amin);
            Storyboard.SetTargetProperty(borderDoubleAnimation, new PropertyPath(UIElement.OpacityProperty));

            DoubleAnimation borderDoubleAnimation2 = new DoubleAnimation();
            borderDoubleAnimation2.From = 0.0;
            borderDoubleAnimation2.To = 1.0;
            borderDoubleAnimation2.Duration = TimeSpan.FromSeconds(.3);
            storyboard.Children.Add(borderDoubleAnimation2);
            Storyboard.SetTarget(borderDoubleAnimation2, cardback);
            Storyboard.SetTargetProperty(borderDoubleAnimation2, new PropertyPath(UIElement.OpacityProperty));


            storyboard.Begin();
        }

        /// <summary>
        /// Collapses both overlays immediately and replaces the storyboard with the reverse fades:
        /// amin from 0.2 to 0, and cardback from 1 to 0.
        /// </summary>
        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            amin.Visibility = Visibility.Collapsed;
            cardback.Visibility = Visibility.Collapsed;

            storyboard.Stop();
            storyboard.Children.Clear();
            DoubleAnimation borderDoubleAnimation = new DoubleAnimation();
            borderDoubleAnimation.From = 0.2;
            borderDoubleAnimation.To = 0.0;
            borderDoubleAnimation.Duration = TimeSpan.FromSeconds(.5);
            storyboard.Children.Add(borderDoubleAnimation);
            Storyboard.SetTarget(borderDoubleAnimation, amin);
            Storyboard.SetTargetProperty(borderDoubleAnimation, new PropertyPath(UIElement.OpacityProperty));

            DoubleAnimation borderDoubleAnimation2 = new DoubleAnimation();
            borderDoubleAnimation2.From = 1.0;
            borderDoubleAnimation2.To = 0.0;
            borderDoubleAnimation2.Duration = TimeSpan.FromSeconds(.3);
            storyboard.Children.Add(borderDoubleAnimation2);
            Storyboard.SetTarget(borderDoubleAnimation2, cardback);
            Storyboard.SetTargetProperty(borderDoubleAnimation2, new PropertyPath(UIElement.OpacityProperty));


            storyboard.Begin();
        }

        #endregion
    }
}
