using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using CenterInfo = MsgBus.CenterInfo;
using CommonImplement = Zenterix.MessageBus.CommImpl;
using NetImplement = Zenterix.MessageBus.NetImpl;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Sends a seat or mike action for the current user and session. The endpoint depends on
        /// the role: the presenter endpoint when anchorVM.bIsAnchor is true at send time, the user
        /// endpoint otherwise. The async callback toasts the server message and updates local seat
        /// state.
        /// </summary>
        private void SendMeetingActionReq(MeetingActionReq req)
        {
            try
            {
                // Null requests, negative actions and logged-out users are dropped silently, with
                // no toast and no log.
                if(!(null != req && req.iAction >= 0 && CenterInfo.Instance().bLogined)) 
                    return ;

                // Callers set only lUid and iAction. Identity and session are always overwritten
                // here.
                req.tId = CenterInfo.Instance().UserId(false);
                req.lSessionId = lSessionId;
                var tReq = new MessageBus.CmdNet.TafReq();
                tReq.eReqMode = MessageBus.CmdNet.TafReq.ReqModeTag.ASYNC_RESPONSE;
                if (anchorVM.bIsAnchor)
                {//主播的操作
                    tReq.Pack = Wup.WupHelper.MakeupPacket<MeetingActionReq>(req, "mfui", "meetingPresenterAction");
                }
                else
                {//观众操作

                    tReq.Pack = Wup.WupHelper.MakeupPacket<MeetingActionReq>(req, "mfui", "meetingUserAction");
                }
                tReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    // Fetch actions are never parsed here: no toast, no log and no state change
                    // come from their replies.
                    if(req.iAction == (int)ELiveMeetingAction.eActionFetchMeetingData 
                    || req.iAction == (int)ELiveMeetingAction.eActionFetchApplyData)
                    {
                        return ;
                    }

                    var resp = Wup.WupHelper.PacketToResp<MeetingActionRsp>(obj);
                    if (null == resp) {
                        ShowMessageToast("服务器回包数据异常，请重试。");
                        CommonImplement.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" Warning: iActionType={0},请求失败，回包为NULL", (ELiveMeetingAction)req.iAction), true));
                    }
                    else
                    {
                        // The server message is toasted whatever iRetCode is. The else pairs with
                        // the inner if: agree, reject and MicBoss replies go to the apply-list
                        // toast, and every other action uses the room toast.
                        if (resp.sMessage.Length > 0)
                            if (req.iAction == (int)ELiveMeetingAction.eActionApplyAgree
                                || req.iAction == (int)ELiveMeetingAction.eActionRejcctApply
                                || req.iAction == (int)ELiveMeetingAction.eActionMicBoss)
                            {
                                ShowApplyListMessageToast(resp.sMessage);
                            }
                            else
                            {
                                ShowMessageToast(resp.sMessage);
                            }
                        // A response is only applied to seat state once a presenter uid is known.
                        // Until HandleLiveInfoNotice stores a positive lPid, even a successful
                        // reply only logs a warning.
                        if(lPid <= 0)
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" Warning:lPid=0,iActionType={0}", (ELiveMeetingAction)req.iAction), true));
                        }
                        else if (iRetCode == 0)
                        {
                            // State changes only on iRetCode 0. Agree, reject, apply-down and
                            // fetch replies leave local state untouched and wait for server
                            // notices.
                            switch (req.iAction)
                            {
                                case (int)ELiveMeetingAction.eActionApply://申请
                                case (int)ELiveMeetingAction.eActionGuardApply:
                                    // Applying starts the apply heartbeat and stops the in-seat
                                    // one.
                                    eSeatState = MeetingSeatState.kApplying;
                                    UpdateHeartBeatTimer();
                                    break;
                                case (int)ELiveMeetingAction.eActionPersonCancelApply:
                                    eSeatState = MeetingSeatState.kNotInSeat;
                                    // The fallback toast is shown only when the server sent no
                                    // text, so the user sees one message, not two.
                                    if(resp.sMessage.Length == 0)
                                    {
                                        ShowMessageToast("已取消申请");
                                    }
                                    UpdateHeartBeatTimer();
                                    break;
                                case (int)ELiveMeetingAction.eActionPersonalLeaveSeat:
                                    // Leaving a seat edits vMeetSeats, so it runs on the UI
                                    // dispatcher. If this is already the UI thread it runs inline,
                                    // otherwise it is queued. Exceptions inside are swallowed.
                                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                    {
                                        try
                                        {
                                            eSeatState = MeetingSeatState.kNotInSeat;
                                            List<MeetingSeatInfo> vMeetingListSeatsLongTemp = getSeatUserInfo();
                                            // Bounded by the smaller of the two counts, so neither
                                            // list is indexed past its end. Only vMeetSeats is
                                            // read inside the loop.
                                            for (int i = 0, j = Math.Min(vMeetingListSeatsLongTemp.Count, vMeetSeats.Count); i < j; ++i)
                                            {
                                                var item = vMeetSeats[i];
                                                if (item.bHasUser)
                                                {//说明本人被主动下麦
                                                    // Only the current user's seat is reset. The blank
                                                    // seat keeps its show position, server position,
                                                    // type and margin, so it stays in the same place.
                                                    if (item.lUid == CenterInfo.Instance().UserId(false).lUid)
                                                    {//本人，需置为无效用户
                                                        MeetingSeatInfo tItem = new MeetingSeatInfo();
                                                        tItem.SetDefaultData(item.iShowPos, item.iPosServer, item.iSeatType);
                                                        tItem.ItemMargin = item.ItemMargin;

                                                        CheckAndUpdateMeetSeatItemInfo(vMeetSeats[i], tItem);
                                                    }
                                                }
                                            }

                                            // Runs after eSeatState became kNotInSeat, so both
                                            // heartbeat timers stop. Highlights are then
                                            // recomputed for the freed seat, and audio is
                                            // refreshed from the snapshot taken before the loop.
                                            UpdateHeartBeatTimer();
                                            UpdateMeetingSeatHighLightAndCursorState();
                                            UpdateAudioStream(vMeetingListSeatsLongTemp);
                                        }
                                        catch (System.Exception e)
                                        {
                                        }
                                    });
                                    break;
                                case (int)ELiveMeetingAction.eActionFetchMeetingData:
                                    break;
                                case (int)ELiveMeetingAction.eActionFetchApplyData:
                                    break;
                                case (int)ELiveMeetingAction.eActionApplyAgree:
                                    break;
                                case (int)ELiveMeetingAction.eActionRejcctApply:
                                    break;


                                case (int)ELiveMeetingAction.eActionApplyDown:
                                    break;

                            }
                        }
                        else
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" Warning:lPid=0,iActionType={0},Server back iRet={1}", (ELiveMeetingAction)req.iAction, (int)iRetCode), true));
                        }

                    }
                };
                NetImplement.Impl.NetRequest(tReq);
            }
            catch (Exception e)
            {
                CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// At most one seat is highlighted: the first empty, unlocked seat in list order. Example:
        /// occupied, empty locked, empty, empty lights only the third. Occupied and locked seats
        /// get an arrow cursor, other empty seats a hand.
        /// </summary>
        private void UpdateMeetingSeatHighLightAndCursorState()
        {
            try
            {
                bool bFoundHighLight = false;
                var vMeetingListSeatsLongTemp = getSeatUserInfo();

                foreach (var item in vMeetingListSeatsLongTemp)
                {
                    if (item.bHasUser)
                    {
                        //设置是否高亮
                        item.bHighLight = false;
                        ///鼠标手型
                        item.BtnCursor = Cursors.Arrow;
                    }
                    else
                    {
                        if (bFoundHighLight)
                        {
                            item.bHighLight = false;
                        }
                        else
                        {
                            if (item.bIsLock)
                            {
                                item.bHighLight = false;
                            }
                            else
                            {
                                // In both Play_Together room types no seat is lit, and the flag
                                // stays false so every later free seat is also left unlit.
                                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Natrual || iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                                {
                                    bFoundHighLight = false;
                                    item.bHighLight = false;
                                }
                                else
                                {
                                    bFoundHighLight = true;
                                    item.bHighLight = true;
                                }
                            }
                        }

                        //设置查看手势
                        item.BtnCursor = item.bIsLock ? Cursors.Arrow : Cursors.Hand;
                    }
                }
            }
            catch (System.Exception e)
            {
                CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Keeps at most one heartbeat timer running, matching eSeatState: apply timer while
        /// applying, in-seat timer while seated, none otherwise. Enabled is checked so a timer
        /// already in the right state is left alone.
        /// </summary>
        private void UpdateHeartBeatTimer()
        {
            try
            {
                //更新心跳定时器
                switch (eSeatState)
                {
                    case MeetingSeatState.kApplying:
                        if (!applySeatHeartBeatTimer.Enabled)
                            applySeatHeartBeatTimer.Start();

                        if (inseatHeartBeatTimer.Enabled)
                            inseatHeartBeatTimer.Stop();
                        break;
                    case MeetingSeatState.kInSeat:
                        if (!inseatHeartBeatTimer.Enabled)
                            inseatHeartBeatTimer.Start();

                        if (applySeatHeartBeatTimer.Enabled)
                            applySeatHeartBeatTimer.Stop();
                        break;
                    default:
                        //停止定时器
                        if (inseatHeartBeatTimer.Enabled)
                            inseatHeartBeatTimer.Stop();

                        if (applySeatHeartBeatTimer.Enabled)
                            applySeatHeartBeatTimer.Stop();
                        break;
                }
            }
            catch (System.Exception e)
            {
                CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        private void _cancelApplyMeetingSeat()
        {
            var req = new MeetingActionReq();
            req.lUid = CenterInfo.Instance().UserId(false).lUid;
            req.iAction = (int)ELiveMeetingAction.eActionPersonCancelApply;
            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 取消申请麦位旗标
        /// </summary>
        public RelayCommand CancelApplyMeetingSeatCmd
        {
            get
            {
                return _CancelApplyMeetingSeatCmd
                    ?? (_CancelApplyMeetingSeatCmd = new RelayCommand(() =>
                    {
                        try
                        {
                            // Logged-out users get no login prompt here; the command just does
                            // nothing.
                            if (!CenterInfo.Instance().bLogined)
                                return;
                            _cancelApplyMeetingSeat();

                            // Logged and reported as soon as the request is sent, before the
                            // server confirms the cancel.
                            CommonImplement.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("取消上麦操作，sGuid={0}", sDeviceGuid), false));
                            CommonImplement.Impl.PostMessage(new ReportEvent()
                            {
                                sEventKey = "click/jiaoyou/pc/onmai/cancel"
                            });
                        }
                        catch (System.Exception e)
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// 退出麦位旗标
        /// </summary>
        public RelayCommand LeaveMeetingSeatCmd
        {

            get
            {
                return _LeaveMeetingSeatCmd
                    ?? (_LeaveMeetingSeatCmd = new RelayCommand(() =>
                    {
                        try
                        {
                            if (!CenterInfo.Instance().bLogined)
                                return;

                            var req = new MessageBoxReq();
                            req.MsgText = "确定要下麦吗？";
                            req.OkContent = "确定";
                            req.CancelContent = "取消";
                            // The dialog reply arrives as text and is read as a boolean. A null
                            // reply, or false, means the user backed out and nothing is sent.
                            req.act += (objCallback) => {
                                if (objCallback == null) {
                                    //不作任何处理
                                } else {
                                    bool bVal = Convert.ToBoolean(objCallback.ToString());
                                    if (!bVal) return;

                                    // The leave request and its report are sent only after the
                                    // user confirms.
                                    DoLeaveMeetingSeat();
                                    CommonImplement.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/Cancel" });
                                    CommonImplement.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("下麦操作，sGuid={0}", sDeviceGuid), false));
                                }
                            };
                            CommonImplement.Impl.PostMessage(req);

                        }
                        catch (System.Exception e)
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Logs the room ids and session before sending, so a failed leave can be matched to its
        /// room.
        /// </summary>
        private void DoLeaveMeetingSeat()
        {
            try
            {
                var req = new MeetingActionReq();
                req.lUid = CenterInfo.Instance().UserId(false).lUid;
                req.iAction = (int)ELiveMeetingAction.eActionPersonalLeaveSeat;
                CommonImplement.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("DoLeaveMeetingSeat,lTid={0},lSid={1},lPid={2},SessionID={3}", lTid, lSid, lPid, lSessionId), false));
                SendMeetingActionReq(req);
            }
            catch (System.Exception e)
            {
                CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// 点麦旗标，主播开麦
        /// </summary>
        public RelayCommand OpenMikeCmd
        {
            get
            {
                // No login check here; SendMeetingActionReq drops the request when logged out.
                return _OpenMikeCmd ?? (_OpenMikeCmd = new RelayCommand(() => {
                    try {
                        var req = new MeetingActionReq();
                        req.lUid = CenterInfo.Instance().UserId(false).lUid;
                        req.iAction = (int)ELiveMeetingAction.eActionPresenterOpenMike;

                        SendMeetingActionReq(req);
                    }
                    catch (Exception e) {
                        CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 点麦旗标，主播关麦
        /// </summary>
        public RelayCommand CloseMikeCmd
        {
            get
            {
                return _CloseMikeCmd ?? (_CloseMikeCmd = new RelayCommand(() => {
                    try {
                        var req = new MeetingActionReq();
                        req.lUid = CenterInfo.Instance().UserId(false).lUid;
                        req.iAction = (int)ELiveMeetingAction.eActionPresenterCloseMike;
                        SendMeetingActionReq(req);
                    }
                    catch (Exception e) {
                        CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }
                }));
            }
        }


        /// <summary>
        /// 声音开关旗标
        /// </summary>
        public RelayCommand VioceCmd
        {
            get
            {
                return _VioceCmd
                    ?? (_VioceCmd = new RelayCommand(() =>
                    {
                        try
                        {
                            // Toggles mute. Example: at 60 a press stores 60 and sets 0, and the
                            // next press restores 60. If the volume reached 0 some other way, a
                            // press restores the last stored value.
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
                        catch (System.Exception e)
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }));
            }
        }

        private void _agreeMeetingSeatApply(long lUid)
        {
            var req = new MeetingActionReq();
            req.lUid = lUid;
            req.iAction = (int)ELiveMeetingAction.eActionApplyAgree;
            SendMeetingActionReq(req);
        }

        /// <summary>
        /// Gets the AgreeMeetingSeatCommand.
        /// </summary>
        public RelayCommand<object> AgreeMeetingSeatCommand
        {
            get
            {
                return _AgreeMeetingSeatCommand
                    ?? (_AgreeMeetingSeatCommand = new RelayCommand<object>(obj =>
                    {
                        try
                        {
                            if (null == obj)
                                return;
                            // Anything that is not an apply entry is ignored.
                            var applyTempInfo = obj as MeetingSeatApplyInfo;
                            if (null == applyTempInfo)
                                return;
                            // The agree request goes out first. Only the four known apply seat
                            // types produce a report. The device tag depends on whether this
                            // client is audience.
                            _agreeMeetingSeatApply(applyTempInfo.applyInfo.lUid);

                            var device = AnchorVM.Instance().bIsAudience ? "PCcustomer" : "PCproducer";
                            if (applyTempInfo.iApplySeatType == MFApplySeatType.MFApplySeat_NORNAL)
                            {
                                CommonImplement.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/dashen/Agree&device=" + device });
                            }
                            else if (applyTempInfo.iApplySeatType == MFApplySeatType.MFApplySeat_BOSS)
                            {
                                CommonImplement.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/boss/Agree&device=" + device });
                            }
                            else if (applyTempInfo.iApplySeatType == MFApplySeatType.MFApplySeat_GUARD)
                            {
                                CommonImplement.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/guard/Agree&device=" + device });
                            }
                            else if (applyTempInfo.iApplySeatType == MFApplySeatType.MFApplySeat_HIGHGUARD)
                            {
                                CommonImplement.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/highguard/Agree&device=" + device });
                            }
                        }
                        catch (System.Exception e)
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Gets the RejectMeetingSeatCommand.
        /// </summary>
        public RelayCommand<object> RejectMeetingSeatCommand
        {
            get
            {
                return _RejectMeetingSeatCommand
                    ?? (_RejectMeetingSeatCommand = new RelayCommand<object>(obj =>
                    {
                        try
                        {
                            if (null == obj)
                                return;
                            var applyTempInfo = obj as MeetingSeatApplyInfo;
                            if (null == applyTempInfo)
                                return;
                            var req = new MeetingActionReq();
                            req.lUid = applyTempInfo.applyInfo.lUid;
                            req.iAction = (int)ELiveMeetingAction.eActionRejcctApply;

                            // Same order as agree: request first, then a report keyed by apply
                            // seat type.
                            SendMeetingActionReq(req);
                            var device = AnchorVM.Instance().bIsAudience ? "PCcustomer" : "PCproducer";
                            if (applyTempInfo.iApplySeatType == MFApplySeatType.MFApplySeat_NORNAL)
                            {
                                CommonImplement.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/dashen/&&device=" + device });
                            }
                            else if (applyTempInfo.iApplySeatType == MFApplySeatType.MFApplySeat_BOSS)
                            {
                                CommonImplement.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/boss/&&device=" + device });
                            }
                            else if (applyTempInfo.iApplySeatType == MFApplySeatType.MFApplySeat_GUARD)
                            {
                                CommonImplement.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/guard/&&device=" + device });
                            }
                            else if (applyTempInfo.iApplySeatType == MFApplySeatType.MFApplySeat_HIGHGUARD)
                            {
                                CommonImplement.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Makefriends/Upperwheatlist/highguard/&&device=" + device });
                            }
                        }
                        catch (System.Exception e)
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Gets the MeetingSeatSubScribeCommand.
        /// 麦位订阅
        /// </summary>
        public RelayCommand<object> MeetingSeatSubScribeCommand
        {
            get
            {
                return _MeetingSeatSubScribeCommand
                ?? (_MeetingSeatSubScribeCommand = new RelayCommand<object>(obj =>
                {
                    try
                    {
                        if (null == obj)
                            return;
                        var item = obj as MeetingSeatInfo;
                        // Empty seats have no one to subscribe to, so the command ignores them.
                        // Logged-out users are sent to the login window instead.
                        if (null == item || !item.bHasUser)
                            return;

                        if (!CenterInfo.Instance().bLogined)
                        {//未登录，去登录
                            var tReq = new MessageBus.CmdLogin.ReqLoginWnd();
                            CommonImplement.Impl.PostMessage(tReq);
                            return;
                        }
                        else
                        {
                            ReqSubscribe(item.lUid);
                        }
                    }
                    catch (System.Exception e)
                    {
                        CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }

                }));
            }
        }



        /// <summary>
        /// Gets the PlaceOrderCommand.
        /// </summary>
        /// 
        public RelayCommand<object> PlaceOrderCommand
        {
            get
            {
                return _PlaceOrderCommand
                    ?? (_PlaceOrderCommand = new RelayCommand<object>(obj =>
                    {
                        try
                        {
                            if (null == obj)
                                return;
                            var item = obj as MeetingSeatInfo;
                            if (null == item || !item.bHasUser)
                                return;

                            if (!CenterInfo.Instance().bLogined)
                            {//未登录，去登录
                                var tReq = new MessageBus.CmdLogin.ReqLoginWnd();
                                CommonImplement.Impl.PostMessage(tReq);
                                return;
                            }

                            //下单
                            if(item.MasterProfile.Count == 0)
                            {
                                return;
                            }
                            // If the stored profile bytes do not deserialize, nothing is posted.
                            var rsp = Wup.WupHelper.ByteToResp<ACGetUserMasterProfileRsp>(item.MasterProfile.ToArray());
                            //把嘉宾第一个技能的信息发给下单接口那边
                            if (null != rsp)
                            {
                                var ord = new MessageBus.CmdJiaoYouOrder.PlacingOrder();
                                ord.lMTUid = item.lUid;//嘉宾uid
                                ord.iSrcType = 0;
                                // The order is posted only when data and vSkill exist. With an
                                // empty skill list it goes out with no skill id or details.
                                // Otherwise the first skill picks iSkillId and every skill is
                                // serialized into the details.
                                if (null != rsp.data && null != rsp.data.vSkill)
                                {
                                    if (rsp.data.vSkill.Count > 0)
                                    {
                                        ord.iSkillId = rsp.data.vSkill[0].tStat.iSkillId;

                                        ord.vAccompanyMasterSkillDetail = new List<List<byte>>();
                                        foreach (var skill in rsp.data.vSkill)
                                        {
                                            ord.vAccompanyMasterSkillDetail.Add(Wup.WupHelper.RespToBytes<AccompanyMasterSkillDetail>(skill).ToList());
                                        }
                                    }

                                    // Position label: reception seat "主持", boss seat "老板", others
                                    // numbered by show position. Example: iShowPos 3 gives "3麦".
                                    if (item.iSeatType == MFSeatType.MFSeat_RECEPTION)
                                    {
                                        ord.sPos = "主持";
                                    }
                                    else if (item.iSeatType == MFSeatType.MFSeat_BOSS)
                                    {
                                        ord.sPos = "老板";
                                    }
                                    else
                                    {
                                        ord.sPos = string.Format("{0}麦", item.iShowPos);
                                    }
                                    CommonImplement.Impl.PostMessage(ord);
                                }
                            }

                        }
                        catch (System.Exception e)
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Gets the MeetingSeatDelSubScribeCommand.
        /// 删除订阅
        /// </summary>
        public RelayCommand<object> MeetingSeatDelSubScribeCommand
        {
            get
            {
                return _MeetingSeatDelSubScribeCommand
                    ?? (_MeetingSeatDelSubScribeCommand = new RelayCommand<object>(obj =>
                    {
                        try
                        {
                            if (null == obj)
                                return;
                            var item = obj as MeetingSeatInfo;
                            if (null == item || !item.bHasUser)
                                return;

                            if (!CenterInfo.Instance().bLogined)
                            {//未登录，去登录
                                var tReq = new MessageBus.CmdLogin.ReqLoginWnd();
                                CommonImplement.Impl.PostMessage(tReq);
                                return;
                            }
                            else
                            {
                                // Unsubscribing needs confirmation, because afterwards no seat
                                // notices arrive for this guest.
                                var req = new MessageBoxReq();
                                req.MsgText = "取消订阅将收不到上麦通知，是否取消？";
                                req.OkContent = "取消订阅";
                                req.CancelContent = "否";
                                req.act += (objCallback) => {
                                    try
                                    {
                                        if (null == objCallback)
                                        {//不作任何处理
                                            return;
                                        }

                                        bool bVal = Convert.ToBoolean(objCallback.ToString());
                                        if (!bVal)
                                            return;

                                        ReqDelSubscribe(item.lUid);
                                    }
                                    catch (System.Exception e)
                                    {
                                        CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                                    }
                                };
                                CommonImplement.Impl.PostMessage(req);

                            }
                        }
                        catch (System.Exception e)
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                        }
                    }));
            }
        }


        /// <summary>
        /// The fetches below run before lPid is replaced further down, so FetchMeetingState sends
        /// the presenter uid from the previous notice, not this one.
        /// </summary>
        private void HandleLiveInfoNotice(GetLivingInfoRsp rsp)
        {
            try {
                // The viewer report is sent only for source type 10, and only when this client is
                // not the anchor.
                if (rsp.tNotice.iSourceType == 10) {
                    if (null != anchorVM && !anchorVM.bIsAnchor) {
                        ReportVM.UserActionReport(0, "room-viwer");
                    }
                }

                //获取PK信息
                FetchPKInfo();
                //获取连麦信息
                FetchMeetingState();

                //获取公告
                FetchAnnouncement();

                //获取王牌PK权限
                FetchPKPrivilege();

                //N098每次收到通知更新直播间火花
                getFireCount();

                if (rsp.bIsLiving == 1) {
                    // The three room ids are written together under lockNoticeObj, so readers
                    // holding the lock never see a mix of old and new ids.
                    lock (lockNoticeObj) {
                        lPid = rsp.tNotice.lPresenterUid;
                        lTid = rsp.tNotice.lChannelId;
                        lSid = rsp.tNotice.lSubChannelId;
                    }

                    getPresentAccPrivilege();
                    getRoomMgrPrivilege();

                    if (null != rsp) {
                        _handleLivingNotice(rsp.tNotice);
                    }
                    else {
                        _handleLivingNotice(null);
                    }
                }
                else {
                    // When the room is not live, the begin notice and both privilege flags are
                    // cleared.
                    _beginLiveNotice = null;
                    bHasMgrAction = false;
                    bPresentHasAccompanyPrivilege = false;
                }
            }
            catch (Exception e) {
                CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Asks for the meeting state of the presenter in lPid. A null reply or null tStat is
        /// ignored; otherwise it goes through the same path as a sync notice.
        /// </summary>
        private void FetchMeetingState()
        {
            try
            {
                //发送获取连麦旗标信息
                var req = new GetMeetingStatByUidReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lUid = lPid;

                var tReq = new MessageBus.CmdNet.TafReq();
                tReq.Pack = Wup.WupHelper.MakeupPacket<GetMeetingStatByUidReq>(req, "mfui", "getMeetingStatByPresenterUid");
                tReq.act = (obj) =>
                {
                    var rspGetGMeetingState = Wup.WupHelper.PacketToResp<GetMeetingStatByUidRsp>(obj);
                    if (null == rspGetGMeetingState || null == rspGetGMeetingState.tStat) {
                    }
                    else
                    {
                        doHandleMeetingSyncNotice(rspGetGMeetingState.tStat);
                    }
                };
                NetImplement.Impl.NetRequest(tReq);
            }
            catch (System.Exception e)
            {
                CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 检查是否需要视频
        /// </summary>
        /// <param name="syncNotice"></param>
        /// <returns></returns>
        private bool _checkNeedVideo(LiveMeetingSyncNotice syncNotice)
        {
            // True only when has_video parses to 1. A missing key gives false. A value that is not
            // a number throws, is logged here, and also gives false.
            bool bRet = false;
            try
            {
                if (null != syncNotice && null != syncNotice.tStat && null != syncNotice.tStat.mpContext && syncNotice.tStat.mpContext.ContainsKey("has_video"))
                {
                    bRet = (int.Parse(syncNotice.tStat.mpContext["has_video"]) == 1) ? true : false;
                }
                else if(!syncNotice.tStat.mpContext.ContainsKey("has_video"))
                {
                    bRet = false;
                }
            }
            catch (System.Exception e)
            {
                CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }

            return bRet;
        }

        /// <summary>
        /// Copies presenter avatar, nick, mike and stream fields from a sync notice into the view
        /// model.
        /// </summary>
        private void _updatePresenterInfo(LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                //更新头像和昵称
                if (syncNotice.tStat.sPresenterAvatarUrl.Length > 0)
                {
                    // Assigned only when changed, so an identical notice does not set the property
                    // again.
                    if (sPresenterAvatar != syncNotice.tStat.sPresenterAvatarUrl)
                    {
                        sPresenterAvatar = syncNotice.tStat.sPresenterAvatarUrl;
                    }
                }
                else if (sPresenterAvatar != "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png")
                {
                    sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                }
                sPresenterNick = syncNotice.tStat.sPresenterNick;
                // The mike is open unless iSilence is exactly 1. A closed mike also clears the
                // speaking indicator.
                bPresenterOpenMike = !(syncNotice.tStat.iSilence == 1);
                if (!bPresenterOpenMike)
                {//主播关麦时，应该关闭他的声音识读
                    bPresentSpeaking = false;
                }

                //主持人交接成功后，主持人会从A变为B，B离开直播间后，房主会被系统自动抱上麦通知被隔空抱上麦
                if(syncNotice.tStat.lPresenterUid != CenterInfo.Instance().UserId(false).lUid && anchorVM.bIsAnchor)
                {
                    if (null != syncNotice.tStat.tTransferRoom && syncNotice.tStat.tTransferRoom.lTargetUid == CenterInfo.Instance().UserId(false).lUid)
                    {
                        anchorVM.bIsAnchor = true;
                    }
                    else {
                        anchorVM.bIsAnchor = false;
                    }

                    RequestPresenterLevelInfo(syncNotice.tStat.lPresenterUid, true);
                }
                if (null != syncNotice.tStat.mpContext)
                {
                    // Without stream_name the previous stream url is kept.
                    if (syncNotice.tStat.mpContext.ContainsKey("stream_name"))
                    {//更新主播流地址
                        sPresenterStreamUrl = syncNotice.tStat.mpContext["stream_name"];
                    }
                }
            }
            catch (System.Exception e)
            {
                CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }
    }
}
