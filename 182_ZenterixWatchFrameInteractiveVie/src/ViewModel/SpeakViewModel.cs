/*
 * Throttles chat sending for the current user and sends the text to the live-room service. A
 * single shared instance registers message-bus handlers and owns two 100 ms timers: one measures
 * the seconds since the last send and the other the seconds into a ban. It also keeps a running
 * send count, which IfCanSpeakOfFrequently turns into a temporary ban. Limits come in a normal and
 * a special set. ReadDynamicConfigLimitDate may overwrite both from a remote config, and
 * ReqUserRoleAndGetLimitDate copies one set into the active fields after checking whether the user
 * is the room's presenter, an auditor or a guild position holder. SpeakMessage and SpeakCmd clear
 * the input, check room and frequency rules, post report events and hand the text to
 * _doSpeakContent for an async request.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Wup;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using CmdSpeak = Zenterix.MessageBus.CmdSpeak;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdWin = Zenterix.MessageBus.CmdWin;
using CmdReport = Zenterix.MessageBus.CmdReport;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    public class SpeakViewModel : ViewModelBase
    {
        #region 单例
        static private SpeakViewModel _instance = null;
        static private Object LockInstance = new Object();

        /// <summary>
        /// Creates the instance lazily with double-checked locking, so every caller shares the same
        /// counters, timers and registered handlers.
        /// </summary>
        static public SpeakViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new SpeakViewModel();
                    }
                }
            }
            return _instance;
        }
        #endregion

        #region 控制发言
        
        //两次发言间隔
        private float TWO_TIMES_SPEAK_NORMAL = 6;
        //禁言时间
        private float BAN_SPEAK_TIME_NORMAL = 20;
        //判定禁言发言次数
        private int MAX_SPEAK_TIMES_NORMAL = 6;    // 用户
        //两次发言间隔(特殊)
        private float TWO_TIMES_SPEAK_SPECIAL = 6;
        //禁言时间
        private float BAN_SPEAK_TIME_SPECIAL = 20;
        //判定禁言发言次数
        private int MAX_SPEAK_TIMES_SPECIAL = 11;   //房管或主播

        /// <summary>
        /// Active limits read by the throttle: the seconds of quiet that restart the count, the
        /// seconds a ban lasts, and the send count that starts a ban. SetNormal and SetSpecial copy
        /// one of the sets above into these. The remote config changes only the sets, so new values
        /// take effect at the next role check.
        /// </summary>
        private float TWO_TIMES_SPEAK = 6;
        private float BAN_SPEAK_TIME = 20;
        private int MAX_SPEAK_TIMES = 6;

        /// <summary>
        /// CurSpeakTimes counts sends made less than TWO_TIMES_SPEAK seconds apart. CurBanTime and
        /// CurTimeAfterLastSpeak are in seconds and grow by 0.1 on each 100 ms timer tick.
        /// </summary>
        private int CurSpeakTimes;
        private float CurBanTime;
        private float CurTimeAfterLastSpeak; //距上一次发言的时间

        private System.Timers.Timer AfterLastSpeakTimer;
        private System.Timers.Timer BanTimeTimer;

        /// <summary>
        /// False while a ban runs. RefreshSpeakInfo sets it back, which happens when the ban runs
        /// out, on DoStart(true) and on login.
        /// </summary>
        private bool bCanSpeak = true;
        /// <summary>
        /// Lets SpeakMessage post the too-fast report only for the first blocked attempt after a
        /// successful send.
        /// </summary>
        private bool IfCanReport = false;

        /// <summary>
        /// Set once a config response with a map arrives. DelayToReadDynamci uses it to retry the
        /// config request once, two seconds after construction.
        /// </summary>
        private bool IsReadDynamciConfigSuccess = false;
        private System.Timers.Timer DelayToReadDynamci = null;

        // 普通0,房管1
        private int UserRoleToReport = 0;

        /// <summary>
        /// Requests the remote limits first, then wires bus handlers and timers, then login
        /// tracking. Exceptions are swallowed, so a failure leaves whatever was set up so far, with
        /// the built-in limits.
        /// </summary>
        private SpeakViewModel()
        {
            try
            {
                ReadDynamicConfigLimitDate();
                InitAction();
                InitLogin();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Passing true resets the counters and any ban and recomputes the role-based limits. False
        /// does nothing.
        /// </summary>
        public void DoStart(bool bStart)
        {
            try
            {
                if (bStart)
                {
                    RefreshSpeakInfo();
                    ReqUserRoleAndGetLimitDate();
                }
            }
            catch
            {
            }
        }

        private void InitAction()
        {
            try{
                // Answers a frequency-only query through msg.act. The query counts as a send
                // attempt, because IfCanSpeakOfFrequently advances the counter and may start a
                // ban.
                CommImpl.Impl.RegisterFunc(typeof(CmdSpeak.IsCanSpeakOfFrequentlyReq), (obj) =>
                {
                    try
                    {
                        CmdSpeak.IsCanSpeakOfFrequentlyReq msg = obj as CmdSpeak.IsCanSpeakOfFrequentlyReq;
                        if (msg == null)
                        {
                            return;
                        }
                        CmdSpeak.IsCanSpeakOfFrequentlyRsp rsp = new CmdSpeak.IsCanSpeakOfFrequentlyRsp();

                        rsp.bCanSpeak = this.IfCanSpeakOfFrequently();
                        if (!rsp.bCanSpeak)
                        {
                            // Remaining ban seconds for display. With BAN_SPEAK_TIME 20 and
                            // CurBanTime 5.3, 20 − 5.3 + 1 = 15.7, which truncates to 15.
                            int nLeftTime =(int)(BAN_SPEAK_TIME-CurBanTime+1);
                            rsp.sForbidTipText = "说得太快啦，休息" + nLeftTime.ToString() + "秒吧~";
                        }

                        if (msg.act != null)
                        {
                            msg.act(rsp);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                });
                // Sends the given text straight through _doSpeakContent, without the room or
                // frequency checks that SpeakMessage applies. A null sContent throws, and the
                // catch swallows it.
                CommImpl.Impl.RegisterFunc(typeof(CmdSpeak.SpeakConent), (obj) =>
                {
                    try
                    {
                        CmdSpeak.SpeakConent msg = obj as CmdSpeak.SpeakConent;
                        if (msg == null)
                        {
                            return;
                        }
                        if (msg.sContent.Length > 0)
                        {
                            this._doSpeakContent(msg.sContent);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                });
                // Replies through isCanSpeak.act with IsCanSpeak(), which also records an attempt
                // and may show the forbid tip.
                CommImpl.Impl.Register(typeof(CmdSpeak.IsCanSpeak), (obj) =>
                {
                    CmdSpeak.IsCanSpeak isCanSpeak = obj as CmdSpeak.IsCanSpeak;
                    if (isCanSpeak == null)
                    {
                        return;
                    }
                    try
                    {
                        isCanSpeak.act(IsCanSpeak());
                    }
                    catch
                    {
                    }
                });

                // Each tick of these timers adds 0.1 s to its counter. They are started only from
                // IfCanSpeakOfFrequently and stop themselves. Elapsed runs on a thread-pool
                // thread, not the UI thread.
                AfterLastSpeakTimer = new System.Timers.Timer();
                AfterLastSpeakTimer.Interval = 100;
                AfterLastSpeakTimer.Elapsed += new System.Timers.ElapsedEventHandler(AfterLastSpeakTimer_Tick);

                BanTimeTimer = new System.Timers.Timer();
                BanTimeTimer.Interval = 100;
                BanTimeTimer.Elapsed += new System.Timers.ElapsedEventHandler(BanTimeTimer_Tick);


                // Fires once, because the handler stops it on its first tick; System.Timers.Timer
                // repeats by default.
                DelayToReadDynamci = new System.Timers.Timer();
                DelayToReadDynamci.Interval = 2000;
                DelayToReadDynamci.Elapsed += DelayToReadDynamci_Elapsed;
                DelayToReadDynamci.Start();
            }
            catch(Exception e){
            }
        }

        private void InitLogin()
        {
            try
            {
                global::MsgBus.CenterInfo centerInfo = global::MsgBus.CenterInfo.Instance();
                // Each login resets the throttle and re-derives the role limits, so the earlier
                // counts and role no longer apply. A logout only updates bLogin.
                centerInfo.ActLoginState += (uid, b) =>
                {
                    try
                    {
                        bLogin = b;
                        if (bLogin)
                        {
                            RefreshSpeakInfo();
                            ReqUserRoleAndGetLimitDate();
                        }
                    }
                    catch { }
                };
                // Seeds bLogin with the login state at construction, covering a login that
                // happened before the handler was attached.
                bLogin = global::MsgBus.CenterInfo.Instance().bLogined;
            }
            catch { }
        }
        #region 发言条件
        /// <summary>
        /// Checks the room-level permission first, then the frequency limit. When throttled, it
        /// shows the forbid tip with the remaining seconds and restarts ShowForbidTipTimer. A true
        /// result counts as a send in the throttle.
        /// </summary>
        public bool IsCanSpeak()
        {
            if (RoomManager.RoomMgrViewModel.Instance().IsUserCanSpeak() == false)
            {
                return false;
            }
            if (this.IfCanSpeakOfFrequently() == false)
            {

                int nLeftTime =(int)(BAN_SPEAK_TIME-CurBanTime+1);
                RoomManager.RoomMgrViewModel.Instance().ShowUserForbidTip = true;
                RoomManager.RoomMgrViewModel.Instance().UserForbidTipText = "说得太快啦，休息"+nLeftTime.ToString()+"秒吧~";
                if (RoomManager.RoomMgrViewModel.Instance().ShowForbidTipTimer.Enabled)
                {
                    RoomManager.RoomMgrViewModel.Instance().ShowForbidTipTimer.Stop();
                }
                RoomManager.RoomMgrViewModel.Instance().ShowForbidTipTimer.Start();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Bound input text. MVVM Light's Set raises PropertyChanged only when the value changes,
        /// and false skips broadcasting on the messenger.
        /// </summary>
        public string sContent
        {
            get
            {
                return this._sContent;
            }
            set
            {
                Set("sContent", ref this._sContent, value, false);
            }
        }

        private bool _bLogin;
        public bool bLogin
        {
            get
            {
                return this._bLogin;
            }
            set
            {
                Set("bLogin", ref this._bLogin, value, false);
                
            }
        }

        private string _sContent="";

        /// <summary>
        /// Sends one chat line after validation. Only space characters are removed for the
        /// emptiness test, so text made only of spaces is refused with a message box. When the text
        /// passes, the original sText, spaces included, is what gets sent.
        /// </summary>
        public void SpeakMessage(string sText)
        {
            try
            {
                string tmp = sText.Replace(@" ", @"");
                if (tmp.Length == 0 || tmp.Length == 0)
                {
                    CmdWin.MessageBoxReq req = new CmdWin.MessageBoxReq();
                    req.MsgText = "不能发送空消息！";
                    req.CancelVisible = false;
                    CommImpl.Impl.PostMessage(req);
                }
                else
                {
                    // The input is cleared before the permission and frequency checks, so blocked
                    // text is discarded as well.
                    sContent = "";
                    if (RoomManager.RoomMgrViewModel.Instance().IsUserCanSpeak() == false)
                    {
                        return;
                    }
                    if (this.IfCanSpeakOfFrequently() == false)
                    {
                        int nLeftTime =(int)(BAN_SPEAK_TIME-CurBanTime+1);
                        RoomManager.RoomMgrViewModel.Instance().ShowUserForbidTip = true;
                        RoomManager.RoomMgrViewModel.Instance().UserForbidTipText = "说得太快啦，休息"+nLeftTime.ToString()+"秒吧~";
                        if (RoomManager.RoomMgrViewModel.Instance().ShowForbidTipTimer.Enabled)
                        {
                            RoomManager.RoomMgrViewModel.Instance().ShowForbidTipTimer.Stop();
                        }
                        RoomManager.RoomMgrViewModel.Instance().ShowForbidTipTimer.Start();

                        // One report per run of blocked attempts: IfCanReport is cleared here and
                        // set again only by a successful send below.
                        if (IfCanReport)
                        {
                            IfCanReport = false;
                            CmdReport.ClickEvent msg = new CmdReport.ClickEvent();
                            msg.sEventKey = "Status/BarrageTooFast";
                            if (UserRoleToReport == 0)
                            {
                                msg.sEventDes = "普通用户";
                            }
                            else if (UserRoleToReport == 1)
                            {
                                msg.sEventDes = "房管身份";
                            }
                            CommImpl.Impl.PostMessage(msg);
                        }
                        return;
                    }
                    else
                    {
                        // Allowed path: arms the next too-fast report, sends, then posts the send
                        // click event. The send is asynchronous, so this event is posted before
                        // any server reply.
                        IfCanReport = true;

                        this._doSpeakContent(sText);

                        CmdReport.ClickEvent msg = new CmdReport.ClickEvent();
                        msg.sEventKey = "Audience/LiveRoom/Send";
                        CommImpl.Impl.PostMessage(msg);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, such as from a null sText, is logged through the message bus
                // instead of reaching the caller.
                CmdLog.TafLog msg = new CmdLog.TafLog(e.Message, true);
                CommImpl.Impl.PostMessage(msg);
            }
        }
        /// <summary>
        /// Builds a SendMessageReq addressed to the current room from CenterInfo and sends it
        /// asynchronously to liveui.sendMessage. The reply is handled later in act3.
        /// </summary>
        private void _doSpeakContent(string sText)
        {
            ZENTERIX.SendMessageReq rq = new ZENTERIX.SendMessageReq();
            rq.tUserId = Zenterix.MsgBus.CenterInfo.Instance.UserId(true);
            rq.lTid = global::MsgBus.CenterInfo.Instance().lRoomTid;
            rq.lSid = global::MsgBus.CenterInfo.Instance().lRoomSid;
            rq.lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;
            rq.sContent = sText;

            //加入自定义弹幕的信息
            InteractiveViewViewModel.Instance().CheckBulletScreenSetting();
            if (InteractiveViewViewModel.Instance().iSelectorId > 0)
            {
                rq.tBulletFormat = new ZENTERIX.BulletFormat();
                rq.tBulletFormat.iFontColor = InteractiveViewViewModel.Instance().iBulletScreenColor;
            }

            TafReq req = new TafReq();
            req.Pack = WupHelper.MakeupPacket(rq, "liveui", "sendMessage");

            req.act3 = (UniPacket pack, object obj, int iRetCode) =>
            {
                string sLogMsg = "";
                try
                {
                    // A missing packet or a non-zero return code only logs. sLogMsg is assigned
                    // before returning, so the finally block still writes it.
                    if (pack == null || iRetCode != 0)
                    {
                        sLogMsg = string.Format("send msg error, code:{0}, text:{1}", iRetCode, sText);
                        return;
                    }

                    ZENTERIX.SendMessageRsp rsp = WupHelper.PacketToResp<ZENTERIX.SendMessageRsp>(pack);
                    sLogMsg = string.Format("recv send msg rsp, code{0}, status:{1} ,text:{2}"
                        ,iRetCode,rsp.iStatus,sText);
                    // The branches are exclusive and checked in order: status 905 posts
                    // ShowMobileBindWnd, otherwise a non-empty sToast is shown in a message box,
                    // otherwise a tNotice is passed to ActInsertMySelfMsg.
                    if (rsp.iStatus == 905)//绑定手机
                    {
                        Notice.ShowMobileBindWnd bindWnd = new Notice.ShowMobileBindWnd();
                        CommImpl.Impl.PostMessage(bindWnd);

                    } 
                    else if (!string.IsNullOrEmpty(rsp.sToast))
                    {
                        CmdWin.MessageBoxReq boxReq = new CmdWin.MessageBoxReq();
                        boxReq.MsgText = rsp.sToast;
                        boxReq.CancelVisible = false;
                        CommImpl.Impl.PostMessage(boxReq);
                    }
                    else if (rsp.tNotice != null)
                    {
                        global::MsgBus.CenterInfo.Instance().ActInsertMySelfMsg(rsp.tNotice);
                    }
                }
                catch
                {

                }
                finally
                {
                    // Logs at most one line per reply. If decoding throws, sLogMsg is still empty
                    // and nothing is logged.
                    if (!string.IsNullOrEmpty(sLogMsg))
                    {
                        CmdLog.TafLog msg = new CmdLog.TafLog(sLogMsg, false);
                        CommImpl.Impl.PostMessage(msg);
                    }
                }
            };

            req.eReqMode = TafReq.ReqModeTag.ReqMode_Async;
            NetImpl.Impl.NetRequest(req);
        }

        /// <summary>
        /// Single retry of the config request. It runs only if no response carrying a config map
        /// has arrived within two seconds of construction.
        /// </summary>
        void DelayToReadDynamci_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                DelayToReadDynamci.Stop();
                if (false == IsReadDynamciConfigSuccess)
                {
                    ReadDynamicConfigLimitDate();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Clears any ban and all counters. When called from DoStart or login while BanTimeTimer
        /// runs, that timer keeps ticking from 0 and calls this again once it passes
        /// BAN_SPEAK_TIME.
        /// </summary>
        private void RefreshSpeakInfo()
        {
            bCanSpeak = true;
            CurSpeakTimes = 0;
            CurBanTime = 0;
            CurTimeAfterLastSpeak = 0;
        }
        /// <summary>
        /// Records one send attempt and decides whether it may go out. A gap of at least
        /// TWO_TIMES_SPEAK seconds restarts the count at 1. Otherwise the count grows, and reaching
        /// MAX_SPEAK_TIMES starts a ban while still allowing this attempt. With gaps under 6 s and
        /// MAX_SPEAK_TIMES 6, the first call after a reset takes the count from 0 to 1 and the
        /// sixth takes it to 6, so six sends pass and the seventh is refused. During a ban nothing
        /// is counted and false is returned.
        /// </summary>
        private bool IfCanSpeakOfFrequently()
        {
            if(true==bCanSpeak)
            {
                if (CurTimeAfterLastSpeak >= TWO_TIMES_SPEAK)
                {
                    CurSpeakTimes = 1;
                }
                else
                {
                    CurSpeakTimes++;
                    if (CurSpeakTimes >= MAX_SPEAK_TIMES)
                    {
                        bCanSpeak = false;
                        CurBanTime = 0;
                        if (BanTimeTimer != null)
                        {
                            BanTimeTimer.Start();
                        }
                    }
                }
                // Every allowed attempt restarts the gap measurement from 0.
                CurTimeAfterLastSpeak = 0;
                if (AfterLastSpeakTimer != null)
                {
                    AfterLastSpeakTimer.Start();
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private void BanTimeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The ban ends on the first tick where the total exceeds BAN_SPEAK_TIME, about
                // 20.1 s for a limit of 20. RefreshSpeakInfo then clears the send count as well.
                CurBanTime = CurBanTime + 0.1f;
                if (CurBanTime > BAN_SPEAK_TIME)
                {
                    RefreshSpeakInfo();
                    BanTimeTimer.Stop();
                }
            }
            catch (Exception)
            {

            }
        }

        private void AfterLastSpeakTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                CurTimeAfterLastSpeak = CurTimeAfterLastSpeak + 0.1f;
                // Stops once the gap passes TWO_TIMES_SPEAK. The value left just above it is
                // enough for the >= test in IfCanSpeakOfFrequently to restart the count.
                if (CurTimeAfterLastSpeak > TWO_TIMES_SPEAK)
                {
                    AfterLastSpeakTimer.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the normal set into the active fields. Only ReqUserRoleAndGetLimitDate and the
        /// role replies switch between the sets.
        /// </summary>
        private void SetNormal()
        {
            try
            {
                TWO_TIMES_SPEAK = TWO_TIMES_SPEAK_NORMAL;
                BAN_SPEAK_TIME = BAN_SPEAK_TIME_NORMAL;
                MAX_SPEAK_TIMES = MAX_SPEAK_TIMES_NORMAL;
            }
            catch (Exception)
            {
            }
        }

        private void SetSpecial()
        {
            try
            {
                TWO_TIMES_SPEAK = TWO_TIMES_SPEAK_SPECIAL;
                BAN_SPEAK_TIME = BAN_SPEAK_TIME_SPECIAL;
                MAX_SPEAK_TIMES = MAX_SPEAK_TIMES_SPECIAL;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 解析媒体条件文件
        
        /// <summary>
        /// Recomputes the active limits for the current room. It starts from the normal set and
        /// report role 0. For a logged-in user in a room with a non-zero presenter id, it applies
        /// the special set at once when the user is that presenter; otherwise it asks the server
        /// for the user's auditor role.
        /// </summary>
        private void ReqUserRoleAndGetLimitDate()
        {
            try
            {
                //开启时重置为普通
                SetNormal();
                UserRoleToReport = 0;

                if (global::MsgBus.CenterInfo.Instance().bLogined && global::MsgBus.CenterInfo.Instance().lRoomPid != 0)
                {
                    //主播
                    if (global::MsgBus.CenterInfo.Instance().UserId(false).lUid == global::MsgBus.CenterInfo.Instance().lRoomPid)
                    {
                        SetSpecial();
                        return;
                    }
                    else//房管
                    {
                        // The answer arrives asynchronously in OnReqGetAuditorRoleAction, and the
                        // normal limits apply until then.
                        ReqGetAuditorRoleAsync();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks liveui.getAuditorRole about the current user for this presenter, room and
        /// subchannel.
        /// </summary>
        private void ReqGetAuditorRoleAsync()
        {
            try
            {
                ZENTERIX.GetAuditorRoleReq req = new ZENTERIX.GetAuditorRoleReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
                req.lPresenterUid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                req.lTid = global::MsgBus.CenterInfo.Instance().lRoomTid;
                req.lSubcid = global::MsgBus.CenterInfo.Instance().lRoomSid;

                Zenterix.MessageBus.CmdNet.TafReq msgReq = new Zenterix.MessageBus.CmdNet.TafReq();
                msgReq.Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getAuditorRole");

                msgReq.act += OnReqGetAuditorRoleAction;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(msgReq);
            }
            catch (System.Exception ex)
            {
            }

        }

        /// <summary>
        /// Applies the special limits, with report role 1, only when the reply is about this user
        /// and this subchannel and names a guild, admin or moderator type. Every other outcome
        /// falls back to the guild-card check: no packet, no decoded reply, another user or
        /// subchannel, or another type.
        /// </summary>
        private void OnReqGetAuditorRoleAction(Wup.UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    ReqGetGuildCard();
                    return;
                }

                ZENTERIX.AuditorEnterLiveNotice rsp = Wup.WupHelper.PacketToResp<ZENTERIX.AuditorEnterLiveNotice>(packet);
                if (rsp == null)
                {
                    ReqGetGuildCard();
                    return;
                }
                else
                {
                    if (rsp.lUid == global::MsgBus.CenterInfo.Instance().UserId(false).lUid && rsp.lSubcid == global::MsgBus.CenterInfo.Instance().lRoomSid)
                    {
                        ZENTERIX.EAuditorUserType nType = (ZENTERIX.EAuditorUserType)rsp.iUserType;
                        if (nType == ZENTERIX.EAuditorUserType.EUT_GUILD || nType == ZENTERIX.EAuditorUserType.EUT_ADMIN || nType == ZENTERIX.EAuditorUserType.EUT_MODERATOR)
                        {
                            SetSpecial();
                            UserRoleToReport = 1;
                            CmdLog.TafLog msg = new CmdLog.TafLog(string.Format("Speak Limit UserRole Is Special"), false);
                            CommImpl.Impl.PostMessage(msg);
                        }
                        else
                        {
                            ReqGetGuildCard();
                        }
                    }
                    else
                    {
                        ReqGetGuildCard();
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Second role check: asks guildui.getGuildCard for the current user's card under the
        /// room's presenter.
        /// </summary>
        private void ReqGetGuildCard()
        {
            try
            {
                GetGuildCardReq req = new GetGuildCardReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
                req.lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                req.lUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;

                Zenterix.MessageBus.CmdNet.TafReq msgReq = new Zenterix.MessageBus.CmdNet.TafReq();
                msgReq.Pack = Wup.WupHelper.MakeupPacket(req, "guildui", "getGuildCard");

                msgReq.act += OnReqGetGuildCardAction;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(msgReq);
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// A card for this user with a non-zero iPos switches to the special limits with report
        /// role 1. Any other reply keeps the normal limits.
        /// </summary>
        private void OnReqGetGuildCardAction(Wup.UniPacket packet)
        {
            try
            {
                GetGuildCardRsp rsp = Wup.WupHelper.PacketToResp<GetGuildCardRsp>(packet);
                if (rsp == null)
                {
                    return;
                }

                if (rsp.tCard == null)
                {
                    return;
                }

                else
                {
                    if (global::MsgBus.CenterInfo.Instance().UserId(false).lUid == rsp.tCard.lUid)
                    {
                        if (rsp.tCard.iPos != 0)
                        {
                            SetSpecial();
                            UserRoleToReport = 1;
                            CmdLog.TafLog msg = new CmdLog.TafLog(string.Format("Speak Limit UserRole Is Special"), false);
                            CommImpl.Impl.PostMessage(msg);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Requests the speaklimit tag of the pc_exe dynamic config from mobileui.getDynamicConfig.
        /// ReadDynamicConfigAction handles the reply.
        /// </summary>
        private void ReadDynamicConfigLimitDate()
        {
            try
            {
                ZENTERIX.GetDynamicConfigReq req = new ZENTERIX.GetDynamicConfigReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
                req.mpParams = new Dictionary<string, string>();
                req.mpParams.Add("platform", "pc_exe");
                req.mpParams.Add("tag","speaklimit");

                Zenterix.MessageBus.CmdNet.TafReq msgReq = new Zenterix.MessageBus.CmdNet.TafReq();
                msgReq.Pack = Wup.WupHelper.MakeupPacket(req, "mobileui", "getDynamicConfig");

                msgReq.act += ReadDynamicConfigAction;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(msgReq);
            }
            catch (System.Exception ex)
            {
            }
        }

        private void ReadDynamicConfigAction(Wup.UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }

                ZENTERIX.GetDynamicConfigRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetDynamicConfigRsp>(packet);
                if (rsp == null)
                {
                    return;
                }

                if (rsp.mpConfig == null)
                {
                    return;
                }

                // Marked successful as soon as a map arrives, before parsing. A value that
                // Convert.ToInt32 cannot parse therefore ends in the catch with the flag already
                // true, so no retry follows.
                IsReadDynamciConfigSuccess = true;

                // Missing or empty keys leave their value at 0, which blocks the update below.
                int nTwoTimesSpeak_Normal = 0;
                int nBanSpeakTime_Normal = 0;
                int nMaxSpeakTimes_Normal = 0;
                int nTwoTimesSpeak_Special = 0;
                int nBanSpeakTime_Special = 0;
                int nMaxSpeakTimes_Special = 0;
                if (rsp.mpConfig.ContainsKey("TWO_TIMES_SPEAK_NORMAL"))
                {
                    string sConstent = rsp.mpConfig["TWO_TIMES_SPEAK_NORMAL"];
                    if (!string.IsNullOrEmpty(sConstent))
                    {
                        nTwoTimesSpeak_Normal = System.Convert.ToInt32(sConstent);
                    }
                }
                if (rsp.mpConfig.ContainsKey("BAN_SPEAK_TIME_NORMAL"))
                {
                    string sConstent = rsp.mpConfig["BAN_SPEAK_TIME_NORMAL"];
                    if (!string.IsNullOrEmpty(sConstent))
                    {
                        nBanSpeakTime_Normal = System.Convert.ToInt32(sConstent);
                    }
                }
                if (rsp.mpConfig.ContainsKey("MAX_SPEAK_TIMES_NORMAL"))
                {
                    string sConstent = rsp.mpConfig["MAX_SPEAK_TIMES_NORMAL"];
                    if (!string.IsNullOrEmpty(sConstent))
                    {
                        nMaxSpeakTimes_Normal = System.Convert.ToInt32(sConstent);
                    }
                }
                if (rsp.mpConfig.ContainsKey("TWO_TIMES_SPEAK_SPECIAL"))
                {
                    string sConstent = rsp.mpConfig["TWO_TIMES_SPEAK_SPECIAL"];
                    if (!string.IsNullOrEmpty(sConstent))
                    {
                        nTwoTimesSpeak_Special = System.Convert.ToInt32(sConstent);
                    }
                }
                if (rsp.mpConfig.ContainsKey("BAN_SPEAK_TIME_SPECIAL"))
                {
                    string sConstent = rsp.mpConfig["BAN_SPEAK_TIME_SPECIAL"];
                    if (!string.IsNullOrEmpty(sConstent))
                    {
                        nBanSpeakTime_Special = System.Convert.ToInt32(sConstent);
                    }
                }
                if (rsp.mpConfig.ContainsKey("MAX_SPEAK_TIMES_SPECIAL"))
                {
                    string sConstent = rsp.mpConfig["MAX_SPEAK_TIMES_SPECIAL"];
                    if (!string.IsNullOrEmpty(sConstent))
                    {
                        nMaxSpeakTimes_Special = System.Convert.ToInt32(sConstent);
                    }
                }

                // All six values must be positive, or none is applied, so a partial config keeps
                // the earlier limits. Each count limit gets 1 added: a configured 5 becomes a MAX
                // of 6, which by the trace in IfCanSpeakOfFrequently lets six close sends through
                // before the ban.
                if (nTwoTimesSpeak_Normal > 0 && nBanSpeakTime_Normal > 0 && nMaxSpeakTimes_Normal > 0 && nTwoTimesSpeak_Special > 0 && nBanSpeakTime_Special > 0 && nMaxSpeakTimes_Special > 0)
                {
                    TWO_TIMES_SPEAK_NORMAL = nTwoTimesSpeak_Normal;
                    BAN_SPEAK_TIME_NORMAL = nBanSpeakTime_Normal;
                    MAX_SPEAK_TIMES_NORMAL = nMaxSpeakTimes_Normal + 1;
                    TWO_TIMES_SPEAK_SPECIAL = nTwoTimesSpeak_Special;
                    BAN_SPEAK_TIME_SPECIAL = nBanSpeakTime_Special;
                    MAX_SPEAK_TIMES_SPECIAL = nMaxSpeakTimes_Special + 1;
                }

                // Logs the raw parsed values, zeros included, whether or not they were applied.
                CmdLog.TafLog msg = new CmdLog.TafLog(string.Format("Req Speak limit Data Success:{0},{1},{2},{3},{4},{5}", nTwoTimesSpeak_Normal, nBanSpeakTime_Normal, nMaxSpeakTimes_Normal, nTwoTimesSpeak_Special, nBanSpeakTime_Special, nMaxSpeakTimes_Special), false);
                CommImpl.Impl.PostMessage(msg);

            }
            catch (System.Exception ex)
            {
            }
        }

        #endregion
        #endregion

        private RelayCommand _speakCmd;

        /// <summary>
        /// Gets the SpeakCmd property.
        /// </summary>
        public RelayCommand SpeakCmd
        {
            get
            {
                // Created on first access and then reused. A logged-out user gets the login window
                // instead of a send. A null sContent becomes empty, so SpeakMessage shows the
                // empty-message box rather than throwing.
                return _speakCmd
                    ?? (_speakCmd = new RelayCommand(
                                          () =>
                                          {
                                              try
                                              {
                                                  if (!Zenterix.MsgBus.CenterInfo.Instance.bLogined)
                                                  {
                                                      global::MsgBus.CenterInfo.Instance().ShowLoginWnd();
                                                      return;
                                                  }
                                                  if (sContent == null)
                                                  {
                                                      sContent = "";
                                                  }
                                                  this.SpeakMessage(sContent);
                                              }
                                              catch (Exception)
                                              {
                                              }
                                          }));
            }
        }
    }
}
