/*
 * Keeps the client-side state of a live room's betting rounds (called gambles here) and opens the
 * betting and settlement windows. A BeginLiving entry passed to SetBusData sets the room's
 * presenter id in lRoomPid and fetches the round list. HandleGameInfoList turns that list into
 * LocalGroupGambleInfo items in GambleInfoList, and server pushes registered in the constructor
 * later replace the list, change single rounds, end them or settle them. Change notices are queued
 * and applied one per 200 ms tick of eventTimer, while BetOffTimer recomputes each round's bet-off
 * countdown once a second against a tick-count base. Work on bound objects or windows is sent to
 * the UI thread with Helper.InvokeOnUIAsync.
 */
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Zenterix.ExtraBoxs.Module.GambleView.Model;
using Zenterix.ExtraBoxs.Module.GambleView.ViewModel;
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using ZENTERIX;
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
using Wup;
using Wup.Jce;

namespace Zenterix.ExtraBoxs.Module.GambleView.ViewModel
{
    /// <summary>
    /// Singleton view model: the constructor is private and the only instance comes from the Lazy
    /// field, so every window and handler shares the same room fields, lists, timers and
    /// registration flag.
    /// </summary>
    internal class GambleViewModel : ViewModelBase
    {
        /// <summary>
        /// The first access runs the constructor through the Lazy, whose default mode runs the
        /// factory once even when several threads ask at the same time; that construction also
        /// registers the signal handlers and the message-bus receiver.
        /// </summary>
        internal static GambleViewModel Instance { get => lazeVM.Value; }

        /// <summary>
        /// Order matters here: eventTimer's handler and BetOffTimer must exist before the signal
        /// handlers are registered at the end, because the change and settlement handlers start or
        /// stop eventTimer and the batch handler may start BetOffTimer.
        /// </summary>
        private GambleViewModel()
        {
            // Login state is read once from FXService; after this it changes only through the
            // login bus messages handled in OnLoginStateChange.
            IsLogin = FXService.Instance.bLogined;
            InitializeAction();
            InitMsgBus();
            // BetOffTimer is created only here; if creation throws, the field stays null and the
            // null checks in HandleGameInfoList, HandleSwitchGambleInfo and Cleanup skip all
            // countdown work.
            try
            {
                //秒计算器实例化
                BetOffTimer = new System.Timers.Timer();
                //秒是间歇周期为1s
                BetOffTimer.Interval = 1000;
                // No SynchronizingObject is set, so System.Timers.Timer raises Elapsed on a
                // thread-pool thread and the countdown handler runs off the UI thread.
                BetOffTimer.Elapsed += BetOffTimer_Elapsed;
            }
            catch (Exception except)
            {
                LogUtils.Error("ExtraBoxs.GambleView", except.Message);
            }

            // The registrations run as a task on the TaskService.Current scheduler; each passes a
            // delegate that reads IsWatching at the moment it is called, not the value it had at
            // registration.
            Task.Factory.StartNew(() =>
            {
                //投注信息批量通知 - 投注状态改变的，如关闭、投注时间结束等均会下发
                NetService.Instance.RegisterSignal(7500, OnBatchGameInfoNotice, () => { return IsWatching; });
                //竞猜结束 - 主播结束竞猜时下发
                NetService.Instance.RegisterSignal(7504, OnPresenterEndGameNotice, () => { return IsWatching; });
                //竞猜开奖结果 - 主播开奖时下发
                NetService.Instance.RegisterSignal(7503, OnGameSettlementNotice, () => { return IsWatching; });
                //竞猜详情通知 - 状态变更如下盘、封盘、开奖等均会下发
                NetService.Instance.RegisterSignal(7501, OnGameInfoChangeNotice, () => { return IsWatching; });
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }

        /// <summary>
        /// Reacts only to an entry keyed by the full type name of BeginLiving (Type.ToString gives
        /// the namespace-qualified name); the value is taken as a JceStruct and converted. Other
        /// keys are ignored and conversion errors are only logged.
        /// </summary>
        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    var data = (cfg[typeof(BeginLiving).ToString()]) as JceStruct;
                    var arg = WupHelper.JceToResp<BeginLiving>(data);
                    DoBeginLive(arg);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Sets up or clears the per-room state from a BeginLiving: bEnter true loads the room and
        /// may fetch rounds, false tears everything down.
        /// </summary>
        private void DoBeginLive(BeginLiving beginLiving)
        {
            try
            {
                if (beginLiving.bEnter)
                {
                    // The room details are decoded from the raw bytes carried inside the
                    // BeginLiving, not from its own fields.
                    GetLivingInfoRsp objRsp = WupHelper.ByteToResp<GetLivingInfoRsp>(beginLiving.bytes);
                    IsWatching = objRsp.bIsLiving != 0;
                    lRoomPid = objRsp.tNotice.lPresenterUid;
                    iRoomGameId = beginLiving.iGameId;
                    iRoomId = beginLiving.iRoomId;
                    // The same source-type comparison with 10 is stored in this flag and used
                    // again in the fetch condition below.
                    bIsJiaoYouModel = objRsp.tNotice.iSourceType == 10;
                    // Rounds are fetched only when the source type is not 10 and bIsLiving is
                    // nonzero; any betting window still open is closed afterwards, which also runs
                    // UnRegistGambleGroup on the UI thread.
                    if (objRsp.tNotice.iSourceType != 10 && objRsp.bIsLiving != 0)
                    {
                        GetGambleInfoListAsync();
                        CloseGambleWnd();
                    }
                }
                else
                {
                    // Unregistering has to happen before lRoomPid is set to 0: UnRegistGambleGroup
                    // returns at once when lRoomPid is 0, so the other order would leave the
                    // "gamble:{pid}" group registered.
                    UnRegistGambleGroup();
                    IsWatching = false;
                    lRoomPid = 0;
                    iRoomGameId = 0;
                    iRoomId = 0;
                    GambleCount = 0;
                    // Hides the extra button at once on this thread, while the list and windows
                    // are cleared later on the UI thread.
                    NotifyShowExtraBox(false);
                    Helper.InvokeOnUIAsync(() =>
                    {
                        // Passing false keeps SettleInfoList and NorSettleInfoList, so settlement
                        // results survive the teardown; the call runs on the UI thread because it
                        // clears a bound collection and closes a window.
                        Cleanup(false);
                    });
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Batch notices fully replace the round list, but only when the notice's presenter id
        /// equals lRoomPid; notices for other rooms are decoded and dropped. Both ids are logged
        /// either way.
        /// </summary>
        private void OnBatchGameInfoNotice(List<byte> bytes)
        {
            try
            {
                JceInputStream jceInputStream = new JceInputStream(bytes.ToArray());
                BatchGameInfoNotice notice = new BatchGameInfoNotice();
                notice.ReadFrom(jceInputStream);
                if (lRoomPid == notice.lPid)
                {
                    HandleGameInfoList(notice.vGameNoticeInfoList, notice.iCommission);
                }
                string log = string.Format("kSecPackTypeBatchGameInfoNotice:curPid={0}, packPid={1}", lRoomPid, notice.lPid);
                LogUtils.Log("ExtraBoxs.GambleView", log);
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", "exception:" + e.Message);
            }
        }

        /// <summary>
        /// Only decodes the packet; the presenter-id filter and the lookup happen in
        /// HandlePresenterEndGameNotice.
        /// </summary>
        private void OnPresenterEndGameNotice(List<byte> bytes)
        {
            try
            {
                JceInputStream jceInputStream = new JceInputStream(bytes.ToArray());
                PresenterEndGameNotice notice = new PresenterEndGameNotice();
                notice.ReadFrom(jceInputStream);
                HandlePresenterEndGameNotice(notice);
                LogUtils.Log("ExtraBoxs.GambleView", "kSecPackTypePresenterEndGameNotice Is Arrived");
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", "exception:" + e.Message);
            }

        }

        /// <summary>
        /// After a settlement is handled, eventTimer is stopped, so change notices still in the
        /// queue wait until the next change notice starts the timer again.
        /// </summary>
        private void OnGameSettlementNotice(List<byte> bytes)
        {
            try
            {
                JceInputStream jceInputStream = new JceInputStream(bytes.ToArray());
                GameSettlementNotice notice = new GameSettlementNotice();
                notice.ReadFrom(jceInputStream);
                HandleGameSettlementNotice(notice);
                LogUtils.Log("ExtraBoxs.GambleView", "kSecPackTypeGameSettlementNotice Is Arrived");
                if (eventTimer.Enabled)
                {
                    eventTimer.Stop();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", "exception:" + e.Message);
            }
        }

        /// <summary>
        /// Change notices are not applied here: they go into listGameInfoNotice and are applied
        /// later, one per eventTimer tick, by the handler set up in InitializeAction.
        /// </summary>
        private void OnGameInfoChangeNotice(List<byte> bytes)
        {
            try
            {
                LogUtils.Log("ExtraBoxs.GambleView", "kSecPackTypeGameInfoChangeNotice Is Arrived");
                JceInputStream jceInputStream = new JceInputStream(bytes.ToArray());
                GameInfoChangeNotice notice = new GameInfoChangeNotice();
                notice.ReadFrom(jceInputStream);
                LogUtils.Log("ExtraBoxs.GambleView", string.Format("gameId={0}, gameState={1}", notice.iGameId, notice.iGameStats));
                // The queue is filled on the network callback thread and drained on eventTimer's
                // thread-pool thread, so both sides lock the list itself.
                lock (listGameInfoNotice)
                {
                    // Caps the backlog: when more than 10 notices wait, the 5 oldest are dropped
                    // first. With 11 queued, 5 are removed, 6 remain and the new one makes 7, so
                    // the queue never holds more than 11.
                    if (listGameInfoNotice.Count > 10)
                    {
                        listGameInfoNotice.RemoveRange(0, 5);
                    }
                    listGameInfoNotice.Add(notice);
                }
                if (!eventTimer.Enabled)
                {
                    eventTimer.Start();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", "exception:" + e.Message);
            }
        }

        /// <summary>
        /// Once-a-second countdown: recomputes each round's remaining bet-off time and stops itself
        /// when no round has time left.
        /// </summary>
        private void BetOffTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (GambleInfoList != null && GambleInfoList.Count > 0)
                {
                    // Whole seconds since lastTickCountTime, the base set when HandleGameInfoList
                    // started the timer; GetTickCount64 returns milliseconds and the division
                    // truncates, so 25900 ms gives 25.
                    ulong uCurrentTickCount = (Win32.GetTickCount64() - lastTickCountTime) / 1000;
                    int nCount = 0;
                    foreach (LocalGroupGambleInfo info in GambleInfoList)
                    {
                        // Only rounds that still have positive time are recomputed. The value is
                        // the total minus elapsed time, not a decrement per tick, so a late or
                        // missed tick does not drift: total 60 and 25 s elapsed gives 35.
                        if (info != null && info.SilverGamble != null && info.SilverGamble.BetOffLeaveTime > 0)
                        {
                            info.SilverGamble.BetOffLeaveTime = info.SilverGamble.TotalBetOffLeaveTime - (int)uCurrentTickCount;
                            // When the total has run out, the value is clamped to 0 and the round
                            // counts as finished.
                            if (info.SilverGamble.BetOffLeaveTime <= 0)
                            {
                                nCount++;
                                info.SilverGamble.BetOffLeaveTime = 0;
                            }
                        }
                        else
                        {
                            // Null items, items with no SilverGamble and rounds at 0 or -1 (no
                            // bet-off, or closed by force) all count as finished.
                            nCount++;
                        }
                    }

                    // The timer stops only when every item is finished; it is started again by
                    // HandleGameInfoList or HandleSwitchGambleInfo.
                    if (nCount == GambleInfoList.Count)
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
        /// Starts as an empty collection, so settlements can be added before any setter has run.
        /// </summary>
        private ObservableCollection<LocalSettleInfo> _settleInfoList = new ObservableCollection<LocalSettleInfo>();

        /// <summary>
        /// Holds settlements whose winner name was found, up to 10; it is replaced by a copy each
        /// time rather than changed in place.
        /// </summary>
        private ObservableCollection<LocalSettleInfo> _norSettleInfoList = new ObservableCollection<LocalSettleInfo>();

        /// <summary>
        /// First-in, first-out queue of change notices waiting for eventTimer; all access goes
        /// through a lock on the list itself.
        /// </summary>
        private List<GameInfoChangeNotice> listGameInfoNotice = new List<GameInfoChangeNotice>();
        /// <summary>
        /// Drains the change-notice queue at one notice per 200 ms tick once started by
        /// OnGameInfoChangeNotice.
        /// </summary>
        private System.Timers.Timer eventTimer = new System.Timers.Timer();

        /// <summary>
        /// Wires eventTimer's tick handler: it takes the oldest notice under the lock and applies
        /// it after the lock is released, so the UI dispatch never runs while the lock is held.
        /// Three notices arriving together are applied over about 600 ms.
        /// </summary>
        private void InitializeAction()
        {
            try
            {
                eventTimer.Interval = 200;
                eventTimer.Elapsed += (object s, ElapsedEventArgs e) =>
                {
                    try
                    {
                        GameInfoChangeNotice notice = null;
                        lock (listGameInfoNotice)
                        {
                            if (listGameInfoNotice.Count > 0)
                            {
                                // With Count above 0, ElementAtOrDefault(0) always returns the
                                // first element, and Remove takes that same entry out.
                                notice = listGameInfoNotice.ElementAtOrDefault(0);
                                listGameInfoNotice.Remove(notice);
                            }
                        }
                        if (notice != null)
                        {
                            HandleGameInfoChangeNotice(notice);
                        }
                    }
                    catch (Exception e1)
                    {
                        LogUtils.Error("ExtraBoxs.GambleView", e1.Message);
                    }
                };
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// The receive delegate is assigned before Register, so the bus never sees BusImpl without
        /// a handler.
        /// </summary>
        private void InitMsgBus()
        {
            BusImpl.InvokeBusRecv = OnBusRecvMsg;
            MsgService.Register(BusImpl);
        }

        /// <summary>
        /// Dispatches on the uri, which is compared with a type's full name: a login-state message
        /// updates the login fields and a CloseRecharge message closes the betting window. Other
        /// uris are ignored.
        /// </summary>
        private void OnBusRecvMsg(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    LoginStateChangeNotcie notcie = WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                    OnLoginStateChange(notcie.bLogined);
                }
                else if (uri == typeof(CloseRecharge).ToString())
                {
                    CloseGambleWnd();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Logging in copies the user id from FXService; logging out sets it to 0 and closes the
        /// betting window, which also unregisters the group.
        /// </summary>
        private void OnLoginStateChange(bool bLogined)
        {
            try
            {
                if (bLogined)
                {
                    IsLogin = true;
                    CurUserId = FXService.Instance.lUid;
                }
                else
                {
                    IsLogin = false;
                    CurUserId = 0;
                    CloseGambleWnd();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Sends the round-list request for the current room and returns at once; the reply arrives
        /// through the OnCallRsp callback. With no room (lRoomPid 0) the button is hidden and the
        /// count is set to 0 without a request.
        /// </summary>
        private void GetGambleInfoListAsync()
        {
            try
            {
                if (lRoomPid == 0)
                {
                    GambleCount = 0;
                    NotifyShowExtraBox(false);
                    return;
                }

                var uid = FXService.Instance.lUid;
                var nId = FXService.Instance.UserId(false);
                GetGameInfoListReq objReq = new GetGameInfoListReq
                {
                    tId = nId,
                    lPid = lRoomPid
                };
                TafReq taf = new TafReq();
                // The request is packed with the "gameui" and "getGameInfo" names, the same pair
                // ReqGambleInfoByClicked uses; the two differ only in how the reply is applied.
                taf.reqPack = WupHelper.MakeupPacket(objReq, "gameui", "getGameInfo");
                taf.OnCallRsp = (TafRsp objRsp) =>
                {
                    OnGetGambleInfoListAction(objRsp.rspPack);
                };
                NetService.Instance.Req(taf);
                string log = string.Format("Req Is Sended: Pid={0}", lRoomPid);
                LogUtils.Log("ExtraBoxs.GambleView", log);
            }
            catch (Exception e)
            {
                // A failure while building or sending hides the button but leaves GambleCount and
                // the list as they were.
                NotifyShowExtraBox(false);
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Reply handler for the room-entry fetch: a null packet or an unparsable reply hides the
        /// button and sets the count to 0; otherwise the list is replaced through
        /// HandleGameInfoList.
        /// </summary>
        private void OnGetGambleInfoListAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    GambleCount = 0;
                    NotifyShowExtraBox(false);
                    return;
                }
                GetGameInfoListRsp info = WupHelper.PacketToResp<GetGameInfoListRsp>(packet);
                if (info != null)
                {
                    HandleGameInfoList(info.vGameNoticeInfoList, info.iCommission);
                }
                else
                {
                    GambleCount = 0;
                    NotifyShowExtraBox(false);
                }
                LogUtils.Log("ExtraBoxs.GambleView", "Handel Is Successed");
            }
            catch (Exception e)
            {
                NotifyShowExtraBox(false);
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Builds a fresh collection from the server list and assigns it to GambleInfoList, so
        /// earlier item objects are dropped with any state set on them by end or settlement
        /// notices. A null list hides the button and sets the count to 0.
        /// </summary>
        private void HandleGameInfoList(List<GameNoticeInfoList> infoList, int iCommission)
        {
            try
            {
                if (infoList == null)
                {
                    GambleCount = 0;
                    NotifyShowExtraBox(false);
                    return;
                }

                ObservableCollection<LocalGroupGambleInfo> dataInfoList = new ObservableCollection<LocalGroupGambleInfo>();

                int nNameIndex = 1;
                bool bHasBetOff = false;
                foreach (GameNoticeInfoList info in infoList)
                {
                    // Groups with no notice entries are skipped and do not use up a number in the
                    // display index.
                    if (info.vGameNoticeInfo == null || info.vGameNoticeInfo.Count == 0)
                    {
                        continue;
                    }
                    // Only the first notice entry of each group is read; any further entries are
                    // ignored.
                    GameNoticeInfo infoV1 = info.vGameNoticeInfo[0];

                    //将投注群组信息解析
                    LocalGambleInfo localGambleInfo = new LocalGambleInfo();
                    localGambleInfo.GambleId = infoV1.iGameId;
                    localGambleInfo.GambleState = infoV1.iGameStats;
                    localGambleInfo.GambleStarterUid = infoV1.lGameStarterUid;
                    localGambleInfo.GambleStartTime = infoV1.lGameStarttime;
                    localGambleInfo.GambleName = infoV1.sGameName;
                    // Numbering counts only groups that were kept: groups A, empty, B give "1.A"
                    // and "2.B".
                    localGambleInfo.GambleNameIndex = string.Format("{0}.{1}", nNameIndex++, infoV1.sGameName);
                    localGambleInfo.GambleDesc = infoV1.sGameDescription;
                    localGambleInfo.StarterTotalGamble = infoV1.iStarterTotalGames;
                    localGambleInfo.StarterUnCloseGamble = infoV1.iStarterUncloseGames;
                    localGambleInfo.StarterCreditValue = infoV1.iStarterCreditValue;
                    localGambleInfo.ExchangeCredit = infoV1.iExchangeCredit;
                    localGambleInfo.BetType = infoV1.iBetType;
                    // Unit fields are filled only when there are at least two units, from the
                    // first two; with fewer, the A and B fields keep their defaults.
                    if (infoV1.vGameUnitInfo.Count > 1)
                    {
                        GameUnitInfoV1 UnitA = infoV1.vGameUnitInfo[0];
                        GameUnitInfoV1 UnitB = infoV1.vGameUnitInfo[1];
                        localGambleInfo.UnitAId = UnitA.iGameUnitId;
                        localGambleInfo.UnitAName = UnitA.sGameUnitName;
                        localGambleInfo.UnitAOdd = UnitA.iBetOdds;
                        localGambleInfo.UnitAPeanum = UnitA.lBetExchangeAmount;
                        localGambleInfo.UnitBId = UnitB.iGameUnitId;
                        localGambleInfo.UnitBName = UnitB.sGameUnitName;
                        localGambleInfo.UnitBOdd = UnitB.iBetOdds;
                        localGambleInfo.UnitBPeanum = UnitB.lBetExchangeAmount;
                    }

                    //封盘时间校验
                    if (infoV1.lGameBetOffTime > 0)
                    {
                        // Three bet-off cases: positive time and positive remaining seconds start
                        // a countdown with equal leave and total values; positive time with no
                        // remaining seconds gives leave -1 and total 0, which the tick handler
                        // treats as finished; no bet-off time gives 0 and 0.
                        if (infoV1.iGameBetOffRetTime > 0)
                        {
                            //封盘逻辑处理
                            localGambleInfo.GameBetOffTime = infoV1.lGameBetOffTime;
                            localGambleInfo.BetOffLeaveTime = infoV1.iGameBetOffRetTime;
                            localGambleInfo.TotalBetOffLeaveTime = infoV1.iGameBetOffRetTime;
                            // Records that at least one countdown exists, so the timer is
                            // restarted once after the loop instead of once per round.
                            bHasBetOff = true;
                            string log = "Gamble has BetOffTime: timePoint=" + infoV1.lGameBetOffTime + ", leaveTime=" + localGambleInfo.TotalBetOffLeaveTime;
                            LogUtils.Log("ExtraBoxs.GambleView", log);
                        }
                        else
                        {
                            //强制封盘
                            localGambleInfo.GameBetOffTime = infoV1.lGameBetOffTime;
                            localGambleInfo.BetOffLeaveTime = -1;
                            localGambleInfo.TotalBetOffLeaveTime = 0;
                        }
                    }
                    else
                    {
                        //不存在封盘机制
                        localGambleInfo.GameBetOffTime = 0;
                        localGambleInfo.BetOffLeaveTime = 0;
                        localGambleInfo.TotalBetOffLeaveTime = 0;
                    }

                    LocalGroupGambleInfo groupGamble = new LocalGroupGambleInfo();
                    groupGamble.SilverGamble = localGambleInfo;
                    dataInfoList.Add(groupGamble);
                }

                // Restarting resets the base to now, so every countdown in the new list counts
                // from the server's remaining seconds. With remaining 30 and 90, after 40 s the
                // first reads 0 (clamped) and the second 50.
                if (bHasBetOff && BetOffTimer != null)
                {
                    if (BetOffTimer.Enabled)
                    {
                        BetOffTimer.Stop();
                    }
                    lastTickCountTime = Win32.GetTickCount64();
                    BetOffTimer.Start();
                }

                // The new list is assigned before the count is taken from it and the button
                // visibility follows the count; the commission goes into percent, a plain
                // property.
                GambleInfoList = dataInfoList;
                GambleCount = GambleInfoList.Count;
                NotifyShowExtraBox(GambleCount > 0);
                percent = iCommission;

                string log2 = string.Format("gamblecount={0}, percent={1}", dataInfoList.Count, iCommission);
                LogUtils.Log("ExtraBoxs.GambleView", log2);
            }
            catch (Exception except)
            {
                LogUtils.Error("ExtraBoxs.GambleView", except.Message);
                NotifyShowExtraBox(false);
            }
        }

        /// <summary>
        /// Applies one queued change notice to the matching round in the current list. Unknown ids
        /// are logged and dropped, for example a change for a round that has not yet arrived in a
        /// list.
        /// </summary>
        private void HandleGameInfoChangeNotice(GameInfoChangeNotice ChangeInfo)
        {
            try
            {
                if (ChangeInfo == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "ChangeInfo is null");
                    return;
                }

                LocalGambleInfo GambleInfo = GetGambleInfoByID(ChangeInfo.iGameId);
                if (GambleInfo == null)
                {
                    string log1 = string.Format("Can Not Found The Gamble Info Of Id {0} In List", ChangeInfo.iGameId);
                    LogUtils.Error("ExtraBoxs.GambleView", log1);
                    return;
                }
                // Rounds already at state 3 or 4 ignore change notices, so a round that
                // HandlePresenterEndGameNotice set to 3 is not put back by a late change notice.
                if (GambleInfo.GambleState == 3 || GambleInfo.GambleState == 4)
                {
                    string log1 = string.Format("GambleId = {0}, ChangedGambleStatus={1}, LocalGambleStatus={2}", ChangeInfo.iGameId, ChangeInfo.iGameStats, GambleInfo.GambleState);
                    LogUtils.Error("ExtraBoxs.GambleView", log1);
                    return;
                }

                // Changes run on the UI thread because the round objects are bound to the betting
                // window.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        GambleInfo.GambleState = ChangeInfo.iGameStats;
                        // Each unit in the notice is compared by id with both A and B, so the
                        // order of units in the notice does not matter.
                        foreach (GameUnitInfoV1 unitInfo in ChangeInfo.vGameUnitInfo)
                        {
                            if (unitInfo.iGameUnitId == GambleInfo.UnitAId)
                            {
                                GambleInfo.UnitAName = unitInfo.sGameUnitName;
                                GambleInfo.UnitAOdd = unitInfo.iBetOdds;
                                GambleInfo.UnitAPeanum = unitInfo.lBetExchangeAmount;
                            }

                            if (unitInfo.iGameUnitId == GambleInfo.UnitBId)
                            {
                                GambleInfo.UnitBName = unitInfo.sGameUnitName;
                                GambleInfo.UnitBOdd = unitInfo.iBetOdds;
                                GambleInfo.UnitBPeanum = unitInfo.lBetExchangeAmount;
                            }
                        }
                        // A leave time of 0 or less becomes -1, so a round with no bet-off or with
                        // an ended countdown reads -1 after any change; a positive countdown is
                        // left to BetOffTimer.
                        if (GambleInfo.BetOffLeaveTime <= 0)
                        {
                            GambleInfo.BetOffLeaveTime = -1;
                        }
                        // Raised on the UI thread, only after the round's fields have been
                        // updated.
                        RefreshEvent?.Invoke();
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("ExtraBoxs.GambleView", "状态变更失败；" + e.Message);
                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Marks a round as ended with its result and winner. It does nothing for other rooms, for
        /// unknown round ids or for rounds started by the current user.
        /// </summary>
        private void HandlePresenterEndGameNotice(PresenterEndGameNotice EndNotice)
        {
            try
            {
                if (EndNotice == null)
                {
                    return;
                }

                if (EndNotice.lPid != lRoomPid)
                {
                    string log1 = string.Format("EndNotice.lPid={0}, lRoomPid={1}", EndNotice.lPid, lRoomPid);
                    LogUtils.Log("ExtraBoxs.GambleView", log1);
                    return;
                }

                string log = string.Format("End Game Notice Gamble Id = {0}", EndNotice.iGameId);
                LogUtils.Log("ExtraBoxs.GambleView", log);

                LocalGambleInfo GambleInfo = GetGambleInfoByID(EndNotice.iGameId);
                if (GambleInfo == null)
                {
                    log = string.Format("Can Not Found Gamble Id = {0} In Local", EndNotice.iGameId);
                    LogUtils.Log("ExtraBoxs.GambleView", log);
                    return;
                }

                // Rounds whose starter uid equals the logged-in user's uid are skipped, here and
                // in the settlement handler.
                if (GambleInfo.GambleStarterUid == FXService.Instance.lUid)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "No Need To Handle The Data If Gamble Starter Is Presenter");
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Setting state 3 also makes later change notices for this round a no-op,
                        // because of the state check in HandleGameInfoChangeNotice.
                        GambleInfo.GambleState = 3;
                        GambleInfo.GambleReslut = EndNotice.iGameResult;
                        GambleInfo.WinnerUnitId = EndNotice.iGameUnitId;

                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("ExtraBoxs.GambleView", e.Message);
                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }

        }
        /// <summary>
        /// Builds a settlement entry for a round in the current room, adds it to the result lists
        /// and shows the result window, all on the UI thread. Rounds started by the current user
        /// are skipped.
        /// </summary>
        private void HandleGameSettlementNotice(GameSettlementNotice SettleNotice)
        {
            try
            {
                if (SettleNotice == null)
                {
                    LogUtils.Log("ExtraBoxs.GambleView", "SettleNotice is null");
                    return;
                }

                // Notices for another room are logged and dropped here; CreateNewSettleInfo
                // repeats the same check.
                if (SettleNotice.lPid != lRoomPid)
                {
                    string log = string.Format("SettleNotice.lPid={0}, lRoomPid={1}", SettleNotice.lPid, lRoomPid);
                    LogUtils.Log("ExtraBoxs.GambleView", log);
                    return;
                }

                string log1 = string.Format("Settle Game Notice: iRoomGameID = {0}, iWinnerUnitId = {1}, lGameTime={2}, iBetIncome={3}, iBuyIncome={4}",
                    SettleNotice.iGameId, SettleNotice.iWinnerUnitId, SettleNotice.lGameTime, SettleNotice.iBetIncome, SettleNotice.iBuyIncome);
                LogUtils.Log("ExtraBoxs.GambleView", log1);

                LocalGambleInfo GambleInfo = GetGambleInfoByID(SettleNotice.iGameId);
                if (GambleInfo == null)
                {
                    log1 = string.Format("Gamble Id {0} Not Found", SettleNotice.iGameId);
                    LogUtils.Error("ExtraBoxs.GambleView", log1);
                    return;
                }
                if (GambleInfo.GambleStarterUid == FXService.Instance.lUid)
                {
                    LogUtils.Log("ExtraBoxs.GambleView", "No Need To Handle The Data If Gamble Starter Is Presenter");
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        //构建新的结算数据
                        if (SettleInfoList == null)
                        {
                            // The public setters can leave either list null, so both are recreated
                            // before use.
                            SettleInfoList = new ObservableCollection<LocalSettleInfo>();
                        }
                        if (NorSettleInfoList == null)
                        {
                            NorSettleInfoList = new ObservableCollection<LocalSettleInfo>();
                        }

                        // The index passed is the current count and CreateNewSettleInfo adds 1, so
                        // the first settlement gets index 1 and the third gets 3.
                        LocalSettleInfo qLocalSettleInfo = CreateNewSettleInfo(SettleInfoList.Count, SettleNotice);

                        // A null result (no entries in vMyInfoList or another room) adds nothing
                        // and shows no window.
                        if (qLocalSettleInfo != null)
                        {
                            //加入结算列表
                            SettleInfoList.Add(qLocalSettleInfo);

                            //判断结算用户昵称是否存在，如存在则加入结算列表
                            if (qLocalSettleInfo.WinnerNick.Length != 0)
                            {
                                // A copy of the list is changed and assigned back through the
                                // setter, so the property gets a new instance each time. Entries
                                // are added only while fewer than 10 are held; after that, new
                                // settlements go only to SettleInfoList.
                                ObservableCollection<LocalSettleInfo> tempList = new ObservableCollection<LocalSettleInfo>(NorSettleInfoList);
                                if (tempList.Count < 10)
                                {
                                    tempList.Add(qLocalSettleInfo);
                                }

                                NorSettleInfoList = tempList;
                            }

                            //显示结算信息框
                            if (_settleWnd == null || !_settleWnd.IsVisible)
                            {
                                // A new result window is made only when there is none or it is
                                // hidden; a visible one is reused and told about the new entry.
                                _settleWnd = new GambleResultWnd
                                {
                                    Owner = GetVideoPlayWindow()
                                };
                            }
                            _settleWnd.NewSettleInfoCome();
                        }

                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("ExtraBoxs.GambleView", e.Message);
                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Turns a settlement notice into a LocalSettleInfo, or returns null when the notice is
        /// null, has no entries in vMyInfoList, or belongs to another room.
        /// </summary>
        private LocalSettleInfo CreateNewSettleInfo(int index, GameSettlementNotice SettleNotice)
        {
            try
            {
                if (SettleNotice == null || SettleNotice.vMyInfoList == null || SettleNotice.vMyInfoList.Count == 0)
                {
                    return null;
                }

                if (SettleNotice.lPid != lRoomPid)
                {
                    string log = string.Format("SettleNotice.lPid={0}, lRoomPid={1}", SettleNotice.lPid, lRoomPid);
                    LogUtils.Log("ExtraBoxs.GambleView", log);
                    return null;
                }

                LocalSettleInfo settleInfo = new LocalSettleInfo();
                settleInfo.Index = index + 1;
                settleInfo.GambleId = SettleNotice.iGameId;
                // The bet type comes from the first entry of vMyInfoList only.
                settleInfo.BetType = SettleNotice.vMyInfoList[0].iBetType;
                settleInfo.GambleTime = SettleNotice.lGameTime;
                settleInfo.BetIncome = SettleNotice.iBetIncome;
                settleInfo.BuyIncome = SettleNotice.iBuyIncome;
                // The winner name is looked up by unit id in the current round list; if no round
                // has that unit, the name is "" and the entry is kept out of NorSettleInfoList.
                settleInfo.WinnerNick = GetUnitNameByUnitId(SettleNotice.iWinnerUnitId);
                
                settleInfo.MergeIncome = SettleNotice.lBetIncome + SettleNotice.iBuyIncome;
                return settleInfo;
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Linear search of the current list for a round id; returns the first match, or null when
        /// the list is null or has no such round.
        /// </summary>
        public LocalGambleInfo GetGambleInfoByID(int GambleId)
        {
            try
            {
                if (GambleInfoList == null)
                {
                    return null;
                }

                foreach (LocalGroupGambleInfo info in GambleInfoList)
                {
                    if (info.SilverGamble != null && info.SilverGamble.GambleId == GambleId)
                    {
                        return info.SilverGamble;
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns the first round whose A or B unit has this id, or null when there is none.
        /// </summary>
        public LocalGambleInfo GetGambleInfoByUnitID(int UnitId)
        {
            try
            {
                if (GambleInfoList == null)
                {
                    return null;
                }

                foreach (LocalGroupGambleInfo info in GambleInfoList)
                {
                    if (info.SilverGamble != null)
                    {
                        if (info.SilverGamble.UnitAId == UnitId || info.SilverGamble.UnitBId == UnitId)
                        {
                            return info.SilverGamble;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
            return null;
        }

        /// <summary>
        /// A unit counts as having a bet when its odds are nonzero: UnitBOdd 150 gives true and 0
        /// gives false. Unknown units give false.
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
                    return GambleInfo.UnitAOdd != 0;
                }
                else if(GambleInfo.UnitBId == UnitId)
                {
                    return GambleInfo.UnitBOdd != 0;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
            return false;
        }

        private string GetUnitNameByUnitId(int UnitId)
        {
            try
            {
                LocalGambleInfo GambleInfo = GetGambleInfoByUnitID(UnitId);
                if (GambleInfo == null)
                {
                    return "";
                }

                // The else branch returns B's name because GetGambleInfoByUnitID only returns
                // rounds where A or B matched.
                if (GambleInfo.UnitAId == UnitId)
                {
                    return GambleInfo.UnitAName;
                }
                else
                {
                    return GambleInfo.UnitBName;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
            return "";
        }

        /// <summary>
        /// Clears both settlement lists in place, so bound views keep the same collection instances
        /// and see them emptied.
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
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// The top window from FXService becomes the owner of both the betting and result windows.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            return FXService.Instance.GetTopWnd();
        }

        /// <summary>
        /// Clears the round list in place, optionally the settlement lists, stops the countdown and
        /// closes the betting window. The default clears settlements too; DoBeginLive passes false.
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
                CloseGambleWnd();
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        #region  绑定属性

        /// <summary>
        /// IsLogin, percent and IsWatching are plain auto-properties and do not go through the base
        /// Set helper like the properties below.
        /// </summary>
        public bool IsLogin { get; set; }
        public int percent { get; set; }
        /// <summary>
        /// Read by the signal-registration delegates each time they are called; set only in
        /// DoBeginLive.
        /// </summary>
        public bool IsWatching { get; set; }

        /// <summary>
        /// HandleGameInfoList replaces this collection whole, while the clicked refresh and the
        /// notice handlers change its items in place.
        /// </summary>
        public ObservableCollection<LocalGroupGambleInfo> GambleInfoList
        {
            get => _gambleInfoList;
            set => Set(() => GambleInfoList, ref _gambleInfoList, value);
        }

        /// <summary>
        /// Set to the list size after each full replacement and to 0 whenever the button is hidden
        /// for lack of rounds.
        /// </summary>
        public int GambleCount
        {
            get => _gambleCount;
            set => Set(() => GambleCount, ref _gambleCount, value);
        }

        public ObservableCollection<LocalSettleInfo> SettleInfoList
        {
            get => _settleInfoList;
            set => Set(() => SettleInfoList, ref _settleInfoList, value);
        }

        public ObservableCollection<LocalSettleInfo> NorSettleInfoList
        {
            get => _norSettleInfoList;
            set => Set(() => NorSettleInfoList, ref _norSettleInfoList, value);
        }

        /// <summary>
        /// Set to the user id on login and to 0 on logout, in OnLoginStateChange.
        /// </summary>
        public long CurUserId
        {
            get => _curUserId;
            set => Set(() => CurUserId, ref _curUserId, value);
        }

        #endregion

        #region 命令属性

        private DelegateCommand _ownCmd;

        /// <summary>
        /// Created on the first get and then reused; running it reports a click event, asks
        /// LoginService for a token-carrying address for the page and opens it with the shell.
        /// </summary>
        public DelegateCommand OwnCmd
        {
            get
            {
                if (_ownCmd != null)
                {
                    return _ownCmd;
                }
                return _ownCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        WelriTo.ReportEvent("Click/Audience/LiveRoom/Quiz/Mine", "");
                        string url = "https://guess.example/index.php?m=Guess";
                        string toUri = LoginService.Instance.GetWebTokenUri(url);
                        OpenUrl(toUri);
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("ExtraBoxs.GambleView", e.Message);
                    }
                });
            }
        }

        private DelegateCommand _helpCmd;

        public DelegateCommand HelpCmd
        {
            get
            {
                // Same lazy pattern as OwnCmd using ??: reports a click event and opens the help
                // page.
                return _helpCmd ?? (_helpCmd = new DelegateCommand((obj) =>
                 {
                     try
                     {
                         WelriTo.ReportEvent("Click/Audience/LiveRoom/Quiz/Help", "");
                         OpenUrl("https://help.example/118");
                     }
                     catch (Exception e)
                     {
                         LogUtils.Error("ExtraBoxs.GambleView", e.Message);
                     }
                 }));
            }
        }

        #endregion

        /// <summary>
        /// Raised only from HandleGameInfoChangeNotice, on the UI thread, after a round was
        /// updated.
        /// </summary>
        public event Action RefreshEvent;

        #region 属性定义

        /// <summary>
        /// The most recent betting window; set to null after CloseGambleWnd closes it.
        /// </summary>
        private GambleWnd _gambleWindow;

        /// <summary>
        /// Result window that stays in use while visible; replaced by a new one when it is null or
        /// hidden.
        /// </summary>
        private GambleResultWnd _settleWnd;

        private ObservableCollection<LocalGroupGambleInfo> _gambleInfoList;

        private int _gambleCount;

        private long _curUserId;
        #endregion
        #region 变量定义

        /// <summary>
        /// One-second countdown timer, created in the constructor; it may be null if that creation
        /// failed.
        /// </summary>
        private System.Timers.Timer BetOffTimer;

        

        private bool bIsJiaoYouModel;

        /// <summary>
        /// True while the "gamble:{pid}" group is registered; read and written only under
        /// lockGambleRegObject.
        /// </summary>
        private bool bHaveRegGambleGroup;

        /// <summary>
        /// Tick-count base in milliseconds; set when HandleGameInfoList starts a countdown and read
        /// by the tick handler and HandleSwitchGambleInfo.
        /// </summary>
        public ulong lastTickCountTime;

        /// <summary>
        /// Presenter id of the current room; 0 means no room, and the requests and group
        /// registration return early in that case.
        /// </summary>
        public long lRoomPid { get; set; }

        public int iRoomGameId { get; set; }

        public int iRoomId { get; set; }

        /// <summary>
        /// Time and room of the last accepted refresh click, in DateTime ticks, used by
        /// ReqGamableInfo to throttle.
        /// </summary>
        private long lLastClickTime { get; set; }

        private long lLastClickPid { get; set; }

        /// <summary>
        /// Makes the check-and-set of bHaveRegGambleGroup atomic between registering and
        /// unregistering.
        /// </summary>
        private object lockGambleRegObject = new object();

        /// <summary>
        /// Receives message-bus messages once InitMsgBus has set its receive delegate and
        /// registered it.
        /// </summary>
        internal MsgBusImpl BusImpl { get; set; } = new MsgBusImpl();

        #endregion

        private void NotifyShowExtraBox(bool bVisible)
        {
            try
            {
                // Forwards the visibility to the shared extra-button manager with fixed arguments;
                // errors are only logged.
                ExtraBtnsMgrModel.Instance.ShowExtraButton(2, bVisible, "玩种豆", -1, 0x7FFFFFF);
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// 打开自定义url
        /// </summary>
        /// <param name="url"></param>
        private void OpenUrl(string url)
        {
            // UseShellExecute is true so the system opens the address with its registered handler
            // instead of treating it as a program path.
            ProcessStartInfo startInfo2 = new ProcessStartInfo();
            startInfo2.FileName = url;
            startInfo2.UseShellExecute = true;
            Process.Start(startInfo2);
        }

        public void ToRecharge(ShowRecharge cmd)
        {
            // Posts the recharge command onto the message bus; nothing else happens here.
            MsgService.PostMsg(cmd);
        }

        /// <summary>
        ///  注册投注群组
        /// </summary>
        public void RegistGambleGroup()
        {
            try
            {
                // The group name is built from the room's presenter id, for example 12345 gives
                // "gamble:12345"; a repeated call is a no-op while the flag is set.
                if (lRoomPid == 0)
                {
                    return;
                }

                lock (lockGambleRegObject)
                {
                    if (bHaveRegGambleGroup)
                    {
                        return;
                    }

                    string pid = string.Format("gamble:{0}", lRoomPid);
                    NetService.Instance.RegGlobalGroup(pid, true);
                    bHaveRegGambleGroup = true;
                    LogUtils.Log("ExtraBoxs.GambleView", string.Format("RegistGambleGroup bHaveRegGambleGroup:{0}, lpid:{1}", bHaveRegGambleGroup, lRoomPid));
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        public void UnRegistGambleGroup()
        {
            try
            {
                // Mirrors RegistGambleGroup; with lRoomPid 0 it returns before checking the flag,
                // so the group is then left as it is.
                if (lRoomPid == 0)
                {
                    return;
                }

                lock (lockGambleRegObject)
                {
                    if (!bHaveRegGambleGroup)
                    {
                        return;
                    }

                    string pid = string.Format("gamble:{0}", lRoomPid);
                    NetService.Instance.RegGlobalGroup(pid, false);
                    bHaveRegGambleGroup = false;
                    LogUtils.Log("ExtraBoxs.GambleView", string.Format("UnRegistGambleGroup bHaveRegGambleGroup:{0}, lpid:{1}", bHaveRegGambleGroup, lRoomPid));
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        public void ReqGamableInfo()
        {
            try
            {
                // Throttles refresh clicks: a second click for the same room within 3 s
                // (30,000,000 ticks) is ignored, so clicks at t and t+2 s send one request. A
                // click for another room always goes through.
                if (lRoomPid == lLastClickPid)
                {
                    if ((DateTime.Now.Ticks - lLastClickTime) <= TimeSpan.FromSeconds(3).Ticks)
                    {
                        return;
                    }
                }


                lLastClickPid = lRoomPid;
                lLastClickTime = DateTime.Now.Ticks;
                ReqGambleInfoByClicked();
                LogUtils.Log("ExtraBoxs.GambleView", "ReqGamableInfo");
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Sends the same request as GetGambleInfoListAsync, but the reply is merged into the
        /// existing items instead of replacing the list, and errors do not hide the button.
        /// </summary>
        private void ReqGambleInfoByClicked()
        {
            try
            {
                if (lRoomPid == 0)
                {
                    return;
                }

                var uid = FXService.Instance.lUid;
                var nId = FXService.Instance.UserId(false);
                GetGameInfoListReq objReq = new GetGameInfoListReq
                {
                    tId = nId,
                    lPid = lRoomPid
                };
                TafReq taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(objReq, "gameui", "getGameInfo");
                taf.OnCallRsp = (TafRsp objRsp) =>
                {
                    OnGetGambleInfoListActionByClicked(objRsp.rspPack);
                };
                NetService.Instance.Req(taf);
                string log = string.Format("Req Is Sended: Pid={0}", lRoomPid);
                LogUtils.Log("ExtraBoxs.GambleView", log);
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        private void OnGetGambleInfoListActionByClicked(UniPacket packet)
        {
            try
            {
                // A null packet or a null reply changes nothing, unlike the room-entry path, which
                // sets the count to 0.
                if (packet == null)
                {
                    return;
                }
                GetGameInfoListRsp info = WupHelper.PacketToResp<GetGameInfoListRsp>(packet);
                if (info != null)
                {
                    HandleGameInfoListByClicked(info.vGameNoticeInfoList);
                }
                LogUtils.Log("ExtraBoxs.GambleView", "GetGambleInfoByClicked Handel Is Successed");
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Parses the reply the same way as HandleGameInfoList but keeps the new items in a
        /// temporary list; no countdown base is reset here.
        /// </summary>
        private void HandleGameInfoListByClicked(List<GameNoticeInfoList> infoList)
        {
            try
            {
                if (infoList == null)
                {
                    return;
                }

                ObservableCollection<LocalGroupGambleInfo> dataInfoList = new ObservableCollection<LocalGroupGambleInfo>();

                int nNameIndex = 1;
                foreach (GameNoticeInfoList info in infoList)
                {
                    if (info.vGameNoticeInfo == null || info.vGameNoticeInfo.Count == 0)
                    {
                        continue;
                    }
                    GameNoticeInfo infoV1 = info.vGameNoticeInfo[0];

                    //将投注群组信息解析
                    LocalGambleInfo localGambleInfo = new LocalGambleInfo();
                    localGambleInfo.GambleId = infoV1.iGameId;
                    localGambleInfo.GambleState = infoV1.iGameStats;
                    localGambleInfo.GambleStarterUid = infoV1.lGameStarterUid;
                    localGambleInfo.GambleStartTime = infoV1.lGameStarttime;
                    localGambleInfo.GambleName = infoV1.sGameName;
                    localGambleInfo.GambleNameIndex = string.Format("{0}.{1}", nNameIndex++, infoV1.sGameName);
                    localGambleInfo.GambleDesc = infoV1.sGameDescription;
                    localGambleInfo.StarterTotalGamble = infoV1.iStarterTotalGames;
                    localGambleInfo.StarterUnCloseGamble = infoV1.iStarterUncloseGames;
                    localGambleInfo.StarterCreditValue = infoV1.iStarterCreditValue;
                    localGambleInfo.ExchangeCredit = infoV1.iExchangeCredit;
                    localGambleInfo.BetType = infoV1.iBetType;
                    if (infoV1.vGameUnitInfo.Count > 1)
                    {
                        GameUnitInfoV1 UnitA = infoV1.vGameUnitInfo[0];
                        GameUnitInfoV1 UnitB = infoV1.vGameUnitInfo[1];
                        localGambleInfo.UnitAId = UnitA.iGameUnitId;
                        localGambleInfo.UnitAName = UnitA.sGameUnitName;
                        localGambleInfo.UnitAOdd = UnitA.iBetOdds;
                        localGambleInfo.UnitAPeanum = UnitA.lBetExchangeAmount;
                        localGambleInfo.UnitBId = UnitB.iGameUnitId;
                        localGambleInfo.UnitBName = UnitB.sGameUnitName;
                        localGambleInfo.UnitBOdd = UnitB.iBetOdds;
                        localGambleInfo.UnitBPeanum = UnitB.lBetExchangeAmount;
                    }

                    //封盘时间校验
                    if (infoV1.lGameBetOffTime > 0)
                    {
                        if (infoV1.iGameBetOffRetTime > 0)
                        {
                            //封盘逻辑处理
                            localGambleInfo.GameBetOffTime = infoV1.lGameBetOffTime;
                            localGambleInfo.BetOffLeaveTime = infoV1.iGameBetOffRetTime;
                            localGambleInfo.TotalBetOffLeaveTime = infoV1.iGameBetOffRetTime;
                            string log = "Gamble has BetOffTime: timePoint=" + infoV1.lGameBetOffTime + ", leaveTime=" + localGambleInfo.TotalBetOffLeaveTime;
                            LogUtils.Log("ExtraBoxs.GambleView", log);
                        }
                        else
                        {
                            //强制封盘
                            localGambleInfo.GameBetOffTime = infoV1.lGameBetOffTime;
                            localGambleInfo.BetOffLeaveTime = -1;
                            localGambleInfo.TotalBetOffLeaveTime = 0;
                        }
                    }
                    else
                    {
                        //不存在封盘机制
                        localGambleInfo.GameBetOffTime = 0;
                        localGambleInfo.BetOffLeaveTime = 0;
                        localGambleInfo.TotalBetOffLeaveTime = 0;
                    }

                    LocalGroupGambleInfo groupGamble = new LocalGroupGambleInfo();
                    groupGamble.SilverGamble = localGambleInfo;
                    dataInfoList.Add(groupGamble);
                }

                // Each new round is merged into the existing item with the same id, so bound
                // windows keep the same objects. Rounds not already in the list are dropped,
                // rounds missing from the reply stay as they were, and the list keeps its order
                // and size.
                for (int i = 0; i < dataInfoList.Count; i++)
                {
                    for (int j = 0; j < GambleInfoList.Count; j++)
                    {
                        if (HandleSwitchGambleInfo(GambleInfoList[j], dataInfoList[i]))
                        {
                            break;
                        }
                    }
                }

                string log2 = string.Format("tempGamblecount={0} GambleInfoListCount:{1}", dataInfoList.Count, GambleInfoList.Count);
                LogUtils.Log("ExtraBoxs.GambleView", log2);
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }

        /// <summary>
        /// Copies every field of src into dst when the ids match and are nonzero, and returns true;
        /// id 0 never matches, so such rounds are never updated.
        /// </summary>
        private bool HandleSwitchGambleInfo(LocalGroupGambleInfo dst, LocalGroupGambleInfo src)
        {
            bool bHanled = false;
            try
            {
                if (dst.SilverGamble.GambleId == src.SilverGamble.GambleId && src.SilverGamble.GambleId != 0)
                {
                    dst.SilverGamble.GambleState = src.SilverGamble.GambleState;
                    dst.SilverGamble.GambleStarterUid = src.SilverGamble.GambleStarterUid;
                    dst.SilverGamble.GambleStartTime = src.SilverGamble.GambleStartTime;
                    dst.SilverGamble.GambleName = src.SilverGamble.GambleName;
                    dst.SilverGamble.GambleNameIndex = src.SilverGamble.GambleNameIndex;
                    dst.SilverGamble.GambleDesc = src.SilverGamble.GambleDesc;
                    dst.SilverGamble.StarterTotalGamble = src.SilverGamble.StarterTotalGamble;
                    dst.SilverGamble.StarterUnCloseGamble = src.SilverGamble.StarterUnCloseGamble;
                    dst.SilverGamble.StarterCreditValue = src.SilverGamble.StarterCreditValue;
                    dst.SilverGamble.ExchangeCredit = src.SilverGamble.ExchangeCredit;
                    dst.SilverGamble.BetType = src.SilverGamble.BetType;
                    dst.SilverGamble.UnitAId = src.SilverGamble.UnitAId;
                    dst.SilverGamble.UnitBId = src.SilverGamble.UnitBId;
                    dst.SilverGamble.UnitAName = src.SilverGamble.UnitAName;
                    dst.SilverGamble.UnitBName = src.SilverGamble.UnitBName;
                    dst.SilverGamble.UnitAOdd = src.SilverGamble.UnitAOdd;
                    dst.SilverGamble.UnitBOdd = src.SilverGamble.UnitBOdd;
                    dst.SilverGamble.UnitAPeanum = src.SilverGamble.UnitAPeanum;
                    dst.SilverGamble.UnitBPeanum = src.SilverGamble.UnitBPeanum;
                    dst.SilverGamble.WinnerUnitId = src.SilverGamble.WinnerUnitId;
                    dst.SilverGamble.GambleReslut = src.SilverGamble.GambleReslut;
                    dst.SilverGamble.EnableAppeal = src.SilverGamble.EnableAppeal;
                    dst.SilverGamble.GameBetOffTime = src.SilverGamble.GameBetOffTime;
                    // The countdown fields are copied, and lastTickCountTime is left as it was.
                    // A running countdown's total is offset by the time already elapsed against
                    // that base, so the next tick yields the server's fresh remaining time. A
                    // stopped timer is started again.
                    dst.SilverGamble.BetOffLeaveTime = src.SilverGamble.BetOffLeaveTime;
                    if (src.SilverGamble.TotalBetOffLeaveTime > 0 && BetOffTimer != null)
                    {
                        // Example: the server says 40 s remain and the base was set 25 s ago, so
                        // the total becomes 65; the next tick computes 65 - 25 = 40.
                        dst.SilverGamble.TotalBetOffLeaveTime = src.SilverGamble.TotalBetOffLeaveTime + (int)((Win32.GetTickCount64() - lastTickCountTime) / 1000);
                        if (!BetOffTimer.Enabled)
                        {
                            BetOffTimer.Start();
                        }
                    }
                    else
                    {
                        dst.SilverGamble.TotalBetOffLeaveTime = src.SilverGamble.TotalBetOffLeaveTime;
                    }
                    bHanled = true;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
            return bHanled;
        }

        public bool CheckGambleWndShowing()
        {
            // False when no window was ever created or after CloseGambleWnd set the reference to
            // null.
            return _gambleWindow?.IsVisible ?? false;
        }

        /// <summary>
        /// 显示投注窗口
        /// </summary>
        public void ShowGambleWnd()
        {
            // On the UI thread, starts the throttled refresh and then creates and shows a new
            // window on each call, replacing the stored reference.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    ReqGamableInfo();
                    _gambleWindow = new GambleWnd
                    {
                        Owner = GetVideoPlayWindow()
                    };
                    _gambleWindow.Show();
                }
                catch (Exception e)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", e.Message);
                }
            });
        }

        /// <summary>
        /// 关闭投注窗口
        /// </summary>
        public void CloseGambleWnd()
        {
            // On the UI thread: closes the window, clears the reference and unregisters the gamble
            // group, in that order.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    _gambleWindow?.Close();
                    _gambleWindow = null;
                    UnRegistGambleGroup();
                }
                catch (Exception e)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", e.Message);
                }
            });
        }

        /// <summary>
        /// Lazy holder behind Instance; the factory calls the private constructor.
        /// </summary>
        private static Lazy<GambleViewModel> lazeVM = new Lazy<GambleViewModel>(() =>
        {
            return new GambleViewModel();
        });

        /// <summary>
        /// GetTickCount64 from Kernel32 returns milliseconds since the system started; it does not
        /// follow wall-clock changes and, being 64-bit, does not wrap after 49 days.
        /// </summary>
        private class Win32
        {
            [DllImport("Kernel32.dll")]
            public static extern ulong GetTickCount64();
        };
    }
}
