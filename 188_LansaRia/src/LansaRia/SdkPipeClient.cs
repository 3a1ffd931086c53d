/*
 * Receives commands from an upper layer over a pipe proxy and drives a media engine in response.
 * Both classes attach their handlers in their constructors, so nothing is handled unless
 * App.dataCenter.pipeProxy is set before they are built. Business messages arrive as a long
 * command id plus a Jce-encoded byte array. PipeClient_EventBusiness decodes them on the thread
 * pool and dispatches to helpers that initialise and log in to the SDK, push the local stream,
 * subscribe to other users' streams, change audio settings, list devices or end the process.
 * Shared state lives in App.dataCenter, and lockJoinRoom serialises SDK setup, pushing and
 * subscribing.
 */
using LansaRia.Func;
using System;
using System.Collections.Generic;
using Wup.Jce;
using System.Threading;
using System.Diagnostics;
using System.Windows.Threading;
using static LansaRia.PipeServerPushEvent;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using System.Windows.Documents;
using System.Windows.Input;


namespace LansaRia
{
    /// <summary>
    /// Validates push events from the pipe proxy: data must hold at least two items, a long command
    /// id followed by a byte array.
    /// </summary>
    public class PipeServerPushEvent
    {
        // 构造函数初始化时，导入Handle
        public PipeServerPushEvent()
        {
            // Without a proxy no handler is attached, and this object never receives push events.
            if (App.dataCenter.pipeProxy != null)
            {
                App.dataCenter.pipeProxy.EventTafPush += new EventHandler<PipeEventArgs>(PipeClient_PipeServerPushEvent);
            }
        }
        /// <summary>
        /// 推送处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">事件数组, e.data[0]为事件id</param>
        void PipeClient_PipeServerPushEvent(object sender, PipeEventArgs e)
        {
            if (e.data.Length < 2)
            {
                DataCenter.logMsg("参数错误，数量不足");
                return;
            }

            // GetType compares exact runtime types, so a boxed int or other numeric type in slot 0
            // is rejected rather than converted to long.
            if (e.data[0].GetType() != typeof(long) || e.data[1].GetType() != typeof(byte[]))
            {
                DataCenter.logMsg("参数错误，类型错误");
                return;
            }
            
            //pushMsg命令字
            long uri = (long)e.data[0];
        }
    }

    /// <summary>
    /// Handles business commands from the upper layer and tracks SDK initialise and login progress
    /// in per-instance flags that later calls depend on.
    /// </summary>
    public class PipeBusinessEvent
    {
        /// <summary>
        /// Becomes true once initialize returns 1; from then on initSdk skips initialize and goes
        /// straight to login.
        /// </summary>
        private bool bInitState = false;    // sdkinit的状态
        /// <summary>
        /// Holds the last loginWithAppid result; initSdk calls login again only while this is
        /// false.
        /// </summary>
        private bool bLoginState = false;   // login的状态
        /// <summary>
        /// Makes sure the InitEvrState OK notice goes to the upper layer at most once, however many
        /// SDK state callbacks arrive.
        /// </summary>
        private bool bHasNoticeSDKInitOk = false;// 上层是否已通知OK状态
        /// <summary>
        /// When true, every business command is logged and dropped before the switch runs.
        /// </summary>
        private bool bLeaveRoom = false;      //离开房间标志

        /// <summary>
        /// Serialises initSdk work items, the queued push task and udpateStream, so SDK setup and
        /// stream changes never overlap.
        /// </summary>
        private object lockJoinRoom = new object();
        /// <summary>
        /// Guards the leave-room check together with the whole dispatch of one command.
        /// </summary>
        private object obj = new object();
        /// <summary>
        /// Taken by each queued command, so commands run one at a time; thread-pool items may still
        /// start in a different order than they arrived.
        /// </summary>
        private object objLock = new object();
        public PipeBusinessEvent()
        {
            if (App.dataCenter.pipeProxy != null)
            {
                App.dataCenter.pipeProxy.EventBusiness += new EventHandler<PipeEventArgs>(PipeClient_EventBusiness);
                App.dataCenter.pipeProxy.EventTimeout += new EventHandler<EventArgs>(EventTimeout);

                // The SDK reports its state through this event, which drives the retry and the
                // one-time OK notice in sdkInitState.
                App.dataCenter.mediaEngineEvent.EventSDKInitState += new EventHandler<SDKInitEventPtr>(sdkInitState);

            }
        }

        /// <summary>
        /// A pipe timeout is handled like a quit-room command: UnloadModule logs out and ends the
        /// process.
        /// </summary>
        private void EventTimeout(object sender, object obj)
        {
            DataCenter.logMsg("管道连接超时");
            UnloadModule();
        }

        /// <summary>
        /// 上层的处理线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PipeClient_EventBusiness(object sender, PipeEventArgs e)
        {
            // 放到线程池中执行
            ThreadPool.QueueUserWorkItem((state) =>
            {
                // Everything below runs on a thread-pool thread, so the pipe proxy's raising
                // thread returns at once.
                lock (objLock)
                {
                    if (e.data.Length < 2)
                    {
                        DataCenter.logMsg("参数错误，数量不足");
                        return;
                    }

                    if (e.data[0].GetType() != typeof(long) || e.data[1].GetType() != typeof(byte[]))
                    {
                        DataCenter.logMsg("参数错误，类型错误");
                        return;
                    }

                    //命令字
                    long uri = (long)e.data[0];

                    // 消息数字
                    byte[] data = (byte[])e.data[1];

                    try
                    {
                        lock (obj)
                        {
                            if (bLeaveRoom)
                            {
                                DataCenter.logMsg("上层通知开始 uri={0},已设置退出房间标志，不接受上层任务。", (RalsaVel.Command2Aduio)uri);
                                return;
                            }
                            DataCenter.logMsg("上层通知开始 uri={0}", (RalsaVel.Command2Aduio)uri);
                            // Each case has its own try/catch, so a bad payload for one command is
                            // logged and the closing completion log still runs; unknown ids fall
                            // to default and do nothing.
                            switch (uri)
                            {
                                // The decoded InitAudioEvr must be stored in EvrParam before
                                // initSdk, because initSdk reads the app id, uid, token and test
                                // flag from it.
                                case (long)RalsaVel.Command2Aduio.E_INIT_AUDIOENG:   // 初始化Audio模块
                                    try
                                    {
                                        DataCenter.logMsg("上层初始化开始。");
                                        JceInputStream jceInput = new JceInputStream(data);
                                        RalsaVel.InitAudioEvr data1 = new RalsaVel.InitAudioEvr();
                                        data1.ReadFrom(jceInput);

                                        App.dataCenter.EvrParam = data1;
                                        // 直接初始化
                                        initSdk();
                                    }
                                    catch (Exception ex)
                                    {
                                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                                    }
                                    break;

                                case (long)RalsaVel.Command2Aduio.E_PUSHSTREAM_VIDEO:  // 推流命令
                                {
                                    try
                                    {
                                        JceInputStream jceInput = new JceInputStream(data);
                                        RalsaVel.MoreStreamsInfo item = new RalsaVel.MoreStreamsInfo();
                                        // Cleared before decoding, so it stays false if ReadFrom
                                        // throws.
                                        App.dataCenter.bSDKReadToPush = false;
                                        item.ReadFrom(jceInput);

                                        // 用户列表， 下面分两种情况处理 
                                        // 1，更新用户的推流地址和sid
                                        // 2，用户还没有进入过房间玩，申请拉流 
                                        List<RalsaVel.StreamInfo> Listinfo = new List<RalsaVel.StreamInfo>();
                                        // Snapshot of known users keyed by uid, compared against
                                        // each incoming entry to skip users whose stream has not
                                        // changed.
                                        var usrMap = App.dataCenter.userMgr.getAllUserStreamInfo();

                                        foreach (var streamInfo in item.vStreamsInfo) {
                                            // An entry is acted on when its uid is unknown or its
                                            // stream name or mute flag differs; for example, known
                                            // uid 5 with stream "a" and mute false is skipped for
                                            // ("a", false) but processed for ("a", true).
                                            if (!usrMap.ContainsKey(streamInfo.lUid) || 
                                                (usrMap.ContainsKey(streamInfo.lUid) && (usrMap[streamInfo.lUid].streamInfo.streamName != streamInfo.sStreamName 
                                                || usrMap[streamInfo.lUid].streamInfo.bMute != streamInfo.bMute ))) {

                                                // 用户前后变换模式（推流拉流）需要停止拉流，防止变换模式后仍在拉流。
                                                if (App.dataCenter.userMgr.UserIsPresenter(streamInfo.lUid) && !streamInfo.bIsPusher) {
                                                    // A user recorded as presenter who now arrives as a
                                                    // non-pusher has the old stream stopped first, so it
                                                    // is not still pulled after the role change.
                                                    DataCenter.logMsg("用户由推流转为拉流：lUid = {0}，sNick ={1}", streamInfo.lUid , streamInfo.sNick);
                                                    App.dataCenter.userMgr.stopStream(streamInfo.lUid);
                                                }

                                                // Pushers are started one by one through pushStream
                                                // and muted by uid; everyone else is gathered so
                                                // udpateStream subscribes them in one batch.
                                                if (streamInfo.bIsPusher) {
                                                    pushStream(streamInfo);
                                                    App.dataCenter.mediaEngineProxy.muteAudioByUid(streamInfo.lUid, streamInfo.bMute);
                                                }
                                                else {
                                                    Listinfo.Add(streamInfo);
                                                }
                                            }
                                          }

                                        // 播放观众的流
                                        if (Listinfo.Count > 0) {
                                            udpateStream(Listinfo);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                                    }
                                }
                                    break;

                                // Decodes the uid of one user and stops only that user's stream.
                                case (long)RalsaVel.Command2Aduio.E_OPERATE_STREAM_AUDIO:   // 停止播放观众的语音流
                                    try
                                    {
                                        JceInputStream jceInput = new JceInputStream(data);
                                        RalsaVel.StopStream item = new RalsaVel.StopStream();
                                        item.ReadFrom(jceInput);
                                        DataCenter.logMsg("移除用户：lUid = {0}",  item.lUid);
                                        App.dataCenter.userMgr.stopStream(item.lUid);
                                    }
                                    catch (Exception ex)
                                    {
                                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                                    }
                                    break;

                                // Stops every stream without reading the payload.
                                case (long)RalsaVel.Command2Aduio.E_OPERATE_STREAM_ALL:     // 停止播放所有语音流
                                    try
                                    {
                                        App.dataCenter.userMgr.stopAllStream();
                                    }
                                    catch (Exception ex)
                                    {
                                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                                    }
                                    break;
                                  
                                // Quit command; UnloadModule stops streams, logs out and then
                                // kills this process.
                                case (long)RalsaVel.Command2Aduio.E_QUIT_ROOM:
                                    try
                                    {
                                        DataCenter.logMsg(string.Format("接收到卸载消息。{0}", Process.GetCurrentProcess().Id));
                                        UnloadModule();
                                        DataCenter.logMsg(string.Format("卸载完成 {0}", Process.GetCurrentProcess().Id));
                                    }
                                    catch (Exception ex)
                                    {
                                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                                    }
                                    break;

                                // Audio effect settings, applied field by field in audioOp.
                                case (long)RalsaVel.Command2Aduio.E_REQ_OVERLAYS:
                                    try
                                    {
                                        JceInputStream jceInput = new JceInputStream(data);
                                        RalsaVel.AudioOp item = new RalsaVel.AudioOp();
                                        item.ReadFrom(jceInput);
                                        audioOp(item);
                                    }
                                    catch (Exception ex)
                                    {
                                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                                    }
                                    break;

                                // Push-to-talk mode change, handled in setAudioSpeekMode.
                                case (long)RalsaVel.Command2Aduio.E_SET_AUDIOSPEEKMODE:
                                    try
                                    {
                                        JceInputStream jceInput = new JceInputStream(data);
                                        RalsaVel.AudioSpeekMode item = new RalsaVel.AudioSpeekMode();
                                        item.ReadFrom(jceInput);

                                        setAudioSpeekMode(item);
                                    }
                                    catch (Exception ex)
                                    {
                                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                                    }
                                    break;

                                // Enumerates devices and sends the list back over the pipe; no
                                // payload is read.
                                case (long)RalsaVel.Command2Aduio.E_REQ_GETDEVICELIST:
                                    try
                                    {
                                        getDeviceList();
                                    }
                                    catch (Exception ex)
                                    {
                                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                                    }
                                    break;

                                // Decodes the SelectDevice payload; a decode failure is logged the
                                // same way as in the other cases.
                                case (long)RalsaVel.Command2Aduio.E_REQ_SETDEVICEITEM:
                                    try
                                    {
                                        JceInputStream jceInput = new JceInputStream(data);
                                        RalsaVel.SelectDevice item = new RalsaVel.SelectDevice();
                                        item.ReadFrom(jceInput);
                                    }
                                    catch (Exception ex)
                                    {
                                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // Logged for every command that reaches the switch, including ids that
                            // hit default.
                            DataCenter.logMsg("上层通知处理完成 uri={0}", (RalsaVel.Command2Aduio)uri);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches anything thrown outside a case's own try block, such as from the
                        // logging calls.
                        DataCenter.logMsg(" 上层通知处理异常 uri = {0} ,data长度=｛1｝ =>{2}",  (RalsaVel.Command2Aduio)uri, data.Length, ex.ToString());
                        return;
                    }
                }
            });
          }

        /// <summary>
        /// 初始化SDK
        /// </summary>
        private void initSdk()
        {
            // Queues the work and returns at once, so each retry below queues a fresh item rather
            // than nesting; the new item waits on lockJoinRoom until the current one releases it.
            ThreadPool.QueueUserWorkItem((state1) =>
            {
                lock (lockJoinRoom)
                {
                    // Does nothing unless the environment was initialised and the SDK has not yet
                    // reported ready, which also ends the retry loop once bSdkInitOk is set.
                    if (App.dataCenter.bHasInitEvr && !App.dataCenter.bSdkInitOk)
                    {
                        // 初始化模块，ZmediaSDK会回调初始化状态。。。
                        // 失败时（返回-1)，再次调用初始化，直到返回1,并收到Sdk状态回调就绪（state=8)为止。
                        DataCenter.logMsg($" 开始初始化SDK initialize。iAppid={App.dataCenter.EvrParam.iAppId},lTid={App.dataCenter.EvrParam.lTid},lSid={App.dataCenter.EvrParam.lUid},isTestEvr={App.dataCenter.EvrParam.bIsTestEvr}");

                        if (!bInitState)
                        {
                            // Only a return of 1 counts as success; input and output are unmuted
                            // whatever the result.
                            int iInitRet = App.dataCenter.mediaEngineProxy.initialize((int)App.dataCenter.EvrParam.iAppId, App.dataCenter.EvrParam.lTid, App.dataCenter.EvrParam.lUid, 0,0,0,0,
                                                            App.dataCenter.EvrParam.bIsTestEvr);
                            App.dataCenter.mediaEngineProxy.SetInputMute(false);
                            App.dataCenter.mediaEngineProxy.SetOutputMute(false);
                            DataCenter.logMsg(" initialize 返回状态。iRet={0}", iInitRet);
                            if (iInitRet == 1)
                            {
                                bInitState = true;
                            }
                        }
                        // 已经初始化成功。
                        if (bInitState)
                        {
                            DataCenter.logMsg(" 初始化SDK initialize 返回成功，准备 loginWithAppid。");

                            if (!bLoginState)
                            {
                                bLoginState = App.dataCenter.mediaEngineProxy.loginWithAppid((int)App.dataCenter.EvrParam.iAppId, App.dataCenter.EvrParam.lTid, App.dataCenter.EvrParam.lUid, 0,0,0,0,
                                                                    App.dataCenter.EvrParam.sToken, App.dataCenter.EvrParam.bIsTestEvr);
                                // The product metadata value depends on the client type from the
                                // start arguments; other client types send none.
                                if (App.startArgs.iHyAudioClientType == (int)RalsaVel.AppType.EMCL)
                                {
                                    App.dataCenter.mediaEngineProxy.setProductTypeExtraMetaData(0u);
                                }
                                else if (App.startArgs.iHyAudioClientType == (int)RalsaVel.AppType.EKL)
                                {
                                    App.dataCenter.mediaEngineProxy.setProductTypeExtraMetaData(2u);
                                }
                            }
                            // A failed login waits 5 s and queues another attempt; initialize is
                            // not repeated because bInitState stays true.
                            if (!bLoginState)
                            {
                                DataCenter.logMsg(" loginWithAppid 返回失败。");
                                Thread.Sleep(5000);
                                initSdk();
                                return;
                            }

                            // Success here is not the end: the SDK still has to report ready
                            // through sdkInitState.
                            DataCenter.logMsg(" 初始化loginWithAppid 返回成功 。等待SDKInitOk状态返回。");

                        }
                        else
                        {
                            DataCenter.logMsg(" initialize 返回失败。");
                            // Failed initialize waits 5 s while holding lockJoinRoom, then queues
                            // another attempt.
                            Thread.Sleep(5000);
                            initSdk();
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// The decision rests on bSdkInitOk, not on state.state, which is only logged. When ready,
        /// InitEvrState with iCode 0 is sent once. Otherwise this thread sleeps 5 s and calls
        /// initSdk, which acts only while bHasInitEvr is true and bSdkInitOk is still false.
        /// </summary>
        public void sdkInitState(object o1, SDKInitEventPtr state)
        {
            DataCenter.logMsg(" SDKInitOk状态返回 。返回状态 {0}。bSdkInitOk={1}", state.state, App.dataCenter.bSdkInitOk);
            try
            {
                if (App.dataCenter.bSdkInitOk)
                {
                    if (!bHasNoticeSDKInitOk)
                    {
                        bHasNoticeSDKInitOk = true;
                        // 已经进入某应该房间频道了，推流成功或者失败了，那么只向上层通知一次：OK
                        RalsaVel.InitEvrState EvrStateInfo = new RalsaVel.InitEvrState();
                        EvrStateInfo.iCode = 0;
                        // Sent under kSecInitEvrState; later ready callbacks skip this because
                        // bHasNoticeSDKInitOk is already true.
                        App.dataCenter.pipeProxy.ReqBusiness<RalsaVel.InitEvrState>(EvrStateInfo, (long)RalsaVel.Command2Module.kSecInitEvrState);

                    }
                }
                else
                {
                    Thread.Sleep(5000);
                    initSdk();
                }

            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! sdkInitState  =>{0}", ex.ToString());
            }
        }

        /// <summary>
        /// Records the local push target, adds the local user to the user list, and queues a task
        /// that starts or restarts the push under lockJoinRoom; a stream name equal to the current
        /// one returns early.
        /// </summary>
        private void pushStream(RalsaVel.StreamInfo pushStreamInfo)
        {
            try
            {
                if (pushStreamInfo == null)
                {
                    DataCenter.logMsg(" 进入房间，参数为空");
                    return;
                }
                // 之前已经是一样的推流，后来上层又通知进入房间，多半是推流重新断开又重连，导致的进入房间延迟消息。
                if (App.dataCenter.pushStreamName == pushStreamInfo.sStreamName)
                {
                    DataCenter.logMsg(" 进入房间，sNick={0},lUid={1},sStreamName={2},同样的流已在推流，不需要再启动",  pushStreamInfo.sNick,  pushStreamInfo.lUid, pushStreamInfo.sStreamName);
                    return;
                }

                // 先查看用户列表中是否有自己。
                UserStreamInfo userInfo = App.dataCenter.userMgr.getStreamInfoByUid(App.dataCenter.EvrParam.lUid);

                // 记录推流信息
                App.dataCenter.pushStreamInfo = pushStreamInfo;
                // userInfo was looked up before addUser runs, so inside the queued task null means
                // the local uid had no record before this call.
                DataCenter.logMsg(" 进入房间，sNick={0},lUid={1},sStreamName={2}", pushStreamInfo.sNick, pushStreamInfo.lUid, pushStreamInfo.sStreamName);

                // 用户列表中增加自己。
                App.dataCenter.userMgr.addUser(pushStreamInfo.lUid, pushStreamInfo.sNick, true, pushStreamInfo.bMute);

                // 开启推流任务
                if (App.dataCenter.pushStreamInfo != null)
                {
                    // Runs later on the thread pool and reads App.dataCenter.pushStreamInfo at
                    // that time, which a newer push call may already have replaced.
                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        lock (lockJoinRoom)
                        {
                            DataCenter.logMsg(" 准备推流。bSdkInitOk ={0}", App.dataCenter.bSdkInitOk);

                            // A new push is needed when the recorded name differs from the
                            // requested one or the local user had no earlier record.
                            if (App.dataCenter.pushStreamName != App.dataCenter.pushStreamInfo.sStreamName || userInfo == null)
                            {
                                App.dataCenter.pushStreamName = App.dataCenter.pushStreamInfo.sStreamName;
                                // An earlier record with a non-empty stream name is compared
                                // against the new name to decide between restarting and leaving
                                // it.
                                if (userInfo != null && userInfo.streamName.Length > 0)
                                {
                                    // Changed name: stop the old stream, record the new name and
                                    // start pushing again, in that order so the old stream is not
                                    // left running.
                                    if (userInfo.streamName != App.dataCenter.pushStreamName)
                                    {
                                        DataCenter.logMsg(" 推流流不同，停旧流更新流流。sNick={0},lUid={1},old sStreamName={2}，new sStreamName={3}", pushStreamInfo.sNick, pushStreamInfo.lUid, userInfo.streamName, App.dataCenter.pushStreamName);
                                        App.dataCenter.userMgr.stopStream(App.dataCenter.EvrParam.lUid);
                                        App.dataCenter.userMgr.updateMemberStreamInfo(App.dataCenter.EvrParam.lUid, App.dataCenter.pushStreamName, 0);
                                        App.dataCenter.userMgr.pushStream();
                                    }
                                    else {
                                        // userStreamInfo 的监控线程是否在执行。
                                        if (!App.dataCenter.userMgr.isKeepLiving(App.dataCenter.EvrParam.lUid)) {
                                            // Same stream already recorded: this branch only logs
                                            // when the keep-alive check reports false.
                                            DataCenter.logMsg(" 推流流相同，保持监控激活状态，激活监控。sNick={0},lUid={1},sStreamName={2}", pushStreamInfo.sNick, pushStreamInfo.lUid, pushStreamInfo.sStreamName);
                                        }
                                    }
                                }
                                else {
                                    // No earlier record or an empty name: record the stream name
                                    // and start pushing without stopping anything.
                                    App.dataCenter.userMgr.updateMemberStreamInfo(App.dataCenter.EvrParam.lUid, App.dataCenter.pushStreamName, 0);
                                    App.dataCenter.userMgr.pushStream();
                                }
                            }
                            else
                            {
                                // userStreamInfo 的监控线程是否在执行。
                                if (!App.dataCenter.userMgr.isKeepLiving(App.dataCenter.EvrParam.lUid))
                                {
                                    DataCenter.logMsg(" 推流流相同，保持监控激活状态，激活监控。sNick={0},lUid={1},sStreamName={2}", pushStreamInfo.sNick, pushStreamInfo.lUid, pushStreamInfo.sStreamName);
                                }
                            }
                        }
                    });
                }
                else
                {
                    DataCenter.logMsg(" 准备推流。pushStreamInfo =null.");
                }
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! pushStream  =>{0}", ex.ToString());
            }
        }

        /// <summary>
        /// Queues a watchdog that closes the pipe and kills the process after 3 s. Meanwhile it
        /// stops streams, mutes, logs out and waits 2 s before killing the process itself.
        /// Whichever Kill runs first ends everything, so a blocking logout still cannot keep the
        /// process alive.
        /// </summary>
        private void UnloadModule()
        {
            ThreadPool.QueueUserWorkItem((state) =>
            {
                Thread.Sleep(3000);
                DataCenter.logMsg(" 退出房间 8S没有完成，强制退出频道。");
                App.dataCenter.pipeProxy.close();
                Process.GetCurrentProcess().Kill();
            });
            DataCenter.logMsg(" 退出房间，正在登出.....");
            try
            {
                // Streams are stopped and both directions muted before logout, so no audio flows
                // while leaving.
                App.dataCenter.userMgr.stopAllStream();
                App.dataCenter.mediaEngineProxy.SetInputMute(true);
                App.dataCenter.mediaEngineProxy.SetOutputMute(true);
                App.dataCenter.mediaEngineProxy.logout();
                DataCenter.logMsg(" 退出房间，正在登出.....睡眠2S");
                Thread.Sleep(2000);
                DataCenter.logMsg(" 退出房间，正在登出.....完成");
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! UnloadModule  =>{0}", ex.ToString());
            }
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// 音频效果设置
        /// </summary>
        /// <param name="AudioOp"></param>
        private void audioOp(RalsaVel.AudioOp AudioOp)
        {
            // Settings are ignored until bHasInitEvr is set; within the payload, -1 means leave
            // that setting unchanged.
            if (!App.dataCenter.bHasInitEvr)
            {
                return;
            }

            DataCenter.logMsg(" 参数设置：iVolume={0},iMaiVolume={1},iMicEnhance={2},bAEC={3},bDenoise={4}", AudioOp.iVolume, AudioOp.iMaiVolume, AudioOp.iMicEnhance, AudioOp.iAEC, AudioOp.iDenoise);
            try
            {
                // 麦克风音量
                if (AudioOp.iMaiVolume != -1)
                {
                    // The whole AudioOp is kept only when it carries a microphone volume, so
                    // setAudioSpeekMode can later restore that volume.
                    App.dataCenter.audioParam = AudioOp;
                    App.dataCenter.mediaEngineProxy.SetInputVolume(AudioOp.iMaiVolume);
                }
                if (AudioOp.iVolume != -1)
                {
                    App.dataCenter.mediaEngineProxy.SetOutputVolume(AudioOp.iVolume);
                }
                // Any value above 0 enables and any other value except -1 disables; for example 1
                // enables, 0 or -2 disables, and -1 leaves it alone.
                if (AudioOp.iAEC != -1)
                {
                    App.dataCenter.mediaEngineProxy.SetAECEnabled(AudioOp.iAEC > 0 ? true : false);
                }
                if (AudioOp.iDenoise != -1)
                {
                    App.dataCenter.mediaEngineProxy.SetDenoiseEnabled(AudioOp.iDenoise > 0 ? true : false);
                }
                if (AudioOp.iMicEnhance != -1)
                {
                    App.dataCenter.mediaEngineProxy.SetMicrophoneBoost(AudioOp.iMicEnhance > 0 ? true : false, false, 200);
                }
                // Only 1 starts and only 0 stops; any other value, including -1, leaves the
                // current state unchanged.
                if (AudioOp.iEnableKalaok == 1)
                {
                    App.dataCenter.mediaEngineProxy.StartKalaok();
                }
                else if (AudioOp.iEnableKalaok == 0)
                {
                    App.dataCenter.mediaEngineProxy.StopKalaok();
                }
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! audioOp  =>{0}", ex.ToString());
            }
        }

        /// <summary>
        /// Adds each listed user as a non-presenter with its stream name, then subscribes to all of
        /// them in one call; an empty or null list returns before the lock is taken.
        /// </summary>
        private void udpateStream(List<RalsaVel.StreamInfo> info)
        {
            try
            {
                if (info == null || info.Count == 0)
                {
                    return;
                }
                DataCenter.logMsg("添加观众开始。");
                lock (lockJoinRoom)
                {
                    // Checked under lockJoinRoom so it cannot race with SDK setup; without it no
                    // user is added.
                    if (!App.dataCenter.bHasInitEvr)
                    {
                        DataCenter.logMsg("添加观众没有进入房间，不能添加。");
                        return;
                    }

                    // 添加订阅列表开始拉流
                    List<UserStreamInfo> notifyList = new List<UserStreamInfo>();
                    // Each entry is both stored in the user manager and copied into a new
                    // UserStreamInfo for the subscribe call.
                    foreach (var streamInfo in info)
                    {
                        App.dataCenter.userMgr.addUser(streamInfo.lUid, streamInfo.sNick, false, streamInfo.bMute);
                        App.dataCenter.userMgr.updateMemberStreamInfo(streamInfo.lUid, streamInfo.sStreamName, 0);

                        UserStreamInfo userStreamInfo = new UserStreamInfo(streamInfo.lUid, streamInfo.sNick, streamInfo.sStreamName, 0, streamInfo.bMute);
                        notifyList.Add(userStreamInfo);
                    }
                    App.dataCenter.userMgr.subscritStream(notifyList);
                }
                DataCenter.logMsg("添加观众处理完成。");
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! udpateStream  =>{0}", ex.ToString());
            }
        }

        /// <summary>
        /// 按键录音处理
        /// </summary>
        /// <param name="mode"></param>
        private void setAudioSpeekMode(RalsaVel.AudioSpeekMode mode)
        {
            
            try
            {
                // Ignored until bHasInitEvr is set, like audioOp.
                if (!App.dataCenter.bHasInitEvr)
                {
                    return;
                }
                DataCenter.logMsg("设置按键说话： setAudioSpeekMode (iMode={0},vKey={1})", mode.iMode, mode.vKey);

                // The hotkey manager registers the key for press-to-talk and drops it for the
                // no-press mode; other mode values change no key.
                if (App.dataCenter.hkMgr != null)
                {
                    if (mode.iMode == (int)RalsaVel.MikeSpeakingMode.press2Speak)
                    {
                        App.dataCenter.hkMgr.addKey((RalsaVel.KeyBoardKeys)mode.vKey);
                    }
                    else if (mode.iMode == (int)RalsaVel.MikeSpeakingMode.noPress2Speak)
                    {
                        App.dataCenter.hkMgr.removeKey((RalsaVel.KeyBoardKeys)mode.vKey);
                    }
                }
                // Any mode other than press2Speak clears the push-to-talk state, including unknown
                // values.
                App.dataCenter.bPressKeyToSpeakingState = (mode.iMode == (int)RalsaVel.MikeSpeakingMode.press2Speak) ? true : false;
                App.dataCenter.keyToSpeaking = (RalsaVel.KeyBoardKeys)mode.vKey;


                // In push-to-talk the microphone starts at volume 0; otherwise the stored
                // microphone volume is restored, or 100 when no AudioOp with a microphone volume
                // has been stored.
                if (App.dataCenter.bPressKeyToSpeakingState)
                {
                    App.dataCenter.mediaEngineProxy.SetInputVolume(0);
                }
                else
                {
                    App.dataCenter.mediaEngineProxy.SetInputVolume(App.dataCenter.audioParam != null ? App.dataCenter.audioParam.iMaiVolume : 100);
                }
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! setAudioSpeekMode  =>{0}", ex.ToString());
            }
        }

        /// <summary>
        /// 获取设备列表
        /// </summary>
        private void getDeviceList()
        {
            // Builds a DeviceList with input devices in vInputList and output devices in vOutList,
            // each keyed by the device guid, and sends it under kSecDeviceList.
            try
            {
                DataCenter.logMsg("获取设备列表： getDeviceList（）");
                Dictionary<string, string> mapInput = App.dataCenter.mediaEngineProxy.EnumInputDevices();
                Dictionary<string, string> mapOutput = App.dataCenter.mediaEngineProxy.EnumOutputDevices();
                RalsaVel.DeviceList item_list = new RalsaVel.DeviceList();
                foreach (var temp in mapInput)
                {
                    DataCenter.logMsg(" 获取设备列表： 麦克风： guid={0},name={1} ", temp.Key, temp.Value);
                    RalsaVel.DeviceItem item = new RalsaVel.DeviceItem();
                    item.sGuid = temp.Key;
                    item.sName = temp.Value;
                    item_list.vInputList.Add(item);
                }
                foreach (var temp in  mapOutput)
                {
                    DataCenter.logMsg(" 获取设备列表： 扬声器： guid={0},name={1} ", temp.Key, temp.Value);
                    RalsaVel.DeviceItem item = new RalsaVel.DeviceItem();
                    item.sGuid = temp.Key;
                    item.sName = temp.Value;
                    item_list.vOutList.Add(item);
                }
                App.dataCenter.pipeProxy.ReqBusiness<RalsaVel.DeviceList>(item_list, (long)RalsaVel.Command2Module.kSecDeviceList);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! getDeviceList  =>{0}", ex.ToString());
            }
        }
               

        private void setDevceItem(RalsaVel.SelectDevice item)
        {
            try
            {
                var deviceType = item.deviceType;
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! setDevceItem  =>{0}", ex.ToString());
            }
        }
    }
}
