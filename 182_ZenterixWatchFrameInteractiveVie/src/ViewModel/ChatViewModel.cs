/*
 * Turns decoded live-room notices (chat, gifts, gift combos, noble entries, TV barrages,
 * lotteries, broadcasts, emoticons, room entries) into PublicMessage objects and queues them in
 * per-kind caches, each guarded by a lock on the cache itself. Two timers drain those caches:
 * msgInsertTimer moves at most seven items per tick into the view-bound vPublicMsg on the
 * dispatcher, and floatTimer paces the floating entry slot and the level 4–6 noble slot.
 * DoStart(true) must run before anything reaches the view; DoStart(false) stops both timers and
 * empties every cache. Chat text is padded with spaces sized from badge, nickname and pendant
 * pixel widths, and diamond-fan grant and revoke requests are sent and answered here.
 */
using Wup;
using Wup.Jce;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWin;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.FansView;
using Zenterix.WatchFrame.InteractiveView.ActivityFunc;
using Zenterix.WatchFrame.InteractiveView.Effect;
using Zenterix.WatchFrame.InteractiveView.Ui;
using Zenterix.WatchFrame.InteractiveView.RoomManager;
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Timers;
using System.Net;
using System.IO;
using System.Collections.ObjectModel;
using Zenterix.WatchFrame.InteractiveView.Model;
using Zenterix.Converter;
using Zenterix.Converter.Interface;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    /// <summary>
    /// One shared instance, reached through Instance(). It also serves as the download delegate of
    /// CustomPendantMgr, so pendant images that finish downloading come back through
    /// OnDownloadSuccess and trigger a relayout of the message that asked for them.
    /// </summary>
    public class ChatViewModel : GalaSoft.MvvmLight.ViewModelBase, ICustomPendantDownloadDelegate
    {
        /// <summary>
        /// Created lazily on the first call to Instance(); the constructor is private, so there is
        /// no other way to build one.
        /// </summary>
        private static ChatViewModel _instance = null;
        private static object LockInstance = new object();
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock on every later call, and the
        /// inner test stops two threads that both saw null from each building an instance and
        /// wiring a second set of handlers.
        /// </summary>
        public static ChatViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new ChatViewModel();
                    }
                }
            }

            return _instance;
        }

        private  bool _bAutoScrollToEnd = true;
        public bool bAutoScrollToEnd
        {
            get { return _bAutoScrollToEnd; }
            set { Set("bAutoScrollToEnd", ref _bAutoScrollToEnd, value); }
        }

        /// <summary>
        /// Set true by HandleGameAdvertisement. It is set false when the room is left, when the
        /// same activity reports status -1, or after a click on an ad whose AdvClicked is 1.
        /// </summary>
        private bool _showGameAdv = false;

        public bool ShowGameAdv
        {
            get { return _showGameAdv; }
            set { Set("ShowGameAdv", ref _showGameAdv, value); }
        }

        /// <summary>
        /// Replaced as a whole on the UI thread by HandleGameAdvertisement; GameAdvCmd and the
        /// status -1 check read its fields.
        /// </summary>
        private GameAdvModel _gameAdv = new GameAdvModel();
        public GameAdvModel GameAdv
        {
            get { return _gameAdv; }
            set { Set("GameAdv", ref _gameAdv, value); }
        }
        
        /// <summary>
        /// Runs once, from Instance(). It subscribes to room-manager notices, hands the
        /// self-message hook to the center, registers the bus handlers and the logout handler, and
        /// sets this object as pendant download delegate. The timers are only created and given
        /// intervals here; nothing flows to the view until DoStart(true) starts them. An exception
        /// is swallowed, so the steps after a failing one stay unwired.
        /// </summary>
        private ChatViewModel()
        {
            try
            {
                RoomMgrViewModel.Instance().RoomMgrNoticeEvent += ChatViewModel_RoomMgrNoticeEvent;

                // DoAddMessageNotice is also reachable through ActInsertMySelfMsg. Notices given
                // there skip the uid and guid echo check that OnCallMessageNotice applies to
                // notices from the network.
                global::MsgBus.CenterInfo.Instance().ActInsertMySelfMsg = DoAddMessageNotice;

                _initAction();         

                InitializeLoginProxy();

                Zenterix.WatchFrame.InteractiveView.Model.CustomPendantMgr.Instance().SetDownloadDelegate(this);

                // Timer callbacks run on thread-pool threads, which is why every cache they touch
                // is locked and every bound property is set through the dispatcher. 120 ms is only
                // the first interval; OnMsgInsertElapsed switches between 100 and 140 ms after
                // each batch.
                msgInsertTimer = new System.Timers.Timer();
                msgInsertTimer.Interval = 120;
                msgInsertTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnMsgInsertElapsed);

                // 240 ms is only the polling rate. The spacing the user sees comes from the 0.8 s
                // and 2 s tick gaps checked inside OnFloatElapsed.
                floatTimer = new System.Timers.Timer();
                floatTimer.Interval = 240;
                floatTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnFloatElapsed);
            }
            catch
            {
            }
        }

        /// <summary>
        /// True until _DoRunActivity has passed a room enter to a manager that was set. It stays
        /// true when a room is entered before SetActivityManger is called, which callers can detect
        /// through IsUnInitActivity.
        /// </summary>
        public bool _unInitActivity = true;
        public bool IsUnInitActivity()
        {
            return _unInitActivity;
        }

        /// <summary>
        /// Set from outside through SetActivityManger; room enter and leave reach it only through
        /// _DoRunActivity.
        /// </summary>
        private ActivityMangerFunc activityMgr = null;
        public void SetActivityManger(ActivityMangerFunc mgr)
        {
            activityMgr = mgr;
        }

        /// <summary>
        /// Forwards room enter (true) or leave (false) to the activity manager. An enter with no
        /// manager marks the activity uninitialized and returns without running anything. A leave
        /// with no manager is ignored.
        /// </summary>
        private void _DoRunActivity(bool bRun)
        {
            if (bRun)
            {
                if (activityMgr == null)
                {
                    _unInitActivity = true;
                    return;
                }

                _unInitActivity = false;
                activityMgr.DoRunActivity(bRun);
            }
            else
            {
                if (activityMgr != null)
                {
                    activityMgr.DoRunActivity(bRun);
                }
            }
        }

        /// <summary>
        /// Reset to false on every DoStart(true).
        /// </summary>
        private bool _bShowMore = false;
        public bool bShowMore
        {
            get { return _bShowMore; }
            set { Set("bShowMore", ref _bShowMore, value); }
        }

        /// <summary>
        /// True while the level 4–6 noble slot is cycling through vNobel3Cache. OnFloatElapsed sets
        /// it with the first message and clears it once the cache is found empty at a 2 s step.
        /// </summary>
        private bool _bHasNobel3Msg = false;
        public bool bHasNobel3Msg
        {
            get { return _bHasNobel3Msg; }
            set { Set("bHasNobel3Msg", ref _bHasNobel3Msg, value); }
        }

        /// <summary>
        /// Message currently shown in the level 4–6 noble slot; only assigned on the UI thread.
        /// </summary>
        private PublicMessage _nobel3SendMsg = new PublicMessage();
        public PublicMessage Nobel3SendMsg
        {
            get { return _nobel3SendMsg; }
            set { Set("Nobel3SendMsg", ref _nobel3SendMsg, value); }
        }

        /// <summary>
        /// True while the floating entry slot is showing a series. While it is set, OnFloatElapsed
        /// takes the next entry every 0.8 s instead of deciding whether to start a series.
        /// </summary>
        private bool _bHasFloatNobelEnterItem = false;
        public bool bHasFloatNobelEnterItem
        {
            get { return _bHasFloatNobelEnterItem; }
            set { Set("bHasFloatNobelEnterItem", ref _bHasFloatNobelEnterItem, value); }
        }
        /// <summary>
        /// Entry currently shown in the floating slot; only assigned on the UI thread.
        /// </summary>
        private PublicMessage _FloatNobelEnterMsg = new PublicMessage();
        public PublicMessage FloatNobelEnterMsg
        {
            get { return _FloatNobelEnterMsg; }
            set { Set("FloatNobelEnterMsg", ref _FloatNobelEnterMsg, value); }
        }

        /// <summary>
        /// Last entry handed to the floating slot. When the series ends it is copied into
        /// vPropCache, so it also ends up as a chat line, and then cleared so it is added only
        /// once.
        /// </summary>
        private PublicMessage _lastFloatEnterMsg = null;
        /// <summary>
        /// DateTime ticks of the last accepted TV barrage, used by the 0.1 s throttle in OnCallTV.
        /// </summary>
        long lLastTVTime = 0;

        //插入消息的定时器
        System.Timers.Timer msgInsertTimer;
        System.Timers.Timer floatTimer;

        /// <summary>
        /// Other users' chat lines, room-manager notices and new-noble notices. Chat and
        /// room-manager adds drop the oldest 25 when more than 50 are queued.
        /// </summary>
        List<PublicMessage> vMsgCache = new List<PublicMessage>();
        /// <summary>
        /// Chat lines of noble level 4–6 senders; the same objects also sit in vMsgCache. When more
        /// than 30 are queued, the oldest 15 are dropped before the add.
        /// </summary>
        List<PublicMessage> vNobel3Cache = new List<PublicMessage>();
        /// <summary>
        /// Single gifts, lottery results, and floating entries that end up as chat lines. Only
        /// OnCallPropNotice trims it, dropping the oldest 20 once it passes 100.
        /// </summary>
        List<PublicMessage> vPropCache = new List<PublicMessage>();
        /// <summary>
        /// Gift combos keyed by sender uid, then by the per-group item count. An entry is emitted
        /// only after 3 s with no update, so a running combo appears once, with the largest total
        /// seen.
        /// </summary>
        Dictionary<long, Dictionary<int, PublicMessage>> dictPropCache = new Dictionary<long, Dictionary<int, PublicMessage>>();
        /// <summary>
        /// Other users' noble entries for the floating slot. When more than 20 are queued, the
        /// oldest 10 are dropped.
        /// </summary>
        List<PublicMessage> vNobelCache = new List<PublicMessage>();
        /// <summary>
        /// Treasure lottery results of other users. When more than 30 are queued, the oldest 15 are
        /// dropped.
        /// </summary>
        List<PublicMessage> vBroadCastCache = new List<PublicMessage>();
        /// <summary>
        /// Other users' TV barrages. When more than 20 are queued, the oldest 10 are dropped.
        /// </summary>
        List<PublicMessage> vTVCache = new List<PublicMessage>();
        /// <summary>
        /// Audio-room entries. The floating slot falls back to these once vNobelCache is empty.
        /// When more than 100 are queued, the oldest 40 are dropped.
        /// </summary>
        List<PublicMessage> vJiaoYouCache = new List<PublicMessage>();
        List<PublicMessage> vQQVipEntryCatch = new List<PublicMessage>();       // vip手Q进入直播间缓存
        /// <summary>
        /// Dynamic emoticon messages. When more than 30 are queued, the oldest 15 are dropped, and
        /// only one is taken per insert tick.
        /// </summary>
        List<PublicMessage> vEmoticonCache = new List<PublicMessage>();
        /// <summary>
        /// Items of the current user plus the system notice. They are drained first on each tick,
        /// up to three, and this cache has no size cap.
        /// </summary>
        List<PublicMessage> vSpecialCache = new List<PublicMessage>();

        /// <summary>
        /// DateTime tick stamps of the last floating-entry pick and of the last noble-slot change;
        /// one tick is 100 ns.
        /// </summary>
        long lastNobelFloatTime = 0;
        long lastNobel3MsgTime = 0;
        /// <summary>
        /// Invoked on the UI thread after each batch is added, so the view can scroll to the newest
        /// line.
        /// </summary>
        public Action ActScrollToEnd
        {
            get;
            set;
        }

        //开始和停止
        internal void DoStart(bool bStart)
        {
            // Each timer start is guarded by Enabled, so a second DoStart(true) does not restart a
            // running timer. The system notice is queued and the ad request is sent on every
            // start.
            try
            {
                if (bStart)
                {
                    if (!msgInsertTimer.Enabled)
                    {
                        msgInsertTimer.Start();
                    }

                    if (!floatTimer.Enabled)
                    {
                        floatTimer.Start();
                    }

                    InsertSystemMessage(); //系统消息

                    ReqGetGameAd();
                    bShowMore = false;
                }
                else
                {
                    //停消息插入的定时器
                    if (msgInsertTimer.Enabled)
                    {
                        msgInsertTimer.Stop();
                    }
                    if (floatTimer.Enabled)
                    {
                        floatTimer.Stop();
                    }

                    // Each cache is cleared under the same lock its producers and the timer
                    // callbacks take, so a tick in progress sees either the full list or the empty
                    // one.
                    lock (dictPropCache)
                    {
                        dictPropCache.Clear();
                    }
                    lock (vNobel3Cache)
                    {
                        vNobel3Cache.Clear();
                    }
                    lock (vPropCache)
                    {
                        vPropCache.Clear();
                    }
                    lock (vNobelCache)
                    {
                        vNobelCache.Clear();
                    }
                    lock (vTVCache)
                    {
                        vTVCache.Clear();
                    }
                    lock (vBroadCastCache)
                    {
                        vBroadCastCache.Clear();
                    }
                    lock (vJiaoYouCache)
                    {
                        vJiaoYouCache.Clear();
                    }
                    lock (vQQVipEntryCatch)
                    {
                        vQQVipEntryCatch.Clear();
                    }
                    lock (vEmoticonCache)
                    {
                        vEmoticonCache.Clear();
                    }
                    lock (vSpecialCache)
                    {
                        vSpecialCache.Clear();
                    }
                    lock (vMsgCache)
                    {
                        vMsgCache.Clear();
                    }
                    // Resetting these flags and the last float entry makes the next room start
                    // both floating displays from their idle branches in OnFloatElapsed.
                    bHasFloatNobelEnterItem = false;
                    bHasNobel3Msg = false;
                    ShowGameAdv = false;
                    _lastFloatEnterMsg = null;
                    // vPublicMsg is bound to the view, so it is cleared through the dispatcher.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            vPublicMsg.Clear();
                        }
                        catch (Exception)
                        {
                        }
                    });
                    // Banner views are cleared only when chat gifts are not filtered; effect views
                    // only when gift effects and noble entries are not both filtered.
                    if (!global::MsgBus.CenterInfo.Instance().bFilterChatGift)
                    {
                        BannerFlyoutViewModel.Instance().CleanAll();
                    }

                    if (!global::MsgBus.CenterInfo.Instance().bFilterChatGiftEffect || !global::MsgBus.CenterInfo.Instance().bFilterChatNoble)
                    {
                        EffectViewModel.Instance().CleanAll();
                    }

                    FansImpl.DoStart(bStart);  //离开房间关闭飘窗
                }
            }
            catch
            {
            }

        }
        //浮动消息插入
        private void OnFloatElapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps a slow tick from overlapping the next one; the timer is started
            // again at the end.
            floatTimer.Stop();
            // The entry part runs only when more than 0.8 s have passed since the last pick
            // (80*100*1000 = 8,000,000 ticks of 100 ns), whatever the 240 ms poll rate.
            PublicMessage argsEnter = null;
            //贵族厅一
            if (DateTime.Now.Ticks - lastNobelFloatTime > 80 * 100 * 1000)
            {
                // Series already showing: take the next noble entry, else the next audio-room
                // entry. When both caches are empty the flag drops, and the next tick takes the
                // idle branch, which moves the last shown entry into the chat list.
                if (bHasFloatNobelEnterItem)
                {
                    lock (vNobelCache)
                    {
                        if (vNobelCache.Count > 0)
                        {
                            // ElementAtOrDefault(0) followed by Remove takes the oldest item,
                            // because Remove deletes the first equal element, which is the one
                            // just read.
                            argsEnter = vNobelCache.ElementAtOrDefault(0);
                            vNobelCache.Remove(argsEnter);
                            lastNobelFloatTime = DateTime.Now.Ticks;
                        }
                    }
                    //当贵族消息发完后拿有贵族色彩的进场座驾消息
                    if (argsEnter == null)
                    {
                        lock (vJiaoYouCache)
                        {
                            if (vJiaoYouCache.Count > 0)
                            {
                                argsEnter = vJiaoYouCache.ElementAtOrDefault(0);
                                vJiaoYouCache.Remove(argsEnter);
                                lastNobelFloatTime = DateTime.Now.Ticks;
                            }
                            else
                            {
                                bHasFloatNobelEnterItem = false;
                            }
                        }
                    }

                    // A filtered entry is still taken from its cache, just not shown.
                    if (argsEnter != null && !global::MsgBus.CenterInfo.Instance().bFilterChatNoble)
                    {
                        _lastFloatEnterMsg = argsEnter;
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            FloatNobelEnterMsg = argsEnter;
                        });
                    }
                }
                else
                {
                    // Idle branch: an entry starts a floating series only if another is queued
                    // behind it in the same cache (bShowWill). A lone entry goes to vPropCache and
                    // appears as a chat line. Example: vNobelCache holds 2 → the first is shown
                    // and the flag set; it holds 1 → that entry becomes a chat line.
                    bool bShowWill = false;
                    lock (vNobelCache)
                    {
                        if (vNobelCache.Count > 0)
                        {
                            bShowWill = vNobelCache.Count > 1 ? true : false;
                            argsEnter = vNobelCache.ElementAtOrDefault(0);
                            vNobelCache.Remove(argsEnter);
                            lastNobelFloatTime = DateTime.Now.Ticks;
                        }
                    }
                    if (argsEnter == null)
                    {
                        lock (vJiaoYouCache)
                        {
                            if (vJiaoYouCache.Count > 0)
                            {
                                bShowWill = vJiaoYouCache.Count > 1 ? true : false;
                                argsEnter = vJiaoYouCache.ElementAtOrDefault(0);
                                vJiaoYouCache.Remove(argsEnter);
                                lastNobelFloatTime = DateTime.Now.Ticks;
                            }
                        }
                    }
                    if (!global::MsgBus.CenterInfo.Instance().bFilterChatNoble)
                    {
                        if (argsEnter != null)
                        {
                            if (bShowWill)
                            {
                                _lastFloatEnterMsg = argsEnter;
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    FloatNobelEnterMsg = argsEnter;
                                    bHasFloatNobelEnterItem = true;
                                });
                            }
                            else
                            {
                                lock (vPropCache)
                                {
                                    vPropCache.Add(argsEnter);
                                }
                            }
                        }
                        else
                        {
                            // No new entry: the one last shown in the floating slot goes to the
                            // chat list and is forgotten.
                            if (_lastFloatEnterMsg != null)
                            {
                                lock (vPropCache)
                                {
                                    vPropCache.Add(_lastFloatEnterMsg);
                                    _lastFloatEnterMsg = null;
                                }
                            }
                        }
                    }
                }
            }

            // While the level 4–6 slot is active, the shown message is replaced at most every 2 s
            // (200*100*1000 ticks). Finding the cache empty at a step ends the cycle.
            if (bHasNobel3Msg)
            {
                if (DateTime.Now.Ticks - lastNobel3MsgTime > 200 * 100 * 1000)
                {
                    PublicMessage args = null;
                    lock (vNobel3Cache)
                    {
                        if (vNobel3Cache.Count == 0)
                        {
                            bHasNobel3Msg = false;
                        }
                        else
                        {
                            args = vNobel3Cache.ElementAtOrDefault(0);
                            vNobel3Cache.Remove(args);
                            lastNobel3MsgTime = DateTime.Now.Ticks;
                        }
                    }
                    if (args != null && !global::MsgBus.CenterInfo.Instance().bFilterChatNoble)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(
                           () =>
                           {
                               Nobel3SendMsg = args;
                           }
                           );
                    }
                }
            }
            else
            {
                // Idle: the first queued message is shown at once and starts the cycle; later ones
                // follow at the 2 s spacing.
                PublicMessage args = null;
                lock (vNobel3Cache)
                {
                    if (vNobel3Cache.Count > 0)
                    {
                        args = vNobel3Cache.ElementAtOrDefault(0);
                        vNobel3Cache.Remove(args);
                        lastNobel3MsgTime = DateTime.Now.Ticks;
                    }
                }

                if (args != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(
                       () =>
                       {

                           Nobel3SendMsg = args;
                           bHasNobel3Msg = true;
                       }
                       );
                }
            }

            floatTimer.Start();
        }

        /// <summary>
        /// Two-digit uppercase hex of a color channel: 5 → "05", 255 → "FF". Values above 255 give
        /// more digits.
        /// </summary>
        public string toHex(int digit)
        {
            String eh = digit.ToString("X");
            if (eh.Length == 1)
            {
                eh = "0" + eh;
            }
            return eh;
        }

        /// <summary>
        /// Converts a packed int color to "#RRGGBB" and drops alpha. Example: 0xFF8800 → R 255, G
        /// 136, B 0 → "#FF8800".
        /// </summary>
        private string Int2Color(int iColor)
        {
            System.Drawing.Color c = System.Drawing.Color.FromArgb(iColor);
            return string.Format("#{0}{1}{2}", toHex(c.R), toHex(c.G), toHex(c.B));
        }

        /// <summary>
        /// Builds an entry line for vQQVipEntryCatch. Its SpeakContent begins with spaces covering
        /// the measured pixel width of sBeforeContent and the nickname, followed by the entry text
        /// and the notice. Both colors are converted to hex strings with Int2Color.
        /// </summary>
        internal void OnCallQQVipEntryMessageNotice(long lUri, List<byte> vData)   //2018.3.20
        {
            // A payload that cannot be decoded gives null, and the notice is dropped.
            QQEnterNotice qnRsp = Wup.WupHelper.ByteToResp<QQEnterNotice>(vData.ToArray());
            if (qnRsp == null)
            {
                return;
            }
            PublicMessage message = new PublicMessage();
            message.kMsgKind = PublicMessage.MsgKind.IsQQVipEntry;
            message.Nick = qnRsp.sNickName;
            message.Uid = qnRsp.lUid;
            int lt = 0;
            int ln = MeasureNickShowWidth(message.Nick);
            message.sBeforeContent = "来自手Q的 ";
            message.iNickShowWidth = ln;
            // The padding treats one space as about 4.13 px, and the loop adds a space for each
            // whole or partial unit. Example: prefix 60 px and nick 50 px give (0+60+50+8)/4.13 ≈
            // 28.6, so 29 spaces.
            double dc = (lt + MeasureNickShowWidth(message.sBeforeContent) + ln + 8) / 4.13;
            string sp = "";
            for (int i = 0; i < dc; i++)
            {
                sp = sp + " ";
            }
             string content = sp + " 进入直播间 "+ qnRsp.sNotice;
            message.RealContent = qnRsp.sNotice;
            message.SpeakContent = content;
            message.iQQVipContentColor = Int2Color(qnRsp.iNoticeColor);
            message.iQQVipNickColor = Int2Color(qnRsp.iNickNameColor);
            message.iNickShowWidth = ln;
            // When more than 50 entries are queued, only the single oldest one is removed before
            // the add.
            if (vQQVipEntryCatch.Count > 50)
            {
                lock (vQQVipEntryCatch)
                {
                    vQQVipEntryCatch.RemoveAt(0);
                }
            }
            lock (vQQVipEntryCatch)
            {
                vQQVipEntryCatch.Add(message);
            }
        }
        //消息函数对应图形库
        internal void OnCallMessageNotice(long lUri, List<byte> vData)
        {
            // Drops the network copy of the current user's own chat when both uid and guid match
            // the logged-in session, then builds the line through DoAddMessageNotice. Any
            // exception drops the notice.
            try
            {
                MessageNotice rsp = Wup.WupHelper.ByteToResp<MessageNotice>(vData.ToArray());
                if (rsp == null)
                {
                    return;
                }
                UserId user = global::MsgBus.CenterInfo.Instance().UserId();
                if (rsp.tUserInfo != null
                    && rsp.tUserInfo.lUid == user.lUid
                    && rsp.tUserInfo.sGuid == user.sGuid)
                {
                    return;
                }

                DoAddMessageNotice(rsp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds one chat line and routes it: own messages to vSpecialCache, others to vMsgCache,
        /// and noble level 4–6 senders also to vNobel3Cache. The three Insert steps must keep this
        /// order. InsertVest and InsertVestSuffix add badge widths to lenBefor and fill
        /// vCustomVestImageUrlList, and InsertMsg uses both to compute the padding.
        /// </summary>
        private void DoAddMessageNotice(MessageNotice rsp)
        {
            try
            {
                // Notices with iShowMode 2 never reach the chat list.
                if (rsp.iShowMode == 2)
                    return;

                // The keyword filter does not apply to the current user's own messages.
                if (null != rsp.tUserInfo
                    && rsp.tUserInfo.lUid != global::MsgBus.CenterInfo.Instance().UserId().lUid
                    && BulletScreenFilterKeywords.Instance().IsContainKeyword(rsp.sContent))
                {
                    return;
                }

                // For uid 1, the control character 0x01 in the content is replaced by a space
                // before display.
                if (rsp.tUserInfo.lUid == 1)
                {
                    rsp.sContent = rsp.sContent.Replace('\x0001', ' ');//1代表的字符在ASCII中是一个空格，用这个空格替换1
                }

                PublicMessage message = new PublicMessage();
                int lenBefor = 0;

                //插入前置马甲
                InsertVest(ref rsp, ref message, ref lenBefor);

                //插入后置马甲
                InsertVestSuffix(ref rsp, ref message, ref lenBefor);
                
                //插入普通消息
                InsertMsg(ref rsp, ref message, ref lenBefor);

                if (rsp.tUserInfo.lUid == global::MsgBus.CenterInfo.Instance().UserId().lUid)
                {
                    lock (vSpecialCache)
                    {
                        vSpecialCache.Add(message);
                    }
                }
                else
                {
                    lock (vMsgCache)
                    {
                        // The trim happens before the add. Example: 51 queued → oldest 25 removed
                        // → 27 after the add.
                        if (vMsgCache.Count > 50)
                        {
                            vMsgCache.RemoveRange(0, 25);
                        }
                        vMsgCache.Add(message);
                    }
                }

                // The same object goes to both caches, so a level 4–6 noble line shows in the list
                // and in the noble slot.
                if (message.Noble != null
                    && message.Noble.iLevel >= 4
                    && message.Noble.iLevel <= 6)
                {
                    lock (vNobel3Cache)
                    {
                        if (vNobel3Cache.Count > 30)
                        {
                            vNobel3Cache.RemoveRange(0, 15);
                        }
                        vNobel3Cache.Add(message);
                    }
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Handles a gift broadcast. Grouped gifts (iItemGroup &gt; 1) are merged per sender into
        /// dictPropCache and emitted later by OnMsgInsertElapsed; single gifts are queued right
        /// away. Banner and effect views get every decoded packet unless gift effects are filtered,
        /// whatever the chat filter says.
        /// </summary>
        internal void OnCallPropNotice(long uri, List<byte> vData)
        {
            try
            {
                // Nothing to do when both the chat line and the effects are filtered.
                if (global::MsgBus.CenterInfo.Instance().bFilterChatGift
                    && global::MsgBus.CenterInfo.Instance().bFilterChatGiftEffect)
                {
                    return;
                }           

                SendItemSubBroadcastPacket rsp = Wup.WupHelper.ByteToResp<SendItemSubBroadcastPacket>(vData.ToArray());
                if (rsp == null)
                {
                    return;
                }

                if (!global::MsgBus.CenterInfo.Instance().bFilterChatGift)
                {
                    // Combo entries are keyed by sender uid and iItemCount, so repeated packets of
                    // one combo update a single entry. It keeps the largest count×group seen, and
                    // its lTicks is refreshed on every packet, which delays emission. Example:
                    // stored 10×2 = 20, new 10×3 = 30 → the entry becomes 10×3.
                    if (rsp.iItemGroup > 1)//特殊处理一下聊天缓存连击
                    {
                        int iAllGiftCount = rsp.iItemCount * rsp.iItemGroup;
                        lock (dictPropCache)
                        {
                            if (dictPropCache.ContainsKey(rsp.lSenderUid) && dictPropCache[rsp.lSenderUid].ContainsKey(rsp.iItemCount))
                            {
                                PublicMessage oldPublic = dictPropCache[rsp.lSenderUid][rsp.iItemCount];
                                if (iAllGiftCount > oldPublic.PropCount * oldPublic.PropGroup)
                                {
                                    oldPublic.PropCount = rsp.iItemCount;
                                    oldPublic.PropGroup = rsp.iItemGroup;
                                }
                                oldPublic.lTicks = System.DateTime.Now.Ticks;
                            }
                            else
                            {
                                // New combo entries are created only while fewer than 5000 senders
                                // are tracked; combos beyond that get no chat line.
                                if (dictPropCache.Count < 5000)
                                {
                                    PublicMessage message = new PublicMessage();
                                    message.kMsgKind = PublicMessage.MsgKind.IsGift;
                                    message.Nick = rsp.sSenderNick;
                                    message.PropId = rsp.iItemType;
                                    message.PropCount = rsp.iItemCount;
                                    message.PropGroup = rsp.iItemGroup;
                                    message.Uid = rsp.lSenderUid;
                                    message.GetGiftNick = rsp.sPresenterNick;
                                    message.GetGiftUid = rsp.lPresenterUid;
                                    // Room source type 10 sets IsMakeFriendsGift.
                                    message.IsMakeFriendsGift = global::MsgBus.CenterInfo.Instance().iRoomSourceType == 10 ? true : false;
                                    message.lTicks = System.DateTime.Now.Ticks;
                                    if (!dictPropCache.ContainsKey(rsp.lSenderUid))
                                    {
                                        dictPropCache.Add(rsp.lSenderUid, new Dictionary<int, PublicMessage>());
                                    }

                                    dictPropCache[rsp.lSenderUid].Add(rsp.iItemCount, message);
                                }
                            }
                        }
                    }
                    else
                    {
                        PublicMessage message = new PublicMessage();
                        message.kMsgKind = PublicMessage.MsgKind.IsGift;
                        message.Nick = rsp.sSenderNick;
                        message.PropId = rsp.iItemType;
                        message.PropCount = rsp.iItemCount;
                        message.Uid = rsp.lSenderUid;
                        message.GetGiftNick = rsp.sPresenterNick;
                        message.GetGiftUid = rsp.lPresenterUid;
                        message.IsMakeFriendsGift = global::MsgBus.CenterInfo.Instance().iRoomSourceType == 10 ? true : false;
                        // The current user's gifts skip the cap and go to the priority cache.
                        if (rsp.lSenderUid == global::MsgBus.CenterInfo.Instance().UserId().lUid)
                        {
                            lock (vSpecialCache)
                            {
                                vSpecialCache.Add(message);
                            }
                        }
                        else
                        {
                            lock (vPropCache)
                            {
                                // Once more than 20 gifts are queued, gifts with PropId 4 and
                                // count 1 are no longer added. Past 100, the oldest 20 are dropped
                                // after the add.
                                if (vPropCache.Count <= 20
                                    || message.PropId != 4
                                    || message.PropCount != 1)
                                {
                                    vPropCache.Add(message);
                                }

                                if (vPropCache.Count > 100)
                                {
                                    vPropCache.RemoveRange(0, 20);
                                }
                            }
                        }
                    }
                }

                if (!global::MsgBus.CenterInfo.Instance().bFilterChatGiftEffect)
                {
                    BannerFlyoutViewModel.Instance().DoBannerFlyout(rsp);
                    EffectViewModel.Instance().DoItemConsumSubNotify(rsp);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Noble entries count only when a pet is set (iNoblePet &gt; 0); others are ignored. Own
        /// entries go to vSpecialCache, others to vNobelCache for the floating slot.
        /// </summary>
        internal void OnCallNobelNotice(long uri, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterChatNoble)
                {
                    return;
                }
                JceInputStream jis = new JceInputStream(vData.ToArray());
                VipEnterBanner rsp = new VipEnterBanner();
                rsp.ReadFrom(jis);

                if (rsp.tNobleInfo != null && rsp.tNobleInfo.iNoblePet > 0)
                {
                    PublicMessage message = new PublicMessage();
                    message.kMsgKind = PublicMessage.MsgKind.IsNobleEnter;
                    message.Uid = rsp.lUid;
                    message.Pet = rsp.tNobleInfo.iNoblePet;
                    // IsHasNoble needs a positive level. tLevel is rebuilt here from the level
                    // and, when present, the level attribute type.
                    message.IsHasNoble = rsp.tNobleInfo.iNobleLevel > 0 ? true : false;
                    message.Noble.iLevel = rsp.tNobleInfo.iNobleLevel;
                    message.Noble.tLevel = new NobleLevelInfo();
                    message.Noble.tLevel.iNobleLevel = rsp.tNobleInfo.iNobleLevel;
                    if (rsp.tNobleInfo.tLevelAttr != null)
                    {
                        message.Noble.tLevel.iAttrType = rsp.tNobleInfo.tLevelAttr.iAttrType;
                    }
                    message.Nick = rsp.sNickName;
                    if (rsp.tNobleInfo.tPetAttr != null)
                    {
                        message.iDiyPetId = rsp.tNobleInfo.tPetAttr.iPetId;
                    }

                    if (rsp.lUid == global::MsgBus.CenterInfo.Instance().UserId().lUid)
                    {
                        lock (vSpecialCache)
                        {
                            vSpecialCache.Add(message);
                        }
                    }
                    else
                    {
                        lock (vNobelCache)
                        {
                            if (vNobelCache.Count > 20)
                            {
                                vNobelCache.RemoveRange(0, 10);
                            }
                            vNobelCache.Add(message);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a colored text line from a treasure lottery result: winner nick, connecting text,
        /// starter nick, connecting text, prize name. The names are in #FF8800 and the connecting
        /// words in black. No chat filter applies to it.
        /// </summary>
        internal void OnCallBroadCast(long uri, List<byte> vData)
        {
            try
            {
                JceInputStream jis = new JceInputStream(vData.ToArray());
                TreasureLotteryResultNoticePacket rsp = new TreasureLotteryResultNoticePacket();
                rsp.ReadFrom(jis);
                TextInfoCollection collectText = new TextInfoCollection();
                collectText.Add(new TextInfo("#FF8800", rsp.sUserNick, "", false));
                collectText.Add(new TextInfo("#000000", " 获得 ", "", false));
                collectText.Add(new TextInfo("#FF8800", rsp.sStarterNick, "", false));
                collectText.Add(new TextInfo("#000000", " 派送的 ", "", false));
                collectText.Add(new TextInfo("#FF8800", rsp.sPrizeName, "", false));

                PublicMessage message = new PublicMessage();
                message.kMsgKind = PublicMessage.MsgKind.IsTextCollection;
                message.textCollection = collectText;
                if (rsp.lUserUid == global::MsgBus.CenterInfo.Instance().UserId().lUid)
                {
                    lock (vSpecialCache)
                    {
                        vSpecialCache.Add(message);
                    }
                }
                else
                {
                    lock (vBroadCastCache)
                    {
                        if (vBroadCastCache.Count > 30)
                        {
                            vBroadCastCache.RemoveRange(0, 15);
                        }
                        vBroadCastCache.Add(message);
                    }
                }
            }
            catch
            {
            }
        }
 
        /// <summary>
        /// Skipped entirely while TV barrages are filtered.
        /// </summary>
        internal void OnCallTV(long uri, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterChatTV)
                {
                    return;
                }
                JceInputStream jis = new JceInputStream(vData.ToArray());
                OnTVBarrageNotice rsp = new OnTVBarrageNotice();
                rsp.ReadFrom(jis);
                if (rsp == null)
                {
                    return;
                }

                // Accepts at most one TV barrage per 0.1 s (1,000,000 ticks). Barrages arriving
                // sooner are dropped, not delayed, and lLastTVTime moves only when one is
                // accepted.
                if (System.DateTime.Now.Ticks - lLastTVTime > 1000000 * 1)
                {
                    lLastTVTime = System.DateTime.Now.Ticks;
                    PublicMessage message = new PublicMessage();

                    message.kMsgKind = PublicMessage.MsgKind.IsTVBarrage;

                    // The fan badge shows only with a positive level and a non-empty badge name.
                    message.IsHasFans = rsp.iBadgeLevel > 0 && rsp.sBadgeName != "" ? true : false;
                    message.Fans = new ZENTERIX.BadgeInfo();
                    message.Fans.iBadgeLevel = rsp.iBadgeLevel;
                    message.Fans.sBadgeName = rsp.sBadgeName;
                    message.Fans.lBadgeId = rsp.lBadgeId;

                    //超粉判断
                    message.Fans.tSuperFansInfo = new SuperFansInfo();
                    message.Fans.tSuperFansInfo.iSFFlag = rsp.iSFFlag;

                    message.Nick = rsp.sNickName;
                    message.SpeakContent = rsp.tBarrage.sContent;
                    message.iTVColor = rsp.tBarrage.iTVColor;
                    message.IsHasNoble = rsp.iNobleLevel > 0 ? true : false;
                    message.Noble.iLevel = rsp.iNobleLevel;
                    message.Noble.tLevel = rsp.tNobleLv;

                    if (rsp.lUid == global::MsgBus.CenterInfo.Instance().UserId().lUid)
                    {
                        lock (vSpecialCache)
                        {
                            vSpecialCache.Add(message);
                        }
                    }
                    else
                    {
                        lock (vTVCache)
                        {
                            if (vTVCache.Count > 20)
                            {
                                vTVCache.RemoveRange(0, 10);
                            }
                            vTVCache.Add(message);
                        }
                    }
                }
            }
            catch
            {
            }
        }
   
        /// <summary>
        /// A gift lottery result: the item and count sent, plus the item won, whose name comes from
        /// PropertyImpl. Other users' results join vPropCache with no size check here.
        /// </summary>
        internal void OnCallLottery(long uri, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterChatGift)
                {
                    return;
                }

                JceInputStream jis = new JceInputStream(vData.ToArray());

                ItemLotterySubNotice rsp = new ItemLotterySubNotice();
                rsp.ReadFrom(jis);

                PublicMessage message = new PublicMessage();
                message.kMsgKind = PublicMessage.MsgKind.IsPropertyLottery;
                message.Nick = rsp.sSenderNick;
                message.PropId = rsp.iItemType;
                message.PropCount = rsp.iItemCount;
                message.Uid = rsp.lSenderUid;
                message.GetGiftNick = rsp.sPidNick;
                message.GetGiftUid = rsp.lPid;

                message.iLotteryPropId = rsp.iLotteryItemType;
                message.iLotteryPropCount = rsp.iLotteryItemCount;
                
                message.sPropName = PropertyImpl.GetPropName(message.iLotteryPropId);
                
                if (rsp.lSenderUid == global::MsgBus.CenterInfo.Instance().UserId().lUid)
                {
                    lock (vSpecialCache)
                    {
                        vSpecialCache.Add(message);
                    }
                }
                else
                {
                    lock (vPropCache)
                    {
                        vPropCache.Add(message);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps only notices for the current room's pid. iOpenFlag 2 marks a renewal, and the
        /// noble info is converted to NobleBase with JceToResp.
        /// </summary>
        internal void OnCallNewNobel(long uri, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterChatNoble)
                {
                    return;
                }
                JceInputStream jis = new JceInputStream(vData.ToArray());

                NobleNotice rsp = new NobleNotice();
                rsp.ReadFrom(jis);

                if (rsp.tNobleInfo.lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                {
                    return;
                }

                PublicMessage message = new PublicMessage();
                message.kMsgKind = PublicMessage.MsgKind.IsNewNoble;
                message.bIsRenew = rsp.tNobleInfo.iOpenFlag == 2 ? true : false;
                message.Noble = rsp.tNobleInfo.JceToResp<NobleBase>();
                message.Uid = rsp.tNobleInfo.lUid;
                message.Nick = rsp.tNobleInfo.sNickName;

                if (rsp.tNobleInfo.lUid == global::MsgBus.CenterInfo.Instance().UserId().lUid)
                {
                    lock (vSpecialCache)
                    {
                        vSpecialCache.Add(message);
                    }
                }
                else
                {
                    lock (vMsgCache)
                    {
                        vMsgCache.Add(message);
                    }
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Audio-room entries feed the floating slot through vJiaoYouCache, and a positive uid
        /// marks a logged-in user. There is no split by current user here, so the user's own entry
        /// is queued like any other.
        /// </summary>
        internal void OnCallAudioRoomEnter(long uri, List<byte> vData)
        {
            try
            {
                JceInputStream jis = new JceInputStream(vData.ToArray());

                MultiAudioRoomEnterMsg rsp = new MultiAudioRoomEnterMsg();
                rsp.ReadFrom(jis);

                PublicMessage message = new PublicMessage();
                message.kMsgKind = PublicMessage.MsgKind.IsMakeFriendRoomUserEnter;
                message.Nick = rsp.tDecorationInfo.tUserInfo.sNickName;
                message.Uid = rsp.tDecorationInfo.tUserInfo.lUid;
                if (rsp.tDecorationInfo.tUserInfo.lUid > 0)
                {
                    message.IsLoginUser = true;
                }
                else
                {
                    message.IsLoginUser = false;
                }
                lock (vJiaoYouCache)
                {
                    if (vJiaoYouCache.Count > 100)
                    {
                        vJiaoYouCache.RemoveRange(0, 40);
                    }
                    vJiaoYouCache.Add(message);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses only the first emoticon, mapped to a local image path from its id and frame index.
        /// A MessageNotice is assembled from the decoration fields so InsertVest and
        /// InsertVestSuffix can fill badges and pendant URLs. InsertPendant then loads or requests
        /// the pendant images with no padding work.
        /// </summary>
        internal void OnCallEmoticonNotice(long uri, List<byte> vData)
        {
            try
            {
                JceInputStream jis = new JceInputStream(vData.ToArray());

                ExpressionEmoticonNotice rsp = new ExpressionEmoticonNotice();
                rsp.ReadFrom(jis);
                if (rsp.vEmoticon == null || rsp.vEmoticon.Count < 1)
                {
                    return;
                }

                string eEmoticonId = rsp.vEmoticon[0].sEmoticonId;
                string eEmoticonPath = LocalPathToImageConvertForDynamicEmoji.EmojiIDToLocalPath(eEmoticonId, rsp.vEmoticon[0].iFrameIdx.ToString());

                PublicMessage message = new PublicMessage();
                MessageNotice mn = new MessageNotice();
                mn.lPid = rsp.lPid;
                mn.vDecorationPrefix = rsp.tDecoration.vDecorationPrefix;
                mn.vDecorationSuffix = rsp.tDecoration.vDecorationSuffix;
                mn.vBulletPrefix = rsp.tDecoration.vBulletPrefix;
                mn.tUserInfo = rsp.tDecoration.tUserInfo;
                message.Nick = mn.tUserInfo.sNickName;

                message.kMsgKind = PublicMessage.MsgKind.IsDynamicEmoji;
                message.sDynamicEmojiPath = eEmoticonPath;
                message.Uid = rsp.tDecoration.tUserInfo.lUid;
                int lenBefor = 0;
                InsertVest(ref mn, ref message, ref lenBefor);
                InsertVestSuffix(ref mn, ref message, ref lenBefor);
                InsertPendant(ref message);
                lock (vEmoticonCache)
                {
                    if (vEmoticonCache.Count > 30)
                    {
                        vEmoticonCache.RemoveRange(0, 15);
                    }
                    vEmoticonCache.Add(message);
                }

            }
            catch
            {

            }
        }

        //定时插入消息（定时插入）
        private void OnMsgInsertElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {              
                // The timer stays stopped while the batch is built. It starts again only after the
                // UI has added the batch, when nothing was found, or after an error, so ticks
                // never overlap and a busy dispatcher slows the feed.
                this.msgInsertTimer.Stop();

                // Each tick takes at most seven items in this fixed order: own and system items
                // (up to 3), one expired combo, chat (3, or 4 when over 50 are queued),
                // vQQVipEntryCatch (same rule), gifts (2, or 3 when over 10 are queued), then one
                // each of broadcast, TV and emoticon. Earlier caches can use up the whole budget.
                int iAllMaxCount = 7; //取轻量化全部消息为7个
                
                List<PublicMessage> insertMsgList = new List<PublicMessage>();
                lock (vSpecialCache)
                {
                    // A removed null item still uses up budget.
                    for (int i = 0; iAllMaxCount > 0 && vSpecialCache.Count > 0 && i < 3; i++)
                    {
                        PublicMessage item = vSpecialCache.ElementAtOrDefault(0);
                        vSpecialCache.Remove(item);
                        if (item != null)
                        {
                            insertMsgList.Add(item);
                        }
                        iAllMaxCount--;
                    }
                }

                // Emits at most one combo per tick: the first inner entry found whose last update
                // is more than 3 s old (300*100*1000 ticks). Both loops stop right after a
                // removal, so neither dictionary is enumerated after it changes. With chat gifts
                // filtered, the expired entry is dropped instead of shown.
                lock (dictPropCache)
                {
                    foreach (KeyValuePair<long, Dictionary<int, PublicMessage>> pair in dictPropCache)
                    {
                        PublicMessage removePublic = null;
                        foreach (KeyValuePair<int, PublicMessage> subPair in pair.Value)
                        {
                            if (System.DateTime.Now.Ticks - subPair.Value.lTicks > 300 * 100 * 1000)
                            {
                                removePublic = subPair.Value;
                                pair.Value.Remove(subPair.Key);
                            }
                            if (removePublic != null)
                            {
                                break;
                            }
                        }
                        if (pair.Value.Count <= 0)
                        {
                            dictPropCache.Remove(pair.Key);
                        }
                        if (removePublic != null)
                        {
                            if (global::MsgBus.CenterInfo.Instance().bFilterChatGift)
                            {
                                break;
                            }
                            else
                            {
                                insertMsgList.Add(removePublic);
                                iAllMaxCount--;
                            }
                            break;
                        }
                    }
                }

                lock (vMsgCache)
                {
                    // Example: 60 queued chat lines allow 4 this tick; 10 allow 3.
                    int imax = vMsgCache.Count > 50 ? 4 : 3;
                    for (int i = 0; i < imax && vMsgCache.Count > 0 && iAllMaxCount > 0; i++)
                    {
                        PublicMessage item = vMsgCache.ElementAtOrDefault(0);
                        vMsgCache.Remove(item);
                        if (item != null)
                        {
                            insertMsgList.Add(item);
                        }
                        iAllMaxCount--;
                    }
                }

                lock (vQQVipEntryCatch)
                {
                    int imax = vQQVipEntryCatch.Count > 50 ? 4 : 3;
                    for (int i = 0; i < imax && vQQVipEntryCatch.Count > 0 && iAllMaxCount > 0; i++)
                    {
                        PublicMessage item = vQQVipEntryCatch.ElementAtOrDefault(0);
                        vQQVipEntryCatch.Remove(item);
                        if (item != null)
                        {
                            insertMsgList.Add(item);
                        }
                        iAllMaxCount--;
                    }
                }

                // Gifts hidden by the chat-gift filter are still removed and still use budget.
                lock (vPropCache)
                {
                    int imax = vPropCache.Count > 10 ? 3 : 2;
                    for (int i = 0; i < imax && vPropCache.Count > 0 && iAllMaxCount > 0; i++)
                    {
                        PublicMessage item = vPropCache.ElementAtOrDefault(0);
                        vPropCache.Remove(item);
                        if (item != null && !global::MsgBus.CenterInfo.Instance().bFilterChatGift)
                        {
                            insertMsgList.Add(item);
                        }
                        iAllMaxCount--;
                    }
                }

                lock (vBroadCastCache)
                {
                    if (vBroadCastCache.Count > 0 && iAllMaxCount > 0)
                    {
                        PublicMessage item = vBroadCastCache.ElementAtOrDefault(0);
                        vBroadCastCache.Remove(item);
                        if (item != null)
                        {
                            insertMsgList.Add(item);
                        }
                        iAllMaxCount--;
                    }
                }

                lock (vTVCache)
                {
                    if (vTVCache.Count > 0 && iAllMaxCount > 0)
                    {
                        PublicMessage item = vTVCache.ElementAtOrDefault(0);
                        vTVCache.Remove(item);
                        // A TV barrage hidden by the filter is removed and uses budget the same
                        // way.
                        if (item != null && !global::MsgBus.CenterInfo.Instance().bFilterChatTV)
                        {
                            insertMsgList.Add(item);
                        }
                        iAllMaxCount--;
                    }
                }

                lock (vEmoticonCache)
                {
                    if (vEmoticonCache.Count > 0 && iAllMaxCount > 0)
                    {
                        PublicMessage item = vEmoticonCache.ElementAtOrDefault(0);
                        vEmoticonCache.Remove(item);
                        if (item != null)
                        {
                            insertMsgList.Add(item);
                        }
                        iAllMaxCount--;
                    }
                }

                if (insertMsgList.Count > 0)
                {
                    // The list is built off the UI thread and applied in one dispatcher call, so
                    // the bound collection changes only on the UI thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(
                        () =>
                        {
                            try
                            {
                                // When more than 4000 lines are listed, the whole list is emptied
                                // before the batch is added.
                                if (vPublicMsg.Count > 4000)
                                {
                                    vPublicMsg.Clear(); //清一下,防止在长时间看播放的时候滚动条有问题
                                }

                                foreach (var publicmsg in insertMsgList)
                                {
                                    vPublicMsg.Add(publicmsg);
                                }
                                ActScrollToEnd?.Invoke();

                                // iAllMaxCount is captured by the closure. When the budget was
                                // fully used the next tick comes after 140 ms, otherwise after 100
                                // ms. Example: 3 chat + 2 gifts leave budget 2 → 100 ms.
                                if (!this.msgInsertTimer.Enabled)
                                {
                                    if (iAllMaxCount == 0)
                                    {
                                        this.msgInsertTimer.Interval = 140;
                                    }
                                    else
                                    {
                                        this.msgInsertTimer.Interval = 100;
                                    }
                                    this.msgInsertTimer.Start();
                                }
                            }
                            catch (Exception)
                            {
                                // The same restart runs when adding fails, so the feed keeps
                                // going.
                                if(!this.msgInsertTimer.Enabled)
                                {
                                    if (iAllMaxCount == 0)
                                    {
                                        this.msgInsertTimer.Interval = 140;
                                    }
                                    else
                                    {
                                        this.msgInsertTimer.Interval = 100;
                                    }
                                    this.msgInsertTimer.Start();
                                }

                            }
                        });
                }
                else
                {
                    // Nothing was queued: restart with the interval left by the previous batch.
                    if (!this.msgInsertTimer.Enabled)
                    {
                        this.msgInsertTimer.Start();
                    }
                }
            }
            catch (Exception)
            {
                if (!this.msgInsertTimer.Enabled)
                {
                    this.msgInsertTimer.Start();
                }

            }
        }

        //系统消息
        public void InsertSystemMessage()
        {
            // Queued into vSpecialCache, so the fixed platform notice is drained ahead of ordinary
            // chat after DoStart(true).
            try
            {
                PublicMessage message = new PublicMessage();
                message.kMsgKind = PublicMessage.MsgKind.IsSystemNotice;
                message.Nick = "";
                message.SpeakContent = "系统消息：本平台对直播内容进行24小时巡查，禁止任何传播违法、违规、低俗、暴力等不良信息的行为。请勿轻信各类代练、代抽、刷钻、刷皮肤，购买礼包码、游戏币等广告信息。切勿与他人私下交易，以免上当受骗。";
                lock (vSpecialCache)
                {
                    vSpecialCache.Add(message);
                }
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// List bound to the view. The shown code changes it only inside dispatcher callbacks, in
        /// DoStart and OnMsgInsertElapsed.
        /// </summary>
        public ObservableCollection<PublicMessage> _vPublicMsg = new ObservableCollection<PublicMessage>();
        public ObservableCollection<PublicMessage> vPublicMsg
        {
            get { return _vPublicMsg; }
            set { Set("vPublicMsg", ref _vPublicMsg, value); }
        }

        public Action<string> LoadActivityAction
        {
            get;set;
        }

        private GalaSoft.MvvmLight.Command.RelayCommand _gameAdvCmd;
        public GalaSoft.MvvmLight.Command.RelayCommand GameAdvCmd
        {
            get
            {
                // Created on first access. Jump type 0 opens AdvJumpUrl only when it parses as an
                // absolute http or https URI. Any other jump type posts PlayVideo, and only when
                // tid, sid and puid are all nonzero. AdvClicked 1 hides the ad after either
                // branch.
                return _gameAdvCmd ?? (_gameAdvCmd = new GalaSoft.MvvmLight.Command.RelayCommand(
                    () =>
                    {
                        try
                        {
                            if (GameAdv == null)
                            {
                                return;
                            }
                            if (GameAdv.AdvJumpType == 0)
                            {
                                //跳转到外链
                                if (!string.IsNullOrEmpty(GameAdv.AdvJumpUrl))
                                {
                                    Uri jumpUri;
                                    if (Uri.TryCreate(GameAdv.AdvJumpUrl, UriKind.Absolute, out jumpUri)
                                        && (jumpUri.Scheme == Uri.UriSchemeHttp || jumpUri.Scheme == Uri.UriSchemeHttps))
                                    {
                                        Process.Start(new ProcessStartInfo(jumpUri.AbsoluteUri));
                                    }
                                }
                            }
                            else if (GameAdv.tid != 0 && GameAdv.sid != 0 && GameAdv.puid != 0)
                            {
                                PlayVideo vd = new PlayVideo();
                                vd.lTid = GameAdv.tid;
                                vd.lSid = GameAdv.sid;
                                vd.lPid = GameAdv.puid;
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(vd);
                                //播放游戏视频
                            }

                            //如果被点击后消散
                            if (GameAdv.AdvClicked == 1)
                            {
                                ShowGameAdv = false;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    ));
            }
        }

        //消息发送客户端检测
        private void _initAction()
        {
            // Keyword list updates from the bus replace the list that DoAddMessageNotice checks.
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(BulletScreenFilterKeywordChange), (object obj) =>
           {
               try
               {
                   BulletScreenFilterKeywordChange msg = (obj as BulletScreenFilterKeywordChange);
                   if (msg == null)
                   {
                       return;
                   }
                   BulletScreenFilterKeywords.Instance().SetBulletScreenFilterKeywords(msg.vkeywordList);
               }
               catch (Exception)
               {
               }
           });

  
            // Room enter and leave drive the activity manager through _DoRunActivity.
            global::MsgBus.CenterInfo.Instance().Register(global::MsgBus.LocalCenterDefine.LocalEnterRoomChanged, (obj) =>
            {
                try
                {
                    global::MsgBus.LocalCenter.NotifyRoomChanged msg = (obj as global::MsgBus.LocalCenter.NotifyRoomChanged);
                    if (msg == null)
                    {
                        return;
                    }

                    _DoRunActivity(msg.bEnter);

                }
                catch
                {
                }
            });

            // Turning a filter on empties the matching caches, so items of that kind already
            // queued are not shown. A notice with a filter off clears nothing. Filtering entries
            // also ends the floating series and forgets the last float entry.
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(FilterOptionNotice), (object obj) =>
            {
                try
                {
                    FilterOptionNotice msg = (obj as FilterOptionNotice);
                    if (msg != null)
                    {
                        if (msg.FilterGift)
                        {
                            lock (dictPropCache)
                            {
                                dictPropCache.Clear();
                            }

                            lock (vPropCache)
                            {
                                vPropCache.Clear();
                            }
                        }

                        if (msg.FilterEnter)
                        {
                            lock (vNobelCache)
                            {
                                vNobelCache.Clear();
                            }
                            lock (vJiaoYouCache)
                            {
                                vJiaoYouCache.Clear();
                            }
                            if (bHasFloatNobelEnterItem)
                            {
                                bHasFloatNobelEnterItem = false;
                            }
                            _lastFloatEnterMsg = null;
                        }

                        if (msg.FilterTV)
                        {
                            lock (vTVCache)
                            {
                                vTVCache.Clear();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            });

        }

        //请求游戏活动广告
        private void ReqGetGameAd()
        {
            // Asks the liveui service for the current room's game ad, using the user id and room
            // tid, sid and pid. The reply arrives in OnGetGameAdAction and may carry no ad.
            try
            {
                GetGameAdReq req = new GetGameAdReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lTid = global::MsgBus.CenterInfo.Instance().lRoomTid;
                req.lSid = global::MsgBus.CenterInfo.Instance().lRoomSid;
                req.lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetGameAdReq>(req, "liveui", "getCurrentGameAd");
                tafReq.act += OnGetGameAdAction;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception)
            {
            }
        }

        //请求游戏活动广告返回（可能会为空）
        private void OnGetGameAdAction(UniPacket packet)
        {
            // A null packet leaves the current ad as it is.
            try
            {
                if (packet == null)
                {
                    return;
                }

                GameAdvertisement rsp = WupHelper.PacketToResp<GameAdvertisement>(packet);
                HandleGameAdvertisement(rsp);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 处理游戏广告
        /// </summary>
        /// <param name="adv"></param>
        private void HandleGameAdvertisement(GameAdvertisement adv)
        {
            // Acts only when both the activity name and the PC logo URL are present. Status -1
            // hides the ad only if that same activity is showing. Any other status shows it and
            // builds a fresh model, assigned on the UI thread. ShowGameAdv is set on the calling
            // thread before the model arrives. The log entry is posted for every non-null adv.
            try
            {
                if (adv == null)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(adv.sActivityName)
                    && !string.IsNullOrEmpty(adv.sAlonePCLogoUrl))
                {

                    GameAdvModel model = null;
                    //广告消失
                    if (adv.iStatus == -1)
                    {
                        if (ShowGameAdv == true && adv.sActivityName == GameAdv.AdvActivityName)
                        {
                            ShowGameAdv = false;
                        }
                    }
                    else
                    {
                        ShowGameAdv = true;
                        model = new GameAdvModel();
                        model.AdvActivityName = adv.sActivityName;
                        model.AdvUrl = adv.sAlonePCLogoUrl;
                        model.AdvJumpUrl = adv.sPcWebGameUrl;
                        model.AdvJumpType = adv.iJumpType;
                        model.AdvClicked = adv.iClickVanish;
                        if (adv.tJump != null)
                        {
                            model.puid = adv.tJump.lPid;
                            model.tid = adv.tJump.lTid;
                            model.sid = adv.tJump.lSid;
                            model.gameid = adv.tJump.iGameId;
                            model.yyid = adv.tJump.lYYId;
                        }

                        DispatcherHelper.CheckBeginInvokeOnUI(
                          () => { GameAdv = model; }
                         );
                    }
                }

                TafLog log =
                    new TafLog(string.Format("sAlonePCLogoUrl={0}, sPcWebGameUrl={1}, adv.iStatus={2}, AdvJumpType={3},iClickVanish={4}, tid={5}, sid={6}, pid={7}",
                    adv.sAlonePCLogoUrl, adv.sPcWebGameUrl, adv.iStatus, adv.iJumpType, adv.iClickVanish, adv.tJump.lTid, adv.tJump.lSid, adv.tJump.lPid), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        private void ChatViewModel_RoomMgrNoticeEvent(string content)
        {
            // Room-manager notices join vMsgCache with the same 50/25 trim as chat.
            try
            {
                PublicMessage message = new PublicMessage();
                message.kMsgKind = PublicMessage.MsgKind.IsRoomMgrNotice;
                message.SpeakContent = content;
                lock (vMsgCache)
                {
                    if (vMsgCache.Count > 50)
                    {
                        vMsgCache.RemoveRange(0, 25);
                    }
                    vMsgCache.Add(message);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pixel width of the first chat line before text wraps. InsertMsg and
        /// HandleMsgShowWidthForExistCustomVest subtract 25 for noble levels 1–6; OnDownloadSuccess
        /// subtracts 20.
        /// </summary>
        private static int kOneLineWidth = 310;

        /// <summary>
        /// 处理文字和表情共同变化
        /// </summary>
        /// <param name="s"></param>
        private void SpliteMessage(string s, ref List<StructContent> vMessage)
        {
            // Splits text into text and emoji parts at escape sequences starting with "/{".
            // EmojiConverter supplies, per sequence length, the set of known sequences, and the
            // first length in its enumeration that matches at r wins. An unmatched "/{" stays in
            // the text, and the scan moves on by two characters. Zero-width spaces are removed
            // from text parts. An emoji at the start, or two in a row, produces an empty text
            // part.
            try
            {
                if (string.IsNullOrEmpty(s))
                {
                    return;
                }

                //内容分段,处理表情排版问题
                int l = 0;
                int r = 0;
                while ((r = s.IndexOf("/{", r)) >= 0)
                {
                    bool bFindEmoji = false;
                    foreach (var v in EmojiConverter.GetIntToEscapeToLocalPathDict())
                    {
                        // This bound check keeps Substring inside the string when a length would
                        // run past its end.
                        if (r + v.Key <= s.Length)
                        {
                            string EscapeString = s.Substring(r, v.Key);
                            if (v.Value.ContainsKey(EscapeString))
                            {
                                StructContent structContentText = new StructContent();
                                structContentText.IsText = true;
                                structContentText.sContent = s.Substring(l, r - l);
                                structContentText.sContent = structContentText.sContent.Replace("\u200B", "");
                                vMessage.Add(structContentText);
                                StructContent structContentEmoji = new StructContent();
                                structContentEmoji.IsText = false;
                                structContentEmoji.sEmoji = EscapeString;
                                vMessage.Add(structContentEmoji);
                                // After a match, both the text start and the search position jump
                                // past the sequence.
                                l = r = r + v.Key;
                                bFindEmoji = true;
                                break;
                            }
                        }
                    }

                    if (!bFindEmoji)
                    {
                        r = r + 2;
                        continue;
                    }
                }

                // Text after the last emoji, or all of it when none was found, becomes the final
                // part.
                if (l < s.Length)
                {
                    StructContent structContentText = new StructContent();
                    structContentText.IsText = true;
                    structContentText.sContent = s.Substring(l, (s.Length - l));
                    structContentText.sContent = structContentText.sContent.Replace("\u200B", "");
                    vMessage.Add(structContentText);
                }


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes the image width to the shared line-width rule.
        /// </summary>
        private void HandleCustomVestImage(ref bool bHandleMuline, ref PendantImageInfo imageInfo, ref int iShowLen, int iNobleLevel)
        {
            HandleMsgShowWidthForExistCustomVest(ref bHandleMuline, imageInfo.iWidth, ref iShowLen, iNobleLevel);
        }

        /// <summary>
        /// Fills the chat line itself: nickname, width bookkeeping, up to three pendant images and
        /// the padded content. nLen arrives holding the badge widths added by InsertVest and
        /// InsertVestSuffix.
        /// </summary>
        private void InsertMsg(ref MessageNotice pack, ref PublicMessage msg, ref int nLen)
        {
            try
            {
                msg.kMsgKind = PublicMessage.MsgKind.IsTalk;
                msg.Nick = pack.tUserInfo.sNickName;
                msg.Uid = pack.tUserInfo.lUid;
                msg.YYImid = pack.tUserInfo.lImid;
                if (pack.tFormat != null)
                {
                    msg.iNickNameColor = pack.tFormat.iNickNameFontColor;
                }
                // The measured width already includes +3 px. -1 means measuring failed, and a
                // rough width is used instead: 8 px per ASCII letter or digit, 15 px for anything
                // else. Example: "ab1你" → 8+8+8+15 = 39. Either way the width is capped at 120.
                int iNickNameShowWidth = MeasureNickShowWidth(msg.Nick);
                if (iNickNameShowWidth < 0)
                {
                    iNickNameShowWidth = 0;
                    string strNick = msg.Nick;
                    strNick = strNick.ToLower();
                    for (int index = 0; index < strNick.Length; index++)
                    {
                        if ((strNick[index] >= 'a' && strNick[index] <= 'z') || (strNick[index] >= '0' && strNick[index] <= '9'))
                        {
                            iNickNameShowWidth = iNickNameShowWidth + 8;
                        }
                        else
                        {
                            iNickNameShowWidth = iNickNameShowWidth + 15;
                        }
                    }
                }
                iNickNameShowWidth = Math.Min(iNickNameShowWidth,120);

                msg.iNickShowWidth = iNickNameShowWidth;
                // The nickname width and 2 px for the phone mark are added to the badge widths.
                nLen = nLen + iNickNameShowWidth;

                //添加手机标志的宽度
                nLen = nLen + 2;

                int iNobleLevel = 0;
                if (msg.Noble != null)
                {
                    iNobleLevel = msg.Noble.iLevel;
                }
                       
                // The width before pendants is saved so OnDownloadSuccess can redo the layout once
                // a missing image arrives.
                msg.iTotalWidthExcludeCustomVest = nLen;
                int iLeftOffset = nLen;

                int iTheIndex = 0;
                CustomPendantMgr pendantMgr = CustomPendantMgr.Instance();
                bool bHandleMuline = false;
                List<string> vNewDownLoadUrlList = new List<string>();
                // Only the first three non-empty URLs are used, filling CustomVest1 to CustomVest3
                // in order. Cached images widen the line now. Missing ones are requested after the
                // text is built, with the message as callback object.
                foreach (string sUrl in msg.vCustomVestImageUrlList)
                {
                    if (sUrl.Length > 0)
                    {
                        PendantImageInfo imageInfo = pendantMgr.GetCachePendantImage(sUrl);
                        switch (iTheIndex)
                        {
                                case 0: 
                                    {
                                        msg.CustomVest1.sImageUrl = sUrl;
                                        if (imageInfo != null)
                                        {
                                            msg.CustomVest1.iImageHeight = imageInfo.iHeight;
                                            msg.CustomVest1.iImageWidth = imageInfo.iWidth;
                                            msg.CustomVest1.ImageData = imageInfo.dataBytes;
                                        }
                                        break;
                                    }
                                case 1: 
                                    {
                                        msg.CustomVest2.sImageUrl = sUrl;
                                        if (imageInfo != null)
                                        {
                                            msg.CustomVest2.iImageHeight = imageInfo.iHeight;
                                            msg.CustomVest2.iImageWidth = imageInfo.iWidth;
                                            msg.CustomVest2.ImageData = imageInfo.dataBytes;
                                        }
                                        break;
                                    }
                                case 2: 
                                    {
                                        msg.CustomVest3.sImageUrl = sUrl;
                                        if (imageInfo != null)
                                        {
                                            msg.CustomVest3.iImageHeight = imageInfo.iHeight;
                                            msg.CustomVest3.iImageWidth = imageInfo.iWidth;
                                            msg.CustomVest3.ImageData = imageInfo.dataBytes;
                                        }
                                        break;
                                    }
                        }

                        if (imageInfo != null)
                        {
                            HandleCustomVestImage(ref bHandleMuline, ref imageInfo, ref iLeftOffset,iNobleLevel);
                        }
                        else
                        {
                            vNewDownLoadUrlList.Add(sUrl);
                        }

                        iTheIndex++;

                        if (iTheIndex >= 3)
                        {
                            break;
                        }
                    }
                }

                //抽取sContent为纯文字内容  +   表情;并且根据表情个数确定空格数;
                string strContent = "";

                // Wrap rule: 8 px is added, and an offset past the limit moves the text onto a new
                // line, keeping only the overflow as offset. Example: noble 3 gives a limit of
                // 285, and offset 322 becomes 330 → "\r\n" plus ceil(45/4.13 + 1) = 12 spaces.
                // Offset 100 with no noble → 108 → 28 spaces.
                int nMaxlen = kOneLineWidth;
                if (iNobleLevel > 0 && iNobleLevel < 7)
                {
                    nMaxlen = nMaxlen - 25;

                }
                iLeftOffset = iLeftOffset + 8;
                if (iLeftOffset > nMaxlen)
                {
                    iLeftOffset = iLeftOffset - nMaxlen;
                    strContent += "\r\n";
                }
                double dc = (iLeftOffset) / 4.13 + 1;

                for (int i = 0; i < dc; i++)
                {
                    strContent = strContent + " ";
                }

                string sDealedContent = strContent + pack.sContent;

                msg.RealContent = pack.sContent;
                // RealContent keeps the unpadded text for later relayout. Content longer than 3
                // characters that contains "/{" is split into parts (IsContent false) so emoji can
                // be drawn; otherwise it stays one string in SpeakContent.
                if (sDealedContent.Length > 3 && sDealedContent.IndexOf("/{") != -1)
                {
                    List<StructContent> vS = new List<StructContent>();
                    SpliteMessage(sDealedContent, ref vS);
                    if (vS.Count > 0)
                    {
                        msg.IsContent = false;
                        msg.vContent = vS;
                    }
                }
                else
                {
                    msg.SpeakContent = sDealedContent;
                }

                //需要下载的自定义头像url列表
                foreach (string sUrl in vNewDownLoadUrlList)
                {
                    // Each download reports back through OnDownloadSuccess with this message as
                    // callback object.
                    pendantMgr.DownLoadImage(msg, sUrl);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 使用自定义头像后需要增加消息的像素宽度用来判断换行问题
        /// </summary>
        public void HandleMsgShowWidthForExistCustomVest(ref bool bHandleMuline, int iImageWidth, ref int iShowLen,int iNobleLevel)
        {
            // Once the line has wrapped, widths simply add. An image that would cross the limit
            // moves wholly onto the next line, with the offset set to limit + width. Example:
            // limit 310, offset 290, image 30 → 340; after adding 8 and subtracting 310, text
            // starts 38 px into the second line.
            int iMaxLen = kOneLineWidth;
            if (iNobleLevel > 0 && iNobleLevel < 7)
            {
                iMaxLen = iMaxLen - 25;

            }
            if (bHandleMuline)
            {
                iShowLen = iShowLen + iImageWidth;
            }
            else
            {
                if (iShowLen > iMaxLen)
                {
                    bHandleMuline = true;
                    iShowLen = iShowLen + iImageWidth;
                }
                else
                {
                    if (iShowLen + iImageWidth > iMaxLen)
                    {
                        //没有超过第一行的最大长度，但是插入自定义头像图片后导致超过了第一行最大长度
                        bHandleMuline = true;
                        iShowLen = iMaxLen + iImageWidth;
                    }
                    else
                    {
                        iShowLen = iShowLen + iImageWidth;
                    }
                }
            }
        }

        public void OnDownloadSuccess(object callbackObj, string sImageUrl)
        {
            // Called by CustomPendantMgr when a pendant image finishes. Returns early when the
            // callback object is not a PublicMessage or the image is not in the cache.
            if (callbackObj == null || sImageUrl.Length <= 0)
            {
                return;
            }

            PublicMessage msg = callbackObj as PublicMessage;
            if (msg == null)
            {
                return;
            }

            PendantImageInfo imageInfo = CustomPendantMgr.Instance().GetCachePendantImage(sImageUrl);
            if (imageInfo == null)
            {
                return;
            }

            int iNobleLevel = 0;
            if (msg.Noble != null)
            {
                iNobleLevel = msg.Noble.iLevel;
            }
            // The layout is replayed from the width saved before pendants, through all three slots
            // in order. Slots already sized add their width; the slot whose URL matches this
            // download is filled from the cache and then added.
            int iLeftOffset = msg.iTotalWidthExcludeCustomVest;
            bool bHandleMulines = false;
            if (msg.CustomVest1.iImageWidth > 0)
            {
                HandleMsgShowWidthForExistCustomVest(ref bHandleMulines,msg.CustomVest1.iImageWidth, ref iLeftOffset,iNobleLevel);
            }
            else if (msg.CustomVest1.sImageUrl == sImageUrl)
            {
                msg.CustomVest1.iImageHeight = imageInfo.iHeight;
                msg.CustomVest1.iImageWidth = imageInfo.iWidth;
                msg.CustomVest1.ImageData = imageInfo.dataBytes;
                HandleCustomVestImage(ref bHandleMulines, ref imageInfo, ref iLeftOffset,iNobleLevel);
            }

            if (msg.CustomVest2.iImageWidth > 0)
            {
                HandleMsgShowWidthForExistCustomVest(ref bHandleMulines, msg.CustomVest2.iImageWidth, ref iLeftOffset,iNobleLevel);
            }
            else if (msg.CustomVest2.sImageUrl == sImageUrl)
            {
                msg.CustomVest2.iImageHeight = imageInfo.iHeight;
                msg.CustomVest2.iImageWidth = imageInfo.iWidth;
                msg.CustomVest2.ImageData = imageInfo.dataBytes;
                HandleCustomVestImage(ref bHandleMulines, ref imageInfo, ref iLeftOffset,iNobleLevel);
            }

            if (msg.CustomVest3.iImageWidth > 0)
            {
                HandleMsgShowWidthForExistCustomVest(ref bHandleMulines, msg.CustomVest3.iImageWidth, ref iLeftOffset,iNobleLevel);
            }
            else if (msg.CustomVest3.sImageUrl == sImageUrl)
            {
                msg.CustomVest3.iImageHeight = imageInfo.iHeight;
                msg.CustomVest3.iImageWidth = imageInfo.iWidth;
                msg.CustomVest3.ImageData = imageInfo.dataBytes;
                HandleCustomVestImage(ref bHandleMulines, ref imageInfo, ref iLeftOffset,iNobleLevel);
            }

            //抽取sContent为纯文字内容  +   表情;并且根据表情个数确定空格数;
            string strContent = "";

            // Text is padded again from RealContent. This path subtracts 20 for noble levels 1–6
            // and adds 2 to the space count.
            int nMaxlen = kOneLineWidth;
            if (iNobleLevel > 0 && iNobleLevel < 7)
                nMaxlen = nMaxlen - 20;
            iLeftOffset = iLeftOffset + 8;
            if (iLeftOffset > nMaxlen)
            {
                iLeftOffset = iLeftOffset - nMaxlen;
                strContent += "\r\n";
            }
            double dc = (iLeftOffset) / 4.13 + 2;
            for (int i = 0; i < dc; i++)
            {
                strContent = strContent + " ";
            }

            string sDealedContent = strContent + msg.RealContent;
            // The message keeps its form: parts are rebuilt only if InsertMsg had split it.
            if (msg.IsContent == false)
            {
                List<StructContent> vS = new List<StructContent>();
                SpliteMessage(sDealedContent, ref vS);
                if (vS.Count > 0)
                {
                    msg.vContent = vS;
                }
            }
            else
            {
                msg.SpeakContent = sDealedContent;
            }
        }

        public void OnDownloadFail(object callbackObj, string sImageUrl)
        {

        }

        /// <summary>
        /// Typeface for nickname measurement; MeasureNickShowWidth uses it at size 14.
        /// </summary>
        readonly Typeface _typeface = new Typeface(new FontFamily("微软雅黑"), FontStyles.Normal,
                                            default(FontWeight), 
                                            FontStretches.Normal);

        /// <summary>
        /// 计算昵称像素宽度
        /// </summary>
        private int MeasureNickShowWidth(string sNick)
        {
            // Measures the nickname as WPF would lay it out, at size 14, and adds 3 px. Returns -1
            // when measuring throws, so callers can fall back to their own estimate.
            try
            {
                FormattedText ft = new FormattedText(
                                   sNick,
                                   CultureInfo.CurrentUICulture,
                                   FlowDirection.LeftToRight,
                                   _typeface,
                                   14,
                                   Brushes.White);
                //添加1+2像素
                return (int)(ft.Width + 1 + 2);
            }
            catch
            {

            }

            return -1;
        }

        /// <summary>
        /// 一般消息插入吊牌
        /// </summary>
        private void InsertPendant(ref PublicMessage msg)
        {
            // Same slot filling as InsertMsg, without width bookkeeping, for messages with no
            // padded text. Cache misses are requested with the message as callback object.
            try
            {
                int iTheIndex = 0;
                CustomPendantMgr pendantMgr = CustomPendantMgr.Instance();
                List<string> vNewDownLoadUrlList = new List<string>();
                foreach (string sUrl in msg.vCustomVestImageUrlList)
                {
                    if (sUrl.Length > 0)
                    {
                        PendantImageInfo imageInfo = pendantMgr.GetCachePendantImage(sUrl);
                        switch (iTheIndex)
                        {
                                case 0: 
                                    {
                                        msg.CustomVest1.sImageUrl = sUrl;
                                        if (imageInfo != null)
                                        {
                                            msg.CustomVest1.iImageHeight = imageInfo.iHeight;
                                            msg.CustomVest1.iImageWidth = imageInfo.iWidth;
                                            msg.CustomVest1.ImageData = imageInfo.dataBytes;
                                        }
                                        break;
                                    }
                                case 1: 
                                    {
                                        msg.CustomVest2.sImageUrl = sUrl;
                                        if (imageInfo != null)
                                        {
                                            msg.CustomVest2.iImageHeight = imageInfo.iHeight;
                                            msg.CustomVest2.iImageWidth = imageInfo.iWidth;
                                            msg.CustomVest2.ImageData = imageInfo.dataBytes;
                                        }
                                        break;
                                    }
                                case 2: 
                                    {
                                        msg.CustomVest3.sImageUrl = sUrl;
                                        if (imageInfo != null)
                                        {
                                            msg.CustomVest3.iImageHeight = imageInfo.iHeight;
                                            msg.CustomVest3.iImageWidth = imageInfo.iWidth;
                                            msg.CustomVest3.ImageData = imageInfo.dataBytes;
                                        }
                                        break;
                                    }
                        }

                        if (imageInfo == null)
                        {
                            vNewDownLoadUrlList.Add(sUrl);
                        }

                        iTheIndex++;

                        if (iTheIndex >= 3)
                        {
                            break;
                        }
                    }
                }

                //需要下载的自定义头像url列表
                foreach (string sUrl in vNewDownLoadUrlList)
                {
                    pendantMgr.DownLoadImage(msg, sUrl);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 插入前置马甲
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="msg"></param>
        private void InsertVest(ref MessageNotice pack, ref PublicMessage msg, ref int nLen)  
        {
            // Reads each prefix decoration by app id and adds its width to nLen: fan badge width
            // from SpecialFansImpl + 4, guard 21, noble 3, room manager types 1 or 2 23, guild
            // icon 23, guild manager 23. Payloads that fail the size check or decoding add
            // nothing.
            try
            {
                if (pack.vDecorationPrefix == null || pack.vDecorationPrefix.Count <= 0)
                {
                    return;
                }

                foreach (DecorationInfo item in pack.vDecorationPrefix)
                {
                    switch (item.iAppId)
                    {
                        case 10400: //粉丝                          
                            ZENTERIX.BadgeInfo fans = new ZENTERIX.BadgeInfo();
                            // The fan badge width depends on badge id, level, super-fan flag and
                            // badge type. Example: a 40 px badge adds 44.
                            if (item.vData.Count > 10 
                                && WupHelper.ReadJceStruct(fans, item.vData) 
                                && fans != null)
                            {
                                msg.Fans = fans;
                                msg.IsHasFans = true;
                                int dealedWidth = 0;
                                int sFlag = 0;
                                if (fans.tSuperFansInfo != null)
                                {
                                    sFlag = fans.tSuperFansInfo.iSFFlag;
                                }
                                dealedWidth = SpecialFansImpl.GetBageShowWidth(fans.lBadgeId, fans.iBadgeLevel, sFlag, fans.iBadgeType);
                                
                                nLen = nLen + dealedWidth + 4;
                            }
                            break;
                        case 10300:
                            GuardInfo guard = new GuardInfo();
                            if (item.vData.Count > 10 
                                && WupHelper.ReadJceStruct(guard, item.vData))
                            {
                                msg.Guard = guard;
                                msg.IsHasGuard = true;
                                nLen = nLen + 21;
                            }
                            break;
                        case 10200: //贵族
                            NobleBase nb = new NobleBase();
                            if (item.vData.Count > 10 
                                && WupHelper.ReadJceStruct(nb, item.vData))
                            {
                                // msg.Noble set here is what InsertMsg reads for the 25 px limit
                                // reduction and what DoAddMessageNotice reads for the level 4–6
                                // slot.
                                msg.Noble = nb;
                                msg.IsHasNoble = true;
                                nLen = nLen + 3;
                            }
                            break;
                        case 10100: //房管
                            GetUserTypeRsp roomMgr = new GetUserTypeRsp();
                            if (item.vData.Count > 10 
                                && WupHelper.ReadJceStruct(roomMgr, item.vData))
                            {
                                msg.RoomMgrType = roomMgr.iType;
                                if (msg.RoomMgrType == 1 || msg.RoomMgrType == 2)
                                {
                                    nLen = nLen + 23;
                                }
                            }
                            break;
                        case 10210: //公会标志
                            MsgCommDecoIcon v = new MsgCommDecoIcon();
                            if (item.vData.Count > 10 && WupHelper.ReadJceStruct(v, item.vData))
                            {
                                msg.IsGuildVip = true;
                                // The logo uses the _13 variant of the URL, inserted before the
                                // last dot. Until that file is cached locally, the bundled guild
                                // icon is shown.
                                if (!string.IsNullOrEmpty(v.sUrl) && v.sUrl.LastIndexOf('.') != -1)
                                {
                                    string LogoImagePath = "";
                                    string sUrl = v.sUrl.Insert(v.sUrl.LastIndexOf('.'), "_13");
                                    LogoImagePath = GetImageCachePathByUrl(sUrl);
                                    if (LogoImagePath == "")
                                    {
                                        msg.GuildVipLogo = @"pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/guildVip.png";
                                    }
                                    else
                                    {
                                        msg.GuildVipLogo = LogoImagePath;
                                    }

                                }
                                else
                                {
                                    msg.GuildVipLogo = @"pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/guildVip.png";
                                }

                                nLen = nLen + 23;
                            }
                            break;
                        case 10090: //公会管理
                            GuildCard card = new GuildCard();
                            // This card needs more than 5 bytes, and iPos must be nonzero.
                            if (item.vData.Count > 5 && WupHelper.ReadJceStruct(card, item.vData) && card.iPos != 0)
                            {
                                msg.IsGuildMgr = true;
                                nLen = nLen + 23;
                            }
                            break;

                        default:
                            break;
                    }
                }

                // Guild manager together with room manager type 1 or 2 counts 23 px once, not
                // twice.
                if (msg.IsGuildMgr)
                {
                    if (msg.RoomMgrType == 1 || msg.RoomMgrType == 2)
                    {
                        nLen = nLen - 23;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 插入后置马甲
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="msg"></param>
        private void InsertVestSuffix(ref MessageNotice pack, ref PublicMessage msg, ref int nlen)
        {
            // Only suffixes with view type 2 are read. App id 10800 is skipped, 10400 sets the V
            // flag with its _13 logo and adds 25 px, and any other id adds a _13 pendant URL while
            // fewer than three are listed.
            try
            {
                if (pack.vDecorationSuffix == null || pack.vDecorationSuffix.Count <= 0)
                {
                    return;
                }

                foreach (DecorationInfo item in pack.vDecorationSuffix)
                {
                    switch (item.iViewType)
                    {
                        case 2:
                            {
                                if (item.iAppId == 10800)  //elevpicImage
                                {

                                }
                                else if (item.iAppId == 10400)   //钻粉主播相关
                                {
                                    MsgCommDecoIcon tmp = new MsgCommDecoIcon();
                                    if (item.vData.Count > 10 && WupHelper.ReadJceStruct(tmp, item.vData))
                                    {
                                        msg.IsVFlag = true;
                                        //// 获取尺寸13x13
                                        if (!string.IsNullOrEmpty(tmp.sUrl) && tmp.sUrl.LastIndexOf('.') != -1)
                                        {
                                            string LogoImagePath = "";
                                            string sUrl = tmp.sUrl.Insert(tmp.sUrl.LastIndexOf('.'), "_13");
                                            LogoImagePath = GetImageCachePathByUrl(sUrl);
                                            if (LogoImagePath == "")
                                            {
                                                msg.VLogo = @"pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/diamond_3.png";
                                            }
                                            else
                                            {
                                                msg.VLogo = LogoImagePath;
                                            }
                                        }
                                        else
                                        {
                                            msg.VLogo = @"pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/diamond_3.png";
                                        }
                                        nlen = nlen + 25;
                                    }
                                }
                                else    //通用自定义吊牌
                                {
                                    if (msg.vCustomVestImageUrlList.Count < 3)
                                    {
                                        MsgCommDecoIcon tmp = new MsgCommDecoIcon();
                                        if (item.vData.Count > 10 && WupHelper.ReadJceStruct(tmp, item.vData))
                                        {
                                            string strUrl = tmp.sUrl;

                                            //获取13尺寸下载
                                            int chPos = strUrl.LastIndexOf(".");
                                            // Example: ".../a.png" becomes ".../a_13.png". A URL
                                            // with no dot, or a dot only as the first character,
                                            // is kept unchanged.
                                            if (chPos > 0)
                                            {
                                                string strPreAfter = strUrl.Substring(0, chPos);
                                                string strPointAfter = strUrl.Substring(chPos);
                                                string strOutput = strPreAfter + "_13" + strPointAfter;
                                                msg.vCustomVestImageUrlList.Add(strOutput);
                                            }
                                            else
                                            {
                                                msg.vCustomVestImageUrlList.Add(strUrl);
                                            }

                                        }
                                    }
                                }
                            }
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private string GetImageCachePathByUrl(string url)
        {
            // Returns the cached file path for an image URL, or "" after queuing a background
            // download, so callers show a bundled fallback until a later call finds the file. The
            // file name is the hex MD5 of the UTF-8 URL, in a fixed folder under the temp
            // directory. DownLoadIngImage keeps one download per URL queued. A URL whose download
            // failed stays listed and is not queued again.
            try
            {
                if (url == null || url.Length == 0 || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return "";
                }

                string LocalImgDir = Path.Combine(Path.GetTempPath(), @"zenterix_pc\Cache\ZenterixDiamondFans");
                if (!Directory.Exists(LocalImgDir))
                {
                    Directory.CreateDirectory(LocalImgDir);
                }
                System.Security.Cryptography.MD5CryptoServiceProvider md5serviceProv = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] MD5Code = md5serviceProv.ComputeHash(System.Text.Encoding.UTF8.GetBytes(url));
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < MD5Code.Length; i++)
                {
                    sb.Append(MD5Code[i].ToString("x2"));
                }
                string ImageFileName = sb.ToString();
                string LocalImgPath = Path.Combine(LocalImgDir, ImageFileName);
                if (System.IO.File.Exists(LocalImgPath))
                {
                    return LocalImgPath;
                }
                else
                {
                    if (!DownLoadIngImage.Contains(url))
                    {
                        DownLoadIngImage.Add(url);
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((obj) =>
                        {
                            try
                            {
                                DownLoadImage(url, LocalImgPath);
                            }
                            catch (Exception)
                            {

                            }
                        }), null);
                    }
                    return "";
                }
            }
            catch (Exception e)
            {
                // Errors are posted to the log bus, and "" is returned.
                TafLog log = new TafLog(e.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            return "";
        }
        List<string> DownLoadIngImage = new List<string>();

        private void DownLoadImage(string url, string LocalImgPath)
        {
            // Downloads with 3 s request and read timeouts into LocalImgPath, in 8 KB chunks. A
            // response without a positive content length writes nothing. The finally block also
            // runs after the return in catch: it closes both streams, deletes a partly written
            // file, and clears the URL from DownLoadIngImage only on success.
            Stream stream1 = null;
            Stream stream2 = null;
            bool operationSucc = false;
            try
            {
                if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(LocalImgPath)) { return; }
                HttpWebRequest rq = (HttpWebRequest)WebRequest.Create(url);
                //设置超时
                rq.Timeout = 3000;
                HttpWebResponse rp = (HttpWebResponse)rq.GetResponse();
                if (rp.ContentLength > 0)
                {
                    stream1 = rp.GetResponseStream();
                    //设置读取超时
                    stream1.ReadTimeout = 3000;
                    stream2 = new FileStream(LocalImgPath, FileMode.Create);
                    byte[] buffer = new byte[8192];
                    int len = stream1.Read(buffer, 0, buffer.Length);
                    while (len > 0)
                    {
                        stream2.Write(buffer, 0, len);
                        len = stream1.Read(buffer, 0, buffer.Length);
                    }
                    operationSucc = true;
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (operationSucc && DownLoadIngImage.Contains(url))
                {
                    DownLoadIngImage.Remove(url);
                }
                if (stream1 != null)
                {
                    stream1.Close();
                }
                if (stream2 != null)
                {
                    stream2.Close();
                    if (!operationSucc)
                    {
                        try
                        {
                            File.Delete(LocalImgPath);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Current diamond-fan count of the room's anchor; filled by ReqAnchorVFansCount and reset
        /// on logout.
        /// </summary>
        private int _curVFansCount = 0;
        public int CurVFansCount
        {
            get { return _curVFansCount; }
            set { Set("CurVFansCount", ref _curVFansCount, value); }
        }
        /// <summary>
        /// Quota matching CurVFansCount; also shown by the quota window when a grant returns 907.
        /// </summary>
        private int _maxVFansCount = 0;
        public int MaxVFansCount
        {
            get { return _maxVFansCount; }
            set { Set("MaxVFansCount", ref _maxVFansCount, value); }
        }
        /// <summary>
        /// A logout (b false) resets both counts; a login leaves them as they are.
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {
                global::MsgBus.CenterInfo.Instance().ActLoginState += (long uid, bool b) =>
                {
                    try
                    {
                        if (!b)
                        {
                            CurVFansCount = 0;
                            MaxVFansCount = 0;
                        }
                    }
                    catch
                    {
                    }
                };
            }
            catch (Exception)
            {
            }
        }

        public void ReqIsFans(VFansInfoModel model)
        {
            // First step of granting or revoking. It needs a model with a nonzero target uid, a
            // login and a room. The badge query reply arrives in ReqIsFansAction, with the model
            // carried in TempObj.
            try
            {
                if (model == null 
                    || model.lUid == 0
                    || !global::MsgBus.CenterInfo.Instance().bLogined
                    || global::MsgBus.CenterInfo.Instance().lRoomPid == 0)
                {
                    return;
                }
                BadgeInfoReq req = new BadgeInfoReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId(true);
                req.lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                req.lToUid = model.lUid;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new TafReq();
                tafReq.eReqMode = TafReq.ReqModeTag.ReqNoBlock;
                tafReq.Pack = WupHelper.MakeupPacket<BadgeInfoReq>(req, "liveui", "queryBadgeInfoV2");
                tafReq.TempObj = model;
                tafReq.act2 += ReqIsFansAction;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

                TafLog log = new TafLog("ReqIsFans In ChatViewModel", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// No badge (level 0 or less) → a notice that the user is not a fan. iVFlag 0 → fetch the
        /// counts, then open the grant window. iVFlag 1 → open the revoke window. Windows are
        /// created on the UI thread and owned by the main window.
        /// </summary>
        private void ReqIsFansAction(UniPacket pack, object param)
        {
            try
            {
                if (pack == null || param == null)
                {
                    return;
                }

                ZENTERIX.BadgeInfo rsp = WupHelper.PacketToResp<ZENTERIX.BadgeInfo>(pack);
                VFansInfoModel model = param as VFansInfoModel;
                if (rsp == null || model == null)
                {
                    return;
                }          

                if (rsp.iBadgeLevel <= 0)
                {      
                    MessageBoxReq req = new MessageBoxReq();
                    req.MsgText = "Ta不是您的粉丝，无法授予";
                    req.OkContent = "确定";
                    req.CancelVisible = false;
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                }
                else
                {
                    if (rsp.iVFlag == 0)
                    {
                        ReqAnchorVFansCount(global::MsgBus.CenterInfo.Instance().lRoomPid,model);       
                    }
                    else if (rsp.iVFlag == 1)
                    {
                        //撤销
                        DispatcherHelper.CheckBeginInvokeOnUI(
                             () =>
                             {
                                 try
                                 {
                                     UnSetVFansWnd dlg = new UnSetVFansWnd();
                                     dlg.Owner = Application.Current.MainWindow;
                                     dlg.Initialize(model.lUid, model.ncikName, this);
                                     dlg.Topmost = true;
                                     dlg.ShowDialog();
                                 }
                                 catch (Exception)
                                 {

                                 }
                             }
                        );
                    }
                }

                TafLog log = new TafLog("ReqIsFansAction In ChatViewModel", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        public void SetBadgeVFansReq(VFansInfoModel model)
        {
            // iOperate 1 is a grant and 0 a revoke; other values are ignored. A grant accepts only
            // effect days -1, 0, 30 or 90; anything else shows an error and sends nothing. The
            // badge id sent is the room pid.
            try
            {
                if (model.lUid == 0
                    || !global::MsgBus.CenterInfo.Instance().bLogined
                    || global::MsgBus.CenterInfo.Instance().lRoomPid == 0)
                {
                    return;
                }

                if (model.iOperate != 0 && model.iOperate != 1)
                {
                    return;
                }

                if (model.iOperate == 1 && model.iEffectDay != -1 && model.iEffectDay != 0 && model.iEffectDay != 30 && model.iEffectDay != 90)
                {
                    MessageBoxReq req = new MessageBoxReq();
                    req.MsgText = "授予日期数有误，授予失败";
                    req.OkContent = "确定";
                    req.CancelVisible = false;
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                    return;
                }
     
                SetBadgeVReq setReq = new SetBadgeVReq();
                setReq.tUserId = global::MsgBus.CenterInfo.Instance().UserId(true);
                setReq.lFansUid = model.lUid;
                setReq.lBadgeId = global::MsgBus.CenterInfo.Instance().lRoomPid;
                setReq.iVFlag = model.iOperate;
                setReq.iEffectiveDay = model.iEffectDay;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new TafReq();
                tafReq.eReqMode = TafReq.ReqModeTag.ReqNoBlock;
                tafReq.Pack = WupHelper.MakeupPacket<SetBadgeVReq>(setReq, "liveui", "setBadgeV");
                tafReq.TempObj = model;
                tafReq.act2 += SetBadgeVFansReqAction;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

                TafLog log = new TafLog("SetBadgeVFansReq In ChatViewModel", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes the operation from the carried model, so the feedback matches what was requested.
        /// </summary>
        private void SetBadgeVFansReqAction(UniPacket pack, object param)
        {
            try
            {
                if (pack == null || param == null)
                {
                    return;
                }

                SetBadgeVRsp rsp = WupHelper.PacketToResp<SetBadgeVRsp>(pack);
                VFansInfoModel model = param as VFansInfoModel;
                if (rsp == null || model == null)
                {
                    return;
                }    

                SetBadgeVFansResult(model.iOperate, rsp);

                TafLog log = new TafLog("SetBadgeVFansReqAction In ChatViewModel", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        private void SetBadgeVFansResult(int _opration, SetBadgeVRsp rsp)
        {
            // Maps iRet to feedback on the UI thread. Revoke: 0 revoked, 905 no permission, -901
            // unknown error, anything else a generic error. Grant: 0 success, 905 no permission,
            // 907 opens the quota window with MaxVFansCount, anything else an unknown-error
            // notice.
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(
                    () =>
                    {
                        try
                        {
                            if (_opration != 0 && _opration != 1)
                            {
                                return;
                            }

                            if (rsp == null)
                            {
                                return;
                            }

                            //撤粉
                            if (_opration == 0)
                            {
                                string sMsg = "";
                                if (rsp.iRet == 0)
                                {
                                    sMsg = "钻粉已撤销";
                                }
                                else if (rsp.iRet == 905)
                                {
                                    sMsg = "对不起，您没有权限";
                                }
                                else if (rsp.iRet == -901)
                                {
                                    sMsg = "操作出现未知错误";
                                }
                                else
                                {
                                    sMsg = "操作返回错误";
                                }

                                MessageBoxReq req = new MessageBoxReq();
                                req.MsgText = sMsg;
                                req.OkContent = "确定";
                                req.CancelVisible = false;
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                                //显示提示框
                            }
                            else if (_opration == 1)
                            {
                                if (rsp.iRet == 0)
                                {
                                    //授予成功之后
                                    MessageBoxReq req = new MessageBoxReq();
                                    req.MsgText = "授予钻粉成功";
                                    req.OkContent = "确定";
                                    req.CancelVisible = false;
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                                }
                                else if (rsp.iRet == 905)
                                {
                                    MessageBoxReq req = new MessageBoxReq();
                                    req.MsgText = "对不起，您没有权限";
                                    req.OkContent = "确定";
                                    req.CancelVisible = false;
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                                }
                                else if (rsp.iRet == 907)
                                {
                                    VFansCountLimitWnd dlg = new VFansCountLimitWnd();
                                    dlg.Owner = Application.Current.MainWindow;
                                    dlg.Initialize(MaxVFansCount);
                                    dlg.ShowDialog();
                                }
                                else
                                {
                                    MessageBoxReq req = new MessageBoxReq();
                                    req.MsgText = "操作出现未知错误";
                                    req.OkContent = "确定";
                                    req.CancelVisible = false;
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    );
            }
            catch(Exception)
            {
            }
        }

        private void ReqAnchorVFansCount(long _lpid, VFansInfoModel model)
        {
            // Fetches the room's current diamond-fan count and quota. The reply handler stores
            // both in the bindable properties on the reply thread, then opens the grant window on
            // the UI thread with those two numbers.
            try
            {
                if (!global::MsgBus.CenterInfo.Instance().bLogined
                    || _lpid == 0)
                {
                    return;
                }

                FansNumReq request = new FansNumReq();
                request.tUserId = global::MsgBus.CenterInfo.Instance().UserId(true);
                request.lPid = _lpid;

                TafReq tafReq = new TafReq();
                tafReq.eReqMode = TafReq.ReqModeTag.ReqNoBlock;
                tafReq.Pack = WupHelper.MakeupPacket<FansNumReq>(request, "liveui", "getFansNumInfo");
                tafReq.act = (UniPacket obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        FansNumInfoRsp rsp = WupHelper.PacketToResp<FansNumInfoRsp>(obj);
                        if (rsp == null)
                        {
                            return;
                        }

                        CurVFansCount = rsp.iVFansNum;
                        MaxVFansCount = rsp.iVFansQuota;

                        DispatcherHelper.CheckBeginInvokeOnUI(
                            () =>
                            {
                                SetVFansWnd dlg = new SetVFansWnd();
                                dlg.Owner = Application.Current.MainWindow;
                                dlg.Initialize(model.lUid, model.ncikName, this, CurVFansCount, MaxVFansCount);
                                dlg.Topmost = true;
                                dlg.ShowDialog();
                            }
                        );

                        TafLog log = new TafLog("ReqAnchorVFansCountAction In ChatViewModel", false);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                    }
                    catch (Exception)
                    {
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
                TafLog log1 = new TafLog("ReqAnchorVFansCount In ChatViewModel", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log1);
            }
            catch (Exception)
            {
            }
        }
    }
}
