using GalaSoft.MvvmLight.Messaging;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWin;
using NetImpl = Zenterix.MessageBus.NetImpl;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using Wup;
using Wup.Jce;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {
        public bool bEnableTransRoomOption
        {
            get
            {
                return _bEnableTransRoomOption;
            }
            set
            {
                _bEnableTransRoomOption = value;
                // Every set posts a fresh TransRoomUser, even when the value is unchanged. It
                // carries whatever lNeedAcceptTransMeetingUid holds at that moment, so set the uid
                // first.
                TransRoomUser transRoomUser = new TransRoomUser();
                transRoomUser.lUid = lNeedAcceptTransMeetingUid;
                transRoomUser.bEnableOption = _bEnableTransRoomOption;
                CommImpl.Impl.PostMessage(transRoomUser);
            }
        }

        //在线交朋友新增
        private void _initEnvironment()
        {
            String[] args = Environment.GetCommandLineArgs();
            foreach (String startupEvent in args)
            {
                // Arguments without '=' are skipped. "a=b=c" stores "b" under "a", and a repeated
                // key keeps the last value.
                String[] paramPair = startupEvent.Split('=');
                if (paramPair.Length > 1)
                {
                    startupEventArgs[paramPair[0]] = paramPair[1];
                }
            }
        }

        public static String getStartEventParamItem(String key)
        {
            if (startupEventArgs.ContainsKey(key))
            {
                return startupEventArgs[key];
            }
            // A missing key gives an empty string, not null, so callers can test Length directly.
            return "";
        }

        private void _initTrans()
        {
            _initEnvironment();
            // All three of these startup arguments must be present and non-empty.
            if (getStartEventParamItem("-yyver").Length > 0 && getStartEventParamItem("-templatever").Length > 0 && getStartEventParamItem("-yysdkver").Length > 0)
            {
                bIsYYRunning = true;
            }
            this._reqRspTimerOut = new System.Timers.Timer();
            // 20000 ms is 20 s. The timer is only configured here, not started.
            this._reqRspTimerOut.Interval = 20000.0;
            this._reqRspTimerOut.Elapsed += new System.Timers.ElapsedEventHandler(this.Timer_Elapsed);
            try
            {
                JiaoYouImpl.instance().EventArgsPush += delegate (object s, PushArgs e)
                {
                    // Only notices with this uri are handled, and only while the room's source
                    // type is 10. A zero lPid here means the original host stopped before the
                    // accept reply came back.
                    if (_iLiveSourceType == 10 && e.lUri == 1025605L)
                    {
                        if (lPid == 0)
                        {
                            CommImpl.Impl.PostMessage(new TafLog("未等接档成功返回，原主播已停播"));
                        }
                        ZENTERIX.LiveRoomTransferNotice liveRoomTransferNotice = new ZENTERIX.LiveRoomTransferNotice();
                        liveRoomTransferNotice.ReadFrom(new JceInputStream(e.vData.ToArray()));
                        HandleTransferNotice(liveRoomTransferNotice);
                    }
                };
                //@触发交朋友需求 遇主播设置了转让节目单下进行转让
                CommImpl.Impl.Register(typeof(TransRoomToUser), new Action<object>(delegate (object obj)
                {
                    TransRoomToUser transRoomToUser = obj as TransRoomToUser;
                    ToTransferLiveMeetingRoom(transRoomToUser.lUid, transRoomToUser.sNick, transRoomToUser.bIsInvitation);
                }));
                this._toTransRoomActionTimer = new System.Timers.Timer();
                // 65000 ms is 65 s. The handler stops the timer, so it fires once per start.
                this._toTransRoomActionTimer.Interval = 65000.0;
                this._toTransRoomActionTimer.Elapsed += this._toTransRoomActionTimerBack;
            }
            catch { }
        }

        private void _toTranslate()
        {
            try
            {
                TafLog log = new TafLog($"Anchor Engine bAnchorEngineReady={CenterInfo.Instance().bAnchorEngineOk}");
                CommImpl.Impl.PostMessage(log);

                if (tTransferLive != null && CenterInfo.Instance().bAnchorEngineOk == true)
                {
                    _tryCheckEnginerState = 0;

                    if (iTranRoomAcceptState == 1 || (iTranRoomAcceptState == 2 && iTranRoomAcceptResult == 1))//主动超时
                    {
                        // A timed-out transfer aimed at this user is forwarded to the anchor.
                        // Anyone else only gets the cancellation notice.
                        if (lNeedAcceptTransMeetingUid == CenterInfo.Instance().UserId().lUid)//纠正BUG，60秒超时提示3次问题
                        {
                            PostTransferToAnchor(tTransferLive);
                        }
                        else
                        {
                            MessageBoxReqTimeOut req = new MessageBoxReqTimeOut();
                            req.MsgText = sShowMsgPresenterNick + "已经取消了房间转让，现在无法接受转让哦~";
                            req.CancelVisible = false;
                            // 5 * 1000 ms closes the notice after 5 s.
                            req.iTimeOut = 5 * 1000;
                            req.bShowNewWnd = true;
                            CommImpl.Impl.PostMessage(new TafLog(req.MsgText));
                            CommImpl.Impl.PostMessage(req);
                        }
                    }
                    else if (iTranRoomAcceptState == 2 && iTranRoomAcceptResult != 1)
                    {
                        MessageBoxReqTimeOut req = new MessageBoxReqTimeOut();
                        req.iTimeOut = 5 * 1000;
                        req.bShowNewWnd = true;

                        if (iTranRoomAcceptResult == 2)
                        {
                            ReportVM.TransRoomtRepor(1, lPid, CenterInfo.Instance().UserId().lUid, 1);
                            req.MsgText = "接受转让超时。主播将重新进行选择。";
                        }
                        else if (iTranRoomAcceptResult == 4)
                        {
                            ReportVM.TransRoomtRepor(2, lPid, CenterInfo.Instance().UserId().lUid, 1);
                            req.MsgText = sShowMsgPresenterNick + "已经取消了房间转让，现在无法接受转让哦~";
                        }
                        req.CancelVisible = false;
                        if (req.MsgText.Length > 0)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(req.MsgText));
                            CommImpl.Impl.PostMessage(req);
                        }
                    }
                    // Clearing the accept state, session and pending transfer under lockObj makes
                    // the next transfer start fresh. The return keeps the engine-not-ready branch
                    // below from also running.
                    lock (lockObj)
                    {
                        iTranRoomAcceptState = 0;
                        iTranRoomAcceptResult = 0;
                        lCurrentSessionId = 0;

                        tTransferLive = null;
                        return;
                    }
                }

                if (tTransferLive != null && CenterInfo.Instance().bAnchorEngineOk == false)
                {

                    // The anchor already answered with a timeout or cancel, so the notice is shown
                    // and retries stop without waiting for the engine.
                    if (iTranRoomAcceptState == 2 && iTranRoomAcceptResult != 1)
                    {
                        MessageBoxReq req = new MessageBoxReq();
                        if (iTranRoomAcceptResult == 2)
                        {
                            req.MsgText = "接受转让超时。主播将重新进行选择。";
                        }
                        else if (iTranRoomAcceptResult == 4)
                        {
                            req.MsgText = sShowMsgPresenterNick + "已经取消了房间转让，现在无法接受转让哦~";
                        }
                        req.CancelVisible = false;
                        if (req.MsgText.Length > 0)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(req.MsgText));
                            CommImpl.Impl.PostMessage(req);
                        }
                        _tryCheckEnginerState = 0;

                        return;
                    }

                    // Re-checking on a pool thread after a pause keeps the caller from blocking
                    // while the engine loads.
                    System.Threading.ThreadPool.QueueUserWorkItem((object o) =>
                    {
                        System.Threading.Thread.Sleep(2000);
                        // Post-increment lets values 0 to 9 through, so at most ten re-checks run,
                        // each 2 s apart (about 20 s) before giving up. A success or a final
                        // answer resets the counter to 0.
                        if (_tryCheckEnginerState++ < 10)
                        {
                            _toTranslate();
                        }

                        // This runs after every re-check while the engine is still down, so the
                        // load request is posted again on each 2 s cycle, not just once.
                        if (CenterInfo.Instance().bAnchorEngineOk == false)
                        {
                            CenterInfo.Instance().PostMessage(LocalCenterDefine.SWITCH_ANCHOREGINE_LOAD, new LocalCenter.AnchorEngineLoad());
                            CommImpl.Impl.PostMessage(new TafLog("主播端未准备或是未启动，重试检查主播端状态"));
                        }
                    });
                }
            }
            catch { };
        }

        private void _toTransRoomActionTimerBack(object sender, ElapsedEventArgs e)
        {
            // Clearing the flag ends the in-progress transfer window when no notice arrives in
            // time.
            bIsTransRoomNow = false;
            _toTransRoomActionTimer.Stop();
        }

        private void _toJiaoTransRoom(GetLivingInfoRsp rsp)
        {
            LocalComm.CommActivity activity = new LocalComm.CommActivity();
            LocalCommDefine define = LocalCommDefine.SWITCH_JIAO_ROOM;
            CenterInfo.Instance().LivingInfoRsp = rsp;
            // Any positive bIsLiving counts as live here, while the transfer loop accepts only 1.
            CenterInfo.Instance().bRoomLiving = rsp.bIsLiving > 0 ? true : false;
            // Zero ids leave the previous room values in CenterInfo untouched.
            if (rsp.tNotice.lPresenterUid != 0)
            {
                CenterInfo.Instance().lRoomPid = rsp.tNotice.lPresenterUid;
            }
            if (rsp.tNotice.lChannelId != 0)
            {
                CenterInfo.Instance().lRoomTid = rsp.tNotice.lChannelId;
            }
            if (rsp.tNotice.lSubChannelId != 0)
            {
                CenterInfo.Instance().lRoomSid = rsp.tNotice.lSubChannelId;
            }
            // Only source type 10 triggers the room switch. Other types just update CenterInfo.
            if (rsp.tNotice.iSourceType == 10)
            {
                activity.iActivityType = LocalComm.CommActivity.ActivityType.EI_ACTIVITY_JIAO;
                define = LocalCommDefine.SWITCH_JIAO_ROOM;

                LocalComm.JiaoYouRoom obj = new LocalComm.JiaoYouRoom
                {
                    bAnchor = false,
                    lPid = rsp.tNotice.lPresenterUid,
                    lTid = rsp.tNotice.lChannelId,
                    lSid = rsp.tNotice.lSubChannelId,
                    bLiving = rsp.bIsLiving > 0 ? true : false,
                    vData = WupHelper.RespToBytes(rsp).ToList<byte>()
                };
                // The activity and the room data go in one message so the switch receives both
                // together.
                LocalCommImpl.Instance().PostMessage
                (
                  new KeyValuePair<LocalCommDefine, object>(LocalCommDefine.SWITCH_COMM, activity),
                  new KeyValuePair<LocalCommDefine, object>(define, obj)
                );
            }
        }

        private void HandleTransferNotice(LiveRoomTransferNotice pack)
        {
            try
            {
                if (pack == null || pack.tNotice == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog("Packet = NULL or pack.tNotice = null", true));
                    return;
                }

                // A notice arrived, so the pending-transfer timeout and flag no longer apply.
                this._toTransRoomActionTimer.Stop();
                bIsTransRoomNow = false;

                if (AnchorVM.Instance().bIsAnchor == true)
                {
                    // The handing-over anchor reports only when the room went to someone else.
                    if (pack.tNotice.lPresenterUid != CenterInfo.Instance().UserId().lUid)
                    {
                        //统计上报 - 房间转让
                        ReportVM.TransRoomtRepor(0, CenterInfo.Instance().UserId().lUid, pack.tNotice.lPresenterUid, 0);

                        ThreadPool.QueueUserWorkItem((obj) =>
                        {
                            CommImpl.Impl.PostMessage(new TafLog(" Viwer has accecpted trans room action. 接档者已完成接档，自己是发起者。"));
                        });
                    }
                }
                else
                {
                    CommImpl.Impl.PostMessage(new TafLog($"Channge room：Viwer entry room.pId={pack.tNotice.lPresenterUid},lTid={pack.tNotice.lChannelId},lSid={pack.tNotice.lSubChannelId}"));
                    if (pack.tNotice.lPresenterUid != CenterInfo.Instance().UserId().lUid)
                    {
                        // Our own live state is turned off before joining the new host's room.
                        AnchorVM.Instance().setLiveState(false);
                        bHasGetLivingRsp = false;
                        bool bReqBack = true;
                        int iTryCount = 0;
                        // Registration for the new host's live and chat events is made before
                        // living info is requested.
                        NetImpl.Impl.WsRegLiveAndChat(pack.tNotice.lPresenterUid, true);
                        NetImpl.Impl.WsUserEvent(pack.tNotice.lPresenterUid, pack.tNotice.lChannelId, pack.tNotice.lSubChannelId, true, "transferroom");
                        // Only one getLivingInfo request is in flight at a time: bReqBack is
                        // cleared before sending and set again by the callback. The loop polls
                        // every 500 ms, and only the callback advances iTryCount or sets
                        // bHasGetLivingRsp to end it.
                        while (iTryCount < 3 && bHasGetLivingRsp == false)
                        {
                            try
                            {
                                GetLivingInfoReq req = new GetLivingInfoReq();
                                req.tId = CenterInfo.Instance().UserId();
                                req.lTopSid = pack.tNotice.lChannelId;
                                req.lSubSid = pack.tNotice.lSubChannelId;
                                req.lPresenterUid = pack.tNotice.lPresenterUid;

                                if (bReqBack)
                                {
                                    bReqBack = false;
                                    Zenterix.MessageBus.CmdNet.TafReq netReq = new Zenterix.MessageBus.CmdNet.TafReq();
                                    netReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                                    netReq.act2 = (netReq.act2 + new Action<UniPacket, object>((packet, state) =>
                                    {
                                        ++iTryCount;
                                        bReqBack = true;
                                        if (packet != null)
                                        {
                                            GetLivingInfoRsp rsp = WupHelper.PacketToResp<GetLivingInfoRsp>(packet);
                                            // Only bIsLiving == 1 switches rooms. Any other reply
                                            // is logged and counts toward the three tries.
                                            if (rsp != null && rsp.bIsLiving == 1)
                                            {
                                                //正常返回
                                                bHasGetLivingRsp = true;
                                                _toJiaoTransRoom(rsp);
                                            }
                                            else
                                            {
                                                CommImpl.Impl.PostMessage(new TafLog($"get living info state LivingInfo ={(rsp == null ? "null" : "true")}, bIsLiving = {(rsp == null ? 0 : rsp.bIsLiving)}"));
                                            }
                                        }
                                        else
                                        {
                                            CommImpl.Impl.PostMessage(new TafLog($"packet is null,request time out or can't  send request. iTryCount={iTryCount}", true));
                                            if (iTryCount >= 3)
                                            {
                                                CommImpl.Impl.PostMessage(new TafLog($"packet is null,request time out or can't  send request. iTryCount={iTryCount},fource to go", true));
                                                // After the third empty reply the loop is ended by
                                                // marking it done, even though no room switch
                                                // happened.
                                                bHasGetLivingRsp = true;
                                            }
                                        }
                                    }));
                                    NetImpl.Impl.NetRequest(netReq);
                                }
                                if (bHasGetLivingRsp == false)
                                {
                                    TafLog log = new TafLog($"get living info state not call back,try iTryCount={iTryCount}", true);
                                    System.Threading.Thread.Sleep(500);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                                Console.WriteLine(ex.Message);
                            }
                        }
                    }
                }

            }
            catch { }
        }
    }
}
