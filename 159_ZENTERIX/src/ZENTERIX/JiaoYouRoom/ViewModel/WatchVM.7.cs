/*
 * Handles live-meeting sync notices and the local user's seat state for the watch room.
 * HandleMeetingSyncNotice rejects a notice unless it comes from the known presenter and is newer
 * than the last accepted one in the same session. An accepted notice's version and session are
 * recorded, the room type is derived from iModeV2, and the gift-sender list and special seats are
 * cleared when that type changes. The UI refreshes then run through the dispatcher in a fixed
 * order. _updateSelfSeatInfo sets eSeatState, sCurrentInseatGuid and bOpenMike from one seat
 * entry, and IsSendGiftListHasChange compares a candidate list with _vSendGiftUserList by user id.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Interop;
using System.Threading;
using System.Collections.ObjectModel;
using Zenterix.JiaoYouRoom.Model;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.JiaoYouRoom.View;
using GalaSoft.MvvmLight.Command;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdWatchView;
using GalaSoft.MvvmLight.Threading;
using Zenterix.Converter;
using MsgBus;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM:ViewModelBase
    {

        //处理自己在麦位上状态
        void _updateSelfSeatInfo(MeetingSeatInfo seatItem)
        {
           
            try
            {
                // An empty device id is treated as this device: it is overwritten with sDeviceGuid
                // on the passed seat object, so the next check succeeds and the seat counts as our
                // own.
                if (seatItem.sDeviceId.Length == 0)
                {
                    seatItem.sDeviceId = sDeviceGuid;
                }
                if (seatItem.sDeviceId == sDeviceGuid)
                {
                    // Logging and the "inseat" report happen only on the transition into kInSeat,
                    // so repeated notices for a seat we already hold report nothing new.
                    if (eSeatState != MeetingSeatState.kInSeat)
                    {
                        TafLog tempLog = new TafLog(string.Format("登上麦位.myGuid={0},SeatGuid={1}", sDeviceGuid, seatItem.sDeviceId), false);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(tempLog);
                        ReportVM.UserActionReport(2,"inseat");
                    }
                    // Clearing this means that if the seat later moves to another device, the
                    // comparison in the else branch sees a difference and logs it again.
                    sCurrentInseatGuid = "";

                    eSeatState = MeetingSeatState.kInSeat;
                }
                else
                {
                    
                    // Logs only when the other device differs from the one last seen. For example,
                    // two notices naming the same other device produce one log line.
                    if (sCurrentInseatGuid != seatItem.sDeviceId)
                    {
                        TafLog tempLog = new TafLog(string.Format("已在其他端上麦.myGuid={0},SeatGuid={1},sCurrentInseatGuid={2}", sDeviceGuid, seatItem.sDeviceId, sCurrentInseatGuid), false);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(tempLog);
                    }
                    sCurrentInseatGuid = seatItem.sDeviceId;
                    eSeatState = MeetingSeatState.kInOtherDevice;
                }
                // The microphone state follows the seat's silence flag in both branches.
                bOpenMike = !seatItem.bSilience;
            }// try
            catch (Exception e)
            {
                TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                CommImpl.Impl.PostMessage(frmLog);

                Console.WriteLine(e.Message);
            }

        }
                                #region 解析渲染上下文
                                #endregion





        bool HandleMeetingSyncNotice(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                // Rejection rules: an unknown presenter (lPid 0) rejects everything. A missing
                // tStat is rejected before it is dereferenced, because || short-circuits. For
                // example, with last version 5 and session 100, version 5 in session 100 is
                // rejected, but version 3 in session 101 is accepted because a new session
                // restarts the ordering.
                if (lPid == 0 ||                //主播还没有获得   或者 必需是主播的通知
                    syncNotice.tStat == null ||// 没有状态
                    lPid != syncNotice.tStat.lPresenterUid ||        //不是主播的 主播不一样的

                    (_iLastSyncNoticeVersion >= syncNotice.iVersion &&  //不是新版本
                     _iLastNoticeSession == syncNotice.tStat.lSessionId //并且是同场直播
                     )
                    )
                {
                    TafLog tempLog = new TafLog(string.Format("Wanning.!!!  data notice is old or invalids. lPid={0}!=lPresenterUid={1},_iLastSyncNoticeVersion={2} >= iVersion={3},_iLastNoticeSession={4}==lSessionId{5}",
                            lPid, syncNotice.tStat == null ? 0 : syncNotice.tStat.lPresenterUid, _iLastSyncNoticeVersion,
                            syncNotice.iVersion, _iLastNoticeSession, syncNotice.tStat == null ? 0 : syncNotice.tStat.lSessionId), false);
                    CommImpl.Impl.PostMessage(tempLog);
                    // False is returned only for a rejected notice. An accepted notice returns
                    // true even if later processing throws.
                    return false;
                }
                try
                {
                    //保存最近一次notice
                    _meetNotice = syncNotice;
                    // Version and session are stored before any processing, so a resend of this
                    // same notice in this session is rejected even if its UI updates fail.
                    _iLastSyncNoticeVersion = syncNotice.iVersion;
                    _iLastNoticeSession = syncNotice.tStat.lSessionId;

                    //网页端主播性别：【0 女】【1 男】与客户端逻辑刚好相反
                    bPresentIsFemale = (syncNotice.tStat.iPresenterGender == 0 ? true : false); //主播性别



                    lSessionId = syncNotice.tStat.lSessionId;

                    #region 解析房间类型
                    // Any iModeV2 value not listed below falls back to the ordinary Jiaoyou_Room
                    // type.
                    JIAOYOU_ROOM_TYPE temProomType = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                    switch (syncNotice.tStat.iModeV2)
                    {
                        case (int)EMeetingStatMode.MODE_ORDER:
                            temProomType = JIAOYOU_ROOM_TYPE.Play_Together_Order;
                            break;
                        case (int)EMeetingStatMode.MODE_AUCTION:
                            temProomType = JIAOYOU_ROOM_TYPE.Play_Together_Auction;
                            break;
                        case (int)EMeetingStatMode.MODE_ROOM:
                            temProomType = JIAOYOU_ROOM_TYPE.Jukebox_Room;
                            break;
                        case (int)EMeetingStatMode.MODE_RADIO:
                            temProomType = JIAOYOU_ROOM_TYPE.Radio_Room;
                            break;
                        default:
                            temProomType = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                            break;
                    }
                    #endregion

                    //解析房间模式变化模式变化特效切换，清除缓存数据
                    if (temProomType != iJiaoyouRoomType)
                    {
                        // This comparison must run before iJiaoyouRoomType is overwritten below.
                        // On a mode change, the old gift senders and the four special seats are
                        // reset so data from the previous mode is not shown.
                        _vSendGiftUserList.Clear();

                        _resetSeatItem(BossSeat);
                        _resetSeatItem(ReceptionSeat);
                        _resetSeatItem(HighGuardSeat);
                        _resetSeatItem(GuardSeat);
                    }

                    //房间 类型
                    iJiaoyouRoomType = temProomType;
                    // Copied from the anchor view model on every accepted notice.
                    bIsCurrentDeviceLiving = anchorVM.bIsAnchor; //进入后主播判断时同一房间,可以推送固顶消息

                    //【拍卖模式】不论主播端还是听众端，拍卖模式下应该全部都去掉“已申请上麦位”和“已上麦位”占位标识，以防止和“上麦排队”和“上麦”搞混
                    //直接把后台的拍卖模式当做“正常模式”来处理
                    if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                    {
                        // The notice itself is rewritten to normal seat types before the UI
                        // handlers read it. This makes those handlers treat auction mode exactly
                        // like normal mode.
                        foreach (ApplyUser applyItem in syncNotice.tStat.vApplyList)
                        {
                            applyItem.iSeatType = (int)MFSeatType.MFSeat_NORMAL;
                        }
                        foreach (MeetingSeat seatItem in syncNotice.vSeats)
                        {
                            seatItem.iSeatTypeV2 = (int)MFSeatType.MFSeat_NORMAL;
                        }
                    }

                    // CheckBeginInvokeOnUI runs the block at once when already on the UI thread
                    // and otherwise queues it. In the queued case this method returns true before
                    // any of these steps run.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                // Presenter, seat and apply-list state are refreshed first, before
                                // the stream handling below reads the seat list.
                                _updatePresenterInfo(syncNotice);
                                _updateSeatInfo(syncNotice);
                                _applyToMaiOp(syncNotice);
                                _updateGiftPresenterInfo();

                                _updateBossSeatUserState();

                                //接受者没有权限
                                _updateMySelfRecptionState();

                                // Streams are handled only once the audience window handle exists.
                                // Otherwise the notice's stream data is just logged as pending and
                                // waits for a later notice.
                                if (AudienceWndHandle != IntPtr.Zero)//主播窗口有打开
                                {
                                    //非主播则拉取视频流
                                    if (!anchorVM.bIsAnchor)
                                    {
                                        // A viewer initializes the media module on each accepted
                                        // notice before updating audio and video streams for the
                                        // current seats.
                                        InitMediaModule();
                                        List<MeetingSeatInfo> curSeats = getSeatUserInfo();
                                        //音频和视频流处理
                                        _updateAudienceStream(syncNotice, curSeats);
                                    }
                                    else
                                    {
                                        List<MeetingSeatInfo> curSeats = getSeatUserInfo();
                                        //主播更新p2p音流
                                        UpdateAudioStream(curSeats);
                                    }
                                }
                                else
                                {
                                    TafLog tempLog = new TafLog(string.Format(" 窗口待创建"), false);
                                    CommImpl.Impl.PostMessage(tempLog);
                                }

                                // 服务器推送消息给观众
                                if (syncNotice.sMessage.Length > 0)
                                {
                                    ShowMessageToast(syncNotice.sMessage);
                                }

                                try
                                {
                                    // Failures in these two layout updates are swallowed so the
                                    // heartbeat timer update after them still runs.
                                    UpdateMeetingSeatItemMarginByPKState();
                                    UpdateMeetingSeatHighLightAndCursorState();
                                }
                                catch (Exception) {                                
                                
                                }

                                //碎片化时间处理
                                UpdateHeartBeatTimer();
                            }
                        );

                }
                catch (Exception e)
                {
                    TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                    CommImpl.Impl.PostMessage(frmLog);

                    Console.WriteLine(e.Message);
                }
                
            }catch(Exception e)
            {
                TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                CommImpl.Impl.PostMessage(frmLog);

                Console.WriteLine(e.Message);
            }

            // Reached for every notice that passed the checks, including those whose processing
            // threw.
            return true;
        }
        private bool IsSendGiftListHasChange(List<JiaoYouSendGiftUserInfo> vTempList)
        {
            try
            {
                // A null list is reported as unchanged.
                if (vTempList == null)
                {
                    return false;
                }
                // A different count is a change without comparing elements.
                if (vTempList.Count != _vSendGiftUserList.Count)
                {
                    return true;
                }
                // With equal counts, lists are compared by position and only by lUserId. For
                // example, [A,B] against [B,A] counts as changed, while differences in other
                // fields do not.
                for (int i = 0; i < vTempList.Count; i++)
                {
                    if (vTempList[i].lUserId != _vSendGiftUserList[i].lUserId)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                CommImpl.Impl.PostMessage(frmLog);

                Console.WriteLine(e.Message);
            }
        
            // Also reached after an exception, so a failed comparison reports no change.
            return false;

        }
    }
}
