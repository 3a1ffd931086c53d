/*
 * Tracks, per user id, the audio stream each room member publishes or that the client subscribes
 * to, and keeps those streams alive. UsersMamager owns a dictionary of UserStreamMamager entries
 * guarded by one lock. Each entry holds a UserStreamInfo and a manual-reset event that is set
 * while the stream is inactive and reset while it is live. SetUserIsActive flips that event, and a
 * per-user thread-pool loop started by startKeepLiving re-pushes (presenter) or re-subscribes
 * (viewer) whenever it finds the event set. Removing a user clears it first, which stops the loop,
 * marks it inactive and closes the mic or leaves the stream.
 */
using RalsaVel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace LansaRia
{
    /// <summary>
    /// Plain data for one member's stream. An empty name and an id of 0 mean not yet known, and
    /// updateStreamInfo keeps the old values when given those.
    /// </summary>
    public class UserStreamInfo
    {
        
        public string streamName;
        public long lUid;
        public long streamId;
        public string nick;
        public bool bMute;
        public UserStreamInfo(long uid, string sNick, string sName = "", long lId = 0, bool mute = false)
        {
            lUid = uid;
            streamName = sName;
            streamId = lId;
            nick = sNick;
            bMute = mute;
        }
    }

    /// <summary>
    /// Per-member state. isPresenter is fixed at construction and decides whether keep-alive
    /// re-pushes the local stream or re-subscribes a remote one.
    /// </summary>
    public class UserStreamMamager
    {
        private object lockDataObj = new object();
        private long _lUid;
        private string _nick = "";
        private bool _bPresenter;
        private AudioStreamState _streamState = AudioStreamState.StreamStoped;
        public UserStreamInfo streamInfo;
        private bool _bKeepLiving = false;
     
        /// <summary>
        /// Starts signaled, so a new member counts as inactive until SetUserIsActive(true) resets
        /// it. The keep-alive loop treats a signaled event as a stream that needs recovery.
        /// </summary>
        System.Threading.EventWaitHandle streamStateEvent = new System.Threading.EventWaitHandle(true, System.Threading.EventResetMode.ManualReset);

        /// <summary>
        /// Serves both as the first wait after keep-alive starts and as the back-off sleep between
        /// recovery attempts. It grows by 500 ms per attempt up to tryMaxTickCount and is never
        /// reset, so a restarted loop begins with the grown value.
        /// </summary>
        private int tryTickCount = 1500;            //尝试周期
        private int tryMaxTickCount = 8000;         //最大尝试周期

        bool bThreadActive = false;
        private bool _bIsLiving = false;

        public bool isPresenter
        {
            get { return _bPresenter; }
        }

        public UserStreamMamager(long uid, string nick, bool bPresenter, bool bMute)
        {
            _lUid = uid;
            _nick = nick;
            streamInfo = new UserStreamInfo(uid, nick, "", 0, bMute);
            _bPresenter = bPresenter;
        }

        /// <summary>
        /// Returns true when the event stays unsignaled for timeOut ms, which means the stream is
        /// live. With -1 it blocks until the event is set and then returns false. The wait runs
        /// while holding lockDataObj, which SetUserIsActive also takes. An exception is logged and
        /// reported as inactive.
        /// </summary>
        public bool IsUserIsActive(int timeOut = 5)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (timeOut == -1)
                    {
                        return !streamStateEvent.WaitOne();
                    }
                    return !streamStateEvent.WaitOne(timeOut);
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 IsUserIsActive /uid={0},nick={1},bPresenter={2}.=>{3}", _lUid, _nick, _bPresenter, e.ToString());
                }
                return false;
            }
        }


        /// <summary>
        /// Only a change of state touches the event: true resets it and reapplies the stored mute
        /// flag for this uid, and false sets it. The log line and the state report to the media
        /// event handler happen on every call, mapping true to StreamRunning and false to
        /// UnAvailable, so repeating the same state still re-reports it.
        /// </summary>
        public void SetUserIsActive(bool state)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (state != _bIsLiving)
                    {
                        if (state)
                        {
                            streamStateEvent.Reset();
                            _bIsLiving = true;

                            //切换房间后，会遇到，流名称相同，用户流状态一直无变化的情况，
                            //可能是由于前一个房间没有收到用户退出音频房间消息
                            //所以需要强制刷新一下这部分的状态。
                            App.dataCenter.mediaEngineProxy.muteAudioByUid(_lUid, streamInfo.bMute);

                            DataCenter.logMsg("更新用户状态：lUid={0},sStreamName={1},streamState={2},bMute={3},bIsLiving={4}", _lUid, streamInfo.streamName, _streamState, streamInfo.bMute, _bIsLiving);
                        }
                        else
                        {
                            streamStateEvent.Set();
                            _bIsLiving = false;                            
                        }
                    }
                    DataCenter.logMsg("设置用户流状态是否在活动状态，{0}({1}),state={2}", _nick, _lUid, state);
                    App.dataCenter.mediaEngineEvent.udpateUidAudioStreamState(_lUid, streamInfo.streamName, state ? AudioStreamState.StreamRunning : AudioStreamState.UnAvailable);
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 SetUserIsActive /uid={0},nick={1},bPresenter={2}.=>{3}", _lUid, _nick, _bPresenter, e.ToString());
                }
            }
        }

        /// <summary>
        /// Sends the volume for this uid over the pipe as a UserVolume request; failures are only
        /// logged.
        /// </summary>
        public void SetUserVolumeValue(int iVolume)
        {
            try
            {
                //以下为新接口使用，设置SDK的输出音量
                var userVolume = new UserVolume();
                userVolume.lUid = _lUid;
                userVolume.iVolume = iVolume;
                App.dataCenter.pipeProxy.ReqBusiness<UserVolume>(userVolume, 5L);
            }
            catch (Exception e)
            {
                DataCenter.logMsg(" 异常 SetUserVolumeValue /uid={0},nick={1},bPresenter={2}.=>{3}", _lUid,_nick, _bPresenter, e.ToString());
            }
        }

        /// <summary>
        /// Merges partial updates: an id of 0 or an empty name leaves the stored value unchanged,
        /// while bMute is always overwritten. A null sName throws at the length check after the id
        /// may already have been written, and the exception is logged.
        /// </summary>
        public void updateStreamInfo(string sName, long lId, bool bMute)
        {
            try
            {
                if (lId != 0)
                {
                    streamInfo.streamId = lId;
                }
                if (sName.Length > 0)
                {
                    streamInfo.streamName = sName;
                }
                streamInfo.bMute = bMute;
            }
            catch (Exception e)
            {
                DataCenter.logMsg(" 异常 updateStreamInfo/uid={0},nick={1},bPresenter={2},sName={3},lId={4},bMute={5}.=>{6}", _lUid, _nick, _bPresenter, sName, lId, bMute, e.ToString());
            }
        }

        public long UID
        {
            get { return _lUid; }
        }

        public AudioStreamState StreamState
        {
            get { return _streamState; }
            set
            {
                _streamState = value;
            }
        }

        /// <summary>
        /// Arms the flag first, so a call while the worker is already running only re-enables it
        /// and returns.
        /// </summary>
        public void startKeepLiving()
        {
            _bKeepLiving = true;

            if (bThreadActive)
            {
                return;
            }

            // The worker first sleeps tryTickCount ms and then polls. Each WaitOne(500) that times
            // out means the stream is live and the loop just continues, so a healthy stream costs
            // one 500 ms wait per pass.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(obj =>
            {
                //由于StreamState默认值为1，所以，这里需要睡眠1.5秒钟之后，
                //再检测。从而避免在启动保活之后，立即执行 重新推流或拉流
                System.Threading.Thread.Sleep(tryTickCount);
                while (_bKeepLiving)
                {
                    try
                    {
                        bThreadActive = true;
                        if(!streamStateEvent.WaitOne(500))
                        {
                            continue;
                        }

						// Rechecked after the wait, so a clear during the poll does not trigger
						// one more recovery.
						if(_bKeepLiving)
						{
	                        if (_bPresenter)
	                        {
	                            DataCenter.logMsg(" 主播推流状态异常，重新推流，{0}({1}),{2}", _nick, _lUid, streamInfo.streamName);
								//因为线程睡眠，此句可能总花费2秒。
	                            App.dataCenter.business.pushStream(streamInfo.streamName);

	                            // Waits for the stream to come back over tryTickCount/100 passes
	                            // (15 at 1500). While the event stays set, each WaitOne returns at
	                            // once, so the loop ends quickly. It breaks early as soon as a 500
	                            // ms wait times out because the stream went live.
	                            for (int i = 0; i < tryTickCount; i = i + 100)
	                            {
	                                if (!streamStateEvent.WaitOne(500))
	                                {
	                                    break;
	                                }
	                            }
	                        }
	                        else
	                        {
	                            List<UserStreamInfo> su = new List<UserStreamInfo>();
	                            su.Add(streamInfo);
	                            DataCenter.logMsg(" 拉观众流状态异常，重新拉流，{0}({1}),{2}", _nick, _lUid, streamInfo.streamName);
								//因为线程睡眠，此句可能总花费2秒。
	                            App.dataCenter.business.subscritStream(su);

	                            for (int i = 0; i < tryTickCount; i = i + 100)
	                            {
	                                if (!streamStateEvent.WaitOne(500))
	                                {
	                                    break;
	                                }
	                            }
	                        }
	                        // Back-off: 1500 becomes 2000, 2500 and so on, stopping at 8000, since
	                        // the increment happens only while the value is below the maximum.
	                        if(tryMaxTickCount > tryTickCount)
	                        {
	                            tryTickCount += 500;
	                        }

							System.Threading.Thread.Sleep(tryTickCount);
	                    }
                    }
                    catch (Exception e)
                    {
                        DataCenter.logMsg(" 异常 startKeepLiving[QueueUserWorkItem] /uid={0},nick={1},bPresenter={2}.=>{3}", _lUid, _nick, _bPresenter, e.ToString());
                        // Pauses after an error so a repeatedly failing step does not spin.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Reached only when the loop exits because _bKeepLiving went false.
                bThreadActive = false;
            }));
        }

        /// <summary>
        /// Only drops the flag; the worker notices at its next check, after its current wait or
        /// sleep.
        /// </summary>
        void stopKeepLiving()
        {
            _bKeepLiving = false;
        }

        /// <summary>
        /// Order matters: keep-alive is stopped before the member is marked inactive, because a set
        /// event would otherwise make the loop push or subscribe again. A presenter then also marks
        /// the local user (EvrParam.lUid) inactive through userMgr and closes the mic; a viewer
        /// leaves its stream by name.
        /// </summary>
        public void clear()
        {
            try
            {
                stopKeepLiving();

                //如果用户还处在活动状态，则需要将状态取消，
                //要不然，在游戏运行中,进行切换房间操作，
                //原直播房间的发声用户会被继续设置
                SetUserIsActive(false);
                if (isPresenter)
                {
                    DataCenter.logMsg("停止推流 ：{0}({1}),{2}", _nick, _lUid, streamInfo.streamName);
                    //关麦的操作，在重新开麦时，会重新调用。但是存在这种情况，就是用户一直没有开麦操作，
                    //又进行了游戏房间切换，这样，如果不关闭推流句柄，会继续进行推流操作。
                    App.dataCenter.userMgr.SetUserIsActive(App.dataCenter.EvrParam.lUid, false);
                    App.dataCenter.mediaEngineProxy.closeMic();
                }
                else
                {
                    DataCenter.logMsg("停止拉观众流：{0}({1}),{2}", _nick, _lUid, streamInfo.streamName);
                    App.dataCenter.mediaEngineProxy.leaveVideoStream(streamInfo.streamName);
                }
            }
            catch (Exception e)
            {
                DataCenter.logMsg(" 异常 clear /uid={0},nick={1},bPresenter={2}.=>{3}", _lUid, _nick, _bPresenter, e.ToString());
            }
        }

        public bool isKeepLiving()
        {
            return _bKeepLiving;
        }
    }

    /// <summary>
    /// Every public method takes lockDataObj. The lock is reentrant on the same thread, so calls
    /// between these methods, and from a member's clear back into userMgr, do not block themselves.
    /// </summary>
    public class UsersMamager
    {
        private object lockDataObj = new object();
        public Dictionary<long, UserStreamMamager> _MemberStreamInfo = new Dictionary<long, UserStreamMamager>();

        /// <summary>
        /// A duplicate uid is ignored, so the first nick, role and mute flag are kept.
        /// </summary>
        public void addUser(long uid, string nick, bool bPresenter, bool bMute)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (!_MemberStreamInfo.ContainsKey(uid))
                    {
                        _MemberStreamInfo[uid] = new UserStreamMamager(uid, nick, bPresenter, bMute);
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 addUser /uid={0},nick={1},bPresenter={2},bMute={3}.=>{4}", uid, nick, bPresenter, bMute, e.ToString());
                }
            }


        }

        /// <summary>
        /// An unknown uid makes the indexer throw; the exception is logged and nothing changes.
        /// </summary>
        public void removeUser(long uid)
        {
            lock (lockDataObj)
            {
                try
                {
                    _MemberStreamInfo[uid].clear();
                    _MemberStreamInfo.Remove(uid);
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 removeUser /uid={0}.=>{1}", uid, e.ToString());
                }
            }
        }

        /// <summary>
        /// With uid 0, members are found by stream instead: every entry whose stored name equals
        /// streamName or whose id equals streamid is updated, so one call can change several
        /// members. Otherwise only that uid is updated, if present.
        /// </summary>
        public void updateMemberStreamInfo(long uid, string streamName, long streamid, bool bMute)
        {
            if (uid == 0)
            {
                lock (lockDataObj)
                {
                    try
                    {

                        foreach (var item in _MemberStreamInfo)
                        {
                            if (item.Value.streamInfo.streamName == streamName || item.Value.streamInfo.streamId == streamid)
                            {
                                item.Value.updateStreamInfo(streamName, streamid, bMute);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        DataCenter.logMsg(" 异常 updateMemberStreamInfo /uid={0},streamName={1},streamid={2},bMute={3}.=>{4}", uid, streamName, streamid, bMute, e.ToString());
                    }
                }
            }
            else
            {
                lock (lockDataObj)
                {
                    try
                    {
                        if (_MemberStreamInfo.ContainsKey(uid))
                        {
                            _MemberStreamInfo[uid].updateStreamInfo(streamName, streamid, bMute);
                        }
                    }
                    catch (Exception e)
                    {
                        DataCenter.logMsg(" 异常 updateMemberStreamInfo /uid={0},streamName={1},streamid={2},bMute={3}.=>{4}", uid, streamName, streamid, bMute, e.ToString());
                    }

                }
            }
        }

        /// <summary>
        /// Keeps the member's current mute flag. The uid must already be a key, even when it is 0,
        /// or the lookup throws and only a log line results.
        /// </summary>
        public void updateMemberStreamInfo(long uid, string streamName, long streamid)
        {
            lock (lockDataObj)
            {
                try
                {
                    updateMemberStreamInfo(uid, streamName, streamid, _MemberStreamInfo[uid].streamInfo.bMute);
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 updateMemberStreamInfo /uid={0},streamName={1},streamid={2}.=>{3}", uid, streamName, streamid, e.ToString());
                }
            }
        }

        public UserStreamInfo getStreamInfoByUid(long uid)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (_MemberStreamInfo.ContainsKey(uid))
                    {
                        return _MemberStreamInfo[uid].streamInfo;
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 getStreamInfoByUid /uid={0}.=>{1}", uid, e.ToString());
                }
            }
            return null;
        }

        /// <summary>
        /// 设置用户非活动状态
        /// </summary>
        /// <param name="bContentPresenter">true,所有用户清零；false，观众清零</param>
        public void setAllUserIsNoActive(bool bContentPresenter)
        {
            lock (lockDataObj)
            {
                try
                {
                    foreach (var item in _MemberStreamInfo)
                    {
                        if (!item.Value.isPresenter || (bContentPresenter && item.Value.isPresenter))
                        {
                            item.Value.SetUserIsActive(false);
                        }
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 setAllUserIsNoActive /bContentPresenter={0}.=>{1}", bContentPresenter, e.ToString());
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary itself, and callers using it after this returns are outside
        /// the lock.
        /// </summary>
        public Dictionary<long, UserStreamMamager> getAllUserStreamInfo()
        {
            lock (lockDataObj)
            {
                try
                {
                    return _MemberStreamInfo;
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 getAllUserStreamInfo /.=>{0}", e.ToString());
                }
            }
            return null;
        }

        /// <summary>
        /// Only the first member with this stream name changes; with no match, nothing happens.
        /// </summary>
        public void setStreamActiveByStreamName(string streamName, bool bActive)
        {
            lock (lockDataObj)
            {
                try
                {
                    //观众判断条件：寻找用户信息。如果找到了则将其状态置为true;否则不做操作。
                    foreach (var item in _MemberStreamInfo)
                    {
                        if (item.Value.streamInfo.streamName == streamName)
                        {
                            SetUserIsActive(item.Key, bActive);
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 setStreamActiveByStreamName /streamName={0},bActive={1},=>{2}", streamName, bActive, e.ToString());
                }
            }
        }

        /// <summary>
        /// Same as the name-based lookup, but matched on stream id.
        /// </summary>
        public void setStreamInfoByStreamId(long streamId, bool bActive)
        {
            lock (lockDataObj)
            {
                try
                {
                    foreach (var item in _MemberStreamInfo)
                    {
                        if (item.Value.streamInfo.streamId == streamId)
                        {
                            SetUserIsActive(item.Key, bActive);
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 setStreamActiveByStreamName /streamId={0},bActive={1},=>{2}", streamId, bActive, e.ToString());
                }
            }
        }

        /// <summary>
        /// Unknown uids count as inactive; for a member, its own check is called with a 5 ms wait.
        /// </summary>
        public bool isUserStreamActive(long uid, int timeOut = 5)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (_MemberStreamInfo.ContainsKey(uid))
                    {
                        return _MemberStreamInfo[uid].IsUserIsActive(5);
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 isUserStreamActive /uid={0},timeOut={1},=>{2}", uid, timeOut, e.ToString());
                }
                return false;
            }
        }

        public bool isKeepLiving(long uid)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (_MemberStreamInfo.ContainsKey(uid))
                    {
                        return _MemberStreamInfo[uid].isKeepLiving();
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 isKeepLiving /uid={0},=>{1}", uid, e.ToString());
                }
                return false;
            }
        }

        public bool UserIsPresenter(long uid)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (_MemberStreamInfo.ContainsKey(uid))
                    {
                        return _MemberStreamInfo[uid].isPresenter;
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 UserIsPresenter /uid={0},=>{1}", uid, e.ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the stored name and mute flag both already equal the given ones.
        /// For example, stored "a"/false against "a"/true gives false. An unknown uid also gives
        /// false.
        /// </summary>
        public bool checkNeedUpdate(long uid, string sStreamName, bool bMute)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (_MemberStreamInfo.ContainsKey(uid))
                    {
                        return (_MemberStreamInfo[uid].streamInfo.streamName == sStreamName && _MemberStreamInfo[uid].streamInfo.bMute == bMute) ? true : false;
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 checkNeedUpdate /uid={0},sStreamName={1},bMute={2} =>{3}", uid, sStreamName, bMute, e.ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// After the member changes state, activation also applies audio settings. For the local
        /// presenter, input mute is turned off (!state is false here); for anyone else, the stored
        /// mute flag is reapplied. Deactivation does nothing further.
        /// </summary>
        public void SetUserIsActive(long uid, bool state)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (_MemberStreamInfo.ContainsKey(uid))
                    {
                        _MemberStreamInfo[uid].SetUserIsActive(state);

                        //加入推流操作,自己发声后，再进行静音操作,只有推流后才可以执行静音操作
                        if (state)
                        {
                            if (_MemberStreamInfo[uid].isPresenter && uid == App.dataCenter.EvrParam.lUid)
                            {
                                App.dataCenter.mediaEngineProxy.SetInputMute(!state);
                            }
                            else
                            {
                                App.dataCenter.mediaEngineProxy.muteAudioByUid(uid, _MemberStreamInfo[uid].streamInfo.bMute);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 SetUserIsActive /uid={0},state={1},=>{2}", uid, state, e.ToString());
                }
            }
        }

        /// <summary>
        /// Does nothing unless the SDK is initialized. The local user is marked inactive first so
        /// its event is set. Keep-alive then starts and, if no running notification arrives after
        /// its first sleep, retries the push. The push itself goes out under the lock.
        /// </summary>
        public void pushStream()
        {            
            DataCenter.logMsg(" 准备推流。bSdkInitOk ={0},推流名：{1}", App.dataCenter.bSdkInitOk, App.dataCenter.pushStreamName);
            if (App.dataCenter.bSdkInitOk)
            {
                try
                {
                   SetUserIsActive(App.dataCenter.EvrParam.lUid, false);

                    lock (lockDataObj)
                    {
                        if (_MemberStreamInfo.ContainsKey(App.dataCenter.EvrParam.lUid))
                        {
                            _MemberStreamInfo[App.dataCenter.EvrParam.lUid].startKeepLiving();
                        }

                        App.dataCenter.business.pushStream(App.dataCenter.pushStreamName);
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 pushStream  =>{0}", e.ToString());
                }
            }
        }

        /// <summary>
        /// Splits the request. Users not yet tracked, or tracked without a running keep-alive, are
        /// collected for subscription. Users already kept alive only get their mute flag synced to
        /// the engine. The nick and name strings accumulate comma-separated for logging.
        /// </summary>
        public void subscritStream(List<UserStreamInfo> sInfo)
        {
            string sNick = "";
            string sStreamName = "";
            List<UserStreamInfo> s = new List<UserStreamInfo>();
            lock (lockDataObj)
            {
                try
                {
                    foreach (var item in sInfo)
                    {
                        sNick += item.nick + ",";
                        sStreamName += item.streamName + ",";
                        if (!_MemberStreamInfo.ContainsKey(item.lUid)||!_MemberStreamInfo[item.lUid].isKeepLiving())
                        {
                            s.Add(item);
                        }
                        else
						{
							DataCenter.logMsg(" 用户已在流管理中，不需要再添加。bSdkInitOk ={0},sNick={1},streamName={2}", App.dataCenter.bSdkInitOk, sNick, sStreamName);
                            if(_MemberStreamInfo[item.lUid].streamInfo.bMute != item.bMute)
                            {
                                _MemberStreamInfo[item.lUid].streamInfo.bMute = item.bMute;
                                App.dataCenter.mediaEngineProxy.muteAudioByUid(item.lUid, item.bMute);
                            }
						}
                    }
                    if (s.Count > 0)
                    {
                        DataCenter.logMsg(" 准备拉流。bSdkInitOk ={0},sNick={1},streamName={2}", App.dataCenter.bSdkInitOk, sNick, sStreamName);
                        // Without an initialized SDK, the collected streams are dropped, not
                        // queued.
                        if (App.dataCenter.bSdkInitOk)
                        {
                            foreach (var item in s)
                            {
                                // Each user is marked inactive before keep-alive starts, as in
                                // pushStream. Users who are not members are still subscribed but
                                // get no keep-alive.
                                SetUserIsActive(item.lUid, false);//视讯获取时，全修改为false了。
                                if(_MemberStreamInfo.ContainsKey(item.lUid))
                                {
                                    _MemberStreamInfo[item.lUid].startKeepLiving();
                                }
                            }

                            // One business call covers the whole batch.
                            App.dataCenter.business.subscritStream(s);
                        }
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 pushStream  =>{0}", e.ToString());
                }
            }
        }

        /// <summary>
        /// clear runs before removal so the member's loop stops and its stream closes. Removing the
        /// local user also empties pushStreamName.
        /// </summary>
        public void stopStream(long uid)
        {
            lock (lockDataObj)
            {
                try
                {
                    if(_MemberStreamInfo.ContainsKey(uid))
                    {
                        _MemberStreamInfo[uid].clear();
                        _MemberStreamInfo.Remove(uid);

                        if (uid == App.dataCenter.EvrParam.lUid)
                        {
                            App.dataCenter.pushStreamName = "";
                        }
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 stopStream /uid={0}  =>{1}", uid, e.ToString());
                }
            }
        }

        /// <summary>
        /// Always removes the first remaining key. Each stopStream call removes exactly that key,
        /// so the loop ends when the dictionary is empty.
        /// </summary>
        public void stopAllStream()
        {
            lock (lockDataObj)
            {
                try
                {
                    App.dataCenter.pushStreamName = "";
                    while (_MemberStreamInfo.Count > 0)
                    {
                        stopStream(_MemberStreamInfo.ElementAt(0).Key);
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 stopAllStream  =>{0}", e.ToString());
                }
            }
        }

        /// <summary>
        /// Unknown uids are ignored.
        /// </summary>
        public void SetUserVolumeValue(long lUid, int iVolume)
        {
            lock (lockDataObj)
            {
                try
                {
                    if (_MemberStreamInfo.ContainsKey(lUid))
                    {
                        _MemberStreamInfo[lUid].SetUserVolumeValue(iVolume);
                    }
                }
                catch (Exception e)
                {
                    DataCenter.logMsg(" 异常 stopAllStream  =>{0}", e.ToString());
                }
            }
        }
    }
}
