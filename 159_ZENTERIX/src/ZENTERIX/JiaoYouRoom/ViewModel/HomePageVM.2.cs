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

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public class HomePageVM : ViewModelBase
    {
        #region ----DEFINE----

        /// <summary>
        /// Number of normal seats created by ResetMeetingSeatList. The reception, boss, guard and
        /// high guard seats are held separately.
        /// </summary>
        public const uint MAX_SEAT_COUNT = 8;

        private static HomePageVM _instance = null;
        #endregion

        public static HomePageVM Instance()
        {
            // Created lazily on the first call and shared from then on.
            return _instance ?? (_instance = new HomePageVM());
        }

        #region ----主页面分区播放，以及内部相关子页面可能会使用到的静态成员----

        /// <summary>
        /// 房间是否是加密房间
        /// </summary>
        private bool _bIsSecretRoom = false;
        public bool bIsSecretRoom { get { return _bIsSecretRoom; } set { Set("bIsSecretRoom", ref _bIsSecretRoom, value); } }

        #endregion
        private SettingInfo settingInfo = new SettingInfo();
        private String sPresenterStreamUrl = "";
        private Timer speakingAnimTimer;
        public Timer bossFrameAnimTimer;
        private ObservableCollection<MeetingSeatInfo> _vMeetSeats = new ObservableCollection<MeetingSeatInfo>();
        public ObservableCollection<MeetingSeatInfo> vMeetSeats { get { return _vMeetSeats; } set { Set("vMeetSeats", ref _vMeetSeats, value); } }

        private string _sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
        public string sPresenterAvatar { get { return _sPresenterAvatar; } set { Set("sPresenterAvatar", ref _sPresenterAvatar, value); } }

        private string _sPresenterNick = "";
        public string sPresenterNick { get { return _sPresenterNick; } set { Set("sPresenterNick", ref _sPresenterNick, value); } }
        private string _sAnnouncement = "";
        public string sAnnouncement { get { return _sAnnouncement; } set { Set("sAnnouncement", ref _sAnnouncement, value); } }

        private bool _bPresenterAvatarVisible = true;
        public bool bPresenterAvatarVisible { get { return _bPresenterAvatarVisible; } set { Set("bPresenterAvatarVisible", ref _bPresenterAvatarVisible, value); } }

        private bool _bPresenterOpenMike = true;
        public bool bPresenterOpenMike { get { return _bPresenterOpenMike; } set {Set("bPresenterOpenMike",ref _bPresenterOpenMike,value); } }

        private string _sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_female/0.png";
        public string sImgFemaleSpeaking { get { return _sImgFemaleSpeaking; } set { Set("sImgFemaleSpeaking", ref _sImgFemaleSpeaking, value); } }

        private string _sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_male/0.png";
        public string sImgMaleSpeaking { get { return _sImgMaleSpeaking; } set { Set("sImgMaleSpeaking", ref _sImgMaleSpeaking, value); } }

        private string _sImgBossSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_boss/0.png";
        public string sImgBossSpeaking { get { return _sImgBossSpeaking; } set { Set("sImgBossSpeaking", ref _sImgBossSpeaking, value); } }

        private WatchVM.JIAOYOU_ROOM_TYPE _iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
        public WatchVM.JIAOYOU_ROOM_TYPE iJiaoyouRoomType
        {
            get { return _iJiaoyouRoomType; }
            set
            {
                Set("iJiaoyouRoomType", ref _iJiaoyouRoomType, value);
                // The boss frame and sofa animation runs only in Order, Radio and Jukebox rooms.
                // This setter relies on bossFrameAnimTimer having been created in the constructor.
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

        public Thickness MeetingSeatItemNormalMargin = new Thickness(18, 0, 18, 2);
        public Thickness MeetingSeatItemPKLeftMargin1 = new Thickness(20, 0, 10, 2);
        public Thickness MeetingSeatItemPKLeftMargin2 = new Thickness(0, 0, 50, 2);
        public Thickness MeetingSeatItemPKRightMargin1 = new Thickness(50, 0, 0, 2);
        public Thickness MeetingSeatItemPKRightMargin2 = new Thickness(10, 0, 20, 2);

        /// <summary>
        /// 2016.08.24增加,主播是否有视频
        /// </summary>
        private bool _bHasVideo = false;
        public bool bHasVideo { get { return _bHasVideo; } set { Set("bHasVideo", ref _bHasVideo, value); } }
        //舞台
        public int iImgBossFrameAnimIndex
        {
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
        /// -1 lets the first notice, even one with version 0, pass the version check.
        /// </summary>
        private int _iLastSyncNoticeVersion = -1;
        private int iSpeakingImgIndex = 0;
        private int iSpeakingAnimImgCount = 22;
        /// <summary>
        /// 框的动图数量
        /// </summary>
        private int ibossFrameAnimImgCount = 61;
        private int ibossSofaAnimImgCount = 45;
        /// <summary>
        /// lPid &gt; 0 is used throughout as the sign that a room is active.
        /// </summary>
        public long lPid { get; set; } = 0;
        public long lTid { get; set; } = 0;
        public long lSid { get; set; } = 0;
        private int _iImgBossFrameAnimIndex = 0;
        private int _iImgBossSofaAnimIndex = 0;
        /// <summary>
        /// 主播是否在说话
        /// </summary>
        private bool _bPresentSpeaking = false;
        public bool bPresentSpeaking { get { return _bPresentSpeaking; } set { Set("bPresentSpeaking", ref _bPresentSpeaking, value); } }
        private bool _bPresentIsFemale = false;
        public bool bPresentIsFemale { get { return _bPresentIsFemale; } set { Set("bPresentIsFemale", ref _bPresentIsFemale, value); } }
        /// <summary>
        /// The 1970 start makes the first pushed notice always pass the 2-second throttle.
        /// </summary>
        private DateTime dtLastHandleMeetingNoticeTime = new DateTime(1970, 1, 1, 0, 0, 0);
        private int _iVideoWndHandle = 0;
        private bool bIsPause { get; set; } = false;
        private GetLivingInfoRsp _livingInfoRsp = null;
        /// <summary>
        /// 接待位
        /// </summary>
        private MeetingSeatInfo _receptionSeat = new MeetingSeatInfo();
        public MeetingSeatInfo ReceptionSeat { get { return _receptionSeat; } set { Set("ReceptionSeat",ref _receptionSeat,value); } }
        /// <summary>
        /// 舞台座位
        /// </summary>
        private MeetingSeatInfo _bossSeat = new MeetingSeatInfo();
        public MeetingSeatInfo BossSeat { get { return _bossSeat; } set { Set("BossSeat", ref _bossSeat, value); } }
        /// <summary>
        /// 守护位
        /// </summary>
        private MeetingSeatInfo _guardSeat = new MeetingSeatInfo();
        public MeetingSeatInfo GuardSeat { get { return _guardSeat; } set { Set("GuardSeat", ref _guardSeat, value); } }
        /// <summary>
        /// 高级守护位
        /// </summary>
        private MeetingSeatInfo _highGuardSeat = new MeetingSeatInfo();
        public MeetingSeatInfo HighGuardSeat { get { return _highGuardSeat; } set { Set("HighGuardSeat", ref _highGuardSeat, value); } }
        public HomePageVM()
        {
            try
            {
                // These are System.Timers.Timer instances, so the Elapsed handlers run on
                // thread-pool threads and raise property changes from there. The timers must exist
                // before RegistAction and any room-type change, which use them.
                speakingAnimTimer = new System.Timers.Timer();
                // 52 ms per frame over 22 frames gives a speaking loop of about 1.14 s.
                speakingAnimTimer.Interval = 52;
                speakingAnimTimer.Elapsed += SpeakingAnimTimer_Elapsed;
                bossFrameAnimTimer = new System.Timers.Timer();
                // 35 ms per frame gives about 2.1 s for the 61 frame images and about 1.6 s for
                // the 45 sofa images.
                bossFrameAnimTimer.Interval = 35;
                bossFrameAnimTimer.Elapsed += BossFrameAnimTimer_Elapsed;
                pkStartAnimTimer = new System.Timers.Timer();
                pkStartAnimTimer.Interval = 52;
                pkStartAnimTimer.Elapsed += PKStartAnimTimer_Elapsed;
                pkingCountdownTimer = new System.Timers.Timer();
                // The countdown and result timers poll every 500 ms. Their logic compares
                // wall-clock time, so the interval only affects how often the display updates.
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
            item.iSeatType = type;
            // The seat's current display position is passed for both positions, so the reset keeps
            // its place.
            item.SetDefaultData(item.iShowPos, item.iShowPos,type);
            item.bOnListVisable = true;
        }
        /// <summary>
        /// 重置麦位列表
        /// </summary>
        private void ResetMeetingSeatList()
        {
            try
            {
                // Assigns the backing field directly, so no change notification is raised when the
                // list is recreated.
                if (_vMeetSeats == null)
                {
                    _vMeetSeats = new ObservableCollection<MeetingSeatInfo>();
                }
                // Existing seat objects are reset in place rather than replaced, so bound views
                // keep their items. The list is then filled up to MAX_SEAT_COUNT with positions
                // numbered from 1, e.g. indices 0 to 7 get positions 1 to 8.
                for (int i = 0; i < vMeetSeats.Count; ++i)
                {
                    _resetSeatItem(vMeetSeats[i], MFSeatType.MFSeat_NORNAL);
                }
                for (int i = vMeetSeats.Count; i < MAX_SEAT_COUNT; ++i)
                {
                    int petMicIndex = i + 1;
                    MeetingSeatInfo item = new MeetingSeatInfo();
                    item.ItemMargin = MeetingSeatItemNormalMargin;
                    item.SetDefaultData(petMicIndex, petMicIndex,MFSeatType.MFSeat_NORNAL);
                    vMeetSeats.Add(item);
                }
                _resetSeatItem(ReceptionSeat, MFSeatType.MFSeat_RECEPTION);
                _resetSeatItem(BossSeat, MFSeatType.MFSeat_BOSS);
                _resetSeatItem(GuardSeat, MFSeatType.MFSeat_GUARD);
                _resetSeatItem(HighGuardSeat, MFSeatType.MFSeat_HIGHGUARD);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }


        private void SpeakingAnimTimer_Elapsed(Object sender,System.Timers.ElapsedEventArgs e)
        {
            try
            {
                sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_female/" + iSpeakingImgIndex.ToString() + ".png";
                sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_male/" + iSpeakingImgIndex.ToString() + ".png";
                sImgBossSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_boss/" + iSpeakingImgIndex.ToString() + ".png";
                // Cycles through 0 to 21, matching the frame files named 0.png upward.
                iSpeakingImgIndex = (++iSpeakingImgIndex) % iSpeakingAnimImgCount;
            }
            catch
            {
            }
        }
        private void BossFrameAnimTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e1)
        {
            try
            {
                // The frame and sofa indices wrap independently because their image counts differ.
                iImgBossFrameAnimIndex = (++iImgBossFrameAnimIndex) % ibossFrameAnimImgCount;
                iImgBossSofaAnimIndex = (++iImgBossSofaAnimIndex) % ibossSofaAnimImgCount;
            }
            catch (Exception e)
            {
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
            List<MeetingSeatInfo> vSeatUSerInfos = new List<MeetingSeatInfo>();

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

            foreach (MeetingSeatInfo item in vMeetSeats)//小队成员集合
            {
                vSeatUSerInfos.Add(item);
            }
            return vSeatUSerInfos;
        }

        #region ----交友直播间的API----
        public void EntryRoom(MsgBus.LocalComm.JiaoYouRoom room)
        {
            try
            {
                CommImpl.Impl.PostMessage(new CmdReport.ReportEvent
                {
                    sEventKey = "click/jiaoyou/pc/user"
                });
                if (null == room)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("参数无效，room={0}", room), false));
                    return;
                }

                // exParam must be an object[] holding the meeting response bytes at index 0 and
                // the video window handle as a boxed int at index 1.
                if (room.vData == null || room.exParam == null || ((object[])room.exParam).Length < 2)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("参数无效，room={0},room.vData={1},room.exParam={2}", room, room.vData, (object[])room.exParam), false));
                    return;
                }

                _iVideoWndHandle = (int)((object[])room.exParam)[1];
                var byteMeetingRsp = ((object[])room.exParam)[0] as List<byte>;
                if (byteMeetingRsp == null)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("参数无效，byteMeetingRsp={0}", byteMeetingRsp), false));
                    return;
                }
                GetLivingInfoRsp liveInfo = WupHelper.ByteToResp<GetLivingInfoRsp>(room.vData.ToArray());
                GetMeetingStatByUidRsp meetingRsp = WupHelper.ByteToResp<GetMeetingStatByUidRsp>(byteMeetingRsp.ToArray());

                if (null == liveInfo || meetingRsp == null)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("参数无效,解析不了，liveInfo={0}，meetingRsp={1}", liveInfo, meetingRsp), false));
                    return;
                }
                // Leaves the previous presenter's live and chat channel before any state changes.
                if (lPid > 0)
                {
                    NetImpl.Impl.WsRegLiveAndChat(lPid, false);
                }

                bIsPause = false; 

                // Room data is reset only when switching presenters. Re-entering the same
                // presenter keeps seat and contest state and only clears the pause.
                if (lPid != liveInfo.tNotice.lPresenterUid)
                {
                    NetImpl.Impl.WsRegLiveAndChat(lPid, false);
                    ResetData();
                }

                // Assigned after ResetData, which zeroes lPid.
                lPid = liveInfo.tNotice.lPresenterUid;// room.lPresenterUid;
                lTid = liveInfo.tNotice.lChannelId;// room.lChannelId;
                lSid = liveInfo.tNotice.lSubChannelId;// room.lSubChannelId;
                bIsSecretRoom = liveInfo.tNotice.bIsRoomSecret == 1;
                // A secret room performs no fetches, no chat registration and no media init, so it
                // gets no seats, streams or contest data.
                if (!bIsSecretRoom)//如果是秘密房间 则只能看不能发言 那么就 不用获取中间状态
                {
                    bIsSecretRoom = false;
                   
                    FetchPKInfo();
                    FetchMeetingState();//获取房间麦位信息
                    FetchAnnouncement();
                    NetImpl.Impl.WsRegLiveAndChat(lPid, true);

                    // The logged-in uid is tried first, then the anonymous login uid, then a
                    // random one. Random.Next returns 0 to int.MaxValue - 1, so the generated uid
                    // lies in [1399511627776, 1399511627776 + 2147483646].
                    long uid = CenterInfo.Instance().UserId(false).lUid;
                    if (uid == 0)
                    {
                        uid = CenterInfo.Instance().lAnonymousLoginUid;
                        if (uid == 0)
                        {
                            Random _ran = new Random();
                            uid = 1399511627776L + (long)_ran.Next();
                        }
                    }
                    // Must be set before HandleMeetingSyncNotice, whose video branch reads it.
                    _livingInfoRsp = liveInfo;
                    MediaInterface.init(lPid, lTid, lSid, uid, NetImpl.Impl.IsTestEnviroment(), 50, _iVideoWndHandle, 0, 0, 0, 0,
                        NetImpl.Impl.IsTestEnviroment() ? 67 : 66,ModuleType.MODULE_TYPE_JIAOYOU);
                    // The response that came with the entry request is applied right away. The
                    // state fetched above goes through the same version check, so whichever of the
                    // two is older gets dropped.
                    HandleMeetingSyncNotice(meetingRsp.tStat, false);
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// 重置房间数据
        /// </summary>
        private void ResetData(bool bExitVideo = true)
        {
            try
            {
                // Does nothing when no room is active, so none of the fields below are reset in
                // that case.
                if (lPid <= 0)
                    return;
                _livingInfoRsp = null;
                // Set to 0, not -1, so only notices with version 1 or more pass afterwards.
                _iLastSyncNoticeVersion = 0;
                bIsSecretRoom = false;
                lPid = 0;
                lTid = 0;
                lSid = 0;
                sAnnouncement =  "主播暂未填写房间介绍哦";
                // These backing fields are written directly, so no change notification is raised
                // for the avatar and nick here.
                _sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                _sPresenterNick = "";

                dtLastHandleMeetingNoticeTime = new DateTime(1970, 1, 1, 0, 0, 0);
                sPresenterStreamUrl = "";
                bPresenterOpenMike = true;
                bPresenterAvatarVisible = true;
                speakingAnimTimer.Stop();
                MediaInterface.stopAllStream(ModuleType.MODULE_TYPE_JIAOYOU);
                // Reconnecting uses bExitVideo false to pause the video instead of stopping it.
                if (bExitVideo)
                {
                    PlayVideoFun.stopVideo(ModuleType.MODULE_TYPE_JIAOYOU);
                }
                else
                {
                    PlayVideoFun.pauseVideo(ModuleType.MODULE_TYPE_JIAOYOU);
                }
                bIsPause = false;
                bPresentSpeaking = false;
                iSpeakingImgIndex = 0;
                bHasVideo = false;
                // Going through the property also disables the boss animation timer.
                iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                ResetPKData();
                ResetMeetingSeatList();
            }
            catch
            {
            }
        }
        private void RegistAction()
        {
            try
            {
                CommImpl.Impl.Register(typeof(HomePageNotice), (obj) =>
                {
                    try
                    {
                        HomePageNotice cmd = obj as HomePageNotice;
                        if (null == cmd)
                            return;
                        // Connection-close notices are ignored entirely.
                        if (cmd.eType == NoticeType.TCP_CLOSE)
                            return;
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
                        // A PlayVideo message pauses this room only while a room is active. The
                        // pause runs on the UI thread.
                        if (lPid <= 0)
                        {
                            return;
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                DoPause();
                                MediaInterface.pauseVideo(ModuleType.MODULE_TYPE_JIAOYOU);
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
                NetImpl.Impl.EventArgsPush += new EventHandler<PushArgs>((s, e) =>
                {
                    try
                    {
                        // Pushes are ignored while no room is active or the room is paused, and
                        // each kind is applied only for the current presenter.
                        if (lPid <= 0 || bIsPause)
                        {
                            return;
                        }
                        JceInputStream _is = new JceInputStream(e.vData.ToArray());

                        if (e.lUri == 1025601)
                        {
                            LiveMeetingSyncNotice syncNotice = new LiveMeetingSyncNotice();
                            syncNotice.ReadFrom(_is);
                            if (syncNotice.tStat.lPresenterUid == lPid)
                            {
                                HandleMeetingSyncNotice(syncNotice, true);
                            }
                        }
                        else if (e.lUri == 1025604)
                        {
                            MakeFriendsPKInfo pkInfo = new MakeFriendsPKInfo();
                            pkInfo.ReadFrom(_is);
                            if (pkInfo.lPid == lPid)
                            {
                                HandlePKInfo(pkInfo, true);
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
        /// 暂停当前操作：停止视频
        /// </summary>
        private void DoPause()
        {
            try
            {
                if (bIsPause)
                {
                    return;
                }
                // Setting the flag first makes repeated pauses no-ops. The flag is cleared only by
                // EntryRoom, ResetData or a successful network retry notice.
                bIsPause = true;
                speakingAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();
                MediaInterface.stopAllStream(ModuleType.MODULE_TYPE_JIAOYOU);
                MediaInterface.pauseVideo(ModuleType.MODULE_TYPE_JIAOYOU);
                // Speaking flags are cleared because no volume reports are processed while paused.
                List<MeetingSeatInfo> seatUserInfo = getSeatUserInfo();
                foreach (var item in seatUserInfo)
                {
                    item.bIsSpeaking = false;
                }
            }
            catch
            {
            }
        }
        private void _initAudioModuleAction()
        {
            CommImpl.Impl.Register(typeof(ModuleSDK2Client), (obj) =>
            {
                try
                {
                    ModuleSDK2Client data = obj as ModuleSDK2Client;
                    if (null == data || (data.iType != ModuleType.MODULE_TYPE_JIAOYOU))
                    {
                        return;
                    }
                    if ((int)data.lUri == 4)
                    {
                        if (lPid <= 0 || bIsPause)
                        {
                            return;
                        }
                        // The speaking animation starts with the first volume report after entry
                        // or a pause. ResetData and DoPause stop it.
                        if (!speakingAnimTimer.Enabled)
                        {
                            speakingAnimTimer.Start();
                        }
                        var userVoiceVol = data.objData as UserVoiceVolume;
                        // A seat counts as speaking above volume 10, the presenter above 5. A
                        // silenced seat, or one whose mic is closed, is never marked as speaking
                        // whatever its volume.
                        bool isOpenMike = (userVoiceVol.iVolume > 10);
                        List<MeetingSeatInfo> vMeetingSeats = getSeatUserInfo();
                        foreach (MeetingSeatInfo itemData in vMeetingSeats)
                        {
                            if (itemData.lUid == userVoiceVol.lUid)
                            {
                                if (itemData.bSilience || !itemData.bIsOpenMike) 
                                    itemData.bIsSpeaking = false;
                                else
                                    itemData.bIsSpeaking = isOpenMike;
                            }

                        }
                        if (userVoiceVol.lUid == lPid)
                        {
                            bPresentSpeaking = bPresenterOpenMike ? (userVoiceVol.iVolume > 5 ) : false;
                        }
                    }
                }
                catch (Exception e)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            });
            CommImpl.Impl.Register(typeof(InitEvrState), (obj) =>
            {
                try
                {
                    InitEvrState data = obj as InitEvrState;
                    if (data.iType == ModuleType.MODULE_TYPE_JIAOYOU)
                    {
                        if (lPid <= 0 || bIsPause)
                        {
                            return;
                        }
                        // The audio settings are re-applied only when the media module reports a
                        // successful init.
                        if (data.bState)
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
        /// 更新音量设置
        /// </summary>
        private void UpdateAudioSetting()
        {
            try
            {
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
                MediaInterface.setVolume(settingInfo.iVoiceVolume, ModuleType.MODULE_TYPE_JIAOYOU);

            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取公告
        /// </summary>
        private void FetchAnnouncement()
        {
            try
            {
                GetMakeFriendsAnnouncementReq req = new GetMakeFriendsAnnouncementReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lUid = lPid;
                TafReq stTafReq = new TafReq();
                stTafReq.Pack = WupHelper.MakeupPacket<GetMakeFriendsAnnouncementReq>(req,
                    "mfui",
                    "getMakeFriendsAnnouncement");
                stTafReq.act = (obj) =>
                {
                    var objRsp = WupHelper.PacketToResp<GetMakeFriendsAnnouncementRsp>(obj);
                    if (null == objRsp)
                        return;
                    // The announcement is applied only when the response has no error message and
                    // a non-empty text. Otherwise the default text from ResetData stays.
                    if (objRsp.sMessage.Length <= 0)
                    {
                        if (objRsp.sAnnouncement.Length > 0)
                            sAnnouncement = objRsp.sAnnouncement;
                    }
                };
                NetImpl.Impl.NetRequest(stTafReq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取主播麦位信息
        /// </summary>
        private void FetchMeetingState()
        {
            try
            {
                GetMeetingStatByUidReq req = new GetMeetingStatByUidReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lUid = lPid;
                TafReq stTafReq = new TafReq();
                stTafReq.Pack = WupHelper.MakeupPacket<GetMeetingStatByUidReq>(req,
                    "mfui",
                    "getMeetingStatByPresenterUid");
                stTafReq.act = (obj) =>
                 {
                     var objRsp = WupHelper.PacketToResp<GetMeetingStatByUidRsp>(obj);
                     // The fetched state goes through the same version check as pushes but skips
                     // the 2-second throttle.
                     if (null == objRsp || objRsp.tStat == null)
                         return;
                     HandleMeetingSyncNotice(objRsp.tStat, false);
                 };
                NetImpl.Impl.NetRequest(stTafReq);
            }
            catch
            {
            }
        }
        private void _updateSeatInfo(MeetingSeatInfo localSeat, MeetingSeat serverSeat)
        {
            if (localSeat == null)
                return;

            // A missing server seat is treated as an empty default seat, so the local seat is
            // cleared rather than skipped.
            if (serverSeat == null)
                serverSeat = new MeetingSeat();
            
            localSeat.iSeatType = (MFSeatType)serverSeat.iSeatTypeV2;
                 
            localSeat.lUid = serverSeat.lUid;
            // A seat counts as occupied exactly when the server uid is positive.
            localSeat.bHasUser = localSeat.lUid > 0;

            if (serverSeat.sNick.Length > 0 && localSeat.bHasUser)
            {
                localSeat.SetDefaultData(localSeat.iShowPos, localSeat.iPosServer, localSeat.iSeatType);
                localSeat.sName = serverSeat.sNick;
            }
            else
            {
                localSeat.SetDefaultData(localSeat.iShowPos, localSeat.iPosServer, localSeat.iSeatType);
            }

            if (serverSeat.sAvatarUrl.Length <= 0)
                localSeat.sAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
            else
            {
                localSeat.sAvatar = serverSeat.sAvatarUrl;
            }
            // Gender 0 means female, both here and for the presenter.
            localSeat.bIsFemale = serverSeat.iGender == 0;
            // bSilience covers both silence and mute, while bIsOpenMike follows silence only. A
            // muted seat therefore shows an open mic but gets no stream and no speaking state.
            localSeat.bSilience = serverSeat.iSilence == 1 || serverSeat.iMute == 1;

            localSeat.bIsOpenMike = serverSeat.iSilence != 1;
            localSeat.bIsLock = serverSeat.iLocked == 1;
            // Context values are strings, and the numeric ones go through Int32.Parse, which
            // throws on text that isn't a number. Keys absent from a present context leave the
            // previous device id and stream name in place.
            if (serverSeat.mpContext != null)
            {
                if (serverSeat.mpContext.ContainsKey("guid"))
                    localSeat.sDeviceId = serverSeat.mpContext["guid"];
                if (serverSeat.mpContext.ContainsKey("stream_name"))
                    localSeat.sStreamUrl = serverSeat.mpContext["stream_name"];
                localSeat.sSeatUrl = serverSeat.sSeatUrl;
                localSeat.sCharm = serverSeat.sCharm;

                localSeat.iNobleLevel = serverSeat.mpContext.ContainsKey("noble_level") ? Int32.Parse(serverSeat.mpContext["noble_level"]) : 0;
                if (serverSeat.mpContext.ContainsKey("noble_super_god"))
                {
                    if (Int32.Parse(serverSeat.mpContext["noble_super_god"]) == 1)
                        localSeat.iAttrType = 66;
                }

            }
            else
            {
                localSeat.sCharm = "";
                localSeat.sDeviceId = "";
                localSeat.sStreamUrl = "";
                localSeat.sSeatUrl = "";
                localSeat.iNobleLevel = 0;
                localSeat.bIsLock = false;
                localSeat.iAttrType = 0;

            }

            localSeat.bOnListVisable = true;
            // Empty seats take their display and server positions from the server's iPos.
            if (serverSeat.lUid == 0)
            {
                localSeat.SetDefaultData(serverSeat.iPos, serverSeat.iPos, localSeat.iSeatType);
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
                // one. The initial -1 lets a first notice with version 0 through, but after
                // ResetData the recorded version is 0, so a notice must then carry version 1 or
                // more.
                if (!(lPid > 0 && syncNotice.tStat != null && lPid == syncNotice.tStat.lPresenterUid && !bIsPause && syncNotice.iVersion > _iLastSyncNoticeVersion))
                {
                    return;
                }
                if (bCanThrow)
                {
                    // Only pushed notices (bCanThrow true) are throttled, to one every 2 seconds.
                    // Fetched notices always pass, but they still move the timestamp, so a push
                    // arriving within 2 seconds of a fetch is dropped.
                    if ((DateTime.Now - dtLastHandleMeetingNoticeTime).TotalSeconds < 2)
                    {
                        return;
                    }
                }
                dtLastHandleMeetingNoticeTime = DateTime.Now;
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    lock (this)
                    {
                        bPresentIsFemale = syncNotice.tStat.iPresenterGender == 0 ? true : false;
                    // The version is recorded inside the UI callback, not when the notice is
                    // accepted, so two notices queued before the dispatcher runs both pass the
                    // version check above.
                    _iLastSyncNoticeVersion = syncNotice.iVersion;
                        //20160618 房间类型可能会变化，在这里更新一下房间类型
                        switch (syncNotice.tStat.iModeV2)//yy中对下麦上麦的排序，和服务器的排序不同，yy：0为抢麦--1为排麦；服务器 1为排麦--2为抢麦
                        {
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

                        // In auction mode every server seat and applicant is forced to seat type 0
                        // before the seat loop, so all occupants go into the normal seat list and
                        // none into the boss, reception or guard seats. This changes the notice
                        // objects themselves.
                        if (iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Auction)//如果是抢麦模式
                        {
                            foreach (ApplyUser au in syncNotice.tStat.vApplyList)
                            {
                                au.iSeatType = 0;
                            }
                            foreach (MeetingSeat ms in syncNotice.vSeats)
                            {
                                ms.iSeatTypeV2 = 0;
                            }

                        }


                        bool newHasVideo = false;
                        if (syncNotice != null && syncNotice.tStat != null && syncNotice.tStat.mpContext != null && syncNotice.tStat.mpContext.ContainsKey("has_video"))
                        {
                            newHasVideo = Int32.Parse(syncNotice.tStat.mpContext["has_video"]) == 1;
                        }


                        // j counts normal seats filled so far. Server seat types 1 to 4 go to the
                        // boss, reception, guard and high guard seats, and any other type takes
                        // the next normal seat in server order. Normal seats the notice doesn't
                        // mention keep their previous data.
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
                        if (newHasVideo != bHasVideo)
                        {
                            bHasVideo = newHasVideo;
                        }
                        try
                        {
                            UpdateMeetingSeatHighLightState();
                            if (newHasVideo == false)
                            {
                                PlayVideoFun.stopVideo(ModuleType.MODULE_TYPE_JIAOYOU);
                            }
                            else
                            {
                                MediaInterface.updateWnd(_iVideoWndHandle, ModuleType.MODULE_TYPE_JIAOYOU);
                                // Reads _livingInfoRsp, which EntryRoom assigns before it handles
                                // the first meeting state.
                                PlayVideoFun.play(_livingInfoRsp.tNotice, _livingInfoRsp.tStreamSettingNotice.iBitRate, syncNotice, ModuleType.MODULE_TYPE_JIAOYOU);
                            }
                            List<MeetingSeatInfo> vMettingSeats = getSeatUserInfo();
                            // Streams are rebuilt after the seats are updated, because the stream
                            // names are read from the seat items.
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
        private void UpdateAudioStream(List<MeetingSeatInfo> vMeetingSeatInfos)
        {
            try
            {
                if (lPid <= 0)
                    return;
                MoreStreamsInfo stLiveInfo = new MoreStreamsInfo();
                stLiveInfo.vStreamsInfo = new List<StreamInfo>();
                // The presenter's audio stream is added only while the mic is open, a stream name
                // is known and the presenter has no video, and only in Jiaoyou_Room or auction
                // rooms.
                if (bPresenterOpenMike && sPresenterStreamUrl.Length > 0 && !bHasVideo)//主持人说话了，且有音频，又没开视频
                {
                    StreamInfo presenterStreamInfo = new StreamInfo();
                    presenterStreamInfo.lUid = lPid;
                    presenterStreamInfo.sStreamName = sPresenterStreamUrl;
                    presenterStreamInfo.sNick = sPresenterNick;
                    presenterStreamInfo.lPresenterUid = lPid;

                    if (iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room || iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                    {
                        stLiveInfo.vStreamsInfo.Add(presenterStreamInfo);
                    }
                }
                if (vMeetingSeatInfos != null)
                {
                    foreach (MeetingSeatInfo itemData in vMeetingSeatInfos)//小队成员集合
                    {
                        // A seat contributes a stream only when occupied, not silenced (silence or
                        // mute) and with a stream name.
                        if (itemData.bHasUser && !itemData.bSilience && itemData.sStreamUrl.Length > 0)
                        {
                            StreamInfo memberStreamInfo = new StreamInfo();
                            memberStreamInfo.lUid = itemData.lUid;
                            memberStreamInfo.sStreamName = itemData.sStreamUrl;
                            memberStreamInfo.sNick = itemData.sName;
                            memberStreamInfo.lPresenterUid = lPid;
                            stLiveInfo.vStreamsInfo.Add(memberStreamInfo);
                        }
                    }
                }
                // An empty stream list stops all streams, so a room with nobody audible plays
                // nothing.
                if (stLiveInfo.vStreamsInfo.Count > 0)
                    MediaInterface.beginStreams(stLiveInfo, ModuleType.MODULE_TYPE_JIAOYOU);
                else
                    MediaInterface.stopAllStream(ModuleType.MODULE_TYPE_JIAOYOU);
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
                                // Only the first empty, unlocked seat in getSeatUserInfo order is
                                // highlighted, and only in Jiaoyou_Room. In any other room type
                                // bHasHighLightItem stays false and every empty seat ends up
                                // unhighlighted. Because getSeatUserInfo lists special seats only
                                // when occupied, the highlight can only land on a normal seat.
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
                long lPresenterUid = 0;
                if (null != cmd && null != cmd.obj)
                {
                    // obj is read as the presenter uid. A missing or non-numeric value leaves it
                    // at 0.
                    long.TryParse(cmd.obj.ToString(), out lPresenterUid);
                }
                switch (cmd.eType)
                {
                    case NoticeType.TCP_RECONNECT:
                        {//断网重连
                            // After a reconnect the room is reset only when the notice names a
                            // different presenter than the current one.
                            if (lPid > 0 && lPid != lPresenterUid)
                            {
                                ResetData(false);
                                PlayVideoFun.stopVideo(ModuleType.MODULE_TYPE_JIAOYOU);
                            }
                            break;
                        }
                    case NoticeType.NAVIGATE_ANOTHER_PAGE:
                        {
                            if (lPid > 0)
                            {
                                DoPause();
                            }
                            break;
                        }
                    case NoticeType.SETTING_CHANGED:
                        // The whole SettingInfo is replaced, and the volume is re-applied to both
                        // the audio and video paths.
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
                            // This clears the pause without re-fetching state, so seats update
                            // again only once new pushes arrive.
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
        public enum JiaoYouPKReuslt
        {
            kWin = 1,
            kFail = 2,
            kDraw = 3
        }
        public enum JiaoYouPKState
        {
            kNone = -1,
            kPKing = 0,
            kNormalEnd,
            kForceEnd,
            kShowPKResult
        }
        public enum PKLogType { kCmdStarPK = 1, kGetInfo = 2, kPush = 3 }
        public enum SEAT_MODE_TYPE { One_Mode = 0, Two_Mode = 1 }

        private JiaoYouPKState _ePKSatae = JiaoYouPKState.kNone;
        public JiaoYouPKState ePKSatae { get { return _ePKSatae; } set { Set("ePKSatae", ref _ePKSatae, value); } }
        /// <summary>
        /// 队伍A PK 结果
        /// </summary>
        private JiaoYouPKReuslt _eTeamAPKResult = JiaoYouPKReuslt.kWin;
        public JiaoYouPKReuslt eTeamAPKResult { get { return _eTeamAPKResult; } set { Set("eTeamAPKResult", ref _eTeamAPKResult, value); } }
        /// <summary>
        /// 队伍B PK结果
        /// </summary>
        private JiaoYouPKReuslt _eTeamBPKResult = JiaoYouPKReuslt.kWin;
        public JiaoYouPKReuslt eTeamBPKResult { get { return _eTeamBPKResult; } set { Set("eTeamBPKResult", ref _eTeamBPKResult, value); } }
        private bool _bShowFireIcon = false;
        public bool bShowFireIcon { get { return _bShowFireIcon; } set { Set("bShowFireIcon", ref _bShowFireIcon, value); } }
        /// <summary>
        /// 是否显示PK面板
        /// </summary>
        private bool _bPKBarVisible = false;
        public bool bPKBarVisible { get { return _bPKBarVisible; } set { Set("bPKBarVisible", ref _bPKBarVisible, value); } }
        /// <summary>
        /// PK状态图片
        /// </summary>
        private string _sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
        public string sImgPK { get { return _sImgPK; } set { Set("sImgPK", ref _sImgPK, value); } }
        /// <summary>
        /// PK过程的文本显示
        /// </summary>
        private string _sPKProcessText = "";
        public string sPKProcessText { get { return _sPKProcessText; } set { Set("sPKProcessText", ref _sPKProcessText, value); } }
        /// <summary>
        /// PK队伍A的分数
        /// </summary>
        private long _lTeamAScore = 0;
        public long lTeamAScore { get { return _lTeamAScore; } set { Set("lTeamAScore", ref _lTeamAScore, value); } }
        /// <summary>
        /// PK队伍B的分数
        /// </summary>
        private long _lTeamBScore = 0;
        public long lTeamBScore { get { return _lTeamBScore; } set { Set("lTeamBScore", ref _lTeamBScore, value); } }
        private long lPKTotalSecond = 0;
        private long lShowPKResultTotalSecond = 0;
        /// <summary>
        /// PK开始动图最大数量
        /// </summary>
        private int iPKStartAnimImgCount = 20;
        private int iPKStartAnimImgIndex = 0;
        private long lPKSessionId = 0;
        /// <summary>
        /// 重置相关的PK数据
        /// </summary>
        private void ResetPKData()
        {
            try
            { 
                    ePKSatae = JiaoYouPKState.kNone;//重置PK状态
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
                    eTeamAPKResult = JiaoYouPKReuslt.kWin;
                    eTeamBPKResult = JiaoYouPKReuslt.kWin;
                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                    
                    // Applies the normal margins, since bPKBarVisible was just cleared.
                    UpdateMeetingSeatItemMarginByPKState();
            }
            catch
            {
            }
        }
        private DateTime dtStartPKTime = new DateTime();
        private DateTime dtShowPKResultStartTime = new DateTime();
        private Timer pkingCountdownTimer;
        private Timer pkShowResultTimer;
        private Timer pkStartAnimTimer;

        private void PKingCountdownTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                TimeSpan ts = DateTime.Now - dtStartPKTime;
                // Elapsed seconds are truncated, so the displayed value changes at most once per
                // second even though the timer polls every 500 ms. Example: total 180, elapsed
                // 55.7 s gives 125 left, shown as "02:05".
                long lOffsetSecond = ((long)ts.TotalSeconds);
                if (lOffsetSecond > lPKTotalSecond)
                {
                    pkingCountdownTimer.Stop();
                    // When time runs out locally, the client switches to a 15-second result
                    // display by itself unless the server's result state has already started the
                    // result timer.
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
                    long lDiff = lPKTotalSecond - lOffsetSecond;
                    // The fire icon appears once 30 seconds or fewer remain and stays until the
                    // result phase clears it.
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
        private void PKShowResultTimer_Elapsed(Object sender,ElapsedEventArgs e) {
            
            try
            {
                // Once the result phase has lasted longer than its duration, all contest data is
                // cleared.
                if ((DateTime.Now - dtShowPKResultStartTime).TotalSeconds > lShowPKResultTotalSecond)
                {
                    pkShowResultTimer.Stop();
                    ResetPKData();
                    //重置
                }
            }
            catch
            {

            }
        }
        private void PKStartAnimTimer_Elapsed(Object sender,ElapsedEventArgs e1)
        {
            try
            {
                iPKStartAnimImgIndex++;
                // Frames 1 to 20 are shown, and the timer stops when the index reaches 21. Frame
                // 20 is the final image, which is also the static image used when no animation
                // plays.
                if (iPKStartAnimImgIndex> iPKStartAnimImgCount)
                {
                    pkStartAnimTimer.Stop();
                }
                else
                {
                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/" + iPKStartAnimImgIndex.ToString() + ".png";
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }
        private void UpdateMeetingSeatItemMarginByPKState()
        {
            try
            {
                for (int i = 0; i < vMeetSeats.Count; ++i)
                {
                    // Margins repeat every four seats: indices 0, 1, 4 and 5 take the left margins
                    // and 2, 3, 6 and 7 the right ones while the contest bar is visible. Otherwise
                    // all seats use the normal margin.
                    if (i == 0 || i == 4)
                    {
                        vMeetSeats[i].ItemMargin = bPKBarVisible == false ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin1;
                    }
                    else if (i == 1 || i == 5)
                    {
                        vMeetSeats[i].ItemMargin = bPKBarVisible == false ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin2;
                    }
                    else if (i == 2 || i == 6)
                    {
                        vMeetSeats[i].ItemMargin = bPKBarVisible == false ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin1;
                    }
                    else if (i == 3 || i == 7)
                    {
                        vMeetSeats[i].ItemMargin = bPKBarVisible == false ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin2;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 获取PK信息
        /// </summary>
        private void FetchPKInfo()
        {
            try
            {
                GetMakeFriendsPKInfoReq req = new GetMakeFriendsPKInfoReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lPid = lPid;
                TafReq stTafReq = new TafReq();
                stTafReq.Pack = WupHelper.MakeupPacket<GetMakeFriendsPKInfoReq>(req,
                   "mfui",
                   "getMakeFriendsPKInfo");
                stTafReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    // A non-zero return code leaves the current contest state unchanged.
                    if (iRetCode != 0)
                    {
                        return;
                    }
                    var objRsp = WupHelper.PacketToResp<GetMakeFriendsPKInfoRsp>(obj);
                    if (null == objRsp)
                        return;
                    HandlePKInfo(objRsp.tPKInfo, false);
                };
             NetImpl.Impl.NetRequest(stTafReq);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// 处理交友间PK信息
        /// </summary>
        /// <param name="pkInfo"></param>
        private void HandlePKInfo(MakeFriendsPKInfo pkInfo,bool bMayShowStartAnim)
        {
            try
            {
                // Infos without a positive session id, for another presenter, or received while
                // paused are ignored.
                if (null == pkInfo || 0 >= pkInfo.lPKSessionId || lPid <= 0 || pkInfo.lPid != lPid || bIsPause)
                {
                    return;
                }
                // A new session id clears all state left by a previous session before the new one
                // is applied. A first session (id 0 locally) needs no reset.
                if (lPKSessionId != pkInfo.lPKSessionId)
                {
                    if (lPKSessionId > 0)
                    {
                        ResetPKData();
                    }
                    lPKSessionId = pkInfo.lPKSessionId;
                }
                JiaoYouPKState iTargetState = ConvertPKState(pkInfo.iStatus);
                bPKBarVisible = !(iTargetState == JiaoYouPKState.kNone);
                // Both end states clear the panel at once. ResetPKData also sets bPKBarVisible
                // back to false, overriding the assignment just above.
                if (iTargetState == JiaoYouPKState.kForceEnd || iTargetState == JiaoYouPKState.kNormalEnd)
                {
                    ResetPKData();
                }
                else
                {
                    // Start-of-state work runs only when the state changes. Repeated pushes in the
                    // same state only refresh the scores below.
                    if (ePKSatae != iTargetState)//20160909点唱住继续PK时丢失动图信息
                    {
                        switch (iTargetState)
                        {
                            case JiaoYouPKState.kPKing:
                               
                                
                                // Pushes play the start animation. The initial fetch on entry
                                // shows the last frame straight away, because the contest is
                                // already under way.
                                if (bMayShowStartAnim)
                                {
                                    if (!(pkStartAnimTimer.Enabled))
                                        pkStartAnimTimer.Start();
                                }
                                else
                                {
                                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/20.png";
                                }
                                // The countdown runs from the local time this info was received
                                // plus the server's remaining seconds, not from the contest's real
                                // start.
                                dtStartPKTime = DateTime.Now;
                                lPKTotalSecond = (long)pkInfo.lRemainingSecond;
                                if (!(pkingCountdownTimer.Enabled))
                                    pkingCountdownTimer.Start();
                                break;
                            case JiaoYouPKState.kShowPKResult:
                                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/20.png";
                                dtShowPKResultStartTime = DateTime.Now;
                                // The length of the result display comes from the server here,
                                // while the local fallback at countdown end uses a fixed 15 s.
                                lShowPKResultTotalSecond = (long)pkInfo.lRemainingSecond;
                                if (pkInfo.tTeam1 != null)
                                    lTeamAScore = pkInfo.tTeam1.lScore;
                                if (pkInfo.tTeam2 != null)
                                    lTeamBScore = pkInfo.tTeam2.lScore;
                               
                                if (pkingCountdownTimer.Enabled)
                                    pkingCountdownTimer.Stop();
                                if (!pkShowResultTimer.Enabled)
                                    pkShowResultTimer.Start();
                                sPKProcessText = "已结束";
                                bShowFireIcon = false;
                                // The team results mirror each other, so equal scores give both
                                // teams kDraw.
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
                                break;
                            default:
                                break;
                        }
                        UpdateMeetingSeatItemMarginByPKState();
                    }
                    if (iTargetState == JiaoYouPKState.kPKing)
                    {
                        if (pkInfo.tTeam1 != null)
                            lTeamAScore = pkInfo.tTeam1.lScore;
                        if (pkInfo.tTeam2 != null)
                            lTeamBScore = pkInfo.tTeam2.lScore;
                    }
                }
                // ePKSatae is set after any ResetPKData call above, so after an end state it holds
                // kNormalEnd or kForceEnd, not kNone. A later kPKing for the same session
                // therefore still counts as a state change.
                ePKSatae = iTargetState;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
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
                switch (iStatus)
                {
                    // Server status values 0 to 3 map in order. Any other value becomes kNone,
                    // which hides the contest bar.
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
