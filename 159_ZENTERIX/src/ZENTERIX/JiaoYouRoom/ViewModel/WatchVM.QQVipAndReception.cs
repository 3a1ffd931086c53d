/*
 * Drives the mobile-QQ online-user list and the host (reception) seat order tracking for a voice
 * room view model, along with the privilege checks that gate them. Server pushes arrive through
 * handlers added to JiaoYouImpl.instance().EventArgsPush by initQQVipListVm and
 * ReceptionActServerPushEvent; each handler requires a positive lPid, source type LIVE_SOURCE_10
 * and a matching URI before decoding a Jce payload. QQ list data, whether pushed or fetched by
 * reqQQVipList, funnels into _updateData, which edits vQQVipList on the UI dispatcher. Seat
 * snapshots drive _updateMySelfRecptionState, which tracks iMySeatType and shows or hides the
 * reception windows, while order state, elapsed seconds and purchase totals are rendered into
 * sBossSeatStateNotice. getRoomMgrPrivilege and getPresentAccPrivilege fill bHasMgrAction and
 * bPresentHasAccompanyPrivilege, either at once or when a network reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWatchView;
using ZENTERIX;
using Wup;
using Wup.Jce;
using CmdLog = Zenterix.MessageBus.CmdLog;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    /// <summary>
    /// 观看View的ViewModel
    /// 实际功能：用于获取RoomInfo中的数据，放到控件中显示
    /// </summary>
    public partial class WatchVM : ViewModelBase
    {

        private const int WM_SIZE = 5;
        public   System.Timers.Timer speakingAnimTimer;
        public   System.Timers.Timer bossFrameAnimTimer;



        #region on seat

        private System.Timers.Timer applySeatHeartBeatTimer = null;


        private System.Timers.Timer toastApplyListShowTimer = null;

        #endregion


        #region cmd
        RelayCommand _ClearCharmCmd = null;
        RelayCommand _ToAllMasterLeaveSeatCmd = null;
        RelayCommand _UserMaixuCmd = null;

        RelayCommand _CancelApplyMeetingSeatCmd = null;
        RelayCommand _LeaveMeetingSeatCmd = null;
        RelayCommand _OpenMikeCmd = null;
        RelayCommand _CloseMikeCmd = null;
        RelayCommand _VioceCmd = null;





        #endregion

        #region PK
        DateTime dtStartPKTime;
        
        /// <summary>
        /// 对局PK结果展示开始时间，在PK结束后会显示30秒结果，与手机端一致
        /// </summary>
        private DateTime dtShowPKResultStartTime;

        private System.Timers.Timer pkShowResultTimer;//对局PK结果展示定时器
        private System.Timers.Timer pkStartAnimTimer; //对局开始动画


        
        private ZENTERIX.LiveMeetingSyncNotice tTransferLive;
        //新开转播房间展示提示用定时器
        private System.Timers.Timer _reqRspTimerOut;
        private System.Timers.Timer _toTransRoomActionTimer;




        /// <summary>
        /// Formats an integer as uppercase hex and left-pads a single digit with a zero, so byte
        /// values always take two characters: 10 gives "A" then "0A", and 255 gives "FF". Wider
        /// values keep all their digits.
        /// </summary>
        public string toHex(int digit)
        {
            string sHex = digit.ToString("X");
            if (sHex.Length == 1)
            {
                sHex = "0" + sHex;
            }
            return sHex;
        }

        /// <summary>
        /// Treats iColor as a packed ARGB int, takes its red, green and blue bytes and drops alpha,
        /// so 0x7FFF8000 becomes "#FF8000".
        /// </summary>
        private string Int2Color(int iColor)
        {
            return string.Format(@"#{0}{1}{2}",
                toHex(System.Drawing.Color.FromArgb(iColor).R),
                toHex(System.Drawing.Color.FromArgb(iColor).G),
                toHex(System.Drawing.Color.FromArgb(iColor).B));
        }

        public void initQQVipListVm()
        {
            // Each call adds one more handler, so calling this twice would process every QQ list
            // push twice.
            JiaoYouImpl.instance().EventArgsPush += (s, e) =>
            {
                try
                {
                    // Pushes are ignored until a room is set, and for any source type other than
                    // LIVE_SOURCE_10.
                    if (lPid <= 0) return;
                    if (_iLiveSourceType != (int) ZENTERIX.LiveSourceType.LIVE_SOURCE_10)
                    {
                        return;
                    }
                    if (e.lUri == (long) ZENTERIX.EUriType.EUriType_QQList)
                    {
                        // Pushed updates apply only to users with manager action who are also the
                        // anchor or seated. reqQQVipList uses a looser test: manager action or
                        // seated.
                        if (bHasMgrAction && (anchorVM.bIsAnchor || eSeatState == MeetingSeatState.kInSeat))
                        {
                            JceInputStream jceInput = new JceInputStream(e.vData.ToArray());
                            ZENTERIX.QQListNotice vedioHotLead = new QQListNotice();
                            vedioHotLead.ReadFrom(jceInput);
                            // A notice for another presenter's room is dropped so it cannot
                            // overwrite this room's list.
                            if (vedioHotLead.lPid != this.lPid) return;
                            _updateData(vedioHotLead.vQQs);
                        }
                    }
                } catch (Exception ex)
                {
                }
            };
        }

        private void _updateData(List<ZENTERIX.QQEnterNotice> vQQs)
        {
            // Reconciles vQQVipList in place on the UI dispatcher instead of rebuilding it, so
            // existing item objects are reused. Any exception inside is caught and the list is
            // left as far as it got.
            DispatcherHelper.CheckBeginInvokeOnUI(() => 
            {
                try
                {
                    // Surplus rows are hidden, not removed. With 5 existing items and 3 incoming,
                    // indexes 3 and 4 get bVisable false, and 0 to 2 are overwritten below.
                    for (int i = vQQs.Count; i < vQQVipList.Count; i++)
                    {
                        vQQVipList.ElementAt(i).bVisable = false;
                    }

                    for (int i = 0; i < vQQs.Count; i++)
                    {
                        // Index i is past the end exactly when i + 1 > Count. With 5 existing
                        // items and 7 incoming, indexes 0 to 4 are updated in place and new items
                        // are appended for 5 and 6.
                        if (i + 1 > vQQVipList.Count) //总数量大于现有数量,需要增加
                        {
                            // The nickname gets the same trailing space here and in the update
                            // branch, so a row renders alike whether new or reused.
                            vQQVipList.Add(new QQVipItemInfo
                            {
                                bVisable = true,
                                sSnickName = vQQs[i].sNickName + " ",
                                iNickNameColor = Int2Color(vQQs[i].iNickNameColor),
                                sNotice = vQQs[i].sNotice,
                                iNoticeColor = Int2Color(vQQs[i].iNoticeColor),
                            });
                        }
                        else //已有数据，修改就行了
                        {
                            vQQVipList.ElementAt(i).bVisable = true;
                            vQQVipList.ElementAt(i).sSnickName = vQQs[i].sNickName + " ";
                            vQQVipList.ElementAt(i).iNickNameColor = Int2Color(vQQs[i].iNickNameColor);
                            vQQVipList.ElementAt(i).sNotice = vQQs[i].sNotice;
                            vQQVipList.ElementAt(i).iNoticeColor = Int2Color(vQQs[i].iNoticeColor);
                        }

                    }

                    // iListCount and the title report the incoming count, not vQQVipList.Count,
                    // which can be larger because hidden rows stay in the list. The title switches
                    // to "99+" only once the count exceeds 100.
                    iListCount = (int)vQQs.Count;
                    sQQVipWinTittle = string.Format("手Q用户在线 ({0})",
                            vQQs.Count > 100 ? "99+" : vQQs.Count.ToString());
                }
                catch (Exception ex)
                {
                }
            });
        }

        /// <summary>
        /// Fetches the full list for lPid on demand. The reply goes through the same _updateData
        /// path as pushes.
        /// </summary>
        public void reqQQVipList()
        {
            if (bHasMgrAction || eSeatState == MeetingSeatState.kInSeat )
            {
                ZENTERIX.QQListReq req = new ZENTERIX.QQListReq();
                req.lPid = lPid;
                TafReq Req = new TafReq();
                Req.Pack = WupHelper.MakeupPacket(req, "wupui", "getQQList");
                Req.TempObj = lPid;
                Req.act3 = (packet, param, code) =>
                    {
                        var rsp = packet.PacketToResp<ZENTERIX.QQListRsp>();
                        // On a null reply only an error is logged; the current list stays as it
                        // is. The log reads lPid at reply time, not the value sent.
                        if (rsp == null)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(
                                $"获取QQVIP列表错误，lPid={lPid}, iCode={code}",
                                true));
                            return;
                        }
                        _updateData(rsp.vQQs);
                    };
                NetImpl.Impl.NetRequest(Req);
            }
        }

        public void resetQQVipListVm()
        {
            // Hides the window and clears the list on the UI dispatcher. The title is recomputed
            // only when something was cleared, and after Clear it always renders "(0)".
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    QQVipWnd?.Hide();
                    if (vQQVipList.Count > 0)
                    {
                        vQQVipList.Clear();
                        sQQVipWinTittle = string.Format("手Q用户在线 ({0})",vQQVipList.Count > 100 ? "99+" : vQQVipList.Count.ToString());
                    }
                } catch(Exception ex)
                {

                }
            });
        }
        #endregion
        #region 陪玩厅2.0

        #region 房管上下麦

        public int iOrderTickTime
        {
            get { return _iOrderTickTime; }
            // Stores the elapsed seconds and rebuilds sBossSeatStateNotice from the current
            // _iOrderState. This setter raises no change notice for iOrderTickTime itself.
            set
            {
                _iOrderTickTime = value;
                TimeSpan span = TimeSpan.FromSeconds(value);
                // Hours appear only when non-zero: 3725 seconds shows "1:02:05", and 125 shows
                // "02:05".
                string sTime = span.Hours > 0
                    ? string.Format("{0}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds)
                    : string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);
                string sNotice = "";
                // In Ordering the time is not shown; the notice reports _iOrderUserCount and
                // _iOrderPriceCount with two decimals instead. Any state outside these four leaves
                // the notice empty.
                switch (_iOrderState)
                {
                    case OrderState.Empty:
                        sNotice = string.Format("已空 {0}", sTime);
                        break;
                    case OrderState.ToSeatWaitForOrder:
                        sNotice = string.Format("上麦-派单 {0}", sTime);
                        break;
                    case OrderState.SeatInOrdering:
                        sNotice = string.Format("派单-下单 {0}", sTime);
                        break;
                    case OrderState.Ordering:
                        sNotice = string.Format("已下单 {0}人共{1:N2}元", _iOrderUserCount, _iOrderPriceCount);
                        break;
                }
                sBossSeatStateNotice = sNotice;
            }
        }

        public string sBossSeatStateNotice
        {
            get { return _sBossSeatStateNotice; }
            set { Set(() => sBossSeatStateNotice, ref _sBossSeatStateNotice, value); }
        }



        public float iOrderPriceCount
        {
            get { return _iOrderPriceCount; }
            set
            {
                Set(() => iOrderPriceCount, ref _iOrderPriceCount, value);
                // Assigning iOrderTickTime to itself re-renders the notice, so a new price shows
                // at once in the Ordering text.
                iOrderTickTime = iOrderTickTime;
            }
        }


        public bool bHasApplyListMgr
        {
            get { return _bHasApplyListMgr; }
            set { Set(() => bHasApplyListMgr, ref _bHasApplyListMgr, value); }
        }

        public bool bShowApplyList
        {
            get { return _bShowApplyList; }
            set { Set(() => bShowApplyList, ref _bShowApplyList, value); }
        }

        #region 玩吧的一些按钮触发函数

        /// <summary>
        /// The empty notice assigned here is replaced right after, because setting iOrderTickTime
        /// to 0 rebuilds it from _iOrderState. tm is stopped last.
        /// </summary>
        void _resetMyReceptionData()
        {
            iOrderPriceCount = 0;
            iOrderUserCount = 0;
            // Reads bBossSeatHasUser as last assigned by _updateBossSeatUserState, so the reset
            // state follows the most recent seat refresh.
            iOrderState = bBossSeatHasUser ? OrderState.ToSeatWaitForOrder : OrderState.Empty;
            sBossSeatStateNotice = "";
            iOrderTickTime = 0;
            tm.Stop();
        }


        void _updateBossSeatUserState()
        {
            bool bHasUser = false;

            // A boss seat counts as occupied only when it exists, reports bHasUser and has a
            // non-zero lUid. Any failed check yields false.
            if (BossSeat != null && BossSeat.bHasUser && BossSeat.lUid != 0)
            {
                bHasUser = true;
            }

            bBossSeatHasUser = bHasUser;
        }

        private void _updateMySelfRecptionState()
        {
            // iMySeatType still holds the previous type until the final assignment, and every
            // transition check below compares against it. Moving that assignment earlier would
            // make those checks compare a value with itself.
            try
            {
                bool isOtherHasBossReception = false;
                ZENTERIX.MFSeatType myNewType = ZENTERIX.MFSeatType.MFSeat_None;

                // Without regular seat data, myNewType stays MFSeat_None, which reads as the user
                // holding no seat.
                if (_vMeetSeats != null)
                {
                    // Special seats are added only when occupied, but every regular seat is added
                    // as it is, since the loop below tests uid and device itself.
                    var nodeSeatList = new List<MeetingSeatInfo>();

                    //处理boss位
                    if (BossSeat != null && BossSeat.bHasUser && BossSeat.lUid != 0)
                    {
                        nodeSeatList.Add(BossSeat);
                    }

                    //处理主持位
                    if (ReceptionSeat != null && ReceptionSeat.bHasUser && ReceptionSeat.lUid != 0)
                    {
                        nodeSeatList.Add(ReceptionSeat);
                    }

                    //处理守护位
                    if (GuardSeat != null && GuardSeat.bHasUser && GuardSeat.lUid != 0)
                    {
                        nodeSeatList.Add(GuardSeat);
                    }

                    //处理超级守护位
                    if (HighGuardSeat != null && HighGuardSeat.bHasUser && HighGuardSeat.lUid != 0)
                    {
                        nodeSeatList.Add(HighGuardSeat);
                    }

                    //处理普通麦位
                    foreach (var node in _vMeetSeats)
                    {
                        nodeSeatList.Add(node);
                    }

                    //遍历所有麦位，找我的类型，或者是否有别人站在房主位
                    foreach (var singleSeat in nodeSeatList)
                    {
                        // A seat is mine only when both the uid and sDeviceGuid match, so the same
                        // account on another device is not taken as mine. If several seats match,
                        // the last one in list order wins.
                        if (singleSeat.lUid == global::MsgBus.CenterInfo.Instance().UserId().lUid
                            && singleSeat.sDeviceId == sDeviceGuid)
                        {
                            myNewType = singleSeat.iSeatType;
                            _iMeOnSeatTime = singleSeat.iMeOnSeatTm;
                        }
                        else if (singleSeat.iSeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION && singleSeat.bHasUser && singleSeat.lUid != 0)
                        {
                            isOtherHasBossReception = true;
                        }

                    }
                }

                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                {
                    if (myNewType == ZENTERIX.MFSeatType.MFSeat_RECEPTION)
                    {
                        //主持开启批次计时
                        if (tm.Enabled == false)
                        {
                            tm.Interval = 1000;
                            iOrderTickTime = 0;
                            tm.Start();
                        }

                        // On first becoming reception, any result window still showing is hidden.
                        if (myNewType != this.iMySeatType)
                        {
                            _hideReceptionResultWnd();
                        }
                    }
                    else
                    {
                        if (tm.Enabled)
                        {
                            tm.Stop();
                        }

                        // Leaving reception while logged in shows the reception window. Otherwise
                        // the result window is hidden when another user holds reception or when
                        // logged out. The branches exclude each other, so a logged-in user who
                        // just left sees the window even if someone else already took the seat.
                        if (iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION && myNewType != this.iMySeatType && global::MsgBus.CenterInfo.Instance().bLogined)
                        {
                            ShowReceptionWindow();
                        }
                        else if (isOtherHasBossReception)
                        {
                            _hideReceptionResultWnd();
                        }
                        else if (global::MsgBus.CenterInfo.Instance().bLogined == false)
                        {
                            _hideReceptionResultWnd();
                        }
                    }
                }
                else if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                {
                    if (iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION && myNewType != this.iMySeatType && global::MsgBus.CenterInfo.Instance().bLogined)
                    {
                        ShowReceptionWindow();
                    }
                }
                
                iMySeatType = myNewType;
            }
            catch (System.Exception ex)
            {
                // Failures are logged rather than thrown, and iMySeatType then keeps its old
                // value.
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("Exception:{0} ", ex.ToString()), false));
            }
        }

        /// <summary>
        /// 处理我自己处于服务状态时的活动按钮隐藏
        /// </summary>
        /// <param name="bShow"></param>
        private void SetAcReceptionCtrlVisbible(bool bShow)
        {
            try
            {
                // Returns early when the value is unchanged, so ShowActivityButtons for
                // AccompanyCenterSeat is posted only on a real change. The flag is stored before
                // posting, so a failed post is not retried on the next call with the same value.
                if (bShow == bAcReceptionCtrlShow)
                    return;
                bAcReceptionCtrlShow = bShow;
                Zenterix.MessageBus.CmdWatchView.ShowActivityButtons notice = new Zenterix.MessageBus.CmdWatchView.ShowActivityButtons();
                notice.activityButtonType = Zenterix.MessageBus.CmdWatchView.ActivityButtonType.AccompanyCenterSeat;
                notice.activityData.bShow = bAcReceptionCtrlShow;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(notice);
            }
            catch (System.Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Exception:{0} ", ex.ToString()), false));
            }

        }


        #endregion
        #endregion

        #region 服务中 与2.0窗口

        #region 代码小器官

        private void _createAndShowReceptionResultWnd()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    // Creates the result window once, owned by the main window, and reuses it on
                    // later calls. Show runs on every call.
                    if (_receptionResultWnd == null)
                    {
                        _receptionResultWnd = new Zenterix.JiaoYou.RoomModule.Viwer.ReceptionResultWnd();
                        _receptionResultWnd.Owner = System.Windows.Application.Current.MainWindow;
                    }

                    _receptionResultWnd?.Show();
                }
                catch (System.Exception ex)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Exception:{0} ", ex.ToString()), false));
                }
            });
        }

        private void _hideReceptionResultWnd()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Does nothing until the window exists, and hides it only while visible; the
                // window object is kept for reuse.
                if (_receptionResultWnd != null)
                {
                    try
                    {
                        if (_receptionResultWnd.IsVisible)
                        {
                            _receptionResultWnd?.Hide();
                        }

                    }
                    catch (Exception ex)
                    {

                    }
                }
            });
        }
        #endregion

        #region 初始化动作


        /// <summary>
        /// 主持推送数据监听
        /// </summary>
        private void ReceptionActServerPushEvent()
        {
            // Like initQQVipListVm, each call adds another handler. Events are processed only
            // while this user holds the reception seat, so other viewers never change the order
            // state.
            JiaoYouImpl.instance().EventArgsPush += (s, e) =>
            {
                try
                {
                    if (lPid <= 0) return;
                    if (_iLiveSourceType != (int)ZENTERIX.LiveSourceType.LIVE_SOURCE_10)
                    {
                        return;
                    }
                    if (iMySeatType != ZENTERIX.MFSeatType.MFSeat_RECEPTION) return;

                    // The stream is built for every accepted push, but only the purchase-info
                    // branch reads from it.
                    JceInputStream jceInput = new JceInputStream(e.vData.ToArray());
                    // With a boss present, Empty or ToSeatWaitForOrder advance to SeatInOrdering,
                    // and Ordering stays as it is. Without a boss the state drops to Empty.
                    if (e.lUri == (long)ZENTERIX.EUriType.EUriType_JiaoYou_BossOrderState)
                    {
                        if (_bBoosSeatHasUser)
                        {
                            if (iOrderState == OrderState.Empty || iOrderState == OrderState.ToSeatWaitForOrder)
                            {
                                iOrderState = OrderState.SeatInOrdering;
                            }
                        }
                        else
                        {
                            iOrderState = OrderState.Empty;
                        }
                       
                    }
                    else if (e.lUri == (long)ZENTERIX.EUriType.EUriType_JiaoYou_CustomerPurchaseInfo)
                    {
                        ZENTERIX.AccompanyCustomerPurchaseInfoNotice notice = new ZENTERIX.AccompanyCustomerPurchaseInfoNotice();
                        notice.ReadFrom(jceInput);

                        if (notice != null)
                        {
                            iOrderUserCount = notice.iPurchaseMasterNum;
                            // iPurchaseWorth is divided by 100 as a float, e.g. 12345 becomes
                            // 123.45 and shows as "123.45" in the Ordering notice. Assigning the
                            // price also re-renders the notice.
                            iOrderPriceCount = notice.iPurchaseWorth / 100f;
                            if (_bBoosSeatHasUser)
                            {
                                iOrderState = OrderState.Ordering;
                            }
                            else
                            {
                                iOrderState = OrderState.Empty;
                            }
                            
                        }
                    }

                }
                catch (System.Exception ex)
                {
                }
            };
        }

        #endregion

        #endregion

        #endregion

        #region 陪玩厅3.0
        private void resetUserPrivalegeData()
        {
            // Drops both values back to no privilege before the room's privileges are fetched
            // again.
            iJukeBoxApplySeatPrivilege = 0;
            iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
        }

        public void getPresentAccPrivilege()
        {
            //伴玩权限检查
            try
            {
                // Without a room, the flag is set false and no request is sent. The request asks
                // whether presenter lPid has the privilege, on behalf of the current user.
                if (lPid == 0)
                {
                    bPresentHasAccompanyPrivilege = false;
                    return;
                }
                ZENTERIX.ACCheckPrivilegeReq req = new ZENTERIX.ACCheckPrivilegeReq();
                req.lUid = lPid;
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                // Logged-out users are identified by lAnonymousLoginUid instead of their own uid.
                if (!global::MsgBus.CenterInfo.Instance().bLogined)
                {
                    req.tId.lUid = global::MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
                }
                TafReq Req = new TafReq();
                Req.Pack = WupHelper.MakeupPacket(req, "accompanyui", "acCheckPrivilege");
                Req.act3 = (packet, objCallBack, iRetCode) =>
                {
                    try
                    {
                        ZENTERIX.ACCheckPrivilegeRsp rsp = packet.PacketToResp<ZENTERIX.ACCheckPrivilegeRsp>();
                        if (rsp == null)
                        {
                            // A null reply is treated as no privilege, and no room-type broadcast
                            // or control update follows.
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("获取主播派单权限失败:iCode={0}", iRetCode), true));
                            bPresentHasAccompanyPrivilege = false;
                            return;
                        }
                        // Any non-zero tRet.iRet means no privilege.
                        bPresentHasAccompanyPrivilege = rsp.tRet.iRet == 0 ? true : false;

                        SetAcOrderCtrlVisbible(iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order);
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("主播派单权限:iRet={0}", rsp.tRet.iRet), false));
                        //广播游戏陪玩权限以及时间Tab栏显示
                        Zenterix.MessageBus.CMD.CmdJiaoYou.JiaoyouRoomType msg = new MessageBus.CMD.CmdJiaoYou.JiaoyouRoomType()
                        {
                            iRoomType =
                                iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order
                                    ? Zenterix.MessageBus.CMD.CmdJiaoYou.JiaoyouRoomType.RoomType.Play_Together_Order
                                    : Zenterix.MessageBus.CMD.CmdJiaoYou.JiaoyouRoomType.RoomType.LIVE_ROOM
                        };
                        CommImpl.Impl.PostMessage(msg);

                        // Control work is marshalled to the UI dispatcher. The order control's Tag
                        // is cleared each time, and ShowAccompanyOrderCtrlAtJiaoyouRoom is called
                        // only when the privilege is absent.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            var ele = JiaoYouImpl.createAccompanyOrderCtrl();
                            if (ele != null)
                            {
                                ele.Tag = null;
                            }

                            if (!this.bPresentHasAccompanyPrivilege)
                            {
                                ShowAccompanyOrderCtrlAtJiaoyouRoom(lPid, lGameid);
                            }
                        });
                    }
                    catch (System.Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                        System.Console.WriteLine(ex.Message);
                    }

                };
                NetImpl.Impl.NetRequest( Req);

            }
            catch (System.Exception ex)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }

        }


        /// <summary>
        /// 获取房管派单权限
        /// </summary>
        private void getRoomMgrPrivilege()
        {

            try
            {
                // The checks return before any network call: logged out gives false, being the
                // presenter of lPid gives true, and no room gives false.
                if (!global::MsgBus.CenterInfo.Instance().bLogined)
                {
                    bHasMgrAction = false;
                    return;
                }

                if (lPid == global::MsgBus.CenterInfo.Instance().UserId().lUid)
                {
                    bHasMgrAction = true;
                    return;
                }

                if (lPid == 0)
                {
                    bHasMgrAction = false;
                    return;
                }
                // Otherwise the server is asked for this user's auditor role in presenter lPid,
                // channel lTid and sub-channel lSid.
                ZENTERIX.GetAuditorRoleReq req = new ZENTERIX.GetAuditorRoleReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lPresenterUid = lPid;
                req.lTid = lTid;
                req.lSubcid = lSid;

                CommImpl.Impl.PostMessage(new TafLog(string.Format(
                    "请求用户身份:lPresenterUid={0}，lTid={1},lSubcid={2},lUid={3}", lPid, lTid, lSid, global::MsgBus.CenterInfo.Instance().UserId().lUid),
                    false));


                TafReq Req = new TafReq();
                Req.Pack = WupHelper.MakeupPacket(req, "liveui", "getAuditorRole");
                Req.act3 = (packet, objCallBack, iRetCode) =>
                {
                    try
                    {
                        ZENTERIX.AuditorEnterLiveNotice rsp = packet.PacketToResp<ZENTERIX.AuditorEnterLiveNotice>();
                        // On a null reply only an error is logged, and bHasMgrAction keeps its
                        // previous value.
                        if (rsp == null)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("获取房管派单权限失败:iCode={0}", iRetCode), true));
                            return;
                        }

                        // Login is checked again when the reply arrives, so a reply that lands
                        // after logout leaves the flag untouched.
                        if (!global::MsgBus.CenterInfo.Instance().bLogined)
                            return;
                        var userRole = (ZENTERIX.EAuditorUserType)rsp.iUserType;
                        // Only site, channel and sub-channel auditor roles count as managers;
                        // every other role clears the flag.
                        bHasMgrAction = userRole == EAuditorUserType.E_SITE_AUDITOR
                            || userRole == EAuditorUserType.E_CHANNEL_AUDITOR
                            || userRole == EAuditorUserType.E_SUB_CHANNEL_AUDITOR
                            ;
                        CommImpl.Impl.PostMessage(new TafLog(
                            string.Format("获取房管派单权限:UserRole={0},isMgr={1}", userRole, bHasMgrAction), false));
                    }
                    catch (System.Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                        System.Console.WriteLine(ex.Message);
                    }

                };
                NetImpl.Impl.NetRequest(Req);
            }
            catch (System.Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }


        #endregion

    }

}
