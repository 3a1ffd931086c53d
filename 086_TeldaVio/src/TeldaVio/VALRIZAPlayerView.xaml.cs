/*
 * Drives a media player from a WPF control and draws its video frames into ImageControl through a
 * RenderWorker. Each public playback command is queued with BeginInvoke on the player's
 * dispatcher, so commands run in call order but return before they take effect. StartPlay reads a
 * StartArgs from the byte array and starts the player. It then starts a 500 ms timer that keeps
 * asking the player for an mm name. onMmNameCallback answers with the name and a mutex, builds a
 * VideoBlockProvider from them and binds it to the render worker. Player and render events are
 * posted back to the dispatcher and passed on to an optional IHYMPlayerViewEventCallback, while
 * isLoaded gates stop, pause, resume, seek and volume.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Timers;
using TeldaVio.Common;
using System.Windows.Threading;
using ElleRia;
using QuaneRex;
using Wup.Jce;

namespace TeldaVio
{
    /// <summary>
    /// VALRIZAPlayerView.xaml 的交互逻辑
    /// </summary>
    public partial class VALRIZAPlayerView : UserControl
    {
        /// <summary>
        /// Handed to the render worker's updateQueueMode both on StartPlay and on each mm name
        /// callback.
        /// </summary>
        private bool m_isQueueMode;
        /// <summary>
        /// Hash code of this view, used only to tag log lines so that several views can be told
        /// apart.
        /// </summary>
        private readonly int id;
        /// <summary>
        /// Optional receiver of events. Every forwarder checks it for null inside its queued
        /// action, so events are dropped until setIHYMPlayerViewEventCallback is called.
        /// </summary>
        private IHYMPlayerViewEventCallback m_eventCallback;

        /// <summary>
        /// 下面这个RenderWorker是用来处理线程绘制逻辑的
        /// 重新绑定VideoSource时要先停止绘制，释放原来的VideoSource，再绑定新的
        /// </summary>
        private RenderWorker renderWorker;

        /// <summary>
        /// Dispatcher of the thread that built the control, given to RenderWorker for drawing.
        /// Playback commands go to MediaPlayer.DispatcherObj instead.
        /// </summary>
        public Dispatcher uiDispatcher { get; private set; }

        /// <summary>
        /// Set true at the end of StartPlay's queued action and false in innerStopPlay. While it is
        /// false, stop, pause, resume, seek and volume do nothing.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Set by PauseRender and cleared by ResumeRender. onMmNameCallback reads it so that
        /// rebinding a video source does not restart drawing the caller paused.
        /// </summary>
        private bool isExternalPauseRender = false;
        /// <summary>
        /// Stream info from the last StartPlay. Resume passes it back to the player, and the timer
        /// uses its lPid to request the mm name. StopPlay and Clean null it, which turns ResumePlay
        /// into a no-op until the next StartPlay.
        /// </summary>
        private StreamInfo mCurStreamInfo = null;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a pool thread, which is why MMTimerElapsed posts
        /// its work to the dispatcher.
        /// </summary>
        private System.Timers.Timer _mmPingTimer;
        private string playerPath = "";
        private string playerArgs = "";

        /// <summary>
        /// Empty until onMmNameCallback fills them. While either one is empty, the ping timer keeps
        /// requesting the name.
        /// </summary>
        private string _mmName = string.Empty;
        private string _mmMutex = string.Empty;

        /// <summary>
        /// The MediaPlayer property casts this with "as". The constructor stores a MediaPlayer
        /// here, so the cast only yields null if the property is later set to another type.
        /// </summary>
        protected MediaPlayerBase MediaPlayerBase { get; set; }
        public string PlayerPath
        {
            get => playerPath;
            set => playerPath = value;
        }

        public string PlayerArgs
        {
            get => playerArgs;
            set => playerArgs = value;
        }

        /// <summary>
        /// 视频的输入源
        /// </summary>
        private VideoSource videoSource {
            get;
            set;
        }

        /// <summary>
        /// Read when RenderWorker is built and again by renderWorker.Initialize on every StartPlay,
        /// so a new value takes effect at the next start.
        /// </summary>
        private RenderStrategy renderStrategy = RenderStrategy.SharedHandler;

        public RenderStrategy RenderStrategy
        {
            get => renderStrategy;
            set => renderStrategy = value;
        }

        /// <summary>
        /// Updated from the vod time callbacks on the dispatcher thread. They hold whatever units
        /// the player reports.
        /// </summary>
        public int MediaPosition { get; set; }
        public int MediaDuration { get; set; }

        /// <summary>
        /// 播放器实例
        /// </summary>
        public MediaPlayer MediaPlayer
        {
            get
            {
                return MediaPlayerBase as MediaPlayer;
            }
        }

      
        /// <summary>
        /// InitializeComponent must run before Initialize, because InitializeRender hands
        /// ImageControl to RenderWorker. The MediaPlayer must also exist before InitializeCallback
        /// registers on it.
        /// </summary>
        public VALRIZAPlayerView() {
            InitializeComponent();
            this.id = this.GetHashCode();
            this.uiDispatcher = Dispatcher.CurrentDispatcher;
            this.MediaPlayerBase = new MediaPlayer();
            this.isLoaded = false;
            this.Initialize();
        }

        /// <summary>
        /// 方法定义
        /// </summary>
        public HYError Initialize()
        {
            // Callbacks are registered before the render worker exists. onMmNameCallback only runs
            // on the dispatcher after a StartPlay, by which time renderWorker has been created.
            InitializeCallback();
            InitializeRender();
            Logger.Instance.Information($"[playerXaml = {id}, mediaPlayer = {this.MediaPlayer.GetHashCode()}, renderWorker = {renderWorker.GetHashCode()}] [start] StartPlay");
            return HYError.Ok;
        }

        public void setIHYMPlayerViewEventCallback(IHYMPlayerViewEventCallback callback)
        {
            this.m_eventCallback = callback;
        }

        /// <summary>
        /// 开始播放
        /// </summary>
        public void StartPlay(byte[] streamInfo)
        {
            // If a stream is already loaded, it is stopped first, which cancels the ping timer and
            // stops the render thread before the new stream is set up.
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                if (this.isLoaded) {
                    this.innerStopPlay();
                }

                this.renderWorker.Initialize(this.renderStrategy);

                Logger.Instance.Information($"[playerXaml = {id}] [start] StartPlay");

                StartArgs startArgs = new StartArgs();
                // The byte array is read from offset 0 into a StartArgs through JceInputStream.
                // Its streamInfo is kept for later resume and mm name requests.
                JceInputStream _inputstream = new JceInputStream();
                _inputstream.wrap(streamInfo, 0);
                startArgs.ReadFrom(_inputstream);

                this.mCurStreamInfo = startArgs.streamInfo;

                Logger.Instance.Information($"[playerXaml = {id}] [start] StartPlay startArgs volume = {startArgs.iVolume}");
                // The player is made ready with the full StartArgs before StartPlay is given only
                // the stream info.
                this.MediaPlayer.EnsureStartUpPlayer(startArgs);

                this.renderWorker.updateQueueMode(m_isQueueMode);

                this.MediaPlayer.StartPlay(startArgs.streamInfo);

                // Starts polling for the mm name of the new stream. Until it arrives, no video
                // source is bound and nothing is drawn.
                KeepMMTimeout();

                this.isLoaded = true;
            }));
        }

        /// <summary>
        /// 暂停播放
        /// </summary>
        public int PausePlay()
        {
            // Returns 0 at once whatever happens. The pause itself runs later on the dispatcher
            // and is skipped if nothing is loaded.
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] PausePlay");
                innerPausePlay();
            }));
            return 0;
        }

        /// <summary>
        /// 继续播放
        /// </summary>
        public int ResumePlay()
        {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action) (() =>
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] ResumePlay");

                innerResumePlay();
            }));

            return 0;
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public int StopPlay()
        {
            // The stream info is dropped after stopping, so a later ResumePlay does nothing until
            // StartPlay supplies new info.
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] StopPlay");

                innerStopPlay();

                mCurStreamInfo = null;
            }));

            return 0;
        }

        /// <summary>
        /// 循环播放
        /// </summary>
        public void SetVodLoopPlay(bool loop)
        {
            // Not gated by isLoaded, so the loop setting reaches the player even when no stream is
            // loaded.
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] SetVodLoopPlay loop = {loop} ");
                this.MediaPlayer.setVodLoopPlay(loop);
            }));

        }


        /// <summary>
        /// 跳转
        /// </summary>
        public void SeekTo(int seekTime)
        {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
            Logger.Instance.Information($"[playerXaml = {id}] [start] seekTo {seekTime}");
            // The request is logged even when nothing is loaded, but the seek is sent only while a
            // stream is loaded.
            if (this.isLoaded) {
                this.MediaPlayer.seekTo(seekTime);
            }
            }));
        }


        /// <summary>
        /// 设置音量
        /// </summary>
        public void SetVolume(int volume)
        {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                if (this.isLoaded)
                {
                    Logger.Instance.Information($"[playerXaml = {id}] [start] setVolume {volume}");
                    this.MediaPlayer.setVolume(volume);
                }
            }));
        }

        /// <summary>
        /// 暂停绘制
        /// </summary>
        public void PauseRender()
        {
            // Stops drawing but leaves the player running. The flag keeps drawing off through
            // later mm name rebinds until ResumeRender.
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] pauseRender");
                this.isExternalPauseRender = true;
                this.renderWorker.stopRender();
            }));
        }

        /// <summary>
        /// 继续绘制
        /// </summary>
        public void ResumeRender()
        {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] ResumeRender");
                this.isExternalPauseRender = false;
                this.renderWorker.startRender();
            }));
        }

        /// <summary>
        /// Tears down the playback, the stream info, the render worker and the player state, but
        /// leaves the player's dispatcher running, unlike Close.
        /// </summary>
        public void Clean() {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] Clean");
                innerStopPlay();
                mCurStreamInfo = null;
                this.renderWorker.Clean();
                this.MediaPlayer.Clean();

                Logger.Instance.Information($"[playerXaml = {id}] [start] Clean finished");
            }));
        }

        public virtual void Close() {

            // The cleanup is queued first and the dispatcher close second, so on the same
            // dispatcher MediaPlayerBase.Close runs after the cleanup.
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] Close");
                this.renderWorker.Close();
                this.MediaPlayer.Clean();

                Logger.Instance.Information($"[playerXaml = {id}] [start] Close finished");
            }));

            // Checked on the calling thread. The close is queued only while the dispatcher is not
            // already shutting down.
            if (!this.MediaPlayerBase.DispatcherObj.ShuttingOrShutDown)
            {
                this.MediaPlayerBase.DispatcherObj.BeginInvoke((Action)(() =>
                {
                    this.MediaPlayerBase.Close();
                }));
            }
        }

        /// <summary>
        /// 用于切换图片的拉伸模式
        /// </summary>
        public void SetImageStretch(Stretch imgStretch) {
            // Runs directly rather than through the dispatcher, so it touches the WPF control and
            // must be called on the thread that owns it.
            this.ImageControl.Stretch = imgStretch;
        }

        public Stretch GetImageStretch() {
            return this.ImageControl.Stretch;
        }

        /// <summary>
        /// Replaces any earlier timer and clears the stored names, so the old stream's names cannot
        /// stop polling. It then ticks every 500 ms. For example, if the name arrives after 1.2 s,
        /// the ticks at 0.5 s and 1.0 s request it, and the tick at 1.5 s finds both names set and
        /// cancels the timer.
        /// </summary>
        private void KeepMMTimeout()
        {
            CancleMMTimeoutIfNeed();
            _mmName = string.Empty;
            _mmMutex = string.Empty;

            Logger.Instance.Information($"[playerXaml = {id}] [start] KeepMMTimeout");
            _mmPingTimer = new System.Timers.Timer();
            _mmPingTimer.Interval = 500;
            _mmPingTimer.Elapsed += MMTimerElapsed;
            _mmPingTimer.Start();
        }

        /// <summary>
        /// Safe to call repeatedly. After the first call the field is null and later calls do
        /// nothing.
        /// </summary>
        private void CancleMMTimeoutIfNeed()
        {
            if (_mmPingTimer != null)
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] CancleMMTimeout");
                _mmPingTimer.Stop();
                _mmPingTimer.Dispose();
                _mmPingTimer = null;
            }
        }

        /// <summary>
        /// Runs on a pool thread and moves all field access to the dispatcher. If mCurStreamInfo is
        /// null, nothing is requested but the timer keeps ticking.
        /// </summary>
        private void MMTimerElapsed(object sender, EventArgs e)
        {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action) (() =>
            {
                if (string.IsNullOrEmpty(_mmName) || string.IsNullOrEmpty(_mmMutex))
                {
                    if (mCurStreamInfo != null)
                    {
                        Logger.Instance.Information($"[playerXaml = {id}] [start] MMTimerElapsed");
                        this.MediaPlayer.RequestMMName((int) mCurStreamInfo.lPid);
                    }
                }
                else
                {
                    CancleMMTimeoutIfNeed();
                }
            }));
        }
        /// <summary>
        /// 内部接口添加日志
        /// </summary>
        private void innerStopPlay()
        {

            // The timer is cancelled first so no more mm requests are made, then drawing and the
            // render thread stop, and only then is the player told to stop.
            if (this.isLoaded) {
                CancleMMTimeoutIfNeed();
                this.renderWorker.stopRender();
                this.renderWorker.StopRenderThread();
                this.isLoaded = false;
                Logger.Instance.Information($"[playerXaml = {id}] innerStopPlay stop");
                this.MediaPlayer.StopPlay();
            }
        }

        private void innerPausePlay()
        {
            // Drawing stops before the player pauses. The render thread is left alive, so
            // innerResumePlay only has to restart drawing.
            if (this.isLoaded) {
                this.renderWorker.stopRender();
                Logger.Instance.Information($"[playerXaml = {id}] innerPausePlay");
                this.MediaPlayer.PausePlay();
            }
        }

        private void innerResumePlay() {
            // Needs both a loaded stream and its stored info. bResumeVod is set on the stored
            // object and stays set until StartPlay replaces it.
            if (this.isLoaded && this.mCurStreamInfo != null)
            {
                this.renderWorker.startRender();
                Logger.Instance.Information($"[playerXaml = {id}] innerResumePlay");
                this.mCurStreamInfo.bResumeVod = true;
                this.MediaPlayer.ResumePlay(mCurStreamInfo);
            }
        }

        private void Release() {
            // Only stopping the render thread is queued. The logger is disposed at once on the
            // calling thread, without waiting for the queued action.
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                Logger.Instance.Information($"[playerXaml = {id}] [start] Release");
                this.renderWorker.StopRenderThread();
            }));

            Logger.Instance.Dispose();
        }

        /// <summary>
        /// 回调注册
        /// </summary>
        private void InitializeCallback() {

            //事件回调
            this.MediaPlayer.setPlayEventNoticeCallback(this.onPlayEventNotice);
            // Each handler below is invoked by the player. Those that reach m_eventCallback or
            // view state post to DispatcherObj first.
            this.MediaPlayer.setNotifyMmNameCallback(this.onMmNameCallback);
            this.MediaPlayer.setStreamStateNotifyCallback(this.onStreamStateNotify);
            this.MediaPlayer.setPipeBrokenNotifyCallback(OnPipeBroken);
            this.MediaPlayer.setPipeConnectedNotifyCallback(OnPipeConnected);
            this.MediaPlayer.setPlayerIsSupportH265Notify(this.onPlayerIsSupportH265);


            /* 点播回调 */
            this.MediaPlayer.setVodPlayStateChangeCallback(this.onVodPlayStateChange);
            this.MediaPlayer.setVodPlayErrorCallback(this.onVodPlayError);
            this.MediaPlayer.setVodPlayTotalTimeCallback(this.onVodPlayTotalTime);
            this.MediaPlayer.setVodPlayPlayedTimeChangeCallback(this.onVodPlayPlayedTimeChange);
            this.MediaPlayer.setVodPlayBufferingChangeCallback(this.onVodPlayBufferingChange);
        }

        /// <summary>
        /// 绘制相关
        /// </summary>
        private void InitializeRender() {
            Logger.Instance.Information($"{typeof(VALRIZAPlayerView).Name}({id}) InitializeRender.");
            // The worker draws into ImageControl on the UI dispatcher. It has no video source
            // until onMmNameCallback binds one.
            this.renderWorker = new RenderWorker(this.ImageControl, this.uiDispatcher, renderStrategy);

            // Render events are passed on as play events, and video area sizes go to
            // onPlayVideoAreaInfo.
            this.renderWorker.setRenderEventCallback(this.onRenderEventNotify);
            this.renderWorker.setPlayVideoAreaInfoNotify(this.onPlayVideoAreaInfo);
        }

        private void OnPipeBroken()
        {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                // The pipe is rebuilt before the receiver is told it broke. OnPipeConnected
                // reports when the link is back.
                this.MediaPlayer.ReBuildPipe();
                if (this.m_eventCallback != null) {
                    this.m_eventCallback.onPipeBrokenNotify();
                }
            }));
        }

        private void OnPipeConnected()
        {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                if (this.m_eventCallback != null) {
                    this.m_eventCallback.onPipeConnectedNotify();
                }
            }));
        }
        
        private void onPlayEventNotice(PlayEventNotice notice)
        {
            // Logged on the thread that raised the event, before the forward is queued.
            Logger.Instance.Information($"[playerXaml = {this.id}] ( playEvent = {notice.play_event})");
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                if (m_eventCallback != null) {
                    m_eventCallback.onPlayEventNoticeCallback(notice.play_event);
                }
            }));
        }

        private void onPlayerIsSupportH265(int iSwitch)
        {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                if (m_eventCallback != null)
                {
                    m_eventCallback.onPlayerIsSupportH265Notify(iSwitch);
                }
            }));
        }

        private void onPlayVideoAreaInfo(int width, int height) {
            Logger.Instance.Information($"[playerXaml = {this.id}] ( videoAreaInfo = {width} {height})");
            this.MediaPlayer.DispatcherObj.BeginInvoke(new Action(() => {
                if (this.m_eventCallback != null) {
                    this.m_eventCallback.onPlayVideoAreaInfo(width, height);
                }
            }));
        }

        private void onMmNameCallback(NotifyMmName notice)
        {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() => {
                // Both names are stored before the provider is initialised. Even if Init returns
                // false, the ping timer stops on its next tick and the name is not requested
                // again.
                Logger.Instance.Information($"[playerXaml = {id}][start] onMmNameCallback  {notice.mmName} renderWorker = {this.renderWorker.GetHashCode()}");
                this.renderWorker?.updateQueueMode(m_isQueueMode);

                _mmName = notice.mmName;
                _mmMutex = notice.mutexName;

                // If the render thread is already running, only the source is swapped: drawing
                // stops, the old source is disposed and the new one is bound. Otherwise the thread
                // is also started after binding.
                if (renderWorker.IsWorking()) {
                    Logger.Instance.Information($"[playerXaml = {id}][start] onMmNameCallback  {notice.mmName} rebind videoSource");
                    this.renderWorker.stopRender();
                    if (this.videoSource != null) {
                        this.videoSource.Dispose();
                    }

                    // The old source is already disposed here. If Init fails, the new unbound
                    // provider stays in videoSource and nothing is drawn.
                    this.videoSource = new VideoBlockProvider();

                    if (((VideoBlockProvider)this.videoSource).Init(notice.mmName, notice.mutexName)) {
                        Logger.Instance.Information($"[playerXaml = {id}][start] onMmNameCallback  {notice.mmName} startRender");
                        this.renderWorker.bindVideoSource(this.videoSource);

                        // Drawing restarts only if the caller has not paused it with PauseRender.
                        if (!this.isExternalPauseRender) {
                            this.renderWorker.startRender();
                        }
                    }
                }
                else {
                    Logger.Instance.Information($"[playerXaml = {id}][start] onMmNameCallback  {notice.mmName} create videoSource");
                    if (this.videoSource != null) {
                        this.videoSource.Dispose();
                    }
                    // Same steps as the branch above, plus StartRenderThread once the source is
                    // bound.
                    this.videoSource = new VideoBlockProvider();

                    if (((VideoBlockProvider)this.videoSource).Init(notice.mmName, notice.mutexName)) {
                        Logger.Instance.Information($"[playerXaml = {id}][start] onMmNameCallback  {notice.mmName} StartRenderThread");

                        this.renderWorker.bindVideoSource(this.videoSource);
                        this.renderWorker.StartRenderThread();

                        if (!this.isExternalPauseRender) {
                            this.renderWorker.startRender();
                        }
                    }
                }
            }));
        }

        private void onStreamStateNotify(StreamStateNotify notice)
        {
            // Logged with both the state and the reason before being forwarded as a pair.
            Logger.Instance.Information($"[playerXaml = {this.id}] ( stream state = {notice.notify} reason = {notice.reason})");
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                if (this.m_eventCallback != null) {
                    this.m_eventCallback.onStreamStateNotify(notice.notify, notice.reason);
                }
            }));
        }

        private void onRenderEventNotify(int renderEvent) {
            // Render events go through onPlayEventNoticeCallback, so the receiver gets render
            // codes and player event codes through the same method.
            Logger.Instance.Information($"[playerXaml = {this.id}] ( render event: {renderEvent})");
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                if (m_eventCallback != null) {
                    m_eventCallback.onPlayEventNoticeCallback(renderEvent);
                }
            }));
        }

        private void onVodPlayStateChange(int state) {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                if (m_eventCallback != null) {
                    m_eventCallback.onVodPlayStateChange(state);
                }
            }));
        }

        private void onVodPlayError(int errorCode, int statusCode) {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                if (m_eventCallback != null)
                {
                    m_eventCallback.onVodPlayError(errorCode, statusCode);
                }
            }));
        }

        private void onVodPlayBufferingChange(int persent) {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                 if (m_eventCallback != null)
                 {
                    m_eventCallback.onVodPlayBufferingChange(persent);
                 }
            }));
        }

        private void onVodPlayTotalTime(int totalTime) {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                // The duration is stored before the receiver is told, so a handler reading
                // MediaDuration sees the new value.
                this.MediaDuration = totalTime;

                if (m_eventCallback != null)
                {
                    m_eventCallback.onVodPlayTotalTime(totalTime);
                }
            }));
        }

        private void onVodPlayPlayedTimeChange(int playedTime) {
            this.MediaPlayer.DispatcherObj.BeginInvoke((Action)(() =>
            {
                // Stored before forwarding, for the same reason as MediaDuration.
                this.MediaPosition = playedTime;
                if (m_eventCallback != null)
                {
                    m_eventCallback.onVodPlayPlayedTimeChange(playedTime);
                }
            }));
        }

        public void CleanImage()
        {
            // Clears the frame shown in the image. Like SetImageStretch it runs directly and needs
            // the control's owning thread.
            this.ImageControl.Source = null;
        }

        /// <summary>
        /// Every method here is called from an action queued on MediaPlayer.DispatcherObj, so
        /// implementations run on that dispatcher's thread.
        /// </summary>
        public interface IHYMPlayerViewEventCallback
        {
            void onPlayEventNoticeCallback(int playEvent);
            void onStreamStateNotify(int state, int code);
            void onVodPlayStateChange(int state);
            void onVodPlayError(int errorCode, int statusCode);
            void onVodPlayBufferingChange(int persent);
            void onVodPlayTotalTime(int totalTime);
            void onVodPlayPlayedTimeChange(int playedTime);
            void onPipeBrokenNotify();
            void onPipeConnectedNotify();
            void onPlayerIsSupportH265Notify(int iSwitch);
            void onPlayVideoAreaInfo(int width, int height);
        }
    }
}
