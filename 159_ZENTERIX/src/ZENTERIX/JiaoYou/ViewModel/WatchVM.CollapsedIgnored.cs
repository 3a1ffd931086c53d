/*
 * Keeps the watch view model in step with the JiaoYou live room: it takes bus notices and raw
 * network pushes, and it drives the microphone-seat workflow. RegistAction wires every handler.
 * Its handlers copy room identity (lPid, lTid, lSid, sRoomId) into shared fields, and the
 * privilege checks, seat requests and counters later read those fields, so the identity must be
 * set before they run. Seat actions all go through SendMeetingActionReq, whose callback moves
 * eSeatSatae between applying, in-seat and not-in-seat and then resyncs the heartbeat timers and
 * seat highlighting. Nearly every handler and command wraps its body in try/catch, so a failure
 * ends that one step without surfacing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zenterix.MessageBus;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdRoomMgr;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdJiaoYou;
using Wup;
using Wup.Jce;

namespace Zenterix.JiaoYou.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        #region 消息相应
        /// <summary>
        /// 响应外部Register
        /// </summary>
        private void RegistAction()
        {
            //注册进入音频房播放mp3处理的消息
            inAudioAction();
            //处理观众进入直播间就加载直播的. 
            initAudienceVideoAction();

            #region 注册消息
            // Both Register and the push subscription below add handlers, and += on EventArgsPush
            // appends a new delegate each time, so RegistAction is meant to run once per view
            // model; a second call would process every push twice.
            try
            {
                // A LiveInfoNotice is used in two passes. The checks on the bus thread decide
                // whether the notice concerns this room at all, and only then is room identity
                // copied on the UI thread.
                CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdVideo.LiveInfoNotice), ///通知    LiveInfoNotice消息
                (obj) =>
                {
                    try
                    {
                        var cmd = obj as Zenterix.MessageBus.CmdVideo.LiveInfoNotice;
                        if (cmd == null)
                        {
                            return;
                        }
                        // Any notice that reports a stopped stream clears the anchor flag before
                        // source type or presenter are checked, so even a non-JiaoYou notice
                        // resets it.
                        if (!cmd.IsLiving)
                        {
                            anchorVM.bIsAnchor = false;
                            
                           CommImpl.Impl.PostMessage(new TafLog(" LiveInfoNotice bIsAnchor={0}", anchorVM.bIsAnchor));
                        }

                        //新直播间没有开播也会通知自己的livenotice的
                        if (cmd.lPid == loginProxy.LoginArgs.lUid)
                        {
                            // Runs before the source-type filter, so the logged-in user's own
                            // presenter level is refreshed even when their room is not of type 10
                            // or has not started.
                            RequestPresenterLevelInfo(cmd.lPid, true); //获取主播等级信息
                        }

                        //非交友直播，不处理
                        if (cmd.lPid == 0 || cmd.iSourceType != 10)
                        {
                            // Presenter 0, or a source type other than 10, ends handling here. The
                            // log in the LiveTypeChangeNotice handler labels type 10 as the
                            // JiaoYou template.
                            return;
                        }

                        // An end-of-live notice clears seat state only when it names the room
                        // currently held in lPid. A notice for some other presenter is ignored, so
                        // the current room's seats survive.
                        if (!cmd.IsLiving)//结束直播：麦位状态清空
                        {
                            if (cmd.lPid == lPid)//新直播间没有开播也会通知
                            {
                                ResetData();
                            }

                            return;
                        }

                        // Field writes and the follow-up calls are marshalled to the UI thread
                        // because these properties may be bound to the view.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                lPid = cmd.lPid;
                                lTid = cmd.lTid;
                                lSid = cmd.lSid;
                                sRoomId = string.Format("{0}", cmd.iRoomId);

                                // The current user id falls back to the anonymous login uid when
                                // nobody is logged in, so lCurrentUserId is filled in both cases.
                                if (loginProxy != null && loginProxy.LoginArgs != null && loginProxy.LoginArgs.bLogin == true)
                                {
                                    lCurrentUserId = loginProxy.LoginArgs.lUid;
                                }
                                else
                                {
                                    lCurrentUserId = loginProxy.LoginArgs.lAnonymousLoginUid;
                                }
                                // These run only after lPid, lTid and lSid are assigned:
                                // HandleUserRoleChangeNotice returns early while lPid <= 0, and
                                // getRoomMgrPrivilege sends lTid and lSid to the server.
                                HandleLiveInfoNotice(cmd);
                                HandleUserRoleChangeNotice();
                                iRenQiCount = cmd.AttendeeCount;
                                // Announcement and counter fetches happen only when the viewer is
                                // the presenter of this room.
                                if (lPid == loginProxy.LoginArgs.lUid)
                                {
                                    FetchLiveAnnouncement();//获取直播公告
                                    getFireCount();
                                    getSubscribeCount();
                                    getWatcherViewerCount();
                                }

                                // The speaking animation timer is started on every live notice
                                // that gets this far; Start is called whether or not it is already
                                // running.
                                speakingAnimTimer.Start();
                            }
                            catch (Exception ex1)
                            {
                            }
                        });
                    }
                    catch
                    {
                    }
                });

                ///播放视频
                CommImpl.Impl.Register(typeof(PlayVideo), (obj) =>
                {
                    try
                    {
                        // PlayVideo and StopVideo both end in ResetData, and only once a room has
                        // been joined (lPid > 0). Before that there is no seat state to clear.
                        if (lPid <= 0)
                        {

                            return;
                        }
                        //播放视频
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
           {
               try
               {
                   ResetData();
               }
               catch (Exception ex1)
               {

               }
           });


                    }
                    catch (Exception ex)
                    {
                    }
                });

                ///停止播放视频
                CommImpl.Impl.Register(typeof(StopVideo), (obj) =>
                {
                    try
                    {
                        // Same guard and UI-thread reset as the PlayVideo handler.
                        if (lPid <= 0)
                        {

                            return;
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                ResetData();
                            }
                            catch (Exception ex1)
                            {

                            }
                        });



                    }
                    catch (Exception ex)
                    {
                    }
                });

                //用户身份变更
                CommImpl.Impl.Register(typeof(UserRoleChangeNotice), (obj) =>
                {
                    try
                    {
                        // The notice carries nothing this handler reads; it serves only as a
                        // trigger to recompute privileges from the current room fields.
                        if (!(obj is UserRoleChangeNotice))
                        {
                            return;
                        }
                        HandleUserRoleChangeNotice();
                    }
                    catch
                    {
                    }
                });

                // Answers a query through the callback on the request itself. The reply holds a
                // fresh list, so the caller never receives the _vSendGiftUserList collection.
                CommImpl.Impl.Register(typeof(JiaoYouSendGiftUserListReq), (obj) =>
                    {
                        try
                        {
                            JiaoYouSendGiftUserListReq msg = obj as JiaoYouSendGiftUserListReq;
                            if (msg == null)
                            {
                                return;
                            }

                            JiaoYouSendGiftUserListReqRsp rsp = new JiaoYouSendGiftUserListReqRsp();
                            rsp.vUserList = new List<JiaoYouSendGiftUserInfo>();
                            // Only the values are copied, in the collection's enumeration order.
                            // An empty collection yields an empty, non-null vUserList.
                            foreach (KeyValuePair<long, JiaoYouSendGiftUserInfo> item in _vSendGiftUserList)
                            {
                                rsp.vUserList.Add(item.Value);
                            }
                            msg.act?.Invoke(rsp);
                        }
                        catch
                        {
                        }
                    });

                CommImpl.Impl.Register(typeof(IsInMeetingSeatReq), (obj) =>
                    {
                        try
                        {
                            IsInMeetingSeatReq msg = obj as IsInMeetingSeatReq;
                            if (msg == null)
                            {
                                return;
                            }

                            IsInMeetingSeatRsp rsp = new IsInMeetingSeatRsp();
                            // Only kInSeat counts as seated. A user who is still applying
                            // (kApplying) gets false.
                            rsp.bIsInSeat = eSeatSatae == MeetingSeatState.kInSeat;
                            msg.act?.Invoke(rsp);
                        }
                        catch
                        {
                        }
                    });

                //开播类型变更通知
                Zenterix.MessageBus.CommImpl.Impl.Register(typeof(LiveTypeChangeNotice), (obj) =>
                    {
                        // _iLiveSourceType is also the gate for the push handler below. Storing
                        // the new type at once stops push processing when the type leaves 10.
                        try
                        {
                            LiveTypeChangeNotice msg = obj as LiveTypeChangeNotice;

                            if (msg != null)
                            {
                                this._iLiveSourceType = msg.iLiveSourceType;
                                CommImpl.Impl.PostMessage(new TafLog(string.Format("开播类型 iLiveSourceType={0},是否为交友模板 {1}", this._iLiveSourceType, (this._iLiveSourceType == 10)), false));

                                // Switching to any type other than 10 leaves the JiaoYou view
                                // through ExitVideo. This handler does not marshal to the UI
                                // thread.
                                if (this._iLiveSourceType != 10)
                                {
                                    ExitVideo();
                                }
                            }
                        }
                        catch (Exception ex1)
                        {
                        }
                    });

                // Raw server pushes are told apart by e.lUri. Each URI is matched against a fixed
                // value, so at most one branch decodes a given push.
                NetImpl.Impl.EventArgsPush += new EventHandler<PushArgs>((s, e) =>
                    {
                        try
                        {
                            //非交友直播，不处理
                            if (lPid <= 0 || _iLiveSourceType != 10)
                            {
                                // Pushes are dropped until a room is joined and while the live
                                // type is anything other than 10. This keeps seat, PK and counter
                                // pushes for other live types out of this model.
                                return;
                            }

                            // One Jce input stream over the payload is shared by whichever branch
                            // matches; each branch reads its own packet type from it.
                            JceInputStream jin = new JceInputStream(e.vData.ToArray());
                            //上麦下麦通知
                            if (e.lUri == 1025601)
                            {
                                // Seat sync pushes go on to DoAddMeetingSeatingPush, which filters
                                // them by presenter and session again.
                                ZENTERIX.LiveMeetingSyncNotice pack = new ZENTERIX.LiveMeetingSyncNotice();
                                pack.ReadFrom(jin);
                                DoAddMeetingSeatingPush(pack);
                            }
                            if (e.lUri == 1025604)
                            {
                               
                                // URI 1025604 carries a MakeFriendsPKInfo packet. It is handed to
                                // HandlePKInfo and tagged as a push.
                                ZENTERIX.MakeFriendsPKInfo pack = new ZENTERIX.MakeFriendsPKInfo();
                                pack.ReadFrom(jin);
                                HandlePKInfo(pack, true, PKLogType.kPush);
                               
                            }
                            //分享主播直播间计数
                            if (e.lUri == 1000104)
                            {
                               
                                ZENTERIX.LiveSharedNotify pack = new ZENTERIX.LiveSharedNotify();
                                pack.ReadFrom(jin);
                                // The packet is decoded, but only the count is used. Each
                                // room-share push adds one to iAddedSharedCount.
                                iAddedSharedCount++;
                            }
                            //分享视频计数
                            if (e.lUri == 1000108)
                            {
                              
                                ZENTERIX.FansVideoSharedNotify pack = new ZENTERIX.FansVideoSharedNotify();
                                pack.ReadFrom(jin);
                                // Video-share pushes go into the same counter as room shares, so
                                // iAddedSharedCount is the sum of both.
                                iAddedSharedCount++;
                            }

                            //人气值增量消息
                            if (e.lUri == 8006)
                            {
                               
                                ZENTERIX.AttendeeCountNotice pack = new ZENTERIX.AttendeeCountNotice();
                                pack.ReadFrom(jin);

                                // The pushed attendee count replaces iRenQiCount outright rather
                                // than being added to it.
                                iRenQiCount = pack.iAttendeeCount;
                            }

                            //直播页订阅数变化通知
                            if (e.lUri == 3104)
                            {
                              
                                ZENTERIX.SubscribeInfoNotify pack = new ZENTERIX.SubscribeInfoNotify();
                                pack.ReadFrom(jin);
                                // iAddedSubscribeCount takes the pushed iToCount as an absolute
                                // value, overwriting what the profile request stored.
                                iAddedSubscribeCount = pack.iToCount;
                            }

                            //主播等级信息推送
                            if (e.lUri == 7709)
                            {
                          
                                // Presenter level pushes are passed through unchanged to
                                // HandlePresenterLevelNotice.
                                ZENTERIX.PresenterLevelNotice pack = new ZENTERIX.PresenterLevelNotice();
                                pack.ReadFrom(jin);

                                HandlePresenterLevelNotice(pack);
                               
                            }

                            //开播贡献度通知
                            if (e.lUri == 6630)
                            {
                               
                                ZENTERIX.ContributionPresenterRsp pack = new ZENTERIX.ContributionPresenterRsp();
                                pack.ReadFrom(jin);
                                // The fire count takes the pushed contribution score lScore
                                // directly.
                                iFireCount = pack.lScore;
                            }

                            //直播信息变化推送
                            if (e.lUri == 8004)
                            {
                                JceInputStream jin1 = new JceInputStream(e.vData.ToArray());

                                LiveInfoChangedNotice pack = new LiveInfoChangedNotice();
                                pack.ReadFrom(jin1);
                            }
                        }
                        catch (Exception ex1)
                        {
                        }
                    });

                // Puts the model into a presenter's room before any LiveInfoNotice arrives. Room
                // identity is set first, and then the profile is fetched to correct the room id
                // and counters.
                CommImpl.Impl.Register(typeof(PlayVideoToJiaoYou), (obj) =>
                {                  
                    try
                    {
                        PlayVideoToJiaoYou recMsg = obj as PlayVideoToJiaoYou;
                        if (recMsg == null)
                        {
                            return;
                        }

                        // sPresenterNick is taken from the login proxy's AudienceNick, not from
                        // the message.
                        lPid = recMsg.lPid;
                        sPresenterNick = loginProxy.AudienceNick;
                        sRoomId = recMsg.iRoomId.ToString();
                        // A zero lTid or lSid in the message keeps the earlier value instead of
                        // clearing it. For example, lTid 5 followed by a message with lTid 0
                        // leaves lTid at 5.
                        if (recMsg.lTid != 0)
                        {
                            lTid = recMsg.lTid;
                        }
                        if (recMsg.lSid != 0)
                        {
                            lSid = recMsg.lSid;
                        }
                        // With lPid 0 there is no presenter to query, so the profile and level
                        // requests are skipped and only the fields above change.
                        if (lPid != 0)
                        {
                            if (anchorVM.bIsAnchor)
                            {
                                RequestPresenterLevelInfo(recMsg.lPid, true); //获取主播等级信息
                            }

                            // The profile is requested for the presenter (lPid), while tId
                            // identifies the requesting user.
                            GetUserProfileReq req = new GetUserProfileReq();
                            req.tId = new UserId();
                            loginProxy.FillUserId(req.tId);
                            req.lUid = lPid;
                            TafReq TafReq = new TafReq();
                            TafReq.Pack = WupHelper.MakeupPacket(
                                req,
                                "huyauserui",
                                "getUserProfile");
                            // In the callback, the profile's room id replaces the one from the
                            // message and the subscriber count is seeded. The counter fetches run
                            // only after a successful decode; a null response leaves everything
                            // unchanged.
                            TafReq.act = (UniPacket packet) =>
                            {
                                GetUserProfileRsp objRsp = WupHelper.PacketToResp<GetUserProfileRsp>(packet);
                                if (objRsp == null)
                                {
                                    return;
                                }
                                sRoomId = objRsp.tUserProfile.tPresenterBase.iRoomId.ToString();
                                iAddedSubscribeCount = objRsp.tUserProfile.tUserBase.iSubscribedCount;
                                getFireCount();
                                getSubscribeCount();
                                getWatcherViewerCount();
                            };
                            Zenterix.MessageBus.NetImpl.Impl.NetRequest(TafReq);
                        }


                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
            #endregion
        }
        #endregion


        /// <summary>
        /// 获取自己身份信息
        /// </summary>
        private void getRoomMgrPrivilege()
        {
            // The rules apply in order: a logged-out user has no manager actions, the presenter in
            // their own room always has them, and with no room joined no one has them. Only the
            // remaining case asks the server.
            if (!loginProxy.LoginArgs.bLogin)
            {
                bHasMgrAction = false;
                return;
            }
            // loginUid/主播自己看自己
            if (lPid == loginProxy.LoginArgs.lUid)
            {
                bHasMgrAction = true;
                return;
            }
            // This check follows the own-room check, so it only matters for a logged-in user who
            // is not the presenter.
            if (lPid == 0)
            {
                bHasMgrAction = false;
                return;
            }

            //GetAuditorRoleReq
            GetAuditorRoleReq roleReq = new GetAuditorRoleReq();
            // The request names the user (tId), the presenter (lPresenterUid) and the channel pair
            // lTid and lSid, which the server reads as lSubcid.
            roleReq.tId = new UserId();
            loginProxy.FillUserId(roleReq.tId);
            roleReq.lPresenterUid = lPid;

            //新增tid和subcid
            roleReq.lTid = lTid;
            roleReq.lSubcid = lSid;
            CommImpl.Impl.PostMessage(new TafLog(string.Format("请求用户身份:lPresenterUid={0}，lTid={1},lSubcid={2},lUid={3}", lPid, lTid, lSid, loginProxy.LoginArgs.lUid)));


            TafReq roleTafReq = new TafReq();
            roleTafReq.Pack = WupHelper.MakeupPacket(roleReq, "liveui", "getAuditorRole");
            // A failed decode logs iRetCode and leaves bHasMgrAction as it was. It does not reset
            // the flag to false.
            roleTafReq.act3 = (UniPacket packet, object objCallBack, int iRetCode) =>
            {
                AuditorEnterLiveNotice objRsp = WupHelper.PacketToResp<AuditorEnterLiveNotice>(packet);
                if (objRsp == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("获取房管派单权限失败:iCode={0}", iRetCode), true));
                    return;
                }
                //ZENTERIX.AuditorEnterLiveNotice里几个派单相关权限：
                //1.EAR_NORMAL_MANAGER	这是房管。
                //2.EAR_OWVP_USER	这是本房间交友嘉宾。
                //3.EAR_SUPER_MANAGER	这是客服。
                EAuditorUserType eAuditorUserType = (EAuditorUserType)objRsp.iUserType;
                // Manager actions are granted for exactly three auditor types: normal manager, the
                // room's own guest user, and super manager. Any other iUserType gives false.
                bHasMgrAction = (eAuditorUserType == EAuditorUserType.EAR_NORMAL_MANAGER || eAuditorUserType == EAuditorUserType.EAR_OWVP_USER || eAuditorUserType == EAuditorUserType.EAR_SUPER_MANAGER);

                CommImpl.Impl.PostMessage(new TafLog(string.Format("获取房管派单权限:UserRole={0},isMgr={1}", eAuditorUserType, bHasMgrAction)));
            };
            NetImpl.Impl.NetRequest(roleTafReq);
        }

        /// <summary>
        /// Asks the accompany service whether the presenter (lPid, not the viewer) holds the
        /// accompany privilege, and stores the answer in bPresentHasAccompanyPrivilege.
        /// </summary>
        public void getPresentAccPrivilege()
        {
            // Logged-out users and rooms that have not been joined get false straight away,
            // without a request.
            if (!loginProxy.LoginArgs.bLogin || lPid == 0)
            {
                bPresentHasAccompanyPrivilege = false;
                return;
            }

            ACCheckPrivilegeReq checkPrivilageReq = new ACCheckPrivilegeReq();
            checkPrivilageReq.lUid = lPid;
            loginProxy.FillUserId(checkPrivilageReq.tId);

            TafReq CheckReq = new TafReq();
            CheckReq.Pack = WupHelper.MakeupPacket(checkPrivilageReq, "accompanyui", "acCheckPrivilege");
            CheckReq.act3 = (UniPacket packet, object objCallBack, int iRetCode) =>
            {
                ACCheckPrivilegeRsp rspData = WupHelper.PacketToResp<ACCheckPrivilegeRsp>(packet);
                if (rspData == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("获取主播派单权限失败:iCode={0}", iRetCode), true));
                    return;
                }
                // The privilege is granted only when the server's tRet.iRet is 0; any other code,
                // such as 1, gives false. A decode failure leaves the earlier value in place.
                bPresentHasAccompanyPrivilege = rspData.tRet.iRet == 0 ? true : false;
                CommImpl.Impl.PostMessage(new TafLog(string.Format("主播派单权限:iRet={0}", rspData.tRet.iRet)));
            };
            NetImpl.Impl.NetRequest(CheckReq);
        }


        /// <summary>
        /// Applies a seat sync push only when it matches both the current presenter and the current
        /// seat session. Pushes from an earlier session or another room are dropped.
        /// </summary>
        private void DoAddMeetingSeatingPush(ZENTERIX.LiveMeetingSyncNotice pack)
        {
            if (pack == null || pack.tStat == null || pack.tStat.lPresenterUid != lPid || pack.tStat.lSessionId != lSessionId)
            {
                return;
            }
            // lockNoticeObj serialises HandleMeetingSyncNotice, so two pushes cannot update seat
            // state at the same time.
            lock (lockNoticeObj)
            {
                if (HandleMeetingSyncNotice(pack))
                {
                    // When HandleMeetingSyncNotice returns true, HandleAnchorTransfer runs on a
                    // pool thread after a 100 ms sleep. The queued work does not hold
                    // lockNoticeObj.
                    ThreadPool.QueueUserWorkItem((obj2) =>
                    {
                        Thread.Sleep(100);
                        HandleAnchorTransfer(pack);
                    });
                }
            }
        }
        /// <summary>
        /// Recomputes bHasMgrAction from login state and room-manager status, then starts three
        /// asynchronous privilege requests. It returns right away when no room is joined.
        /// </summary>
        private void HandleUserRoleChangeNotice()
        {
            try
            {
                if (lPid <= 0)
                {
                    return;
                }
                if (!loginProxy.LoginArgs.bLogin)
                {
                    bHasMgrAction = false;
                }
                else
                {
                    // bIsRoomMgr is read as soon as SendMessage returns. It reflects the
                    // room-manager answer only if the IsRoomMgrReq handler calls act before
                    // SendMessage returns; otherwise it stays false.
                    bool bIsRoomMgr = false;
                    IsRoomMgrReq req = new IsRoomMgrReq();
                    req.act += (bool objRsp) =>
                    {
                        try
                        {
                            bIsRoomMgr = objRsp;
                        }
                        catch (Exception ex)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("异常：{0}", ex.Message), true));
                        }
                    };
                    // The presenter viewing their own room counts as a manager whatever the
                    // room-manager answer is.
                    CommImpl.Impl.SendMessage(req);
                    // loginUid/主播自己看自己
                    bHasMgrAction = lPid == loginProxy.LoginArgs.lUid || bIsRoomMgr;
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("是否是管理员权限，bHasMgrAction={0}，是否是主播 ={1},是否是房管 ={2}", bHasMgrAction, (lPid == loginProxy.LoginArgs.lUid), bIsRoomMgr)));

                    // These requests finish later. getRoomMgrPrivilege in particular overwrites
                    // bHasMgrAction when its response arrives, so the value set just above is
                    // provisional.
                    getPresentAccPrivilege();
                    getRoomMgrPrivilege();
                    FetchPKPrivilege();
                }

                // The apply-list window is closed using the provisional value, that is, before any
                // of the asynchronous privilege responses can change it.
                if (!bHasMgrAction)
                {
                    CloseApplyListWndAction?.Invoke();
                }
            }
            catch
            {
            }
        }

        #region 麦上嘉宾心动值

        /// <summary>
        /// 清空麦上嘉宾心动值
        /// </summary>
        private RelayCommand _ClearCharmCmd;
        /// <summary>
        /// Each command property creates its RelayCommand on first access and returns that same
        /// instance afterwards.
        /// </summary>
        public RelayCommand ClearCharmCmd {
            get
            {
                return _ClearCharmCmd != null ? _ClearCharmCmd : _ClearCharmCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // An anchor whose stream is not live cannot clear charm values; viewers
                        // and live anchors go on to the confirmation dialog.
                        if (anchorVM.bIsAnchor && !anchorVM.bLivingState)
                        {
                            return;
                        }

                        Zenterix.MessageBus.CmdWin.MessageBoxReq msgBoxReq = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                        msgBoxReq.MsgText = "确定要清空所有麦上嘉宾的心动值？";
                        msgBoxReq.OkContent = "确定";
                        msgBoxReq.CancelContent = "取消";
                        msgBoxReq.act += (objCallback) =>
                        {
                            if (objCallback == null)
                            {
                                return;
                            }
                            // The dialog reports its choice as an object whose string form is
                            // parsed as a Boolean. A null result or "False" cancels, and only
                            // "True" sends the clear request.
                            if (!System.Convert.ToBoolean(objCallback.ToString()))
                            {
                                return;
                            }
                            DoClearAllCharmValue();
                        };
                        CommImpl.Impl.PostMessage(msgBoxReq);

                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// Sends the clear-charm request for the current seat session, lSessionId, and shows any
        /// message the server returns.
        /// </summary>
        private void DoClearAllCharmValue()
        {
            try
            {
                ClearMFCharmReq req = new ClearMFCharmReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lSessionId = lSessionId;
                TafReq Req = new TafReq();
                Req.eReqMode = TafReq.ReqModeTag.E_Mode_Net;
                Req.Pack = WupHelper.MakeupPacket(req, "mfui", "clearMFCharm");
                Req.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    // A response that arrives after leaving the room (lPid <= 0) is ignored, so no
                    // toast appears outside a room.
                    if (lPid <= 0)
                    {

                        return;
                    }
                    ClearMFCharmRsp objRsp = WupHelper.PacketToResp<ClearMFCharmRsp>(obj);
                    if (objRsp == null)
                    {
                        return;
                    }
                    // An empty sMessage shows nothing; any non-empty text is shown as a toast.
                    if (objRsp.sMessage.Length > 0)
                    {
                        ShowMessageToast(objRsp.sMessage);
                    }
                };
                NetImpl.Impl.NetRequest(Req);
            }
            catch
            {
            }
        }

        #endregion
        #region 申请麦位
        /// <summary>
        /// 申请麦位
        /// </summary>
        private RelayCommand _ApplyMeetingSeatCmd;
        public RelayCommand ApplyMeetingSeatCmd {
            get
            {
                return _ApplyMeetingSeatCmd != null ? _ApplyMeetingSeatCmd : _ApplyMeetingSeatCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // A logged-out user gets a login window request instead of a seat
                        // application.
                        if (loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                        {
                            Zenterix.MessageBus.CmdLogin.ReqLoginWnd reqLoginWnd = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                            CommImpl.Impl.PostMessage(reqLoginWnd);
                            return;
                        }
                        ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                        req.lUid = loginProxy.LoginArgs.lUid;
                        req.iAction = 3;//申请上麦
                        req.mpContext = new Dictionary<string, string>();
                        // The mpContext entry "guidpc" carries this device's GUID alongside action
                        // 3.
                        req.mpContext["guidpc"] = sDeviceGuid;//表示请求上麦的设备的GUID
                        this.SendMeetingActionReq(req);
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("申请上麦操作，sGuid={0}", sDeviceGuid)));

                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// Shared sender for every seat action. It stamps the user id and the current session onto
        /// the request, then updates local seat state from the reply according to req.iAction.
        /// </summary>
        private void SendMeetingActionReq(MeetingActionReq req)
        {
            try
            {
                // Requests that are null, have a negative action or come from a logged-out user
                // are dropped without any network call.
                if (req == null || req.iAction < 0 || loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                {
                    return;
                }
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lSessionId = lSessionId;
                TafReq Req = new TafReq();
                Req.eReqMode = TafReq.ReqModeTag.E_Mode_Net;
                Req.Pack = WupHelper.MakeupPacket(req, "mfui", "meetingUserAction");
                Req.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    // Replies to actions 8 and 14 are not processed, so they produce no toast and
                    // no state change.
                    if (req.iAction == 8 || req.iAction == 14)
                    {
                        return;
                    }
                    if (lPid <= 0)
                    {

                        return;
                    }
                    // A reply is ignored if the room has been left or the packet will not decode.
                    // Otherwise a non-empty server message is shown whether or not the call
                    // succeeded.
                    MeetingActionRsp objRsp = WupHelper.PacketToResp<MeetingActionRsp>(obj);
                    if (objRsp == null)
                    {
                        return;
                    }
                    if (objRsp.sMessage.Length > 0)
                    {
                        ShowMessageToast(objRsp.sMessage);
                    }
                    //回复正确申请处理
                    if (iRetCode == 0)
                    {
                        // State changes only when iRetCode is 0. Actions without a case here, such
                        // as 5, 12 and 13, get at most the toast above.
                        switch (req.iAction)
                        {
                            case 3://申请上麦
                                eSeatSatae = MeetingSeatState.kApplying;
                                UpdateHeartBeatTimer();
                                break;
                            case 4://取消申请上麦状态
                                eSeatSatae = MeetingSeatState.kNotInSeat;
                                UpdateHeartBeatTimer();
                                break;
                            case 9://主动下麦
                            case 8://禁用麦位
                                // Leaving the seat rewrites the seat list, so this case runs on
                                // the UI thread. The other cases only set the state and the
                                // timers.
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        eSeatSatae = MeetingSeatState.kNotInSeat;
                                        // The user's own occupied seat is replaced by an empty
                                        // entry, which is merged in through
                                        // CheckAndUpdateMeetSeatItemInfo. The highlight, cursor
                                        // and audio streams are then recomputed from the updated
                                        // list.
                                        for (int i = 0; i < vMeetSeats.Count; i++)
                                        {
                                            MeetingSeatInfo ItemData = vMeetSeats[i];
                                            //自己从麦上下来
                                            if (ItemData.bHasUser && ItemData.lUid == loginProxy.LoginArgs.lUid)
                                            {
                                                var item = new MeetingSeatInfo();
                                                // The empty entry keeps the seat's position label
                                                // and margin. For example, iPos 3 gives the name
                                                // "3号麦位".
                                                item.sName = ItemData.iPos + "号麦位";
                                                item.ItemMargin = ItemData.ItemMargin;
                                                CheckAndUpdateMeetSeatItemInfo(vMeetSeats[i], item);
                                            }
                                        }
                                        UpdateHeartBeatTimer();
                                        UpdateMeetingSeatHighLightAndCursorState();
                                        UpdateAudioStream(this.vMeetSeats);
                                    }
                                    catch (Exception ex1)
                                    {
                                    }
                                });
                                break;

                        }
                    }
                };
                NetImpl.Impl.NetRequest(Req);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks the seats in list order. Occupied seats get no highlight and an arrow cursor.
        /// Among empty seats, only the first unlocked one is highlighted.
        /// </summary>
        private void UpdateMeetingSeatHighLightAndCursorState()
        {
            try
            {
                bool bNextHighLight = false;
                foreach (MeetingSeatInfo item in this.vMeetSeats)
                {
                    if (item.bHasUser)
                    {
                        item.bHighLight = false;
                        item.BtnCursor = System.Windows.Input.Cursors.Arrow;
                    }
                    else
                    {
                        // bNextHighLight is set only by an unlocked empty seat, so locked seats
                        // ahead of it do not take the highlight. For example, with [occupied,
                        // locked, empty, empty], only the third seat is highlighted.
                        if (bNextHighLight)
                        {
                            item.bHighLight = false;
                        }
                        else
                        {
                            if (item.bIsLock)
                            {
                                item.bHighLight = false;//!!!!有锁的先锁上
                            }
                            else//没有锁的先高亮
                            {
                                bNextHighLight = true;//!!!第一个等下高亮
                                item.bHighLight = true;
                            }

                        }

                        // An empty seat shows a hand cursor unless it is locked, so every free,
                        // unlocked seat looks clickable even when it is not highlighted. In the
                        // example above, the cursors are arrow, arrow, hand, hand.
                        item.BtnCursor = item.bIsLock ? System.Windows.Input.Cursors.Arrow : System.Windows.Input.Cursors.Hand;

                    }
                }
            }
            catch
            {
            }
        }




        /// <summary>
        /// Matches the two heartbeat timers to eSeatSatae, so at most one of them runs. The Enabled
        /// checks leave an already-running timer alone.
        /// </summary>
        private void UpdateHeartBeatTimer()
        {
            try
            {
                // Applying runs only the apply heartbeat, and being in the seat runs only the
                // in-seat heartbeat.
                switch (eSeatSatae)
                {
                    case MeetingSeatState.kApplying://申请中
                        if (!applySeatHeartBeatTimer.Enabled)
                        {
                            applySeatHeartBeatTimer.Start();
                        }
                        if (inseatHeartBeatTimer.Enabled)
                        {
                            inseatHeartBeatTimer.Stop();
                        }
                        break;
                    case MeetingSeatState.kInSeat://已在麦上
                        if (!inseatHeartBeatTimer.Enabled)
                        {
                            inseatHeartBeatTimer.Start();
                        }
                        if (applySeatHeartBeatTimer.Enabled)
                        {
                            applySeatHeartBeatTimer.Stop();
                        }
                        break;
                    // Every other state, including kNotInSeat, stops both timers.
                    default:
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
            catch
            {
            }
        }
        #endregion
        #region 取消申请麦位
        /// <summary>
        /// 取消申请麦位
        /// </summary>
        private RelayCommand _CancelApplyMeetingSeatCmd;
        public RelayCommand CancelApplyMeetingSeatCmd {
            get
            {

                return _CancelApplyMeetingSeatCmd != null ? _CancelApplyMeetingSeatCmd : _CancelApplyMeetingSeatCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                        {
                            return;
                        }
                        ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                        req.lUid = loginProxy.LoginArgs.lUid;
                        // Action 4 withdraws a pending application. A successful reply sets
                        // kNotInSeat and stops the apply heartbeat in SendMeetingActionReq.
                        req.iAction = 4;//取消申请上麦
                        this.SendMeetingActionReq(req);
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("取消上麦操作，sGuid={0}", sDeviceGuid)));
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
        }
        #endregion
        #region 下麦
        /// <summary>
        /// 下麦
        /// </summary>
        private RelayCommand _LeaveMeetingSeatCmd;
        public RelayCommand LeaveMeetingSeatCmd {
            get
            {
                return _LeaveMeetingSeatCmd != null ? _LeaveMeetingSeatCmd : _LeaveMeetingSeatCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                        {
                            return;
                        }
                        Zenterix.MessageBus.CmdWin.MessageBoxReq msgBoxReq = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                        msgBoxReq.MsgText = "确定要下麦吗？";
                        msgBoxReq.OkContent = "确定";
                        msgBoxReq.CancelContent = "取消";
                        // The leave request, report event and log are sent only after the dialog
                        // confirms with a value that parses as true.
                        msgBoxReq.act += (objCallback) =>
                        {
                            if (objCallback == null)
                            {
                                return;
                            }
                            if (!System.Convert.ToBoolean(objCallback.ToString()))
                            {
                                return;
                            }
                            DoLeaveMeetingSeat();
                            // The report event is posted right after the leave request is sent,
                            // without waiting for the server's reply.
                            CommImpl.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/Cancel"}); //点击下麦链路埋点(我的麦位)
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("下麦操作，sGuid={0}", sDeviceGuid)));
                        };
                        CommImpl.Impl.PostMessage(msgBoxReq);

                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// Sends action 9 for the logged-in user. The login and session checks are done by
        /// SendMeetingActionReq.
        /// </summary>
        private void DoLeaveMeetingSeat()
        {
            try
            {
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                req.lUid = loginProxy.LoginArgs.lUid;
                req.iAction = 9;//下麦
                CommImpl.Impl.PostMessage(new TafLog(string.Format("DoLeaveMeetingSeat,lTid={0},lSid={1},lPid={2},SessionID={3}", lTid, lSid, lPid, lSessionId)));
                this.SendMeetingActionReq(req);
            }
            catch
            {
            }
        }
        #endregion
        #region 开麦、关麦
        /// <summary>
        /// 开麦
        /// </summary>
        private RelayCommand _OpenMikeCmd;
        /// <summary>
        /// Action 13 is sent without a login check here; SendMeetingActionReq drops it for
        /// logged-out users. The reply only produces a toast.
        /// </summary>
        public RelayCommand OpenMikeCmd {
            get
            {
                return _OpenMikeCmd != null ? _OpenMikeCmd : _OpenMikeCmd = new RelayCommand(() =>
                {
                    try
                    {
                        ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                        req.lUid = loginProxy.LoginArgs.lUid;
                        req.iAction = 13;//开麦
                        this.SendMeetingActionReq(req);
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
        }
        /// <summary>
        /// 关麦
        /// </summary>
        private RelayCommand _CloseMikeCmd;
        /// <summary>
        /// Action 12 goes through the same path as 13. A successful reply changes no local seat
        /// state.
        /// </summary>
        public RelayCommand CloseMikeCmd {
            get
            {
                return _CloseMikeCmd != null ? _CloseMikeCmd : _CloseMikeCmd = new RelayCommand(() =>
                {
                    try
                    {
                        ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                        req.lUid = loginProxy.LoginArgs.lUid;
                        req.iAction = 12;//关麦
                        this.SendMeetingActionReq(req);
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
        }
        #endregion
        #region 开关静音
        /// <summary>
        /// 开关静音
        /// </summary>
        private RelayCommand _VioceCmd;
        /// <summary>
        /// Toggles mute. For example, volume 60 becomes 0 with 60 saved, and the next toggle
        /// restores 60.
        /// </summary>
        public RelayCommand VioceCmd {
            get
            {
                return _VioceCmd != null ? _VioceCmd : _VioceCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // Any volume of 0 counts as muted, even one the user set by hand, so the
                        // toggle then restores the last saved _iOldVoice.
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
                    }
                });
            }
        }
        #endregion

        #region 同意嘉宾上麦

        /// <summary>
        /// 同意嘉宾上麦
        /// </summary>
        private RelayCommand<object> _AgreeMeetingSeatCommand;
        /// <summary>
        /// Manager-side command that approves a seat application. The command parameter must be the
        /// MeetingSeatApplyInfo of the applicant.
        /// </summary>
        public RelayCommand<object> AgreeMeetingSeatCommand {
            get
            {
                return _AgreeMeetingSeatCommand != null ? _AgreeMeetingSeatCommand : _AgreeMeetingSeatCommand = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        // Any other parameter type is ignored without sending anything.
                        MeetingSeatApplyInfo item = obj as MeetingSeatApplyInfo;
                        if (item == null)
                        {
                            return;
                        }

                        ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                        // The request targets the applicant's uid, not the current user. Action 5
                        // gets no local state change in SendMeetingActionReq, so seat updates are
                        // left to later pushes or notices.
                        req.lUid = item.applyInfo.lUid;
                        req.iAction = 5;//同意嘉宾上麦
                        this.SendMeetingActionReq(req);
                    }
                    catch
                    {
                    }
                });
            }
        }
        #endregion

    }
}
