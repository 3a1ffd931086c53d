/*
 * Turns each meeting sync notice from the server into seat, apply-queue and gift-recipient state
 * for the watch view. doHandleMeetingSyncNotice queues notices under lockNoticeObj and starts a
 * worker thread when none is running. The worker keeps only the newest notice and passes it to
 * HandleMeetingSyncNotice, then to HandleAnchorTransfer when that returns true. _updateSeatInfo
 * first lets _checkSelfNotInseatOrNotInApply drop the local user to not-in-seat, then copies each
 * server seat onto the fixed special seats or the ordered vMeetSeats slots. _applyToMaiOp rebuilds
 * the four apply queues on the calling thread and swaps in changed ones on the UI thread, while
 * _updateGiftPresenterInfo keeps _vSendGiftUserList to the presenter plus seated users;
 * eSeatState, iAtApplyListType and iAtApplyListPos are shared between these steps.
 */
using System;
using GalaSoft.MvvmLight;
using Zenterix.MessageBus;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdWatchView;
using ZENTERIX;
using MsgBus;
using GalaSoft.MvvmLight.Threading;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.JiaoYouRoom.Model;
using System.Timers;





namespace Zenterix.JiaoYouRoom.ViewModel
{
    using SendGiftUserlist = Dictionary<long, JiaoYouSendGiftUserInfo>;



    public partial class WatchVM : ViewModelBase
    {
        /// <summary>
        /// Rebuilds the four apply queues (boss, guard, high guard, normal) from the notice's apply
        /// list and locates the local user in them. New collections are built on every call rather
        /// than edited in place, and a bound list is replaced only when IsApplyingListHasChange
        /// reports a difference for it.
        /// </summary>
        private void _applyToMaiOp(LiveMeetingSyncNotice syncNotice)
        {
            // Temporary lists filled on this thread; any apply seat type other than boss, guard or
            // high guard falls into the normal list.
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyNormalList = new  ObservableCollection<MeetingSeatApplyInfo>();
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyBossList = new ObservableCollection<MeetingSeatApplyInfo>();
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyGuradList = new ObservableCollection<MeetingSeatApplyInfo>();
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyHighGuradList = new ObservableCollection<MeetingSeatApplyInfo>();

            


            try
            {


                // A null apply list leaves all four temporaries empty, and they are still compared
                // with the current lists below.
                if (syncNotice.tStat.vApplyList != null)
                {
                    bool bFindApplyUser = false;
                    foreach (ApplyUser applyItem in syncNotice.tStat.vApplyList)
                    {
                        ObservableCollection<MeetingSeatApplyInfo> _applyList = null;
                        int iPos = 0;
                        // Each entry wraps the server ApplyUser; iSeatType is cast straight to
                        // MFApplySeatType, so a value matching none of the three special types
                        // lands in the normal queue.
                        MeetingSeatApplyInfo info = new MeetingSeatApplyInfo();

                        info.applyInfo = applyItem;
                        info.iApplySeatType = (MFApplySeatType)applyItem.iSeatType;

                        // An empty avatar URL is replaced with a packaged placeholder image, and
                        // the replacement is written onto the ApplyUser itself.
                        if ( !(applyItem.sAvatarUrl.Length > 0) )
                            applyItem.sAvatarUrl = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
                    

                        // iIndex and iPos are the 1-based position after appending: the third boss
                        // applicant gets iIndex 3 and iPos 3.
                        if (info.iApplySeatType == MFApplySeatType.MFApplySeat_BOSS)
                        {
                            _applyList = vTempApplyBossList;
                            vTempApplyBossList.Add(info);
                            info.iIndex = vTempApplyBossList.Count;
                            iPos = vTempApplyBossList.Count;
                        }
                        else if (info.iApplySeatType == MFApplySeatType.MFApplySeat_GUARD)
                        {
                            _applyList = vTempApplyGuradList;
                            vTempApplyGuradList.Add(info);                           
                            info.iIndex = vTempApplyGuradList.Count;
                            iPos = vTempApplyGuradList.Count;
                        }
                        else if (info.iApplySeatType == MFApplySeatType.MFApplySeat_HIGHGUARD)
                        {
                            _applyList = vTempApplyHighGuradList;
                            vTempApplyHighGuradList.Add(info);
                            info.iIndex = vTempApplyHighGuradList.Count;
                            iPos = vTempApplyHighGuradList.Count;
                        }
                        else
                        {
                            _applyList = vTempApplyNormalList;
                            vTempApplyNormalList.Add(info);
                            info.iIndex = vTempApplyNormalList.Count;
                            iPos = vTempApplyNormalList.Count;
                        }


                        // Only the logged-in user's own entries go further; the device GUID
                        // decides whether the application came from this client or from another
                        // one.
                        if (CenterInfo.Instance().bLogined &&
                           CenterInfo.Instance().UserId().lUid == applyItem.lUid)
                        {
                            string sGUID = "";
                            // The device is read from the "guidpc" context key first, then "guid";
                            // when neither gives a value the entry is treated as belonging to this
                            // device.
                            if (applyItem.mpContext != null)
                            {
                                if (applyItem.mpContext.ContainsKey("guidpc"))
                                {
                                    sGUID = applyItem.mpContext["guidpc"];
                                }
                                else if (applyItem.mpContext.ContainsKey("guid"))
                                {
                                    sGUID = applyItem.mpContext["guid"];
                                }
                            }
                            if (sGUID.Length == 0)
                            {
                                sGUID = sDeviceGuid;
                            }

                            // The state is only promoted from kNotInSeat; any other state, such as
                            // an earlier kApplying, is kept, and _checkSelfNotInseatOrNotInApply
                            // is what lowers it back to kNotInSeat.
                            if (eSeatState == MeetingSeatState.kNotInSeat)
                            {
                                if (sGUID == sDeviceGuid)
                                {
                                    eSeatState = MeetingSeatState.kApplying;
                                    bFindApplyUser = true;

                                    //// 当前设备的排麦在第一个
                                    if (_applyList != null)
                                    {
                                        // Moving the entry to index 0 leaves its iIndex and iPos
                                        // unchanged: an entry appended fourth is shown first but
                                        // still reports position 4.
                                        _applyList.Remove(info);
                                        _applyList.Insert(0, info);
                                    }

                                    
                                    
                                }
                                else
                                {
                                    // Own application made from a different device GUID.
                                    eSeatState = MeetingSeatState.kInOtherDevice;
                                }

                            }
                            // 获取排麦信息                  
                            if (eSeatState == MeetingSeatState.kApplying)
                            {
                                iAtApplyListType = (MFApplySeatType)applyItem.iSeatType;
                                // The stored queue position is the server-order append position
                                // computed above, not the index after the move to the front.
                                iAtApplyListPos = iPos;


                            }
                            // Clears a stale queue position once the user is no longer applying,
                            // for example when another device holds the application.
                            if (eSeatState != MeetingSeatState.kApplying &&
                                 iAtApplyListPos != 0)
                            {
                                iAtApplyListType = MFApplySeatType.MFApplySeat_None;
                                iAtApplyListPos = 0;
                            }

                            // iCurrentSelectBtn follows the user's queue type only while neither
                            // bHasApplyListMgr nor bHasMgrAction is set; otherwise the current
                            // selection is left alone.
                            if (!bHasApplyListMgr && !bHasMgrAction)
                            {
                                iCurrentSelectBtn = iAtApplyListType;
                            }

                        }

                    }
                    
                }
            }
            catch (Exception ex)
            {

                // Errors are logged through the message bus and the console; the comparison and
                // swap below still run with whatever the temporaries hold at that point.
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);

            }
            



            
            
            // The four change checks are made on the calling thread against the lists currently
            // held; only lists that differ are replaced.
            bool bApplyNormalListHasChange = IsApplyingListHasChange(vApplyNormalList, vTempApplyNormalList);
            bool bApplyBossListHasChange =  IsApplyingListHasChange(vApplyBossList, vTempApplyBossList);
            bool bApplyApplyGuradListChange = IsApplyingListHasChange(vApplyGuradList, vTempApplyGuradList);
            bool bTempApplyHighGuradListChange = IsApplyingListHasChange(vApplyHighGuradList, vTempApplyHighGuradList);  
                                 

            // CheckBeginInvokeOnUI runs the delegate directly when already on the UI thread and
            // otherwise queues it there, so the collection properties are only swapped on the UI
            // thread.
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    if (bApplyNormalListHasChange)
                    {
                        vApplyNormalList = vTempApplyNormalList;
                    }

                    if (bApplyBossListHasChange)
                    {
                        vApplyBossList = vTempApplyBossList;
                    }

                    if (bApplyApplyGuradListChange)
                    {
                        vApplyGuradList = vTempApplyGuradList;
                    }

                    if (bTempApplyHighGuradListChange)
                    {
                        vApplyHighGuradList = vTempApplyHighGuradList;
                    }
                    
                }
                catch (Exception e)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            });
            
            
        }


        /// <summary>
        /// Copies the notice's seat list onto the seat view models: BossSeat, ReceptionSeat,
        /// HighGuardSeat and GuardSeat by seat type, every other seat into the next vMeetSeats slot
        /// in notice order. The nested try blocks mean a failure in the role checks is logged and
        /// seat copying still runs, while a failure inside the seat loop stops the remaining seats
        /// for this notice.
        /// </summary>
        void _updateSeatInfo(LiveMeetingSyncNotice syncNotice)
        {
            try
            {

                // Runs before the role checks; it may lower eSeatState to kNotInSeat when the user
                // is neither seated nor applying.
                _checkSelfNotInseatOrNotInApply(syncNotice);

                try
                {
                    // The presenter and anonymous viewers (uid 0 or not logged in) are set to
                    // kNotInSeat here, overriding whatever the previous check left.
                    if (syncNotice.tStat.lPresenterUid == CenterInfo.Instance().UserId().lUid)
                    {
                        eSeatState = MeetingSeatState.kNotInSeat;

                    }
                    else if (CenterInfo.Instance().UserId().lUid == 0 || !CenterInfo.Instance().bLogined) //未登录观众
                    {
                        eSeatState = MeetingSeatState.kNotInSeat;
                    }
                }
                catch(Exception e)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常 _updateSeatInfo 1：{0}", e.Message), true));
                }


                try
                {
                    // Maps server position to uid; only its keys are used, to detect two seats
                    // claiming the same position.
                    Dictionary<int, long> vTempPos = new  Dictionary<int, long>();

                    int iTempLimitIndex = 0;

                    // Visibility pass: a notice seat at index i with iSeatTypeV2 0 shows
                    // vMeetSeats[i], and the count of such seats decides where hiding starts. With
                    // notice types [0,0,0,3] and eight vMeetSeats, slots 0 to 2 are shown and 3 to
                    // 7 hidden.
                    for (int i = 0; i < syncNotice.vSeats.Count; i++)
                    {
                        if (syncNotice.vSeats[i].iSeatTypeV2 == 0)
                        {
                            if (vMeetSeats.Count > i)
                            {
                                vMeetSeats[i].bOnListVisable = true;
                            }
                            
                            iTempLimitIndex++;
                        }

                    }
                    for (int i = iTempLimitIndex; i < vMeetSeats.Count; i++)
                    {
                        vMeetSeats[i].bOnListVisable = false;
                    }


                    int iNowNetUserNum = 0;
                    foreach (MeetingSeat seatItem in syncNotice.vSeats)
                    {
                        // Seats with iPos 0 or negative are skipped entirely, and the first seat
                        // seen for each iPos wins; a later duplicate is logged and ignored.
                        if (seatItem.iPos > 0 )
                        {
                            if (vTempPos.ContainsKey(seatItem.iPos))
                            {
                                CommImpl.Impl.PostMessage(new TafLog(string.Format("Presenter Wanning.!!!  同一位置已设置有人 iPos={0}.lUid={1},sNick={2}", seatItem.iPos, seatItem.lUid, seatItem.sNick), false));
                                continue;
                            }
                            else
                            {
                                vTempPos.Add(seatItem.iPos, seatItem.lUid);

                                long lCharm = 0;                                
                                string sGuid = "";
                                string sPlayUrl = "";
                                int iUserNobleLevel = 0;
                                int iAttrType = 0;
                                bool bSeatLock = false;

                                // Context values are read only for occupied seats; an empty seat
                                // keeps an empty GUID and stream name, noble level 0 and attribute
                                // 0.
                                if (seatItem.mpContext != null && seatItem.lUid != 0)
                                {
                                    
                                    if (seatItem.mpContext.ContainsKey("charm"))
                                    {
                                        long.TryParse(seatItem.mpContext["charm"], out lCharm);
                                    }
                                    // Same key order as the apply list, "guidpc" before "guid"; an
                                    // empty result is logged but the seat is still processed.
                                    if (seatItem.mpContext.ContainsKey("guidpc"))
                                    {
                                        sGuid = seatItem.mpContext["guidpc"];
                                    }
                                    else if (seatItem.mpContext.ContainsKey("guid"))
                                    {
                                        sGuid = seatItem.mpContext["guid"];
                                    }
                                    if( sGuid.Length == 0 )
                                    {
                                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" Waring .user [{0}/{1}] guid context is emptry", seatItem.sNick, seatItem.lUid), false));
                                    }
                                    if (seatItem.mpContext.ContainsKey("stream_name"))
                                    {
                                        sPlayUrl = seatItem.mpContext["stream_name"];
                                    }

                                    // Only the local user's own seat supplies the server-assigned
                                    // stream name stored in sServerCreateStreamName.
                                    if (CenterInfo.Instance().UserId().lUid != 0 &&
                                        seatItem.lUid == CenterInfo.Instance().UserId().lUid &&
                                        seatItem.mpContext.ContainsKey("assigned_stream_name")
                                        )
                                    {
                                        sServerCreateStreamName = seatItem.mpContext["assigned_stream_name"];
                                    }              
                                         
      
                                    // Int32.Parse throws on a non-numeric value, which ends the
                                    // seat loop for this notice through the surrounding catch.
                                    if (seatItem.mpContext.ContainsKey("noble_level")) iUserNobleLevel = Int32.Parse(seatItem.mpContext["noble_level"]);

                                    // Only the value 1 sets the attribute type; any other value
                                    // leaves it 0.
                                    if (seatItem.mpContext.ContainsKey("noble_super_god"))
                                    { 
                                        if (Int32.Parse(seatItem.mpContext["noble_super_god"]) == 1)
                                            iAttrType = 66;
                                    }

                                }

                                bSeatLock = (seatItem.iLocked == 1) ? true : false;


                                MeetingSeatInfo tempSeatItem = null;
                                // A seat counts as occupied only for a positive uid.
                                bool bHasUser = seatItem.lUid > 0 ? true : false;

                                // Appends ".pc" to the notice's own sSourceUrl; that suffixed
                                // value is later compared with and stored into sSeatFrameUrl.
                                if (!string.IsNullOrEmpty(seatItem.sSourceUrl))
                                    seatItem.sSourceUrl += ".pc";


                                // Each special seat type maps to one fixed view model that is
                                // reused whoever sits there.
                                if (seatItem.iSeatTypeV2 == (int)ZENTERIX.MFSeatType.MFSeat_BOSS)
                                {
                                    BossSeat.bHasUser = bHasUser;
                                    tempSeatItem = BossSeat;
                                }
                                else if (seatItem.iSeatTypeV2 == (int)ZENTERIX.MFSeatType.MFSeat_RECEPTION)
                                {
                                    // A different user on the reception seat than the one
                                    // currently shown resets iGuardStateInRadio to E_NO_PRIVILEGE.
                                    if (seatItem.lUid != ReceptionSeat.lUid)
                                    {
                                        iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                                    }
                                    
                                    ReceptionSeat.bHasUser = bHasUser;
                                    tempSeatItem = ReceptionSeat;
                                }
                                else if (seatItem.iSeatTypeV2 == (int)ZENTERIX.MFSeatType.MFSeat_NOBLE)
                                {
                                    HighGuardSeat.bHasUser = bHasUser;
                                    tempSeatItem = HighGuardSeat;
                                }
                                else if (seatItem.iSeatTypeV2 == (int)ZENTERIX.MFSeatType.MFSeat_GUARD)
                                {
                                    GuardSeat.bHasUser = bHasUser;
                                    tempSeatItem = GuardSeat;
                                }
                                else
                                {
                                    // Regular seats fill vMeetSeats in the order they appear in
                                    // the notice, not by iPos; regular seats beyond the number of
                                    // slots are logged and skipped.
                                    iNowNetUserNum++;
                                    if (iNowNetUserNum > vMeetSeats.Count )
                                    {
                                        CommImpl.Impl.PostMessage(new TafLog(string.Format("Presenter Wanning.!!! iPos={0}.lUid={1},sNick={2},数组越界", seatItem.iPos, seatItem.lUid, seatItem.sNick), true));
                                        continue;
                                    }
                                    
                                    vMeetSeats[iNowNetUserNum - 1].bHasUser = bHasUser;
                                    tempSeatItem = vMeetSeats[iNowNetUserNum -1];

                                }



                                // Occupant change or empty seat: the slot is reset with
                                // SetDefaultData and its identity reloaded. An occupied seat shows
                                // the user's nickname, an empty regular seat (type 0) the server's
                                // seat name, and an empty special seat no name.
                                if (tempSeatItem.lUid != seatItem.lUid || seatItem.lUid == 0)
                                {
                                    // The server iPos is passed for both position arguments.
                                    tempSeatItem.SetDefaultData(seatItem.iPos, seatItem.iPos, (ZENTERIX.MFSeatType)seatItem.iSeatTypeV2);


                                    if (seatItem.lUid != 0)
                                    {
                                        tempSeatItem.sName = seatItem.sNick;
                                    }
                                    else
                                    {
                                        if (seatItem.iSeatTypeV2 == 0)
                                        {
                                            if ( tempSeatItem.sName != seatItem.sName)
                                                tempSeatItem.sName = seatItem.sName;
                                        }
                                        else
                                            tempSeatItem.sName = "";
                                        
                                    }
                                    
                                    tempSeatItem.sAvatar = seatItem.sAvatarUrl;
                                    tempSeatItem.lUid = seatItem.lUid;
                                    // Recomputed from the uid just stored, so the flag matches the
                                    // new occupant.
                                    tempSeatItem.bHasUser = tempSeatItem.lUid > 0 ? true : false;

                                    // 如果是降麦，八成会时用户收到该用户的推流，会出现短暂的直播信号，这里屏蔽收
                                    // 如果静音状态，服务端则会自动解静音，长时间会导致推流用户ui 状态异常 - 这里屏蔽收流。
                                    if (tempSeatItem.bHasUser == false)
                                    {
                                        // Forcing iSilence to 1 on the notice makes the checks
                                        // below mark an empty seat as silenced with the mike
                                        // closed.
                                        seatItem.iSilence = 1;
                                        // Also closes any open management popup through the
                                        // CloseMgrActionPopup callback, when one is set.
                                        CloseMgrActionPopup?.Invoke();
                                    }
                                    

                                    tempSeatItem.iPosServer = seatItem.iPos;

                                }

                                // Every path that reaches here has set tempSeatItem, since the
                                // overflow case continues above.
                                if (tempSeatItem != null)
                                {
                                    tempSeatItem.iSeatType = (ZENTERIX.MFSeatType)seatItem.iSeatTypeV2;

                                    // Compared with sNick, so an empty regular seat whose shown
                                    // name is the server seat name differs whenever sNick differs
                                    // from it; SetDefaultData then runs again on every notice
                                    // before the same naming rules apply.
                                    if (tempSeatItem.sName != seatItem.sNick)
                                    {
                                        tempSeatItem.SetDefaultData(seatItem.iPos, seatItem.iPos, tempSeatItem.iSeatType);

                                        if (seatItem.lUid == 0)
                                        {
                                            if (seatItem.iSeatTypeV2 == 0)
                                            {
                                                if (tempSeatItem.sName != seatItem.sName)
                                                    tempSeatItem.sName = seatItem.sName;
                                            }
                                            else
                                                tempSeatItem.sName = "";
                                        }
                                        else
                                        {
                                            tempSeatItem.sName = seatItem.sNick;
                                        }
                                    }
                                    // The remaining fields are assigned only when they differ from
                                    // the current value, except the seat time stamp, server
                                    // position and server seat name, which are written every time.
                                    tempSeatItem.iMeOnSeatTm = seatItem.lOfferSeatTimeStamp;
                                    tempSeatItem.iPosServer = seatItem.iPos;
                                    if (tempSeatItem.sAvatar != seatItem.sAvatarUrl)
                                    {
                                        tempSeatItem.sAvatar = seatItem.sAvatarUrl;
                                    }

                                    if (tempSeatItem.sCharm != seatItem.sCharm)
                                    {
                                        tempSeatItem.sCharm = seatItem.sCharm;
                                    }

                                    if (tempSeatItem.sSeatUrl != seatItem.sSeatUrl)
                                    {
                                        tempSeatItem.sSeatUrl = seatItem.sSeatUrl;
                                    }

                                    
                                    // iGender 0 is taken as female; any other value is not.
                                    if (tempSeatItem.bIsFemale != (seatItem.iGender == 0))
                                    {
                                        tempSeatItem.bIsFemale = seatItem.iGender == 0;
                                    }

                                    // Silenced covers both the silence flag and the mute flag, but
                                    // the mike-open flag below depends on iSilence alone: iMute 1
                                    // with iSilence 0 shows silenced with the mike open.
                                    if (tempSeatItem.bSilience != (seatItem.iSilence == 1 || seatItem.iMute == 1))
                                    {
                                        tempSeatItem.bSilience = (seatItem.iSilence == 1 || seatItem.iMute == 1);
                                    }

                                    // The speaking indicator is cleared for silenced or empty
                                    // seats.
                                    if (tempSeatItem.bSilience || seatItem.lUid == 0)
                                    {
                                        tempSeatItem.bIsSpeaking = false;
                                    }


                                    if (tempSeatItem.bIsOpenMike != !(seatItem.iSilence == 1))
                                    {
                                        tempSeatItem.bIsOpenMike = !(seatItem.iSilence == 1);
                                    }


                                    if (tempSeatItem.sCharm != seatItem.sCharm)
                                    {
                                        tempSeatItem.sCharm = seatItem.sCharm;
                                    }

                                    if (tempSeatItem.sDeviceId != sGuid)
                                    {
                                        tempSeatItem.sDeviceId = sGuid;
                                    }

                                    if (tempSeatItem.iNobleLevel != iUserNobleLevel)
                                    {
                                        tempSeatItem.iNobleLevel = iUserNobleLevel;
                                    }
                                   
                                    if (tempSeatItem.iAttrType != iAttrType)
                                    {
                                        tempSeatItem.iAttrType = iAttrType;
                                    }

                                    if (sPlayUrl != tempSeatItem.sStreamUrl)
                                    {
                                        tempSeatItem.sStreamUrl = sPlayUrl;
                                    }

                                    if (tempSeatItem.sSeatUrl != seatItem.sSeatUrl)
                                    {
                                        tempSeatItem.sSeatUrl = seatItem.sSeatUrl;
                                    }



                                    if (bSeatLock != tempSeatItem.bIsLock)
                                    {
                                        tempSeatItem.bIsLock = bSeatLock;
                                    }
                                    


                                    // The subscribe layout is hidden once the seat has no user.
                                    if (seatItem.lUid == 0 && tempSeatItem.bShowSubcribeLayout)
                                    {
                                        tempSeatItem.bShowSubcribeLayout = false;
                                    }


                                    // A new frame URL clears the current frame image before
                                    // DownLoadSeatFrameImage loads the new one.
                                    if (seatItem.sSourceUrl != tempSeatItem.sSeatFrameUrl )
                                    {
                                        tempSeatItem.sSeatFrameUrl = seatItem.sSourceUrl;
                                        tempSeatItem.imgSeatFrame = null;
                                        DownLoadSeatFrameImage(tempSeatItem);
                                    }

                                    tempSeatItem.sServerSeatName = seatItem.sName ;

                                }

                                // When the seat now holds the logged-in user, _updateSelfSeatInfo
                                // refreshes the user's own state from it; this applies to every
                                // seat type.
                                if (CenterInfo.Instance().bLogined &&
                                   CenterInfo.Instance().UserId().lUid == tempSeatItem.lUid)
                                {
                                    _updateSelfSeatInfo(tempSeatItem);
                                }
                            }
                                


                        }

                    }


                }
                catch (Exception e)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常 _updateSeatInfo 2：{0}", e.Message), true));
                }


            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常 _updateSeatInfo 3：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Rebuilds the gift recipient list from the presenter plus every occupied seat returned by
        /// getSeatUserInfo, reusing entries cached in _vSendGiftUserList by user id. A
        /// JiaoYouSendGiftListChangeNotice is posted and the cache replaced only when an entry was
        /// added, its name or avatar changed, or a listed user is no longer seated.
        /// </summary>
        void _updateGiftPresenterInfo()
        {
            try
            {
                Boolean bIsListHasChange = false;

                Dictionary<long, JiaoYouSendGiftUserInfo> vTempList =
                    new Dictionary<long, JiaoYouSendGiftUserInfo>();
                
                List<MeetingSeatInfo> vSeats = null;

                // The presenter entry, keyed by lPid, is created on first use and rewritten when
                // nick, avatar or presenter flag no longer match.
                if (_vSendGiftUserList.ContainsKey(this.lPid) == false)
                {
                    JiaoYouSendGiftUserInfo presenterInfo = new JiaoYouSendGiftUserInfo();

                    presenterInfo.sNick = this.sPresenterNick;
                    presenterInfo.lUserId = this.lPid;
                    presenterInfo.sAvatar = sPresenterAvatar;
                    presenterInfo.bIsPresenter = true;
                    _vSendGiftUserList[this.lPid] = presenterInfo;
                    bIsListHasChange = true;
                }
                else
                {
                    if (this.sPresenterNick != _vSendGiftUserList[this.lPid].sNick ||
                        this.sPresenterAvatar != _vSendGiftUserList[this.lPid].sAvatar
                        || _vSendGiftUserList[this.lPid].bIsPresenter == false
                        )
                    {

                        _vSendGiftUserList[this.lPid].sNick = this.sPresenterNick;
                        _vSendGiftUserList[this.lPid].lUserId = this.lPid;
                        _vSendGiftUserList[this.lPid].sAvatar = this.sPresenterAvatar;
                        _vSendGiftUserList[this.lPid].bIsPresenter = true;

                        bIsListHasChange = true;
                    }
                    
                }

                if (_vSendGiftUserList.ContainsKey(this.lPid))
                {
                    // vTempList starts with the presenter and then collects only users found on
                    // seats in this call.
                    vTempList[lPid] = _vSendGiftUserList[this.lPid];
                }

                vSeats = getSeatUserInfo();
                foreach (MeetingSeatInfo seatInfo in vSeats)
                {
                    // Null entries, seats without a user and uid 0 are skipped.
                    if (seatInfo != null && seatInfo.bHasUser == true && seatInfo.lUid != 0)
                    {
                        if (_vSendGiftUserList.ContainsKey(seatInfo.lUid) == false)
                        {
                            JiaoYouSendGiftUserInfo userInfo = new JiaoYouSendGiftUserInfo();
                            userInfo.sNick = seatInfo.sName;
                            userInfo.lUserId = seatInfo.lUid;
                            userInfo.sAvatar = seatInfo.sAvatar;
                            userInfo.bIsPresenter = false;
                            // The displayed seat position is the server seat name with the
                            // characters 位 and 号 removed.
                            String sPos1 = seatInfo.sServerSeatName.Replace("位", "");
                            sPos1 = sPos1.Replace("号", "");
                            userInfo.sSeatPos = sPos1;

                            _vSendGiftUserList[seatInfo.lUid] = userInfo;
                            bIsListHasChange = true;
                        }

                        // Also runs for entries just created, which already match, so only
                        // existing entries with a changed name or avatar set the flag here.
                        if (seatInfo.sName != _vSendGiftUserList[seatInfo.lUid].sNick ||
                            seatInfo.sAvatar != _vSendGiftUserList[seatInfo.lUid].sAvatar
                            )
                        {
                            _vSendGiftUserList[seatInfo.lUid].sNick = seatInfo.sName;
                            _vSendGiftUserList[seatInfo.lUid].lUserId = seatInfo.lUid;
                            _vSendGiftUserList[seatInfo.lUid].sAvatar = seatInfo.sAvatar;
                            _vSendGiftUserList[seatInfo.lUid].bIsPresenter = false;
                            String sPos1 = seatInfo.sServerSeatName.Replace("位", "");
                            sPos1 = sPos1.Replace("号", "");
                            _vSendGiftUserList[seatInfo.lUid].sSeatPos = sPos1;

                            
                            bIsListHasChange = true;
                        }

                        vTempList[seatInfo.lUid] = _vSendGiftUserList[seatInfo.lUid];

                    }
                }

                // 刷新主播送礼信息时，需要检查一次送礼信息，已下麦用户将不会列入列表中
                if (vTempList.Count != _vSendGiftUserList.Count)
                {
                    // vTempList only holds keys also in the cache, so a smaller count means
                    // someone left a seat: cache {P, A, B} with only A seated gives {P, A}, 2
                    // against 3, and B is dropped.
                    bIsListHasChange = true;
                }
           



                if (bIsListHasChange)
                {
                    // The notice lists the values of vTempList, the presenter entry included.
                    JiaoYouSendGiftListChangeNotice notice = new JiaoYouSendGiftListChangeNotice();
                    notice.vUserList = new List<JiaoYouSendGiftUserInfo>();


                    foreach (KeyValuePair<long, JiaoYouSendGiftUserInfo> item in vTempList)
                    {
                        notice.vUserList.Add(item.Value);
                    }

                    // The cache becomes the temporary list, discarding users no longer seated.
                    _vSendGiftUserList = vTempList;
                    CommImpl.Impl.PostMessage(notice);
                }
                

            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Derives the local user's state from the notice: kInSeat if their uid is on any seat,
        /// kApplying if it is in the apply list, which wins over a seat, otherwise kNotInSeat. Only
        /// the not-in-seat result is applied: it clears sCurrentInseatGuid and, on a state change,
        /// resets the apply queue type and position; the other two results leave eSeatState
        /// unchanged.
        /// </summary>
        void _checkSelfNotInseatOrNotInApply(LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                MeetingSeatState eTempSeatState = MeetingSeatState.kNotInSeat;
                // A user who is not logged in stays at kNotInSeat.
                if (CenterInfo.Instance().bLogined)
                {
                    foreach (MeetingSeat seatItem in syncNotice.vSeats)
                    {
                        if (seatItem.lUid == CenterInfo.Instance().UserId().lUid)
                        {
                            eTempSeatState = MeetingSeatState.kInSeat;
                            break;
                        }
                    }

                    // check apply list
                    if (syncNotice.tStat.vApplyList != null)
                    {
                        foreach (ApplyUser applyItem in syncNotice.tStat.vApplyList)
                        {
                            if (applyItem.lUid == CenterInfo.Instance().UserId().lUid)
                            {
                                eTempSeatState = MeetingSeatState.kApplying;
                                break;
                            }
                        }
                    }
                }

                if (eTempSeatState == MeetingSeatState.kNotInSeat)
                {
                    sCurrentInseatGuid = "";
                    if (eSeatState != eTempSeatState)
                    {
                        iAtApplyListType = MFApplySeatType.MFApplySeat_None;
                        iAtApplyListPos = 0;
                        eSeatState = eTempSeatState;
                    }

                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Entry point for incoming notices: ignored until bEntryRoom is set, otherwise queued
        /// under lockNoticeObj for the worker thread.
        /// </summary>
        void doHandleMeetingSyncNotice(LiveMeetingSyncNotice syncNotice)
        {
            if (bEntryRoom == false)
            {
                
                return;
            }

            lock (lockNoticeObj)
            {
                
                try
                {
                    if (_tempNoticeList == null )
                    {
                        _tempNoticeList = new List<LiveMeetingSyncNotice>();
                    }
              
                    // The queue grows to at most 11 entries; after that the newest notice
                    // overwrites the last slot, and since the worker reads only the last entry the
                    // newest one is the one kept.
                    if (_tempNoticeList.Count > 10)
                    {
                        _tempNoticeList[_tempNoticeList.Count - 1] = syncNotice; //cover last
                    }
                    else
                    {
                        _tempNoticeList.Add(syncNotice);
                    }
                    
                    
                    // Signalled after the notice is stored, so the worker finds a non-empty list
                    // when it wakes.
                    hasDataEvent.Set();



                    // A worker is started only when none exists or the previous one has left its
                    // loop; doing this under the lock keeps to one live worker.
                    if (_thread == null || _thread.IsAlive == false)
                    {
                        _thread = new System.Threading.Thread(_doMeetingSyncNoticeThread);
                        _thread.Start();
                    }
                }finally
                {
                }   
            }
        }

        /// <summary>
        /// Worker loop: waits up to 100 ms for a signal so bEntryRoom is rechecked regularly, and
        /// the thread ends once it turns false.
        /// </summary>
        void _doMeetingSyncNoticeThread()
        {
            while (bEntryRoom)
            {
                if( hasDataEvent.WaitOne(100) )
                {

                    if ( _tempNoticeList.Count > 0 )
                    {
                        // The event is reset before the list is taken, so a notice queued after
                        // the take signals it again and is handled on the next pass.
                        hasDataEvent.Reset();
                        LiveMeetingSyncNotice tempSyncNotic =  null;
                        lock (lockNoticeObj)
                        {
                            // Only the newest notice is handled; older queued notices are dropped
                            // by Clear.
                            tempSyncNotic = _tempNoticeList[_tempNoticeList.Count - 1];
                            _tempNoticeList.Clear();
                        }
                        // HandleAnchorTransfer runs only when HandleMeetingSyncNotice returns
                        // true.
                        if( HandleMeetingSyncNotice(tempSyncNotic) )
                        {
                            HandleAnchorTransfer(tempSyncNotic);
                        }
                    }
                    
                }
            }

        }


    }
}
