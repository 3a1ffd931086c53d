/*
 * Part of WatchVM that subscribes to message-bus commands for entering and leaving a room and
 * turns seat, charm and order actions into network requests. The entry handler decodes its payload
 * one way for the anchor and another for a viewer, ends with one BeginLiveNotice, stores the
 * presenter and channel ids from it, and then starts the follow-up role, voice, PK and profile
 * requests that read those ids. Seat applications go through ApplyUserMeetingSeatCmd, which checks
 * login, room type and privileges before _applyMeetingSeat picks an iAction and calls
 * SendMeetingActionReq. The handlers exist only after EntryOrLeaveRoomAction and RegistAction have
 * run.
 */
extern alias order;
using ZENTERIX;
using Zenterix.JiaoYou.RoomModule.Viwer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYouRoom.Model;
using Application = System.Windows.Application;
using CenterInfo = MsgBus.CenterInfo;
using ModuleInterface;
using Zenterix.MessageBus;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdReport = Zenterix.MessageBus.CmdReport;

namespace Zenterix.JiaoYouRoom.ViewModel
{

    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Built on first read and then reused, with the main window as its owner so it opens over
        /// the client; _applyMeetingSeat reads it inside a UI-thread callback, so construction
        /// happens on the dispatcher.
        /// </summary>
        public RadioToPayGuradWnd RadioToPayGuradWnd
        {
            get
            {
                if (_RadioToPayGuradWnd == null)
                {
                    _RadioToPayGuradWnd = new RadioToPayGuradWnd();
                    _RadioToPayGuradWnd.Owner = Application.Current.MainWindow;
                }
                return _RadioToPayGuradWnd;
            }
        }

        /// <summary>
        /// Subscribes the enter and leave commands. Leaving clears bEntryRoom, resets room and
        /// anchor state and sets hasDataEvent so any code waiting on that event is released.
        /// </summary>
        private void EntryOrLeaveRoomAction()
        {
            CommImpl.Impl.Register(typeof(MessageBus.CMD.CmdJiaoYou.LeaveLivingRoom), (obj) =>
            {
                bEntryRoom = false;
                ResetData();
                anchorVM.Reset(false);
                hasDataEvent.Set();
            });
            CommImpl.Impl.Register(typeof(MessageBus.CMD.CmdJiaoYou.EntryLivingRoom), (obj) =>
            {
                // The report event is posted before the payload is checked, so it is sent even
                // when the command turns out to be null.
                CommImpl.Impl.PostMessage(new CmdReport.ReportEvent() { sEventKey = "click/jiaoyou/pc/user" });
                try
                {
                    var rsp = obj as MessageBus.CMD.CmdJiaoYou.EntryLivingRoom;
                    if (rsp == null)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog("MessageBus.CMD.CmdJiaoYou.BeginLiveRspToJiaoYou ====>  cmd is NULL", false));
                        return;
                    }

                    bEntryRoom = true;
                    GetLivingInfoRsp notice = null;
                    // A bool param selects how vData is decoded: false means a viewer and vData
                    // holds a GetLivingInfoRsp; true means the anchor and vData holds a
                    // PresenterIDInfo from which a notice is built.
                    if (rsp.param != null && rsp.param is bool)// 说明是主播
                    {
                        anchorVM.bIsAnchor = (bool)rsp.param;
                        if (!anchorVM.bIsAnchor)
                        {
                            notice = Wup.WupHelper.ByteToResp<GetLivingInfoRsp>(rsp.vData.ToArray());
                            // A viewer entering a different presenter's room gets its state
                            // cleared; re-entering the same presenter (lPid unchanged) keeps the
                            // existing data.
                            if (notice.tNotice.lPresenterUid != lPid)
                            {
                                ResetData();
                            }
                        }
                        else
                        {
                            // The anchor path always resets, then fills only the channel,
                            // presenter, sub-channel, source type and living flag of the new
                            // notice; fields such as attendee count and room id keep their
                            // defaults.
                            ResetData();
                            PresenterIDInfo param = null;

                            param = Wup.WupHelper.ByteToResp<PresenterIDInfo>(rsp.vData.ToArray());
                            notice = new GetLivingInfoRsp();
                            notice.tNotice = new BeginLiveNotice();

                            notice.tNotice.lChannelId = param.lTid;
                            notice.tNotice.lPresenterUid = param.lUid;
                            notice.tNotice.lSubChannelId = param.lSid;

                            // 源类型  1直播，10轻聊
                            notice.tNotice.iSourceType = 10;
                            // bIsLiving is stored as 1 or 0; an anchor who is not live also gets
                            // anchorVM.Reset(true) before the jiaoyou page is opened with source
                            // type 10.
                            notice.bIsLiving = param.bIsLiving ? 1 : 0;
                            if (!param.bIsLiving)
                            {
                                anchorVM.Reset(true);
                            }
                            if (anchorVM != null)
                                anchorVM.toJiaoyouPage(param.lUid, param.lTid, param.lSid, param.lRoomId, param.lYYIM, 10, 0, param.bHasVideo, param.bIsLiving);
                        }
                    }
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog($" LiveInfoNotice bIsAnchor={anchorVM.bIsAnchor},isLiving={notice.bIsLiving},iSourceType={notice.tNotice.iSourceType},lPid={notice.tNotice.lPresenterUid},lTid={notice.tNotice.lChannelId},lSid={notice.tNotice.lSubChannelId}", false));
                    // Presenter level info is requested only when the presenter is the current
                    // user.
                    if (notice.tNotice.lPresenterUid == CenterInfo.Instance().UserId().lUid)
                    {
                        RequestPresenterLevelInfo(notice.tNotice.lPresenterUid, true);
                    }
                    // A zero presenter uid or any source type other than 10 ends handling here, so
                    // none of the ids below are stored for such notices; for example a notice with
                    // iSourceType 1 is logged and dropped.
                    if (notice.tNotice.lPresenterUid == 0 || notice.tNotice.iSourceType != 10)// 不是 轻聊 订阅直播的通知
                    {
                        return;
                    }
                    // This inner try covers the state updates and follow-up requests; failures
                    // here are logged without reaching the outer catch, which only sees decoding
                    // and early-step errors.
                    try
                    {
                        iRenQiCount = notice.tNotice.lAttendeeCount;
                        sRoomId = String.Format($"{notice.tNotice.iRoomId}");
                        // The four ids from one notice are written together under lockNoticeObj,
                        // so code taking the same lock never sees a presenter from one notice
                        // paired with channels from another.
                        lock (lockNoticeObj)
                        {
                            lPid = notice.tNotice.lPresenterUid;
                            lTid = notice.tNotice.lChannelId;
                            lSid = notice.tNotice.lSubChannelId;
                            lGameid = notice.tNotice.iGameId;
                        }
                        // Logged-in users are identified by their account uid, anonymous users by
                        // the anonymous login uid.
                        if (CenterInfo.Instance().bLogined)
                        {
                            lCurrentUserId = CenterInfo.Instance().UserId().lUid;
                        }
                        else
                        {
                            lCurrentUserId = CenterInfo.Instance().lAnonymousLoginUid;
                        }
                        // Order matters: lPid must already be set because
                        // HandleUserRoleChangeNotice returns at once when lPid is not positive.
                        HandleLiveInfoNotice(notice);
                        HandleUserRoleChangeNotice();
                        _reqIsSupportTestVoice(notice.tNotice.lPresenterUid);
                        getStrideAcrossRoomPKState();


                        // When the current user is the presenter, the nick is set right away from
                        // login data and later overwritten, with avatar and subscribed count, when
                        // the getUserProfile reply arrives; a null reply leaves the login nick in
                        // place.
                        if (lPid == CenterInfo.Instance().UserId().lUid)
                        {
                            this.sPresenterNick = CenterInfo.Instance().sLoginUserNick;

                            var userProfileReq = new ZENTERIX.GetUserProfileReq();
                            userProfileReq.tId = CenterInfo.Instance().UserId();
                            userProfileReq.lUid = lPid;
                            var tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
                            tafReq.Pack = Wup.WupHelper.MakeupPacket(userProfileReq, appName: "huyauserui", funcName: "getUserProfile");
                            tafReq.act = (packet) =>
                            {
                                var resp = Wup.WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(packet);
                                if (resp == null)
                                    return;
                                this.sPresenterNick = resp.tUserProfile.tUserBase.sNickName;
                                this.sPresenterAvatar = resp.tUserProfile.tUserBase.sAvatarUrl;
                             
                                this.iAddedSubscribeCount = resp.tUserProfile.tUserBase.iSubscribedCount;

                            };
                            NetImpl.Impl.NetRequest(tafReq);

                            FetchLiveAnnouncement();
                            getSubscribeCount();
                            getWatcherViewerCount();
                        }

                        speakingAnimTimer.Start();
                    }
                    catch (Exception err)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 异常：{err.Message}"));
                        Console.WriteLine(err.Message);
                    }
                }
                catch (Exception err)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 异常：{err.Message}"));
                    Console.WriteLine(err.Message);
                }
            });
        }

        /// <summary>
        /// Registers the remaining room handlers. inAudioAction and initAudienceVideoAction run
        /// outside the try, so their exceptions reach the caller; an exception from any
        /// registration inside the try skips the registrations after it and initReceptionVm.
        /// </summary>
        private void RegistAction()
        {
            inAudioAction();
            initAudienceVideoAction();
            try
            {
                CommImpl.Impl.Register(typeof(MessageBus.CmdRoomMgr.UserRoleChangeNotice), new Action<object>(OnUserRoleChangeNotice));
                CommImpl.Impl.Register(typeof(MessageBus.CmdWatchView.JiaoYouSendGiftUserListReq), new Action<object>(OnJiaoYouSendGiftUserListReq));
                CommImpl.Impl.Register(typeof(MessageBus.CmdWatchView.IsInMeetingSeatReq), new Action<object>(OnIsInMeetingSeatReq));
                JiaoYouImpl.instance().EventArgsPush += OnPushMessage;
                CommImpl.Impl.Register(typeof(MessageBus.CMD.CmdJiaoYou.reqSeatUser), new Action<object>(OnReqSeatUser));
                CommImpl.Impl.Register(typeof(MessageBus.CmdVideo.PresenterToJiaoYouViwer), new Action<object>(OnPresenterToJiaoYouViwer));

                initReceptionVm();
            }
            catch (Exception err)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 异常：{err.Message}"));
                Console.WriteLine(err.Message);
            }

        }
        /// <summary>
        /// #1. 请求权限判断权限弹出陪玩下单控件
        /// </summary>
        public void ShowAccompanyOrderCtrlAtJiaoyouRoom(long lPid, long lGameId)
        {
            // Two chained requests: the master profile of lPid first, then, only if it lists
            // skills, the skill id for lGameId; the order control is created only after the second
            // reply.
            var req = new ACGetUserMasterProfileReq();
            req.tId = new ZENTERIX.UserId() { lUid = lPid };
            var h = new Zenterix.MessageBus.CmdNet.TafReq();
            h.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "acGetUserMasterProfile");
            h.act = (pack) =>
            {
                try
                {
                    if (lPid != req.tId.lUid)
                        return;

                    var rsp = Wup.WupHelper.PacketToResp<ACGetUserMasterProfileRsp>(pack);
                    if (rsp == null)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 陪玩下单：获取主播技能列表异常，返回为空"));
                        return;
                    }

                    // The skill count decides the whole flow; with zero skills nothing is shown
                    // and a log line is written instead.
                    bPresenterHasSkill = rsp.data.vSkill.Count > 0;

                    try
                    {
                        // 1. 判断rsp.data.vSkill.data.数组长度是否大于0；
                        if (bPresenterHasSkill)
                        {
                            var req2 = new order::ZENTERIX.ACGetMasterSkillIdByGameIdReq();
                            req2.tId = CenterInfo.Instance().UserId();
                            // The game id is narrowed to int; in an unchecked context only the low
                            // 32 bits of lGameId are kept.
                            req2.iGid = (int)lGameId;
                            req2.lPid = lPid;

                            var h2 = new Zenterix.MessageBus.CmdNet.TafReq();
                            h2.Pack = Wup.WupHelper.MakeupPacket(req2, "accompanyui", "acGetMasterSkillIdByGameId");
                            h2.act3 = (pack2, ext, icode) => //需要获取 技能Id
                            {
                                var rsp2 = Wup.WupHelper.PacketToResp<order::ZENTERIX.ACGetMasterSkillIdByGameIdRsp>(pack2);
                                // A null reply still leads to an order, with iSkillId left at 0.
                                long iSkillId = 0;
                                if (rsp2 != null)
                                {
                                    iSkillId = rsp2.lSkid;
                                }
                                else
                                {
                                    CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 创建陪玩下单控件异常：获取当前直播间技能回包为空"));
                                }
                                var order = new MessageBus.CmdJiaoYouOrder.PlacingOrder();
                                order.lMTUid = lPid;
                                order.iSrcType = 0;
                                // 陪玩下单技能ID。没有请置为0，BE后台根据技能ID匹配选项单。
                                order.iSkillId = iSkillId;
                                if ((rsp.data != null) && (rsp.data.vSkill != null))
                                {
                                    // Each skill from the first reply is serialised to its own
                                    // byte list, so a profile with 2 skills yields
                                    // vAccompanyMasterSkillDetail with 2 entries.
                                    if (rsp.data.vSkill.Count > 0)
                                    {
                                        order.vAccompanyMasterSkillDetail = new List<List<byte>>();
                                        foreach (var sk in rsp.data.vSkill)
                                        {
                                            order.vAccompanyMasterSkillDetail.Add(Wup.WupHelper.RespToBytes(sk).ToList());
                                        }
                                    }
                                }

                                // The control is created on the UI thread, and the order is passed
                                // to it through its Tag.
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    var ctrl = JiaoYouImpl.createAccompanyOrderCtrl();
                                    if (ctrl != null)
                                    {
                                        ctrl.Tag = order;
                                    }
                                    else
                                    {
                                        CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 创建陪玩下单控件失败"));
                                    }
                                });
                            };
                            NetImpl.Impl.NetRequest(h2);
                        }
                        else
                        {
                            CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 获取主播技能，服务器返回 [0],不显示下单控件", false));
                        }
                    }
                    catch (Exception err)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 创建陪玩下单控件异常：{err.Message}"));
                    }
                }
                catch (Exception err)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 请求大神身份异常：{err.Message}"));
                    Console.WriteLine(err.Message);
                }
            };
            NetImpl.Impl.NetRequest(h);
        }
        /// <summary>
        /// Wraps doHandleMeetingSyncNotice so that an exception from a meeting sync push is logged
        /// and not passed back to whoever raised the push.
        /// </summary>
        private void DoMeetingSeatingPush(ZENTERIX.LiveMeetingSyncNotice pack)
        {
            try
            {
                doHandleMeetingSyncNotice(pack);
            }
            catch (Exception err)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 异常：{err.Message}"));
                Console.WriteLine(err.Message);
            }
        }

        /// <summary>
        /// 处理权限请求
        /// </summary>
        private void HandleUserRoleChangeNotice()
        {
            try
            {
                // Without a positive presenter id nothing is changed, including bHasMgrAction.
                if (lPid <= 0)
                    return;
                if (CenterInfo.Instance().bLogined == false)
                {
                    // Anonymous users never get manager actions, and the privilege requests below
                    // are skipped for them.
                    bHasMgrAction = false;
                }
                else
                {
                    bool bIsRoomMgr = false;
                    var rsp = new Zenterix.MessageBus.CmdRoomMgr.IsRoomMgrReq();
                    rsp.act += (objRsp) =>
                    {
                        try
                        {
                            bIsRoomMgr = objRsp;
                        }
                        catch (Exception err)
                        {
                            CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("异常：{0}", err.Message)));
                        }
                    };
                    CommImpl.Impl.SendMessage(rsp);

                    // bIsRoomMgr is read right after SendMessage returns, so it holds the manager
                    // reply only if the act callback has run by then; otherwise it stays false and
                    // only the presenter check counts. The single | evaluates both operands.
                    bHasMgrAction = lPid == CenterInfo.Instance().UserId().lUid | bIsRoomMgr;
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog($"是否是管理员权限，bHasMgrAction={bHasMgrAction}，是否是主播 ={lPid == CenterInfo.Instance().UserId().lUid},是否是房管 ={bIsRoomMgr}", false));
                    getPresentAccPrivilege();
                    getRoomMgrPrivilege();
                    FetchPKPrivilege();
                }
                if (!bHasMgrAction)
                    CloseApplyListWndAction?.Invoke();
            }
            catch (Exception err)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 异常：{err.Message}"));
                Console.WriteLine(err.Message);
            }
        }

        /// <summary>
        /// Created once on first read; each execution asks for confirmation before
        /// DoClearAllCharmValue runs.
        /// </summary>
        public RelayCommand ClearCharmCmd
        {
            get
            {
                return _ClearCharmCmd ?? (_ClearCharmCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // #2 直播</搭子>间麦序UI添加为直播状态时才显示关闭心动值按钮
                        if (anchorVM.bIsAnchor && !anchorVM.bLivingState)
                        {
                            return;
                        }
                        Zenterix.MessageBus.CmdWin.MessageBoxReq clearMessage = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                        clearMessage.MsgText = "确定要清空所有麦上嘉宾的心动值？";
                        clearMessage.OkContent = "确定";
                        clearMessage.CancelContent = "取消";
                        clearMessage.act += (objCallback) =>
                        {
                            if (objCallback == null)
                            {
                                return;
                            }

                            // The reply is parsed from its string form; a true value clears every
                            // charm value, while false or a null reply returns without a request.
                            var isCancel = System.Convert.ToBoolean(objCallback.ToString());

                            if (isCancel == false)
                            {
                                return;
                            }
                            DoClearAllCharmValue();
                        };
                        CommImpl.Impl.PostMessage(clearMessage);
                    }
                    catch (Exception err)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 异常：{err.Message}"));
                        Console.WriteLine(err.Message);
                    }
                }));
            }
        }


        /// <summary>
        /// 接受大神的上麦申请
        /// </summary>
        public void OneKeyToAgreeBossApply()
        {
            try
            {
                // Sends a single MeetingActionReq with iAction 32 and uid 0 rather than one
                // request per applicant; any exception is discarded without logging.
                CommImpl.Impl.PostMessage(new CmdLog.TafLog($"请求一键上麦", false));
                var req = new ZENTERIX.MeetingActionReq();
                req.lUid = 0; // 表示全部同意
                req.iAction = 32;
                SendMeetingActionReq(req);
            }
            catch (Exception err) { }
        }

        /// <summary>
        /// Lazily built command that sends one MeetingActionReq with iAction 31 and uid 0, logged
        /// as sending all masters off their seats.
        /// </summary>
        public RelayCommand ToAllMasterLeaveSeatCmd
        {
            get
            {
                return _ToAllMasterLeaveSeatCmd ?? (_ToAllMasterLeaveSeatCmd = new RelayCommand(() =>
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 点击所有的大神下麦", false));
                    var req = new ZENTERIX.MeetingActionReq();
                    req.lUid = 0;
                    req.iAction = 31;
                    SendMeetingActionReq(req);
                }));
            }

        }

        /// <summary>
        /// Maps a seat type to an iAction and sends the request for the current user; guard seats
        /// also need a host on the reception seat and the matching guard privilege, otherwise a
        /// toast or the pay-guard window is shown and nothing is sent.
        /// </summary>
        void _applyMeetingSeat(MFApplySeatType type)
        {
            try
            {
                // 如果是主播
                if (AnchorVM.Instance().bIsAnchor)
                {
                    return;
                }

                ZENTERIX.MeetingActionReq h1 = new ZENTERIX.MeetingActionReq();
                h1.lUid = CenterInfo.Instance().UserId().lUid;

                if (type == MFApplySeatType.MFApplySeat_BOSS)
                {
                    h1.iAction = 15;
                    CommImpl.Impl.PostMessage(new CmdReport.ReportEvent() { sEventKey = "Click/Makefriends/peiwan_boss/Upperwheat&device=PCcustomer" });
                }
                else if (type == MFApplySeatType.MFApplySeat_GUARD)
                {
                    if (!ReceptionSeat.bHasUser)
                    {
                        ShowMessageToast("主持未上麦，不能申请上守护位。");
                        return;
                    }

                    // Only E_NO_PRIVILEGE opens the pay window for the normal guard seat; any
                    // other state proceeds with iAction 16.
                    if (this.iGuardStateInRadio == EGuardStateType.E_NO_PRIVILEGE)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("上麦操作,但是没有守护权限，弹开通守护窗口，sGuid={0},type={1}", sDeviceGuid, type), false));
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            RadioToPayGuradWnd?.ShowWnd(false);
                        });
                        return;
                    }
                    else
                    {
                        h1.iAction = 16;
                        CommImpl.Impl.PostMessage(new CmdReport.ReportEvent() { sEventKey = "Click/Makefriends/peiwan_boss/Upperwheat&device=PCcustomerGUARD" });
                    }
                }
                else if (type == MFApplySeatType.MFApplySeat_HIGHGUARD)
                {
                    if (!ReceptionSeat.bHasUser)
                    {
                        ShowMessageToast("主持未上麦，不能申请上高级守护位。");
                        return;
                    }

                    // The high guard seat needs exactly E_HIGH_GUARD_PRIVILEGE; any other state,
                    // including normal guard, opens the pay window in its high-guard form.
                    if (this.iGuardStateInRadio != EGuardStateType.E_HIGH_GUARD_PRIVILEGE)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("上麦操作,但是没有高级守护权限，弹开高级通守护窗口，sGuid={0},type={1}", sDeviceGuid, type), false));
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            RadioToPayGuradWnd?.ShowWnd(true);
                        });
                        return;
                    }
                    else
                    {
                        h1.iAction = 17;
                        CommImpl.Impl.PostMessage(new CmdReport.ReportEvent() { sEventKey = "Click/Makefriends/peiwan_boss/Upperwheat&device=HIGHGUARD_SEAT" });
                    }

                }
                else
                {
                    // Every type other than boss, guard and high guard is sent with iAction 3.
                    h1.iAction = 3;
                    CommImpl.Impl.PostMessage(new CmdReport.ReportEvent() { sEventKey = "Click/Makefriends/peiwan_boss/Upperwheat&device=APPLY_SEAT" });
                }
                // The device guid travels in mpContext under the key guidpc and is also written to
                // the log.
                h1.mpContext = new System.Collections.Generic.Dictionary<string, string>();
                h1.mpContext["guidpc"] = sDeviceGuid;
                SendMeetingActionReq(h1);
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("上麦操作，sGuid={0},type={1}", sDeviceGuid, type), false));
                CommImpl.Impl.PostMessage(new CmdReport.ReportEvent()
                {
                    sEventKey = "click/jiaoyou/pc/onmai/apply"
                });
            }
            catch (Exception err)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog($" 异常：{err.Message}"));
                Console.WriteLine(err.Message);
            }
        }
        /// <summary>
        /// Checks login, then branches on room type before calling _applyMeetingSeat; a user who is
        /// not logged in only gets the login window.
        /// </summary>
        public RelayCommand<MFApplySeatType> ApplyUserMeetingSeatCmd
        {
            get
            {
                return _ApplyUserMeetingSeatCmd ?? (_ApplyUserMeetingSeatCmd = new RelayCommand<MFApplySeatType>((type) =>
                {
                    if (!CenterInfo.Instance().bLogined)
                    {
                        Zenterix.MessageBus.CmdLogin.ReqLoginWnd lw = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                        CommImpl.Impl.PostMessage(lw);
                        return;
                    }

                    // In a radio room, a guard request with state 0, or a high guard request
                    // without high privilege, first refreshes the guard state and then applies;
                    // _applyMeetingSeat rechecks the refreshed state, so a user still lacking it
                    // sees the pay window.
                    if (this.iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Radio_Room)
                    {
                        // 没有守护权限时，先刷新守护开通状态再上麦
                        // #3 需判断主播守护开通状态，只有开通状态才能上守护麦， 非操作主持麦、歌手麦等需要权限判断
                        if (type == MFApplySeatType.MFApplySeat_GUARD && this.iGuardStateInRadio == 0
                            || (type == MFApplySeatType.MFApplySeat_HIGHGUARD && this.iGuardStateInRadio != EGuardStateType.E_HIGH_GUARD_PRIVILEGE))
                        {
                            // Both guard seat types need a user on the reception seat; a null seat
                            // is treated the same as an empty one and only a toast is shown.
                            if ((type == MFApplySeatType.MFApplySeat_HIGHGUARD || type == MFApplySeatType.MFApplySeat_GUARD)
                                && (ReceptionSeat == null || !(ReceptionSeat.bHasUser)))
                            {
                                ShowMessageToast("当前没有主持，暂时无法上麦");
                                return;
                            }

                            getGuardStateInRadioRoom(() =>
                            {
                                _applyMeetingSeat(type);
                            });
                        }
                        else
                        {
                            // #1 判断直播间类型
                            if (type == 0 && this.iJukeBoxApplySeatPrivilege == 0)
                            {
                                ShowMessageToast("非签约公会,不能申请上主持麦");
                                return;
                            }
                            _applyMeetingSeat(type);
                        }
                    }
                    else if (this.iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Jukebox_Room)
                    {
                        // Same rule as the radio room: the enum value 0 is refused when
                        // iJukeBoxApplySeatPrivilege is 0.
                        if (type == 0 && this.iJukeBoxApplySeatPrivilege == 0)
                        {
                            ShowMessageToast("非签约公会,不能申请上歌手或主持麦");
                            return;
                        }
                        _applyMeetingSeat(type);
                    }
                    else if (this.iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Order)
                    {
                        // In this room type the enum value 0 is allowed only when
                        // bIsSupportTestVoice is true; false or null both show the toast.
                        if (type == 0 && this.bIsSupportTestVoice != true)
                        {
                            ShowMessageToast("非签约公会或非大神、主持身份,不能申请上大神或主持麦");
                            return;
                        }
                        _applyMeetingSeat(type);
                    }
                    else
                    {
                        // Other room types apply with no privilege check here.
                        _applyMeetingSeat(type);
                    }
                }));
            }
        }
    }


}
