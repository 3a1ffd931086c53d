/*
 * Manages seat interactions for this partial view model: the seat management popup, seat occupant
 * and applet layout data published over the message bus, leave-seat actions when login state
 * changes, speaking flags driven by stream volume, subscribe requests, and the companionship enter
 * and seat effects. Network calls are packed with WupHelper and sent through NetService, and their
 * results arrive later in OnCallRsp callbacks that update bound state. Messages for other modules
 * go out through MsgService.PostMsg. Shared state includes _lastRsp guarded by _rspLock,
 * vStatItems with the fixed seat StatItems, and the effect timer with vMicEffectInfoDic. Most
 * entry points catch and log exceptions, so failures are swallowed rather than propagated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Net;
using BelvaTra.Log;
using System.Timers;
using System.Windows;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.Module;
using VelreNex.DraroRia;
using VelreNex.DraroRia.ToAudience;
using BelvaTra;
using BelvaTra.Applet;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using VelreNex.Applet;
using VelreNex.WelriVo;
using Zenterix.JiaoyouPage.Module.RARoom;
using BelvaTra.UI.Wnd;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using ZENTERIX;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Wup;
using Wup.Jce;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public partial class JiaoyouVM : ViewModelBase
    {
        #region 麦位点击处理逻辑
        /// <summary>
        /// Keeps a single popup instance for the whole view model, created on first use and
        /// refreshed with the clicked seat's data on every call.
        /// </summary>
        public void ShowMeetingSeatMgrPopup(StatItem info, MFSeatType seatType)
        {
            try
            {
                // Configure once: StaysOpen false closes the popup when the user clicks elsewhere,
                // and MousePoint placement puts it at the cursor rather than relative to a target
                // element.
                if (seatMgrPopup == null)
                {
                    seatMgrPopup = new Module.MeetingSeatMgrPopup();
                    seatMgrPopup.IsOpen = false;
                    seatMgrPopup.Focusable = false;
                    seatMgrPopup.StaysOpen = false;
                    seatMgrPopup.Placement = PlacementMode.MousePoint;
                    seatMgrPopup.AllowsTransparency = true;
                }
                                        
                // Seat data must be pushed before opening so the popup never shows the previous
                // seat's content.
                seatMgrPopup.UpdateSeatInfo(info, seatType);
                seatMgrPopup.IsOpen = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        
        /// <summary>
        /// Removes every occurrence of the characters 位 and 号 from a seat label, so "3号位" becomes
        /// "3"; used both for gift seat lists and order placement.
        /// </summary>
        private string FormatSeatPos(string SeatPos)
        {
            string sPosFormatResult = new string(SeatPos);
            return sPosFormatResult.Replace("位", "").Replace("号", "");
        }

        /// <summary>
        /// Builds the current list of seat occupants and posts it as a serialized
        /// MicSeatUserChangeNotice. The presenter comes first when present, unless from is 3, and
        /// then each occupied seat from the last sync notice follows. from and taskId are passed
        /// through unchanged so the receiver can match the notice to its request.
        /// </summary>
        private void PushGiftPresenterInfo(int from, long taskId = 0)
        {
            List<MicSeatUserInfo> vUserInfos = new List<MicSeatUserInfo>();
            // When from is 3 the presenter entry is left out even if a presenter exists; only seat
            // occupants are sent.
            if (PresenterStat.bIsHas && from != 3)
            {
                vUserInfos.Add(new MicSeatUserInfo()
                {
                    IsPresenter = true,
                    NickName = PresenterStat.sNick,
                    SeatPid = (long)PresenterStat.lUid,
                    Avatar = PresenterStat.sAvatarUrl,
                    Pos = PresenterStat.iPosServer,
                    SeatPos = "主播",
                    HasFansGroup = PresenterStat.HasFansGroup,
                    
                });
            }

            LiveMeetingSyncNotice current = null;
            // Take a snapshot of the reference under the lock, then iterate outside it; another
            // thread may replace _lastRsp while this loop runs without affecting the list being
            // read.
            lock (_rspLock)
            {
                current = _lastRsp;
            }

            if (current != null && current.vSeats != null)
            {
                foreach (var vSeat in current.vSeats)
                {
                    // Seats with a uid of zero or less are treated as empty and produce no entry.
                    if (vSeat.lUid > 0)
                    {
                        var info = new MicSeatUserInfo()
                        {
                            NickName = vSeat.sNick,
                            SeatPid = vSeat.lUid,
                            IsPresenter = false,
                            Avatar = vSeat.sAvatarUrl,
                            Pos = vSeat.iPos,
                            SeatType = vSeat.iSeatTypeV2,
                            SeatPos = FormatSeatPos(vSeat.sName)
                        };
                        
                        // badge_privilege is a string flag; only the value "1" sets HasFansGroup.
                        // An unparsable value leaves val at 0 through TryParse and gives false,
                        // and a missing key leaves the default.
                        if (vSeat.mpContext.ContainsKey("badge_privilege"))
                        {
                            int.TryParse(vSeat.mpContext["badge_privilege"], out int val);
                            info.HasFansGroup = val == 1;
                        }
                        
                        vUserInfos.Add(info);
                    }
                }
            }

            // The list is wrapped and serialized to bytes, so receivers must decode vData as a
            // MicSeatUserInfoList.
            MicSeatUserInfoList request = new MicSeatUserInfoList() { vUserList = vUserInfos };
            
            MicSeatUserChangeNotice notifyInfo = new MicSeatUserChangeNotice()
            { 
                From = from,
                TaskId = taskId,
                vData = WupHelper.RespToBytes<MicSeatUserInfoList>(request).ToList(),
            };
            
            MsgService.PostMsg(notifyInfo);
        }
        #endregion
        
        #region 置灰登录
        /// <summary>
        /// Reacts to login and logout. Logout clears management flags and releases any seat the old
        /// account held. Login records the new uid and recomputes ownership. Both paths then
        /// refresh test-voice support in OD rooms and close seat-related windows.
        /// </summary>
        private void HandleOnLoginStateChange(LoginStateChangeNotcie state)
        {
            try
            {
                if (!state.bLogined)
                {  
                    // Permissions from the previous account must not carry over while no one is
                    // logged in.
                    bHasMgrAction = false;
                    bIsRoomOwner = false;
                    iJukeBoxApplySeatPrivilege = 0;
                    
                    // action stays -1 when the user was neither seated nor waiting, and the action
                    // > 0 check then skips the request.
                    int action = -1;
                    if (eSeatMode == SeatMode.Mode_InSeat)
                    {
                        action = (int)EMeetingActionType.EMeetingActionType_DownSelf2;
                    }
                    else if (eSeatMode == SeatMode.Mode_Seating)
                    {
                        action = (int)EMeetingActionType.EMeetingActionType_CancelInviting;
                    }
                    if (action > 0)
                    {
                        // Only the UA and guid are taken from the current identity; the uid and
                        // token come from the old login in the notice, so the leave action is sent
                        // on behalf of the account that held the seat.
                        var tId = FXService.Instance.UserId(false);
                        MeetingActionReq req = new MeetingActionReq();
                        req.lUid = state.lOldUid;
                        req.iAction = action;
                        req.mpContext = new Dictionary<string, string>();
                        req.mpContext["guidpc"] = this.m_sJYGuid;
                        req.lSessionId = m_lSessionId;

                        UserId userId = new UserId()
                        {
                            lUid = state.lOldUid, sToken = state.sOldToken, iTokenType = state.iOldTokenType,
                            sZenteRixUA = tId.sZenteRixUA, sGuid = tId.sGuid
                        };

                        req.tId = userId;

                        TafReq tafReq = new TafReq()
                        {
                            eReqMode = ReqMode.ImmediateRequest,
                            reqPack = WupHelper.MakeupPacket(req, "mfui", "meetingUserAction")
                        };

                        // Sent without a response callback; the outcome is not checked here.
                        NetService.Instance.Req(tafReq);
                    }
                    
                    // Reset after the leave request is built, because the request uses
                    // state.lOldUid rather than this field.
                    lCurrentUid = 0;
                    HideReceptionResultWnd();
                    HideInviteWnd();
                }
                else
                {
                    // Room ownership is true only when the room owner uid m_lPid equals the newly
                    // logged-in uid.
                    lCurrentUid = state.lUid;
                    if (eRoomType == RoomType.TYPE_JKRoom || eRoomType == RoomType.TYPE_RARoom)
                        ReqJukeBoxApplySeatPrivilege();
                    bIsRoomOwner = m_lPid == lCurrentUid;
                    // A new login starts the in-seat heartbeat error count from zero.
                    iInSeatHeartbeatErrorTime = 0;
                }

                // Runs on both login and logout, because test-voice support is queried with the
                // identity current at that moment.
                if (eRoomType == RoomType.TYPE_ODRoom)
                {
                    ReqSupportTestVoice(m_lPid);
                }
                
                // These windows are closed on every login state change, whichever direction.
                HideSeatApplyWindow();
                ResetOrderParingVm();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        
        /// <summary>
        /// Same leave-seat decision as the logout path, but sent with the currently logged-in
        /// identity, UserId(true). The action is logged even when it is -1 and nothing was sent.
        /// </summary>
        private void DoCheckUserOut()
        {
            try
            {
                int action = -1;
                if (eSeatMode == SeatMode.Mode_InSeat)
                {
                    action = (int)EMeetingActionType.EMeetingActionType_DownSelf2;
                }
                else if (eSeatMode == SeatMode.Mode_Seating)
                {
                    action = (int)EMeetingActionType.EMeetingActionType_CancelInviting;
                }
                if (action > 0)
                {
                    MeetingActionReq req = new MeetingActionReq();
                    req.lUid = FXService.Instance.lUid;
                    req.iAction = action;
                    req.mpContext = new Dictionary<string, string>();
                    req.mpContext["guidpc"] = this.m_sJYGuid;
                    req.lSessionId = m_lSessionId;
                    req.tId = FXService.Instance.UserId(true);

                    TafReq tafReq = new TafReq()
                    {
                        eReqMode = ReqMode.ImmediateRequest,
                        reqPack = WupHelper.MakeupPacket(req, "mfui", "meetingUserAction")
                    };

                    NetService.Instance.Req(tafReq);
                }

                LogHelper.LogInfo(String.Format("CheckUerOut, iAction={0}", action));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Updates speaking indicators from a StreamStateInfo event whose vUid and vVolume lists
        /// pair up by index. Other event types, null input and mismatched list lengths are ignored.
        /// </summary>
        private void HandleAnchorEvent(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }

                // Matches by full type name string before converting, so only StreamStateInfo
                // objects reach the parsing below.
                if (obj.GetType().ToString() == typeof(StreamStateInfo).ToString())
                {
                    JceStruct stRsp = obj as JceStruct;
                    if (stRsp == null)
                    {
                        return;
                    }
                    var rsp = WupHelper.JceToResp<StreamStateInfo>(stRsp);
                    // The lists are read in parallel by index, so unequal lengths would misalign
                    // uids and volumes; the whole event is dropped instead.
                    if (rsp == null || rsp.vVolume.Count != rsp.vUid.Count)
                    {
                        return;
                    }

                    // Ordinary seats count as speaking above volume 10 and fixed seats above 5.
                    // With volume 8, the presenter shows as speaking but an ordinary seat with the
                    // same volume does not.
                    for (int i = 0; i < rsp.vUid.Count; i++)
                    {
                        long nVolume = rsp.vVolume[i];

                        foreach (var item in vStatItems)
                        {
                            if (item.lUid == rsp.vUid[i])
                            {
                                // A muted seat is forced to not speaking whatever the reported
                                // volume.
                                if (item.bSilience)
                                {
                                    item.bIsSpeaking = false;
                                } 
                                else
                                {
                                    item.bIsSpeaking = nVolume > 10;   
                                }
                                
                                // Stops at the first seat with this uid, so a uid updates at most
                                // one entry in vStatItems.
                                break;
                            }
                        }

                        // The else-if chain checks the presenter first, so a uid updates at most
                        // one fixed seat, in the order presenter, reception, boss, guard, high
                        // guard.
                        if (m_lPid == rsp.vUid[i])
                        {
                            PresenterStat.bIsSpeaking = !PresenterStat.bSilience && nVolume > 5;
                        }
                        else if (this.ReceptionSeat.bIsHas && this.ReceptionSeat.lUid == rsp.vUid[i])
                        {
                            ReceptionSeat.bIsSpeaking = !ReceptionSeat.bSilience && nVolume > 5;
                        }
                        else if (this.BossStat.bIsHas && this.BossStat.lUid == rsp.vUid[i])
                        {
                            BossStat.bIsSpeaking = !BossStat.bSilience && nVolume > 5;
                        }
                        else if (this.GuardSeat.bIsHas && this.GuardSeat.lUid == rsp.vUid[i])
                        {
                            GuardSeat.bIsSpeaking = !GuardSeat.bSilience && nVolume > 5;
                        }
                        else if (this.HighGuardSeat.bIsHas && this.HighGuardSeat.lUid == rsp.vUid[i])
                        {
                            HighGuardSeat.bIsSpeaking = !HighGuardSeat.bSilience && nVolume > 5;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        
        #region 是否支持试音
        /// <summary>
        /// Asks whether presenter lPid's room has a master seat and sets SupportTestVoice from the
        /// reply. Failed calls and unparsable replies leave SupportTestVoice unchanged and only
        /// log.
        /// </summary>
        private void ReqSupportTestVoice(long lPid)
        {
            var req = new HasMasterSeatInRoomReq();
            req.tId = FXService.Instance.UserId(false);
            req.lPresenterUid = lPid;

            TafReq tafReq = new TafReq()
            {
                eReqMode = ReqMode.ImmediateRequest,
                reqPack = WupHelper.MakeupPacket(req, "accompanyui", "hasMasterSeatInRoom"),
            };

            // Runs when the response arrives; iSuccess other than 0 means the transport call
            // failed before any body could be parsed.
            tafReq.OnCallRsp = (obj) =>
            {
                if (obj.iSuccess != 0)
                {
                    LogHelper.LogError($"$请求失败：iSuccess = {obj.iSuccess}");
                    return;
                }

                try
                {
                    var rsp = WupHelper.PacketToResp<HasMasterSeatInRoomRsp>(obj.rspPack);
                    if (rsp == null)
                    {
                        LogHelper.LogError(String.Format("获取是否支持试音失败，lPid={0}, iCode={1}", lPid, obj.retCode));
                        return;
                    }

                    LogHelper.LogInfo(String.Format("是否支持试音, lPid={0}, lUid={1}, iHasMasterSeat={2}", lPid, req.tId.lUid, rsp.iHasMasterSeat));
                    // Only an exact value of 1 enables test voice; any other value disables it.
                    SupportTestVoice = (rsp.iHasMasterSeat == 1);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"$解析异常：{ex.Message}");
                }
            };

            NetService.Instance.Req(tafReq);
        }
        #endregion
        
        #region  订阅相关
        /// <summary>
        /// 麦位用户是否订阅
        /// </summary>
        /// <param name="item"></param>
        public void FetchUserSubscribeState(StatItem item)
        {
            try
            {
                // With no occupant or no login there is nothing to query, so the flag is cleared
                // right away and no request is sent.
                if (item.lUid <= 0 || !FXService.Instance.bLogined)
                {
                    item.Subscribe = false;
                    return;
                }

                var req = new GetRelationReq();
                req.tId = FXService.Instance.UserId(false);
                req.lUid = (long) (item.lUid);

                var pack = new TafReq();
                pack.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getRelation");
                // The callback captures item, so it writes to whichever seat object was hovered
                // when the request was sent.
                pack.OnCallRsp = pReq =>
                {
                    try
                    {
                        // Replies that arrive after the hover moved to another user are dropped,
                        // so a late response cannot set the flag of a seat no longer shown.
                        if (item.lUid != CurrentHoverUid)
                        {
                            return;
                        }
                        
                        if (pReq.iSuccess != 0)
                        {
                            return;
                        }
                        
                        var rsp = WupHelper.PacketToResp<GetRelationRsp>(pReq.rspPack);
                        if (rsp == null)
                        {
                            return;
                        }
                        
                        // Bit 0 of iRelation marks a subscription: iRelation 3 gives true and 2
                        // gives false.
                        var bSubscribe = ((rsp.tItem.iRelation & 1) == 1);
                        item.Subscribe = bSubscribe;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常:" + ex.Message);
                    }
                };
                NetService.Instance.Req(pack);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常:" + ex.Message);
            }
        }
        
        /// <summary>
        /// Subscribing is not sent over the network here; a SubscribeReq is posted on the message
        /// bus with the handle of the top window for the module that handles it. Does nothing when
        /// not logged in.
        /// </summary>
        public void ReqSubscribe(long lUserId)
        {
            try
            {
                if (FXService.Instance.bLogined)
                {
                    IntPtr handle = new WindowInteropHelper((Window)FXService.Instance.GetTopWnd()).Handle;
                    SubscribeReq subscribeReq = new SubscribeReq()
                    {
                        sSource = "JiaoyouPage",
                        lUserId = lUserId,
                        iSubscribeType = (int) EnSubscribeType.EN_Subscribe_Type_Current,
                        lTopWnd = (int) (handle)
                    };
                    MsgService.PostMsg((JceStruct) subscribeReq);           
                }  
            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常:" + ex.ToString());
            }
        }
        
        /// <summary>
        /// Mirror of ReqSubscribe with the unsubscribe type; also silently skipped when not logged
        /// in.
        /// </summary>
        public void ReqDelSubscribe(long lUserId)
        {
            try
            {
                if (FXService.Instance.bLogined)
                {
                    IntPtr handle = new WindowInteropHelper((Window)FXService.Instance.GetTopWnd()).Handle;
                    SubscribeReq subscribeReq = new SubscribeReq()
                    {
                        sSource = "JiaoyouPage",
                        lUserId = lUserId,
                        iSubscribeType = (int) EnSubscribeType.EN_Unsubscribe_Type_Current,
                        lTopWnd = (int) (handle)
                    };
                    MsgService.PostMsg((JceStruct) subscribeReq);           
                }  
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"异常:{ex.ToString()}");
            }
        }
        
        /// <summary>
        /// Each read of this property builds a new command. Login is checked first, so a logged-out
        /// click opens login and does not subscribe afterwards.
        /// </summary>
        public DelegateCommand MeetingSeatSubScribeCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (!FXService.Instance.bLogined)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetMainWnd());
                            return;
                        }

                        if (obj == null)
                        {
                            return;
                        }

                        StatItem item = obj as StatItem;
                        // Seats without an occupant cannot be subscribed to.
                        if (item == null || !item.bIsHas)
                        {
                            return;
                        }

                        ReqSubscribe(item.lUid);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常:" + ex.Message);
                    }
                });
            }
        }
        
        /// <summary>
        /// Same checks as the subscribe command, but asks for confirmation first, because
        /// unsubscribing also stops seat-up notifications.
        /// </summary>
        public DelegateCommand MeetingSeatDelSubScribeCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (!FXService.Instance.bLogined)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetMainWnd());
                            return;
                        }

                        if (obj == null)
                        {
                            return;
                        }

                        StatItem item = obj as StatItem;
                        if (item == null || !item.bIsHas)
                        {
                            return;
                        }

                        MsgBoxOption opt = new MsgBoxOption()
                        {
                            MsgText = "取消关注将收不到上麦通知，是否取消？",
                            OkContent = "取消关注",
                            CancelContent = "否"
                        };
                        // bRet is true only when the user picks the confirm button; cancel or
                        // dismiss does nothing.
                        opt.Act += bRet =>
                        {
                            try
                            {
                                if (!bRet)
                                {
                                    return;
                                }

                                ReqDelSubscribe(item.lUid);
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError("异常:" + ex.Message);
                            }
                        };

                        // Shown asynchronously, so the command returns before the user answers;
                        // the unsubscribe runs later from the callback.
                        MsgBoxService.ShowAsync(opt);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常:" + ex.Message);
                    }
                });
            }
        }
        #endregion
        
        #region  查看麦上规则&插队规则
        /// <summary>
        /// Unlike the subscribe commands, seat validity is checked before login, so clicking an
        /// empty seat never triggers a login prompt.
        /// </summary>
        public DelegateCommand PlaceOrderCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        
                        StatItem item = obj as StatItem;
                        if (item == null || !item.bIsHas || item.lUid <= 0)
                        {
                            return;
                        }

                        if (!FXService.Instance.bLogined)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetMainWnd());
                            return;
                        }

                        // Seat position is cleaned by FormatSeatPos, so "2号位" is sent as "2"; the
                        // top window handle travels with the message as a long.
                        MsgService.PostMsg(new PlacingOrder()
                        {
                            lMTUid = item.lUid, 
                            iSrcType = 0, 
                            iPlacingOrderType = 1, 
                            strPos = FormatSeatPos(item.sSeatPos),
                            Wnd = FXService.Instance.GetTopWnd().WindowToLong()
                        });
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常:" + ex.Message);
                    }
                });
            }
        }
        
        public DelegateCommand LookLevelCommand
        {
            get
            {
                // Shows level tips for the clicked seat at itemPoint, a position held elsewhere in
                // this view model.
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        StatItem item = obj as StatItem;
                        if (item == null || !item.bIsHas)
                        {
                            return;
                        }

                        // iType is 1 for a seat shown with the master icon and 2 for any other
                        // seat.
                        MsgService.PostMsg(new ToShowLevelTips()
                        {
                            lUid = item.lUid,
                            iType = item.bIsMasterIcon ? 1 : 2,
                            dPosX = itemPoint.X,
                            dPoxY = itemPoint.Y,
                        });
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常:" + ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Only posts the show flag; whatever handles CmdToSendOrder decides what to display.
        /// </summary>
        public void DispatchOrderCommand(bool show)
        {
            MsgService.PostMsg(new CmdToSendOrder(){Show = show});
        }
        #endregion

        #region AppletSeatInfo信息
        /// <summary>
        /// 检查并告知小程序显示相关坑位
        /// </summary>
        public void CheckNoticeAppletNativeLayoutInfo()
        {
            // Layout is only sent once an applet has registered for layout changes.
            if (!bRegAppletNativeLayoutChange)
            {
                return;
            }
            
            NoticeAppletNativeLayoutInfoOnUIAsync();
        }

        /// <summary>
        /// UI线程中执行告知小程序显示相关坑位
        /// </summary>
        private void NoticeAppletNativeLayoutInfoOnUIAsync()
        {
            // Queued to the UI thread because the layout code calls PointToScreen on WPF controls,
            // which must be accessed on the thread that owns them.
            Helper.InvokeOnUIAsync(NoticeAppletNativeLayoutInfo);
        }
        
        /// <summary>
        /// 告知小程序显示相关坑位
        /// </summary>
        public void NoticeAppletNativeLayoutInfo()
        {
            // Builds a screen layout for every seat shown natively, tagged with
            // kAppletSeatInfoKey, and always posts it, even when it is empty.
            var appletLayoutInfo = new VelreNex.Applet.NativeLayoutNotice();
            appletLayoutInfo.vNativeLayouList = new List<VelreNex.Applet.NativeLayout>();
            appletLayoutInfo.key = this.kAppletSeatInfoKey;
            // Screen offsets are divided by this dpi value so positions are sent relative to the
            // main view in scaled units.
            var dpi = DPIHelper.GetDpiFromVisual(JYMainView.Instance);
            try
            {
                // Returning here still runs the finally block, so an empty layout list is posted,
                // which tells the applet there are no seats to show.
                if (bIsVirtualImagePK)
                {
                    //虚拟人党员pk场景下没法展示定制小程序麦位坑位
                    return;
                }
                // All positions are offsets from the main view's top-left corner, not absolute
                // screen coordinates.
                var wndPoint = JYMainView.Instance.PointToScreen(new Point(0, 0));
                //普通麦位
                if (eRoomType != RoomType.TYPE_RARoom)
                {
                    var normalSeatPoint = MaiUserControl.Instance.PointToScreen(new Point(0, 0));
                    // First seat anchor: with the seat control at screen x 300, the window at x
                    // 100 and dpi 1.0, firstSeat_X is (300 − 100) / 1.0 + 52 = 252.
                    int firstSeat_X = (int)((normalSeatPoint.X - wndPoint.X) / dpi + 52);
                    int firstSeat_Y = (int)((normalSeatPoint.Y - wndPoint.Y) / dpi + 26);
                    // At most eight seats are placed, in two rows of four; entries in vStatItems
                    // beyond eight get no layout.
                    for (int i = 0; i < vStatItems.Count; i++)
                    {
                        if (i >= 8)
                        {
                            break;
                        }

                        var layoutItem = new VelreNex.Applet.NativeLayout();
                        layoutItem.props = GetAppletSeatPropStringByStatItem(vStatItems[i]);
                        layoutItem.dpi = dpi;
                        layoutItem.width = iNormalSeatAvatarSize;
                        layoutItem.height = iNormalSeatAvatarSize;
                        // Grid placement: index 5 is in the second row, so left is firstSeat_X +
                        // 149 and top is firstSeat_Y + 130.
                        if (i < 4)
                        {
                            layoutItem.top = firstSeat_Y;
                            layoutItem.left = firstSeat_X + 149 * i;
                        }
                        else
                        {
                            layoutItem.top = firstSeat_Y + 130;
                            layoutItem.left = firstSeat_X + 149 * (i - 4);
                        }

                        appletLayoutInfo.vNativeLayouList.Add(layoutItem);
                    }
                }
                //接待
                if (eRoomType != 0 && eRoomType != RoomType.TYPE_AURoom)
                {
                    var receptionPoint = ReceptionUserControl.Instance.gdButton.PointToScreen(new Point(0, 0));
                    var layoutItem = new VelreNex.Applet.NativeLayout();
                    layoutItem.dpi = dpi;
                    layoutItem.props = GetAppletSeatPropStringByStatItem(ReceptionSeat);
                    layoutItem.height = iBigSeatAvatarSize;
                    layoutItem.width = iBigSeatAvatarSize;
                    // Big seats share the same formula: offset from the window, divided by dpi,
                    // plus 30 on each axis.
                    layoutItem.left = (int)((receptionPoint.X - wndPoint.X) / dpi + 30);
                    layoutItem.top = (int)((receptionPoint.Y - wndPoint.Y) / dpi + 30);
                    appletLayoutInfo.vNativeLayouList.Add(layoutItem);
                }

                // OD and JK rooms add the boss seat.
                if (eRoomType == RoomType.TYPE_ODRoom || eRoomType == RoomType.TYPE_JKRoom)
                {
                    //音匠
                    var bossPoint = BossUserControl.Instance.btnBoss.PointToScreen(new Point(0, 0));
                    var layoutItem = new VelreNex.Applet.NativeLayout();
                    layoutItem.dpi = dpi;
                    layoutItem.props = GetAppletSeatPropStringByStatItem(BossStat);
                    layoutItem.height = iBigSeatAvatarSize;
                    layoutItem.width = iBigSeatAvatarSize;
                    layoutItem.left = (int)((bossPoint.X - wndPoint.X) / dpi + 30);
                    layoutItem.top = (int)((bossPoint.Y - wndPoint.Y) / dpi + 30);
                    appletLayoutInfo.vNativeLayouList.Add(layoutItem);
                }

                // RA rooms add two more big seats, guard and high guard, each anchored to its own
                // button.
                if (eRoomType == RoomType.TYPE_RARoom)
                {
                    //堂主
                    var guardSeatPoint = RadioRoom.Instance.GuardSeatButton.PointToScreen(new Point(0, 0));
                    var layoutItem = new VelreNex.Applet.NativeLayout();
                    layoutItem.dpi = dpi;
                    layoutItem.props = GetAppletSeatPropStringByStatItem(GuardSeat);
                    layoutItem.height = iBigSeatAvatarSize;
                    layoutItem.width = iBigSeatAvatarSize;
                    layoutItem.left = (int)((guardSeatPoint.X - wndPoint.X) / dpi + 30);
                    layoutItem.top = (int)((guardSeatPoint.Y - wndPoint.Y) / dpi + 30);
                    appletLayoutInfo.vNativeLayouList.Add(layoutItem);
                    
                    //总长
                    var highGuardSeatPoint = RadioRoom.Instance.HighGuardSeatButton.PointToScreen(new Point(0, 0));
                    var layoutItem2 = new VelreNex.Applet.NativeLayout();
                    layoutItem2.dpi = dpi;
                    layoutItem2.props = GetAppletSeatPropStringByStatItem(HighGuardSeat);
                    layoutItem2.height = iBigSeatAvatarSize;
                    layoutItem2.width = iBigSeatAvatarSize;
                    layoutItem2.left = (int)((highGuardSeatPoint.X - wndPoint.X) / dpi + 30);
                    layoutItem2.top = (int)((highGuardSeatPoint.Y - wndPoint.Y) / dpi + 30);
                    appletLayoutInfo.vNativeLayouList.Add(layoutItem2);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                // Posting in finally means that after an exception the applet still gets whatever
                // entries were added before the failure.
                MsgService.PostMsg(appletLayoutInfo, MsgBusCrossMode.SpecificMem);
            }
        }
        
        /// <summary>
        /// 将坑位信息变成小程序坑位描述信息
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GetAppletSeatPropStringByStatItem(StatItem item)
        {
            // Returns URL-encoded JSON describing the seat's occupant; on any exception it returns
            // the empty string.
            string appletSeatPropString = "";
            try
            {
                var appletSeatPropInfo = new AppletSeatPropInfo();
                // For an empty seat the default AppletSeatPropInfo is serialized with no user
                // fields filled in.
                if (item.bIsHas)
                {
                    appletSeatPropInfo.uid = item.lUid.ToString();
                    appletSeatPropInfo.avatarUrl = item.sAvatarUrl;
                    appletSeatPropInfo.nick = item.sNick;
                }
                
                appletSeatPropString = JsonSerializer.Serialize(appletSeatPropInfo);
                // Encoding runs after serialization, so the receiver has to URL-decode before
                // parsing the JSON.
                appletSeatPropString = HttpUtility.UrlEncode(appletSeatPropString);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return appletSeatPropString;
        }
        #endregion
        
        #region 鹅厂调试数值处理
        // 鹅厂想监控hyman是否下发ROOM_ORDER_LIST_CHANGE完整信息
        // 正常app可以误报，测试环境可以开启test开关，读取C:\\huyatest1111.test setting:mainpush_op_log_on 数值进行打印
        private uint GetDebugValue(string optionName)
        {
            try
            {
                // Reads an integer from the DebugOption section; GetPrivateProfileInt returns the
                // given default -9999 when the key is absent.
                return Win32.GetPrivateProfileInt("DebugOption", optionName, -9999, "C:\\huyatest1111.test");
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("MediaPlay", $"exception=>{e}");
            }

            // Reached only when the read throws, so 0 means the read failed rather than that the
            // key held 0.
            return 0;
        }
        #endregion
        #region 嗨豆陪伴相关

        /// <summary>
        /// Bindable properties: Set updates the field and raises the change notification when the
        /// value changes.
        /// </summary>
        public bool bShowEnterAnima
        {
            get { return _bShowEnterAnima; }
            set { this.Set(nameof(bShowEnterAnima), ref _bShowEnterAnima, value); }
        }

        public string sCurrNickName
        {
            get { return _sCurrNickName; }
            set { this.Set(nameof(sCurrNickName), ref _sCurrNickName, value); }
        }

        public string sCurrLogoURL
        {
            get { return _sCurrLogoURL; }
            set { this.Set(nameof(sCurrLogoURL), ref _sCurrLogoURL, value); }
        }

        /// <summary>
        /// Plain auto-properties with no change notification.
        /// </summary>
        public ACIntimacyControl ACIntimacyEffectCtrl { get; set; }
        
        public bool bIsPlaying { get; set; }

        /// <summary>
        /// Attaches OnMicEffectElapsed to the timer from a background task but does not start it;
        /// ACInimacyDataHandle(true) starts it. Each call adds one more subscription, and the
        /// handler then runs that many times per tick.
        /// </summary>
        private void StartEnterEffectTimer()
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        m_EnterEffectTimer.Elapsed += OnMicEffectElapsed;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Counts down every effect entry once per timer tick and removes those that reach zero
        /// through RemoveMicEffect. An entry with iTimeNum 3 is removed on its third tick.
        /// </summary>
        private void OnMicEffectElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                //单次作用分发出去的能有多少次算多少次  一次分发对应一个定时器
                foreach (long key in vMicEffectInfoDic.Keys)
                {
                    var value = vMicEffectInfoDic[key];
                    // Null entries are skipped and keep their keys in the dictionary.
                    if (value == null) continue;
                    value.iTimeNum -= 1;
                    if (value.iTimeNum <= 0)
                    {
                        RemoveMicEffect(key, value.mStatItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// true starts the effect timer when entering a room. false stops it and clears all queued
        /// enter and seat effect data so nothing carries over to the next room.
        /// </summary>
        private void ACInimacyDataHandle(bool isEnter)
        {
            try
            {
                if (isEnter)
                {
                    //进入房间  委派开始
                    m_EnterEffectTimer.Start();
                }
                else
                {
                    bShowEnterAnima = false;
                    // Cleared under a lock on the collection itself, matching how other code in
                    // this class guards vEnterEffectUserInfo.
                    lock (vEnterEffectUserInfo)
                    {
                        vEnterEffectUserInfo.Clear();
                    }
                    //清理动效饿缓存数据
                    m_EnterEffectTimer.Stop();
                    lock (vMicEffectInfoDic)
                    {
                        vMicEffectInfoDic.Clear();
                    }
                    bIsPlaying = false;
                    // Restoring the first-enter flag lets the next room entry be treated as a
                    // fresh arrival.
                    bIsFirstEnter = true;
                    if (ACIntimacyEffectCtrl != null)
                        ACIntimacyEffectCtrl.CleanEffect();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Decodes an interaction notice off the UI thread after a fixed delay and passes its seat
        /// effect list to ACIntimacyMicEffectHandle.
        /// </summary>
        private void AccompanyIntimateUserInteractInfoNotice(List<byte> vData)
        {
            try
            {
                System.Threading.Tasks.Task.Factory.StartNew(() => 
                {
                    try
                    {
                        // Waits 1.5 seconds before parsing; if no presenter uid is set by then,
                        // the notice is discarded.
                        Thread.Sleep(1500);
                        if (m_lPid <= 0)
                        {
                            return;
                        }
                        // vData was captured when the notice arrived, so the delayed task parses
                        // the bytes received then.
                        var rsp = WupHelper.ByteToResp<ACIntimateUserInteractInfo>(vData.ToArray());
                        if (rsp == null)
                        {
                            LogHelper.LogError("rsp == null");
                            return;
                        }
                        
                        //在麦上的  
                        ACIntimacyMicEffectHandle(rsp.vForEffect2);
                        // Logged after the handler runs, so the count shows the list that was
                        // passed to it.
                        LogHelper.LogInfo($"rsp.lBoss = {rsp.lBoss}, rsp.vForEffect2.Count={rsp.vForEffect2.Count}");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
               
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion
    }
}
