/*
 * Handles the viewer side of a live-room transfer, where the room's presenter hands the room over
 * to another user. Setup subscribes to server pushes and bus commands and creates two timers. A
 * transfer notice pushed by the server stops the pending-transfer timer. A viewer then requests
 * the new presenter's living info, retrying up to three times, and switches the client into the
 * room once the response says the room is live. Separately, the acceptance path re-checks whether
 * the anchor engine is ready. While it is not, it retries every two seconds, up to ten times, and
 * then acts on the stored accept state and result before clearing them under lockObj.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTERIX;
using Zenterix.MessageBus;
using System.Windows;
using System.Windows.Forms;
using MsgBus;
using Zenterix.Converter;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Wup.Jce;
using Math = System.Math;
using System.Diagnostics;
using Zenterix.MessageBus.CmdWin;
using System.Windows.Controls;
using CmdJiaoYou = Zenterix.MessageBus.CmdJiaoYou;
using CmdNet = Zenterix.MessageBus.CmdNet;
using CmdWin = Zenterix.MessageBus.CmdWin;
using LocalComm = global::MsgBus.LocalComm;
using LocalCenter = global::MsgBus.LocalCenter;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {

        /// <summary>
        /// Looks the key up in the static startupEventArgs dictionary and returns an empty string
        /// when it is absent, so callers can test Length instead of checking for null.
        /// </summary>
        public static string getStartEventParamItem(string key)
        {
            if (startupEventArgs.ContainsKey(key))
            {
                return startupEventArgs[key];
            }
            else return "";

        }

        void _initTrans()
        {
            // Runs first so the environment is set up before any handler below can fire.
            _initEnvironment();

            // All three startup parameters must be present and non-empty; if even one is missing,
            // bIsYYRunning keeps its previous value.
            if (getStartEventParamItem("-yyver").Length > 0 && getStartEventParamItem("-templatever").Length > 0 && getStartEventParamItem("-yysdkver").Length > 0)
            {
                bIsYYRunning = true;
            }

            // The 20-second timer is only created and wired here; nothing in this method starts
            // it.
            _reqRspTimerOut = new System.Timers.Timer();
            _reqRspTimerOut.Interval = 20000;
            _reqRspTimerOut.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);

            try
            {
                JiaoYouImpl.instance().EventArgsPush += new EventHandler<PushArgs>((s, e) =>
                {
                    // Pushes are only decoded while the watched room has source type 10, so pushes
                    // arriving in other room types are ignored.
                    if (_iLiveSourceType == 10)
                    {
                        JceInputStream data = new JceInputStream(e.vData.ToArray());

                        if (e.lUri == 1025605L)
                        {
                            if (lPid == 0)
                            {
                                // The notice is still decoded and handled after this log; a zero
                                // lPid only adds the log line.
                                CommImpl.Impl.PostMessage(new TafLog(String.Format("未等接档成功返回，原主播已停播"), false));
                            }
                            ZENTERIX.LiveRoomTransferNotice rsp = new ZENTERIX.LiveRoomTransferNotice();
                            rsp.ReadFrom(data);
                            HandleTransferNotice(rsp);
                        }

                    }

                });

                // A bus command carrying the target user's uid, nick and invitation flag starts a
                // transfer through ToTransferLiveMeetingRoom.
                CommImpl.Impl.Register(typeof(CmdJiaoYou.TransRoomToUser), (obj) =>
                {
                    CmdJiaoYou.TransRoomToUser tcmd = obj as CmdJiaoYou.TransRoomToUser;
                    ToTransferLiveMeetingRoom(tcmd.lUid, tcmd.sNick, tcmd.bIsInvitation);
                });

                _toTransRoomActionTimer = new System.Timers.Timer();
                // Fires 65 seconds after being started and resets the transfer-in-progress flag
                // via _toTransRoomActionTimerBack, unless a transfer notice stops it first.
                _toTransRoomActionTimer.Interval = 65000;
                _toTransRoomActionTimer.Elapsed += new System.Timers.ElapsedEventHandler(_toTransRoomActionTimerBack);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts on a pending transfer (tTransferLive) according to iTranRoomAcceptState and
        /// iTranRoomAcceptResult, but only once the anchor engine reports ready. Until then it
        /// reschedules itself on the thread pool.
        /// </summary>
        void _toTranslate()
        {
            try
            {
                TafLog log = new TafLog(string.Format("Anchor Engine bAnchorEngineReady={0}", CenterInfo.Instance().bAnchorEngineOk), false);
                CommImpl.Impl.PostMessage(log);

                if (tTransferLive != null && CenterInfo.Instance().bAnchorEngineOk)
                {
                    // Clears the retry counter because the engine is ready, so a later wait starts
                    // again from zero retries.
                    _tryCheckEnginerState = 0;
                    // State 1, or state 2 with result 1, counts as accepted. The handover is only
                    // posted when the user the acceptance was meant for is the logged-in user;
                    // otherwise a 5-second message box is shown.
                    if (iTranRoomAcceptState == 1 || (iTranRoomAcceptState == 2 && iTranRoomAcceptResult == 1))
                    {
                        if (lNeedAcceptTransMeetingUid == CenterInfo.Instance().UserId().lUid)
                        {
                            PostTransferToAnchor(tTransferLive);
                        }
                        else
                        {
                            CmdWin.MessageBoxReqTimeOut req = new CmdWin.MessageBoxReqTimeOut();
                            req.MsgText = sShowMsgPresenterNick + "已经取消了房间转让，现在无法接受转让哦~";
                            req.CancelVisible = false;
                            req.iTimeOut = 5 * 1000;
                            req.bShowNewWnd = true;
                            CommImpl.Impl.PostMessage(new TafLog(req.MsgText, false));

                            CommImpl.Impl.PostMessage(req);
                        }
                    }
                    else if (iTranRoomAcceptState == 2 && iTranRoomAcceptResult != 1)
                    {
                        CmdWin.MessageBoxReqTimeOut req = new CmdWin.MessageBoxReqTimeOut();
                        req.iTimeOut = 5 * 1000;
                        req.bShowNewWnd = true;
                        // Result 2 reports code 1 (timeout) and result 4 reports code 2 (the
                        // presenter cancelled). Any other non-1 result sets no text here, and the
                        // Length check below then skips the message.
                        if (iTranRoomAcceptResult == 2)
                        {
                            ReportVM.TransRoomtRepor(1, lPid, CenterInfo.Instance().UserId().lUid, 1);
                            req.MsgText = "接受转让超时。主播将重新进行选择。";
                        }
                        else if (iTranRoomAcceptResult == 4)//原主播取消
                        {
                            ReportVM.TransRoomtRepor(2, lPid, CenterInfo.Instance().UserId().lUid, 1);
                            req.MsgText = sShowMsgPresenterNick + "已经取消了房间转让，现在无法接受转让哦~";
                        }
                        req.CancelVisible = false;

                        if (req.MsgText.Length > 0)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(req.MsgText, false));
                            CommImpl.Impl.PostMessage(req);
                        }
                    }
                    // Clears the pending transfer under lockObj. Any later call then finds
                    // tTransferLive null and does nothing, so each transfer is acted on once.
                    lock (lockObj)
                    {
                        iTranRoomAcceptState = 0;
                        iTranRoomAcceptResult = 0;
                        lCurrentSessionId = 0;
                        tTransferLive = null;
                    }
                }
                else if (tTransferLive != null && !CenterInfo.Instance().bAnchorEngineOk)
                {
                    // With the engine not ready, a final non-accepted result is still reported to
                    // the user, with a plain message box that has no timeout. The method returns
                    // without clearing tTransferLive or the accept fields.
                    if (iTranRoomAcceptState == 2 && iTranRoomAcceptResult != 1)
                    {
                        CmdWin.MessageBoxReq req = new CmdWin.MessageBoxReq();

                        if (iTranRoomAcceptResult == 2)
                        {
                            req.MsgText = "接受转让超时。主播将重新进行选择。";
                        }
                        else if (iTranRoomAcceptResult == 4)//原主播取消
                        {
                            req.MsgText = sShowMsgPresenterNick + "已经取消了房间转让，现在无法接受转让哦~";
                        }

                        req.CancelVisible = false;
                        if (req.MsgText.Length > 0)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(req.MsgText, false));
                            CommImpl.Impl.PostMessage(req);
                        }
                        _tryCheckEnginerState = 0;
                        return;
                    }

                    // Waits 2 seconds off the calling thread and calls _toTranslate again. Because
                    // the counter is post-incremented, the values 0 through 9 each allow a
                    // re-entry, giving at most ten retries, about 20 seconds in total.
                    System.Threading.ThreadPool.QueueUserWorkItem((o) =>
                    {
                        System.Threading.Thread.Sleep(2000);
                        if (_tryCheckEnginerState++ < 10)
                        {
                            _toTranslate();
                        }

                        // This check runs after the nested retry returns and asks the anchor
                        // engine to load if it is still not ready.
                        if (!CenterInfo.Instance().bAnchorEngineOk)
                        {
                            CenterInfo.Instance().PostMessage(LocalCenterDefine.AnchorEngineLoad, new LocalCenter.AnchorEngineLoad());
                            CommImpl.Impl.PostMessage(new TafLog("主播端未准备或是未启动，重试检查主播端状态", false));
                        }

                    });
                }
            }
            catch { }
        }



        /// <summary>
        /// Runs once per start: it clears the transfer-in-progress flag and stops the timer so it
        /// does not fire again.
        /// </summary>
        void _toTransRoomActionTimerBack(object sender, System.Timers.ElapsedEventArgs e)
        {
            bIsTransRoomNow = false;
            _toTransRoomActionTimer.Stop();
        }


        /// <summary>
        /// Stores the living-info response as the room state and, for source type 10, announces
        /// entry into the room to local subscribers.
        /// </summary>
        private void _toJiaoTransRoom(ZENTERIX.GetLivingInfoRsp rsp)
        {
            LocalComm.CommActivity activity = new LocalComm.CommActivity();
            LocalCommDefine ef = LocalCommDefine.LiveRoom;
            CenterInfo.Instance().LivingInfoRsp = rsp;
            CenterInfo.Instance().bRoomLiving = (rsp.bIsLiving != 0 ? true : false);
            // Presenter, channel and sub-channel are only overwritten when the response carries a
            // non-zero value; zeros keep the previous room ids.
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

            // Only source type 10 posts anything. For other types the response is still stored
            // above, but no activity or room message is sent.
            if (rsp.tNotice.iSourceType == 10)  //视频聊天（视频多人房）
            {
                activity.iActivityType = LocalComm.CommActivity.ActivityType.SolteRenVideoChat;
                ef = LocalCommDefine.JiaoYouRoom;

                LocalComm.JiaoYouRoom item = new LocalComm.JiaoYouRoom()
                {
                    bAnchor = false,
                    lPid = rsp.tNotice.lPresenterUid,
                    lTid = rsp.tNotice.lChannelId,
                    lSid = rsp.tNotice.lSubChannelId,
                    bLiving = (rsp.bIsLiving > 0 ? true : false),
                    vData = Wup.WupHelper.RespToBytes(rsp).ToList()
                };
                // The activity and the room item are posted together in one message so subscribers
                // receive both in the same delivery.
                LocalCommImpl.Instance().PostMessage(new[]{
                            new KeyValuePair<LocalCommDefine, object>(LocalCommDefine.Activity, activity),
                            new KeyValuePair<LocalCommDefine, object>(ef, item),});
            }
        }

        /// <summary>
        /// Reacts to a completed room transfer. If the current user is the anchor handing over, it
        /// reports the handover. If the current user is a viewer, it switches to the new
        /// presenter's room.
        /// </summary>
        private void HandleTransferNotice(ZENTERIX.LiveRoomTransferNotice pack)
        {
            try
            {
                if (pack == null || pack.tNotice == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog("Packet = NULL or pack.tNotice = null", true));
                    return;
                }
                // The notice ends the pending transfer, so the 65-second fallback timer is stopped
                // and the flag cleared at once.
                _toTransRoomActionTimer.Stop();
                bIsTransRoomNow = false;

                if (AnchorVM.Instance().bIsAnchor)
                {
                    // The anchor only reports when the new presenter differs from itself; the
                    // report arguments are its own uid followed by the new presenter's uid.
                    if (pack.tNotice.lPresenterUid != CenterInfo.Instance().UserId().lUid) //发起
                    {
                        ReportVM.TransRoomtRepor(0, CenterInfo.Instance().UserId().lUid, pack.tNotice.lPresenterUid, 0);
                        System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
                        {
                            CommImpl.Impl.PostMessage(new TafLog(" Viwer has accecpted trans room action. 接档者已完成接档，自己是发起者。", false));
                        });
                    }
                }
                else
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("Channge room：Viwer entry room.pId={0},lTid={1},lSid={2}", pack.tNotice.lPresenterUid, pack.tNotice.lChannelId, pack.tNotice.lSubChannelId), false));

                    // A viewer who is not the new presenter drops live state and registers for the
                    // new presenter's live and chat traffic before asking for living info.
                    if (pack.tNotice.lPresenterUid != CenterInfo.Instance().UserId().lUid) //接档
                    {
                        AnchorVM.Instance().setLiveState(false);
                        bHasGetLivingRsp = false;
                        bool bReqBack = true;
                        int iTryCount = 0;
                        NetImpl.Impl.WsRegLiveAndChat(pack.tNotice.lPresenterUid, true);
                        NetImpl.Impl.WsUserEvent(pack.tNotice.lPresenterUid, pack.tNotice.lChannelId, pack.tNotice.lSubChannelId, true, "transferroom");
                        // Polls on the calling thread with 500 ms sleeps. The loop ends only when
                        // the callback has run three times or has set bHasGetLivingRsp, and that
                        // flag is only set by the callback.
                        while (iTryCount < 3 && !bHasGetLivingRsp)
                        {
                            try
                            {
                                ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                                req.tId = CenterInfo.Instance().UserId();
                                req.lTopSid = pack.tNotice.lChannelId;
                                req.lSubSid = pack.tNotice.lSubChannelId;
                                req.lPresenterUid = pack.tNotice.lPresenterUid;
                                // bReqBack keeps at most one request in flight; a new request is
                                // sent only after the previous callback has run.
                                if (bReqBack)
                                {
                                    bReqBack = false;
                                    CmdNet.TafReq tReq = new CmdNet.TafReq();
                                    tReq.Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                                    tReq.act2 += (packet, state) =>
                                    {
                                        // Every callback counts as one try, whatever its outcome.
                                        // For example, three null packets give iTryCount 1, 2 and
                                        // 3, and the loop then exits.
                                        iTryCount++;
                                        bReqBack = true;
                                        if (packet != null)
                                        {
                                            GetLivingInfoRsp rsp = Wup.WupHelper.PacketToResp<GetLivingInfoRsp>(packet);
                                            // Only a response with bIsLiving equal to 1 enters the
                                            // room; a non-null response that is not live just
                                            // counts as a try.
                                            if (rsp != null && rsp.bIsLiving == 1)
                                            {
                                                bHasGetLivingRsp = true;
                                                _toJiaoTransRoom(rsp);
                                            }
                                            else
                                            {
                                                CommImpl.Impl.PostMessage(new TafLog(String.Format("get living info state LivingInfo ={0}, bIsLiving = {1}", rsp == null ? "null" : "true", rsp == null ? 0 : rsp.bIsLiving), false));
                                            }
                                        }
                                        else
                                        {
                                            CommImpl.Impl.PostMessage(new TafLog(String.Format("packet is null,request time out or can't  send request. iTryCount={0}", iTryCount), true));
                                            // After the third failed try the flag is forced true
                                            // so the loop stops, even though no room was entered.
                                            if (iTryCount >= 3)
                                            {
                                                CommImpl.Impl.PostMessage(new TafLog(String.Format("packet is null,request time out or can't  send request. iTryCount={0},fource to go", iTryCount), true));
                                                bHasGetLivingRsp = true;
                                            }
                                        }
                                    };
                                    NetImpl.Impl.NetRequest(tReq);
                                }

                                if (!bHasGetLivingRsp)
                                {
                                    TafLog log = new TafLog(String.Format("get living info state not call back,try iTryCount={0}", iTryCount), true);
                                    System.Threading.Thread.Sleep(500);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0}", ex.Message), true));
                                System.Console.WriteLine(ex.Message);
                            }
                        }
                    }
                }
            }
            catch { }
        }
    }
}
