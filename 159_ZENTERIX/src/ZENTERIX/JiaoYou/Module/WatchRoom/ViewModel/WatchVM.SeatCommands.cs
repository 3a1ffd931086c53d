/*
 * Turns seat-related clicks in the watch room into meeting-action requests, asks the server
 * whether the viewer may manage the room and whether the room has a master seat, and exposes
 * bindable state for the seat buttons, apply lists and team PK display. Most commands fill a
 * ZENTERIX.MeetingActionReq with a uid and an EMeetingSeatAction value and pass it to
 * SendMeetingActionReq. Commands that leave a seat, unsubscribe or clear charm first show a
 * confirmation box and act only when its callback gets true. Server replies arrive in ActOnCall
 * callbacks that write bHasMgrAction or bIsSupportTestVoice, and bIsSupportTestVoice re-raises
 * change notification for bMasterMaixuBtnVisible. PK pushes enter through the handler that
 * initPKAction attaches once, and the countdown timer hands over to the result timer, which ends
 * in ResetPKData.
 */
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UILibrary.Helper;
using Zenterix.JiaoYou.Module.Anchor.ViewModel;
using Zenterix.JiaoYou.Module.Model;
using Zenterix.MsgBus;
using ZENTERIX;
using Wup;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using JceStruct = Wup.Jce.JceStruct;
using System.Timers;
using System.Windows.Threading;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = Zenterix.MsgBus.TafReq;
    using LoginService = BelvaTra.Login.LoginService;
    public partial class WatchVM : ViewModelBase
    {
      


        #region 房管权限
        /// <summary>
        /// Decides bHasMgrAction by checking in this order. A logged-out viewer gets false. A
        /// viewer whose own uid equals lPid, the presenter, gets true without a request. A
        /// presenter id of 0 gets false. Only the remaining case asks the liveui getAuditorRole
        /// service. That answer is applied later in the callback, so until it arrives bHasMgrAction
        /// keeps whatever value it had before.
        /// </summary>
        private void getRoomMgrPrivilege()
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    bHasMgrAction = false;
                    return;
                }


                if (lPid == CenterInfo.Instance.UserInfo.lCurUid)
                {
                    bHasMgrAction = true;
                    return;
                }

                if (lPid == 0)
                {
                    bHasMgrAction = false;
                    return;
                }

                // The role is requested for this presenter together with lTid and lSid, so the
                // server's answer is scoped to the current channel and sub-channel, not just to
                // the presenter.
                ZENTERIX.GetAuditorRoleReq req = new ZENTERIX.GetAuditorRoleReq();

                req.tId = CenterInfo.Instance.UserId(false);
                req.lPresenterUid = lPid;
                //频道编辑权限
                req.lTid = lTid;
                //子频道编辑权限
                req.lSubcid = lSid;

                Logging.Impl.Info(string.Format("请求用户身份:lPresenterUid={0}，lTid={1},lSubcid={2},lUid={3}", lPid, lTid, lSid, CenterInfo.Instance.UserId(false).lUid), null);

                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getAuditorRole"),
                    ActOnCall = (pack, id, iRetCode, tempobj) =>
                    {
                        try
                        {
                            // The reply is decoded as AuditorEnterLiveNotice. When decoding yields
                            // null, only iRetCode is logged and bHasMgrAction stays as it was, so
                            // a failed call neither grants nor revokes manager actions.
                            ZENTERIX.AuditorEnterLiveNotice rsp = WupHelper.PacketToResp<ZENTERIX.AuditorEnterLiveNotice>(pack);

                            if (null == rsp)
                            {
                                Logging.Impl.Error(string.Format("获取房管派单权限失败:iCode={0}", iRetCode), null);
                                return;
                            }
                            // Login state is checked again here because the user can log out while
                            // the request is in flight; a reply that arrives after logout returns
                            // without touching bHasMgrAction.
                            if (!CenterInfo.Instance.UserInfo.bLogined)
                            {
                                return;
                            }


                            EAuditorUserType eUserType = (EAuditorUserType)rsp.iUserType;

                            // Only the room-manager, assistant-anchor and anchor-self roles enable
                            // manager actions. Any other iUserType, including an integer that
                            // matches no enum member after the cast, sets false.
                            bHasMgrAction = (eUserType == EAuditorUserType.enumRoomManager || eUserType == EAuditorUserType.enumAssAnchor || eUserType == EAuditorUserType.enumAnchorSelf) ? true : false;

                            Logging.Impl.Info(string.Format("获取房管派单权限:UserRole={0},isMgr={1}", eUserType, bHasMgrAction), null);
                        }
                        catch (Exception e)
                        {
                            Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                        }
                    }
                });

            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
            }
        }

        #endregion

        #region 麦线相关点击事件
        /// <summary>
        /// Builds a uid-to-position map from the current seats. If two seats share an lUid, the
        /// later one in _vMeetSeats overwrites the earlier entry. For example, seats (uid 7, pos 0)
        /// and (uid 7, pos 3) give {7: 3}. An empty seat list gives an empty map.
        /// </summary>
        public Dictionary<long, int> getSeatUser()
        {
            Dictionary<long, int> rtn = new Dictionary<long, int>();
            foreach (MeetingSeatInfo item in _vMeetSeats)
            {
                rtn[item.lUid] = item.iPos;
            }
            return rtn;
        }


        /// <summary>
        /// Asks the accompanyui service whether the presenter passed in has a master seat. The
        /// parameter lPid hides the field of the same name, so the request and logs use the
        /// argument, and the callback reads the captured argument rather than TempObj.
        /// </summary>
        private void _reqIsSupportTestVoice(long lPid)
        {
            ZENTERIX.HasMasterSeatInRoomReq req = new ZENTERIX.HasMasterSeatInRoomReq();

            req.tId = CenterInfo.Instance.UserId(false);
            req.lPresenterUid = lPid;

            NetImpl.Req(new TafReq()
            {
                Pack = WupHelper.MakeupPacket<ZENTERIX.HasMasterSeatInRoomReq>(req, "accompanyui", "hasMasterSeatInRoom"),
                TempObj = lPid,
                ActOnCall = (UniPacket packet, int id, int code, object param) =>
                {
                    ZENTERIX.HasMasterSeatInRoomRsp rsp = WupHelper.PacketToResp<ZENTERIX.HasMasterSeatInRoomRsp>(packet);

                    // A null decode is logged with the return code and leaves bIsSupportTestVoice
                    // unchanged, so the master button keeps its previous visibility.
                    if (null == rsp)
                    {
                        Logging.Impl.Error(string.Format("获取是否支持试音失败，lPid={0}, iCode={1}", lPid, code), null);
                        return;
                    }
                    Logging.Impl.Info(string.Format("是否支持试音, lPid={0}, lUid={1}, iHasMasterSeat={2}", lPid, req.tId.lUid, rsp.iHasMasterSeat), null);

                    // Only the exact value 1 counts as support; 0 or any other value clears it.
                    // Assigning through the property, not the field, is what re-raises
                    // bMasterMaixuBtnVisible.
                    bIsSupportTestVoice = rsp.iHasMasterSeat == 1;
                    return;
                }
            });
        }


        /// <summary>
        /// Sends the begin-mike action for the current user's own uid. Like every command property
        /// here, each read of the getter builds a new DelegateCommand around the lambda, so no
        /// command instance or its state is shared between bindings.
        /// </summary>
        public DelegateCommand OpenMikeCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(pp =>
                {
                    try
                    {
                        ZENTERIX.MeetingActionReq reqmsg = new ZENTERIX.MeetingActionReq();

                        reqmsg.lUid = CenterInfo.Instance.UserId(false).lUid;
                        reqmsg.iAction = (int)ZENTERIX.EMeetingSeatAction.enumMeetingActionBeginMike;
                        SendMeetingActionReq(reqmsg);
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }

        /// <summary>
        /// End-mike counterpart of OpenMikeCmd. It targets the current user's own uid and differs
        /// only in the iAction value.
        /// </summary>
        public DelegateCommand CloseMikeCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(pp =>
                {
                    try
                    {
                        ZENTERIX.MeetingActionReq reqmsg = new ZENTERIX.MeetingActionReq();

                        reqmsg.lUid = CenterInfo.Instance.UserId(false).lUid;
                        reqmsg.iAction = (int)ZENTERIX.EMeetingSeatAction.enumMeetingActionEndMike;
                        SendMeetingActionReq(reqmsg);

                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }

        /// <summary>
        /// 哑音
        /// </summary>
        public DelegateCommand VioceCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(pp =>
                {
                    try
                    {
                        // Mutes and unmutes locally without a server call. A positive volume is
                        // saved to _iOldVoice and replaced by 0. A zero or negative volume is
                        // replaced by the saved value. For example, 60 becomes 0 with 60 saved,
                        // and the next click restores 60. If no positive volume was ever saved,
                        // the restore uses whatever _iOldVoice already holds.
                        if (this.iVoiceVolume > 0)
                        {
                            _iOldVoice = this.iVoiceVolume;
                            this.iVoiceVolume = 0;
                        }
                        else
                        {
                            this.iVoiceVolume = _iOldVoice;
                        }
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }

        public DelegateCommand LeaveMeetingSeatCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(pp =>
                {
                    try
                    {
                        // A logged-out user is ignored silently here, while the subscribe and
                        // apply commands open the login flow instead.
                        if (!CenterInfo.Instance.UserInfo.bLogined)
                        {
                            return;
                        }

                        MessageBoxOption opt = new MessageBoxOption();
                        opt.MsgText = "确定要下麦吗？";
                        opt.OkContent = "确定";
                        opt.CancelContent = "取消";

                        // The callback is added to opt.act and runs when the box is answered. Only
                        // a true result leaves the seat, reports and logs, so any other answer
                        // does nothing.
                        opt.act = opt.act + new Action<bool>((bRet) =>
                        {
                            try
                            {
                                if (bRet)
                                {
                                    // DoLeaveMeetingSeat runs before the report and log calls, so
                                    // if it throws, the catch logs the exception and neither the
                                    // report nor the leave log is written.
                                    DoLeaveMeetingSeat();

                                    ReportProxy.WelritoEvent("Click/Audience/LiveRoom/Cancel", "");
                                    Logging.Impl.Info(string.Format("下麦操作，sGuid={0}", sDeviceGuid), null);

                                }
                            }
                            catch (Exception e)
                            {
                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                            }
                        });

                        BelvaTra.MsgBox.Impl.ShowAsync(opt);

                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }

        /// <summary>
        /// 订阅麦上用户
        /// </summary>
        public DelegateCommand MeetingSeatSubScribeCommand
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        //未登陆
                        if (!CenterInfo.Instance.UserInfo.bLogined)
                        {
                            // A logged-out click starts login instead of subscribing. No
                            // subscription is queued, so the user must click again after logging
                            // in.
                            LoginService.Instance.Login();
                            return;
                        }

                        if (null == obj)
                        {
                            return;
                        }

                        // Only a MeetingSeatInfo whose seat currently holds a user leads to a
                        // request. A null parameter, any other type and an empty seat all return
                        // without calling ReqSubscribe.
                        MeetingSeatInfo user = obj as MeetingSeatInfo;

                        if (null == user)
                        {
                            return;
                        }

                        if (!user.bHasUser)
                        {
                            return;
                        }

                        // The subscription targets the seated user's uid, not the seat position,
                        // so it stays tied to that person if seats change.
                        ReqSubscribe(user.lUid);
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }


        /// <summary>
        /// 取消订阅麦上用户
        /// </summary>
        public DelegateCommand MeetingSeatDelSubScribeCommand
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        //未登陆
                        if (!CenterInfo.Instance.UserInfo.bLogined)
                        {
                            // Same login redirect and parameter guards as the subscribe command,
                            // so both commands accept exactly the same inputs.
                            LoginService.Instance.Login();
                            return;
                        }

                        if (null == obj)
                        {
                            return;
                        }

                        MeetingSeatInfo user = obj as MeetingSeatInfo;

                        if (null == user)
                        {
                            return;
                        }

                        if (!user.bHasUser)
                        {
                            return;
                        }

                        // Unsubscribing needs confirmation. The callback captures user, so the uid
                        // sent is the one that was clicked, even though the answer comes later.
                        MessageBoxOption opt = new MessageBoxOption();
                        opt.MsgText = "取消订阅将收不到上麦通知，是否取消？";
                        opt.OkContent = "取消订阅";
                        opt.CancelContent = "否";

                        opt.act = opt.act + new Action<bool>((bRet) =>
                        {
                            try
                            {
                                if (bRet)
                                {
                                    ReqDelSubscribe(user.lUid);
                                }
                            }
                            catch (Exception e)
                            {
                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                            }
                        });

                        BelvaTra.MsgBox.Impl.ShowAsync(opt);
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }


        public DelegateCommand UserMaixuCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        // One button serves every seat state. Either applying state cancels the
                        // application, not being seated applies, and being seated leaves through
                        // the confirmation box. States without a case, including the default, do
                        // nothing.
                        switch (this.eSeatState)
                        {
                            case MeetingSeatState.kApplying:
                            case MeetingSeatState.kCustomerApplying:
                                {
                                    // Each ?.Execute reads a command property, which builds a
                                    // fresh DelegateCommand and runs it at once with the same
                                    // parameter this command received.
                                    CancelApplyMeetingSeatCmd?.Execute(obj);
                                }
                                break;
                            case MeetingSeatState.kNotInSeat:
                                {
                                    ApplyUserMeetingSeatCmd?.Execute(obj);
                                }
                                break;
                            case MeetingSeatState.kInSeat:
                                {
                                    LeaveMeetingSeatCmd?.Execute(obj);
                                }
                                break;
                            case MeetingSeatState.kInOtherDevice:
                                {
                                    // When the account is seated from another device, only a toast
                                    // is shown and no request is sent.
                                    ShowMessageToast("您的账号已通过其他端上麦，请确认。");
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }

        public DelegateCommand CancelApplyMeetingSeatCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        if (!CenterInfo.Instance.UserInfo.bLogined)
                        {
                            return;
                        }


                        // Cancelling is delegated to _cancelApplyMeetingSeat. The device guid is
                        // logged and a click report follows, but only for a logged-in user;
                        // otherwise the command returns with no message.
                        this._cancelApplyMeetingSeat();
                        Logging.Impl.Info(string.Format("取消上麦操作，sGuid={0}", sDeviceGuid), null);
                        ReportProxy.WelritoEvent("click/jiaoyou/pc/onmai/cancel", "");
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }



        public DelegateCommand ApplyUserMeetingSeatCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        //未登陆
                        if (!CenterInfo.Instance.UserInfo.bLogined)
                        {
                            LoginService.Instance.Login();
                            return;
                        }

                        // An anchor never applies for a seat from this command; the click is
                        // dropped without feedback.
                        if (bIsAnchor)
                        {
                            return;
                        }

                        //是否上大神麦
                        bool bMaster = false;
                        // The parameter picks the action. True always sends NormalApply. Null,
                        // false or a non-bool parameter falls back to the mode: Mode_Boss sends
                        // BossApply, and every other mode sends NormalApply. For example, with obj
                        // true in boss mode the result is NormalApply, and with obj null in boss
                        // mode it is BossApply.
                        if (obj is bool)
                            bMaster = (bool)obj;

                        ZENTERIX.MeetingActionReq reqmsg = new ZENTERIX.MeetingActionReq();

                        reqmsg.lUid = CenterInfo.Instance.UserId(false).lUid;
                        if (bMaster)
                        {
                            reqmsg.iAction = (int)ZENTERIX.EMeetingSeatAction.enumMeetingActionNormalApply;
                        }
                        else
                        {
                            reqmsg.iAction = (eSeatModeType == SEAT_MODE_TYPE.Mode_Boss ?
                                              (int)ZENTERIX.EMeetingSeatAction.enumMeetingActionBossApply :
                                              (int)ZENTERIX.EMeetingSeatAction.enumMeetingActionNormalApply);
                        }



                        // mpContext is created new for each request and carries sDeviceGuid under
                        // the key guidpc, the same guid that is written to the log just below.
                        reqmsg.mpContext = new Dictionary<String, String>();
                        reqmsg.mpContext["guidpc"] = sDeviceGuid;

                        SendMeetingActionReq(reqmsg);
                        Logging.Impl.Info(string.Format("申请上麦操作，sGuid={0},bIsMaster={1}", sDeviceGuid, bMaster), null);
                        // Master applications send one report. Non-master applications send a boss
                        // report only in a play-together room in boss mode. The generic apply
                        // report at the end is sent in every case that reaches it.
                        if (bMaster)
                        {
                            ReportProxy.WelritoEvent("Click/Makefriends/peiwan_dashen/Upperwheat&device=PCcustomer", "");
                        }
                        else
                        {
                            if (eJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Room
                           && eSeatModeType == SEAT_MODE_TYPE.Mode_Boss)
                            {
                                ReportProxy.WelritoEvent("Click/Makefriends/peiwan_boss/Upperwheat&device=PCcustomer", "");
                            }
                        }

                        ReportProxy.WelritoEvent("click/jiaoyou/pc/onmai/apply", "");
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }

        public DelegateCommand ClearCharmCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        // Clearing charm values for all seated guests needs confirmation.
                        // DoClearAllCharmValue runs only when the box returns true; any other
                        // answer returns early.
                        MessageBoxOption opt = new MessageBoxOption();
                        opt.MsgText = "确定要清空所有麦上嘉宾的心动值？";
                        opt.OkContent = "确定";
                        opt.CancelContent = "取消";

                        opt.act = opt.act + new Action<bool>((bRet) =>
                        {
                            if (!bRet)
                            {
                                return;
                            }
                            DoClearAllCharmValue();
                        });

                        BelvaTra.MsgBox.Impl.ShowAsync(opt);
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }

        public DelegateCommand AgreeMeetingSeatCommand
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        if (null == obj)
                        {
                            return;
                        }

                        // The parameter must be a MeetingSeatApplyInfo from the apply list; null
                        // or any other type returns without a request.
                        MeetingSeatApplyInfo info = obj as MeetingSeatApplyInfo;

                        if (null == info)
                        {
                            return;
                        }

                        ZENTERIX.MeetingActionReq reqmsg = new ZENTERIX.MeetingActionReq();

                        // The request targets the applicant's uid from applyInfo, not the current
                        // user, which is how an approver agrees to someone else's application.
                        reqmsg.lUid = info.applyInfo.lUid;
                        reqmsg.iAction = (int)ZENTERIX.EMeetingSeatAction.enumMeetingActionAgreeApply;
                        SendMeetingActionReq(reqmsg);


                        // Agree reports are sent only in a play-together room in boss mode.
                        // bNormalMaixu picks the dashen or boss event, and the device suffix is
                        // always PCcustomer.
                        if (eJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Room
                            && eSeatModeType == SEAT_MODE_TYPE.Mode_Boss)
                        {
                            string sActCategory = "PCcustomer";

                            if (info.bNormalMaixu)
                            {

                                ReportProxy.WelritoEvent("Click/Makefriends/Upperwheatlist/dashen/Agree&device=" + sActCategory, "");
                            }
                            else
                            {
                                ReportProxy.WelritoEvent("Click/Makefriends/Upperwheatlist/boss/Agree&device=" + sActCategory, "");
                            }

                        }


                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }

        public DelegateCommand RejectMeetingSeatCommand
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        if (null == obj)
                        {
                            return;
                        }

                        // Same guards as the agree command: anything that is not a
                        // MeetingSeatApplyInfo is ignored.
                        MeetingSeatApplyInfo info = obj as MeetingSeatApplyInfo;

                        if (null == info)
                        {
                            return;
                        }

                        ZENTERIX.MeetingActionReq reqmsg = new ZENTERIX.MeetingActionReq();

                        // Rejects the applicant named in applyInfo, using the same uid source as
                        // the agree command but the refuse action.
                        reqmsg.lUid = info.applyInfo.lUid;
                        reqmsg.iAction = (int)ZENTERIX.EMeetingSeatAction.enumMeetingActionRefuseApply;
                        SendMeetingActionReq(reqmsg);

                        // Reject reports follow the same room-type, mode and bNormalMaixu rules as
                        // the agree reports, differing only in the event name.
                        if (eJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Room
                            && eSeatModeType == SEAT_MODE_TYPE.Mode_Boss)
                        {
                            string sActCategory = "PCcustomer";

                            if (info.bNormalMaixu)
                            {
                                ReportProxy.WelritoEvent("Click/Makefriends/Upperwheatlist/dashen/Reject&device=" + sActCategory, "");
                            }
                            else
                            {
                                ReportProxy.WelritoEvent("Click/Makefriends/Upperwheatlist/boss/Reject&device=" + sActCategory, "");
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }

        public DelegateCommand ApplyWndBtnSelectedCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        // The parameter is unboxed straight to the enum. A null parameter throws
                        // when unboxed, and that exception is caught and logged below, leaving the
                        // selection unchanged.
                        ApplyWndCheckBtnSelectItem eSeleletItem = (ApplyWndCheckBtnSelectItem)obj;

                        // Boss selects the boss list, and any other value selects the other list.
                        // The setter re-raises vApplyList, so the displayed apply list follows
                        // this flag.
                        if (eSeleletItem == ApplyWndCheckBtnSelectItem.Boss)
                        {
                            bBossMaixuBtnSelected = true;
                        }
                        else
                        {
                            bBossMaixuBtnSelected = false;
                        }
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
                    }
                }));
            }
        }


        public DelegateCommand OneKeyToAgreeBossApply
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        BelvaTra.Log.Logging.Impl.Info("请求一键上麦", null);
                        ZENTERIX.MeetingActionReq reqmsg = new ZENTERIX.MeetingActionReq();

                        // Sends the AgreeSeatApply action with lUid 0 instead of any user's uid.
                        reqmsg.lUid = 0;
                        reqmsg.iAction = (int)ZENTERIX.EMeetingSeatAction.enumMeetingActionAgreeSeatApply;
                        SendMeetingActionReq(reqmsg);
                    }
                    catch
                    {

                    }
                }));
            }
        }


        public DelegateCommand ToAllMasterLeaveSeatCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>(obj =>
                {
                    try
                    {
                        BelvaTra.Log.Logging.Impl.Info(" 点击所有的大神下麦", null);
                        ZENTERIX.MeetingActionReq reqmsg = new ZENTERIX.MeetingActionReq();

                        // Sends the MasterDown action with lUid 0, so the request names no
                        // particular seated user.
                        reqmsg.lUid = 0;
                        reqmsg.iAction = (int)ZENTERIX.EMeetingSeatAction.enumMeetingActionMasterDown;
                        SendMeetingActionReq(reqmsg);
                    }
                    catch
                    {

                    }
                }));
            }
        }
        #endregion

        #region WatchMeetingSeatUserListUC

        public bool bIsSupportTestVoice
        {
            get
            {
                return _bIsSupportTestVoice;
            }
            set
            {
                // Set stores the new value first, so the bMasterMaixuBtnVisible notification that
                // follows reads the updated support flag.
                Set(nameof(bIsSupportTestVoice), ref _bIsSupportTestVoice, value);

                RaisePropertyChanged(nameof(bMasterMaixuBtnVisible));
            }
        }

        public bool bMasterMaixuBtnVisible
        {
            get
            {
                // Normal mode, an anchor viewer or a logged-out viewer always hides the master
                // button and overwrites the cached field with false.
                if (eSeatModeType == SEAT_MODE_TYPE.Mode_Normal || bIsAnchor || !CenterInfo.Instance.UserInfo.bLogined)
                {
                    _bMasterMaixuBtnVisible = false;
                    return _bMasterMaixuBtnVisible;
                }

                // Outside a seat, the master button shows only when test voice is supported and
                // the viewer is not in the customer-applying state. For example, with boss mode,
                // support true and kNotInSeat, it shows; with kCustomerApplying, it hides.
                if (eSeatState != MeetingSeatState.kInSeat)
                {
                    _bMasterMaixuBtnVisible = bIsSupportTestVoice && !bIsAnchor && eSeatState != MeetingSeatState.kCustomerApplying;
                    return _bMasterMaixuBtnVisible;

                }

                // While seated, the getter returns the cached result of the last evaluation. A
                // user who was visible just before taking a seat stays visible until something
                // outside this getter changes the field.
                return _bMasterMaixuBtnVisible;
            }

        }

        public bool bUserMaixuBtnVisible
        {
            get
            {
                // Anchors never see the user apply button, in any mode.
                if (bIsAnchor)
                {
                    _bUserMaixuBtnVisible = false;
                    return _bUserMaixuBtnVisible;
                }

                // In normal mode the user button always shows for non-anchors, whatever the seat
                // state.
                if (eSeatModeType == SEAT_MODE_TYPE.Mode_Normal)
                {
                    _bUserMaixuBtnVisible = true;
                    return _bUserMaixuBtnVisible;
                }


                // Outside a seat in a non-normal mode, the button hides only in kApplying. For
                // example, kCustomerApplying still shows it, while the master button hides in that
                // same state.
                if (eSeatState != MeetingSeatState.kInSeat)
                {
                    _bUserMaixuBtnVisible = !bIsAnchor && eSeatState != MeetingSeatState.kApplying;
                    return _bUserMaixuBtnVisible;
                }

                // While seated, the value cached by the previous evaluation is returned unchanged,
                // as in bMasterMaixuBtnVisible.
                return _bUserMaixuBtnVisible;
            }
        }


        public string sUserMaixuButtonText
        {
            get
            {
                return _sUserMaixuButtonText;
            }
            set
            {
                Set(nameof(sUserMaixuButtonText), ref _sUserMaixuButtonText, value);
            }
        }

        public string sMasterMaixuButtonText
        {
            get
            {
                return _sMasterMaixuButtonText;
            }
            set
            {
                Set(nameof(sMasterMaixuButtonText), ref _sMasterMaixuButtonText, value);
            }
        }


        #endregion

        #region 房管上麦
        /// <summary>
        /// playtogethe工具栏的可见性
        /// </summary>
        public bool bPlayTogetherTabIsVisible
        {
            get
            {
                // Any mode other than Mode_Normal shows the play-together toolbar. There is no
                // setter, so this property raises no change notification of its own.
                return (SEAT_MODE_TYPE.Mode_Normal != eSeatModeType);
            }
        }

        public int iApplyListCount
        {
            set
            {
                Set(nameof(iApplyListCount), ref _iApplyListCount, value);
            }
            get
            {
                // Reading always returns the live sum of both apply lists, for example 3 normal
                // plus 2 boss gives 5. The value stored by the setter is never read back here;
                // setting it only goes through Set.
                return vApplyNormalList.Count + vApplyBossList.Count;
            }
        }

        public string sApplyNormalListText
        {
            get
            {
                // Builds the tab label from the current count, for example 大神(3) for three normal
                // applicants.
                return string.Format("大神({0})", vApplyNormalList.Count);
            }
        }
        public string sApplyBossListText
        {
            get
            {
                return string.Format("老板({0})", vApplyBossList.Count);
            }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyNormalList
        {
            set
            {
                // Notifications for the label, vApplyList and the count are raised only when the
                // collection reference is replaced through this setter.
                Set(nameof(vApplyNormalList), ref _vApplyNormalList, value);
                RaisePropertyChanged(nameof(sApplyNormalListText));
                RaisePropertyChanged(nameof(vApplyList));
                RaisePropertyChanged(nameof(iApplyListCount));
            }

            get
            {
                return _vApplyNormalList;
            }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyBossList
        {
            set
            {
                // Mirrors the normal-list setter for the boss list, raising the boss label, the
                // combined list and the total count.
                Set(nameof(vApplyBossList), ref _vApplyBossList, value);
                RaisePropertyChanged(nameof(sApplyBossListText));
                RaisePropertyChanged(nameof(vApplyList));
                RaisePropertyChanged(nameof(iApplyListCount));
            }

            get
            {
                return _vApplyBossList;
            }
        }

        public bool bBossMaixuBtnSelected
        {
            set
            {
                // Switching tabs changes which list vApplyList shows, so its notification is
                // raised after the flag is stored.
                Set(nameof(bBossMaixuBtnSelected), ref _bBossMaixuBtnSelected, value);
                RaisePropertyChanged(nameof(vApplyList));
            }
            get
            {
                return _bBossMaixuBtnSelected;
            }
        }
        #endregion

        #region 派对房
        public int iRoomModueType
        {
            set
            {
                Set(nameof(iRoomModueType), ref _iRoomModueType, value);

            }
            get
            {
                return _iRoomModueType;
            }
        }

        /// <summary>
        /// 模式切换按钮可用性
        /// </summary>
        public bool iEnableModeChangeBtn
        {
            get
            {
                return _iEnableModeChangeBtn;
            }
            set
            {
                Set(nameof(iEnableModeChangeBtn), ref _iEnableModeChangeBtn, value);
            }
        }

        public JiaoYouPKState ePKSatae
        {
            get
            {
                return _ePKSatae;
            }
            set
            {
                Set(nameof(ePKSatae), ref _ePKSatae, value);

                // AnchorVM is told 1 when no PK is running or only the result is shown, and 0
                // during any other PK state. This call happens on every assignment, whether or not
                // the value changed, and is skipped when AnchorVM.Instance is null.
                if (ePKSatae == JiaoYouPKState.kNone || ePKSatae == JiaoYouPKState.kShowPKResult)
                {
                    AnchorVM.Instance?.updateJiaoyouRoomPkState(1);
                }
                else
                {
                    AnchorVM.Instance?.updateJiaoyouRoomPkState(0);
                }

            }
        }

        public JiaoYouPKReuslt eTeamAPKResult
        {
            get
            {
                return _eTeamAPKResult;
            }
            set
            {
                Set(nameof(eTeamAPKResult), ref _eTeamAPKResult, value);
            }
        }

        public JiaoYouPKReuslt eTeamBPKResult
        {
            get
            {
                return _eTeamBPKResult;
            }
            set
            {
                Set(nameof(eTeamBPKResult), ref _eTeamBPKResult, value);
            }
        }

        public bool bShowFireIcon
        {
            get
            {
                return _bShowFireIcon;
            }
            set
            {
                Set(nameof(bShowFireIcon), ref _bShowFireIcon, value);
            }
        }

        public bool bHasPKPrivilege
        {
            get
            {
                return _bHasPKPrivilege;
            }
            set
            {
                Set(nameof(bHasPKPrivilege), ref _bHasPKPrivilege, value);
            }
        }

        public bool bStartPKBtnVisbily
        {
            get
            {
                return _bStartPKBtnVisbily;
            }
            set
            {
                Set(nameof(bStartPKBtnVisbily), ref _bStartPKBtnVisbily, value);
            }
        }

        public string sImgPK
        {
            get
            {
                return _sImgPK;
            }
            set
            {
                Set(nameof(sImgPK), ref _sImgPK, value);
            }
        }

        public string sPKProcessText
        {
            get
            {
                return _sPKProcessText;
            }
            set
            {
                Set(nameof(sPKProcessText), ref _sPKProcessText, value);
            }
        }

        public long lTeamAScore
        {
            get
            {
                return _lTeamAScore;
            }
            set
            {
                Set(nameof(lTeamAScore), ref _lTeamAScore, value);
            }
        }

        public long lTeamBScore
        {
            get
            {
                return _lTeamBScore;
            }
            set
            {
                Set(nameof(lTeamBScore), ref _lTeamBScore, value);
            }
        }



        #endregion

        #region pk
        private void initPKAction()
        {
            // bInitPKAction makes sure the push handler is attached only once. Without the flag,
            // each call would add another handler, and every PK push would be handled several
            // times.
            if (!bInitPKAction)
            {
                bInitPKAction = true;
                this.EventArgsPush += ((lUri, obj) =>
                {
                    // Only pushes whose id equals the PK info id are decoded here; pushes with any
                    // other id are ignored by this handler.
                    int iPackId = (int)lUri;
                    //PK信息推送
                    if (iPackId == (int)SecPackType.enumeMakeFriendsPKInfo)
                    {
                        // The payload must be a List<byte>; anything else, including null, drops
                        // the push silently.
                        List<byte> payload = obj as List<byte>;
                        if (null == payload)
                        {
                            return;
                        }

                        ZENTERIX.MakeFriendsPKInfo rsp = new ZENTERIX.MakeFriendsPKInfo();

                        // The bytes are copied into an array for the Jce stream and read into a
                        // new MakeFriendsPKInfo, which HandlePKInfo then processes as a push.
                        Wup.Jce.JceInputStream iStream = new Wup.Jce.JceInputStream(payload.ToArray());
                        rsp.ReadFrom(iStream);

                        HandlePKInfo(rsp, true, PKLogType.kPush);
                    }
                });
            }
        }


        /// <summary>
        /// 重置pk结构，定时器，可用性
        /// </summary>
        private void ResetPKData()
        {
            try
            {

                // Setting ePKSatae through the property also tells AnchorVM that no PK is running.
                // Clearing lPKSessionId resets the session id to 0.
                ePKSatae = JiaoYouPKState.kNone;
                lPKSessionId = 0;
                // All three timers stop before any text or scores are reset, so no later tick
                // rewrites the countdown text or image after the reset.
                pkStartAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();
                // bStartPKBtnVisbily is set to true before UpdateMeetingSeatItemMarginByPKState
                // runs at the end, because that method reads it to give every seat the normal
                // margin.
                bStartPKBtnVisbily = true;
                bShowFireIcon = false;
                iPKStartAnimImgIndex = 0;
                lTeamAScore = 0;
                lTeamBScore = 0;
                sPKProcessText = "";
                lShowPKResultTotalSecond = 0;
                lPKTotalSecond = 0;
                // Both team results are reset to kWin, and sImgPK is set to an empty image, which
                // clears the animation frame shown on the start button.
                eTeamAPKResult = JiaoYouPKReuslt.kWin;
                eTeamBPKResult = JiaoYouPKReuslt.kWin;
                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
                UpdateMeetingSeatItemMarginByPKState();

            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()), null);
            }
        }

        private void UpdateMeetingSeatItemMarginByPKState()
        {
            try
            {
                // The seats are laid out in columns of four. Indices 0 and 4 get left margin 1, 1
                // and 5 get left margin 2, 2 and 6 get right margin 1, and 3 and 7 get right
                // margin 2. Seats from index 8 up keep their margin. While the start button is
                // visible, each of the eight seats gets the normal margin instead.
                for (int i = 0; i < vMeetSeats.Count; i++)
                {
                    if (i == 0 || i == 4)
                    {
                        vMeetSeats[i].ItemMargin = bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin1;
                    }
                    else if (i == 1 || i == 5)
                    {
                        vMeetSeats[i].ItemMargin = bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin2;
                    }
                    else if (i == 2 || i == 6)
                    {
                        vMeetSeats[i].ItemMargin = bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin1;
                    }
                    else if (i == 3 || i == 7)
                    {
                        vMeetSeats[i].ItemMargin = bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin2;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// pk中倒计时
        /// </summary>
        private void PKingCountdownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Elapsed time is measured from dtStartPKTime on every tick, not counted by ticks,
                // so a late or skipped tick does not drift the display. The fractional seconds are
                // truncated.
                TimeSpan ts = DateTime.Now - dtStartPKTime;
                long lPKSecond = (long)ts.TotalSeconds;
                // The strict comparison lets the display reach 00:00 when elapsed equals the
                // total; the tick after that ends the countdown.
                if (lPKSecond > lPKTotalSecond)
                {
                    this.pkingCountdownTimer.Stop();
                    // The result phase starts only if its timer is not already running. This keeps
                    // a repeated end tick from moving dtShowPKResultStartTime and extending the
                    // 15-second result window.
                    if (!pkShowResultTimer.Enabled)
                    {
                        dtShowPKResultStartTime = DateTime.Now;
                        sPKProcessText = "已结束";
                        this.lShowPKResultTotalSecond = 15;
                        this.pkShowResultTimer.Start();
                        bShowFireIcon = false;
                    }

                    return;
                }

                long lTimeLeft = lPKTotalSecond - lPKSecond;
                // The fire icon turns on once 30 or fewer seconds remain. It is not turned off
                // here; the end branch above and ResetPKData clear it.
                if (lTimeLeft <= 30 && !bShowFireIcon)
                {
                    bShowFireIcon = true;
                }


                // Remaining seconds are split into minutes and seconds, each padded to two digits.
                // For example, a 300-second PK after 125 seconds has 175 left, which shows as
                // 02:55; at 275 seconds elapsed, 25 are left, so 00:25 shows with the fire icon.
                long lMinLeft = lTimeLeft / 60;
                long lSecLeft = lTimeLeft % 60;

                sPKProcessText = string.Format("{0:D2}:{1:D2}", lMinLeft, lSecLeft);

            }
            catch
            {

            }
        }

        /// <summary>
        /// pk显示结果定时关闭
        /// </summary>
        private void PKShowResultTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The result stays up until more than lShowPKResultTotalSecond seconds have
                // passed. With the 15 set by the countdown, a tick at 15.0 seconds keeps it, and
                // one at 16 seconds resets.
                if ((DateTime.Now - dtShowPKResultStartTime).TotalSeconds > lShowPKResultTotalSecond)
                {
                    this.pkShowResultTimer.Stop();

                    // The end-of-PK toast is shown only to viewers who have manager actions, and
                    // only while the state is still kShowPKResult.
                    if (ePKSatae == JiaoYouPKState.kShowPKResult && bHasMgrAction)
                    {
                        ShowMessageToast("团战已结束，回到正常直播");
                    }

                    // ResetPKData runs last and stops all timers, including this one again, before
                    // clearing PK data and restoring seat margins.
                    ResetPKData();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// pk开始按钮动画
        /// </summary>
        private void PKStartAnimTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Frames are numbered from 1 because the index is incremented before use, starting
                // from the 0 that ResetPKData sets. For example, with a count of 3, ticks show
                // frames 1, 2 and 3, and the fourth tick stops the timer, leaving frame 3
                // displayed.
                iPKStartAnimImgIndex += 1;
                if (iPKStartAnimImgIndex > iPKStartAnimImgCount)
                {
                    pkStartAnimTimer.Stop();
                    return;
                }

                // Each frame is loaded by building a pack URI from the index, so every frame
                // number from 1 up to iPKStartAnimImgCount needs a matching png in the pk_anim
                // resources.
                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/" + iPKStartAnimImgIndex.ToString() + ".png";
            }
            catch
            {

            }
        }
        #endregion
    }
}
