/*
 * Runs a treasure-map widget for a live room. A singleton view model takes state from a pushed
 * network signal and from two request/response calls. It runs a one-second countdown until the map
 * can be claimed and exposes the results as bindable properties, and _updateUI also pushes them
 * into a TreasureMapControl. An InvokeTreasureMap message drives DoStarting: entering a room
 * starts a one-shot timer that queries the current map, and leaving resets everything. Server
 * pushes for signal 6604 go to DoTreasureSend, and reqGetTreasureAwardInfo claims the reward and
 * builds the award texts. Text is passed as TextInfo fragments that ColorTextLabel renders as
 * colored runs and links, while converters turn counts and item types into labels and visibility.
 */
using System.Collections.Generic;
using BelvaTra.UILibrary.Helper;
using Wup;
using System;
using Wup.Jce;
using ZENTERIX;
using System.Diagnostics;
using System.Threading;
using System.Collections.Concurrent;
using System.Windows;
using Zenterix.MsgBus;
using BelvaTra.Dispatcher;
using Zenterix.RoomInteractive.UPInter;
using System.Threading.Tasks;
using BelvaTra.Net;
using BelvaTra.Login;
using System.Timers;
using Zenterix.RoomInteractive.TreasureMap.UI;
using System.Collections.ObjectModel;

namespace Zenterix.RoomInteractive.TreasureMap.ViewModel
{
    public class TreasureMapViewModel : ViewModelBase
    {
        /// <summary>
        /// Client-side display state. ReqTreasureMapInfo maps server status 1 to Wait, 2 to
        /// CanReceive and 3 to Received. Open is set only after the claim response arrives, and
        /// None hides the widget.
        /// </summary>
        public enum TreasureMapState
        {
            None = 0,                       // 藏宝图不显示
            Start,                          // 藏宝图开始
            Wait,                           // 藏宝图倒计时未可领取
            CanReceive,                     // 藏宝图可领取
            Open,                           // 藏宝图领取成功
            Received,                       // 藏宝图已领取过
        }


        #region singleton
        public static TreasureMapViewModel _instance = null;
        private static object LockInstance = new object();

        /// <summary>
        /// Double-checked locking. The unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two racing threads from both constructing one.
        /// Construction registers the message handler and the network signal, so a second instance
        /// would register them twice.
        /// </summary>
        public static TreasureMapViewModel Instance()
        {
            if (TreasureMapViewModel._instance == null)
            {
                lock (TreasureMapViewModel.LockInstance)
                {
                    if (TreasureMapViewModel._instance == null)
                    {
                        TreasureMapViewModel._instance = new TreasureMapViewModel();
                    }
                }
            }
            return TreasureMapViewModel._instance;
        }
        #endregion
        /// <summary>
        /// The view control that _updateUI and the award path call into. It must be assigned before
        /// either runs. Otherwise the call throws, the surrounding catch swallows it, and in the
        /// award path showAwardTip is then never set.
        /// </summary>
        public TreasureMapControl _treasureMapControl;

        /// <summary>
        /// _formatTime reads this value, so every caller sets the state before it formats
        /// timeToReceive.
        /// </summary>
        public TreasureMapState treasureMapState
        {
            get { return this._treasureMapState; }
            set { base.Set<TreasureMapState>("treasureMapState", ref this._treasureMapState, value); }
        }


        public string myGiftUrl = "";

        /// <summary>
        /// True only between DoStarting(true) and DoStarting(false). The signal registration reads
        /// it through the predicate passed alongside DoTreasureSend.
        /// </summary>
        bool IsWatching = false;
        /// <summary>
        /// Queues the reset on the UI thread because the bound properties it clears belong to the
        /// view.
        /// </summary>
        internal void DoEnd()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                ResetTreasureMap();
            });
        }


        /// <summary>
        /// Stopping the timer first turns the repeating one-second timer into a one-shot delay.
        /// DoStarting(true) therefore leads to exactly one query about a second later, and the
        /// timer does not fire again even if the request throws.
        /// </summary>
        private void ReqMapTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                reqMapTimer.Stop();
                ReqTreasureMapInfo();
            }
            catch (Exception)
            {
            }
        }

        private TreasureMapState _treasureMapState;

        /// <summary>
        /// Seconds left before the current map can be claimed. Only UI-thread code changes it, and
        /// each countdown tick lowers it by one.
        /// </summary>
        public int CountDownTime = 0;
        public System.Timers.Timer CountDownTimer;
        public System.Timers.Timer reqMapTimer;

        /// <summary>
        /// System.Timers fires on a pool thread, so the whole tick is marshalled to the UI thread.
        /// At zero the value is clamped, the timer stops, the state becomes CanReceive and the
        /// control refreshes. Formatting runs after that step, so the last tick shows the claimable
        /// text rather than "0s". Example: CountDownTime 1 becomes 0, the timer stops, the state is
        /// CanReceive, and the label becomes 可领取.
        /// </summary>
        private void CountDownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    CountDownTime--;
                    if (CountDownTime <= 0)
                    {
                        CountDownTime = 0;
                        this.CountDownTimer.Stop();
                        treasureMapState = TreasureMapState.CanReceive;
                        _updateUI();
                    }
                    timeToReceive = _formatTime(CountDownTime);
                }
                catch (Exception)
                {
                }
            });
        }
        /// <summary>
        /// Handlers are registered before the timers are created. DoStarting and DoTreasureSend
        /// guard the timers with null checks in case a message arrives during construction.
        /// </summary>
        public TreasureMapViewModel()
        {
            this.InitializeProxy();
            this.InitialLizeAction();
            CountDownTimer = new System.Timers.Timer();
            CountDownTimer.Interval = 1000;//执行间隔时间,单位为毫秒,此时间为1秒
            CountDownTimer.Elapsed += new System.Timers.ElapsedEventHandler(CountDownTimer_Elapsed);

            // System.Timers.Timer repeats by default. CountDownTimer ticks every second until it
            // stops itself at zero, and reqMapTimer stops itself in its own handler.
            reqMapTimer = new System.Timers.Timer();
            reqMapTimer.Interval = 1000;//执行间隔时间,单位为毫秒,此时间为1秒
            reqMapTimer.Elapsed += new System.Timers.ElapsedEventHandler(ReqMapTimer_Elapsed);
        }

        #region InitialLizeAction
        /// <summary>
        /// Wires the two entry points. The InvokeTreasureMap message carries whether the user
        /// entered or left, and the 6604 signal carries pushed map updates. Failures here are
        /// swallowed, so a failed registration leaves the widget silent without any error.
        /// </summary>
        private void InitialLizeAction()
        {
            try
            {
               
                UIDispatcher.Instance.RegisterAsync(typeof(InvokeTreasureMap).ToString(), new Action<object>((Object obj) =>
                {
                    try
                    {
                        var call = obj as InvokeTreasureMap;
                        if (call != null)
                        {
                            // Leaving also hides the award tip, because ResetTreasureMap does not
                            // touch the award fields.
                            if (!call.bEnter)
                            {
                                showAwardTip = false;
                            }
                            DoStarting(call.bEnter);
                        }
                    }
                    catch (Exception)
                    {
                        
                    }
                }));
                Task.Factory.StartNew(() => {
                    // The lambda passed with DoTreasureSend reports IsWatching, linking this
                    // signal to the enter and leave state.
                    NetImpl.RegisterSignal(6604, DoTreasureSend, () => { return IsWatching; });
                }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the queue size from the latest state-1 notice.
        /// </summary>
        private int tempQueueSize = 0;
        /// <summary>
        /// Decodes a TreasureUpdateNotice on the calling thread, then applies it on the UI thread.
        /// Valid iState values are 1 (a new map starts counting), 2 (the current map expired) and
        /// 3, which only hides the widget once the queue is empty. Any other value is logged and
        /// ignored. treasureMapCount is overwritten from every valid notice before the branch runs.
        /// </summary>
        internal void DoTreasureSend(List<byte> bytes)
        {
            JceInputStream inputstream = new JceInputStream(bytes.ToArray());
            TreasureUpdateNotice pack = new TreasureUpdateNotice();
            pack.ReadFrom(inputstream);
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (pack.iState > 3 || pack.iState == 0)
                    {
                        BelvaTra.Log.Logging.Impl.Error(string.Format("TreasureUpdateNotice iState={0}", pack.iState), null);
                        return;
                    }

                    treasureMapCount = pack.iQueneSize;//藏宝图队列长度
                    if (pack.iState == 1)
                    {
                        tempQueueSize = pack.iQueneSize;
                        sendNickName = pack.sSendNick;
                        iPropertyId = pack.iItemType;
                        var nick = sendNickName;
                        // Sender nicknames longer than five characters are cut and marked.
                        // Example: "ABCDEFGH" becomes "ABCDE...".
                        if (nick.Length > 5)
                        {
                            nick = sendNickName.Substring(0, 5);
                            nick += "...";
                        }
                        var item2 = string.Format("的{0}", pack.sTreasureName);
                        var tempList = new TextInfoCollection()
                        {
                        new TextInfo("#FF8800", nick),
                        new TextInfo(Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.iSkinStyleLight ? "#000000" : "#B3FFFFFF", item2),
                        };
                        sendNickTextList = tempList;
                        // The label below is formatted from the full server value, while the
                        // counter starts one lower. Example: iCountDown 60 shows "1:00", and the
                        // first tick moves the counter to 58, so the label shows "58s". With
                        // iCountDown 1 the counter starts at 0 and the state goes straight to
                        // CanReceive.
                        CountDownTime = pack.iCountDown - 1;
                        sCurId = pack.Id;
                        treasureMapState = TreasureMapState.Wait;
                        if (CountDownTime == 0)//应该不会为0
                        {
                            treasureMapState = TreasureMapState.CanReceive;
                        }
                        // The timer is started even when the state is already CanReceive. Its
                        // first tick then clamps the counter to 0 and stops it again.
                        if (CountDownTimer != null)
                        {
                            CountDownTimer.Start();
                        }
                    }
                    else if (pack.iState == 2) //失效
                    {
                        sCurId = "";
                        // The widget is reset only when no maps remain queued. With maps still
                        // queued, the state and visibility are left as they were.
                        if (treasureMapCount == 0)
                        {
                            ResetTreasureMap();
                        }
                    }
                    else if (treasureMapCount <= 0)
                    {
                        treasureMapState = TreasureMapState.None;
                    }

                    // The label is refreshed from the packet only when no map is tracked or the
                    // packet is for the tracked map. A notice for another map therefore cannot
                    // overwrite the running countdown. After state 2 the id has just been cleared,
                    // so that notice always updates the label.
                    if (sCurId == "" || sCurId == pack.Id)
                    {
                        timeToReceive = _formatTime(pack.iCountDown);
                    }
                    // Visibility always follows the state, so any path that leaves the state at
                    // None also hides the widget.
                    showTreasureMap = treasureMapState != TreasureMapState.None;
                    if (treasureMapState == TreasureMapState.Received)
                    {
                        treasureMapCount--;
                    }
                    _updateUI();

                    string msg = string.Format("TreasureUpdateNotice senduid={0}, sendnick={1}, quenesize={2}, countdown={3}, state={4}, id={5}", pack.lSendUid, pack.sSendNick, pack.iQueneSize, pack.iCountDown, pack.iState, pack.Id);
                    BelvaTra.Log.Logging.Impl.Info(msg, null);
                }
                catch (Exception)
                {
                }
            }
            );
        }
#endregion

        /// <summary>
        /// The server's item type for the current map. The reset restores -1, and
        /// ReqTreasureMapInfo updates it only when the widget is shown.
        /// </summary>
        public int iPropertyId
        {
            get { return this._iPropertyId; }
            set { base.Set<int>("iPropertyId", ref this._iPropertyId, value); }
        }

        public bool showTreasureMap
        {
            get { return this._showTreasureMap; }
            set { base.Set<bool>("showTreasureMap", ref this._showTreasureMap, value); }
        }

        //藏宝图当前队列中任务数量
        public int treasureMapCount
        {
            get { return this._treasureMapCount; }
            set { base.Set<int>("treasureMapCount", ref this._treasureMapCount, value); }
        }

        /// <summary>
        /// Holds the text from _formatTime, a status word set directly, or the reset text.
        /// </summary>
        public string timeToReceive
        {
            get { return this._timeToReceive; }
            set { base.Set<string>("timeToReceive", ref this._timeToReceive, value); }
        }

        public bool showHoverTip
        {
            get { return this._showHoverTip; }
            set { base.Set<bool>("showHoverTip", ref this._showHoverTip, value); }
        }

        public string sendNickName
        {
            get { return this._sendNickName; }
            set { base.Set<String>("sendNickName", ref this._sendNickName, value); }
        }
        /// <summary>
        /// This overload names the property through an expression rather than a string. The bound
        /// label reacts only to the property being replaced, so callers always assign a new
        /// collection.
        /// </summary>
        public TextInfoCollection sendNickTextList
        {
            get { return this._sendNickTextList; }
            set { base.Set<TextInfoCollection>(() => sendNickTextList, ref _sendNickTextList, value); }
        }

        public TextInfoCollection GiftTypeTextList
        {
            get { return this._GiftTypeTextList; }
            set { base.Set<TextInfoCollection>(() => GiftTypeTextList, ref _GiftTypeTextList, value); }
        }

        public TextInfoCollection GiftTipTextList
        {
            get { return this._GiftTipTextList; }
            set { base.Set<TextInfoCollection>(() => GiftTipTextList, ref _GiftTipTextList, value); }
        }
        public bool isAward
        {
            get { return this._isAward; }
            set { base.Set<bool>("isAward", ref this._isAward, value); }
        }

        public bool isBigReward
        {
            get { return this._isBigReward; }
            set { base.Set<bool>("isBigReward", ref this._isBigReward, value); }
        }

        public int TopOffset
        {
            get { return this._TopOffset; }
            set { base.Set<int>("TopOffset", ref this._TopOffset, value); }
        }


        public int TipOffSet
        {
            get { return this._TipOffSet; }
            set { base.Set<int>("TipOffSet", ref this._TipOffSet, value); }
        }

        public string AwardName
        {
            get { return this._AwardName; }
            set { base.Set<string>("AwardName", ref this._AwardName, value); }
        }

        public bool showAwardTip
        {
            get { return this._showAwardTip; }
            set { base.Set<bool>("showAwardTip", ref this._showAwardTip, value); }
        }

        /// <summary>
        /// Id of the map whose countdown is running. An empty string means none is tracked, and
        /// DoTreasureSend compares incoming ids against it.
        /// </summary>
        public string sCurId = "";

        private int _iPropertyId = -1;
        private bool _showTreasureMap = false;
        private int _treasureMapCount = 0;
        private string _timeToReceive = "0";
        private bool _showHoverTip = true;
        private string _sendNickName = "";


        public TextInfoCollection _sendNickTextList = new TextInfoCollection();
        public TextInfoCollection _GiftTypeTextList = new TextInfoCollection();
        public TextInfoCollection _GiftTipTextList = new TextInfoCollection();

        private bool _showAwardTip = false;
        private bool _isAward = true;
        private bool _isBigReward = true;
        private int _TopOffset = 400;
        private int _TipOffSet = 315;
        private string _AwardName = "";

        private void OnLoginStateChange(BelvaTra.Login.LoginContext param)
        {
        }


        void InitializeProxy()
        {
            try
            {
                // Subscribes the singleton to login state changes. Any exception during the
                // subscription is swallowed.
                LoginService.Instance.LoginStateChanged += OnLoginStateChange;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Puts every display field back to its hidden default and clears the tracked map id. The
        /// award fields and text lists (isAward, isBigReward, GiftTypeTextList, GiftTipTextList)
        /// are left untouched. Callers run it on the UI thread.
        /// </summary>
        public void ResetTreasureMap()
        {
            try
            {
                CountDownTime = 0;
                this.showTreasureMap = false;
                this.treasureMapState = TreasureMapViewModel.TreasureMapState.None;
                this.treasureMapCount = 0;
                this.timeToReceive = "00:00";
                this.showHoverTip = false;
                this.sendNickName = "";
                var tempList = new TextInfoCollection();
                sendNickTextList = tempList;

                AwardName = "";
                sCurId = "";
                iPropertyId = -1;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Queries the user's current map for this room, with ids taken from CenterInfo. When the
        /// response code is 0, the callback applies the result on the UI thread. Any other code
        /// only hides the widget, assigned directly inside the callback. The response is logged in
        /// both cases.
        /// </summary>
        public void ReqTreasureMapInfo()
        {
            try
            {
                var req = new QueryTreasureInfoReq()
                {
                    tId = CenterInfo.Instance.UserId(),
                    lSid = CenterInfo.Instance.lRoomTid,
                    lSubSid = CenterInfo.Instance.lRoomSid,
                    lPid = CenterInfo.Instance.lRoomPid,
                    iFromType = 1,
                };
                var taffreq = new BelvaTra.Net.TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "queryTreasure"),
                    ActOnCall = (Wup.UniPacket pack, int id, int ret, object tempobj) =>
                    {
                        try
                        {
                            var rsp = pack.PacketToResp<QueryTreasureInfoRsp>();
                            if (rsp != null)
                            {
                                if (rsp.iRetCode == 0)
                                {
                                DispatcherHelper.InvokeOnUIAsync(() =>
                                {
                                    try
                                    {
                                        sendNickName = rsp.sNickName;
                                        var nick = sendNickName;
                                        // This truncation also tolerates a null nickname, unlike
                                        // the one in DoTreasureSend.
                                        if (nick != null && nick.Length > 5)
                                        {
                                            nick = sendNickName.Substring(0, 5);
                                            nick += "...";
                                        }
                                        var item2 = string.Format("的{0}", rsp.sTreasureName);
                                        var tempList = new TextInfoCollection()
                                        {
                                            new TextInfo("#FF8800", nick),
                                            new TextInfo(Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.iSkinStyleLight ? "#000000" : "#B3FFFFFF", item2),
                                        };
                                        sendNickTextList = tempList;
                                        treasureMapCount = rsp.iQueneSize;
                                        // The counter is set from the response for every status,
                                        // but the timer is started only for status 1.
                                        CountDownTime = rsp.iCountDown - 1;
                                        // The state is assigned before timeToReceive in each
                                        // branch, because _formatTime returns "loading" while the
                                        // state is None.
                                        if (rsp.iStatus <= 0 || rsp.iStatus > 3)
                                        {
                                            treasureMapState = TreasureMapState.None;
                                        }
                                        else if (rsp.iStatus == 1)
                                        {
                                            treasureMapState = TreasureMapState.Wait;
                                            if (CountDownTimer != null)
                                            {
                                                CountDownTimer.Start();
                                            }
                                            timeToReceive = _formatTime(rsp.iCountDown);
                                        }
                                        else if (rsp.iStatus == 2)
                                        {
                                            treasureMapState = TreasureMapState.CanReceive;
                                            timeToReceive = "可领取";
                                        }
                                        else
                                        {
                                            // A received map is not counted. Example: iQueneSize 3
                                            // with status 3 leaves treasureMapCount at 2.
                                            treasureMapCount--;
                                            treasureMapState = TreasureMapState.Received;
                                            timeToReceive = "已领取";
                                        }
                                        showTreasureMap = treasureMapState != TreasureMapState.None;
                                        if (showTreasureMap)
                                        {
                                            iPropertyId = rsp.iItemType;
                                        }
                                        _updateUI();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                });
                                }
                                else
                                {
                                    showTreasureMap = false;
                                }

                                string msg = string.Format("iRetCode={0},iQueneSize={1},iStatus={2},iCountDown={3},lUid={4},sNickName={5}", rsp.iRetCode, rsp.iQueneSize, rsp.iStatus, rsp.iCountDown, rsp.lUid, rsp.sNickName);
                                BelvaTra.Log.Logging.Impl.Info(msg, null);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    },
                };
                NetImpl.Req(taffreq);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends the claim (lottery draw) request with the user's nickname and the room ids. On any
        /// decoded response the UI thread lowers the queue count by one and moves the state to
        /// Open. It then builds the award headline and the tip text and notifies the control. The
        /// request fields are logged after sending.
        /// </summary>
        public void reqGetTreasureAwardInfo()
        {
            try
            {
                var req = new TreasureLotteryDrawReq()
                {
                    lSid = CenterInfo.Instance.lRoomTid,
                    lSubSid = CenterInfo.Instance.lRoomSid,
                    lPid = CenterInfo.Instance.lRoomPid,
                    iFromType = 1,
                    sStarterNick = CenterInfo.Instance.UserInfo.sNick,
                    tId = CenterInfo.Instance.UserId(),
                };
                var taffreq = new BelvaTra.Net.TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "sendTreasureLotteryDraw"),
                    ActOnCall = (pk, id, unpack, context) =>
                    {
                        var rsp = pk.PacketToResp<TreasureLotteryDrawRsp>();
                        if (rsp != null)
                        {
                            var msg = string.Format("lStarterUid={0},iRetCode={1},iPrizeType={2},sNickName={3},sPrizeName={4}", rsp.lStarterUid, rsp.iRetCode, rsp.iPrizeType, rsp.sNickName, rsp.sPrizeName);
                            BelvaTra.Log.Logging.Impl.Info(msg, null);

                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    treasureMapCount--;
                                    treasureMapState = TreasureMapState.Open;
                                    // A prize counts as an award only when the type is positive
                                    // and the return code is 0. AwardName is still shown either
                                    // way.
                                    isAward = rsp.iPrizeType > 0 && rsp.iRetCode == 0;
                                    AwardName = rsp.sPrizeName;
                                    bool promptWebTip = true;

                                    // Prize types 6, 9 and 14 set isBigReward. Type 14 also
                                    // switches the tip to the version with a link to the gift
                                    // page.
                                    if (rsp.iPrizeType == 6 || rsp.iPrizeType == 9 || rsp.iPrizeType == 14)
                                    {
                                        if (rsp.iPrizeType == 14)
                                        {
                                            promptWebTip = false;
                                        }
                                        isBigReward = true;
                                    }
                                    else
                                    {
                                        isBigReward = false;
                                    }

                                    var tempList = new TextInfoCollection()
                                    {
                                        new TextInfo(Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.iSkinStyleLight ? "#000000" : "#B3FFFFFF", "恭喜你获得"),
                                        new TextInfo("#FF8800", AwardName),
                                        new TextInfo(Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.iSkinStyleLight ? "#000000" : "#B3FFFFFF", "!"),
                                    };
                                    GiftTypeTextList = tempList;
                                    if (!promptWebTip)
                                    {
                                        // The middle fragment carries a link. ColorTextLabel
                                        // renders it as an underlined Hyperlink that opens in the
                                        // system's default handler.
                                        var tempList2 = new TextInfoCollection()
                                        {
                                            new TextInfo(Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.iSkinStyleLight ? "#000000" : "#B3FFFFFF", "奖励已存入"),
                                            new TextInfo("#FF0000FF", "我的福利", GetWebSockUrl(), linkUnderLine: true),
                                            new TextInfo(Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.iSkinStyleLight ? "#000000" : "#B3FFFFFF", "中，快去查看吧~"),
                                        };
                                        GiftTipTextList = tempList2;
                                    }
                                    else
                                    {
                                        var tempList2 = new TextInfoCollection()
                                        {
                                            new TextInfo(Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.iSkinStyleLight ? "#000000" : "#B3FFFFFF", "奖励已存入包裹中，快去查看吧"),
                                        };
                                        GiftTipTextList = tempList2;
                                    }

                                    _updateUI();
                                    _treasureMapControl.DoAwardNotice();
                                    // Queued as a separate dispatcher operation, so the tip is
                                    // shown only after this callback, including DoAwardNotice, has
                                    // finished.
                                    DispatcherHelper.InvokeOnUIAsync(() =>
                                    {
                                        showAwardTip = true;
                                    });
                                }
                                catch (Exception)
                                {
                                }
                            });
                        }
                    },
                };
                NetImpl.Req(taffreq);

                var strl = string.Format(" lTid={0},lSid={1},lUid={2},sStarterNick={3}, lPid={4}", req.lSid, req.lSubSid, req.tId.lUid, req.sStarterNick, req.lPid);
                BelvaTra.Log.Logging.Impl.Info(strl, null);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Passes a fixed gift-page address through CenterInfo.GetWebtokenUri. The returned value
        /// is used as the link in the type-14 tip.
        /// </summary>
        private string GetWebSockUrl()
        {
            var platform = "https://mygift.example/index.php?m=MyGift&do=listMyGift";
            return CenterInfo.Instance.GetWebtokenUri(platform);
        }


        /// <summary>
        /// Only the true branch starts reqMapTimer. Calling Start on a timer that is already
        /// running just keeps it enabled, so repeated enter messages still produce one query per
        /// firing. Leaving stops watching at once but queues the reset on the UI thread.
        /// </summary>
        internal void DoStarting(bool bLiving)
        {
            try
            {
                if (bLiving)
                {
                    IsWatching = true;
                    reqMapTimer?.Start();
                }
                else
                {
                    IsWatching = false;
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        ResetTreasureMap();
                    });

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns false if reading the login flag throws, for example when UserInfo is not yet
        /// available.
        /// </summary>
        public bool isLogin()
        {
            try
            {
                return Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Turns seconds into display text. Whatever the seconds, None gives "loading". At 0,
        /// CanReceive gives 可领取 and Received gives 已领取. Otherwise, under a minute gives "Ns" and
        /// longer times give "m:ss". Examples: 45 gives "45s", 125 gives "2:05" and 600 gives
        /// "10:00". A negative input such as -5 divides to 0 minutes and gives "-5s".
        /// </summary>
        private string _formatTime(int iCountDown)
        {
            try
            {
                string Timer = "";
                {
                    if (treasureMapState == TreasureMapViewModel.TreasureMapState.None)
                        return "loading";
                    if (iCountDown == 0)
                    {
                        if (treasureMapState == TreasureMapViewModel.TreasureMapState.CanReceive)
                        {
                            return "可领取";
                        }
                        if (treasureMapState == TreasureMapViewModel.TreasureMapState.Received)
                        {
                            return "已领取";
                        }
                    }
                }

                int iMin = iCountDown / 60;
                int iSec = iCountDown % 60;

                if (iMin <= 0)
                {
                    Timer = string.Format("{0}s", iSec);
                }
                else
                {
                    // Pads the seconds to two digits, so 61 seconds gives "1:01" rather than
                    // "1:1".
                    if (iSec < 10)
                    {
                        Timer = string.Format("{0}:0{1}", iMin, iSec);
                    }
                    else
                    {
                        Timer = string.Format("{0}:{1}", iMin, iSec);
                    }
                }

                return Timer;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.ToString());
            }

            return "";
        }


        /// <summary>
        /// Asks the control to re-read the view model. A missing control or a failure inside it is
        /// swallowed.
        /// </summary>
        private void _updateUI()
        {
            try
            {
                _treasureMapControl.DoTreasureMapInfo();
            }
            catch (Exception)
            {
            }
        }
    }
}



namespace Zenterix.RoomInteractive.TreasureMap.UI
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Diagnostics;

    /// <summary>
    /// One text fragment with its own color and an optional link. The only constructor overwrites
    /// every field, so the field defaults never reach the renderer. The color must be a string that
    /// WPF's ColorConverter accepts, such as "#FF8800" or "#B3FFFFFF".
    /// </summary>
    public class TextInfo
    {
        public string text = "";  // 文本
        public string color = "0F000000";// 颜色
        public string link = ""; // 链接
        public bool linkUnderLine;

        public TextInfo(string color, string text, string link = "", bool linkUnderLine = false)
        {
            this.text = text;
            this.color = color;
            this.link = link;
            this.linkUnderLine = linkUnderLine;
        }
    }

    /// <summary>
    /// 文本信息集合
    /// </summary>
    public class TextInfoCollection : ObservableCollection<TextInfo>
    {
        /// <summary>
        /// Adds the array items in order. A null array throws inside the loop, and the exception is
        /// logged, leaving an empty collection. The view model instead uses the parameterless
        /// constructor with a collection initializer, which calls Add for each item.
        /// </summary>
        public TextInfoCollection(TextInfo[] textInfoList)
        {
            try
            {
                foreach (var item in textInfoList)
                {
                    this.Add(item);
                }
            }
            catch (Exception e)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] TextInfoCollection fail {0}", e.Message));
            }
        }

        public TextInfoCollection()
        {
        }
    }


    /// <summary>
    /// 颜色文字的TextBlock
    /// </summary>
    public class ColorTextLabel : TextBlock
    {
        /// <summary>
        /// Renders a TextInfoCollection as a single TextBlock of colored runs and optional
        /// hyperlinks. The callback fires when the property receives a different collection. Adding
        /// items to a collection that is already bound does not fire it, which is why the view
        /// model assigns fresh lists.
        /// </summary>
        public static readonly DependencyProperty textColorItemsProperty = DependencyProperty.Register(
            "textColorItems",
            typeof(TextInfoCollection),
            typeof(ColorTextLabel),
            new PropertyMetadata(OnTextInfoListChanged));

        public TextInfoCollection textColorItems
        {
            get { return (TextInfoCollection)GetValue(textColorItemsProperty); }
            set { SetValue(textColorItemsProperty, value); }
        }

        /// <summary>
        /// The static callback forwards to the instance that changed and logs any failure instead
        /// of throwing into the binding system.
        /// </summary>
        private static void OnTextInfoListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                ((ColorTextLabel)d).RefreshInlines();
            }
            catch (Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel OnTextInfoListChanged fail {0}", ex.Message));
            }
        }

        static ColorTextLabel()
        {
            // Makes WPF look up a style keyed to ColorTextLabel instead of inheriting TextBlock's
            // default style key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorTextLabel), new FrameworkPropertyMetadata(typeof(ColorTextLabel)));
        }

        /// <summary>
        /// Rebuilds the inlines from scratch. A null collection leaves the label empty. Each item
        /// becomes a Run in its parsed color and is wrapped in a Hyperlink when it has a link. An
        /// item whose color or link fails to parse is logged and skipped, and the remaining items
        /// are still added.
        /// </summary>
        private void RefreshInlines()
        {
            try
            {
                if (this.Inlines != null && this.Inlines.Count > 0)
                {
                    this.Inlines.Clear();
                }

                if (textColorItems == null)
                {
                    return;
                }

                foreach (var item in textColorItems)
                {
                    try
                    {
                        var run = new Run(item.text);
                        var itemColor = (Color)ColorConverter.ConvertFromString(item.color);
                        run.Foreground = new SolidColorBrush(itemColor);

                        if (item.link != null && item.link.Length > 0)
                        {
                            var url = new Hyperlink(run);
                            // UriBuilder accepts a string without a scheme and adds one, so links
                            // need not be fully formed.
                            url.NavigateUri = new UriBuilder(item.link).Uri;
                            if (!item.linkUnderLine)
                            {
                                url.TextDecorations = null;
                            }
                            else
                            {
                                Pen p = new Pen();
                                // Both gradient stops use the item color, so the underline is
                                // drawn as a solid line in the text's own color.
                                p.Brush = new LinearGradientBrush(itemColor, itemColor, new System.Windows.Point(0, 5), new System.Windows.Point(1, 10));
                                TextDecoration td = new TextDecoration();
                                td.Pen = p;
                                TextDecorationCollection tdc = new TextDecorationCollection();
                                tdc.Add(td);
                                url.TextDecorations = tdc;
                            }
                            // Each rebuild creates new Hyperlink objects, so each one gets its own
                            // handler subscription.
                            url.RequestNavigate += UlrLink_RequestNavigate;
                            this.Inlines.Add(url); 
                        }
                        else
                            this.Inlines.Add(run);
                    }
                    catch (Exception e)
                    {
                        Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel RefreshInlines insert TextInfo fail {0}", e.Message));
                    }
                }
            }
            catch (Exception e)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel RefreshInlines fail {0}", e.Message));
            }
        }


        /// <summary>
        /// Opens the link's address through the shell's default handler. Setting Handled stops
        /// further handling of the navigation request. A failure to start the process is only
        /// logged.
        /// </summary>
        private void UlrLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                var link = sender as Hyperlink;
                System.Diagnostics.Process.Start(new ProcessStartInfo(link.NavigateUri.ToString()));
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel click link fail {0}", ex.Message));
            }
        }
    }
}


namespace Zenterix.RoomInteractive.TreasureMap.Convert
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;


    /// <summary>
    /// Returns Visible when the value parses to an integer greater than the parameter, with 0 as
    /// the threshold when no parameter is given. Otherwise it returns Hidden, which keeps the
    /// element's layout space. Examples: value 3 with parameter "1" is Visible, and value 1 with
    /// "1" is Hidden. A null or unparsable value also gives Hidden.
    /// </summary>
    public class BigThanToVisible : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (parameter == null && value != null)
                {
                    return int.Parse(value.ToString()) > 0 ? Visibility.Visible : Visibility.Hidden;
                }
                else if (parameter != null && value != null)
                {
                    return int.Parse(value.ToString()) > int.Parse(parameter.ToString()) ? Visibility.Visible : Visibility.Hidden;
                }
            }
            catch
            {

            }

            return Visibility.Hidden;
        }

        /// <summary>
        /// Bindings through this converter are one-way, and conversion back always yields null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Formats a count for a badge. A null, negative or unparsable value gives an empty string, and
    /// 100 or more is capped. Examples: 42 gives "42", and 100 gives "99+".
    /// </summary>
    public class CountToText : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                int count = int.Parse(value.ToString());
                if (count < 0)
                {
                    return "";
                }
                if (count >= 100)
                {
                    return "99+";
                }
                else
                {
                    return count.ToString();
                }
            }
            catch
            {

            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }



    /// <summary>
    /// Takes a count and an item type. For item type 5 one item is enough to show the element, and
    /// any other type needs at least two. Examples: count 1 with type 5 is Visible, and count 1
    /// with type 3 is Hidden. Fewer than two values, a null value or a failed conversion gives
    /// Hidden.
    /// </summary>
    class DoubleBigThanToVisible : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length < 2 || values[0] == null || values[1] == null)
                {
                    return Visibility.Hidden;
                }

                int iCount = System.Convert.ToInt32(values[0]);
                int iItemType = System.Convert.ToInt32(values[1]);

                if (iItemType == 5)
                {
                    if (iCount > 0)
                    {
                        return Visibility.Visible;
                    }
                }
                else
                {
                    if (iCount > 1)
                    {
                        return Visibility.Visible;
                    }
                }

            }
            catch (Exception)
            {
            }

            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Converts the first bound value to an integer and formats it as text. A null first value
    /// converts to 0 and gives "0". An empty array or an unconvertible value throws, and the catch
    /// turns that into an empty string.
    /// </summary>
    public class IntToString : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                int iCount = System.Convert.ToInt32(value[0]);
                return string.Format("{0}", iCount);
            }
            catch (Exception)
            {
            }

            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

}
