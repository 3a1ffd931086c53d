/*
 * Drives a 342×88 chat-top banner advert that may carry a video, bound to the shared ChatViewVM
 * singleton. StartAdvertise sends the impression and calls PlayNextVideo, which sets the video
 * source when there is one and schedules PlayVideo to poll until the media opens or the retry
 * limit runs out. Once playback starts, a 100 ms System.Timers.Timer (OnReportTimer) counts ticks
 * in _lastBoxCount, sends Play reports at the 0, 3 and 10 second marks and at 25, 50, 75 and 90
 * percent of iMeShowSec, and counts iMeLastVideoDuration down until PlayFinish ends the ad.
 * Handlers are hooked into the view-model's delegate properties on Loaded and removed on Unloaded.
 * Stop, Clear, RefreshRoom and OnPlayVideoFail each reset the shared playback state, and clicks
 * are reported through MouseLeftButtonDown.
 */
namespace Zenterix.ChatView.Module.Advertise;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Tools;
using BelvaTra.UI;
using PriviZa;
using Zenterix.ChatView.ViewModel;
using Zenterix.MediaPlay.ViewModel;
// The chat's own, not those of BelvaTra.Log and PriviZa that the usings above also bring.
using LogHelper = Zenterix.ChatView.LogHelper;
using MediaAdvLocalType = Zenterix.ChatView.ViewModel.MediaAdvLocalType;

public partial class MediaTopBannerAdv : System.Windows.Controls.UserControl
{
    private enum DiyPlayType
    {
        diy_null = 0,
        diy_video,
        diy_staticImg,
    }

    /// <summary>
    /// Set by VideoElement_MediaOpened only while playback is allowed; PlayVideo keeps retrying
    /// until it is true, and every reset path puts it back to false.
    /// </summary>
    public bool bMediaOpen { get; set; }
    /// <summary>
    /// Retry counter for PlayVideo, compared against _preAllocateItemCount; zeroed by
    /// PlayNextVideo, on a successful start and after giving up.
    /// </summary>
    private int iFailTime { get; set; }
    /// <summary>
    /// Gate read by PlayVideo and MediaOpened: StartAdvertise opens it on the UI dispatcher, while
    /// Stop, Clear, RefreshRoom and OnPlayVideoFail close it, so a pending retry returns early and
    /// a late MediaOpened stops the video.
    /// </summary>
    private bool bCanPlayVideo { get; set; }
    /// <summary>
    /// Id of the pending DelayTaskHelp task that will call PlayVideo; 0 means none, and Stop and
    /// Clear remove the task before zeroing the id.
    /// </summary>
    ulong lPlayTaskId { get; set; }
    public const int _timeTick = 60;
    /// <summary>
    /// Timer interval in milliseconds; every playback position is counted in these ticks, so
    /// _second / _lastBoxTimeTick gives 10 ticks per second.
    /// </summary>
    int _lastBoxTimeTick = 100;
    int _second = 1000;
    
    //播放的进度，膨胀 25 50 75 100的时候都会上报Play
    
    public const int _preAllocateItemCount = 20;
    public const int _preAllocateImgCount = 10;
    public const int _preAllocateTxtCount = 10;
    
    /// <summary>
    /// Maps each quartile key (25, 50, 75, 100) to the tick count at which its Play report fires.
    /// PlayVideo fills it before the timer starts, and OnReportTimer reads it with the indexer, so
    /// all four keys must already be present by then.
    /// </summary>
    Dictionary<int, int> _playProgressList = new Dictionary<int, int>();
    /// <summary>
    /// Next quartile waiting to be reported; it advances 25 → 50 → 75 → 100 and then wraps back to
    /// 25.
    /// </summary>
    int _progeress = 25;
    Storyboard storyboard = new Storyboard();

    private ChatViewVM vm;
    bool _bVideoFileExists;
    public int _timeoutTick;
    System.Timers.Timer _reportTimer;
    /// <summary>
    /// Timer ticks since playback start, or since the pre-roll offset; UpadatePlayProgress turns
    /// this count into milliseconds.
    /// </summary>
    int _lastBoxCount;
    /// <summary>
    /// Last value passed to SetSoftwareRender, recorded even when no window is attached yet.
    /// </summary>
    public bool _isUseSoftwareRender;

    /// <summary>
    /// 构造方法
    /// </summary>
    public MediaTopBannerAdv()
    {
        this.InitializeComponent();
        // The control binds to the shared singleton, so every field that Clear and RefreshRoom
        // reset is that singleton's state.
        this.vm = ChatViewVM.Instance;
        this.DataContext = vm;
        // Handler wiring waits for Loaded and is undone on Unloaded, so the view-model delegates
        // point at this instance only while it is in the visual tree.
        Loaded += MediaTopBannerAdv_OnLoaded;
        Unloaded += MediaTopBannerAdv_Unloaded;
    }

    /// <summary>
    /// 广告引擎内部控件卸载后事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MediaTopBannerAdv_Unloaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // The view-model callbacks are delegate properties, so -= removes only this instance's
            // handler; the main window's StateChanged is a real event and also has to be detached,
            // or the window keeps a reference to this control.
            vm.OnMeRefreshRoom -= this.RefreshRoom;
            vm.OnMeShowMediaAdv -= this.StartAdvertise;
            vm.OnClickButton -= this.Button_MouseLeftButtonDown;
            vm.OnClickMedia -= this.Media_MouseLeftButtonDown;
            vm.OnClickMuteButton -= this.Mute_MouseLeftButtonDown;
            ChatViewVM.Instance.downloadCallback -= this.DownloadFinish;
            vm.OnMediaOpened -= this.VideoElement_MediaOpened;
            vm.OnMediaEnded -= this.VideoElement_MediaEnded;
            vm.OnMediaFailed -= this.VideoElement_MediaFailed;
            FXService.Instance.GetMainWnd().StateChanged -= MediaTopBannerAdv_StateChanged;

            bCanPlayVideo = true;

            LogHelper.AdvLogInfo(vm.sMeAdvName, "控件卸载成功");
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// 广告引擎内部控件加载后事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MediaTopBannerAdv_OnLoaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // In compatibility mode the hosting window is switched to software rendering before
            // the ad draws.
            if (vm.IsWin7CompatibilityMode())
            {
                SetSoftwareRender(true);
            }
            
            // Fixed 342×88 clip of the banner area; StartAdvertise and HeightChange set the same
            // rectangle.
            baseBorderClip.Rect = new Rect(0,0, 342, 88);

            // Plain assignment replaces any handler the singleton already held, so the banner
            // instance loaded last receives these callbacks.
            vm.OnMeRefreshRoom = this.RefreshRoom;
            vm.OnMeShowMediaAdv = this.StartAdvertise;
            vm.OnClickButton = this.Button_MouseLeftButtonDown;
            vm.OnClickMedia = this.Media_MouseLeftButtonDown;
            vm.OnClickMuteButton = this.Mute_MouseLeftButtonDown;
            ChatViewVM.Instance.downloadCallback = this.DownloadFinish;
            vm.OnMediaOpened = this.VideoElement_MediaOpened;
            vm.OnMediaEnded = this.VideoElement_MediaEnded;
            vm.OnMediaFailed = this.VideoElement_MediaFailed;
            // Unlike the delegates above, this subscription uses +=, and the -= in Unloaded
            // balances it.
            FXService.Instance.GetMainWnd().StateChanged += MediaTopBannerAdv_StateChanged;

            LogHelper.AdvLogInfo(vm.sMeAdvName, "控件加载成功");
        }
        catch (Exception ex)
        {
            
        }
    }
    
    /// <summary>
    /// 窗体大小发生变化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MediaTopBannerAdv_StateChanged(object sender, EventArgs e)
    {
        // Minimising the main window clears the chat-visible flag in the view-model; any other
        // window state sets it again.
        if (FXService.Instance.GetMainWnd().WindowState == WindowState.Minimized)
        {
            vm.bChatVisible = false;
        }
        else
        {
            vm.bChatVisible = true;
        }
    }
    
    /// <summary>
    /// 图片预下载完成,去缓存
    /// </summary>
    /// <param name="resId"></param>
    void DownloadFinish(string resId)
    {
        try
        {
            if (vm == null) return;
            // The downloader reports finished resources by id; the video's id is "ChatViewAdv_"
            // plus the string StringTools.GetStringMD5 returns for sMeVideoUrlAbs, so any other id
            // is ignored here.
            string url = vm.sMeVideoUrlAbs;
            string res_id = StringTools.GetStringMD5(ref url);
            string id = @"ChatViewAdv_" + res_id;
        
            if (resId == id)
            {
                // The download can finish after the ad was cleared or the room changed; Clear,
                // RefreshRoom and OnPlayVideoFail drop bMeVideoAdv, so a late download is only
                // logged.
                if (vm.bMeVideoAdv)
                {
                    LogHelper.AdvLogInfo(vm.sMeAdvName, "视频下载成功，准备加载广告. " + id);
                    ChatViewVM.Instance.DownloadFinish();
                }
                else
                {
                    LogHelper.AdvLogInfo(vm.sMeAdvName, "视频下载成功，但是已经不在直播间，不显示视频");
                }
            }
        }
        catch (Exception e)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, e.ToString() ?? "", 2);
        }
    }
    
    /// <summary>
    ///
    /// 收到如下数据，开始广告流程
    /// 开始上报统计
    ///
    /// 1、开始判断加载视频
    /// 2、开始加载广告
    /// </summary>
    /// <param name="pid"></param>
    public void StartAdvertise(long pid)
    {
        try
        {
            if (vm == null)
            {
                return;
            }

            #region 判断切房间，广告这仍然在下载中
            
            // A stale request is dropped only when the room changed and the ad has not reached the
            // started state (PlayVideo sets bMeInit); an ad that already started passes on even
            // with an old pid.
            if (pid != vm.lRoomPId && (vm.bMeInit == false))
            {
                LogHelper.AdvLogError(vm.sMeAdvName, $"获取了广告信息，图片未渲染出来，已经切换了直播间，lPid = {vm.lRoomPId}, Old_Pid = {pid}", 2);
                vm.FailImpressionReportQuality("ChangeRoom");
                return;
            }

            #endregion

            // Restores the full banner height and notifies the view-model before the impression
            // goes out.
            baseBorderClip.Rect = new Rect(0,0, 342, 88);
            vm.dMeAdvHeight = 88;
            vm.HeightChangeStateNotice();
            
            // Assumes the video file is present; OnPlayVideoFail, Clear and RefreshRoom set this
            // back to false, and BeginAnimation then skips Play.
            _bVideoFileExists = true;

            // Refreshes iMePlayProgress from _lastBoxCount so the impression report reads a
            // current position.
            UpadatePlayProgress();
            // The impression report goes out with iMeCurrentProgress 300 and an empty
            // sMePlayAmsJson; PlayVideo sets 300 again when playback starts.
            vm.iMeCurrentProgress = 300;
            vm.sMePlayAmsJson = "";
            
            bool bAdLog = true;
            bool isSendDp = true;
            // Pre-roll requests send the impression with both the ad-log and dp flags off; every
            // other ad name sends both on.
            if (vm.sMeAdvName == EAdvertiseType.PreRollReq.ToString())
            {
                bAdLog = false;
                isSendDp = false;
            }
            vm.ReportTrack(ETrackType.Impression, bAdLog,
                new NewHsReportInfo()
                {
                    AdStyle = "bigarea", AdClickArea = "", CloseType = "",
                }, isSendDp);
            
            vm.FailImpressionReportQuality("Impression");
            
            //开始播放
            Helper.InvokeOnUIAsync(() =>
            {
                // Playback starts on the UI dispatcher: the gate opens, the countdown flag clears,
                // and PlayNextVideo sets the source and schedules the first PlayVideo check.
                bCanPlayVideo = true;
                vm.bMeCountDownFinish = false;
                PlayNextVideo(pid);

            });
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex}", 2);
        }
    }

    /// <summary>
    /// Stops the video, cancels the pending PlayVideo task and halts the tick timer, then closes
    /// the gate so any callback still in flight returns early.
    /// </summary>
    void Stop()
    {
        try
        {
            if (vm.VideoElement != null)
            {
                vm.VideoElement.Stop();
                vm.VideoElement.Source = null;
            }

            // 0 marks that no task is pending, so the id is removed once and then zeroed.
            if (lPlayTaskId != 0)
            {
                DelayTaskHelp.Instance.RemoveTaskId(lPlayTaskId);
                lPlayTaskId = 0;
            }

            _reportTimer?.Stop();

            bCanPlayVideo = false;
        }
        catch (Exception e)
        {
            LogUtils.Error("Advertise", "信息流卡片广告信息（品类）：" + e.Message, 2);
        }
    }
    
    void VideoElement_MediaOpened(object sender, RoutedEventArgs e)
    {
        // MediaOpened can arrive after the ad was stopped or the room changed; with the gate
        // closed the media is stopped instead of being marked open, so PlayVideo never sees
        // bMediaOpen for it.
        if (bCanPlayVideo)
        {
            LogUtils.Log("Advertise", $"ChatView Open视频成功, source={vm.sMeVideoUrl}");
            bMediaOpen = true;
            vm.dMeAdvHeight = 88;
        
            vm.bMeCountDownFinish = false;            
        }
        else
        {
            LogUtils.Log("Advertise", $"ChatView Open视频成功，但是此时已经看不到了，stop，source={vm.sMeVideoUrl}");
            Stop();
        }
        
    }
    void VideoElement_MediaEnded(object sender, RoutedEventArgs e)
    {
        
    }
    /// <summary>
    /// MediaFailed这个事件，SetSource是一定可以返回，广告素材就算有问题，小猫也会返回0
    /// MediaOpened 可能会出现无法打开的情况
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void VideoElement_MediaFailed(object sender, MediaExceptionEventArgs e)
    {
        // Only logged; PlayVideo keeps polling until bMediaOpen is set or the retry limit sends it
        // to OnPlayVideoFail.
        LogHelper.AdvLogError(vm.sMeAdvName, e.ToString() + ", " + vm.sMeVideoUrl);
    }

    /// <summary>
    /// 动画从头播放
    /// </summary>
    public bool BeginAnimation()
    {
        try
        {
            // Applies the stored mute state first so the video starts at the right volume;
            // BeginAnimation returns true unless an exception is caught.
            updateMuteButton();
            if (vm != null)
            {
                if (vm.bMeVideoAdv && this._bVideoFileExists)
                {
                    // Pre-roll seeks to 5 seconds, which matches the start tick of 5000 / 100 - 1
                    // = 49 that PlayVideo sets, keeping the video and the tick count roughly
                    // aligned.
                    if (vm.sMeAdvName == EAdvertiseType.PreRollReq.ToString())
                    {
                        vm.VideoElement.Position = TimeSpan.FromSeconds(5);
                    }
                    vm.VideoElement?.Play();
                }
            }
            else
            {
                Clear();
            }
            return true;
        }
        catch (Exception e)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, e.ToString() ?? "", 2);
        }
        return false;
    }
    
    /// <summary>
    /// 开始倒数计时，控制Close Button的展现时机
    /// </summary>
    public void BeginCountDown()
    {
        try
        {
            // The timer is created once and reused; because AutoReset is true, Elapsed fires every
            // 100 ms on a thread-pool thread until a reset path or PlayFinish stops it.
            if (_reportTimer == null)
            {
                _reportTimer = new System.Timers.Timer(_lastBoxTimeTick);
                _reportTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnReportTimer);
                _reportTimer.AutoReset = true;
            }

            // Stop then Start restarts the interval from zero, so a second call begins a fresh 100
            // ms period.
            _reportTimer.Stop();
            _reportTimer.Start();
        }
        catch (Exception e)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, e.ToString() ?? "", 2);
        }
    }
    /// <summary>
    /// Sets the render mode on the HwndTarget of the window hosting this control, so it affects the
    /// whole window and not only the banner; before the control is attached to an HwndSource only
    /// the flag is stored.
    /// </summary>
    public void SetSoftwareRender(bool isUseSoftwareRender)
    {
        _isUseSoftwareRender = isUseSoftwareRender;
        if (PresentationSource.FromVisual(this) is HwndSource hwndSource)
        {
            HwndTarget hwndTarget = hwndSource.CompositionTarget;
            if (hwndTarget != null)
            {
                if (isUseSoftwareRender)
                {
                    // The mode is written only when it differs, and turning software rendering off
                    // reverts only SoftwareOnly, leaving any other mode untouched.
                    if (hwndTarget.RenderMode != RenderMode.SoftwareOnly)
                    {
                        hwndTarget.RenderMode = RenderMode.SoftwareOnly;
                    }
                }
                else
                {
                    if (hwndTarget.RenderMode == RenderMode.SoftwareOnly)
                    {
                        hwndTarget.RenderMode = RenderMode.Default;
                    }
                }
            }
        }
    }
    
    // 处理倒计时器事件方法
    // 心跳包
    void OnReportTimer(object source, System.Timers.ElapsedEventArgs e)
    {
        // Runs once per 100 ms tick on a thread-pool thread and drives every timed report; the one
        // call into a UI control, FinishCtrl.OnMedianFinish, goes through Helper.InvokeOnUIAsync.
        try
        {
            // 播放上报
            if (vm.vMeFirstPlayReportTime.ContainsKey(_lastBoxCount))
            {
                // This block runs when the count before the increment equals a key of
                // vMeFirstPlayReportTime, which are ticks 0, 30 and 100 for the 0, 3 and 10 second
                // marks.
                UpadatePlayProgress();
                vm.sMePlayAmsJson = "";
            
                // Nearest-key search; because the count is itself a key here, distance 0 wins and
                // playTime equals _lastBoxCount, e.g. count 30 gives progress 400 + 3 = 403.
                int min = 1000;
                int playTime = 0;
                foreach (var keyValuePair in vm.vMeFirstPlayReportTime)
                {
                    int dis = Math.Abs(_lastBoxCount - keyValuePair.Key);
                    if (dis < min)
                    {
                        min = dis;
                        playTime = keyValuePair.Key;
                    }
                }
            
                vm.iMeCurrentProgress = 400 + vm.vMeFirstPlayReportTime[playTime];
            
                vm.ReportTrack(ETrackType.Play,false);
            }
        
            // The counter advances before the quartile and seconds checks, so those compare
            // against the new count while the block above used the old one.
            _lastBoxCount++;
            
            // Quartile report: with iMeShowSec = 15 the thresholds are 37, 75, 112 and 135 ticks.
            // After 100 fires, _progeress wraps to 25, whose threshold is already behind the
            // count, so within one run each quartile fires at most once.
            if (_playProgressList[_progeress] == _lastBoxCount)
            {
                UpadatePlayProgress();
                vm.sMePlayAmsJson = "";
                vm.iMeCurrentProgress = _progeress;
                
                vm.ReportTrack(ETrackType.Play,false);
                
                _progeress = _progeress + 25;
                if (_progeress > 100)
                {
                    _progeress = 25;
                }
            }
            
            // Every 10th tick (1000 / 100) takes one second off iMeLastVideoDuration; starting at
            // tick 0 with iMeShowSec = 15, it reaches 0 at tick 150 and -1 at tick 160, which ends
            // the ad.
            if (_lastBoxCount % (_second / _lastBoxTimeTick) == 0)
            {
                vm.iMeLastVideoDuration--;
            }
            
            // End of the countdown: the timer stops, a final Play report carries the
            // persistRecords JSON, then the landing impression and the small-banner impression
            // follow, and the banner switches to its finished state before PlayFinish sends Close.
            if (vm.iMeLastVideoDuration < 0)
            {
                _reportTimer?.Stop();
                vm.iMeLastVideoDuration = 0;

                UpadatePlayProgress();
                string bt = vm.iMeBt.ToString();
                string by = vm.iMePlayProgress.ToString();
                string bf = vm.iMeBf.ToString();
                // The first three fields carry iMeBt, the play position in milliseconds and iMeBf;
                // the last four are fixed literals.
                var prs = new persistRecords<string, string, string, string, string, string, string>(bt, by, bf, "1", "0", "11", "3");
                vm.sMePlayAmsJson = JsonSerializer.Serialize(prs);

                vm.iMeCurrentProgress = 200;
                vm.ReportTrack(ETrackType.Play,true);
                
                
                UpadatePlayProgress();
                vm.sMePlayAmsJson = "";
                
                vm.ReportTrack(ETrackType.LandingImpression,false);
                vm.ReportTrack(ETrackType.Impression,false,
                    new NewHsReportInfo()
                    {
                        AdStyle = "smallbanner", AdClickArea = "", CloseType = "",
                    }, false);
                // Set before PlayFinish runs, so PlayFinish takes its else branch and sends Close
                // with empty JSON and the ad-log flag off.
                vm.bMeCountDownFinish = true;

                Helper.InvokeOnUIAsync(() =>
                {
                    FinishCtrl.OnMedianFinish();
                });
               
                vm.bShowTopImage = true;
                
                PlayFinish(new NewHsReportInfo()
                {
                    AdStyle = "bigarea", AdClickArea = "", CloseType = "autoclose",
                });
            }
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, ex.ToString() ?? "", 2);
        }
    }
    
    private void OnPlayVideoFail()
    {
        // Runs when the video cannot start, either at the retry limit or after an exception in
        // PlayNextVideo. It sends the same landing and small-banner impressions as a normal end
        // plus a Close with autoclose, then resets playback state and clears bMeVideoAdv so a
        // later DownloadFinish is only logged.
        try
        {
            UpadatePlayProgress();
            vm.sMePlayAmsJson = "";
            vm.ReportTrack(ETrackType.LandingImpression,false);
            vm.ReportTrack(ETrackType.Impression,false,
                new NewHsReportInfo()
                {
                    AdStyle = "smallbanner", AdClickArea = "", CloseType = "",
                }, false);
            
            vm.sMePlayAmsJson = "";
            vm.iMeCurrentProgress = 200;
            vm.ReportTrack(ETrackType.Close,false,
                new NewHsReportInfo()
                {
                    AdStyle = "bigarea", AdClickArea = "", CloseType = "autoclose",
                });
            
            bMediaOpen = false;
            _reportTimer?.Stop();
            _timeoutTick = 0;
            _lastBoxCount = 0;
            _bVideoFileExists = false;
            if (vm.VideoElement != null)
            {
                vm.VideoElement.Stop();
                vm.VideoElement.Source = null;
                vm.VideoElement.Close();
            }

            vm.bMeVideoAdv = false;
            bCanPlayVideo = false;
        }
        catch (Exception e)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, e.ToString() ?? "", 2);
        }
    }
    /// <summary>
    /// 点击Close 或者播放到最后停止播放
    /// 同切房间操作相同
    /// 1. 只上报Close之前情况达到的时机
    /// 7) 如果AD点击了X，那么历史上报值为“close”
    /// 8) 如果播放结束自动倒计时关闭挂件，那么历史上报值为“autoclose”
    /// </summary>
    public void PlayFinish(NewHsReportInfo hs)
    {
        // Refreshes iMePlayProgress first so the JSON below carries the position at the moment of
        // closing.
        UpadatePlayProgress();
        
        bool bAdLog = false;
        // While the countdown is still running, as when the close button is pressed early, Close
        // carries the persistRecords JSON with the current position and the ad-log flag on; after
        // the automatic end it goes out with empty JSON and the flag off.
        if (!(vm.bMeCountDownFinish))
        {
            string bt = vm.iMeBt.ToString();
            string by = vm.iMePlayProgress.ToString();
            string bf = vm.iMeBf.ToString();
            
            var prs = new persistRecords<string, string, string, string, string, string, string>(bt, by, bf, "0", "0", "11", "4");
            vm.sMePlayAmsJson = JsonSerializer.Serialize(prs);
            bAdLog = true;
        }
        else
        {
            vm.sMePlayAmsJson = "";
            bAdLog = false;
        }
        
        vm.iMeCurrentProgress = 200;
        vm.ReportTrack(ETrackType.Close,bAdLog, hs);

        // This stop covers the close-button path; on the automatic path OnReportTimer has already
        // stopped the timer.
        _reportTimer?.Stop();
    }
    
    /// <summary>
    /// 重置所有数据+广告预加载缓存删除
    /// </summary>
    public void Clear()
    {
        // Resets the view-model's ad fields and this control's playback state; unlike RefreshRoom
        // it also cancels the pending PlayVideo task, and it leaves tMeAdverInfo as it is.
        try
        {
            if (vm.VideoElement != null)
            {
                vm.VideoElement.Stop();
                vm.VideoElement.Source = null;
                vm.VideoElement.Close();
            }

            vm.bMeInit = false;
            vm.bMeShowQRCode = false;
            vm.bMeShowVerInfo = true;
            vm.DelayShowFinish = false;
            vm.bMeVideoAdv = false;
            vm.AdChatViewTop = false;
            vm.sMeVideoUrl = "";
            vm.sMeVideoUrlAbs = "";
            vm.sMeImageUrl = "";
            vm.sMeIconUrl = "";
            vm.vMeAward?.Clear();
            vm.bShowAward = false;
            bMediaOpen = false;
            bCanPlayVideo = false;
            _reportTimer?.Stop();
            _timeoutTick = 0;
            _lastBoxCount = 0;
            _bVideoFileExists = false;
            if (lPlayTaskId != 0)
            {
                DelayTaskHelp.Instance.RemoveTaskId(lPlayTaskId);
                lPlayTaskId = 0;
            }
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }
    }

    void RefreshRoom()
    {
        // On a room change the video and the award list are cleared on the UI dispatcher, while
        // the field resets after the lambda run on the calling thread; the pending PlayVideo task
        // is not removed, but closing bCanPlayVideo makes it return at its first check.
        Helper.InvokeOnUIAsync(() =>
        {
            if (vm.VideoElement != null)
            {
                vm.VideoElement.Stop();
                vm.VideoElement.Source = null;
                vm.VideoElement.Close();
            }
            
            vm.vMeAward?.Clear();
            vm.bShowAward = false;
            // Restores the 88-pixel banner height and notifies the view-model.
            HeightChange(true);
        });
        vm.tMeAdverInfo = null;
        vm.bMeInit = false;
        vm.bMeShowQRCode = false;
        vm.bMeShowVerInfo = true;
        vm.DelayShowFinish = false;
        vm.bMeVideoAdv = false;
        vm.AdChatViewTop = false;
        vm.sMeVideoUrl = "";
        vm.sMeVideoUrlAbs = "";
        vm.sMeImageUrl = "";
        vm.sMeIconUrl = "";
        bMediaOpen = false;
        bCanPlayVideo = false;
        _reportTimer?.Stop();
        _timeoutTick = 0;
        _lastBoxCount = 0;
        _bVideoFileExists = false;
    }
    
    /// <summary>
    /// 视频开关切换
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void Mute_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // Marked handled so the click does not bubble on to ancestor mouse handlers.
            e.Handled = true;
            exchangeMuteButton();
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }
    }

    /// <summary>
    /// 设置静音按钮状态
    /// </summary>
    public void updateMuteButton()
    {
        // Applies bMeVolumeMute without changing it: muted sets volume 0, otherwise
        // MeSoundInfo.Sound, together with the matching icon path; does nothing for image ads or
        // without a VideoElement.
        if (!vm.bMeVideoAdv || vm.VideoElement == null)
        {
            return;
        }

        if (vm.bMeVolumeMute)
        {
            vm.VideoElement.Volume = 0;
            vm.sMeVolumePath = "/Zenterix.ChatView;Component/Resources/Advertise/volumeMute.png";
        }
        else
        {
            vm.VideoElement.Volume = vm.MeSoundInfo.Sound;
            vm.sMeVolumePath = "/Zenterix.ChatView;Component/Resources/Advertise/volumeOpen.png";
        }
    }

    /// <summary>
    /// 视频状态切换，点击声音按钮
    /// </summary>
    public void exchangeMuteButton()
    {
        if (!vm.bMeVideoAdv || vm.VideoElement == null)
        {
            return;
        }
        
        // Unlike updateMuteButton, this flips the stored flag and then sets the volume and icon
        // for the new state.
        if (vm.bMeVolumeMute)
        {
            vm.VideoElement.Volume = vm.MeSoundInfo.Sound;

            vm.bMeVolumeMute = false;
            vm.sMeVolumePath = "/Zenterix.ChatView;Component/Resources/Advertise/volumeOpen.png";
        }
        else
        {
            vm.VideoElement.Volume = 0;
            
            vm.bMeVolumeMute = true;
            vm.sMeVolumePath = "/Zenterix.ChatView;Component/Resources/Advertise/volumeMute.png";
        }
    }

    /// <summary>
    /// 图片区域的点击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // Clicks are ignored for the QR_Scan layout and when there is no landing URL; QR_ClickScan
        // still accepts them.
        if (vm.iMeLocalType == MediaAdvLocalType.QR_Scan ||
            string.IsNullOrEmpty(vm.sMeLandingUrl))
        {
            return;
        }

        e.Handled = true;
        LogHelper.AdvLogInfo(vm.sMeAdvName, $"点击卡片, sender={sender.ToString()}");
        // Forwards to vm.OnClickMedia, which Loaded points at Media_MouseLeftButtonDown, so image
        // clicks are reported with click area body.
        vm.OnClickMedia?.Invoke(sender, e);
    }
    public void Media_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        if (vm.iMeLocalType == MediaAdvLocalType.QR_Scan ||
            string.IsNullOrEmpty(vm.sMeLandingUrl))
        {
            return;
        }

        LogHelper.AdvLogInfo(vm.sMeAdvName, $"点击Media, sender={sender.ToString()}");
    
        e.Handled = true;
        // A null result means there is no landing URL or an exception was caught, and in that case
        // no Click report is sent.
        var hs = MouseLeftButtonDown("body");
        if (hs != null)
        {
            vm.ReportTrack(ETrackType.Click,true, hs);
        }
    }
    
    /// <summary>
    /// 点击Button的逻辑
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            if (vm.iMeLocalType == MediaAdvLocalType.QR_Scan ||
                string.IsNullOrEmpty(vm.sMeLandingUrl))
            {
                return;
            }

            LogHelper.AdvLogInfo(vm.sMeAdvName, $"点击Button, sender={sender.ToString()}");
        
            e.Handled = true;
            // For the button, the click area reported is the action text sMeActionTxt itself.
            var hs = MouseLeftButtonDown(vm.sMeActionTxt);
            if (hs != null)
            {
                vm.ReportTrack(ETrackType.Click,true, hs);
            }
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }
    }
    NewHsReportInfo MouseLeftButtonDown(string sAdClickArea)
    {
        try
        {
            if (string.IsNullOrEmpty(vm.sMeLandingUrl))
            {
                return null;
            }
            // The landing type is ChatTopBannerReq unless the ad name equals the PreRollReq name.
            EAdvertiseType advType = EAdvertiseType.ChatTopBannerReq;
            if (vm.sMeAdvName == EAdvertiseType.PreRollReq.ToString())
            {
                advType = EAdvertiseType.PreRollReq;
            }
            vm.OnMeLanding(advType);

            // The pre-roll award is requested only when the award response has the same trace id
            // as this ad's response and its business type is 8.
            if (vm.AwardRsp != null)
            {
                if (vm.AwardRsp.sTraceId == vm.sMeRspTraceId)
                {
                    //业务类型（8：前贴片品类广告）
                    if (vm.AwardRsp.iBusiness == 8)
                    {
                        vm.GetPreRollAward();
                    }
                }
            }
            
            UpadatePlayProgress();
            vm.sMePlayAmsJson = "";
        
            // The style follows the countdown: bigarea while it runs, smallbanner once it has
            // finished.
            string adStyle = "";
            if (!vm.bMeCountDownFinish)
            {
                adStyle = "bigarea";
            }
            else
            {
                adStyle = "smallbanner";
            }
            
            return new NewHsReportInfo()
            {
                AdStyle = adStyle,
                AdClickArea = sAdClickArea,
                CloseType = "",
            };

        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }

        return null;
    }
    
    public void PlayNextVideo(long pid)
    {
        try
        {
            // Setting Source here starts loading early, so the media may already be open when
            // PlayVideo first checks 500 ms later.
            if (vm.bMeVideoAdv && vm.VideoElement != null && !String.IsNullOrEmpty(vm.sMeVideoUrl))
            {
                vm.VideoElement.Source = new Uri(vm.sMeVideoUrl);
            }
            // Countdown length in seconds, which OnReportTimer decrements once per 10 ticks.
            vm.iMeLastVideoDuration = vm.iMeShowSec;
            iFailTime = 0;
            // First check runs after 500 ms; the id is kept so Stop and Clear can cancel it.
            lPlayTaskId = DelayTaskHelp.Instance.AddTask(500, (object o) =>
            {
                PlayVideo(pid);
            }, null);
        }
        catch (Exception e)
        {
            // Any exception while setting up playback, such as a malformed URI rejected by the Uri
            // constructor, takes the failure path.
            OnPlayVideoFail();
            LogHelper.AdvLogError(vm.sMeAdvName, $"{e.ToString() ?? ""}", 2);
        }
    }
    /// <summary>
    /// 开始播放
    /// 0.5s判断是否Load视频完成
    /// 显示视频背景，开始心跳包
    /// 如果加载失败，展示预加载失败的情况
    /// </summary>
    void PlayVideo(long pid)
    {
        try
        {
            // The checks run on the UI dispatcher before VideoElement is touched.
            Helper.InvokeOnUIAsync(() =>
            {
                // 不能播放视频
                if (!bCanPlayVideo || vm.VideoElement == null)
                {
                    return;
                }
                
                // A room change since scheduling ends the retries without any report.
                if (pid != vm.lRoomPId)
                {
                    LogHelper.AdvLogError(vm.sMeAdvName, $"已经切换直播间，oldPid={pid}, newPid={vm.lRoomPId}");
                    return;
                }

                // Retry branch: a video ad whose media has not opened sets Source again and polls
                // once more after 1000 ms, because MediaOpened may never fire.
                if (vm.bMeVideoAdv && bMediaOpen == false)
                {
                    if (!String.IsNullOrEmpty(vm.sMeVideoUrl))
                    {
                        vm.VideoElement.Source = new Uri(vm.sMeVideoUrl);
                    }
                    
                    // MediaOpened事件不一定触发
                    if (++iFailTime > _preAllocateItemCount)
                    {
                        // Checks run at 0.5 s, 1.5 s and so on; the 21st check (iFailTime 21 > 20)
                        // gives up at about 20.5 s.
                        OnPlayVideoFail();

                        // File.Exists on the URL string only feeds the log line, as a hint of
                        // whether the file was present.
                        bool bExit = File.Exists(vm.sMeVideoUrl);
                        vm.FailImpressionReportQuality("DownloadTimeout");
                        LogHelper.AdvLogError(vm.sMeAdvName, 
                            $"广告播放失败, fileExist={bExit}, VideoUrl={vm.sMeVideoUrl}");

                        iFailTime = 0;
                    }
                    else
                    {
                        lPlayTaskId = DelayTaskHelp.Instance.AddTask(1000, (object o) =>
                        {
                            PlayVideo(pid);
                        }, null);
                    }
                }
                else
                {
                    // Start branch, reached once the media has opened, or straight away for a
                    // non-video ad: it marks the ad as started and resets progress before the
                    // timer runs.
                    vm.bMeInit = true;
                    iFailTime = 0;
                    vm.bMeCountDownFinish = false;

                    vm.iMeCurrentProgress = 300;
                    vm.iMePlayProgress = 0;
                    
                    _progeress = 25;
                   
                    #region 计算开始时的时机
                    
                    if (vm.sMeAdvName == EAdvertiseType.PreRollReq.ToString())
                    {
                        // Pre-roll starts the count at 5000 / 100 - 1 = 49 ticks to match the
                        // 5-second seek, capped at iMeShowSec * 10 - 10 and floored at 0; e.g.
                        // iMeShowSec = 4 caps it at 30, and iMeShowSec = 0 gives 0.
                        _lastBoxCount = 5000 / _lastBoxTimeTick - 1;//最早5秒开始播放
                        if (_lastBoxCount > vm.iMeShowSec * (_second / _lastBoxTimeTick) - 10)
                        {
                            _lastBoxCount = vm.iMeShowSec * (_second / _lastBoxTimeTick) - 10;
                            if (_lastBoxCount < 0)
                            {
                                _lastBoxCount = 0;
                            }
                        }
                        
                        #region 根据时间段，返回具体进度

                        
                        // Skips the quartiles that the start offset has already passed: iMeShowSec
                        // = 15 starts at 4900 ms, past 3750 but not 7500, so _progeress becomes
                        // 50; iMeShowSec = 6 passes 1500, 3000 and 4500, so it becomes 100.
                        if (vm.iMeShowSec * _second * 0.25 < _lastBoxCount * _lastBoxTimeTick)
                        {
                            _progeress = 50;
                        }

                        if (vm.iMeShowSec * _second * 0.5 < _lastBoxCount * _lastBoxTimeTick)
                        {
                            _progeress = 75;
                        }

                        if (vm.iMeShowSec * _second * 0.75 < _lastBoxCount * _lastBoxTimeTick)
                        {
                            _progeress = 100;
                        }
                        
                        #endregion

                    }
                    else
                    {
                        _lastBoxCount = 0;
                    }
                    
                    #endregion

                    // One start per bMeCanPlayNextVideo; it is cleared below, so a later PlayVideo
                    // reaching this branch does not restart the timer.
                    if (vm.bMeCanPlayNextVideo)
                    {
                        // Thresholds in ticks, truncated: iMeShowSec = 15 gives 37, 75, 112 and
                        // 135; the 100 mark fires at 90 percent, before the countdown ends.
                        _playProgressList[25] = (int)(vm.iMeShowSec * _second * 0.25 / _lastBoxTimeTick);
                        _playProgressList[50] = (int)(vm.iMeShowSec * _second * 0.50 / _lastBoxTimeTick);
                        _playProgressList[75] = (int)(vm.iMeShowSec * _second * 0.75 / _lastBoxTimeTick);
                        _playProgressList[100] = (int)(vm.iMeShowSec * _second * 0.90 / _lastBoxTimeTick);


                        // Keys are ticks 0, 30 and 100, and the values are the seconds 0, 3 and 10
                        // that OnReportTimer adds to 400.
                        vm.vMeFirstPlayReportTime = new Dictionary<int, int>()
                        {
                            {0 / _lastBoxTimeTick, 0},
                            {_second * 3/ _lastBoxTimeTick, 3},
                            {_second * 10/ _lastBoxTimeTick, 10},
                        };//从开始播放到计时时长的进度

                        vm.iMeBf = 1;
                        vm.iMeBt = 0;
                        vm.iMeCurrentProgress = 300;
                        vm.sMePlayAmsJson = "";
            
                        // The start Play report goes out before the timer starts, and
                        // BeginAnimation then plays the video.
                        vm.ReportTrack(ETrackType.Play,false);
                        //心跳包从这里开始
                        BeginCountDown();
                        //播放也在这里
                        BeginAnimation();
                        
                        vm.bMeCanPlayNextVideo = false;
                    }
                }
            });

        }
        catch (Exception e)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{e.ToString() ?? ""}", 2);
        }
    }
    /// <summary>
    /// 更新进度条
    /// </summary>
    public void UpadatePlayProgress()
    {
        // Milliseconds played are ticks times 100, e.g. 49 ticks give 4900.
        vm.iMePlayProgress = _lastBoxCount * _lastBoxTimeTick;
    }

    #region UI事件
    #region 挂件区域挂起事件
    /// <summary>
    /// 鼠标移入挂件区域时显示二维码
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void baseBorder_MouseMove(object sender, MouseEventArgs e)
    {
        try
        {
            // Hovering shows the QR code and hides the version info, but only for the two QR
            // layouts.
            if (vm.iMeLocalType == MediaAdvLocalType.QR_Scan || vm.iMeLocalType == MediaAdvLocalType.QR_ClickScan)
            {
                vm.bMeShowQRCode = true;
                vm.bMeShowVerInfo = false;
            }
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }
    }
    private void baseBorder_MouseLeave(object sender, MouseEventArgs e)
    {
        try
        {
            vm.bMeShowQRCode = false;
            vm.bMeShowVerInfo = true;
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }
    }
    private void Close_MouseMove(object sender, MouseEventArgs e)
    {
        try
        {
            vm.bMeShowQRCode = false;
            vm.bMeShowVerInfo = true;
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }
        // Marked handled so the move stops here instead of bubbling on to ancestor MouseMove
        // handlers.
        e.Handled = true;

    }
    private void Mute_MouseMove(object sender, MouseEventArgs e)
    {
        try
        {
            vm.bMeShowQRCode = false;
            vm.bMeShowVerInfo = true;
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }
        e.Handled = true;
    }
    #endregion

    /// <summary>
    /// 高度变化
    /// </summary>
    /// <param name="bPlayMedia"></param>
    void HeightChange(bool bPlayMedia)
    {
        try
        {
            // Both branches set the same 342×88 clip and height 88, so the result does not depend
            // on bPlayMedia, and the notice is sent either way.
            if (bPlayMedia)
            {
                baseBorderClip.Rect = new Rect(0,0, 342, 88);
                vm.dMeAdvHeight = 88;
            }
            else
            {
                baseBorderClip.Rect = new Rect(0,0, 342, 88);
                vm.dMeAdvHeight = 88;
            }

            vm.HeightChangeStateNotice();
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }
    }

    void CloseBtn_Clicked(object sender, RoutedEventArgs e)
    {
        try
        {
            // The style is chosen the same way as in MouseLeftButtonDown.
            string adStyle = "";
            if (!vm.bMeCountDownFinish)
            {
                adStyle = "bigarea";
            }
            else
            {
                adStyle = "smallbanner";
            }
            // PlayFinish must run before Clear, because it reads bMeCountDownFinish and turns
            // _lastBoxCount into the reported position, and Clear resets that count to 0.
            PlayFinish(new NewHsReportInfo()
            {
                AdStyle = adStyle,
                AdClickArea = "",
                CloseType = "close",
            });
            Clear();
            vm.CloseBanner();
        }
        catch (Exception ex)
        {
            LogHelper.AdvLogError(vm.sMeAdvName, $"{ex.ToString() ?? ""}", 2);
        }

    }
    #endregion

}
