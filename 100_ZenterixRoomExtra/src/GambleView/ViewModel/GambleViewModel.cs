/*
 * Keeps one shared view model for a room's betting panel. On entering a live room it asks the
 * server for the room's game list, then keeps that list current from four pushed network signals,
 * and exposes lists, counts and events for the view to bind to. A room-entry message leads to
 * DoStart, then GetGambleInfoListAsync, then HandleGameInfoList, which builds a fresh collection
 * and swaps it in on the UI thread. Pushed change notices are queued and drained one per
 * eventTimer tick, while end and settlement notices patch the entry found by GetGambleInfoByID. A
 * one-second BetOffTimer counts down each entry's remaining betting time from a tick-count
 * baseline taken when the list was built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using Zenterix.MsgBus;
using Zenterix.RoomExtra.GambleView.Model;
using Zenterix.RoomExtra.UPLoad;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using Wup;
using Wup.Jce;
using CenterInfo = Zenterix.MsgBus.CenterInfo;

namespace Zenterix.RoomExtra.GambleView.ViewModel
{
	/// <summary>
	/// Built only through Instance(). The private constructor wires the timers, login tracking and
	/// signal handlers once, so every caller shares the same lists, timers and events.
	/// </summary>
	internal class GambleViewModel : ViewModelBase // 彩频道view的ViewModel
	{
		#region Ext
		/// <summary>
		/// Public and possibly null. Cleanup closes its window only when it is set.
		/// </summary>
		public GambleCtrl _gambleCtrl;
		public static GambleViewModel _instance = null;
		private static object LockInstance = new object();
		/// <summary>
		/// Double-checked locking. The outer check skips the lock once the instance exists, and the
		/// inner check stops two racing threads from each building an instance, which would
		/// register the network signals twice.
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
		#endregion

		// 是否是登录状态
		public bool IsLogin { get; set; }

        /// <summary>
        /// HandleGameInfoList replaces this collection as a whole rather than editing it, so
        /// bindings see a new list. Cleanup instead clears it in place.
        /// </summary>
        private ObservableCollection<LocalGroupGambleInfo> _gambleInfoList;
        private int _gambleCount;
        private long _curUserId;
        /// <summary>
        /// Starts non-null. Each settlement notice with per-user data appends one entry, numbered
        /// from the current count plus one.
        /// </summary>
        private ObservableCollection<LocalSettleInfo> _settleInfoList = new ObservableCollection<LocalSettleInfo>(); // 浮层结算信息队列
        /// <summary>
        /// Holds at most 10 entries, and only settlements whose winner name is not empty.
        /// </summary>
        private ObservableCollection<LocalSettleInfo> _norSettleInfoList = new ObservableCollection<LocalSettleInfo>(); // 常驻结算信息队列
        /// <summary>
        /// Set in DoStart(object, bool) when the response's source type equals 10; no other code
        /// here reads it.
        /// </summary>
        private bool bIsJiaoYouModel = false;
		/// <summary>
		/// Written from the commission value on the UI thread when a game list is applied.
		/// </summary>
		public int percent
		{
			get ; set ;
		}
		/// <summary>
		/// Each signal registration passes () =&gt; IsWatching, so the gate reads the current value
		/// at the time of each call, not the value at registration.
		/// </summary>
		public bool IsWatching { get; set; }  //是否在观看直播

        #region DelivedData

        public ObservableCollection<LocalGroupGambleInfo> GambleInfoList // 彩数据列表
        {
            get
            {
                return _gambleInfoList;
            }
            set
            {
                Set("GambleInfoList", ref _gambleInfoList, value);
            }
        }

        /// <summary>
        /// Kept equal to GambleInfoList.Count after a rebuild, and forced to 0 whenever there is no
        /// room or no data.
        /// </summary>
        public int GambleCount //彩数据列表的size
        {
            get
            {
                return _gambleCount;
            }
            set
            {
                Set("GambleCount", ref _gambleCount, value);
            }
        }

        public ObservableCollection<LocalSettleInfo> SettleInfoList // 结算数据列表
        {
            get
            {
                return _settleInfoList;
            }
            set
            {
                Set("SettleInfoList", ref _settleInfoList, value);
            }
        }

        public ObservableCollection<LocalSettleInfo> NorSettleInfoList // 结算数据列表
        {
            get
            {
                return _norSettleInfoList;
            }
            set
            {
                Set("NorSettleInfoList", ref _norSettleInfoList, value);
            }
        }

        public long CurUserId
        {
            get
            {
                return _curUserId;
            }

            set
            {
                Set("CurUserId", ref _curUserId, value);
            }
        }

        public event Action<bool> LoginEvent; // 登录状态发生改变事件
        public event Action RefreshEvent; // 刷新屏幕事件
        /// <summary>
        /// Raised on the UI thread only after a settlement entry has actually been added.
        /// </summary>
        public event Action ShowSettleEvent; // 显示结算view事件
        public event Action EnterRoomEvent; // 刷新开通界面
        #endregion

        //增加侦听事件
        private List<ZENTERIX.GameInfoChangeNotice> listGameInfoNotice = new List<ZENTERIX.GameInfoChangeNotice>();
        /// <summary>
        /// Interval of 200 ms and its handler are set in InitializeAction. A change notice starts
        /// it, and a settlement notice stops it.
        /// </summary>
        private System.Timers.Timer eventTimer = new System.Timers.Timer();
        /// <summary>
        /// One-second countdown tick. HandleGameInfoList starts it, and it stops when every entry
        /// reaches zero or when Cleanup runs.
        /// </summary>
        private System.Timers.Timer BetOffTimer;

        /// <summary>
        /// GetTickCount64 milliseconds taken when the countdown baseline was set; elapsed seconds
        /// are measured from this value.
        /// </summary>
        public ulong lastTickCountTime = 0;

        private DelegateCommand _ownCmd;
        private DelegateCommand _helpCmd;

        /// <summary>
        /// GetTickCount64 returns milliseconds since system start as a 64-bit value, so it does not
        /// wrap after about 49.7 days the way GetTickCount does.
        /// </summary>
        private class Win32
        {
            [DllImport("Kernel32.dll")]
            public static extern ulong GetTickCount64();
        }

        /// <summary>
        /// InitializeAction runs before the signals are registered, so the eventTimer handler and
        /// interval exist before any change notice can start the timer.
        /// </summary>
        private GambleViewModel()
        {
            InitializeAction();
            InitializeLoginProxy();

            try
            {
                BetOffTimer = new System.Timers.Timer();
                BetOffTimer.Interval = 1000;
                BetOffTimer.Elapsed += new ElapsedEventHandler(BetOffTimer_Elapsed);
            }
            catch { }

            // The four handlers are registered on SchedulerHelper.Current. Each one decodes a
            // Jce-encoded payload into its notice type.
            Task.Factory.StartNew(() =>
            {
                NetImpl.RegisterSignal(7500, OnBatchGameInfoNotice, () => IsWatching);
                NetImpl.RegisterSignal(7504, OnPresenterEndGameNotice, () => IsWatching);
                NetImpl.RegisterSignal(7503, OnGameSettlementNotice, () => IsWatching);
                NetImpl.RegisterSignal(7501, OnGameInfoChangeNotice, () => IsWatching);

            }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
        }

        /// <summary>
        /// The list is rebuilt only when the batch's top and sub ids match the current room. The
        /// log line is written either way.
        /// </summary>
        private void OnBatchGameInfoNotice(List<byte> bytes)
        {
            JceInputStream jceInputStream = new JceInputStream(bytes.ToArray());
            var req = new BatchGameInfoNotice();
            req.ReadFrom(jceInputStream);

            if (CenterInfo.Instance.lRoomTid == req.lTopSid
                && CenterInfo.Instance.lRoomSid == req.lSubSid)
            {
                HandleGameInfoList(req.vGameNoticeInfoList, req.iCommission);
            }

            string msg = string.Format("kSecPackTypeBatchGameInfoNotice:tid={0}, sid={1}", req.lTopSid, req.lSubSid);
            Logging.Impl.Info(msg);
        }

        /// <summary>
        /// No room check happens here; HandlePresenterEndGameNotice only acts if the game id is
        /// found in the current list.
        /// </summary>
        private void OnPresenterEndGameNotice(List<byte> bytes)
        {
            JceInputStream jceInputStream = new JceInputStream(bytes.ToArray());
            var req = new PresenterEndGameNotice();
            req.ReadFrom(jceInputStream);

            HandlePresenterEndGameNotice(req);
            Logging.Impl.Info("kSecPackTypePresenterEndGameNotice Is Arrived");
        }

        private void OnGameSettlementNotice(List<byte> bytes)
        {
            JceInputStream jceInputStream = new JceInputStream(bytes.ToArray());
            var req = new GameSettlementNotice();
            req.ReadFrom(jceInputStream);
            HandleGameSettlementNotice(req);
            Logging.Impl.Info("kSecPackTypeGameSettlementNotice Is Arrived");
            // Stopping the drain timer leaves any queued change notices waiting until the next
            // change notice arrives and restarts it.
            if (eventTimer.Enabled)
            {
                eventTimer.Stop();
            }
        }

        /// <summary>
        /// Change notices are buffered instead of handled at once. With more than 10 queued, the
        /// oldest five are dropped first: 11 queued leaves 6 after the removal, and 7 after this
        /// notice is added.
        /// </summary>
        private void OnGameInfoChangeNotice(List<byte> bytes)
        {
            JceInputStream jceInputStream = new JceInputStream(bytes.ToArray());
            var req = new GameInfoChangeNotice();
            req.ReadFrom(jceInputStream);

            lock (listGameInfoNotice)
            {
                if (listGameInfoNotice.Count > 10)
                {
                    listGameInfoNotice.RemoveRange(0, 5);
                }
                listGameInfoNotice.Add(req);
            }
            if (!eventTimer.Enabled)
            {
                eventTimer.Start();
            }
        }

        /// <summary>
        /// Recomputes each remaining time as the total minus the elapsed seconds, rather than
        /// decrementing once per tick, so late or missed ticks do not drift the countdown.
        /// </summary>
        private void BetOffTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (GambleInfoList != null
                    && GambleInfoList.Count > 0)
                {
                    // Integer division truncates the elapsed time. A tick 12.7 s after the
                    // baseline gives 12, so a 60 s total shows 48.
                    UInt64 elapseTime = (Win32.GetTickCount64() - lastTickCountTime) / 1000;
                    int zeroTimer = 0;

                    foreach (var Gamble in GambleInfoList)
                    {
                        // Entries with no countdown, meaning 0 or the -1 marker, count as finished
                        // here along with null entries.
                        if (Gamble != null
                            && Gamble.SilverGamble != null &&
                            Gamble.SilverGamble.BetOffLeaveTime > 0)
                        {
                            Gamble.SilverGamble.BetOffLeaveTime = Gamble.SilverGamble.TotalBetOffLeaveTime - (Int32)elapseTime;
                            if (Gamble.SilverGamble.BetOffLeaveTime <= 0)
                            {
                                zeroTimer++;
                                Gamble.SilverGamble.BetOffLeaveTime = 0;
                            }
                        }
                        else
                        {
                            zeroTimer++;
                        }
                    }

                    // The timer stops only once every entry in the list is finished. A single
                    // running countdown keeps it ticking.
                    if (zeroTimer == GambleInfoList.Count)
                    {
                        BetOffTimer.Stop();
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Acts only when o is a GetLivingInfoRsp. Any other object, including null, does nothing,
        /// even when bLiving is false, so no cleanup runs in that case.
        /// </summary>
        public void DoStart(object o, bool bLiving)
        {
            GetLivingInfoRsp rsp = o as GetLivingInfoRsp;
            if (rsp != null)
            {
                this.bIsJiaoYouModel = rsp.tNotice.iSourceType == 10;
                DoStart(rsp.tNotice.lPresenterUid, rsp.tNotice.lChannelId, rsp.tNotice.lSubChannelId, bLiving);
            }
        }

        /// <summary>
        /// When live, it requests the list and refreshes the entry view. Otherwise it clears the
        /// game list on the UI thread but keeps settlement history (Cleanup(false)), zeroes the
        /// count and hides the button.
        /// </summary>
        internal void DoStart(long lPid, long lTid, long lSid, bool bLiving)
        {
            try
            {
                if (bLiving)
                {
                    GetGambleInfoListAsync(); // 1.查找玩▪家玩乐列表
                    EnterRoomEvent?.Invoke(); // 刷新开通界面
                }
                else
                {
                    DispatcherHelper.InvokeOnUIAsync(() => // 2.停止播报定时器
                    {
                        Cleanup(false);
                        GambleCount = 0;
                        NotifyShowActivityButtons(false);
                    });
                }
            }
            catch
            {
            }
        }

        #region InitializeAction
        /// <summary>
        /// Sets up the change-notice drain, then subscribes to the room-entry UI message.
        /// </summary>
        private void InitializeAction() // 订阅事件回调
        {
            try
            {
                #region regular_event
                eventTimer.Interval = 200;
                eventTimer.Elapsed += ((object s, ElapsedEventArgs e) =>
                {
                    try
                    {
                        ZENTERIX.GameInfoChangeNotice req = null;
                        // Takes the oldest queued notice under the lock and processes it outside
                        // the lock, so the signal handler can keep enqueuing. Handling one per 200
                        // ms tick caps the rate at five notices per second.
                        lock (listGameInfoNotice)
                        {
                            if (listGameInfoNotice.Count > 0)
                            {
                                req = listGameInfoNotice.ElementAtOrDefault(0);
                                listGameInfoNotice.Remove(req);
                            }

                        }

                        if (req != null)
                        {
                            HandleGameInfoChangeNotice(req);
                        }
                    }
                    catch
                    {
                    }
                });
                #endregion
            }
            catch
            {
            }

            // 注册UI线程事件 - 获得主播开播，停播状态
            UIDispatcher.Instance.RegisterAsync(typeof(LoadGambleView).ToString(), (obj) =>
            {
                try
                {
                    var data = obj as LoadGambleView;
                    if (data != null)
                    {
                        // IsWatching is true only when entering a room whose response reports it
                        // is live. Every other case sets it false and starts with bLiving false.
                        if (data.bEnter == true)
                        {
                            var rsp = data.objLivingInfo as GetLivingInfoRsp;
                            if (rsp != null && rsp.bIsLiving != 0)
                            {
                                IsWatching = true; //当前在观看状态
                                DoStart(rsp, data.bEnter);
                            }
                            else
                            {
                                IsWatching = false;
                                DoStart(data.objLivingInfo, false);
                            }
                        }
                        else
                        {
                            IsWatching = false;
                            DoStart(data.objLivingInfo, data.bEnter);
                        }
                    }
                }
                catch
                {
                }
            });
        }
        #endregion

        #region 登录状态
        /// <summary>
        /// Subscribes first and then reads the current login flag, so the state is known even if no
        /// change event ever fires. Failures are only logged.
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {
                //订阅登录状态
                LoginService.Instance.LoginStateChanged += OnLoginStateChange;
                IsLogin = Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined;
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        /// <summary>
        /// 登录状态改变
        /// </summary>
        private void OnLoginStateChange(LoginContext param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }

                if (param.bLogined)
                {
                    IsLogin = true;
                    CurUserId = Zenterix.MsgBus.CenterInfo.Instance.UserId().lUid;
                    LoginEvent?.Invoke(true);
                }
                else
                {
                    IsLogin = false;
                    CurUserId = 0;
                    LoginEvent?.Invoke(false);
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// If any of the room pid, tid or sid is 0, no request is sent and the button is hidden.
        /// Otherwise the reply is handled by OnGetGambleInfoListAction on the callback.
        /// </summary>
        private void GetGambleInfoListAsync() // 查找主播不是▪主播和玩家玩乐列表
        {
            try
            {
                if (CenterInfo.Instance.lRoomPid == 0
                    || CenterInfo.Instance.lRoomTid == 0
                    || CenterInfo.Instance.lRoomSid == 0)
                {
                    GambleCount = 0;
                    NotifyShowActivityButtons(false);
                    return;
                }

                GetGameInfoListReq req = new GetGameInfoListReq();
                req.tId = CenterInfo.Instance.UserId();
                req.lTopSid = CenterInfo.Instance.lRoomTid;
                req.lSubSid = CenterInfo.Instance.lRoomSid;
                req.lPid = CenterInfo.Instance.lRoomPid;

                NetImpl.Req(new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "gameui", "getGameInfo"),
                    ActOnCall = (pack, id, iCode, objCall) =>
                    {
                        OnGetGambleInfoListAction(pack);
                    }
                });

                // Logged once the request is queued, before any reply arrives.
                string msg = string.Format("Req Is Sended: Tid={0}, Sid={1}, Pid={2}", CenterInfo.Instance.lRoomTid, CenterInfo.Instance.lRoomSid, CenterInfo.Instance.lRoomPid);
                Logging.Impl.Info(msg);
            }
            catch (Exception e)
            {
                NotifyShowActivityButtons(false);
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// A null packet or a response that cannot be decoded sets the count to 0 and hides the
        /// button, the same as an empty room.
        /// </summary>
        private void OnGetGambleInfoListAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    GambleCount = 0;
                    NotifyShowActivityButtons(false);
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetGameInfoListRsp>(packet);

                if (rsp != null)
                {
                    HandleGameInfoList(rsp.vGameNoticeInfoList, rsp.iCommission);
                }
                else
                {
                    GambleCount = 0;
                    NotifyShowActivityButtons(false);
                }
                Logging.Impl.Info("Handel Is Successed");
            }
            catch (Exception e)
            {
                NotifyShowActivityButtons(false);
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Builds a new collection off the UI thread and assigns it on the UI thread. Only the
        /// first notice of each group is used.
        /// </summary>
        private void HandleGameInfoList(List<GameNoticeInfoList> InfoList, int iCommission)
        {
            try
            {
                if (InfoList == null)
                {
                    GambleCount = 0;
                    NotifyShowActivityButtons(false);
                    return;
                }

                var TempGambleInfoList = new ObservableCollection<LocalGroupGambleInfo>();
                int i = 1;
                bool bValidTimerExisted = false;
                foreach (var GroupInfo in InfoList)
                {
                    // Skipped groups consume no number, so groups [A, empty, B] are labelled "1.A"
                    // and "2.B".
                    if (GroupInfo.vGameNoticeInfo == null || GroupInfo.vGameNoticeInfo.Count == 0)
                        continue;

                    var GambleInfo = GroupInfo.vGameNoticeInfo[0];

                    LocalGambleInfo SilverGamble = new LocalGambleInfo();

                    SilverGamble.GambleId = GambleInfo.iGameId;
                    SilverGamble.GambleState = GambleInfo.iGameStats;
                    SilverGamble.GambleStarterUid = GambleInfo.lGameStarterUid;
                    SilverGamble.GambleStartTime = GambleInfo.lGameStarttime;
                    SilverGamble.GambleName = GambleInfo.sGameName;
                    SilverGamble.GambleNameIndex = String.Format("{0}.{1}", i++, GambleInfo.sGameName);
                    SilverGamble.GambleDesc = GambleInfo.sGameDescription;
                    SilverGamble.StarterTotalGamble = GambleInfo.iStarterTotalGames;
                    SilverGamble.StarterUnCloseGamble = GambleInfo.iStarterUncloseGames;
                    SilverGamble.StarterCreditValue = GambleInfo.iStarterCreditValue;
                    SilverGamble.ExchangeCredit = GambleInfo.iExchangeCredit;
                    SilverGamble.BetType = GambleInfo.iBetType;

                    // Unit A and B fields are filled only when at least two units exist. Otherwise
                    // they keep their defaults, and unit lookups by id can then match those
                    // defaults.
                    if (GambleInfo.vGameUnitInfo.Count > 1)
                    {
                        SilverGamble.UnitAId = GambleInfo.vGameUnitInfo[0].iGameUnitId;
                        SilverGamble.UnitAName = GambleInfo.vGameUnitInfo[0].sGameUnitName;
                        SilverGamble.UnitAOdd = GambleInfo.vGameUnitInfo[0].iBetOdds;
                        SilverGamble.UnitAPeanum = GambleInfo.vGameUnitInfo[0].lBetExchangeAmount;
                        SilverGamble.UnitBId = GambleInfo.vGameUnitInfo[1].iGameUnitId;
                        SilverGamble.UnitBName = GambleInfo.vGameUnitInfo[1].sGameUnitName;
                        SilverGamble.UnitBOdd = GambleInfo.vGameUnitInfo[1].iBetOdds;
                        SilverGamble.UnitBPeanum = GambleInfo.vGameUnitInfo[1].lBetExchangeAmount;
                    }

                    // There are three cases. A bet-off point with time remaining starts a
                    // countdown. A bet-off point with no time remaining gets the -1 marker. No
                    // bet-off point gives 0.
                    if (GambleInfo.lGameBetOffTime > 0)
                    {
                        if (GambleInfo.iGameBetOffRetTime > 0)
                        {
                            SilverGamble.GameBetOffTime = GambleInfo.lGameBetOffTime;
                            SilverGamble.BetOffLeaveTime = GambleInfo.iGameBetOffRetTime;
                            SilverGamble.TotalBetOffLeaveTime = GambleInfo.iGameBetOffRetTime;
                            bValidTimerExisted = true;

                            string msg = string.Format("Gamble has BetOffTime: timePoint={0}, leaveTime={1}",
                                            GambleInfo.lGameBetOffTime.ToString(), SilverGamble.TotalBetOffLeaveTime.ToString());
                            Logging.Impl.Info(msg);
                        }
                        else
                        {
                            SilverGamble.GameBetOffTime = GambleInfo.lGameBetOffTime;
                            SilverGamble.BetOffLeaveTime = -1;
                            SilverGamble.TotalBetOffLeaveTime = 0;
                        }

                    }
                    else
                    {
                        SilverGamble.GameBetOffTime = 0;
                        SilverGamble.BetOffLeaveTime = 0;
                        SilverGamble.TotalBetOffLeaveTime = 0;
                    }

                    LocalGroupGambleInfo item = new LocalGroupGambleInfo();
                    item.SilverGamble = SilverGamble;

                    TempGambleInfoList.Add(item);
                }

                // The baseline is reset only when at least one countdown exists. Stopping before
                // starting restarts the one-second interval from the new baseline.
                if (bValidTimerExisted && this.BetOffTimer != null)
                {
                    if (BetOffTimer.Enabled)
                    {
                        BetOffTimer.Stop();
                    }
                    lastTickCountTime = Win32.GetTickCount64();
                    BetOffTimer.Start();
                }

                // 将newResponseData的所有对象赋给Response, 以便UI刷新列表
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        GambleInfoList = TempGambleInfoList;
                        GambleCount = GambleInfoList.Count;
                        NotifyShowActivityButtons(GambleCount > 0);
                        percent = iCommission;
                    }
                    catch (Exception)
                    {
                        NotifyShowActivityButtons(false);
                    }
                });

                string msg2 = string.Format("gamblecount={0}, percent={1}", TempGambleInfoList.Count, iCommission);
                Logging.Impl.Info(msg2);

            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
                NotifyShowActivityButtons(false);
            }
        }

        /// <summary>
        /// Ignores null notices, notices for another room, unknown game ids, and games already in
        /// state 3 or 4. Otherwise it updates the state and the matching units on the UI thread and
        /// then raises RefreshEvent.
        /// </summary>
        private void HandleGameInfoChangeNotice(GameInfoChangeNotice ChangeInfo)
        {
            try
            {
                if (ChangeInfo == null)
                {
                    return;
                }

                if (ChangeInfo.lTopSid != CenterInfo.Instance.lRoomTid
                    || ChangeInfo.lSubSid != CenterInfo.Instance.lRoomSid)
                {
                    return;
                }

                LocalGambleInfo GambleInfo = GetGambleInfoByID(ChangeInfo.iGameId);
                if (GambleInfo == null)
                {
                    string msg = String.Format("Can Not Found The Gamble Info Of Id {0} In List", ChangeInfo.iGameId);
                    Logging.Impl.Error(msg);

                    return;
                }

                // State 3 is the value HandlePresenterEndGameNotice sets, so a game closed by an
                // end notice no longer accepts change notices.
                if (GambleInfo.GambleState == 3 || GambleInfo.GambleState == 4)
                {
                    string msg = string.Format("GambleId = {0}, ChangedGambleStatus={1}, LocalGambleStatus={2}",
                                                ChangeInfo.iGameId, ChangeInfo.iGameStats, GambleInfo.GambleState);
                    Logging.Impl.Error(msg);

                    return;
                }
                // 将newResponseData的所有对象赋给Response, 以便UI刷新列表
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        GambleInfo.GambleState = ChangeInfo.iGameStats;
                        // Units are matched by id against A and B. A unit id that matches neither
                        // is ignored.
                        foreach (var gameUnit in ChangeInfo.vGameUnitInfo)
                        {
                            if (gameUnit.iGameUnitId == GambleInfo.UnitAId)
                            {
                                GambleInfo.UnitAName = gameUnit.sGameUnitName;
                                GambleInfo.UnitAOdd = gameUnit.iBetOdds;
                                GambleInfo.UnitAPeanum = gameUnit.lBetExchangeAmount;
                            }

                            if (gameUnit.iGameUnitId == GambleInfo.UnitBId)
                            {
                                GambleInfo.UnitBName = gameUnit.sGameUnitName;
                                GambleInfo.UnitBOdd = gameUnit.iBetOdds;
                                GambleInfo.UnitBPeanum = gameUnit.lBetExchangeAmount;
                            }
                        }

                        // A finished or absent countdown (0) becomes -1, the same marker
                        // HandleGameInfoList uses for a bet-off point with no time remaining.
                        if (GambleInfo.BetOffLeaveTime <= 0)
                        {
                            GambleInfo.BetOffLeaveTime = -1;
                        }

                        RefreshEvent?.Invoke(); // 通知刷新界面
                    }
                    catch (Exception)
                    {
                    }
                });

            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Skipped when the game's starter uid equals the current user. Otherwise it marks the
        /// local entry as state 3 and records the result and the winning unit.
        /// </summary>
        private void HandlePresenterEndGameNotice(PresenterEndGameNotice EndNotice)
        {
            try
            {
                if (EndNotice == null)
                {
                    return;
                }

                string msg1 = string.Format("End Game Notice Gamble Id = {0}", EndNotice.iGameId);
                Logging.Impl.Info(msg1);

                LocalGambleInfo GambleInfo = GetGambleInfoByID(EndNotice.iGameId);
                if (GambleInfo == null)
                {
                    msg1 = string.Format("Can Not Found Gamble Id = {0} In Local", EndNotice.iGameId);
                    Logging.Impl.Info(msg1);

                    return;
                }

                if (GambleInfo.GambleStarterUid == Zenterix.MsgBus.CenterInfo.Instance.UserId().lUid)
                {
                    Logging.Impl.Error("No Need To Handle The Data If Gamble Starter Is Presenter");
                    return;
                }

                // UI线程刷新
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        GambleInfo.GambleState = 3;
                        GambleInfo.GambleReslut = EndNotice.iGameResult;
                        GambleInfo.WinnerUnitId = EndNotice.iGameUnitId;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Skipped for unknown games and for games started by the current user. Both lists are
        /// recreated if null before the new entry is appended.
        /// </summary>
        private void HandleGameSettlementNotice(GameSettlementNotice SettleNotice)
        {
            try
            {
                if (SettleNotice == null)
                {
                    return;
                }

                string msg = string.Format("Settle Game Notice: iGameId = {0}, iWinnerUnitId = {1}, lGameTime={2}, iBetIncome={3}, iBuyIncome={4}",
                                            SettleNotice.iGameId, SettleNotice.iWinnerUnitId, SettleNotice.lGameTime, SettleNotice.iBetIncome, SettleNotice.iBuyIncome);
                Logging.Impl.Info(msg);

                LocalGambleInfo GambleInfo = GetGambleInfoByID(SettleNotice.iGameId);

                if (GambleInfo == null)
                {
                    msg = string.Format("Gamble Id {0} Not Found", SettleNotice.iGameId);
                    Logging.Impl.Error(msg);
                    return;
                }

                if (GambleInfo.GambleStarterUid == Zenterix.MsgBus.CenterInfo.Instance.UserId().lUid)
                {
                    Logging.Impl.Info("No Need To Handle The Data If Gamble Starter Is Presenter");
                    return;
                }

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (SettleInfoList == null)
                        {
                            SettleInfoList = new ObservableCollection<LocalSettleInfo>();
                        }

                        if (NorSettleInfoList == null)
                        {
                            NorSettleInfoList = new ObservableCollection<LocalSettleInfo>();
                        }

                        // The Index is the current count plus one, so with 2 entries already
                        // listed the new one gets Index 3.
                        var newSILerSettleInfo = CreateNewSettleInfo(SettleInfoList.Count, SettleNotice);
                        if (newSILerSettleInfo != null)
                        {
                            SettleInfoList.Add(newSILerSettleInfo);

                            // An empty winner name, which happens when the unit id is not found,
                            // keeps the entry out of the persistent list.
                            if (newSILerSettleInfo.WinnerNick.Length > 0)
                            {
                                // The persistent list is copied and reassigned so bindings see a
                                // new collection. At 10 entries the copy is identical and the new
                                // winner is not kept.
                                ObservableCollection<LocalSettleInfo> newNorList = new ObservableCollection<LocalSettleInfo>(NorSettleInfoList);
                                if (newNorList.Count < 10)
                                {
                                    newNorList.Add(newSILerSettleInfo);
                                }

                                NorSettleInfoList = newNorList;
                            }

                            ShowSettleEvent?.Invoke();
                        }

                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Returns null when the notice has no per-user info; the caller then adds nothing and
        /// raises no event. The bet type comes from the first per-user element.
        /// </summary>
        private LocalSettleInfo CreateNewSettleInfo(int index, GameSettlementNotice SettleNotice)
        {
            try
            {
                if (SettleNotice == null || SettleNotice.vMyInfoList == null || SettleNotice.vMyInfoList.Count == 0)
                {
                    return null;
                }

                return new LocalSettleInfo
                {
                    Index = index + 1,
                    GambleId = SettleNotice.iGameId,
                    BetType = SettleNotice.vMyInfoList[0].iBetType,
                    GambleTime = SettleNotice.lGameTime,
                    BetIncome = SettleNotice.iBetIncome,
                    BuyIncome = SettleNotice.iBuyIncome,
                    WinnerNick = GetUnitNameByUnitId(SettleNotice.iWinnerUnitId),
                    MergeIncome = SettleNotice.lBetIncome + SettleNotice.iBuyIncome
                };
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }

            return null;
        }

        /// <summary>
        /// Linear scan that returns the first entry with a matching id. Returns null when the list
        /// is null or the id is absent.
        /// </summary>
        public LocalGambleInfo GetGambleInfoByID(int GambleId)
        {
            try
            {
                if (this.GambleInfoList == null)
                {
                    return null;
                }

                foreach (LocalGroupGambleInfo Data in this.GambleInfoList)
                {
                    if (Data.SilverGamble == null)
                        continue;

                    if (Data.SilverGamble.GambleId == GambleId)
                    {
                        return Data.SilverGamble;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }

            return null;
        }

        /// <summary>
        /// Matches either unit A or unit B and returns the first such entry.
        /// </summary>
        public LocalGambleInfo GetGambleInfoByUnitID(int UnitId)
        {
            try
            {
                if (GambleInfoList == null)
                {
                    return null;
                }

                foreach (LocalGroupGambleInfo Data in GambleInfoList)
                {
                    if (Data.SilverGamble == null)
                    {
                        continue;
                    }

                    if (Data.SilverGamble.UnitAId == UnitId || Data.SilverGamble.UnitBId == UnitId)
                    {
                        return Data.SilverGamble;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }

            return null;
        }

        /// <summary>
        /// True only when the matched unit has non-zero odds. An unknown unit or an error gives
        /// false.
        /// </summary>
        public bool IsBetExisted(int UnitId)
        {
            try
            {
                LocalGambleInfo GambleInfo = GetGambleInfoByUnitID(UnitId);

                if (GambleInfo == null)
                {
                    return false;
                }

                if (GambleInfo.UnitAId == UnitId)
                {
                    return GambleInfo.UnitAOdd == 0 ? false : true;
                }
                else if (GambleInfo.UnitBId == UnitId)
                {
                    return GambleInfo.UnitBOdd == 0 ? false : true;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }

            return false;
        }

        /// <summary>
        /// The lookup guarantees one side matched, so if it is not A the B name is returned. Not
        /// found or an error gives "".
        /// </summary>
        private string GetUnitNameByUnitId(int UnitId)
        {
            try
            {
                LocalGambleInfo GambleInfo = GetGambleInfoByUnitID(UnitId);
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
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }

            return "";
        }

        /// <summary>
        /// Clears both settlement lists in place, keeping the same collection instances bound.
        /// </summary>
        public void CleanSettleInfoList()
        {
            try
            {
                if (SettleInfoList != null)
                {
                    SettleInfoList.Clear();
                }


                if (NorSettleInfoList != null)
                {
                    NorSettleInfoList.Clear();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Prefers the tool window held by CenterInfo and falls back to the application's main
        /// window.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                var win = CenterInfo.Instance.toolWindow;
                if (win != null)
                {
                    return win;
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return Application.Current.MainWindow;
        }

        #region 清除数据: 用在清除和退出登录
        /// <summary>
        /// DoStart passes false when a room is not live, so settlement history survives.
        /// Logout-style cleanup uses the default and clears everything.
        /// </summary>
        private void Cleanup(bool clearSettle = true)
		{
            try
            {
                if (GambleInfoList != null)
                {
                    GambleInfoList.Clear();
                }

                if (clearSettle)
                {
                    if (SettleInfoList != null)
                    {
                        SettleInfoList.Clear();
                    }

                    if (NorSettleInfoList != null)
                    {
                        NorSettleInfoList.Clear();
                    }
                }

                if (BetOffTimer != null && BetOffTimer.Enabled)
                {
                    BetOffTimer.Stop();
                }

				// Closes the window through the stored control only when it is set.
				// NotifyShowActivityButtons closes it through GambleImpl instead.
				_gambleCtrl?.CloseGambleWnd();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region ICommand
		// 玩▪家的玩乐
		public DelegateCommand OwnCmd
		{
			get
			{
				// Created once on first access. It reports the click, passes the page address
				// through GetWebtokenUri, then opens the result.
				return _ownCmd ??
					   (_ownCmd = new DelegateCommand(checkItem =>
					   {
						   try
						   {
							   ReportProxy.WelritoEvent("Click/Audience/LiveRoom/Quiz/Mine", "");
							   string url = "https://user.portal.example/index.php?m=Guess";
							   string newUrl = CenterInfo.Instance.GetWebtokenUri(url);
							   OpenUrl(newUrl);
						   }
						   catch (Exception)
						   {
						   }
					   }));
			}
		}

		// 玩家玩乐
		public DelegateCommand HelpCmd
		{
			get
			{
				// Created once on first access. It reports the click and opens the help page with
				// no token added.
				return _helpCmd ??
					   (_helpCmd = new DelegateCommand(checkItem =>
					   {
						   try
						   {
							   ReportProxy.WelritoEvent("Click/Audience/LiveRoom/Quiz/Help", "");
							   string url = "https://help.portal.example/118";
							   OpenUrl(url);
						   }
						   catch (Exception)
						   {
						   }
					   }));
			}
		}

		/// <summary>
		/// Hiding also closes the window held by GambleImpl.GambleInstance(). In both cases a
		/// gamble-view ShowActivityButtons message is posted with the visibility flag.
		/// </summary>
		private void NotifyShowActivityButtons(bool bVisible)
		{
            try
            {
                if (!bVisible)
                {
                    GambleCtrl GmaleInstance = GambleImpl.GambleInstance();
                    if (GmaleInstance != null)
                    {
                        GmaleInstance.CloseGambleWnd();
                    }
                }

                var obj = new Zenterix.RoomExtra.UPActivity.ShowActivityButtons() { activityButtonType = Zenterix.RoomExtra.UPActivity.ActivityButtonType.kActivityGambleView };
                obj.activityData.bShow = bVisible;

                UIDispatcher.Instance.PostMessage(obj);
            }
            catch (Exception)
            {
            }
        }

		private void OpenUrl(string url)
		{
            // UseShellExecute lets the operating system open the address with its default handler.
            // Any exception goes to the calling command's catch.
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }

		#endregion
	}
}
