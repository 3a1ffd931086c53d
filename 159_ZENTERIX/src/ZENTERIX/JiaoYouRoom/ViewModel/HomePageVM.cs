/*
 * Keeps the bound view state of a room's home page: presenter details, the announcement, a list of
 * ordinary seats plus four special seats, speaking indicators and the PK bar. EntryRoom decodes
 * the room data passed in and resets state when the presenter changes. For a room not marked
 * secret, it then records the new ids, fetches PK info, seat state and the announcement, registers
 * for live and chat pushes and initialises the media module. Seat and PK updates then arrive from
 * those fetch callbacks and from the network pushes subscribed in RegistAction; pushes and volume
 * reports are dropped while lPid is not positive or bIsPause is set. DoPause stops timers and
 * streams in place, while ResetData also returns the fields to their defaults and rebuilds the
 * seat list. System.Timers timers drive the speaking and PK opening animations and end the PK
 * result display.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdJiaoYou;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using Wup.Jce;
using ZENTERIX;
using RalsaVel;
using StreamInfo = RalsaVel.StreamInfo;
using Zenterix.Jiaoyou.MediaModule.Interface;
using System.Windows;
using System.Windows.Converters;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Timers;
using Wup;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.VideoStream;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdReport;
using System.Windows.Input;
using MsgBus;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        #region 单件
        private static HomePageVM _instance;

        #endregion

        #region Property

        public enum SEAT_MODE_TYPE
        {
            One_Mode = 0,
            Two_Mode = 1
        }

        //进房间时的用户信息
        public long lPid
        {
            // lPid is the presenter uid of the current room; zero or less means no room is
            // entered, and most handlers below return early in that case. ResetData sets it, lTid
            // and lSid back to zero.
            get;
            set;
        }
        public long lTid
        {
            get;
            set;
        }
        public long lSid
        {
            get;
            set;
        }

        /// <summary>
        /// Set by DoPause, cleared by EntryRoom and ResetData; while true, pushes, volume reports,
        /// PK info and audio environment events are ignored.
        /// </summary>
        private bool bIsPause
        {
            get;
            set;
        }

        private SettingInfo settingInfo = new SettingInfo();

        /// <summary>
        /// Filled from the room's bIsRoomSecret flag in EntryRoom, where only the value 1 counts as
        /// secret; a secret room gets no fetches, push registration, media init or seat seeding.
        /// </summary>
        public bool bIsSecretRoom
        {
            get
            {
                return _bIsSecretRoom;
            }
            set
            {
                Set<bool>("bIsSecretRoom", ref _bIsSecretRoom, value, false);
            }
        }

        /// <summary>
        /// Ordinary seats in display order; ResetMeetingSeatList tops the list up to MAX_SEAT_COUNT
        /// entries and UpdateMeetingSeatItemMarginByPKState sets their margins by index.
        /// </summary>
        private ObservableCollection<MeetingSeatInfo> _vMeetSeats = new ObservableCollection<MeetingSeatInfo>();
        //语音版麦序列表
        public ObservableCollection<MeetingSeatInfo> vMeetSeats
        {
            get
            {
                return _vMeetSeats;
            }
            set
            {
                // Set raises PropertyChanged only when the value differs; the final false means no
                // broadcast message is sent. The other properties use the same pattern.
                Set<ObservableCollection<MeetingSeatInfo>>("vMeetSeats", ref _vMeetSeats, value, false);
            }
        }

        //主播邀请的主屏幕流地址
        private string sPresenterStreamUrl = "";
        //主播头像
        private string _sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
        public string sPresenterAvatar
        {
            get
            {
                return _sPresenterAvatar;
            }
            set
            {
                Set<string>("sPresenterAvatar", ref _sPresenterAvatar, value, false);
            }
        }
        //主播昵称
        private string _sPresenterNick = "";
        public string sPresenterNick
        {
            get
            {
                return _sPresenterNick;
            }
            set
            {
                Set<string>("sPresenterNick", ref _sPresenterNick, value, false);
            }
        }
        //公告
        private string _sAnnouncement = "";
        public string sAnnouncement
        {
            get
            {
                return _sAnnouncement;
            }
            set
            {
                Set<string>("sAnnouncement", ref _sAnnouncement, value, false);
            }
        }
        //主屏幕是否显示头像
        private bool _bPresenterAvatarVisible = true;
        public bool bPresenterAvatarVisible
        {
            get
            {
                return _bPresenterAvatarVisible;
            }
            set
            {
                Set<bool>("bPresenterAvatarVisible", ref _bPresenterAvatarVisible, value, false);
            }
        }
        //是否开麦
        private bool _bPresenterOpenMike = true;
        /// <summary>
        /// When false, UpdateAudioStream leaves the presenter stream out and bPresentSpeaking stays
        /// false whatever the reported volume.
        /// </summary>
        public bool bPresenterOpenMike
        {
            get
            {
                return _bPresenterOpenMike;
            }
            set
            {
                Set<bool>("bPresenterOpenMike", ref _bPresenterOpenMike, value, false);
            }
        }

        /// <summary>
        /// Margins as left, top, right, bottom. With the PK bar shown, seats at index 1 and 5 get
        /// 50 on the right and seats at 2 and 6 get 50 on the left, so 100 units open between the
        /// second and third seat of each group of four.
        /// </summary>
        public Thickness MeetingSeatItemNormalMargin = new Thickness(18, 0, 18, 2);
        public Thickness MeetingSeatItemPKLeftMargin1 = new Thickness(20, 0, 10, 2);
        public Thickness MeetingSeatItemPKLeftMargin2 = new Thickness(0, 0, 50, 2);
        public Thickness MeetingSeatItemPKRightMargin1 = new Thickness(50, 0, 0, 2);
        public Thickness MeetingSeatItemPKRightMargin2 = new Thickness(10, 0, 20, 2);

        //说话动画图片 女版
        private string _sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_female/0.png";
        /// <summary>
        /// SpeakingAnimTimer_Elapsed rewrites all three frame paths with the same index on each
        /// tick, so the female, male and boss animations stay in step.
        /// </summary>
        public string sImgFemaleSpeaking
        {
            get
            {
                return _sImgFemaleSpeaking;
            }
            set
            {
                Set<string>("sImgFemaleSpeaking", ref _sImgFemaleSpeaking, value, false);
            }
        }

        //说话动画图片 男版
        private string _sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_male/0.png";
        public string sImgMaleSpeaking
        {
            get
            {
                return _sImgMaleSpeaking;
            }
            set
            {
                Set<string>("sImgMaleSpeaking", ref _sImgMaleSpeaking, value, false);
            }
        }

        //说话动画图片 BOSS麦 男版
        private string _sImgBossSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_boss/0.png";
        public string sImgBossSpeaking
        {
            get
            {
                return _sImgBossSpeaking;
            }
            set
            {
                Set<string>("sImgBossSpeaking", ref _sImgBossSpeaking, value, false);
            }
        }

        /// <summary>
        /// Starts as Jiaoyou_Room, and ResetData sets iJiaoyouRoomType back to that value;
        /// UpdateAudioStream adds the presenter stream only for Jiaoyou_Room or
        /// Play_Together_Auction.
        /// </summary>
        private WatchVM.JIAOYOU_ROOM_TYPE _iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room;


        /// <summary>
        /// While true, UpdateAudioStream omits the presenter audio stream; ResetData clears it.
        /// </summary>
        public Boolean bHasVideo
        {
            get
            {
                return _bHasVideo;
            }
            set
            {
                Set<Boolean>("bHasVideo", ref _bHasVideo, value, false);
            }
        }


        /// <summary>
        /// Taken from index 1 of the room's exParam in EntryRoom and passed to MediaInterface.init.
        /// </summary>
        private int _iVideoWndHandle = 0;

        #endregion

        /// <summary>
        /// With 22 images the frame index cycles through 0 to 21; the first volume report starts
        /// the timer, and DoPause and ResetData stop it.
        /// </summary>
        System.Timers.Timer speakingAnimTimer;
        int iSpeakingImgIndex = 0;
        int iSpeakingAnimImgCount = 22;

        bool _bPresentIsFemale = true;
        /// <summary>
        /// Set from volume reports for the presenter uid (above 5 while the mike is open) and
        /// cleared by ResetData.
        /// </summary>
        public bool bPresentSpeaking
        {
            get
            {
                return _bPresentSpeaking;
            }
            set
            {

                Set<bool>("bPresentSpeaking", ref _bPresentSpeaking, value, false);
            }
        }

        public bool bPresentIsFemale
        {
            get
            {
                return _bPresentIsFemale;
            }
            set
            {
                Set<bool>("bPresentIsFemale", ref _bPresentIsFemale, value, false);
            }
        }

        /// <summary>
        /// The four special seats live outside vMeetSeats; ResetMeetingSeatList resets each one
        /// with its own seat type instead of MFSeat_NORNAL.
        /// </summary>
        public MeetingSeatInfo ReceptionSeat
        {
            get
            {
                return _receptionSeat;
            }
            set
            {
                Set<MeetingSeatInfo>("ReceptionSeat", ref _receptionSeat, value);
            }
        }

        public MeetingSeatInfo BossSeat
        {
            get
            {
                return _bossSeat;
            }
            set
            {
                Set<MeetingSeatInfo>("BossSeat", ref _bossSeat, value);
            }
        }

        public MeetingSeatInfo GuardSeat
        {
            get
            {
                return _guardSeat;
            }
            set
            {
                Set<MeetingSeatInfo>("GuardSeat", ref _guardSeat, value);
            }
        }

        public MeetingSeatInfo HighGuardSeat
        {
            get
            {
                return _highGuardSeat;
            }
            set
            {
                Set<MeetingSeatInfo>("HighGuardSeat", ref _highGuardSeat, value);
            }
        }

        /// <summary>
        /// Starts at 1970-01-01, and ResetData restores that value when leaving a room.
        /// </summary>
        private DateTime dtLastHandleMeetingNoticeTime = new DateTime(1970, 1, 1, 0, 0, 0);


        /// <summary>
        /// Starts at -1, meaning no seat sync version has been handled yet.
        /// </summary>
        private int _iLastSyncNoticeVersion = -1;

        /// <summary>
        /// Reverts every existing ordinary seat to MFSeat_NORNAL, then appends seats until the list
        /// holds MAX_SEAT_COUNT. A new seat at index i gets position i+1 for both show and server
        /// position, so with 3 seats already present the first new seat sits at index 3 with
        /// position 4. Seats beyond MAX_SEAT_COUNT are never removed. Exceptions are logged and
        /// printed, not rethrown.
        /// </summary>
        private void ResetMeetingSeatList()
        {
            try
            {
                // The replacement goes into the backing field, so no PropertyChanged is raised for
                // it.
                if (_vMeetSeats == null)
                {
                    _vMeetSeats = new ObservableCollection<MeetingSeatInfo>();
                }

                for (int i = 0; i < vMeetSeats.Count; i++)
                {
                    _resetSeatItem(vMeetSeats[i], MFSeatType.MFSeat_NORNAL);
                }
                for (int i = vMeetSeats.Count; i < MAX_SEAT_COUNT; i++)
                {
                    int realPos = i + 1;
                    MeetingSeatInfo meetSeat = new MeetingSeatInfo();
                    meetSeat.ItemMargin = MeetingSeatItemNormalMargin;
                    meetSeat.SetDefaultData(realPos, realPos, MFSeatType.MFSeat_NORNAL);
                    vMeetSeats.Add(meetSeat);
                }


                // The special seats are reset last, each with its own seat type.
                _resetSeatItem(ReceptionSeat, MFSeatType.MFSeat_RECEPTION);
                _resetSeatItem(BossSeat, MFSeatType.MFSeat_BOSS);
                _resetSeatItem(GuardSeat, MFSeatType.MFSeat_GUARD);
                _resetSeatItem(HighGuardSeat, MFSeatType.MFSeat_HIGHGUARD);

            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sets all three frame paths to the current index, then advances it modulo
        /// iSpeakingAnimImgCount; after frame 21 the index becomes 22 % 22 = 0. Exceptions are
        /// swallowed.
        /// </summary>
        private void SpeakingAnimTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                string sImgPath = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_female/" + iSpeakingImgIndex.ToString() + ".png";
                sImgFemaleSpeaking = sImgPath;

                sImgPath = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_male/" + iSpeakingImgIndex.ToString() + ".png";
                sImgMaleSpeaking = sImgPath;

                sImgPath = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_boss/" + iSpeakingImgIndex.ToString() + ".png";
                sImgBossSpeaking = sImgPath;
                ++iSpeakingImgIndex;
                iSpeakingImgIndex %= iSpeakingAnimImgCount;
            }
            catch
            {

            }
        }


        /// <summary>
        /// room.vData must hold a serialized GetLivingInfoRsp, and room.exParam must be an object[]
        /// with a serialized GetMeetingStatByUidRsp as List&lt;byte&gt; at index 0 and an int
        /// window handle at index 1. A missing or unparsable part logs and returns, though
        /// _iVideoWndHandle is stored before the byte list is checked. A report event is posted on
        /// every call, even an invalid one.
        /// </summary>
        public void EntryRoom(global::MsgBus.LocalComm.JiaoYouRoom room)
        {
            try
            {
                CommImpl.Impl.PostMessage(new ReportEvent() { sEventKey = "click/jiaoyou/pc/user" });
                if (room == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("参数无效，room={0}", room), false));
                    return;
                }

                // A length below 2 returns early, so reading index 1 below stays in range; a value
                // there that is not an int throws on unboxing and is caught at the end.
                if (room.vData == null || room.exParam == null || ((object[])(room.exParam)).Length < 2)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("参数无效，room={0},room.vData={1},room.exParam={2}", room, room.vData, ((object[])(room.exParam))), false));
                    return;
                }



                _iVideoWndHandle = (int)((object[])(room.exParam))[1];

                List<byte> byteMeetingRsp = ((object[])room.exParam)[0] as List<byte>;
                if (byteMeetingRsp == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("参数无效，byteMeetingRsp={0}", byteMeetingRsp), false));
                    return;
                }
                GetLivingInfoRsp liveInfo = WupHelper.ByteToResp<GetLivingInfoRsp>(room.vData.ToArray());
                GetMeetingStatByUidRsp meetingRsp = WupHelper.ByteToResp<GetMeetingStatByUidRsp>(byteMeetingRsp.ToArray());
                if (liveInfo == null || meetingRsp == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("参数无效,解析不了，liveInfo={0}，meetingRsp={1}", liveInfo, meetingRsp), false));
                    return;
                }

                // Unregisters live and chat pushes for the presenter entered before.
                if (this.lPid > 0)
                    NetImpl.Impl.WsRegLiveAndChat(lPid, false);

                // Entering clears any pause left by DoPause, so the handlers accept events again.
                bIsPause = false;
                // ResetData must run while lPid still holds the old presenter, because it returns
                // early when lPid <= 0 and zeroes lPid itself; calling it after the assignments
                // below would wipe the new ids. On a first entry lPid is 0 and ResetData does
                // nothing.
                if (lPid != liveInfo.tNotice.lPresenterUid)
                {
                    NetImpl.Impl.WsRegLiveAndChat(lPid, false);
                    ResetData();
                }

                lPid = liveInfo.tNotice.lPresenterUid;
                lTid = liveInfo.tNotice.lChannelId;
                lSid = liveInfo.tNotice.lSubChannelId;
                bIsSecretRoom = liveInfo.tNotice.bIsRoomSecret == 1;

                // In a secret room nothing below runs: no fetches, push registration, media init
                // or seat seeding.
                if (!this.bIsSecretRoom)
                {
                    bIsSecretRoom = false;
                    // The three fetches are asynchronous; their callbacks apply results later
                    // through HandlePKInfo, HandleMeetingSyncNotice and sAnnouncement.
                    FetchPKInfo();
                    FetchMeetingState();
                    FetchAnnouncement();
                    //注册直播间、fans聊天室应答。不需要做响应处理
                    NetImpl.Impl.WsRegLiveAndChat(lPid, true);

                    // Uid for media init: the logged-in uid, else the anonymous login uid, else
                    // 1399511627776 plus a random non-negative int.
                    long lTargetPId = CenterInfo.Instance().UserId().lUid;
                    if (lTargetPId == 0)
                    {
                        lTargetPId = CenterInfo.Instance().lAnonymousLoginUid;
                        if (lTargetPId == 0)
                        {
                            Random rd = new Random();
                            lTargetPId = 1399511627776L + rd.Next();
                        }
                    }

                    // Kept for the rest of the session; ResetData sets it back to null.
                    _livingInfoRsp = liveInfo;
                    // Test environments use CODEC_JUNLANG for audio, all others
                    // CODEC_JUNLANG_ENCRYPTION.
                    MediaInterface.init(lPid, lTid, lSid, lTargetPId, NetImpl.Impl.IsTestEnviroment(), (int)VIDEO_CODEC.VIDEO_CODEC_PLUTO, _iVideoWndHandle, 0, 0, 0, 0,
                        NetImpl.Impl.IsTestEnviroment() ? (int)AUDIO_CODEC.CODEC_JUNLANG : (int)AUDIO_CODEC.CODEC_JUNLANG_ENCRYPTION,
                        ModuleType.ModuleType_JiaoYou);
                    // Seeds the seats at once from the stat carried with the room, without waiting
                    // for FetchMeetingState; it passes false like the fetch callback, while the
                    // push handler passes true.
                    HandleMeetingSyncNotice(meetingRsp.tStat, false);
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        GetLivingInfoRsp _livingInfoRsp = null;
        /// <summary>
        /// Leaves the current room. It clears the ids, presenter data, announcement and PK state,
        /// stops the speaking timer and all streams, and rebuilds the seat list. It does nothing
        /// when lPid &lt;= 0. Exceptions are swallowed, so a failure part way leaves the later
        /// fields as they were.
        /// </summary>
        private void ResetData(bool bExitVideo = true)
        {
            try
            {
                if (lPid <= 0)
                {
                    return;
                }

                _livingInfoRsp = null;
                // Set back to -1, so after a reset the first notice passes even with version 0.
                _iLastSyncNoticeVersion = -1;
                bIsSecretRoom = false;

                lPid = 0;
                lTid = 0;
                lSid = 0;

                //重置主页面数据
                sAnnouncement = "主播暂未填写房间介绍哦";
                _sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                _sPresenterNick = "";
                dtLastHandleMeetingNoticeTime = new DateTime(1970, 1, 1, 0, 0, 0);
                sPresenterStreamUrl = "";
                bPresenterOpenMike = true;
                bPresenterAvatarVisible = true;

                //停止所有音视频流
                speakingAnimTimer.Stop();
                MediaInterface.stopAllStream(ModuleType.ModuleType_JiaoYou);
                // bExitVideo defaults to true and stops the video; false only pauses it.
                if (bExitVideo)
                {
                    PlayVideoFun.stopVideo(ModuleType.ModuleType_JiaoYou);
                }
                else
                {
                    PlayVideoFun.pauseVideo(ModuleType.ModuleType_JiaoYou);
                }

                bIsPause = false;

                bPresentSpeaking = false;
                iSpeakingImgIndex = 0;
                bHasVideo = false;
                iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room;

                // ResetPKData hides the PK bar and restores normal margins on the existing seats;
                // seats that ResetMeetingSeatList adds afterwards start with the normal margin as
                // well.
                ResetPKData();
                ResetMeetingSeatList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Subscribes three handlers: home page notices, play-video messages that pause this room,
        /// and network pushes for seat sync and PK info. Each handler catches its own exceptions,
        /// so a bad message does not escape into the sender.
        /// </summary>
        private void RegistAction()
        {
            try
            {
                CommImpl.Impl.Register(typeof(HomePageNotice), (obj) =>
                {
                    try
                    {
                        HomePageNotice cmd = obj as HomePageNotice;
                        if (cmd == null)
                        {
                            return;
                        }

                        // Notices whose eType equals the enum default are ignored.
                        if (cmd.eType == default(NoticeType))
                        {
                            return;
                        }

                        HandleHomePageNotice(cmd);
                    }
                    catch
                    {
                    }
                });
                CommImpl.Impl.Register(typeof(PlayVideo), (obj) =>
                {
                    try
                    {
                        // Play-video messages are ignored when no room is entered.
                        if (lPid <= 0)
                        {
                            return;
                        }

                        // Pausing runs on the UI thread. The extra pauseVideo call repeats the
                        // pause even when DoPause returned early because the room was already
                        // paused.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                DoPause();
                                MediaInterface.pauseVideo(ModuleType.ModuleType_JiaoYou);
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                    catch (Exception)
                    {
                    }
                });
                NetImpl.Impl.EventArgsPush +=
                        new System.EventHandler<PushArgs>(
                            (s, e) =>
                            {
                                try
                                {
                                    // Pushes that arrive while paused are dropped, not queued.
                                    if (lPid <= 0 || bIsPause)
                                    {
                                        return;
                                    }

                                    JceInputStream inputStream = new JceInputStream(e.vData.ToArray());
                                    // URI 1025601 carries a LiveMeetingSyncNotice and 1025604 a
                                    // MakeFriendsPKInfo, and other URIs are ignored; each is
                                    // applied only when its presenter uid matches lPid.
                                    if (e.lUri == 1025601)
                                    {
                                        LiveMeetingSyncNotice notice = new LiveMeetingSyncNotice();
                                        notice.ReadFrom(inputStream);

                                        if (notice.tStat.lPresenterUid == lPid)
                                        {
                                            HandleMeetingSyncNotice(notice, true);
                                        }
                                    }
                                    else if (e.lUri == 1025604)
                                    {
                                        MakeFriendsPKInfo info = new MakeFriendsPKInfo();
                                        info.ReadFrom(inputStream);

                                        if (info.lPid == lPid)
                                        {
                                            // Passing true lets a push start the PK opening
                                            // animation; fetched info passes false.
                                            HandlePKInfo(info, true);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns at once if already paused. Otherwise it stops the speaking, PK countdown and PK
        /// result timers, stops streams, pauses video and clears each seat's speaking flag. The
        /// pause lasts until EntryRoom or ResetData clears bIsPause.
        /// </summary>
        private void DoPause()
        {
            try
            {
                if (bIsPause)
                {
                    return;
                }

                bIsPause = true;
                speakingAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();
                MediaInterface.stopAllStream(ModuleType.ModuleType_JiaoYou);
                MediaInterface.pauseVideo(ModuleType.ModuleType_JiaoYou);
                // Clearing the flags keeps speaking indicators from staying lit while no volume
                // reports are handled.
                foreach (var item in getSeatUserInfo())
                {
                    item.bIsSpeaking = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers handlers for messages from the media module. Volume reports (lUri 4) drive the
        /// speaking indicators, and InitEvrState reapplies audio settings. Messages for other
        /// module types are ignored.
        /// </summary>
        private void _initAudioModuleAction()
        {
            CommImpl.Impl.Register(typeof(ModuleSDK2Client), (obj) =>
            {
                try
                {
                    ModuleSDK2Client cmd = obj as ModuleSDK2Client;
                    if (cmd == null || cmd.iType != ModuleType.ModuleType_JiaoYou)
                    {
                        return;
                    }

                    //用户说话音量
                    if ((int)cmd.lUri == 4)
                    {
                        if (lPid <= 0 || bIsPause)
                        {
                            return;
                        }

                        // The speaking animation timer is started by the first volume report after
                        // entry or pause, not by EntryRoom.
                        if (!speakingAnimTimer.Enabled)
                        {
                            speakingAnimTimer.Start();
                        }

                        UserVoiceVolume volume = cmd.objData as UserVoiceVolume;
                        // Seat users count as speaking above volume 10 and the presenter above 5,
                        // so a volume of 8 lights the presenter but not a seat user. A silenced
                        // seat or one with the mike closed is never shown speaking.
                        bool bSpeaking = volume.iVolume > 10;
                        // Every seat with a matching uid is updated, so a uid on two seats lights
                        // both.
                        foreach (var item in getSeatUserInfo())
                        {
                            if (item.lUid == volume.lUid)
                            {
                                if (item.bSilience || !item.bIsOpenMike)
                                {
                                    item.bIsSpeaking = false;
                                }
                                else
                                {
                                    item.bIsSpeaking = bSpeaking;
                                }
                            }
                        }

                        if (volume.lUid == lPid)
                        {
                            bPresentSpeaking = bPresenterOpenMike ? volume.iVolume > 5 : false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                    Console.WriteLine(ex.Message);
                }
            });
            CommImpl.Impl.Register(typeof(InitEvrState), (obj) =>
            {
                try
                {
                    InitEvrState state = obj as InitEvrState;
                    if (state.iType == ModuleType.ModuleType_JiaoYou)
                    {
                        if (lPid <= 0 || bIsPause)
                        {
                            return;
                        }

                        // Only a true state triggers UpdateAudioSetting; a false state is ignored.
                        if (state.bState)
                        {
                            UpdateAudioSetting();
                        }
                    }
                }
                catch
                {
                }
            });
        }



        /// <summary>
        /// Local PK state that ConvertPKState produces from the server status; kNone hides the PK
        /// bar because bPKBarVisible is set from state != kNone.
        /// </summary>
        public enum JiaoYouPKState
        {
            kNone = -1,
            kPKing = 0,
            //正常结束
            kNormalEnd = 1,
            //强制结束
            kForceEnd = 2,
            kShowPKResult = 3,  //显示PK结果
        }
        public enum PKLogType
        {
            kCmdStarPK = 1,
            kGetInfo = 2,
            kPush = 3,
        }


        /// <summary>
        /// Holds the state last applied by HandlePKInfo, which detects transitions by comparing
        /// against it.
        /// </summary>
        public JiaoYouPKState ePKSatae
        {
            get
            {
                return _ePKSatae;
            }
            set
            {
                Set<JiaoYouPKState>("ePKSatae", ref _ePKSatae, value, false);
            }
        }

        /// <summary>
        /// ResetPKData sets both team results to kWin, and HandlePKInfo sets them when the result
        /// phase begins.
        /// </summary>
        public JiaoYouPKReuslt eTeamAPKResult
        {
            get
            {
                return _eTeamAPKResult;
            }
            set
            {
                Set<JiaoYouPKReuslt>("eTeamAPKResult", ref _eTeamAPKResult, value, false);
            }
        }

        public JiaoYouPKReuslt eTeamBPKResult
        {
            get
            {
                return _eTeamBPKResult;
            }
            set
            {
                Set<JiaoYouPKReuslt>("eTeamBPKResult", ref _eTeamBPKResult, value, false);
            }
        }

        public bool bShowFireIcon
        {
            get
            {
                return _bShowFireIcon;
            }
            set
            {
                Set<bool>("bShowFireIcon", ref _bShowFireIcon, value, false);
            }
        }
        public bool bPKBarVisible
        {
            get
            {
                return _bPKBarVisible;
            }
            set
            {
                Set<bool>("bPKBarVisible", ref _bPKBarVisible, value, false);
            }
        }
        public string sImgPK
        {
            get
            {
                return _sImgPK;
            }
            set
            {
                Set<string>("sImgPK", ref _sImgPK, value, false);
            }
        }
        public string sPKProcessText
        {
            get
            {
                return _sPKProcessText;
            }
            set
            {
                Set<string>("sPKProcessText", ref _sPKProcessText, value, false);
            }
        }
        /// <summary>
        /// Team scores are copied from tTeam1 and tTeam2 while PKing and again at the result phase;
        /// ResetPKData zeroes them.
        /// </summary>
        public long lTeamAScore
        {
            get
            {
                return _lTeamAScore;
            }
            set
            {
                Set<long>("lTeamAScore", ref _lTeamAScore, value, false);
            }
        }
        public long lTeamBScore
        {
            get
            {
                return _lTeamBScore;
            }
            set
            {
                Set<long>("lTeamBScore", ref _lTeamBScore, value, false);
            }
        }

        /// <summary>
        /// Starts as kNone, meaning no PK.
        /// </summary>
        JiaoYouPKState _ePKSatae = JiaoYouPKState.kNone;


        bool _bShowFireIcon = false;





        /// <summary>
        /// Together with dtStartPKTime, holds the server's remaining seconds at the moment the
        /// current round's countdown started.
        /// </summary>
        private long lPKTotalSecond = 0;    //PK总进度时间
                                            //显示最终PK结果页 显示总秒数
        private long lShowPKResultTotalSecond = 0;
        /// <summary>
        /// Server end time of the current round; a different value while PKing marks a new round in
        /// HandlePKInfo.
        /// </summary>
        private long lServerPKEndTime = 0;
        DateTime dtStartPKTime = new DateTime();
        //显示最终PK结果页 当前时间
        DateTime dtShowPKResultStartTime = new DateTime();

        /// <summary>
        /// Incremented before each frame is shown, so the first frame shown is 1; only ResetPKData
        /// sets it back to 0.
        /// </summary>
        int iPKStartAnimImgIndex = 0;
        /// <summary>
        /// Current PK session, with 0 meaning none; a different positive id in HandlePKInfo clears
        /// the old session first.
        /// </summary>
        long lPKSessionId = 0;
        System.Timers.Timer pkingCountdownTimer;
        System.Timers.Timer pkShowResultTimer;
        System.Timers.Timer pkStartAnimTimer;

        /// <summary>
        /// Returns the PK UI to idle: state kNone, session 0, all three PK timers stopped, bar and
        /// fire icon hidden, scores zero, both results kWin and an empty image. bPKBarVisible is
        /// cleared before UpdateMeetingSeatItemMarginByPKState so the seats get normal margins.
        /// </summary>
        private void ResetPKData()
        {            
            try
            {
                ePKSatae = JiaoYouPKState.kNone;
                lPKSessionId = 0;
                pkStartAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();

                bPKBarVisible = false;
                bShowFireIcon = false;
                iPKStartAnimImgIndex = 0;
                lTeamAScore = 0;
                lTeamBScore = 0;
                sPKProcessText = "";
                lShowPKResultTotalSecond = 0;

                lPKTotalSecond = 0;
                lServerPKEndTime = 0;
                eTeamAPKResult = JiaoYouPKReuslt.kWin;
                eTeamBPKResult = JiaoYouPKReuslt.kWin;
                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                UpdateMeetingSeatItemMarginByPKState();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Ends the result display once the seconds since dtShowPKResultStartTime exceed
        /// lShowPKResultTotalSecond, then stops this timer and resets PK data. With 10 seconds, a
        /// tick at 10.4 s resets but one at exactly 10 s does not. iTotalMillSec holds seconds.
        /// </summary>
        private void PKShowResultTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                TimeSpan ts = DateTime.Now - dtShowPKResultStartTime;

                double iTotalMillSec = ts.TotalSeconds;
                if (iTotalMillSec > lShowPKResultTotalSecond)
                {
                    pkShowResultTimer.Stop();
                    ResetPKData();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows one frame per tick, frames 1 to iPKStartAnimImgCount. The tick that goes past the
        /// count stops the timer and leaves the last frame in sImgPK.
        /// </summary>
        private void PKStartAnimTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                ++iPKStartAnimImgIndex;
                if (iPKStartAnimImgIndex > iPKStartAnimImgCount)
                {
                    pkStartAnimTimer.Stop();
                    return;
                }
                string sImgPath = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/" + iPKStartAnimImgIndex.ToString() + ".png";
                sImgPK = sImgPath;
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Assigns margins by index in groups of four: 0 and 4 left outer, 1 and 5 left inner, 2
        /// and 6 right inner, 3 and 7 right outer. Indexes 8 and above keep their margin. With
        /// bPKBarVisible false, seats 0 to 7 all get the normal margin.
        /// </summary>
        void UpdateMeetingSeatItemMarginByPKState()
        {
            try
            {
                for (int i = 0; i < vMeetSeats.Count; i++)
                {

                    if (i == 0 || i == 4)
                    {
                        vMeetSeats[i].ItemMargin = bPKBarVisible ? MeetingSeatItemPKLeftMargin1 : MeetingSeatItemNormalMargin;
                    }
                    else if (i == 1 || i == 5)
                    {
                        vMeetSeats[i].ItemMargin = bPKBarVisible ? MeetingSeatItemPKLeftMargin2 : MeetingSeatItemNormalMargin;
                    }
                    else if (i == 2 || i == 6)
                    {
                        vMeetSeats[i].ItemMargin = bPKBarVisible ? MeetingSeatItemPKRightMargin1 : MeetingSeatItemNormalMargin;
                    }
                    else if (i == 3 || i == 7)
                    {
                        vMeetSeats[i].ItemMargin = bPKBarVisible ? MeetingSeatItemPKRightMargin2 : MeetingSeatItemNormalMargin;
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Requests the presenter's PK info. On a success code the parsed info goes to HandlePKInfo
        /// with false, so a PK already running shows the static frame instead of the opening
        /// animation.
        /// </summary>
        private void FetchPKInfo()
        {
            try
            {
                GetMakeFriendsPKInfoReq req = new GetMakeFriendsPKInfoReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lPid = lPid;
                TafReq netReq = new TafReq();
                netReq.Pack = WupHelper.MakeupPacket<GetMakeFriendsPKInfoReq>(req, "mfui", "getMakeFriendsPKInfo");
                netReq.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                {


                    // A reply with any other return code is dropped silently.
                    if (iRetCode != (int)HYWUPRESULT.WUPRESULT_SUCC)
                    {
                        return;
                    }

                    GetMakeFriendsPKInfoRsp rsp = WupHelper.PacketToResp<GetMakeFriendsPKInfoRsp>(obj);
                    if (rsp == null)
                    {
                        return;
                    }

                    HandlePKInfo(rsp.tPKInfo, false);
                };
                NetImpl.Impl.NetRequest(netReq);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Applies PK info from a fetch or a push. Info without a positive session id, for another
        /// presenter, or arriving while paused is ignored. The PKing and result visuals change only
        /// on a state transition, but while PKing the scores and round end time are refreshed on
        /// every call. The last step stores the new state even after an end-state reset.
        /// </summary>
        private void HandlePKInfo(MakeFriendsPKInfo pkInfo, bool bMayShowStartAnim)
        {

            try
            {
                if (pkInfo == null || pkInfo.lPKSessionId <= 0)
                {
                    return;
                }

                if (this.lPid <= 0 || pkInfo.lPid != this.lPid || bIsPause)
                {
                    return;
                }


                // With session 5 running and info for session 6 arriving, ResetPKData runs and
                // then lPKSessionId becomes 6; the first session seen (id 0 before) skips the
                // reset.
                if (lPKSessionId != pkInfo.lPKSessionId)
                {
                    if (lPKSessionId > 0)
                    {
                        ResetPKData();
                    }
                    lPKSessionId = pkInfo.lPKSessionId;
                }

                JiaoYouPKState eCurrentState = ConvertPKState(pkInfo.iStatus);
                bPKBarVisible = eCurrentState != JiaoYouPKState.kNone;
                // Both end states reset all PK data, which also hides the bar and sets
                // lPKSessionId to 0; ePKSatae is then set to the end state at the bottom.
                if (eCurrentState == JiaoYouPKState.kForceEnd || eCurrentState == JiaoYouPKState.kNormalEnd)
                {
                    ResetPKData();
                }
                else
                {
                    if (ePKSatae != eCurrentState)
                    {
                        switch (eCurrentState)
                        {
                            case JiaoYouPKState.kPKing:
                                // Pushes start the opening animation, while fetched info shows
                                // frame 20 straight away.
                                if (bMayShowStartAnim)
                                {
                                    if (!pkStartAnimTimer.Enabled)
                                    {
                                        pkStartAnimTimer.Start();
                                    }
                                }
                                else
                                {
                                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/20.png";
                                }

                                // Countdown baseline: local time now, the server's remaining
                                // seconds, and the server end time used to spot the next round.
                                dtStartPKTime = DateTime.Now;
                                lPKTotalSecond = pkInfo.lRemainingSecond;
                                lServerPKEndTime = pkInfo.lEndTime;
                                if (!pkingCountdownTimer.Enabled)
                                {
                                    pkingCountdownTimer.Start();
                                }
                                break;
                            // In the result phase, lRemainingSecond is how long the result stays
                            // up, timed by pkShowResultTimer.
                            case JiaoYouPKState.kShowPKResult:
                                {
                                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/20.png";
                                    dtShowPKResultStartTime = DateTime.Now;
                                    lShowPKResultTotalSecond = pkInfo.lRemainingSecond;
                                    if (pkInfo.tTeam1 != null)
                                    {
                                        lTeamAScore = pkInfo.tTeam1.lScore;
                                    }
                                    if (pkInfo.tTeam2 != null)
                                    {
                                        lTeamBScore = pkInfo.tTeam2.lScore;
                                    }
                                    if (pkingCountdownTimer.Enabled)
                                    {
                                        pkingCountdownTimer.Stop();
                                    }
                                    if (!pkShowResultTimer.Enabled)
                                    {
                                        pkShowResultTimer.Start();
                                    }
                                    sPKProcessText = "已结束";
                                    bShowFireIcon = false;

                                    // The higher score wins, so A 120 and B 80 give A kWin and B
                                    // kFail; equal scores give kDraw to both.
                                    if (lTeamAScore != lTeamBScore)
                                    {
                                        eTeamAPKResult = lTeamAScore > lTeamBScore ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kFail;
                                        eTeamBPKResult = lTeamAScore < lTeamBScore ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kFail;
                                    }
                                    else
                                    {
                                        eTeamAPKResult = JiaoYouPKReuslt.kDraw;
                                        eTeamBPKResult = JiaoYouPKReuslt.kDraw;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // Margins change only on transitions and use the bPKBarVisible value set
                        // above.
                        UpdateMeetingSeatItemMarginByPKState();
                    }

                    if (eCurrentState == HomePageVM.JiaoYouPKState.kPKing)
                    {
                        //下一场PK不要停顿，直接开始
                        if (lServerPKEndTime != pkInfo.lEndTime)
                        {
                            lServerPKEndTime = pkInfo.lEndTime;
                            dtStartPKTime = DateTime.Now;
                            lPKTotalSecond = pkInfo.lRemainingSecond;
                        }
                        // A team missing from the info keeps its last score.
                        if (pkInfo.tTeam1 != null)
                        {
                            lTeamAScore = pkInfo.tTeam1.lScore;
                        }
                        if (pkInfo.tTeam2 != null)
                        {
                            lTeamBScore = pkInfo.tTeam2.lScore;
                        }
                    }
                }
                ePKSatae = eCurrentState;
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Requests the presenter's announcement. The text is applied only when the reply's
        /// sMessage is empty and the announcement is not empty; otherwise the current text stays,
        /// such as the placeholder ResetData sets. This callback gets no return code.
        /// </summary>
        private void FetchAnnouncement()
        {
            try
            {
                GetMakeFriendsAnnouncementReq req = new GetMakeFriendsAnnouncementReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lUid = lPid;
                TafReq netReq = new TafReq();
                netReq.Pack = WupHelper.MakeupPacket<GetMakeFriendsAnnouncementReq>(req, "mfui", "getMakeFriendsAnnouncement");
                netReq.act = (UniPacket obj) =>
                {
                    GetMakeFriendsAnnouncementRsp rsp = WupHelper.PacketToResp<GetMakeFriendsAnnouncementRsp>(obj);

                    if (rsp == null)
                    {
                        return;
                    }

                    if (rsp.sMessage.Length <= 0 && rsp.sAnnouncement.Length > 0)
                    {
                        sAnnouncement = rsp.sAnnouncement;
                    }
                };
                NetImpl.Impl.NetRequest(netReq);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fetches the current seat state for the presenter and passes its stat to
        /// HandleMeetingSyncNotice with false; replies without a stat are ignored.
        /// </summary>
        private void FetchMeetingState()
        {
            try
            {
                GetMeetingStatByUidReq req = new GetMeetingStatByUidReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lUid = lPid;
                TafReq netReq = new TafReq();
                netReq.Pack = WupHelper.MakeupPacket<GetMeetingStatByUidReq>(req, "mfui", "getMeetingStatByPresenterUid");
                netReq.act = (UniPacket obj) =>
                {
                    GetMeetingStatByUidRsp rsp = WupHelper.PacketToResp<GetMeetingStatByUidRsp>(obj);

                    if (rsp == null || rsp.tStat == null)
                    {
                        return;
                    }

                    HandleMeetingSyncNotice(rsp.tStat, false);
                };
                NetImpl.Impl.NetRequest(netReq);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Copies one server seat into a local seat. A null local seat is skipped, and a null
        /// server seat is treated as an empty MeetingSeat. There is no try/catch here, so a
        /// non-numeric noble_level or noble_super_god value makes int.Parse throw to the caller.
        /// </summary>
        private void _updateSeatInfo(MeetingSeatInfo localSeat, MeetingSeat serverSeat)
        {
            if (localSeat == null)
                return;
            if (serverSeat == null)
                serverSeat = new MeetingSeat();
            // The seat type comes from iSeatTypeV2, cast directly to MFSeatType.
            localSeat.iSeatType = (MFSeatType)serverSeat.iSeatTypeV2;

            localSeat.lUid = serverSeat.lUid;
            //是否有嘉宾在麦上
            localSeat.bHasUser = localSeat.lUid > 0 ? true : false;
            // A seated user with a nick shows the nick. Otherwise ordinary seats show the server
            // seat name and special seats show nothing. SetDefaultData runs in both branches with
            // the current show and server positions.
            if (serverSeat.sNick.Length > 0 && localSeat.bHasUser)
            {
                localSeat.SetDefaultData(localSeat.iShowPos, localSeat.iPosServer, localSeat.iSeatType);
                localSeat.sName = serverSeat.sNick;
            }
            else
            {
                localSeat.SetDefaultData(localSeat.iShowPos, localSeat.iPosServer, localSeat.iSeatType);
                //没有嘉宾，麦上使用默认名称，或者服务器返回名称
                if (serverSeat.iSeatTypeV2 == (int)MFSeatType.MFSeat_NORNAL)
                {
                    if (localSeat.sName != serverSeat.sName)
                    {
                        localSeat.sName = serverSeat.sName;
                    }
                }
                else
                {//主神位、前台位、护卫位、贵宾位
                    localSeat.sName = "";
                }

            }
            if (serverSeat.sAvatarUrl.Length <= 0)
            {
                localSeat.sAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
            }
            else
            {
                localSeat.sAvatar = serverSeat.sAvatarUrl;
            }
            // iGender 0 is shown as female.
            localSeat.bIsFemale = serverSeat.iGender == 0;


            //嘉宾或房间管理员禁言
            localSeat.bSilience = serverSeat.iSilence == 1 || serverSeat.iMute == 1;
            // bSilience is set by either iSilence or iMute, but the mike flag only by iSilence, so
            // a seat with iMute 1 and iSilence 0 is silenced yet keeps bIsOpenMike true.
            localSeat.bIsOpenMike = serverSeat.iSilence == 1 ? false : true;
            localSeat.bIsLock = serverSeat.iLocked == 1;


            // When the guid or stream_name key is absent, the previous device id or stream url
            // stays unchanged.
            if (serverSeat.mpContext != null)
            {
                if (serverSeat.mpContext.ContainsKey("guid"))
                    localSeat.sDeviceId = serverSeat.mpContext["guid"];

                if (serverSeat.mpContext.ContainsKey("stream_name"))
                    localSeat.sStreamUrl = serverSeat.mpContext["stream_name"];

                localSeat.sSeatUrl = serverSeat.sSeatUrl;

                localSeat.sCharm = serverSeat.sCharm;
                // noble_level defaults to 0 when the key is absent.
                localSeat.iNobleLevel = serverSeat.mpContext.ContainsKey("noble_level") ? int.Parse(serverSeat.mpContext["noble_level"]) : 0;

                // 透传通知终端贵族超神状态
                // noble_super_god是整形(0和非0),超神状态，
                // noble_level为贵族等级 ：虚拟币消费类型 1 骑士：游艇 2 男爵：僚机 3 子爵：Haro 4 伯爵：战争之王 5 侯爵：war3 6 公爵：游侠 7 国王：冒险岛 8 皇帝：tree
                if (serverSeat.mpContext.ContainsKey("noble_super_god") && int.Parse(serverSeat.mpContext["noble_super_god"]) == 1)
                {
                    // Only the value 1 sets iAttrType to 66; any other value leaves iAttrType as
                    // it was.
                    localSeat.iAttrType = 66;
                }
            }
            else
            {
                // Without a context map the extras are cleared, and bIsLock is set false,
                // replacing the value taken from iLocked.
                localSeat.sCharm = "";
                localSeat.sDeviceId = "";
                localSeat.sStreamUrl = "";
                localSeat.sSeatUrl = "";
                localSeat.iNobleLevel = 0;
                localSeat.bIsLock = false;
                localSeat.iAttrType = 0;
            }
            localSeat.bOnListVisable = true;
            // An empty seat takes the server iPos as both its show and server position.
            if (serverSeat.lUid == 0)
            {
                localSeat.SetDefaultData(serverSeat.iPos, serverSeat.iPos, localSeat.iSeatType);
            }
        }


        /// <summary>
        /// Builds the list of audio streams to play and passes it to the media module, or stops all
        /// streams when the list is empty. The presenter is added only with the mike open, a stream
        /// url, no video and a room type of Jiaoyou_Room or Play_Together_Auction. Each seat with a
        /// user, not silenced and with a stream url is added. A presenter with video plus two live
        /// seats gives two streams.
        /// </summary>
        private void UpdateAudioStream(List<MeetingSeatInfo> vMeetingSeatInfos)
        {
            try
            {
                if (lPid <= 0)
                {
                    return;
                }
                MoreStreamsInfo streamsInfo = new MoreStreamsInfo();
                streamsInfo.vStreamsInfo = new List<StreamInfo>();
                if (bPresenterOpenMike && sPresenterStreamUrl.Length > 0 && !bHasVideo)
                {
                    StreamInfo info = new StreamInfo();
                    info.lUid = lPid;
                    info.sStreamName = sPresenterStreamUrl;
                    info.sNick = sPresenterNick;
                    info.lPresenterUid = lPid;
                    //仅在交友房间里面有效
                    if (iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room || iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                    {
                        streamsInfo.vStreamsInfo.Add(info);
                    }
                }
                if (vMeetingSeatInfos != null)
                {
                    foreach (var item in vMeetingSeatInfos)
                    {
                        if (item.bHasUser && !item.bSilience && item.sStreamUrl.Length > 0)
                        {
                            StreamInfo info = new StreamInfo();
                            info.lUid = item.lUid;
                            info.sStreamName = item.sStreamUrl;
                            info.sNick = item.sName;
                            info.lPresenterUid = lPid;
                            streamsInfo.vStreamsInfo.Add(info);
                        }
                    }
                }
                if (streamsInfo.vStreamsInfo.Count > 0)
                {
                    MediaInterface.beginStreams(streamsInfo, ModuleType.ModuleType_JiaoYou);
                }
                else
                {
                    MediaInterface.stopAllStream(ModuleType.ModuleType_JiaoYou);
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }


    }
}
