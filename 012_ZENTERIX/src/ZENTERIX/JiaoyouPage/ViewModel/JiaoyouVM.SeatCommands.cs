/*
 * Runs the seat side of a live meeting room view model. Timer callbacks send a heartbeat while the
 * user holds a seat and drain cached meeting and apply-list notices. UI commands check a click,
 * then turn it into a meeting action. Request builders pack a request, send it through
 * NetService.Instance.Req, and log or apply the reply in a callback. Most seat commands end in
 * FetchMeetingActionReq with an ELiveMeetingAction value and a target uid. Shared state includes
 * m_lPid, m_lSessionId, eSeatMode, the two lock-guarded cache fields, and the lazily created
 * ApplyWindow.g_ApplyWnd and wndPayGurad windows; window work started from a reply or a background
 * path is posted through InvokeOnUIAsync.
 */
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.Module.Apply;
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Web;
using System.Timers;
using System.Windows;
using Wup;
using BelvaTra.Login;
using Zenterix.JiaoyouPage.Module.RARoom;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public partial class JiaoyouVM : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// Timer handler for the seat heartbeat. A non-positive m_lPid means there is no room to
        /// beat for, so the timer stops itself and nothing is sent. While eSeatMode is Mode_InSeat,
        /// each tick sends LIVEMEETING_HEARTBEAT for the current user. In any other mode it only
        /// resets iInSeatHeartbeatErrorTime to 0, so that value starts from zero the next time the
        /// user is on a seat.
        /// </summary>
        private void SeatHeartElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (m_lPid <= 0)
                {
                    m_seatHeartTimer.Stop();
                    return;
                }
                if (eSeatMode == SeatMode.Mode_InSeat)
                {
                    //在麦上发心跳包
                    FetchMeetingActionReq(ELiveMeetingAction.LIVEMEETING_HEARTBEAT, FXService.Instance.lUid);
                }
                else
                {
                    iInSeatHeartbeatErrorTime = 0;
                }
            }
            catch { }

        }

        /// <summary>
        /// Timer handler that drains two caches filled elsewhere. Each cache field is read and set
        /// to null while its lock is held, so a cached value is handled at most once. The slower
        /// handling then runs outside the lock and does not block writers.
        /// </summary>
        void DataCacheElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                LiveMeetingSyncNotice noticeCache = null;
                lock (meetingCacheLock)
                {
                    noticeCache = liveMeetingNoticeCache;
                    liveMeetingNoticeCache = null;
                }
                if (noticeCache != null)
                {
                    // Seat state from the notice is applied before the line type and streams are
                    // worked out from the same notice.
                    HandleMeetingStat(noticeCache);
                    //计算当前直播类型（视频还是语音）
                    var lineType = GetLineType(noticeCache);

                    // _oldLineType holds the line type from the previously handled notice. A
                    // change is logged, and when the room is not in video mode, video playback is
                    // stopped so only the audio path stays active.
                    if (!Equals(_oldLineType, lineType))
                    {
                        LogHelper.LogInfo($"IsVideoMode:{bIsVideoMode},lineType Changed, {_oldLineType} to {lineType} !!");
                        _oldLineType = lineType;
                        if (!bIsVideoMode)
                        {
                            StopVideo();
                        }
                    }

                    // A CDN line goes down the video stream path even without video mode. For
                    // example, bIsVideoMode false with LINE_CDN still calls
                    // HandleMeeetingVideoStream; only a non-video, non-CDN line uses the audio
                    // handler.
                    if (bIsVideoMode || lineType == PlayLineType.LINE_CDN)
                    {
                        HandleMeeetingVideoStream(noticeCache, lineType);
                    }
                    else
                    {
                        HandleMeetingAudioStream(noticeCache);
                    }
                }
                // Same take-and-null swap as above, for the pending apply list under
                // applyCacheLock.
                List<ApplyUser> applyListCache = null;
                lock (applyCacheLock)
                {
                    applyListCache = vApplyListCache;
                    vApplyListCache = null;
                }
                //处理申请列表
                if (applyListCache != null)
                {
                    HandleApplyList(applyListCache);
                }
            }
            catch (Exception ex)
            {
                // Both caches share this one try. If the meeting part throws, the apply cache has
                // not been taken yet, so it stays in place and is handled on a later tick.
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 公告
        /// </summary>
        public DelegateCommand AnncounceCmd
        {
            // Each read of the property builds a new DelegateCommand around the lambda; the same
            // pattern holds for every command property below.
            get
            {
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        bool bOpen = false;
                        // The parameter's text goes through bool.TryParse, so "True" or "true"
                        // opens the panel. Any text that fails to parse leaves bOpen false and
                        // closes it.
                        bool.TryParse(o.ToString(), out bOpen);
                        if (bOpen)
                        {
                            // The announcement for the current room is requested before the open
                            // flag is set; the reply arrives later through FetchAnnouncement.
                            FetchAnnouncement(m_lPid);
                            bAnncounceOpen = true;
                        }
                        else
                        {
                            bAnncounceOpen = false;
                        }
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// 请求上麦
        /// </summary>
        public DelegateCommand MeetingSeatCmd
        {
            get
            {
                // The parameter is the clicked seat as a StatItem; a null parameter does nothing.
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        // A uid of 0 means no one is logged in. The login dialog opens over the
                        // top window and the click ends there.
                        if (FXService.Instance.UserId().lUid == 0)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }

                        // Applying is allowed only from Mode_NoSeat. Being on a seat or having a
                        // pending application ignores the click silently, with no toast.
                        if (eSeatMode != SeatMode.Mode_NoSeat)
                        {
                            return;
                        }

                        // A parameter that is not a StatItem, or a seat that is already taken, is
                        // ignored without a toast. A locked seat produces a toast instead.
                        StatItem state = obj as StatItem;
                        if (state == null
                            || state.bIsHas)
                        {
                            return;
                        }
                        if (state.bIsLock)
                        {
                            sToastMessage = "主播/管理员已锁定该麦位";
                            return;
                        }
                        //当前为 客服电台(点唱)
                        if (eRoomType == RoomType.TYPE_JKRoom)
                        {
                            // In a TYPE_JKRoom, any seat other than MFSeat_BOSS needs
                            // iJukeBoxApplySeatPrivilege to equal 1. That value is filled by
                            // ReqJukeBoxApplySeatPrivilege.
                            if (state.eSeatType != MFSeatType.MFSeat_BOSS)
                            {
                                if (iJukeBoxApplySeatPrivilege != 1)
                                {
                                    sToastMessage = "非签约公会,不能申请上歌手或主持麦";
                                    return;
                                }
                            }
                        }
                        else if (eRoomType == RoomType.TYPE_RARoom)
                        {
                            // In a TYPE_RARoom, the same non-BOSS seats need the privilege to
                            // equal 2. For example, a value of 1, which passes in a jukebox room,
                            // is refused here.
                            if (state.eSeatType != MFSeatType.MFSeat_BOSS)
                            {
                                if (iJukeBoxApplySeatPrivilege != 2)
                                {
                                    sToastMessage = "非签约公会,不能申请上主持麦";
                                    return;
                                }
                            }
                        }
                        else if (eRoomType == RoomType.TYPE_ODRoom)
                        {
                            // A TYPE_ODRoom gates non-BOSS seats on SupportTestVoice instead of
                            // the privilege value. Room types other than these three skip the gate
                            // entirely.
                            if (state.eSeatType != MFSeatType.MFSeat_BOSS)
                            {
                                if (!SupportTestVoice)
                                {
                                    sToastMessage = "非签约公会或非大神、主持身份,不能申请上大神或主持麦";
                                    return;
                                }
                            }
                        }

                        // Normal and reception seats send LIVEMEETING_APPLY_SEAT, and the boss
                        // seat sends LIVEMEETING_APPLY_CUSTOMER_SEAT. Any other seat type falls
                        // through and sends nothing from this command.
                        switch (state.eSeatType)
                        {
                            case MFSeatType.MFSeat_NORNAL:
                                // The action is passed by name as a string, and MeetActionCmd
                                // parses it back into the enum.
                                this.MeetActionCmd.Execute("LIVEMEETING_APPLY_SEAT");
                                break;
                            case MFSeatType.MFSeat_RECEPTION:
                                this.MeetActionCmd.Execute("LIVEMEETING_APPLY_SEAT");
                                break;
                            case MFSeatType.MFSeat_BOSS:
                                this.MeetActionCmd.Execute("LIVEMEETING_APPLY_CUSTOMER_SEAT");
                                break;
                        }
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// 申请上麦命令
        /// </summary>
        public DelegateCommand MeetActionCmd
        {
            get
            {
                // The parameter's text is parsed as an ELiveMeetingAction and sent for the current
                // user. For example, "LIVEMEETING_APPLY_SEAT" becomes that value and one request.
                // Text that matches no value sends nothing.
                return new DelegateCommand((o) =>
                {
                    {
                        // The login check sits outside the try, so an exception from it is not
                        // swallowed here.
                        if (FXService.Instance.UserId().lUid == 0)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }
                        try
                        {
                            if (o != null)
                            {
                                ELiveMeetingAction action;
                                // The non-generic Enum.TryParse takes the enum type from an
                                // existing member. A numeric string also parses into the enum,
                                // even if no member has that number.
                                if (Enum.TryParse(ELiveMeetingAction.LIVEMEETING_APPLY_SEAT.GetType(), o.ToString(), out object theAction))
                                {
                                    action = (ELiveMeetingAction)theAction;
                                    FetchMeetingActionReq(action, FXService.Instance.lUid);
                                }
                            }

                        }
                        catch { }
                    }
                });
            }
        }

        /// <summary>
        /// 请求 申请上麦列表
        /// </summary>
        public DelegateCommand ApplyListCmd
        {
            get
            {
                // Opens the apply list. The window is one shared instance in
                // ApplyWindow.g_ApplyWnd; first use creates it and binds it to this view model.
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        if (ApplyWindow.g_ApplyWnd == null)
                        {
                            ApplyWindow.g_ApplyWnd = new ApplyWindow();
                            ApplyWindow.g_ApplyWnd.DataContext = this;
                        }

                        if (ApplyWindow.g_ApplyWnd != null)
                        {
                            // The owner is set to the current top window on every open, not just
                            // when the window is created.
                            ApplyWindow.g_ApplyWnd.Owner = BelvaTra.FXService.Instance.GetTopWnd();
                            // A window that is already visible is brought into view rather than
                            // shown a second time.
                            if (ApplyWindow.g_ApplyWnd.IsVisible)
                            {
                                ApplyWindow.g_ApplyWnd.BringIntoView();
                            }
                            else
                            {
                                ApplyWindow.g_ApplyWnd.Show();
                            }
                        }

                        // When bHasReceptionMgr is set, each open refreshes the apply privilege
                        // and the presenter's seat state. Both replies update state later, after
                        // the window is already on screen.
                        if (bHasReceptionMgr)
                        {
                            GetApplyMasterSeatPrivilege();
                            GetMeetingStatByPresenterUid();
                        }

                        // iCurApplySeatType 0 selects the normal tab, and any other value clears
                        // it. This reads and writes through Instance, not through this.
                        if (Instance.iCurApplySeatType == 0)
                        {
                            Instance.bNormalTab = true;
                        }
                        else
                        {
                            Instance.bNormalTab = false;
                        }
                    }
                    catch
                    {

                    }
                });
            }
        }

        //设置申请上麦权限
        public void SetApplyMasterSeatPrivilege(int iSetting)
        {
            // Sends iSetting to setApplyMasterSeatPrivilege for the room in Instance.m_lPid. The
            // reply is only logged and local state is left unchanged; GetApplyMasterSeatPrivilege
            // reads the setting back.
            try
            {
                SetApplyMasterSeatPrivilegeReq SetApplyMasterSeatPrivilegeReq = new SetApplyMasterSeatPrivilegeReq();
                SetApplyMasterSeatPrivilegeReq.tId = FXService.Instance.UserId();
                SetApplyMasterSeatPrivilegeReq.lPid = Instance.m_lPid;
                SetApplyMasterSeatPrivilegeReq.iSetting = iSetting;
                TafReq req = new TafReq();
                // MakeupPacket pairs the request object with a service name and a function name.
                // The same pairing is used by every request in this class.
                req.reqPack = WupHelper.MakeupPacket(SetApplyMasterSeatPrivilegeReq, "accompanyui", "setApplyMasterSeatPrivilege");

                req.OnCallRsp = (obj) =>
                {
                    try
                    {
                        // An iSuccess of 0 means the call itself went through; only then is the
                        // reply pack decoded. The request methods below follow this same
                        // check-decode-log shape.
                        if (obj.iSuccess == 0)
                        {
                            LogHelper.LogInfo(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                            SetApplyMasterSeatPrivilegeRsp rsp = WupHelper.PacketToResp<SetApplyMasterSeatPrivilegeRsp>(obj.rspPack);
                            if (rsp != null)
                            {
                                LogHelper.LogInfo(" message:" + rsp.sMessage);
                            }
                            else
                            {
                                LogHelper.LogError(string.Format("OnCallRsp rsp == null"));
                            }
                        }
                        else
                        {
                            LogHelper.LogError(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(string.Format("OnCallRsp msg={0}", e.Message));
                    }
                };
                NetService.Instance.Req(req);
            }
            catch
            {

            }
        }

        //获取申请上麦权限
        public void GetApplyMasterSeatPrivilege()
        {
            // Unlike the setter, the request is built outside any try, and it uses this instance's
            // m_lPid.
            GetApplyMasterSeatPrivilegeReq GetApplyMasterSeatPrivilegeReq = new GetApplyMasterSeatPrivilegeReq();
            GetApplyMasterSeatPrivilegeReq.tId = FXService.Instance.UserId();
            GetApplyMasterSeatPrivilegeReq.lPid = m_lPid;

            TafReq req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(GetApplyMasterSeatPrivilegeReq, "accompanyui", "getApplyMasterSeatPrivilege");

            req.OnCallRsp = (obj) =>
            {
                try
                {
                    if (obj.iSuccess == 0)
                    {
                        LogHelper.LogInfo(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                        GetApplyMasterSeatPrivilegeRsp rsp = WupHelper.PacketToResp<GetApplyMasterSeatPrivilegeRsp>(obj.rspPack);
                        if (rsp != null)
                        {
                            // A setting of 0 enables applying for the microphone, and any other
                            // value, such as 1, disables it.
                            bApplyMicrophoneEnable = (rsp.iSetting == 0);
                            LogHelper.LogInfo(string.Format("ApplyMicrophoneEnable:{0}", bApplyMicrophoneEnable));
                        }
                        else
                        {
                            LogHelper.LogError(string.Format("OnCallRsp rsp == null"));
                        }
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("OnCallRsp msg={0}", e.Message));
                }
            };
            NetService.Instance.Req(req);
        }

        //拒绝栏位邀请
        public void RejectOfferSeatInvitation(string sInvitationId, long SenderUid, long Pid, UserId tId)
        {
            // Unlike the other requests, the room id and user id come from the caller rather than
            // from this view model's current state. The reply is only logged.
            RejectOfferSeatInvitationReq RejectOfferSeatInvitationReq = new RejectOfferSeatInvitationReq();
            RejectOfferSeatInvitationReq.tId = tId;
            RejectOfferSeatInvitationReq.lPid = Pid; //房间PID
            RejectOfferSeatInvitationReq.sInvitationId = sInvitationId;//邀请会话ID
            RejectOfferSeatInvitationReq.lSenderUid = SenderUid;//邀请者UID （客服UID）
            TafReq req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(RejectOfferSeatInvitationReq, "accompanyui", "rejectOfferSeatInvitation");

            req.OnCallRsp = (obj) =>
            {
                try
                {
                    if (obj.iSuccess == 0)
                    {
                        LogHelper.LogInfo(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                        RejectOfferSeatInvitationRsp rsp = WupHelper.PacketToResp<RejectOfferSeatInvitationRsp>(obj.rspPack);
                        if (rsp != null)
                        {
                            LogHelper.LogInfo("message:" + rsp.sMessage);
                        }
                        else
                        {
                            LogHelper.LogError(string.Format("OnCallRsp rsp == null"));
                        }
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("OnCallRsp msg={0}", e.Message));
                }
            };
            NetService.Instance.Req(req);
        }

        //获取麦位状态
        void GetMeetingStatByPresenterUid()
        {
            // The request's lUid field is filled with m_lPid together with the current session id.
            GetMeetingStatByUidReq GetMeetingStatByUidReq = new GetMeetingStatByUidReq();
            GetMeetingStatByUidReq.tId = FXService.Instance.UserId();
            GetMeetingStatByUidReq.lUid = m_lPid;
            GetMeetingStatByUidReq.lSessionId = m_lSessionId;
            TafReq req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(GetMeetingStatByUidReq, "mfui", "getMeetingStatByPresenterUid");

            req.OnCallRsp = (obj) =>
            {
                try
                {
                    if (obj.iSuccess == 0)
                    {
                        LogHelper.LogInfo(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                        GetMeetingStatByUidRsp rsp = WupHelper.PacketToResp<GetMeetingStatByUidRsp>(obj.rspPack);
                        if (rsp != null)
                        {
                            // The returned seat state goes through HandleMeetingStat, the same
                            // handler the cache timer uses for pushed notices.
                            HandleMeetingStat(rsp.tStat);

                            LogHelper.LogInfo("message:" + rsp.sMessage);
                        }
                        else
                        {
                            LogHelper.LogError(string.Format("OnCallRsp rsp == null"));
                        }
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("OnCallRsp msg={0}", e.Message));
                }
            };
            NetService.Instance.Req(req);
        }

        /// <summary>
        /// 设置客服一键邀请栏位状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="masterUid"></param>
        public void SetOrderInvitationMasterState(int state, long masterUid)
        {
            // bMasterStateLoading is raised before sending and is lowered in the callback's
            // finally. It stays set until a reply arrives, whether that reply succeeds, fails or
            // throws.
            bMasterStateLoading = true;
            SetOrderInvitationMasterStateReq SetOrderInvitationMasterStateReq = new SetOrderInvitationMasterStateReq();
            SetOrderInvitationMasterStateReq.tId = FXService.Instance.UserId();
            SetOrderInvitationMasterStateReq.lPid = m_lPid;
            SetOrderInvitationMasterStateReq.lMasterUid = masterUid;
            SetOrderInvitationMasterStateReq.iState = state;
            TafReq req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(SetOrderInvitationMasterStateReq, "accompanyui", "setOrderInvitationMasterState");

            req.OnCallRsp = (obj) =>
            {
                try
                {
                    if (obj.iSuccess == 0)
                    {
                        LogHelper.LogInfo(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                        SetOrderInvitationMasterStateRsp rsp = WupHelper.PacketToResp<SetOrderInvitationMasterStateRsp>(obj.rspPack);
                        if (rsp != null)
                        {
                            // state is captured by the closure, so the log shows the value that
                            // was requested.
                            LogHelper.LogInfo(String.Format("message:{0} ,state:{1}", rsp.sMessage, state));
                        }
                        else
                        {
                            LogHelper.LogError(string.Format("OnCallRsp rsp == null"));
                        }
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("OnCallRsp obj.iSuccess={0}", obj.iSuccess));
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("OnCallRsp msg={0}", e.Message));
                }
                finally
                {
                    bMasterStateLoading = false;
                }

            };
            NetService.Instance.Req(req);
        }

        /// <summary>
        /// Closes the shared apply window if one exists. The close runs on the UI thread, and
        /// g_ApplyWnd is checked again there because it can change before the posted action runs.
        /// This method does not reset g_ApplyWnd itself.
        /// </summary>
        void HideSeatApplyWindow()
        {
            try
            {
                if (ApplyWindow.g_ApplyWnd != null)
                {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (ApplyWindow.g_ApplyWnd == null)
                            {
                                return;
                            }

                            ApplyWindow.g_ApplyWnd.Close();
                        }
                        catch
                        {

                        }
                    });
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 用户拒绝主播申请消息
        /// </summary>
        public DelegateCommand ApplyRejectCmd
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        // The parameter must be an ApplyItem with a non-zero uid. The reject
                        // action targets that applicant, not the current user.
                        ApplyItem item = o as ApplyItem;
                        if (item != null
                            && item.lUid != 0)
                        {
                            FetchMeetingActionReq(ELiveMeetingAction.LIVEMEETING_REJECT_SEAT, item.lUid);
                        }
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// 用户同意主播邀请上麦
        /// </summary>
        public DelegateCommand ApplySeatCmd
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        // Same checks as the reject command, but it sends LIVEMEETING_OFFER_SEAT
                        // to the applicant's uid.
                        ApplyItem item = o as ApplyItem;
                        if (item != null
                            && item.lUid != 0)
                        {
                            FetchMeetingActionReq(ELiveMeetingAction.LIVEMEETING_OFFER_SEAT, item.lUid);
                        }
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// 同意所有嘉宾申请
        /// </summary>
        public DelegateCommand OneKeyToAgreeBossApplyCmd
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    // There is no login or mode check here; the bulk offer is sent with the
                    // current user's uid as target.
                    LogHelper.LogInfo("请求一键上麦");
                    FetchMeetingActionReq(ELiveMeetingAction.LIVEMEETING_OFFER_SEAT_ALL_MASTER, FXService.Instance.lUid);
                });
            }
        }

        /// <summary>
        /// 拒绝所有嘉宾申请
        /// </summary>
        public DelegateCommand OneKeyToDisAgreeApplyCmd
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    LogHelper.LogInfo("请求一键清空申请");
                    // iCurApplySeatType 1 clears customer applications and 0 clears master
                    // applications. Any other value sends no request, but the click report below
                    // is still sent.
                    if (Instance.iCurApplySeatType == 1)
                    {
                        FetchMeetingActionReq(ELiveMeetingAction.LIVEMEETING_CLEAR_APPLY_SEAT_ALL_CUSTOMER, FXService.Instance.lUid);
                    }
                    else if (Instance.iCurApplySeatType == 0)
                    {
                        FetchMeetingActionReq(ELiveMeetingAction.LIVEMEETING_CLEAR_APPLY_SEAT_ALL_MASTER, FXService.Instance.lUid);
                    }
                    // The report tags the click with the current user's uid under anchor_uid.
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/empty_apply_button", "",
                        new List<Tuple<string, string>>() { new Tuple<string, string>("anchor_uid", FXService.Instance.UserId().lUid.ToString()) },
                                "", "");
                });
            }
        }

        /// <summary>
        /// 上卫士麦提示
        /// </summary>
        public DelegateCommand WantToRadioGuradCmd
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    // Checks run in order: logged in, not already seated or applying, and a host
                    // present on ReceptionSeat. Only then is the guard state fetched with request
                    // type 3.
                    try
                    {
                        if (FXService.Instance.UserId().lUid == 0)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }
                        if (eSeatMode != SeatMode.Mode_NoSeat)
                        {
                            sToastMessage = "你已在麦位上或是已申请上麦";
                            return;
                        }
                        if (!ReceptionSeat.bIsHas)
                        {
                            sToastMessage = "当前没有主持，暂时无法上麦";
                            return;
                        }
                        FetchGuardSeatState(3);
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// 获取卫士麦状态
        /// </summary>
        public DelegateCommand GuardCmd
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        if (FXService.Instance.UserId().lUid == 0)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }
                        if (eSeatMode != SeatMode.Mode_NoSeat)
                        {
                            sToastMessage = "你已在麦位上或是已申请上麦";
                            return;
                        }

                        // A null or non-StatItem parameter does nothing. The lock check comes
                        // before the host check, so a locked seat shows the lock toast even when
                        // there is no host.
                        StatItem item = o as StatItem;
                        if (item != null)
                        {
                            if (item.bIsLock)
                            {
                                sToastMessage = "主播/管理员已锁定该麦位";
                                return;
                            }

                            if (!this.ReceptionSeat.bIsHas)
                            {
                                this.sToastMessage = "当前没有主持，暂时无法上麦";
                                return;
                            }

                            // An empty guard seat maps to request type 1 and an empty high guard
                            // seat to type 2. Occupied seats and other seat types send nothing.
                            if (!item.bIsHas)
                            {
                                if (item.eSeatType == MFSeatType.MFSeat_GUARD)
                                {
                                    FetchGuardSeatState(1);
                                }
                                else if (item.eSeatType == MFSeatType.MFSeat_HIGHGUARD)
                                {
                                    FetchGuardSeatState(2);
                                }
                            }
                        }
                    }
                    catch { }
                });
            }
        }
        /// <summary>
        /// Asks for the user's guard state in the room of the person on the reception seat, using
        /// that seat's uid as lPid. On success it shows the pay window.
        /// </summary>
        public void FetchGuardSeatState(int iReqType)
        {
            try
            {
                GetGuardStateInRadioRoomReq guardReq = new GetGuardStateInRadioRoomReq();
                guardReq.tId = FXService.Instance.UserId();
                guardReq.lPid = ReceptionSeat.lUid;
                guardReq.lSessionId = m_lSessionId;
                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket(guardReq, "mfui", "getGuardStateInRadioRoom");
                req.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        // Success here is judged by retCode and a non-null reply pack, not by
                        // iSuccess as in the privilege requests.
                        if (obj.retCode == 0 && obj.rspPack != null)
                        {
                            GetGuardStateInRadioRoomRsp rsp = WupHelper.PacketToResp<GetGuardStateInRadioRoomRsp>(obj.rspPack);
                            LogHelper.LogInfo(string.Format("EGuardStateType={0} sMessage={1}", rsp.iType, rsp.sMessage));
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    // The pay window is created once and reused while open. Its
                                    // Closed handler clears wndPayGurad, so the next call builds a
                                    // fresh window.
                                    if (wndPayGurad == null)
                                    {
                                        wndPayGurad = new RadioToPayGuradWnd();
                                        wndPayGurad.Owner = FXService.Instance.GetTopWnd();
                                        wndPayGurad.Closed += WndPayGurad_Closed;
                                    }
                                    // Only request type 2 selects the high guard variant. Types 1
                                    // and 3 both pass false, so the seat panel and the hint
                                    // command show the same variant.
                                    bool bIsSup = iReqType == 2;
                                    wndPayGurad.UpdateUI(bIsSup, rsp.iType);
                                    // On a window that already exists, Show leaves it open with
                                    // the contents just updated.
                                    wndPayGurad.Show();
                                }
                                catch { }
                            });
                        }
                        else
                        {
                            LogHelper.LogError(string.Format(" iSuccess={0}, ret code:{1}", obj.iSuccess, obj.retCode));
                        }
                    }
                    catch { }
                };
                NetService.Instance.Req(req);
            }
            catch { }
        }

        /// <summary>
        /// Unsubscribes and drops the reference. A closed WPF window cannot be shown again, so
        /// FetchGuardSeatState must create a new one.
        /// </summary>
        private void WndPayGurad_Closed(object sender, EventArgs e)
        {
            try
            {
                if (wndPayGurad != null)
                {
                    wndPayGurad.Closed -= WndPayGurad_Closed;
                    wndPayGurad = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Closes the pay window on the UI thread, checking the field again inside the posted
        /// action. Closing fires WndPayGurad_Closed, which clears the field.
        /// </summary>
        void HidePayGuradWnd()
        {
            try
            {
                if (wndPayGurad == null)
                {
                    return;
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (wndPayGurad == null)
                        {
                            return;
                        }
                        wndPayGurad.Close();
                    }
                    catch { }
                });
            }
            catch { }
        }

        //清空所有麦上人的心动值
        public DelegateCommand ClearCharmCmd
        {
            get
            {
                // Asks for confirmation first. ShowAsync returns at once, and only a true result
                // passed to Act runs the clear request.
                return new DelegateCommand(p =>
                {
                    try
                    {
                        var opt = new BelvaTra.MsgBox.MsgBoxOption
                        {
                            MsgText = "确定要清空所有麦上嘉宾的心动值？",
                            OkContent = "确定",
                            CancelContent = "取消"
                        };
                        opt.Act += bRet =>
                        {
                            try
                            {
                                if (!bRet)
                                    return;

                                DoClearAllCharmValue();
                            }
                            catch { }
                        };
                        BelvaTra.MsgBox.MsgBoxService.ShowAsync(opt);
                    }
                    catch { }
                });
            }
        }

        private void DoClearAllCharmValue()
        {
            try
            {
                // The clear request carries the user id and session id but no room id.
                ClearMFCharmReq req = new ClearMFCharmReq();
                req.tId = FXService.Instance.UserId();
                req.lSessionId = m_lSessionId;
                TafReq httpReq = new TafReq();
                httpReq.reqPack = WupHelper.MakeupPacket(req, "mfui", "clearMFCharm");
                httpReq.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        // A failed call or a missing reply pack is logged with retCode, and
                        // nothing is shown to the user.
                        if (obj.iSuccess != 0 || obj.rspPack == null)
                        {
                            LogHelper.LogError(string.Format("清除心动值失败:iCode={0}", obj.retCode));
                            return;
                        }
                        // If the room was left while the request was in flight, the reply is
                        // dropped.
                        if (m_lPid <= 0)
                            return;

                        var rep = WupHelper.PacketToResp<ClearMFCharmRsp>(obj.rspPack);
                        if (rep == null)
                            return;

                        // A non-empty server message is shown as a toast; an empty one shows
                        // nothing.
                        if (rep.sMessage.Length > 0)
                        {
                            this.sToastMessage = rep.sMessage;
                        }
                    }
                    catch { }
                };
                NetService.Instance.Req(httpReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format(" 异常：{0}", ex.Message));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Forwards the target uid and seat position to FetchMeetingActionReq through its
        /// three-argument form.
        /// </summary>
        public void LockSeat(long lUserId, int iSeatPos)
        {
            try
            {
                LogHelper.LogInfo(string.Format(" 锁定坐位 uid={0}，pos={1}", lUserId, iSeatPos));
                FetchMeetingActionReq(ELiveMeetingAction.LIVEMEETING_LOCK_SEAT, lUserId, iSeatPos);
            }
            catch { }
        }
        /// <summary>
        /// Same as LockSeat with the unlock action.
        /// </summary>
        public void UnLockSeat(long lUserId, int iSeatPos)
        {
            try
            {
                LogHelper.LogInfo(string.Format(" 解锁坐位 uid={0}，pos={1}", lUserId, iSeatPos));
                FetchMeetingActionReq(ELiveMeetingAction.LIVEMEETING_UNLOCK_SEAT, lUserId, iSeatPos);
            }
            catch { }
        }

        /// <summary>
        /// 获取点唱/电台主播是否有接档权限
        /// </summary>
        void ReqJukeBoxApplySeatPrivilege()
        {
            // Fetches iJukeBoxApplySeatPrivilege, which MeetingSeatCmd compares with 1 in a
            // jukebox room and with 2 in a radio room. Nothing is sent while logged out.
            try
            {
                if (!FXService.Instance.bLogined)
                {
                    return;
                }
                GetApplySeatPrivilegeReq JukeBoxApplySeatPrivilegeReq = new GetApplySeatPrivilegeReq();
                JukeBoxApplySeatPrivilegeReq.tId = FXService.Instance.UserId();
                JukeBoxApplySeatPrivilegeReq.lPid = m_lPid;
                JukeBoxApplySeatPrivilegeReq.lSessionId = m_lSessionId;
                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket(JukeBoxApplySeatPrivilegeReq, "mfui", "getApplySeatPrivilege");

                req.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj.retCode == 0 && obj.rspPack != null)
                        {
                            GetApplySeatPrivilegeRsp rsp = WupHelper.PacketToResp<GetApplySeatPrivilegeRsp>(obj.rspPack);
                            // Login is checked again when the reply arrives. A logout in between
                            // forces the privilege to 0, which fails both the 1 and the 2 checks.
                            if (!FXService.Instance.bLogined)
                            {
                                iJukeBoxApplySeatPrivilege = 0;
                                return;
                            }
                            // The server's iState is stored as is, with no range check.
                            iJukeBoxApplySeatPrivilege = rsp.iState;
                            LogHelper.LogInfo(string.Format("获取点唱/电台主播是否有接档权限:iJukeBoxApplySeatPrivilege={0}", iJukeBoxApplySeatPrivilege));
                        }
                        else
                        {
                            LogHelper.LogError(string.Format(" iSuccess={0}, ret code:{1}", obj.iSuccess, obj.retCode));
                        }
                    }
                    catch { }
                };
                NetService.Instance.Req(req);
                // This log is written right after the request is queued, before any reply.
                LogHelper.LogInfo(string.Format("获取点唱/电台主播是否有接档权限:lPid={0}，lSessionId={1},lUid={2}", m_lPid, m_lSessionId, FXService.Instance.lUid));
            }
            catch { }
        }
    }
}
