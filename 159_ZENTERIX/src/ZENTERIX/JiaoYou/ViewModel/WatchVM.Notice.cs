using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using GalaSoft.MvvmLight.Threading;
using Wup;
using ZENTERIX;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using NetImpl = Zenterix.MessageBus.NetImpl;

namespace Zenterix.JiaoYou.ViewModel
{
    /// <summary>
    /// The room's state as the server sends it: the live notice, the meeting notice (presenter,
    /// seats, applicants, transfer) and the reset when the room ends (JiaoYouRoom's WatchVM holds
    /// the older versions).
    /// </summary>
    public partial class WatchVM
    {
        private const int kMaxRequestLivingInfoTryCount = 3;

        /// <summary>
        /// The live info of the room just entered: its begin-live notice if it carries one, and the
        /// meeting state of its presenter.
        /// </summary>
        private void HandleLiveInfoNotice(Zenterix.MessageBus.CmdVideo.LiveInfoNotice cmd)
        {
            try
            {
                if (cmd.vBeginLiveNotice != null && cmd.vBeginLiveNotice.Count > 0)
                {
                    _handleLivingNotice(WupHelper.ByteToResp<BeginLiveNotice>(cmd.vBeginLiveNotice.ToArray()));
                }
                FetchMeetingState();
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
        }

        private void FetchMeetingState()
        {
            if (lPid <= 0 || loginProxy == null)
            {
                return;
            }
            GetMeetingStatByUidReq req = new GetMeetingStatByUidReq();
            req.tId = new UserId();
            loginProxy.FillUserId(req.tId);
            req.lUid = lPid;

            TafReq net = new TafReq();
            net.Pack = WupHelper.MakeupPacket<GetMeetingStatByUidReq>(req, "mfui", "getMeetingStatByPresenterUid");
            net.act = (UniPacket obj) =>
            {
                GetMeetingStatByUidRsp rsp = WupHelper.PacketToResp<GetMeetingStatByUidRsp>(obj);
                if (rsp == null || rsp.tStat == null)
                {
                    return;
                }
                lock (lockNoticeObj)
                {
                    HandleMeetingSyncNotice(rsp.tStat);
                }
            };
            NetImpl.Impl.NetRequest(net);
        }

        /// <summary>
        /// The presenter's begin-live notice: its first stream is the one the viewer plays, and the
        /// meeting state is fetched for its presenter.
        /// </summary>
        private void _handleLivingNotice(BeginLiveNotice tNotice)
        {
            try
            {
                if (tNotice == null || tNotice.vStreamInfo == null || tNotice.vStreamInfo.Count == 0)
                {
                    return;
                }
                lock (lockNoticeObj)
                {
                    lPid = tNotice.lPresenterUid;
                    lTid = tNotice.lChannelId;
                    lSid = tNotice.lSubChannelId;
                }
                if (sPresenterStreamUrl.Length == 0)
                {
                    sPresenterStreamUrl = tNotice.vStreamInfo[0].sStreamName;
                }
                FetchMeetingState();
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
        }

        /// <summary>
        /// Asks for the room's living info; a lost answer for the current presenter is asked again
        /// up to kMaxRequestLivingInfoTryCount times.
        /// </summary>
        private void _reqLivingInfo(long tid, long sid, long pid)
        {
            try
            {
                GetLivingInfoReq req = new GetLivingInfoReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lTopSid = tid;
                req.lSubSid = sid;
                req.lPresenterUid = pid;

                TafReq net = new TafReq();
                net.Pack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                net.act = (UniPacket obj) =>
                {
                    if (obj == null)
                    {
                        Impl.PostMessage(new TafLog(string.Format("ReqLivingInfo fail! channel:{0}, sid:{1}, lpid:{2}", tid, sid, pid), true));
                        if (pid == lPid && ++_iRequestLivingInfoTryCount < kMaxRequestLivingInfoTryCount)
                        {
                            _reqLivingInfo(tid, sid, pid);
                        }
                        return;
                    }
                    _iRequestLivingInfoTryCount = 0;
                    GetLivingInfoRsp rsp = WupHelper.PacketToResp<GetLivingInfoRsp>(obj);
                    if (rsp != null && rsp.tNotice != null && rsp.tNotice.lPresenterUid == lPid)
                    {
                        _handleLivingNotice(rsp.tNotice);
                    }
                };
                NetImpl.Impl.NetRequest(net);
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
        }

        /// <summary>
        /// A meeting notice of the current presenter, newer than the last one of the same session:
        /// the presenter, the eight seats, the applicants and this user's own seat state. Returns
        /// whether it was taken (the transfer state it carries is then handled).
        /// </summary>
        private bool HandleMeetingSyncNotice(LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                if (lPid <= 0
                    || syncNotice == null
                    || syncNotice.tStat == null
                    || lPid != syncNotice.tStat.lPresenterUid
                    || (syncNotice.iVersion <= _iLastSyncNoticeVersion && _iLastNoticeSession == syncNotice.tStat.lSessionId))
                {
                    return false;
                }
                _iLastSyncNoticeVersion = syncNotice.iVersion;
                _iLastNoticeSession = syncNotice.tStat.lSessionId;
                lSessionId = syncNotice.tStat.lSessionId;

                sPresenterNick = syncNotice.tStat.sPresenterNick;
                // An iSilence of 1 closes the presenter's mike.
                bPresenterOpenMike = syncNotice.tStat.iSilence != 1;
                if (!bPresenterOpenMike)
                {
                    bPresentSpeaking = false;
                }
                if (syncNotice.tStat.mpContext != null && syncNotice.tStat.mpContext.ContainsKey("stream_name"))
                {
                    sPresenterStreamUrl = syncNotice.tStat.mpContext["stream_name"];
                }

                // Positions 1 to 8; a repeated position keeps its first entry.
                Dictionary<int, MeetingSeat> vSeats = new Dictionary<int, MeetingSeat>();
                if (syncNotice.vSeats != null)
                {
                    foreach (var seat in syncNotice.vSeats)
                    {
                        if (seat.iPos > 0 && seat.iPos <= MAX_SEAT_COUNT && !vSeats.ContainsKey(seat.iPos))
                        {
                            vSeats.Add(seat.iPos, seat);
                        }
                    }
                }

                long lMyUid = loginProxy.LoginArgs.lUid;
                MeetingSeatState eState = MeetingSeatState.kNotInSeat;
                ObservableCollection<MeetingSeatInfo> vTempList = new ObservableCollection<MeetingSeatInfo>();
                for (int iIndex = 1; iIndex <= MAX_SEAT_COUNT; iIndex++)
                {
                    MeetingSeatInfo item = new MeetingSeatInfo(iIndex);
                    item.ItemMargin = MeetingSeatItemNormalMargin;
                    item.sName = iIndex + "号麦位";
                    if (vSeats.ContainsKey(iIndex))
                    {
                        MeetingSeat seat = vSeats[iIndex];
                        item.bHasUser = seat.lUid > 0;
                        if (item.bHasUser)
                        {
                            item.lUid = seat.lUid;
                            item.sName = seat.sNick;
                            item.sAvatar = seat.sAvatarUrl;
                            item.bIsFemale = seat.iGender == 0;
                            item.bSilience = seat.iSilence == 1 || seat.iMute == 1;
                            if (seat.mpContext != null)
                            {
                                long lCharm = 0;
                                if (seat.mpContext.ContainsKey("charm") && long.TryParse(seat.mpContext["charm"], out lCharm))
                                {
                                    item.lCharm = lCharm;
                                }
                                if (seat.mpContext.ContainsKey("guid"))
                                {
                                    item.sDeviceId = seat.mpContext["guid"];
                                }
                                if (seat.mpContext.ContainsKey("stream_name"))
                                {
                                    item.sStreamUrl = seat.mpContext["stream_name"];
                                }
                                if (seat.mpContext.ContainsKey("hat_icon"))
                                {
                                    item.sHatUrl = seat.mpContext["hat_icon"];
                                }
                            }
                            if (item.sAvatar.Length <= 0)
                            {
                                item.sAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
                            }
                            // Seated with the same account from another device is not this device's seat.
                            if (item.lUid == lMyUid && lMyUid > 0)
                            {
                                eState = item.sDeviceId == sDeviceGuid ? MeetingSeatState.kInSeat : MeetingSeatState.kInOtherDevice;
                            }
                        }
                        else
                        {
                            item.bIsLock = seat.iLocked == 1;
                        }
                    }
                    vTempList.Add(item);
                }

                ObservableCollection<MeetingSeatApplyInfo> vTempApplyList = new ObservableCollection<MeetingSeatApplyInfo>();
                if (syncNotice.tStat.vApplyList != null)
                {
                    int iApplyIndex = 1;
                    foreach (ApplyUser applyUser in syncNotice.tStat.vApplyList)
                    {
                        vTempApplyList.Add(new MeetingSeatApplyInfo() { iIndex = iApplyIndex++, applyInfo = applyUser });
                        if (applyUser.lUid == lMyUid && lMyUid > 0 && eState == MeetingSeatState.kNotInSeat)
                        {
                            eState = MeetingSeatState.kApplying;
                        }
                    }
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (vTempList.Count == vMeetSeats.Count)
                        {
                            for (int iIndex = 0; iIndex < vTempList.Count; iIndex++)
                            {
                                CheckAndUpdateMeetSeatItemInfo(vMeetSeats[iIndex], vTempList[iIndex]);
                            }
                        }
                        else
                        {
                            vMeetSeats = vTempList;
                            UpdateMeetingSeatItemMarginByPKState();
                        }
                        if (IsApplyingListHasChange(vTempApplyList))
                        {
                            vApplyUserList = vTempApplyList;
                        }
                        eSeatSatae = eState;
                        UpdateAudioStream(vMeetSeats);
                    }
                    catch (Exception e)
                    {
                        Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    }
                });
                return true;
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
            return false;
        }

        /// <summary>
        /// The transfer state a meeting notice carries. iState 1: the presenter offers the room to
        /// lTargetUid, who is asked to confirm; iState 2: the offer ended with iResult 1 accepted,
        /// 2 timed out, 3 refused, 4 cancelled, which the presenter is told.
        /// </summary>
        private void HandleAnchorTransfer(LiveMeetingSyncNotice pack)
        {
            if (pack == null || pack.tStat == null)
            {
                return;
            }
            TransferLiveRoomState tTransfer = pack.tStat.tTransferRoom;
            lock (lockObj)
            {
                if (tTransfer == null || ReferenceEquals(transState, tTransfer))
                {
                    iTranRoomAcceptState = 0;
                    return;
                }
                transState = tTransfer;
                iTranRoomAcceptState = tTransfer.iState;
                iTranRoomAcceptResult = tTransfer.iResult;
            }
            try
            {
                long lMyUid = loginProxy.LoginArgs.lUid;
                if (tTransfer.iState != 1)
                {
                    if (lNeedAcceptTransMeetingUid == 0)
                    {
                        return;
                    }
                    long lAcceptUid = lNeedAcceptTransMeetingUid;
                    lNeedAcceptTransMeetingUid = 0;
                    if (lPid == lMyUid)
                    {
                        Impl.PostMessage(new TransRoomUser() { lUid = 0 });
                        if (tTransfer.iState == 2)
                        {
                            _toTransRoomActionTimer.Stop();
                            bIsTransRoomNow = false;
                            string sMessage = "";
                            switch (tTransfer.iResult)
                            {
                                case 1:
                                    sMessage = "对方接受了你的房间转让邀请。请稍后。";
                                    break;
                                case 2:
                                    TransRoomtRepor(1, lPid, lAcceptUid, 0);
                                    sMessage = "对方未接受你的房间转让邀请，请重新选择。";
                                    break;
                                case 3:
                                    TransRoomtRepor(3, lPid, lAcceptUid, 0);
                                    sMessage = "对方拒绝了你的转让邀请。";
                                    break;
                                case 4:
                                    TransRoomtRepor(2, lPid, lAcceptUid, 0);
                                    break;
                            }
                            if (sMessage.Length > 0)
                            {
                                ShowMessageBoxTimeOut(sMessage);
                            }
                        }
                    }
                    _reqRspTimerOut.Stop();
                    return;
                }

                if (lNeedAcceptTransMeetingUid == tTransfer.lTargetUid)
                {
                    return;
                }
                lNeedAcceptTransMeetingUid = tTransfer.lTargetUid;
                if (lPid == lMyUid)
                {
                    Impl.PostMessage(new TransRoomUser() { lUid = lNeedAcceptTransMeetingUid });
                    return;
                }
                if (tTransfer.lTargetUid != lMyUid)
                {
                    // Someone else takes the room; the viewers are told where they will go.
                    MeetingSeatInfo target = vMeetSeats.FirstOrDefault(s => s.lUid == tTransfer.lTargetUid);
                    if (target != null)
                    {
                        ShowMessageToast(string.Format("{0} 即将把房间转让给 {1},转让成功后您将进入到 {2} 的房间", pack.tStat.sPresenterNick, target.sName, target.sName));
                    }
                    lock (lockObj)
                    {
                        tTransferLive = null;
                        lCurrentSessionId = 0;
                    }
                    return;
                }

                lCurrentSessionId = pack.tStat.lSessionId;
                lShowMsgAcceptTransRoomSessionId = lCurrentSessionId;
                sShowMsgPresenterNick = pack.tStat.sPresenterNick;
                if (bIsYYRunning)
                {
                    ShowMessageBoxTimeOut("当前版本不支持房间转让，请使用PC端或app接受房间转让~");
                    TakeOverLiveMeetingRoom(false);
                    return;
                }
                // The presenter module must answer within the request timeout (Timer_Elapsed).
                _reqRspTimerOut.Stop();
                _reqRspTimerOut.Start();
                MessageBoxReqTimeOut msgBoxReq = new MessageBoxReqTimeOut();
                msgBoxReq.MsgText = string.Format("确认接受{0}的房间转让？", sShowMsgPresenterNick);
                msgBoxReq.CancelVisible = true;
                msgBoxReq.bShowNewWnd = true;
                msgBoxReq.iTimeOut = Math.Max(tTransfer.iInviteExpire - 1, 0) * 1000;
                msgBoxReq.act += delegate (object objCallback)
                {
                    if (objCallback == null)
                    {
                        return;
                    }
                    // 1 accepts, 0 refuses, -1 is the box timing out (the server's own timeout then ends it).
                    int iAnswer = System.Convert.ToInt32(objCallback.ToString());
                    if (iAnswer == 0)
                    {
                        Impl.PostMessage(new ReportEvent() { sEventKey = "click/jiaoyou/pc/transroom/destination/reject" });
                        TransRoomtRepor(4, pack.tStat.lPresenterUid, lMyUid, 1);
                        if (lNeedAcceptTransMeetingUid == lMyUid)
                        {
                            TakeOverLiveMeetingRoom(false);
                        }
                        else
                        {
                            ShowMessageBoxTimeOut(sShowMsgPresenterNick + "已经取消了转让房间，现在无法接受转让哦~");
                        }
                        _reqRspTimerOut.Stop();
                        lock (lockObj)
                        {
                            tTransferLive = null;
                            lCurrentSessionId = 0;
                        }
                    }
                    else if (iAnswer == 1)
                    {
                        Impl.PostMessage(new ReportEvent() { sEventKey = "click/jiaoyou/pc/transroom/destination/accept" });
                        // The anchor engine is loaded; its AnchorOkRsp hands the room over
                        // (PostTransferToAnchor).
                        lock (lockObj)
                        {
                            tTransferLive = pack;
                        }
                        Impl.PostMessage(new LoadAnchor());
                    }
                };
                Impl.PostMessage(msgBoxReq);
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
        }

        /// <summary>
        /// The room ended or was left: the own seat is given up, the room ids, seats, applicants and
        /// streams are cleared, so the next room starts from its first notice.
        /// </summary>
        public void ResetData()
        {
            try
            {
                Impl.PostMessage(new TafLog("  ResetData.", false));
                AudioInterface_stopAll();
                _iLastSyncNoticeVersion = -1;
                _iLastNoticeSession = 0;
                _vSendGiftUserList.Clear();
                lPid = 0;
                lTid = 0;
                lSid = 0;
                lSessionId = 0;
                sPresenterStreamUrl = "";
                sPresenterNick = "";
                sRoomId = "";
                sLiveAnnouncement = "";
                bPresenterOpenMike = true;
                bPresentSpeaking = false;
                bHasMgrAction = false;
                bPresentHasAccompanyPrivilege = false;
                bToastVisible = false;
                sToastMsg = "";
                eSeatSatae = MeetingSeatState.kNotInSeat;
                ResetPKData();
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    vMeetSeats = new ObservableCollection<MeetingSeatInfo>();
                    vApplyUserList = new ObservableCollection<MeetingSeatApplyInfo>();
                });
                CloseApplyListWndAction?.Invoke();
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
        }

        private void AudioInterface_stopAll()
        {
            Zenterix.AudioModule.Interface.AudioInterface.stopAllStream(Zenterix.MessageBus.CmdAudio.ModuleType.MeetingAudio);
        }
    }
}
