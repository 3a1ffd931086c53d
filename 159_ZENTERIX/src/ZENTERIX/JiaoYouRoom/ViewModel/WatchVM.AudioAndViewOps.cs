/*
 * Keeps the watch room's seat state, audio pulling and several small server requests in step with
 * the room. UpdateAudioStream turns the presenter fields and a seat list into one set of streams
 * and compares it with the last set kept in vTempStreams. It then restarts pulling through
 * MediaInterface, stops all streams, or, when the logged-in user is the presenter acting as
 * anchor, hands the set to anchorVM. CheckAndUpdateMeetSeatItemInfo merges a fresh seat record
 * into an existing one and resets per-user view state when the occupant changes. The network
 * methods pack a request with WupHelper, attach a callback and send it through NetImpl; the
 * callbacks update bound properties or seat items, and most methods log and swallow exceptions
 * instead of throwing.
 */
using System;
using GalaSoft.MvvmLight;
using System.Timers;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Zenterix.Converter;
using Zenterix.JiaoYouRoom.Model;
using System.Linq;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        /// <summary>
        /// 更新音频流
        /// </summary>
        private void UpdateAudioStream(List<MeetingSeatInfo> vMeetingSeatInfos)
        {
            try
            {
                //初始化还时，会有麦位为空时的情况，这时候获取不到pid
                if (lPid <= 0)
                {
                    return;
                }

                // Rebuilt from scratch on every call, because it is compared position by position
                // with the previous snapshot in vTempStreams further down.
                RalsaVel.MoreStreamsInfo infos = new RalsaVel.MoreStreamsInfo();
                infos.vStreamsInfo = new System.Collections.Generic.List<RalsaVel.StreamInfo>();
                //1.添加主播的拉流地址和uid
                long pid = lPid;
                // The presenter's own stream is considered only when the presenter has the mike
                // open and a non-empty stream URL. It is skipped when the viewer is the logged-in
                // presenter or when bHasVideo is set.
                if (bPresenterOpenMike && sPresenterStreamUrl.Length > 0)
                {
                    // 自己是主播，或者主播正在直播时，不单独拉主播的流
                    if ((!Zenterix.MsgBus.CenterInfo.Instance.bLogined
                        || Zenterix.MsgBus.CenterInfo.Instance.UserId(false).lUid != pid)
                        && !bHasVideo)
                    {
                        RalsaVel.StreamInfo item = new RalsaVel.StreamInfo();
                        item.lUid = pid;
                        item.sStreamName = sPresenterStreamUrl;
                        item.sNick = sPresenterNick;
                        item.lPresenterUid = pid;
                        // Only Default and Play_Together_Auction rooms add the presenter entry
                        // here, so other room types never pull the presenter's audio through this
                        // set.
                        if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Default
                            || iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                        {
                            infos.vStreamsInfo.Add(item);
                        }
                    }                
                }
                //2.拉所有上麦了的用户拉流地址和uid，并且过滤掉静音以及没有拉流地址的人
                if (vMeetingSeatInfos != null)
                {
                    foreach (MeetingSeatInfo item in vMeetingSeatInfos)
                    {
                        // The presenter may also appear in the seat list; that entry is skipped so
                        // the presenter is never pulled twice.
                        if (item.lUid == pid)
                        {
                            // 主播跳过，上面已经处理过
                            continue;
                        }

                        // 判断是否该拉流
                        bool bPuller = false;
                        // bPusher marks the entry as this device's own published stream. bPuller
                        // alone decides whether the seat is added to the set.
                        bool bPusher = false;
                        if (item.bHasUser)
                        {
                            // Seat held by the logged-in user. On this device, an unmuted seat is
                            // pulled as a pusher entry; a muted seat that still has a URL has that
                            // server-side address deleted instead.
                            if (Zenterix.MsgBus.CenterInfo.Instance.bLogined && Zenterix.MsgBus.CenterInfo.Instance.UserId(false).lUid == item.lUid)
                            {
                                // 是自己，判断deviceId是否相同
                                if (sDeviceGuid == item.sDeviceId) 
                                {
                                    bPusher = true;
                                    if (!item.bSilience)
                                    {
                                        bPuller = true;
                                    }
                                    else if (item.sStreamUrl.Length > 0)
                                    {
                                        // Muted own seat with a leftover URL: asks the server to
                                        // drop the address through DoRemoveSelfAutioStreamAddress,
                                        // and the seat stays out of the set.
                                        DoRemoveSelfAutioStreamAddress(item.sStreamUrl);
                                    }
                                }
                                else
                                {
                                    // 同一用户在多台设备上都上麦了
                                    if (!item.bSilience && item.sStreamUrl.Length > 0)
                                    {
                                        bPusher = false;
                                        // The same account is seated from another device. This
                                        // device adds nothing for it and clears the seat's
                                        // speaking indicator.
                                        item.bIsSpeaking = false;
                                    }
                                }
                              
                            }
                            else
                            {
                                // Other users' seats are pulled only when unmuted and carrying a
                                // URL. Seats with bHasUser false never reach this point.
                                if (!item.bSilience && item.sStreamUrl.Length > 0)
                                {
                                    bPuller = true;
                                }
                            }
                        }

                        if (bPuller)
                        {
                            // Each pulled seat keeps the presenter uid in lPresenterUid, just like
                            // the presenter entry built above.
                            RalsaVel.StreamInfo sinfo = new RalsaVel.StreamInfo();
                            sinfo.lUid = item.lUid;
                            sinfo.sStreamName = item.sStreamUrl;
                            sinfo.sNick = item.sName;
                            sinfo.lPresenterUid = pid;
                            sinfo.bIsPusher = bPusher;
                            infos.vStreamsInfo.Add(sinfo);
                        }
                    }
                }

                //3.播放音频流
                if ((lPid != Zenterix.MsgBus.CenterInfo.Instance.UserId(false).lUid) || (
                    lPid == Zenterix.MsgBus.CenterInfo.Instance.UserId(false).lUid
                    && !anchorVM.bIsAnchor))
                {
                    // Reached when the logged-in uid differs from lPid, or equals it while
                    // anchorVM.bIsAnchor is false. An empty set stops every Jiaoyou stream rather
                    // than calling beginStreams with nothing.
                    if (infos.vStreamsInfo.Count > 0)
                    {
                        foreach (RalsaVel.StreamInfo item in infos.vStreamsInfo)
                        {
                            // Only the first entry for the logged-in uid has its name replaced
                            // with sServerCreateStreamName. This runs before the comparison, so
                            // the snapshot records the name actually pulled.
                            if ((item.lUid == Zenterix.MsgBus.CenterInfo.Instance.UserId(false).lUid) && sServerCreateStreamName.Length > 0
                                && Zenterix.MsgBus.CenterInfo.Instance.bLogined)
                            {
                                item.sStreamName = sServerCreateStreamName;
                                break;
                            }
                        }
                        bool bChanged = false;
                        // On the first pass there is no snapshot yet, so the set always counts as
                        // changed.
                        if (vTempStreams.vStreamsInfo == null && infos.vStreamsInfo != null)
                        {
                            bChanged = true;
                        }
                        else
                        {
                            // The comparison is by position and covers only bMute, lUid and
                            // sStreamName. For example, old [A,B] and new [B,A] count as changed,
                            // while a new sNick or bIsPusher alone does not.
                            bChanged = vTempStreams.vStreamsInfo.Count != infos.vStreamsInfo.Count;
                            for (int i = 0; !bChanged && i < infos.vStreamsInfo.Count; i++)
                            {
                                if (infos.vStreamsInfo[i].bMute != vTempStreams.vStreamsInfo[i].bMute ||
                                    infos.vStreamsInfo[i].lUid != vTempStreams.vStreamsInfo[i].lUid ||
                                    infos.vStreamsInfo[i].sStreamName != vTempStreams.vStreamsInfo[i].sStreamName)
                                {
                                    bChanged = true;
                                    break;
                                }
                            }

                            if (bChanged)
                            {
                                // Logs the whole new set on a change, for example
                                // "myUid=5;lUid=7,sNick=x,sStream=s7,isPublish=False; ".
                                string streamInfo = string.Format("myUid={0};", Zenterix.MsgBus.CenterInfo.Instance.UserId(false).lUid);
                                foreach (RalsaVel.StreamInfo item in infos.vStreamsInfo)
                                {
                                    streamInfo += string.Format("lUid={0},sNick={1},sStream={2},isPublish={3}; ",
                                        item.lUid, item.sNick, item.sStreamName, item.bIsPusher);
                                }
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("观众/麦位，拉流信息：{0}", streamInfo), false));
                            }
                        }

                        //定时器控制按时拉流
                        if (bChanged || _lastUpdateAudioTime == 0 || DateTime.Now.Ticks - _lastUpdateAudioTime > TimeSpan.FromSeconds(_iToUpdateAudioVideoTime).Ticks)
                        {
                            // Pulling restarts on a change, on the first call
                            // (_lastUpdateAudioTime still 0), or once more than
                            // _iToUpdateAudioVideoTime seconds have passed. With 10 seconds, an
                            // unchanged set is re-sent only on the first call after 10 s. The
                            // snapshot and timestamp are replaced only here.
                            vTempStreams = infos;
                            Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.beginStreams(
                                infos, Zenterix.MessageBus.CmdAudio.ModuleType.Jiaoyou);
                            // Ticks are 100 ns units, which is why the interval is compared
                            // through TimeSpan.FromSeconds(...).Ticks.
                            _lastUpdateAudioTime = DateTime.Now.Ticks;
                        }
                    }
                    else
                    {
                        // Nothing to pull, so every stream of the Jiaoyou module is stopped.
                        Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.stopAllStream(Zenterix.MessageBus.CmdAudio.ModuleType.Jiaoyou);
                    }
                }
                else
                {
                    // The presenter acting as anchor does not pull here; the built set goes to
                    // anchorVM, and the snapshot and timer are left untouched.
                    anchorVM.updateStreamInfoToPresenter(infos);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or comparing is logged with the flag true, and the
                // next call starts over.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the two apply lists differ in length or in applicant uid at any index;
        /// no other field is compared. For example, uids [1,2] against [2,1] gives true. A null B
        /// gives false, and a null A throws inside the try, is logged and also gives false.
        /// </summary>
        private bool IsApplyingListHasChange(ObservableCollection<MeetingSeatApplyInfo> vApplyListA, ObservableCollection<MeetingSeatApplyInfo> vApplyListB)
        {
            if (vApplyListB == null)
            {
                return false;
            }

            try
            {
                if (vApplyListA.Count != vApplyListB.Count)
                {
                    return true;
                }
                else
                {
                    for (int i = 0; i < vApplyListA.Count; i++)
                    {
                        if (vApplyListA[i].applyInfo.lUid != vApplyListB[i].applyInfo.lUid)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// 用新的麦位信息更新已有麦位
        /// </summary>
        /// <param name="item1">已有麦位</param>
        /// <param name="item2">新的麦位信息</param>
        private void CheckAndUpdateMeetSeatItemInfo(MeetingSeatInfo item1, MeetingSeatInfo item2)
        {
            // Each field is assigned only when it differs, so properties that did not change are
            // left untouched.
            try
            {
                // 麦位上是否还是同一个用户
                bool bSameUser = true;
                // bSameUser turns false when either occupancy or uid differs; both are copied
                // before the rest of the fields.
                if (item1.bHasUser != item2.bHasUser)
                {
                    bSameUser = false;
                    item1.bHasUser = item2.bHasUser;
                }
                if (item1.lUid != item2.lUid)
                {
                    bSameUser = false;
                    item1.lUid = item2.lUid;
                }
                if (item1.bIsLock != item2.bIsLock)
                {
                    item1.bIsLock = item2.bIsLock;
                }
                if (item1.sCharm != item2.sCharm)
                {
                    item1.sCharm = item2.sCharm;
                }
                if (item1.bSilience != item2.bSilience)
                {
                    item1.bSilience = item2.bSilience;
                }
                if (item1.bIsOpenMike != item2.bIsOpenMike)
                {
                    item1.bIsOpenMike = item2.bIsOpenMike;
                }
                if (item1.sSeatUrl != item2.sSeatUrl)
                {
                    item1.sSeatUrl = item2.sSeatUrl;
                }
                if (item1.sAvatar != item2.sAvatar)
                {
                    item1.sAvatar = item2.sAvatar;
                }
                if (item1.sDeviceId != item2.sDeviceId)
                {
                    item1.sDeviceId = item2.sDeviceId;
                }
                if (item1.sStreamUrl != item2.sStreamUrl)
                {
                    item1.sStreamUrl = item2.sStreamUrl;
                }
                if (item1.iNobleLevel != item2.iNobleLevel)
                {
                    item1.iNobleLevel = item2.iNobleLevel;
                }
                if (item1.iAttrType != item2.iAttrType)
                {
                    item1.iAttrType = item2.iAttrType;
                }

                // A new occupant takes over name, gender and cursor from the fresh record. The
                // subscribe layout and speaking indicator are reset, so they do not carry over
                // from the previous user. These three fields are copied only on a change of user.
                if (!bSameUser)
                {
                    item1.bIsFemale = item2.bIsFemale;
                    item1.sName = item2.sName;
                    item1.BtnCursor = item2.BtnCursor;
                    item1.bShowSubcribeLayout = false;
                    item1.bIsSpeaking = false;
                }
                else if (item1.bIsSpeaking && item1.bSilience)
                {
                    // 静音后不再显示说话状态
                    item1.bIsSpeaking = false;
                }

                // 麦位框变化后重新下载图片
                if (item1.sSeatFrameUrl != item2.sSeatFrameUrl)
                {
                    // The cached frame image is dropped and downloaded again only when the frame
                    // URL changes; an equal URL keeps the existing image.
                    item1.sSeatFrameUrl = item2.sSeatFrameUrl;
                    item1.imgSeatFrame = null;
                    DownLoadSeatFrameImage(item1);
                }
                // sServerSeatName is copied on every call, whether or not it changed.
                item1.sServerSeatName = item2.sServerSeatName;
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        #region view的综合处理

        /// <summary>
        /// 获取主播公告
        /// </summary>
        public void FetchAnnouncement()
        {
            try
            {
                // Asks for the announcement of lPid, the presenter, on behalf of the logged-in
                // user; the reply is handled in the callback.
                ZENTERIX.GetMakeFriendsAnnouncementReq req = new ZENTERIX.GetMakeFriendsAnnouncementReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                req.lUid = lPid;
                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetMakeFriendsAnnouncementReq>(req,"mfui","getMakeFriendsAnnouncement");
                net.act = new Action<Wup.UniPacket>((obj) =>
                {
                    ZENTERIX.GetMakeFriendsAnnouncementRsp resp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMakeFriendsAnnouncementRsp>(obj);
                    // A reply that cannot be parsed is ignored, and so is one carrying sMessage,
                    // which leaves the current sAnnouncement in place. An empty announcement is
                    // replaced with a fixed default text saying the presenter has not written a
                    // room introduction.
                    if (null == resp)
                    {
                        return;
                    }
                    if (resp.sMessage.Length > 0)
                    {
                        //返回了错误信息时不更新公告
                    }
                    else if (resp.sAnnouncement.Length > 0)
                    {
                        sAnnouncement = resp.sAnnouncement;
                    }
                    else
                    {
                        sAnnouncement = "主播暂未填写房间介绍哦";
                    }
                });
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        public void FetchLiveAnnouncement()
        {
            try
            {
                // Unlike FetchAnnouncement, this request uses the logged-in user's own uid, not
                // lPid, taken through global::MsgBus.CenterInfo.
                ZENTERIX.LiveAnnouncementFetchReq req = new ZENTERIX.LiveAnnouncementFetchReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.lUId = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.LiveAnnouncementFetchReq>(req, 
                    "liveui", "getPresenterLiveAnnouncement");
                net.act = new Action<Wup.UniPacket>((Wup.UniPacket obj) =>
                {
                    try
                    {
                        ZENTERIX.LiveAnnouncementFetchRsp resp = Wup.WupHelper.PacketToResp<ZENTERIX.LiveAnnouncementFetchRsp>(obj);
                        if (null == resp)
                        {
                            return;
                        }
                        // An empty or missing sLiveAnnouncement keeps the previous value, so the
                        // property is never cleared from here.
                        if (!string.IsNullOrEmpty(resp.sLiveAnnouncement))
                        {
                            this.sLiveAnnouncement = resp.sLiveAnnouncement;
                        } 
                    }
                    catch (Exception ex)
                    {                        
                        Zenterix.MessageBus.CmdLog.TafLog log = new MessageBus.CmdLog.TafLog(ex.Message, true);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                    }
                });
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 获取用户师徒信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="lUid"></param>
        public void FetchUserMasterProfile(MeetingSeatInfo info, Int64 lUid)
        {
            // Seats without a positive uid are ignored. In Default rooms bMaster is simply set
            // false and no request is sent.
            if (info == null || info.lUid <= 0)
            {
                return;
            }
            try
            {
                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Default)
                {
                    info.bMaster = false;
                    return;
                }
                ACGetUserMasterProfileReq req = new ACGetUserMasterProfileReq();
                req.tId = new ZENTERIX.UserId();
                req.tId.lUid = lUid;
                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "acGetUserMasterProfile");
                net.act = new Action<Wup.UniPacket>((pack) =>
                {
                    try
                    {
                        // The reply may arrive after the seat has changed hands. If info no longer
                        // holds the requested uid, the reply is dropped so it cannot be written
                        // onto another user.
                        if (info.lUid != lUid)
                        {
                            return;
                        }
                        ACGetUserMasterProfileRsp resp = Wup.WupHelper.PacketToResp<ACGetUserMasterProfileRsp>(pack);
                        if (null == resp)
                        {
                            return;
                        }
                        // bMaster is true when the reply lists at least one skill. MasterProfile
                        // keeps the whole response serialised back to bytes.
                        bool bolVal = resp.data.vSkill.Count > 0;
                        info.bMaster = bolVal;
                        info.MasterProfile = Wup.WupHelper.RespToBytes<ACGetUserMasterProfileRsp>(resp).ToList<byte>();                       
                    }
                    catch (Exception ex)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                        Console.WriteLine(ex.Message);
                    }
                });
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// 添加订阅
        /// </summary>
        /// <param name="lUserId"></param>
        public void ReqSubscribe(Int64 lUserId)
        {
            try
            {
                // Does nothing unless logged in, because the request is sent under the current
                // user's id.
                if (!Zenterix.MsgBus.CenterInfo.Instance.bLogined)
                {
                    return;
                }
                ZENTERIX.ModRelationReq req = new ZENTERIX.ModRelationReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                req.lUid = lUserId;
                req.iOp = (int)ZENTERIX.MODRELATION_OP.E_OP_ADD_SUBSCRIBE;

                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket(req, "huyauserui", "addSubscribe");
                // act3 also passes the return code. Code 929 posts ClearLoginInfomation and stops
                // without parsing the reply.
                net.act3 = new Action<Wup.UniPacket, object, int>((pack, objCallback, iCode) =>
                {
                    if (iCode == 929)
                    {
                        global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.ClearLoginInfomation, null);
                        return;
                    }

                    ZENTERIX.ModRelationRsp resp = Wup.WupHelper.PacketToResp<ZENTERIX.ModRelationRsp>(pack);
                    if (null == resp)
                    {
                        return;
                    }
                    // Success needs code 0 and an empty sMessage. Every seat holding that uid is
                    // then marked subscribed, and ActUpdateSubscribe is invoked with true.
                    bool bolVal = iCode == 0 && resp.sMessage.Length == 0;
                    if (bolVal)
                    {
                        foreach (MeetingSeatInfo item in getSeatUserInfo())
                        {
                            if (item.lUid == lUserId)
                            {
                                item.bSubcribe = bolVal;
                            }
                        }
                        if (null != Zenterix.MsgBus.CenterInfo.Instance.ActUpdateSubscribe)
                        {
                            global::MsgBus.CenterInfo.Instance().ActUpdateSubscribe?.Invoke(true);
                        }
                    }
                    // Any server message is shown in a message box without a cancel button,
                    // whatever the return code.
                    if (resp.sMessage.Length > 0)
                    {
                        Zenterix.MessageBus.CmdWin.MessageBoxReq mess = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                        mess.MsgText = resp.sMessage;
                        mess.CancelVisible = false;
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(mess);
                    }
                });
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 解除订阅
        /// </summary>
        /// <param name="lUserId"></param>
        public void ReqDelSubscribe(Int64 lUserId)
        {
            try
            {
                if (!Zenterix.MsgBus.CenterInfo.Instance.bLogined)
                {
                    return;
                }
                ZENTERIX.ModRelationReq req = new ZENTERIX.ModRelationReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                req.lUid = lUserId;
                // Same request shape as ReqSubscribe, with the delete operation and the
                // delSubscribe method.
                req.iOp = (int)ZENTERIX.MODRELATION_OP.E_OP_DEL_SUBSCRIBE;

                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket(req, "huyauserui", "delSubscribe");
                net.act3 = new Action<Wup.UniPacket, object, int>((pack, objCallback, iCode) =>
                {
                    try
                    {
                        // As in ReqSubscribe, code 929 posts ClearLoginInfomation and skips the
                        // rest; here the callback is wrapped in its own try.
                        if (iCode == 929)
                        {
                            global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.ClearLoginInfomation, null);
                            return;
                        }
                        ZENTERIX.ModRelationRsp resp = Wup.WupHelper.PacketToResp<ZENTERIX.ModRelationRsp>(pack);
                        if (null == resp)
                        {
                            return;
                        }
                        bool bolVal = iCode == 0 && resp.sMessage.Length != 0;
                        if (!bolVal)
                        {
                            // In this branch bolVal is false, so every matching seat gets
                            // bSubcribe false and ActUpdateSubscribe receives false.
                            foreach (MeetingSeatInfo item in getSeatUserInfo())
                            {
                                if (item.lUid == lUserId)
                                {
                                    item.bSubcribe = bolVal;
                                }
                            }
                            if (null != Zenterix.MsgBus.CenterInfo.Instance.ActUpdateSubscribe)
                            {
                                global::MsgBus.CenterInfo.Instance().ActUpdateSubscribe?.Invoke(false);
                            }
                        }
                        // A non-empty server message is shown in a message box without a cancel
                        // button.
                        if (resp.sMessage.Length > 0)
                        {
                            Zenterix.MessageBus.CmdWin.MessageBoxReq mess = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                            mess.MsgText = resp.sMessage;
                            mess.CancelVisible = false;
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(mess);
                        }
                    }
                    catch (Exception ex)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                        Console.WriteLine(ex.Message);
                    }
                });
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }        
        #endregion

        #region toast消息
        /// <summary>
        /// 显示toast消息
        /// </summary>
        /// <param name="sMessage"></param>
        public void ShowMessageToast(string sMessage)
        {
            try
            {
                // Empty messages are ignored. A null message throws on Length and is caught and
                // logged by the outer catch.
                if (sMessage.Length <= 0)
                {
                    return;
                }
                try
                {
                    // Stop then Start restarts the timer, so its interval counts from this message
                    // even when a toast is already showing.
                    toastShowTimer.Stop();
                    toastShowTimer.Start();
                    sToastMsg = sMessage;
                    bToastVisible = true;
                }
                catch (Exception ex)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                    Console.WriteLine(ex.Message);
                }
            }
            catch (System.Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 显示服务器推送过来的toast消息
        /// </summary>
        /// <param name="sMessage"></param>
        public void ShowApplyListMessageToast(string sMessage)
        {
            try
            {
                // Same flow as ShowMessageToast but with its own timer and properties, so the two
                // toasts time out independently.
                if (sMessage.Length <= 0)
                {
                    return;
                }
                try
                {
                    toastApplyListShowTimer.Stop();
                    toastApplyListShowTimer.Start();
                    sApplyListToastMsg = sMessage;
                    bApplyListToastVisible = true;
                }
                catch (Exception ex)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                    Console.WriteLine(ex.Message);
                }
            }
            catch (System.Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region 语音操作

        #region 观众的语音操作
        /// <summary>
        /// 开麦 观众自己开麦不传用户iuser
        /// </summary>
        public void OpenAudienceMike(Int64 lUserId)
        {
            // Only uid and action are set; sending is left to SendMeetingActionReq, as for every
            // seat action in this region.
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            req.iAction = (int)ZENTERIX.EMeetingAction.EM_ACTION_USRMIKEON;

            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 闭麦 观众自己闭麦不传用户iuser
        /// </summary>
        public void CloseAudienceMike(Int64 lUserId)
        {
            // Logged before sending so each mike-off request appears in the log with its uid.
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 闭麦用户uid={0}", lUserId), false));

            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            req.iAction = (int)ZENTERIX.EMeetingAction.EM_ACTION_USRMIKEOFF;

            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 把用户踢下麦
        /// </summary>
        /// <param name="lUserId">踢下麦用户uid</param>
        public void KickOutAudience(Int64 lUserId)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 踢下麦用户uid={0}", lUserId), false));

            // Uses EM_ACTION_USR_OFF, and like the mike actions carries no seat position.
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            req.iAction = (int)ZENTERIX.EMeetingAction.EM_ACTION_USR_OFF;

            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 锁定麦位
        /// </summary>
        /// <param name="lUserId"></param>
        /// <param name="iSeatPos"></param>
        public void LockSeat(Int64 lUserId, Int32 iSeatPos)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 锁定坐位 uid={0}，pos={1}", lUserId, iSeatPos), false));

            // Lock and unlock are the only actions here that also send iPos, the seat position.
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            req.iPos = iSeatPos;
            req.iAction = (int)ZENTERIX.EMeetingAction.EM_ACTION_LOCK;

            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 解锁麦位
        /// </summary>
        /// <param name="lUserId"></param>
        /// <param name="iSeatPos"></param>
        public void UnLockSeat(Int64 lUserId, Int32 iSeatPos)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 解锁坐位 uid={0}，pos={1}", lUserId, iSeatPos), false));

            // Mirrors LockSeat with EM_ACTION_UNLOCK.
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            req.iPos = iSeatPos;
            req.iAction = (int)ZENTERIX.EMeetingAction.EM_ACTION_UNLOCK;

            SendMeetingActionReq(req);
        }

        #endregion

        #region 观众语音设置

        /// <summary>
        /// 更新观众、麦位用户语音设置
        /// </summary>
        public void UpdateAudioSetting()
        {
            // Runs on a thread-pool thread after a 100 ms pause. The volume, AEC, denoise and
            // enhance fields are read when it runs, so values set during that pause are included.
            System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
            {
                System.Threading.Thread.Sleep(100);
                try
                {
                    Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.setPlayConfigParam(iVoiceVolume, iMikeVolume,
                        bAEC, bDenoise, bMicEnhance, false, 0, Zenterix.MessageBus.CmdAudio.ModuleType.Jiaoyou);
                    // With video present, the playback volume is also applied through setVolume.
                    if (bHasVideo)
                    {
                        Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.setVolume(iVoiceVolume, Zenterix.MessageBus.CmdAudio.ModuleType.Jiaoyou);
                    }
                }
                catch
                {
                }
            });
        }
        #endregion

        #region MyRegion
        /// <summary>
        /// 踢下麦后，删除之前在服务器上生成的拉流地址
        /// </summary>
        /// <param name="sStreamName"></param>
        public void DoRemoveSelfAutioStreamAddress(string sStreamName)
        {
            try
            {
                // Builds a meeting-context change for lSessionId that deletes the "stream_name"
                // entry holding sStreamName. UpdateAudioStream calls it when the local user's own
                // seat is muted but still has a URL.
                ZENTERIX.ModifyMeetingContextReq req = new ZENTERIX.ModifyMeetingContextReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.lSessionId = lSessionId;
                req.mpDelValue = new Dictionary<string, string>();
                req.mpDelValue.Add("stream_name", sStreamName);
                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.ModifyMeetingContextReq>(req, "mfui", "modifyMeetingContext");
                net.act3 = new Action<Wup.UniPacket, object, int>((obj, objCallBack, iRetCode) =>
                {
                    // The callback returns at once when lPid is no longer positive.
                    if (lPid <= 0)
                    {
                        return;
                    }
                    ZENTERIX.ModifyMeetingContextRsp resp = Wup.WupHelper.PacketToResp<ZENTERIX.ModifyMeetingContextRsp>(obj);
                });
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
