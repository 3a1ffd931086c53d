/*
 * Runs the accompaniment and order-reception side of the watch-room view model, plus the handler
 * for the presenter's live-stream info reply. Seat updates drive most of it. The seat scan sets
 * bBossSeatHasUser and iMySeatType, and their setters reset the order counters, move the order
 * state, start or stop the one-second tick timer tm, and show or hide the reception result window.
 * Server pushes on EventArgsPush also change the order state and counts. Every change to the
 * state, the counts or the tick rebuilds sBossSeatStateNotice through the iOrderTickTime setter.
 * Requests to the "accompanyui" service fetch a seat user's master profile, the presenter's
 * dispatch privilege and the reception totals; their callbacks write back into this shared state.
 * InitPeiWan must run before eSeatModeType or ResetPeiWan is used, because both touch the boss
 * animation timer it creates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows;
using Zenterix.JiaoYou.Module.Model;
using Zenterix.MsgBus;
using Zenterix.RoomExtra;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using Zenterix.RoomExtra.UPActivity;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;
using Wup;
using BelvaTra.Net;
using BelvaTra.MsgBox;
using BelvaTra.Login;
using System.Web;
using Zenterix.PlayerModel;

using System.Threading;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = Zenterix.MsgBus.TafReq;
    // The order the guru order module (GuruInfosManagerVM) takes on the ThDispatcher.
    using PlacingOrder = Zenterix.MessageBus.CmdJiaoYouOrder.PlacingOrder;
        public partial class WatchVM : ViewModelBase
        {
                /// <summary>
                /// Callback for a live-info request. param is an object[] holding either [request]
                /// or [retry flag, request]. A null packet counts as a failure and is retried while
                /// the presenter is unchanged. A reply is applied only if it has streams and still
                /// matches the current lPid, lTid and lSid; applying it updates the playback info
                /// and starts audience video.
                /// </summary>
                private void _onReqLivingInfoAction(UniPacket packet, int id, int iResult, object param)
                {
                        try
                        {
                                // If param is not an object[], the cast throws and the outer catch
                                // logs it.
                                object[] Params = (object[])param;
                                ZENTERIX.GetLivingInfoReq req = null;
                                bool bTryAgainAfterQueryLeong=false;
                                // One element means request only, and the retry flag stays false.
                                // Two elements means flag first, then request. Any other length
                                // leaves req null, so the first req field read below throws into
                                // the outer catch.
                                if (Params.Length == 1)
                                {
                                        req = Params[0] as ZENTERIX.GetLivingInfoReq;
                                }
                                else if (Params.Length == 2)
                                {
                                        req = Params[1] as ZENTERIX.GetLivingInfoReq;
                                        bTryAgainAfterQueryLeong = (bool)(Params[0]);
                                }
                                // Clears the in-flight flag under the same lock object used
                                // elsewhere, so a new live-info request can be issued whether or
                                // not this reply succeeds.
                                lock (_reqLivingInfoLockObj)
                                {
                                        bIsReqLivingInfo = false;
                                }

                                if (packet == null)
                                {
                                        Logging.Impl.Info(string.Format("ReqLivingInfo fail! channel:{0}, sid:{1}, lpid:{2}", req.lTopSid, req.lSubSid, req.lPresenterUid));
                                        // The presenter changed after the request was sent, so the
                                        // failure is stale. It is logged and dropped without
                                        // retrying or touching the try counter.
                                        if (req.lPresenterUid != lPid) {
                                                 Logging.Impl.Info(string.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}", req.lTopSid,req.lSubSid,req.lPresenterUid, lTid,lSid,lPid));
                                                 return ;
                                        }
                                        // The counter persists across callbacks and returns to 0
                                        // only when a packet arrives. With a limit of 3, for
                                        // example, the first two consecutive failures re-request
                                        // and the third falls through to the flag check.
                                        this._iRequestLivingInfoTryCount++;
                                        if (this._iRequestLivingInfoTryCount < kMaxRequestLivingInfoTryCount)
                                        {
                                                Logging.Impl.Info(string.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5},tryCount={6}", req.lTopSid, req.lSubSid, req.lPresenterUid, lTid, lSid, lPid, this._iRequestLivingInfoTryCount));
                                                _reqLivingInfo(req.lTopSid, req.lSubSid, req.lPresenterUid, bTryAgainAfterQueryLeong);
                                                return;
                                        }
                                        else if (bTryAgainAfterQueryLeong)
                                        {
                                                // Retries are used up. If the caller asked for a
                                                // further attempt, control passes to
                                                // _tryReqLivingInfo; the counter is not reset here,
                                                // so the next null packet still starts above the
                                                // limit.
                                                _tryReqLivingInfo();
                                        }
                                        return;
                                }
                                else
                                {
                                        this._iRequestLivingInfoTryCount = 0;

                                        ZENTERIX.GetLivingInfoRsp rsp = packet.PacketToResp<ZENTERIX.GetLivingInfoRsp>();
                                        // Only a reply whose notice lists at least one stream is
                                        // applied. A reply with no stream entries goes to the
                                        // error log branch.
                                        if (rsp != null && rsp.tNotice != null && rsp.tNotice.vStreamInfo!=null && rsp.tNotice.vStreamInfo.Count>0)
                                        {
                                                // The check uses the room's current ids, not the ids
                                                // in req. If the user moved to another presenter or
                                                // channel while the request was pending, the reply
                                                // is dropped.
                                                if (rsp.tNotice.lPresenterUid != lPid||
                                                        rsp.tNotice.lChannelId != lTid ||
                                                        rsp.tNotice.lSubChannelId != lSid)
                                                {
                                                        Logging.Impl.Info(string.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}", req.lTopSid, req.lSubSid, req.lPresenterUid, lTid, lSid, lPid));
                                                        return;
                                                }
                                                _handleLivingNotice(rsp.tNotice);
                                                BelvaTra.Log.Logging.Impl.Info(string.Format("请求开播信息返回，更新播放信息:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}", req.lTopSid, req.lSubSid, req.lPresenterUid, lTid, lSid, lPid));
                                                // The chosen line type is stored on the view model.
                                                // NONE_LINE_TYPE means no line was started, and only
                                                // then is nothing logged.
                                                iVideoPlayLineType = _startAudienceVideo();
                                                if (iVideoPlayLineType != PLAY_LINE_TYPE.NONE_LINE_TYPE)
                                                {
                                                        BelvaTra.Log.Logging.Impl.Info(string.Format("请求开播信息返回,播放线路类型,VideoPlayLineType={0}", iVideoPlayLineType));
                                                }
                                        }
                                        else
                                        {
                                              // The message reads rsp.tNotice.vStreamInfo.Count.
                                              // When rsp, tNotice or the stream list is null, that
                                              // read throws, and the inner catch logs the
                                              // exception text in place of the message.
                                              try
                                              {
                                                        BelvaTra.Log.Logging.Impl.Error(string.Format("请求开播信息返回，更新播放信息:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}，异常：流地址数为 {6}", req.lTopSid, req.lSubSid, req.lPresenterUid, lTid, lSid, lPid,rsp.tNotice.vStreamInfo.Count));
                                              }
                                              catch(Exception ex)
                                              {
                                                   BelvaTra.Log.Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
                                              }
                                        }

                                }
                        }
                        catch (Exception e)
                        {
                                Logging.Impl.Error(string.Format("Exception : {0}", e.ToString()));
                        }
                }
                /// <summary>
                /// Set from the acCheckPrivilege reply in getPresentAccPrivilege. It is false when
                /// lPid is 0 or when the reply cannot be parsed.
                /// </summary>
                public bool bPresentHasAccompanyPrivilege
                {
                        get => this._bPresentHasAccompanyPrivilege;
                        set => Set("bPresentHasAccompanyPrivilege", ref this._bPresentHasAccompanyPrivilege, value);
                }
                public bool bPresenterHasSkill
                {
                        get => this._bPresenterHasSkill;
                        set => Set("bPresenterHasSkill", ref this._bPresenterHasSkill, value);
                }

                // boss 图片
                public int iImgBossFrameAnimIndex
                {
                        // Frame index advanced by BossFrameAnimTimer_Elapsed; the change notice
                        // lets the view switch the boss frame image.
                        get => this._iImgBossFrameAnimIndex;
                        set => Set("iImgBossFrameAnimIndex", ref _iImgBossFrameAnimIndex, value);
                }
                public int iImgBossSofaAnimIndex
                {
                        get => this._iImgBossSofaAnimIndex;
                        set => Set("iImgBossSofaAnimIndex", ref _iImgBossSofaAnimIndex, value);
                }
                /// <summary>
                /// Creates the boss animation timer but does not start it; the eSeatModeType setter
                /// enables it. Both that setter and ResetPeiWan dereference the timer, so this must
                /// run first.
                /// </summary>
                public void InitPeiWan()
                {
                        bossFrameAnimTimer = new System.Timers.Timer();
                        // 35 ms per tick gives roughly 28 frame steps per second.
                        bossFrameAnimTimer.Interval = 35;
                        bossFrameAnimTimer.Elapsed += BossFrameAnimTimer_Elapsed;
                }
                /// <summary>
                /// Only stops the timer and keeps it, so a later Mode_Boss assignment to
                /// eSeatModeType can enable it again.
                /// </summary>
                public void ResetPeiWan()
                {
                        bossFrameAnimTimer.Stop();
                }
                // 获取当前uid的模特信息，value shape [[]], everyline is a attr.
                public void FetchUserMasterProfile(long lUserId)
                {
                        // Asks the accompany service for a seat user's master profile. It marks
                        // the matching seat as a master when the reply lists any skill, and keeps
                        // the serialized reply on the seat so PlaceOrderCommand can decode it
                        // later without another request.
                        try
                        {
                                // For a non-positive uid or when no room type is set, no request
                                // is sent; every seat whose lUid equals the argument is marked as
                                // not a master. With lUserId 0, that means seats whose lUid is 0.
                                if (lUserId <= 0 || eJiaoyouRoomType == JIAOYOU_ROOM_TYPE.NONE_ROOM)
                                {
                                        foreach (MeetingSeatInfo item in vMeetSeats)
                                        {
                                                if (item.lUid == lUserId)
                                                        item.bMaster = false;
                                        }
                                        return;
                                }

                                ACGetUserMasterProfileReq req = new ACGetUserMasterProfileReq();
                                req.tId = new ZENTERIX.UserId();
                                // The request carries lCurrentHoverUid rather than the argument.
                                // The callback drops the reply when the hover uid no longer equals
                                // lUserId, so only the profile for the seat still hovered gets
                                // stored.
                                req.tId.lUid = lCurrentHoverUid;
                                var e = new TafReq
                                {
                                        Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetUserMasterProfile"),
                                        ActOnCall = (pack, id, iRetCode, context) =>
                                        {
                                                try
                                                {
                                                        if (lCurrentHoverUid != lUserId) return;
                                                        ACGetUserMasterProfileRsp rsp = WupHelper.PacketToResp<ACGetUserMasterProfileRsp>(pack);
                                                        if (rsp == null) return;
                                                        // A null data or vSkill in the reply makes this read
                                                        // throw, which the callback's own catch logs. No
                                                        // seat is changed in that case.
                                                        bool bIsMaster = rsp.data.vSkill.Count > 0; //判断该用户是否为模特
                                                        foreach (MeetingSeatInfo item in vMeetSeats)
                                                        {
                                                                if (item.lUid == lUserId)
                                                                {
                                                                        // The bytes are taken from the whole reply, not only
                                                                        // the skills. PlaceOrderCommand decodes them back
                                                                        // into an ACGetUserMasterProfileRsp.
                                                                        item.bMaster = bIsMaster;
                                                                        // 为延迟操作准备
                                                                        item.MasterProfile = Wup.WupHelper.RespToBytes<ACGetUserMasterProfileRsp>(rsp).ToList();
                                                                        // Stops at the first seat with this uid, so a uid
                                                                        // that appears on more than one seat updates only
                                                                        // the earliest one in vMeetSeats.
                                                                        break;
                                                                }
                                                        }
                                                }
                                                catch (Exception e)
                                                {
                                                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                                                }
                                        }
                                };
                                // The request is sent asynchronously; this method returns before
                                // the callback runs, and the callback runs on whatever thread the
                                // network layer uses.
                                NetImpl.Req(e);
                        }
                        catch (Exception e)
                        {
                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                }
                /**
                 * 获取拉取派单权限~~
                 * 派单后台那边会把主播打vip标
                 * 用vip派单权限标识是否
                 * */
                public void getPresentAccPrivilege()
                {
                        // Checks whether the presenter lPid holds the dispatch privilege, sending
                        // the current user's id along. A zero result code sets the privilege true
                        // and the room type to the enum value 1; any other code sets false and the
                        // enum value 0.
                        try
                        {
                                // lPid 0 means no presenter is known yet. The privilege is cleared
                                // locally and nothing is sent.
                                if (lPid == 0)
                                {
                                        bPresentHasAccompanyPrivilege = false;
                                        return;
                                }
                                ZENTERIX.ACCheckPrivilegeReq req = new ZENTERIX.ACCheckPrivilegeReq();
                                req.lUid = lPid;
                                req.tId = CenterInfo.Instance.UserId();
                                var e = new TafReq
                                {
                                        Pack = WupHelper.MakeupPacket(req, "accompanyui", "acCheckPrivilege"),
                                        ActOnCall = (pack, id, iRetCode, tempobj) =>
                                        {
                                                try
                                                {
                                                        ZENTERIX.ACCheckPrivilegeRsp rsp = WupHelper.PacketToResp<ZENTERIX.ACCheckPrivilegeRsp>(pack);
                                                        if (rsp == null)
                                                        {
                                                                // On an unparseable reply only the privilege is
                                                                // cleared. eJiaoyouRoomType keeps whatever value it
                                                                // had before.
                                                                Logging.Impl.Error(string.Format("获取主播派单权限失败:iCode={0}", iRetCode));
                                                                bPresentHasAccompanyPrivilege = false;
                                                                return;
                                                        }
                                                        bPresentHasAccompanyPrivilege = rsp.tRet.iRet == 0 ? true : false;
                                                        // The room type is derived from the same result
                                                        // code. For example, iRet 0 gives
                                                        // (JIAOYOU_ROOM_TYPE)1 and iRet 5 gives
                                                        // (JIAOYOU_ROOM_TYPE)0. Other checks here compare
                                                        // against Play_Together_Room and NONE_ROOM, so this
                                                        // value gates the seat and reception logic.
                                                        eJiaoyouRoomType = (JIAOYOU_ROOM_TYPE)(rsp.tRet.iRet == 0 ? 1 : 0);
                                                        Logging.Impl.Info(string.Format("主播派单权限:iRet={0}", rsp.tRet.iRet));
                                                        DispatcherHelper.InvokeOnUIAsync(() =>
                                                        {
                                                        });
                                                }
                                                catch (Exception e)
                                                {
                                                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                                                }
                                        }
                                };
                                NetImpl.Req(e);
                        }
                        catch (Exception e)
                        {
                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                }
                /// <summary>
                /// Runs on a thread-pool thread on each boss timer tick and steps both indexes with
                /// wraparound. For example, with 8 frame images, index 7 goes to 0. A zero image
                /// count makes the modulo throw, and the catch logs it.
                /// </summary>
                private void BossFrameAnimTimer_Elapsed(object sender, ElapsedEventArgs e1)
                {
                        try
                        {
                                iImgBossFrameAnimIndex = (iImgBossFrameAnimIndex + 1) % ibossFrameAnimImgCount;
                                iImgBossSofaAnimIndex = (iImgBossSofaAnimIndex + 1) % ibossSofaAnimImgCount;
                        }
                        catch (Exception e)
                        {
                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                }
                /// <summary>
                /// The getter builds a new command on every read. The parameter is the clicked
                /// MeetingSeatInfo. For an occupied seat of a master, it rebuilds the profile
                /// stored by FetchUserMasterProfile and posts a PlacingOrder message on
                /// ThDispatcher with the seat position, uid and skills.
                /// </summary>
                public DelegateCommand PlaceOrderCommand => new DelegateCommand(obj =>
                {
                        try
                        {
                                if (obj == null) return;
                                MeetingSeatInfo user = obj as MeetingSeatInfo;
                                if (user == null || !user.bHasUser) return; //空麦
                                // A logged-out user gets the login flow instead, and the click is
                                // abandoned; the order must be placed again after login.
                                if (!CenterInfo.Instance.UserInfo.bLogined)
                                {
                                        BelvaTra.Login.LoginService.Instance.Login(null);
                                        return;
                                }
                                // MasterProfile is filled only by FetchUserMasterProfile when the
                                // seat was hovered. A seat never profiled, or a non-master,
                                // therefore does nothing here.
                                if (user.MasterProfile == null || user.MasterProfile.Count == 0) return; //非模特
                                //模特存在
                                ACGetUserMasterProfileRsp en = WupHelper.ByteToResp<ACGetUserMasterProfileRsp>(user.MasterProfile.ToArray());
                                if (en != null)
                                {
                                        PlacingOrder po = new PlacingOrder();
                                        po.lMTUid = user.lUid;
                                        po.iSrcType = 0; //直播大厅
                                        // The message is posted whenever data and vSkill are
                                        // present. With an empty skill list, iSkillId keeps its
                                        // default and the skill detail list stays null, but the
                                        // order is still sent.
                                        if (en.data != null && en.data.vSkill != null)
                                        {
                                                if (en.data.vSkill.Count > 0)
                                                {
                                                        //获取模特下标为0的技能
                                                        po.iSkillId = en.data.vSkill[0].tStat.iSkillId;
                                                        //获取每个模特的所有技能
                                                        po.vAccompanyMasterSkillDetail = new List<List<System.Byte>>();
                                                        // Each skill is serialized separately in list order,
                                                        // so element 0 of vAccompanyMasterSkillDetail
                                                        // describes the same skill whose id was copied into
                                                        // iSkillId.
                                                        foreach (AccompanyMasterSkillDetail skill in en.data.vSkill)
                                                        {
                                                                po.vAccompanyMasterSkillDetail.Add(WupHelper.RespToBytes<AccompanyMasterSkillDetail>(skill).ToList());
                                                        }
                                                }
                                                po.iPos = user.iPos;
                                                ThDispatcher.Current.PostMessage(po);// 驱动前往下单
                                        }
                                }
                        }
                        catch (Exception e)
                        {
                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                });
                /// <summary>
                /// Holds the elapsed seconds for the boss seat. Its setter does not raise its own
                /// change notice; it rebuilds sBossSeatStateNotice from the current order state,
                /// the user count and the price, so the other order setters reassign it to refresh
                /// the text.
                /// </summary>
                public int iOrderTickTime
                {
                        get => _iOrderTickTime;
                        set
                        {
                                _iOrderTickTime = value;
                                TimeSpan ts = TimeSpan.FromSeconds(value);
                                // Hours appear only when non-zero. For example, 125 s gives
                                // "02:05" and 3725 s gives "1:02:05". TimeSpan.Hours excludes
                                // whole days, so 90000 s (25 h) shows "1:00:00".
                                string sOrderTimeTick = ts.Hours > 0 ? string.Format("{0}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds) : string.Format("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
                                string Strtemp = "";
                                switch (_iOrderState)
                                {
                                        case OrderState.Empty:
                                                Strtemp = "已空 " + sOrderTimeTick;
                                                break;
                                        case OrderState.ToSeatWaitForOrder:
                                                Strtemp = "上麦-派单 " + sOrderTimeTick;
                                                break;
                                        case OrderState.SeatInOrdering:
                                                Strtemp = "派单-下单 " + sOrderTimeTick;
                                                break;
                                        // The Ordering state ignores the tick and shows the user
                                        // count and the total with two decimals. For example, 2
                                        // users and 12.5 give "已下单 2人共12.50元"; N2 follows the
                                        // current culture's separators.
                                        case OrderState.Ordering:
                                                Strtemp = string.Format("已下单 {0}人共{1:N2}元", _iOrderUserCount, _iOrderPriceCount);
                                                break;
                                        // Any other state value clears the notice text.
                                        default:
                                                break;
                                }
                                sBossSeatStateNotice = Strtemp;
                        }
                }
                public string sBossSeatStateNotice
                {
                        get => _sBossSeatStateNotice;
                        set => Set("sBossSeatStateNotice", ref _sBossSeatStateNotice, value);
                }

                public OrderState iOrderState
                {
                        get => _iOrderState;
                        set
                        {
                                Set("iOrderState", ref _iOrderState, value);
                                // Reassigning the tick to itself makes its setter rebuild the
                                // notice for the new state; the same pattern follows the count and
                                // price setters below.
                                iOrderTickTime = iOrderTickTime;
                        }
                }
                public int iOrderUserCount
                {
                        get => _iOrderUserCount;
                        set
                        {
                                Set("iOrderUserCount", ref _iOrderUserCount, value);
                                iOrderTickTime = iOrderTickTime;
                        }
                }
                public float iOrderPriceCount
                {
                        get => _iOrderPriceCount;
                        set
                        {
                                Set("iOrderPriceCount", ref _iOrderPriceCount, value);
                                iOrderTickTime = iOrderTickTime;
                        }
                }
                public ReceptionistData ReceptionServiceData
                {
                        get => _receptionServiceData;
                        set => Set("ReceptionServiceData", ref _receptionServiceData, value);
                }

                /// <summary>
                /// The seat type of the current user on this device, set from the seat scan in
                /// _updateMySelfRecptionState. A change resets the tick and either clears the
                /// reception data or runs the one-time reception setup. Every assignment, changed
                /// or not, recomputes the entrance button and the apply-list permission.
                /// </summary>
                public ZENTERIX.MFSeatType iMySeatType
                {
                        get => _iMySeatType;
                        set
                        {
                                // The reset branch runs before Set, so code called from it (such
                                // as _resetMyReceptionData) still sees the previous seat type.
                                if (value != _iMySeatType)
                                {
                                        iOrderTickTime = 0;
                                        if (value != ZENTERIX.MFSeatType.MF_ME_ACCOMPANY)
                                        {
                                                _resetMyReceptionData();
                                        }
                                        else
                                        {
                                                initReceptionVm();
                                        }
                                }
                                Set("iMySeatType", ref _iMySeatType, value);
                                // SetAcReceptionCtrlVisbible posts a button message only when
                                // visibility actually flips, so repeated assignments with the same
                                // value post nothing.
                                SetAcReceptionCtrlVisbible(_iMySeatType == ZENTERIX.MFSeatType.MF_ME_ACCOMPANY);
                                // 如果是管理员，或者自己在陪玩麦上
                                if (bHasMgrAction || value == ZENTERIX.MFSeatType.MF_ME_ACCOMPANY) bHasApplyListMgr = true;
                                else bHasApplyListMgr = false;
                        }
                }
                public bool bHasApplyListMgr
                {
                        get => _bHasApplyListMgr;
                        set => Set("bHasApplyListMgr", ref _bHasApplyListMgr, value);
                }
                /// <summary>
                /// Whether the boss seat is occupied, set by _updateBossSeatUserState. It returns
                /// early when unchanged, so the counters and state reset only on real transitions:
                /// gaining a user moves to ToSeatWaitForOrder and losing one moves to Empty.
                /// </summary>
                public bool bBossSeatHasUser
                {
                        get => _bBoosSeatHasUser;
                        set
                        {
                                if (value == _bBoosSeatHasUser) return;
                                //UI 开始显示倒计时
                                iOrderTickTime = 0;
                                iOrderUserCount = 0;
                                iOrderPriceCount = 0.0f;
                                if (value && value != _bBoosSeatHasUser)
                                {
                                        iOrderState = OrderState.ToSeatWaitForOrder;
                                }
                                else if (!value)
                                {
                                        iOrderState = OrderState.Empty;
                                }
                                Set("bBossSeatHasUser", ref _bBoosSeatHasUser, value);
                        }
                }
                /// <summary>
                /// Clears the order figures for this user while keeping the state consistent with
                /// the boss seat, then stops tm. The ?. guards the time before initReceptionVm has
                /// created the timer.
                /// </summary>
                private void _resetMyReceptionData()
                {
                        iOrderPriceCount = 0;
                        iOrderUserCount = 0;
                        iOrderState = bBossSeatHasUser ? OrderState.ToSeatWaitForOrder : OrderState.Empty;
                        sBossSeatStateNotice = "";
                        iOrderTickTime = 0;
                        tm?.Stop();
                }
                /// <summary>
                /// Full reset of the reception view data. Setting bBossSeatHasUser false first
                /// moves the state to Empty if it was occupied. The iMySeatType assignment runs its
                /// own reset when the type changes. The result window is hidden asynchronously on
                /// the UI thread.
                /// </summary>
                private void _resetReceptionVmData()
                {
                        bBossSeatHasUser = false;
                        iMySeatType = ZENTERIX.MFSeatType.MF_EMPTY;
                        iOrderPriceCount = 0;
                        iOrderUserCount = 0;
                        iOrderState = OrderState.Empty;
                        sBossSeatStateNotice = "";
                        iOrderTickTime = 0;
                        tm?.Stop();
                        _iMeOnSeatTime = 0;
                        ReceptionServiceData = new ReceptionistData();
                        _hideReceptionResultWnd();
                }
                /// <summary>
                /// The boss seat counts as occupied only in a Play_Together_Room and only when some
                /// seat with a user has MF_BOSS type. In any other room type the result is false.
                /// </summary>
                private void _updateBossSeatUserState()
                {
                        bool bBossHasUser = false;
                        foreach (MeetingSeatInfo item in _vMeetSeats)
                        {
                                if (item.bHasUser && eJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Room && item.iSeatType == ZENTERIX.MFSeatType.MF_BOSS)
                                {
                                        bBossHasUser = true;
                                        break;
                                }
                        }
                        bBossSeatHasUser = bBossHasUser;
                }
                /// <summary>
                /// Scans the seats for the current user on this device, tracks whether someone else
                /// holds an accompany seat, and starts or stops the tick. It decides whether the
                /// reception result window should show or hide, then stores the found seat type in
                /// iMySeatType, whose setter performs the reset or setup.
                /// </summary>
                private void _updateMySelfRecptionState()
                {
                        try
                        {
                                // Outside a Play_Together_Room nothing is updated, including
                                // iMySeatType.
                                if (eJiaoyouRoomType != JIAOYOU_ROOM_TYPE.Play_Together_Room) return;
                                bool bSomeOneAccompany = false;
                                ZENTERIX.MFSeatType temptype = ZENTERIX.MFSeatType.MF_EMPTY;
                                if (_vMeetSeats != null)
                                {
                                        foreach (MeetingSeatInfo item in _vMeetSeats)
                                        {
                                                // A seat matches only when both the uid and the
                                                // device GUID match. The same account seated from
                                                // another device therefore counts as someone else.
                                                // If several seats match, the last one wins.
                                                if (item.lUid == CenterInfo.Instance.UserId().lUid && item.sDeviceId == sDeviceGuid) //此用户在设备上
                                                {
                                                        temptype = item.iSeatType;
                                                        _iMeOnSeatTime = item.iMeOnSeatTm;//上麦时间
                                                }
                                                else
                                                {   //有其他人上麦
                                                        if (item.iSeatType == ZENTERIX.MFSeatType.MF_ME_ACCOMPANY
                                                                && item.bHasUser && item.lUid != 0)
                                                                bSomeOneAccompany = true;
                                                }
                                        }
                                }
                                if (temptype == ZENTERIX.MFSeatType.MF_ME_ACCOMPANY)
                                {
                                        // start tick
                                        if (tm != null && tm.Enabled == false)
                                        {
                                                // 1000 ms means each Elapsed adds exactly one second
                                                // to iOrderTickTime.
                                                tm.Interval = 1000;
                                                iOrderTickTime = 0;
                                                tm.Start();
                                        }
                                        // iMySeatType still holds the previous type here, so this
                                        // detects the switch onto the accompany seat.
                                        if (temptype != iMySeatType)
                                        { // model change to PeiWanMode, hide.
                                                _hideReceptionResultWnd();
                                        }
                                }
                                else
                                {
                                        // After stopping the tick, the window decision is made.
                                        // Leaving the accompany seat while logged in fetches the
                                        // totals and shows the window. Otherwise the window is
                                        // hidden when another user holds an accompany seat or when
                                        // nobody is logged in.
                                        if (tm != null && tm.Enabled == true)
                                        {
                                                tm?.Stop();
                                        }
                                        //直接就上麦 --> 从mic下来 （自动化工具执行）不触发show_window 
                                        if (iMySeatType == ZENTERIX.MFSeatType.MF_ME_ACCOMPANY
                                                && temptype != iMySeatType
                                                && CenterInfo.Instance.UserInfo.bLogined
                                        )
                                        {
                                                // 测试需求，小窗口自动弹出
                                                ShowReceptionWindow();
                                        }
                                        else if (bSomeOneAccompany)
                                                _hideReceptionResultWnd(); //游离态不显示
                                        else if (!CenterInfo.Instance.UserInfo.bLogined)
                                                _hideReceptionResultWnd();
                                }

                                // Assigned last so every comparison above sees the previous type.
                                // The setter then resets or initializes as needed.
                                iMySeatType = temptype;
                        }
                        catch (Exception e)
                        {
                                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                }
                /// <summary>
                /// Posts a show or hide message for the accompany seat entrance button only when
                /// the requested visibility differs from the cached bAcReceptionCtrlShow.
                /// Exceptions are swallowed, which can leave the cache out of step with the posted
                /// state.
                /// </summary>
                private void SetAcReceptionCtrlVisbible(bool bShow)
                {
                        try
                        {
                                if (bShow != bAcReceptionCtrlShow)
                                {
                                        bAcReceptionCtrlShow = bShow;
                                        Zenterix.RoomExtra.UPActivity.ShowActivityButtons buttons = new Zenterix.RoomExtra.UPActivity.ShowActivityButtons();
                                        buttons.activityButtonType = Zenterix.RoomExtra.UPActivity.ActivityButtonType.E_ACCOMPANY_SEAT_ENTRANCE;
                                        buttons.activityData.bShow = bShow;
                                        BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(buttons);
                                }
                        }
                        catch
                        {
                        }
                }
                //显示小窗口
                private void _createAndShowReceptionResultWnd()
                {
                        // Runs on the UI thread. The window is created once with the main window
                        // as owner and reused on later calls; each call shows it again.
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                                try
                                {
                                        if (_receptionResultWnd == null)
                                        {
                                                _receptionResultWnd = new ReceptionResultWnd();
                                                _receptionResultWnd.Owner = Application.Current.MainWindow;
                                        }
                                        _receptionResultWnd?.Show();
                                }
                                catch (Exception e)
                                {
                                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                                }
                        });
                }
                //隐藏小窗口
                private void _hideReceptionResultWnd()
                {
                        // Hides the window on the UI thread only if it exists and is visible. The
                        // window is kept, not closed, so the next show reuses it.
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                                if (_receptionResultWnd != null)
                                {
                                        try
                                        {
                                                if (_receptionResultWnd.IsVisible)
                                                {
                                                        _receptionResultWnd?.Hide();
                                                }
                                        }
                                        catch (Exception e)
                                        {
                                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                                        }
                                }
                        });
                }

                /// <summary>
                /// Requests the reception totals counted from _iMeOnSeatTime, the seat time
                /// captured in the last seat scan. When lPid is set and the reply parses, the
                /// totals replace ReceptionServiceData. The window is then shown whenever a
                /// non-zero uid is logged in, even after a null reply, in which case it keeps the
                /// previous data.
                /// </summary>
                public void ShowReceptionWindow()
                {
                        try
                        {
                                GetReceptionistDataByTimeReq req = new GetReceptionistDataByTimeReq();
                                req.tId = CenterInfo.Instance.UserId();
                                req.lOfferSeatTime = _iMeOnSeatTime;
                                var e = new TafReq
                                {
                                        Pack = WupHelper.MakeupPacket(req, "accompanyui", "getReceptionistDataByTime"),
                                        ActOnCall = (obj, id, iRetCode, objCallBack) =>
                                        {
                                                GetReceptionistDataByTimeRsp rspTemp = WupHelper.PacketToResp<GetReceptionistDataByTimeRsp>(obj);
                                                if (lPid > 0 && rspTemp != null)
                                                {
                                                        // The worth arrives in hundredths and is divided by
                                                        // 100 for display; for example, 1234 becomes 12.34.
                                                        ReceptionServiceData = new ReceptionistData()
                                                        {
                                                                iReceptionCustomerNum = rspTemp.iReceptionCustomerNum  // 接待用户数
                                                                                                                       ,iReceptionWorth = rspTemp.iReceptionWorth / 100f  // 接待总金额
                                                                                                                       ,iReceptionOrderNum = rspTemp.iReceptionOrderNum       // 接待订单数
                                                                                                                       ,dEvaluteScore = rspTemp.dEvaluteScore                 // 接待总评分
                                                                                                                       ,iPurchaseCustomerNum = rspTemp.iPurchaseCustomerNum   // 本次服务购单用户数
                                                        };
                                                }
                                                if (lPid == 0)
                                                {
                                                        Logging.Impl.Error(string.Format(" 请求接待数据，lPid=0!!!! iRetCode={0}。", iRetCode));
                                                }
                                                if (rspTemp == null)
                                                {
                                                        Logging.Impl.Error(string.Format(" 请求接待数据，回包为NULL，iRetCode={0}。", iRetCode));
                                                }
                                                // A logged-out user or a zero uid hides the window
                                                // instead, so a reply that arrives after logout does
                                                // not reopen it.
                                                if (CenterInfo.Instance.UserId().lUid == 0 || CenterInfo.Instance.UserInfo.bLogined == false)
                                                { // 修复登录状态下触发无法关闭
                                                        _hideReceptionResultWnd();
                                                        return;
                                                }
                                                _createAndShowReceptionResultWnd();
                                        }
                                };
                                NetImpl.Req(e);
                        }
                        catch (Exception e)
                        {
                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                }
                /// <summary>
                /// One-time setup for the accompany seat. The bInitReceptionVm flag is checked and
                /// set under lock(this), so concurrent callers cannot both pass. It registers the
                /// dispatcher request to show the result window, hides the window on logout,
                /// creates tm and subscribes the push handler.
                /// </summary>
                private void initReceptionVm()
                {
                        lock (this)
                        {
                                if (bInitReceptionVm == true)
                                {
                                        return;
                                }
                                bInitReceptionVm = true;
                        }
                        try
                        {
                                ReceptionActServerPushEvent();
                                ThDispatcher.Current.Register(typeof(toShowReceptionResultWindow).ToString(), (obj) =>
                                {
                                        ShowReceptionWindow();
                                });
                                BelvaTra.Login.LoginService.Instance.LoginStateChanged += (obj) =>
                                {
                                        try
                                        {
                                                if (obj.bLogined == false)  //退出登录 -- 隐藏接待数据结果窗口-陪玩
                                                {
                                                        _hideReceptionResultWnd();
                                                }
                                        }
                                        catch
                                        {
                                        }
                                };

                                // No interval is set here; _updateMySelfRecptionState sets 1000 ms
                                // before starting. Elapsed runs on a thread-pool thread, so the
                                // notice text is updated off the UI thread.
                                tm = new System.Timers.Timer();
                                tm.Elapsed += (e, s) =>
                                {
                                        iOrderTickTime = iOrderTickTime + 1;
                                };
                                ReceptionActServerPushEvent();
                        }
                        catch (Exception e)
                        {
                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                }

                /// <summary>
                /// The handler below reads the sender as a boxed int push id and, for order pushes,
                /// the argument as a List&lt;byte&gt; payload.
                /// </summary>
                public event EventHandler<object> EventArgsPush;
                /// <summary>
                /// Adds a new anonymous handler to EventArgsPush on every call. Because the
                /// handlers are lambdas, they cannot be removed individually, and each one stays
                /// attached for the life of this view model.
                /// </summary>
                private void ReceptionActServerPushEvent()
                {
                        EventArgsPush += (s, e) =>
                        {
                                try
                                {
                                        // Pushes are ignored unless a presenter is set, the room
                                        // source type equals 10 and the user sits on the accompany
                                        // seat.
                                        if (lPid <= 0 || CenterInfo.Instance.iRoomSourceType != 10) return;
                                        if (iMySeatType != ZENTERIX.MFSeatType.MF_ME_ACCOMPANY) return;
                                        // The status push moves the state to SeatInOrdering only
                                        // from Empty or ToSeatWaitForOrder, so an Ordering state
                                        // survives it; an empty boss seat forces Empty.
                                        if ((int)s == 1060001)//状态通知
                                        {
                                                if (_bBoosSeatHasUser)//boss有人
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
                                        else if ((int)s == 1060005)//下单信息
                                        {
                                                // The payload is decoded as a purchase notice. A
                                                // payload that is not a List<byte> causes a null
                                                // dereference here, which the catch below logs.
                                                ZENTERIX.AccompanyCustomerPurchaseInfoNotice notice = (e as List<byte>).ToArray().ByteToResp<ZENTERIX.AccompanyCustomerPurchaseInfoNotice>();
                                                if (notice != null)
                                                {
                                                        // The count and worth are set before the state, so
                                                        // each setter rebuilds the notice and the final
                                                        // state setter produces the Ordering text. The worth
                                                        // is in hundredths; for example, 2500 shows as
                                                        // 25.00.
                                                        iOrderUserCount = notice.iPurchaseMasterNum;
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
                                catch (Exception e1)
                                {
                                        Logging.Impl.Exception(string.Format("异常:{0}", e1.ToString()));
                                }
                        };
                }
                #region 单例
                /// <summary>
                /// Shared instance read from the lazy field, so it is created on first access.
                /// </summary>
                public static WatchVM Instance => lazy.Value;
                #endregion
                /// <summary>
                /// Lets callers outside the class raise a change notice for any named property,
                /// such as a derived one with no setter.
                /// </summary>
                public void StrPropertyChanged(string sProp)
                {
                        RaisePropertyChanged(sProp);
                }
                #region 聊天室
                                #region 通知服务器使用的房间信息(用于进入聊天室服务前准备..当前还有其它作用)
                                /// <summary>
                                /// bCurrentDeviceOnStream is derived from this GUID, so its change
                                /// notice is raised with every assignment.
                                /// </summary>
                                public string sCurrentInseatGuid
                                {
                                        get => _sCurrentInseatGuid;
                                        set
                                        {
                                                Set("sCurrentInseatGuid", ref _sCurrentInseatGuid, value);
                                                RaisePropertyChanged("bCurrentDeviceOnStream");
                                        }
                                }
                                public bool bCurrentDeviceOnStream
                                {
                                        get
                                        {
                                                // True when no seated GUID is recorded (an empty
                                                // string) or when it matches this device. A null
                                                // GUID would throw on Length.
                                                if ((sCurrentInseatGuid.Length == 0) || (sDeviceGuid == sCurrentInseatGuid)) return true;
                                                return false;
                                        }
                                }
                                /// <summary>
                                /// The presenter uid that request guards and reply filters compare
                                /// against; the code here treats 0 or below as no presenter.
                                /// </summary>
                                public long lPid { get; set; }         // 主播 PID
                                public long lTid { get; set; }         // 主播 TID
                                public long lSid { get; set; }         // 主播 SID
                                public long lRoomId { get; set; }      // 主播 Room-UID
                                /// <summary>
                                /// Setting true grants manager actions and refreshes both queue
                                /// button visibilities. Setting false leaves bHasMgrAction as it
                                /// was.
                                /// </summary>
                                public bool bIsAnchor                  // 是不是主播自己
                                {
                                        get => _bIsAnchor;
                                        set
                                        {
                                                Set("bIsAnchor", ref _bIsAnchor, value);
                                                if (value) bHasMgrAction = true;
                                                RaisePropertyChanged("bMasterMaixuBtnVisible");
                                                RaisePropertyChanged("bUserMaixuBtnVisible");

                                        }
                                }

                                // 头部区域需要的数据
                                public string sAnnouncement                             // 公会公告内容
                                {
                                        get => _sAnnouncement;
                                        set => Set("sAnnouncement", ref _sAnnouncement, value);
                                }
                                public string sPresenterNick                            // 主播昵称
                                {
                                        get => _sPresenterNick;
                                        set => Set("sPresenterNick", ref _sPresenterNick, value);
                                }
                                public bool bPresentIsFemale                            // 主播是否女性
                                {
                                        get => _bPresentIsFemale;
                                        set => Set("bPresentIsFemale", ref _bPresentIsFemale, value);
                                }
                                public string sPresenterAvatar                          // 主播头像
                                {
                                        get => _sPresenterAvatar;
                                        set => Set("sPresenterAvatar", ref _sPresenterAvatar, value);
                                }
                                public bool bPresenterOpenMike                          // 主播当前公聊区开麦状态
                                {
                                        get => _bPresenterOpenMike;
                                        set => Set("bPresenterOpenMike", ref _bPresenterOpenMike, value);
                                }

                                public bool bToastVisible
                                {
                                        get => _bToastVisible;
                                        set => Set("bToastVisible", ref _bToastVisible, value);
                                }
                                public string sToastMsg
                                {
                                        get => _sToastMsg;
                                        set => Set("sToastMsg", ref _sToastMsg, value);
                                }
                                public bool bApplyListToastVisible
                                {
                                        get => _bApplyListToastVisible;
                                        set => Set("bApplyListToastVisible", ref _bApplyListToastVisible, value);
                                }
                                public string sApplyListToastMsg
                                {
                                        get => _sApplyListToastMsg;
                                        set => Set("sApplyListToastMsg", ref _sApplyListToastMsg, value);
                                }

                        /// <summary>
                        /// Stored directly without a change notice, so bindings are not updated
                        /// when the session changes.
                        /// </summary>
                        public long lSession
                        {
                                get => _lLastNoticeSession;
                                set => _lLastNoticeSession = value;
                        }

                        /// <summary>
                        /// Replacing the whole collection raises a change notice. Changes to items
                        /// inside it rely on the items' own notifications.
                        /// </summary>
                        public ObservableCollection<MeetingSeatInfo> vMeetSeats
                        {
                                get => _vMeetSeats;
                                set => Set("vMeetSeats", ref _vMeetSeats, value);
                        }
                        /// <summary>
                        /// Every assignment re-enables or disables the boss animation timer: it
                        /// runs only in Mode_Boss. The three dependent visibility notices are
                        /// raised only when the mode actually changes. It needs the timer from
                        /// InitPeiWan.
                        /// </summary>
                        private SEAT_MODE_TYPE eSeatModeType
                        {
                                get => _eSeatModeType;
                                set
                                {
                                        SEAT_MODE_TYPE oriMode = _eSeatModeType;
                                        _eSeatModeType = value;
                                        // 开关动画点图片
                                        bossFrameAnimTimer.Enabled = eSeatModeType == SEAT_MODE_TYPE.Mode_Boss;
                                        if (oriMode != value)
                                        {
                                                RaisePropertyChanged("bMasterMaixuBtnVisible");
                                                RaisePropertyChanged("bUserMaixuBtnVisible");
                                                RaisePropertyChanged("bPlayTogetherTabIsVisible");
                                        }
                                }
                        }

                        /// <summary>
                        /// Set by getPresentAccPrivilege. It gates the boss seat scan, the self
                        /// seat scan and FetchUserMasterProfile, which compare it with
                        /// Play_Together_Room or NONE_ROOM.
                        /// </summary>
                        public JIAOYOU_ROOM_TYPE eJiaoyouRoomType
                        {
                                get => _eJiaoyouRoomType;
                                set => Set("eJiaoyouRoomType", ref _eJiaoyouRoomType, value);
                        }
                        #endregion
                #endregion
        }
}
