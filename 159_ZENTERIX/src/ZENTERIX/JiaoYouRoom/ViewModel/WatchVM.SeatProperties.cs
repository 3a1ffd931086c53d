/*
 * Holds the seat, apply-queue and cross-room PK state of the watch view model, and sends the
 * server queries behind some of it. Setting iJiaoyouRoomType or ReceptionSeat can start the
 * guard-state and apply-seat privilege queries, whose callbacks write their results back into
 * bindable properties. The four apply lists feed computed properties: tab labels, the combined
 * count and the list shown for the selected tab. For that reason their setters, and
 * iCurrentSelectBtn, raise change notifications for those dependents. bHasApplyListMgr is
 * recomputed with the same rule by the iMySeatType and bHasMgrAction setters, and it decides
 * whether the apply list window is hidden. PK panel state arrives either by push, once
 * initStrideAcrossRoomPkAction has subscribed, or by getStrideAcrossRoomPKState, and both paths
 * apply it through doMultiPKPanelInfo.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows;

using ZENTERIX;
using Wup;

using Zenterix.MessageBus;
using NetImpl = Zenterix.MessageBus.NetImpl;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;

using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.JiaoYouRoom.Model;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using System.Net.Sockets;



namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        /// <summary>
        /// Asks the server for the viewer's guard state toward the user in the reception seat and
        /// stores the reply in iGuardStateInRadio. The optional act runs only after a reply, either
        /// an empty one or an accepted one. It does not run on the early returns below, and it does
        /// not run when the user has logged out before the reply arrives. Exceptions thrown while
        /// building or sending the request are logged and swallowed.
        /// </summary>
        public void getGuardStateInRadioRoom(System.Action act = null)
        {
            try
            {
                // With no user in the reception seat there is no one to query. This path only
                // shows a toast and logs, and it leaves iGuardStateInRadio as it is.
                if (ReceptionSeat.bHasUser == false || ReceptionSeat.lUid == 0)
                {
                    ShowMessageToast("");
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"获取守护，接待位上没有人"));
                    return;
                }

                // Without a login there is no user id to send, so the state is forced to no
                // privilege and no request is made.
                if (global::MsgBus.CenterInfo.Instance().bLogined == false)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"没有登陆"));
                    iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;

                    return;
                }
                // When the viewer's own id equals lPid, no request is made and the state is set to
                // no privilege.
                if (lPid == global::MsgBus.CenterInfo.Instance().UserId(false).lUid)
                {
                    iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                    return;
                }
                // An lPid of zero means no room owner is known yet, so the query is skipped.
                if (lPid == 0)
                {
                    iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                    return;
                }

                GetGuardStateInRadioRoomReq req = new GetGuardStateInRadioRoomReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                // The checks above test this.lPid, but the request asks about the reception seat's
                // user, not about lPid.
                req.lPid = ReceptionSeat.lUid;
                req.lSessionId = this.lSessionId;

                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"请求用户守护状态:lPid={req.lPid}，lSessionId={this.lSessionId},lUid={(global::MsgBus.CenterInfo.Instance().UserId(false).lUid)}"));

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetGuardStateInRadioRoomReq>(req, "mfui", "getGuardStateInRadioRoom");
                // Runs when the network layer delivers the reply. Any exception inside is caught
                // and logged here, because the outer try only covers building and sending the
                // request.
                tafReq.act3 = (packet, objCallBack, iRetCode) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<GetGuardStateInRadioRoomRsp>(packet);
                        // A reply that cannot be parsed is treated as no privilege, and act still
                        // runs so the caller can continue.
                        if (rsp == null)
                        {
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"请求用户守护状态失败:iCode={iRetCode}", true));
                            iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;

                            act?.Invoke();
                            return;
                        }

                        // Login is checked again because the user may have logged out while the
                        // request was in flight. In that case the result is discarded without
                        // calling act.
                        if (global::MsgBus.CenterInfo.Instance().bLogined == false)
                        {
                            iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;

                            return;
                        }
                        
                        // The raw integer from the server is cast straight to the enum. Values
                        // outside its members are kept as they are, not mapped.
                        this.iGuardStateInRadio = (EGuardStateType)rsp.iType;

                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"请求用户守护状态返回:GuardStateInRadio={this.iGuardStateInRadio}"));

                        act?.Invoke();

                    }
                    catch (Exception ex)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                        Console.WriteLine(ex.Message);
                    }
                };

                // The request is only queued here, so the method returns before iGuardStateInRadio
                // has been updated.
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Asks whether the viewer may apply for a seat in this room and stores the server's state
        /// in iJukeBoxApplySeatPrivilege. It is called only from the iJiaoyouRoomType setter, when
        /// a non-anchor enters a jukebox or radio room.
        /// </summary>
        private void getJukeBoxApplySeatPrivilege()
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"获取点唱/电台主播是否有接档权限:lPid={lPid}，lSessionId={lSessionId},lUid={(global::MsgBus.CenterInfo.Instance().UserId(false).lUid)},bLogin={(global::MsgBus.CenterInfo.Instance().bLogined)}"));

            // The login state is logged before this check, so a skipped query still leaves a trace
            // in the log.
            if (global::MsgBus.CenterInfo.Instance().bLogined == false)
            {
                return;
            }

            try
            {
                GetApplySeatPrivilegeReq req = new GetApplySeatPrivilegeReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.lPid = this.lPid;
                req.lSessionId = this.lSessionId;
                
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetApplySeatPrivilegeReq>(req, "mfui", "getApplySeatPrivilege");
                // Reply handler. Failures inside it are logged and swallowed, and it has no
                // completion callback.
                tafReq.act3 = (packet, objCallBack, iRetCode) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<GetApplySeatPrivilegeRsp>(packet);
                        
                        // An unparseable reply logs the return code and leaves
                        // iJukeBoxApplySeatPrivilege unchanged.
                        if (rsp == null)
                        {
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"请求用户守护状态失败:null,iCode={iRetCode}", true));
                            iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                            return;
                        }

                        // A logout during the request resets the privilege to zero, the same value
                        // the room-type setter uses for no privilege.
                        if (global::MsgBus.CenterInfo.Instance().bLogined == false)
                        {
                            iJukeBoxApplySeatPrivilege = 0;
                            return;
                        }

                        // rsp.iState is stored unchanged. The code here does not interpret it
                        // beyond treating zero as no privilege.
                        this.iJukeBoxApplySeatPrivilege = rsp.iState;

                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"获取点唱/电台主播是否有接档权限:iJukeBoxApplySeatPrivilege={iJukeBoxApplySeatPrivilege}"));
                    }
                    catch (Exception ex)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                        Console.WriteLine(ex.Message);
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                Console.WriteLine(ex.Message);
            }
        }

        #region prop

        /// <summary>
        /// Plain pass-through with no change notification, so bindings do not see a new window.
        /// Other setters read it with a null-conditional, so it may be null.
        /// </summary>
        public MeetingSeatApplyListWindow applyListWindow
        {
            get
            {
                return _applyListWindow;
            }
            set
            {

                _applyListWindow = value;
            }
        }

        /// <summary>
        /// Set raises PropertyChanged only when the value actually differs, and the same holds for
        /// every Set-backed property in this file.
        /// </summary>
        public bool bPresenterOpenMike
        {
            get
            {
                return _bPresenterOpenMike;
            }
            set
            {
                Set(() => this.bPresenterOpenMike, ref _bPresenterOpenMike, value);
            }
        }

        public ObservableCollection<MeetingSeatInfo> vMeetSeats
        {
            get
            {
                return _vMeetSeats;
            }
            set
            {
                Set(() => this.vMeetSeats, ref _vMeetSeats, value);
            }
        }

        /// <summary>
        /// Resets the guard state on every assignment and queries it again only when a different,
        /// occupied seat is set.
        /// </summary>
        public MeetingSeatInfo ReceptionSeat
        {
            get
            {
                return _receptionSeat;
            }
            set
            {
                bool bQueryGuardState = false;
                // Both value and the current _receptionSeat are dereferenced, so neither may be
                // null when this setter runs.
                if (value.lUid != _receptionSeat.lUid)
                {
                    // The old guard state belongs to the previous occupant, so it is cleared
                    // before the new one is known.
                    this.iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                    if (value.bHasUser == true)
                    {
                        bQueryGuardState = true;
                    }
                }
                else
                {
                    // Assigning the same occupant again still clears the guard state, and no new
                    // query is started.
                    this.iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                }

                // The field is stored before the query because getGuardStateInRadioRoom reads the
                // seat through ReceptionSeat. Querying first would ask about the old occupant.
                Set(() => this.ReceptionSeat, ref _receptionSeat, value);
                if (bQueryGuardState)
                {
                    // The query runs asynchronously, so iGuardStateInRadio stays at no privilege
                    // until the reply arrives.
                    this.getGuardStateInRadioRoom();
                }
            }
        }

        public MeetingSeatInfo BossSeat
        {
            get
            {
                return _bossSeat;
            }
            set
            {
                Set(() => this.BossSeat, ref _bossSeat, value);
            }
        }

        public MeetingSeatInfo GuardSeat
        {
            get
            {
                return _guardSeat;
            }
            set
            {
                Set(() => this.GuardSeat, ref _guardSeat, value);
            }
        }

        public MeetingSeatInfo HighGuardSeat
        {
            get
            {
                return _highGuardSeat;
            }
            set
            {
                Set(() => this.HighGuardSeat, ref _highGuardSeat, value);
            }
        }

        public JIAOYOU_ROOM_TYPE iJiaoyouRoomType
        {
            get
            {
                return _iJiaoyouRoomType;
            }
            set
            {
                // Values above 4 are not known room types and fall back to the default. For
                // example, a server value of 7 is stored as Jiaoyou_Room.
                if ((int)value > 4)
                {
                    value = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                }
                if (value == JIAOYOU_ROOM_TYPE.Jukebox_Room || value == JIAOYOU_ROOM_TYPE.Radio_Room)
                {
                    // Queries are sent only on entering a jukebox or radio room from a different
                    // type. Re-setting the same type sends nothing.
                    if ((value == JIAOYOU_ROOM_TYPE.Jukebox_Room && this.iJiaoyouRoomType != JIAOYOU_ROOM_TYPE.Jukebox_Room) ||
                        (value == JIAOYOU_ROOM_TYPE.Radio_Room && this.iJiaoyouRoomType != JIAOYOU_ROOM_TYPE.Radio_Room))
                    {
                        // Anchors never get applicant privileges, so their state is zeroed instead
                        // of being queried. Only radio rooms also need the guard state.
                        if (this.anchorVM.bIsAnchor == false)
                        {
                            this.getJukeBoxApplySeatPrivilege();

                            if (value == JIAOYOU_ROOM_TYPE.Radio_Room)
                            {
                                // This query runs before the new room type is stored. It does not
                                // read the room type, so the order does not change its result.
                                getGuardStateInRadioRoom();
                            }

                        }
                        else
                        {
                            // Zero here is the same no-privilege value that the login check in
                            // getJukeBoxApplySeatPrivilege writes.
                            this.iJukeBoxApplySeatPrivilege = 0;
                            this.iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                        }

                    }
                }
                else
                {
                    // Leaving for any other room type clears both privileges. The comparisons
                    // avoid raising change notifications when nothing changes.
                    if (this.iJukeBoxApplySeatPrivilege != 0)
                    {
                        this.iJukeBoxApplySeatPrivilege = 0;
                    }
                    if (this.iGuardStateInRadio != EGuardStateType.E_NO_PRIVILEGE)
                    {
                        this.iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                    }
                }
                // Stored only after the privilege work above. That work compares against the
                // previous type through this.iJiaoyouRoomType.
                this.Set("iJiaoyouRoomType", ref this._iJiaoyouRoomType, value);
                // anchorVM keeps its own copy of the room type, and it must be updated on every
                // change to stay in step.
                this.anchorVM.iJiaoyouRoomType = value;
                // The boss frame animation timer runs only in order, radio and jukebox rooms and
                // is stopped in every other type.
                switch(value)
                {
                    case JIAOYOU_ROOM_TYPE.Play_Together_Order:
                    case JIAOYOU_ROOM_TYPE.Radio_Room:
                    case JIAOYOU_ROOM_TYPE.Jukebox_Room:
                        this.bossFrameAnimTimer.Enabled = true;
                        break;
                    default:
                        this.bossFrameAnimTimer.Enabled = false;
                        break;
                }

                // These properties are computed from the room type, so bindings are told to read
                // them again.
                base.RaisePropertyChanged("bUserMaixuBtnVisible");
                base.RaisePropertyChanged("bPlayTogetherTabIsVisible");
                base.RaisePropertyChanged("sNomalNaixuContent");
            }
        }

        public bool bIsSupportTestVoice
        {
            get
            {
                return _bIsSupportTestVoice;
            }
            set
            {
                Set(() => this.bIsSupportTestVoice, ref _bIsSupportTestVoice, value);
            }
        }

        /// <summary>
        /// Computed on every read. The backing field only caches the last answer for the in-seat
        /// case.
        /// </summary>
        public bool bUserMaixuBtnVisible
        {
            get
            {
                // Anchors never see the queue button, whatever the room type.
                if (this.anchorVM.bIsAnchor)
                    _bUserMaixuBtnVisible = false;
                else
                {
                   // Every room type except order and jukebox shows the button to non-anchors.
                   if( (this.iJiaoyouRoomType != JIAOYOU_ROOM_TYPE.Play_Together_Order) &&
                       (this.iJiaoyouRoomType != JIAOYOU_ROOM_TYPE.Jukebox_Room))
                    {
                        _bUserMaixuBtnVisible = true;
                    }
                   else
                    {
                        // While the viewer is in a seat the cached answer is returned unchanged,
                        // so it keeps whatever was computed before the viewer sat down.
                        if (this.eSeatState == MeetingSeatState.kInSeat)
                            return _bUserMaixuBtnVisible;
                        // For example, an audience member who is not applying sees the button. The
                        // same member with a pending application, or a non-audience viewer, does
                        // not.
                        _bUserMaixuBtnVisible = this.anchorVM.bIsAudience && this.eSeatState != MeetingSeatState.kApplying;
                    }
                }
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
                Set(() => this.sUserMaixuButtonText, ref _sUserMaixuButtonText, value);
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
                Set(() => this.sMasterMaixuButtonText, ref _sMasterMaixuButtonText, value);
            }
        }

        /// <summary>
        /// Seat-type changes adjust the reception controls, the selected apply tab and the
        /// apply-list visibility, but only when the value differs. The manager flag and window
        /// hiding below run on every assignment.
        /// </summary>
        public MFSeatType iMySeatType
        {
            get
            {
                return _iMySeatType;
            }
            set
            {
                if (value != _iMySeatType)
                {
                    // In order rooms only the reception seat gets reception controls. Leaving that
                    // seat clears its tick counter and reception data.
                    if (this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                    {
                        SetAcReceptionCtrlVisbible((value == ZENTERIX.MFSeatType.MFSeat_RECEPTION));
                        iOrderTickTime = 0;

                        if (value != ZENTERIX.MFSeatType.MFSeat_RECEPTION)
                        {
                            _resetMyReceptionData();
                        }
                    }
                    else if (this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                    {
                        // In radio rooms the reception and guard seats both select the guard tab,
                        // and the high-guard seat selects the high-guard tab. Other seats leave
                        // the tab unchanged.
                        if (value == ZENTERIX.MFSeatType.MFSeat_RECEPTION)
                        {
                            iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFApplySeat_GUARD;
                        }
                        else if (value == ZENTERIX.MFSeatType.MFSeat_GUARD)
                        {
                            iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFApplySeat_GUARD;

                        }
                        else if (value == ZENTERIX.MFSeatType.MFSeat_HIGHGUARD)
                        {
                            iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFApplySeat_HIGHGUARD;
                        }
                    }

                    // Jukebox rooms show the apply list to anyone seated in a seat other than
                    // boss. Every other case hides it.
                    if (this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jukebox_Room && value != MFSeatType.MFSeat_BOSS && value != MFSeatType.MFSeat_None)
                    {
                        bShowApplyList = true;
                    }
                    else
                    {
                        bShowApplyList = false;
                    }

                }
                // Stored before bHasApplyListMgr is recomputed, although that rule reads value
                // directly rather than the field.
                Set(() => this.iMySeatType, ref _iMySeatType, value);

                // The same rule is used in the bHasMgrAction setter. If one changes, the other
                // must change too, or the flag will depend on which property was set last.
                if (this.bHasMgrAction || (value == ZENTERIX.MFSeatType.MFSeat_RECEPTION && this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order))
                {
                    this.bHasApplyListMgr = true;
                }
                else
                {
                    this.bHasApplyListMgr = false;
                }

                // The window is hidden only when the viewer has no seat, is not queued and cannot
                // manage the list.
                if (value == ZENTERIX.MFSeatType.MFSeat_None && this.iAtApplyListType == ZENTERIX.MFApplySeatType.MFApplySeat_None && !this.bHasApplyListMgr)
                {
                    this.applyListWindow?.Hide();
                }

            }
        }

        /// <summary>
        /// The getter always sums the four lists, whatever was last passed to the setter. In radio
        /// rooms a manager who is not in the reception seat sees 0.
        /// </summary>
        public int iApplyListCount
        {
            get
            {
                if (this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                {
                    // For example, with 2 normal, 1 boss, 0 guard and 3 high-guard applicants, a
                    // plain viewer in a radio room sees 6. A manager in a non-reception seat sees
                    // 0.
                    if (!(this.bHasMgrAction || this.bHasApplyListMgr) || this.iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION)
                    {
                        return (this.vApplyNormalList.Count +
                        this.vApplyBossList.Count +
                        this.vApplyGuradList.Count +
                        this.vApplyHighGuradList.Count);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return (this.vApplyNormalList.Count +
                        this.vApplyBossList.Count +
                        this.vApplyGuradList.Count +
                        this.vApplyHighGuradList.Count);
                }
            }
            set
            {
                Set(() => this.iApplyListCount, ref _iApplyListCount, value);
            }
        }

        /// <summary>
        /// Only replacing the collection raises this label's change notification. Adding or
        /// removing items in place does not refresh it, and the same holds for the other count
        /// labels.
        /// </summary>
        public string sApplyHighGuradListText
        {
            get
            {
                return String.Format("高级守护({0})", this.vApplyHighGuradList.Count);
            }
        }

        public string sApplyGuradListText
        {
            get
            {
                return String.Format("守护({0})", this.vApplyGuradList.Count);
            }
        }

        /// <summary>
        /// The normal queue's tab label depends on the room type. Unknown room types get an empty
        /// string.
        /// </summary>
        public string sApplyNomalNaixuContent
        {
            get
            {
                if (this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jiaoyou_Room || this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                {
                    return String.Format("麦序({0})", this.vApplyNormalList.Count);
                }
                else if (this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                {
                    return String.Format("大神({0})", this.vApplyNormalList.Count);
                }
                else if (this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                {
                    return String.Format("主持({0})", this.vApplyNormalList.Count);
                }
                else if (this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jukebox_Room)
                {
                    return String.Format("歌手({0})", this.vApplyNormalList.Count);
                }

                return "";
            }

        }

        public string sApplyBossNaixuContent
        {
            get
            {
                return String.Format("老板({0})", this.vApplyBossList.Count);
            }
        }

        /// <summary>
        /// Replacing any apply list also refreshes its label, the shown list and the count, because
        /// all three are computed from these collections.
        /// </summary>
        public ObservableCollection<MeetingSeatApplyInfo> vApplyNormalList
        {
            get
            {
                return _vApplyNormalList;
            }
            set
            {
                Set(() => this.vApplyNormalList, ref _vApplyNormalList, value);
                base.RaisePropertyChanged("sApplyNomalNaixuContent");
                base.RaisePropertyChanged("vApplyList");
                base.RaisePropertyChanged("iApplyListCount");
            }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyBossList
        {
            get
            {
                return _vApplyBossList;
            }
            set
            {
                Set(() => this.vApplyBossList, ref _vApplyBossList, value);
                base.RaisePropertyChanged("sApplyBossNaixuContent");
                base.RaisePropertyChanged("vApplyList");
                base.RaisePropertyChanged("iApplyListCount");
            }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyGuradList
        {
            get
            {
                return _vApplyGuradList;
            }
            set
            {
                Set(() => this.vApplyGuradList, ref _vApplyGuradList, value);
                base.RaisePropertyChanged("sApplyGuradListText");
                base.RaisePropertyChanged("vApplyList");
                base.RaisePropertyChanged("iApplyListCount");
            }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyHighGuradList
        {
            get
            {
                return _vApplyHighGuradList;
            }
            set
            {
                Set(() => this.vApplyHighGuradList, ref _vApplyHighGuradList, value);
                base.RaisePropertyChanged("sApplyHighGuradListText");
                base.RaisePropertyChanged("vApplyList");
                base.RaisePropertyChanged("iApplyListCount");
            }
        }

        /// <summary>
        /// Only an order room with the normal tab selected gets its own empty-list text. Every
        /// other case keeps the general message.
        /// </summary>
        public string sEmptyApplyListContext
        {
            get
            {
                string context = "暂无人申请上麦哦~";

                switch (this.iJiaoyouRoomType)
                {
                    case JIAOYOU_ROOM_TYPE.Jiaoyou_Room:
                    case JIAOYOU_ROOM_TYPE.Play_Together_Auction:
                    case JIAOYOU_ROOM_TYPE.Jukebox_Room:
                    case JIAOYOU_ROOM_TYPE.Radio_Room:
                        break;
                    case JIAOYOU_ROOM_TYPE.Play_Together_Order:
                        switch (this.iCurrentSelectBtn)
                        {
                            case MFApplySeatType.MFApplySeat_NORNAL:
                                context = "目前没有申请上麦的大神~";
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }

                return context;
            }
        }

        /// <summary>
        /// The getter picks one of the four lists from the room type and the selected tab, then
        /// caches it in _vApplyList.
        /// </summary>
        public ObservableCollection<MeetingSeatApplyInfo> vApplyList
        {
            get
            {
                switch (this.iJiaoyouRoomType)
                {
                    case JIAOYOU_ROOM_TYPE.Jiaoyou_Room:
                    case JIAOYOU_ROOM_TYPE.Play_Together_Auction:
                        this._vApplyList = this._vApplyNormalList;
                        break;
                    case JIAOYOU_ROOM_TYPE.Play_Together_Order:
                    case JIAOYOU_ROOM_TYPE.Jukebox_Room:
                        // A tab this room type does not handle leaves the previously shown list in
                        // place. For example, the guard tab in a jukebox room keeps whatever list
                        // was shown before.
                        switch (this.iCurrentSelectBtn)
                        {
                            case MFApplySeatType.MFApplySeat_NORNAL:
                                this._vApplyList = this._vApplyNormalList;
                                break;
                            case MFApplySeatType.MFApplySeat_BOSS:
                                this._vApplyList = this._vApplyBossList;
                                break;
                            default:
                                break;
                        }
                        break;
                    case JIAOYOU_ROOM_TYPE.Radio_Room:
                        switch (this.iCurrentSelectBtn)
                        {
                            case MFApplySeatType.MFApplySeat_NORNAL:
                                this._vApplyList = this._vApplyNormalList;
                                break;
                            case MFApplySeatType.MFApplySeat_GUARD:
                                this._vApplyList = this._vApplyGuradList;
                                break;
                            case MFApplySeatType.MFApplySeat_HIGHGUARD:
                                this._vApplyList = this._vApplyHighGuradList;
                                break;
                            default:
                                break;
                        }

                        break;
                    default:
                        break;
                }
                // A room type outside the cases above returns whatever list was cached last. That
                // may be null if nothing has been cached yet.
                return this._vApplyList;
            }

            set
            {
                // The empty-list text depends on the selected tab too, so it is refreshed along
                // with the list.
                Set(() => this.vApplyList, ref _vApplyList, value);

                base.RaisePropertyChanged("sEmptyApplyListContext");
            }
        }

        public bool iEnableModeChangeBtn
        {
            get
            {
                return _iEnableModeChangeBtn;
            }
            set
            {
                Set(() => this.iEnableModeChangeBtn, ref _iEnableModeChangeBtn, value);
            }
        }

        public string sApplyBtnContent
        {
            get
            {
                return _sApplyBtnContent;
            }
            set
            {
                Set(() => this.sApplyBtnContent, ref _sApplyBtnContent, value);
            }
        }

        /// <summary>
        /// Losing manager rights clears the list view model unless the viewer is seated. Every
        /// assignment then recomputes bHasApplyListMgr.
        /// </summary>
        public bool bHasMgrAction
        {
            get
            {
                return _bHasMgrAction;
            }

            set
            {
                if (value != _bHasMgrAction)
                {
                    if (value == false)
                    {
                        // A seated viewer keeps that list state when manager rights are removed.
                        if (this.eSeatState != MeetingSeatState.kInSeat)
                            this.resetQQVipListVm();
                    }
                }
                Set(() => this.bHasMgrAction, ref _bHasMgrAction, value);
                
                // The same rule as in iMySeatType: managers, or the reception seat in an order
                // room, manage the apply list.
                if ((value == true) || (this.iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION  && this.iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order))
                {
                    this.bHasApplyListMgr = true;
                }
                else
                {
                    this.bHasApplyListMgr = false;
                }
            }
        }

        public bool bPresentHasAccompanyPrivilege
        {
            get
            {
                return _bPresentHasAccompanyPrivilege;
            }
            set
            {
                Set(() => this.bPresentHasAccompanyPrivilege, ref _bPresentHasAccompanyPrivilege, value);
            }
        }

        public EGuardStateType iGuardStateInRadio
        {
            get
            {
                return _iGuardStateInRadio;
            }
            set
            {
                Set(() => this.iGuardStateInRadio, ref _iGuardStateInRadio, value);
            }
        }

        
        /// <summary>
        /// Zero means no apply privilege. Any other value comes unchanged from the server's iState.
        /// </summary>
        public int iJukeBoxApplySeatPrivilege
        {
            get
            {
                return _iJukeBoxApplySeatPrivilege;
            }
            set
            {
                Set(() => this.iJukeBoxApplySeatPrivilege, ref _iJukeBoxApplySeatPrivilege, value);
            }
        }

        /// <summary>
        /// Reads the field directly, so it is refreshed only through the notifications raised by
        /// iAtApplyListPos and iCurrentSelectBtn.
        /// </summary>
        public string sAtApplyListPos
        {
            get
            {
                return String.Format("排队中({0})", this._iAtApplyListPos);
            }
        }

        public int iAtApplyListPos
        {
            get
            {
                return _iAtApplyListPos;
            }
            set
            {
                Set(() => this.iAtApplyListPos, ref _iAtApplyListPos, value);

                base.RaisePropertyChanged("sAtApplyListPos");
            }
        }

        /// <summary>
        /// Changing the tab changes which list vApplyList returns, so the list, its empty text and
        /// the position label are refreshed.
        /// </summary>
        public MFApplySeatType iCurrentSelectBtn
        {
            get
            {
                return _iCurrentSelectBtn;
            }
            set
            {
                Set(() => this.iCurrentSelectBtn, ref _iCurrentSelectBtn, value);
                base.RaisePropertyChanged("vApplyList");
                base.RaisePropertyChanged("sEmptyApplyListContext");
                base.RaisePropertyChanged("sAtApplyListPos");
            }
        }

        public MFApplySeatType iAtApplyListType
        {
            get
            {
                return _iAtApplyListType;
            }
            set
            {
                // Only a change of queue type can hide the window, and only for viewers who do not
                // manage the list. bHasApplyListMgr is read before the new value is stored.
                if (value != _iAtApplyListType)
                {
                    if (this.bHasApplyListMgr == false)
                    {
                        // Runs at once on the UI thread, or is queued there when called from a
                        // network callback, because the window may only be touched on the UI
                        // thread.
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            this.applyListWindow?.Hide();
                        });
                    }
                }
                Set(() => this.iAtApplyListType, ref _iAtApplyListType, value);
            }
        }


        public TeamMode iTeamMode
        {
            get
            {
                return _iTeamMode;
            }
            set
            {
                Set(() => this.iTeamMode, ref _iTeamMode, value);
            }
        }

        public bool bIsStrideAcrossRoomPkIng
        {
            get
            {
                return _bIsStrideAcrossRoomPkIng;
            }
            set
            {
                Set(() => this.bIsStrideAcrossRoomPkIng, ref _bIsStrideAcrossRoomPkIng, value);
            }
        }

        public PKUserInfo pkLeftUser
        {
            get
            {
                return _pkLeftUser;
            }
            set
            {
                Set(() => this.pkLeftUser, ref _pkLeftUser, value);
            }
        }

        public PKUserInfo pkRightUser
        {
            get
            {
                return _pkRightUser;
            }
            set
            {
                Set(() => this.pkRightUser, ref _pkRightUser, value);
            }
        }

        #endregion prop

        /// <summary>
        /// Fresh empty PKUserInfo objects are used instead of null, so bindings on the two PK sides
        /// always have an object to read.
        /// </summary>
        private void resetStrideAcrossRoomPkVm()
        {
            this.iTeamMode = TeamMode.None;
            this.bIsStrideAcrossRoomPkIng = false;
            this.pkRightUser = new PKUserInfo();
            this.pkLeftUser = new PKUserInfo();
        }
        /// <summary>
        /// Subscribes to pushed room events. Each call adds another handler, so calling it twice
        /// would process every push twice.
        /// </summary>
        private void initStrideAcrossRoomPkAction()
        {
            JiaoYouImpl.instance().EventArgsPush += (s, e) =>
            {
                try
                {
                    // Pushes are ignored until an owner id is known and while the live source type
                    // is anything other than 10.
                    if(this.lPid <= 0 || this._iLiveSourceType != 10)
                    {
                        return;
                    }


                    // The payload is deserialized only for the one URI handled here, and all other
                    // URIs are ignored. A payload that fails to parse is dropped silently by the
                    // empty catch.
                    Wup.Jce.JceInputStream jceInputStream = new Wup.Jce.JceInputStream(e.vData.ToArray());
                    if (e.lUri == 1090009)
                    {
                        var stream = new MultiPKPanelInfo();
                        stream.ReadFrom(jceInputStream);

                        doMultiPKPanelInfo(stream);
                    }

                }
                catch
                {

                }
            };
        }

        /// <summary>
        /// Fetches the current PK panel once, for example on entering the room, so state is correct
        /// before any push arrives.
        /// </summary>
        private void getStrideAcrossRoomPKState()
        {
            GetMultiPKPanelInfoReq o = new GetMultiPKPanelInfoReq();
            o.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
            o.lPid = this.lPid;

            TafReq tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket<GetMultiPKPanelInfoReq>(o, "revenueui", "getMultiPKPanelInfo");
            tafReq.act3 = (Wup.UniPacket obj, object objCallBack, int iRetCode) =>
            {

                // A reply that arrives after lPid has been reset to zero or below is dropped, so
                // stale PK state is not applied.
                if (this.lPid <= 0)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<GetMultiPKPanelInfoRsp>(obj);
                // An unparseable reply is only logged and existing PK state is kept. A parsed
                // reply with a nonzero return code resets the PK view instead.
                if (rsp == null)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($" 获取PK状态为空", true));
                }
                else if (iRetCode == 0)
                {
                    doMultiPKPanelInfo(rsp.tInfo);
                }
                else
                {
                    resetStrideAcrossRoomPkVm();
                }
            };

            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        }

        /// <summary>
        /// Applies a panel snapshot from either a push or the fetch. A null snapshot is ignored.
        /// Both team objects must be non-null when the status is nonzero.
        /// </summary>
        private void doMultiPKPanelInfo(MultiPKPanelInfo tInfo)
        {
            if (tInfo != null)
            {

                // A status of zero means no PK is running, so everything is cleared.
                if (tInfo.iPKStatus == 0)
                {
                    resetStrideAcrossRoomPkVm();
                }
                else
                {
                    bIsStrideAcrossRoomPkIng = true;
                    var iTmpTeamMode = TeamMode.None;
                    // Only the first member of each team is shown. An empty team shows a blank
                    // user.
                    if (tInfo.tLeftTeam.vMemberInfo.Count > 0)
                    {
                        pkLeftUser = tInfo.tLeftTeam.vMemberInfo[0];
                        if (tInfo.tLeftTeam.vMemberInfo[0].lPid == lPid)
                        {
                            iTmpTeamMode = TeamMode.Left;
                        }
                    }
                    else
                    {
                        pkLeftUser = new PKUserInfo();
                    }

                    // The team mode is Left or Right only when this room's owner is the first
                    // member on that side. If the owner heads both teams, Right wins because it is
                    // checked last.
                    if (tInfo.tRightTeam.vMemberInfo.Count > 0)
                    {
                        pkRightUser = tInfo.tRightTeam.vMemberInfo[0];
                        if (tInfo.tRightTeam.vMemberInfo[0].lPid == lPid)
                        {
                            iTmpTeamMode = TeamMode.Right;
                        }
                    }
                    else
                    {
                        pkRightUser = new PKUserInfo();
                    }

                    // The mode is written once at the end, so bindings never see a value between
                    // the two checks.
                    iTeamMode = iTmpTeamMode;
                }

            }
        }
    }

}
