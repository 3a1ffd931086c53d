/*
 * Acts as the central network hub, built as a lazily created singleton. Its request methods
 * forward to delegates set from outside, and its push methods queue incoming messages for
 * background consumers. DoDataPush2 appends each message to a main queue and, while an anchor
 * handler is set, to an anchor queue; DoHomePageDataPush feeds a third queue. Three background
 * threads started in the constructor each drain one queue oldest-first and poll every 10 ms while
 * it is empty, raising the matching events outside the queue's lock. Room changes in WsRegGroup,
 * and an unregister message, clear queued pushes so stale data is not delivered afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenterix.MessageBus
{
    public partial class NetImpl
    {
        #region 单件

        private static NetImpl _impl = null;
        private static object LockInstance = new object();
        /// <summary>
        /// Double-checked lock: the outer null test skips locking once the instance exists, and the
        /// inner one stops two threads that both saw null from each building one. The private
        /// setter does nothing.
        /// </summary>
        public static NetImpl Impl
        {
            get
            {
                if (_impl == null)
                {
                    lock (LockInstance)
                    {
                        if (_impl == null)
                        {
                            _impl = new NetImpl();
                        }
                    }
                }
                return NetImpl._impl;
            }
            private set { }
        }


        public Login.LoginProxy                           loginProxy              { get; private set; } = new Login.LoginProxy();

        /// <summary>
        /// Mirrors the flag of the last registration message; false also empties the main queue.
        /// </summary>
        private bool bRegisterChannel;
        public CmdNet.TafRegister tafRegister { get; set; } = new CmdNet.TafRegister();


        /// <summary>
        /// Guards only the swap of the handler held in lastActionArgsPush; raising EventNewPush
        /// does not take this lock.
        /// </summary>
        private System.Threading.ReaderWriterLockSlim lockAgrsPush = new System.Threading.ReaderWriterLockSlim();
        /// <summary>
        /// The handler most recently attached to EventNewPush through SetArgsPush, kept so it can
        /// be detached on the next swap.
        /// </summary>
        private EventHandler<CmdNet.PushArgs> lastActionArgsPush;

        public event EventHandler<CmdNet.PushArgs> EventArgsPush;
        public event EventHandler<CmdNet.PushArgs> EventNewPush;

        // 锚点维度
        public Action<CmdNet.PushArgs> ActAnchorPush;
        /// <summary>
        /// DoDataPush2 fills the anchor queue only while ActAnchorPush is non-null, so setting null
        /// stops new anchor items from being queued.
        /// </summary>
        public void SetAnchorPush(Action<CmdNet.PushArgs> actCall)
        {
            try
            {
                ActAnchorPush = actCall;
            }
            catch { }
        }
        /// <summary>
        /// Keeps at most one handler on EventNewPush by removing the previous one before adding the
        /// new one, and passing null just detaches it. Returns true only when a different handler
        /// was installed. Passing the current handler, missing the write lock within 1000 ms, or an
        /// exception all return false.
        /// </summary>
        public bool SetArgsPush(EventHandler<CmdNet.PushArgs> args)
        {
            bool bSuc = false;
            try
            {
                if (lockAgrsPush.TryEnterWriteLock(1000))
                {
                    try
                    {
                        if (lastActionArgsPush != args)
                        {
                            if(lastActionArgsPush!=null)
                            {
                                EventNewPush -= lastActionArgsPush;
                            }
                            if (args != null)
                            {
                                EventNewPush += args;
                            }
                            lastActionArgsPush = args;

                            bSuc = true;
                        }
                    }
                    finally
                    {
                        lockAgrsPush.ExitWriteLock();
                    }

                }

            }
            catch { }
            return bSuc;
        }
        /// <summary>
        /// Used as a set of global group names; key and value are the same string.
        /// </summary>
        public Dictionary<string, string> dictGroup { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Main push queue, drained oldest-first by MainThreadDataPush; the list itself serves as
        /// its lock object.
        /// </summary>
        private List<CmdNet.PushArgs> vPushCache = new List<CmdNet.PushArgs>();
        /// <summary>
        /// Anchor queue, drained by AnchorThreadDataPush and filled only while ActAnchorPush is
        /// set.
        /// </summary>
        private List<CmdNet.PushArgs> vAnchorPushCache = new List<CmdNet.PushArgs>();
        /// <summary>
        /// Positive message ids already delivered by the main consumer, used to drop repeats; the
        /// values are unused placeholders.
        /// </summary>
        private Dictionary<long, int> dictMsgMap = new Dictionary<long, int>();

        #endregion

        /// <summary>
        /// Private, so only Impl creates it; the registration handler is attached before the
        /// consumer threads start.
        /// </summary>
        private NetImpl()
        {
            try
            {
                CommImpl.Impl.Register(typeof(CmdNet.TafRegister), (obj) =>
                {
                    try
                    {
                        CmdNet.TafRegister reg = obj as CmdNet.TafRegister;
                        if (reg == null)
                        {
                            return;
                        }
                        // A message with the unregistered flag resets tafRegister to a fresh
                        // default object instead of keeping the incoming one.
                        if (reg.bRegister == false)
                        {
                            tafRegister = new CmdNet.TafRegister();
                        }
                        else
                        {
                            tafRegister = reg;
                        }
                        bRegisterChannel = reg.bRegister;
                        if (bRegisterChannel == false)
                        {
                            lock (vPushCache)
                            {
                                vPushCache.Clear();// 清除现有的数据
                            }
                        }


                    }
                    catch { }
                });
                // Each consumer runs on its own background thread with an endless loop, so these
                // threads do not keep the process alive when it exits.
                System.Threading.Thread pthread = new System.Threading.Thread(() =>
                {
                    MainThreadDataPush();
                });
                pthread.IsBackground = true;
                pthread.Start();
                // home page data push 
                System.Threading.Thread th = new System.Threading.Thread(() => 
                {
                    DoHandleHomePageDataPush();
                });
                th.IsBackground = true;
                th.Start();


                System.Threading.Thread pthread2 = new System.Threading.Thread(() =>
                {
                    AnchorThreadDataPush();
                });
                pthread2.IsBackground = true;
                pthread2.Start();
            }
            catch
            {

            }
        }
        #region websocket


        //登录websocket, 重新注册直播间广播
        List<string> vRegGroup;
        /// <summary>
        /// Used as a flag that never holds the actual pid: 1 while a group set is registered
        /// through WsRegGroup, 0 otherwise.
        /// </summary>
        long lLastRegPid = 0;
        /// <summary>
        /// Invoked with register-or-unregister, the group names and a completion callback, which is
        /// null when old groups are dropped during a re-register.
        /// </summary>
        public Action<bool, List<string>, Action<bool, int, List<string>, List<string>>> ActWsRegGroup { get; set; }
        public Action<bool, List<string>> ActWsRegGlobalGroup { get; set; }

        public Action<bool, List<string>> ActWsRegP2PGroup { get; set; }//IM登录

        //单个组加入退出，一般用来订阅房间在线房间在线列表，炫灯
        public Action<long, KeyValuePair<long, long>, bool, string> ActWsUserEvent { get; set; }
        /// <summary>
        /// Packs tid and sid into one key/value pair and forwards it to ActWsUserEvent; nothing
        /// happens while that is unset.
        /// </summary>
        public void WsUserEvent(long pid, long tid, long sid, bool bIn, string sTrace)
        {
            try
            {
                ActWsUserEvent?.Invoke(pid, new KeyValuePair<long, long>(tid, sid), bIn, sTrace);
            }
            catch
            {

            }
        }

        //注册直播和App聊天
        public void WsRegLiveAndChat(long pid, bool bReg, Action<bool, int, List<string>, List<string>> act)
        {
            try
            {
                if (bReg)
                {

                    // For example, pid 123 registers the groups "live:123" and "chat:123".
                    List<string> groupName = new List<string>() { string.Format("live:{0}", pid), string.Format("chat:{0}", pid) };
                    WsRegGroup(groupName, bReg, act);
                }
                else
                {
                    // Unregistering ignores pid; WsRegGroup drops whatever group set it registered
                    // last.
                    WsRegGroup(null, false, act);
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Tick time of the last queue-size log line, used to throttle DoDataPush2 logging.
        /// </summary>
        long lLogLastTime = 0;
        /// <summary>
        /// Uri of the last item each consumer dequeued; written by the consumer threads and read
        /// only for the periodic log line.
        /// </summary>
        long lastMainUri = 0;
        long lastAnchorUri = 0;
        /// <summary>
        /// Number of items each consumer has dequeued so far, reported only in the log line.
        /// </summary>
        private long lMainSeqNumber;
        private long lAnchorSeqNumber;
        //appWS注册广播
        public void WsRegGroup(List<string> vGroup, bool bReg, Action<bool,int, List<string>, List<string>> act)
        {
            try
            {

                if (bReg)
                {
                    // Registering first unregisters any previous set without a callback, waits 8
                    // ms and clears both queues, so pushes from the old groups still queued are
                    // dropped before the new groups are registered.
                    if (lLastRegPid != 0)
                    {
                        if (vRegGroup != null && vRegGroup.Count > 0)
                        {
                            ActWsRegGroup?.Invoke(false, vRegGroup,null);
                            System.Threading.Thread.Sleep(8);
                            lLastRegPid = 0;
                            vRegGroup = null;
                            lock (vPushCache)
                            {
                                vPushCache.Clear();
                            }
                            lock (vAnchorPushCache)
                            {
                                vAnchorPushCache.Clear();
                            }
                        }
                    }
                    // The new set is stored even when vGroup is null or empty.
                    lLastRegPid = 1;
                    vRegGroup = vGroup;
                    ActWsRegGroup?.Invoke(true, vRegGroup, act);//注册新房间
                }
                else if (lLastRegPid !=0 || (vRegGroup!=null && vRegGroup.Count>0))
                {//退房清群
                    // Passes the caller's callback, then resets the state and clears both queues;
                    // an unregister with nothing registered does nothing at all.
                    ActWsRegGroup?.Invoke(false, vRegGroup, act);
                    System.Threading.Thread.Sleep(8);
                    lLastRegPid = 0;
                    vRegGroup = null;
                    lock(vPushCache)
                    {
                        vPushCache.Clear();
                    }
                    lock(vAnchorPushCache)
                    {
                        vAnchorPushCache.Clear();
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Registers each name at most once: a repeat register returns early and unregistering an
        /// unknown name is ignored, so ActWsRegGlobalGroup only sees real changes.
        /// </summary>
        public void WsRegGlobalGroup(string sGroup,bool bReg)
        {
            try
            {
                if(bReg)
                {
                    if(dictGroup.ContainsKey(sGroup))
                    {
                        return;
                    }
                    dictGroup.Add(sGroup, sGroup);
                    ActWsRegGlobalGroup?.Invoke(true, new List<string> { sGroup });
                   
                }
                else
                {
                    if(dictGroup.ContainsKey(sGroup))
                    {
                        dictGroup.Remove(sGroup);
                        ActWsRegGlobalGroup?.Invoke(false, new List<string> { sGroup });
                    }
                   
                }

            }
            catch
            {

            }
        }
        //IM注册广播
        public void WsRegP2PGroup(List<string> vGroup, bool bReg)
        {
            try
            {
                // Forwarded unchanged, with none of the bookkeeping done for room and global
                // groups.
                ActWsRegP2PGroup?.Invoke(bReg, vGroup);
            }
            catch
            {

            }
        }


        /// <summary>
        /// Producer for the main and anchor queues; one PushArgs object is shared by both queues.
        /// </summary>
        public void DoDataPush2(long uri, List<byte> data, long msgId)//兼容新旧
        {
            try
            {
                CmdNet.PushArgs args = new CmdNet.PushArgs()
                {
                    lUri = uri,
                    vData = data,
                    lMsgId = msgId
                };

                bool bLog = false;
                string strLog = "";
                // A tick is 100 ns, so 3000 * 10000 ticks is 3 seconds; a size line is logged at
                // most once every 3 seconds.
                if (System.DateTime.Now.Ticks - lLogLastTime > 3000 * 10000)
                {
                    bLog = true;
                    lLogLastTime = System.DateTime.Now.Ticks;
                }

                lock (vPushCache)
                {
                    // Overflow trim: above 20000 items, the 5000 items after the first 10 are
                    // dropped, so 20001 items become 15001 with the oldest 10 kept. The new item
                    // is still appended afterwards.
                    if (vPushCache.Count > 20000)
                    {
                        vPushCache.RemoveRange(10, 5000);
                        strLog += "vCache oversize! ";
                    }
                    vPushCache.Add(args);
                    if(bLog)
                    {
                        strLog += string.Format("#vCache size={0}, seq={1}, lUri={2}", vPushCache.Count, this.lMainSeqNumber,this.lastMainUri);
                    }
                    
                }

                if (ActAnchorPush != null)
                {
                    lock (vAnchorPushCache)
                    {
                        // Same trim as the main queue, with a 30000-item limit.
                        if (vAnchorPushCache.Count > 30000)
                        {
                            vAnchorPushCache.RemoveRange(10, 5000);
                            strLog += "vAnchorPushCache over size! ";
                        }
                        vAnchorPushCache.Add(args);
                        if(bLog)
                        {
                            strLog += string.Format("#vACache size={0}, seq={1}, lUri={2}", vAnchorPushCache.Count, this.lAnchorSeqNumber,this.lastAnchorUri);
                        }
                    }
                }

                // Posts one combined log line, and only when a trim or a periodic size line was
                // recorded.
                if (strLog.Length > 0)
                {
                    var _message_log = new CmdLog.TafLog(strLog);
                    CommImpl.Impl.PostMessage(_message_log);
                }
            }
            catch (Exception e)
            {
                var _message_log = new CmdLog.TafLog(e.Message);
                CommImpl.Impl.PostMessage(_message_log);
            }
        }
        /// <summary>
        /// Anchor consumer. The Count test outside the lock only avoids locking an empty queue; the
        /// test inside the lock decides. The item is handed to ActAnchorPush outside the lock, and
        /// an exception from the handler is logged and ends this thread.
        /// </summary>
        void AnchorThreadDataPush()
        {
            try
            {
                while(true)
                {
                    CmdNet.PushArgs args = null;
                    if(vAnchorPushCache.Count>0)
                    {
                        lock(vAnchorPushCache)
                        {
                            if(vAnchorPushCache.Count>0)
                            {
                                // Remove finds the first matching reference, so together with
                                // First() it takes the front item.
                                args = vAnchorPushCache.First();
                                vAnchorPushCache.Remove(args);
                                this.lAnchorSeqNumber++;
                                if (args != null)
                                {
                                    this.lastAnchorUri = args.lUri;
                                }
                            }
                        }
                    }
                    if(args!=null)
                    {
                        ActAnchorPush?.Invoke(args);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(10);
                    }

                }
               
            }
            catch(Exception ex)
            {
                var _message_log = new CmdLog.TafLog(ex.Message);
                CommImpl.Impl.PostMessage(_message_log);
            }
        }


      /// <summary>
      /// Main consumer: dequeues the same way as the anchor loop, then drops items whose positive
      /// message id was already seen. For each delivered item, EventNewPush fires before
      /// EventArgsPush, and an exception from a handler is logged and ends this thread.
      /// </summary>
      void MainThreadDataPush()
        {
            try
            {
                while (true)
                {
                    CmdNet.PushArgs args = null;
                    if (vPushCache.Count > 0)
                    {

                        lock (vPushCache)
                        {
                            if (vPushCache.Count > 0)
                            {
                                args = vPushCache.First();
                                vPushCache.Remove(args);
                                this.lMainSeqNumber ++;
                                if (args != null)
                                {
                                    this.lastMainUri = args.lUri;
                                }
                            }
                        }
                    }
                    if (args != null)
                    {
                        bool bNeedProcess = true;
                        // Ids of 0 or less skip the duplicate check and are always delivered.
                        if (args.lMsgId > 0)
                        {
                            lock (dictMsgMap)
                            {
                                if (dictMsgMap.ContainsKey(args.lMsgId))
                                {
                                    bNeedProcess = false;
                                }
                                else
                                {
                                    dictMsgMap.Add(args.lMsgId, 0);
                                }
                                // The id map is cleared once it reaches 10000 entries, so an id
                                // seen before the clear is delivered again if it repeats
                                // afterwards.
                                if (dictMsgMap.Count >= 10000)
                                {
                                    dictMsgMap.Clear();
                                }
                            }
                        }
                        if (bNeedProcess)
                        {
                            EventNewPush?.Invoke(this, args);
                            EventArgsPush?.Invoke(this, args);
                        }
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(10);
                    }


                }

            }
            catch (Exception e)
            {
                var _message_log = new CmdLog.TafLog(e.Message);
                CommImpl.Impl.PostMessage(_message_log);
            }
            
        }
        #endregion


        #region http网络请求
        public Action<CmdNet.TafReq> TafReqAction { get; set; }
        public Action<List<byte>> TafQualityReportAction { get; set; }
        /// <summary>
        /// Forwards to TafReqAction if set, discarding any exception; the transport is whatever the
        /// delegate's owner supplies.
        /// </summary>
        public void NetRequest(CmdNet.TafReq args)
        {
            try
            {
                TafReqAction?.Invoke(args);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same pass-through for quality reports via TafQualityReportAction.
        /// </summary>
        public void ReportQuality(List<byte> vData)
        {
            try
            {
                TafQualityReportAction?.Invoke(vData);
            }
            catch (Exception)
            {
            }

        }
        public Action<CmdNet.HttpGetReq> HttpGetReqAction { get; set; }

        /// <summary>
        /// Same pass-through for HTTP GET requests via HttpGetReqAction.
        /// </summary>
        public void HttpGetRequest(CmdNet.HttpGetReq args)
        {
            try
            {
                HttpGetReqAction?.Invoke(args);
            }
            catch (Exception)
            {
            }
        }

        public Action<CmdNet.ReqDynamicConfig> DynamicCfgAction { get; set; }
        /// <summary>
        /// Used by ExperimentInfo's request; with DynamicCfgAction unset the request is dropped and
        /// its callback never runs.
        /// </summary>
        public void GetDynamicConfig(CmdNet.ReqDynamicConfig condition)
        {
            try
            {
                DynamicCfgAction?.Invoke(condition);
            }
            catch (Exception)
            {
            }

        }

		public bool bNetReqTimeoutFlag { get; set; }

        public Func<bool> IsTestAction { get; set; }


        /// <summary>
        /// False when no test check is set.
        /// </summary>
        public bool IsTestEnviroment()
        {
            return IsTestAction != null && IsTestAction();
        }

        public Func<bool> WSStateAction { get; set; }
        /// <summary>
        /// False when WSStateAction is unset or throws.
        /// </summary>
        public bool IsWSConnected()
        {
            try
            {
                if(WSStateAction!=null)
                {
                    return WSStateAction();
                }
            }
            catch
            {

            }
            return false;
        }
        public event EventHandler<CmdNet.PushArgs> EventHomePageArgsPush;

        List<CmdNet.PushArgs> vHomePagePushCache = new List<CmdNet.PushArgs>();

        /// <summary>
        /// Home-page producer with no duplicate check; the message id keeps its default. Above
        /// 30000 items it drops the 3000 after the first 10 before appending.
        /// </summary>
        public void DoHomePageDataPush(long lUri, List<byte> vData)
        {
            try
            {
                lock (vHomePagePushCache)
                {
                    if (vHomePagePushCache.Count > 30000)
                    {
                        vHomePagePushCache.RemoveRange(10, 3000);
                    }
                    vHomePagePushCache.Add(new CmdNet.PushArgs()
                    {
                        lUri = lUri,
                        vData = vData,
                    });

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Home-page consumer: unlike the other loops it always takes the lock to test the queue,
        /// then raises the event outside it. DoHomePagePush catches handler exceptions itself, so a
        /// failing handler does not end this thread.
        /// </summary>
        void DoHandleHomePageDataPush()
        {
            try
            {
                while (true)
                {
                    CmdNet.PushArgs args = null;

                    lock (vHomePagePushCache)
                    {
                        if (vHomePagePushCache.Count > 0)
                        {
                            args = vHomePagePushCache.First();
                            vHomePagePushCache.Remove(args);
                        }
                    }
                    if (args != null)
                    {
                        DoHomePagePush(args);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(10);
                    }


                }

            }
            catch (Exception e)
            {
                var _message_log = new CmdLog.TafLog(e.Message);
                CommImpl.Impl.PostMessage(_message_log);
            }
        }

        

        void DoHomePagePush(CmdNet.PushArgs args)
        {
            try
            {
                if (args == null)
                {
                    return;
                }

                EventHomePageArgsPush?.Invoke(this, args);

            }
            catch (Exception e)
            {
                var _message_log = new CmdLog.TafLog(e.Message);
                CommImpl.Impl.PostMessage(_message_log);
            }
        }
        #endregion
    }
}
