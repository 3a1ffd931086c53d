using GalaSoft.MvvmLight;
using ZENTERIX;
using ZENTERIX.Jiaoyou.Model.Resource;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.Jiaoyou.Resource;
using RalsaVel;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using NetImpl = Zenterix.MessageBus.NetImpl;
using CommImpl = Zenterix.MessageBus.CommImpl;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Threading;
using Wup;
using Zenterix.MessageBus.CmdAudio;
using System.Windows;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        /// <summary>
        /// 开放观众拉取音频流 20180301
        /// </summary>
        private void UpdateAudioStream(List<MeetingSeatInfo> vMeetingSeatInfos)
        {
            // Builds the list of audio streams this client should play: the host first, then the
            // occupied seats. It plays that list here, or hands it to anchorVM when this client is
            // the host in anchor mode.
            try
            {
                // Without a host uid nothing is started or stopped.
                if (lPid <= 0)
                    return;

                MoreStreamsInfo stMoreStreamsInfo = new MoreStreamsInfo();
                stMoreStreamsInfo.vStreamsInfo = new List<StreamInfo>();

                #region 主播流地址处理
                if (bPresenterOpenMike && sPresenterStreamUrl.Length > 0)
                {
                    // A logged-in host never pulls his own stream.
                    if (CenterInfo.Instance().bLogined && CenterInfo.Instance().UserId().lUid == lPid)
                    {
                        //不拉取自己的音频流
                    }
                    else// 不需要拉取视频流地址，流进度太慢
                    {
                        // In a room with video the host's audio is not added to this list.
                        if (!bHasVideo)
                        {
                            StreamInfo streamInfo = new StreamInfo();
                            streamInfo.lUid = lPid;
                            streamInfo.sStreamName = sPresenterStreamUrl;
                            streamInfo.sNick = sPresenterNick;
                            streamInfo.lPresenterUid = lPid;

                            // The host's audio goes into the list only in these two room types.
                            if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jiaoyou_Room || iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                            {
                                stMoreStreamsInfo.vStreamsInfo.Add(streamInfo);
                            }
                        }
                    }

                }
                #endregion

                #region 着重处理麦上的流地址

                if (vMeetingSeatInfos != null)
                {
                    foreach (var info in vMeetingSeatInfos)
                    {
                        // The host's stream comes from sPresenterStreamUrl above, so a seat held
                        // by the host is skipped to keep it from being added twice.
                        if (info.lUid == lPid)
                            continue;

                        //播出音频流的条件：麦位上有人是，且（不是自己或者在开放模式下是自己但是是自己多点登录的另一个端）
                        bool bAddStrem = false;
                        bool bIsSelfPuser = false;
                        if (info.bHasUser)
                        {
                            if (CenterInfo.Instance().bLogined && CenterInfo.Instance().UserId().lUid == info.lUid)
                            {
                                // Same account and same device id means this client pushes this
                                // seat. Its stream is played as pusher only while the seat is not
                                // silenced.
                                if (sDeviceGuid == info.sDeviceId)
                                {
                                    bIsSelfPuser = true;
                                    if (!info.bSilience)
                                    {
                                        bAddStrem = true;
                                    }
                                    else
                                    {
                                        // When this device's own seat is silenced, its stream
                                        // address is removed from the meeting context and the seat
                                        // is left out of the list.
                                        if (info.sStreamUrl.Length > 0)
                                            DoRemoveSelfAutioStreamAddress(info.sStreamUrl);
                                    }
                                }
                                else
                                {
                                    // The same account on another device is never played here.
                                    // Only its speaking flag is cleared.
                                    if (!info.bSilience && info.sStreamUrl.Length > 0)
                                    {
                                        bIsSelfPuser = false;
                                        info.bIsSpeaking = false;
                                    }
                                }
                            }
                            else
                            {
                                //不是自己
                                if (!info.bSilience && info.sStreamUrl.Length > 0)
                                {
                                    // Other users are played only when not silenced and with a
                                    // non-empty stream URL.
                                    bAddStrem = true;
                                }
                            }
                        }

                        if (bAddStrem)
                        {
                            StreamInfo stStreamInfo = new StreamInfo();
                            stStreamInfo.lUid = info.lUid;
                            stStreamInfo.sStreamName = info.sStreamUrl;
                            stStreamInfo.sNick = info.sName;
                            stStreamInfo.lPresenterUid = lPid;
                            stStreamInfo.bIsPusher = bIsSelfPuser;
                            stMoreStreamsInfo.vStreamsInfo.Add(stStreamInfo);
                        }
                    }
                }
                #endregion


                // Only the host on the anchor page in anchor mode passes the list to anchorVM.
                // Everyone else, including the host in audience mode, plays or stops the streams
                // here.
                if (lPid != CenterInfo.Instance().UserId().lUid || (lPid == CenterInfo.Instance().UserId().lUid && !anchorVM.bIsAnchor))//不是上主持页面的或者是主持页面但是处于观众模式
                {
                    if (stMoreStreamsInfo.vStreamsInfo.Count > 0)
                    {
                        //当列表里有自己的时候，需要将自己的流地址设为服务器分配的流地址

                        foreach (var streamInfo in stMoreStreamsInfo.vStreamsInfo)
                        {
                            // Only the first entry with the own uid gets the server-assigned name,
                            // and only while logged in with a non-empty sServerCreateStreamName.
                            if (streamInfo.lUid == CenterInfo.Instance().UserId().lUid && sServerCreateStreamName.Length > 0 && CenterInfo.Instance().bLogined)
                            {
                                streamInfo.sStreamName = sServerCreateStreamName;
                                break;
                            }
                        }

                        bool bNeedUpdateStreams = false;
                        // With no earlier list, any new list counts as changed, and no pull log is
                        // written on this path.
                        if (vTempStreams.vStreamsInfo == null && stMoreStreamsInfo.vStreamsInfo != null)
                        {
                            bNeedUpdateStreams = true;
                        }
                        else
                        {
                            // The comparison goes by position, so the same streams in a different
                            // order count as a change and are sent again.
                            bNeedUpdateStreams = vTempStreams.vStreamsInfo.Count != stMoreStreamsInfo.vStreamsInfo.Count;
                            for (int i = 0; !bNeedUpdateStreams && i < stMoreStreamsInfo.vStreamsInfo.Count; i++)
                            {
                                // Only bMute, lUid and sStreamName are compared. A change in sNick
                                // or bIsPusher alone waits for the timed resend.
                                if ((stMoreStreamsInfo.vStreamsInfo[i].bMute != vTempStreams.vStreamsInfo[i].bMute
                                    || stMoreStreamsInfo.vStreamsInfo[i].lUid != vTempStreams.vStreamsInfo[i].lUid)
                                    || stMoreStreamsInfo.vStreamsInfo[i].sStreamName != vTempStreams.vStreamsInfo[i].sStreamName)
                                {
                                    bNeedUpdateStreams = true;
                                    break;
                                }
                            }
                            if (bNeedUpdateStreams)
                            {
                                //记录拉流日志
                                //如果拉的是自己的流，加上拉自己流的标记
                                string sStreamInfo = string.Format("myUid={0};", CenterInfo.Instance().UserId().lUid);
                                foreach (var itemm in stMoreStreamsInfo.vStreamsInfo)
                                {
                                    sStreamInfo += string.Format("lUid={0},sNick={1},sStream={2},isPublish={3}; ", itemm.lUid, itemm.sNick, itemm.sStreamName, itemm.bIsPusher);
                                }
                                CommImpl.Impl.PostMessage(new TafLog(string.Format("观众/麦位，拉流信息：{0}", sStreamInfo), false));
                            }
                        }

                        // The list is resent when it changed, on the first call
                        // (_lastUpdateAudioTime is 0), or once _iToUpdateAudioVideoTime seconds
                        // have passed since the last send. Ticks are 100 ns each, so if that value
                        // were 10 the limit would be 100,000,000 ticks.
                        if (bNeedUpdateStreams || _lastUpdateAudioTime == 0 || (DateTime.Now.Ticks - _lastUpdateAudioTime > TimeSpan.FromSeconds(_iToUpdateAudioVideoTime).Ticks))
                        {
                            // vTempStreams must hold the list just sent, because the next call
                            // compares against it.
                            vTempStreams = stMoreStreamsInfo;
                            MediaInterface.beginStreams(stMoreStreamsInfo, ModuleType.MODULE_TYPE_JIAOYOU);
                            _lastUpdateAudioTime = DateTime.Now.Ticks;
                        }
                    }
                    else
                    {
                        // An empty list stops every stream of the Jiaoyou module, so it goes
                        // silent once nobody is left to play.
                        MediaInterface.stopAllStream(ModuleType.MODULE_TYPE_JIAOYOU);
                    }
                }
                else
                {
                    anchorVM.updateStreamInfoToPresenter(stMoreStreamsInfo);  //主播更新流
                }
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }

        //获取交友Room公告
        public void FetchAnnouncement()
        {
            try
            {
                var req = new GetMakeFriendsAnnouncementReq();
                req.tId = CenterInfo.Instance().UserId();
                // The room introduction is asked for the host lPid.
                req.lUid = lPid;

                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "mfui", "getMakeFriendsAnnouncement");
                tafReq.act = (obj) =>
                {
                    GetMakeFriendsAnnouncementRsp rsp = WupHelper.PacketToResp<GetMakeFriendsAnnouncementRsp>(obj);
                    if (rsp == null)
                        return;

                    // A non-empty server message leaves sAnnouncement as it was. Otherwise an
                    // empty introduction is shown as the default text.
                    if (rsp.sMessage.Length == 0 )
                    {
                        if (rsp.sAnnouncement.Length > 0)
                        {
                            sAnnouncement = rsp.sAnnouncement;
                        }
                        else
                        {
                            sAnnouncement = "主播暂未填写房间介绍哦";
                        }
                    }
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }

        //获取交友Room直播公告
        public void FetchLiveAnnouncement()
        {
            try
            {
                var req = new LiveAnnouncementFetchReq();
                req.tId = CenterInfo.Instance().UserId();
                // The live notice is asked for the logged-in user's uid, not for lPid.
                req.lUId = CenterInfo.Instance().UserId().lUid;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getPresenterLiveAnnouncement");
                tafReq.act = (obj) =>
                {
                    try
                    {
                        LiveAnnouncementFetchRsp rsp = WupHelper.PacketToResp<LiveAnnouncementFetchRsp>(obj);
                        if (rsp != null)
                        {
                            // A null or empty notice keeps the previous sLiveAnnouncement.
                            if (!string.IsNullOrEmpty(rsp.sLiveAnnouncement))
                            {
                                sLiveAnnouncement = rsp.sLiveAnnouncement;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TafLog lg1 = new TafLog(ex.Message, true);
                        CommImpl.Impl.PostMessage(lg1);
                    }
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }

        /// <summary>
        /// 通过UID判断是否是大V
        /// </summary>
        public void FetchUserMasterProfile(MeetingSeatInfo info, long lUid)
        {
            if (info == null || info.lUid <= 0)
                return;
            try
            {
                // In a plain Jiaoyou_Room no request is sent and the seat is never marked as
                // master.
                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jiaoyou_Room)
                {
                    info.bMaster = false;
                    return;
                }

                var req = new ACGetUserMasterProfileReq();
                req.tId = new UserId();
                req.tId.lUid = lUid;

                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetUserMasterProfile");
                tafReq.act = (pack) =>
                {
                    // The seat object stays bound while its occupant changes. A reply for a uid
                    // that has left the seat is dropped so it cannot overwrite the new occupant.
                    if (info.lUid != lUid)
                        return;
                    try
                    {
                        ACGetUserMasterProfileRsp rsp = WupHelper.PacketToResp<ACGetUserMasterProfileRsp>(pack);
                        if (rsp == null)
                            return;
                        // Any skill at all marks the user as master. The whole response is kept as
                        // bytes in MasterProfile.
                        info.bMaster = rsp.data.vSkill.Count > 0;
                        info.MasterProfile = WupHelper.RespToBytes(rsp).ToList();
                    }
                    catch (Exception eError)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                        Console.WriteLine(eError.Message);
                    }
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }

        /// <summary>
        /// 获取用户的订阅状态
        /// </summary>
        public void FetchUserSubscribeState(MeetingSeatInfo info, long lUid)
        {
            // An empty seat hides the follow button.
            if (info == null || info.lUid <= 0)
            {
                if (info != null)
                    info.bShowSubcribeLayout = false;
                return;
            }
            try
            {
                // A logged-out viewer sees the follow button as not followed, and no request is
                // sent.
                if (!CenterInfo.Instance().bLogined)
                {
                    info.bShowSubcribeLayout = true;
                    info.bSubcribe = false;
                    return;
                }

                var req2 = new GetRelationReq();
                req2.tId = CenterInfo.Instance().UserId();
                req2.lUid = info.lUid;

                var tafReq2 = new TafReq();
                tafReq2.Pack = WupHelper.MakeupPacket(req2, "huyauserui", "getRelation");
                tafReq2.act = (pack) =>
                {
                    try
                    {
                        // The same stale-reply check as for the master profile, but here the
                        // follow button is also hidden.
                        if (lUid != info.lUid)
                        {
                            info.bShowSubcribeLayout = false;
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<GetRelationRsp>(pack);
                        if (rsp == null)
                        {
                            info.bShowSubcribeLayout = false;
                            return;
                        }

                        // Bit 0 of iRelation is read as the follow flag. For example, iRelation 5
                        // (binary 101) gives followed, and 4 (binary 100) gives not followed.
                        int iResult1 = rsp.tItem.iRelation & (1 << 0);
                        bool bResult1 = iResult1 == (1 << 0) ? true : false;
                        info.bShowSubcribeLayout = true;
                        info.bSubcribe = bResult1;
                    }
                    catch (Exception eError)
                    {
                        info.bShowSubcribeLayout = false;
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                        Console.WriteLine(eError.Message);
                    }
                };
                NetImpl.Impl.NetRequest(tafReq2);
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }

        //订阅用户
        public void ReqSubscribe(long lUserId)
        {
            try
            {
                if (!CenterInfo.Instance().bLogined)
                    return;
                var req = new ModRelationReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lUid = lUserId;
                // iOp is 1 here and 2 in ReqDelSubscribe.
                req.iOp = 1;

                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "addSubscribe");
                tafReq.act3 = (pack, objCallback, iCode) =>
                {
                    // This return code posts LCM_LoginOutReady and ends the handler.
                    if (iCode == TAF_IRetCode.em_tafServerSvrNoFoundInterface)
                    {
                        LocalCommImpl.Instance().PostMessage(LocalCommDefine.LCM_LoginOutReady, null);
                        return;
                    }

                    ModRelationRsp rsp = WupHelper.PacketToResp<ModRelationRsp>(pack);
                    if (rsp == null)
                        return;

                    // Success needs both a success code and an empty sMessage. Then every seat
                    // with that uid is marked followed and ActUpdateSubscribe(true) is raised.
                    bool bResult = (iCode == TAF_IRetCode.em_tafSuccess) && (rsp.sMessage.Length == 0);
                    if (bResult)
                    {
                        //刷新UI
                        List<MeetingSeatInfo> tempList = getSeatUserInfo();
                        foreach (MeetingSeatInfo itemm in tempList)
                        {
                            if (itemm.lUid == lUserId)
                                itemm.bSubcribe = bResult;
                        }
                        //刷新头牌数
                        if (CenterInfo.Instance().ActUpdateSubscribe != null)
                            CenterInfo.Instance().ActUpdateSubscribe(true);
                    }
                    // Any server message is shown in a message box without a cancel button,
                    // whether or not the follow succeeded.
                    if (rsp.sMessage.Length > 0)
                    {
                        MessageBoxReq messageBoxReq = new MessageBoxReq();
                        messageBoxReq.MsgText = rsp.sMessage;
                        messageBoxReq.CancelVisible = false;
                        CommImpl.Impl.PostMessage(messageBoxReq);
                    }
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }

        //取消订阅某用户
        public void ReqDelSubscribe(long lUserId)
        {
            try
            {
                if (!CenterInfo.Instance().bLogined)
                    return;
                var req = new ModRelationReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lUid = lUserId;
                req.iOp = 2;

                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "delSubscribe");
                tafReq.act3 = (pack, objCallback, iCode) =>
                {
                    try
                    {
                        if (iCode == TAF_IRetCode.em_tafServerSvrNoFoundInterface)
                        {
                            LocalCommImpl.Instance().PostMessage(LocalCommDefine.LCM_LoginOutReady, null);
                            return;
                        }

                        ModRelationRsp rsp = WupHelper.PacketToResp<ModRelationRsp>(pack);
                        if (rsp == null)
                            return;

                        // Here bResult is true only for a success code with a non-empty sMessage.
                        // The seat refresh and ActUpdateSubscribe(false) run when it is false, and
                        // that false is what gets stored in bSubcribe.
                        bool bResult = (iCode == TAF_IRetCode.em_tafSuccess) && (rsp.sMessage.Length != 0);
                        if (!bResult)
                        {
                            //刷新UI
                            List<MeetingSeatInfo> tempList = getSeatUserInfo();
                            foreach (MeetingSeatInfo itemm in tempList)
                            {
                                if (itemm.lUid == lUserId)
                                    itemm.bSubcribe = bResult;
                            }
                            //刷新头牌数
                            if (CenterInfo.Instance().ActUpdateSubscribe != null)
                                CenterInfo.Instance().ActUpdateSubscribe(false);
                        }
                        if (rsp.sMessage.Length > 0)
                        {
                            MessageBoxReq messageBoxReq = new MessageBoxReq();
                            messageBoxReq.MsgText = rsp.sMessage;
                            messageBoxReq.CancelVisible = false;
                            CommImpl.Impl.PostMessage(messageBoxReq);
                        }
                    }
                    catch (Exception eError)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                        Console.WriteLine(eError.Message);
                    }
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }

        //显示短消息
        public void ShowMessageToast(string sMessage)
        {
            try
            {
                // An empty message shows nothing and keeps the current toast as it is.
                if (sMessage.Length <= 0)
                {
                    return;
                }
                try
                {
                    // Stop followed by Start restarts the timer, so a new toast gets its full
                    // display time instead of what was left of the previous one.
                    toastShowTimer.Stop();
                    toastShowTimer.Start();
                    sToastMsg = sMessage;
                    bToastVisible = true;
                }
                catch (Exception ex)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                    Console.WriteLine(ex.Message);
                }

            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }

        /// <summary>
        /// Same as ShowMessageToast, but with its own timer and fields, so the apply-list toast is
        /// shown and hidden independently of the main toast.
        /// </summary>
        public void ShowApplyListMessageToast(string sMessage)
        {
            try
            {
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
                    CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                    Console.WriteLine(ex.Message);
                }
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }

        #region 开放麦位操作
        //开麦
        public void OpenAudienceMike(long lUserId)
        {
            MeetingActionReq req = new MeetingActionReq();
            req.lUid = lUserId;
            req.iAction = (int)MeetingAction.openMike;
            SendMeetingActionReq(req);
        }

        //不开麦
        public void CloseAudienceMike(long lUserId)
        {
            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 闭麦用户uid={0}", lUserId), false));

            MeetingActionReq req = new MeetingActionReq();
            req.lUid = lUserId;
            // Closing a user's mic is sent as modifyPlatformPosition.
            req.iAction = (int)MeetingAction.modifyPlatformPosition;
            SendMeetingActionReq(req);
        }

        //踢某用户下麦
        public void KickOutAudience(long lUserId)
        {
            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 踢下麦用户uid={0}", lUserId), false));

            MeetingActionReq req = new MeetingActionReq();
            req.lUid = lUserId;
            // Removing a user from the seat is sent as ExitMeeting for that uid.
            req.iAction = (int)MeetingAction.ExitMeeting;
            SendMeetingActionReq(req);
        }

        //锁定某个麦位
        public void LockSeat(long lUserId, int iSeatPos)
        {
            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 锁定坐位 uid={0}，pos={1}", lUserId, iSeatPos), false));

            MeetingActionReq req = new MeetingActionReq();
            req.lUid = lUserId;
            // Lock and unlock send the seat position as well as the uid.
            req.iPos = iSeatPos;
            req.iAction = (int)MeetingAction.lockPlatform;
            SendMeetingActionReq(req);
        }

        //解锁某个麦位
        public void UnLockSeat(long lUserId, int iSeatPos)
        {
            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 解锁坐位 uid={0}，pos={1}", lUserId, iSeatPos), false));

            MeetingActionReq req = new MeetingActionReq();
            req.lUid = lUserId;
            req.iPos = iSeatPos;
            req.iAction = (int)MeetingAction.UnLockPlatform;
            SendMeetingActionReq(req);
        }

        #endregion

        /// <summary>
        /// Applies the play and mic settings on a pool thread, so the caller never waits for the
        /// delay below.
        /// </summary>
        public void UpdateAudioSetting()
        {
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                //由于异步和通道释放的问题，这里取个巧，给他弄个延时
                Thread.Sleep(100);
                try
                {
                    //video 流的配置是拉起模块和捕获发生的时候设置的
                    MediaInterface.setPlayConfigParam(iVoiceVolume, iMikeVolume, bAEC, bDenoise, bMicEnhance, false, 0, ModuleType.MODULE_TYPE_JIAOYOU);
                    if (bHasVideo)
                    {
                        // With video, the play volume is set once more through setVolume.
                        MediaInterface.setVolume(iVoiceVolume, ModuleType.MODULE_TYPE_JIAOYOU);
                    }
                }
                catch
                {
                    // Any failure here is dropped without a log entry.
                    return;
                }
            });
        }

        /// <summary>
        /// 开放观众拉取音频流 20180301
        /// 抹掉自己的音流激地址，以保证播放没有延时
        /// </summary>
        public void DoRemoveSelfAutioStreamAddress(string sStreamName)
        {
            try
            {
                ModifyMeetingContextReq req = new ModifyMeetingContextReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lSessionId = lSessionId;
                req.mpDelValue = new Dictionary<string, string>();
                // Deletes the "stream_name" entry of the meeting context for lSessionId.
                req.mpDelValue.Add("stream_name", sStreamName);

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "mfui", "modifyMeetingContext");
                tafReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    // Once the room is left (lPid <= 0) the reply is ignored. Otherwise the parsed
                    // reply is not used either.
                    if (lPid <= 0)
                        return;

                    ModifyMeetingContextRsp vMeetingRoomRsp = WupHelper.PacketToResp<ModifyMeetingContextRsp>(obj);
                    if (vMeetingRoomRsp == null)
                    {
                        return;
                    }
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }


        /// <summary>
        /// Tells whether two apply lists differ. A null second list always counts as unchanged.
        /// </summary>
        private bool IsApplyingListHasChange(ObservableCollection<MeetingSeatApplyInfo> vApplyListA, ObservableCollection<MeetingSeatApplyInfo> vApplyListB)
        {
            if (vApplyListB == null)
                return false;

            try
            {
                // A null first list with a non-null second one throws, is logged, and is reported
                // as unchanged.
                if (vApplyListA.Count != vApplyListB.Count)
                    return true;

                // The comparison goes by position and applyInfo.lUid only, so other field changes
                // in the same order count as unchanged.
                for (int i = 0; i < vApplyListA.Count; i++)
                {
                    if (vApplyListA[i].applyInfo.lUid != vApplyListB[i].applyInfo.lUid)
                        return true;
                }
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }

            return false;
        }

        /// <summary>
        /// 更新麦位信息
        /// </summary>
        private void CheckAndUpdateMeetSeatItemInfo(MeetingSeatInfo item1, MeetingSeatInfo item2)
        {
            // item1 is the bound seat that stays in place and takes item2's values. Each field is
            // assigned only when it differs.
            try
            {
                bool bIsSameUser = true;
                if (item1.bHasUser != item2.bHasUser)
                {
                    bIsSameUser = false;
                    item1.bHasUser = item2.bHasUser;
                }
                if (item1.lUid != item2.lUid)
                {
                    bIsSameUser = false;
                    item1.lUid = item2.lUid;
                }
                if (item1.bIsLock != item2.bIsLock)
                    item1.bIsLock = item2.bIsLock;
                if (item1.sCharm != item2.sCharm)
                    item1.sCharm = item2.sCharm;
                if (item1.bSilience != item2.bSilience)
                    item1.bSilience = item2.bSilience;
                if (item1.bIsOpenMike != item2.bIsOpenMike)
                    item1.bIsOpenMike = item2.bIsOpenMike;
                if (item1.sSeatUrl != item2.sSeatUrl)
                    item1.sSeatUrl = item2.sSeatUrl;
                if (item1.sAvatar != item2.sAvatar)
                    item1.sAvatar = item2.sAvatar;
                if (item1.sDeviceId != item2.sDeviceId)
                    item1.sDeviceId = item2.sDeviceId;
                if (item1.sStreamUrl != item2.sStreamUrl)
                    item1.sStreamUrl = item2.sStreamUrl;
                if (item1.iNobleLevel != item2.iNobleLevel)
                    item1.iNobleLevel = item2.iNobleLevel;
                if (item1.iAttrType != item2.iAttrType)
                    item1.iAttrType = item2.iAttrType;
                // A different occupant gets name, gender and cursor copied and has follow and
                // speaking state reset, since those belonged to the previous user. The follow
                // button stays hidden until FetchUserSubscribeState runs for the new uid.
                if (!bIsSameUser)
                {
                    item1.bIsFemale = item2.bIsFemale;
                    item1.sName = item2.sName;
                    item1.BtnCursor = item2.BtnCursor;
                    item1.bShowSubcribeLayout = false;
                    item1.bIsSpeaking = false;
                }
                else
                {
                    // The same user who became silenced stops showing as speaking.
                    if (item1.bIsSpeaking && item1.bSilience)
                        item1.bIsSpeaking = false;
                }
                if (item1.sSeatFrameUrl != item2.sSeatFrameUrl)
                {
                    item1.sSeatFrameUrl = item2.sSeatFrameUrl;
                    // The old frame image is cleared before the new one is downloaded, so a stale
                    // frame is not shown meanwhile.
                    item1.imgSeatFrame = null;
                    DownLoadSeatFrameImage(item1);
                }
                // sServerSeatName is copied on every call, changed or not.
                item1.sServerSeatName = item2.sServerSeatName;
            }
            catch (Exception eError)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }
    }
}
