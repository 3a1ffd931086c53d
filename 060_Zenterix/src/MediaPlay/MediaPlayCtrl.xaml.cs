/*
 * Wraps three interchangeable playback backends, the FFME FFmpeg element, the LavMedia DirectShow
 * element and the WPF MediaElement, behind one Grid that raises a single set of MediaOpened,
 * MediaEnded and MediaFailed events. OpenMedia picks a backend from MediaPlayViewModel's play mode
 * (2 with FFmpeg initialized, then 1 or more with the LAV splitter, else the system player) and
 * records it in _iCurPlayMode, and the other public methods branch on that value with the same
 * capability checks. The FFME and system elements are created on first use and added as children,
 * while LavMedia comes from the markup and is wired in OnLoaded. The _mediaOpening and
 * _waitOpenToPlay flags let a PlayMedia that arrives during an open wait until the active
 * backend's opened handler starts playback. A 500 ms timer, started on the FFmpeg paths, watches
 * the playback position and reports MediaFailed when it stops moving.
 */
using FFmpeg.AutoGen;
using BelvaTra.Tools;
using BelvaTra.UI;
using Unosquare.FFME;
using Unosquare.FFME.ClosedCaptions;
using Unosquare.FFME.Common;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Timers;
using System.Threading;

namespace Zenterix.MediaPlay
{
    /// <summary>
    /// MediaPlayCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class MediaPlayCtrl : Grid
    {
        /// <summary>
        /// 播放结束事件处理
        /// </summary>
        public event EventHandler MediaEnded;

        /// <summary>
        /// 打开完成事件处理
        /// </summary>
        public event EventHandler MediaOpened;

        /// <summary>
        /// 播放异常事件处理
        /// </summary>
        public event EventHandler MediaFailed;

        /// <summary>
        /// True from the start of OpenMedia until an opened or failed handler runs or the open
        /// throws; while it is set, PlayMedia defers and the FFME Stop state is not reported as an
        /// end.
        /// </summary>
        private bool _mediaOpening = false;

        /// <summary>
        /// Set by PlayMedia when it arrives during an open; the active backend's opened handler
        /// then starts playback and clears it, and the failure handlers clear it without playing.
        /// </summary>
        private bool _waitOpenToPlay = false;

        /// <summary>
        /// Backend chosen by the last OpenMedia: -1 before any open, 0 system player, 1 LAV, 2
        /// FFME. CloseMedia leaves it unchanged, so queries after a close still go to the last
        /// backend.
        /// </summary>
        private int _iCurPlayMode = -1;

        /// <summary>
        /// Path of the open media; CloseMedia empties it, which is how PlayMedia knows it must
        /// reopen.
        /// </summary>
        private string _curPath = "";

        /// <summary>
        /// Keeps the last opened path across CloseMedia so PlayMedia can reopen it.
        /// </summary>
        private string _lastPath = "";

        /// <summary>
        /// Counts watchdog ticks in which the position did not change; only StarCheck, StopCheck or
        /// the failure branch reset it, and a moving position does not, so stalls add up over one
        /// check run.
        /// </summary>
        private int _checkCount = 0 ;

        /// <summary>
        /// Stall watchdog ticking every 500 ms; it starts out stopped and its handler is attached
        /// in OnLoaded, so checks only have effect after Loaded.
        /// </summary>
        private System.Timers.Timer _checkTimer = new System.Timers.Timer(500);

        /// <summary>
        /// Zero TimeSpan, returned as the no-value result and used to reset the last seen position.
        /// </summary>
        private TimeSpan _nullTime = new TimeSpan(0);

        /// <summary>
        /// Position seen on the previous watchdog tick.
        /// </summary>
        private TimeSpan _lastTimeSpan = new TimeSpan(0);

        /// <summary>
        /// Tick count taken at construction and written in front of every log line, so messages
        /// from several instances can be told apart.
        /// </summary>
        private UInt64 _curCtrlId = 0;

        /// <summary>
        /// System player, created on first use by OpenMedia.
        /// </summary>
        private System.Windows.Controls.MediaElement DefaultMedia;

        /// <summary>
        /// FFmpeg-based player, created on first use by OpenMedia when play mode 2 is available.
        /// </summary>
        private Unosquare.FFME.MediaElement FFMEMedia;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MediaPlayCtrl()
        {
            // InitializeComponent runs first so the named XAML elements, such as LavMedia and
            // Main, exist before the handlers below use them.
            this.InitializeComponent();
            _curCtrlId = DelayTaskHelp.GetTickCount64();
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnLoaded;
            // Every instance initializes the shared view model; its play mode and capability flags
            // drive all the backend choices in this class.
            MediaPlayViewModel.Instance.Init();
        }

        ///<summary>
        ///OnLoaded
        ///</summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // LavMedia can be null, and then its wiring is skipped.
            if (null != LavMedia)
            {
                if (MediaPlayViewModel.Instance.IsHaveLavSplitter)
                {
                    // With the LAV splitter installed, the DirectShow element renders through
                    // Video Mixing Renderer 9.
                    this.LavMedia.VideoRenderer = WPFMediaKitCore.DirectShow.MediaPlayers.VideoRendererType.VideoMixingRenderer9;
                }
                this.LavMedia.MediaOpened += this.OnLavMediaOpened;
                this.LavMedia.MediaEnded += this.OnLavMediaEnded;
                this.LavMedia.MediaFailed += this.OnLavMediaFailed;
            }

            // The handler runs on every tick; AutoReset keeps the timer repeating, and it stays
            // disabled until StarCheck starts it.
            _checkTimer.Elapsed += this.CheckProcess;
            _checkTimer.AutoReset = true;
            _checkTimer.Enabled = false;
        }

        /// <summary>
        /// Watchdog tick. A position unchanged since the last tick counts as a stall; the first two
        /// stalls call Play again, and the third raises MediaFailed and stops the timer. Trace from
        /// StarCheck with playback stuck at zero: tick 1 sees 0, equal to the reset value, and
        /// plays (count 1); tick 2 plays again (count 2); tick 3 fails, about 1.5 s after the
        /// start.
        /// </summary>
        private void CheckProcess(Object source, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, and the work touches WPF
            // elements, so it is handed to Helper.InvokeOnUI.
            Helper.InvokeOnUI(() =>
            {
                try
                {
                    TimeSpan timeSpan = this.GetMediaPostion();
                    if (MediaPlayViewModel.Instance.IsDebugColor)
                    {
                        LogHelper.LogInfo(string.Format("{0} last:{1} / cur:{2}", this._curCtrlId, this._lastTimeSpan.TotalSeconds, timeSpan.TotalSeconds));
                    }
                    // Any movement, including a jump backwards after a seek, counts as progress
                    // and only updates the stored position.
                    if (_lastTimeSpan != timeSpan)
                    {
                        _lastTimeSpan = timeSpan;
                    }
                    else
                    {
                        if (_checkCount < 2)
                        {
                            // The retry backend comes from GetPlayMode and the capability flags,
                            // as in OpenMedia, not from _iCurPlayMode.
                            if (MediaPlayViewModel.Instance.GetPlayMode() == 2 && MediaPlayViewModel.Instance.IsInitializeFFmpeg)
                            {
                                this.FFMEMedia.Play();
                            }
                            else if (MediaPlayViewModel.Instance.GetPlayMode() >= 1 && MediaPlayViewModel.Instance.IsHaveLavSplitter)
                            {
                                this.LavMedia.Play();
                            }
                            else
                            {
                                this.DefaultMedia.Play();
                            }
                        }
                        else
                        {
                            // Before failure is reported, the open and deferred-play flags are
                            // cleared so a later PlayMedia does not wait on an open that will
                            // never finish.
                            _lastTimeSpan  = _nullTime;
                            _checkCount    = 0;
                            _mediaOpening  = false;
                            _waitOpenToPlay = false;

                            this.MediaFailed?.Invoke(this, e);

                            this.StopCheck();

                            LogHelper.LogError(string.Format("{0} {1} media play Exception", this._curCtrlId, this._curCtrlId));
                        }
                        _checkCount++;
                    }
                }
                catch (Exception ex)
                {
                    // Backend exceptions are logged and swallowed, so a tick never brings down the
                    // timer thread's callback.
                    LogHelper.LogError(string.Format("{0} {1}", this._curCtrlId, ex.ToString()));
                }
            });
        }

        /// <summary>
        /// Stall state is reset before starting, so a previous run's count and position do not
        /// carry over; the first tick compares against zero.
        /// </summary>
        private void StarCheck()
        {
            _checkCount    = 0;
            _lastTimeSpan  = _nullTime;
            this._checkTimer.Start();
        }

        /// <summary>
        /// Clears the stall state as well as stopping, so the next start begins fresh.
        /// </summary>
        private void StopCheck()
        {
            _checkCount = 0;
            _lastTimeSpan  = _nullTime;
            this._checkTimer.Stop();
        }

        /// <summary>
        /// OnUnLoaded
        /// </summary>
        private void OnUnLoaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 初始化进度事件处理
        /// </summary>
        private void InitializeMediaEvents()
        {
            // Hooks every backend element that exists at call time; OpenMedia calls this right
            // after creating an element. With Manual load behavior the elements do not play on
            // their own, so playback starts only through explicit Play calls.
            try
            {
                if (null != this.DefaultMedia)
                {
                    this.DefaultMedia.MediaOpened += this.OnMediaOpen;
                    this.DefaultMedia.MediaEnded += this.OnMediaEnded;
                    this.DefaultMedia.MediaFailed += this.OnMediaFailed;

                    this.DefaultMedia.LoadedBehavior = MediaState.Manual;
                    this.DefaultMedia.UnloadedBehavior = MediaState.Stop;
                }
                if (null != this.FFMEMedia)
                {
                    // No FFME MediaEnded handler is attached; the end of playback is detected from
                    // the Stop state in OnFFMpegMediaStateChanged.
                    this.FFMEMedia.MediaOpening += OnFFMpegMediaOpening;
                    this.FFMEMedia.MediaOpened += OnFFMpegMediaOpened;
                    this.FFMEMedia.MediaFailed += OnFFMpegMediaFailed;
                    this.FFMEMedia.MediaStateChanged += OnFFMpegMediaStateChanged;

                    this.FFMEMedia.LoadedBehavior = MediaPlaybackState.Manual;
                    this.FFMEMedia.UnloadedBehavior = MediaPlaybackState.Stop;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }
        }

        #region 系统播放器

        /// <summary>
        /// 系统播放打开完成
        /// </summary>
        private void OnMediaOpen(object sender, RoutedEventArgs e)
        {
            try
            {
                // The open is over, so a PlayMedia that arrived meanwhile is carried out now,
                // before MediaOpened is raised.
                _mediaOpening = false;

                if (_waitOpenToPlay)
                {
                    this.DefaultMedia.Play();
                    _waitOpenToPlay = false;
                }
                this.MediaOpened?.Invoke(this, e);
                LogHelper.LogInfo(string.Format("{0} OnMediaOpen (nor) ", this._curCtrlId));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format(" {0} Exception: {1}",this._curCtrlId, ex.Message));
            }

        }

        /// <summary>
        /// 系统播放结束
        /// </summary>
        private void OnMediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The system player's end is forwarded unchanged; the watchdog is not touched
                // here.
                this.MediaEnded?.Invoke(this, e);
                LogHelper.LogInfo(string.Format(" {0} OnMediaEnded (nor) ", this._curCtrlId));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }

        }

        /// <summary>
        /// 系统播放异常
        /// </summary>
        private void OnMediaFailed(object sender, RoutedEventArgs e)
        {
            try
            {
                // Failure clears both flags, dropping any pending deferred play, then raises
                // MediaFailed and halts the watchdog.
                _mediaOpening = false;
                _waitOpenToPlay = false;

                this.MediaFailed?.Invoke(this, e);

                this.StopCheck();

                LogHelper.LogInfo(string.Format("{0} OnMediaFailed (nor) ", this._curCtrlId));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }

        }

        #endregion

        #region LAVF

        /// <summary>
        /// LavMedia打开完成
        /// </summary>
        private void OnLavMediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same deferred-play handling as the system player.
                _mediaOpening = false;
                if (_waitOpenToPlay)
                {
                    this.LavMedia.Play();
                    _waitOpenToPlay = false;
                }
                this.MediaOpened?.Invoke(this, e);
                LogHelper.LogInfo(string.Format("{0} MediaOpened (Lav) ", this._curCtrlId));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format(" {0} Exception: {1}", this._curCtrlId, ex.Message));
            }
        }

        /// <summary>
        /// LavMedia播放结束
        /// </summary>
        private void OnLavMediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.MediaEnded?.Invoke(this, e);
                LogHelper.LogInfo(string.Format("{0} MediaEnded (Lav) ", this._curCtrlId));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }
        }

        /// <summary>
        /// LavMedia播放异常
        /// </summary>
        private void OnLavMediaFailed(object sender, WPFMediaKitCore.DirectShow.MediaPlayers.MediaFailedEventArgs e)
        {
            try
            {
                // Same failure handling as the other backends; the DirectShow failure args are
                // passed on to MediaFailed.
                _mediaOpening = false;
                _waitOpenToPlay = false;

                this.MediaFailed?.Invoke(this, e);

                this.StopCheck();

                LogHelper.LogInfo(string.Format("{0} OnLavMediaFailed (Lav) ", this._curCtrlId));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }
        }

        #endregion

        #region FFME

        /// <summary>
        /// FFMpegMedia媒体正在打开
        /// </summary>
        private void OnFFMpegMediaOpening(object sender, MediaOpeningEventArgs e)
        {
            try
            {
                LogHelper.LogInfo(string.Format(" {0} OnFFMpegMediaOpening (ffmpeg) ", this._curCtrlId));
                // Runs while FFME opens a source and sets per-source options before decoding
                // starts; media is the element being opened, and its renderer options are set
                // alongside the open options.
                var media = sender as Unosquare.FFME.MediaElement;
                e.Options.SubtitlesDelay = TimeSpan.Zero;
                e.Options.IsTimeSyncDisabled = e.Info.Format == "libndi_newtek" || e.Info.MediaSource.StartsWith("rtsp://uno", StringComparison.OrdinalIgnoreCase);
                // NDI input uses a buffer minimum of 0, and every other source uses 0.5.
                e.Options.MinimumPlaybackBufferPercent = e.Info.Format == "libndi_newtek" ? 0 : 0.5;
                // Audio sync is off whenever time sync is off and for any .wmv source; .wmv
                // sources also use the legacy audio output.
                media.RendererOptions.AudioDisableSync = e.Options.IsTimeSyncDisabled || e.Info.MediaSource.EndsWith(".wmv", StringComparison.OrdinalIgnoreCase);
                media.RendererOptions.UseLegacyAudioOut = e.Info.MediaSource.EndsWith(".wmv", StringComparison.OrdinalIgnoreCase);
                media.RendererOptions.VideoRefreshRateLimit = 0;

                // Load external SRT file if it exists.
                var filePath = string.Empty;
                try
                {
                    // A relative or malformed source makes the Uri constructor throw; that is
                    // logged, filePath stays empty and subtitle lookup is skipped, while the rest
                    // of the setup continues. Only file and UNC URIs yield a local path.
                    var mediaUri = new Uri(e.Info.MediaSource);
                    filePath = mediaUri.IsFile || mediaUri.IsUnc ? System.IO.Path.GetFullPath(mediaUri.LocalPath) : string.Empty;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
                }
                if(!string.IsNullOrWhiteSpace(filePath))
                {
                    // The sidecar subtitle file shares the media's name: C:\v\a.mp4 gives
                    // C:\v\a.srt.
                    var srtPath = System.IO.Path.ChangeExtension(filePath, "srt");
                    if (System.IO.File.Exists(srtPath))
                    {
                        e.Options.SubtitlesSource = srtPath;
                    }
                }
                // Load english subtitle stream if available.
                var subtitle = e.Info.Streams
                    .Where(kvp => kvp.Value.CodecType == AVMediaType.AVMEDIA_TYPE_SUBTITLE)
                    .Select(kvp => kvp.Value)
                    .FirstOrDefault(s => s.Language != null && s.Language.StartsWith("en", StringComparison.OrdinalIgnoreCase));
                // The first subtitle stream whose language starts with en, ignoring case, such as
                // eng or en-US, is chosen; if there is none, the option is left as it was.
                if (subtitle != null)
                {
                    e.Options.SubtitleStream = subtitle;
                }

                // Load english audio stream if available.
                var audio = e.Info.Streams
                    .Where(kvp => kvp.Value.CodecType == AVMediaType.AVMEDIA_TYPE_AUDIO)
                    .Select(kvp => kvp.Value)
                    .FirstOrDefault(s => s.Language != null && s.Language.StartsWith("en", StringComparison.OrdinalIgnoreCase));
                // Audio follows the same English-first rule as subtitles.
                if (audio != null)
                {
                    e.Options.AudioStream = audio;
                }

                // Load and optimize hardware-accelerated video decoding if available.
                var video = e.Options.VideoStream;
                // Hardware decoding and filters apply only when FFME has preselected a video
                // stream.
                if (video != null)
                {
                    var hwDeviceTypes = new[] { AVHWDeviceType.AV_HWDEVICE_TYPE_CUDA, AVHWDeviceType.AV_HWDEVICE_TYPE_D3D11VA, AVHWDeviceType.AV_HWDEVICE_TYPE_DXVA2 };

                    // Only streams at 30 fps or less get hardware decoding. CUDA is tried first,
                    // then D3D11VA, then DXVA2, and the first device the stream offers wins; a 60
                    // fps stream stays on software decoding.
                    if (video.FPS <= 30)
                        foreach (var deviceType in hwDeviceTypes)
                        {
                            var hwDevice = video.HardwareDevices.FirstOrDefault(d => d.DeviceType == deviceType);
                            if (hwDevice != null)
                            {
                                e.Options.VideoHardwareDevice = hwDevice;
                                break;
                            }
                        }

                    // You can use e.Options.VideoAvFilters as well here but filter format may change from 1 FFmpeg build to the other.
                    var vfb = new System.Text.StringBuilder();
                    // Interlaced video is deinterlaced with yadif before it is scaled.
                    if (video.IsInterlaced)
                        vfb.Append("yadif,");

                    // The chain becomes yadif,scale=-1:480 or just scale=-1:480, scaling to 480
                    // lines while -1 lets FFmpeg keep the aspect ratio; TrimEnd drops the trailing
                    // comma.
                    vfb.Append("scale=-1:480,");
                    e.Options.VideoFilter = vfb.ToString().TrimEnd(',');

                    // These dynamic changes can't be done on initialization because they need the stream info.
                    media.Dispatcher?.InvokeAsync(() =>
                    {
                        // Closed captions (if any)
                        media.ClosedCaptionsChannel = video.HasClosedCaptions ? CaptionsChannel.CC1 : CaptionsChannel.CCP;
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId,ex.Message));
            }
        }

        /// <summary>
        /// FFMpegMedia媒体打开完成
        /// </summary>
        private async void OnFFMpegMediaOpened(object sender, MediaOpenedEventArgs e)
        {
            // Because the method is async void, exceptions from the awaited Seek or Play are
            // caught by this try block rather than escaping.
            try
            {
                LogHelper.LogInfo(string.Format("{0} OnFFMpegMediaOpened (ffmpeg) ", this._curCtrlId));
                // For a deferred play, the position goes back to zero before Play, as in
                // PlayMedia; _waitOpenToPlay is cleared only after both awaits, and MediaOpened is
                // raised once playback has started.
                _mediaOpening = false;
                if (_waitOpenToPlay)
                {
                    await this.FFMEMedia.Seek(new TimeSpan(0));
                    await this.FFMEMedia.Play();
                    _waitOpenToPlay = false;
                }
                this.MediaOpened?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// FFMpegMedia媒体状态改变
        /// </summary>
        private void OnFFMpegMediaStateChanged(object sender, MediaStateChangedEventArgs e)
        {
            try
            {
                // Only the Stop state has an effect; every other state is just logged.
                switch (e.MediaState)
                {
                    case MediaPlaybackState.Close:
                        LogHelper.LogInfo(string.Format("{0} OnFFMpegMediaStateChanged MediaClose ", this._curCtrlId));
                        break;
                    case MediaPlaybackState.Stop:
                        // Any Stop seen while no open is pending is reported as MediaEnded,
                        // whatever caused it; during an open it is ignored, so the open itself
                        // does not look like an end.
                        if (!_mediaOpening)
                        {
                            LogHelper.LogInfo(string.Format("{0} OnFFMpegMediaStateChanged MediaEnded  ", this._curCtrlId));
                            this.MediaEnded?.Invoke(this, e);
                        }
                        break;
                    case MediaPlaybackState.Manual:
                    case MediaPlaybackState.Pause:
                        LogHelper.LogInfo(string.Format("{0} OnFFMpegMediaStateChanged Pause {1}", this._curCtrlId, e.MediaState));
                        break;
                    case MediaPlaybackState.Play:
                        LogHelper.LogInfo(string.Format("{0} OnFFMpegMediaStateChanged Play  ", this._curCtrlId));
                        break;
                    default:
                        LogHelper.LogInfo(string.Format("{0} OnFFMpegMediaStateChanged other {1} ", this._curCtrlId, e.MediaState));
                        break;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }
        }

        /// <summary>
        /// FFMpegMedia媒体播放异常
        /// </summary>
        private void OnFFMpegMediaFailed(object sender, MediaFailedEventArgs e)
        {
            try
            {
                LogHelper.LogInfo(string.Format("{0} OnFFMpegMediaFailed (ffmpeg) ", this._curCtrlId));
                // Same failure handling as the other backends: flags cleared, MediaFailed raised,
                // watchdog halted.
                _mediaOpening = false;
                _waitOpenToPlay = false;
                this.MediaFailed?.Invoke(this, e);

                this.StopCheck();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }

        }

        #endregion
        /// <summary>
        /// 播放媒体
        /// </summary>
        public async void OpenMedia(string path)
        {
            // Backend priority, used in every method: FFME when play mode is 2 and FFmpeg is
            // ready, LAV when play mode is 1 or more and the splitter is installed, otherwise the
            // system player. Play mode 2 without FFmpeg therefore falls to LAV if the splitter is
            // there.
            try
            {
                if (MediaPlayViewModel.Instance.GetPlayMode() == 2)
                {
                    // FFmpeg is initialized on demand the first time mode 2 is used.
                    if (!MediaPlayViewModel.Instance.IsInitializeFFmpeg)
                    {
                        await MediaPlayViewModel.Instance.InitializeFFMpeg();
                    }
                    // If an initialization is still running, a background task polls every 5 ms
                    // until it ends, so the UI thread is not blocked while waiting.
                    if (MediaPlayViewModel.Instance.IsInitializeFFmpeging)
                    {
                       await Task.Factory.StartNew(() =>{
                           while (MediaPlayViewModel.Instance.IsInitializeFFmpeging)
                           {
                                Thread.Sleep(5);
                           }
                       }); 
                    }
                }
                // Set before any backend call, so a PlayMedia arriving during the open defers and
                // FFME's Stop state during the open is not taken as an end.
                _mediaOpening = true;
                _curPath = path;
                _lastPath = path;
                
                if (MediaPlayViewModel.Instance.GetPlayMode() == 2 && MediaPlayViewModel.Instance.IsInitializeFFmpeg)
                {
                    // Created once and reused; it is added to this Grid and wired through
                    // InitializeMediaEvents before its first Open.
                    if (null == FFMEMedia)
                    {
                        FFMEMedia = new Unosquare.FFME.MediaElement();
                        FFMEMedia.Stretch = Stretch.Uniform;
                        FFMEMedia.UnloadedBehavior = MediaPlaybackState.Stop;
                        FFMEMedia.LoadedBehavior = MediaPlaybackState.Manual;
                        this.Children.Add(FFMEMedia);

                        this.InitializeMediaEvents();
                    }
                    // Debug colors mark the active backend on Main: red for FFmpeg, green for LAV,
                    // blue for the system player.
                    if (MediaPlayViewModel.Instance.IsDebugColor)
                    {
                        this.Main.Background = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)); 
                    }
                    _iCurPlayMode = 2;
                    // Open completes before the watchdog starts, so the first tick compares the
                    // opened element's position with zero.
                    await this.FFMEMedia.Open(new Uri(path));
                    this.StarCheck();

                    LogHelper.LogInfo(string.Format("{0} OpenMedia(FFmpeg): {1} ", this._curCtrlId, path));
                    return;
                }
                else if (MediaPlayViewModel.Instance.GetPlayMode() >= 1 && MediaPlayViewModel.Instance.IsHaveLavSplitter)
                {
                    if (MediaPlayViewModel.Instance.IsDebugColor)
                    {
                        this.Main.Background = new SolidColorBrush(Color.FromArgb(255, 0, 255, 0));
                    }
                    _iCurPlayMode = 1;
                    // LAV gets its source and is played at once, and no watchdog is started for
                    // it.
                    this.LavMedia.Source = new Uri(path);
                    this.LavMedia.Play();
                    LogHelper.LogInfo(string.Format("{0} OpenMedia(Lav): {1} ", this._curCtrlId, path));
                    return;
                }
                else
                {
                    if (null == DefaultMedia)
                    {
                        DefaultMedia = new System.Windows.Controls.MediaElement();
                        DefaultMedia.Stretch = Stretch.Uniform;
                        DefaultMedia.LoadedBehavior = MediaState.Manual;
                        DefaultMedia.UnloadedBehavior = MediaState.Stop;
                        this.Children.Add(DefaultMedia);

                        this.InitializeMediaEvents();
                    }
                    if (MediaPlayViewModel.Instance.IsDebugColor)
                    {
                       this.Main.Background = new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)); 
                    }
                    _iCurPlayMode = 0;
                    // The path is given as a relative or absolute URI for the system player.
                    this.DefaultMedia.Source = new Uri(path, UriKind.RelativeOrAbsolute);
                    this.DefaultMedia.Play();
                    LogHelper.LogInfo(string.Format("{0} OpenMedia(Nor): {1} ", this._curCtrlId, path));
                }
            }
            catch (Exception ex)
            {
                // A bad path lands here, such as a relative one for FFME or LAV, where new Uri
                // throws UriFormatException; clearing _mediaOpening keeps later PlayMedia calls
                // from deferring forever.
                _mediaOpening = false;
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }
        }

        /// <summary>
        /// 播放媒体
        /// </summary>
        public async void PlayMedia()
        {
            try
            {
                // During an open, the play request is only recorded; the opened handler carries it
                // out.
                if (_mediaOpening)
                {
                    _waitOpenToPlay = true;
                    return;
                }
                // After CloseMedia, _curPath is empty, so play reopens _lastPath through OpenMedia
                // without awaiting it; if no path was ever opened, nothing happens.
                if (string.IsNullOrEmpty(_curPath))
                {
                    if (!string.IsNullOrEmpty(_lastPath))
                    {
                        this.OpenMedia(_lastPath);
                    }

                    return;
                }
                // Every branch restarts from the beginning instead of resuming: FFME seeks to
                // zero, LAV reloads its source when not at position zero, and the system player is
                // stopped before it plays.
                if (2 == _iCurPlayMode && MediaPlayViewModel.Instance.IsInitializeFFmpeg)
                {
                    await this.FFMEMedia.Seek(new TimeSpan(0));
                    await this.FFMEMedia.Play();

                    this.StarCheck();
                    LogHelper.LogInfo(string.Format("{0} PlayMedia(FFmpeg) ", this._curCtrlId));
                    return;
                }
                else if (_iCurPlayMode >= 1 && MediaPlayViewModel.Instance.IsHaveLavSplitter) 
                {
                    if (0 != this.LavMedia.MediaPosition)
                    {
                        // Setting Source to null and back reloads the media, which brings LAV back
                        // to the start.
                        Uri temUir = this.LavMedia.Source;
                        this.LavMedia.Source = null;
                        this.LavMedia.Source = temUir;

                       this.LavMedia.Play();
                    }
                    else
                    {
                       this.LavMedia.Play();
                    }
                    LogHelper.LogInfo(string.Format("{0} layMedia(Lav) ", this._curCtrlId));
                    return;
                }
                else
                {
                    // WPF MediaElement.Stop returns to the start, so Stop followed by Play
                    // restarts the media.
                    DefaultMedia.Stop();
                    DefaultMedia.Play();
                    LogHelper.LogInfo(string.Format("{0} PlayMedia(Def) ", this._curCtrlId));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public async void StopMedia()
        {
            try
            {
                // Nothing has ever been opened, so there is nothing to pause.
                if (-1 == _iCurPlayMode)
                {
                    return;
                }
                if (2 == _iCurPlayMode && MediaPlayViewModel.Instance.IsInitializeFFmpeg)
                {
                    // Stopping pauses rather than stops, keeping the position; only this FFME
                    // branch also halts the watchdog, which the other backends never start.
                    await this.FFMEMedia.Pause();
                    this.StopCheck();
                    LogHelper.LogInfo(string.Format("{0} StopMedia(FFmpeg) ", this._curCtrlId));
                    return;
                }
                else if (_iCurPlayMode >= 1 && MediaPlayViewModel.Instance.IsHaveLavSplitter)
                {
                    LavMedia.Pause();
                    LogHelper.LogInfo(string.Format("{0} StopMedia(Lav) ", this._curCtrlId));
                    return;
                }
                else
                {
                    DefaultMedia.Pause();
                    LogHelper.LogInfo(string.Format("{0} StopMedia(Def) ", this._curCtrlId));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }
        }

        /// <summary>
        /// 关闭播放
        /// </summary>
        public async void CloseMedia()
        {
            try
            {
                if (-1 == _iCurPlayMode)
                {
                    return;
                }
                // _curPath is cleared but _lastPath is kept, so a later PlayMedia reopens the same
                // media.
                _curPath = "";
                if (2 == _iCurPlayMode && MediaPlayViewModel.Instance.IsInitializeFFmpeg)
                {
                    // FFME is stopped, then closed, and then the watchdog is halted; _iCurPlayMode
                    // stays as it was.
                    await this.FFMEMedia.Stop();
                    await this.FFMEMedia.Close();

                    this.StopCheck();
                    LogHelper.LogInfo(string.Format("{0} CloseMedia(FFmpeg) ", this._curCtrlId));
                }
                else if (_iCurPlayMode >= 1 && MediaPlayViewModel.Instance.IsHaveLavSplitter)
                {
                    LavMedia.Stop();
                    this.LavMedia.Source = null;
                    LogHelper.LogInfo(string.Format("{0} CloseMedia(Lav) ", this._curCtrlId));
                }
                else
                {
                    this.DefaultMedia.Stop();
                    this.DefaultMedia.Source = null;
                    LogHelper.LogInfo(string.Format("{0} CloseMedia(Def) ", this._curCtrlId));
                }
                // A full garbage collection is forced after the media has been released.
                GC.Collect();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }
        }

        /// <summary>
        /// 播放媒体时间轴长度
        /// </summary>
        public TimeSpan GetMediaDuration()
        {
            try
            {
                // Returns zero before any open, while the duration is unknown, or on any error.
                if (-1 == _iCurPlayMode)
                {
                    return _nullTime;
                }
                if (2 == _iCurPlayMode && MediaPlayViewModel.Instance.IsInitializeFFmpeg)
                {
                    // FFME gives a nullable duration that is null while unknown, and zero is
                    // returned then.
                    if (null != this.FFMEMedia.NaturalDuration)
                    {
                        return this.FFMEMedia.NaturalDuration.Value;
                    }

                    return _nullTime;
                }
                else if (_iCurPlayMode >= 1 && MediaPlayViewModel.Instance.IsHaveLavSplitter)
                {
                    // The LAV duration is read as ticks of 100 ns: 10,000,000 is one second.
                    return new TimeSpan(LavMedia.MediaDuration);
                }
                else
                {
                    // Before the system player has opened its media, NaturalDuration holds no
                    // TimeSpan and reading it throws; the catch logs that and zero is returned.
                    return DefaultMedia.NaturalDuration.TimeSpan;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }

            return _nullTime;
        }

        /// <summary>
        /// 播放媒体当前位置
        /// </summary>
        public TimeSpan GetMediaPostion()
        {
            try
            {
                // Same backend choice as GetMediaDuration; the watchdog relies on this value
                // changing during playback, and any error gives zero.
                if (-1 == _iCurPlayMode)
                {
                    return _nullTime;
                }
                if (2 == _iCurPlayMode && MediaPlayViewModel.Instance.IsInitializeFFmpeg)
                {
                    return this.FFMEMedia.Position;
                }
                else if (_iCurPlayMode >= 1 && MediaPlayViewModel.Instance.IsHaveLavSplitter)
                {
                    // The LAV position is converted from 100 ns ticks, as with the duration.
                    return new TimeSpan(LavMedia.MediaPosition);
                }
                else
                {
                    return DefaultMedia.Position;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("{0} Exception: {1}", this._curCtrlId, ex.Message));
            }
            return _nullTime;
        }
    }
}
