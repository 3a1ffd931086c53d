/*
 * Receives callbacks from the media engine proxy and turns them into changes of the shared
 * App.dataCenter state: user active flags, stream activity by stream name, per-user volume values,
 * and the SDK-ready and push-ready flags. init must run after App.dataCenter.mediaEngineProxy
 * exists, because it attaches the handlers and nothing arrives before that. The result of
 * publishing the local stream is sent on through pipeProxy.ReqBusiness by
 * RespondPresenterInitState. SDK readiness for the current room is raised again through
 * EventSDKInitState. Most handlers log their arguments and wrap their work in try/catch, so a
 * failure is logged and not thrown back to the caller.
 */
using AudioEnginerWrapper;
using RalsaVel;
using System;

namespace LansaRia
{
    /// <summary>
    /// 语音服务事件类类，用于回调info
    /// </summary>
    public class AudioEngineEvent
    {
        /// <summary>
        /// Raised from OnMediaSdkReady only when the ready notification's sid equals EvrParam.lTid.
        /// The sender argument is that sid, and args.state carries the engine's state (0 success, 1
        /// failure).
        /// </summary>
        public EventHandler<SDKInitEventPtr> EventSDKInitState;

        /// <summary>
        /// Attaches the handlers below to the engine proxy's events. It does nothing while
        /// mediaEngineProxy is null, so it must be called after the proxy is created. Each call
        /// adds the handlers again, so calling it twice makes each callback run twice.
        /// </summary>
        public void init()
        {
            if (App.dataCenter.mediaEngineProxy != null)
            {
                // If attaching fails, the failure is logged, and handlers attached before the
                // failing one stay attached.
                try
                {
                    /// 监听音频链路统计数据通知事件
                    App.dataCenter.mediaEngineProxy.EventOnAudioCaptureVolume += OnAudioCaptureVolume;
                    App.dataCenter.mediaEngineProxy.EventOnAudioLinkStatics += OnAudioLinkStatics;
                    App.dataCenter.mediaEngineProxy.EventOnAudioLinkStatus += OnAudioLinkStatus;
                    App.dataCenter.mediaEngineProxy.EventOnAudioPublishStatus += OnAudioPublishStatus;
                    App.dataCenter.mediaEngineProxy.EventOnAudioPlaybackData += OnAudioPlaybackData;
                    App.dataCenter.mediaEngineProxy.EventOnAudioStreamStarted += OnAudioStreamStarted;
                    App.dataCenter.mediaEngineProxy.EventOnAudioStreamStoped += OnAudioStreamStoped;
                    App.dataCenter.mediaEngineProxy.EventOnChannelAudioStateNotify += OnChannelAudioStateNotify;

                    /// 监听SDK SDK相关事件
                    App.dataCenter.mediaEngineProxy.EventOnMediaSdkReady += OnMediaSdkReady;
                    App.dataCenter.mediaEngineProxy.EventOnNoAvailable += OnNoAvailable;
                    App.dataCenter.mediaEngineProxy.EventOnNoVideoNotify += OnNoVideoNotify;
                    App.dataCenter.mediaEngineProxy.EventOnPlayAudioStateNotify += OnPlayAudioStateNotify;
                    App.dataCenter.mediaEngineProxy.EventOnPublishReady += OnPublishReady;
                    App.dataCenter.mediaEngineProxy.EventOnStatisticalReport += OnStatisticalReport;
                    App.dataCenter.mediaEngineProxy.EventOnAudioVolumeArrived += OnAudioVolumeArrived;
                    App.dataCenter.mediaEngineProxy.EventOnAudioRenderVolume += OnAudioRenderVolume;
                }
                catch (Exception ex)
                {
                    DataCenter.logMsg(" 异常捕获 !!!!!!! init =>{0}",ex.ToString());
                }
            }
        }

        /// <summary>
        /// sdk初始化完成事件
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="subSid"></param>
        /// <param name="state">状态如下：0初始化成功，1失败</param>
        /// <returns></returns>
        public void OnMediaSdkReady(long sid, long subSid, int state)
        {
            try
            {
                DataCenter.logMsg("SDK初始化准备完成，sid = {0},subSid = {1},state = {2},sid是否等于RoomID ={3}", sid, subSid, state, sid==App.dataCenter.EvrParam.lTid);
                // Recorded for every sid, including sids that are not the current room. Any state
                // other than 0 counts as not initialised.
                App.dataCenter.bSdkInitOk = state == 0;
                // Only the current room's SDK readiness becomes a public event, so
                // EventSDKInitState listeners never see other channels.
                if (sid == App.dataCenter.EvrParam.lTid)
                {
                    SDKInitEventPtr args = new SDKInitEventPtr();
                    args.state = state;
                    // With no subscribers the invoke is skipped and the notification is dropped.
                    EventSDKInitState?.Invoke(sid, args);
                }
            }
            catch(Exception ex) {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnMediaSdkReady sid = {0},subSid = {1},state = {2}=> {3}", sid, subSid, state, ex.ToString());
            }
        }

        /// <summary>
        /// 请求vp回包结果以及vp登录状态通知
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="sid"></param>
        /// <param name="logined"></param>
        /// <param name="proxyIp"></param>
        /// <param name="proxyPort"></param>
        /// <param name="rawData"></param>
        public void onVideoLinkInfoNotity(int appId, long sid, int logined, int proxyIp, int proxyPort, IntPtr rawData)
        {
            try
            {
                DataCenter.logMsg("请求回包结果以及vp登录状态通知 onVideoLinkInfoNotity(appId={0},sid = {1},logined={2},proxyIp={3},proxyPort={4})", appId, sid, logined, proxyIp, proxyPort);
                // logined is read as a MediaLinkStatus value. A number that matches none of the
                // cases below is only logged.
                switch ((MediaLinkStatus)logined)
                {
                    case MediaLinkStatus.MET_DISCONNECTED:
                        // Before bHasInitEvr is set, a disconnect changes nothing beyond the log
                        // line.
                        if (App.dataCenter.bHasInitEvr)
                        {
                            DataCenter.logMsg("vp服务器已断开：重新订阅所有用户流)");
                            App.dataCenter.userMgr.setAllUserIsNoActive(true);
                        }
                        break;
                    case MediaLinkStatus.MET_SERVER_REJECT:
                        DataCenter.logMsg("服务器资源不足，拒绝服务");
                        // Unlike a disconnect, a server rejection resets all users whether or not
                        // bHasInitEvr is set.
                        App.dataCenter.userMgr.setAllUserIsNoActive(true);
                      
                        break;
                    case MediaLinkStatus.MET_GETVP_AUDIENCE_NORESOURCES:
                    case MediaLinkStatus.MET_GETVP_AUDIENCE_NOMATCHING:
                        DataCenter.logMsg("vp请求获取失败：重新订阅所有用户流)");
                        // The audience-side failures pass false here, where the disconnect and
                        // rejection cases pass true.
                        App.dataCenter.userMgr.setAllUserIsNoActive(false);
                        break;
                    case MediaLinkStatus.MET_GETVP_PUBLISHER_NORESOURCES:
                    case MediaLinkStatus.MET_GETVP_PUBLISHER_NOMATCHING:
                        DataCenter.logMsg("vp请求获取失败：");
                        if (App.dataCenter.bHasInitEvr)
                        {
                            // Publisher-side failures affect only the local user, EvrParam.lUid,
                            // and only once bHasInitEvr is set.
                            App.dataCenter.userMgr.SetUserIsActive(App.dataCenter.EvrParam.lUid, false);
                        }
                        break;
                    // The remaining statuses cause no state change beyond the log line above.
                    case MediaLinkStatus.MET_CONNECT:
                        break;
                    case MediaLinkStatus.MET_CONNECTED:
                        break;
                    case MediaLinkStatus.MET_GETVP_SUCCESS:
                        break;
                    case MediaLinkStatus.MET_GETVP_NORESOURCES:
                        break;
                    case MediaLinkStatus.MET_GETVP_NOMATCHING:
                        break;
                    case MediaLinkStatus.MET_GETP2PCDNPROXY_SUCCESS:
                        break;
                }
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! onVideoLinkInfoNotity(appId={0},sid = {1},logined={2},proxyIp={3},proxyPort={4}) =>{5}" , appId, sid, logined, proxyIp, proxyPort, ex.ToString());
            }

        }

        /// <summary>
        /// 推流准备完成通知
        /// </summary>
        /// <param name="status_"></param>
        /// <param name="type_"></param>
        public void OnPublishReady(int status_, int type_)
        {
            try
            {
                DataCenter.logMsg(" 推流准备好，OnPublishReady(status_={0},type_ = {1}),开始OpenMic", status_, type_);

                // The flag is set and the microphone is opened whatever status_ and type_ report.
                App.dataCenter.bSDKReadToPush = true;
                App.dataCenter.mediaEngineProxy.openMic();
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnPublishReady(status_={0},type_ = {1}) =>{2}", status_, type_, ex.ToString());
            }
        }

        private Object sLock = new Object();
        /// <summary>
        /// 音频输入设备音量变化通知
        /// </summary>
        /// <param name="_volume"></param>
        public void OnAudioCaptureVolume(int _volume)
        {
            try
            {
                DataCenter.logMsg(" 麦克风音量变化通知 OnAudioCaptureVolume(_volume={0})",_volume);
                // Capture volume always belongs to the local microphone, so it is attributed to
                // EvrParam.lUid. That uid is used only once bHasInitEvr is set.
                if (App.dataCenter.bHasInitEvr)
                {
                    udpateEnginerVolumeState(App.dataCenter.EvrParam.lUid, DeviceItemType.InputDevice, _volume);
                }
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnAudioCaptureVolume(_volume={0}) => {1}" ,_volume, ex.ToString());
            }
        }

        /// <summary>
        /// 音频链路统计信息
        /// </summary>
        /// <param name="_rtt"></param>
        /// <param name="_upSendNum"></param>
        /// <param name="_upRecvNum"></param>
        /// <param name="_downSendNum"></param>
        /// <param name="_downRecvNum"></param>
        /// <param name="_state"></param>
        public void OnAudioLinkStatics(int _rtt, int _upSendNum, int _upRecvNum, int _downSendNum, int _downRecvNum, int _state)
        {
            try
            {
                // Link statistics are only logged; no shared state changes.
                DataCenter.logMsg("音频链路统计信息 OnAudioLinkStatics(_rtt={0},_upSendNum = {1},_upRecvNum={2},_downSendNum={3},_downRecvNum={4},_state={5})", _rtt, _upSendNum, _upRecvNum, _downSendNum, _downRecvNum, _state);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!!OnAudioLinkStatics(_rtt={0},_upSendNum = {1},_upRecvNum={2},_downSendNum={3},_downRecvNum={4},_state={5}) =>{6}", _rtt, _upSendNum, _upRecvNum, _downSendNum, _downRecvNum, _state, ex.ToString());
            }
        }

        /// <summary>
        /// 音频链路状态
        /// </summary>
        /// <param name="_state"></param>
        /// <param name="_ip"></param>
        /// <param name="_port"></param>
        /// <param name="_rawData"></param>
        public void OnAudioLinkStatus(int _state, int _ip, UInt16 _port, IntPtr _rawData)
        {
            try
            {
                DataCenter.logMsg("音频链路状态 OnAudioLinkStatus(_state={0},_ip = {1},_port={2})",_state, _ip, _port);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnAudioLinkStatus(_state={0},_ip = {1},_port={2}) =>{3}" , _state, _ip, _port, ex.ToString());
            }
        }

        /// <summary>
        /// 推动音频流状态
        /// </summary>
        /// <param name="status_">1:推流成功</param>
        public void OnAudioPublishStatus(int status_)
        {
            try
            {
                DataCenter.logMsg("推流状态通知：OnAudioPublishStatus (status_ = {0})", status_);
                // Maps the engine status to the code sent onward. Status 1 becomes 0, and anything
                // else becomes 1 (for example 2 gives 1, 0 gives 1). The reply goes out before the
                // local flags below are updated.
                RespondPresenterInitState(status_ == 1 ? 0 : 1);
                if (status_ == 1)
                {
                    // On success the local user is marked active, bPushStreamOk is set, and the
                    // user's stream record is updated with pushStreamName.
                    App.dataCenter.userMgr.SetUserIsActive(App.dataCenter.EvrParam.lUid, true);
                    App.dataCenter.bPushStreamOk = true;
                    App.dataCenter.userMgr.updateMemberStreamInfo(App.dataCenter.EvrParam.lUid, App.dataCenter.pushStreamName, -1);
                }
                else
                {
                    // Any status other than 1 leaves the local user inactive and bPushStreamOk
                    // false, the same state pushStream sets before it publishes.
                    App.dataCenter.userMgr.SetUserIsActive(App.dataCenter.EvrParam.lUid, false);
                    App.dataCenter.bPushStreamOk = false;
                }
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnAudioPublishStatus (status_ = {0}) =>{1}",status_,ex.ToString());
            }
        }

        /// <summary>
        /// 录音回调接口。指定单次回调时间回调录制到的音频数据
        /// </summary>
        /// <param name="_channelCount">声道数1，单声道，2双声道</param>
        /// <param name="_sampleRate">采样率48000</param>
        /// <param name="data">录制的音频数据sounddata + 1,形如0x10 0x00 0x10 0x00....占用字节数10240， 双声道占用20480</param>
        public void OnAudioPlaybackData(int _channelCount, int _sampleRate, byte[] data)
        {
            try
            {
                // Only the channel count and sample rate are logged here.
                DataCenter.logMsg("录音回调接口：OnAudioPlaybackData(_channelCount={0},_sampleRate = {1})", _channelCount, _sampleRate);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnAudioPlaybackData(_channelCount={0},_sampleRate = {1}) =>{2}", _channelCount, _sampleRate, ex.ToString());
            }
        }

        /// <summary>
        /// 音频输出设备音量变换通知
        /// </summary>
        /// <param name="_uid">学生用户id</param>
        /// <param name="_Volume"></param>
        public void OnAudioRenderVolume(long _uid, int _Volume)
        {
            try
            {  
                // _uid is the user whose playback volume changed, so it is passed straight
                // through. OnAudioCaptureVolume, by contrast, always uses the local uid.
                udpateEnginerVolumeState(_uid, DeviceItemType.OutPutDevice, _Volume);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnAudioRenderVolume(_uid={0},_Volume = {1}) =>{2}", _uid, _Volume, ex.ToString());
            }
        }

        /// <summary>
        /// 流开始通知
        /// </summary>
        /// <param name="_uid"></param>
        public void OnAudioStreamStarted(long _uid)
        {
            try
            {
                DataCenter.logMsg("流开始通知：OnAudioStreamStarted(_uid={0})", _uid);

                // Marks the user active when the stream starts, without the bHasInitEvr check that
                // OnAudioStreamStoped applies.
                App.dataCenter.userMgr.SetUserIsActive(_uid, true);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnAudioStreamStarted(_uid={0}) =>{1}", _uid,ex.ToString());
            }
        }

        /// <summary>
        /// 流结束通知
        /// </summary>
        /// <param name="_uid"></param>
        public void OnAudioStreamStoped(long _uid)
        {
            try
            {
                // Stop notifications that arrive before initialisation are ignored entirely,
                // without a log line.
                if (!App.dataCenter.bHasInitEvr)
                    return;
                DataCenter.logMsg("流结束通知：OnAudioStreamStoped(_uid={0})", _uid);
                App.dataCenter.userMgr.SetUserIsActive(_uid, false);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnAudioStreamStoped(_uid={0}) =>{1}",_uid,ex.ToString());
            }
        }

        /// <summary>
        /// 音频 Audio Stream 音量回调
        /// </summary>
        /// <param name="_uid"></param>
        /// <param name="_volume"></param>
        public void OnAudioVolumeArrived(long _uid, int _volume)
        {
            try
            {

                // The per-user level is stored directly, with no bHasInitEvr check and no logging.
                App.dataCenter.userMgr.SetUserVolumeValue(_uid, _volume);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnAudioVolumeArrived(_uid={0},_volume={1}) =>{2}",_uid,_volume,ex.ToString());
            }
        }

      
        /// <summary>
        /// 频道音频状态通知
        /// </summary>
        /// <param name="_state"></param>
        public void OnChannelAudioStateNotify(int _state)
        {
            try
            {
                DataCenter.logMsg("频道音频状态通知：OnChannelAudioStateNotify(_state={0})", _state);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnChannelAudioStateNotify(_state={0}) =>{1}", _state, ex.ToString());
            }
        }

        
        /// <summary>
        /// 没有可用VP回调通知
        /// </summary>
        /// <param name="_appId"></param>
        /// <param name="_uid"></param>
        /// <param name="_sid"></param>
        public void OnNoAvailable(int _appId, long _uid, long _sid)
        {
            try
            {
                // Ignored until bHasInitEvr is set.
                if (!App.dataCenter.bHasInitEvr)
                    return;
                DataCenter.logMsg("没有可用VP通知：重新订阅用户流：OnNoAvailable(_appId={0},_uid={1},_sid={2})", _appId, _uid, _sid);
                // A _uid of 0 resets all users; any other uid marks only that user inactive.
                if (_uid == 0)
                {
                    App.dataCenter.userMgr.setAllUserIsNoActive(true);
                }
                else
                {
                    App.dataCenter.userMgr.SetUserIsActive(_uid, false);
                }
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnNoAvailable(_appId={0},_uid={1},_sid={2}) =>{3}", _appId, _uid, _sid,ex.ToString());
            }
        }

        /// <summary>
        /// 没有音频回调通知
        /// </summary>
        /// <param name="streamName">没有音频的流</param>
        /// <param name="_reason"></param>
        public void OnNoVideoNotify(string streamName, int _reason)
        {
            try
            {
                DataCenter.logMsg("没有音频通知：OnNoVideoNotify(streamName={0},_reason={1})", streamName, _reason);
                // Marks the named stream inactive. OnVideoStreamArrived is the counterpart that
                // sets it active again.
                App.dataCenter.userMgr.setStreamActiveByStreamName(streamName, false);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnNoVideoNotify(streamName={0},_reason={1}) =>{2}", streamName, _reason, ex.ToString());
            }
        }
        /// <summary>
        /// 音频播放质量通知
        /// </summary>
        /// <param name="_speakerUid"></param>
        /// <param name="_playFrameCount"></param>
        /// <param name="_lossFrameCount"></param>
        /// <param name="_discardFrameCount"></param>
        /// <param name="_duration"></param>
        public void OnPlayAudioStateNotify(long _speakerUid, int _playFrameCount, int _lossFrameCount, int _discardFrameCount, int _duration)
        {
            try
            {
                DataCenter.logMsg("音频播放质量通知：OnPlayAudioStateNotify(_speakerUid={0},_playFrameCount={1},_lossFrameCount={2},_discardFrameCount={3},_duration={4})", _speakerUid, _playFrameCount, _lossFrameCount, _discardFrameCount, _duration);
                // Only a report with played frames (count above 0) marks the speaker active. A
                // report of 0 frames does not mark the speaker inactive; that comes from the stop
                // and failure callbacks.
                if (_playFrameCount > 0)
                {
                    App.dataCenter.userMgr.SetUserIsActive(_speakerUid, true);
                }
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnPlayAudioStateNotify(_speakerUid={0},_playFrameCount={1},_lossFrameCount={2},_discardFrameCount={3},_duration={4}) => {5}", _speakerUid, _playFrameCount, _lossFrameCount, _discardFrameCount, _duration, ex.ToString());
            }
        }
        /// <summary>
        /// 统计数据反馈
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_uid"></param>
        /// <param name="_report"></param>
        public void OnStatisticalReport(int _type, long _uid, IntPtr _report)
        {
            try
            {
                // _report is logged as a pointer value; its contents are not read.
                DataCenter.logMsg("统计数据反馈：OnStatisticalReport(_type={0},_uid={1},_report={2})", _type, _uid, _report);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnStatisticalReport(_type={0},_uid={1},_report={2}) =>{3}", _type,_uid,_report,ex.ToString());
            }
        }

        /// <summary>
        /// 流达到通知
        /// </summary>
        /// <param name="groupId">组ID</param>
        /// <param name="streamId">流ID</param>
        /// <param name="publishId">推流人</param>
        /// <param name="sid">频道号ID，Sid目前Sid和房间ID相等</param>
        /// <param name="autoSubscribe"></param>
        /// <param name="streamName">视频流名称</param>
        private void OnVideoStreamArrived(long groupId, long streamId, long publishId, long sid, int autoSubscribe, string streamName)
        {
            // Logged before the try, so this line is written even if the update below throws.
            DataCenter.logMsg("流达到通知：OnVideoStreamArrived(groupId={0},streamId={1},publishId={2},sid={3},autoSubscribe={4},streamName={5})", groupId, streamId, publishId, sid, autoSubscribe, streamName);
            try
            {
                App.dataCenter.userMgr.setStreamActiveByStreamName(streamName, true);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnVideoStreamArrived(groupId={0},streamId={1},publishId={2},sid={3},autoSubscribe={4},streamName={5}), =>{6}", groupId, streamId, publishId, sid, autoSubscribe, streamName,ex.ToString());
            }
        }

        /// <summary>
        /// 流关闭通知
        /// </summary>
        /// <param name="groupId">组ID</param>
        /// <param name="streamId">流ID</param>
        /// <param name="publishId">推流人</param>
        /// <param name="sid"></param>
        private void OnVideoStreamClosed(long groupId, long streamId, long publishId, long sid)
        {
            // Only logged; stream activity is not changed here.
            DataCenter.logMsg("流关闭通知：OnVideoStreamClosed(groupId={0},streamId={1},publishId={2},sid={3})", groupId, streamId, publishId, sid);
        }

        /// <summary>
        /// 相关主播又需要被拉流（主播被打出房间，但是主播不知情）
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="streamId"></param>
        /// <param name="publishId"></param>
        /// <param name="sid"></param>
        /// <param name="streamName"></param>
        private void OnVideoStreamRetry(long groupId, long streamId, long publishId, long sid, string streamName)
        {
            DataCenter.logMsg("需要OnVideoStreamRetry(groupId={0},streamId={1},publishId={2},sid={3},streamName={4})", groupId, streamId, publishId, sid, streamName);
            try
            {
                // A retry request marks the stream inactive, the same effect as OnNoVideoNotify.
                App.dataCenter.userMgr.setStreamActiveByStreamName(streamName, false);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! OnVideoStreamRetry(groupId={0},streamId={1},publishId={2},sid={3},streamName={4}) =>{5}", groupId, streamId, publishId, sid, streamName, ex.ToString());
            }
        }

        /// <summary>
        /// Sends the local user's publish result to pipeProxy as a PushStreamState holding the
        /// code, pushStreamName and EvrParam.lUid. OnAudioPublishStatus calls it with 0 for success
        /// and 1 otherwise. The second ReqBusiness argument is 1L here and 2L in
        /// udpateUidAudioStreamState.
        /// </summary>
        public  void RespondPresenterInitState(int state)
        {
            DataCenter.logMsg(" RespondPresenterInitState(state={0})", state);
            try
            {
                PushStreamState req = new PushStreamState();
                req.iCode = state;
                req.sStreamName = App.dataCenter.pushStreamName;
                req.lUid = (long)App.dataCenter.EvrParam.lUid;
                App.dataCenter.pipeProxy.ReqBusiness(req,1L);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! RespondPresenterInitState(state={0}) =>{1}",state,ex.ToString());
            }
          
        }

        /// <summary>
        /// 更新uid对应的流状态（主播用）
        /// </summary>
        /// <param name="uid"></param> 
        /// <param name="state"></param>
        public void udpateUidAudioStreamState(long uid,string name, AudioStreamState state)
        {
            DataCenter.logMsg(" udpateUidAudioStreamState(uid={0},state={1})",uid,state);
            try
            {
                // Packs uid, the enum value as an int code and the stream name into a
                // UserAudioStreamState. It is sent through the same pipe as
                // RespondPresenterInitState.
                UserAudioStreamState info = new UserAudioStreamState();
                info.lUid = uid;
                info.iCode = (int)state;
                info.sStreamName = name;
                App.dataCenter.pipeProxy.ReqBusiness(info,2L);
            }
            catch
            {
                // The exception is not captured here, so this log line carries only uid and state.
                DataCenter.logMsg(" 异常捕获 !!!!!!! udpateUidAudioStreamState(uid={0},state={1})", uid, state);
            }
        }

        /// <summary>
        /// 更新语音引擎音量状态(用户当前是开启状态)
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="device"></param>
        /// <param name="value"></param>
        public void udpateEnginerVolumeState(long uid, DeviceItemType device, int value)
        {
        }
    }
}
