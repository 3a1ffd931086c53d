/*
 * Tracks the logged-in viewer's moderation standing in the current live room and drives the
 * room-manager, reporting, muting, guild-VIP and guild-position actions from one lazily created
 * instance. Room IDs come in through DoStart, login changes through CenterInfo's ActLoginState,
 * and server pushes and bus messages through handlers wired in InitializeAction. Each server call
 * packs a request with WupHelper, sends it through NetImpl and handles the reply in a paired
 * callback. That callback updates shared fields such as UserRole, UserGHType, AuditorList and
 * vRMessageList, and runs UI work through DispatcherHelper. Permission checks such as
 * IsRoomManager and GetUserRole only read those fields, so their answers reflect whatever the
 * latest replies and pushes have stored. Message boxes, tips and click events are raised by
 * posting request objects on the CommImpl bus.
 */
using System;
using System.Windows;
using System.Timers;
using System.Linq;
using System.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using Zenterix.Utility;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdRoomMgr;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdJiaoYou;
using MsgBus;
using Wup;
using Wup.Jce;
using ZENTERIX;
using Zenterix.WatchFrame.InteractiveView.Model;
using Zenterix.WatchFrame.InteractiveView.Xml;

namespace Zenterix.WatchFrame.InteractiveView.RoomManager
{
    partial class RoomMgrViewModel : ViewModelBase
    {
		#region Variable
		/// <summary>
		/// The one shared instance, created on first use by Instance(). AddManager and DelManager
		/// also reach this same object through Instance() when their confirmation boxes answer.
		/// </summary>
		public static RoomMgrViewModel _instance;
        /// <summary>
        /// Last auditor list accepted from the getAuditorList reply. It starts as an empty response
        /// object, and when the user may not see it, it is emptied in place through
        /// vAuditorItem.Clear rather than set to null.
        /// </summary>
        private GetAuditorListRsp _auditorList = new GetAuditorListRsp();
        /// <summary>
        /// Set only by OnCheckUserIsInShowUidWhiteListFinish, to true when the server answers iCode
        /// 0, and reset to false by CleanUp and on a failed or logged-out reply.
        /// </summary>
        public bool bInShowUidWhiteList = false;
        /// <summary>
        /// Custom forbid text from the server. It is used instead of the default text only while
        /// SendMsgSwitch is true, and is cleared to an empty string by CleanUp.
        /// </summary>
        private string SendMsgTip = "";
        /// <summary>
        /// Server-assigned auditor role in the current sub-channel. GUARD and DEMO_AUDITOR block
        /// speaking, PRESIDENT and AUDITOR count as room manager, and NOT_AUDITOR is the reset
        /// value.
        /// </summary>
        private EAuditorUserType UserRole = EAuditorUserType.EAUT_NOT_AUDITOR;
        /// <summary>
        /// PresenterUid, ChanId, SubChanId and LiveId are copied from CenterInfo in DoStart(true)
        /// and sent by most room requests below. CleanUp does not reset them, so they keep the last
        /// room's values until the next DoStart(true).
        /// </summary>
        public long PresenterUid = 0;
        private long ChanId = 0;
        private long SubChanId = 0;
        public long GuildId = 0;
        /// <summary>
        /// A zero LiveId makes the report-message push leave NewMsgCome untouched.
        /// ReqGetRMeesageList also refuses to send unless LiveId is positive.
        /// </summary>
        private long LiveId = 0;
        private bool SendMsgSwitch = false;
        /// <summary>
        /// Guild position taken from the own guild-card reply or a guild-position push. Any value
        /// other than NONE makes IsRoomManager true and lets a non-presenter fetch the auditor
        /// list.
        /// </summary>
        private EGuildPos UserGHType = EGuildPos.EGuildPos_NONE;
        /// <summary>
        /// Raised by the report-message push and cleared by the show and refresh commands, which
        /// read it first to choose the empty-list text.
        /// </summary>
        private bool _newMsgCome = false;
        /// <summary>
        /// Number of seconds a GUARD role lasts before ForbidSpeakTimer drops it. Negative server
        /// values are clamped to 0, and 0 means no timed expiry.
        /// </summary>
        private int SendMsgForbidTime = 0;
        /// <summary>
        /// Timed expiry for the GUARD role. Its Interval is set from SendMsgForbidTime right before
        /// each Start. As a System.Timers.Timer, its Elapsed event runs on a thread-pool thread.
        /// </summary>
        private System.Timers.Timer ForbidSpeakTimer = new System.Timers.Timer();
        private bool _isRoomMgr = false;
        private bool _showRMsgList = false;
        private string _emptyTipText = "暂无被举报弹幕";
        /// <summary>
        /// Rows for the reported-message panel. Each list reply replaces the whole collection with
        /// at most 30 rows, and UpdateRMessageListState flags rows in place after a successful
        /// mute.
        /// </summary>
        private ObservableCollection<RMessageModel> _vRMessageList = new ObservableCollection<RMessageModel>();
        private string _userForbidTipText = "你已被禁止发言！";
        private bool _showUserForbidTip = false;
        /// <summary>
        /// Hides the on-screen forbid tip. The constructor sets its Interval to 5000 ms, and
        /// IsUserCanSpeak restarts it each time it shows the tip.
        /// </summary>
        public System.Timers.Timer ShowForbidTipTimer;
        /// <summary>
        /// Settings helper that loads the entrance-tip flag at construction and writes it back in
        /// SaveShowTip.
        /// </summary>
        private XmlFunc xmlFunc;
        /// <summary>
        /// Latest TransRoomUser received on the bus. Only non-null messages replace it, so
        /// getNeedAcceptTransMeetingUser returns an object even before any message has arrived.
        /// </summary>
        TransRoomUser _transRoomUser = new TransRoomUser();
        #endregion
        #region Properity
        /// <summary>
        /// Starts as true. The constructor overwrites it from the settings file only if loading
        /// succeeds, and SaveShowTip changes it later. It is an auto-property, so it raises no
        /// PropertyChanged.
        /// </summary>
        public bool ShowEntranceTip { get; private set; } = true;

        /// <summary>
        /// This property and the ones below store through MvvmLight's Set, which raises
        /// PropertyChanged only when the new value differs from the old one.
        /// </summary>
        public GetAuditorListRsp AuditorList
        {
            get { return _auditorList; }
            set { Set("AuditorList", ref _auditorList, value); }
        }

        public bool NewMsgCome
        {
            get { return _newMsgCome; }
            set { Set("NewMsgCome", ref _newMsgCome, value); }
        }

        public bool IsRoomMgr
        {
            get { return _isRoomMgr; }
            set { Set("IsRoomMgr", ref _isRoomMgr, value); }
        }

        public bool ShowRMsgList
        {
            get { return _showRMsgList; }
            set { Set("ShowRMsgList", ref _showRMsgList, value); }
        }

        public string EmptyTipText
        {
            get { return _emptyTipText; }
            set { Set("EmptyTipText", ref _emptyTipText, value); }
        }

        /// <summary>
        /// Replaced on the UI thread by OnReqGetRMeesageListAction, so views bound to it get a new
        /// collection instead of item-by-item changes.
        /// </summary>
        public ObservableCollection<RMessageModel> vRMessageList
        {
            get { return _vRMessageList; }
            set { Set("vRMessageList", ref _vRMessageList, value); }
        }

        public string UserForbidTipText
        {
            get { return _userForbidTipText; }
            set { Set("UserForbidTipText", ref _userForbidTipText, value); }
        }

        public bool ShowUserForbidTip
        {
            get { return _showUserForbidTip; }
            set { Set("ShowUserForbidTip", ref _showUserForbidTip, value); }
        }
        #endregion
        #region Delegate
        /// <summary>
        /// Raised with the mute reply instead of a message box while the report panel is open. The
        /// argument may be null when the reply could not be unpacked.
        /// </summary>
        public event Action<MuteRoomUserRsp> MuteUserEvent = null;
        /// <summary>
        /// Receives sSystemTips from a role-change push whose bPopUp flag is set, whichever user
        /// that push is about.
        /// </summary>
        public event Action<string> RoomMgrNoticeEvent = null;
        #endregion
        #region Ctor and Init
        /// <summary>
        /// Lazy accessor for the single instance. The first call runs the private constructor,
        /// which registers all push, bus and login handlers.
        /// </summary>
        public static RoomMgrViewModel Instance()
        {
            if (_instance == null)
            {
                _instance = new RoomMgrViewModel();
            }
            return _instance;
        }
        /// <summary>
        /// Private so that Instance() is the only way to create the object. Handler setup, timer
        /// hooks and settings loading all share one try block, so an exception skips the steps
        /// after it.
        /// </summary>
        private RoomMgrViewModel()
        {
            try
            {
                InitializeAction();
                InitializeLoginProxy();
                ForbidSpeakTimer.Elapsed += ForbidSpeakTimer_Elapsed;
                ShowForbidTipTimer = new System.Timers.Timer();
                ShowForbidTipTimer.Interval = 5000;
                ShowForbidTipTimer.Elapsed += ShowForbidTipTimer_Elapsed;
                xmlFunc = new XmlFunc();
                if (xmlFunc.InitializeInteractiveSetting())
                {
                    ShowEntranceTip = xmlFunc.ShowForbidTip;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Hands back the stored TransRoomUser, the last one posted on the bus or the initial empty
        /// object.
        /// </summary>
        public TransRoomUser getNeedAcceptTransMeetingUser()
        {
            return _transRoomUser;
        }

        /// <summary>
        /// Wires raw network pushes, filtered by lUri, and bus messages. Several bus messages carry
        /// an act callback, and the handler uses that callback to answer the sender directly.
        /// </summary>
        private void InitializeAction()
        {
            NetImpl.Impl.EventArgsPush += (s, e) =>
            {
                // A push with this URI carries an AuditorRoleChangeNotice. It is decoded on the
                // push thread and then handled on the UI dispatcher, because handling changes
                // bound properties and can raise RoomMgrNoticeEvent.
                if (e.lUri == 10041L)
                {
                    try
                    {
                        JceInputStream jis = new JceInputStream(e.vData.ToArray());
                        AuditorRoleChangeNotice notice = new AuditorRoleChangeNotice();
                        notice.ReadFrom(jis);
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                        {
                            HandleAuditorRoleChangeNotice(notice);
                        }));
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.lUri == 1025000L)
                {
                    // This push only marks that report activity happened. The list is fetched
                    // later by the show or refresh command, and pushes that arrive before DoStart
                    // sets LiveId are dropped.
                    if (LiveId != 0)
                    {
                        NewMsgCome = true;
                    }
                }
                else if (e.lUri == 10044L)
                {
                    try
                    {
                        // A push with this URI carries a GuildPosNotice. Unlike the role notice
                        // above, it is handled on the push's own thread without the dispatcher.
                        JceInputStream jis = new JceInputStream(e.vData.ToArray());
                        GuildPosNotice notice = new GuildPosNotice();
                        notice.ReadFrom(jis);
                        HandleGHManagerChangeNotice(notice);
                    }
                    catch (Exception)
                    {

                    }
                }
            };
			// Answers IsRoomMgrReq synchronously through its act callback with the current
			// IsRoomManager result. A message with no act gets no answer.
			CommImpl.Impl.Register(typeof(IsRoomMgrReq), (obj) =>
			{
				var msg = obj as IsRoomMgrReq;
				if (msg != null)
				{
					bool isRoomManager = IsRoomManager();
					if (msg.act != null)
					{
						msg.act.Invoke(isRoomManager);
					}
				}
			});
			// Lets other code ask for a fresh role lookup. The request uses whatever room IDs are
			// stored at that moment.
			CommImpl.Impl.Register(typeof(reqRoomMgrFromServer), (obj) =>
			{
                ReqGetAuditorRoleAsync();
			});
            // Builds the popup tip for a clicked barrage. The click is ignored unless the sender
            // uid is positive, BarrageType is 0 and the content is non-empty.
            CommImpl.Impl.Register(typeof(BarrageClickedNotice), (obj) =>
			{
                try
                {
                    BarrageClickedNotice msg = obj as BarrageClickedNotice;
                    if (msg == null || msg.Uid <= 0)
                    {
                        return;
                    }

                    if (msg.BarrageType != 0)
                    {
                        return;
                    }

                    if (String.IsNullOrEmpty(msg.Content))
                    {
                        return;
                    }

                    //判断是否是房管，如果是，要选择禁言功能
                    BarrageTipNotice _msg = new BarrageTipNotice();

                    // Room managers (see IsRoomManager) are offered the mute action, and everyone
                    // else the report action. The tip type chosen here is what the act callback
                    // branches on.
                    if (IsRoomManager())
                    {
                        _msg.TipType = BarrageTipType.BarrageTip_Shut;
                        _msg.TipTypeText = "禁言";
                    }
                    else
                    {
                        _msg.TipType = BarrageTipType.BarrageTip_Report;
                        _msg.TipTypeText = "举报";
                    }

                    _msg.Uid = msg.Uid;
                    _msg.Nick = msg.Nick;
                    _msg.Content = msg.Content;
                    _msg.ClickedX = msg.ClickedX;
                    _msg.ClickedY = msg.ClickedY;
                    // Runs when the user picks the tip's action. ShowDialog is modal, so the
                    // ClickEvent is posted only after the ForbidSpeakWnd closes.
                    _msg.act += (BarrageTipNotice param) =>
                    {
                        try
                        {
                            BarrageTipNotice msgInfo = param;
                            if (msgInfo == null)
                            {
                                return;
                            }
                            if (msgInfo.TipType == BarrageTipType.BarrageTip_Report)
                            {
                                ForbidSpeakWnd wnd = new ForbidSpeakWnd();
                                wnd.Owner = Application.Current.MainWindow;
                                // The report branch passes 1 and false. The mute branch below
                                // passes 0 and the IsSuperManager() result.
                                wnd.Initialize(msgInfo.Uid, msgInfo.Nick, msgInfo.Content, 1, false);
                                wnd.ShowDialog();

                                ClickEvent evt = new ClickEvent();
                                evt.sEventKey = "VideoText/Report";
                                CommImpl.Impl.PostMessage(evt);
                            }
                            else if (msgInfo.TipType == BarrageTipType.BarrageTip_Shut)
                            {
                                ForbidSpeakWnd wnd = new ForbidSpeakWnd();
                                wnd.Owner = Application.Current.MainWindow;
                                wnd.Initialize(msgInfo.Uid, msgInfo.Nick, msgInfo.Content, 0, IsSuperManager());
                                wnd.ShowDialog();
                                

                                ClickEvent evt = new ClickEvent();
                                evt.sEventKey = "VideoText/Gag";
                                CommImpl.Impl.PostMessage(evt);
                            }
                        }
                        catch(Exception)
                        {

                        }
                    };
                    CommImpl.Impl.PostMessage(_msg);
                }
                catch (Exception)
                {
                    
                }
			});
            // Answers IsUserCanSpeakReq through msg.act. Unlike the public IsUserCanSpeak, this
            // handler only fills sForbidTipText and never shows the on-screen tip or starts its
            // timer.
            CommImpl.Impl.RegisterFunc(typeof(IsUserCanSpeakReq), (obj) =>
            {
                try
                {
                    IsUserCanSpeakReq msg = obj as IsUserCanSpeakReq;
                    if (msg == null)
                    {
                        return;
                    }

                    IsUserCanSpeakRsp rsp = new IsUserCanSpeakRsp();
                    if (!CenterInfo.Instance().bLogined)
                    {
                        // A logged-out user gets bCanSpeak false with no tip text, and the role is
                        // not checked.
                        rsp.bCanSpeak = false;
                    }

                    else if (UserRole == EAuditorUserType.EAUT_GUARD || UserRole == EAuditorUserType.EAUT_DEMO_AUDITOR)
                    {
                        // Uses the server's custom tip when SendMsgSwitch is on, otherwise the
                        // default forbid text.
                        rsp.sForbidTipText = SendMsgSwitch ? SendMsgTip : "你已被禁止发言！";
                        rsp.bCanSpeak = false;
                    }
                    else
                    {
                        rsp.bCanSpeak = true;
                    }
                    if (msg.act != null)
                    {
                        msg.act(rsp);
                    }
                }
                catch (Exception)
                {
                    
                }          
            });
            // Keeps only the most recent TransRoomUser. Messages that are not of that type are
            // ignored.
            CommImpl.Impl.Register(typeof(TransRoomUser), (obj) =>
            {
                TransRoomUser msg = obj as TransRoomUser;
                if (msg != null)
                {
                    _transRoomUser = msg;
                }
            }
                );
        }
        /// <summary>
        /// With bliving true, copies the four room IDs from CenterInfo and, if the user is already
        /// logged in, runs the same refresh as a fresh login. With false, resets per-room state
        /// through CleanUp but, unlike logout, posts no UserRoleChangeNotice.
        /// </summary>
        public void DoStart(bool bliving)
        {
            try
            {
                if (bliving)
                {
                    PresenterUid = CenterInfo.Instance().lRoomPid;
                    ChanId = CenterInfo.Instance().lRoomTid;
                    SubChanId = CenterInfo.Instance().lRoomSid;
                    LiveId = CenterInfo.Instance().lRoomLiveId;
                    HandleStartLivingEvent();
                }
                else
                {
                    CleanUp();
                }
            }
            catch
            {

            }
        }

        private void InitializeLoginProxy()
        {
            try
            {
                // Login changes drive OnCallLoginStateChange. The subscription is made once, in
                // the constructor.
                CenterInfo.Instance().ActLoginState += OnCallLoginStateChange;
            }
            catch
            {

            }
        }
        /// <summary>
        /// A true login reloads roles and lists. A false login clears state and posts a role-change
        /// notice marked as logout.
        /// </summary>
        private void OnCallLoginStateChange(long uri, bool login)
        {
            try
            {
                if (login)
                {
                    OnLoginSucceedEvent();
                }
                else
                {
                    OnLoginOutEvent();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Repeats the login refresh with the room IDs DoStart has just stored. If nobody is logged
        /// in yet, nothing is sent until the login event arrives.
        /// </summary>
        private void HandleStartLivingEvent()
        {
            try
            {
                if (CenterInfo.Instance().bLogined)
                {
                    OnLoginSucceedEvent();                  
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Order matters. When ReqGetAuditorListAsync runs here, UserGHType may still be
        /// EGuildPos_NONE, so a non-presenter's list is cleared. OnReqGetGuildCardAction requests
        /// the list again once a higher guild position is known.
        /// </summary>
        private void OnLoginSucceedEvent()
        {
            //获取用户身份
            try
            {
                // The role and guild-card requests go out without waiting for each other, so their
                // replies can arrive in either order. Each reply recomputes IsRoomMgr from
                // whatever the other has stored so far.
                ReqGetAuditorRoleAsync();
                //获取GH房管身份、工会ID
                ReqGetGuildCard();
                //获取房管列表
                ReqGetAuditorListAsync();
                //判断自己是否在名单列表中, 如果存在，需要显示观看时长
                CheckUserIsInShowUidWhiteList();
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Resets state before posting the logout notice, so listeners reacting to it read the
        /// cleared role and guild fields.
        /// </summary>
        private void OnLoginOutEvent()
        {
            try
            {
                CleanUp();               
                NoticeUserRoleChange(true);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Returns role, guild and speaking state to their defaults, stops a pending guard expiry
        /// and empties the auditor list in place. Room IDs, vRMessageList, NewMsgCome and the
        /// forbid tip are left unchanged.
        /// </summary>
        private void CleanUp()
        {
            try
            {
                GuildId = 0;
                if (ForbidSpeakTimer.Enabled)
                {
                    ForbidSpeakTimer.Stop();
                }
                if (AuditorList != null && AuditorList.vAuditorItem != null)
                {
                    AuditorList.vAuditorItem.Clear();
                }
                SendMsgSwitch = false;
                SendMsgTip = "";
                UserRole = EAuditorUserType.EAUT_NOT_AUDITOR;
                UserGHType = EGuildPos.EGuildPos_NONE;
                IsRoomMgr = false;
                ShowRMsgList = false;
                SendMsgForbidTime = 0;
                bInShowUidWhiteList = false;
            }
            catch
            {
 
            }
        }
        #endregion
        #region ReqServer
        /// <summary>
        /// Adds or revokes AuditorUid as a manager of PresenterUid, according to action. The
        /// request is sent in Retry mode, its reply goes to OnReqAlterAuditorAction, and a TafLog
        /// records the IDs and action.
        /// </summary>
        public void ReqAlterAuditorAsync(long AuditorUid, EAuditorAction action)
        {
            try
            {
                AlterAuditorReq req = new AlterAuditorReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lAuditorUid = AuditorUid;
                req.lPresenterUid = PresenterUid;
                req.iAction = (int)action;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<AlterAuditorReq>(req, "liveui", "alterAuditor");
                tafReq.act += OnReqAlterAuditorAction;
                tafReq.eReqMode = TafReq.ReqModeTag.Retry;
                NetImpl.Impl.NetRequest(tafReq);
                TafLog Log = new TafLog(string.Format("ReqAlterAuditorAsync Send handlerUid={0},lAuditorUid={1},pid={2},action={3}", req.tId.lUid.ToString(), req.lAuditorUid.ToString(), req.lPresenterUid.ToString(), req.iAction.ToString()));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// After any reply, the presenter re-fetches the auditor list, while any other user has the
        /// cached list emptied. The result is then shown on the UI thread.
        /// </summary>
        private void OnReqAlterAuditorAction(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                AlterAuditorRsp rsp = WupHelper.PacketToResp<AlterAuditorRsp>(pack);
                if(CenterInfo.Instance().UserId(false).lUid == PresenterUid)
                {
                    ReqGetAuditorListAsync();
                }
                else
                {
                    if(AuditorList != null && AuditorList.vAuditorItem != null)
                    {
                        AuditorList.vAuditorItem.Clear();
                    }
                    
                }
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    if (rsp == null)
                    {
                        ShowMessageBox("操作失败, 请稍后重试！", 2);
                        return;
                    }
                    // A result code of 0 shows the server's message with type 3, and any other
                    // code shows it with type 2. A reply that could not be unpacked shows a
                    // generic failure text with type 2.
                    int type = rsp.iRetCode == 0 ? 3 : 2;
                    ShowMessageBox(rsp.sMsg, type);
                }));
                TafLog Log = new TafLog(string.Format("OnReqAlterAuditorAction get iRetCode={0},smsg={1}", rsp.iRetCode.ToString(), rsp.sMsg));
                CommImpl.Impl.PostMessage(Log);
                
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// ForbidUid also rides as TempObj, so the act2 callback receives it as param and knows
        /// which user the reply concerns. ForbidTime and the reason fields are passed through
        /// unchanged.
        /// </summary>
        public void ReqMuteRoomUserAsync(long ForbidUid, string Speak, int ForbidTime, EMutedAction action, int ReasonType, string Reason)
        {
            try
            {
                MuteRoomUserReq req = new MuteRoomUserReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lUid = ForbidUid;
                req.sText = Speak;
                req.lPresenterUid = PresenterUid;
                req.lSubcid = SubChanId;
                req.iMutedTime = ForbidTime;
                req.iMutedAction = (int)action;
                req.iReasonType = ReasonType;
                req.sReason = Reason;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<MuteRoomUserReq>(req, "liveui", "muteRoomUser");
                tafReq.TempObj = ForbidUid;
                tafReq.act2 += OnReqMuteRoomUserAction;
                tafReq.eReqMode = TafReq.ReqModeTag.Retry;
                NetImpl.Impl.NetRequest(tafReq);
                TafLog Log = new TafLog(string.Format("ReqMuteRoomUserAsync Send handlerUid={0},userId={1},pid={2}", req.tId.lUid.ToString(), req.lUid.ToString(), req.lPresenterUid.ToString()));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Needs both the packet and the uid param. The reply is routed on the UI thread, then
        /// logged.
        /// </summary>
        private void OnReqMuteRoomUserAction(UniPacket pack, object param)
        {
            try
            {
                if (pack == null || param == null)
                {
                    return;
                }
                // Turns the TempObj back into a long through its string form. The matching reply
                // handler uses this uid to mark report rows.
                long ForbidUid = long.Parse(param.ToString());
                MuteRoomUserRsp rsp = WupHelper.PacketToResp<MuteRoomUserRsp>(pack);
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    // While the report panel is open, the reply goes only to MuteUserEvent
                    // listeners and no message box is shown. Otherwise a failed unpack or the
                    // server message is shown.
                    if (ShowRMsgList)
                    {
                        if (MuteUserEvent != null)
                        {
                            MuteUserEvent(rsp);
                        }
                    }
                    else if (rsp == null)
                    {
                        ShowMessageBox("操作失败, 请稍后重试！", 2);
                    }
                    else
                    {
                        int type = rsp.iRetCode == 0 ? 3 : 2;
                        ShowMessageBox(rsp.sMsg, type);
                    }
                    // Report rows are flagged only on iRetCode 0, whether or not the panel is
                    // open.
                    if (rsp != null && rsp.iRetCode == 0)
                    {
                        UpdateRMessageListState(ForbidUid);
                    }
                }));
                TafLog Log = new TafLog(string.Format("OnReqMuteRoomUserAction get iRetCode={0},userId={1},msg={2}", rsp.iRetCode.ToString(), ForbidUid.ToString(), rsp.sMsg));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// Flags every row whose sender is uid, not only the row that was clicked. For example,
        /// with three reported messages from uid 100, muting 100 marks all three, and rows from
        /// other senders stay as they are.
        /// </summary>
        private void UpdateRMessageListState(long uid)
        {
            try
            {
                if (vRMessageList == null)
                {
                    return;
                }
                foreach (var item in vRMessageList)
                {
                    if (item.SenderUid == uid)
                    {
                        item.IsForbided = true;
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// Reports one message from targetUid, and non-positive uids are dropped before any request
        /// is built. The scene carries the four stored room IDs, and the reply only drives a
        /// success or failure box.
        /// </summary>
        public void ReqAgainst(long targetUid, string targetNick, string speakText)
        {
            try
            {
                if (targetUid <= 0)
                {
                    return;
                }
                ReportMessageReq req = new ReportMessageReq();
                req.tId = CenterInfo.Instance().UserId(false);
                //Scene
                req.tScene = new RMessageScene();
                req.tScene.lLiveId = LiveId;
                req.tScene.lPid = PresenterUid;
                req.tScene.lTid = ChanId;
                req.tScene.lSid = SubChanId;
                //Message
                req.tMessage = new RMessageBase();
                req.tMessage.lSenderUid = targetUid;
                req.tMessage.sSenderNick = targetNick;
                req.tMessage.sContent = speakText;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<ReportMessageReq>(req, "mobileui", "reportMessage");
                tafReq.act += OnReqAgainstAction;
                tafReq.eReqMode = TafReq.ReqModeTag.Retry;
                NetImpl.Impl.NetRequest(tafReq);
                TafLog Log = new TafLog(string.Format("ReqAgainst Send handlerUid={0},userId={1},pid={2},sContent={3}", req.tId.lUid.ToString(), req.tMessage.lSenderUid.ToString(), req.tScene.lPid.ToString(), req.tMessage.sContent));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {
                
            }
        }
        private void OnReqAgainstAction(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                ReportMessageRsp rsp = WupHelper.PacketToResp<ReportMessageRsp>(pack);

                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    // Both an unpackable reply and a non-zero iResult count as failure and show
                    // the retry text.
                    if (rsp == null || rsp.iResult != 0)
                    {
                        ShowMessageBox("举报失败, 请稍后重试！", 2);
                    }
                    else
                    {
                        ShowMessageBox("举报成功！房管会尽快处理。", 3); 
                    }
                }));
                TafLog Log = new TafLog(string.Format("OnReqAgainstAction get result={0}", rsp.iResult));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Only the presenter or a user with a guild position may fetch the list. For example,
        /// viewer uid 5 in presenter 9's room with position NONE gets an emptied list and no
        /// request is sent. Once the guild card reports a position, this call is repeated and goes
        /// out.
        /// </summary>
        private void ReqGetAuditorListAsync()
        {
            try
            {
                if (CenterInfo.Instance().UserId(false).lUid != PresenterUid &&
                    UserGHType == EGuildPos.EGuildPos_NONE)
                {
                    if (AuditorList != null && AuditorList.vAuditorItem != null)
                    {
                        AuditorList.vAuditorItem.Clear();
                    }

                    return;
                }

                GetAuditorListReq req = new GetAuditorListReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lPresenterUid = PresenterUid;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetAuditorListReq>(req, "liveui", "getAuditorList");
                tafReq.act += OnReqGetAuditorListAction;
                tafReq.eReqMode = TafReq.ReqModeTag.Retry;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// Replaces AuditorList only when the reply unpacks, so a failed reply keeps the previous
        /// list.
        /// </summary>
        private void OnReqGetAuditorListAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }
                GetAuditorListRsp rsp = WupHelper.PacketToResp<GetAuditorListRsp>(packet);
                if (rsp != null)
                {
                    AuditorList = rsp;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Asks the server for this user's auditor role in the stored presenter, channel and
        /// sub-channel. The reply is decoded as AuditorEnterLiveNotice and handled on the UI thread
        /// by HandleAuditorEnterLiveNotice.
        /// </summary>
        private void ReqGetAuditorRoleAsync()
        {
            try
            {
                GetAuditorRoleReq req = new GetAuditorRoleReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lPresenterUid = PresenterUid;
                req.lTid = ChanId;
                req.lSubcid = SubChanId;
                CommImpl.Impl.PostMessage(new TafLog(string.Format("请求用户身份:lPresenterUid={0}，lTid={1},lSubcid={2},lUid={3}", PresenterUid, ChanId, SubChanId, CenterInfo.Instance().UserId(false).lUid)));
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetAuditorRoleReq>(req, "liveui", "getAuditorRole");
                tafReq.act += OnReqGetAuditorRoleAction;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception)
            {
                
            }
        }
        private void OnReqGetAuditorRoleAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }
                var Notice = WupHelper.PacketToResp<AuditorEnterLiveNotice>(packet);
                if (Notice == null)
                {
                    return;
                }
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("请求用户身份:lUid={0}，lSubcid={1} 返回,UserType={2}", Notice.lUid, Notice.lSubcid, Notice.iUserType)));
                    HandleAuditorEnterLiveNotice(Notice);
                }));

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Requests the logged-in user's own guild card for this presenter. ReqGuildPosByUid sends
        /// the same request for another user, with a different callback.
        /// </summary>
        private void ReqGetGuildCard()
        {
            try
            {
                GetGuildCardReq req = new GetGuildCardReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lPid = PresenterUid;
                req.lUid = CenterInfo.Instance().UserId(false).lUid;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetGuildCardReq>(req, "guildui", "getGuildCard");
                tafReq.act += OnReqGetGuildCardAction;
                NetImpl.Impl.NetRequest(tafReq);
                CommImpl.Impl.PostMessage(new TafLog(string.Format("请求用户工会身份:lPresenterUid={0}，lTid={1},lSubcid={2},lUid={3}", PresenterUid, ChanId, SubChanId, CenterInfo.Instance().UserId(false).lUid)));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Applies the card only if it unpacks and belongs to the logged-in user. Otherwise it logs
        /// and leaves the guild state unchanged.
        /// </summary>
        private void OnReqGetGuildCardAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog("packet is null"));
                    return;
                }
                GetGuildCardRsp rsp = WupHelper.PacketToResp<GetGuildCardRsp>(packet);
                if (rsp == null || rsp.tCard == null ||
                    CenterInfo.Instance().UserId(false).lUid != rsp.tCard.lUid)
                {
                    CommImpl.Impl.PostMessage(new TafLog("rsp error"));
                    return;
                }
                // Stores the position before IsRoomManager runs, so the result already counts it.
                // GuildId is also taken from here, and it is the only place that sets a non-zero
                // GuildId.
                UserGHType = (EGuildPos)rsp.tCard.iPos;
                IsRoomMgr = IsRoomManager();
                GuildId = rsp.tCard.lGuildId;
                // A position other than NONE now passes the gate in ReqGetAuditorListAsync, so the
                // list that login cleared is requested again.
                if (UserGHType != EGuildPos.EGuildPos_NONE)
                {
                    ReqGetAuditorListAsync();
                }

                CommImpl.Impl.PostMessage(new TafLog(string.Format("用户工会身份:lUid={0}，lGuildId={1} 返回,Type={2}", rsp.tCard.lUid, rsp.tCard.lGuildId, rsp.tCard.iPos)));
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sent only for room managers during a live with a positive LiveId. Otherwise the panel
        /// keeps its current rows.
        /// </summary>
        private void ReqGetRMeesageList()
        {
            try
            {
                if (!IsRoomManager())
                {
                    return;
                }
                if (LiveId <= 0)
                {
                    return;
                }
                GetRMessageListReq req = new GetRMessageListReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.tScene = new RMessageScene();
                req.tScene.lLiveId = LiveId;
                req.tScene.lPid = PresenterUid;
                req.tScene.lTid = ChanId;
                req.tScene.lSid = SubChanId;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetRMessageListReq>(req, "mobileui", "getRMessageList");
                tafReq.act += OnReqGetRMeesageListAction;
                tafReq.eReqMode = TafReq.ReqModeTag.Retry;
                NetImpl.Impl.NetRequest(tafReq);
                TafLog Log = new TafLog(string.Format("liveId={0}, PUid={1}, TId={2}, Sid={3}", LiveId, PresenterUid, ChanId, SubChanId));
                CommImpl.Impl.PostMessage(Log);
            }
            catch(Exception)
            {

            }
        }
        /// <summary>
        /// Builds a new collection from entries that have both base and stat parts, then swaps it
        /// in on the UI thread. Entries missing either part are skipped and do not count toward the
        /// cap.
        /// </summary>
        private void OnReqGetRMeesageListAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }
                GetRMessageListRsp rsp = WupHelper.PacketToResp<GetRMessageListRsp>(packet);
                if (rsp == null || rsp.vReportedMessages == null)
                {
                    return;
                }
                ObservableCollection<RMessageModel> TempList = new ObservableCollection<RMessageModel>();
                foreach (var item in rsp.vReportedMessages)
                {
                    if (item.tBase != null && item.tStat != null)
                    {
                        RMessageModel model = new RMessageModel();
                        model.SenderUid = item.tBase.lSenderUid;
                        model.SenderNick = item.tBase.sSenderNick;
                        model.sContent = item.tBase.sContent;
                        // Shows the report count followed by a fixed suffix. For example, iRCount
                        // 4 gives "4人举报".
                        model.ReportedCount = string.Format("{0}人举报", item.tStat.iRCount);
                        TempList.Add(model);
                        // Stops after 30 accepted rows. For example, with 50 valid entries only
                        // the first 30 in reply order are kept.
                        if (TempList.Count >= 30)
                        {
                            break;
                        }
                    }
                }
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    vRMessageList = TempList;
                }));
                TafLog Log = new TafLog(TempList.Count.ToString());
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {

            }

        }
        #endregion
        #region Notice
        /// <summary>
        /// Ignores notices for other users or for a sub-channel other than SubChanId. UserRole is
        /// stored before IsRoomManager runs, and losing manager status closes the report panel.
        /// </summary>
        private void HandleAuditorEnterLiveNotice(AuditorEnterLiveNotice Notice)
        {
            try
            {
                if (Notice == null)
                {
                    return;
                }
                if(Notice.lUid == CenterInfo.Instance().UserId(false).lUid && Notice.lSubcid == SubChanId)
                {
                    SendMsgSwitch = Notice.bSendMessagePopUp;
                    SendMsgTip = Notice.sSendMessageTips;
                    UserRole = (EAuditorUserType)Notice.iUserType;
                    // Clamps the server's duration so that negative values become 0, which means
                    // no timed guard expiry.
                    SendMsgForbidTime = Notice.iSendMessagePopUpAmtTime > 0 ? Notice.iSendMessagePopUpAmtTime : 0;
                    IsRoomMgr = IsRoomManager();
                    if (!IsRoomMgr && ShowRMsgList)
                    {
                        ShowRMsgList = false;
                    }
                    // Any guard expiry already running is stopped before a new one may start.
                    // Without this, an old countdown could drop a role granted later.
                    if (ForbidSpeakTimer.Enabled)
                    {
                        ForbidSpeakTimer.Stop();
                    }
                    // SendMsgForbidTime has already been clamped to zero or more; a zero would
                    // make the Interval throw. The guard role then lasts that many seconds: for
                    // example, 45 gives an Interval of 45000 ms, after which
                    // ForbidSpeakTimer_Elapsed drops the role.
                    if (UserRole == EAuditorUserType.EAUT_GUARD && SendMsgForbidTime > 0)
                    {
                        ForbidSpeakTimer.Interval = SendMsgForbidTime * 1000;
                        ForbidSpeakTimer.Start();
                    }
                    NoticeUserRoleChange(false);
                }
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// Broadcasts that role state changed, so other views can re-query. bIsLogout is true only
        /// on the logout path.
        /// </summary>
        private void NoticeUserRoleChange(bool bIsLogout)
        {
            try
            {
                UserRoleChangeNotice msg = new UserRoleChangeNotice();
                msg.bIsLogout = bIsLogout;
                CommImpl.Impl.PostMessage(msg);
            }
            catch { }
        }
        /// <summary>
        /// Stops the timer so it fires once. If the user is still GUARD, it downgrades the role to
        /// NOT_AUDITOR and closes the report panel, and a different role set in the meantime is
        /// kept. No role-change notice is posted here.
        /// </summary>
        private void ForbidSpeakTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                ForbidSpeakTimer.Stop();
                if (UserRole == EAuditorUserType.EAUT_GUARD)
                {
                    UserRole = EAuditorUserType.EAUT_NOT_AUDITOR;
                    IsRoomMgr = false;
                    if (ShowRMsgList)
                    {
                        ShowRMsgList = false;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// The user's own fields change only when uid and sub-channel match. The popup,
        /// auditor-list re-fetch and role-change broadcast happen for every notice, so another
        /// user's role change also refreshes the presenter's list.
        /// </summary>
        private void HandleAuditorRoleChangeNotice(AuditorRoleChangeNotice ChangeNotice)
        {
            try
            {
                if (ChangeNotice == null)
                {
                    return;
                }
                if (ChangeNotice.lUid == CenterInfo.Instance().UserId(false).lUid && ChangeNotice.lSubcid == SubChanId)
                {
                    // The role is stored before IsRoomManager runs below, so IsRoomMgr reflects
                    // the new role.
                    UserRole = (EAuditorUserType)ChangeNotice.iNewUserType;
                    SendMsgSwitch = ChangeNotice.bSendMessagePopUp;
                    SendMsgTip = ChangeNotice.sSendMessageTips;
                    SendMsgForbidTime = ChangeNotice.iSendMessagePopUpAmtTime > 0 ? ChangeNotice.iSendMessagePopUpAmtTime : 0;
                    if (ForbidSpeakTimer.Enabled)
                    {
                        ForbidSpeakTimer.Stop();
                    }
                    IsRoomMgr = IsRoomManager();
                    if (!IsRoomMgr && ShowRMsgList)
                    {
                        ShowRMsgList = false;
                    }
                    if (UserRole == EAuditorUserType.EAUT_GUARD && SendMsgForbidTime > 0)
                    {
                        // Same timed-guard rule as in HandleAuditorEnterLiveNotice: a GUARD with a
                        // positive duration starts a fresh countdown.
                        ForbidSpeakTimer.Interval = SendMsgForbidTime * 1000;
                        ForbidSpeakTimer.Start();
                    }
                }
                if (ChangeNotice.bPopUp && RoomMgrNoticeEvent != null)
                {

                    RoomMgrNoticeEvent(ChangeNotice.sSystemTips);

                }
                ReqGetAuditorListAsync();
                NoticeUserRoleChange(false);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Ignores notices for other users and non-positive uids. It updates the guild position and
        /// IsRoomMgr and then broadcasts, but unlike the guild-card reply it does not re-fetch the
        /// auditor list.
        /// </summary>
        private void HandleGHManagerChangeNotice(GuildPosNotice notice)
        {
            try
            {
                if (notice == null)
                {
                    return;
                }
                if (notice.lUid != CenterInfo.Instance().UserId(false).lUid || notice.lUid <= 0)
                {
                    return;
                }
                UserGHType = (EGuildPos)notice.iNewPos;
                IsRoomMgr = IsRoomManager();
                NoticeUserRoleChange(false);

            }
            catch (Exception)
            {

            }
        }
        #endregion
        #region Func
        /// <summary>
        /// A logged-out user is never a room manager. Otherwise it returns true for the PRESIDENT
        /// or AUDITOR role, for the presenter, or for any guild position, and GUARD and
        /// DEMO_AUDITOR do not count.
        /// </summary>
        public bool IsRoomManager()
        {
            try
            {
                if (!CenterInfo.Instance().bLogined)
                {
                    return false;
                }
                // For example, role NOT_AUDITOR with guild position Admin gives true, while role
                // GUARD with position NONE in someone else's room gives false.
                if ((UserRole == EAuditorUserType.EAUT_PRESIDENT || UserRole == EAuditorUserType.EAUT_AUDITOR) ||
                    CenterInfo.Instance().UserId(false).lUid == PresenterUid || UserGHType != EGuildPos.EGuildPos_NONE)
                {
                    return true;
                }
            }
            catch (Exception)
            {

            }
            return false;
        }
        /// <summary>
        /// True only for the plain AUDITOR role. Presenters, PRESIDENT and guild positions all
        /// return false here.
        /// </summary>
        public bool IsNormalRoomManager()
        {
            try
            {
                return UserRole == EAuditorUserType.EAUT_AUDITOR;
            }
            catch (Exception)
            {
 
            }
            return false;
        }
        /// <summary>
        /// True only for the PRESIDENT role. The barrage mute dialog receives this value.
        /// </summary>
        public bool IsSuperManager()
        {
            try
            {
                if (UserRole == EAuditorUserType.EAUT_PRESIDENT)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                
            }
            return false;
        }
        /// <summary>
        /// Compares the current uid with PresenterUid without checking login state.
        /// </summary>
        public bool IsPresenter()
        {
            try
            {
                if (CenterInfo.Instance().UserId(false).lUid == PresenterUid)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// True while PresenterUid is still 0, for example before any DoStart(true).
        /// </summary>
        public bool NoPresenter()
        {
            if (PresenterUid != 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only CDR and VC pass. ReqEditGuildVip uses this check, so an Admin cannot change guild
        /// VIPs.
        /// </summary>
        public bool IsGHRoleCanOperateMgr()
        {
            try
            {
                if (UserGHType == EGuildPos.EGuildPos_CDR || UserGHType == EGuildPos.EGuildPos_VC)
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Returns the first match in this order: CDR gives 1, VC 2, Admin 3, presenter 4,
        /// PRESIDENT role 5, and anything else 0. A guild position wins, so a presenter who is also
        /// VC gets 2, and a plain AUDITOR gets 0.
        /// </summary>
        public int GetUserRole()
        {
            try
            {
                if (UserGHType == EGuildPos.EGuildPos_CDR)
                {
                    return 1;
                }
                if (UserGHType == EGuildPos.EGuildPos_VC)
                {
                    return 2;
                }
                if (UserGHType == EGuildPos.EGuildPos_Admin)
                {
                    return 3;
                }
                if (IsPresenter())
                {
                    return 4;
                }
                if (IsSuperManager())
                {
                    return 5;
                }
            }
            catch
            {
            }
            return 0;
        }
        /// <summary>
        /// Accepts CDR, VC and Admin, one position more than IsGHRoleCanOperateMgr.
        /// </summary>
        public bool IsGHRoleEnableManager()
        {
            try
            {
                if ((UserGHType == EGuildPos.EGuildPos_CDR ||
                       UserGHType == EGuildPos.EGuildPos_VC ||
                       UserGHType == EGuildPos.EGuildPos_Admin))
                {
                    return true;
                }
            }
            catch (Exception)
            { }

            return false;
        }
        /// <summary>
        /// Linear search of the cached list. It gives false while the list is empty, including
        /// after it was cleared for a user who may not see it.
        /// </summary>
        public bool IsUserInAuditorList(long uid)
        {
            try
            {
                if (AuditorList == null || AuditorList.vAuditorItem == null || AuditorList.vAuditorItem.Count == 0)
                {
                    return false;
                }
                foreach (var item in AuditorList.vAuditorItem)
                {
                    if (item.lUid == uid)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                
            }
            return false;
        }
        /// <summary>
        /// A blocked user gets false and also sees the forbid tip for 5 seconds, and calling again
        /// restarts that window. A logged-out user gets false with no tip.
        /// </summary>
        public bool IsUserCanSpeak()
        {
            try
            {
                if (!CenterInfo.Instance().bLogined)
                {
                    return false;
                }
                if (UserRole == EAuditorUserType.EAUT_GUARD || UserRole == EAuditorUserType.EAUT_DEMO_AUDITOR)
                {
                    ShowUserForbidTip = true;
                    UserForbidTipText = SendMsgSwitch ? SendMsgTip : "你已被禁止发言！";
                    if (ShowForbidTipTimer.Enabled)
                    {
                        ShowForbidTipTimer.Stop();
                    }
                    ShowForbidTipTimer.Start();
                    return false;
                }
            }
            catch
            {
            }
            return true;
        }
        /// <summary>
        /// Stops the timer so the tip hides once, then clears ShowUserForbidTip. This runs on a
        /// thread-pool thread.
        /// </summary>
        private void ShowForbidTipTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                ShowForbidTipTimer.Stop();
                ShowUserForbidTip = false;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Updates the in-memory flag first, so it changes even if writing the settings file
        /// throws.
        /// </summary>
        public void SaveShowTip(bool show)
        {
            try
            {
                ShowEntranceTip = show;
                if (xmlFunc != null)
                {
                    xmlFunc.SaveToXmlFile(show);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Posts a single-button message box. iconType is passed through unchanged, and this class
        /// uses 3 after a success and 2 after a failure.
        /// </summary>
        private void ShowMessageBox(string msg, int iconType)
        {
            try
            {
                MessageBoxReq req = new MessageBoxReq();
                req.MsgText = msg;
                req.CancelVisible = false;
                req.IconType = iconType;
                CommImpl.Impl.PostMessage(req);
            }
            catch(Exception)
            {

            }
        }
        #endregion

        #region Command
        private RelayCommand _showForidCmd;
        /// <summary>
        /// Opens the report panel only while it is closed. The list fills in later, when
        /// OnReqGetRMeesageListAction swaps in the reply.
        /// </summary>
        public RelayCommand ShowForidCmd
        {
            get
            {
                return _showForidCmd
                    ?? (_showForidCmd = new GalaSoft.MvvmLight.Command.RelayCommand(
                                          () =>
                                          {
                                              try
                                              {
                                                  if (ShowRMsgList)
                                                  {
                                                      return;
                                                  }

                                                  // The empty-list text is chosen before NewMsgCome is
                                                  // cleared. If a push arrived since the last look, it
                                                  // says other managers have already handled the
                                                  // reports, otherwise that there are none.
                                                  EmptyTipText = NewMsgCome ? "被举报弹幕其他房管已经处理完毕" : "暂无被举报弹幕";
                                                  ReqGetRMeesageList();
                                                  NewMsgCome = false;
                                                  ShowRMsgList = true;
                                              }
                                              catch (Exception)
                                              {

                                              }
                                          }));
            }
        }

        private RelayCommand _closeForidCmd;
        /// <summary>
        /// Only hides the panel. The rows stay in vRMessageList until the next fetch replaces them.
        /// </summary>
        public RelayCommand CloseForidCmd
        {
            get
            {
                return _closeForidCmd
                    ?? (_closeForidCmd = new GalaSoft.MvvmLight.Command.RelayCommand(
                                          () =>
                                          {
                                              try
                                              {
                                                  ShowRMsgList = false;
                                              }
                                              catch (Exception)
                                              {

                                              }
                                          }));
            }
        }

        private RelayCommand _refreshForidCmd;

        /// <summary>
        /// Same fetch and flag handling as ShowForidCmd but without the open-panel check, so it
        /// works while the panel is showing.
        /// </summary>
        public RelayCommand RefreshForidCmd
        {
            get
            {
                return _refreshForidCmd
                    ?? (_refreshForidCmd = new GalaSoft.MvvmLight.Command.RelayCommand(
                                          () =>
                                          {
                                              try
                                              {
                                                  EmptyTipText = NewMsgCome ? "被举报弹幕其他房管已经处理完毕" : "暂无被举报弹幕";
                                                  ReqGetRMeesageList();
                                                  NewMsgCome = false;
                                              }
                                              catch (Exception)
                                              {

                                              }
                                          }));
            }
        }
        #endregion

        #region 贵宾设置
        /// <summary>
        /// Rejects zero IDs and any vip other than 0 (revoke path) or 1 (add path). Users who are
        /// not CDR or VC get a no-permission box instead, and vip rides as TempObj so the reply can
        /// pick its click-event key.
        /// </summary>
        private void ReqEditGuildVip(long guildId, long pid, long tarUid, string tarName, int vip)
        {
            try
            {
                if (guildId == 0 || pid == 0 || tarUid == 0)
                {
                    return;
                }
                if (vip != 0 && vip != 1)
                {
                    return;
                }
                if (!IsGHRoleCanOperateMgr())
                {
                    MessageBoxReq req = new MessageBoxReq();
                    req.MsgText = "对不起，您没有操作权限";
                    req.CancelVisible = false;
                    CommImpl.Impl.PostMessage(req);
                    return;
                }

                EditGuildVipReq request = new EditGuildVipReq();
                request.tId = CenterInfo.Instance().UserId(false);
                request.lGuildId = guildId;
                request.lTarUid = tarUid;
                request.iVip = vip;
                request.lPid = pid;
                request.sTarName = tarName;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<EditGuildVipReq>(request, "guildui", "editGuildVip");
                tafReq.TempObj = vip;
                tafReq.act2 += OnEditGuildVipAction;
                tafReq.eReqMode = TafReq.ReqModeTag.Retry;
                NetImpl.Impl.NetRequest(tafReq);
                TafLog Log = new TafLog(string.Format("Req Is Sended: tarUid={0}, guildId={1}", request.lTarUid, guildId));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Shows sDesc when it is present, then posts the set or undo click event. Neither step
        /// depends on a result code in the reply.
        /// </summary>
        private void OnEditGuildVipAction(UniPacket packet, object param)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }
                EditGuildVipRsp rsp = WupHelper.PacketToResp<EditGuildVipRsp>(packet);
                if (rsp == null)
                {
                    return;
                }
                if (!String.IsNullOrEmpty(rsp.sDesc))
                {
                    MessageBoxReq req = new MessageBoxReq();
                    req.MsgText = rsp.sDesc;
                    req.OkContent = "我知道了";
                    req.CancelVisible = false;
                    CommImpl.Impl.PostMessage(req);

                }

                // The vip value sent with the request comes back as param. A value of 1 gives the
                // set key, and anything else gives the undo key.
                int vip = int.Parse(param.ToString());
                ClickEvent evt = new ClickEvent();
                if (vip == 1)
                {
                    evt.sEventKey = "live room/set vip";
                }
                else
                {
                    evt.sEventKey = "live room/undo vip";
                }
                CommImpl.Impl.PostMessage(evt);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Looks up whether the model's user is already a VIP of this guild. It needs a GuildId
        /// from the own guild-card reply, and while GuildId is 0 the call does nothing.
        /// </summary>
        public void ReqUserGuildVip(GuildVipUserModel model)
        {
            try
            {
                if (model == null || model.Uid == 0 || GuildId == 0)
                {
                    return;
                }
                GetGuildVipIdReq req = new GetGuildVipIdReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lUid = model.Uid;
                req.lGuildId = GuildId;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetGuildVipIdReq>(req, "guildui", "getGuildVipId");
                tafReq.eReqMode = TafReq.ReqModeTag.Retry;
                tafReq.TempObj = model;
                tafReq.act2 += ReqUserGuildVipAction;
                NetImpl.Impl.NetRequest(tafReq);
                TafLog Log = new TafLog(string.Format("ReqUserGuildVip Is Sended: tarUid={0}, guildId={1}", model.Uid, GuildId));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {

            }
        }

        private void ReqUserGuildVipAction(UniPacket pack, object param)
        {
            try
            {
                if (pack == null || param == null)
                {
                    return;
                }
                GetGuildVipIdRsp rsp = WupHelper.PacketToResp<GetGuildVipIdRsp>(pack);
                GuildVipUserModel model = param as GuildVipUserModel;
                if (rsp == null || model == null)
                {
                    return;
                }

                // The user's current state decides the offer: iVip 0 opens the add confirmation
                // and 1 the revoke confirmation. Other values only reach the log.
                if (rsp.tId.iVip == 0)
                {
                    AddGuildVipWnd(model);
                }
                else if (rsp.tId.iVip == 1)
                {
                    DelGuildVipWnd(model);
                }


                TafLog Log = new TafLog(string.Format("ReqUserGuildVipActiong Is get: tarUid={0}, guildId={1}", model.Uid, GuildId));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {
 
            }
        }

        /// <summary>
        /// Asks for confirmation first. Only an answer that parses as true sends vip 1 with the
        /// current GuildId and PresenterUid.
        /// </summary>
        private void AddGuildVipWnd(GuildVipUserModel model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }

                MessageBoxReq req = new MessageBoxReq();
                req.MsgText = string.Format("您确定要将{0}添加为公会贵宾吗？", model.userNick);
                req.act += (answer) =>
                {
                    try
                    {
                        // The box answer arrives as an object and is parsed through its string
                        // form. A value that does not parse throws, and the catch below swallows
                        // it.
                        bool bValue = bool.Parse(answer.ToString());
                        if (bValue)
                        {
                            ReqEditGuildVip(GuildId, PresenterUid, model.Uid, model.userNick, 1);
                        }
                    }
                    catch (Exception)
                    {

                    }
                };
                CommImpl.Impl.PostMessage(req);
            }
            catch (Exception)
            {
 
            }
        }
        /// <summary>
        /// Same confirmation pattern as AddGuildVipWnd, but it sends vip 0 to revoke.
        /// </summary>
        private void DelGuildVipWnd(GuildVipUserModel model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }

                MessageBoxReq req = new MessageBoxReq();
                req.MsgText = string.Format("您确定要撤销{0}的贵宾身份吗？", model.userNick);
                req.act += (answer) =>
                {
                    try
                    {
                        bool bValue = bool.Parse(answer.ToString());
                        if (bValue)
                        {
                            ReqEditGuildVip(GuildId, PresenterUid, model.Uid, model.userNick, 0);
                        }
                    }
                    catch (Exception)
                    {

                    }
                };
                CommImpl.Impl.PostMessage(req);
            }
            catch (Exception)
            {
                
            }
        }
        #endregion

        #region 工会管理
        /// <summary>
        /// Fetches the target user's guild card. The model rides as TempObj so the reply handler
        /// can name and address that user.
        /// </summary>
        public void ReqGuildPosByUid(GuildVipUserModel model)
        {
            try
            {
                if (model == null || model.Uid <= 0)
                {
                    return;
                }

                GetGuildCardReq req = new GetGuildCardReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lPid = PresenterUid;
                req.lUid = model.Uid;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetGuildCardReq>(req, "guildui", "getGuildCard");
                tafReq.TempObj = model;
                tafReq.act2 += OnReqGuildPosByUidAction;
                NetImpl.Impl.NetRequest(tafReq);

                TafLog Log = new TafLog(string.Format("Req Is Send: pid={0}, tarUid={1}, curGuild={2}", PresenterUid, model.Uid, GuildId));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Compares the caller's position (UserGHType) with the target's position from the card,
        /// then opens a revoke confirmation, opens the add window, shows a refusal tip or does
        /// nothing.
        /// </summary>
        private void OnReqGuildPosByUidAction(UniPacket packet, object param)
        {
            try
            {
                if (packet == null || param == null)
                {
                    return;
                }
                GetGuildCardRsp rsp = WupHelper.PacketToResp<GetGuildCardRsp>(packet);
                GuildVipUserModel model = param as GuildVipUserModel;
                if (rsp == null || rsp.tCard == null || model == null)
                {
                    return;
                }

                EGuildPos Pos = (EGuildPos)rsp.tCard.iPos;

                // A VC caller cannot act on a CDR target or on another VC, and these refusals
                // return before the log is written.
                if (UserGHType == EGuildPos.EGuildPos_VC && Pos == EGuildPos.EGuildPos_CDR)
                {
                    ShowTipWnd("无权对会长进行身份设置！");
                    return;
                }
                if (UserGHType == EGuildPos.EGuildPos_VC &&
                         Pos == EGuildPos.EGuildPos_VC)
                {
                    ShowTipWnd("无权对其他副会长进行身份设置！");
                    return;
                }
                // CDR callers may revoke VC or Admin targets or add a NONE target. VC callers may
                // revoke Admin or add NONE, and other pairs, such as CDR on CDR or any Admin or
                // NONE caller, only reach the log.
                if (UserGHType == EGuildPos.EGuildPos_CDR)
                {
                    if (Pos == EGuildPos.EGuildPos_VC)
                    {
                        string text = string.Format("您真的要撤销{0}的公会副会长资格吗？", model.userNick);
                        DelGuildPos(GuildId, model.Uid, (int)EGuildPos.EGuildPos_VC, text);
                    }
                    else if (Pos == EGuildPos.EGuildPos_Admin)
                    {
                        string text = string.Format("您真的要撤销{0}的公会管理员资格吗？", model.userNick);
                        DelGuildPos(GuildId, model.Uid, (int)EGuildPos.EGuildPos_Admin, text);
                    }
                    else if (Pos == EGuildPos.EGuildPos_NONE)
                    {
                        // The add window receives the caller's own position, not the target's.
                        AddGuildPos(GuildId, model.Uid, model.userNick, UserGHType);
                    }
                }
                else if (UserGHType == EGuildPos.EGuildPos_VC)
                {
                    if (Pos == EGuildPos.EGuildPos_Admin)
                    {
                        string text = string.Format("您真的要撤销{0}的公会管理员资格吗？", model.userNick);
                        DelGuildPos(GuildId, model.Uid, (int)EGuildPos.EGuildPos_Admin, text);
                    }
                    else if (Pos == EGuildPos.EGuildPos_NONE)
                    {
                        AddGuildPos(GuildId, model.Uid, model.userNick, UserGHType);
                    }
                }
                TafLog Log = new TafLog(string.Format("tarUid={0}, tarPos={1},  selfPos={2}, guildId={3}", model.Uid, Pos, UserGHType, rsp.tCard.lGuildId));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Opens the modal AddGuildPosWnd on the UI thread, owned by the main window. The window
        /// handles the rest of the add.
        /// </summary>
        private void AddGuildPos(long guildId, long tarUid, string tarNick, EGuildPos pos)
        {
            try
            {
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    try
                    {
                        AddGuildPosWnd wnd = new AddGuildPosWnd();
                        wnd.Owner = Application.Current.MainWindow;
                        wnd.Init(tarUid, guildId, tarNick, pos);
                        wnd.ShowDialog();
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Confirmation box. On a true answer it sends op 2 with the target's current position to
        /// ReqEditGuildPos.
        /// </summary>
        private void DelGuildPos(long guildId, long uid, int pos, string TipText)
        {
            try
            {
                MessageBoxReq req = new MessageBoxReq();
                req.MsgText = TipText;
                req.act += (obj) =>
                    {
                        try
                        {
                            bool bValue = bool.Parse(obj.ToString());
                            if (bValue)
                            {
                                ReqEditGuildPos(guildId, uid, 2, (int)pos);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    };
                CommImpl.Impl.PostMessage(req);
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// Rejects non-positive guild or target IDs. The request is sent in Retry mode, and the
        /// reply only shows sReason when one is present.
        /// </summary>
        public void ReqEditGuildPos(long guildId, long targetUid, int op, int pos)
        {
            try
            {
                if (guildId <= 0 || targetUid <= 0)
                {
                    return;
                }
                EditGuildPosReq req = new EditGuildPosReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lUid = targetUid;
                req.lGuildId = guildId;
                req.iOpType = op;
                req.iPos = pos;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<EditGuildPosReq>(req, "guildui", "editGuildPos");
                tafReq.act += OnReqEditGuildPos;
                tafReq.eReqMode = TafReq.ReqModeTag.Retry;
                NetImpl.Impl.NetRequest(tafReq);
                TafLog Log = new TafLog(string.Format("guildId={0}, targetUid={1}, op={2}, pos={3}", guildId, targetUid, op, pos));
                CommImpl.Impl.PostMessage(Log);
            }
            catch (Exception)
            {
 
            }
        }

        private void OnReqEditGuildPos(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }
                EditGuildPosRsp rsp = WupHelper.PacketToResp<EditGuildPosRsp>(packet);
                if (rsp == null)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(rsp.sReason))
                {
                    ShowTipWnd(rsp.sReason);
                }
            }
            catch (Exception)
            {
 
            }
        }
        /// <summary>
        /// Single-button tip box with a fixed OK label, used for refusals and server reasons.
        /// </summary>
        private void ShowTipWnd(string text)
        {
            try
            {
                MessageBoxReq req = new MessageBoxReq();
                req.MsgText = text;
                req.OkContent = "我知道了";
                req.CancelVisible = false;
                CommImpl.Impl.PostMessage(req);
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #region 设置/解除房管
        /// <summary>
        /// Requires a non-empty nickname and positive lyyid and luid. The confirmation shows the
        /// nickname and lyyid, and only a true answer sends EAA_ADD for luid.
        /// </summary>
        private void AddManager(UserInfoModel _userinfo)
        {
            try
            {
                if (_userinfo == null || _userinfo.sNickName == "" || _userinfo.lyyid <= 0 || _userinfo.luid <= 0)
                {
                    return;
                }

                string message = string.Format("您确定要将{0}（{1}）添加为您的房管吗？", _userinfo.sNickName, _userinfo.lyyid);
                MessageBoxReq req = new MessageBoxReq();
                req.MsgText = message;
                req.IconType = 2;
                req.act += (obj) =>
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        if (!bool.Parse(obj.ToString()))
                            return;
                            RoomMgrViewModel.Instance().ReqAlterAuditorAsync(_userinfo.luid, EAuditorAction.EAA_ADD);
                    };
                CommImpl.Impl.PostMessage(req);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same checks and confirmation as AddManager, but a true answer sends EAA_REVOKE.
        /// </summary>
        private void DelManager(UserInfoModel _userinfo)
        {
            try
            {
                if (_userinfo == null || _userinfo.sNickName == "" || _userinfo.lyyid <= 0 || _userinfo.luid <= 0)
                {
                    return;
                }

                string message = string.Format("您确定要撤销{0}（{1}）的房管身份吗？", _userinfo.sNickName, _userinfo.lyyid);
                MessageBoxReq req = new MessageBoxReq();
                req.MsgText = message;
                req.IconType = 2;
                req.act += (obj) =>
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        if (!bool.Parse(obj.ToString()))
                            return;
                            RoomMgrViewModel.Instance().ReqAlterAuditorAsync(_userinfo.luid, EAuditorAction.EAA_REVOKE);
                    };
                CommImpl.Impl.PostMessage(req);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 判断用户名是否在显示UID名单
        /// <summary>
        /// 获取用户名是否在显示观看时长白名单
        /// </summary>
        private void CheckUserIsInShowUidWhiteList()
        {
            // Nothing is sent for a logged-out user. The user's own uid is both the name being
            // checked and the TempObj, so the reply can be matched to the account that asked.
            try
            {
                if (!CenterInfo.Instance().bLogined)
                {
                    return;
                }
                CheckNameValidReq req = new CheckNameValidReq();
                req.tUserId = CenterInfo.Instance().UserId(false);
                req.sName = req.tUserId.lUid.ToString();
                req.sType = "huyaid_uid_list";
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<CheckNameValidReq>(req, "huyauserui", "checkNameValid");
                tafReq.TempObj = req.tUserId.lUid;
                tafReq.act2 += OnCheckUserIsInShowUidWhiteListFinish;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Resets the flag on a missing packet or param, or after logout. A reply for a uid other
        /// than the one now logged in is dropped, so an answer for an old account cannot set the
        /// flag for a new one.
        /// </summary>
        private void OnCheckUserIsInShowUidWhiteListFinish(UniPacket pack, object param)
        {
            try
            {
                if (pack == null || param == null)
                {
                    bInShowUidWhiteList = false;
                    return;
                }
                if (!CenterInfo.Instance().bLogined)
                {
                    bInShowUidWhiteList = false;
                    return;
                }
                long lUid = (long)param;
                if (lUid != CenterInfo.Instance().UserId(false).lUid)
                {
                    return;
                }
                CheckNameValidRsp rsp = WupHelper.PacketToResp<CheckNameValidRsp>(pack);
                if (rsp == null)
                {
                    return;
                }
                // iCode 0 means the uid is on the list, and any other code clears the flag.
                bInShowUidWhiteList = rsp.iCode == 0 ? true : false;
            }
            catch
            {
 
            }
        }
        #endregion
    }
}
