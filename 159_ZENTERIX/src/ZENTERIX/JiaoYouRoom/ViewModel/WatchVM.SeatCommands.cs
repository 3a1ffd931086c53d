/*
 * Turns seat-related clicks in the watch view (apply, cancel, leave the seat, mic on/off,
 * agree/reject applications, subscribe, place order) into bus messages or meeting-action requests,
 * and applies the replies to local seat state. Most seat actions build a MeetingActionReq holding
 * only a target uid and an action code and pass it to SendMeetingActionReq. That method stamps the
 * caller's id and session, picks the presenter or user endpoint, and handles the reply
 * asynchronously, moving eSeatState and calling UpdateHeartBeatTimer so the running heartbeat
 * timer matches that state. HandleLiveInfoNotice refreshes room data and stores the presenter and
 * channel ids under lockNoticeObj. FetchMeetingState asks the server for the meeting state of lPid
 * and hands it to doHandleMeetingSyncNotice. Exceptions are caught and logged through TafLog
 * rather than rethrown.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Input;
using Zenterix.MessageBus;
using Wup;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using ZENTERIX;
using Zenterix.JiaoYouRoom.Model;
using MsgBus;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        #region 请求上下麦相关
        /// <summary>
        /// 处理请求
        /// </summary>
        /// <param name="req"></param>
        private void SendMeetingActionReq(ZENTERIX.MeetingActionReq req)
        {
            // Sends one meeting action and handles its reply. Callers fill in only lUid and
            // iAction; everything else is set here. The reply callback is the only place in this
            // file where eSeatState changes, so a failed or rejected request leaves the seat state
            // as it was.
            try
            {
                // Nothing is sent for a null request, a negative action code or a logged-out user.
                // No toast or log is produced, so the caller gets no sign that the action was
                // dropped.
                if (req == null || req.iAction < 0 || CenterInfo.Instance().bLogined == false)
                {
                    return;
                }

                // The sender identity and session are always overwritten from the current login
                // and room session, so any values a caller put in these fields are ignored.
                req.tId = CenterInfo.Instance().UserId(false);
                req.lSessionId = lSessionId;

                TafReq newReq = new TafReq();
                newReq.eReqMode = TafReq.ReqModeTag.PushPackageTag;

                // The same request body goes to the "mfui" servant. The function name depends on
                // the local anchor flag: the presenter uses meetingPresenterAction and everyone
                // else uses meetingUserAction. If anchorVM.bIsAnchor is stale, the request goes to
                // the wrong function.
                if (anchorVM.bIsAnchor == true)
                {
                    newReq.Pack = WupHelper.MakeupPacket(req, "mfui", "meetingPresenterAction");
                }
                else
                {
                    newReq.Pack = WupHelper.MakeupPacket(req, "mfui", "meetingUserAction");
                }

                // The reply handler gets the raw packet, a callback object and the server return
                // code. Only the EMEETING_DOWN branch moves its work onto the UI thread. The other
                // branches set eSeatState and the timers on whatever thread invokes this delegate.
                newReq.act3 = delegate (UniPacket obj, object objCallBack, int iRetCode)
                {
                    //这两个返回值不影响业务，遵照要求不啥示
                    if (req.iAction == (int)ZENTERIX.ELiveMeetingAction.EMEETING_UPDATE_WEIGUI_OPEN ||
                        req.iAction == (int)ZENTERIX.ELiveMeetingAction.EMEETING_UPDATE_WEIGUI_CLOSE)
                    {
                        return;
                    }
                    // The packet is decoded before the return code is looked at, so a non-zero
                    // iRetCode can still come with a readable sMessage.
                    ZENTERIX.MeetingActionRsp rsp = WupHelper.PacketToResp<ZENTERIX.MeetingActionRsp>(obj);

                    // A reply that cannot be decoded gets a generic retry toast and a warning log
                    // naming the action. The seat state is left as it was.
                    if (rsp == null)
                    {
                        ShowMessageToast("服务器回包数据异常，请重试。");
                        Impl.PostMessage(new TafLog(string.Format(" Warning: iActionType={0},请求失败，回包为NULL", (ZENTERIX.ELiveMeetingAction)req.iAction), true));
                        return;
                    }

                    // A server message is shown whatever iRetCode is, and before the presenter
                    // check below. Agree, reject and has-apply replies go to the apply-list toast,
                    // which belongs with the application list that triggered them. All other
                    // messages use the general toast.
                    if (rsp.sMessage.Length > 0)
                    {
                        if (req.iAction == (int)ZENTERIX.ELiveMeetingAction.EMEETING_AGREE ||
                            req.iAction == (int)ZENTERIX.ELiveMeetingAction.EMEETING_REJECT ||
                            req.iAction == (int)ZENTERIX.ELiveMeetingAction.EMEETING_UPDATE_HAS_APPLY)
                        {
                            ShowApplyListMessageToast(rsp.sMessage);
                        }
                        else
                        {
                            ShowMessageToast(rsp.sMessage);
                        }
                    }

                    // Without a known presenter uid (lPid, set in HandleLiveInfoNotice), the reply
                    // is logged and no state changes. A reply that arrives before the first living
                    // notice therefore has no effect on eSeatState.
                    if (lPid <= 0)
                    {
                        Impl.PostMessage(new TafLog(string.Format(" Warning:lPid=0,iActionType={0}", (ZENTERIX.ELiveMeetingAction)req.iAction), true));
                        return;
                    }

                    // Only return code 0 changes local state. Any other code is written to the log
                    // with the action name and the server value.
                    if (iRetCode == 0)
                    {
                        // Only the two apply actions, cancel-apply and down change local state.
                        // Open/close mic, agree, reject and the other actions end after the toast
                        // above.
                        switch (req.iAction)
                        {
                            case (int)ZENTERIX.ELiveMeetingAction.EMEETING_APPLY_GENERAL_CHAIR:
                            case (int)ZENTERIX.ELiveMeetingAction.EMEETING_APPLY_GUARD_CHAIR:
                                {
                                    // While an application is pending, UpdateHeartBeatTimer starts
                                    // the apply heartbeat and stops the in-seat one.
                                    eSeatState = MeetingSeatState.kApplying;
                                    UpdateHeartBeatTimer();
                                    break;
                                }
                            case (int)ZENTERIX.ELiveMeetingAction.EMEETING_CANCELAPPLY:
                                {
                                    eSeatState = MeetingSeatState.kNotInSeat;
                                    // The fixed "cancelled" toast is shown only when the server
                                    // sent no message, because a server message was already shown
                                    // above and this avoids two toasts.
                                    if (rsp.sMessage.Length == 0)
                                    {
                                        ShowMessageToast("已取消申请");
                                    }
                                    UpdateHeartBeatTimer();
                                    break;
                                }
                            case (int)ZENTERIX.ELiveMeetingAction.EMEETING_DOWN:
                                {
                                    // The seat list is bound to the view, so clearing the user's
                                    // own seat runs on the UI dispatcher. It runs later than this
                                    // callback returns.
                                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                    {
                                        try
                                        {
                                            //把自己设置为未上麦

                                            eSeatState = MeetingSeatState.kNotInSeat;
                                            //判断自己在不在麦位上，如果在的话，消除自己的上麦状态
                                            var curMeetSeats = getSeatUserInfo();
                                            // The loop is limited to the shorter of the two lists
                                            // so index i is valid in both. For example, 8 entries
                                            // from getSeatUserInfo and 9 in vMeetSeats gives 8
                                            // iterations, and the ninth seat is never checked.
                                            int iSeatCount = Math.Min(curMeetSeats.Count, vMeetSeats.Count);
                                            for (int i = 0; i < iSeatCount; i++)
                                            {
                                                var vSeat = vMeetSeats[i];

                                                // A seat held by the current user is replaced with
                                                // default data that keeps its display position,
                                                // server position, seat type and margin.
                                                // CheckAndUpdateMeetSeatItemInfo receives the live
                                                // item and this blank template. Every match is
                                                // cleared, not just the first.
                                                if (vSeat.bHasUser == true && vSeat.lUid == CenterInfo.Instance().UserId(false).lUid)
                                                {
                                                    MeetingSeatInfo vInfo = new MeetingSeatInfo();
                                                    vInfo.SetDefaultData(vSeat.iShowPos, vSeat.iPosServer, vSeat.iSeatType);
                                                    vInfo.ItemMargin = vSeat.ItemMargin;
                                                    CheckAndUpdateMeetSeatItemInfo(vMeetSeats[i], vInfo);
                                                }
                                            }
                                            // eSeatState is now kNotInSeat, so
                                            // UpdateHeartBeatTimer stops both timers. Then
                                            // highlights and cursors are recomputed and the audio
                                            // streams are updated from the seat list read at the
                                            // start. Any exception in this block is swallowed with
                                            // no log.
                                            UpdateHeartBeatTimer();
                                            UpdateMeetingSeatHighLightAndCursorState();
                                            UpdateAudioStream(curMeetSeats);
                                        }
                                        catch (Exception ex)
                                        {

                                        }

                                    });

                                    break;
                                }

                        }
                    }
                    else
                    {
                        Impl.PostMessage(new TafLog(string.Format(" Warning:lPid=0,iActionType={0},Server back iRet={1}", (ZENTERIX.ELiveMeetingAction)req.iAction, iRetCode), true));
                    }





                };

                // The request is queued and this method returns at once. All reply handling
                // happens in the act3 delegate above.
                NetImpl.Impl.NetRequest(newReq);
            }
            catch (Exception ex)
            {
                // Only errors raised while building or sending the request reach this handler.
                // They are logged and written to the console, and nothing is retried.
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sets the highlight and cursor of each seat in getSeatUserInfo order. Occupied seats are
        /// never highlighted and get an arrow cursor. Among empty seats, at most the first unlocked
        /// one is highlighted, and in Chat and Play_Together_Auction rooms none is. For example,
        /// seats [occupied, empty locked, empty, empty] in another room type give highlights [no,
        /// no, yes, no] and cursors [arrow, arrow, hand, hand].
        /// </summary>
        void UpdateMeetingSeatHighLightAndCursorState()
        {
            try
            {
                bool bHasHightLight = false;   // 只能有一个高亮
                var oTempList = getSeatUserInfo();
                foreach (var item in oTempList)
                {
                    if (item.bHasUser == true)
                    {
                        item.bHighLight = false;
                        item.BtnCursor = Cursors.Arrow;
                    }
                    else
                    {
                        if (bHasHightLight == true)
                        {
                            item.bHighLight = false;
                        }
                        else
                        {
                            if (item.bIsLock == true)
                            {
                                item.bHighLight = false;
                            }
                            else
                            {
                                // In these two room types the one-highlight flag stays false, so
                                // every later empty seat reaches this test and is also left
                                // unhighlighted.
                                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Chat)
                                {
                                    bHasHightLight = false;
                                    item.bHighLight = false;
                                }
                                else if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                                {
                                    bHasHightLight = false;
                                    item.bHighLight = false;
                                }
                                else
                                {
                                    bHasHightLight = true;
                                    item.bHighLight = true;
                                }
                            }
                        }
                        // The cursor of an empty seat depends only on its lock state, not on
                        // whether it is highlighted. Every unlocked empty seat shows a hand.
                        if (item.bIsLock == true)
                        {
                            item.BtnCursor = Cursors.Arrow;
                        }
                        else
                        {
                            item.BtnCursor = Cursors.Hand;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 上麦后的心跳包超时时间设置为5s，申请上麦的心跳包超时时间设置为100s
        /// </summary>
        void UpdateHeartBeatTimer()
        {
            try
            {
                // Called after each seat-state change. The timer for the current state is started
                // if it is idle, and the other timer is stopped. Any state other than applying or
                // in-seat stops both. The Enabled checks mean a timer that is already running is
                // not started again.
                switch (eSeatState)
                {
                    case MeetingSeatState.kApplying:
                        {//发起上麦请求后就不允许上下操作了
                            if (!applySeatHeartBeatTimer.Enabled)
                            {
                                applySeatHeartBeatTimer.Start();
                            }

                            if (inseatHeartBeatTimer.Enabled)
                            {
                                inseatHeartBeatTimer.Stop();
                            }
                            break;
                        }
                    case MeetingSeatState.kInSeat:
                        {
                            if (!inseatHeartBeatTimer.Enabled)
                            {
                                inseatHeartBeatTimer.Start();
                            }

                            if (applySeatHeartBeatTimer.Enabled)
                            {
                                applySeatHeartBeatTimer.Stop();
                            }
                            break;
                        }
                    default:
                        {
                            if (inseatHeartBeatTimer.Enabled)
                            {
                                inseatHeartBeatTimer.Stop();
                            }

                            if (applySeatHeartBeatTimer.Enabled)
                            {
                                applySeatHeartBeatTimer.Stop();
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 取消申请连麦
        /// </summary>
        private void _cancelApplyMeetingSeat()
        {
            // Withdraws the current user's own application. If the server accepts,
            // SendMeetingActionReq moves the state to kNotInSeat and stops the heartbeat timers.
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();

            req.lUid = CenterInfo.Instance().UserId(false).lUid;
            req.iAction = (int)ZENTERIX.ELiveMeetingAction.EMEETING_CANCELAPPLY;

            SendMeetingActionReq(req);
        }


        /// <summary>
        /// 下麦申请
        /// </summary>
        public RelayCommand LeaveMeetingSeatCmd
        {
            get
            {
                // The command is created on first access and cached in _LeaveMeetingSeatCmd, so
                // bindings always get the same instance.
                return _LeaveMeetingSeatCmd ?? (_LeaveMeetingSeatCmd = new RelayCommand(
                    () =>
                    {//跳出二次确认
                     //确定下麦后，自己的麦位消除，后台不会通知

                        try
                        {
                            // A logged-out user gets no confirmation dialog at all.
                            if (!CenterInfo.Instance().bLogined)
                            {
                                return;
                            }
                            var oMessageBoxReq = new MessageBoxReq();
                            oMessageBoxReq.MsgText = "确定要下麦吗？";
                            oMessageBoxReq.OkContent = "确定";
                            oMessageBoxReq.CancelContent = "取消";
                            // The dialog callback sends the leave request only when the result's
                            // string form converts to true. A null result or false ends with
                            // nothing sent.
                            oMessageBoxReq.act += (objCallback =>
                            {
                                if (objCallback == null)
                                {
                                    return;
                                }

                                if (System.Convert.ToBoolean(objCallback.ToString()) == false)
                                {
                                    return;
                                }
                                // The report event and the log line with the device guid are
                                // posted right after the request is queued, before any server
                                // reply, so they are recorded even if the leave later fails.
                                DoLeaveMeetingSeat();
                                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/Cancel" });

                                Impl.PostMessage(new TafLog(string.Format("下麦操作，sGuid={0}", sDeviceGuid), false));
                            });
                            // The dialog is shown through the message bus. The callback above runs
                            // only when the user closes it.
                            Impl.PostMessage(oMessageBoxReq);
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }

                    }));
            }
        }

        /// <summary>
        /// 执行真正的下麦逻辑
        /// </summary>
        private void DoLeaveMeetingSeat()
        {
            try
            {
                // Asks the server to take the current user off the seat. Clearing the local seat
                // and stopping the timers wait for a successful EMEETING_DOWN reply in
                // SendMeetingActionReq.
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();

                req.lUid = CenterInfo.Instance().UserId(false).lUid;
                req.iAction = (int)ZENTERIX.ELiveMeetingAction.EMEETING_DOWN;
                // The room ids and session are logged before sending so a failed leave can be
                // matched to the room it was sent for.
                Impl.PostMessage(new TafLog(string.Format("DoLeaveMeetingSeat,lTid={0},lSid={1},lPid={2},SessionID={3}", lTid, lSid, lPid,lSessionId), false));
                SendMeetingActionReq(req);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 开麦
        /// </summary>
        public RelayCommand OpenMikeCmd
        {
            get
            {
                // Sends an open-mic action for the current user. A successful reply changes no
                // local state here; only a server message, if any, is shown.
                return _OpenMikeCmd ?? (_OpenMikeCmd = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();

                            req.lUid = CenterInfo.Instance().UserId(false).lUid;
                            req.iAction = (int)ZENTERIX.ELiveMeetingAction.EMEETING_OPEN_MIC;

                            SendMeetingActionReq(req);
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }

                    }));
            }
        }

        /// <summary>
        /// 闭麦
        /// </summary>
        public RelayCommand CloseMikeCmd
        {
            get
            {
                // Sends a close-mic action for the current user. As with open-mic, the reply
                // changes no local state in this file.
                return _CloseMikeCmd ?? (_CloseMikeCmd = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();

                            req.lUid = CenterInfo.Instance().UserId(false).lUid;

                            req.iAction = (int)ZENTERIX.ELiveMeetingAction.EMEETING_CLOSE_MIC;

                            SendMeetingActionReq(req);
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// 麦克风静音开关
        /// </summary>
        public RelayCommand VioceCmd
        {
            get
            {
                // Toggles a local mute without any server request. A non-zero volume is saved and
                // set to 0, and a volume of 0 is set back to the saved value. For example, 60 → 0
                // with 60 saved, then 0 → 60.
                return _VioceCmd ?? (_VioceCmd = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            if (iVoiceVolume > 0)
                            {
                                _iOldVoice = iVoiceVolume;

                                iVoiceVolume = 0;
                            }
                            else
                            {
                                iVoiceVolume = _iOldVoice;
                            }
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }



                    }));
            }
        }

        /// <summary>
        /// 同意连麦邀请申请
        /// </summary>
        /// <param name="lUid"></param>
        private void _agreeMeetingSeatApply(long lUid)
        {
            // Accepts the application of the given uid. A server message in the reply goes to the
            // apply-list toast.
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();

            req.lUid = lUid;
            req.iAction = (int)ZENTERIX.ELiveMeetingAction.EMEETING_AGREE;
            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 同意连麦请求
        /// </summary>
        public RelayCommand<object> AgreeMeetingSeatCommand
        {
            get
            {
                // The parameter must be a MeetingSeatApplyInfo. Null or any other type is ignored
                // without a message.
                return _AgreeMeetingSeatCommand ?? (_AgreeMeetingSeatCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        try
                        {
                            if (obj == null)
                            {
                                return;
                            }
                            var oMeetingSeatApplyInfo = obj as MeetingSeatApplyInfo;
                            if (oMeetingSeatApplyInfo == null)
                            {
                                return;
                            }
                            _agreeMeetingSeatApply(oMeetingSeatApplyInfo.applyInfo.lUid);

                            // The device label in the report key comes from the AnchorVM
                            // singleton's audience flag, not from the anchorVM field used for
                            // routing requests.
                            string sDevice = AnchorVM.Instance().bIsAudience ? "PCcustomer" : "PCproducer";



                            // One report key for each of the four application seat types. Any
                            // other type still sends the agree request but posts no report.
                            if (oMeetingSeatApplyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_Common)
                            {
                                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/dashen/Agree&device=" + sDevice });
                            }
                            else if (oMeetingSeatApplyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_BOSS)
                            {
                                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/boss/Agree&device=" + sDevice });
                            }
                            else if (oMeetingSeatApplyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_GUARD)
                            {
                                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/guard/Agree&device=" + sDevice });
                            }
                            else if (oMeetingSeatApplyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_HIGHGUARD)
                            {
                                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/highguard/Agree&device=" + sDevice });
                            }
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// 拒绝连麦请求
        /// </summary>
        public RelayCommand<object> RejectMeetingSeatCommand
        {
            get
            {
                return _RejectMeetingSeatCommand ?? (_RejectMeetingSeatCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        try
                        {
                            if (obj == null)
                            {
                                return;
                            }
                            var oMeetingSeatApplyInfo = obj as MeetingSeatApplyInfo;
                            if (oMeetingSeatApplyInfo == null)
                            {
                                return;
                            }
                            // Same as agree but with the reject action, built inline rather than
                            // through a helper. The reply message also goes to the apply-list
                            // toast.
                            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();

                            req.lUid = oMeetingSeatApplyInfo.applyInfo.lUid;
                            req.iAction = (int)ZENTERIX.ELiveMeetingAction.EMEETING_REJECT;
                            SendMeetingActionReq(req);

                            string sDevice = AnchorVM.Instance().bIsAudience ? "PCcustomer" : "PCproducer";

                            // Reject keys use the same per-type paths as agree but without the
                            // "Agree" segment before the device suffix.
                            if (oMeetingSeatApplyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_Common)
                            {
                                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/dashen/&&device=" + sDevice });
                            }
                            else if (oMeetingSeatApplyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_BOSS)
                            {
                                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/boss/&&device=" + sDevice });
                            }
                            else if (oMeetingSeatApplyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_GUARD)
                            {
                                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/guard/&&device=" + sDevice });
                            }
                            else if (oMeetingSeatApplyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_HIGHGUARD)
                            {
                                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/highguard/&&device=" + sDevice });
                            }
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }
                    }));
            }
        }
        #endregion

        #region 订阅相关
        /// <summary>
        /// 麦位订阅按钮点击
        /// </summary>
        public RelayCommand<object> MeetingSeatSubScribeCommand
        {
            get
            {
                // Subscribing needs a seat that holds a user. If the viewer is logged out, a login
                // window is requested instead and no subscription is sent.
                return _MeetingSeatSubScribeCommand ?? (_MeetingSeatSubScribeCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        try
                        {
                            if (obj == null)
                            {
                                return;
                            }
                            var oInfo = obj as MeetingSeatInfo;
                            if (oInfo == null)
                            {
                                return;
                            }
                            if (oInfo.bHasUser == false)
                            {
                                return;
                            }
                            if (!CenterInfo.Instance().bLogined)
                            {
                                var oReqLoginWnd = new ReqLoginWnd();
                                Impl.PostMessage(oReqLoginWnd);
                                return;
                            }

                            // Subscribes to the uid of the user now on that seat, not to the seat
                            // position.
                            ReqSubscribe(oInfo.lUid);
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }


                    }));
            }
        }

        /// <summary>
        /// 麦位点单按钮点击
        /// </summary>
        public RelayCommand<object> PlaceOrderCommand
        {
            get
            {
                // Posts a PlacingOrder for the user on the clicked seat. It needs an occupied
                // seat, a logged-in viewer and stored profile bytes; a missing one ends the
                // command with no message, except logout, which asks for the login window.
                return _PlaceOrderCommand ?? (_PlaceOrderCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        try
                        {
                            if (obj == null)
                            {
                                return;
                            }
                            var oInfo = obj as MeetingSeatInfo;
                            if (oInfo == null)
                            {
                                return;
                            }
                            if (oInfo.bHasUser == false)
                            {
                                return;
                            }
                            if (!CenterInfo.Instance().bLogined)
                            {
                                var oReqLoginWnd = new ReqLoginWnd();
                                Impl.PostMessage(oReqLoginWnd);
                                return;
                            }
                            // MasterProfile holds the serialized profile response. If it is empty
                            // there is nothing to decode, so no order is made.
                            if (oInfo.MasterProfile.Count == 0)
                            {
                                return;
                            }
                            // If the bytes cannot be turned into a profile, the result is null and
                            // no order is posted.
                            var profileRsp = WupHelper.ByteToResp<ACGetUserMasterProfileRsp>(oInfo.MasterProfile.ToArray());
                            if (profileRsp != null)
                            {
                                var order = new PlacingOrder();
                                order.lMTUid = oInfo.lUid;
                                order.iSrcType = (int)ZENTERIX.OrderSourceType.OrderSourceType_LinkmicRoom;
                                // The order is posted only when the profile has both data and a
                                // skill list. The skill id comes from the first skill, and every
                                // skill is serialized into the detail list in order. An empty
                                // skill list still posts an order, with no skill id or details
                                // set.
                                if (profileRsp.data != null && profileRsp.data.vSkill != null)
                                {
                                    if (profileRsp.data.vSkill.Count > 0)
                                    {
                                        order.iSkillId = profileRsp.data.vSkill[0].tStat.iSkillId;
                                        order.vAccompanyMasterSkillDetail = new List<List<byte>>();
                                        foreach (var item in profileRsp.data.vSkill)
                                        {
                                            order.vAccompanyMasterSkillDetail.Add(WupHelper.RespToBytes(item).ToList());
                                        }

                                    }
                                    // Label for the seat position: the reception seat is "主持", the
                                    // boss seat "老板", and any other seat "<show position>麦". For
                                    // example, iShowPos 3 → "3麦".
                                    if (oInfo.iSeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION)
                                    {
                                        order.sPos = "主持";
                                    }
                                    else if (oInfo.iSeatType == ZENTERIX.MFSeatType.MFSeat_BOSS)
                                    {
                                        order.sPos = "老板";
                                    }
                                    else
                                    {
                                        order.sPos = string.Format("{0}麦", oInfo.iShowPos);
                                    }
                                    Impl.PostMessage(order);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }


                    }));
            }
        }

        /// <summary>
        /// 麦位取消订阅按钮点击
        /// </summary>
        public RelayCommand<object> MeetingSeatDelSubScribeCommand
        {
            get
            {
                // Unsubscribing asks for confirmation first. ReqDelSubscribe is called only if the
                // dialog returns true, using the seat user's uid as it was when the dialog opened.
                return _MeetingSeatDelSubScribeCommand ?? (_MeetingSeatDelSubScribeCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        try
                        {
                            if (obj == null)
                            {
                                return;
                            }
                            var item = obj as MeetingSeatInfo;
                            if (item == null)
                            {
                                return;
                            }
                            if (item.bHasUser == false)
                            {
                                return;
                            }
                            if (!CenterInfo.Instance().bLogined)
                            {
                                var oReqLoginWnd = new ReqLoginWnd();
                                Impl.PostMessage(oReqLoginWnd);
                                return;
                            }

                            var oMessageBoxReq = new MessageBoxReq();
                            oMessageBoxReq.MsgText = "取消订阅将收不到上麦通知，是否取消？";
                            oMessageBoxReq.OkContent = "取消订阅";
                            oMessageBoxReq.CancelContent = "否";
                            // This callback has its own try because it runs later, when the dialog
                            // closes, outside the command's try block.
                            oMessageBoxReq.act += (objCallback =>
                            {   //取消订阅

                                try
                                {
                                    if (objCallback == null)
                                    {
                                        return;
                                    }

                                    if (System.Convert.ToBoolean(objCallback.ToString()) == false)
                                    {
                                        return;
                                    }

                                    ReqDelSubscribe(item.lUid);
                                }
                                catch (Exception ex)
                                {
                                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                                }

                            });
                            Impl.PostMessage(oMessageBoxReq);
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                        }




                    }));
            }
        }
        #endregion


        /// <summary>
        /// Applies a room-info reply: it triggers a set of refresh requests, then stores the
        /// presenter and channel ids if the room is live, or clears the stored notice and privilege
        /// flags if not.
        /// </summary>
        private void HandleLiveInfoNotice(ZENTERIX.GetLivingInfoRsp rsp)
        {
            try
            {
                // The viewer report fires only for source type 10, and only if the local user is
                // not the anchor.
                if(rsp.tNotice.iSourceType == 10)
                {
                    if(anchorVM != null && !anchorVM.bIsAnchor)
                    {
                        ReportVM.UserActionReport(0, "room-viwer");
                    }
                }
                // These requests go out whether or not the room is live, and before the ids are
                // stored below. FetchMeetingState therefore reads the lPid value that was held
                // before this reply.
                FetchPKInfo();
                FetchMeetingState();
                FetchAnnouncement();
                FetchPKPrivilege();
                getFireCount();

                if (rsp.bIsLiving == 1)
                {
                    // lPid, lTid and lSid are set together under lockNoticeObj, so code that takes
                    // the same lock sees all three ids from one notice.
                    lock (lockNoticeObj)
                    {
                        lPid = rsp.tNotice.lPresenterUid;
                        lTid = rsp.tNotice.lChannelId;
                        lSid = rsp.tNotice.lSubChannelId;
                    }

                    // The privilege queries run only while live, after the ids have been stored.
                    getPresentAccPrivilege();
                    getRoomMgrPrivilege();

                    if (rsp != null)
                    {
                        _handleLivingNotice(rsp.tNotice);
                    }
                    else
                    {
                        _handleLivingNotice(null);
                    }

                }
                else
                {
                    // When the room is not live, the stored begin-live notice and the two
                    // privilege flags are reset. The ids from the last live notice are kept.
                    _beginLiveNotice = null;
                    bHasMgrAction = false;
                    bPresentHasAccompanyPrivilege = false;
                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }

        #region 拉取匹配接口
        /// <summary>
        /// Asks for the meeting state of the presenter in lPid. A reply with a state is passed to
        /// doHandleMeetingSyncNotice. A missing reply or missing state is ignored, and since this
        /// uses the single-argument callback, the server return code is never checked.
        /// </summary>
        private void FetchMeetingState()
        {

            try
            {
                var req = new ZENTERIX.GetMeetingStatByUidReq();

                req.tId = CenterInfo.Instance().UserId(false);
                req.lUid = lPid;

                TafReq newReq = new TafReq();
                newReq.Pack = WupHelper.MakeupPacket(req, "mfui", "getMeetingStatByPresenterUid");
                newReq.act = delegate (UniPacket obj)
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.GetMeetingStatByUidRsp>(obj);
                    if (rsp == null || rsp.tStat == null)
                    {
                        return;
                    }

                    //做匹配操作
                    doHandleMeetingSyncNotice(rsp.tStat);
                };

                NetImpl.Impl.NetRequest(newReq);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// 是否可以创建PresentVideoCtrl
        /// </summary>
        private bool _checkNeedVideo(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            // Returns true only when the sync notice context has "has_video" and its value parses
            // to 1. For example, "1" → true and "0" → false. A value that does not parse is
            // logged, and the method returns false.
            bool bRet = false;
            try
            {
                if (syncNotice != null && syncNotice.tStat != null && syncNotice.tStat.mpContext != null
                    && syncNotice.tStat.mpContext.ContainsKey("has_video") == true)
                {
                    bRet = int.Parse(syncNotice.tStat.mpContext["has_video"]) == 1 ? true : false;
                }
                else if (syncNotice.tStat.mpContext.ContainsKey("has_video") == false)
                {
                    bRet = false;
                }

            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }

            return bRet;
        }

        /// <summary>
        /// 主播小头像
        /// </summary>
        private void _updatePresenterInfo(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            // Copies the presenter's avatar, nick, mic state and stream name from a sync notice
            // into bound properties. It also decides whether the local user keeps the anchor role.
            try
            {
                // An empty avatar URL shows the packaged placeholder image. Both branches compare
                // first, so the property is written only when the value actually changes.
                if (syncNotice.tStat.sPresenterAvatarUrl.Length > 0)
                {
                    if (sPresenterAvatar != syncNotice.tStat.sPresenterAvatarUrl)
                    {
                        sPresenterAvatar = syncNotice.tStat.sPresenterAvatarUrl;
                    }
                }
                else
                {
                    if (sPresenterAvatar != "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png")
                    {
                        sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                    }
                }


                //主播昵称
                sPresenterNick = syncNotice.tStat.sPresenterNick;

                // iSilence 1 means the presenter's mic is closed. In that case the speaking
                // indicator is also cleared so it cannot stay lit.
                bPresenterOpenMike = syncNotice.tStat.iSilence == 1 ? false : true;
                if (bPresenterOpenMike == false)
                {
                    bPresentSpeaking = false;
                }
                //如果当前房间为自己的酋长房间，说明此房间之前是属于主播房间，可以直接把anchorvm的bIsAnchor置为true
                if (syncNotice.tStat.lPresenterUid != CenterInfo.Instance().UserId(false).lUid)
                {
                    // When someone else is the presenter but the local anchor flag is set, the
                    // flag stays on only if the room transfer targets the current user. The
                    // presenter's level info is requested in either case.
                    if (anchorVM.bIsAnchor == true)
                    {
                        if (syncNotice.tStat.tTransferRoom != null && syncNotice.tStat.tTransferRoom.lTargetUid == CenterInfo.Instance().UserId(false).lUid)
                        {
                            anchorVM.bIsAnchor = true;
                        }
                        else
                        {
                            anchorVM.bIsAnchor = false;
                        }
                        RequestPresenterLevelInfo(syncNotice.tStat.lPresenterUid, true);
                    }
                }

                // The stream name is updated only when the context contains it. Otherwise the
                // previous sPresenterStreamUrl is kept.
                if (syncNotice.tStat.mpContext != null && syncNotice.tStat.mpContext.ContainsKey("stream_name") == true)
                {
                    sPresenterStreamUrl = syncNotice.tStat.mpContext["stream_name"];
                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }

        }
        #endregion

    }
}
