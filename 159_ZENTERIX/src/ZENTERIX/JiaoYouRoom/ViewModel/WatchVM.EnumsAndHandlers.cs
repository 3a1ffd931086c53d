/*
 * Declares the enums the watch view model uses for room kind, PK result, seat state, order state,
 * PK log source, seat mode and team mode, and holds several message-bus handlers. Request handlers
 * cast the incoming object, build a response and hand it back through the request's act callback.
 * OnPushMessage decodes a Jce payload chosen by the push URI and updates counters or switches
 * rooms. OnPresenterToJiaoYouViwer sets the room identity, then fetches the user profile and
 * refreshes the counts. Most handlers catch exceptions, log them through TafLog and print them, so
 * the bus caller never sees the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    using GalaSoft.MvvmLight;
    using Zenterix.JiaoYouRoom.Model;
    using GalaSoft.MvvmLight.CommandWpf;
    using Wup;
    using Wup.Jce;
    using Zenterix.MessageBus;
    using Zenterix.MessageBus.CmdLog;
    using Zenterix.MessageBus.CmdNet;
    using MsgBus;
    using Zenterix.MessageBus.CMD.CmdJiaoYou;
    using Zenterix.MessageBus.CmdWatchView;
    using Zenterix.MessageBus.CmdVideo;
    using Zenterix.MessageBus.CmdRoomMgr;
    using NetImpl = Zenterix.MessageBus.NetImpl;

    public partial class WatchVM : ViewModelBase
    {
        public enum JIAOYOU_ROOM_TYPE
        {
            /// <summary>
            /// 0：交友
            /// </summary>
            Jiaoyou_Room = 0,
            /// <summary>
            /// 加油，主播，我陪你玩
            /// 1：下单
            /// </summary>
            Play_Together_Order = 1,
            /// <summary>
            /// 加油，主播，我陪你玩
            /// 2：竞拍
            /// </summary>
            Play_Together_Auction = 2,
            /// <summary>
            /// 点唱房
            /// </summary>
            Jukebox_Room = 3,
            /// <summary>
            /// 电台
            /// </summary>
            Radio_Room = 4,
            // The names the anchor and seat pieces use: the plain room, and the play-together room as the order room.
            Default = Jiaoyou_Room,
            /// <summary>
            /// These aliases share value 0 with Jiaoyou_Room, so a switch cannot list both
            /// Jiaoyou_Room and NORMAL as separate case labels, and comparisons between them are
            /// always equal.
            /// </summary>
            NORMAL = Jiaoyou_Room,
            Chat = Jiaoyou_Room,
            Play_Together = Play_Together_Order,
        }

        /// <summary>
        /// kLose has the same value as kFail (2), so a result of 2 matches either name; 0 has no
        /// name here.
        /// </summary>
        public enum JiaoYouPKReuslt
        {
            kWin = 1,
            kFail = 2,
            kDraw = 3,
            kLose = kFail,
        }


        /// <summary>
        /// Values start at 1; OnIsInMeetingSeatReq counts only kInSeat as seated.
        /// </summary>
        public enum MeetingSeatState
        {
            kNotInSeat = 1,
            kApplying = 2,
            kInSeat = 3,
            kInOtherDevice = 4
        }

        public enum OrderState
        {
            Empty = 0, // 空 显示下单
            /// <summary>
            /// 上麦等待下单
            /// </summary>
            ToSeatWaitForOrder = 1,
            /// <summary>
            /// 坐麦下单中
            /// </summary>
            SeatInOrdering = 2,
            Ordering = 3, // 下单中 
        }

        /// <summary>
        /// Marks where PK info came from; OnPushMessage passes kPush when a PK push arrives.
        /// </summary>
        public enum PKLogType
        {
            kCmdStarPK = 1,
            kGetInfo = 2,
            kPush = 3,
        }

        /// <summary>
        /// 连麦机制（麦序）
        /// </summary>
        public enum SEAT_MODE_TYPE
        {
            One_Mode = 0, //普通模式
            Two_Mode = 1, //争抢模式
        }

        /// <summary>
        /// 战队模式
        /// </summary>
        public enum TeamMode
        {
            /// <summary>
            /// None comes first, so default(TeamMode) is None with value 0.
            /// </summary>
            None, //表示不是战队模式
            Left,
            Right,
        }



        /// <summary>
        /// Builds a fresh list from the Value of every entry in _vSendGiftUserList, in that
        /// collection's enumeration order; an empty collection yields an empty list rather than
        /// null.
        /// </summary>
        private void OnJiaoYouSendGiftUserListReq(object obj)
        {
            try
            {
                JiaoYouSendGiftUserListReq req = obj as JiaoYouSendGiftUserListReq;
                if (req == null)
                {
                    return;
                }

                JiaoYouSendGiftUserListReqRsp rsp = new JiaoYouSendGiftUserListReqRsp();
                rsp.vUserList = new List<JiaoYouSendGiftUserInfo>();
                foreach (var obs in _vSendGiftUserList)
                {
                    rsp.vUserList.Add(obs.Value);
                }

                // The callback is optional; without act, the response is built and dropped.
                req.act?.Invoke(rsp);
            }
            catch (Exception ep)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ep.Message), true));
                Console.WriteLine(ep.Message);
            }
        }

        private void OnIsInMeetingSeatReq(object obj)
        {
            try
            {
                IsInMeetingSeatReq req = obj as IsInMeetingSeatReq;
                if (req == null)
                {
                    return;
                }

                IsInMeetingSeatRsp rsp = new IsInMeetingSeatRsp();
                // kApplying, kNotInSeat and kInOtherDevice all report false.
                rsp.bIsInSeat = eSeatState == MeetingSeatState.kInSeat;
                req.act?.Invoke(rsp);
            }
            catch (Exception ep)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ep.Message), true));
                Console.WriteLine(ep.Message);
            }
        }

        private void OnPushMessage(object s, PushArgs e)
        {
            try
            {
                // One stream is built per push and read by whichever branch matches the URI.
                JceInputStream jisReq = new JceInputStream(e.vData.ToArray());

                // Pushes are ignored until a positive lPid is set and the live source type is 10;
                // OnPresenterToJiaoYouViwer is one place that sets lPid.
                if (this.lPid <= 0 || this._iLiveSourceType != 10)
                {
                    return;
                }

                // The URI is compared against SecPackType values in turn; a URI that matches no
                // branch is decoded into no object and does nothing.
                if (e.lUri == (int)ZENTERIX.SecPackType.EVoiceSeatLinkMicroApplyNotice)
                {
                    ZENTERIX.LiveMeetingSyncNotice m = new ZENTERIX.LiveMeetingSyncNotice();
                    m.ReadFrom(jisReq);
                    DoMeetingSeatingPush(m);
                }
                else if (e.lUri == (int)ZENTERIX.SecPackType.EEchoMakefriendPkPush)
                {
                    var notify = new ZENTERIX.MakeFriendsPKInfo();
                    notify.ReadFrom(jisReq);
                    HandlePKInfo(notify, true, PKLogType.kPush);
                }
                else if (e.lUri == (int)ZENTERIX.SecPackType.EJiaoyouRecommendNotice)
                {
                    ZENTERIX.LiveSharedNotify notice = new ZENTERIX.LiveSharedNotify();
                    notice.ReadFrom(jisReq);
                    // Each sharing notice adds exactly one to iAddedSharedCount, whatever its
                    // contents.
                    this.iAddedSharedCount++;
                }
                else if (e.lUri == (int)ZENTERIX.SecPackType.EFansVideoSharedNotify)
                {
                    ZENTERIX.FansVideoSharedNotify notice = new ZENTERIX.FansVideoSharedNotify();
                    notice.ReadFrom(jisReq);
                    this.iAddedSharedCount++;
                }
                else if (e.lUri == (int)ZENTERIX.SecPackType.EAttendeeCountNotice)
                {
                    ZENTERIX.AttendeeCountNotice notice = new ZENTERIX.AttendeeCountNotice();
                    notice.ReadFrom(jisReq);
                    // Unlike the shared count, the viewer count is replaced by the pushed total
                    // rather than incremented.
                    this.iRenQiCount = notice.iAttendeeCount;
                }
                else if (e.lUri == (int)ZENTERIX.SecPackType.ESubscribeInfoNotify)
                {
                    ZENTERIX.SubscribeInfoNotify notice = new ZENTERIX.SubscribeInfoNotify();
                    notice.ReadFrom(jisReq);
                    // The subscribe count is overwritten with the pushed iToCount.
                    this.iAddedSubscribeCount = notice.iToCount;
                }
                else if (e.lUri == (int)ZENTERIX.SecPackType.EPresenterLevelNotice)
                {
                    ZENTERIX.PresenterLevelNotice notice = new ZENTERIX.PresenterLevelNotice();
                    notice.ReadFrom(jisReq);
                    HandlePresenterLevelNotice(notice);
                }
                else if (e.lUri == (int)ZENTERIX.SecPackType.EContributionNotice)
                {
                    ZENTERIX.ContributionPresenterRsp notice = new ZENTERIX.ContributionPresenterRsp();
                    notice.ReadFrom(jisReq);
                    // The fire count takes the pushed lScore as an absolute value.
                    this.iFireCount = notice.lScore;
                }
                else if (e.lUri == (int)ZENTERIX.SecPackType.ELiveInfoChangedNotice)
                {
                    // Only viewers react; when the notice is for the current room's presenter,
                    // SwitchRoom is called with the same pid, tid and sid, so the viewer re-enters
                    // the room.
                    if (!anchorVM.bIsAnchor)
                    {
                        LiveInfoChangedNotice notice = new LiveInfoChangedNotice();
                        notice.ReadFrom(jisReq);
                        if (notice == null)
                        {
                            return;
                        }
                        if (notice.lPresenterUid == global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            global::MsgBus.CenterInfo.Instance().SwitchRoom(global::MsgBus.CenterInfo.Instance().lRoomPid, global::MsgBus.CenterInfo.Instance().lRoomTid, global::MsgBus.CenterInfo.Instance().lRoomSid, "");
                        }
                    }
                }
                else if (e.lUri == (int)ZENTERIX.SecPackType.ELiveEndNotice)
                {
                    // Logged before the anchor check, so anchors also record the end notice.
                    CommImpl.Impl.PostMessage(new TafLog(string.Format(" uri={0}.", (ZENTERIX.SecPackType)e.lUri), false));
                    if (!anchorVM.bIsAnchor)
                    {
                        ZENTERIX.EndLiveNotice notice = null;
                        try
                        {
                            notice = new ZENTERIX.EndLiveNotice();
                            notice.ReadFrom(jisReq);
                            if (notice != null)
                            {
                                CommImpl.Impl.PostMessage(new TafLog(string.Format("Presenter {0}, End live notice", notice.lPresenterUid), false));
                                // The viewer is moved to the ended presenter with tid and sid set
                                // to 0.
                                global::MsgBus.CenterInfo.Instance().SwitchRoom(notice.lPresenterUid, 0, 0, "");
                            }
                            else
                            {
                                CommImpl.Impl.PostMessage(new TafLog(string.Format("Presenter {0},unpacket fail, End live notice", notice.lPresenterUid), false));
                                global::MsgBus.CenterInfo.Instance().SwitchRoom(this.lPid, 0, 0, "");
                            }
                        }
                        catch
                        {
                            // If decoding throws, the viewer falls back to switching with this
                            // room's own lPid.
                            global::MsgBus.CenterInfo.Instance().SwitchRoom(this.lPid, 0, 0, "");
                        }
                    }
                }
            }
            catch (Exception ep)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ep.Message), true));
                Console.WriteLine(ep.Message);
            }
        }

        /// <summary>
        /// There is no try/catch here, so an exception from getSeatUserInfo or the callback reaches
        /// the caller.
        /// </summary>
        private void OnReqSeatUser(object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is reqSeatUser)
            {
                SeatUserRsp rsp = new SeatUserRsp();
                foreach (MeetingSeatInfo info in getSeatUserInfo())
                {
                    // The seat name is reduced to its bare number by removing both characters,
                    // e.g. "3号位" becomes "3".
                    string seatName = info.sServerSeatName.Replace("位", "");
                    seatName = seatName.Replace("号", "");
                    // Keyed by uid, so if one uid appears on two seats the later seat's name wins.
                    rsp.vUids[info.lUid] = seatName;
                }
                (obj as reqSeatUser)?.act(rsp);
            }
        }

        private void OnPresenterToJiaoYouViwer(object obj)
        {
            try
            {
                PresenterToJiaoYouViwer pTov = obj as PresenterToJiaoYouViwer;
                if (pTov == null)
                {
                    return;
                }
                // The presenter nick is taken from the logged-in user, since this message comes
                // from the presenter's own side.
                this.lPid = pTov.lPid;
                this.sPresenterNick = global::MsgBus.CenterInfo.Instance().sLoginUserNick;
                // This room id is provisional; the profile callback below replaces it.
                this.sRoomId = pTov.iRoomId.ToString();
                // A zero tid or sid keeps the previously stored value instead of clearing it.
                if (pTov.lTid != 0)
                {
                    lTid = pTov.lTid;
                }
                if (pTov.lSid != 0)
                {
                    lSid = pTov.lSid;
                }
                // With lPid 0, no privilege, level or profile request is made.
                if (this.lPid != 0)
                {
                    getRoomMgrPrivilege();
                    if (anchorVM.bIsAnchor)
                    {
                        // Level info is requested only when this client is the anchor.
                        RequestPresenterLevelInfo(pTov.lPid, true);
                    }
                    var req = new ZENTERIX.GetUserProfileReq();
                    req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                    req.lUid = this.lPid;
                    var net = new Zenterix.MessageBus.CmdNet.TafReq();
                    // Packs the profile request for the huyauserui servant's getUserProfile
                    // function.
                    net.Pack = WupHelper.MakeupPacket(req, "huyauserui", "getUserProfile");
                    net.act = (packet) =>
                    {
                        ZENTERIX.GetUserProfileRsp resp = WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(packet);
                        // A null response ends the callback, so the room id and counts keep their
                        // earlier values and no retry is made.
                        if (resp == null)
                        {
                            return;
                        }
                        this.sRoomId = resp.tUserProfile.tPresenterBase.iRoomId.ToString();
                        this.iAddedSubscribeCount = resp.tUserProfile.tUserBase.iSubscribedCount;
                        // The counts are refreshed only after the profile has arrived and the room
                        // id has been updated.
                        this.getFireCount();
                        this.getSubscribeCount();
                        this.getWatcherViewerCount();
                    };
                    // The request is asynchronous; the callback above runs later, after this
                    // handler has returned.
                    NetImpl.Impl.NetRequest(net);
                }
            }
            catch (Exception ep)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ep.Message), true));
                Console.WriteLine(ep.Message);
            }
        }
    }
}
