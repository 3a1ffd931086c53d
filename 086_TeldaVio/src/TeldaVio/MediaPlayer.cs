/*
 * Runs a separate player process and controls it from this one. The constructor prepares a dated
 * log folder and a pair of named pipes. startPlayer then launches the executable, passing
 * Jce-serialized StartArgs in Base64 on its command line. Play, pause, stop, seek, volume and loop
 * commands go out as Jce packets through m_sender, while m_receiver decodes packets coming back
 * and hands them to the callbacks registered through the set… methods. The last start arguments,
 * pause state, loop flag and reported VOD played time are kept so that ReBuildPipe can kill the
 * child, make fresh pipes, relaunch it and resume playback; Clean sets isExit, which stops later
 * launches and rebuilds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using System.Runtime.InteropServices;
using QuaneRex;
using Wup.Jce;
using TeldaVio.Common;
using System.Timers;
using System.Windows.Threading;
using System.Linq;
using System.Reflection;

namespace TeldaVio
{
    public class MediaPlayer : MediaPlayerBase
    {
        /// <summary>
        /// Callback shapes offered to the host. Each is stored in the matching m_ field below by
        /// its set… method and called, when not null, after a packet is decoded or when the
        /// receiver reports a pipe connect or disconnect.
        /// </summary>
        public delegate void PlayEventNoticeCallback(PlayEventNotice data);
        public delegate void StreamStateNotifyCallback(StreamStateNotify data);
        public delegate void PipeConnectedNotifyCallback();
        public delegate void PipeBrokenNotifyCallback();
        public delegate void NotifyMmNameCallback(NotifyMmName data);
        public delegate void PlayVodInfoCallback(int playbackTime, int duration);
        public delegate void NotifyVodPlayStateChange(int state);
        public delegate void NotifyVodPlayError(int errorCode, int statusCode);
        public delegate void NotifyVodPlayBufferingChange(int persent);
        public delegate void NotifyVodPlayTotalTime(int totalTime);
        public delegate void NotifyVodPlayPlayedTimeChange(int playedTime);
        public delegate void PlayerIsSupportH265Notify(int iSwitch);

        /// <summary>
        /// The object's hash code, written into every log line to tell instances apart.
        /// </summary>
        private int id;
        private Process m_process = null;
        /// <summary>
        /// Root of the current pipe names. Each initPipe call replaces it, and fillStartArg passes
        /// it to the child so both sides open the same pair.
        /// </summary>
        private String m_pipeName;

        private TafSender m_sender;
        private TafReceiver m_receiver;

        private PlayEventNoticeCallback m_PlayEventNoticeCallback;
        private NotifyMmNameCallback m_NotifyMmNameCallback;
        private StreamStateNotifyCallback m_StreamStateNotify;
        private PipeBrokenNotifyCallback m_PipeBrokenNotify;
        private PipeConnectedNotifyCallback m_PipeConnectedNotify;
        private PlayVodInfoCallback m_PlayVodInfoNotify;
        private PlayerIsSupportH265Notify m_PlayerIsSupportH265Notify;
        private NotifyVodPlayStateChange m_VodPlayStateChangeCallback;
        private NotifyVodPlayError m_VodPlayErrorCallback;
        private NotifyVodPlayBufferingChange m_VodPlayBufferingChangeCallback;
        private NotifyVodPlayTotalTime m_VodPlayTotalTimeCallback;
        private NotifyVodPlayPlayedTimeChange m_VodPlayPlayedTimeChangeCallback;

        /// <summary>
        /// Suffixes added to the pipe root: the sender uses root + "2" and the receiver listens on
        /// root + "1".
        /// </summary>
        private static readonly String kNamedPipeDataFromServer = "2";
        private static readonly String kNamedPipeDataFromClient = "1";
        private static readonly TimeSpan kPipeTimeout = TimeSpan.FromMilliseconds(5000);

        /// <summary>
        /// Last StartArgs given to EnsureStartUpPlayer, reused by ReBuildPipe and updated by
        /// setVolume. StopPlay and Clean null it, which makes startPlayer return and ReBuildPipe
        /// skip the relaunch.
        /// </summary>
        private StartArgs args0;
        /// <summary>
        /// Set by Clean and cleared only by StartPlay; while true, ReBuildPipe and startPlayer do
        /// nothing.
        /// </summary>
        private bool isExit = false;
        private DateTime lastExecutionTime;
        private bool isPaused = false;
        /// <summary>
        /// Last played time reported by the child through HandleVodPlayedTime, sent back as
        /// vodStartTime by StartPlay and ResumePlay; StopPlay resets it to 0.
        /// </summary>
        private int curVodPlayedTime = 0;
        private bool curVodLoopValue = false;

        /// <summary>
        /// Created once per instance and sent as sGuid to every launched process, so relaunches
        /// keep the same value.
        /// </summary>
        private Guid Guid { get; set; }

        /// <summary>
        /// The base constructor runs first. This one makes sure today's log folder exists before
        /// the logger is pointed at it.
        /// </summary>
        public MediaPlayer()
        {
            String logPath = GetLogPath();
            if (!Directory.Exists(logPath))
            {
                Directory.CreateDirectory(logPath);
            }

            string fileNamePrefix = logPath + "/mediakit";
            Logger.Instance.Init(fileNamePrefix);
            Guid = Guid.NewGuid();
            id = this.GetHashCode();

            // Pipes exist from construction on, so EnsureStartUpPlayer only needs to rebuild them
            // after Clean has dropped them.
            initPipe();
        }

        /// <summary>
        /// Stores args as args0 before anything else, because startPlayer refuses to run when args0
        /// is null. A process is launched only when none exists or the last one has exited, so
        /// repeated calls leave a running player alone. While isExit is still set from Clean,
        /// startPlayer returns at once; only StartPlay clears it. Exceptions here, for example from
        /// HasExited, are logged and dropped.
        /// </summary>
        public void EnsureStartUpPlayer(StartArgs args)
        {
            args0 = args;
            if (m_sender == null || m_receiver == null)
            {
                initPipe();
            }
            try
            {
                if (m_process == null || m_process.HasExited)
                {
                    startPlayer(args, 0);
                }
            }
            catch(Exception e)
            {
                Logger.Instance.Information("[mediaPlayer = " + id + "] EnsureStartUpPlayer exception");
            }           
        }

        /// <summary>
        /// vodStartTime is overwritten with the last played time the child reported, so a VOD
        /// resumes where it was (0 after StopPlay). Clearing isExit lets later rebuilds and
        /// launches run again. Nothing is sent while m_sender is null, as after Clean.
        /// </summary>
        public void StartPlay(StreamInfo streamInfo)
        {
            Logger.Instance.Information("[mediaPlayer = " + id + "] [start] wpf StartPlay url: " + streamInfo.sFlvUri + "vod url:" + streamInfo.sVodUri);
            isExit = false;
            streamInfo.vodStartTime = curVodPlayedTime;
            isPaused = false;
            Logger.Instance.Information("[mediaPlayer = " + id + "] [start] wpf StartPlay to kSecPackTypeStreamInfo");
            if (m_sender != null)
            {
                m_sender.sendToClient(streamInfo, kProcessToClient.kSecPackTypeStreamInfo);
            }
        }

        /// <summary>
        /// Sends a request carrying pid; the answer arrives as a packet handled by
        /// HandleNotifyMmName.
        /// </summary>
        public void RequestMMName(int pid)
        {
            Logger.Instance.Information("[mediaPlayer = " + id + "] [start] wpf RequestMMName pid = " + pid);
            RequestMmName requestMM = new RequestMmName();
            requestMM.pid = pid;
            if (m_sender != null)
            {
                m_sender.sendToClient(requestMM, kProcessToClient.kSecPackTypePlayCSharpRequestMmName);
            }
        }

        /// <summary>
        /// Pause is a StopNotice with iRet 1, whereas StopPlay sends 2. isPaused makes ReBuildPipe
        /// relaunch without resuming the stream.
        /// </summary>
        public void PausePlay()
        {
            Logger.Instance.Information("[mediaPlayer = " + id + "] [start] wpf PausePlay ");

            StopNotice stopnotice = new StopNotice();
            stopnotice.iRet = 1;
            isPaused = true;
            if (m_sender != null)
            {
                m_sender.sendToClient(stopnotice, kProcessToClient.kSecPackTypeStopNotice);
            }
        }

        /// <summary>
        /// Recovery path, which does nothing after Clean. Otherwise it kills any live child and
        /// waits for it, drops the old pipes and makes new ones under a fresh name, then relaunches
        /// with args0, whose sPipeName fillStartArg overwrites with that new name. Unless paused,
        /// it then replays the stream so playback continues from curVodPlayedTime. With args0 null
        /// (never started, or after StopPlay) only the pipes are rebuilt.
        /// </summary>
        public void ReBuildPipe()
        {
            if (isExit)
            {
                return;
            }
            try
            {
                if (m_process != null && !m_process.HasExited)
                {
                    Logger.Instance.Information("[mediaPlayer = " + id + "] ReBuildPipe debug zrt goto kii: + " + m_process.GetHashCode());
                    m_process.Refresh();
                    m_process.Kill();
                    m_process.WaitForExit();
                    Logger.Instance.Information("[mediaPlayer = " + id + "] ReBuildPipe debug zrt kill done: + " + m_process.GetHashCode());
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Information("[mediaPlayer = " + id + "] ReBuildPipe debug zrt kill exception: + " + m_process.GetHashCode());
            }
            // resetPipe has to come first because initPipe overwrites m_sender and m_receiver
            // without stopping the old ones.
            resetPipe();
            initPipe();
            if (args0 != null)
            {
                Logger.Instance.Information("[mediaPlayer = " + id + "] ReBuildPipe debug zrt restart player and resume streaminfo " + args0.streamInfo.lPid);
                startPlayer(args0, 0);
                if (!isPaused)
                {
                    // For a VOD stream the last loop flag from setVodLoopPlay is sent to the new
                    // process before the StreamInfo packet.
                    if (!String.IsNullOrEmpty(args0.streamInfo.sVodUri))
                    {
                        setVodLoopPlay(curVodLoopValue);
                    }
                    StartPlay(args0.streamInfo);
                }
                else
                {
                    Logger.Instance.Information("[mediaPlayer = " + id + "] ReBuildPipe debug zrt restart player and resume streaminfo as paused" + args0.streamInfo.lPid);
                }
            }
            else
            {
                Logger.Instance.Information("[mediaPlayer = " + id + "] ReBuildPipe args0 is null skip");
            }
        }

        /// <summary>
        /// The flag is remembered so ReBuildPipe can send it again after a relaunch; true is sent
        /// as 1, false as 0.
        /// </summary>
        public void setVodLoopPlay(bool loop)
        {
            VodLoopPlayInfo loopPlayInfo = new VodLoopPlayInfo();
            loopPlayInfo.iLoopPlay = loop ? 1 : 0;
            curVodLoopValue = loop;
            if (m_sender != null)
            {
                m_sender.sendToClient(loopPlayInfo, kProcessToClient.kSecPackTypeVodLoopPlayNotice);
            }
        }
        /// <summary>
        /// The seek target is not stored, so after a rebuild playback resumes from the last time
        /// the child reported rather than from seekTime.
        /// </summary>
        public void seekTo(int seekTime) {
            Logger.Instance.Information("[mediaPlayer = " + id + "] [start] seekTo " + seekTime + " ");
            SeekVodNotice seekVodNotice = new SeekVodNotice();
            seekVodNotice.iSeekTime = seekTime;
            if (m_sender != null)
            {
                m_sender.sendToClient(seekVodNotice, kProcessToClient.kSecPackTypeVodSeekNotice);
            }
        }

        /// <summary>
        /// Writing into args0 means a relaunch serializes the new volume into the command line;
        /// when args0 is null the value only goes to the running child.
        /// </summary>
        public void setVolume(int volume)
        {
            Logger.Instance.Information("[mediaPlayer = " + id + "] [start] setVolume " + volume + " ");
            if (args0 != null) 
            {
                args0.iVolume = volume;
            }
            VolumeNotice volumeNotice = new VolumeNotice();
            volumeNotice.iValue = volume;
            if (m_sender != null)
            {
                m_sender.sendToClient(volumeNotice, kProcessToClient.kSecPackTypeVolumeNotice);
            }
        }

        /// <summary>
        /// Same packet as StartPlay, but isExit is left unchanged.
        /// </summary>
        public void ResumePlay(StreamInfo streamInfo)
        {
            Logger.Instance.Information("[mediaPlayer = " + id + "] [start] ResumePlay");
            streamInfo.vodStartTime = curVodPlayedTime;
            isPaused = false;
            if (m_sender != null)
            {
                m_sender.sendToClient(streamInfo, kProcessToClient.kSecPackTypeStreamInfo);
            }
        }

        /// <summary>
        /// Nulling args0 cancels any pending startPlayer retry and leaves ReBuildPipe with only the
        /// pipe rebuild; resetting curVodPlayedTime makes the next StartPlay begin a VOD at 0.
        /// </summary>
        public void StopPlay()
        {
            Logger.Instance.Information("[mediaPlayer = " + id + "] wpf StopPlay to kSecPackTypeStopNotice");
            isPaused = false;
            args0 = null;
            curVodPlayedTime = 0;
            StopNotice stopnotice = new StopNotice();
            stopnotice.iRet = 2;
            if (m_sender != null)
            {
                m_sender.sendToClient(stopnotice, kProcessToClient.kSecPackTypeStopNotice);
            }
        }

        /// <summary>
        /// Final teardown. isExit and a null args0 block further launches and rebuilds, and the
        /// pipes are stopped before the child is killed. m_process is set to null only when a live
        /// process was killed. EnsureStartUpPlayer can recreate the pipes afterwards.
        /// </summary>
        public void Clean()
        {
            Logger.Instance.Information("[mediaPlayer = " + id + "] wpf Clean");
            isExit = true;
            args0 = null;
            resetPipe();
            try
            {
                if (m_process != null && !m_process.HasExited)
                {
                    m_process.Kill();
                    m_process.WaitForExit();
                    m_process = null;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Information("[mediaPlayer = " + id + "] debug zrt m_process = " + m_process.GetHashCode() + " exception");
            }      
        }

        /// <summary>
        /// Each setter replaces the previous callback; passing null switches that notification off,
        /// since every call site checks for null.
        /// </summary>
        public void setPlayEventNoticeCallback(PlayEventNoticeCallback callback)
        {
            m_PlayEventNoticeCallback = callback;
        }

        public void setNotifyMmNameCallback(NotifyMmNameCallback callback)
        {
            m_NotifyMmNameCallback = callback;
        }

        public void setStreamStateNotifyCallback(StreamStateNotifyCallback callback)
        {
            m_StreamStateNotify = callback;
        }

        public void setPipeBrokenNotifyCallback(PipeBrokenNotifyCallback callback)
        {
            m_PipeBrokenNotify = callback;
        }

        public void setPipeConnectedNotifyCallback(PipeConnectedNotifyCallback callback)
        {
            m_PipeConnectedNotify = callback;
        }

        public void setPlayVodInfoCallback(PlayVodInfoCallback callback)
        {
            m_PlayVodInfoNotify = callback;
        }

        public void setPlayerIsSupportH265Notify(PlayerIsSupportH265Notify callback)
        {
            m_PlayerIsSupportH265Notify = callback;
        }

        public void setVodPlayStateChangeCallback(NotifyVodPlayStateChange callback)
        {
            m_VodPlayStateChangeCallback = callback;
        }

        public void setVodPlayErrorCallback(NotifyVodPlayError callback)
        {
            m_VodPlayErrorCallback = callback;
        }

        public void setVodPlayBufferingChangeCallback(NotifyVodPlayBufferingChange callback)
        {
            m_VodPlayBufferingChangeCallback = callback;
        }

        public void setVodPlayTotalTimeCallback(NotifyVodPlayTotalTime callback)
        {
            m_VodPlayTotalTimeCallback = callback;
        }

        public void setVodPlayPlayedTimeChangeCallback(NotifyVodPlayPlayedTimeChange callback)
        {
            m_VodPlayPlayedTimeChangeCallback = callback;
        }

        /// <summary>
        /// Stops both pipe ends and drops them. The null fields make the send methods skip sending
        /// and make EnsureStartUpPlayer build new pipes.
        /// </summary>
        private void resetPipe()
        {
            Logger.Instance.Information("[mediaPlayer = " + id + "] resetPipe");

            if (m_sender != null)
            {
                
                m_sender.Stop();
            }
                
            m_sender = null;
            if (m_receiver != null)
            {
                
                m_receiver.Stop();
            }
                
            m_receiver = null;
        }

        /// <summary>
        /// Builds a new sender and receiver under a fresh root and wires the receiver: connect and
        /// disconnect events go to the pipe callbacks, and each kClientToProcess packet code is
        /// routed to its Handle method.
        /// </summary>
        private void initPipe()
        {
            // The name is the current time followed by a new GUID, so each call gets its own.
            m_pipeName = GeneratePipeName();   

            Logger.Instance.Information("[mediaPlayer = " + id + "] m_pipeName = " + m_pipeName);
            string inPipeName = m_pipeName + kNamedPipeDataFromServer;
            string outPipeName = m_pipeName + kNamedPipeDataFromClient;
            m_sender = new TafSender(inPipeName);
            m_receiver = new TafReceiver(outPipeName);

            // The lambdas read the callback fields when the event fires, so callbacks set after
            // initPipe still take effect.
            m_receiver.CPipeClientConnected += (sndr, arguments) => 
            {
                if (m_PipeConnectedNotify != null)
                {
                    m_PipeConnectedNotify();
                }
            };
            m_receiver.CPipeClientDisconnected += (sndr, arguments) => 
            {
                if (m_PipeBrokenNotify != null)
                {
                    m_PipeBrokenNotify();
                }
            };

            Logger.Instance.Information("[mediaPlayer = " + id + "] init or reinit m_pipeName = " + m_pipeName + " readPipe= " + m_receiver.GetHashCode() + " writePipe= " + m_sender.GetHashCode() + " done");
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeKiwiImplAbilityNotify, HandlePlayerSupportAbility);
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeStreamStateNotify, HandleStreamStateNotify);
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypePlayEventNotice, HandlePlayEventNotice);
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypePlayCSharpNotifyMmName, HandleNotifyMmName);
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeH265SupportNotice, HandleH265SwitchNotice);
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeVodPlayStateChange, HandleVodPlayStateChange);
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeVodPlayError, HandleVodPlayError);
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeVodPlayBufferingChange, HandleVodBufferingChange);
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeVodPlayTotalTime, HandleVodTotalTime);
            m_receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeVodPlayPlayedTimeChange, HandleVodPlayedTime);
        }

        /// <summary>
        /// generate pipe id
        /// </summary>
        /// <returns>root of pipe name</returns>
        private string GeneratePipeName()
        {
            DateTime dt = System.DateTime.Now;
            // The fields are not zero-padded, so the time alone can repeat (1 Nov 1:05 and 11 Jan
            // 0:05, or two calls in one clock tick); the GUID keeps the names apart.
            return dt.Year.ToString() + dt.Month.ToString() + dt.Day.ToString()
                + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString()
                    + dt.Millisecond.ToString() + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Builds a path under the roaming AppData folder with a zero-padded year_month_day folder,
        /// so each day gets one fixed-width log folder.
        /// </summary>
        private string GetLogPath() {
            string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            DateTime now = System.DateTime.Now;
            string dateFormat = string.Format("{0:D4}_{1:D2}_{2:D2}", now.Year, now.Month, now.Day);
            StringBuilder logPath = new StringBuilder();
            logPath.Append(appdata).Append("/ZenterixPCLive/Log/").Append(dateFormat).Append("/WPFPlayer");
            return logPath.ToString();
        }

        private void fillStartArg(StartArgs args)
        {
            // The child is started with a window handle of 0.
            args.hWnd = 0; // no window
            args.sPipeName = m_pipeName;
            // Only an exact empty string is replaced with the default log path; any other value is
            // kept.
            if (args.sLogPath == "") {
                args.sLogPath = GetLogPath();
            }
        }

        /// <summary>
        /// count numbers the attempts: 0 on the first call, one higher on each retry after an
        /// exception. It returns once count exceeds 2, so there are at most three launches:
        /// attempts 0, 1 and 2 fail, and the scheduled call with count 3 returns at once. A missing
        /// executable, a null args0 or a set isExit end the attempt with no retry.
        /// </summary>
        private void startPlayer(StartArgs args, int count) {

            if (count > 2) {
                Logger.Instance.Information("[mediaPlayer = " + id + "] startPlay exe to max time");
                return;
            }
            if (args0 == null || isExit) {
                Logger.Instance.Information("[mediaPlayer = " + id + "] startPlay exe args0 is null or isExit");
                return;
            }

            string platname = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Logger.Instance.Information("ZenterixMediaCodec version: " + platname);
            String fileName = TeldaVioHelp.Instance.GetPlayLoadFilePath();
            if (!File.Exists(fileName))
            {
                Logger.Instance.Information("[mediaPlayer = " + id + "] startPlay exe is not exists");
                return;
            }
            // The pipe root and this instance's GUID are filled in before serialization so they
            // reach the child's command line.
            fillStartArg(args);
            args.sGuid = this.Guid.ToString();

            args0 = args;
            if (args0 != null) {
                Logger.Instance.Information("[mediaPlayer = " + id + "] startPlay exe args0 voulme = " + args0.iVolume);
            }

            // base64 encode
            JceOutputStream os = new JceOutputStream();
            // The Base64 text holds no spaces, so the trailing space separates it as the first
            // argument, and the quotes keep a path containing spaces as the second.
            args.WriteTo(os);
            string encodeString = Convert.ToBase64String(os.toByteArray()) + " ";

            string diff = TeldaVioHelp.Instance.GetPlayCoreDllFilePath();
            string path = "\"" + diff + "\"";
            var argss = encodeString + path;

            try
            {
                // A previous child that is still running is killed and waited on before being
                // replaced, so one instance never drives two processes.
                if (m_process != null && !m_process.HasExited)
                {
                    m_process.Refresh();
                    m_process.Kill();
                    m_process.WaitForExit();
                    m_process = null;
                }

                m_process = new Process();
                m_process.StartInfo.FileName = fileName;
                m_process.StartInfo.Arguments = argss;
                m_process.StartInfo.CreateNoWindow = true;

                Logger.Instance.Information("[mediaPlayer = " + id + "] debug zrt m_process = " + m_process.GetHashCode() + " sguid = " + args.sGuid);
                // A false result is only logged; retries happen only when an exception is thrown.
                bool status = m_process.Start();
                if (!status)
                {
                    Logger.Instance.Error("[mediaPlayer = " + id + "] debug zrt process start fail:" + m_process.GetHashCode());
                }
                else {
                    Logger.Instance.Information("[mediaPlayer = " + id + "]  debug zrt process start success: " + m_process.GetHashCode());
                }
                Logger.Instance.Information("[mediaPlayer = " + id + "] debug zrt m_process = " + m_process.GetHashCode() + " sguid = " + args.sGuid + " done");
            }
            catch (Exception e)
            {
                Logger.Instance.Information("[mediaPlayer = " + id + "] debug zrt m_process = " + m_process.GetHashCode() + " sguid = " + args.sGuid + " exception = " + e.Message);
                // The retry is deferred one second on the current thread's dispatcher with count
                // incremented, and is skipped when no WPF Application exists. The retried call
                // checks args0 and isExit again, so a StopPlay or Clean in between cancels it.
                DelayAction.Create((context) =>
                {
                    Logger.Instance.Information("[mediaPlayer = " + id + "] retry startplayer inner count = " + count);
                    if (Application.Current == null)
                        return;

                    startPlayer(args, ++count);
                    context?.Dispose();
                }, Dispatcher.CurrentDispatcher).Defer(TimeSpan.FromSeconds(1));
            }

        }

        /// <summary>
        /// Every handler decodes the same way: it wraps the bytes in a JceInputStream and fills a
        /// new packet object with ReadFrom. It then calls the callback if one is set and logs
        /// afterwards. This packet is only logged.
        /// </summary>
        private void HandlePlayerSupportAbility(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            PlayerAbilityInfo info = new PlayerAbilityInfo();
            info.ReadFrom(ios);
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandlePlayerSupportAbility version:" + info.iAbilityVersion);
        }

        private void HandleStreamStateNotify(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            StreamStateNotify notify = new StreamStateNotify();
            notify.ReadFrom(ios);

            if (m_StreamStateNotify != null)
            {
                m_StreamStateNotify(notify);
            }
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandleStreamStateNotify notify: " + notify.notify + " reason: " + notify.reason);
        }

        private void HandlePlayEventNotice(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            PlayEventNotice notice = new PlayEventNotice();
            notice.ReadFrom(ios);

            if (m_PlayEventNoticeCallback != null)
            {
                m_PlayEventNoticeCallback(notice);
            }
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandlePlayEventNotice event: " + notice.play_event);
        }

        private void HandleVodPlayerInfoNotice(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            SeekVodNotice notice = new SeekVodNotice();
            notice.ReadFrom(ios);

            // Integer division truncates, so an iTotalTime of 90500 gives 90.
            int duration = notice.iTotalTime / 1000;
            int playbackTime = notice.iSeekTime / 1000;
            if (m_PlayVodInfoNotify != null)
            {
                m_PlayVodInfoNotify(playbackTime, duration);
            }
        }

        private void HandleH265SwitchNotice(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            H265SwitchInfo notice = new H265SwitchInfo();
            notice.ReadFrom(ios);

            // The switch value is passed through unchanged.
            int switch_ = notice.iSwitch;

            if (m_PlayerIsSupportH265Notify != null)
            {
                m_PlayerIsSupportH265Notify(switch_);
            }
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandleH265SwitchNotice issupport: " + switch_);
        }

        private void HandleNotifyMmName(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            NotifyMmName notify = new NotifyMmName();
            notify.ReadFrom(ios);

            if (m_NotifyMmNameCallback != null)
            {
                m_NotifyMmNameCallback(notify);
            }
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandleNotifyMmName mmName: " + notify.mmName);
        }

        private void HandleVodPlayStateChange(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            VodPlayStateChange playStateChange = new VodPlayStateChange();
            playStateChange.ReadFrom(ios);

            // The state code is passed through unchanged.
            int state = playStateChange.state;

            if (m_VodPlayStateChangeCallback != null)
            {
                m_VodPlayStateChangeCallback(state);
            }
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandleVodPlayStateChange state: " + state);
        }

        private void HandleVodPlayError(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            VodPlayError playerror = new VodPlayError();
            playerror.ReadFrom(ios);

            int errorCode = playerror.errorCode;
            int statusCode = playerror.statusCode;

            if (m_VodPlayErrorCallback != null)
            {
                m_VodPlayErrorCallback(errorCode, statusCode);
            }
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandleVodPlayError errorCode: " + errorCode + " statusCode: " + statusCode);
        }

        private void HandleVodBufferingChange(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            VodPlayBufferingChange playBuffering = new VodPlayBufferingChange();
            playBuffering.ReadFrom(ios);

            // The value is passed to the callback as read, with no scaling.
            int persent = playBuffering.persent;

            if (m_VodPlayBufferingChangeCallback != null)
            {
                m_VodPlayBufferingChangeCallback(persent);
            }
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandleVodBufferingChange persent: " + persent);
        }

        private void HandleVodTotalTime(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            VodPlayTotalTime totalTime = new VodPlayTotalTime();
            totalTime.ReadFrom(ios);

            int total = totalTime.totalTime;

            if (m_VodPlayTotalTimeCallback != null)
            {
                m_VodPlayTotalTimeCallback(total);
            }
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandleVodTotalTime totalTime: " + total);
        }

        /// <summary>
        /// Stores the reported time before the callback runs. That time is the start point that
        /// StartPlay and ResumePlay send, including after a ReBuildPipe.
        /// </summary>
        private void HandleVodPlayedTime(byte[] data)
        {
            JceInputStream ios = new JceInputStream(data);
            VodPlayPlayedTimeChange playTime = new VodPlayPlayedTimeChange();
            playTime.ReadFrom(ios);

            int time = playTime.playedTime;
            // Kept even when no callback is set, because resuming depends on it.
            curVodPlayedTime = time; 

            if (m_VodPlayPlayedTimeChangeCallback != null)
            {
                m_VodPlayPlayedTimeChangeCallback(time);
            }
            Logger.Instance.Information("[mediaPlayer = " + id + "] HandleVodPlayedTime playedTime: " + time);
        }

    }
}
