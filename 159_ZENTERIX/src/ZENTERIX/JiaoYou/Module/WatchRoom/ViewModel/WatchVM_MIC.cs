/*
 * Turns seat-sync notices for a watch room into view-model state on a background thread.
 * InsertMeetingSyncNoticeToCache buffers each incoming notice under lockNoticeObj, signals
 * meetingSyncNoticeEvent, and starts a worker thread if none is alive. While bEnterRoom holds, the
 * worker takes only the newest buffered notice and passes it to HandleMeetingSyncNotice. That
 * method rejects stale or foreign notices, derives the room and seat mode, then runs the
 * presenter, seat, apply-list, gift-list, stream and highlight updates in a fixed order.
 * eSeatState is written by several of those steps, so that order decides which value is left; a
 * per-field copy helper for seat entries is also here.
 */
extern alias mediamodule;
using BelvaTra.UILibrary.Helper;
using System;
using System.Collections.Generic;
using System.Threading;
using Zenterix.MsgBus;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Linq;
using Zenterix.JiaoYou.Module.Model;
using static Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface;
using BelvaTra.Dispatcher;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MsgBus.TPBusiness.JiaoYou;
using BelvaTra.Log;
using Zenterix.JiaoYou.Module.ToolFun;
using Newtonsoft.Json;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        #region 麦侧处理主体
        #region 异步处理房管消息线程

        /// <summary>
        /// Producer side of the notice queue. It buffers only while bEnterRoom is true; otherwise
        /// it drops whatever is pending, so notices from before leaving the room are not replayed
        /// later. Errors are logged and swallowed, so the caller never sees an exception.
        /// </summary>
        private void InsertMeetingSyncNoticeToCache(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                if (bEnterRoom)
                {
                    lock (lockNoticeObj)
                    {
                        // The cache is created lazily on the first notice.
                        if(vMeetingSyncNoticeCache == null)
                        {
                            vMeetingSyncNoticeCache = new List<ZENTERIX.LiveMeetingSyncNotice>();
                        }
                        // Caps the buffer: once it holds 11 entries, a new notice overwrites the
                        // last slot instead of growing the list. For example, with Count 11 the
                        // new notice replaces index 10. The newest notice is therefore always at
                        // the last index, which is the only one the worker reads.
                        if (vMeetingSyncNoticeCache.Count > 10)
                        {
                            vMeetingSyncNoticeCache[vMeetingSyncNoticeCache.Count - 1] = syncNotice;
                        }
                        else
                        {
                            vMeetingSyncNoticeCache.Add(syncNotice);
                        }

                        // Set is called while the lock is still held, so a worker woken by it
                        // blocks on lockNoticeObj until this notice is actually in the list.
                        meetingSyncNoticeEvent.Set();

                        // The worker loop ends when bEnterRoom turns false, so a thread that has
                        // exited is replaced here the next time a notice arrives while in the
                        // room.
                        if(_meetingSyncNoticeHandleThread == null || !_meetingSyncNoticeHandleThread.IsAlive)
                        {
                            _meetingSyncNoticeHandleThread = new Thread(HandleMeetingSyncNoticeThread);
                            _meetingSyncNoticeHandleThread.Start();
                        }
                    }
                }
                else
                {
                    // Outside the room, pending notices are discarded rather than handled.
                    if (vMeetingSyncNoticeCache.Count > 0)
                    {
                        lock (lockNoticeObj)
                        {
                            vMeetingSyncNoticeCache.Clear();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }

        /// <summary>
        /// Consumer loop; it runs while bEnterRoom is true and exits once it turns false. Only the
        /// newest buffered notice is handled and the older ones are dropped, because each sync
        /// notice carries the full room state and a later one supersedes earlier ones.
        /// </summary>
        private void HandleMeetingSyncNoticeThread()
        {
            while (bEnterRoom)
            {
                try
                {
                    // The 100 ms timeout keeps the loop re-checking bEnterRoom even when no notice
                    // arrives. A timeout, or a signal with an empty cache, simply loops again.
                    if (meetingSyncNoticeEvent.WaitOne(100) && vMeetingSyncNoticeCache.Count > 0)
                    {
                        // The event is reset before the cache is read, so a Set from a notice
                        // added after this point triggers another pass.
                        meetingSyncNoticeEvent.Reset();
                        ZENTERIX.LiveMeetingSyncNotice meetingSyncNotice = null;
                        lock (lockNoticeObj)
                        {
                            // Takes the last entry, which is the newest, and clears the buffer in
                            // the same locked step so nothing added in between is lost.
                            meetingSyncNotice = vMeetingSyncNoticeCache[vMeetingSyncNoticeCache.Count - 1];
                            vMeetingSyncNoticeCache.Clear();
                        }
                        // Processing runs outside the lock so producers are not blocked while the
                        // view model is updated.
                        HandleMeetingSyncNotice(meetingSyncNotice);
                    }
                }
                catch (Exception e)
                {
                    BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                }
            }
        }
        #endregion


        /// <summary>
        /// Validates a notice and then applies it. It returns false only when the notice is
        /// rejected, and true otherwise, including after an exception, since the catch falls
        /// through to the final return. A notice is rejected when lPid is 0, tStat is null, the
        /// presenter differs from lPid, or its version is not newer within the same session. For
        /// example, with last version 5 in session 100, version 5 in session 100 is rejected, but
        /// version 3 in session 101 is accepted because a new session restarts the ordering.
        /// </summary>
        private bool HandleMeetingSyncNotice(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                if (lPid == 0 || syncNotice.tStat == null ||
                    lPid != syncNotice.tStat.lPresenterUid ||
                   (_iLastSyncNoticeVersion >= syncNotice.iVersion && _lLastNoticeSession == syncNotice.tStat.lSessionId))
                {
                    // A rejected notice is only logged; none of the view-model state is touched.
                    if(syncNotice.tStat != null)
                    {
                        string msgStr = string.Format("Wanning.!!!  data notice is old or invalids. lPid={0}!=lPresenterUid={1},_iLastSyncNoticeVersion={2} >= iVersion={3},_lLastNoticeSession={4}==lSessionId{5}", lPid, syncNotice.tStat.lPresenterUid, _iLastSyncNoticeVersion, syncNotice.iVersion, _lLastNoticeSession, syncNotice.tStat.lSessionId);
                        BelvaTra.Log.Logging.Impl.Error(msgStr);
                    }
                    else
                    {
                        BelvaTra.Log.Logging.Impl.Error("syncNotice.tStat is null!");
                    }
                    return false;
                }

                // The notice becomes the new baseline for the version and session check before it
                // is parsed. A notice that throws part-way is therefore still treated as applied.
                _meetNotice = syncNotice;
                _iLastSyncNoticeVersion = syncNotice.iVersion;
                _lLastNoticeSession = syncNotice.tStat.lSessionId;
                // Initial seat mode: iModeV2 of 1 means Boss and any other value means Normal. It
                // is re-checked below against the room type.
                eSeatModeType = (syncNotice.tStat.iModeV2 == 1 ? SEAT_MODE_TYPE.Mode_Boss : SEAT_MODE_TYPE.Mode_Normal);

                // The seat collection is re-initialised (with 8, the same count as the position
                // range 1 to 8 accepted in _updateSeatInfo) when the room type changes or no seats
                // exist yet. Otherwise the existing seat objects are updated in place.
                if (this.iRoomModueType != syncNotice.tStat.iModeV2 || _vMeetSeats == null || _vMeetSeats.Count == 0)
                {
                    this.iRoomModueType = syncNotice.tStat.iModeV2;
                    _initMeetingSeat(8);
                }
                // Room types 1 and 2 are shown as party rooms; every other value is shown as a
                // meeting room.
                eJiaoyouRoomType = (this.iRoomModueType == 1 || this.iRoomModueType == 2) ? JIAOYOU_ROOM_TYPE.ROOM_TYPE_PARTY : JIAOYOU_ROOM_TYPE.ROOM_TYPE_MEETING;
                // Enforces that the seat mode is Boss exactly when the room type is 1, whatever
                // the earlier assignment produced.
                if (this.iRoomModueType == 1 && eSeatModeType == SEAT_MODE_TYPE.Mode_Normal)
                {
                    eSeatModeType = SEAT_MODE_TYPE.Mode_Boss;
                }
                else if(this.iRoomModueType != 1 && eSeatModeType != SEAT_MODE_TYPE.Mode_Normal)
                {
                    eSeatModeType = SEAT_MODE_TYPE.Mode_Normal;
                }

                // Outside room type 1, bBossMaixuBtnSelected is forced to true.
                if(this.iRoomModueType != 1 && !bBossMaixuBtnSelected)
                {
                    bBossMaixuBtnSelected = true;
                }

                //魅力模式 房管消息默认为 普通麦位
                if(this.iRoomModueType == 2)
                {
                    // In room type 2 the notice itself is changed: every applicant and seat is
                    // reset to seat type 0. All later steps, such as the apply-list split and seat
                    // types in _updateSeatInfo, then see only normal seats.
                    if (syncNotice.tStat.vApplyList != null)
                    {
                        foreach(var item in syncNotice.tStat.vApplyList)
                        {
                            item.iSeatType = 0;
                        }
                    }
                    foreach(var item in syncNotice.vSeats)
                    {
                        item.iSeatTypeV2 = 0;
                    }
                }
                //开始解析
                _updatePresenterInfo(syncNotice);
                // The order matters here. _updateSeatInfo settles eSeatState from the seats first,
                // and _applyToMaiOp only changes it while it is still kNotInSeat.
                // _updateGiftPresenterInfo reads the presenter fields and vMeetSeats that the two
                // earlier calls have just refreshed.
                _updateSeatInfo(syncNotice);
                _applyToMaiOp(syncNotice);
                _updateGiftPresenterInfo();
                _updateBossSeatUserState();
                _updateMySelfRecptionState();
                // An anchor only refreshes audio streams; other viewers go through the audience
                // path, which also decides about video playback.
                if (bIsAnchor)
                {
                    UpdateAudioStream(syncNotice);
                }
                else
                {
                    _updateAudienceStream(syncNotice, this.vMeetSeats);
                }

                // A non-empty server message in the notice is shown as a toast.
                if (syncNotice.sMessage.Length > 0)
                {
                    ShowMessageToast(syncNotice.sMessage);
                }

                // Highlight and cursor state run after the seats are updated, because they depend
                // on which seats are occupied and locked.
                UpdateMeetingSeatHighLightAndCursorState();
                UpdateHeartBeatTimer();
                return true;
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
            // Reached only after an exception; the notice still counts as handled.
            return true;
        }


        /// <summary>
        /// Copies presenter details from the notice. iPresenterGender 0 maps to female. iSilence 1
        /// means the presenter's mic is closed, which also clears the speaking indicator. The
        /// stream name is only replaced when mpContext holds "stream_name"; otherwise the previous
        /// value stays.
        /// </summary>
        private void _updatePresenterInfo(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                bPresentIsFemale = (syncNotice.tStat.iPresenterGender == 0 ? true : false);
                sPresenterAvatar = syncNotice.tStat.sPresenterAvatarUrl;
                sPresenterNick = syncNotice.tStat.sPresenterNick;

                bPresenterOpenMike = syncNotice.tStat.iSilence != 1;
                if (bPresenterOpenMike == false)
                {
                    bPresentSpeaking = false;
                }
                if (syncNotice.tStat.mpContext != null)
                {
                    if(syncNotice.tStat.mpContext.ContainsKey("stream_name"))
                    {
                        sPresenterStreamUrl = syncNotice.tStat.mpContext["stream_name"];
                    }
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }

        /// <summary>
        /// Applies the notice's seats to vMeetSeats by position and derives the user's own seat
        /// state. It first calls _checkSelfNotInseatOrNotInApply. A logged-out user, or a user who
        /// is the presenter, is then forced to kNotInSeat. Any exception aborts the remaining seats
        /// of this notice, and only e.Message is logged.
        /// </summary>
        private void _updateSeatInfo(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                _checkSelfNotInseatOrNotInApply(syncNotice);

                if (CenterInfo.Instance.UserId().lUid == 0 || !CenterInfo.Instance.UserInfo.bLogined)
                {
                    eSeatState = MeetingSeatState.kNotInSeat;
                }
                else if (syncNotice.tStat.lPresenterUid == CenterInfo.Instance.UserId().lUid)
                {
                    eSeatState = MeetingSeatState.kNotInSeat;

                    string sPresenterDeviceId = "";
                    // The presenter's device id prefers "guidpc" and falls back to "guid", the
                    // same lookup used for seats and applicants.
                    if (syncNotice.tStat.mpContext.ContainsKey("guidpc"))
                    {
                        sPresenterDeviceId = syncNotice.tStat.mpContext["guidpc"];
                    }
                    else if (syncNotice.tStat.mpContext.ContainsKey("guid"))
                    {
                        sPresenterDeviceId = syncNotice.tStat.mpContext["guid"];
                    }
                    // The tracked in-seat guid follows the presenter's device only when both ids
                    // are non-empty and differ. The log records whether that device is this
                    // process (sDeviceGuid).
                    if (sPresenterDeviceId != this.sCurrentInseatGuid && this.sCurrentInseatGuid.Length > 0 && sPresenterDeviceId.Length > 0)
                    {
                        Logging.Impl.Info(string.Format("主播Guid={0},当前Guid={1},是否是当前进程 {2}",
                            sPresenterDeviceId, sDeviceGuid, sPresenterDeviceId == sDeviceGuid));
                        this.sCurrentInseatGuid = sPresenterDeviceId;
                    }
                }

                // dictPos maps position to uid so that two seats claiming one position are caught.
                // The first seat at a position wins; later ones are logged and skipped.
                Dictionary<int, long> dictPos = new Dictionary<int, long>();
                bool bSendCloseActionMenu = false;
                foreach(ZENTERIX.MeetingSeat seatItem in syncNotice.vSeats)
                {
                    // Only positions 1 to 8 are applied. Position iPos goes to vMeetSeats[iPos -
                    // 1], so for example iPos 8 is index 7.
                    if(seatItem.iPos <=0 || seatItem.iPos >= 9 || seatItem.iPos - 1 > vMeetSeats.Count)
                    {
                        continue;
                    }
                    if (dictPos.ContainsKey(seatItem.iPos))
                    {
                        string msgStr = string.Format("Presenter Wanning.!!!  同一位置已设置有人 iPos={0}.lUid={1},sNick={2}",seatItem.iPos, seatItem.lUid, seatItem.sNick);
                        BelvaTra.Log.Logging.Impl.Error(msgStr);
                        continue;
                    }
                    dictPos.Add(seatItem.iPos, seatItem.lUid);
                    // These per-seat values stay at their defaults ("" or 0) for empty seats or
                    // seats without a context. Because they are written unconditionally below, an
                    // emptied seat clears its device id, stream, noble level and attribute.
                    long charmval = 0;
                    string sDeviceGuid = "";
                    string streamName = "";
                    int iNobleLevel = 0;
                    int iMarketeerMark = 0;
                    bool bIsLock = false;
                    if (seatItem.mpContext != null && seatItem.lUid != 0)
                    {
                        if (seatItem.mpContext.ContainsKey("charm"))
                        {
                            long.TryParse(seatItem.mpContext["charm"], out charmval);
                        }

                        // The device guid prefers "guidpc" over "guid". An empty result is only
                        // logged; the seat still receives an empty device id.
                        if(seatItem.mpContext.ContainsKey("guidpc"))
                        {
                            sDeviceGuid = seatItem.mpContext["guidpc"];
                        }
                        else if (seatItem.mpContext.ContainsKey("guid"))
                        {
                            sDeviceGuid = seatItem.mpContext["guid"];
                        }
                        if(string.IsNullOrEmpty(sDeviceGuid))
                        {
                            Logging.Impl.Error(string.Format("Waring .user [{0}/{1}] guid context is emptry", seatItem.sNick, seatItem.lUid));
                        }

                        if (seatItem.mpContext.ContainsKey("stream_name"))
                        {
                            streamName = seatItem.mpContext["stream_name"];
                        }

                        // The server-assigned stream name is read only from the logged-in user's
                        // own seat.
                        if (CenterInfo.Instance.UserInfo.bLogined && seatItem.lUid == CenterInfo.Instance.UserId().lUid)
                        {
                            if (seatItem.mpContext.ContainsKey("assigned_stream_name"))
                            {
                                sServerCreateStreamName = seatItem.mpContext["assigned_stream_name"];
                            }
                        }

                        if (seatItem.mpContext.ContainsKey("noble_level"))
                        {
                            // int.Parse throws on a non-numeric value. That exception is caught by
                            // the outer handler and ends processing of the remaining seats.
                            iNobleLevel = int.Parse(seatItem.mpContext["noble_level"]);
                        }
                        if (seatItem.mpContext.ContainsKey("noble_super_god"))
                        {
                            int iNobleGod = int.Parse(seatItem.mpContext["noble_super_god"]);
                            if (iNobleGod == 1)
                            {
                                // This value is stored into seatInfo.iAttrType below; without the
                                // flag it stays 0.
                                iMarketeerMark = 0x42; //god
                            }
                        }
                    }

                    bIsLock = seatItem.iLocked == 1;
                    // Seat objects are updated in place at index iPos - 1, not replaced.
                    MeetingSeatInfo seatInfo = vMeetSeats[seatItem.iPos - 1];
                    // The occupant of the slot changed. A new user brings a nick; an emptied slot
                    // is reset to defaults for its seat type. For an emptied slot, iSilence is
                    // forced to 1 in the notice so the following lines mark it silent and
                    // mic-closed, and the management action popup is closed at most once per
                    // notice.
                    if(seatInfo.lUid != seatItem.lUid)
                    {
                        if(seatItem.lUid != 0)
                        {
                            seatInfo.sName = seatItem.sNick;
                        }
                        else
                        {
                            seatInfo.SetDefaultData(seatItem.iPos, (ZENTERIX.MFSeatType)seatItem.iSeatTypeV2);
                        }
                        seatInfo.sAvatar = seatItem.sAvatarUrl;
                        seatInfo.lUid = seatItem.lUid;
                        seatInfo.bHasUser = seatInfo.lUid > 0;
                        if(seatInfo.bHasUser == false)
                        {
                            seatItem.iSilence = 1;
                            if(bSendCloseActionMenu == false)
                            {
                                CloseMgrActionPopup?.Invoke();
                                bSendCloseActionMenu = true;
                            }
                        }
                    }
                    seatInfo.iSeatType = (ZENTERIX.MFSeatType)seatItem.iSeatTypeV2;
                    // The nick also syncs when the same uid is kept, and an empty slot whose name
                    // drifted is reset to defaults again.
                    if (seatInfo.sName != seatItem.sNick)
                    {
                        if(seatItem.lUid == 0)
                        {
                            seatInfo.SetDefaultData(seatItem.iPos, seatInfo.iSeatType);
                        }
                        else
                        {
                            seatInfo.sName = seatItem.sNick;
                        }
                    }

                    seatInfo.iMeOnSeatTm = seatItem.lOfferSeatTimeStamp;

                    if (seatInfo.sAvatar != seatItem.sAvatarUrl) { seatInfo.sAvatar = seatItem.sAvatarUrl; }
                    if (seatInfo.sCharm != seatItem.sCharm) { seatInfo.sCharm = seatItem.sCharm; }
                    if (seatInfo.sSeatUrl != seatItem.sSeatUrl) { seatInfo.sSeatUrl = seatItem.sSeatUrl; }
                    if (seatInfo.bIsFemale != (seatItem.iGender == 0)) { seatInfo.bIsFemale = (seatItem.iGender == 0); }
                    // A seat counts as silent if either iSilence or iMute is 1. A silent or empty
                    // seat cannot show as speaking.
                    bool bSeatSliece = (seatItem.iSilence == 1 || seatItem.iMute == 1);
                    if (seatInfo.bSilience != bSeatSliece)
                    {
                        seatInfo.bSilience = bSeatSliece;
                    }
                    if (seatInfo.bSilience == true || seatItem.lUid == 0) { seatInfo.bIsSpeaking = false; }
                    // The open-mic flag follows iSilence alone. For example, iSilence 0 with iMute
                    // 1 gives bSilience true but bIsOpenMike true.
                    if (seatInfo.bIsOpenMike != (seatItem.iSilence != 1))
                    {
                        seatInfo.bIsOpenMike = (seatItem.iSilence != 1);
                    }
                    if (seatInfo.sCharm != seatItem.sCharm) { seatInfo.sCharm = seatItem.sCharm; }
                    if (seatInfo.sDeviceId != sDeviceGuid) { seatInfo.sDeviceId = sDeviceGuid; }
                    if (seatInfo.iNobleLevel != iNobleLevel) { seatInfo.iNobleLevel = iNobleLevel; }
                    if (seatInfo.iAttrType != iMarketeerMark) { seatInfo.iAttrType = iMarketeerMark; }
                    if (streamName != seatInfo.sStreamUrl) { seatInfo.sStreamUrl = streamName; }
                    if(seatInfo.sSeatUrl != seatItem.sSeatUrl) { seatInfo.sSeatUrl = seatItem.sSeatUrl; }
                    if(bIsLock != seatInfo.bIsLock) { seatInfo.bIsLock = bIsLock; }


                    // An empty seat never shows the subscribe layout.
                    if(seatItem.lUid == 0 && seatInfo.bShowSubcribeLayout)
                    {
                        seatInfo.bShowSubcribeLayout = false;
                    }
                    // The logged-in user's own seat gets extra handling, which may set eSeatState
                    // to kInSeat or kInOtherDevice.
                    if (CenterInfo.Instance.UserInfo.bLogined && CenterInfo.Instance.UserId().lUid == seatInfo.lUid)
                    {
                        _updateSelfSeatInfo(seatInfo);
                    }
                }
            }
            catch(Exception e)
            {
                Logging.Impl.Exception(string.Format(" 异常：{0}",e.Message));
            }
        }

        /// <summary>
        /// Resets the user's seat state only when the user appears in neither the seats nor the
        /// apply list, or is logged out. In that case it clears sCurrentInseatGuid and sets
        /// kNotInSeat. The apply list is scanned after the seats and overwrites the local state:
        /// seat type 1 gives kCustomerApplying and anything else gives kApplying. Any state other
        /// than kNotInSeat is left for later steps to set.
        /// </summary>
        private void _checkSelfNotInseatOrNotInApply(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            try
            {                
                MeetingSeatState state = MeetingSeatState.kNotInSeat;
                if(CenterInfo.Instance.UserInfo.bLogined)
                {
                    foreach (var item in syncNotice.vSeats)
                    {
                        if (item.lUid == CenterInfo.Instance.UserId().lUid)
                        {
                            state = MeetingSeatState.kInSeat;
                            break;
                        }
                    }

                    if (syncNotice.tStat.vApplyList != null)
                    {
                        foreach (var item in syncNotice.tStat.vApplyList)
                        {
                            if (item.lUid == CenterInfo.Instance.UserId().lUid)
                            {
                                if (item.iSeatType == 1)
                                {
                                    state = MeetingSeatState.kCustomerApplying;
                                }
                                else
                                {
                                    state = MeetingSeatState.kApplying;
                                }
                                break;
                            }
                        }
                    }
                }
                if (state == MeetingSeatState.kNotInSeat)
                {
                    sCurrentInseatGuid = "";
                    eSeatState = state;
                }
            }
            catch(Exception e)
            {
                Logging.Impl.Exception(string.Format(" 异常：{0}", e.Message));
            }
        }

        /// <summary>
        /// Called for the seat holding the logged-in user. It decides whether that seat belongs to
        /// this device (kInSeat) or another one (kInOtherDevice), and finally mirrors the seat's
        /// silence into bOpenMike.
        /// </summary>
        private void _updateSelfSeatInfo(MeetingSeatInfo seatItem)
        {
            try
            {
                //设备id获取不到赋值为当前设备ID
                if(seatItem.sDeviceId.Length == 0)
                {
                    // A seat without a device id is taken to be this device, and the seat object
                    // is changed to say so.
                    seatItem.sDeviceId = sDeviceGuid;
                }
                if (seatItem.sDeviceId == sDeviceGuid)
                {
                    // The in-seat log and user-action report fire only on the transition into
                    // kInSeat, not on every notice.
                    if (eSeatState != MeetingSeatState.kInSeat)
                    {
                        BelvaTra.Log.Logging.Impl.Info(string.Format("登上麦位.myGuid={0},SeatGuid={1}", sDeviceGuid, seatItem.sDeviceId));
                        ReportHelper.UserActionReport(2, "inseat");
                    }
                    sCurrentInseatGuid = "";
                    eSeatState = MeetingSeatState.kInSeat;
                    //开麦逻辑 服务器没消息下来白屏 
                    if (seatItem.sStreamUrl.Length == 0 && sPushStreamName.Length != 0)
                    {
                        BelvaTra.Log.Logging.Impl.Info(string.Format("服务器更新下来没有流,但是已是在推流状态,重新更新推流地址给服务器:{0}", sPushStreamName));
                        // If the server sent no stream for the user's own seat while this client
                        // already pushes one (sPushStreamName non-empty), the push stream name is
                        // sent again.
                        UpdateUserAudioStreamUrl(sPushStreamName);
                    }
                }
                else
                {
                    if(sCurrentInseatGuid != seatItem.sDeviceId)
                    {
                        Logging.Impl.Exception(string.Format("已在其他端上麦.myGuid={0},SeatGuid={1},sCurrentInseatGuid={2}", 
                            sDeviceGuid, seatItem.sDeviceId, seatItem.sDeviceId));
                    }
                    // The other device's guid is remembered so the log above fires only when it
                    // changes.
                    sCurrentInseatGuid = seatItem.sDeviceId;
                    eSeatState = MeetingSeatState.kInOtherDevice;
                }

                bOpenMike = !seatItem.bSilience;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format(" 异常：{0}", e.Message));
            }
        }

        /// <summary>
        /// Rebuilds the normal and boss apply lists from the notice and may move the user's own
        /// state into an applying state. Lists are filled only when the user has manager rights
        /// (bHasMgrAction or bHasApplyListMgr). Without those rights the temporary lists stay
        /// empty, so the published lists become empty whenever they held entries.
        /// </summary>
        private void _applyToMaiOp(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyNormalList = new ObservableCollection<MeetingSeatApplyInfo>();
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyBossList = new ObservableCollection<MeetingSeatApplyInfo>();
            try
            {
                if (syncNotice.tStat.vApplyList == null)
                {
                    // The finally block still runs after this early return. A null apply list is
                    // therefore published as two empty lists if the current ones are not already
                    // empty.
                    return;
                }
                // update apply to mai op list;
                foreach (ZENTERIX.ApplyUser info in syncNotice.tStat.vApplyList)
                {
                    if (this.bHasMgrAction == true || this.bHasApplyListMgr == true)
                    {
                        MeetingSeatApplyInfo applyInfo = new MeetingSeatApplyInfo();
                        applyInfo.applyInfo = info;
                        // Seat type 0 goes to the normal list and any other value to the boss
                        // list.
                        applyInfo.bNormalMaixu = (info.iSeatType == 0);//目前只有普通麦序和魅力麦序
                        if (info.sAvatarUrl.Length <= 0)
                        {
                            info.sAvatarUrl = "";
                        }
                        if (applyInfo.bNormalMaixu == true)
                        {
                            vTempApplyNormalList.Add(applyInfo);
                            // iIndex is the 1-based position within its own list. For example, the
                            // first normal applicant gets 1 even if boss applicants came before
                            // it.
                            applyInfo.iIndex = vTempApplyNormalList.Count;
                        }
                        else
                        {
                            vTempApplyBossList.Add(applyInfo);
                            applyInfo.iIndex = vTempApplyBossList.Count;
                        }
                    }
                    if (CenterInfo.Instance.UserInfo.bLogined && CenterInfo.Instance.UserId().lUid == info.lUid)
                    {
                        string sDeviceGuid = "";
                        if(info.mpContext != null)
                        {
                            if (info.mpContext.ContainsKey("guidpc"))
                            {
                                sDeviceGuid = info.mpContext["guidpc"];
                            }
                            else if (info.mpContext.ContainsKey("guid"))
                            {
                                sDeviceGuid = info.mpContext["guid"];
                            }
                        }
                        // Without a guid in the applicant's context, the entry is treated as this
                        // device.
                        if(sDeviceGuid.Length == 0)
                        {
                            sDeviceGuid = WatchVM.sDeviceGuid;
                        }

                        // Only a state still at kNotInSeat after the seat pass is changed. An
                        // applicant entry from this device maps to kApplying (seat type 0) or
                        // kCustomerApplying; one from another device maps to kInOtherDevice.
                        if (eSeatState == MeetingSeatState.kNotInSeat)
                        {
                            if(sDeviceGuid == WatchVM.sDeviceGuid)
                            {
                                if (info.iSeatType == 0)
                                {
                                    eSeatState = MeetingSeatState.kApplying;
                                }
                                else
                                {
                                    eSeatState = MeetingSeatState.kCustomerApplying;
                                }
                            }
                            else
                            {
                                eSeatState = MeetingSeatState.kInOtherDevice;
                            }
                        }
                    }
                }
            }catch(Exception e)
            {
                Logging.Impl.Exception(string.Format(" 异常：{0}", e.Message));
            }
            finally
            {
                try
                {
                    // The finally block compares the fresh lists with the published ones even if
                    // building them failed part-way.
                    bool bApplyNormalListHasChange = IsApplyingListHasChange(vApplyNormalList, vTempApplyNormalList);
                    bool bApplyBossListHasChange = IsApplyingListHasChange(vApplyBossList, vTempApplyBossList);

                    if (bApplyNormalListHasChange || bApplyBossListHasChange)
                    {
                        // The swap is queued on the UI thread and happens after this method
                        // returns. Only a list that changed is replaced, so an unchanged list
                        // keeps its object.
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                if(bApplyNormalListHasChange)
                                {
                                    vApplyNormalList = vTempApplyNormalList;
                                }
                                if(bApplyBossListHasChange)
                                {
                                    vApplyBossList = vTempApplyBossList;
                                }

                            }
                            catch (Exception e)
                            {
                                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                            }
                        });
                    }
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                }
            }
        }

        /// <summary>
        /// Reports whether two apply lists differ by count or by uid at each index, so order
        /// matters: uids [1,2] against [2,1] counts as changed. A null second list returns false.
        /// An exception, such as from a null first list, is logged and also reported as unchanged.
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
                for (int i = 0; i < vApplyListA.Count; i++)
                {
                    if (vApplyListA[i].applyInfo.lUid != vApplyListB[i].applyInfo.lUid)
                    {
                        return true;
                        
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format(" 异常：{0}", e.Message));
            }
            return false;
        }

        /// <summary>
        /// Keeps _dictSendGiftUserList, keyed by uid, holding the presenter plus every occupied
        /// seat, and posts the whole list through ThDispatcher when anything changed. A temporary
        /// dictionary is rebuilt with only current recipients, so users who left the seats drop
        /// out.
        /// </summary>
        private void _updateGiftPresenterInfo()
        {
            try
            {
                bool changed = false;
                Dictionary<long, JiaoYouSendGiftUserInfo> dictGiftUserTemp = new Dictionary<long, JiaoYouSendGiftUserInfo>();

                if (!_dictSendGiftUserList.ContainsKey(lPid))
                {
                    JiaoYouSendGiftUserInfo presenterGiftInfo = new JiaoYouSendGiftUserInfo();
                    presenterGiftInfo.sNick = sPresenterNick;
                    presenterGiftInfo.lUserId = lPid;
                    presenterGiftInfo.sAvatar = sPresenterAvatar;
                    presenterGiftInfo.bIsPresenter = true;
                    _dictSendGiftUserList[lPid] = presenterGiftInfo;
                    changed = true;
                }
                else
                {
                    JiaoYouSendGiftUserInfo giftUser = _dictSendGiftUserList[lPid];
                    // Existing entries are rewritten only when nick, avatar or the presenter flag
                    // differ; otherwise the stored object is reused as is.
                    if (sPresenterNick != giftUser.sNick ||
                        sPresenterAvatar != giftUser.sAvatar ||
                        !giftUser.bIsPresenter)
                    {
                        giftUser.sNick = sPresenterNick;
                        giftUser.lUserId = lPid;
                        giftUser.sAvatar = sPresenterAvatar;
                        giftUser.bIsPresenter = true;
                        changed = true;
                    }
                }
                if (_dictSendGiftUserList.ContainsKey(lPid))
                {
                    dictGiftUserTemp[lPid] = _dictSendGiftUserList[lPid];
                }
                foreach (var item in vMeetSeats)
                {
                    if (item != null && item.bHasUser && item.lUid != 0)
                    {
                        if (!_dictSendGiftUserList.ContainsKey(item.lUid))
                        {
                            JiaoYouSendGiftUserInfo giftUser = new JiaoYouSendGiftUserInfo();
                            giftUser.sNick = item.sName;
                            giftUser.lUserId = item.lUid;
                            giftUser.sAvatar = item.sAvatar;
                            giftUser.bIsPresenter = false ;
                            giftUser.iSeatPos = item.iPos;
                            _dictSendGiftUserList[item.lUid] = giftUser;
                            changed = true;
                        }
                        else
                        {
                            JiaoYouSendGiftUserInfo giftUser = _dictSendGiftUserList[item.lUid];
                            // An entry for a seated user is rewritten only when nick or avatar
                            // differ, so a move to another seat alone does not update iSeatPos.
                            if (item.sName != giftUser.sNick ||
                                item.sAvatar != giftUser.sAvatar)
                            {
                                giftUser.sNick = item.sName;
                                giftUser.lUserId = item.lUid;
                                giftUser.sAvatar = item.sAvatar;
                                giftUser.bIsPresenter = false;
                                giftUser.iSeatPos = item.iPos;
                                changed = true;
                            }
                        }
                        dictGiftUserTemp[item.lUid] = _dictSendGiftUserList[item.lUid];
                    }
                }
                // Departures are detected by size. For example, presenter plus two seated users
                // gives 3 entries; if one leaves, the temporary map holds 2 and the list counts as
                // changed.
                if (dictGiftUserTemp.Count != _dictSendGiftUserList.Count)
                {
                    changed = true;
                }
                if (changed == true)
                {
                    _dictSendGiftUserList = dictGiftUserTemp;
                    JiaoYouSendGiftListChangeNotice giftUserInfoNotice = new JiaoYouSendGiftListChangeNotice();
                    giftUserInfoNotice.vUserList = new List<JiaoYouSendGiftUserInfo>();
                    foreach (var item in dictGiftUserTemp)
                    {
                        giftUserInfoNotice.vUserList.Add(item.Value);
                    }
                    // The notice carries every current recipient, in the enumeration order of the
                    // new dictionary.
                    BelvaTra.Dispatcher.ThDispatcher.Current.PostMessage(giftUserInfoNotice);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format(" 异常：{0}", e.Message));
            }
        }

        /// <summary>
        /// Occupied seats are never highlighted and get an arrow cursor. Among empty seats, only
        /// the first unlocked one is highlighted, and only in Normal mode; in Boss mode no seat is
        /// highlighted. Empty seats get a hand cursor unless locked. For example, in Normal mode
        /// with [occupied, locked empty, empty, empty], only seat 3 is highlighted, and seats 2 to
        /// 4 get arrow, hand and hand.
        /// </summary>
        private void UpdateMeetingSeatHighLightAndCursorState()
        {
            try
            {
                bool bEmptyMicroFind = false;
                foreach (var item in vMeetSeats)
                {
                    if (item.bHasUser)
                    {
                        item.bHighLight = false;
                        item.BtnCursor = Cursors.Arrow;
                    }
                    else
                    {
                        if (bEmptyMicroFind)
                        {
                            item.bHighLight = false;
                        }
                        else
                        {
                            if (item.bIsLock)
                            {
                                item.bHighLight = false;
                            }
                            else
                            {
                                // In Boss mode the flag stays false, so every later empty seat
                                // also reaches this branch and is left unhighlighted.
                                bEmptyMicroFind = (eSeatModeType == SEAT_MODE_TYPE.Mode_Normal);
                                item.bHighLight = (eSeatModeType == SEAT_MODE_TYPE.Mode_Normal);
                            }
                        }
                        item.BtnCursor = item.bIsLock ? Cursors.Arrow : Cursors.Hand;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }
        #endregion

        #region 增量更新
        //增量更新 单个标签比较 
        private void CheckAndUpdateMeetSeatItemInfo(MeetingSeatInfo item1, MeetingSeatInfo item2)
        {
            // Copies seat fields from item2 into item1 one by one, assigning only values that
            // differ. item1UserEmpy stays true only when both bHasUser and lUid already match,
            // that is when the occupant is unchanged.
            try
            {
                bool item1UserEmpy = true; //1->2是否为空用户
                if (item1.bHasUser != item2.bHasUser)
                {
                    item1UserEmpy = false;
                    item1.bHasUser = item2.bHasUser;
                }
                if (item1.lUid != item2.lUid)
                {
                    item1UserEmpy = false;
                    item1.lUid = item2.lUid;
                }
                if (item1.bIsLock != item2.bIsLock)
                {
                    item1.bIsLock = item2.bIsLock;
                }

                if (item1.sCharm != item2.sCharm) { item1.sCharm = item2.sCharm; }
                if (item1.bSilience != item2.bSilience) { item1.bSilience = item2.bSilience; }
                if (item1.bIsOpenMike != item2.bIsOpenMike) { item1.bIsOpenMike = item2.bIsOpenMike; }
                if (item1.sSeatUrl != item2.sSeatUrl) { item1.sSeatUrl = item2.sSeatUrl; }
                if (item1.sAvatar != item2.sAvatar) { item1.sAvatar = item2.sAvatar; }
                if (item1.sDeviceId != item2.sDeviceId) { item1.sDeviceId = item2.sDeviceId; }
                if (item1.sStreamUrl != item2.sStreamUrl) { item1.sStreamUrl = item2.sStreamUrl; }
                if (item1.iNobleLevel != item2.iNobleLevel) { item1.iNobleLevel = item2.iNobleLevel; }

                if (item1.iAttrType != item2.iAttrType) { item1.iAttrType = item2.iAttrType; }
                // With the same occupant, only a stale speaking flag on a silenced seat is
                // cleared. With a new occupant, gender, name and cursor are also copied, and the
                // subscribe layout and speaking flag are reset.
                if (item1UserEmpy)
                {
                    if (item1.bIsSpeaking && item1.bSilience)
                    {
                        item1.bIsSpeaking = false;
                    }
                }
                else
                {
                    item1.bIsFemale = item2.bIsFemale;
                    item1.sName = item2.sName;
                    item1.BtnCursor = item2.BtnCursor;

                    item1.bShowSubcribeLayout = false;
                    item1.bIsSpeaking = false;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }
        #endregion


        #region 观众端
        /// <summary>
        /// Audience-side media control. _checkNeedVideo decides whether video is wanted. Video is
        /// marked available only when a begin-live notice exists with stream info. When the play
        /// line type changes, playback is stopped and every seat's speaking flag is cleared. On the
        /// CDN line with video, all module streams are stopped and video is played; otherwise the
        /// audio streams are refreshed and video is played if available.
        /// </summary>
        private void _updateAudienceStream(ZENTERIX.LiveMeetingSyncNotice syncNotice, 
            ObservableCollection<MeetingSeatInfo> vMeetingSeatInfos)
        {
            try
            {
                bool bHasSomeBodyInSeat = _checkNeedVideo(syncNotice);
                // When video becomes needed after not being shown, the current video is stopped
                // before new playback starts below.
                if (bHasSomeBodyInSeat != bHasVideo)
                {
                    if (bHasSomeBodyInSeat == true)
                    {
                        BelvaTra.Log.Logging.Impl.Info("Stop video begin!");
                        PlayVideoFun.stopVideo(Zenterix.MsgBus.JiaoyouMedia.ModuleType.ModuleType_Jiaoyou);
                    }
                }

                if (bHasSomeBodyInSeat == true)
                {
                    string streamUrl = "";
                    int paramIndex = 0;
                    int paramDefaultIndex = 0;
                    // The stream parameters are only read once the begin-live notice has arrived.
                    if (_beginLiveNotice != null)
                    {
                        StreamFunc.getFlvStreamAndParam(_beginLiveNotice, _beginLiveNotice.iPCDefaultBitRate, ref streamUrl, ref paramIndex, ref paramDefaultIndex, sStreamAntiCode);
                    }
                    // No begin-live notice, or one with an empty vStreamInfo, triggers a request
                    // for live info and leaves bHasVideo false. A null vStreamInfo does not
                    // trigger it and counts as having video.
                    if(_beginLiveNotice == null || (_beginLiveNotice.vStreamInfo != null && _beginLiveNotice.vStreamInfo.Count == 0))
                    {
                        _tryReqLivingInfo();
                        bHasVideo = false;
                    }
                    else
                    {
                        bHasVideo = true;
                    }
                }
                else
                {
                    bHasVideo = false;
                }

                PLAY_LINE_TYPE videoPlayLineType = PlayVideoFun.checkPlayLineType(syncNotice);
                if (iVideoPlayLineType != videoPlayLineType)
                {
                    PlayVideoFun.stopVideo(Zenterix.MsgBus.JiaoyouMedia.ModuleType.ModuleType_Jiaoyou);
                    BelvaTra.Log.Logging.Impl.Info(
                        string.Format("切换线路:{0}=>{1},线路出现切换,先StopVideo", iVideoPlayLineType, videoPlayLineType));
                    // Speaking flags are cleared on the UI thread after the line switch, since the
                    // old line's speaking state no longer applies.
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        foreach (var item in vMeetingSeatInfos)
                        {
                            item.bIsSpeaking = false;
                        }
                    });
                }
                // The new line type is stored only after the comparison, so the next notice
                // compares against this one.
                iVideoPlayLineType = videoPlayLineType;
                if (bHasVideo == true && videoPlayLineType == PLAY_LINE_TYPE.LINE_CDN)
                {
                    // On the CDN line, all module streams are stopped before video playback
                    // starts.
                    mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.stopAllStream(Zenterix.MsgBus.JiaoyouMedia.ModuleType.ModuleType_Jiaoyou);
                    PlayVideoFun.playVideo(_beginLiveNotice, _iDefaultLiveBitRate, _meetNotice, Zenterix.MsgBus.JiaoyouMedia.ModuleType.ModuleType_Jiaoyou,sStreamAntiCode);
                }
                else
                {
                    // Off the CDN line, or without video, the audio streams are refreshed first,
                    // and video is played only when available.
                    UpdateAudioStream(syncNotice);
                    if (bHasVideo)
                    {
                        PlayVideoFun.playVideo(_beginLiveNotice, _iDefaultLiveBitRate, _meetNotice, Zenterix.MsgBus.JiaoyouMedia.ModuleType.ModuleType_Jiaoyou, sStreamAntiCode);
                    }
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }


        #endregion

    }
}
