/*
 * Turns a meeting sync notice into on-screen seat state and audio stream lists, and reacts to
 * events from the player process. HandleMeetingStat keeps the notice and sets the room type, the
 * presenter state and the video flags. It then routes each seat through UpdateSeatItem into a
 * normal-seat row or one of the special seat items, and works out the current user's seat mode and
 * apply-list cache. HandleMeetingAudioStream reads eRoomType, bIsVideoMode and
 * PresenterStat.bSilience, which HandleMeetingStat writes, so its result depends on
 * HandleMeetingStat having run on the same notice first. OnRecvPlayerEvent turns volume reports
 * into speaking flags and writes the pushed stream name back to the meeting context, using the
 * m_lSessionId that HandleMeetingStat stores.
 */
using BelvaTra;
using VelreNex.Applet;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Interop;
using Wup;
using ZENTERIX;
using Zenterix.JiaoyouPage.Model;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public partial class JiaoyouVM : ViewModelBase
    {
        /// <summary>
        /// Copies one server seat into a StatItem. Nameplate changes are not written here: each
        /// changed URL is added to vNamePlateUrl with its item, and the caller applies them later
        /// on the UI thread. If any step throws, the exception is caught and only its message is
        /// logged, so the item can be left partly updated.
        /// </summary>
        private void UpdateSeatItem(StatItem item, MeetingSeat v, List<Tuple<string, StatItem>> vNamePlateUrl)
        {
            try
            {
                // A seat counts as occupied only when its uid is positive, and as locked when
                // iLocked is non-zero.
                item.bIsHas = v.lUid > 0;
                item.bIsLock = (v.iLocked != 0);
                if (item.bIsHas)
                {
                    // item.lUid still holds the previous occupant here, because it is only
                    // overwritten further down. A mismatch therefore means the occupant has
                    // changed, and the old occupant's mic effect is removed only if there was one.
                    if (item.lUid != v.lUid)
                    {
                        LogHelper.LogInfo(string.Format("v.lUid={0}, item.sSeatPos={1}", v.lUid, item.sSeatPos));
                        if (item.lUid > 0)
                        {
                            RemoveMicEffect(item.lUid, item);
                            // Clearing the plate to "" makes the later comparison treat the new
                            // occupant's plate as a change, so it is queued even when it equals
                            // the old occupant's plate.
                            item.NamePlateUrl = "";
                        }
                    }

                    // The mic counts as open only when iSilence is 0, and the seat is silent when
                    // the mic is closed or iMute is 1. For example, iSilence=0 with iMute=1 gives
                    // bIsOpenMike=true and bSilience=true.
                    item.bIsOpenMike = v.iSilence == 0;
                    item.bSilience = !item.bIsOpenMike || v.iMute == 1;
                    // The speaking wave is cleared when the seat is silent, or when the occupant
                    // has just changed so the old speaker's wave does not carry over to the new
                    // one.
                    if (item.bSilience || (item.lUid > 0 && item.lUid != v.lUid))
                    {
                        item.bIsSpeaking = false;
                    }

                    item.sNick = v.sNick;
                }
                else
                {
                    // Empty seat: any mic effect of the previous occupant is removed. Only normal
                    // seats (iSeatTypeV2 0) show the seat name as the nick, and every other seat
                    // type shows a blank nick.
                    if (item.lUid > 0)
                    {
                        RemoveMicEffect(item.lUid, item);
                    }
                    item.bIsSpeaking = false;

                    item.sNick = (v.iSeatTypeV2 == 0) ? v.sName : "";
                    item.NamePlateUrl = "";
                }

                // The item is marked as the user's own only while logged in and only when the seat
                // uid equals the logged-in uid.
                if (FXService.Instance.bLogined && FXService.Instance.lUid == v.lUid)
                {
                    item.bIsOneSelf = true;
                }
                else
                {
                    item.bIsOneSelf = false;
                }

                item.iPosServer = v.iPos;
                item.sAvatarUrl = v.sAvatarUrl;
                // GetHatUrl may return "" instead of the seat URL. See that method.
                item.sSeatUrl = GetHatUrl(v);
                item.sCharm = v.sCharm;
                // From here on item.lUid is the new occupant, so every comparison above was made
                // against the previous one.
                item.lUid = v.lUid;
                item.sSeatPos = v.sName;

                // A missing or non-numeric noble_level leaves the level at 0, because TryParse
                // writes 0 on failure.
                var iNobleLevel = 0;
                if (v.mpContext.ContainsKey("noble_level"))
                {
                    int.TryParse(v.mpContext["noble_level"], out iNobleLevel);
                }

                item.iNobleLevel = iNobleLevel;

                // The master flag is read only for occupied seats in OD and AU rooms, and in all
                // other cases it becomes false.
                int iMaster = 0;
                if (item.lUid > 0)
                {
                    if (eRoomType == RoomType.TYPE_ODRoom || eRoomType == RoomType.TYPE_AURoom)
                    {
                        if (v.mpContext.ContainsKey("is_master"))
                            int.TryParse(v.mpContext["is_master"], out iMaster);
                    }
                }

                item.bMaster = iMaster == 1;

                // The level icon is worked out only for normal and reception seats. For other seat
                // types iIconLevel, sIconKey and sColor keep whatever values they had. The caller
                // sets eSeatType before this call, so the check sees the current seat kind.
                if (item.eSeatType == MFSeatType.MFSeat_NORNAL || item.eSeatType == MFSeatType.MFSeat_RECEPTION)
                {
                    // IsMaster depends only on the room type, so all normal and reception seats in
                    // one room use the same icon kind, either master or guest.
                    item.bIsMasterIcon = IsMaster();
                    int iMasterLightUp = 0;
                    if (v.mpContext.ContainsKey("master_level_lightup"))
                    {
                        int.TryParse(v.mpContext["master_level_lightup"], out iMasterLightUp);
                    }

                    int iGuestLightUp = 0;
                    if (v.mpContext.ContainsKey("guest_level_lightup"))
                    {
                        int.TryParse(v.mpContext["guest_level_lightup"], out iGuestLightUp);
                    }

                    if (item.bIsMasterIcon)
                    {
                        int iMasterLevel = 0;
                        if (v.mpContext.ContainsKey("master_level"))
                        {
                            int.TryParse(v.mpContext["master_level"], out iMasterLevel);
                        }

                        item.iIconLevel = iMasterLevel;
                        // The key joins level, light-up flag and icon kind. For example, level 23
                        // with master light-up 1 gives "23_1_True".
                        item.sIconKey = string.Format("{0}_{1}_{2}", item.iIconLevel, iMasterLightUp, item.bIsMasterIcon);
                    }
                    else
                    {
                        int iGuestLevel = 0;
                        if (v.mpContext.ContainsKey("guest_level"))
                        {
                            int.TryParse(v.mpContext["guest_level"], out iGuestLevel);
                        }

                        item.iIconLevel = iGuestLevel;
                        item.sIconKey = string.Format("{0}_{1}_{2}", item.iIconLevel, iGuestLightUp, item.bIsMasterIcon);
                    }

                    // The level is grouped into bands of ten, rounded up: level 23 gives 2 and
                    // then 3 from the remainder, level 20 gives band 2, and levels 1–10 give band
                    // 1. A level of 0 or less leaves sColor unchanged.
                    if (item.iIconLevel > 0)
                    {
                        int iIconLevelCount = item.iIconLevel / 10;
                        if (0 < item.iIconLevel % 10)
                        {
                            iIconLevelCount++;
                        }

                        int iIconLevelLightUp = item.bIsMasterIcon ? iMasterLightUp : iGuestLightUp;
                        item.sColor = GetIconLevelColor(iIconLevelCount, iIconLevelLightUp, item.bIsMasterIcon);
                    }
                }



                // Gender 0 is shown as female, the same rule used for the presenter in
                // HandleMeetingStat.
                item.bFemale = v.iGender == 0;

                // This runs after noble_level has been parsed, so a non-zero noble_super_god value
                // always overrides that level.
                if (v.mpContext.ContainsKey("noble_super_god"))
                {
                    int value = 0;
                    int.TryParse(v.mpContext["noble_super_god"], out value);
                    if (value != 0)
                    {
                        item.iNobleLevel = 66;//国服一掉了。之前是75，现在暂时定为66
                    }
                }
                // Visibility is decided from sSourceUrl before the line below may blank it. When
                // the seat URL equals the source URL, the local frame therefore stays collapsed
                // while strSeatFrameUrl becomes "".
                if (string.IsNullOrEmpty(v.sSourceUrl))
                {
                    item.LocalFramelVisibility = Visibility.Visible;
                }
                else
                {
                    item.LocalFramelVisibility = Visibility.Collapsed;
                }

                if (!string.IsNullOrEmpty( v.sSeatUrl) && v.sSeatUrl == v.sSourceUrl)
                {
                    // This writes back into the incoming MeetingSeat, so later readers of this
                    // seat object see an empty source URL.
                    v.sSourceUrl = "";
                }
                item.iMeOnSeatTm = v.lOfferSeatTimeStamp;
                item.strSeatFrameUrl = string.IsNullOrEmpty(v.sSourceUrl) ? "" : v.sSourceUrl;
                item.SRippleUrl = string.IsNullOrEmpty(v.sRippleUrl) ? "" : v.sRippleUrl;
                if (v.mpContext.ContainsKey("is_favor_master"))
                {
                    // Unlike the fields above, this uses int.Parse. A non-numeric value throws
                    // into the catch below, which skips the master-stay and nameplate updates for
                    // this item.
                    bool bMasterStayStat = int.Parse(v.mpContext["is_favor_master"]) == 1;
                    if (item.bMasterStayStat != bMasterStayStat)
                    {
                        LogHelper.LogInfo(string.Format("is_favor_master, old value:{0}, new value:{1}, lUid:{2}", item.bMasterStayStat, bMasterStayStat, item.lUid));
                    }
                    item.bMasterStayStat = bMasterStayStat;
                }
                else
                {
                    item.bMasterStayStat = false;
                }

                // The nameplate is the Icon field of the JSON in ac_no_info. A missing or blank
                // entry gives "", which clears the plate when it is applied.
                string sNamePlateUrl = "";
                if (v.mpContext.ContainsKey("ac_no_info"))
                {
                    string sAcNoInfo = v.mpContext["ac_no_info"];
                    if (!string.IsNullOrWhiteSpace(sAcNoInfo))
                    {
                        // Malformed JSON throws from JsonSerializer.Deserialize and ends in the
                        // catch below, so no nameplate change is queued for this seat.
                        AcNoInfo acNoInfo = JsonSerializer.Deserialize<AcNoInfo>(sAcNoInfo);
                        if (acNoInfo != null)
                        {
                            sNamePlateUrl = acNoInfo.Icon;
                        }
                    }
                }
                // Only real changes are queued, and HandleMeetingStat applies them on the UI
                // thread after every seat has been processed.
                if (item.NamePlateUrl != sNamePlateUrl)
                {
                    vNamePlateUrl.Add(new Tuple<string, StatItem>(sNamePlateUrl, item));
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Returns the hat image URL for a seat. In OD rooms an exclusive seat (iSeatTypeV2 1) that
        /// has a source URL gets no hat URL. Every other seat gets sSeatUrl unchanged.
        /// </summary>
        private string GetHatUrl(MeetingSeat v)
        {
            if (eRoomType == RoomType.TYPE_ODRoom)
            {
                if (v.iSeatTypeV2 == 1)//专属席
                {
                    if (!string.IsNullOrEmpty(v.sSourceUrl))
                    {
                        return "";
                    }
                }
            }


            return v.sSeatUrl;
        }
        /// <summary>
        /// Decides whether the level icon uses master or guest styling. The answer depends only on
        /// the room type: true for OD and AU rooms, false otherwise.
        /// </summary>
        private bool IsMaster()
        {
            if (eRoomType == RoomType.TYPE_ODRoom || eRoomType == RoomType.TYPE_AURoom)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获得等级对应的颜色
        /// </summary>
        private string GetIconLevelColor(int iCount, int iLightUp, bool bIsMasterIcon)
        {
            string res = "";
            try
            {
                switch (iCount)
                {
                    case 1:
                        if (bIsMasterIcon)
                        {
                            res = iLightUp == 0 ? "#A4B6B1" : "#31C37C";
                        }
                        else
                        {
                            res = iLightUp == 0 ? "#7D9189" : "#00A07A";
                        }
                        break;
                    case 2:
                        if (bIsMasterIcon)
                        {
                            res = iLightUp == 0 ? "#8D9CAD" : "#1B8CF6";
                        }
                        else
                        {
                            res = iLightUp == 0 ? "#5F6D98" : "#2067D6";
                        }
                        break;
                    case 3:
                        if (bIsMasterIcon)
                        {
                            res = iLightUp == 0 ? "#BA9F75" : "#EB6900";
                        }
                        else
                        {
                            res = iLightUp == 0 ? "#AA6F69" : "#FF6422";
                        }
                        break;
                    case 4:
                        if (bIsMasterIcon)
                        {
                            res = iLightUp == 0 ? "#9F8AB0" : "#8F2DD6 ";
                        }
                        else
                        {
                            res = iLightUp == 0 ? "#876E9B" : "#8B18FF";
                        }
                        break;
                    case 5:
                        if (bIsMasterIcon)
                        {
                            res = iLightUp == 0 ? "#9F8582" : "#D30C00";
                        }
                        else
                        {
                            res = iLightUp == 0 ? "#986F6F" : "#DF0D00";
                        }
                        break;
                    case 6:
                        if (bIsMasterIcon)
                        {
                            res = iLightUp == 0 ? "#9B6F6F" : "#F5005A";
                        }
                        else
                        {
                            res = iLightUp == 0 ? "#986F6F" : "#DF0D00";
                        }
                        break;
                    case 7:
                        if (bIsMasterIcon)
                        {
                            res = iLightUp == 0 ? "#AC7E8F" : "#F5005A";
                        }
                        break;
                    default:
                        break;
                }
                
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return res;
        }
        /// <summary>
        /// Applies one meeting sync notice. It keeps the notice and updates the presenter, room
        /// type and video flags. It then fills the seat items in notice order while building a
        /// state key, and derives the user's seat mode from the seats and the apply list. Finally
        /// it applies queued nameplates, updates the reception and boss seat states, and calls
        /// CheckNoticeAppletNativeLayoutInfo only when the state key differs from the last one. Any
        /// exception is caught and only its message is logged.
        /// </summary>
        internal void HandleMeetingStat(LiveMeetingSyncNotice rsp)
        {
            try
            {
                // The notice reference is swapped under _rspLock, so code that takes the same lock
                // never sees a half-stored value.
                lock (_rspLock)
                {
                    _lastRsp = rsp;
                }

                string sSeatStateKeyLocal = "";
                SeatMode eSeat = SeatMode.Mode_NoSeat;

                MeetingStat tStat = rsp.tStat;
                if(tStat != null)
                {
                    m_lSessionId = tStat.lSessionId;
                }
                // eRoomType is set before the seat loop because UpdateSeatItem, GetHatUrl and
                // IsMaster all read it.
                RoomType eRoom = (RoomType)tStat.iModeV2;
                eRoomType = eRoom;
                // The presenter counts as present only when a presenter nick is given.
                PresenterStat.bIsHas = (!string.IsNullOrEmpty(tStat.sPresenterNick));
                PresenterStat.sNick = tStat.sPresenterNick;
                PresenterStat.bSilience = ((tStat.iSilence == 1) ? true : false);
                if (PresenterStat.bSilience) PresenterStat.bIsSpeaking = false;
                PresenterStat.bFemale = (tStat.iPresenterGender == 0) ? true : false;
                PresenterStat.sAvatarUrl = tStat.sPresenterAvatarUrl;
                PresenterStat.lUid = tStat.lPresenterUid;
                // HasFansGroup changes only when badge_privilege is present. Otherwise it keeps
                // its previous value.
                if (tStat.mpContext.ContainsKey("badge_privilege"))
                {
                    int iHasFansGroup = 0;
                    int.TryParse(tStat.mpContext["badge_privilege"], out iHasFansGroup);
                    PresenterStat.HasFansGroup = iHasFansGroup == 1;
                }

                bOfficialType = tStat.iOfficialType == 1;

                //--处理原生布局信息--
                bool orignalVideoMode = bIsOpenVideo;
                bool orignalVirtualImagePK = bIsVirtualImagePK;
                // Each video flag becomes false when its key is absent. A non-numeric value makes
                // int.Parse throw, which ends the whole update in the outer catch.
                if(tStat.mpContext != null && tStat.mpContext.ContainsKey("has_video"))
                {
                    string videoStr = tStat.mpContext["has_video"];
                    bIsOpenVideo = int.Parse(videoStr) == 1;
                }
                else
                {
                    bIsOpenVideo = false;
                }

                if (tStat.mpContext != null && tStat.mpContext.ContainsKey("has_virtual_pk"))
                {
                    string videoPKStr = tStat.mpContext["has_virtual_pk"];
                    bIsVirtualImagePK = int.Parse(videoPKStr) == 1;
                }
                else
                {
                    bIsVirtualImagePK = false;
                }
                //--处理原生布局信息--

                bIsVideoMode = bIsOpenVideo || bIsVirtualImagePK;
                // The callback fires only on a change in either flag, compared with the values
                // saved before parsing, so repeated notices with the same flags do not fire it
                // again.
                if(bIsOpenVideo != orignalVideoMode || bIsVirtualImagePK != orignalVirtualImagePK)
                {
                   //有视频模式切换
                    HasVideoChangeAction?.Invoke(bIsVideoMode);
 
                }

                //发送有视频模式的布局通知。每个roomflash页都要收到
                BelvaTra.MsgBus.MsgService.PostMsg(new VelreNex.Applet.IsHasVideoNotice { bIsHasVideo = bIsVideoMode });

                // iSeatCount is the next free normal-seat row. Normal seats fill vStatItems in the
                // order they appear in the notice, not by iPos.
                int iSeatCount = 0;
                string sJYGuidIfExsit = "";

                // Nameplate changes from every seat are collected here and applied in one
                // UI-thread call after the loop.
                List<Tuple<string, StatItem>> vNamePlateUrl = new List<Tuple<string, StatItem>>();
                #region Foreach MeetingStat
                foreach (var v in rsp.vSeats)
                {
                    // Each seat adds "uid:type:pos@" to the state key. For example, uid 1001 in a
                    // normal seat at position 3 adds "1001:0:3@". The key is compared against the
                    // stored sSeatStateKey after the loop.
                    sSeatStateKeyLocal += v.lUid + ":" + v.iSeatTypeV2.ToString() + ":" + v.iPos.ToString() + "@";

                    string sGUID = "";
                    // guidpc tells which client instance owns the seat, and it is compared with
                    // m_sJYGuid below.
                    if(v.mpContext != null && v.mpContext.ContainsKey("guidpc"))
                    {
                        sGUID = v.mpContext["guidpc"];
                    }

                    if (v.iSeatTypeV2 == 0)//普通席
                    {
                        // Normal seats beyond the number of rows in vStatItems, or landing on a
                        // null row, are skipped and do not advance iSeatCount.
                        if (iSeatCount < vStatItems.Count && vStatItems.ElementAtOrDefault(iSeatCount) != null)
                        {
                            vStatItems.ElementAt(iSeatCount).eSeatType = MFSeatType.MFSeat_NORNAL; //这里主要是将变化的上次保存的类型转回普通类型，防止替换错位置
                            UpdateSeatItem(vStatItems.ElementAt(iSeatCount), v, vNamePlateUrl);
                            iSeatCount++;
                        }
                    }
                    else if (v.iSeatTypeV2 == 1)//专属席
                    {
                        // Each special seat type has a single item, so if the notice holds two
                        // seats of the same type, the later one overwrites the earlier.
                        BossStat.eSeatType = MFSeatType.MFSeat_BOSS;
                        UpdateSeatItem(BossStat, v, vNamePlateUrl);
                    }
                    else if (v.iSeatTypeV2 == 2)//接待位
                    {
                        ReceptionSeat.eSeatType = MFSeatType.MFSeat_RECEPTION;
                        UpdateSeatItem(ReceptionSeat, v, vNamePlateUrl);
                        // The reception seat's guid is kept so UpdateMyReceptionState can tell
                        // whether that seat belongs to this client.
                        sJYGuidIfExsit = sGUID;
                    }
                    else if (v.iSeatTypeV2 == 3)//守护位
                    {
                        GuardSeat.eSeatType = MFSeatType.MFSeat_GUARD;
                        UpdateSeatItem(GuardSeat, v, vNamePlateUrl);
                    }
                    else if (v.iSeatTypeV2 == 4)//高级守护位
                    {
                        HighGuardSeat.eSeatType = MFSeatType.MFSeat_HIGHGUARD;
                        UpdateSeatItem(HighGuardSeat, v, vNamePlateUrl);
                    }


                    // The user counts as in-seat only when both the uid and this client's guid
                    // match. bUserOpenMike follows any seat with the user's uid, even one held
                    // from another client.
                    if(lCurrentUid != 0 && v.lUid == lCurrentUid)
                    {
                        if(sGUID == m_sJYGuid)
                        {
                            eSeat = SeatMode.Mode_InSeat;
                        }

                        bUserOpenMike = v.iSilence == 0 && v.iMute == 0;
                    }
                }

                #region NamePlateUrl
                // NamePlateUrl is set inside Helper.InvokeOnUIAsync rather than in the loop, so
                // the new plates appear only when that UI call runs. Errors there are logged
                // separately from the outer catch.
                if (vNamePlateUrl.Count > 0)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            foreach (var it in vNamePlateUrl)
                            {
                                it.Item2.NamePlateUrl = it.Item1;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    });

                }

                #endregion

                //判断自己状态
                if (eSeat != SeatMode.Mode_InSeat && lCurrentUid != 0)
                {
                    // A user who is not seated counts as queueing when the apply list has an entry
                    // with both their uid and this client's guid.
                    if(tStat != null && tStat.vApplyList != null)
                    {
                        foreach (var v in tStat.vApplyList)
                        {
                            string sGUID = "";
                            if (v.mpContext != null && v.mpContext.ContainsKey("guidpc"))
                            {
                                sGUID = v.mpContext["guidpc"];
                            }

                            if (lCurrentUid != 0 && v.lUid == lCurrentUid && sGUID == m_sJYGuid)
                            {
                                eSeat = SeatMode.Mode_Seating;
                                break;
                            }
                        }
                    }
                }


                // The apply list is cached only for managers, reception managers or a user who is
                // queueing. Otherwise the previous cache is kept until the mode changes.
                if (bHasMgrAction || bHasReceptionMgr || eSeat == SeatMode.Mode_Seating)
                {
                    lock (applyCacheLock)
                    {
                        vApplyListCache = tStat.vApplyList;
                    }
                }

                // On a mode change, a non-manager who is not queueing has the apply window hidden
                // and the cache emptied. For example, a non-manager going from Seating to InSeat
                // loses the window and the cached list.
                if (eSeatMode != eSeat)
                {
                    if (bHasMgrAction == false && eSeat != SeatMode.Mode_Seating)
                    {
                        HideSeatApplyWindow();
                        lock (applyCacheLock)
                        {
                            vApplyListCache = new List<ApplyUser>();
                        }
                    }
                    eSeatMode = eSeat;
                }
                #endregion

                // These run after the loop because they read ReceptionSeat and BossStat as just
                // updated by UpdateSeatItem.
                UpdateMyReceptionState(ReceptionSeat, sJYGuidIfExsit);
                UpdateBossSeatState(BossStat);


                // An empty message leaves the previous toast text in place.
                if (!string.IsNullOrEmpty(rsp.sMessage))
                {
                    sToastMessage = rsp.sMessage;
                }

                // The video flags are added to the key so that toggling video also counts as a
                // layout change.
                sSeatStateKeyLocal += string.Format("{0}_{1}", bIsVideoMode, bIsVirtualImagePK);

                // The layout notice goes out only when seats, seat types, positions or video flags
                // differ from the last notice that changed the key.
                if (sSeatStateKey != sSeatStateKeyLocal)
                 {
                    sSeatStateKey = sSeatStateKeyLocal;
                    CheckNoticeAppletNativeLayoutInfo();

                 }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


        /// <summary>
        /// Builds the list of audio streams for the player process from a sync notice and passes it
        /// to _mProcessMgr. All three id fields carry the presenter uid. Seats are added when
        /// unmuted and holding a stream_name. The user's own seat on this client is added as the
        /// pusher, or has its stream removed from the meeting context when muted.
        /// </summary>
        internal void HandleMeetingAudioStream(LiveMeetingSyncNotice rsp)
        {
            try
            {
                ModulePlayerInterface.AudioStreams audioStreams = new ModulePlayerInterface.AudioStreams()
                {
                    iAppid = 66,
                    lPid = rsp.tStat.lPresenterUid,//主播ID
                    lTid = rsp.tStat.lPresenterUid,//频道ID
                    lSid = rsp.tStat.lPresenterUid,//微频道ID
                    vInfos = new List<ModulePlayerInterface.AudioStreamParam>()
                };

                //主持人
                if (PresenterStat.bSilience == false)
                {
                    //已双开视频时删除了发送主持人流的数据
                    if (eRoomType == RoomType.TYPE_ODRoom || eRoomType == RoomType.TYPE_AURoom)
                    {
                        // The presenter stream is added only when video mode is off and this
                        // client's user is not the presenter, and only when the notice carries a
                        // non-empty stream_name.
                        if (bIsVideoMode == false && m_lPid != FXService.Instance.lUid)
                        {
                            if (rsp.tStat != null && rsp.tStat.mpContext != null && rsp.tStat.mpContext.ContainsKey("stream_name"))
                            {
                                string sPresUrl = rsp.tStat.mpContext["stream_name"];
                                if (!string.IsNullOrEmpty(sPresUrl))
                                {
                                    ModulePlayerInterface.AudioStreamParam audioStreamParam = new ModulePlayerInterface.AudioStreamParam()
                                    {
                                        lUid = rsp.tStat.lPresenterUid,
                                        isPusher = false,
                                        sNick = rsp.tStat.sPresenterNick,
                                        sStreamName = sPresUrl
                                    };
                                    audioStreams.vInfos.Add(audioStreamParam);
                                }
                            }
                        }
                    }
                }

                // When the notice has no seats the method returns here, so NoticeAudioStreams is
                // not called, not even with the presenter stream.
                if (rsp.vSeats == null || rsp.vSeats.Count <= 0)
                    return;

                foreach (var pSeatStat in rsp.vSeats)
                {
                    bool bSelf = false;
                    // Empty seats (uid 0), null seats and seats without context are skipped.
                    if (pSeatStat != null && pSeatStat.lUid != 0 && pSeatStat.mpContext != null)
                    {

                        // For the user's own uid, the owning client is found from guidpc, falling
                        // back to guid. A seat with neither is skipped.
                        if (pSeatStat.lUid == lCurrentUid)
                        {
                            string sGUID = "";

                            if (pSeatStat.mpContext.ContainsKey("guidpc"))
                            {
                                sGUID = pSeatStat.mpContext["guidpc"];
                            }
                            else if (pSeatStat.mpContext.ContainsKey("guid"))
                            {
                                sGUID = pSeatStat.mpContext["guid"];
                            }

                            if (string.IsNullOrEmpty(sGUID))
                            {
                                continue;
                            }
                            else if (sGUID == m_sJYGuid)
                            {
                                // Own seat on this client while muted: the stream is not played,
                                // and its stream_name is deleted from the meeting context if
                                // present.
                                if (pSeatStat.iSilence == 1 || pSeatStat.iMute == 1)
                                {
                                    if (!pSeatStat.mpContext.ContainsKey("stream_name") || string.IsNullOrEmpty(pSeatStat.mpContext["stream_name"]))
                                    {
                                        continue;
                                    }

                                    DoRemoveSelfAutioStreamAddress(pSeatStat.mpContext["stream_name"]);
                                    continue;
                                }
                                else
                                {
                                    bSelf = true;
                                    //继续走下面逻辑
                                }

                            }
                            else
                            {
                                // The same user seated from another client is treated like any
                                // other user: it needs to be unmuted and to have a stream_name.
                                if (pSeatStat.iSilence == 1 || pSeatStat.iMute == 1)
                                {
                                    continue;
                                }
                                if (pSeatStat.mpContext.ContainsKey("stream_name"))
                                {
                                    //继续走下面逻辑
                                }
                                else
                                {
                                    continue;
                                }

                            }
                        }
                        else
                        {
                            // Other users are played only when unmuted and only when a stream_name
                            // is present.
                            if (pSeatStat.iSilence == 1 || pSeatStat.iMute == 1)
                                continue;

                            if (pSeatStat.mpContext.ContainsKey("stream_name") == false)
                                continue;
                        }
                        

                        // isPusher is true only for the user's own unmuted seat on this client.
                        // Every other entry is a stream to play.
                        ModulePlayerInterface.AudioStreamParam audioStreamParam = new ModulePlayerInterface.AudioStreamParam()
                        {
                            lUid = pSeatStat.lUid,
                            isPusher = bSelf,
                            sNick = pSeatStat.sNick,
                        };

                        if (bSelf)
                        {
                            //人声流地址
                            if (pSeatStat.mpContext.ContainsKey("stream_name"))
                            {
                                audioStreamParam.sStreamName = pSeatStat.mpContext["stream_name"];
                            }

                            //还不存在人声流的情况下，临时用分配的流名称来推
                            if (audioStreamParam.sStreamName.Length <= 0)
                            {
                                if (pSeatStat.mpContext.ContainsKey("assigned_stream_name"))
                                {
                                    audioStreamParam.sStreamName = pSeatStat.mpContext["assigned_stream_name"];
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            // This indexer cannot miss the key, because every path reaching it has
                            // already checked that stream_name exists.
                            audioStreamParam.sStreamName = pSeatStat.mpContext["stream_name"];
                        }
                        
                        audioStreams.vInfos.Add(audioStreamParam);
                    }

                }

                // The list is handed over even when it is empty, which lets the player see that no
                // streams are active. The call is skipped only when there is no process manager.
                _mProcessMgr?.NoticeAudioStreams(audioStreams);

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #region ApplyString
        /// <summary>
        /// Queue status text shown to the user. The value is stored through ViewModelBase.Set under
        /// its property name.
        /// </summary>
        public string ApplyString
        {
            get
            {
                return _applyString;
            }
            set
            {
                base.Set(nameof(ApplyString), ref _applyString, value);
            }
        }
        #endregion


        /// <summary>
        /// Fills the fixed apply rows from the apply list and counts applicants per seat type. The
        /// row work runs only when the uid and seat-type key changes. ApplyIndex is a 1-based
        /// position within each seat type; for example, types NORMAL, BOSS, NORMAL give 1, 1, 2.
        /// The one-key-disagree flags are re-evaluated on every call.
        /// </summary>
        private void HandleApplyList(in List<ApplyUser> vApply)
        {
            try
            {
                string key = "";
                foreach (var it in vApply)
                {
                    key += it.lUid.ToString() + it.iSeatType.ToString();
                }

                if (m_sApplyKey != key)
                {
                    m_sApplyKey = key;

                    //普通，嗨王
                    int iCountBoss = 0;
                    int iCountHighGuard = 0;
                    int iCountGuard = 0;
                    int iCountNormal = 0;

                    int iMyApplyIndex = 0;
                    // Only as many applicants as there are rows are shown, but iApplyListCount
                    // below still gets the full list length.
                    int iCount = Math.Min(vApply.Count, vApplyItems.Count);

                    for (int i = 0; i < vApplyItems.Count; ++i)
                    {
                        if (i < iCount)
                        {
                            vApplyItems[i].bIsHas = true;

                            vApplyItems[i].iSeatType = vApply[i].iSeatType;


                            // Nick and avatar are rewritten only when the uid in that row changes,
                            // and ApplyIndex is reset then so the switch below sets it fresh.
                            if (vApplyItems[i].lUid != vApply[i].lUid)
                            {
                                vApplyItems[i].lUid = vApply[i].lUid;
                                vApplyItems[i].sNick = vApply[i].sNick;
                                vApplyItems[i].sAvatarUrl = vApply[i].sAvatarUrl;
                                vApplyItems[i].ApplyIndex = 0; //默认为 0
                            }


                            // Seat types outside the four listed cases are not counted and keep
                            // their previous ApplyIndex, which is 0 for a newly placed user.
                            switch ((MFApplySeatType)vApplyItems[i].iSeatType)
                            {
                                case MFApplySeatType.MFApplySeat_BOSS:
                                    iCountBoss++;
                                    vApplyItems[i].ApplyIndex = iCountBoss;
                                    break;
                                case MFApplySeatType.MFApplySeat_GUARD:
                                    iCountGuard++;
                                    vApplyItems[i].ApplyIndex = iCountGuard;
                                    break;
                                case MFApplySeatType.MFApplySeat_HIGHGUARD:
                                    iCountHighGuard++;
                                    vApplyItems[i].ApplyIndex = iCountHighGuard;
                                    break;
                                case MFApplySeatType.MFApplySeat_NORNAL:
                                    iCountNormal++;
                                    vApplyItems[i].ApplyIndex = iCountNormal;
                                    break;
                            }

                            

                            if (vApplyItems[i].lUid != 0 && vApplyItems[i].lUid == FXService.Instance.lUid)
                            {
                                iMyApplyIndex = vApplyItems[i].ApplyIndex;
                            }
                            // The stay flag is set only for applicants with iSeatType 0 whose
                            // is_favor_master is 1. Every other case clears it.
                            if (vApply[i].mpContext != null && vApply[i].mpContext.ContainsKey("is_favor_master"))  //我的常守
                            {
                                //判断是因为目前是根据iSeatType判断是否常守 这个字段的问题导致那种动画问题
                                if (vApply[i].iSeatType == 0)
                                {
                                    vApplyItems[i].bMasterStayApply = int.Parse(vApply[i].mpContext["is_favor_master"]) == 1;
                                }
                                else
                                {
                                    vApplyItems[i].bMasterStayApply = false;

                                }
                            }
                            else
                            {
                                vApplyItems[i].bMasterStayApply = false;
                            }

                        }
                        else
                        {
                            vApplyItems[i].bIsHas = false;
                            vApplyItems[i].lUid = 0;
                            vApplyItems[i].iSeatType = -1;
                            vApplyItems[i].ApplyIndex = 0;
                        }
                    }


                    // When the current user is in the shown rows, their per-type position is
                    // included. For example, index 3 gives "排队中(3)"; otherwise the text has no
                    // number.
                    ApplyString = (iMyApplyIndex > 0) ? string.Format("排队中({0})", iMyApplyIndex) : "排队中...";

                    iApplyBossCount = iCountBoss;
                    iApplyHighGuardCount = iCountHighGuard;
                    iApplyGuardCount = iCountGuard;
                    iApplyNormalCount = iCountNormal;

                    iApplyListCount = vApply.Count;

                    // When a marker file exists at a fixed path, the boss and normal counts are
                    // taken from GetDebugValue instead, and -9999 keeps the computed count.
                    if (File.Exists("C:\\huyatest1111.test"))
                    {
                        int val = (int)GetDebugValue("ApplyBossCount");
                        if(val != -9999)
                        {
                            iApplyBossCount = val;
                        }

                        val = (int)GetDebugValue("ApplyNormalCount");
                        if (val != -9999)
                        {
                            iApplyNormalCount = val;
                        }
                    }
                }

                // In OD rooms the button is enabled when applicants exist for the selected seat
                // type (1 for boss, 0 for normal). In AU rooms it is enabled when any normal
                // applicants exist. In other rooms the button is hidden and its enabled state is
                // left unchanged.
                if(eRoomType == RoomType.TYPE_ODRoom)
                {
                    bOneKeyToDisAgreeVis = true;
                    if (iApplyBossCount > 0 && iCurApplySeatType == 1) //if is boss, iCurApplySeatType == 1
                    {
                        bOneKeyToDisAgreeEnable = true;
                    }
                    else if (iApplyNormalCount > 0 && iCurApplySeatType == 0)//else is normal, iCurApplySeatType == 0
                    {
                        bOneKeyToDisAgreeEnable = true;
                    }
                    else
                    {
                        bOneKeyToDisAgreeEnable = false;
                    }
                }
                else if(eRoomType == RoomType.TYPE_AURoom)
                {
                    bOneKeyToDisAgreeVis = true;
                    if (iApplyNormalCount > 0)
                    {
                        bOneKeyToDisAgreeEnable = true;
                    }
                    else
                    {
                        bOneKeyToDisAgreeEnable = false;
                    }
                }
                else
                {
                    bOneKeyToDisAgreeVis = false;
                }





            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }


        /// <summary>
        /// Handles events from the player process. Volume reports set speaking flags. A successful
        /// own push writes the stream name into the meeting context. Player init replays the audio
        /// settings, and packet loss or a stopped video re-requests live info. Events are ignored
        /// while m_lPid is 0 or less.
        /// </summary>
        private void OnRecvPlayerEvent(int iUri, List<byte> vData)
        {
            try
            {
                if (m_lPid <= 0)
                    return;

                switch (iUri)
                {
                    case (int)ModulePlayerInterface.EvtType.KPlayerIncomingAudioVolumes://人声流音量通知
                        {
                            if (vData == null)
                                return;

                            // The event payload is decoded with WupHelper.ByteToResp, and a decode
                            // that yields no volumes ends the handling.
                            ModulePlayerInterface.UsersVolume userVol = WupHelper.ByteToResp<ModulePlayerInterface.UsersVolume>(vData.ToArray());
                            if (userVol == null || userVol.vVolumes == null || userVol.vVolumes.Count <= 0)
                                return;


                            // For each reported uid, the first normal row with that uid speaks
                            // when volume is above 10 and the seat is not silent. The presenter
                            // and special seats use a threshold of 5, and only the first match in
                            // this order is updated: presenter, reception, boss, guard, high
                            // guard. For example, volume 8 leaves a normal seat quiet but lights
                            // the boss seat.
                            foreach (var v in userVol.vVolumes)
                            {
                              //嘉宾头像处的音浪
                                foreach (var item in vStatItems)
                                {
                                    if (item.lUid == v.lUid)
                                    {
                                        if (item.bSilience)
                                        {
                                            item.bIsSpeaking = false;
                                            break;
                                        }
                                        else
                                        {
                                            item.bIsSpeaking = (v.iVolume > 10) ? true : false;
                                            break;
                                        }

                                    }
                                }

                                //主播头像处"主播"两个字处的音浪
                                if (m_lPid == v.lUid)
                                {
                                    PresenterStat.bIsSpeaking = (PresenterStat.bSilience == false && v.iVolume > 5) ? true : false;
                                }
                                else if (ReceptionSeat.bIsHas && ReceptionSeat.lUid == v.lUid)
                                {
                                    ReceptionSeat.bIsSpeaking = (ReceptionSeat.bSilience == false && v.iVolume > 5) ? true : false;
                                }
                                else if (BossStat.bIsHas && BossStat.lUid == v.lUid)
                                {
                                    BossStat.bIsSpeaking = (BossStat.bSilience == false && v.iVolume > 5) ? true : false;
                                }
                                else if (GuardSeat.bIsHas && GuardSeat.lUid == v.lUid)
                                {
                                    GuardSeat.bIsSpeaking = (GuardSeat.bSilience == false && v.iVolume > 5) ? true : false;
                                }
                                else if (HighGuardSeat.bIsHas && HighGuardSeat.lUid == v.lUid)
                                {
                                    HighGuardSeat.bIsSpeaking = (HighGuardSeat.bSilience == false && v.iVolume > 5) ? true : false;
                                }
                            }
                        }
                        break;
                    case (int)ModulePlayerInterface.EvtType.KAudioPushStatus://人声推流状态通知
                        {
                            if (vData == null)
                                return;

                            ModulePlayerInterface.AudioPushStatus audioPushStatus = WupHelper.ByteToResp<ModulePlayerInterface.AudioPushStatus>(vData.ToArray());
                            if (audioPushStatus == null)
                                return;


                            // State 1 for the user's own push stores the stream name together with
                            // this client's guid in the meeting context. HandleMeetingAudioStream
                            // later reads these same keys to recognise the own seat.
                            if (audioPushStatus.lUid == lCurrentUid && audioPushStatus.iState == 1)
                            {
                                ModifyMeetingContextReq tReq = new ModifyMeetingContextReq();
                                tReq.tId = FXService.Instance.UserId(false);
                                tReq.lSessionId = m_lSessionId;
                                tReq.mpAddValue = new Dictionary<string, string>();
                                tReq.mpAddValue.Add("stream_name", audioPushStatus.sStreamName);//update value
                                tReq.mpAddValue.Add("guidpc", m_sJYGuid);
                               
                                TafReq req = new TafReq();
                                req.reqPack = WupHelper.MakeupPacket<ModifyMeetingContextReq>(tReq, "mfui", "modifyMeetingContext");
                                // The callback stops if the user has left the room (m_lPid 0 or
                                // less) and otherwise only logs a failed or empty reply; no retry
                                // is made.
                                req.OnCallRsp = delegate (TafRsp obj)
                                {
                                    try
                                    {
                                        if (m_lPid <= 0)
                                            return;

                                        //已经退房
                                        if (obj.iSuccess != 0 || obj.rspPack == null)
                                        {
                                            LogHelper.LogError(string.Format(" 更新流名称失败，回包为NULL，iRetCode={0}, iSuccess={1}", obj.retCode, obj.iSuccess));
                                            return;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogHelper.LogError(ex.Message);
                                    }
                                };

                                NetService.Instance.Req(req);
                            }

                            // Every push status is logged, whether or not it was the user's own.
                            LogHelper.LogInfo(string.Format("推流状态返回 ,lUid={0},sStreamName={1},state={2}", audioPushStatus.lUid, audioPushStatus.sStreamName, audioPushStatus.iState));
                        }
                        break;
                    case (int)ModulePlayerInterface.EvtType.PLAYER_NOTICE_INIT_SUCCESS:
                        {
                            // Once the player has started, the current volume, mic volume, echo
                            // cancellation and denoise settings are sent again.
                            NoticeVoiceVolume(iVoiceVolume);

                            NoticeMicVolume(iMikeVolume);

                            NoticeMicAEC(bAEC);

                            NoticeMicDenoise(bDenoise);
                        }
                        break;
                    // Both high packet loss and a stopped video are handled by re-requesting live
                    // info through GetLivingInfo(true).
                    case (int)ModulePlayerInterface.EvtType.PLAYER_STATUS_EVENT_PacketLossRate_Hight:
                    case (int)ModulePlayerInterface.EvtType.PLAYER_STATUS_EVENT_Video_STOP:
                        {
                            LogHelper.LogError(String.Format("player return PlayerStatusEventItem = {0}, Re-request beginLiveInfo and cdn url", iUri));
                            this.GetLivingInfo(true);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Asks the server to delete the given stream_name from the meeting context for the current
        /// session. An empty name sends nothing, and the reply callback only logs failures while
        /// the user is still in the room.
        /// </summary>
        private void DoRemoveSelfAutioStreamAddress(string sStreamName)
        {
            try
            {
                if (string.IsNullOrEmpty(sStreamName))
                {
                    return;
                }


                ModifyMeetingContextReq tReq = new ModifyMeetingContextReq();
                tReq.tId = FXService.Instance.UserId(false);
                tReq.lSessionId = m_lSessionId;
                tReq.mpDelValue = new Dictionary<string, string>();
                tReq.mpDelValue.Add("stream_name", sStreamName);

                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket<ModifyMeetingContextReq>(tReq, "mfui", "modifyMeetingContext");
                req.OnCallRsp = delegate (TafRsp obj)
                {
                    try
                    {
                        if (m_lPid <= 0)
                            return;


                        //已经退房
                        if (obj.iSuccess != 0 || obj.rspPack == null)
                        {
                            LogHelper.LogError(string.Format(" 删除流名称失败，回包为NULL，iRetCode={0}, iSuccess={1}", obj.retCode, obj.iSuccess));
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                NetService.Instance.Req(req);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        #region Cmd

        #region VioceCmd
        /// <summary>
        /// Each read returns a new command that toggles the voice volume to 0 and back, keeping the
        /// previous value in iOldVoice. For example, 60 becomes 0 with iOldVoice=60, and the next
        /// run restores 60.
        /// </summary>
        public DelegateCommand VioceCmd
        {
            get
            {
                return new DelegateCommand(o =>
                {
                    if (iVoiceVolume > 0)
                    {
                        iOldVoice = iVoiceVolume;
                        iVoiceVolume = 0;
                    }
                    else
                    {
                        iVoiceVolume = iOldVoice;
                    }

                });
            }
        }
        #endregion

        #region NoteticeVoiceVolumeCmd
        /// <summary>
        /// Forwards the volume to the player pipe, and does nothing when either the process manager
        /// or its pipe is null. The mic volume, AEC and denoise methods below follow the same
        /// pattern.
        /// </summary>
        public void NoticeVoiceVolume(int iValue)
        {
            _mProcessMgr?.m_writePipe?.NoticeAudioVolume(iValue);
        }
        #endregion

        #region NoteticeMicVolumeCmd
        public void NoticeMicVolume(int iValue)
        {
            _mProcessMgr?.m_writePipe?.NoticeMicVolume(iValue);
        }
        #endregion

        #region NoticeMicAEC
        public void NoticeMicAEC(bool bEnable)
        {
            _mProcessMgr?.m_writePipe?.NoticeAudioAECE(bEnable);
        }
        #endregion

        #region NoticeMicDenoise
        public void NoticeMicDenoise(bool bEnable)
        {
            _mProcessMgr?.m_writePipe?.NoticeAudioDenoise(bEnable);
        }
        #endregion
        #endregion
    }
}
