/*
 * Turns server notices into room UI state. Entry banners queue special entry effects,
 * dispatch-order replies drive a demand tip card, seat-invitation notices open a window or show a
 * toast, and room-type changes rebuild the layout. Entry notices store one EnterUserInfo per uid
 * in vEnterEffectUserInfo, and EnterEffectAnimationHandle plays the first queued entry on the UI
 * thread toward a seat point found through GetSeatPos and GetMicPoint. Ending or skipping an entry
 * goes through RemoveEnterEffectAnimation, which applies the seat effect, drops the entry and
 * calls EnterEffectAnimationHandle again, so the queue drains one entry at a time. Flagged seats
 * are tracked in vMicEffectInfoDic with a counter of 30 until RemoveMicEffect or
 * RemoveAllMicEffect clear them.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Wup;
using Wup.Jce;
using Zenterix.JiaoyouPage.Module;
using Zenterix.JiaoyouPage.Model;
using System.Threading;
using BelvaTra.Net;
using BelvaTra.Tools;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public partial class JiaoyouVM : ViewModelBase
    {
        #region 交友二级皮肤

        /// <summary>
        /// Handles a VIP entry-banner notice: it decodes the notice, queues the entrant's effect
        /// data when a 1002 banner is present, then triggers playback. Nickname and logo come
        /// straight from the notice. A null decode or a uid of zero or less is logged and ignored,
        /// and any exception is logged rather than rethrown.
        /// </summary>
        private void VipEnterBannerNotice(List<byte> vData)
        {
            try
            {
                VipEnterBanner rsp = WupHelper.ByteToResp<VipEnterBanner>(vData.ToArray());
                if (rsp == null)
                {
                    LogHelper.LogError("rsp == null");
                    return;
                }

                if (rsp.lUid <= 0)
                {
                    LogHelper.LogError(string.Format("rsp.lUid={0}", rsp.lUid));
                    return;
                }

                // The record is built before the banners are read but is stored only if a 1002
                // banner decodes; without one nothing is queued, yet playback is still triggered
                // for entries already waiting.
                EnterUserInfo enterUserInfo = new EnterUserInfo();
                enterUserInfo.luid = rsp.lUid;
                enterUserInfo.sNickName = rsp.sNickName;
                enterUserInfo.sLogoURL = rsp.sLogoURL;

                string logText = string.Format("rsp.lUid = {0}, rsp.sNickName={1}, rsp.sLogoURL={2}", rsp.lUid, rsp.sNickName, rsp.sLogoURL);
                if (rsp.vCommEnterBanner != null)
                {
                    foreach (CommEnterBanner it in rsp.vCommEnterBanner)
                    {
                        //1002公屏动效
                        if (it.iBannerUri == 1002)
                        {
                            ACIntimateUserInteractInfo interactInfo = new ACIntimateUserInteractInfo();
                            // If ReadJceStruct returns false for a banner's bytes, that banner is
                            // skipped and adds nothing.
                            if (WupHelper.ReadJceStruct(interactInfo, it.vData))
                            {
                                // vForEffect1 supplies the uids the entry animation aims at, and
                                // vForEffect2 the uids that get the seat effect once the entry
                                // ends.
                                enterUserInfo.vEnterToMicEffectUids = interactInfo.vForEffect1;
                                enterUserInfo.vMicEffectUids = interactInfo.vForEffect2;

                                // If the uid is already queued from an earlier notice, this new
                                // record is dropped and the earlier one is kept. Within one
                                // notice, each further 1002 banner overwrites the two lists on the
                                // same record object that was stored.
                                lock (vEnterEffectUserInfo)
                                {
                                    if (!vEnterEffectUserInfo.ContainsKey(rsp.lUid))
                                    {
                                        vEnterEffectUserInfo.Add(rsp.lUid, enterUserInfo);
                                    }
                                }
                                logText += string.Format(", interactInfo.vForEffect1.Count={0}, interactInfo.vForEffect2.Count={1}", interactInfo.vForEffect1.Count, interactInfo.vForEffect2.Count);
                            }
                        }
                    }
                }

                // The first notice after entering waits one second on a background task before
                // playing, and it proceeds only if m_lPid is positive by then. If it is not,
                // bIsFirstEnter stays true, so the next notice delays again. Each notice that
                // arrives while the flag is still true starts its own delayed task.
                if (bIsFirstEnter)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(1000);
                            if (m_lPid <= 0)
                            {
                                return;
                            }

                            bIsFirstEnter = false;
                            EnterEffectAnimationHandle();
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    });
                }
                else
                {
                    // Later notices start playback at once; EnterEffectAnimationHandle does not
                    // start a second animation while bIsPlaying is set.
                    EnterEffectAnimationHandle();
                }
                // The log line is written after playback is triggered and contains the effect list
                // sizes only when a 1002 banner decoded.
                LogHelper.LogInfo(logText);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Same flow as VipEnterBannerNotice for a multi-audio-room entry message. The difference
        /// is that nickname and avatar come from tDecorationInfo.tUserInfo and stay unset when
        /// either of those is null.
        /// </summary>
        private void MultiAudioRoomEnterMsgNotice(List<byte> vData)
        {
            try
            {
                MultiAudioRoomEnterMsg rsp = WupHelper.ByteToResp<MultiAudioRoomEnterMsg>(vData.ToArray());
                if (rsp == null)
                {
                    LogHelper.LogError("rsp == null");
                    return;
                }
                if (rsp.lUid <= 0)
                {
                    LogHelper.LogError(string.Format("rsp.lUid={0}", rsp.lUid));
                    return;
                }

                EnterUserInfo enterUserInfo = new EnterUserInfo();
                enterUserInfo.luid = rsp.lUid;

                DecorationInfoRsp tDecorationInfo = rsp.tDecorationInfo;

                string logText = string.Format("rsp.lUid = {0}", rsp.lUid);
                if (tDecorationInfo != null)
                {
                    SenderInfo tUserInfo = tDecorationInfo.tUserInfo;
                    if (tUserInfo != null)
                    {
                        enterUserInfo.sNickName = tUserInfo.sNickName;
                        enterUserInfo.sLogoURL = tUserInfo.sAvatarUrl;
                        logText += ", tUserInfo.sNickName=" + tUserInfo.sNickName + ", tUserInfo.sAvatarUrl=" + tUserInfo.sAvatarUrl;
                    }
                }

                // Banner handling matches the VIP path: only banner 1002 is decoded, and an
                // already queued uid keeps its earlier record.
                if (rsp.vCommEnterBanner != null)
                {
                    foreach (CommEnterBanner it in rsp.vCommEnterBanner)
                    {
                        //1002公屏动效
                        if (it.iBannerUri == 1002)
                        {
                            ACIntimateUserInteractInfo interactInfo = new ACIntimateUserInteractInfo();
                            if (WupHelper.ReadJceStruct(interactInfo, it.vData))
                            {
                                enterUserInfo.vEnterToMicEffectUids = interactInfo.vForEffect1;
                                enterUserInfo.vMicEffectUids = interactInfo.vForEffect2;

                                lock (vEnterEffectUserInfo)
                                {
                                    if (!vEnterEffectUserInfo.ContainsKey(rsp.lUid))
                                    {
                                        vEnterEffectUserInfo.Add(rsp.lUid, enterUserInfo);
                                    }
                                }
                                logText += string.Format(", interactInfo.vForEffect1.Count={0}, interactInfo.vForEffect2.Count={1}", interactInfo.vForEffect1.Count, interactInfo.vForEffect2.Count);
                            }
                        }
                    }
                }

                // Same one-second deferral on first entry as in VipEnterBannerNotice. Both
                // handlers share the bIsFirstEnter flag, so whichever notice arrives first takes
                // the delay.
                if (bIsFirstEnter)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(1000);
                            if (m_lPid <= 0)
                            {
                                return;
                            }

                            bIsFirstEnter = false;
                            EnterEffectAnimationHandle();
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    });
                }
                else
                {
                    EnterEffectAnimationHandle();
                }
                LogHelper.LogInfo(logText);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Starts the entry effect for the first queued entry. When the entry has target uids and
        /// nothing is playing, it resolves the first target's seat on the UI thread and starts
        /// ACIntimacyEffectCtrl's animation toward that point. When there are no targets, it
        /// removes the entry at once, which applies the seat effect and moves on. While
        /// bIsVirtualImagePK is set or the queue is empty, nothing happens and entries stay queued.
        /// </summary>
        public void EnterEffectAnimationHandle()
        {
            EnterUserInfo enterUserInfo;
            long lUid;
            try
            {
                if (bIsVirtualImagePK)
                {
                    return;
                }

                if (vEnterEffectUserInfo.Count > 0)
                {
                    // First() takes whichever entry the dictionary enumerates first.
                    enterUserInfo = vEnterEffectUserInfo.First().Value;
                    if (enterUserInfo.vEnterToMicEffectUids.Count > 0)
                    {
                        string str = string.Format("bIsPlaying={0}", bIsPlaying);
                        // If an animation is running or the effect control is not set, the entry
                        // stays queued and is picked up on a later call, for example from
                        // RemoveEnterEffectAnimation.
                        if (!bIsPlaying && ACIntimacyEffectCtrl != null)
                        {
                            //出现男女买自己身边接虚线的特效
                            lUid = enterUserInfo.vEnterToMicEffectUids[0];
                            Helper.InvokeOnUIAsync(delegate
                            {
                                try
                                {
                                    // Seat lookup and screen point are computed inside the UI
                                    // delegate because GetMicPoint reads control positions with
                                    // PointToScreen.
                                    int iSeatPos = GetSeatPos(lUid);
                                    double pEndX = 0;
                                    double pEndY = 0;
                                    if (GetMicPoint(iSeatPos, ref pEndX, ref pEndY))
                                    {
                                        // bIsPlaying blocks further starts until
                                        // PlayACIntimacyMicEffect or RemoveEnterEffectAnimation
                                        // clears it. sCurrNickName, sCurrLogoURL and
                                        // bShowEnterAnima describe the entrant for the view while
                                        // the animation plays.
                                        bIsPlaying = true;
                                        sCurrNickName = enterUserInfo.sNickName;
                                        sCurrLogoURL = enterUserInfo.sLogoURL;
                                        bShowEnterAnima = true;
                                        ACIntimacyEffectCtrl.AddACIntimacyEffectAnimation(enterUserInfo.luid, pEndX, pEndY);
                                    }
                                    else
                                    {
                                        // A target without an on-screen seat, such as seat 0 or a
                                        // seat the current room type lacks, skips the animation
                                        // and goes straight to the seat effect and the next entry.
                                        RemoveEnterEffectAnimation(enterUserInfo.luid);
                                    }
                                }
                                catch (Exception e)
                                {
                                    LogHelper.LogError(e.Message);
                                }
                            });
                        }
                    }
                    else
                    {
                        //对接虚线立刻出现光圈
                        RemoveEnterEffectAnimation(enterUserInfo.luid);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Converts a seat number from GetSeatPos into the animation's end point on screen. It
        /// writes pEndX and pEndY and returns true only when that seat exists in the current room
        /// type. Seats 1 to 8 sit on the mic items grid, 10 on the boss grid, and 11 and 12 on the
        /// two guard buttons. Any other number, including 0, returns false and leaves the outputs
        /// untouched.
        /// </summary>
        private bool GetMicPoint(int iPos, ref double pEndX, ref double pEndY)
        {
            bool pIsFound = false;
            try
            {
                // Seats 1 to 8 form two rows of four cells spaced 145 apart, plus an extra offset
                // equal to the seat number. Seat 3 gives tempX = 145*2+3 = 293, so X = left+353
                // and Y = top+60. Seat 6 gives tempX = 145*1+6 = 151 and tempY = 130, so X =
                // left+211 and Y = top+190.
                if (iPos > 0 && iPos <= 8)
                {
                    // Radio rooms have no mic grid, so seats 1 to 8 return false there.
                    if (eRoomType != RoomType.TYPE_RARoom)
                    {
                        Point pLeftTop = MaiUserControl.Instance.MaiUserItemsControl.PointToScreen(new Point(0, 0));
                        int tempX = 0;
                        int tempY = 0;
                        if (iPos > 4)
                        {
                            tempX = 145 * (iPos - 5) + iPos;
                            tempY = 130;
                        }
                        else
                        {
                            tempX = 145 * (iPos - 1) + iPos;
                        }
                        pEndX = pLeftTop.X + 60 + tempX;
                        pEndY = pLeftTop.Y + 60 + tempY;
                        pIsFound = true;
                    }
                }
                else if (iPos == 9)
                {
                    // Position 9 is the reception seat. It has a screen point in every room type
                    // except TYPE_JYRoom and TYPE_AURoom.
                    if (eRoomType != RoomType.TYPE_JYRoom && eRoomType != RoomType.TYPE_AURoom)
                    {
                        // The point is a fixed offset of 85 across and 100 down from the reception
                        // grid's top-left corner.
                        Point pLeftTop = ReceptionUserControl.Instance.receptionGrid.PointToScreen(new Point(0, 0));
                        pEndX = pLeftTop.X + 85;
                        pEndY = pLeftTop.Y + 100;
                        pIsFound = true;
                    }
                }
                else if (iPos == 10)
                {
                    // The boss seat has a point only in order rooms and jukebox rooms.
                    if (eRoomType == RoomType.TYPE_ODRoom || eRoomType == RoomType.TYPE_JKRoom)
                    {
                        Point pLeftTop = BossUserControl.Instance.bossGrid.PointToScreen(new Point(0, 0));
                        pEndX = pLeftTop.X + 85;
                        pEndY = pLeftTop.Y + 100;
                        pIsFound = true;
                    }
                }
                else if (iPos == 11)
                {
                    // Guard seats 11 and 12 exist only in radio rooms and use the buttons of the
                    // RadioRoom singleton.
                    if (eRoomType == RoomType.TYPE_RARoom)
                    {
                        Point pLeftTop = Zenterix.JiaoyouPage.Module.RARoom.RadioRoom.Instance.GuardSeatButton.PointToScreen(new Point(0, 0));
                        pEndX = pLeftTop.X + 75;
                        pEndY = pLeftTop.Y + 100;
                        pIsFound = true;
                    }
                }
                else if (iPos == 12)
                {
                    if (eRoomType == RoomType.TYPE_RARoom)
                    {
                        Point pLeftTop = Zenterix.JiaoyouPage.Module.RARoom.RadioRoom.Instance.HighGuardSeatButton.PointToScreen(new Point(0, 0));
                        pEndX = pLeftTop.X + 75;
                        pEndY = pLeftTop.Y + 100;
                        pIsFound = true;
                    }
                }
            }
            catch (Exception e)
            {
                // PointToScreen throws when a control is not attached to a presentation source.
                // Such an exception is logged here, and the method returns false if it happened
                // before pIsFound was set.
                LogHelper.LogError(e.Message);
            }
            return pIsFound;
        }

        /// <summary>
        /// Applies the seat effect for a queued entry's vMicEffectUids, then clears bIsPlaying and
        /// bShowEnterAnima so the next entry can start. The entry itself is not removed here; only
        /// RemoveEnterEffectAnimation removes entries. An unknown uid just resets the two flags.
        /// </summary>
        public void PlayACIntimacyMicEffect(long luid)
        {
            try
            {
                if (vEnterEffectUserInfo.ContainsKey(luid))
                {
                    //对接特效出现后出现光圈特效
                    EnterUserInfo enterUserInfo = vEnterEffectUserInfo[luid];
                    ACIntimacyMicEffectHandle(enterUserInfo.vMicEffectUids);
                }
                bIsPlaying = false;
                bShowEnterAnima = false;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Ends an entry: it applies the seat effect, removes the entry from the queue, resets the
        /// playing flags and calls EnterEffectAnimationHandle to start the next one. A uid of zero
        /// or less returns before anything is reset. The lock is held across the chained call and
        /// is re-entrant on the same thread, so entries without targets can be removed one after
        /// another within this single call.
        /// </summary>
        public void RemoveEnterEffectAnimation(long luid)
        {
            try
            {
                if (luid <= 0)
                {
                    return;
                }

                lock (vEnterEffectUserInfo)
                {
                    if (vEnterEffectUserInfo.ContainsKey(luid))
                    {
                        EnterUserInfo enterUserInfo = vEnterEffectUserInfo[luid];
                        ACIntimacyMicEffectHandle(enterUserInfo.vMicEffectUids);

                        vEnterEffectUserInfo.Remove(luid);
                    }
                    // The flags are reset even when the uid was not queued, so the player is still
                    // freed for the next entry.
                    bShowEnterAnima = false;
                    bIsPlaying = false;
                    EnterEffectAnimationHandle();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 对接光圈特效
        /// </summary>
        /// <param name="vUids"></param>
        private void ACIntimacyMicEffectHandle(List<long> vUids)
        {
            // Null or empty lists do nothing. Otherwise each uid is matched against every seat
            // source, and each match is flagged and registered with a fresh counter.
            try
            {
                if (vUids == null)
                {
                    return;
                }
                if (vUids.Count == 0)
                {
                    return;
                }

                // One uid can match several places. Every matching item in vStatItems is flagged,
                // and so is any of the boss, reception, guard and high guard seats. The dictionary
                // is keyed by uid, so only the first StatItem registered under that uid is stored
                // there.
                foreach (long lUid in vUids)
                {
                    foreach (StatItem it in vStatItems)
                    {
                        if (lUid == it.lUid)
                        {
                            AddStatItemToMicEffectInfoDic(it);
                            it.bACIntimacy = true;
                        }
                    }
                    if (lUid == BossStat.lUid)
                    {
                        AddStatItemToMicEffectInfoDic(BossStat);
                        BossStat.bACIntimacy = true;
                    }
                    if (lUid == ReceptionSeat.lUid)
                    {
                        AddStatItemToMicEffectInfoDic(ReceptionSeat);
                        ReceptionSeat.bACIntimacy = true;
                    }
                    if (lUid == GuardSeat.lUid)
                    {
                        AddStatItemToMicEffectInfoDic(GuardSeat);
                        GuardSeat.bACIntimacy = true;

                    }
                    if (lUid == HighGuardSeat.lUid)
                    {
                        AddStatItemToMicEffectInfoDic(HighGuardSeat);
                        HighGuardSeat.bACIntimacy = true;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Tracks a flagged seat under its uid with iTimeNum set to 30. A uid already present only
        /// has its counter reset to 30; the StatItem stored first is kept, not replaced.
        /// </summary>
        private void AddStatItemToMicEffectInfoDic(StatItem statItem)
        {
            try
            {
                lock (vMicEffectInfoDic)
                {
                    if (vMicEffectInfoDic.ContainsKey(statItem.lUid))
                    {
                        vMicEffectInfoDic[statItem.lUid].iTimeNum = 30;
                    }
                    else
                    {
                        MicEffectInfo info = new MicEffectInfo();
                        info.mStatItem = statItem;
                        info.iTimeNum = 30;
                        vMicEffectInfoDic.Add(statItem.lUid, info);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Clears bACIntimacy on every tracked seat, then empties the dictionary, under the same
        /// lock the add and remove paths use.
        /// </summary>
        private void RemoveAllMicEffect()
        {
            try
            {
                lock (vMicEffectInfoDic)
                {
                    foreach (KeyValuePair<long, MicEffectInfo> item in vMicEffectInfoDic)
                    {
                        item.Value.mStatItem.bACIntimacy = false;
                    }
                    vMicEffectInfoDic.Clear();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Stops the seat effect for one seat. The key is lMicUid when it is positive and
        /// statItem.lUid otherwise. For example, lMicUid 0 with a seat whose lUid is 42 removes key
        /// 42.
        /// </summary>
        public void RemoveMicEffect(long lMicUid, StatItem statItem)
        {
            try
            {
                if (statItem == null)
                {
                    return;
                }

                long lId = lMicUid > 0 ? lMicUid : statItem.lUid;
                lock (vMicEffectInfoDic)
                {
                    if (vMicEffectInfoDic.ContainsKey(lId))
                    {
                        // The stored StatItem and the passed one can be different objects, so both
                        // have bACIntimacy cleared. The passed seat is cleared even when no entry
                        // was found.
                        vMicEffectInfoDic[lId].mStatItem.bACIntimacy = false;
                        vMicEffectInfoDic.Remove(lId);
                    }
                    statItem.bACIntimacy = false;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 根据UID获取麦位
        /// </summary>
        /// <param name="lMicUid"></param>
        /// <returns></returns>
        private int GetSeatPos(long lMicUid)
        {
            // Returns 0 when the uid is not positive or matches no seat. Otherwise reception gives
            // 9, boss 10, guard 11 and high guard 12, and mic seats take their number from
            // sSeatPos.
            int seatPos = 0;
            try
            {
                if (lMicUid > 0)
                {
                    if (lMicUid == ReceptionSeat.lUid)
                    {
                        seatPos = 9;
                    }
                    else if (lMicUid == BossStat.lUid)
                    {
                        seatPos = 10;
                    }

                    // The guard and high guard checks still run after a reception or boss match,
                    // so a later match replaces the earlier number.
                    if (lMicUid == GuardSeat.lUid)
                    {
                        seatPos = 11;
                    }

                    if (lMicUid == HighGuardSeat.lUid)
                    {
                        seatPos = 12;
                    }
                    else
                    {
                        // Whenever the uid is not the high guard seat, this scan also runs, and a
                        // match here replaces any value set above; the last matching item wins.
                        foreach (StatItem it in vStatItems)
                        {
                            if (lMicUid == it.lUid)
                            {
                                // Only the first character of sSeatPos is parsed, so "3" and "3x"
                                // both give 3. A non-digit first character makes TryParse write 0.
                                // An empty sSeatPos throws in Substring, which is logged, and the
                                // value reached so far is returned.
                                int.TryParse(it.sSeatPos.Substring(0, 1), out seatPos);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return seatPos;
        }

        #endregion

        #region 需求单
        /// <summary>
        /// Total number of requested skill levels, which can be larger than the at most three
        /// entries listed in vSkillLevels.
        /// </summary>
        public int iSkillCount
        {
            get { return _iSkillCount; }
            set { Set("iSkillCount", ref _iSkillCount, value); }
        }

        /// <summary>
        /// When Set reports a change and the new value is true, a page-show event is reported with
        /// room_uid set to m_lPid. Hiding the tip reports nothing.
        /// </summary>
        public bool bShowDemandTips
        {
            get { return _bShowDemandTips; }
            set 
            { 
                if (Set("bShowDemandTips", ref _bShowDemandTips, value))
                {
                    if (bShowDemandTips)
                    {
                        List<Tuple<string, string>> params_ = new List<Tuple<string, string>>();
                        params_.Add(new Tuple<string, string>("room_uid", m_lPid.ToString()));
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("sys/pageshow/bossrequirement/liveroom",
                            "", params_);
                    }  
                }
            }
        }

        /// <summary>
        /// sName, sIcon, vSkillLevels, sSex, sPrice and sRemark hold the current demand card.
        /// HandleAccompanyRoomDispatchOrderNotice fills them, and ResetOrderData clears the string
        /// fields.
        /// </summary>
        public string sName
        {
            get { return _sName; }
            set { Set("sName", ref _sName, value); }
        }

        public string sIcon
        {
            get { return _sIcon; }
            set { Set("sIcon", ref _sIcon, value); }
        }

        public ObservableCollection<SkillLevel> vSkillLevels
        {
            get { return _vSkillLevels; }
            set { Set("vSkillLevels", ref _vSkillLevels, value); }
        }


        public string sSex
        {
            get { return _sSex; }
            set { Set("sSex", ref _sSex, value); }
        }


        public string sPrice
        {
            get { return _sPrice; }
            set { Set("sPrice", ref _sPrice, value); }
        }

        public string sRemark
        {
            get { return _sRemark; }
            set { Set("sRemark", ref _sRemark, value); }
        }

        /// <summary>
        /// Clears the demand card's text fields and sLastStopInviteId, so an invitation stopped
        /// earlier can be shown again. vSkillLevels, iSkillCount and bShowDemandTips keep their
        /// values. Exceptions are swallowed.
        /// </summary>
        void  ResetOrderData()
        {
            try
            {
                sIcon = "";
                sName = "";
                sRemark = "";
                sPrice = "";
                sSex = "";
                sLastStopInviteId = "";
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Requests the current dispatch-order state for presenter m_lPid, using the user id from
        /// FXService. The reply arrives in OnGetAccompanyDispatchOrderStatFinish. Any exception
        /// while building or sending is swallowed without logging.
        /// </summary>
        public void GetAccompanyDispatchOrderStat()
        {
            try
            {
                AccompanyDispatchOrderStatReq reqPack = new AccompanyDispatchOrderStatReq();
                UserId UserId = FXService.Instance.UserId();
                reqPack.tId = UserId;
                reqPack.lPresenterUid = m_lPid;
                TafReq taf = new TafReq();
                // The packet targets servant accompanyui with function
                // getAccompanyDispatchOrderStat, and OnCallRsp routes the reply to the handler
                // below.
                taf.reqPack = WupHelper.MakeupPacket(reqPack, "accompanyui", "getAccompanyDispatchOrderStat");
                taf.OnCallRsp = OnGetAccompanyDispatchOrderStatFinish;
                NetService.Instance.Req(taf);
            }
            catch (Exception ex)
            {
            }
        }  

        /// <summary>
        /// Handles the dispatch-order reply. The show flag marks a failure: a transport failure, an
        /// undecodable body or a nonzero retCode sets it, and the finally block then hides the
        /// demand tip. On success, HandleAccompanyRoomDispatchOrderNotice decides visibility
        /// itself. An exception leaves show as it was, so the tip keeps its state unless a failure
        /// had already been recorded.
        /// </summary>
        void  OnGetAccompanyDispatchOrderStatFinish(TafRsp obj)
        {
            bool show = false;
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    show = true;
                    LogHelper.LogError(string.Format("obj.iSuccess:{0}, obj.rspPack == null:{1}", obj.iSuccess, obj.rspPack == null));
                    return;
                }
                AccompanyDispatchOrderStatRsp rsp = WupHelper.PacketToResp<AccompanyDispatchOrderStatRsp>(obj.rspPack);
                if (rsp == null)
                {
                    show = true;
                    LogHelper.LogError(string.Format("rsp == null:{0}", rsp == null));
                    return;
                }
                if (obj.retCode == 0)
                {
                    HandleAccompanyRoomDispatchOrderNotice(rsp.tNotice);
                    string invitationId = "";
                    // tInvitation is checked only for the log text;
                    // HandleAccompanyRoomDispatchOrderNotice above reads it without this check.
                    if (rsp.tNotice.tInvitation != null)
                        invitationId = rsp.tNotice.tInvitation.sInvitationId;
                    LogHelper.LogInfo(string.Format("GetAccompanyDispatchOrderStat finsh, iStop:{0}, iversion:{1}, id:{2}",
                        rsp.tNotice.iStop,
                        rsp.tNotice.iVersion,
                        invitationId));
                }
                else
                {
                    show = true;
                    LogHelper.LogError(string.Format("obj.retCode != 0:{0}", obj.retCode));
                }
            }
            catch
            {

            }
            finally
            {
                // The finally block also runs on the early returns above, so each failure path
                // hides the tip.
                if (show)
                {
                    bShowDemandTips = false;
                }

                LogHelper.LogInfo(string.Format("OnGetAccompanyDispatchOrderStatFinish finally bShowDemandTips={0}", bShowDemandTips));
            }
        }

        /// <summary>
        /// Applies a dispatch-order notice to the demand card. An active order, meaning iStop 0 and
        /// iVersion above 0, fills the card and shows it, unless its invitation id equals the last
        /// stopped one. Any other notice hides the card and records its invitation id as stopped.
        /// Exceptions, such as from a null tInvitation, are swallowed and leave any fields set so
        /// far in place.
        /// </summary>
        void HandleAccompanyRoomDispatchOrderNotice(AccompanyRoomDispatchOrderNotice pack)
        {
            try
            {
                if (pack.iStop == 0 && pack.iVersion > 0)
                {
                    // An invitation already recorded as stopped is ignored until ResetOrderData
                    // clears sLastStopInviteId; the card stays as it is.
                    if (!string.IsNullOrEmpty(sLastStopInviteId) && pack.tInvitation.sInvitationId == sLastStopInviteId)
                    {
                        return;
                    }
                    // The skill profile supplies only the icon; the name and all other fields come
                    // from the invitation's requirement.
                    AccompanySkillProfile skill = pack.tSkill;
                    sIcon = skill.sIcon;
                    AccompanyOrderRequirement requirement = pack.tInvitation.tRequirement;
                    ObservableCollection<SkillLevel> vSkillLevel = new ObservableCollection<SkillLevel>();
                    // iSkillCount is the full count, while at most three levels are listed. With
                    // five levels, iSkillCount is 5 and vSkillLevels holds indices 0 to 2.
                    iSkillCount = requirement.vSkillLevel.Count;
                    for (int i = 0; i < requirement.vSkillLevel.Count; ++i)
                    {
                        if (i > 2)
                            break;
                        vSkillLevel.Add(new SkillLevel()
                        {
                            sText = requirement.vSkillLevel[i]
                        });
                    }
                    vSkillLevels = vSkillLevel;
                    sName = requirement.sSkillName;
                    // Gender values 0, 1 and 2 each map to a fixed label. Any other value leaves
                    // sSex from the previous card.
                    int gender = requirement.iGender;
                    if (gender == 0)
                    {
                        sSex = "女";
                    }
                    else if (1 == gender)
                    {
                        sSex = "男";
                    }
                    else if (2 == gender)
                    {
                        sSex = "不限";
                    }
                    // Both prices are divided by 100 with integer division, so iMaxPrice 1999
                    // gives 19. Both zero shows the no-limit label, a zero maximum alone shows the
                    // minimum-and-above text, and anything else shows a min-max range. For
                    // example, min 0 with max 50 shows 0-50.
                    int maxPrice = requirement.iMaxPrice / 100;
                    int minPrice = requirement.iMinPrice / 100;
                    if (maxPrice == 0 && minPrice == 0)
                    {
                        sPrice = "无限制";
                    }
                    else if (maxPrice == 0)
                    {
                        sPrice = string.Format("{0}币以上", minPrice);
                    }
                    else
                    {
                        sPrice = string.Format("{0}-{1}币", minPrice, maxPrice);
                    }
                    sRemark = requirement.sRemark;
                    // The card is shown last, after all fields are set, so the page-show report
                    // from bShowDemandTips fires with the card already filled.
                    bShowDemandTips = true;
                }
                else
                {
                    bShowDemandTips = false;
                    // Recorded so that a later active notice with this invitation id is ignored.
                    sLastStopInviteId = pack.tInvitation.sInvitationId;
                }
                LogHelper.LogInfo(string.Format("HandleAccompanyRoomDispatchOrderNotice bShowDemandTips={0}", bShowDemandTips));
            }
            catch
            {

            }
        }

        #endregion

        #region 座位模式
        /// <summary>
        /// Shows a seat invitation. It copies the decoded notice into the shared
        /// offerSeatInvitationNotice object and opens InviteWindow with it on the UI thread. An
        /// empty title is replaced with a default label. The same object is reused for each notice,
        /// so the window receives the instance that any later notice also writes into.
        /// </summary>
        private void GetOfferSeatInvitationNotice(List<byte> vData)
        {
            try
            {
                ZENTERIX.OfferSeatInvitationNotice rsp = WupHelper.ByteToResp<ZENTERIX.OfferSeatInvitationNotice>(vData.ToArray());
                if (rsp == null)
                {
                    LogHelper.LogError("rsp == null");
                    return;
                }
                offerSeatInvitationNotice.lPid = rsp.lPid;
                offerSeatInvitationNotice.lInvitationUid = rsp.lInvitationUid;
                offerSeatInvitationNotice.sInvitationId = rsp.sInvitationId;
                offerSeatInvitationNotice.sNotice = rsp.sNotice;
                offerSeatInvitationNotice.lSenderUid = rsp.lSenderUid;

                offerSeatInvitationNotice.lExposeTime = rsp.lExposeTime;
                offerSeatInvitationNotice.sTitle = rsp.sTitle;
                if (string.IsNullOrEmpty(offerSeatInvitationNotice.sTitle))
                {
                    offerSeatInvitationNotice.sTitle = "限时邀请";
                }

                offerSeatInvitationNotice.sBackgroundUrl = rsp.sBackgroundUrl;

                LogHelper.LogInfo(string.Format("lPid={0}, lInvitationUid={1}, sInvitationId={2}, sNotice={3}, lSenderUid={4}, lExposeTime={5}",
                    rsp.lPid,
                    rsp.lInvitationUid,
                    rsp.sInvitationId,
                    rsp.sNotice,
                    rsp.lSenderUid,
                    rsp.lExposeTime
                    ));
                Helper.InvokeOnUIAsync(delegate
                {
                    InviteWindow.Instance.ShowWindow(offerSeatInvitationNotice);
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        /// <summary>
        /// Copies a seat-invitation rejection into _rejectSeatInvitationNotice and shows its
        /// sNotice as a toast on the UI thread. sToastMessage is read from the shared object when
        /// the delegate runs, not when the notice arrived.
        /// </summary>
        private void GetRejectSeatInvitationNotice(List<byte> vData)
        {
            try
            {
                RejectSeatInvitationNotice rsp = WupHelper.ByteToResp<RejectSeatInvitationNotice>(vData.ToArray());
                if (rsp == null)
                {
                    LogHelper.LogError("rsp == null");
                    return;
                }
                _rejectSeatInvitationNotice.lPid = rsp.lPid;
                _rejectSeatInvitationNotice.lInvitationUid = rsp.lInvitationUid;
                _rejectSeatInvitationNotice.sInvitationId = rsp.sInvitationId;
                _rejectSeatInvitationNotice.sNotice = rsp.sNotice;
                _rejectSeatInvitationNotice.lSenderUid = rsp.lSenderUid;
                LogHelper.LogInfo(string.Format("lPid={0}, lInvitationUid={1}, sInvitationId={2}, sNotice={3}, lSenderUid={4}",
                    rsp.lPid,
                    rsp.lInvitationUid,
                    rsp.sInvitationId,
                    rsp.sNotice,
                    rsp.lSenderUid
                    ));
                Helper.InvokeOnUIAsync(delegate
                {
                    sToastMessage = _rejectSeatInvitationNotice.sNotice;
                }
                );
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Setting the mode drives the two heartbeat timers. No seat stops both, seating runs only
        /// the apply timer, and in seat runs only the seat timer. The timers are adjusted on every
        /// assignment, even when the value does not change, and any mode other than in seat also
        /// calls ResetOrderParingVm. A mode matching none of the three leaves the timers alone.
        /// Exceptions are swallowed.
        /// </summary>
        public SeatMode eSeatMode
        {
            get { return _eSeatMode; }
            set
            {
                Set("eSeatMode", ref _eSeatMode, value);
                try
                {
                    if (_eSeatMode == SeatMode.Mode_NoSeat)
                    {
                        if (m_applyHeartTimer.Enabled)
                        {
                            m_applyHeartTimer.Stop();
                        }
                        if (m_seatHeartTimer.Enabled)
                        {
                            m_seatHeartTimer.Stop();
                        }
                    }
                    else if (_eSeatMode == SeatMode.Mode_Seating)
                    {
                        if (!m_applyHeartTimer.Enabled)
                        {
                            m_applyHeartTimer.Start();
                        }
                        if (m_seatHeartTimer.Enabled)
                        {
                            m_seatHeartTimer.Stop();
                        }
                    }
                    else if (_eSeatMode == SeatMode.Mode_InSeat)
                    {
                        if (m_applyHeartTimer.Enabled)
                        {
                            m_applyHeartTimer.Stop();
                        }
                        if (!m_seatHeartTimer.Enabled)
                        {
                            m_seatHeartTimer.Start();
                        }
                    }
                    if (_eSeatMode != SeatMode.Mode_InSeat)
                    {
                        ResetOrderParingVm();
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region 房间类型

        /// <summary>
        /// Setting the room type rebuilds the layout. On a change it may request jukebox seat
        /// privileges. Then, on the UI thread, it creates the matching room view once, adds it to
        /// JYMainView, and moves the shared singleton controls into that view's containers. The
        /// branch for the type runs on every assignment, so reassigning the same type moves the
        /// controls again.
        /// </summary>
        public RoomType eRoomType
        {
            get { return _eRoomType; }
            set
            {
                bool bStatRobotChange = false;

                // The change is detected before Set stores the value, so
                // ReqJukeBoxApplySeatPrivilege runs while eRoomType still reads the previous type.
                if (_eRoomType != value)
                {
                    bStatRobotChange = true;

                    if (value == RoomType.TYPE_JKRoom || value == RoomType.TYPE_RARoom)
                    {
                        ReqJukeBoxApplySeatPrivilege();
                    }
                }

                Set("eRoomType", ref _eRoomType, value);
                // Only the first assignment runs this step. For any type other than JY and AU
                // rooms, it moves the presenter control into tempVideoWndContainer, because only
                // the JY and AU branches below give the presenter a container.
                if (!bCheckRoomType)
                {
                    bCheckRoomType = true;
                    if (_eRoomType != RoomType.TYPE_JYRoom && _eRoomType != RoomType.TYPE_AURoom)
                    {
                        Helper.InvokeOnUIAsync(delegate
                        {
                            try
                            {
                                PresenterUserControl.Instance.SetContainer(JYMainView.Instance.tempVideoWndContainer);
                            }
                            catch
                            {
                            }
                        });
                    }
                }

                if (_eRoomType == RoomType.TYPE_JYRoom)
                {
                    Helper.InvokeOnUIAsync(delegate
                    {
                        try
                        {
                            // Each room view is created on first use and kept in its field; later
                            // assignments reuse it.
                            if (m_jyRoom == null)
                            {
                                m_jyRoom = new Zenterix.JiaoyouPage.Module.JYRoom.JiaoyouRoom();
                                JYMainView.Instance.jyroomContainer.Children.Add(m_jyRoom);
                            }

                            if (m_jyRoom != null)
                            {
                                PresenterUserControl.Instance.SetContainer(m_jyRoom.presenterContainer);
                                MaiUserControl.Instance.SetContainer(m_jyRoom.maiContainer);
                                ToolUserControl.Instance.SetContainer(m_jyRoom.toolContainer);
                                PKUserControl.Instance.SetContainer(this.m_jyRoom.pkContainer);
                            }
                        }
                        catch
                        {
                        }
                    });
                }
                else if (_eRoomType == RoomType.TYPE_JKRoom)
                {
                    Helper.InvokeOnUIAsync(delegate
                    {
                        try
                        {
                            if (m_jkRoom == null)
                            {
                                m_jkRoom = new Zenterix.JiaoyouPage.Module.JKRoom.JukeboxRoom();
                                JYMainView.Instance.jkroomContainer.Children.Add(m_jkRoom);
                            }

                            if (m_jkRoom != null)
                            {
                                MaiUserControl.Instance.SetContainer(m_jkRoom.maiContainer);
                                BossUserControl.Instance.SetContainer(m_jkRoom.bossContainer);
                                ReceptionUserControl.Instance.SetContainer(m_jkRoom.receptionContainer);
                                ToolUserControl.Instance.SetContainer(m_jkRoom.toolContainer);
                            }
                        }
                        catch
                        {
                        }
                    });
                }
                else if (_eRoomType == RoomType.TYPE_RARoom)
                {
                    Helper.InvokeOnUIAsync(delegate
                    {
                        try
                        {
                            if (m_raRoom == null)
                            {
                                // The radio room view is the RadioRoom singleton rather than a new
                                // instance; GetMicPoint reads the guard buttons from this same
                                // instance.
                                m_raRoom = Zenterix.JiaoyouPage.Module.RARoom.RadioRoom.Instance;
                                JYMainView.Instance.raroomContainer.Children.Add(m_raRoom);
                            }

                            if (m_raRoom != null)
                            {
                                ReceptionUserControl.Instance.SetContainer(m_raRoom.receptionContainer);
                                ToolUserControl.Instance.SetContainer(m_raRoom.toolContainer);
                            }
                        }
                        catch
                        {
                        }
                    });
                }
                else if (_eRoomType == RoomType.TYPE_ODRoom)
                {
                    Helper.InvokeOnUIAsync(delegate
                    {
                        try
                        {
                            if (m_odRoom == null)
                            {
                                m_odRoom = new Zenterix.JiaoyouPage.Module.ODRoom.OrderRoom();
                                JYMainView.Instance.odroomContainer.Children.Add(m_odRoom);
                            }

                            if (m_odRoom != null)
                            {
                                ReceptionUserControl.Instance.SetContainer(m_odRoom.receptionContainer);
                                BossUserControl.Instance.SetContainer(m_odRoom.bossContainer);
                                MaiUserControl.Instance.SetContainer(m_odRoom.maiContainer);
                                ToolUserControl.Instance.SetContainer(m_odRoom.toolContainer);
                            }
                        }
                        catch
                        {
                        }
                    });
                }
                else if (_eRoomType == RoomType.TYPE_AURoom)
                {
                    Helper.InvokeOnUIAsync(delegate
                    {
                        try
                        {
                            if (m_auRoom == null)
                            {
                                m_auRoom = new Zenterix.JiaoyouPage.Module.AURoom.AuctionRoom();
                                JYMainView.Instance.auroomContainer.Children.Add(m_auRoom);
                            }

                            if (m_auRoom != null)
                            {
                                PresenterUserControl.Instance.SetContainer(m_auRoom.presenterContainer);
                                MaiUserControl.Instance.SetContainer(m_auRoom.maiContainer);
                                MaiUserControl.Instance.SetContainer(m_auRoom.maiContainer);
                                ToolUserControl.Instance.SetContainer(m_auRoom.toolContainer);
                            }
                        }
                        catch
                        {
                        }
                    });
                }

                // On a type change, if bRegAppletNativeLayoutChange is set, the layout notice is
                // scheduled through DelayTaskHelp with a delay of 1000. By then the container
                // moves above have already been queued.
                if (bStatRobotChange) {
                    if (bRegAppletNativeLayoutChange) {
                        DelayTaskHelp.Instance.AddTask(1000, (data) =>
                        {
                            NoticeAppletNativeLayoutInfoOnUIAsync();
                        }, null);
                    }
                }
                // Switching into an order room also requests test-voice support for presenter
                // m_lPid.
                if (bStatRobotChange && value == RoomType.TYPE_ODRoom) {
                    ReqSupportTestVoice(m_lPid);
                }
            }
        }
        #endregion
    }

}
