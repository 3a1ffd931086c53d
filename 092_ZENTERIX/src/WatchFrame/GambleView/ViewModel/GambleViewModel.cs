/*
 * Keeps a live room's list of gamble entries and settlement records for a WPF view, fed by
 * message-bus notices, a list request and binary pushes. DoStart or a LiveInfoNotice sets the
 * presenter and requests the full list; the reply or a batch push rebuilds GambleInfoList. Change
 * notices are queued and applied one per 200 ms tick, while end and settlement notices update
 * entries and append settlement records. Bound collections and entries are changed on the UI
 * thread through DispatcherHelper, and a one-second timer counts bet-off times down from a shared
 * tick-count baseline. One instance is shared through Instance(), and login state follows the
 * login proxy's events.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWatchView;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.Login;
using Zenterix.WatchFrame.GambleView.Model;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Timers;
using Wup;
using Wup.Jce;

namespace Zenterix.WatchFrame.GambleView.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// <para>
    /// Use the <strong>mvvminpc</strong> snippet to add bindable properties to this ViewModel.
    /// </para>
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm/getstarted
    /// </para>
    /// </summary>
    internal class GambleViewModel : ViewModelBase
    {
        /// <summary>
        /// The single shared instance, created lazily by Instance(); the lock object below guards
        /// its first creation.
        /// </summary>
        public static GambleViewModel _instance = null;
        private static object LockInstance = new object();

        /// <summary>
        /// Pushed URIs are numbered from this base, and DoPush subtracts it to get the command: a
        /// URI of 7503 gives 3 and is handled as a settlement notice. The four command constants
        /// below are the offsets matched in DoPush's switch.
        /// </summary>
        private const long GameUiPushBase = 7500L;
        private const long BatchGameInfoNoticeCmd = 0L;
        private const long GameInfoChangeNoticeCmd = 1L;
        private const long GameSettlementNoticeCmd = 3L;
        private const long PresenterEndGameNoticeCmd = 4L;

        /// <summary>
        /// Taken from the network layer once, when the instance is built; the end and settlement
        /// handlers compare its logged-in uid with an entry's starter uid.
        /// </summary>
        public LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;

        /// <summary>
        /// Settlement records appended by HandleGameSettlementNotice; kept across room changes by
        /// Cleanup(false) and emptied by a full Cleanup or by CleanSettleInfoList.
        /// </summary>
        private ObservableCollection<LocalSettleInfo> _settleInfoList = new ObservableCollection<LocalSettleInfo>();
        /// <summary>
        /// Subset of settlement records whose winner name resolved to a non-empty string, capped at
        /// ten entries; each addition assigns a new collection rather than editing this one in
        /// place.
        /// </summary>
        private ObservableCollection<LocalSettleInfo> _norSettleInfoList = new ObservableCollection<LocalSettleInfo>();
        /// <summary>
        /// Null until the first list arrives; each list reply or batch push swaps in a freshly
        /// built collection instead of editing this one.
        /// </summary>
        private ObservableCollection<LocalGroupGambleInfo> _gambleInfoList = null;
        /// <summary>
        /// Last visibility posted for the activity button, so NotifyShowActivityButtons posts only
        /// on a change; it starts false, matching an empty list.
        /// </summary>
        private bool bGambleVisibleOld = false;

        /// <summary>
        /// Queue of change notices filled by DoPush and drained by eventTimer on another thread;
        /// every access locks the list itself.
        /// </summary>
        private List<GameInfoChangeNotice> listGameInfoNotice = new List<GameInfoChangeNotice>();
        /// <summary>
        /// Drains listGameInfoNotice one notice per tick; its interval is set to 200 ms in
        /// InitializeAction and it is started by DoPush when a change notice arrives.
        /// </summary>
        private System.Timers.Timer eventTimer = new System.Timers.Timer();
        private int _gambleCount = 0;
        private long _curUserId = 0;

        /// <summary>
        /// One-second countdown timer for bet-off times, started by HandleGameInfoList and stopped
        /// once no entry has time left.
        /// </summary>
        private Timer BetOffTimer;
        /// <summary>
        /// Tick count in milliseconds, taken when BetOffTimer was last started; each countdown tick
        /// subtracts it from the current tick count.
        /// </summary>
        public ulong lastTickCountTime = 0u;

        #region Dll Import
        /// <summary>
        /// With a zero window handle GetDC returns a device context for the whole screen, which
        /// GetDPI hands back through ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        private class Win32
        {
            /// <summary>
            /// Returns milliseconds since system start as a 64-bit value, which does not wrap the
            /// way the 32-bit tick count does.
            /// </summary>
            [DllImport("Kernel32.dll")]
            public static extern ulong GetTickCount64();
        }
        #endregion

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each building one.
        /// The constructor registers bus handlers and a login subscription, so a second instance
        /// would register them twice.
        /// </summary>
        public static GambleViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new GambleViewModel();
                    }
                }
            }
            return _instance;
        }

        #region Property
        /// <summary>
        /// 是否已登录
        /// </summary>
        public bool IsLogin { get; set; } = false;

        /// <summary>
        /// 当前主播Id
        /// </summary>
        public long PresenterUid { get; set; } = 0;

        /// <summary>
        /// Commission value from the latest list reply or batch push, assigned on the UI thread in
        /// HandleGameInfoList.
        /// </summary>
        public int percent { get; set; } = 0;

        /// <summary>
        /// Replaced whole by HandleGameInfoList and cleared in place by Cleanup; Set raises the
        /// change notification only when the reference differs.
        /// </summary>
        public ObservableCollection<LocalGroupGambleInfo> GambleInfoList
        {
            get { return _gambleInfoList; }
            set { Set("GambleInfoList", ref _gambleInfoList, value); }
        }

        /// <summary>
        /// 竞猜数量
        /// </summary>
        public int GambleCount
        {
            get { return _gambleCount; }
            set { Set("GambleCount", ref _gambleCount, value); }
        }

        public ObservableCollection<LocalSettleInfo> SettleInfoList
        {
            get { return _settleInfoList; }
            set { Set("SettleInfoList", ref _settleInfoList, value); }
        }

        public ObservableCollection<LocalSettleInfo> NorSettleInfoList
        {
            get { return _norSettleInfoList; }
            set { Set("NorSettleInfoList", ref _norSettleInfoList, value); }
        }

        /// <summary>
        /// 当前登录的Uid
        /// </summary>
        public long CurUserId
        {
            get { return _curUserId; }
            set { Set("CurUserId", ref _curUserId, value); }
        }
        #endregion

        #region Event
        /// <summary>
        /// LoginEvent carries true on login success and false on logout; RefreshEvent fires after a
        /// change notice has been applied; ShowSettleEvent after a settlement record is added;
        /// EnterRoomEvent when a live room is entered, before the list is requested.
        /// </summary>
        public event Action<bool> LoginEvent;
        public event Action RefreshEvent;
        public event Action ShowSettleEvent;
        public event Action EnterRoomEvent;
        #endregion

        #region 构造函数以及初始化
        /// <summary>
        /// Private so Instance() is the only way in. Bus handlers are registered before the login
        /// subscription; the countdown timer is only configured here and is first started when a
        /// list with bet-off times arrives.
        /// </summary>
        private GambleViewModel()
        {
            InitializeAction();
            InitializeLoginProxy();

            try
            {
                BetOffTimer = new Timer();
                BetOffTimer.Interval = 1000.0;
                BetOffTimer.Elapsed += BetOffTimer_Elapsed;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs on a thread-pool thread each second. With TotalBetOffLeaveTime 60 and 15,500 ms
        /// since the baseline, PassTime is 15 and BetOffLeaveTime becomes 45; once it reaches zero
        /// or less it is pinned at 0 and counted as finished.
        /// </summary>
        private void BetOffTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (GambleInfoList != null && GambleInfoList.Count > 0)
                {
                    // Integer division drops the partial second; the value is the same for every
                    // entry because all totals were set when the baseline was taken.
                    var PassTime = (Win32.GetTickCount64() - this.lastTickCountTime) / 1000;
                    int PassTimeCount = 0;
                    foreach (var info in GambleInfoList)
                    {
                        // Only entries still counting down are recalculated; entries with no
                        // gamble data or a leave time of zero or -1 count as finished straight
                        // away.
                        if (info != null && info.SilverGamble != null && info.SilverGamble.BetOffLeaveTime > 0)
                        {
                            info.SilverGamble.BetOffLeaveTime = info.SilverGamble.TotalBetOffLeaveTime - (int)PassTime;
                            if (info.SilverGamble.BetOffLeaveTime <= 0)
                            {
                                PassTimeCount++;
                                info.SilverGamble.BetOffLeaveTime = 0;
                            }
                        }
                        else
                        {
                            PassTimeCount++;
                        }
                    }

                    // The timer stops only when every entry counts as finished; a single entry
                    // still running keeps it going.
                    if (PassTimeCount == GambleInfoList.Count)
                    {
                        BetOffTimer.Stop();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Entry point when a room starts. GambleCount is reset first while the settlement lists
        /// stay; a live room records the presenter, raises EnterRoomEvent and requests the list,
        /// and otherwise the list is cleared on the UI thread with settlement records kept.
        /// </summary>
        internal void DoStart(long lPid, long lTid, long lSid, bool bLiving)
        {
            try
            {
                //Can't Clear SettleInfoList
                GambleCount = 0;
                if (bLiving)
                {
                    PresenterUid = lPid;

                    if (this.EnterRoomEvent != null)
                    {
                        this.EnterRoomEvent();
                    }

                    this.GetGambleInfoListAsync();
                }
                else
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        Cleanup(false);
                    });
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Handles a pushed packet whose URI is offset from GameUiPushBase; the payload is decoded
        /// with the Jce input stream into the notice type for that command. Unmatched commands are
        /// ignored and any decoding error is swallowed.
        /// </summary>
        internal void DoPush(long lUri, List<byte> vData)
        {
            try
            {
                long cmd = lUri - GameUiPushBase;
                switch (cmd)
                {
                    //批量竞猜推送
                    case BatchGameInfoNoticeCmd:
                        {
                            var JceStream = new JceInputStream(vData.ToArray());
                            var BatchGameInfo = new BatchGameInfoNotice();
                            BatchGameInfo.ReadFrom(JceStream);
                            // Batch pushes for another presenter are dropped, though the log line
                            // below is posted either way.
                            if (this.PresenterUid == BatchGameInfo.lPid)
                            {
                                this.HandleGameInfoList(BatchGameInfo.vGameNoticeInfoList, BatchGameInfo.iCommission);
                            }
                            var dbgLog = new TafLog(string.Format("kSecPackTypeBatchGameInfoNotice:tid={0}, sid={1}, pid:{2}", BatchGameInfo.lTopSid, BatchGameInfo.lSubSid, BatchGameInfo.lPid), false);
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
                        }
                        break;

                    //竞猜游戏结束
                    case PresenterEndGameNoticeCmd:
                        {
                            var JceStream = new JceInputStream(vData.ToArray());
                            var EndNotice = new PresenterEndGameNotice();
                            EndNotice.ReadFrom(JceStream);
                            this.HandlePresenterEndGameNotice(EndNotice);

                            var dbgLog = new TafLog("kSecPackTypePresenterEndGameNotice Is Arrived", false);
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
                        }
                        break;

                    //游戏结算推送
                    case GameSettlementNoticeCmd:
                        {
                            var JceStream = new JceInputStream(vData.ToArray());
                            var SettleNotice = new GameSettlementNotice();
                            SettleNotice.ReadFrom(JceStream);
                            this.HandleGameSettlementNotice(SettleNotice);

                            var dbgLog = new TafLog("kSecPackTypeGameSettlementNotice Is Arrived", false);
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
                            // A settlement stops the change-notice drain; notices still queued
                            // stay in the list until a later change notice starts the timer again.
                            if (this.eventTimer.Enabled)
                            {
                                this.eventTimer.Stop();
                            }
                            break;
                        }
                    case GameInfoChangeNoticeCmd:
                        {
                            var JceStream =new JceInputStream(vData.ToArray());
                            var ChangeInfo = new GameInfoChangeNotice();
                            ChangeInfo.ReadFrom(JceStream);
                            // Change notices are queued rather than applied here, and eventTimer
                            // applies them in arrival order.
                            lock (this.listGameInfoNotice)
                            {
                                // Once the queue holds more than ten, the oldest five are dropped
                                // before adding: eleven queued become six, then seven after the
                                // add.
                                if (this.listGameInfoNotice.Count > 10)
                                {
                                    this.listGameInfoNotice.RemoveRange(0, 5);
                                }
                                this.listGameInfoNotice.Add(ChangeInfo);
                            }
                            if (!this.eventTimer.Enabled)
                            {
                                this.eventTimer.Start();
                            }
                            break;
                        }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Sets up the change-notice drain and the bus handlers for live-room and stop-video
        /// messages; called once, from the constructor.
        /// </summary>
        private void InitializeAction()
        {
            try
            {
                this.eventTimer.Interval = 200.0;
                this.eventTimer.Elapsed += delegate (object s, ElapsedEventArgs e)
                {
                    try
                    {
                        // Takes the oldest queued notice under the lock and applies it outside the
                        // lock, so DoPush is not held up while the change is handled.
                        GameInfoChangeNotice ChangeInfo = null;
                        lock (this.listGameInfoNotice)
                        {
                            if (this.listGameInfoNotice.Count > 0)
                            {
                                ChangeInfo = this.listGameInfoNotice.ElementAtOrDefault(0);
                                this.listGameInfoNotice.Remove(ChangeInfo);
                            }
                        }
                        if (ChangeInfo != null)
                        {
                            this.HandleGameInfoChangeNotice(ChangeInfo);
                        }
                    }
                    catch
                    { }
                };
            }
            catch
            { }

            // Same flow as DoStart for a live-room notice: live means set the presenter, raise
            // EnterRoomEvent and request the list; otherwise clear the list on the UI thread but
            // keep settlement records. Unlike DoStart, GambleCount is not reset first.
            Impl.Register(typeof(LiveInfoNotice), delegate (object obj)
            {
                try
                {
                    LiveInfoNotice LiveInfo = obj as LiveInfoNotice;
                    if (LiveInfo == null)
                    {
                        return;
                    }
                    if (LiveInfo.IsLiving)
                    {
                        PresenterUid = LiveInfo.lPid;

                        if (this.EnterRoomEvent != null)
                        {
                            this.EnterRoomEvent();
                        }

                        this.GetGambleInfoListAsync();
                    }
                    else
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            Cleanup(false);
                        });
                    }
                }
                catch (Exception)
                {
                    return;
                };
            });

            // Stopping video runs a full Cleanup, which also empties both settlement lists, called
            // directly rather than through the UI-thread dispatch used for the live-room case.
            Impl.Register(typeof(StopVideo), delegate (object obj)
            {
                try
                {
                    var Stop = obj as StopVideo;
                    if (Stop != null)
                    {
                        Cleanup();
                    }
                }
                catch (Exception)
                {
                    return;
                };
            });
        }

        /// <summary>
        /// Subscribes to login events and takes the current login flag if the proxy already holds
        /// login arguments, so a login that happened before this instance existed is still
        /// reflected. CurUserId is not seeded here.
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {
                loginProxy.EventLogin += LoginProxy_EventLogin;
                if (loginProxy.LoginArgs != null)
                {
                    IsLogin = loginProxy.LoginArgs.bLogin;
                }
            }
            catch (Exception ex)
            {
                TafLog dbgLog = new TafLog(ex.Message, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
            }
        }

        /// <summary>
        /// Only login success and logout change state; any other notice type is ignored. Logout
        /// resets CurUserId to 0.
        /// </summary>
        private void LoginProxy_EventLogin(object sender, LoginEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }
                if (e.NoticeType == LoginNotice.LoginNoticeType.LoginInSuccess)
                {
                    this.IsLogin = true;
                    this.CurUserId = e.lUid;
                    if (this.LoginEvent != null)
                    {
                        this.LoginEvent(true);
                    }
                }
                else if (e.NoticeType == LoginNotice.LoginNoticeType.LoginOut)
                {
                    this.IsLogin = false;
                    this.CurUserId = 0L;

                    if (this.LoginEvent != null)
                    {
                        this.LoginEvent(false);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 竞猜处理
        /// <summary>
        /// Requests the full list for the current presenter; nothing is sent while PresenterUid is
        /// 0. The room ids come from CenterInfo and the reply is delivered to
        /// OnGetGambleInfoListAction.
        /// </summary>
        private void GetGambleInfoListAsync()
        {
            try
            {
                if (this.loginProxy == null || this.PresenterUid == 0L)
                {
                    return;
                }
                ZENTERIX.GetGameInfoListReq req = new ZENTERIX.GetGameInfoListReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lTopSid = CenterInfo.Instance().lRoomTid;
                req.lSubSid = CenterInfo.Instance().lRoomSid;
                req.lPid = this.PresenterUid;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "gameui", "getGameInfo");
                // Each call builds a new request object, so the callback is attached once per
                // request.
                tafReq.act += OnGetGambleInfoListAction;

                tafReq.eReqMode = TafReq.ReqModeTag.RMT_SENDONLY_RECVONLY;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

                var dbgLog = new TafLog(string.Format("Req Is Sended:  Pid={0}", this.PresenterUid), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
            }
            catch (Exception e)
            {
                TafLog dbgLog = new TafLog(e.Message, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
            }
        }

        /// <summary>
        /// Unpacks the reply and rebuilds the list with its commission; a null packet returns
        /// silently, and a reply that does not unpack still posts the log line below.
        /// </summary>
        private void OnGetGambleInfoListAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }

                ZENTERIX.GetGameInfoListRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetGameInfoListRsp>(packet);
                if (rsp != null)
                {
                    // Handle The Data
                    this.HandleGameInfoList(rsp.vGameNoticeInfoList, rsp.iCommission);
                }

                var dbgLog = new TafLog("Handel Is Successed", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
            }
            catch (Exception e)
            {
                TafLog dbgLog = new TafLog(e.Message, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
            }
        }

        /// <summary>
        /// 解析竞猜数据
        /// </summary>
        /// <param name="InfoList"></param>
        private void HandleGameInfoList(List<GameNoticeInfoList> InfoList, int iCommission)
        {
            // Builds a new collection off the UI thread, then swaps it in on the UI thread; a null
            // list leaves the current one untouched. Each group contributes at most one entry,
            // taken from its first notice, and empty groups are skipped.
            try
            {
                if (InfoList == null)
                {
                    return;
                }
                ObservableCollection<LocalGroupGambleInfo> TempGambleInfoList = new ObservableCollection<LocalGroupGambleInfo>();

                #region Parse GameInfo
                {
                    // Numbering counts only kept groups: if the second of three groups is empty,
                    // the entries are named "1.X" and "2.Z".
                    int Index = 1;
                    bool OpenBetOffTimer = false;

                    foreach (GameNoticeInfoList gameInfoList in InfoList)
                    {
                        if (gameInfoList.vGameNoticeInfo == null || gameInfoList.vGameNoticeInfo.Count == 0)
                        {
                            continue;
                        }
                        GameNoticeInfo gameInfo = gameInfoList.vGameNoticeInfo[0];
                        LocalGambleInfo GambleInfo = new LocalGambleInfo();
                        GambleInfo.GambleId = gameInfo.iGameId;
                        GambleInfo.GambleState = gameInfo.iGameStats;
                        GambleInfo.GambleStarterUid = gameInfo.lGameStarterUid;
                        GambleInfo.GambleStartTime = gameInfo.lGameStarttime;
                        GambleInfo.GambleName = gameInfo.sGameName;
                        GambleInfo.GambleNameIndex = string.Format("{0}.{1}", Index++, gameInfo.sGameName);
                        GambleInfo.GambleDesc = gameInfo.sGameDescription;
                        GambleInfo.StarterTotalGamble = gameInfo.iStarterTotalGames;
                        GambleInfo.StarterUnCloseGamble = gameInfo.iStarterUncloseGames;
                        GambleInfo.StarterCreditValue = gameInfo.iStarterCreditValue;
                        GambleInfo.ExchangeCredit = gameInfo.iExchangeCredit;
                        GambleInfo.BetType = gameInfo.iBetType;

                        // Unit fields are copied only when at least two units exist; units after
                        // the second are ignored, and with fewer than two the unit fields keep
                        // their defaults.
                        if (gameInfo.vGameUnitInfo.Count > 1)
                        {
                            GambleInfo.UnitAId = gameInfo.vGameUnitInfo[0].iGameUnitId;
                            GambleInfo.UnitAName = gameInfo.vGameUnitInfo[0].sGameUnitName;
                            GambleInfo.UnitAOdd = gameInfo.vGameUnitInfo[0].iBetOdds;
                            GambleInfo.UnitAPeanum = gameInfo.vGameUnitInfo[0].lBetExchangeAmount;

                            GambleInfo.UnitBId = gameInfo.vGameUnitInfo[1].iGameUnitId;
                            GambleInfo.UnitBName = gameInfo.vGameUnitInfo[1].sGameUnitName;
                            GambleInfo.UnitBOdd = gameInfo.vGameUnitInfo[1].iBetOdds;
                            GambleInfo.UnitBPeanum = gameInfo.vGameUnitInfo[1].lBetExchangeAmount;
                        }

                        // Three cases: a bet-off time with seconds remaining starts a countdown
                        // from those seconds; a bet-off time with no seconds remaining sets the
                        // leave time to -1 and the total to 0; no bet-off time zeroes all three.
                        if (gameInfo.lGameBetOffTime > 0)
                        {
                            if (gameInfo.iGameBetOffRetTime > 0)
                            {
                                GambleInfo.GameBetOffTime = gameInfo.lGameBetOffTime;
                                GambleInfo.BetOffLeaveTime = gameInfo.iGameBetOffRetTime;
                                GambleInfo.TotalBetOffLeaveTime = gameInfo.iGameBetOffRetTime;

                                OpenBetOffTimer = true;

                                var dbgLog = new TafLog(string.Format("Gamble has BetOffTime: timePoint={0}, leaveTime={1}",
                                    gameInfo.lGameBetOffTime.ToString(), GambleInfo.TotalBetOffLeaveTime.ToString()), false);
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
                            }
                            else
                            {
                                GambleInfo.GameBetOffTime = gameInfo.lGameBetOffTime;
                                GambleInfo.BetOffLeaveTime = -1;
                                GambleInfo.TotalBetOffLeaveTime = 0;
                            }
                        }
                        else
                        {
                            GambleInfo.GameBetOffTime = 0;
                            GambleInfo.BetOffLeaveTime = 0;
                            GambleInfo.TotalBetOffLeaveTime = 0;
                        }

                        LocalGroupGambleInfo group = new LocalGroupGambleInfo();
                        group.SilverGamble = GambleInfo;
                        TempGambleInfoList.Add(group);
                    }

                    // 激活倒计时	
                    if (OpenBetOffTimer && BetOffTimer != null)
                    {
                        if (BetOffTimer.Enabled)
                        {
                            BetOffTimer.Stop();
                        }
                        // Restarting resets the shared baseline, so every countdown in the new
                        // list is measured from this moment; a list with no countdown leaves a
                        // running timer alone.
                        lastTickCountTime = Win32.GetTickCount64();
                        BetOffTimer.Start();
                    }
                }
                #endregion

                // Get GambleInfoList, Group
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // The collection and count are set on the UI thread because the view binds
                        // to them; GambleCount is set before NotifyShowActivityButtons, which
                        // reads it.
                        GambleInfoList = TempGambleInfoList;
                        GambleCount = GambleInfoList.Count;
                        NotifyShowActivityButtons();
                        percent = iCommission;
                    }
                    catch (Exception)
                    { }
                });

                // Posted from the calling thread, so this can go out before the UI-thread
                // assignment above has run.
                var dbgLog1 = new TafLog(string.Format("gamblecount={0}, percent={1}", TempGambleInfoList.Count, iCommission), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog1);
            }
            catch (Exception e)
            {
                TafLog dbgLog = new TafLog(e.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
            }
        }

        /// <summary>
        /// 处理竞猜变化通知
        /// </summary>
        /// <param name="ChangeInfo"></param>
        private void HandleGameInfoChangeNotice(GameInfoChangeNotice ChangeInfo)
        {
            // Applies one queued change to the matching entry in place; notices for ids not in the
            // current list are logged and dropped.
            try
            {
                if (ChangeInfo == null)
                {
                    return;
                }
                LocalGambleInfo GambleInfo = this.GetGambleInfoByID(ChangeInfo.iGameId);
                if (GambleInfo == null)
                {
                    var dbgLog = new TafLog(string.Format("Can Not Found The Gamble Info Of Id {0} In List",
                        ChangeInfo.iGameId), false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
                    return;
                }
                // An entry in state 3, which HandlePresenterEndGameNotice sets, or in state 4
                // takes no further changes, so a late change notice cannot overwrite the ended
                // state.
                if (GambleInfo.GambleState == 3 || GambleInfo.GambleState == 4)
                {
                    var dbgLog = new TafLog(string.Format("GambleId = {0}, ChangedGambleStatus={1}, LocalGambleStatus={2}",
                        ChangeInfo.iGameId, ChangeInfo.iGameStats, GambleInfo.GambleState), false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
                    return;
                }
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // The entry is a bound object, so its fields are updated on the UI thread.
                        GambleInfo.GambleState = ChangeInfo.iGameStats;

                        // Set Unit Info
                        foreach (var GameUnitInfo in ChangeInfo.vGameUnitInfo)
                        {
                            // Units are matched by id, not position; a unit id matching neither A
                            // nor B is ignored.
                            if (GameUnitInfo.iGameUnitId == GambleInfo.UnitAId)
                            {
                                GambleInfo.UnitAName = GameUnitInfo.sGameUnitName;
                                GambleInfo.UnitAOdd = GameUnitInfo.iBetOdds;
                                GambleInfo.UnitAPeanum = GameUnitInfo.lBetExchangeAmount;
                            }
                            if (GameUnitInfo.iGameUnitId == GambleInfo.UnitBId)
                            {
                                GambleInfo.UnitBName = GameUnitInfo.sGameUnitName;
                                GambleInfo.UnitBOdd = GameUnitInfo.iBetOdds;
                                GambleInfo.UnitBPeanum = GameUnitInfo.lBetExchangeAmount;
                            }
                        }

                        // An entry with no countdown left is marked -1, the same value
                        // HandleGameInfoList uses for a bet-off time with no seconds remaining.
                        if (GambleInfo.BetOffLeaveTime <= 0)
                        {
                            GambleInfo.BetOffLeaveTime = -1;
                        }

                        // Notify The View To Refresh
                        if (this.RefreshEvent != null)
                        {
                            // Raised on the UI thread after every applied change.
                            this.RefreshEvent();
                        }
                    }
                    catch (Exception)
                    {
                        ;
                    }
                });
            }
            catch (Exception e)
            {
                TafLog dbgLog = new TafLog(e.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
            }
        }

        /// <summary>
        /// 竞猜正常结束后，要把相对应的竞猜信息进行更新
        /// </summary>
        /// <param name="EndNotice"></param>
        private void HandlePresenterEndGameNotice(PresenterEndGameNotice EndNotice)
        {
            // Marks the matching entry as ended (state 3) with its result and winning unit;
            // skipped when no login arguments exist, when the id is unknown, or when the entry's
            // starter uid equals the logged-in uid.
            try
            {
                if (EndNotice == null || loginProxy == null || loginProxy.LoginArgs == null)
                {
                    return;
                }

                var dbgLog = new TafLog(string.Format("End Game Notice Gamble Id = {0}",
                    EndNotice.iGameId), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);

                LocalGambleInfo GambleInfo = this.GetGambleInfoByID(EndNotice.iGameId);
                if (GambleInfo == null)
                {
                    var dbgLogNoFound = new TafLog(string.Format("Can Not Found Gamble Id = {0} In Local",
                        EndNotice.iGameId), false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLogNoFound);
                    return;
                }

                // 如果是主播竞猜的话就不需要处理推送中的数据了 
                if (GambleInfo.GambleStarterUid == loginProxy.LoginArgs.lUid)
                {
                    // The comparison above is against the logged-in user's uid from loginProxy,
                    // not against PresenterUid.
                    var dbgLoginger = new TafLog("No Need To Handle The Data If Gamble Starter Is Presenter", false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLoginger);
                    return;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // State 3 is what HandleGameInfoChangeNotice checks to ignore later
                        // changes for this entry.
                        GambleInfo.GambleState = 3;
                        GambleInfo.GambleReslut = EndNotice.iGameResult;
                        GambleInfo.WinnerUnitId = EndNotice.iGameUnitId;
                    }
                    catch (Exception)
                    {
                        ;
                    }
                });
            }
            catch (Exception e)
            {
                TafLog dbgLog = new TafLog(e.Message, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
                return;
            }
        }

        /// <summary>
        /// 业务的处理逻辑：竞猜结算推送来的时候，需要设置结算框中的数据; 主播竞猜时需要把推送数据丢弃
        /// </summary>
        /// <param name="SettleNotice"></param>
        private void HandleGameSettlementNotice(GameSettlementNotice SettleNotice)
        {
            // Appends a settlement record on the UI thread and raises ShowSettleEvent; skipped for
            // unknown ids and when the entry's starter uid equals the logged-in uid, the same test
            // as for end notices.
            try
            {
                if (SettleNotice == null || loginProxy == null || loginProxy.LoginArgs == null)
                {
                    return;
                }
                var dbgLog = new TafLog(string.Format("Settle Game Notice: iGameId = {0}, iWinnerUnitId = {1}, lGameTime={2}, iBetIncome={3}, iBuyIncome={4}",
                    SettleNotice.iGameId, SettleNotice.iWinnerUnitId, SettleNotice.lGameTime, SettleNotice.iBetIncome, SettleNotice.iBuyIncome), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);

                LocalGambleInfo GambleInfo = this.GetGambleInfoByID(SettleNotice.iGameId);
                if (GambleInfo == null)
                {
                    var dbgLogNoFound = new TafLog(string.Format("Gamble Id {0} Not Found",
                        SettleNotice.iGameId), true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLogNoFound);
                    return;
                }

                // 如果是主播竞猜的话就不需要处理推送中的数据了 
                if (GambleInfo.GambleStarterUid == loginProxy.LoginArgs.lUid)
                {
                    var dbgLogger = new TafLog("No Need To Handle The Data If Gamble Starter Is Presenter", false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLogger);
                    return;
                }

                // 构建业务数据，记录推送的结果
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // The properties can be replaced through their setters, so a null
                        // collection is rebuilt before use.
                        if (SettleInfoList == null)
                        {
                            SettleInfoList = new ObservableCollection<LocalSettleInfo>();
                        }
                        if (NorSettleInfoList == null)
                        {
                            NorSettleInfoList = new ObservableCollection<LocalSettleInfo>();
                        }
                        // The new record's number follows the current count: with two records
                        // present it gets Index 3. A null result, from a notice without personal
                        // bet info, adds nothing and raises no event.
                        LocalSettleInfo SettleInfo = this.CreateNewSettleInfo(SettleInfoList.Count, SettleNotice);
                        if (SettleInfo != null)
                        {
                            SettleInfoList.Add(SettleInfo);
                            // Only records whose winning unit resolved to a name reach
                            // NorSettleInfoList; GetUnitNameByUnitId returns an empty string when
                            // the unit is not in the current list.
                            if (SettleInfo.WinnerNick.Length != 0)
                            {
                                // Copying and assigning a new collection makes the property setter
                                // raise a change notification; once ten records are held the copy
                                // gains nothing, yet it is still assigned.
                                ObservableCollection<LocalSettleInfo> CopyCollection = new ObservableCollection<LocalSettleInfo>(NorSettleInfoList);
                                if (CopyCollection.Count < 10)
                                {
                                    CopyCollection.Add(SettleInfo);
                                }
                                NorSettleInfoList = CopyCollection;
                            }

                            if (this.ShowSettleEvent != null)
                            {
                                ShowSettleEvent();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        ;
                    }
                });
            }
            catch (Exception e)
            {
                TafLog dbgLog = new TafLog(e.Message, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
            }
        }

        /// <summary>
        /// Builds one record from a notice, numbered index + 1, and returns null when the notice or
        /// its personal info list is missing or empty. The bet type comes from the first personal
        /// entry and the winner name is looked up in the current gamble list.
        /// </summary>
        private LocalSettleInfo CreateNewSettleInfo(int index, GameSettlementNotice SettleNotice)
        {
            try
            {
                if (SettleNotice == null || SettleNotice.vMyInfoList == null || SettleNotice.vMyInfoList.Count == 0)
                {
                    return null;
                }
                LocalSettleInfo SettleInfo = new LocalSettleInfo();

                SettleInfo.Index = index + 1;
                SettleInfo.GambleId = SettleNotice.iGameId;
                SettleInfo.BetType = SettleNotice.vMyInfoList[0].iBetType;
                SettleInfo.GambleTime = SettleNotice.lGameTime;
                SettleInfo.BetIncome = SettleNotice.iBetIncome;
                SettleInfo.BuyIncome = SettleNotice.iBuyIncome;
                SettleInfo.WinnerNick = this.GetUnitNameByUnitId(SettleNotice.iWinnerUnitId);

                SettleInfo.MergeIncome = SettleNotice.lBetIncome + SettleNotice.iBuyIncome;

                return SettleInfo;
            }
            catch (Exception e)
            {
                TafLog dbgLog = new TafLog(e.Message, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dbgLog);
            }
            return null;
        }

        /// <summary>
        /// Linear search for the first entry with this id; returns null when the list is null, no
        /// entry matches, or an exception occurs.
        /// </summary>
        public LocalGambleInfo GetGambleInfoByID(int GambleId)
        {
            try
            {
                if (GambleInfoList == null)
                {
                    return null;
                }
                foreach (LocalGroupGambleInfo group in GambleInfoList)
                {
                    if (group.SilverGamble != null && group.SilverGamble.GambleId == GambleId)
                    {
                        return group.SilverGamble;
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry whose unit A or unit B has this id, or null when none does.
        /// </summary>
        public LocalGambleInfo GetGambleInfoByUnitID(int UnitId)
        {
            try
            {
                if (GambleInfoList == null)
                {
                    return null;
                }

                foreach (LocalGroupGambleInfo group in GambleInfoList)
                {
                    if (group.SilverGamble != null && (group.SilverGamble.UnitAId == UnitId || group.SilverGamble.UnitBId == UnitId))
                    {
                        return group.SilverGamble;
                    }
                }
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// True only when the unit is found and its odds are nonzero; an unknown unit gives false.
        /// </summary>
        public bool IsBetExisted(int UnitId)
        {
            try
            {
                LocalGambleInfo GambleInfo = this.GetGambleInfoByUnitID(UnitId);
                if (GambleInfo == null)
                {
                    return false;
                }
                if (GambleInfo.UnitAId == UnitId)
                {
                    return GambleInfo.UnitAOdd != 0;
                }
                if (GambleInfo.UnitBId == UnitId)
                {
                    return GambleInfo.UnitBOdd != 0;
                }
            }
            catch (Exception)
            { }
            return false;
        }

        /// <summary>
        /// Returns unit A's name when the id matches A and otherwise unit B's name, since
        /// GetGambleInfoByUnitID only returns entries where one of the two matches; an unknown unit
        /// gives an empty string.
        /// </summary>
        private string GetUnitNameByUnitId(int UnitId)
        {
            try
            {
                LocalGambleInfo GambleInfo = this.GetGambleInfoByUnitID(UnitId);
                if (GambleInfo == null)
                {
                    return "";
                }
                if (GambleInfo.UnitAId == UnitId)
                {
                    return GambleInfo.UnitAName;
                }
                return GambleInfo.UnitBName;
            }
            catch (Exception)
            {
            }
            return "";
        }

        #endregion

        #region SettleList...
        /// <summary>
        /// Empties both settlement lists in place, keeping the same collection objects bound to the
        /// view.
        /// </summary>
        public void CleanSettleInfoList()
        {
            try
            {
                if (this.SettleInfoList != null)
                {
                    this.SettleInfoList.Clear();
                }
                if (NorSettleInfoList != null)
                {
                    this.NorSettleInfoList.Clear();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 比赛查询窗口需要依赖VideoPlay
        /// </summary>
        /// <returns></returns>
        public Window GetVideoPlayWindow()
        {
            // Returns the tool window from CenterInfo when it is set, and otherwise the
            // application's main window, including when reading it throws.
            try
            {
                Window ret = CenterInfo.Instance().toolWindow;
                if (ret != null)
                {
                    return ret;
                }
            }
            catch (Exception)
            {

            }
            return Application.Current.MainWindow;
        }

        /// <summary>
        /// Clears the presenter, the gamble list and its count, then updates the activity button;
        /// settlement lists are cleared only when clearSettle is true, and the countdown timer is
        /// stopped. The list is cleared in place, so GambleInfoList keeps its collection object.
        /// </summary>
        private void Cleanup(bool clearSettle = true)
        {
            try
            {
                this.PresenterUid = 0;
                if (this.GambleInfoList != null)
                {
                    this.GambleInfoList.Clear();
                }
                this.GambleCount = 0;

                // Notify the button of 竞猜 is collapsed when video changed.
                NotifyShowActivityButtons();

                if (clearSettle)
                {
                    if (this.SettleInfoList != null)
                    {
                        this.SettleInfoList.Clear();
                    }
                    if (NorSettleInfoList != null)
                    {
                        this.NorSettleInfoList.Clear();
                    }
                }

                if (BetOffTimer != null && BetOffTimer.Enabled)
                {
                    BetOffTimer.Stop();
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Button Command

        /// <summary>
        /// Queries a capability of the screen device context and divides it by 96, so a value of
        /// 144 gives 1.5; without a device context, or on error, it returns 1.0.
        /// </summary>
        public double GetDPI()
        {
            try
            {
                IntPtr dc = GetDC(IntPtr.Zero);
                if (dc != IntPtr.Zero)
                {
                    int dpi = GetDeviceCaps(dc, 88);
                    // The context is released before returning, whatever value was read.
                    ReleaseDC(IntPtr.Zero, dc);

                    return dpi / 96.0;
                }
            }
            catch (Exception)
            {
            }
            return 1.0;
        }

        /// <summary>
        /// Built lazily on first read and cached, so the view binds one command object for the life
        /// of the instance.
        /// </summary>
        private RelayCommand _ownCmd;
        public RelayCommand OwnCmd
        {
            get
            {
                return _ownCmd ?? (_ownCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // report
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/Quiz/Mine"
                        });

                        // The token address arrives later through the callback; when it is
                        // non-empty it is opened with the system's default handler through
                        // Process.Start.
                        WebTokenUrlReq WebReq = new WebTokenUrlReq();
                        WebReq.BaseUrl = "https://i.example/index.php?m=Guess";
                        WebReq.act += (obj) =>
                        {
                            try
                            {
                                if (obj != null)
                                {
                                    var webRsp = obj as WebTokenUrlRsp;
                                    if (webRsp != null)
                                    {
                                        if (!string.IsNullOrEmpty(webRsp.WebTokenUrl))
                                        {
                                            ProcessStartInfo startInfo = new ProcessStartInfo(webRsp.WebTokenUrl);
                                            Process.Start(startInfo);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        };
                        Impl.PostMessage(WebReq);
                    }
                    catch (Exception)
                    {

                    }
                }));
            }
        }

        private RelayCommand _helpCmd;
        public RelayCommand HelpCmd
        {
            get
            {
                return _helpCmd ?? (_helpCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // Reports the click, then opens a fixed help address with the system's
                        // default handler.
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/Quiz/Help"
                        });

                        ProcessStartInfo startInfo = new ProcessStartInfo("https://help.example/118");
                        Process.Start(startInfo);
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }

        #endregion

        #region NotifyVisibility
        /// <summary>
        /// Posts the activity-button visibility only when it differs from the last posted value;
        /// when the count drops to zero, the gamble window is closed before the hide message is
        /// posted. Starting hidden, a count of 3 posts show, and a later count of 0 closes the
        /// window and posts hide.
        /// </summary>
        private void NotifyShowActivityButtons()
        {
            try
            {
                bool bGambleVisible = this.GambleCount > 0;
                if (this.bGambleVisibleOld == bGambleVisible)
                {
                    return;
                }

                // close the gamble window when no gamble is left
                if (bGambleVisible == false)
                {
                    GambleCtrl ctrl = GambleImpl.GambleInstance();
                    if (ctrl != null)
                    {
                        ctrl.CloseGambleWnd();
                    }
                }

                this.bGambleVisibleOld = bGambleVisible;
                var cmd2 = new ShowActivityButtons();
                cmd2.activityButtonType = ActivityButtonType.GambleIcon;
                cmd2.activityData.bShow = bGambleVisible;
                Impl.PostMessage(cmd2);
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
