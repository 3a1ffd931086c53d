/*
 * Holds the treasure-map state for the live-room UI as one shared MVVM Light view model.
 * DoStarting and TafRegister messages supply the room ids. A one-shot timer then queries the
 * server, and pushed TreasureUpdateNotice packets update the same state through DoTreasureSend. A
 * one-second countdown timer moves a waiting treasure to CanReceive, and reqGetTreasureAwardInfo
 * sends a draw request whose reply builds the prize texts. Bound properties are written on the UI
 * thread, and state changes post a TreasureMapInfo message so subscribers can refresh.
 */
using System;
using System.Collections.Generic;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.TreasureMap.UI;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using ZENTERIX;
using Wup;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdNet = Zenterix.MessageBus.CmdNet;


namespace Zenterix.WatchFrame.TreasureMap.ViewModel
{
    public partial class TreasureMapViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Starts null and is filled by Instance(). It is public, so other code can read it without
        /// taking the lock.
        /// </summary>
        public static TreasureMapViewModel _instance = null;
        /// <summary>
        /// Guards the second null check in Instance(), so two threads cannot both construct the
        /// view model.
        /// </summary>
        private static object LockInstance = new object();
        public String myGiftUrl = "";
        /// <summary>
        /// Id of the treasure whose countdown is running. DoTreasureSend rewrites timeToReceive
        /// only for packets with this id, or for any packet while this is empty.
        /// </summary>
        public String sCurId = "";
        /// <summary>
        /// Room ids sent with every query and draw request. DoStarting and a TafRegister
        /// registration overwrite them, and an unregistration sets all three to 0.
        /// </summary>
        private long lSid = 0, lTid = 0,  lPid = 0;
        /// <summary>
        /// Captured at construction from NetImpl. isLogin fetches it again if it was still null
        /// then.
        /// </summary>
        public LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
        /// <summary>
        /// Registers the TafRegister handler first, then builds both one-second timers without
        /// starting them. The countdown starts when a treasure enters Wait, and the request timer
        /// starts when DoStarting runs.
        /// </summary>
        public TreasureMapViewModel()
        {
            InitialLizeAction();
            CountDownTimer = new System.Timers.Timer();
            CountDownTimer.Interval = 1000;
            CountDownTimer.Elapsed += CountDownTimer_Elapsed;
            reqMapTimer = new System.Timers.Timer();
            reqMapTimer.Interval = 1000;
            reqMapTimer.Elapsed += ReqMapTimer_Elapsed;
        }

        /// <summary>
        /// Used as a one-shot delay. It stops itself before querying, so one DoStarting call yields
        /// one ReqTreasureMapInfo about a second later rather than a query every second.
        /// </summary>
        private void ReqMapTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                reqMapTimer.Stop();
                ReqTreasureMapInfo();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Server status values 1 to 3 map onto Wait, CanReceive and Received. Open is set after a
        /// draw reply, and None hides the map because showTreasureMap is derived from it.
        /// </summary>
        public enum TreasureMapState
        {
            None,
            Start,
            Wait,
            CanReceive,
            Open,
            Received
        };
        public TreasureMapState treasureMapState
        {
            get { return _treasureMapState; }
            set
            {
                // MVVM Light's Set raises PropertyChanged only when the value actually changes.
                Set("treasureMapState", ref _treasureMapState, value);
            }
        }
        private TreasureMapState _treasureMapState;
        /// <summary>
        /// Seconds left for the waiting treasure. The tick handler decrements it on the UI thread.
        /// </summary>
        public int CountDownTime = 0;
        public System.Timers.Timer CountDownTimer;
        public System.Timers.Timer reqMapTimer;
        private int tempQueueSize = 0;

        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the instance exists, and the
        /// inner check stops a second construction by a thread that waited on the lock.
        /// </summary>
        public static TreasureMapViewModel Instance()
        {
            if (null == _instance)
            {
                lock (LockInstance)
                {
                    if (null == _instance)
                    {
                        _instance = new TreasureMapViewModel();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the decrement and all
        /// bound property writes are handed to the UI dispatcher.
        /// </summary>
        private void CountDownTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    CountDownTime = CountDownTime - 1;
                    // Example: with CountDownTime at 2, one tick leaves 1 and shows 1s. The next
                    // tick reaches 0, stops the timer, switches to CanReceive, notifies
                    // subscribers, and the text becomes 可领取.
                    if (CountDownTime <= 0)
                    {
                        // Clamped so that a value already at 0 or below before the tick does not
                        // format as a negative time.
                        CountDownTime = 0;
                        CountDownTimer.Stop();
                        treasureMapState = TreasureMapState.CanReceive;

                        _updateUI();
                    }
                    timeToReceive = _formatTime(CountDownTime);
                }
                catch (Exception ex)
                {
                    DebugView.WriteLine(ex.Message);
                }
            });
        }

 

        /// <summary>
        /// Marshals the reset to the UI thread because ResetTreasureMap writes bound properties.
        /// </summary>
        internal void DoEnd()
        {
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ResetTreasureMap();
            });
        }

        /// <summary>
        /// Builds the label for a countdown in seconds, depending on the current state. It returns
        /// an empty string if an exception occurs.
        /// </summary>
        private String _formatTime(int iCountDown)
        {
            try
            {


                String strTime = "";
                // The None state reads loading whatever the number is.
                if (treasureMapState == TreasureMapState.None)
                {
                    return "loading";
                }
                else
                {
                    // At 0, only CanReceive and Received get words. Other states fall through and
                    // show 0s.
                    if (iCountDown == 0)
                    {
                        if (treasureMapState == TreasureMapState.CanReceive)
                            return "可领取";
                        else if (treasureMapState == TreasureMapState.Received)
                            return "已领取";
                    }
                }

                // Examples: 45 gives 45s, 70 gives 1:10, 125 gives 2:05. Seconds below 10 are
                // zero-padded only in the minute form.
                int iMin = iCountDown / 60;
                int iSec = iCountDown % 60;
                if (iMin <= 0)
                {
                    strTime = string.Format("{0}s", iSec);
                }
                else
                {
                    if (iSec < 10)
                    {
                        strTime = string.Format("{0}:0{1}", iMin, iSec);
                    }
                    else
                    {
                        strTime = string.Format("{0}:{1}", iMin, iSec);
                    }
                }

                return strTime;
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
            return "";
        }
        /// <summary>
        /// Returns true only when a login proxy exists and its LoginArgs reports logged in. A
        /// missing proxy is logged through the bus, and any exception yields false.
        /// </summary>
        public bool isLogin()
        {
            try
            {
                if (null == loginProxy)
                {
                    loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
                }
                if (null == loginProxy)
                {
                    CmdLog.TafLog cmd = new CmdLog.TafLog("loginProxy == null");
                    MessageBus.CommImpl.Impl.PostMessage(cmd);
                    return false;
                }
                return loginProxy.LoginArgs.bLogin;
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }


        public int iPropertyId
        {
            get { return _iPropertyId; }
            set
            {
                Set("iPropertyId", ref _iPropertyId, value);
            }
        }
        /// <summary>
        /// The value -1 marks no item. ResetTreasureMap restores it, and the server replies set it
        /// from their item type.
        /// </summary>
        private int _iPropertyId = -1;

        public bool showTreasureMap
        {
            get { return _showTreasureMap; }
            set
            {
                Set("showTreasureMap", ref _showTreasureMap, value);
            }
        }
        private bool _showTreasureMap = false;

        public int treasureMapCount
        {
            get { return _treasureMapCount; }
            set
            {
                Set<int>("treasureMapCount", ref _treasureMapCount, value);
            }
        }
        private int _treasureMapCount = 0;

        public string timeToReceive
        {
            get { return _timeToReceive; }
            set
            {
                Set<string>("timeToReceive", ref _timeToReceive, value);
            }
        }
        private string _timeToReceive = "0";

        public bool showHoverTip
        {
            get { return _showHoverTip; }
            set
            {
                Set("showHoverTip", ref _showHoverTip, value);
            }
        }
        private bool _showHoverTip = true;

        public string sendNickName
        {
            get { return _sendNickName; }
            set
            {
                Set<string>("sendNickName", ref _sendNickName, value);
            }
        }
        private string _sendNickName = "";

        public TextInfoCollection sendNickTextList
        {
            get { return _sendNickTextList; }
            set
            {
                Set<TextInfoCollection>("sendNickTextList", ref _sendNickTextList, value);
            }
        }
        /// <summary>
        /// Updates assign a fresh collection rather than editing this one, because a ColorTextLabel
        /// bound to it rebuilds its text only when the property value itself is replaced.
        /// </summary>
        public TextInfoCollection _sendNickTextList = new TextInfoCollection();

        public TextInfoCollection GiftTypeTextList
        {
            get { return _GiftTypeTextList; }
            set
            {
                Set<TextInfoCollection>("GiftTypeTextList", ref _GiftTypeTextList, value);
            }
        }
        public TextInfoCollection _GiftTypeTextList = new TextInfoCollection();

        public TextInfoCollection GiftTipTextList
        {
            get { return _GiftTipTextList; }
            set
            {
                Set<TextInfoCollection>("GiftTipTextList", ref _GiftTipTextList, value);
            }
        }
        public TextInfoCollection _GiftTipTextList = new TextInfoCollection();

        public bool isAward
        {
            get { return _isAward; }
            set
            {
                Set<bool>("isAward", ref _isAward, value);
            }
        }
        private bool _isAward = true;

        public bool isBigReward
        {
            get { return _isBigReward; }
            set
            {
                Set<bool>("isBigReward", ref _isBigReward, value);
            }
        }
        private bool _isBigReward = true;

        public int TopOffset
        {
            get { return _TopOffset; }
            set
            {
                Set<int>("TopOffset", ref _TopOffset, value);
            }
        }
        private int _TopOffset = 400;

        public Int32 TipOffSet
        {
            get { return _TipOffSet; }
            set
            {
                Set<Int32>("TipOffSet", ref _TipOffSet, value);
            }
        }
        private Int32 _TipOffSet = 315;

        public String AwardName
        {
            get { return _AwardName; }
            set
            {
                Set<String>("AwardName", ref _AwardName, value);
            }
        }
		private String _AwardName = "";

        /// <summary>
        /// Subscribes to TafRegister on the command bus. A registration copies the message's three
        /// ids, and an unregistration zeroes them and hides the award tip. Errors during
        /// subscribing or handling are only written to DebugView.
        /// </summary>
        private void InitialLizeAction()
        {
            try
            {
                MessageBus.CommImpl.Impl.Register(typeof(CmdNet.TafRegister), (obj) =>
                {
                    try
                    {
                        CmdNet.TafRegister rmsg = obj as CmdNet.TafRegister;
                        if (null != rmsg)
                        {
                            if (rmsg.bRegister)
                            {
                                lSid = rmsg.lSid;
                                lTid = rmsg.lTid;
                                lPid = rmsg.lPid;

                            }
                            else
                            {
                                lSid = lTid = lPid = 0;
                                // showAwardTip is bound state, so the write goes through the UI
                                // dispatcher like the other property writes.
                                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => { showAwardTip = false; });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugView.WriteLine(ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Handles a pushed treasure update. The data bytes are decoded as a TreasureUpdateNotice
        /// before switching to the UI thread. The count, texts, countdown and state are then
        /// updated according to the packet's iState.
        /// </summary>
        internal void DoTreasureSend(Int64 uri, List<byte> data)
        {
            var Buf = new Wup.Jce.JceInputStream(data.ToArray());
            var pack = new ZENTERIX.TreasureUpdateNotice();
            pack.ReadFrom(Buf);
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    // Only states 1, 2 and 3 are accepted. Anything else is logged and changes
                    // nothing.
                    if (pack.iState > 3 || pack.iState == 0)
                    {
                        CmdLog.TafLog cmd = new CmdLog.TafLog(string.Format("TreasureUpdateNotice iState={0}", pack.iState), true);
                        MessageBus.CommImpl.Impl.PostMessage(cmd);
                        return;
                    }
                    // The packet's queue size replaces the count for every accepted state.
                    treasureMapCount = pack.iQueneSize;
                    if (pack.iState == 1)
                    {

                        tempQueueSize = pack.iQueneSize;
                        sendNickName = pack.sSendNick;
                        iPropertyId = pack.iItemType;
                        treasureInfoType = pack.iTreasureType;
                        string strNick = sendNickName;
                        // Names longer than 5 characters are cut. For example, a 7-character nick
                        // shows its first 5 characters followed by "...".
                        if (strNick.Length > 5)
                        {
                            strNick = sendNickName.Substring(0, 5);
                            strNick += "...";
                        }
                        // The resulting two-part label is the nick in orange (#FF8800), then 的
                        // plus the treasure name in black.
                        string strTreasure = string.Format("的{0}", pack.sTreasureName);
                        TextInfoCollection TextList = new TextInfoCollection(){
                                                                                    new TextInfo("#FF8800", strNick),
                                                                                    new TextInfo("#000000",strTreasure),
                                                                               };

                        sendNickTextList = TextList;

                        // Stored one below the server value, while the label further down is
                        // formatted from the server value itself. With iCountDown 1 the stored
                        // value is 0, so the state goes straight to CanReceive.
                        CountDownTime = pack.iCountDown - 1;
                        sCurId = pack.Id;
                        treasureMapState = TreasureMapState.Wait;
                        if (CountDownTime == 0)
                        {
                            treasureMapState = TreasureMapState.CanReceive;
                        }
                        // The timer starts even when the state is already CanReceive. Its next
                        // tick clamps at 0, stops the timer and keeps CanReceive.
                        if (null != CountDownTimer)
                            CountDownTimer.Start();
                    }
                    else if (pack.iState == 2)
                    {
                        // State 2 clears the current id, so the next packet of any id may rewrite
                        // the time label. The map is reset only when the queue is empty.
                        sCurId = "";
                        if (treasureMapCount == 0)
                        {
                            ResetTreasureMap();
                        }
                    }
                    else
                    {
                        // For state 3, the state changes only when the queue size is 0 or less. It
                        // then becomes None, which hides the map below.
                        if (treasureMapCount <= 0)
                        {
                            treasureMapState = TreasureMapState.None;
                        }
                    }

                    // Packets for a treasure other than the one counting down leave the time label
                    // untouched.
                    if ("" == sCurId || sCurId == pack.Id)
                    {
                        timeToReceive = _formatTime(pack.iCountDown);
                    }

                    // Visibility is derived once after the branches, so the map is shown exactly
                    // when the resulting state is not None.
                    showTreasureMap = ((int)treasureMapState != (int)TreasureMapState.None);

                    // A Received state left from an earlier query lowers the count one below the
                    // packet's queue size.
                    if (treasureMapState == TreasureMapState.Received)
                        treasureMapCount = treasureMapCount - 1;

                    _updateUI();


                    // Every accepted packet is logged through the bus with its sender, queue size,
                    // countdown, state and id.
                    CmdLog.TafLog cmdLog = new CmdLog.TafLog(string.Format(
                        "TreasureUpdateNotice senduid={0}, sendnick={1}, quenesize={2}, countdown={3}, state={4}, id={5}",
                        pack.lSendUid, pack.sSendNick,
                        pack.iQueneSize, pack.iCountDown, pack.iState, pack.Id));

                    MessageBus.CommImpl.Impl.PostMessage(cmdLog);
                }
                catch (Exception ex)
                {
                    DebugView.WriteLine(ex.Message);
                }
            });
        }
        /// <summary>
        /// Posts a TreasureMapInfo on the bus as a signal that treasure state changed, so
        /// subscribers can refresh.
        /// </summary>
        void _updateUI()
        {
            try
            {
                LocalProtocol.TreasureMapInfo info = new LocalProtocol.TreasureMapInfo();
                MessageBus.CommImpl.Impl.PostMessage(info);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Returns the bound fields to their empty state: state None, map hidden, count 0, item -1,
        /// and no id, nick or award name.
        /// </summary>
        public void ResetTreasureMap()
        {
            try
            {
                CountDownTime = 0;
                showTreasureMap = false;
                treasureMapState = TreasureMapState.None;
                treasureMapCount = 0;
                timeToReceive = "00:00";
                showHoverTip = false;
                sendNickName = "";
                TextInfoCollection TextList = new TextInfoCollection();
                sendNickTextList = TextList;
                AwardName = "";
                sCurId = "";
                iPropertyId = -1;
               
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Queries the current treasure for this room. The reply callback decodes a
        /// QueryTreasureInfoRsp. On iRetCode 0 the UI state is rebuilt on the dispatcher;
        /// otherwise, or on a null reply, the map is hidden. The reply fields are then logged.
        /// </summary>
        public void ReqTreasureMapInfo()
        {
            try
            {
                QueryTreasureInfoReq req = new QueryTreasureInfoReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                // The request's lSid field carries the stored lTid, and lSubSid carries lSid.
                // reqGetTreasureAwardInfo uses the same mapping.
                req.lSid = lTid;
                req.lSubSid = lSid;
                req.lPid = lPid;
                req.iFromType = 1;
                CmdNet.TafReq cmd = new CmdNet.TafReq();
                cmd.Pack = WupHelper.MakeupPacket(req, "liveui", "queryTreasure");
                cmd.act = (UniPacket obj) =>
                {
                    try
                    {
                        QueryTreasureInfoRsp rsp = WupHelper.PacketToResp<QueryTreasureInfoRsp>(obj);                        
                        if (null != rsp)
                        {
                            if (0 == rsp.iRetCode)
                            {
                                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        sendNickName = rsp.sNickName;
                                        string strNick = sendNickName;
                                        // Here a null nick skips the truncation step.
                                        if (null != strNick && strNick.Length > 5)
                                        {
                                            strNick = sendNickName.Substring(0, 5);
                                            strNick += "...";
                                        }
                                        string strTreasure = string.Format("的{0}", rsp.sTreasureName);
                                        TextInfoCollection TextList = new TextInfoCollection(){
                                                                                    new TextInfo("#FF8800", strNick),
                                                                                    new TextInfo("#000000",strTreasure),
                                                                               };

                                        sendNickTextList = TextList;

                                        treasureMapCount = rsp.iQueneSize;
                                        treasureInfoType = rsp.iTreasureType;
                                        // As in DoTreasureSend, this is stored one below
                                        // iCountDown, while the Wait label uses iCountDown.
                                        CountDownTime = rsp.iCountDown - 1;
                                        // Status mapping: 1 gives Wait with the countdown running,
                                        // 2 gives CanReceive, 3 gives Received with the count
                                        // lowered by one, and anything else gives None.
                                        if (rsp.iStatus <= 0 || rsp.iStatus > 3)
                                        {
                                            treasureMapState = TreasureMapState.None;
                                        }
                                        else if (1 == rsp.iStatus)
                                        {
                                            treasureMapState = TreasureMapState.Wait;
                                            if (null != CountDownTimer)
                                                CountDownTimer.Start();
                                            timeToReceive = _formatTime(rsp.iCountDown);
                                        }
                                        else if (2 == rsp.iStatus)
                                        {
                                            treasureMapState = TreasureMapState.CanReceive;
                                            timeToReceive = "可领取";
                                        }
                                        else
                                        {
                                            treasureMapCount = treasureMapCount - 1;
                                            treasureMapState = TreasureMapState.Received;
                                            timeToReceive = "已领取";
                                        }

                                        showTreasureMap = ((int)treasureMapState != (int)TreasureMapState.None);
                                        // The item type is copied only when the map is shown, so a
                                        // None reply keeps the previous iPropertyId.
                                        if (showTreasureMap)
                                            iPropertyId = rsp.iItemType;
          
                                        _updateUI();
                                    }
                                    catch (Exception ex)
                                    {
                                        DebugView.WriteLine(ex.Message);
                                    }
                                });
                            }
                            else
                            {
                                // A non-zero iRetCode hides the map but leaves the other fields as
                                // they were.
                                showTreasureMap = false;
                            }
                            CmdLog.TafLog cmdLog = new CmdLog.TafLog(string.Format("iRetCode={0},iQueneSize={1},iStatus={2},iCountDown={3},lUid={4},sNickName={5}",
                                rsp.iRetCode, rsp.iQueneSize, rsp.iStatus, rsp.iCountDown, rsp.lUid, rsp.sNickName));
                            MessageBus.CommImpl.Impl.PostMessage(cmdLog);
                        }
                        else
                        {
                            showTreasureMap = false;
                            CmdLog.TafLog cmdLog = new CmdLog.TafLog("rsp is null");
                            MessageBus.CommImpl.Impl.PostMessage(cmdLog);

                        }
                    }
                    catch (Exception ex)
                    {
                        DebugView.WriteLine(ex.Message);
                    }

                };
                MessageBus.NetImpl.Impl.NetRequest(cmd);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Asks the server to draw the treasure prize for the current user, with the user id and
        /// nickname taken from the login proxy. The reply moves the state to Open, fills the prize
        /// texts and turns on the award tip. The request parameters are logged once the request has
        /// been handed to NetImpl.
        /// </summary>
        public void reqGetTreasureAwardInfo()
        {
            try
            {
                TreasureLotteryDrawReq request = new TreasureLotteryDrawReq();
                request.tId = new UserId();
                request.lSid = lTid;
                request.lSubSid = lSid;
                request.lPid = lPid;
                request.iFromType = 1;
                request.sStarterNick = Instance().loginProxy.AudienceNick;
                // FillUserId fills the UserId object created just above.
                Instance().loginProxy.FillUserId(request.tId);
                CmdNet.TafReq cmd = new CmdNet.TafReq();
                cmd.Pack = WupHelper.MakeupPacket(request, "liveui", "sendTreasureLotteryDraw");
                // Built before sending so the log line shows what went into the request, with lTid
                // and lSid listed under the request's field names.
                string strReqParam = string.Format(" lTid={0},lSid={1},lUid={2},sStarterNick={3}, lPid={4}", request.lSid, request.lSubSid, request.tId.lUid, request.sStarterNick,lPid);

                cmd.act = (UniPacket obj) =>
                {
                    // A null reply does nothing here.
                    TreasureLotteryDrawRsp rsp = WupHelper.PacketToResp<TreasureLotteryDrawRsp>(obj);
                    if (null != rsp)
                    {
                        string strRspParam = string.Format("lStarterUid={0},iRetCode={1},iPrizeType={2},sNickName={3},sPrizeName={4}", rsp.lStarterUid, rsp.iRetCode, rsp.iPrizeType, rsp.sNickName, rsp.sPrizeName);

                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                // The draw consumes one queued treasure whatever the outcome.
                                treasureMapCount = treasureMapCount - 1;
                                treasureMapState = TreasureMapState.Open;
                                // isAward needs both a positive prize type and a zero return code.
                                isAward = (rsp.iPrizeType > 0) && (rsp.iRetCode ==0);
                                AwardName = rsp.sPrizeName;
                                bool isShowReceiveAward = true;
                                // Prize types 6, 9 and 14 set isBigReward. Type 14 also switches
                                // the second line to the version with a link.
                                if (rsp.iPrizeType == 6 || rsp.iPrizeType == 9 || rsp.iPrizeType == 14)
                                {
                                    if(rsp.iPrizeType == 14)
                                    {
                                        isShowReceiveAward = false;
                                    }
                                    isBigReward = true;
                                }
                                else
                                    isBigReward = false;
                                // The congratulation line shows the prize name in orange between
                                // two black fragments.
                                TextInfoCollection TextList = new TextInfoCollection(){
                                                                                new TextInfo("#000000", "恭喜你获得"),
                                                                                new TextInfo("#FF8800", AwardName),
                                                                                new TextInfo("#000000","!"),
                                                                        };
                                GiftTypeTextList = TextList;
                                if (isShowReceiveAward == false)
                                {
                                    // The link target is GetWebSockUrl's address, and its
                                    // underline is kept by passing true as the last argument.
                                    TextInfoCollection GiftTextList = new TextInfoCollection(){
                                                                                        new TextInfo("#000000", "奖励已存入"),
                                                                                        new TextInfo("#FF0000FF", "我的福利", GetWebSockUrl(), true),
                                                                                        new TextInfo("#000000","中，快去查看吧~"),
                                                                                };

                                    GiftTipTextList = GiftTextList;
                                }
                                else
                                {
                                    TextInfoCollection GiftTextList = new TextInfoCollection(){
                                                                                new TextInfo("#000000", "奖励已存入包裹中，快去查看吧")                                                       
                                                                        };

                                    GiftTipTextList = GiftTextList;
                                }

                                // Subscribers are told about the Open state before AwardNotice is
                                // posted.
                                _updateUI();
                                LocalProtocol.AwardNotice awardNotice = new LocalProtocol.AwardNotice();
                                MessageBus.CommImpl.Impl.PostMessage(awardNotice);


                                // Called from the UI thread, CheckBeginInvokeOnUI runs this at
                                // once, so the tip turns on right after AwardNotice is posted.
                                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    showAwardTip = true;
                                });

                            }
                            catch (Exception ex)
                            {
                                DebugView.WriteLine(ex.Message);
                            }
                        });
                        // The reply fields are logged from the callback after the UI update has
                        // been dispatched.
                        CmdLog.TafLog cmdLog = new CmdLog.TafLog(strRspParam);
                        MessageBus.CommImpl.Impl.PostMessage(cmdLog);
                    }

                };

                MessageBus.NetImpl.Impl.NetRequest(cmd);

                // Reached only if NetRequest accepted the command without throwing.
                CmdLog.TafLog whr = new CmdLog.TafLog(strReqParam);
                MessageBus.CommImpl.Impl.PostMessage(whr);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Passes a fixed gift-list page address through CenterInfo's GetWebtokenUri and returns
        /// the result as the link target.
        /// </summary>
        string GetWebSockUrl()
        {
            string url = "https://i.portal.example/index.php?m=MyGift&do=listMyGift";

            return global::MsgBus.CenterInfo.Instance().GetWebtokenUri(url);
        }
        /// <summary>
        /// Set true after a prize-draw reply, and false when TafRegister reports an unregistration.
        /// </summary>
        public bool showAwardTip
        {
            get { return _showAwardTip; }
            set
            {
                Set("showAwardTip", ref _showAwardTip, value);
            }
        }
        private bool _showAwardTip = false;

        /// <summary>
        /// Entry point when a room starts. It stores the ids and starts the one-shot request timer,
        /// so the treasure query runs about a second later.
        /// </summary>
        internal void DoStarting(long pid, long tid, long sid, bool bLiving)
        {
            try
            {
                lSid = sid;
                lTid = tid;
                lPid = pid;
                reqMapTimer?.Start();
                CmdLog.TafLog cmdLog = new CmdLog.TafLog(string.Format("lSid={0},lTid={1},lPid={2}", lSid, lTid, lPid));
                MessageBus.CommImpl.Impl.PostMessage(cmdLog);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }    
        }
    }
}
