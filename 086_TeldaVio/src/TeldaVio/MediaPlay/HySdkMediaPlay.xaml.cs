/*
 * Hosts the player element named Media inside a WPF control and exposes it through dependency
 * properties, methods and bubbling routed events. Every property change passes through one static
 * callback that stores the value in a private field and forwards it to Media. A new Source plays
 * or stops at once only when the control is loaded and AutoPlay is on; otherwise the Loaded
 * handler starts a stored source when LoadedPlay is on. Player notices update state fields and are
 * marshalled to the application dispatcher as routed events, and _bPlaying turns true only on the
 * first-key-frame event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Wup.Jce;

namespace TeldaVio.MediaPlay
{
    public partial class HySdkMediaPlay : UserControl
    {
        /// <summary>
        /// These values match the integer states the player reports and _iCurState stores. Value 8
        /// arrives through the event callback instead, marking the first key frame.
        /// </summary>
        public enum HyPlayEvent
        {
            HyMedia_IDLE = -1,
            HyMedia_START = 0,
            HyMedia_READY = 1,
            HyMedia_BUFFERING = 2,
            HyMedia_PLAYING = 3,
            HyMedia_ENDED = 4,
            HyMedia_PAUSED = 5,
            HyMedia_STOPED = 6,
            HyMedia_ERROR = 7,
            PE_RECV_FIRST_KEY_FRAME = 8
        }
        /// <summary>
        /// Decides whether the Loaded handler starts a stored Source. It has no effect on Source
        /// changes made while the control is already loaded.
        /// </summary>
        public static readonly DependencyProperty LoadedPlayProperty = DependencyProperty.Register(
            "LoadedPlay", typeof(bool), typeof(HySdkMediaPlay), new FrameworkPropertyMetadata(true, PropertyCallback));
        public bool LoadedPlay
        {
            get { return (bool)GetValue(LoadedPlayProperty); }
            set { SetValue(LoadedPlayProperty, value); }
        }

        /// <summary>
        /// When false, a new Source on a loaded control is only stored; the caller starts it with
        /// PlayMedia.
        /// </summary>
        public static readonly DependencyProperty AutoPlayProperty = DependencyProperty.Register(
            "AutoPlay", typeof(bool), typeof(HySdkMediaPlay), new FrameworkPropertyMetadata(true, PropertyCallback));
        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        /// <summary>
        /// On a loaded control with AutoPlay on, a new address plays immediately, and null or empty
        /// stops playback. Setting the same address again does nothing.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
       "Source", typeof(string), typeof(HySdkMediaPlay), new FrameworkPropertyMetadata("", PropertyCallback));
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// The default 0 equals the _iVolume default. Because the callback fires only on change,
        /// field and property start in step.
        /// </summary>
        public static readonly DependencyProperty VolumeProperty = DependencyProperty.Register(
            "Volume", typeof(int), typeof(HySdkMediaPlay), new FrameworkPropertyMetadata(0, PropertyCallback));
        public int Volume
        {
            get { return (int)GetValue(VolumeProperty); }
            set { SetValue(VolumeProperty, value); }
        }

        public static readonly DependencyProperty IsMutedProperty = DependencyProperty.Register(
            "IsMuted", typeof(bool), typeof(HySdkMediaPlay), new FrameworkPropertyMetadata(false, PropertyCallback));
        public bool IsMuted
        {
            get { return (bool)GetValue(IsMutedProperty); }
            set { SetValue(IsMutedProperty, value); }
        }

        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register(
            "Stretch", typeof(Stretch), typeof(HySdkMediaPlay), new FrameworkPropertyMetadata(Stretch.Uniform, PropertyCallback));
        public Stretch Stretch
        {
            get { return (Stretch)GetValue(StretchProperty); }
            set { SetValue(StretchProperty, value); }
        }

        /// <summary>
        /// Mirrors into _bRePlay. Before loading it is only stored, and the Loaded handler passes
        /// it to Media.
        /// </summary>
        public static readonly DependencyProperty IsLoopPlayProperty = DependencyProperty.Register(
            "IsLoopPlay", typeof(bool), typeof(HySdkMediaPlay), new FrameworkPropertyMetadata(false, PropertyCallback));
        public bool IsLoopPlay
        {
            get { return (bool)GetValue(IsLoopPlayProperty); }
            set { SetValue(IsLoopPlayProperty, value); }
        }

        /// <summary>
        /// Last position in milliseconds. Progress notices set it without seeking; the Position
        /// setter sets it and seeks.
        /// </summary>
        private int _curPostion = 0;
        /// <summary>
        /// Reading returns the last reported or assigned value rather than querying the player.
        /// Assigning also seeks.
        /// </summary>
        public int Position
        {
            set
            {
                _curPostion = value;
                SetPosition(TimeSpan.FromMilliseconds(_curPostion));
            }
            get { return _curPostion; }
        }

        /// <summary>
        /// Taken from the latest progress notice, so it stays zero until one arrives.
        /// </summary>
        public TimeSpan Duration
        {
            get { return TimeSpan.FromMilliseconds(_iDuration); }
        }
        /// <summary>
        /// Example: position 30000 of duration 120000 gives 0.25. A zero duration or position
        /// returns 0, which also avoids dividing by zero.
        /// </summary>
        public double GetPlayProgress()
        {
            if (_iDuration > 0 && _curPostion > 0)
            {
                return (double)_curPostion / _iDuration;
            }
            return 0;
        }
        /// <summary>
        /// Returns the last state the player reported, or -1 before any report.
        /// </summary>
        public HyPlayEvent GetState() => (HyPlayEvent)_iCurState;
        public int GetStateInt() => _iCurState;
        #region 事件
        /// <summary>
        /// 打开文件
        /// </summary>
        public event RoutedEventHandler MediaOpened
        {
            add
            {
                base.AddHandler(MediaOpenedEvent, value);
            }
            remove
            {
                base.RemoveHandler(MediaOpenedEvent, value);
            }
        }
        /// <summary>
        /// All these events bubble, so ancestor elements receive them too. The static identifiers
        /// are what the callbacks pass to RaiseEvent.
        /// </summary>
        public static RoutedEvent MediaOpenedEvent = EventManager.RegisterRoutedEvent("MediaOpened", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(HySdkMediaPlay));
        /// <summary>
        ///开始播放
        /// </summary>
        public event RoutedEventHandler MediaStarted
        {
            add
            {
                base.AddHandler(MediaStartedEvent, value);
            }
            remove
            {
                base.RemoveHandler(MediaStartedEvent, value);
            }
        }
        public static readonly RoutedEvent MediaStartedEvent = EventManager.RegisterRoutedEvent("MediaStarted", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(HySdkMediaPlay));
        /// <summary>
        /// 播放结束
        /// </summary>
        public event RoutedEventHandler MediaEnded
        {
            add
            {
                base.AddHandler(MediaEndedEvent, value);
            }
            remove
            {
                base.RemoveHandler(MediaEndedEvent, value);
            }
        }
        public static readonly RoutedEvent MediaEndedEvent = EventManager.RegisterRoutedEvent("MediaEnded", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(HySdkMediaPlay));
        /// <summary>
        /// 播放失败
        /// </summary>
        public event RoutedEventHandler MediaFailed
        {
            add
            {
                base.AddHandler(MediaFailedEvent, value);
            }
            remove
            {
                base.RemoveHandler(MediaFailedEvent, value);
            }
        }
        public static readonly RoutedEvent MediaFailedEvent = EventManager.RegisterRoutedEvent("MediaFailed", RoutingStrategy.Bubble, typeof(EventHandler<MediaFailedArgs>), typeof(HySdkMediaPlay));
        /// <summary>
        /// 播放状态改变
        /// </summary>
        public event RoutedEventHandler MediaStateChanged
        {
            add
            {
                base.AddHandler(MediaStateChangedEvent, value);
            }
            remove
            {
                base.RemoveHandler(MediaStateChangedEvent, value);
            }
        }
        public static RoutedEvent MediaStateChangedEvent = EventManager.RegisterRoutedEvent("MediaStateChanged", RoutingStrategy.Bubble, typeof(EventHandler<MediaStateChangedArgs>), typeof(HySdkMediaPlay));

        /// <summary>
        /// 播放进度改变
        /// </summary>
        public event RoutedEventHandler MediaPostionChanged
        {
            add
            {
                base.AddHandler(MediaPostionChangedEvent, value);
            }
            remove
            {
                base.RemoveHandler(MediaPostionChangedEvent, value);
            }
        }
        public static RoutedEvent MediaPostionChangedEvent = EventManager.RegisterRoutedEvent("MediaPostionChanged", RoutingStrategy.Bubble, typeof(EventHandler<MediaPostionChangedArgs>), typeof(HySdkMediaPlay));
        /// <summary>
        /// 缓冲状态改变
        /// </summary>
        public event RoutedEventHandler MediaBuffing
        {
            add
            {
                base.AddHandler(MediaBuffingEvent, value);
            }
            remove
            {
                base.RemoveHandler(MediaBuffingEvent, value);
            }
        }
        public static RoutedEvent MediaBuffingEvent = EventManager.RegisterRoutedEvent("MediaBuffing", RoutingStrategy.Bubble, typeof(EventHandler<MediaBuffingArgs>), typeof(HySdkMediaPlay));
        /// <summary>
        /// 画面大小变化
        /// </summary>
        public event RoutedEventHandler MediaAreaChange
        {
            add
            {
                base.AddHandler(MediaAreaChangeEvent, value);
            }
            remove
            {
                base.RemoveHandler(MediaAreaChangeEvent, value);
            }
        }
        public static RoutedEvent MediaAreaChangeEvent = EventManager.RegisterRoutedEvent("MediaAreaChange", RoutingStrategy.Bubble, typeof(EventHandler<MediaAreaChangeArgs>), typeof(HySdkMediaPlay));
        #endregion
        /// <summary>
        /// Address actually used for playback. It can differ from the Source property when a change
        /// arrived while unloaded or with AutoPlay off, and PlayMedia(Uri, bool) writes it
        /// directly.
        /// </summary>
        private string _Source = "";
        /// <summary>
        /// These fields start true to match the AutoPlay and LoadedPlay metadata defaults, since
        /// the property callback runs only when a value changes.
        /// </summary>
        private bool _bAutoPlay = true;
        private bool _bLoadedPlay = true;
        private int _iDuration = 0;
        private int _iCurState = -1;//-1=未知，0=开始，1=加载完成，2=缓冲中，3=播放中,4=播放完成,5=暂停中,6=播放结束,7=播放失败
        private bool _bIsMuted = false;
        /// <summary>
        /// Set only by PlayMedia(Uri, bool) and copied into the start arguments by PlayMedia.
        /// </summary>
        private bool _bIsH264 = false;
        private int _iVolume = 0;
        private Stretch _imgStretch = Stretch.Uniform;
        /// <summary>
        /// The single callback object registered with Media. Its notices feed the handlers in the
        /// callback region.
        /// </summary>
        private HyPlayerKitEvent _mediaCallback = new HyPlayerKitEvent();
        /// <summary>
        /// Tracks the render pause so PauseRender and ResumeRender call Media only on a real
        /// transition.
        /// </summary>
        private bool _bPauseRender = false;

        public HySdkMediaPlay()
        {
            InitializeComponent();
            _mediaCallback.PlayErrorNotice += _callback_PlayErrorNotice;
            _mediaCallback.PlayPlayBufferingNotice += _callback_PlayPlayBufferingNotice;
            _mediaCallback.PlayProgressNotice += _callback_PlayProgressNotice;
            _mediaCallback.PlayStateNotice += _callback_PlayStateNotice;
            _mediaCallback.PlayEventNotice += _callback_PlayEventNotice;
            _mediaCallback.PlayVideoAreaNotice += _callback_PlayVideoAreaNotice;
            // InitializeComponent must run before this line because it creates the Media element
            // from the markup.
            Media.setIHYMPlayerViewEventCallback(_mediaCallback);
            Loaded += HySdkMediaPlay_Loaded;
            Unloaded += HySdkMediaPlay_Unloaded;
            IsVisibleChanged += HySdkMediaPlay_IsVisibleChanged;
        }

        /// <summary>
        /// Hiding or showing the control only pauses or resumes rendering, not playback. Nothing
        /// happens unless playback has reached the first key frame.
        /// </summary>
        private void HySdkMediaPlay_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (_bPlaying)
                {
                    // A null new value is treated as hidden.
                    if (e.NewValue == null || (bool)e.NewValue == false)
                    {
                        PauseRender();
                    }
                    else
                    {
                        ResumeRender();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Loop setting kept so the Loaded handler can reapply it. Media receives it only while the
        /// control is loaded.
        /// </summary>
        private bool _bRePlay = false;
        #region 事件回调
        /// <summary>
        /// Receives player event codes; only code 8, the first key frame, is handled.
        /// </summary>
        private void _callback_PlayEventNotice(int ev)
        {
            if (ev == 8)//首屏结束
            {
                // Set on the notifying thread before dispatch, so stopping, pausing and visibility
                // handling work from this point on.
                _bPlaying = true;
                Application.Current?.Dispatcher?.InvokeAsync(new Action(() =>
                {
                    try
                    {
                        // If Source was cleared while the player was starting, playback is stopped
                        // instead of reporting a start. _bPlaying is already true here, so
                        // StopMedia really calls StopPlay.
                        if (string.IsNullOrEmpty(_Source))
                        {
                            StopMedia();
                            return;
                        }
                        RoutedEventArgs args = new RoutedEventArgs(MediaStartedEvent, this);
                        RaiseEvent(args);
                    }
                    catch { }
                }));
            }
        }
        /// <summary>
        /// Stores the state at once on the calling thread. It then raises MediaStateChanged for
        /// every state on the dispatcher, followed by MediaOpened or MediaEnded for particular
        /// codes.
        /// </summary>
        private void _callback_PlayStateNotice(int state)
        {
            _iCurState = state;
            Application.Current?.Dispatcher?.InvokeAsync(new Action(() =>
            {
                try
                {
                    MediaStateChangedArgs args = new MediaStateChangedArgs(MediaStateChangedEvent, this)
                    {
                        State = state
                    };
                    RaiseEvent(args);
                    // Example: state 5 (paused) raises only MediaStateChanged. State 7 (failed)
                    // also clears _bPlaying and raises MediaEnded.
                    switch (state)
                    {
                        case 1://加载完成
                            {
                                RoutedEventArgs openArgs = new RoutedEventArgs(MediaOpenedEvent, this);
                                RaiseEvent(openArgs);
                            }
                            break;
                        // Unknown, completed, stopped and failed states all end playback. After
                        // them StopMedia does nothing, and PauseResume restarts from the
                        // beginning.
                        case -1://未知状态
                        case 4://播放完成
                        case 6:
                        case 7://播放失败  
                            {
                                _bPlaying = false;
                                RoutedEventArgs endArgs = new RoutedEventArgs(MediaEndedEvent, this);
                                RaiseEvent(endArgs);
                            }
                            break;
                    }
                }
                catch { }
            }));
        }
        /// <summary>
        /// Both values are treated as milliseconds by Position and Duration.
        /// </summary>
        private void _callback_PlayProgressNotice(int curPostion, int duration)
        {
            Application.Current?.Dispatcher?.InvokeAsync(new Action(() =>
            {
                try
                {
                    // A notice that arrives after Source was cleared stops the player instead of
                    // updating progress.
                    if (string.IsNullOrEmpty(_Source))
                    {
                        StopMedia();
                        return;
                    }
                    _iDuration = duration;
                    _curPostion = curPostion;
                    MediaPostionChangedArgs args = new MediaPostionChangedArgs(MediaPostionChangedEvent, this)
                    {
                        Duration = duration,
                        Postion = curPostion
                    };
                    RaiseEvent(args);
                }
                catch { }
            }));
        }

        /// <summary>
        /// Forwards the reported video frame size as MediaAreaChange.
        /// </summary>
        private void _callback_PlayVideoAreaNotice(int width, int height)
        {
            Application.Current?.Dispatcher?.InvokeAsync(new Action(() =>
            {
                try
                {
                    MediaAreaChangeArgs args = new MediaAreaChangeArgs(MediaAreaChangeEvent, this)
                    {
                        Width = width,
                        Height = height
                    };
                    RaiseEvent(args);
                }
                catch { }
            }));
        }

        /// <summary>
        /// Forwards the player's buffering value unchanged as MediaBuffing.
        /// </summary>
        private void _callback_PlayPlayBufferingNotice(int bufferProgress)
        {
            Application.Current?.Dispatcher?.InvokeAsync(new Action(() =>
            {
                try
                {
                    MediaBuffingArgs args = new MediaBuffingArgs(MediaBuffingEvent, this)
                    {
                        Buffing = bufferProgress
                    };
                    RaiseEvent(args);
                }
                catch { }
            }));
        }

        /// <summary>
        /// Passes both codes through unchanged. Any state change that ends playback arrives
        /// separately through the state callback.
        /// </summary>
        private void _callback_PlayErrorNotice(int errorCode, int statusCode)
        {
            Application.Current?.Dispatcher?.InvokeAsync(new Action(() =>
            {
                try
                {
                    MediaFailedArgs args = new MediaFailedArgs(MediaFailedEvent, this)
                    {
                        iErrorCode = errorCode,
                        iStatusCode = statusCode
                    };
                    RaiseEvent(args);
                }
                catch { }
            }));
        }
        #endregion
        /// <summary>
        /// 清理数据
        /// </summary>
        public void CleanMediaCache()
        {
            try
            {
                // Here and in the other wrapped control methods, exceptions from Media are
                // discarded, so failures never reach the caller.
                this.Media.CleanImage();
            }
            catch { }
        }
        /// <summary>
        /// 播放数据
        /// </summary>
        public void PlayMedia()
        {
            try
            {
                // Resets the stored position and seeks the player to 0 before the source check, so
                // this happens even when there is nothing to play.
                Position = 0;
                if (string.IsNullOrEmpty(_Source))
                {
                    return;
                }
                string strUri = _Source;
                // Describes a single stream entry at the same address, starting at time 0 with
                // hardware decoding preferred.
                QuaneRex.StreamInfo info = new QuaneRex.StreamInfo();
                info.sVodUri = strUri;
                info.vodStartTime = 0;
                info.bIsH265 = _bIsH264;
                info.bResumeVod = false;
                info.bPriorityHardDecoder = true;
                info.bVRStream = false;
                info.bLiveVod = 0;
                QuaneRex.VodStreamInfo vodInfo = new QuaneRex.VodStreamInfo();
                vodInfo.codec = "h264";
                vodInfo.sFormat = "mp4";
                vodInfo.sUrl = strUri;
                vodInfo.sM3u8 = strUri;
                vodInfo.sTs1Url = "";
                vodInfo.sTs1Offset = "0@0";
                vodInfo.iBitrate = 0;
                info.vVodStreamInfo = new List<QuaneRex.VodStreamInfo>();
                info.vVodStreamInfo.Add(vodInfo);
                QuaneRex.StartArgs startInfo = new QuaneRex.StartArgs()
                {
                    bIntelDecode = false,
                    hWnd = 0
                };
                // Muting forces a start volume of 0 while _iVolume is kept for a later unmute.
                startInfo.iVolume = _bIsMuted ? 0 : _iVolume;
                startInfo.sLogPath = GetLogPath();
                startInfo.streamInfo = info;
                startInfo.bIsTestEvr = false;
                startInfo.iRenderMode = 1;
                // Media.StartPlay takes the start arguments as Jce-serialized bytes rather than
                // the structure itself.
                JceOutputStream os = new JceOutputStream();
                startInfo.WriteTo(os);
                byte[] StartArgsData = os.toByteArray();
                this.Media?.StartPlay(StartArgsData);
                // Undoes a render pause left by an earlier StopMedia or CloseMedia; it does
                // nothing if rendering was not paused.
                this.ResumeRender();
            }
            catch { }
        }
        /// <summary>
        /// Builds the player's log folder under the roaming application data folder.
        /// </summary>
        private string GetLogPath()
        {
            var basePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var now = DateTime.Now;
            // Formats the current local date as a four-digit year, two-digit month and two-digit
            // day joined by underscores, so each day gets its own folder.
            var dateString = string.Format("{0:D4}_{1:D2}_{2:D2}", now.Year, now.Month, now.Day);

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(basePath).Append("/ZenterixPCLive/Log/").Append(dateString).Append("/WPFPlayer");
            return strBuilder.ToString();
        }
        /// <summary>
        /// Unlike the Source property, this overload also sets the codec flag.
        /// </summary>
        public void PlayMedia(Uri mediaUrl, bool isH264 = false)
        {
            // mediaUrl must not be null, since this line is outside any try. The address is stored
            // directly, bypassing the Source property and its loaded and AutoPlay checks.
            _Source = mediaUrl.ToString();
            _bIsH264 = isH264;
            PlayMedia();
        }
        /// <summary>
        /// 停止播放
        /// </summary>
        public void StopMedia()
        {
            try
            {
                // Acts only between the first-key-frame event and an ending state; calls at other
                // times do nothing.
                if (_bPlaying)
                {
                    this.Media.StopPlay();
                    _bPlaying = false;
                    this.PauseRender();
                }
            }
            catch { }
        }
        /// <summary>
        /// 关闭播放
        /// </summary>
        public void CloseMedia()
        {
            try
            {
                // Unlike StopMedia, this runs whether or not playback is active.
                this.Media.Clean();
                _bPlaying = false;
                this.PauseRender();
            }
            catch { }
        }
        /// <summary>
        /// 暂停/恢复 播放
        /// </summary>
        public void PauseResume()
        {
            try
            {
                if (_bPlaying)
                {
                    // The toggle follows the last state reported by the player, not its own
                    // earlier calls. A pause must have been reported before the next call resumes.
                    if (_iCurState == (int)HyPlayEvent.HyMedia_PAUSED)
                    {
                        this.Media.ResumePlay();
                        ResumeRender();
                    }
                    else
                    {
                        this.Media.PausePlay();
                        PauseRender();
                    }
                }
                else
                {
                    // When not playing, the toggle starts the current source from position 0.
                    PlayMedia();
                }
            }
            catch { }
        }
        /// <summary>
        /// 暂停播放
        /// </summary>
        public void Pause()
        {
            try
            {
                if (_bPlaying)
                {
                    this.Media.PausePlay();
                    PauseRender();
                }
            }
            catch { }
        }
        /// <summary>
        /// 恢复播放
        /// </summary>
        public void Resume()
        {
            try
            {
                // Resumes only from a reported paused state; in any other state nothing happens.
                if (_bPlaying)
                {
                    if (_iCurState == (int)HyPlayEvent.HyMedia_PAUSED)
                    {
                        this.Media.ResumePlay();
                        ResumeRender();
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// 设置播放位置
        /// </summary>
        /// <param name="position"></param>
        public void SetPosition(TimeSpan position)
        {
            try
            {
                // The int cast truncates fractions, so 1.9 ms seeks to 1.
                this.Media.SeekTo((int)position.TotalMilliseconds);
            }
            catch { }
        }
        /// <summary>
        /// 设置音量
        /// </summary>
        /// <param name="volume"></param>
        public void SetVolume(int volume)
        {
            // The volume is stored even while muted, so SetMuted(false) later restores it.
            _iVolume = volume;
            if (_bIsMuted)
            {
                this.Media.SetVolume(0);
            }
            else
            {
                Media?.SetVolume(_iVolume);
            }
        }
        public void SetMuted(bool bMuted)
        {
            _bIsMuted = bMuted;
            if (_bIsMuted)
            {
                this.Media.SetVolume(0);
            }
            else
            {
                Media?.SetVolume(_iVolume);
            }
        }

        public void SetStretch(Stretch imgStretch)
        {
            _imgStretch = imgStretch;
            this.Media.SetImageStretch(imgStretch);
        }
        public void SetIsLoopPlay(bool rePlay)
        {
            _bRePlay = rePlay;
            // Before loading, the value is only stored, and the Loaded handler applies it.
            if (_bLoaded)
            {
                this.Media.SetVodLoopPlay(_bRePlay);
            }
        }
        public void SetLoadedPlay(bool play)
        {
            _bLoadedPlay = play;
        }
        public void PauseRender()
        {
            try
            {
                if (!_bPauseRender)
                {
                    _bPauseRender = true;
                    this.Media.PauseRender();
                }
            }
            catch { }
        }
        public void ResumeRender()
        {
            try
            {
                if (_bPauseRender)
                {
                    _bPauseRender = false;
                    this.Media.ResumeRender();
                }
            }
            catch { }
        }
        private bool _bVisable = true;

        /// <summary>
        /// 属性改变  
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void PropertyCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The property name selects the branch for every property registered with this
                // callback.
                HySdkMediaPlay mediaView = d as HySdkMediaPlay;
                string strProperty = e.Property.Name;
                switch (strProperty)
                {
                    case "Source":
                        {
                            string strUrl = "";
                            if (e.NewValue != null && !string.IsNullOrEmpty(e.NewValue.ToString()))
                            {
                                strUrl = e.NewValue.ToString();
                            }
                            // When unloaded or with AutoPlay off, the address is only stored, for
                            // Loaded or an explicit PlayMedia call to use later.
                            if (!(mediaView._bLoaded && mediaView._bAutoPlay))
                            {
                                mediaView._Source = strUrl;
                                return;
                            }
                            // Example: with address A playing, setting A again does nothing,
                            // setting null or empty stops playback, and setting address B starts
                            // B.
                            if (mediaView._Source != strUrl)
                            {
                                if (string.IsNullOrEmpty(strUrl))
                                {
                                    mediaView._Source = "";
                                    mediaView.StopMedia();
                                }
                                else
                                {
                                    mediaView._Source = strUrl;
                                    mediaView.PlayMedia();
                                }
                            }
                        }
                        break;
                    case "Volume":
                        {
                            // The value comes from an int-typed property, so parsing its text
                            // gives back the same number.
                            mediaView?.SetVolume(Int32.Parse(e.NewValue.ToString()));
                        }
                        break;
                    case "IsMuted":
                        {
                            mediaView?.SetMuted(Boolean.Parse(e.NewValue.ToString()));
                        }
                        break;
                    case "Stretch":
                        {
                            if (e.NewValue != null && e.NewValue is Stretch)
                            {
                                Stretch imgStretch = (Stretch)e.NewValue;
                                mediaView?.SetStretch(imgStretch);
                            }
                        }
                        break;
                    case "IsLoopPlay":
                        {
                            if (e.NewValue != null)
                            {
                                bool bLoop = Boolean.Parse(e.NewValue.ToString());
                                mediaView?.SetIsLoopPlay(bLoop);
                            }

                        }
                        break;
                    case "AutoPlay":
                        {
                            // Writes the field directly; the setting affects only later Source
                            // changes.
                            if (e.NewValue != null)
                            {
                                mediaView._bAutoPlay = Boolean.Parse(e.NewValue.ToString());
                            }
                        }
                        break;
                    case "LoadedPlay":
                        {
                            if (e.NewValue != null)
                            {
                                bool bLoadedPlay = Boolean.Parse(e.NewValue.ToString());
                                mediaView?.SetLoadedPlay(bLoadedPlay);
                            }
                        }
                        break;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies the stored stretch and loop settings, which could not reach Media before
        /// loading. It then starts a stored source if LoadedPlay allows.
        /// </summary>
        private void HySdkMediaPlay_Loaded(object sender, RoutedEventArgs e)
        {
            _bLoaded = true;
            SetStretch(_imgStretch);
            SetIsLoopPlay(_bRePlay);
            if (string.IsNullOrEmpty(_Source))
            {
                return;
            }
            if (_bLoadedPlay)
            {
                PlayMedia();
            }
        }

        private void HySdkMediaPlay_Unloaded(object sender, RoutedEventArgs e)
        {
            // The source stays stored, so loading the control again restarts it when LoadedPlay is
            // true.
            _bLoaded = false;
            if (_bPlaying)
            {
                CloseMedia();
            }
        }
        /// <summary>
        /// Turns true on the first-key-frame event. It turns false on ending states, in StopMedia
        /// and in CloseMedia. Pause, Resume, StopMedia, Unloaded and visibility handling act only
        /// while it is true.
        /// </summary>
        private bool _bPlaying = false;
        /// <summary>
        /// Set in Loaded and cleared in Unloaded. It decides whether a Source change plays at once
        /// and whether the loop setting reaches Media.
        /// </summary>
        private bool _bLoaded = false;
    }
}
