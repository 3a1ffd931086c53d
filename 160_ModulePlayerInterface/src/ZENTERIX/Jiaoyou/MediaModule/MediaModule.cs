/*
 * Drives an external player process for one media module: it holds the start parameters for video,
 * audio streams, window and volume, launches the process through a ProcessManager over a named
 * pipe, and forwards client commands to it as serialized Jce structs. Client commands arrive
 * through Client2SDK_Video and Client2SDK_Audio, update startParam or _audioState, and are sent by
 * _Client2SDK, which tries a launch instead of sending when no process is alive. Status reports
 * from the process come back through EventBusiness, are decoded in _doPlayerStatus and posted to
 * the client bus by _SDK2Clicent. A pipe error restarts a 5-second timer and retries the launch,
 * and each launch serializes the whole current startParam, so values stored while the process is
 * down reach it on the next start. init must run first, since the send paths do nothing while
 * _bHasInit is false, and unInit or exitVideo shut the process down.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;

using RalsaVel;
using Zenterix.IPC;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdAudio;
using Wup;
using System.Collections.Generic;
using Zenterix.MessageBus;
using CmdAudio = Zenterix.MessageBus.CmdAudio;

namespace Zenterix.Jiaoyou.MediaModule
{
    /// <summary>
    /// Implements IDisposable so that Dispose runs unInit, which asks the player process to exit
    /// and detaches from it.
    /// </summary>
    public class MediaModule : IDisposable
    {
        #region  基本操作

        /// <summary>
        /// The module type passed here is replaced by the one carried in the init event. The
        /// timer's Elapsed handler runs _startProcess on a pool thread each time the interval
        /// passes; the timer is started only by the pipe-error handler and is stopped once a launch
        /// succeeds or the process is found alive.
        /// </summary>
        public MediaModule(ModuleType iType = ModuleType.HYMEDIA_UNKNOW)
        {
            // Sets the default volume of 100 on the VolumeParam created by the field initializer;
            // init overwrites it with the event's value.
            startParam.volume.iVolume = 100;
            _lastStartTc = 0;
            _iTryOpenProcessCount = 0;
            _iModuleType = iType;
            _tm.Elapsed += new ElapsedEventHandler((object sender, ElapsedEventArgs args) =>
            {
                _startProcess();
            });
        }
        //析构函数
        ~MediaModule()
        {
        }

        //IDisposable接口实现
        public void Dispose()
        {
            unInit();
        }

        /// <summary>
        /// Accepts an object because it is called with a bus event; anything that is not an
        /// InitMediaModuleEvent is ignored without logging. Rebuilds startParam from the event,
        /// fixes the log folder, marks the module initialized and then pushes the stream, audio
        /// stream and volume on a pool thread.
        /// </summary>
        public void init(Object obj)
        {
            try
            {
                InitMediaModuleEvent evt = obj as InitMediaModuleEvent;
                if (evt == null)
                {
                    return;
                }
                CommImpl.Impl.PostMessage(new TafLog(String.Format("appid = {0},lUid = {1},lTid={2},lSid={3},bIsTestEvr = {4},iHWnd={5},x={6},y={7},w={8},h={9} ModuleType = {10} ", evt.appid, evt.lUid, evt.lTid, evt.lSid, evt.bIsTestEvr, evt.wndEvent.iHWnd, evt.wndEvent.x, evt.wndEvent.y, evt.wndEvent.w, evt.wndEvent.h, evt.iType), false));

                _iModuleType = evt.iType;
                // The log folder is the roaming application-data folder plus ZenterixPc\log and a
                // per-day subfolder named with the yyyy_MM_dd pattern, taken from local time when
                // init runs.
                string logPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                DateTime dt = DateTime.Now.ToLocalTime();
                logPath = logPath + "\\ZenterixPc\\log\\" + dt.ToString("yyyy_MM_dd");

                // Replaces the whole parameter object, so any window, stream or audio list stored
                // before init is dropped. The pipe name stays empty here and is generated by
                // _startPipiProcess at each launch.
                startParam = new ModulePlayerInterface.StartProcessParam
                {
                    wnd = new ModulePlayerInterface.WndHandleParam
                    {
                        h = evt.wndEvent.h,
                        hWnd = evt.wndEvent.iHWnd,
                        w = evt.wndEvent.w,
                        x = evt.wndEvent.x,
                        y = evt.wndEvent.y,
                    },
                    volume = new ModulePlayerInterface.VolumeParam { iVolume = evt.iSoundVolume },
                    stream = new ModulePlayerInterface.VideoStreamParam
                    {
                        iAppid = (int)evt.appid,
                        lPid = evt.lPid,
                        lTid = evt.lTid,
                        lSid = evt.lSid,
                    },
                    longPath = logPath,
                    pipeName = "",
                    uid = evt.lUid,
                    audioStream = new ModulePlayerInterface.AudioStreams()
                    {
                        iAppid = (int)evt.appid,
                        lPid = evt.lPid,
                        lTid = evt.lTid,
                        lSid = evt.lSid,
                    },
                    bIsTestEvr = evt.bIsTestEvr,
                };
                // Stores the path in startParam again and creates the folder if it is missing, so
                // the player process has a place to write logs.
                setLogFilePath(logPath);
                _audioState.iSoundVolume = evt.iSoundVolume;
                // Must be set before the queued sends, because _Client2SDK, _AudioDataToSDK and
                // _videoDataToSDK do nothing while it is false.
                _bHasInit = true;
                // Sent on a pool thread because the first _Client2SDK finds no live process and
                // goes through _startPipiProcess, which can wait for a lock and create
                // directories. When no process is alive a send does not deliver its own payload;
                // the launch hands over the full startParam instead.
                System.Threading.ThreadPool.QueueUserWorkItem((param) =>
                {
                    _Client2SDK(startParam.stream, ModulePlayerInterface.EventItem.STREAM_PARAM);
                    _AudioDataToSDK(startParam.audioStream, ModulePlayerInterface.AudioPlayStatusEventItem.UPDATE_AUDIO_STREAM);
                    _Client2SDK(startParam.volume, ModulePlayerInterface.EventItem.VOLUME_PARAM);
                });
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Only updates the stored window; nothing is sent to a running process. The new values
        /// reach the player through the serialized startParam on its next launch. Does nothing when
        /// startParam is null.
        /// </summary>
        public void setHWnd(int hWnd, int x, int y, int w, int h)
        {
            try
            {
                if (startParam == null)
                {
                    return;
                }

                startParam.wnd = new ModulePlayerInterface.WndHandleParam
                {
                    h = h,
                    hWnd = hWnd,
                    w = w,
                    x = x,
                    y = y,
                };
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Video player : 异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Sets _bExit first so the pipe-error handler and the retry loop in _startProcess stop
        /// relaunching while the process is torn down. Zeroing _lastStartTc and the attempt counter
        /// removes the 5-second throttle for any later launch.
        /// </summary>
        public void unInit()
        {
            _bExit = true;
            _lastStartTc = 0;
            _iTryOpenProcessCount = 0;
            _tm.Stop();
            try
            {
                new TafLog(String.Format("卸载实例.ModuleType={0}", _iModuleType), false);
                // exitVideo sends EXIT if the process is alive, clears _bHasInit and detaches and
                // drops _prcMgr.
                exitVideo();

                // Because exitVideo has already cleared _bHasInit, this only resets the stored
                // audio stream list; _AudioDataToSDK sends nothing.
                _updateAudioStreams(new MoreStreamsInfo());
                if (_prcMgr != null)
                {
                    _prcMgr.detachProcess();
                    _prcMgr = null;
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
            // Also reached when the steps above throw, since the catch only logs, so the module
            // ends up marked uninitialized either way.
            _bHasInit = false;
        }
        #endregion
        #region 视频处理

        /// <summary>
        /// Timer-driven recovery: checks that the start parameters exist, then on a pool thread
        /// makes up to five passes, one second apart, to get a live process and resend the audio
        /// streams, the video start and the sound volume. The loop stops early once the process is
        /// active or when unInit sets _bExit.
        /// </summary>
        private void _startProcess()
        {
            try
            {
                if (startParam == null || startParam.stream == null || startParam.wnd == null || startParam.volume == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player :  参数为空 null"), true));
                    return;
                }
                System.Threading.ThreadPool.QueueUserWorkItem((object obj) =>
                {
                    int iTryCount = 0;
                    // iTryCount is compared before it is incremented, so the body runs at most
                    // five times and logs counts 1 through 5.
                    while (!_bExit && iTryCount++ < 5)
                    {
                        if (_prcMgr == null || !_prcMgr.isActive())
                        {
                            _startPipiProcess();
                        }
                        // Audio streams are resent only if a list exists and holds at least one
                        // entry; an empty list is not pushed here.
                        if (startParam.audioStream!=null && startParam.audioStream.vInfos.Count>0)
                        {
                            _updateAudioStreams();
                        }
                        // A video START is sent only once a stream name has been stored, so a
                        // module that never received startVideo does not ask the player to play.
                        if (startParam.stream != null && startParam.stream.sStreamName.Length > 0)
                        {
                            _videoDataToSDK(ModulePlayerInterface.PlayStatusEventItem.START);
                        }
                        // Sends the last volume kept in _audioState; _setShoundVolume skips
                        // negative values.
                        _setShoundVolume(_audioState.iSoundVolume);
                        //没有成功重试
                        if (_prcMgr != null && _prcMgr.isActive())
                        {
                            break;
                        }
                        CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player : 进退状态为已退出状态 {0},重试次数 {1}", _iModuleType, iTryCount), true));
                        // Waits one second between passes; the next pass's launch attempt is still
                        // subject to the 5-second throttle in _startPipiProcess.
                        Thread.Sleep(1000);
                    }
                });
               
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Video player : 异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Stores the volume in both startParam and _audioState without sending it; callers such as
        /// the kSecUpdateVolume branch send startParam.volume afterwards. Exceptions are logged,
        /// not rethrown.
        /// </summary>
        public void setVolume(int iVolume)
        {
            try
            {
                startParam.volume.iVolume = iVolume;
                _audioState.iSoundVolume = iVolume;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Logs only when the stream name or presenter id changes, begins a pull_video_stream
        /// timing report when the stream type, name or FLV name changes, then stores all values and
        /// sends START with the full stream parameters.
        /// </summary>
        public void startVideo(string sStreamName, long lSid, long lTid, long lPid, long lUid, int iIsHEVCSupport, int bIsH265, bool bNeedVideo, int iStreamType, string FlvStreamName)
        {
            try
            {
                if (startParam.stream == null || (startParam.stream != null && (sStreamName != startParam.stream.sStreamName || lPid != startParam.stream.lPid)))
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("Video player :播放视频 :sStreamName={0},iIsHEVCSupport={1},bIsH265={2},bNeedVideo={3} .ModuleType={4}",
                                                  sStreamName, iIsHEVCSupport, bIsH265, bNeedVideo, _iModuleType), false));
                }
                if (startParam.stream != null)
                {
                    // The timing report begun here is ended when the player reports ONLINE in
                    // _doPlayerStatus, so it measures the time from a stream change to playback.
                    if (startParam.stream.iStreamType != iStreamType || startParam.stream.sStreamName != sStreamName || startParam.stream.sCdnFlv != FlvStreamName)
                    {
                        QuotaValueReport.TickTimeReport("pull_video_stream", TickTimeType.Begin, "jiao_you_sdk", "quality", "huyapc.client.report.service", 10, "");
                    }
                }
                _setVideoStream(sStreamName, lSid, lTid, lPid, lUid, iIsHEVCSupport, bIsH265, bNeedVideo, iStreamType, FlvStreamName);
                _videoDataToSDK(ModulePlayerInterface.PlayStatusEventItem.START);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Video player : 异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Copies every argument into startParam.stream in place, so a later launch or START
        /// carries the same values. The log check runs before the copy, while the old name and id
        /// are still there to compare against.
        /// </summary>
        private void _setVideoStream(string sStreamName, long lSid, long lTid, long lPid, long lUid, int iIsHEVCSupport, int bIsH265, bool bNeedVideo, int iStreamType, string FlvStreamName)
        {
            try
            {
                if (sStreamName != startParam.stream.sStreamName || lPid != startParam.stream.lPid)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("Video player :sStreamName = {0},iIsHEVCSupport = {1},bIsH265 = {2},bNeedVideo = {3} .ModuleType={4}",
                                                      sStreamName, iIsHEVCSupport, bIsH265, bNeedVideo, _iModuleType), false));
                }

                startParam.stream.sStreamName = sStreamName;
                startParam.stream.iIsHEVCSupport = iIsHEVCSupport;
                startParam.stream.bIsH265 = bIsH265;
                startParam.stream.bNeedVideo = bNeedVideo;
                startParam.stream.lPid = lPid;
                startParam.stream.lTid = lTid;
                startParam.stream.lSid = lSid;
                startParam.stream.lUid = lUid;

                startParam.stream.iStreamType = iStreamType;
                startParam.stream.sCdnFlv = FlvStreamName;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Video player : 异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Wraps the whole serialized stream parameters in a PlayVideoSetStatus whose status is the
        /// requested action and sends it as SET_PLAY_STATUS. Nothing is sent before init or after
        /// exit, since _bHasInit is false then.
        /// </summary>
        private void _videoDataToSDK(ModulePlayerInterface.PlayStatusEventItem item)
        {
            try
            {
                if (_bHasInit)
                {
                    ModulePlayerInterface.PlayVideoSetStatus statEvent = new ModulePlayerInterface.PlayVideoSetStatus();
                    statEvent.status = (int)item;
                    statEvent.param = WupHelper.RespToBytes(startParam.stream).ToList<byte>();
                    _Client2SDK(statEvent, ModulePlayerInterface.EventItem.SET_PLAY_STATUS);
                }

            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Video player : 异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// 暂停视频
        /// </summary>
        public void pauseVideo()
        {
            _videoDataToSDK(ModulePlayerInterface.PlayStatusEventItem.PAUSE);
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public void stopVideo()
        {
            _videoDataToSDK(ModulePlayerInterface.PlayStatusEventItem.STOP);
        }

        /// <summary>
        /// EXIT is sent only when the process is alive; otherwise _videoDataToSDK would reach
        /// _Client2SDK, which tries to launch a process when none is alive.
        /// </summary>
        public void exitVideo()
        {
            try
            {
                if (isActive())
                {
                    _videoDataToSDK(ModulePlayerInterface.PlayStatusEventItem.EXIT);
                }
                // Cleared before detaching so that no send made during or after teardown can
                // trigger a relaunch through _Client2SDK.
                _bHasInit = false;
                if (_prcMgr != null)
                {
                    _prcMgr.detachProcess();
                }
                _prcMgr = null;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Video player : 异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Dispatches video commands from the client by URI; each payload is decoded from Jce bytes
        /// into the matching event type. Ignored entirely before init, and unknown URIs fall into
        /// the default branch. Unlike Client2SDK_Audio, it takes no lock.
        /// </summary>
        public void Client2SDK_Video(long lUri, List<byte> data)
        {
            if (!_bHasInit)
            {
                return;
            }

            switch ((Command2ModuleSDK)lUri)
            {
                default:
                    break;
                case Command2ModuleSDK.kSecUpdateWndInfo:
                    {
                        VideoUpdatePlayerStatueEvent evt = WupHelper.ByteToResp<VideoUpdatePlayerStatueEvent>(data.ToArray());
                        if (evt == null)
                        {
                            break;
                        }
                        // Only the stored window handle changes, taken from the event's iStatue
                        // field; it is not sent to the running process.
                        startParam.wnd.hWnd = evt.iStatue;
                    }
                    break;
                case Command2ModuleSDK.kSecStartVideo:
                    {
                        VideoUpdateStreamEvent evt = WupHelper.ByteToResp<VideoUpdateStreamEvent>(data.ToArray());
                        startVideo(evt.sStreamName, evt.lSid, evt.lTid, evt.lPid, evt.lUid, evt.iIsHEVCSupport, evt.bIsH265, evt.bNeedVideo, (int)evt.iStreamType, evt.flvStreamName);
                    }
                    break;
                case Command2ModuleSDK.kSecUpdateVideoState:
                    {
                        VideoUpdatePlayerStatueEvent evt = WupHelper.ByteToResp<VideoUpdatePlayerStatueEvent>(data.ToArray());
                        // Maps the client's CmdAudio play status onto this module's actions;
                        // START_PLAY resends START with the stored stream, and values without a
                        // case are ignored.
                        switch ((CmdAudio.PlayStatusEventItem)evt.iStatue)
                        {
                            default:
                                break;
                            case CmdAudio.PlayStatusEventItem.EXIT:
                                {
                                    exitVideo();
                                }
                                break;
                            case CmdAudio.PlayStatusEventItem.PAUSE:

                                pauseVideo();
                                break;
                            case CmdAudio.PlayStatusEventItem.STOP:
                                stopVideo();
                                break;
                            case CmdAudio.PlayStatusEventItem.START_PLAY:
                                {
                                    CommImpl.Impl.PostMessage(new TafLog("Start video .", false));
                                    _videoDataToSDK(ModulePlayerInterface.PlayStatusEventItem.START);
                                }
                                break;
                        }
                    }
                    break;
                case Command2ModuleSDK.kSecUpdateVolume:
                    {
                        VideoUpdateVolumeEvent evt = WupHelper.ByteToResp<VideoUpdateVolumeEvent>(data.ToArray());
                        setVolume(evt.iVolume);
                        // setVolume only stores the value, so the updated VolumeParam is sent
                        // explicitly here.
                        _Client2SDK(startParam.volume, ModulePlayerInterface.EventItem.VOLUME_PARAM);
                    }
                    break;
                case Command2ModuleSDK.kSecVideoState:
                    break;
                case Command2ModuleSDK.kSecUserVolume:
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Serializes Client2SDK_Audio calls so that audio commands coming from different threads
        /// update _audioState and the stream list one at a time.
        /// </summary>
        private object _objCommnunicateLock = new object();
        //发送音质音效
        private void _setShoundVolume(int value)
        {
            // Negative values mean not set and are skipped; zero and up are logged and sent as a
            // VOLUME_PARAM.
            if (value > -1)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player : iVolume = {0} ModuleType = {1}", value, _iModuleType), false));
                _Client2SDK(new ModulePlayerInterface.VolumeParam
                {
                    iVolume = value,
                }, ModulePlayerInterface.EventItem.VOLUME_PARAM);
            }
        }

        public long getContext() { return _lContext; }

        #region 
        //设置麦克风音量
        private void _setZenterixAudioMicVolume(int iVolume)
        {
            // As with the other setters below, a negative value is treated as never set and not
            // sent; the mic volume goes out as SET_MIC_VOLUME through _AudioDataToSDK.
            if (iVolume > -1)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player : iVolume = {0} ModuleType = {1}", iVolume, _iModuleType), false));
                _AudioDataToSDK(new ModulePlayerInterface.SetMicVolume
                {
                    volume = iVolume
                }, ModulePlayerInterface.AudioPlayStatusEventItem.SET_MIC_VOLUME);
            }
        }

        //设置卡拉OK音量
        private void _setZenterixAudioKalaokVolume(int iVolume, bool bEnable)
        {
            // The gate is only on the volume: with a volume of 0 or more, an iEnableKalaok of -1
            // or 0 is still sent, as enable false, together with the volume.
            if (iVolume > -1)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player : iVolume = {0},bEnable={1}, ModuleType = {2}", iVolume, bEnable, _iModuleType), false));
                _AudioDataToSDK(new ModulePlayerInterface.SetKalaokVolume
                {
                    volume = iVolume,
                    enable = bEnable
                }, ModulePlayerInterface.AudioPlayStatusEventItem.SET_KALAOK_VOLUME);
            }
        }

        //设置降噪声
        private void _setZenterixAudioDenoiseEnabled(int value)
        {
            // Only 1 enables denoise; any other non-negative value, such as 0 or 2, is sent as
            // disabled, and negatives are skipped.
            if (value > -1)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player : iVolume = {0} ModuleType = {1}", value, _iModuleType), false));
                _AudioDataToSDK(new ModulePlayerInterface.SetDenoiseEnabled
                {
                    enable = value == 1 ? true : false
                }, ModulePlayerInterface.AudioPlayStatusEventItem.SET_DENOISE_ENABLED);
            }
        }

        //设置回声消除声
        private void _setZenterixAudioAECEnabled(int value)
        {
            // Same rule for echo cancellation: 1 means on, other values from 0 up mean off,
            // negatives are not sent.
            if (value > -1)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player : iVolume = {0} ModuleType = {1}", value, _iModuleType), false));
                _AudioDataToSDK(new ModulePlayerInterface.SetAECEnabled
                {
                    enable = value == 1 ? true : false
                }, ModulePlayerInterface.AudioPlayStatusEventItem.SET_AEC_ENABLED);
            }
        }

        //设置自动增益声
        private void _setZenterixAudioAGCEnabled(int value)
        {
            // Same rule for automatic gain control, sent as SET_AGC_ENABLED.
            if (value > -1)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player : iVolume = {0} ModuleType = {1}", value, _iModuleType), false));
                _AudioDataToSDK(new ModulePlayerInterface.SetAGCEnabled
                {
                    enable = value == 1 ? true : false
                }, ModulePlayerInterface.AudioPlayStatusEventItem.SET_AGC_ENABLED);
            }
        }
        #endregion
        /// <summary>
        /// Replaces the stored audio stream list with the given one and sends it to the player; a
        /// null or empty info clears it. For each user id not in the previous list, a push or pull
        /// timing report is begun; e.g. previous ids {1, 2} and new ids {2, 3} begin a report only
        /// for 3, and id 1 simply drops out.
        /// </summary>
        private void _updateAudioStreams(MoreStreamsInfo info)
        {
            // Builds a fresh list rather than editing the stored one, so the comparison below
            // still sees the previous entries.
            List<ModulePlayerInterface.AudioStreamParam> infos = new List<ModulePlayerInterface.AudioStreamParam>();
            if (info!=null && info.vStreamsInfo != null && info.vStreamsInfo.Count > 0)
            {
                foreach (var it in info.vStreamsInfo)
                {
                    infos.Add(new ModulePlayerInterface.AudioStreamParam
                    {
                        isPusher = it.bIsPusher,
                        lUid = it.lUid,
                        sNick = it.sNick,
                        sStreamName = it.sStreamName
                    });
                    bool bFind=false;
                    //打印日志
                    if (startParam.audioStream != null && startParam.audioStream.vInfos != null)
                    {
                        foreach (var ai in startParam.audioStream.vInfos)
                        {
                            if (ai.lUid == it.lUid)
                            {
                                bFind = true;
                                break;
                            }
                        }
                    }

                    // Ids already in the old list begin no new report, so a resent list does not
                    // restart the timings that AUDIO_PUSH_STATUS and AUDIO_PULL_STATUS end in
                    // _doPlayerStatus.
                    if (!bFind)
                    {
                        if (it.bIsPusher)
                        {
                            QuotaValueReport.TickTimeReport("push_audio_stream", TickTimeType.Begin, "jiao_you_sdk", "quality", "huyapc.client.report.service", 10, it.lUid.ToString());
                            CommImpl.Impl.PostMessage(String.Format("推音频流 {0}[{1}],sStream={2}", it.sNick, it.lUid, it.sStreamName));
                        }
                        else
                        {
                            QuotaValueReport.TickTimeReport("pull_audio_stream", TickTimeType.Begin, "jiao_you_sdk", "quality", "huyapc.client.report.service", 10, it.lUid.ToString());
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("拉音频流 {0}[{1}],sStream={2}", it.sNick, it.lUid, it.sStreamName), false));
                        }
                    }
                }
                if(startParam.audioStream==null)
                {
                    startParam.audioStream = new ModulePlayerInterface.AudioStreams();
 
                }
                // The new list is stored only after the loop has finished comparing against the
                // old one.
                startParam.audioStream.vInfos = infos;
            }
            else
            {
                // Null or empty input stores an empty list, which is then sent so the player drops
                // its audio streams.
                startParam.audioStream.vInfos = new List<ModulePlayerInterface.AudioStreamParam>();
            }
            //数据传输到AUDIO
            _updateAudioStreams();
        }

        //数据传输到AUDIO
        private void _AudioDataToSDK<T>(T data, ModulePlayerInterface.AudioPlayStatusEventItem item) where T : Wup.Jce.JceStruct
        {
            try
            {
                // Wraps the serialized audio payload in a PlayAudioSetStatus tagged with the
                // action and sends it as SET_AUDIO_PLAYER_STATE; before init nothing is sent.
                if (_bHasInit)
                {
                    ModulePlayerInterface.PlayAudioSetStatus statEvent = new ModulePlayerInterface.PlayAudioSetStatus();
                    statEvent.status = (int)item;
                    statEvent.param = WupHelper.RespToBytes(data).ToList<byte>();
                    _Client2SDK(statEvent, ModulePlayerInterface.EventItem.SET_AUDIO_PLAYER_STATE);
                }

            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player : 异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Sends the stored list as it stands, including an empty one; does nothing when no
        /// AudioStreams object exists.
        /// </summary>
        private void _updateAudioStreams()
        {
            if (startParam.audioStream != null)
            {
                _AudioDataToSDK(startParam.audioStream, ModulePlayerInterface.AudioPlayStatusEventItem.UPDATE_AUDIO_STREAM);
            }
        }

        /// <summary>
        /// Audio commands from the client. Waits up to 500 ms for the communication lock and drops
        /// the command with an error log if it is still held, so a stalled send cannot block
        /// callers without end.
        /// </summary>
        public void Client2SDK_Audio(long lUri, List<byte> data)
        {
            if (!_bHasInit)
            {
                return;
            }
            bool _bObjLock = Monitor.TryEnter(_objCommnunicateLock, 500);
            if (!_bObjLock)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Audio player : ProcessCommunicate2SDK TryEntry lock (0.5s) Time out. lUri ={0}", ((Command2ModuleSDK)lUri)), true));
                return;
            }
            try
            {
                switch ((Command2ModuleSDK)lUri)
                {
                    default:
                        break;
                    case Command2ModuleSDK.kSecAudioOp:
                        {
                            // An audio operation replaces all these sound settings at once and
                            // then resends them; AGC is not part of this message.
                            AudioOp op = WupHelper.ByteToResp<AudioOp>(data.ToArray());
                            _audioState.iSoundVolume   = op.iVolume;
                            _audioState.iMicVolume     = op.iMaiVolume;
                            _audioState.iEnableKalaok  = op.iEnableKalaok;
                            _audioState.iKalaokVolume  = op.iKalaokStrengthen;
                            _audioState.iDenoiseEnabled= op.iDenoise;
                            _audioState.iAECEnabled    = op.iAEC;

                            _updateSoundParam();
                        }
                        break;
                    case Command2ModuleSDK.kSecUpdateMembersStreams:
                        {
                            MoreStreamsInfo info = WupHelper.ByteToResp<MoreStreamsInfo>(data.ToArray());
                            _updateAudioStreams(info);
                        }
                        break;
                    case Command2ModuleSDK.kSecRemoveAllStream:
                        {
                            // Removing all streams is handled as an empty member list: the stored
                            // list is cleared and the empty list is sent.
                            _updateAudioStreams(new MoreStreamsInfo());
                        }
                        break;
                }
            }
            finally
            {
                // Always true inside this block, since the method returned earlier when the lock
                // was not taken.
                if (_bObjLock)
                {
                    Monitor.Exit(_objCommnunicateLock);
                }
            }
        }

        /// <summary>
        /// Sends volume, mic volume, karaoke, denoise and echo cancellation in this order, each as
        /// a separate message; any value still negative is skipped by its setter.
        /// </summary>
        private void _updateSoundParam()
        {
            _setShoundVolume(_audioState.iSoundVolume);
            _setZenterixAudioMicVolume(_audioState.iMicVolume);
            _setZenterixAudioKalaokVolume(_audioState.iKalaokVolume, _audioState.iEnableKalaok == 1 ? true : false);
            _setZenterixAudioDenoiseEnabled(_audioState.iDenoiseEnabled);
            _setZenterixAudioAECEnabled(_audioState.iAECEnabled);
        }

        /// <summary>
        /// Last sound settings received from the client. A negative value means not set and is
        /// skipped by the setters; the flag fields use 1 for on.
        /// </summary>
        public class AudioState
        {
            public int iSoundVolume { get; set; } = 100;
            public int iMicVolume { get; set; } = 100;
            public int iEnableKalaok { get; set; } = -1;
            public int iKalaokVolume { get; set; }
            public int iDenoiseEnabled { get; set; } = -1;
            public int iAECEnabled { get; set; } = -1;
            public int iAGCEnabled { get; set; } = -1;
        }

        /// <summary>
        /// Creates the folder if the path is non-empty and missing; DirectoryInfo.Create also
        /// creates missing parent folders. Failures are logged and the stored path is kept.
        /// </summary>
        public void setLogFilePath(string filePath)
        {
            try
            {
                startParam.longPath = filePath;
                if (startParam.longPath.Length > 0 && !Directory.Exists(startParam.longPath))
                {
                    DirectoryInfo di = new DirectoryInfo(startParam.longPath);
                    di.Create();
                }
                CommImpl.Impl.PostMessage(new TafLog(String.Format(" 设置播放器日志目录 path={0} ,ModuleType={1}", filePath, _iModuleType), false));
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }
        /// <summary>
        /// Alive means a ProcessManager exists and reports itself active.
        /// </summary>
        public bool isActive()
        {
            return _prcMgr != null && _prcMgr.isActive();
        }

        #region  进程操作

        /// <summary>
        /// Launches the player process if it is not already alive. Returns true when the process is
        /// alive or a launch succeeded, and false when the lock is busy, the launch is throttled or
        /// limited, or creation fails. Each launch gets a new pipe name and receives the whole
        /// current startParam as Base64.
        /// </summary>
        private bool _startPipiProcess()
        {
            bool bRet = false;
            try
            {
                // Only one thread may launch at a time. A caller that cannot get the lock within
                // 100 ms gets false and launches nothing. The restart timer is stopped once the
                // process is alive or launched, so a pending tick does not start a second launch.
                if (Monitor.TryEnter(objLock, 100))
                {
                    try
                    {
                        // An alive process needs no launch; the restart timer is stopped so it
                        // stops firing _startProcess.
                        if (_prcMgr != null && _prcMgr.isActive())
                        {
                            if (_tm.Enabled)
                            {
                                _tm.Stop();
                            }
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("启动进程,进程是存活，不需要重启 ModuleType={0}", _iModuleType), false));
                            return true;
                        }
                        // Creates the ProcessManager and wires its events only once; an existing
                        // manager whose process died is reused.
                        if (_prcMgr == null)
                        {
                            _pipeAction();
                        }
                        if (startParam.volume == null)
                        {
                            setVolume(50);
                        }

                        //启动
                        if ((_iTryOpenProcessCount < _iTryStartProcessMaxCount || _iTryStartProcessMaxCount == -1))
                        {
                            // Throttle: DateTime ticks are 100 ns, so the gap must exceed
                            // 50,000,000 ticks. A launch at time T blocks another until after T+5
                            // s, and a call at T+3 s falls through and returns false. _lastStartTc
                            // is 0 after construction or unInit, so the first launch is never
                            // throttled.
                            if (DateTime.Now.Ticks - _lastStartTc > (TimeSpan.FromSeconds(5).Ticks))
                            {
                                // Counts the attempt whether or not the creation below succeeds.
                                _iTryOpenProcessCount++;

                                // The pipe name is the module type as formatted text, a 32-digit
                                // GUID without hyphens and a running counter, so a relaunch does
                                // not reuse the previous pipe name.
                                startParam.pipeName = String.Format("{0}{1}{2}", _iModuleType, Guid.NewGuid().ToString("N"), lStartProcessCount++);
                                CommImpl.Impl.PostMessage(new TafLog(String.Format("启动进程 ModuleType={0},PipeName={1}", _iModuleType, startParam.pipeName), false));

                                // Fallback when no log path was set: the same per-day folder that
                                // init builds. Since longPath is empty here, the concatenation
                                // yields just the new path.
                                if (startParam.longPath.Length == 0)
                                {
                                    string logPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                                    DateTime dt = DateTime.Now.ToLocalTime();

                                    startParam.longPath = startParam.longPath + logPath + "\\ZenterixPc\\log\\" + dt.ToString("yyyy_MM_dd");
                                }
                                if (!Directory.Exists(startParam.longPath))
                                {
                                    DirectoryInfo di = new DirectoryInfo(startParam.longPath);
                                    di.Create();
                                }
                                QuotaValueReport.TickTimeReport("start_process", TickTimeType.Begin, "jiao_you_sdk", "quality", "huyapc.client.report.service", 10, "");
                                //因为 进程启动后会自动获取 参数
                                if (_prcMgr.CreateVideoProcess(startParam.pipeName, ProtocalConverter.ConvertToBase64(startParam)))
                                {
                                    _lastStartTc = DateTime.Now.Ticks;
                                    _tm.Stop();
                                    bRet = true;
                                }
                                return bRet;
                            }
                        }
                        if (_iTryOpenProcessCount < _iTryStartProcessMaxCount && _iTryStartProcessMaxCount != -1)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("Need Create Video process,but is limit ._iTryOpenProcessCount={0},limitCount={1},tc={2}",
                                _iTryOpenProcessCount, _iTryStartProcessMaxCount, TimeSpan.FromTicks(DateTime.Now.Ticks - _lastStartTc).Seconds), true));
                            //上报启动失败
                            QuotaValueReport.RealTimeReport("start_proces_max_time", _iTryOpenProcessCount, "jiao_you_sdk", "quality", "huyapc.client.report.service");
                            bRet = false;
                        }
                    }
                    finally
                    {
                        Monitor.Exit(objLock);
                    }
                }
                else
                {
                    CommImpl.Impl.PostMessage(new TafLog(" _startPipiProcess wait Event timeout.", true));
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// Wraps a payload with its client URI and this module's type and posts it on the message
        /// bus; the payload may be null, as for kModuleSDKExit.
        /// </summary>
        private void _SDK2Clicent(Object data, long lUri)
        {
            ModuleSDK2Client evt = new ModuleSDK2Client();
            evt.objData = data;
            evt.lUri = lUri;
            evt.iType = _iModuleType;
            CommImpl.Impl.PostMessage(evt);
        }

        /// <summary>
        /// Sends only when initialized and the process is alive. Otherwise the payload is not
        /// delivered: a launch is attempted instead, relying on the new process to read its
        /// parameters from the serialized startParam, and an error is logged if that attempt
        /// returns false. Because of this, any send after init can start a process.
        /// </summary>
        private void _Client2SDK<T>(T data, ModulePlayerInterface.EventItem item) where T : Wup.Jce.JceStruct
        {
            //首先检测进程是否启动存活
            try
            {
                if (_bHasInit && _prcMgr != null && _prcMgr.isActive())
                {
                    _prcMgr?.Send<T>(data, (int)item);
                    return;
                }
                else
                {
                    if (!_startPipiProcess())
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format("向播放器更新数据错误，_bHasInit={0},_prcMgr={1} ,是否活动={2},EventItem={3},ModuleType={4}",
                            _bHasInit, _prcMgr == null ? "null" : "Install", (_prcMgr != null && _prcMgr.isActive()), (int)item, _iModuleType), true));
                    }
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Creates the ProcessManager for this module type and attaches its three handlers; returns
        /// at once if one already exists.
        /// </summary>
        private void _pipeAction()
        {
            try
            {
                if (_prcMgr != null)
                {
                    return;
                }
                _prcMgr = new ProcessManager(_iModuleType);

                // Pipe error: while initialized and not exiting, restarts the 5-second timer as a
                // fallback, tells the client the module exited, waits one second and tries to
                // launch again. If this launch succeeds, _startPipiProcess stops the timer;
                // otherwise the timer keeps calling _startProcess.
                _prcMgr.EventError += new EventHandler((s, e) =>
                {
                    if (_bHasInit && !_bExit)
                    {
                        try
                        {
                            // Stopping before starting resets the interval, so the first timer
                            // tick comes a full 5 seconds after this error.
                            if (_tm.Enabled)
                            {
                                _tm.Stop();
                            }
                            _tm.Start();
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("管道断开pid={0},lTid={1},lSid={2},sStreamName={3},sPipeName={4},ModuleType={5}",
                                startParam.stream.lPid, startParam.stream.lTid, startParam.stream.lSid, startParam.stream.sStreamName, startParam.pipeName, _iModuleType), false));
                            _SDK2Clicent(null, (long)Command2Client.kModuleSDKExit);
                            System.Threading.Thread.Sleep(1000);
                            _startPipiProcess();
                        }
                        catch (Exception ex)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("异常：{0} ,ModuleType={1}", ex.Message, _iModuleType), true));
                        }
                    }
                });
                // The connection is only logged; parameters reach the process through the launch
                // argument, not through this handler.
                _prcMgr.EventConntected += new EventHandler((s, e) =>
                {
                    try
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format("管道连接pid={0},lTid={1},lSid={2},sStreamName={3},sPipeName={4},ModuleType={5}",
                                startParam.stream.lPid, startParam.stream.lTid, startParam.stream.lSid, startParam.stream.sStreamName, startParam.pipeName, _iModuleType), false));
                    }
                    catch { }
                });

                // Only PLAYER_STATUS messages are handled; any other URI from the process is
                // ignored.
                _prcMgr.EventBusiness += new EventHandler<QuaneRex.ProcessToClientEventArgs>((s, e) =>
                {
                    try
                    {
                        if (e != null && e.data != null)
                        {
                            ModulePlayerInterface.EventItem iType = (ModulePlayerInterface.EventItem)e.data.iUri;
                            switch (iType)
                            {
                                case ModulePlayerInterface.EventItem.PLAYER_STATUS:
                                    {
                                        _doPlayerStatus(e.data.vData);
                                    }
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format("Video player : 异常：{0} ,ModuleType={1}", ex.Message, _iModuleType), true));
                    }
                });
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("异常：{0} ,ModuleType={1}", ex.Message, _iModuleType), true));
            }
        }

        /// <summary>
        /// Decodes a PlayerStatus and turns each known status into a log entry, a client message,
        /// the end of a timing report, or a combination. Statuses without a case and a null decode
        /// are ignored.
        /// </summary>
        private void _doPlayerStatus(List<byte> param)
        {
            try
            {
                ModulePlayerInterface.PlayerStatus status = WupHelper.ByteToResp<ModulePlayerInterface.PlayerStatus>(param.ToArray());
                if (status != null)
                {
                    ModulePlayerInterface.PlayerStatusEventItem item = (ModulePlayerInterface.PlayerStatusEventItem)status.status;
                    switch (item)
                    {
                        case ModulePlayerInterface.PlayerStatusEventItem.ONLINE:
                            {
                                CommImpl.Impl.PostMessage(new TafLog(String.Format("播放正常 EventItem={0},ModuleType={1}", (ModulePlayerInterface.PlayerStatusEventItem)status.status, _iModuleType), false));
                                // Ends the pull_video_stream timing begun in startVideo.
                                QuotaValueReport.TickTimeReport("pull_video_stream", TickTimeType.End, "jiao_you_sdk", "quality", "huyapc.client.report.service", 10, "");
                            }
                            break;
                        case ModulePlayerInterface.PlayerStatusEventItem.NO_VIDEO_BUF:
                            {
                                CommImpl.Impl.PostMessage(new TafLog(String.Format("无播放视频流 EventItem={0},ModuleType={1}", (ModulePlayerInterface.PlayerStatusEventItem)status.status, _iModuleType), false));
                                VideoState evt = new VideoState();
                                evt.iType = _iModuleType;
                                // The client receives state 1 for a missing video buffer and state
                                // 2 for a needed VP update, each under its own URI.
                                evt.iState = 1;
                                _SDK2Clicent(evt, (long)Command2Client.kSecNoVideoBuf);
                                QuotaValueReport.RealTimeReport("no_video_buf", 1, "jiao_you_sdk", "quality", "huyapc.client.report.service");
                            }
                            break;
                        case ModulePlayerInterface.PlayerStatusEventItem.NEED_VP_UPDATE:
                            {
                                CommImpl.Impl.PostMessage(new TafLog(String.Format("需重新更新VP EventItem={0},ModuleType={1}", (ModulePlayerInterface.PlayerStatusEventItem)status.status, _iModuleType), false));
                                VideoState evt = new VideoState();
                                evt.iType = _iModuleType;
                                evt.iState = 2;
                                _SDK2Clicent(evt, (long)Command2Client.kSecNeedVPUpdate);
                            }
                            break;
                        case ModulePlayerInterface.PlayerStatusEventItem.INIT_STATE:
                            {
                                // The decoded init info is not forwarded; the client receives the
                                // whole PlayerStatus object instead.
                                var info = WupHelper.ByteToResp<ModulePlayerInterface.PlayerInitState>(status.param.ToArray());
                                CommImpl.Impl.PostMessage(new TafLog(String.Format("初始化 EventItem={0},ModuleType={1}", (ModulePlayerInterface.PlayerStatusEventItem)status.status, _iModuleType), false));
                                _SDK2Clicent(status, (long)Command2Client.kSecInitState);

                                // Ends the start_process timing begun right before
                                // CreateVideoProcess.
                                QuotaValueReport.TickTimeReport("start_process", TickTimeType.End, "jiao_you_sdk", "quality", "huyapc.client.report.service", 10, "");
                            }
                            break;
                        case ModulePlayerInterface.PlayerStatusEventItem.AUDIO_PUSH_STATUS:
                            {
                                ModulePlayerInterface.AudioPushStatus evt = WupHelper.ByteToResp<ModulePlayerInterface.AudioPushStatus>(status.param.ToArray());
                                CommImpl.Impl.PostMessage(new TafLog(String.Format("推流状态返回 ,lUid={0},sStreamName={1},state={2}, EventItem={3},ModuleType={4}",
                                    evt.lUid, evt.sStreamName, evt.iState, (ModulePlayerInterface.PlayerStatusEventItem)status.status, _iModuleType), false));
                                PushStreamState state = new PushStreamState();
                                state.iType = _iModuleType;
                                state.lUid = evt.lUid;
                                // The push state is cast to UInt32 for the client message.
                                state.iState = (UInt32)evt.iState;
                                state.sStreamName = evt.sStreamName;
                                _SDK2Clicent(state, (long)Command2Client.kAudioPushStreamState);
                                // Ends the push_audio_stream timing that _updateAudioStreams
                                // begins for a newly listed pushing user, keyed by the user id.
                                QuotaValueReport.TickTimeReport("push_audio_stream", TickTimeType.End, "jiao_you_sdk", "quality", "huyapc.client.report.service", 10, evt.lUid.ToString());
                            }
                            break;
                        case ModulePlayerInterface.PlayerStatusEventItem.AUDIO_PULL_STATUS:
                            {
                                ModulePlayerInterface.AudioPullStatus evt = WupHelper.ByteToResp<ModulePlayerInterface.AudioPullStatus>(status.param.ToArray());

                                CommImpl.Impl.PostMessage(new TafLog(String.Format("拉流状态返回 ,lUid={0},sStreamName={1},state={2}, EventItem={3},ModuleType={4}",
                                    evt.lUid, evt.sStreamName, evt.iState, (ModulePlayerInterface.PlayerStatusEventItem)status.status, _iModuleType), false));
                                // The pull status is only logged and timed; no client message is
                                // sent.
                                QuotaValueReport.TickTimeReport("pull_audio_stream", TickTimeType.End, "jiao_you_sdk", "quality", "huyapc.client.report.service", 10, evt.lUid.ToString());
                            }
                            break;
                        case ModulePlayerInterface.PlayerStatusEventItem.USER_VOLUME:
                            {
                                ModulePlayerInterface.UsersVolume evt = WupHelper.ByteToResp<ModulePlayerInterface.UsersVolume>(status.param.ToArray());

                                if (evt != null)
                                {
                                    // One client message per user; the inner catch keeps one
                                    // failing entry from stopping the rest.
                                    foreach (var vol in evt.vVolumes)
                                    {
                                        try
                                        {
                                            UserVoiceVolume volume = new UserVoiceVolume();
                                            volume.lUid = vol.lUid;
                                            volume.iType = _iModuleType;
                                            volume.iVolume = (uint)vol.iVolume;
                                            _SDK2Clicent(volume, (long)Command2Client.kUserVolumeInfo);
                                        }
                                        catch { }
                                    }
                                }
                            }
                            break;
                    }

                }

            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
        }
        #endregion
        #region  私有变量
        /// <summary>
        /// Seconds between restart timer ticks; the timer below gets 5 × 1000 = 5000 ms.
        /// </summary>
        static int _iMaxtLimitTc = 5;
        /// <summary>
        /// Guards _startPipiProcess so that among concurrent callers (init's sends, the timer
        /// retry, the pipe-error handler) only one at a time runs the launch logic.
        /// </summary>
        public object objLock = new Object();
        public ProcessManager _prcMgr = null;
        /// <summary>
        /// -1 means unlimited launch attempts.
        /// </summary>
        int _iTryStartProcessMaxCount = -1;
        //是否初始化
        bool _bHasInit = false;
        /// <summary>
        /// Set by unInit; stops the pipe-error handler and the retry loop from relaunching.
        /// </summary>
        bool _bExit = false;
        /// <summary>
        /// Suffix for pipe names, increased at every launch attempt that passes the throttle.
        /// </summary>
        public long lStartProcessCount = 0; 
        /// <summary>
        /// DateTime ticks of the last successful launch, 0 when none; drives the 5-second throttle.
        /// </summary>
        long _lastStartTc;
        int _iTryOpenProcessCount;
        /// <summary>
        /// System.Timers.Timer repeats by default, so once started it keeps calling _startProcess
        /// every 5 seconds until stopped.
        /// </summary>
        System.Timers.Timer _tm = new System.Timers.Timer(_iMaxtLimitTc * 1000);
        QuotaValueReport _report = new QuotaValueReport();

        AudioState _audioState = new AudioState();

        /// <summary>
        /// All sub-objects start non-null so setHWnd, setVolume and the retry checks work before
        /// init; init replaces the whole object.
        /// </summary>
        ModulePlayerInterface.StartProcessParam startParam = new ModulePlayerInterface.StartProcessParam
        {
            wnd = new ModulePlayerInterface.WndHandleParam { },
            volume = new ModulePlayerInterface.VolumeParam { },
            stream = new ModulePlayerInterface.VideoStreamParam { },
            longPath = "",
            pipeName = "",
            uid = 0,
            audioStream = new ModulePlayerInterface.AudioStreams(),
        };
        /// <summary>
        /// /是否说话
        /// </summary>
        private Dictionary<Int64, UserVolume> _userActiveState = new Dictionary<Int64, UserVolume>();
        private long _lContext;
        /// <summary>
        /// Set by the constructor and again by init; written into the log lines and stamped on
        /// every client message.
        /// </summary>
        private ModuleType _iModuleType = ModuleType.HYMEDIA_UNKNOW;

        #endregion
    }
}
