/*
 * Holds part of the room home page view model: a lazily created shared instance, timers that drive
 * stage and seat frame animations and the PK countdown, and the handling of presenter sync
 * notices. A sync notice passes version, pause and throttle checks. It is then applied on the UI
 * thread to the room type, the presenter fields and the seat objects. After that the seat
 * highlight, video playback and audio streams are refreshed from getSeatUserInfo. The constructor
 * must create bossFrameAnimTimer before anything sets iJiaoyouRoomType, because that property's
 * setter enables or disables the timer.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Zenterix.JiaoYouRoom.Model;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Input;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using MsgBus;
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Windows;
using Wup;
using System.Collections.ObjectModel;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdJiaoYou;
using Wup.Jce;
using RalsaVel;
using Zenterix.JiaoYouRoom.VideoStream;
using Zenterix.MessageBus.CmdFans;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideo;
using System.Timers;
using CmdLog = Zenterix.MessageBus.CmdLog;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        #region ----DEFINE----

        public const uint MAX_SEAT_COUNT = 8;

        #endregion

        public static HomePageVM Instance()
        {
            // The first call creates the instance through the null-coalescing assignment, and
            // every later call returns that same object.
            return _instance ?? (_instance = new HomePageVM());
        }

        #region ----主页面分区播放，以及内部相关子页面可能会使用到的静态成员----

        /// <summary>
        /// 房间是否是加密房间
        /// </summary>
        private bool _bIsSecretRoom = false;

        #endregion



        /// <summary>
        /// This is a System.Timers.Timer, so Elapsed runs on a thread-pool thread. It is created in
        /// the constructor with a 35 ms interval. Only the iJiaoyouRoomType setter turns it on or
        /// off.
        /// </summary>
        public Timer bossFrameAnimTimer;



















        public WatchVM.JIAOYOU_ROOM_TYPE iJiaoyouRoomType
        {
            get { return _iJiaoyouRoomType; }
            set
            {
                Set("iJiaoyouRoomType", ref _iJiaoyouRoomType, value);
                // Order, radio and jukebox rooms run the frame animation, and every other type
                // stops it. For example, switching to Play_Together_Auction disables the timer.
                // The timer is toggled on every assignment, even when Set finds the value
                // unchanged, because Set's result is not checked.
                if ( value == WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Order || value  == WatchVM.JIAOYOU_ROOM_TYPE.Radio_Room||value == WatchVM.JIAOYOU_ROOM_TYPE.Jukebox_Room)
                {
                    bossFrameAnimTimer.Enabled = true;
                }
                else
                {
                    bossFrameAnimTimer.Enabled = false;
                }
            }
        }






        /// <summary>
        /// 2016.08.24增加,主播是否有视频
        /// </summary>
        private bool _bHasVideo = false;

        //舞台
        public int iImgBossFrameAnimIndex
        {
            // Written from the animation timer thread. Set raises the property-changed
            // notification that the bound frame image uses to pick its frame.
            get
            {
                return _iImgBossFrameAnimIndex;
            }
            set
            {
                Set("iImgBossFrameAnimIndex", ref _iImgBossFrameAnimIndex, value);
            }

        }
        //框
        public int iImgBossSofaAnimIndex
        {
            get
            {
                return _iImgBossSofaAnimIndex;
            }
            set
            {
                Set("iImgBossSofaAnimIndex", ref _iImgBossSofaAnimIndex, value);
            }
        }



        /// <summary>
        /// 框的动图数量
        /// </summary>
        private int ibossFrameAnimImgCount = 61;
        /// <summary>
        /// Together with ibossFrameAnimImgCount, this is the modulus that makes the sofa and frame
        /// indices wrap in BossFrameAnimTimer_Elapsed.
        /// </summary>
        private int ibossSofaAnimImgCount = 45;



        private int _iImgBossFrameAnimIndex = 0;
        private int _iImgBossSofaAnimIndex = 0;
        /// <summary>
        /// 主播是否在说话
        /// </summary>
        private bool _bPresentSpeaking = false;







        /// <summary>
        /// 接待位
        /// </summary>
        private MeetingSeatInfo _receptionSeat = new MeetingSeatInfo();

        /// <summary>
        /// 舞台座位
        /// </summary>
        private MeetingSeatInfo _bossSeat = new MeetingSeatInfo();

        /// <summary>
        /// 守护位
        /// </summary>
        private MeetingSeatInfo _guardSeat = new MeetingSeatInfo();

        /// <summary>
        /// 高级守护位
        /// </summary>
        private MeetingSeatInfo _highGuardSeat = new MeetingSeatInfo();

        public HomePageVM()
        {
            // An exception in any step below is swallowed. The steps after it are then skipped,
            // and the object is left partly initialised.
            try
            {
                // Five timers are created here but none is started. Speaking and PK-start
                // animations tick every 52 ms, the boss frame animation every 35 ms, and the PK
                // countdown and result display every 500 ms. The countdown ticks twice per second,
                // so its seconds text never lags by more than half a second.
                speakingAnimTimer = new System.Timers.Timer();
                speakingAnimTimer.Interval = 52;
                speakingAnimTimer.Elapsed += SpeakingAnimTimer_Elapsed;
                bossFrameAnimTimer = new System.Timers.Timer();
                bossFrameAnimTimer.Interval = 35;
                bossFrameAnimTimer.Elapsed += BossFrameAnimTimer_Elapsed;
                pkStartAnimTimer = new System.Timers.Timer();
                pkStartAnimTimer.Interval = 52;
                pkStartAnimTimer.Elapsed += PKStartAnimTimer_Elapsed;
                pkingCountdownTimer = new System.Timers.Timer();
                pkingCountdownTimer.Interval = 500;
                pkingCountdownTimer.Elapsed += PKingCountdownTimer_Elapsed;
                pkShowResultTimer = new System.Timers.Timer();
                pkShowResultTimer.Interval = 500;
                pkShowResultTimer.Elapsed += PKShowResultTimer_Elapsed;

                RegistAction();
                _initAudioModuleAction();
                ResetMeetingSeatList();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 重置麦位项数据
        /// </summary>
        /// <param name="item"></param>
        private void _resetSeatItem(MeetingSeatInfo item, MFSeatType type)
        {
            // Returns a seat object to its empty state: no user, placeholder avatar, unlocked, mic
            // closed, not highlighted, uid 0, and empty stream and seat URLs.
            item.sName = "";
            item.sAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
            item.bIsFemale = false;
            item.bHasUser = false;
            item.bIsLock = false;
            item.bIsOpenMike = false;
            item.bSilience = false;
            item.bHighLight = false;
            item.bSubcribe = false;
            item.bMaster = false;
            item.MasterProfile = null;
            item.bShowSubcribeLayout = false;
            item.sCharm = "";
            item.iNobleLevel = 0;
            item.iAttrType = 0;
            item.bIsSpeaking = false;
            item.BtnCursor = Cursors.Hand;
            item.ItemMargin = new Thickness(18, 0, 18, 2);
            item.lUid = 0;
            item.sDeviceId = "";
            item.sStreamUrl = "";
            item.sSeatUrl = "";
            // iSeatType is assigned before SetDefaultData, which receives the same type. The
            // seat's current iShowPos is passed for both position arguments, so the display
            // position survives the reset.
            item.iSeatType = type;
            item.SetDefaultData(item.iShowPos, item.iShowPos,type);
            item.bOnListVisable = true;
        }


        private void BossFrameAnimTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e1)
        {
            try
            {
                // The pre-increment itself goes through the setter, and the modulo result is then
                // assigned again, so each tick raises two change notifications. For example, with
                // the frame index at 60, the property is briefly set to 61 and then to 61 % 61 =
                // 0.
                iImgBossFrameAnimIndex = (++iImgBossFrameAnimIndex) % ibossFrameAnimImgCount;
                iImgBossSofaAnimIndex = (++iImgBossSofaAnimIndex) % ibossSofaAnimImgCount;
            }
            catch (Exception e)
            {
                // Failures are reported both as a log command on the message bus and on the
                // console; the timer keeps running.
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// 获取麦位上的用户资料
        /// </summary>
        /// <returns></returns>
        public List<MeetingSeatInfo> getSeatUserInfo()
        {
            // A new list is built on each call. Callers such as UpdateMeetingSeatHighLightState
            // rely on its order: reception, boss, high guard, guard, then the ordinary seats.
            List<MeetingSeatInfo> vSeatUSerInfos = new List<MeetingSeatInfo>();

            // A special seat is listed only when it exists, has a nonzero uid and is marked
            // occupied. An empty special seat therefore never reaches the highlight or
            // audio-stream logic.
            if (ReceptionSeat != null && ReceptionSeat.lUid != 0 && ReceptionSeat.bHasUser)
            {
                vSeatUSerInfos.Add(ReceptionSeat);
            }

            if (BossSeat != null && BossSeat.lUid != 0 && BossSeat.bHasUser)
            {
                vSeatUSerInfos.Add(BossSeat);
            }

            if (HighGuardSeat != null && HighGuardSeat.lUid != 0 && HighGuardSeat.bHasUser)
            {
                vSeatUSerInfos.Add(HighGuardSeat);
            }

            if (GuardSeat != null && GuardSeat.lUid != 0 && GuardSeat.bHasUser)
            {
                vSeatUSerInfos.Add(GuardSeat);
            }

            // Ordinary seats are added with no occupancy check, so empty ones are included too.
            foreach (MeetingSeatInfo item in vMeetSeats)//小队成员集合
            {
                vSeatUSerInfos.Add(item);
            }
            return vSeatUSerInfos;
        }
        #region ----交友直播间的API----





        /// <summary>
        /// 更新音量设置
        /// </summary>
        private void UpdateAudioSetting()
        {
            try
            {
                // Only the voice volume from settingInfo varies here; the other arguments are
                // fixed zeros and falses for the jiaoyou module. Failures are swallowed.
                MediaInterface.setPlayConfigParam(settingInfo.iVoiceVolume, 0, false, false, false, false, 0, ModuleType.MODULE_TYPE_JIAOYOU);
            }
            catch
            {
            }

        }
        /// <summary>
        /// 更新视频设置
        /// </summary>
        private void UpdateVideoSetting()
        {
            try
            {
                // Despite the method name, only the voice volume is pushed, through setVolume for
                // the same module.
                MediaInterface.setVolume(settingInfo.iVoiceVolume, ModuleType.MODULE_TYPE_JIAOYOU);

            }
            catch
            {
            }
        }


 
        /// <summary>
        /// 处理主播房间状态同步信息
        /// </summary>
        /// <param name="syncNotice"></param>
        private void HandleMeetingSyncNotice(LiveMeetingSyncNotice syncNotice, bool bCanThrow)
        {
            try
            {
                // A notice is applied only while a room is active and not paused, only for the
                // current presenter, and only when its version is strictly above the last applied
                // one. The initial -1, which ResetData sets again, lets a first notice with
                // version 0 through.
                if (!(lPid > 0 && syncNotice.tStat != null && lPid == syncNotice.tStat.lPresenterUid && !bIsPause && syncNotice.iVersion > _iLastSyncNoticeVersion))
                {
                    return;
                }
                // When bCanThrow is true, a notice that arrives within 2 seconds of the last
                // handled one is dropped. For example, with the last notice handled at t=0 s, one
                // at t=1.5 s is discarded. Its version is not recorded, so a later notice with the
                // same version can still pass.
                if (bCanThrow)
                {
                    if ((DateTime.Now - dtLastHandleMeetingNoticeTime).TotalSeconds < 2)
                    {
                        return;
                    }
                }
                // The timestamp is taken before dispatching, while the version is recorded only
                // inside the UI callback. Two notices that pass the checks before the callback
                // runs can therefore both be applied.
                dtLastHandleMeetingNoticeTime = DateTime.Now;
                // Everything below runs on the UI thread: synchronously if already there,
                // otherwise queued. lock(this) serialises it with any other code that locks this
                // instance.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    lock (this)
                    {
                        // Gender 0 is treated as female, and any other value as male.
                        bPresentIsFemale = syncNotice.tStat.iPresenterGender == 0 ? true : false;
                    _iLastSyncNoticeVersion = syncNotice.iVersion;
                        //20160618 房间类型可能会变化，在这里更新一下房间类型
                        switch (syncNotice.tStat.iModeV2)//yy中对下麦上麦的排序，和服务器的排序不同，yy：0为抢麦--1为排麦；服务器 1为排麦--2为抢麦
                        {
                            // Assigning iJiaoyouRoomType also starts or stops the frame animation
                            // timer through its setter. Any unlisted mode, including 0, falls back
                            // to Jiaoyou_Room.
                            case 1:
                                iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Order;
                                break;
                            case 2:
                                iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Auction;
                                break;
                            case 3://点唱房间
                                iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.Jukebox_Room;
                                break;
                            case 4://电台模式
                                iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.Radio_Room;
                                break;
                            default:
                                iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                                break;
                        }
                        //END

                        if (syncNotice.tStat.sPresenterAvatarUrl.Length > 0)
                        {
                            if (sPresenterAvatar != syncNotice.tStat.sPresenterAvatarUrl)
                            {
                                sPresenterAvatar = syncNotice.tStat.sPresenterAvatarUrl;//20160621修改这块代码，否则进不去模特房和歌房
                            }
                        }
                        else
                        {
                            sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                        }

                        sPresenterNick = syncNotice.tStat.sPresenterNick;
                        // Only iSilence == 1 means the presenter's mic is closed. Closing the mic
                        // also clears the speaking flag, so the speaking animation state cannot
                        // stay on.
                        bPresenterOpenMike = syncNotice.tStat.iSilence != 1;
                        if (bPresenterOpenMike == false)
                        {
                            bPresentSpeaking = false;
                        }
                        if (syncNotice.tStat.mpContext != null)
                        {
                            if (syncNotice.tStat.mpContext.ContainsKey("stream_name"))
                                sPresenterStreamUrl = syncNotice.tStat.mpContext["stream_name"];
                        }

                        // In auction mode, every applicant's and seat's type is forced to 0. The
                        // mapping loop below then places every seat into vMeetSeats and none into
                        // the boss, reception or guard seats.
                        if (iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Auction)//如果是抢麦模式
                        {
                            if (syncNotice.tStat.vApplyList != null)
                            {
                                foreach (ApplyUser au in syncNotice.tStat.vApplyList)
                                {
                                    au.iSeatType = 0;
                                }
                            }
                            foreach (MeetingSeat ms in syncNotice.vSeats)
                            {
                                ms.iSeatTypeV2 = 0;
                            }

                        }


                        // has_video counts as true only when it parses to 1. When the key is
                        // absent, video is treated as off.
                        bool newHasVideo = false;
                        if (syncNotice != null && syncNotice.tStat != null && syncNotice.tStat.mpContext != null && syncNotice.tStat.mpContext.ContainsKey("has_video"))
                        {
                            newHasVideo = Int32.Parse(syncNotice.tStat.mpContext["has_video"]) == 1;
                        }


                        // Seat types 1 to 4 go to the boss, reception, guard and high-guard seats.
                        // All other seats fill vMeetSeats in notice order, with j counting how
                        // many ordinary seats are used.
                        int j = 0;
                        MeetingSeatInfo ms1 = null;
                        for (int i = 0; i < syncNotice.vSeats.Count; i++)
                        {
                            if (syncNotice.vSeats[i].iSeatTypeV2 == 1)
                            {
                                ms1 = this.BossSeat;
                            }
                            else if (syncNotice.vSeats[i].iSeatTypeV2 == 2)
                            {
                                ms1 = this.ReceptionSeat;
                            }
                            else if (syncNotice.vSeats[i].iSeatTypeV2 == 3)
                            {
                                ms1 = GuardSeat;
                            }
                            else if (syncNotice.vSeats[i].iSeatTypeV2 == 4)
                            {
                                ms1 = HighGuardSeat;
                            }
                            else
                            {

                                if (j < this.vMeetSeats.Count)
                                {
                                    ms1 = vMeetSeats[j++];/// 每次换位置时需要清空上次数据
                                }
                            }
                            _updateSeatInfo(ms1, syncNotice.vSeats[i]);
                        }
                        // Assigned only on change, so bound views are not notified when the video
                        // state is the same.
                        if (newHasVideo != bHasVideo)
                        {
                            bHasVideo = newHasVideo;
                        }
                        try
                        {
                            // The highlight is recomputed after every seat has been updated,
                            // because it depends on the final occupancy and lock state. This inner
                            // try keeps a media failure from undoing the seat changes already
                            // applied above.
                            UpdateMeetingSeatHighLightState();
                            if (newHasVideo == false)
                            {
                                PlayVideoFun.stopVideo(ModuleType.MODULE_TYPE_JIAOYOU);
                            }
                            else
                            {
                                // The video window handle is refreshed before play, so playback
                                // targets the current window. The bit rate comes from the stored
                                // living-info response.
                                MediaInterface.updateWnd(_iVideoWndHandle, ModuleType.MODULE_TYPE_JIAOYOU);
                                PlayVideoFun.play(_livingInfoRsp.tNotice, _livingInfoRsp.tStreamSettingNotice.iBitRate, syncNotice, ModuleType.MODULE_TYPE_JIAOYOU);
                            }
                            // Audio streams are rebuilt from the freshly updated seat list, so
                            // they follow the current occupants.
                            List<MeetingSeatInfo> vMettingSeats = getSeatUserInfo();
                            UpdateAudioStream(vMettingSeats);//20160815修改了获取麦位信息,bug1.1x-- 越狱模式切换成交友模式的时候还是听越狱那边的音

                        }
                        catch (Exception e)
                        {
                            CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }
                });
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 更新麦位高亮状态
        /// </summary>
        private void UpdateMeetingSeatHighLightState()
        {
            try
            {
                // At most one seat is highlighted: the first free, unlocked seat in
                // getSeatUserInfo order, and only in Jiaoyou_Room. For example, ordinary seats
                // [occupied, locked empty, empty, empty] highlight only the third. In any other
                // room type, bHasHighLightItem stays false and every free seat ends up
                // unhighlighted.
                bool bHasHighLightItem = false;
                List<MeetingSeatInfo> vMeetingSeatInfos = getSeatUserInfo();
                foreach (MeetingSeatInfo itemData in vMeetingSeatInfos)
                {
                    if (itemData.bHasUser)
                    {
                        itemData.bHighLight = false;
                    }
                    else
                    {
                        if (bHasHighLightItem)
                        {
                            itemData.bHighLight = false;
                        }
                        else
                        {
                            if (itemData.bIsLock)
                            {
                                itemData.bHighLight =  false;
                            }
                            else
                            {
                                bHasHighLightItem = (iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room);
                                itemData.bHighLight =  iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 处理主页面入口来的交友间通知
        /// </summary>
        /// <param name="cmd"></param>
        private void HandleHomePageNotice(HomePageNotice cmd)
        {
            try
            {
                if (null == cmd)
                {
                    return;
                }
                // cmd.obj is read as a presenter uid. If it does not parse, the uid stays 0.
                long lPresenterUid = 0;
                if (null != cmd && null != cmd.obj)
                {
                    long.TryParse(cmd.obj.ToString(), out lPresenterUid);
                }
                switch (cmd.eType)
                {
                    case NoticeType.TCP_RECONNECT:
                        {//断网重连
                            // After a reconnect, room state is reset and video stopped only when a
                            // room is active and the notice names a different presenter, or the
                            // uid could not be parsed.
                            if (lPid > 0 && lPid != lPresenterUid)
                            {
                                ResetData(false);
                                PlayVideoFun.stopVideo(ModuleType.MODULE_TYPE_JIAOYOU);
                            }
                            break;
                        }
                    case NoticeType.NAVIGATE_ANOTHER_PAGE:
                        {
                            // Leaving the page pauses an active room. HandleMeetingSyncNotice
                            // ignores notices while bIsPause is set.
                            if (lPid > 0)
                            {
                                DoPause();
                            }
                            break;
                        }
                    case NoticeType.SETTING_CHANGED:
                        // Both settings are applied only when the payload really is a SettingInfo;
                        // otherwise the notice is ignored.
                        SettingInfo params2 = cmd.obj as SettingInfo;
                        if (params2 != null)
                        {
                            settingInfo = params2;
                            UpdateAudioSetting();
                            UpdateVideoSetting();
                        }
                        break;
                    case NoticeType.DOWN_NET_RETRY_NOTIFYROOM_SUCC:
                        {
                            // Clearing the pause flag lets sync notices be applied again.
                            bIsPause = false;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }
        #endregion

        #region ----PK----
        /// <summary>
        /// The members start at 1, so default(JiaoYouPKReuslt) has no name. This is why the team
        /// result fields are given kWin explicitly.
        /// </summary>
        public enum JiaoYouPKReuslt
        {
            kWin = 1,
            kFail = 2,
            kDraw = 3
        }





        /// <summary>
        /// 队伍A PK 结果
        /// </summary>
        private JiaoYouPKReuslt _eTeamAPKResult = JiaoYouPKReuslt.kWin;

        /// <summary>
        /// 队伍B PK结果
        /// </summary>
        private JiaoYouPKReuslt _eTeamBPKResult = JiaoYouPKReuslt.kWin;



        /// <summary>
        /// 是否显示PK面板
        /// </summary>
        private bool _bPKBarVisible = false;

        /// <summary>
        /// PK状态图片
        /// </summary>
        private string _sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";

        /// <summary>
        /// PK过程的文本显示
        /// </summary>
        private string _sPKProcessText = "";

        /// <summary>
        /// PK队伍A的分数
        /// </summary>
        private long _lTeamAScore = 0;

        /// <summary>
        /// PK队伍B的分数
        /// </summary>
        private long _lTeamBScore = 0;



        /// <summary>
        /// PK开始动图最大数量
        /// </summary>
        private int iPKStartAnimImgCount = 20;









        private void PKingCountdownTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Elapsed time is truncated to whole seconds.
                TimeSpan ts = DateTime.Now - dtStartPKTime;
                long lOffsetSecond = ((long)ts.TotalSeconds);
                // The check uses > rather than >=, so at exactly lPKTotalSecond the text still
                // shows 00:00 for one more second. Once time runs out, the countdown stops. The
                // 15-second result display is started only if it is not already running, so it
                // starts once.
                if (lOffsetSecond > lPKTotalSecond)
                {
                    pkingCountdownTimer.Stop();
                    if (!pkShowResultTimer.Enabled)
                    {
                        //启动
                       
                        dtShowPKResultStartTime = DateTime.Now;
                        sPKProcessText = "已结束";
                        lShowPKResultTotalSecond = 15;
                        pkShowResultTimer.Start();
                        bShowFireIcon = false;
                    }

                }
                else
                {
                    // Remaining seconds are shown as mm:ss. For example, a total of 300 s with 125
                    // s elapsed gives 175 s, which is 2 min 55 s and displays as "02:55". The fire
                    // icon turns on once 30 seconds or fewer remain.
                    long lDiff = lPKTotalSecond - lOffsetSecond;
                    if (lDiff <= 30 && bShowFireIcon == false)
                        bShowFireIcon = true;
                    long lDiffmin = lDiff / 60;
                    long lDiffSec = (lDiff % 60);
                    sPKProcessText = String.Format("{0:D2}:{1:D2}", lDiffmin, lDiffSec);
                }
               
            }
            catch
            {

            }
        }





        /// <summary>
        /// 转换PK状态类型
        /// </summary>
        /// <param name="iStatus"></param>
        /// <returns></returns>
        private JiaoYouPKState ConvertPKState(int iStatus)
        {
            try
            {
                // Server PK status 0 to 3 maps to PKing, normal end, forced end and show-result.
                // Any other value returns kNone.
                switch (iStatus)
                {
                    case 0:
                        return JiaoYouPKState.kPKing;
                    case 1:
                        return JiaoYouPKState.kNormalEnd;
                    case 2:
                        return JiaoYouPKState.kForceEnd;
                    case 3:
                        return JiaoYouPKState.kShowPKResult;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
            return JiaoYouPKState.kNone;
        }

        #endregion
    }
}
