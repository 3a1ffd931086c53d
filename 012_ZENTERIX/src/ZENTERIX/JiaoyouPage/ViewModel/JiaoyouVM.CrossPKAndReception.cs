/*
 * Holds the cross-room PK, reception-seat order tracking, seat hover card and meeting request
 * parts of the room view model. Network calls build a packet, send it through NetService and
 * handle the reply in an OnCallRsp callback that decodes it with WupHelper, while push handlers
 * decode raw bytes the same way; cross-room PK data comes by both routes and meets in
 * DoMultiPkPanelInfo. Seat updates from UpdateBossSeatState and UpdateMyReceptionState drive
 * bBossSeatHasUser and iMySeatType, whose setters reset the order counters. A one-second timer and
 * purchase pushes then advance iOrderTickTime, iOrderState and the counts, each of which rebuilds
 * sBossSeatStateNotice, and two dispatcher timers delay opening and closing the seat hover popup.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.Module;
using Zenterix.JiaoyouPage.Module.Apply;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using Timer = System.Timers.Timer;
using Wup;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public partial class JiaoyouVM : ViewModelBase
    {
        /// <summary>
        /// Asks the server to add iTime seconds of virtual-image PK time for the current room
        /// (m_lPid) on behalf of the current user. The reply is only logged, and a non-empty server
        /// message is shown as a toast through sToastMessage. Exceptions thrown while building or
        /// sending the request are swallowed, so a failure leaves no trace.
        /// </summary>
        private void DoAddVirtualImagePKTime(int iTime)
        {
            try
            {
                LogHelper.LogInfo("req add virtual image pk time");
                var reqPack = new AddMFVirtualPKDurationReq();
                reqPack.tId = FXService.Instance.UserId(false);
                reqPack.lPid = this.m_lPid;
                reqPack.iSecond = iTime;
                var req = new TafReq();
                req.reqPack = reqPack.MakeupPacket<AddMFVirtualPKDurationReq>("mfui", "addMFVirtualPKTime");
                req.OnCallRsp = delegate (TafRsp obj)
                {
                    // A null decode result is logged with the transport codes; a non-null reply is
                    // logged with its message, which falls back to an empty string when absent.
                    AddMFVirtualPKDurationRsp AddMFVirtualPKDurationRsp = WupHelper.PacketToResp<AddMFVirtualPKDurationRsp>(obj.rspPack);
                    if (AddMFVirtualPKDurationRsp == null)
                    {
                        LogHelper.LogInfo(string.Format("receive add virtual image pk time rsp is null!  return code: {0}, isuccess:{1},", obj.retCode, obj.iSuccess));
                    }
                    else
                    {
                        var sMessage = "";
                        if (!string.IsNullOrEmpty(AddMFVirtualPKDurationRsp.sMessage))
                        {
                            sMessage = AddMFVirtualPKDurationRsp.sMessage;
                        }

                        LogHelper.LogInfo(string.Format("receive add virtual image pk time rsp  return code: {0}, isuccess:{1}, smg:{2}", obj.retCode, obj.iSuccess, sMessage));

                        // Only a non-empty message replaces the toast, so a silent success leaves
                        // any current toast untouched.
                        if (!string.IsNullOrEmpty(AddMFVirtualPKDurationRsp.sMessage))
                        {
                            sToastMessage = AddMFVirtualPKDurationRsp.sMessage;
                        }
                    }
                };
                NetService.Instance.Req(req);
            }
            catch { }
        }
        /// <summary>
        /// Records which side of the cross-room PK this room is on; DoMultiPkPanelInfo sets it from
        /// the first member of each team and ResetStrideAcrossRoomPkVm sets it back to None.
        /// </summary>
        public TeamMode iTeamMode
        {
            get { return _iTeamMode; }
            set
            {
                Set(nameof(iTeamMode), ref _iTeamMode, value);
            }
        }
        /// <summary>
        /// First member of the left team, or a blank PKUserInfo when that team is empty or no PK is
        /// running.
        /// </summary>
        public ZENTERIX.PKUserInfo PkLeftUser
        {
            get { return _pkLeftUser; }
            set
            {
                Set(nameof(PkLeftUser), ref _pkLeftUser, value);
            }
        }
        public ZENTERIX.PKUserInfo PkRightUser
        {
            get { return _pkRightUser; }
            set
            {
                Set(nameof(PkRightUser), ref _pkRightUser, value);
            }
        }
        /// <summary>
        /// Handles the pushed cross-room PK panel notice: the bytes are decoded into the same
        /// MultiPKPanelInfo type that the pull request in GetStrideAcrossRoomPKState receives, so
        /// both routes update the view through DoMultiPkPanelInfo. An undecodable push is logged
        /// and ignored.
        /// </summary>
        private void MultiPKMemberInfoNoticePushEvent(List<byte> bytes)
        {
            try
            {
                LogHelper.LogInfo("kSecPackMultiPKMemberInfoNotice arrive");
                MultiPKPanelInfo MultiPKMemberInfoNotice = WupHelper.ByteToResp<MultiPKPanelInfo>(bytes.ToArray());
                if (MultiPKMemberInfoNotice == null)
                {
                    LogHelper.LogError("MultiPKMemberInfoNoticePushEvent is null");
                    return;
                }
                DoMultiPkPanelInfo(MultiPKMemberInfoNotice);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// Pulls the current cross-room PK panel for this room. The callback keeps the request
        /// object, so it can tell whether the room changed while the call was pending.
        /// </summary>
        private void GetStrideAcrossRoomPKState()
        {
            //跨房PK 
            GetMultiPKPanelInfoReq req;
            try
            {
                req = new GetMultiPKPanelInfoReq();
                req.tId = FXService.Instance.UserId(true);
                req.lPid = this.m_lPid;
                var taf = new TafReq();
                taf.reqPack = req.MakeupPacket<GetMultiPKPanelInfoReq>("revenueui", "getMultiPKPanelInfo");
                taf.OnCallRsp = (obj) =>
                {
                    try
                    {
                        // A transport failure leaves the current PK state as it is; only a decoded
                        // reply with a non-zero retCode clears it.
                        if (obj.iSuccess != 0)
                        {
                            LogHelper.LogError($"GetStrideAcrossRoomPKState obj.iSuccess = {obj.iSuccess}");
                            return;
                        }

                        // Drops a stale reply: if the view model moved to another room (m_lPid
                        // changed) after sending, applying this panel would show another room's
                        // PK.
                        if (this.m_lPid != req.lPid)
                        {
                            LogHelper.LogError($"m_lPid != req.lPid");
                            return;
                        }
                        GetMultiPKPanelInfoRsp rsp = WupHelper.PacketToResp<GetMultiPKPanelInfoRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            LogHelper.LogError($"获取PK状态为空, RetCode is {obj.retCode}");
                            return;
                        }
                        LogHelper.LogInfo($"corss pk info: obj.retCode={obj.retCode}");
                        // retCode 0 means a panel was returned; any other code is treated as no PK
                        // and resets the PK fields to their blank state.
                        if (obj.retCode == 0)
                        {
                            DoMultiPkPanelInfo(rsp.tInfo);
                        }
                        else
                        {
                            //close stride across room pk ui
                            ResetStrideAcrossRoomPkVm();
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                };
                NetService.Instance.Req(taf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                return;
            }
        }
        /// <summary>
        /// Applies a PK panel to the bound properties. Status 0 resets everything; any other status
        /// shows the first member of each team and works out our side by matching that member's
        /// lPid against m_lPid. For example, left first lPid 100, right first lPid 200 and m_lPid
        /// 200 give TeamMode.Right; if neither matches the result is None. The right side is
        /// checked last, so it wins if both match.
        /// </summary>
        private void DoMultiPkPanelInfo(MultiPKPanelInfo tInfo)
        {
            try
            {
                if (tInfo == null)
                {
                    LogHelper.LogError("DoMultiPkPanelInfo tInfo == null");
                    return;
                }
                LogHelper.LogInfo($"tInfo.iPKStatus = {tInfo.iPKStatus}");
                if (tInfo.iPKStatus == 0)
                {
                    ResetStrideAcrossRoomPkVm();
                }
                else
                {
                    // The mode is worked out in a local and assigned once at the end, so iTeamMode
                    // changes a single time per panel.
                    var tempTeamMode = TeamMode.None;
                    if (tInfo.tLeftTeam.vMemberInfo.Count > 0)
                    {
                        PkLeftUser = tInfo.tLeftTeam.vMemberInfo[0];
                        if (tInfo.tLeftTeam.vMemberInfo[0].lPid == this.m_lPid)
                        {
                            tempTeamMode = TeamMode.Left;
                        }
                    }
                    else
                    {
                        // An empty team gets a blank PKUserInfo instead of null, the same
                        // placeholder the reset uses.
                        PkLeftUser = new PKUserInfo();
                    }
                    if (tInfo.tRightTeam.vMemberInfo.Count > 0)
                    {
                        PkRightUser = tInfo.tRightTeam.vMemberInfo[0];
                        if (tInfo.tRightTeam.vMemberInfo[0].lPid == this.m_lPid)
                        {
                            tempTeamMode = TeamMode.Right;
                        }
                    }
                    else
                    {
                        PkRightUser = new PKUserInfo();
                    }
                    LogHelper.LogInfo($"iTeamMode = {tempTeamMode}");
                    iTeamMode = tempTeamMode;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// Clears the cross-room PK view: no team side and blank user objects for both sides. Used
        /// on status 0, on a non-zero retCode from the pull request, and wherever else it is
        /// called.
        /// </summary>
        private void ResetStrideAcrossRoomPkVm()
        {
            this.iTeamMode = TeamMode.None;
            this.PkRightUser = new PKUserInfo();
            this.PkLeftUser = new PKUserInfo();
        }
        /// <summary>
        /// Exposes the current room id m_lPid to callers outside the view model.
        /// </summary>
        public long GetCurLPid()
        {
            return m_lPid;
        }
        #region 接待数据订单
        /// <summary>
        /// Elapsed seconds of the current order phase. Setting it also rebuilds
        /// sBossSeatStateNotice from the current _iOrderState, and it writes the backing field
        /// directly and not through Set. The other order setters assign it to itself just to
        /// refresh the notice text.
        /// </summary>
        public int iOrderTickTime
        {
            get { return _iOrderTickTime; }
            set
            {
                _iOrderTickTime = value;

                TimeSpan span = TimeSpan.FromSeconds(value);
                // Hours appear only when non-zero: 3725 seconds give 1:02:05, while 65 seconds
                // give 01:05. TimeSpan.Hours wraps at a day, so 90000 seconds show 1:00:00.
                string timeString = span.Hours > 0 ? $"{span.Hours}:{span.Minutes:D2}:{span.Seconds:D2}" : $"{span.Minutes:D2}:{span.Seconds:D2}";
                string noticeString = "";
                switch (this._iOrderState)
                {
                    case OrderState.Empty:
                        noticeString = "已空 " + timeString;
                        break;
                    case OrderState.ToSeatWaitForOrder:
                        noticeString = "上麦-派单 " + timeString;
                        break;
                    case OrderState.SeatInOrdering:
                        noticeString = "派单-下单 " + timeString;
                        break;
                    // The Ordering text ignores the timer and shows buyer count and total price
                    // with two decimals (culture formatting from N2); for example 3 buyers and
                    // 123.4 give 3 people and 123.40.
                    case OrderState.Ordering:
                        noticeString = $"已下单 {_iOrderUserCount}人共{_iOrderPriceCount:N2}元" ;
                        break;
                    // Any other state, including states outside these four, sets the notice to an
                    // empty string.
                    default:break;
                }
                this.sBossSeatStateNotice = noticeString;
                
            }
        }
        public string sBossSeatStateNotice
        {
            get { return _sBossSeatStateNotice; }
            set
            {
                Set(nameof(sBossSeatStateNotice), ref _sBossSeatStateNotice, value);
            }
        }
        /// <summary>
        /// After storing the new state, re-assigns the tick time to itself so the notice switches
        /// to the new state's text right away. The order matters: the notice reads _iOrderState, so
        /// Set must run first.
        /// </summary>
        public OrderState iOrderState
        {
            get { return _iOrderState; }
            set
            {
                Set(nameof(iOrderState), ref _iOrderState, value);
                iOrderTickTime = iOrderTickTime;
            }
        }
        /// <summary>
        /// Like iOrderState, refreshes the notice after storing the count, so the Ordering text
        /// picks up the new number.
        /// </summary>
        public int iOrderUserCount
        {
            get { return _iOrderUserCount; }
            set 
            { 
                Set(nameof(iOrderUserCount), ref _iOrderUserCount, value); 
                iOrderTickTime = iOrderTickTime;
            }
        }
        /// <summary>
        /// Holds the total already converted to currency units (callers divide the server value by
        /// 100); it refreshes the notice like the count.
        /// </summary>
        public float iOrderPriceCount
        {
            get { return _iOrderPriceCount; }
            set 
            { 
                Set(nameof(iOrderPriceCount), ref _iOrderPriceCount, value); 
                iOrderTickTime = iOrderTickTime;
            }
        }
        #endregion

        #region 接待顾问数据
        /// <summary>
        /// Summary of the current reception session's results, filled by ShowReceptionWindow's
        /// reply and replaced with an empty ReceptionistData on full reset.
        /// </summary>
        public ReceptionistData ReceptionServiceData
        {
            get { return _receptionServiceData; }
            set
            {
                Set(nameof(ReceptionServiceData), ref _receptionServiceData, value);
            }
        }
        public bool bShowApplyList
        {
            get { return _bShowApplyList; }
            set
            {
                Set(nameof(bShowApplyList), ref _bShowApplyList, value);
            }
        }
        /// <summary>
        /// Our own seat role. A change to the same value does nothing. Any real change zeroes the
        /// tick time, and leaving the reception seat also clears our order data and stops the
        /// timer; that reset runs before Set, while the old role is still stored. After storing, it
        /// toggles the reception data box, grants reception management only to a reception seat in
        /// a TYPE_ODRoom room, and hides the apply window when we are not seated and hold neither
        /// management right.
        /// </summary>
        public MFSeatType iMySeatType
        {
            get => _iMySeatType;
            set
            {
                if (value == _iMySeatType) return;

                iOrderTickTime = 0;
                if (value != MFSeatType.MFSeat_RECEPTION)
                {
                    _resetMyReceptionData();
                }
                Set(nameof(iMySeatType), ref _iMySeatType, value);

                SetAcReceptionCtrlVisible(_iMySeatType == MFSeatType.MFSeat_RECEPTION);
                // 派单馆/派单房 顾问才有权限查看申请
                if (value == MFSeatType.MFSeat_RECEPTION && this.eRoomType == RoomType.TYPE_ODRoom)
                {
                    this.bHasReceptionMgr = true;
                }
                else
                {
                    this.bHasReceptionMgr = false;
                }

                // bHasReceptionMgr has just been updated above, so this check sees the new right;
                // the hide is posted to the UI thread because the setter may run on another
                // thread.
                if (this.eSeatMode != SeatMode.Mode_Seating && !bHasMgrAction && !bHasReceptionMgr)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        ApplyWindow.g_ApplyWnd?.Hide();
                    });
                }
            }
        }
        /// <summary>
        /// Reception management right. Only a false to true change requests the apply-master-seat
        /// privilege, and that happens before the field is stored. bHasMgrOrReception is recomputed
        /// on every assignment as this right OR bHasMgrAction.
        /// </summary>
        public bool bHasReceptionMgr
        {
            get { return this._bHasReceptionMgr; }
            set
            {
                if (this._bHasReceptionMgr != value)
                {
                    if (value)
                    {
                        this.GetApplyMasterSeatPrivilege();
                    }
                }
                this.Set(nameof(this.bHasReceptionMgr), ref this._bHasReceptionMgr, value);
                this.bHasMgrOrReception = (value || this.bHasMgrAction);
            }
        }
        public OfferSeatInvitationNotice offerSeatInvitationNotice
        {
            get { return _offerSeatInvitationNotice; }
            set
            {
                Set(nameof(offerSeatInvitationNotice), ref _offerSeatInvitationNotice, value);
            }
        }

        /// <summary>
        /// Whether the boss seat is occupied. The XOR check returns when the value is unchanged, so
        /// the counters reset only on a real change. Occupied moves the order state to
        /// ToSeatWaitForOrder and vacated moves it to Empty; tick, count and price go back to zero
        /// either way.
        /// </summary>
        public bool bBossSeatHasUser
        {
            get => _bBoosSeatHasUser;
            set
            {
                if (!(value ^ _bBoosSeatHasUser)) return;

                iOrderTickTime = 0;
                iOrderUserCount = 0;
                iOrderPriceCount = 0.0f;
                // Past the early return the value always differs from the stored field, so this
                // branch is taken exactly when the seat becomes occupied.
                if (value && value != _bBoosSeatHasUser)
                {
                    this.iOrderState = OrderState.ToSeatWaitForOrder;
                }
                else if (!value)
                {
                    this.iOrderState = OrderState.Empty;
                }
                Set(nameof(bBossSeatHasUser), ref _bBoosSeatHasUser, value);
            }
        }

        /// <summary>
        /// Creates the order tick timer and makes every Elapsed event add one second to
        /// iOrderTickTime. No interval is set here: UpdateMyReceptionState sets 1000 ms before
        /// starting it. System.Timers.Timer raises Elapsed on a thread-pool thread, so the notice
        /// update runs off the UI thread.
        /// </summary>
        private void InitOrderTickTimer()
        {
            tm = new Timer();
            tm.Elapsed += (e, s) => 
            {
                this.iOrderTickTime += 1;
            };
        }

        /// <summary>
        /// Clears only our own order tracking when we leave the reception seat. The state falls
        /// back to what the boss seat shows instead of always Empty, and the notice is cleared
        /// before the tick reset rebuilds it for that state.
        /// </summary>
        private void _resetMyReceptionData()
        {
            iOrderPriceCount = 0.0f;
            iOrderUserCount = 0;
            iOrderState = bBossSeatHasUser ? OrderState.ToSeatWaitForOrder : OrderState.Empty;
            sBossSeatStateNotice = "";
            iOrderTickTime = 0;
            tm?.Stop();
        }
        /// <summary>
        /// Full reset of every reception field. Setting bBossSeatHasUser and iMySeatType first lets
        /// their setters do their own resets on a real change; the explicit assignments after them
        /// cover the case where those values were already false and None and the setters returned
        /// early.
        /// </summary>
        private void _resetReceptionVmData()
        {
            bBossSeatHasUser = false;
            iMySeatType = MFSeatType.MFSeat_None;

            iOrderPriceCount = 0.0f;
            iOrderUserCount = 0;
            iOrderState = OrderState.Empty;
            sBossSeatStateNotice = "";
            iOrderTickTime = 0;

            tm?.Stop();

            this._iMeOnSeatTime = 0;
            this.ReceptionServiceData = new ReceptionistData();
            this.HideReceptionResultWnd();
        }

        /// <summary>
        /// The boss seat counts as occupied only in a TYPE_ODRoom room; in any other room type it
        /// always reads as empty.
        /// </summary>
        public void UpdateBossSeatState(StatItem item)
        {
            this.bBossSeatHasUser = item.bIsHas && IsPeiwanJiaoyou(this.eRoomType);
        }
       
        private bool IsPeiwanJiaoyou(RoomType eType)
        {
            return eType == RoomType.TYPE_ODRoom;
        }

        /// <summary>
        /// Works out our own seat role from a reception seat update. The seat is ours only when it
        /// is occupied, its uid is the logged-in user's and sDeviceId equals m_sJYGuid, so the same
        /// account on another device counts as another receptionist. Every branch compares against
        /// the previous role and applies the new one only at the end.
        /// </summary>
        public void UpdateMyReceptionState(StatItem item, string sDeviceId)
        {
            try
            {
                // Reception seats exist only in TYPE_ODRoom rooms; elsewhere the role is forced to
                // None and the timer logic below is skipped.
                if (!IsPeiwanJiaoyou(this.eRoomType))
                {
                    this.iMySeatType = MFSeatType.MFSeat_None;
                    return;
                }

                var bIsOtherReception = false;

                var type = MFSeatType.MFSeat_None;
                if (item.bIsHas && item.lUid == FXService.Instance.lUid && sDeviceId == m_sJYGuid)
                {
                    type = MFSeatType.MFSeat_RECEPTION;
                    // The on-seat time is kept so that ShowReceptionWindow can later ask for
                    // results covering this session.
                    _iMeOnSeatTime = item.iMeOnSeatTm;
                }
                else if (item.bIsHas)
                {
                    bIsOtherReception = true; //别的顾问在坐
                }


                if (type == MFSeatType.MFSeat_RECEPTION) 
                {
                    // The timer restarts from zero only when it is not already running, so
                    // repeated updates while we stay seated do not reset the elapsed time.
                    if (tm != null && !tm.Enabled)
                    {
                        tm.Interval = 1000;
                        this.iOrderTickTime = 0;
                        tm.Start();
                    }

                    // The previous role is still stored here, so a result window from an earlier
                    // session is hidden only when we newly take the seat.
                    if (type != this.iMySeatType)
                    {
                        this.HideReceptionResultWnd();
                    }
                }
                else
                {
                    if (tm != null && tm.Enabled)
                    {
                        tm?.Stop();
                    }

                    // We held the reception seat and lost it while still logged in: fetch and show
                    // the session results, send DispatchOrderCommand(false) and reset the
                    // order-pairing view.
                    if ((this.iMySeatType == MFSeatType.MFSeat_RECEPTION) && (type != this.iMySeatType) && FXService.Instance.bLogined)
                    {  //如果下坐的是本人
                        ShowReceptionWindow();
                        this.DispatchOrderCommand(false);
                        ResetOrderParingVm();
                    }
                    else if (bIsOtherReception)
                    {
                        HideReceptionResultWnd();
                    }
                    else if (!FXService.Instance.bLogined)
                    {
                        HideReceptionResultWnd();
                        DispatchOrderCommand(false);
                        ResetOrderParingVm();
                    }
                }
                // Assigning through the property runs the iMySeatType setter, which resets our
                // order data and permissions when the role changed.
                iMySeatType = type;
            }
            catch (Exception e) { LogHelper.LogError("异常:" + e.Message); }
        }

        /// <summary>
        /// Posts a message bus notice that shows or hides the reception data extra box; box type 5
        /// and the name are passed through unchanged.
        /// </summary>
        private void SetAcReceptionCtrlVisible(bool bShow)
        {
            try
            {
                MsgService.PostMsg(new ShowExtraBoxNotice() 
                {
                    ShouldShow = bShow,
                    ExtraBoxType = 5L,
                    ExtraName = "接待数据"
                }, default(MsgBusCrossMode));
            }
            catch (Exception e) { LogHelper.LogError("异常:" + e.Message); }
        }

        /// <summary>
        /// Creates the result window once, owned by the main window, and reuses it on later calls.
        /// The work is posted to the UI thread because callers include network callbacks.
        /// </summary>
        private void _createAndShowReceptionResultWnd()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (_receptionResultWnd==null)
                    {
                        _receptionResultWnd = new ReceptionResultWnd();
                        _receptionResultWnd.Owner = FXService.Instance.GetMainWnd();
                    }
                    _receptionResultWnd?.Show();
                }
                catch (Exception e) { LogHelper.LogError("异常:" + e.Message); }
            });
        }

        /// <summary>
        /// Hides the result window on the UI thread if it has been created and is visible; it is
        /// hidden, not closed, so _createAndShowReceptionResultWnd can show the same instance
        /// again.
        /// </summary>
        private void HideReceptionResultWnd()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                if (_receptionResultWnd!= null && _receptionResultWnd.IsVisible)
                {
                    _receptionResultWnd?.Hide();
                }
            });
        }

        /// <summary>
        /// If the invite window exists and is visible, calls its OutRoom on the UI thread.
        /// </summary>
        private void HideInviteWnd()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                if (InviteWindow.Instance != null && InviteWindow.Instance.IsVisible)
                {
                    InviteWindow.Instance.OutRoom();
                }
            });
        }

        /// <summary>
        /// Fetches our reception results for the session that started at _iMeOnSeatTime, then shows
        /// them in the result window. The window opens only if the reply decodes, a room is set and
        /// a user is still logged in; otherwise it is hidden or left alone.
        /// </summary>
        public void ShowReceptionWindow()
        {
            try
            {
                var req = new GetReceptionistDataByTimeReq();
                req.tId = FXService.Instance.UserId(false);
                req.lOfferSeatTime = this._iMeOnSeatTime;
                var taf = new TafReq();
                taf.reqPack = req.MakeupPacket("accompanyui", "getReceptionistDataByTime");
                taf.OnCallRsp = (obj) =>
                {
                    if (obj.iSuccess != 0)
                    {
                        return;
                    }

                    // A zero room id means we have left the room by the time the reply arrives, so
                    // the results are logged and dropped.
                    if (this.m_lPid == 0)
                    {
                        LogHelper.LogError($" 请求接待数据，lPid=0!!!! iRetCode={obj.retCode}。");
                        return;
                    }

                    var rsp = obj.rspPack.PacketToResp<GetReceptionistDataByTimeRsp>();
                    if (rsp == null)
                    {
                        LogHelper.LogError($" 请求接待数据，回包为NULL，iRetCode={obj.retCode}。");
                        return;
                    }
                    // The server worth is divided by 100, so 12345 becomes 123.45 in the displayed
                    // data.
                    this.ReceptionServiceData = new ReceptionistData
                    {
                        iReceptionCustomerNum = rsp.iReceptionCustomerNum,
                        iReceptionWorth = rsp.iReceptionWorth / 100.0f,
                        iReceptionOrderNum = rsp.iReceptionOrderNum,
                        dEvaluteScore = rsp.dEvaluteScore,
                        iPurchaseCustomerNum = rsp.iPurchaseCustomerNum
                    };
                    // The data is stored before this check, but the window is not shown after a
                    // logout or with a zero uid.
                    if (FXService.Instance.lUid == 0 || !FXService.Instance.bLogined)
                    {
                        this.HideReceptionResultWnd();
                        return;
                    }
                    this._createAndShowReceptionResultWnd();
                };
                NetService.Instance.Req(taf);
            }
            catch (Exception e) { LogHelper.LogError("异常:" + e.Message); }
        }
        /// <summary>
        /// Handles a dispatch order push. As the receptionist, an occupied boss seat in Empty or
        /// ToSeatWaitForOrder advances to SeatInOrdering, while SeatInOrdering and Ordering stay as
        /// they are; an empty boss seat forces Empty. The state changes before the push is decoded,
        /// and the decoded notice is then passed to HandleAccompanyRoomDispatchOrderNotice and
        /// logged with its invitation id, empty when there is no invitation.
        /// </summary>
        private void OrderNoticePushEvent(List<byte> bytes)
        {
            try
            {
                if (this.iMySeatType == MFSeatType.MFSeat_RECEPTION)
                {
                    if (this._bBoosSeatHasUser)
                    {
                        if (this.iOrderState == OrderState.Empty || this.iOrderState == OrderState.ToSeatWaitForOrder)
                        {
                            iOrderState = OrderState.SeatInOrdering;
                        }
                    }
                    else
                    {
                        this.iOrderState = OrderState.Empty;
                    }
                }
                var push = WupHelper.ByteToResp<AccompanyRoomDispatchOrderNotice>(bytes.ToArray());
                HandleAccompanyRoomDispatchOrderNotice(push);

                string id = "";
                if (push.tInvitation != null)
                {
                    id = push.tInvitation.sInvitationId;
                }
                LogHelper.LogInfo($"recv dispatch order notice, iStop:{push.iStop}, iversion:{push.iVersion}, id:{id}");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Handles a purchase info push: the buyer count and the worth divided by 100 go straight
        /// into the order counters, with no check of our seat role. The state becomes Ordering if
        /// the boss seat is occupied, otherwise Empty, which turns the notice into the count and
        /// price text.
        /// </summary>
        private void PurchaseInfoNoticePushEvent(List<byte> bytes)
        {
            try
            {
                var push = WupHelper.ByteToResp<AccompanyCustomerPurchaseInfoNotice>(bytes.ToArray());
                if (push != null)
                {
                    this.iOrderUserCount = push.iPurchaseMasterNum;
                    this.iOrderPriceCount = push.iPurchaseWorth / 100.0f;
                    if (this._bBoosSeatHasUser)
                    {
                        iOrderState = OrderState.Ordering;
                    }
                    else
                    {
                        this.iOrderState = OrderState.Empty;
                    }
                }
            }
            catch (Exception e) { LogHelper.LogError("异常: "+e.Message); }
        }
        #endregion

        #region 详细卡片
        /// <summary>
        /// Creates the hover timers on the UI thread, since a DispatcherTimer belongs to the
        /// dispatcher of the thread that creates it and raises Tick there. Opening waits 300 ms and
        /// closing waits 100 ms, so brief passes over a seat do not flash the popup.
        /// </summary>
        void InitHoverPopUpTimer()
        {
            Helper.InvokeOnUIAsync(() => 
            {
                _delayHoverSeatTimer = new DispatcherTimer()
                {
                    Interval = new TimeSpan(0, 0, 0, 0, 300)
                };
                _delayLeaveSeatTimer = new DispatcherTimer()
                {
                    Interval = new TimeSpan(0, 0, 0, 0, 100)
                };
                _delayHoverSeatTimer.Tick += DelayHoverSeatTimerOnTick;
                _delayLeaveSeatTimer.Tick += DelayLeaveSeatTimerOnTick;
            });

        }

        /// <summary>
        /// One-shot close: the timer stops itself first so the popup is closed once per leave.
        /// </summary>
        private void DelayLeaveSeatTimerOnTick(object sender, EventArgs e)
        {
            _delayLeaveSeatTimer.Stop();
            if (this.seatHoverPopup != null)
            {
                this.seatHoverPopup.IsOpen = false;
            }
        }

        /// <summary>
        /// One-shot open: stops itself, then opens the popup that ShowHoverPopUp placed over the
        /// hovered seat.
        /// </summary>
        private void DelayHoverSeatTimerOnTick(object sender, EventArgs e)
        {
            _delayHoverSeatTimer.Stop();
            if (this.seatHoverPopup != null)
            {
                this.seatHoverPopup.IsOpen = true;
            }
        }

        /// <summary>
        /// Stopping a running timer before Start restarts the full 300 ms wait, so moving between
        /// seats delays the open again.
        /// </summary>
        public void HoverTimerStart()
        {
            if (_delayHoverSeatTimer.IsEnabled)
            {
                _delayHoverSeatTimer.Stop();
            }
            _delayHoverSeatTimer.Start();
        }

        /// <summary>
        /// Cancels a pending open and starts the close delay; the popup closes 100 ms later unless
        /// LeaveTimerStop cancels it.
        /// </summary>
        public void HoverTimerStop()
        {
            if (_delayHoverSeatTimer.IsEnabled)
            {
                _delayHoverSeatTimer.Stop();
            }
            this.LeaveTimerStart();

        }

        private void LeaveTimerStart()
        {
            if (_delayLeaveSeatTimer.IsEnabled)
            {
                _delayLeaveSeatTimer.Stop();
            }
            _delayLeaveSeatTimer.Start();
        }

        /// <summary>
        /// Cancels a pending close, keeping the popup open if hover comes back within the 100 ms
        /// window.
        /// </summary>
        public void LeaveTimerStop()
        {
            if (_delayLeaveSeatTimer.IsEnabled)
            {
                _delayLeaveSeatTimer.Stop();
            }
        }

        /// <summary>
        /// Reuses one popup for all seats: it is created lazily, then moved onto the target button
        /// with a larger offset for radio rooms (80 instead of 50), refilled with the seat item and
        /// opened after the hover delay.
        /// </summary>
        public void ShowHoverPopUp(Button targetCtrl, StatItem item, bool bIsRadioRoom = false)
        {
            if (this.seatHoverPopup == null)
            {
                this.seatHoverPopup = new MeetingSeatHoverPopup();
            }
            this.seatHoverPopup.VerticalOffset = bIsRadioRoom ? 80 : 50;
            this.seatHoverPopup.PlacementTarget = targetCtrl;
            this.seatHoverPopup.UpdateSeatInfo(item);
            this.HoverTimerStart();
        }
        #endregion

        /// <summary>
        /// Fetches the meeting state for presenter pid and applies it: HandleMeetingStat first,
        /// then a line type check, then either the video or the audio stream path.
        /// </summary>
        private void FetchMeetingState(long pid)
        {
            try
            {
                var req = new GetMeetingStatByUidReq();
                req.tId = FXService.Instance.UserId(false);
                req.lUid = pid;
                var taf = new TafReq();
                taf.reqPack = req.MakeupPacket<GetMeetingStatByUidReq>("mfui", "getMeetingStatByPresenterUid");
                taf.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj.iSuccess == 0)
                        {
                            LogHelper.LogInfo($"OnCallRsp obj.iSuccess={obj.iSuccess}");
                            GetMeetingStatByUidRsp rsp = WupHelper.PacketToResp<GetMeetingStatByUidRsp>(obj.rspPack);
                            if (rsp != null)
                            {
                                LogHelper.LogInfo($"iModeV2={rsp.tStat.tStat.iModeV2}");
                                HandleMeetingStat(rsp.tStat);
                                var newLineType = this.GetLineType(rsp.tStat);
                                // On a change of line type the new type is remembered, and video
                                // is stopped when the room is not in video mode.
                                if (!this._oldLineType.Equals(newLineType))
                                {
                                    LogHelper.LogInfo($"IsVideoMode:{this.bIsVideoMode},lineType Changed, {this._oldLineType} to {newLineType} !!");
                                    this._oldLineType = newLineType;
                                    if (!this.bIsVideoMode)
                                    {
                                        this.StopVideo();
                                    }
                                }

                                // Video mode or a CDN line takes the video stream path; any other
                                // case handles audio only.
                                if (this.bIsVideoMode || (newLineType == PlayLineType.LINE_CDN))
                                {
                                    HandleMeeetingVideoStream(rsp.tStat, newLineType);
                                }
                                else
                                {
                                    HandleMeetingAudioStream(rsp.tStat);
                                }
                            }
                            else
                            {
                                LogHelper.LogError($"OnCallRsp rsp == null");
                            }
                        }
                        else
                        {
                            LogHelper.LogError($"OnCallRsp obj.iSuccess={obj.iSuccess}");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError($"OnCallRsp msg={ex.Message}");
                    }
                };
                NetService.Instance.Req(taf);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fetches the room announcement once. _bObtainAnnouncement is set only after a reply
        /// decodes, so a failed or empty call lets the next call try again.
        /// </summary>
        private void FetchAnnouncement(long pid)
        {
            try
            {
                if (this._bObtainAnnouncement)
                {
                    return;
                }
                var req = new GetMakeFriendsAnnouncementReq();
                req.tId = FXService.Instance.UserId(false);
                req.lUid = pid;
                var taf = new TafReq();
                taf.reqPack = req.MakeupPacket<GetMakeFriendsAnnouncementReq>("mfui", "getMakeFriendsAnnouncement");
                taf.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj.iSuccess == 0)
                        {
                            LogHelper.LogInfo($"OnCallRsp obj.iSuccess={obj.iSuccess}");
                            GetMakeFriendsAnnouncementRsp rsp = WupHelper.PacketToResp<GetMakeFriendsAnnouncementRsp>(obj.rspPack);
                            if (rsp != null)
                            {
                                this.sAnnouncement = rsp.sAnnouncement;
                                this._bObtainAnnouncement = true;
                            }
                        }
                        else
                        {
                            LogHelper.LogError($"OnCallRsp obj.iSuccess={obj.iSuccess}");
                        }
                    }
                    catch
                    {
                    }
                };
                NetService.Instance.Req(taf);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Sends a meeting user action for lUid. Seat application actions also carry m_sJYGuid
        /// under guidpc, the same device id that UpdateMyReceptionState compares against. iPos is
        /// sent only when positive, so the default -1 and 0 leave the request's own value. The
        /// action travels in reqContext so that the callback knows which action it is answering.
        /// </summary>
        public void FetchMeetingActionReq(ELiveMeetingAction eAction, long lUid, int iPos = -1)
        {
            try
            {
                var req = new MeetingActionReq();
                req.tId = FXService.Instance.UserId(true);
                req.lUid = lUid;
                req.iAction = (int)eAction;
                switch (eAction)
                {
                    case ELiveMeetingAction.LIVEMEETING_APPLY_SEAT:
                    case ELiveMeetingAction.LIVEMEETING_APPLY_CUSTOMER_SEAT:
                    case ELiveMeetingAction.LIVEMEETING_APPLY_GUARD_SEAT:
                    case ELiveMeetingAction.LIVEMEETING_APPLY_HIGHGUARD_SEAT:
                    case ELiveMeetingAction.LIVEMEETING_OFFER_CUSTOMER_SEAT_DERECT:
                        req.mpContext = new Dictionary<string, string>();
                        req.mpContext["guidpc"] = m_sJYGuid;
                        break;
                }
                req.lSessionId = m_lSessionId; // 设置ksid
                if (iPos > 0)
                {
                    req.iPos = iPos;
                }
                var taf = new TafReq();
                taf.reqContext = (int)eAction;
                taf.eReqMode = ReqMode.ReqMode_SendOnly;
                taf.reqPack = req.MakeupPacket<MeetingActionReq>("mfui", "meetingUserAction");
                taf.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj.iSuccess == 0)
                        {
                            MeetingActionRsp rsp = WupHelper.PacketToResp<MeetingActionRsp>(obj.rspPack);
                            if (string.IsNullOrEmpty(rsp.sMessage)) rsp.sMessage = "";
                            LogHelper.LogInfo($"ELiveMeetingAction={obj.reqContext}, retCode={obj.retCode}, msg={rsp.sMessage}");

                            if (obj.reqContext != null)
                            {
                                int iReuestAction = 0;
                                // reqContext holds the boxed action number, and parsing its text
                                // gives the int back; anything unparsable becomes 0.
                                int.TryParse(obj.reqContext.ToString(), out iReuestAction);
                                switch (iReuestAction)
                                {
                                    // Seat hold heartbeats and call stat reports never show a
                                    // toast; other actions show the server message, or a local
                                    // text for a cancelled application when the server sends none
                                    // and the user is logged in.
                                    case (int)ELiveMeetingAction.LIVEMEETING_APPLY_SEAT_HOLD:
                                    case (int)ELiveMeetingAction.LIVEMEETING_REPORT_CALL_STAT: break;
                                    default:
                                        if (!string.IsNullOrEmpty(rsp.sMessage))
                                        {
                                            sToastMessage = rsp.sMessage;
                                        }
                                        else
                                        {
                                            if (iReuestAction == (int)ELiveMeetingAction.LIVEMEETING_CANCEL_APPLY &&
                                              FXService.Instance.bLogined)
                                            {
                                                sToastMessage = "已取消申请";
                                            }
                                        }
                                        break;
                                }

                                // In a room, return code 913 on a seat hold heartbeat is counted.
                                // The counter is cleared here only when it reaches three, so three
                                // such replies post one EnterWatch for this room and start the
                                // count again.
                                if (this.m_lPid > 0 && obj.retCode == 913 && iReuestAction == (int)ELiveMeetingAction.LIVEMEETING_APPLY_SEAT_HOLD)
                                {
                                    iInSeatHeartbeatErrorTime++;
                                    if (iInSeatHeartbeatErrorTime >= 3)
                                    {
                                        iInSeatHeartbeatErrorTime = 0;
                                        MsgService.PostMsg(new EnterWatch()
                                        {
                                            bEnter = true,
                                            iSourceType = 0,
                                            BusinessName ="交友陪玩",
                                            lPid = this.m_lPid,
                                        }, default(MsgBusCrossMode));
                                    }
                                    LogHelper.LogInfo($"inseat heartbeart 913 error！pid:{m_lPid}, uid:{FXService.Instance.lUid},time:{iInSeatHeartbeatErrorTime}");
                                }
                            }
                        }
                        else
                        {
                            LogHelper.LogError($" iSuccess={obj.iSuccess}, ret code:{obj.retCode}");
                        }
                    }
                    catch
                    {
                    }

                };
                NetService.Instance.Req(taf);
                LogHelper.LogInfo($"ELiveMeetingAction={eAction} ");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applied-seat heartbeat tick: with no room (m_lPid zero or below) the timer stops itself;
        /// while our seat mode is Seating it sends a seat hold action for the logged-in uid, whose
        /// replies feed the 913 counter above.
        /// </summary>
        private void ApplyHeartElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (this.m_lPid <= 0)
                {
                    m_applyHeartTimer.Stop();
                    return;
                }
                if (this.eSeatMode == SeatMode.Mode_Seating)
                {
                    this.FetchMeetingActionReq(ELiveMeetingAction.LIVEMEETING_APPLY_SEAT_HOLD, BelvaTra.FXService.Instance.lUid);
                }
            }
            catch
            {
            }
        }
    }
}
