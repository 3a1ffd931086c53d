/*
 * Turns each seat-sync notice into the list of audio streams this client should play or publish,
 * and runs the seat-action request cycle along with toasts, subscriptions, the announcement and
 * role changes for the watch view model. UpdateAudioStream builds the stream list and sends it
 * either to the media module or, when the local user is the anchor of this room, to AnchorVM; it
 * keeps the last list in _vNoticeListTemp so that only changes get logged. Every seat action goes
 * through SendMeetingActionReq, which stamps the user id and _lLastNoticeSession.
 * OnSendMeetingActionReqFinish then moves eSeatState, and UpdateHeartBeatTimer starts or stops two
 * timers whose ticks send more seat actions down the same path. Network replies come back in
 * callbacks that recheck lPid or the hovered uid before touching view state, and most methods
 * catch and log their own exceptions.
 */
extern alias mediamodule;
using MediaInterface = mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

using Zenterix.MsgBus;
using Zenterix.MsgBus.TPBusiness.JiaoYou;

using BelvaTra.MsgBox.Option;

using Zenterix.JiaoYou.Module.Model;
using BelvaTra.UILibrary.Helper;
using BelvaTra.Dispatcher;
using Zenterix.Jiaoyou.MediaModule.Interface;
using BelvaTra.MsgBox;
using BelvaTra.Report;
using BelvaTra.Log;
using System.Timers;
using ZENTERIX;
using Wup;
using BelvaTra.Net;

using BelvaTra;
using BelvaTra.Config;
using BelvaTra.Component;
using System.Windows.Controls;
using System.Web;

using RalsaVel;
using Zenterix.JiaoYou.Module.Anchor.ViewModel;


namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = Zenterix.MsgBus.TafReq;
    using LoginService = BelvaTra.Login.LoginService;
    using StreamInfo = RalsaVel.StreamInfo;
    public partial class WatchVM : ViewModelBase
    {
        #region  流相关

        /// <summary>
        /// Rebuilds the whole audio stream list from scratch on every notice rather than patching
        /// the previous one. It can add the presenter's stream, then one entry per occupied,
        /// unmuted guest seat with a usable stream name. The list goes to the media module, or to
        /// AnchorVM when this client is the anchor of the room. Last, it compares the list with the
        /// previous one so that a log line is written only when something changed.
        /// </summary>
        private void UpdateAudioStream(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                // With no presenter id or no notice, it returns before any media call, and
                // _vNoticeListTemp keeps its old value.
                if (lPid <= 0 || syncNotice == null)
                {
                    return;
                }
                MoreStreamsInfo vStreamsInfo = new MoreStreamsInfo();
                
                vStreamsInfo.vStreamsInfo = new List<StreamInfo>();

                
                // The presenter's stream is considered only while their mic is open and a stream
                // URL is known. It is then left out when the pusher device is this device, when
                // the local user is the anchor, or when bHasVideo is set.
                if (bPresenterOpenMike && sPresenterStreamUrl.Length > 0)
                {
                    string sPusherGuid = "";
                    // The pusher's device id comes from the "guidpc" entry of the notice context.
                    // If the key is absent, the empty string stays, and it matches sDeviceGuid
                    // only when that is empty too.
                    if (syncNotice.tStat.mpContext.ContainsKey("guidpc"))
                    {
                        sPusherGuid = syncNotice.tStat.mpContext["guidpc"];
                    }
                    if (sPusherGuid != sDeviceGuid && !bIsAnchor && !bHasVideo) 
                    {
                        var info = new StreamInfo();
                        info.lUid = lPid;
                        info.sStreamName = sPresenterStreamUrl;
                        info.sNick = sPresenterNick;
                        info.lPresenterUid = lPid;
                        info.bIsPusher = false;
                        vStreamsInfo.vStreamsInfo.Add(info);
                    }
                    
                }

                if (syncNotice.vSeats != null)
                {
                    foreach (var seat in syncNotice.vSeats)
                    {
                        // Reset for each seat, so only the seat published from this very device is
                        // flagged as pusher.
                        bool bIsPusher = false;
                        //不是主播位
                        if (seat.lUid != lPid)
                        {
                            //是上麦嘉宾
                            if (seat.lUid > 0 
                                && seat.iMute == 0 //开麦
                                && seat.iSilence == 0) //无时长限制
                            {
                                // Same "guidpc" key as ReqApplyUserMeetingSeat writes with
                                // sDeviceGuid; it tells which device took the seat.
                                string pusherDeviceid = "";
                                if (seat.mpContext.ContainsKey("guidpc"))
                                {
                                    pusherDeviceid = seat.mpContext["guidpc"];
                                }
                                string sStreamName = "";
                                // a holds when the seat belongs to the logged-in account, and b
                                // holds when the seat was taken from this device. Only with both
                                // does this client publish the stream itself. The same account
                                // seated from another device falls to the else branch and is
                                // played like any other guest.
                                bool a = CenterInfo.Instance.UserInfo.bLogined && CenterInfo.Instance.UserInfo.lCurUid == seat.lUid;
                                bool b = sDeviceGuid == pusherDeviceid;
                                if (a && b)
                                {
                                    bIsPusher = true;
                                    // The pusher uses the server-assigned name from
                                    // "assigned_stream_name". A change from the cached
                                    // sServerCreateStreamName is logged, and then the cache is
                                    // overwritten with the new value.
                                    if (seat.mpContext.ContainsKey("assigned_stream_name"))
                                    {
                                        sStreamName = seat.mpContext["assigned_stream_name"];//服务器生成的流地址
                                        if(sStreamName != sServerCreateStreamName)
                                        {
                                            Logging.Impl.Error($" 服务器生成的流信息:lUid={seat.lUid},sNick={seat.sNick},sServerCreateStreamName={sServerCreateStreamName}");
                                        }
                                        sServerCreateStreamName = sStreamName;
                                    }
                                }
                                else// 其他设备上麦的用户
                                {
                                    // Other guests are played from their "stream_name" entry. A
                                    // missing key leaves the name empty.
                                    if (seat.mpContext.ContainsKey("stream_name"))
                                    {
                                        sStreamName = seat.mpContext["stream_name"];
                                    }

                                }
                                
                                // A seat without any stream name is logged and skipped, so no
                                // entry with an empty name reaches the media module.
                                if(sStreamName.Length == 0)
                                {
                                    Logging.Impl.Error($" 无流信息:lUid={seat.lUid},sNick={seat.sNick}");
                                }
                                else
                                {
                                    var info = new StreamInfo();
                                    info.lUid = seat.lUid;
                                    info.sStreamName = sStreamName;
                                    info.sNick = seat.sNick;
                                    info.lPresenterUid = lPid;
                                    info.bIsPusher = bIsPusher;
                                    vStreamsInfo.vStreamsInfo.Add(info);
                                }
                            }
                        }

                    }
                }
                bool forceUpdateChange = false;
                // The condition reduces to "not (this room's presenter is the current user and
                // bIsAnchor is set)". Example: lPid=100, current uid=100, bIsAnchor=false still
                // takes the media-module branch. Only the anchor in its own room hands the list to
                // AnchorVM instead.
                if (lPid != CenterInfo.Instance.UserId().lUid || (lPid == CenterInfo.Instance.UserId().lUid && !bIsAnchor))
                {
                    if (vStreamsInfo.vStreamsInfo.Count > 0)
                    {
                        // The media calls run on every notice, whether or not the list changed.
                        // The change check below only controls logging.
                        MediaInterface.beginStreams(vStreamsInfo, _iJiaoYouMediaModuleType);
                    }
                    else  //所有流都关闭
                    {
                        // An empty list means nobody should be heard, so every stream started by
                        // an earlier notice is stopped.
                        MediaInterface.stopAllStream(_iJiaoYouMediaModuleType);
                    }

                }
                else
                {
                    
                    //主播同步最新的流信息
                    AnchorVM.Instance.updateStreamInfoToPresenter(vStreamsInfo);
                }
                // A change is a different count, or any field difference at the same index. Order
                // matters: the same two streams in swapped order count as changed.
                if (vStreamsInfo.vStreamsInfo.Count != _vNoticeListTemp.Count)
                {
                    forceUpdateChange = true;
                }
                else if (vStreamsInfo.vStreamsInfo.Count > 0 && _vNoticeListTemp.Count == vStreamsInfo.vStreamsInfo.Count)
                {
                    // Both counts are equal in this branch, so the double bound only guards the
                    // index.
                    for (int i = 0; i < vStreamsInfo.vStreamsInfo.Count && i < _vNoticeListTemp.Count; ++i)
                    {
                        if (_vNoticeListTemp[i].bIsPusher != vStreamsInfo.vStreamsInfo[i].bIsPusher ||
                            _vNoticeListTemp[i].bMute != vStreamsInfo.vStreamsInfo[i].bMute ||
                            _vNoticeListTemp[i].lUid != vStreamsInfo.vStreamsInfo[i].lUid ||
                            _vNoticeListTemp[i].sNick != vStreamsInfo.vStreamsInfo[i].sNick ||
                            _vNoticeListTemp[i].sStreamName != vStreamsInfo.vStreamsInfo[i].sStreamName)
                        {
                            forceUpdateChange = true;
                            break;
                        }
                    }
                }
                if (forceUpdateChange)
                {
                    string streamInfo = "";
                    foreach(var stream in vStreamsInfo.vStreamsInfo)
                    {
                        streamInfo += $"[lUid={stream.lUid},sNick={stream.sNick},sStream={stream.sStreamName}],";
                    }
                    Logging.Impl.Info($"更新音频流信息到=>{(bIsAnchor?"主播":"播放器")}.{streamInfo}");
                }
                // Keeps the new list as the baseline for the next comparison, and this happens
                // even when nothing changed.
                _vNoticeListTemp = vStreamsInfo.vStreamsInfo;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($" 异常：{ex.Message}");
            }
        }

        /// <summary>
        /// Reads the "has_video" flag from the notice's stat context. The integer 1 gives true, and
        /// any other integer gives false. A missing key leaves false. A non-numeric value makes
        /// int.Parse throw, which is logged, and the method returns false.
        /// </summary>
        private bool _checkNeedVideo(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            bool hasVideo = false;
            try
            {
                if (syncNotice != null && syncNotice.tStat != null && syncNotice.tStat.mpContext != null)
                {
                    if (syncNotice.tStat.mpContext.ContainsKey("has_video"))
                    {
                        hasVideo = int.Parse(syncNotice.tStat.mpContext["has_video"]) == 1 ? true : false;
                    }
                }
                else
                {
                    if (!syncNotice.tStat.mpContext.ContainsKey("has_video"))
                    {
                        hasVideo = false;
                    }

                }

            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
            return hasVideo;
        }

        /// <summary>
        /// 主播下播，发送请求，清掉映射表对应的连麦音频流信息。
        /// </summary>
        /// <param name="sStreamName"></param>
        public void DoRemoveSelfAutioStreamAddress(string sStreamName)
        {
            try
            {
                // Asks the server to delete the "stream_name" entry from the meeting context of
                // the session in _lLastNoticeSession. The value sent is the stream name passed in.
                ModifyMeetingContextReq modifyMeetingContextReq = new ModifyMeetingContextReq
                {
                    tId = CenterInfo.Instance.UserId(),
                    lSessionId = _lLastNoticeSession,
                    mpDelValue = new Dictionary<string, string>()
                };
                modifyMeetingContextReq.mpDelValue.Add("stream_name", sStreamName);
                NetImpl.Req(new TafReq
                {
                    Pack = WupHelper.MakeupPacket(modifyMeetingContextReq, "mfui", "modifyMeetingContext"),
                    ActOnCall = (obj, iRequestId, iRetCode, context) =>
                    {
                        // The reply is ignored once lPid is no longer positive when it arrives.
                        if (lPid <= 0)
                        {
                            return;
                        }
                        ModifyMeetingContextRsp modifyMeetingContextRsp = WupHelper.PacketToResp<ModifyMeetingContextRsp>(obj);

                    },

                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }
        #endregion

        #region toast
        /// <summary>
        /// Shows a message in the main toast and hides it when toastShowTimer elapses. Stop then
        /// Start restarts the countdown, so a new message gets a full display period even if an
        /// earlier toast is still up. An empty message is ignored, and a null one throws and is
        /// logged.
        /// </summary>
        public void ShowMessageToast(string sMessage)
        {
            try
            {
                if (sMessage.Length <= 0)
                {
                    return;
                }
                toastShowTimer.Stop();
                toastShowTimer.Start();
                sToastMsg = sMessage;
                bToastVisible = true;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Same pattern as ShowMessageToast with its own timer and fields, so the apply-list toast
        /// and the main toast time out independently.
        /// </summary>
        public void ShowApplyListMessageToast(string sMessage)
        {
            try
            {
                if (sMessage.Length <= 0)
                {
                    return;
                }
                toastApplyListShowTimer.Stop();
                toastApplyListShowTimer.Start();
                sApplyListToastMsg = sMessage;
                bApplyListToastVisible = true;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Hides the main toast. Stopping the timer makes it fire once per ShowMessageToast call.
        /// </summary>
        private void ToastShowTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                toastShowTimer.Stop();
                bToastVisible = false;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Hides the apply-list toast and stops its timer, mirroring ToastShowTimer_Elapsed.
        /// </summary>
        private void ToastApplyListShowTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                toastApplyListShowTimer.Stop();
                bApplyListToastVisible = false;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }
        /// <summary>
        /// 拉取房间公告
        /// </summary>
        public void FetchAnnouncement()
        {
            try
            {
                // Requests the announcement of the current presenter's room, with lPid as the
                // target uid.
                GetMakeFriendsAnnouncementReq reqContent = new GetMakeFriendsAnnouncementReq
                {
                    tId = CenterInfo.Instance.UserId(),
                    lUid = lPid
                };
                NetImpl.Req(new TafReq
                {
                    Pack = WupHelper.MakeupPacket(reqContent, "mfui", "getMakeFriendsAnnouncement"),
                    ActOnCall = (pack, id, ret, tempobj) =>
                    {
                        try
                        {
                            if (pack == null)
                            {
                                return;
                            }
                            GetMakeFriendsAnnouncementRsp rspContent = WupHelper.PacketToResp<GetMakeFriendsAnnouncementRsp>(pack);
                            if (rspContent == null)
                            {
                                return;
                            }
                            // The announcement is applied only when the server sent no message. A
                            // non-empty text is used as is, and an empty one is replaced by the
                            // fixed default text. When sMessage is non-empty, sAnnouncement keeps
                            // its old value.
                            if (rspContent.sMessage.Length <= 0)
                            {
                                if(rspContent.sAnnouncement.Length > 0)
                                {
                                    sAnnouncement = rspContent.sAnnouncement;
                                }
                                else
                                {
                                    sAnnouncement = "主播暂未填写房间介绍哦";
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Impl.Exception($"异常:{ex.ToString()}");
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($" 异常：{ex.Message}");
            }
        }

        private void DoClearAllCharmValue()
        {
            try
            {
                // Asks the server to reset the charm values of the session in _lLastNoticeSession.
                ClearMFCharmReq reqContent = new ClearMFCharmReq
                {
                    tId = CenterInfo.Instance.UserId(),
                    lSessionId = _lLastNoticeSession,
                };
                NetImpl.Req(new TafReq
                {
                    eReqMode = ReqMode.SendQuickSend,
                    Pack = WupHelper.MakeupPacket(reqContent, "mfui", "clearMFCharm"),
                    ActOnCall = (pack, id, iRetCode, tempobj) =>
                   {
                       try
                       {

                           // A reply that arrives after lPid dropped to zero or below is dropped
                           // without a toast.
                           if (lPid <= 0)
                           {
                               return;
                           }
                           ClearMFCharmRsp rspContent = WupHelper.PacketToResp<ClearMFCharmRsp>(pack);
                           // A reply that cannot be parsed is logged with the return code and
                           // shows nothing to the user.
                           if (rspContent == null)
                           {
                               Logging.Impl.Error($"清除心动值失败:iCode={iRetCode}");
                               return;
                           }

                           // Any server text is shown as a toast. Success with an empty message
                           // shows nothing.
                           if (rspContent.sMessage.Length > 0)
                           {
                               ShowMessageToast(rspContent.sMessage);
                           }
                       }
                       catch (Exception ex)
                       {
                           Logging.Impl.Exception($"异常:{ex.ToString()}");
                       }
                   }
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// 拉取关注状态
        /// </summary>
        /// <param name="lUserId"></param>
        public void FetchUserSubscribeState(long lUserId)
        {
            try
            {
                // With a non-positive uid or no login, no request is made. Every seat holding that
                // uid is shown with the subscribe layout in the unsubscribed state.
                if (lUserId <= 0 || !CenterInfo.Instance.UserInfo.bLogined)
                {
                    foreach (MeetingSeatInfo curSeat in vMeetSeats)
                    {
                        if (curSeat.lUid == lUserId)
                        {
                            curSeat.bShowSubcribeLayout = true;
                            curSeat.bSubcribe = false;
                        }

                    }
                    return;
                }
               GetRelationReq reqContent = new GetRelationReq
                {
                    tId = CenterInfo.Instance.UserId(),
                    lUid = lUserId
                };
                NetImpl.Req(new TafReq
                {
                    Pack = WupHelper.MakeupPacket(reqContent, "huyauserui", "getRelation"),
                    ActOnCall = (pack, id, iRet, tempobj) =>
                    {
                        try
                        {
                            // The reply is dropped if the hover has moved to another user, so a
                            // slow response cannot overwrite the seat now under the cursor.
                            if (lCurrentHoverUid != lUserId)
                            {
                                return;
                            }
                            GetRelationRsp rspContent = WupHelper.PacketToResp<GetRelationRsp>(pack);
                            if (rspContent == null)
                            {
                                return;
                            }
                            // Only bit 0 of iRelation counts as subscribed. For example, iRelation
                            // 3 gives true and iRelation 2 gives false.
                            bool bIsSubscribe = ((rspContent.tItem.iRelation & 1) == 1) ? true : false;

                            // All seats with the uid are updated, so a user shown on more than one
                            // seat stays consistent.
                            foreach (MeetingSeatInfo curSeat in vMeetSeats)
                            {
                                if (curSeat.lUid == lUserId)
                                {
                                    curSeat.bShowSubcribeLayout = true;
                                    curSeat.bSubcribe = bIsSubscribe;
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Impl.Exception($"异常:{ex.ToString()}");
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// 请求订阅
        /// </summary>
        /// <param name="lUserId"></param>
        public void ReqSubscribe(long lUserId)
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return;
                }
                // iOp 1 with addSubscribe. ReqDelSubscribe sends the same request type with iOp 2
                // and delSubscribe.
                ModRelationReq reqContent = new ModRelationReq
                {
                    tId = CenterInfo.Instance.UserId(),
                    lUid = lUserId,
                    iOp = 1
                };
                NetImpl.Req(new TafReq
                {
                    Pack = WupHelper.MakeupPacket(reqContent, "huyauserui", "addSubscribe"),
                    ActOnCall = (pack, id, iCode, tempobj) =>
                    {
                        // Return code 929 makes it invoke LoginService's verify-window action, and
                        // it stops without parsing the reply.
                        if (iCode == 929)
                        {
                            Logging.Impl.Info($"防黑产安全认证");
                            LoginService.Instance.ActShowUserSafeVerifyWnd?.Invoke();
                            return;
                        }
                        ModRelationRsp rspContent = WupHelper.PacketToResp<ModRelationRsp>(pack);
                        if (rspContent == null)
                        {
                            return;
                        }
                        // Success needs both return code 0 and an empty server message. Only then
                        // are the seats marked subscribed and ActUpdateSubscribe told the uid is
                        // now followed.
                        bool bResult = iCode == 0 && rspContent.sMessage.Length == 0;
                        if (bResult)
                        {
                            foreach (MeetingSeatInfo curSeat in vMeetSeats)
                            {
                                if (curSeat.lUid == lUserId)
                                {
                                    curSeat.bSubcribe = bResult;
                                }
                            }
                            CenterInfo.Instance.ActUpdateSubscribe?.Invoke(lUserId, true);
                        }

                        // Any server text is shown in a dialog without a cancel button, whether or
                        // not the subscribe succeeded.
                        if (rspContent.sMessage.Length > 0)
                        {
                            BelvaTra.MsgBox.Impl.ShowAsync(new MessageBoxOption { MsgText = rspContent.sMessage, CancelVisible = false });
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }
        /// <summary>
        /// 取消订阅
        /// </summary>
        /// <param name="lUserId"></param>
        public void ReqDelSubscribe(long lUserId)
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return;
                }
                // Unsubscribe request; not logged in means nothing is sent and no seat changes.
                ModRelationReq reqContent = new ModRelationReq
                {
                    tId = CenterInfo.Instance.UserId(),
                    lUid = lUserId,
                    iOp = 2
                };
                NetImpl.Req(new TafReq
                {
                    Pack = WupHelper.MakeupPacket(reqContent, "huyauserui", "delSubscribe"),
                    ActOnCall = (pack, id, iCode, tempobj) =>
                    {
                        try
                        {
                            // Return code 929 is handled like in ReqSubscribe: the verify-window
                            // action is invoked and the reply is not parsed.
                            if (iCode == 929)
                            {
                                Logging.Impl.Info($"防黑产安全认证");
                                LoginService.Instance.ActShowUserSafeVerifyWnd?.Invoke();
                                return;
                            }
                            ModRelationRsp rspContent = WupHelper.PacketToResp<ModRelationRsp>(pack);
                            if (rspContent == null)
                            {
                                return;
                            }
                            bool bResult = (iCode == 0 && (rspContent.sMessage.Length != 0));
                            if (!bResult)
                            {
                                foreach (MeetingSeatInfo curSeat in vMeetSeats)
                                {
                                    if (curSeat.lUid == lUserId)
                                    {
                                        curSeat.bSubcribe = bResult;
                                    }
                                }
                                CenterInfo.Instance.ActUpdateSubscribe?.Invoke(lUserId, false);
                            }

                            // Server text is shown in a dialog independently of the seat update
                            // above.
                            if (rspContent.sMessage.Length > 0)
                            {
                                BelvaTra.MsgBox.Impl.ShowAsync(new MessageBoxOption { MsgText = rspContent.sMessage, CancelVisible = false });
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Impl.Exception($"异常:{ex.ToString()}");
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }
        #endregion

        #region 麦位相关
        /// <summary>
        /// Single sender for every seat action, including the heartbeat ticks. It drops null
        /// requests, negative actions and calls made while logged out. It fills tId and the session
        /// id itself, so callers set only lUid, iAction and, where needed, iPos and mpContext.
        /// </summary>
        private void SendMeetingActionReq(ZENTERIX.MeetingActionReq req)
        {
            try
            {
                if (req == null || req.iAction < 0 || !CenterInfo.Instance.UserInfo.bLogined)
                {
                    return;
                }
                req.tId = CenterInfo.Instance.UserId();
                req.lSessionId = _lLastNoticeSession;
                // The request travels as TempObj so that the completion handler knows which action
                // the reply belongs to.
                NetImpl.Req(new TafReq
                {
                    eReqMode = ReqMode.SendQuickSend,
                    Pack = WupHelper.MakeupPacket(req, "mfui", "meetingUserAction"),
                    ActOnCall = OnSendMeetingActionReqFinish,
                    TempObj = req
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Completion for every seat action. It filters out heartbeat replies, reports server text,
        /// and then moves eSeatState for the apply, cancel, leave and boss-apply actions only when
        /// the return code is 0.
        /// </summary>
        private void OnSendMeetingActionReqFinish(UniPacket pack, int reqid, int iRetCode, object obj)
        {
            try
            {
                ZENTERIX.MeetingActionReq req = obj as ZENTERIX.MeetingActionReq;
                if (req == null)
                {
                    return;
                }
                // Both heartbeat actions return before the reply is parsed. Periodic ticks
                // therefore never toast, log or change state.
                if (req.iAction == (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingKeepAlive)
                {
                    return;
                }
                if (req.iAction == (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingSilenceSet)
                {
                    return;
                }

                ZENTERIX.MeetingActionRsp rsp = WupHelper.PacketToResp<ZENTERIX.MeetingActionRsp>(pack);
                if (rsp == null)
                {
                   
                    // An unparseable reply is the one case that shows a local error toast. The
                    // action is logged by its enum name.
                    ShowMessageToast("服务器回包数据异常，请重试。");
                    Logging.Impl.Error($" Warning: iActionType={(ZENTERIX.ELiveMeetingAction)req.iAction},请求失败，回包为NULL");
                    return;
                }

                if (rsp.sMessage.Length > 0)
                {
                    // Server text for the three remove-related actions goes to the apply-list
                    // toast, and all other text goes to the main toast.
                    if (req.iAction == (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingReMoveFrom ||
                        req.iAction == (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingCancelReMoveFrom ||
                        req.iAction == (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_BossMeetingCancelReMoveFrom)
                    {
                        ShowApplyListMessageToast(rsp.sMessage);
                    }
                    else
                    {
                        ShowMessageToast(rsp.sMessage);
                    }
                }

                // Toasts above are still shown, but no seat state changes once the room is gone.
                if (lPid <= 0)
                {
                    Logging.Impl.Error($" Warning:lPid=0,iActionType={(ZENTERIX.ELiveMeetingAction)req.iAction}");
                    return;
                }

                if (iRetCode == 0)
                {
                    switch (req.iAction)
                    {
                        // These actions need no local state change. KeepAlive and SilenceSet are
                        // listed here although they already returned earlier.
                        case (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingReMoveFrom:
                        case (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingCancelReMoveFrom:
                        case (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingIsRemove:
                        case (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingKeepAlive:
                        case (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingSilenceSet:
                            {
                                break;
                            }
                        case (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingApply:
                            {
                                // Entering the applying state starts the apply heartbeat via
                                // UpdateHeartBeatTimer.
                                eSeatState = MeetingSeatState.kApplying;
                                UpdateHeartBeatTimer();
                                break;
                            }
                        case (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingCancelApply:
                            {
                                // Cancelling returns the state to not-in-seat, which stops both
                                // heartbeats. A server message takes priority over the local
                                // "cancelled" text.
                                eSeatState = MeetingSeatState.kNotInSeat;
                                if (rsp.sMessage.Length == 0)//展现的信息以服务器优先
                                {
                                    ShowMessageToast("已取消申请");
                                }
                                UpdateHeartBeatTimer();
                                break;
                            }
                        case (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingLeaveMeeting:
                            {
                                //UI观察者形式
                                DispatcherHelper.InvokeOnUIAsync(() =>
                                {
                                    try
                                    {
                                        eSeatState = MeetingSeatState.kNotInSeat;
                                        for (int i = 0; i < vMeetSeats.Count; ++i)
                                        {
                                            var oldVal = vMeetSeats[i];
                                            // Each seat held by the current user is replaced by a
                                            // blank seat at the same position, with the same seat
                                            // type and margin. CheckAndUpdateMeetSeatItemInfo
                                            // applies the new item in place of the old one.
                                            if (oldVal.bHasUser && oldVal.lUid == CenterInfo.Instance.UserId().lUid)
                                            {
                                                MeetingSeatInfo newVal = new MeetingSeatInfo(1);
                                                newVal.SetDefaultData(oldVal.iPos, oldVal.iSeatType);
                                                newVal.ItemMargin = oldVal.ItemMargin;

                                                CheckAndUpdateMeetSeatItemInfo(vMeetSeats[i], newVal);
                                            }
                                        }
                                        // The order is state first, then timers, highlight and
                                        // cursor, and last the audio streams rebuilt from the last
                                        // stored notice _meetNotice.
                                        UpdateHeartBeatTimer();
                                        UpdateMeetingSeatHighLightAndCursorState();
                                        UpdateAudioStream(_meetNotice);

                                    }
                                    catch (Exception ex)
                                    {
                                        Logging.Impl.Exception($"异常:{ex.ToString()}");
                                    }
                                });

                                break;
                            }
                        case (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_BossMeetingApply:
                            {
                                // A boss apply uses kCustomerApplying, which UpdateHeartBeatTimer
                                // treats like kApplying.
                                eSeatState = MeetingSeatState.kCustomerApplying;
                                UpdateHeartBeatTimer();
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                }
                else
                {
                    Logging.Impl.Error($" Warning:lPid=0,iActionType={(ZENTERIX.ELiveMeetingAction)req.iAction},Server back iRet={iRetCode}");
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// 更新心跳定时器
        /// </summary>
        private void UpdateHeartBeatTimer()
        {
            try
            {
                // Keeps exactly one heartbeat running while applying or seated, and none in any
                // other state. The Enabled checks mean repeated calls do not restart a timer that
                // is already running.
                switch (eSeatState)
                {
                    case MeetingSeatState.kApplying:
                    case MeetingSeatState.kCustomerApplying:
                        {
                            if (!applySeatHeartBeatTimer.Enabled)
                            {
                                applySeatHeartBeatTimer.Start();

                            }
                            if (inseatHeartBeatTimer.Enabled)
                            {
                                inseatHeartBeatTimer.Stop();
                            }
                            break;
                        }
                    case MeetingSeatState.kInSeat:
                        {
                            if (!inseatHeartBeatTimer.Enabled)
                            {
                                inseatHeartBeatTimer.Start();
                            }
                            if (applySeatHeartBeatTimer.Enabled)
                            {
                                applySeatHeartBeatTimer.Stop();
                            }
                            break;
                        }
                    default:
                        {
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
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }
        private void InseatHeartBeatTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // Each tick of the in-seat timer sends a keep-alive action for the current user
                // through the normal action path.
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                req.lUid = CenterInfo.Instance.UserId().lUid;
                req.iAction = (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingKeepAlive;
                SendMeetingActionReq(req);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }
        private void ApplySeatHeartBeatTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // Each tick of the apply timer sends a SilenceSet action for the current user. Its
                // reply is ignored in the completion handler.
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                req.lUid = CenterInfo.Instance.UserId().lUid;
                req.iAction = (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingSilenceSet;
                SendMeetingActionReq(req);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        public void ReqApplyUserMeetingSeat()
        {
            try
            {
                // A logged-out user gets the login flow instead, and no apply request is sent.
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login(null);
                    return;
                }
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                req.lUid = CenterInfo.Instance.UserId().lUid;
                // Boss mode sends a boss apply, and every other mode sends a normal apply. This
                // decides which eSeatState the completion sets.
                req.iAction = eSeatModeType == SEAT_MODE_TYPE.Mode_Boss ? (int)ELiveMeetingAction.ELiveMeetingAction_BossMeetingApply : (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingApply;
                req.mpContext = new Dictionary<string, string>();
                // Tags the request with this device's id. UpdateAudioStream later matches the
                // seat's "guidpc" against sDeviceGuid to decide that this device is the pusher.
                req.mpContext["guidpc"] = sDeviceGuid;
                SendMeetingActionReq(req);
                Logging.Impl.Info($"申请普通/老板上麦操作，sGuid={sDeviceGuid}");
                // The extra report event is sent only for boss mode in a play-together room. The
                // general apply event is sent on every call.
                if (eJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Room &&
                    eSeatModeType == SEAT_MODE_TYPE.Mode_Boss)
                {
                    //点击陪玩房间内上麦申请按钮
                    ReportProxy.WelritoEvent("Click/Makefriends/peiwan_boss/Upperwheat&device=PCcustomer");
                }
                //点击上麦申请按钮
                ReportProxy.WelritoEvent("click/jiaoyou/pc/onmai/apply");
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }
        #region 主播操作相关
        public void OpenAudienceMike(long lUserId)
        {
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            // Sends a MuteSet action for the target user. Its reply is handled by the default
            // branch of the completion switch.
            req.iAction = (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_MuteSet;
            SendMeetingActionReq(req);
        }
        public void CloseAudienceMike(long lUserId)
        {

            Logging.Impl.Info($"闭麦用户uid={lUserId}");

            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            // Sends a MuteSilence action for the target user, with the same handling as
            // OpenAudienceMike apart from the log line.
            req.iAction = (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_MuteSilence;
            SendMeetingActionReq(req);
        }

        private void DoLeaveMeetingSeat()
        {
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = CenterInfo.Instance.UserId().lUid;
            req.iAction = (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingLeaveMeeting;
            // The seat and stream reset happens only in the completion handler once the server
            // returns code 0. Until then the local state is unchanged.
            SendMeetingActionReq(req);
            Logging.Impl.Info($"DoLeaveMeetingSeat,lPid={lPid},SessionID={_lLastNoticeSession}");
        }
        public void KickOutAudience(long lUserId)
        {
            Logging.Impl.Info($" 踢下麦用户uid={lUserId}");
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            // The completion handler makes no local change for this action; the seats change only
            // when a later notice arrives.
            req.iAction = (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingIsRemove;
            SendMeetingActionReq(req);
        }

        public void LockSeat(long lUserId, int iSeatPos)
        {
            Logging.Impl.Info($" 锁定坐位 uid={lUserId}，pos={iSeatPos}");

            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            // Lock and unlock send the seat position together with the uid. The completion switch
            // makes no local change for them.
            req.iPos = iSeatPos;
            req.iAction = (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_SeatLock;
            SendMeetingActionReq(req);
        }

        public void UnLockSeat(long lUserId, int iSeatPos)
        {
            Logging.Impl.Info($" 解锁坐位 uid={lUserId}，pos={iSeatPos}");

            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = lUserId;
            req.iPos = iSeatPos;
            req.iAction = (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_SeatUnlock;
            SendMeetingActionReq(req);
        }
        #endregion
        private void _cancelApplyMeetingSeat()
        {
            ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
            req.lUid = CenterInfo.Instance.UserId().lUid;
            // A successful reply moves the state to not-in-seat and stops the apply heartbeat.
            req.iAction = (int)ZENTERIX.ELiveMeetingAction.ELiveMeetingAction_CustomerMeetingCancelApply;
            SendMeetingActionReq(req);
        }
        #endregion
        /// <summary>
        /// Answers a gift-target-list query with a snapshot of the values of _dictSendGiftUserList,
        /// in dictionary enumeration order. A request of the wrong type is ignored, and a null
        /// callback is skipped.
        /// </summary>
        void HandleJiaoYouSendGiftUserListReq(object obj)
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
                foreach (var kvp in _dictSendGiftUserList)
                {
                    rsp.vUserList.Add(kvp.Value);
                }
                req.act?.Invoke(rsp);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        void HandleUserRoleChangeNotice()
        {
            try
            {
                // Nothing is refreshed until a presenter is known.
                if (lPid <= 0)
                {
                    return;
                }

                // Logging out clears the management flag directly. When logged in, the room
                // management and PK privileges are requested again.
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    bHasMgrAction = false;
                }
                else
                {
                    // 获取房间管理权限
                    getRoomMgrPrivilege();
                    FetchPKPrivilege();
                }
                // Reads bHasMgrAction as it stands right after the refresh calls return, and
                // closes the apply-list window when the flag is false.
                if (!bHasMgrAction)
                {
                    CloseApplyListWndAction?.Invoke();
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }
    }
}
