/*
 * Drives a room preview page. A start-living notice records the room ids, fetches PK, seat and
 * announcement data, subscribes to the room's signal, and then plays either video or a
 * multi-stream voice session. Network pushes and fetched snapshots then update the presenter, the
 * eight mic seats and the PK bar. Timers animate the speaking icons and run the PK countdown and
 * result display. The positive room id in lPid gates nearly every handler, and bIsPause (set by
 * DoPause, cleared by ResetData) makes pushes, PK info, seat notices and audio events be ignored.
 */
using System;
using System.Collections.Generic;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using ZENTERIX;
using Wup;
using RalsaVel;
using System.Windows;
using System.Collections.ObjectModel;
using System.Timers;
using Zenterix.AudioModule.Interface;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdJiaoYou;
using WSRegHelper = Zenterix.JiaoYouOrder.ViewModel.WSRegHelper;

namespace Zenterix.JiaoYou.ViewModel
{
    /// <summary>
    /// Exposes bindable presenter, seat and PK properties for the page. All message-bus and push
    /// handlers are registered once in the constructor. The three System.Timers timers raise
    /// Elapsed on thread-pool threads, so their property updates do not run on the UI thread.
    /// </summary>
    public class HomePageVM : GalaSoft.MvvmLight.ViewModelBase
    {
        public enum PKLogType : int
        {
            kCmdStarPK = 1,
            kGetInfo = 2,
            kPush = 3,
        }
        /// <summary>
        /// Treated as the presenter uid of the current room: compared with the sync notice's
        /// lPresenterUid and sent as lUid in requests and audio streams. A value of 0 or less means
        /// there is no room.
        /// </summary>
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        /// <summary>
        /// Set by DoPause and reset to false only in ResetData. While it is true, pushes, PK info,
        /// sync notices, volume events and audio-init events all return early.
        /// </summary>
        private bool bIsPause { get; set; }
        /// <summary>
        /// Read from NetImpl when the instance is built. Its LoginArgs supply the anonymous uid and
        /// token for audio, and it fills the UserId of every request.
        /// </summary>
        public LoginProxy loginProxy = NetImpl.Impl.loginProxy;
        /// <summary>
        /// Replaced wholesale by a kSettingInfo notice. Its iVoiceVolume sets both the voice-room
        /// playback volume and the video volume.
        /// </summary>
        private SettingInfo settingInfo = new SettingInfo();

    //房间信息
		private bool _bIsSecretRoom;
	    /// <summary>
	    /// Set on every start-living notice. When it is true, HandleLivingInfo stores the ids but
	    /// fetches nothing and starts no media.
	    /// </summary>
	    public bool bIsSecretRoom
		{
			get
			{
				return _bIsSecretRoom;
			}
			set
			{
				Set("bIsSecretRoom", ref _bIsSecretRoom, value);
			}
		}

        private ObservableCollection<MeetingSeatInfo> _vMeetSeats = new ObservableCollection<MeetingSeatInfo>();
        /// <summary>
        /// Rebuilt from each accepted sync notice as eight entries for positions 1 to 8. The whole
        /// collection is replaced only when its count differs from eight. Otherwise the existing
        /// items are patched in place, so bound item views stay alive.
        /// </summary>
        public ObservableCollection<MeetingSeatInfo> vMeetSeats
        {
            get
            {
                return _vMeetSeats;
            }
            set
            {
                Set("vMeetSeats", ref _vMeetSeats, value);
            }
        }

        /// <summary>
        /// Taken from the presenter stat's "stream_name" context entry. It is kept from the
        /// previous notice when a later notice lacks that key. UpdateAudioStream adds it only while
        /// the presenter mic is open.
        /// </summary>
        private string sPresenterStreamUrl = "";
        /// <summary>
        /// Placeholder image, restored on reset and whenever a notice carries an empty avatar URL.
        /// </summary>
        private string _sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
        public string sPresenterAvatar
        {
            get
            {
                return _sPresenterAvatar;
            }
            set
            {
                Set("sPresenterAvatar", ref _sPresenterAvatar, value);
            }
        }

        private string _sPresenterNick = "";
        public string sPresenterNick
        {
            get
            {
                return _sPresenterNick;
            }
            set
            {
                Set("sPresenterNick", ref _sPresenterNick, value);
            }
        }

        private string _sAnnouncement = "";
        public string sAnnouncement
        {
            get
            {
                return _sAnnouncement;
            }
            set
            {
                Set("sAnnouncement", ref _sAnnouncement, value);
            }
        }

        /// <summary>
        /// Starts false and is switched on by the first accepted sync notice. ResetData hides it
        /// again.
        /// </summary>
        private bool _bPresenterAvatarVisible;
        public bool bPresenterAvatarVisible
        {
            get
            {
                return _bPresenterAvatarVisible;
            }
            set
            {
                Set("bPresenterAvatarVisible", ref _bPresenterAvatarVisible, value);
            }
        }

        private bool _bPresenterOpenMike = true;
        /// <summary>
        /// False only when the presenter stat reports iSilence == 1. It then keeps the presenter
        /// out of the audio stream list and forces bPresentSpeaking off.
        /// </summary>
        public bool bPresenterOpenMike
        {
            get
            {
                return _bPresenterOpenMike;
            }
            set
            {
                Set("bPresenterOpenMike", ref _bPresenterOpenMike, value);
            }
        }

        private string _sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_female/0.png";
        /// <summary>
        /// Current frame of the female speaking animation. SpeakingAnimTimer_Elapsed rewrites it on
        /// every tick.
        /// </summary>
        public string sImgFemaleSpeaking
        {
            get
            {
                return _sImgFemaleSpeaking;
            }
            set
            {
                Set("sImgFemaleSpeaking", ref _sImgFemaleSpeaking, value);
            }
        }

        private string _sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_male/0.png";
        public string sImgMaleSpeaking
        {
            get
            {
                return _sImgMaleSpeaking;
            }
            set
            {
                Set("sImgMaleSpeaking", ref _sImgMaleSpeaking, value);
            }
        }

        /// <summary>
        /// Applied by UpdateMeetingSeatItemMarginByPKState. Indices 0–3 and 4–7 get the same
        /// pattern. While the PK bar shows, the 50-unit right margin of the second seat and the
        /// 50-unit left margin of the third seat open a 100-unit gap in the middle of each group of
        /// four.
        /// </summary>
        public Thickness MeetingSeatItemNormalMargin = new Thickness(18, 0, 18, 0);
        public Thickness MeetingSeatItemPKLeftMargin1 = new Thickness(20, 0, 10, 0);
        public Thickness MeetingSeatItemPKLeftMargin2 = new Thickness(0, 0, 50, 0);
        public Thickness MeetingSeatItemPKRightMargin1 = new Thickness(50, 0, 0, 0);
        public Thickness MeetingSeatItemPKRightMargin2 = new Thickness(10, 0, 20, 0);

        /// <summary>
        /// ResetData sets this back to -1.
        /// </summary>
        private int _iLastSyncNoticeVersion = -1;

		private bool _bHasVideo;
        /// <summary>
        /// Mirrors the "has_video" context entry of the presenter stat: true only when it parses to
        /// 1, and false when the key is missing.
        /// </summary>
        public bool bHasVideo
        {
            get
            {
                return _bHasVideo;
            }
            set
            {
                Set("bHasVideo", ref _bHasVideo, value);
            }
        }

        /// <summary>
        /// Fires every 52 ms once started in the audio-only path. It is stopped by DoPause and
        /// ResetData.
        /// </summary>
        System.Timers.Timer speakingAnimTimer;
        /// <summary>
        /// Frames 0 to 21 are cycled, so one loop of the speaking animation takes about 22 × 52 =
        /// 1144 ms.
        /// </summary>
        int iSpeakingAnimImgCount = 22;
        int iSpeakingImgIndex = 0;

	    private bool _bPresentSpeaking;
	    public bool bPresentSpeaking
		{
			get
			{
				return _bPresentSpeaking;
			}
			set
			{
                Set("bPresentSpeaking", ref _bPresentSpeaking, value);
            }
        }

        /// <summary>
        /// Time of the last handled seat notice, used for the 2-second throttle on pushed notices.
        /// Starting at 1970 ensures the first push after a reset always passes the throttle.
        /// </summary>
        private DateTime dtLastHandleMeetingNoticeTime = new DateTime(1970, 1, 1,0 ,0, 0);

        private bool _bPresentIsFemale;
        /// <summary>
        /// Set from the presenter gender in each accepted notice, where gender 0 maps to true.
        /// </summary>
        public bool bPresentIsFemale
        {
            get
            {
                return _bPresentIsFemale;
            }
            set
            {
                Set("bPresentIsFemale", ref _bPresentIsFemale, value);
            }
        }

        //PK
        public enum JiaoYouPKState
        {
            /// <summary>
            /// ConvertPKState maps server iStatus 0–3 to kPKing through kShowPKResult. Any other
            /// status becomes kNone, which hides the PK bar.
            /// </summary>
            kNone = -1,
            kPKing = 0,
            kNormalEnd = 1,
            kForceEnd = 2,
            kShowPKResult = 3,
            // The Module generation's names (its anchor view and its WatchVM).
            EEnabling = kPKing,
        }
        /// <summary>
        /// kLose is an alias with the same value as kFail, so the two compare equal.
        /// </summary>
        public enum JiaoYouPKReuslt
        {
            kWin =1,
            kFail =2,
            kDraw=3,
            kLose = kFail,
        }
        /// <summary>
        /// Written at the end of every accepted HandlePKInfo call and cleared to kNone by
        /// ResetPKData. Transitions are detected by comparing against this value.
        /// </summary>
        JiaoYouPKState _ePKSatae = JiaoYouPKState.kNone;
        public JiaoYouPKState ePKSatae
        {
            get
            {
                return _ePKSatae;
            }
            set
            {
                Set("ePKSatae", ref _ePKSatae, value);
            }
        }
        /// <summary>
        /// Defaults to kWin, and ResetPKData restores that default. Real results are assigned only
        /// when the kShowPKResult state is entered.
        /// </summary>
        JiaoYouPKReuslt _eTeamAPKResult = JiaoYouPKReuslt.kWin;
        public JiaoYouPKReuslt eTeamAPKResult
        {
            get
            {
                return _eTeamAPKResult;
            }
            set
            {
                Set("eTeamAPKResult", ref _eTeamAPKResult, value);
            }
        }
        JiaoYouPKReuslt _eTeamBPKResult = JiaoYouPKReuslt.kWin;
        public JiaoYouPKReuslt eTeamBPKResult
        {
            get
            {
                return _eTeamBPKResult;
            }
            set
            {
                Set("eTeamBPKResult", ref _eTeamBPKResult, value);
            }
        }
        private bool _bShowFireIcon;
        /// <summary>
        /// Turned on by the countdown once 30 or fewer seconds remain. It is turned off when the
        /// result phase begins or on reset.
        /// </summary>
        public bool bShowFireIcon
        {
            get
            {
                return _bShowFireIcon;
            }
            set
            {
                Set("bShowFireIcon", ref _bShowFireIcon, value);
            }
        }
        private bool _bPKBarVisible;
        /// <summary>
        /// True whenever the server state maps to anything other than kNone.
        /// UpdateMeetingSeatItemMarginByPKState reads it to choose seat margins.
        /// </summary>
        public bool bPKBarVisible
        {
            get
            {
                return _bPKBarVisible;
            }
            set
            {
                Set("bPKBarVisible", ref _bPKBarVisible, value);
            }
        }
        private long _lTeamAScore = 0;
        public long lTeamAScore
        {
            get
            {
                return _lTeamAScore;
            }
            set
            {
                Set("lTeamAScore", ref _lTeamAScore, value);
            }
        }
        private long _lTeamBScore = 0;
        public long lTeamBScore
        {
            get
            {
                return _lTeamBScore;
            }
            set
            {
                Set("lTeamBScore", ref _lTeamBScore, value);
            }
        }

        private string _sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
        public string sImgPK
        {
            get
            {
                return _sImgPK;
            }
            set
            {
                Set("sImgPK", ref _sImgPK, value);
            }
        }
        private string _sPKProcessText = "";
        public string sPKProcessText
        {
            get
            {
                return _sPKProcessText;
            }
            set
            {
                Set("sPKProcessText", ref _sPKProcessText, value);
            }
        }
        /// <summary>
        /// Countdown length captured from lRemainingSecond when kPKing is entered. The remaining
        /// time is then measured locally against dtStartPKTime.
        /// </summary>
        long lPKTotalSecond = 0;
        /// <summary>
        /// Length of the result phase: the server's lRemainingSecond for kShowPKResult, or a fixed
        /// 15 when the local countdown runs out first.
        /// </summary>
        long lShowPKResultTotalSecond = 0;
        DateTime dtStartPKTime = new DateTime();
        DateTime dtShowPKResultStartTime = new DateTime();
        /// <summary>
        /// Incremented before each frame is shown, so frames 1 to 20 play and frame 20 stays
        /// visible afterwards.
        /// </summary>
        int iPKStartAnimImgIndex = 0;
        int iPKStartAnimImgCount = 20;
        /// <summary>
        /// Identifies the PK session being displayed. A different positive id from the server
        /// discards the old session's state first.
        /// </summary>
        long lPKSessionId = 0;

        /// <summary>
        /// The countdown and result timers tick every 500 ms, so the mm:ss text changes at least
        /// once per wall-clock second.
        /// </summary>
        System.Timers.Timer pkingCountdownTimer;
        System.Timers.Timer pkShowResultTimer;
        System.Timers.Timer pkStartAnimTimer;

	    private static HomePageVM _instance;
        /// <summary>
        /// Lazily creates one shared instance on first call, and the constructor runs its bus
        /// registrations at that point.
        /// </summary>
        public static HomePageVM Instance()
        {
            return _instance ?? (_instance = new HomePageVM());
        }
        /// <summary>
        /// Creates the timers without starting them, then subscribes to the message bus and push
        /// events. Any exception is swallowed, which can leave later steps, such as the audio
        /// handlers, unregistered.
        /// </summary>
        public HomePageVM()
        {
            try
            {
                speakingAnimTimer = new System.Timers.Timer();
                speakingAnimTimer.Interval = 52;
                speakingAnimTimer.Elapsed += new ElapsedEventHandler(SpeakingAnimTimer_Elapsed);

                pkStartAnimTimer = new System.Timers.Timer();
                pkStartAnimTimer.Interval = 52;
                pkStartAnimTimer.Elapsed += new ElapsedEventHandler(PKStartAnimTimer_Elapsed);
                pkingCountdownTimer = new System.Timers.Timer();
                pkingCountdownTimer.Interval = 500;
                pkingCountdownTimer.Elapsed += new ElapsedEventHandler(PKingCountdownTimer_Elapsed);
                pkShowResultTimer = new System.Timers.Timer();
                pkShowResultTimer.Interval = 500;
                pkShowResultTimer.Elapsed += new ElapsedEventHandler(PKShowResultTimer_Elapsed);

                // Nothing in this class unregisters these handlers, so they stay subscribed for as
                // long as the instance is referenced.
                RegistAction();
                _initAudioModuleAction();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Advances the female and male frames together, wrapping with a modulo: index 21 becomes
        /// (21 + 1) % 22 = 0.
        /// </summary>
        private void SpeakingAnimTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_female/" + iSpeakingImgIndex + ".png";
                sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_male/" + iSpeakingImgIndex + ".png";
                iSpeakingImgIndex = (iSpeakingImgIndex + 1) % iSpeakingAnimImgCount;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Switches the page to a new room. The fetches it starts answer asynchronously, and each
        /// response is later checked against the new lPid before it is applied.
        /// </summary>
        private void HandleLivingInfo(LiveInfo info)
        { 
            try
            {
                if (info == null)
                {
                    return;
                }

                // The old room's signal must be unregistered with the old ids before they are
                // overwritten just below.
                if (lPid > 0)
                {
                    WSRegHelper.Instance().RegisterHomePageSignal(lPid, lTid, lSid, false);
                }

                lPid = info.lPid;
                lTid = info.lTid;
                lSid = info.lSid;

                if (info.bRoomSecret)
                {
					bIsSecretRoom = true;
                }
                else
                {
					bIsSecretRoom = false;
                    // These three requests and the signal registration run only for non-secret
                    // rooms. Their results arrive through HandlePKInfo, HandleMeetingSyncNotice
                    // and the announcement callback.
                    FetchPKInfo();
					FetchMeetingState();
                    FetchAnnouncement();
                    WSRegHelper.Instance().RegisterHomePageSignal(lPid, lTid, lSid, true);

                    // The as-cast yields null for any other payload type, which then selects the
                    // audio-only path.
                    MessageBus.CmdJiaoYou.VideoParam jiaoyouVideoParam = info.jiaoyouVideoParam as MessageBus.CmdJiaoYou.VideoParam;

                    // Short-circuit order matters: sStreamName.Length is read only once the param
                    // is known to be non-null. In the audio path, the voice module is only
                    // initialized here; actual streams start later in UpdateAudioStream once seat
                    // data arrives.
                    if (!info.bIsHasVideo || jiaoyouVideoParam == null || jiaoyouVideoParam.sStreamName.Length == 0)
                    {
                        speakingAnimTimer.Start();
                        VideoInterface.unInitVideo(MessageBus.CmdAudio.ModuleType.kLaiMai);
                        _initAudioInstall();
                        return;
                    }

                    // Voice audio is released before video starts, so the two modules are not both
                    // active for this page. The rectangle is passed as zeros with the window
                    // handle from the notice.
                    _uninitAudioInstall();
                    _initVideo(info.iVideoWndHandle, 0, 0, 0, 0);
                    VideoInterface.startVideo(jiaoyouVideoParam.sStreamName, jiaoyouVideoParam.lSid, jiaoyouVideoParam.lTid, jiaoyouVideoParam.lPid, jiaoyouVideoParam.lUid, jiaoyouVideoParam.iIsHEVCSupport, jiaoyouVideoParam.iIsH265, true, MessageBus.CmdAudio.ModuleType.kLaiMai);
                }   
            }
            catch
            {
            }
        }
        /// <summary>
        /// Does nothing when no room is set. bExitVideo false pauses the video module instead of
        /// exiting it, and that is the form kResetData uses.
        /// </summary>
        private void ResetData(bool bExitVideo=true)
        {
            try
            {
                if (lPid <= 0)
                {
                    return;
                }
                // The signal is unregistered before the ids are zeroed below, because the call
                // needs them.
                WSRegHelper.Instance().RegisterHomePageSignal(lPid, lTid, lSid, false);

				bIsSecretRoom = false;
                _iLastSyncNoticeVersion = -1;
                lPid = 0;
                lTid = 0;
                lSid = 0;
                // From now on the page shows this fixed placeholder until FetchAnnouncement
                // returns a non-empty announcement. Before the first reset the field is empty
                // instead.
                sAnnouncement = "主播暂未填写房间介绍哦";
                sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
                sPresenterNick = "";
                dtLastHandleMeetingNoticeTime = new DateTime(1970, 1, 1, 0, 0, 0);
                sPresenterStreamUrl = "";
                bPresenterOpenMike = true;
                bPresenterAvatarVisible = false;
                speakingAnimTimer.Stop();
                _uninitAudioInstall();
                if (bExitVideo)
                {
                    VideoInterface.exitVideo(MessageBus.CmdAudio.ModuleType.kLaiMai);
                }
                else
                {
                    VideoInterface.pauseVideo(MessageBus.CmdAudio.ModuleType.kLaiMai);
                }
                // Clearing the pause flag here is what lets a paused page handle pushes again for
                // the next room.
                bIsPause = false;

                bPresentSpeaking = false;
                iSpeakingImgIndex = 0;
				bHasVideo = false;

                //PK相关
                ResetPKData();

                //更新麦位状态
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // The bound collection is cleared on the UI thread. The next sync notice
                        // then sees a count of 0 and replaces the list wholesale.
                        vMeetSeats.Clear();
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
        /// Registers three handlers: page notices, a PlayVideo command, and binary home-page
        /// pushes.
        /// </summary>
        private void RegistAction()
        {
            try
            {
                MessageBus.CommImpl.Impl.Register(typeof(HomePageNotice), (obj) =>
                {
                    try
                    {
                        // Null casts and kNone notices are dropped before dispatch.
                        HomePageNotice cmd = obj as HomePageNotice;
                        if (cmd == null)
                        {
                            return;
                        }

                        if (cmd.eType == NoticeType.kNone)
                        {
                            return;
                        }
                        HandleHomePageNotice(cmd);
                    }
                    catch
                    {
                    }
                });

                // Another player starting playback pauses this page, but only while a room is set.
                // The work is marshalled to the UI thread.
                MessageBus.CommImpl.Impl.Register(typeof(MessageBus.CmdVideo.PlayVideo), (obj) => {
                   
                    try
                    {
                        if (lPid <= 0)
                        {
                            return;
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                DoPause();

                                VideoInterface.pauseVideo(MessageBus.CmdAudio.ModuleType.kLaiMai);
                            }
                            catch (Exception)
                            {
                            }
                        });

                    }
                    catch(Exception)
                    { 
                    }
                });

                //添加push回调的处理
                NetImpl.Impl.EventHomePageArgsPush += new EventHandler<MessageBus.CmdNet.PushArgs>((s, e) =>
                {
                    try
                    {
                        // Pushes are ignored when there is no room or while paused, so no seat or
                        // PK state changes during a pause.
                        if (lPid <= 0)
                        {
                            return;
                        }

                        if (bIsPause)
                        {
                            return;
                        }
                        // The payload is copied to an array and read as a Jce stream. The URI
                        // picks the structure to decode, and pushes with any other URI are
                        // ignored.
                        Wup.Jce.JceInputStream jcePush = new Wup.Jce.JceInputStream(e.vData.ToArray());
                        if (e.lUri == 1025601L)
                        {
                            //麦位状态的推送
                            ZENTERIX.LiveMeetingSyncNotice syncNotice = new ZENTERIX.LiveMeetingSyncNotice();
                            syncNotice.ReadFrom(jcePush);
                            // Pushed seat notices pass true, which subjects them to the 2-second
                            // throttle in HandleMeetingSyncNotice.
                            HandleMeetingSyncNotice(syncNotice, true);
                        }
                        else if (e.lUri == 1025604L)
                        {
                            ZENTERIX.MakeFriendsPKInfo pkInfo = new ZENTERIX.MakeFriendsPKInfo();
                            pkInfo.ReadFrom(jcePush);
                            // Pushed PK info passes true, so entering kPKing from a push plays the
                            // start animation.
                            HandlePKInfo(pkInfo, true);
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
        /// Freezes the page without forgetting the room. lPid is kept, so a later ResetData still
        /// unregisters and clears properly. A second call returns immediately because of the flag.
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
                if (lPid > 0)
                {
                    WSRegHelper.Instance().RegisterHomePageSignal(lPid, lTid, lSid, false);
                }
                
                // Stops the speaking animation and the PK countdown and result timers, so no timer
                // keeps changing bound properties while paused.
                speakingAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();
                _uninitAudioInstall();
                VideoInterface.pauseVideo(MessageBus.CmdAudio.ModuleType.kLaiMai);
                // Speaking highlights are cleared because volume events are ignored while paused
                // and would never turn them off.
                foreach (var item in vMeetSeats)
                {
                    item.bIsSpeaking = false;
                }
                
            }
            catch 
            {
            }
        }
        //PK
        private void ResetPKData()
        {
            try
            {
                // Returns every PK field to its idle default and hides the bar. It is called for a
                // new session, for end states, when the result display times out, and from
                // ResetData.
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
                eTeamAPKResult = JiaoYouPKReuslt.kWin;
                eTeamBPKResult = JiaoYouPKReuslt.kWin;
                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";

                // Runs last because it reads bPKBarVisible, which was just set to false.
                UpdateMeetingSeatItemMarginByPKState();
            }
            catch
            {
            }
        }
        private void PKingCountdownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Whole elapsed seconds are compared with the captured total. For example, with a
                // total of 300 and 271.8 s elapsed, 271 is used and 29 remain, so the fire icon
                // shows and the text is "00:29". At exactly 300 elapsed it shows "00:00".
                TimeSpan passTime = DateTime.Now - dtStartPKTime;
                long lPassSenconds = (long)passTime.TotalSeconds;
                // At 301 elapsed against 300, the countdown stops. A local 15-second result phase
                // starts unless the server already started one through kShowPKResult.
                if (lPassSenconds > lPKTotalSecond)
                {
                    pkingCountdownTimer.Stop();
                    if (!pkShowResultTimer.Enabled)
                    {
                        dtShowPKResultStartTime = DateTime.Now;
                        sPKProcessText = "已结束";
                        lShowPKResultTotalSecond = 15;
                        pkShowResultTimer.Start();
                        bShowFireIcon = false;
                    }
                    return;
                }
                // Minutes and seconds are split with integer division: 125 remaining gives 2 and
                // 5, formatted as "02:05".
                long lRemainingSeconds = lPKTotalSecond - lPassSenconds;
                if (lRemainingSeconds <= 30)
                {
                    if (!bShowFireIcon)
                    {
                        bShowFireIcon = true;
                    }
                }
                long lMin = lRemainingSeconds / 60;
                long lSec = lRemainingSeconds % 60;
                sPKProcessText = string.Format("{0:D2}:{1:D2}", lMin, lSec);
            }
            catch
            {
            }
        }
        private void PKShowResultTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Once the result phase has lasted longer than its length, all PK state is cleared
                // and the bar disappears.
                TimeSpan passTime = DateTime.Now - dtShowPKResultStartTime;
                if (passTime.TotalSeconds > lShowPKResultTotalSecond)
                {
                    pkShowResultTimer.Stop();
                    ResetPKData();
                }
            }
            catch
            {
            }
        }
        private void PKStartAnimTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                //播放开始PK动画
                iPKStartAnimImgIndex++;
                if (iPKStartAnimImgIndex > iPKStartAnimImgCount)
                {
                    pkStartAnimTimer.Stop();
                    return;
                }
                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/" + iPKStartAnimImgIndex + ".png";
            }
            catch
            {
            }
        }

		/// <summary>
		/// Initializes the video module for the given window. Only the numeric argument differs
		/// between the test environment and the normal one.
		/// </summary>
		private void _initVideo(int hWnd, int x, int y, int w, int h)
		{
            if (NetImpl.Impl.IsTestEnviroment())
            {
                VideoInterface.initVideo(hWnd, x, y, w, h, 67, MessageBus.CmdAudio.ModuleType.kLaiMai);
            }
            else
            {
                VideoInterface.initVideo(hWnd, x, y, w, h, 66, MessageBus.CmdAudio.ModuleType.kLaiMai);
            }
		}
		private void _initAudioInstall()
		{
            try
            {
                // Uses the anonymous login uid. When it is not positive, a random uid is formed by
                // adding Random.Next() (0 to int.MaxValue − 1) to a fixed base.
                long lUid = loginProxy.LoginArgs.lAnonymousLoginUid;
                if (lUid <= 0)
                {
                    Random r = new Random();
                    lUid = 1399511627776 + r.Next();
                }
                if (NetImpl.Impl.IsTestEnviroment())
                {
                    // Joins the voice-room module with the current lTid, lSid and the login token.
                    // As with video, only the numeric argument depends on the test environment.
                    AudioInterface.initAudio(lTid, lSid, lUid, MessageBus.NetImpl.Impl.loginProxy.LoginArgs.sToken, 67, MessageBus.CmdAudio.ModuleType.kVoiceRoom);

                }
                else
                {
                    AudioInterface.initAudio(lTid, lSid, lUid, MessageBus.NetImpl.Impl.loginProxy.LoginArgs.sToken, 66, MessageBus.CmdAudio.ModuleType.kVoiceRoom);

                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Has no try/catch of its own. Any exception reaches the caller's catch and skips the
        /// caller's remaining steps.
        /// </summary>
        private void _uninitAudioInstall()
        {
            AudioInterface.unInitAudio(Zenterix.MessageBus.CmdAudio.ModuleType.kVoiceRoom);
        }

        //更新麦位的麦位位置
        private void UpdateMeetingSeatItemMarginByPKState()
        {
            try
            {
                // Assigns margins by position within each group of four. For example, with the bar
                // shown, index 5 gets the left-inner margin (0,0,50,0) and index 6 gets the
                // right-inner margin (50,0,0,0). Indices above 7 are left unchanged.
                for (int iIndex = 0; iIndex < vMeetSeats.Count; iIndex++)
                {
                    if (iIndex == 0 || iIndex == 4)
                    {
                        vMeetSeats[iIndex].ItemMargin = !bPKBarVisible ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin1;
                    }
                    else if (iIndex == 1 || iIndex == 5)
                    {
                        vMeetSeats[iIndex].ItemMargin = !bPKBarVisible ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin2;
                    }
                    else if (iIndex == 2 || iIndex == 6)
                    {
                        vMeetSeats[iIndex].ItemMargin = !bPKBarVisible ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin1;
                    }
                    else if (iIndex == 3 || iIndex == 7)
                    {
                        vMeetSeats[iIndex].ItemMargin = !bPKBarVisible ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin2;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requests the current PK state for lPid. The lPid value is copied into the request, so a
        /// late reply for an old room fails the pid check in HandlePKInfo.
        /// </summary>
        private void FetchPKInfo()
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }

                ZENTERIX.GetMakeFriendsPKInfoReq req = new ZENTERIX.GetMakeFriendsPKInfoReq();
                req.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(req.tId);
                req.lPid = lPid;

                TafReq net = new TafReq();
                net.Pack = WupHelper.MakeupPacket<GetMakeFriendsPKInfoReq>(req, "mfui", "getMakeFriendsPKInfo");

                net.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    // Non-zero return codes and undecodable replies are dropped silently. A
                    // fetched kPKing passes false, so the final frame shows without replaying the
                    // start animation.
                    if (iRetCode != 0)
                    {
                        return;
                    }
                    ZENTERIX.GetMakeFriendsPKInfoRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetMakeFriendsPKInfoRsp>(obj);
                    if (rsp == null)
                    {
                        return;
                    }
                    HandlePKInfo(rsp.tPKInfo, false);
                };
                
                NetImpl.Impl.NetRequest(net);
            }
            catch
            {
            }
        }
		/// <summary>
		/// Applies PK info from a push or a fetch. It filters by session and room, resets on
		/// session change, reacts to state transitions, and refreshes live scores.
		/// </summary>
		private void HandlePKInfo(ZENTERIX.MakeFriendsPKInfo pkInfo, bool bMayShowStartAnim)
		{
            try
            {
                // Info without a positive session, info for another presenter, or info arriving
                // when no room is set is ignored, as is anything arriving while paused.
                if (pkInfo == null || pkInfo.lPKSessionId <= 0 || lPid <= 0 || pkInfo.lPid != lPid)
                {
                    return;
                }
                if (bIsPause)
                {
                    return;
                }

                // A new session clears the previous one only if one existed. The first session
                // seen after a reset just records its id.
                if (lPKSessionId != pkInfo.lPKSessionId)
                {
                    if (lPKSessionId > 0)
                    {
                        ResetPKData();
                    }
                    lPKSessionId = pkInfo.lPKSessionId;
                }

                //以服务端的信息为主
                var eNewPKState = ConvertPKState(pkInfo.iStatus);

                // Set before the branch. For end states ResetPKData immediately sets it back to
                // false.
                bPKBarVisible = eNewPKState != JiaoYouPKState.kNone;

                if (eNewPKState == JiaoYouPKState.kForceEnd
                    || eNewPKState == JiaoYouPKState.kNormalEnd)
                {
                    //直接刷新数据
                    ResetPKData();
                }
                else
                {
                    // Timers, images and results change only on a transition. Repeated pushes with
                    // the same state skip this block.
                    if (ePKSatae != eNewPKState)
                    {
                        //页面状态修改
                        switch (eNewPKState)
                        {
                            case JiaoYouPKState.kPKing:
                                {
                                    if (bMayShowStartAnim)
                                    {

                                        if (!pkStartAnimTimer.Enabled)
                                        {
                                            pkStartAnimTimer.Start();
                                        }
                                    }
                                    else
                                    {
                                        sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/20.png";
                                    }

                                    dtStartPKTime = DateTime.Now;
                                    // lRemainingSecond is taken as seconds from now. For example,
                                    // 180 received gives a three-minute countdown starting at this
                                    // moment.
                                    lPKTotalSecond = pkInfo.lRemainingSecond;

                                    if (!pkingCountdownTimer.Enabled)
                                    {
                                        pkingCountdownTimer.Start();
                                    }
                                    break;
                                }
                            case JiaoYouPKState.kShowPKResult:
                                {
                                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/20.png";

                                    dtShowPKResultStartTime = DateTime.Now;
                                    // The server supplies the result-phase length here. Scores are
                                    // taken from the teams present, and missing teams keep their
                                    // last score.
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

                                    //直接赋值结束数据
                                    sPKProcessText = "已结束";
                                    bShowFireIcon = false;
                                    // Decides the outcome from the final scores. For example, A
                                    // 120 and B 80 gives A kWin and B kFail; 90 and 90 gives kDraw
                                    // for both.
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
                                }
                        }
                        // Margins are recomputed on every transition, because bar visibility may
                        // have just changed.
                        UpdateMeetingSeatItemMarginByPKState();
                    }

                    // Scores update on every kPKing message. In the result state they were set
                    // only on entry, so later result pushes do not change them.
                    if (eNewPKState == JiaoYouPKState.kPKing)
                    {
                        //只有PKing的状态才继续更新进度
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

                // After an end state, this stores kNormalEnd or kForceEnd over the kNone that
                // ResetPKData set. A repeated end message therefore still resets, but is not
                // treated as a new transition.
                ePKSatae = eNewPKState;
            }
            catch
            {
            }
		}
        /// <summary>
        /// Maps server status codes to display states. Unknown codes, including negatives, become
        /// kNone.
        /// </summary>
        private JiaoYouPKState ConvertPKState(int iStatus)
        {
            try
            {
                JiaoYouPKState eNewState;
                switch (iStatus)
                {
                    case 0:
                        eNewState = JiaoYouPKState.kPKing;
                        break;
                    case 1:
                        eNewState = JiaoYouPKState.kNormalEnd;
                        break;
                    case 2:
                        eNewState = JiaoYouPKState.kForceEnd;
                        break;
                    case 3:
                        eNewState = JiaoYouPKState.kShowPKResult;
                        break;
                    default:
                        eNewState = JiaoYouPKState.kNone;
                        break;
                }
                return eNewState;
            }
            catch
            {
            }
            return JiaoYouPKState.kNone;
        }

        /// <summary>
        /// Requests the announcement for the presenter id. The callback receives only the packet,
        /// with no return code.
        /// </summary>
        private void FetchAnnouncement()
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }

                GetMakeFriendsAnnouncementReq req = new GetMakeFriendsAnnouncementReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = lPid;

                TafReq net = new TafReq();
                net.Pack = WupHelper.MakeupPacket<GetMakeFriendsAnnouncementReq>(req, "mfui", "getMakeFriendsAnnouncement");
                net.act = (UniPacket obj) =>
                {
                    GetMakeFriendsAnnouncementRsp rsp = WupHelper.PacketToResp<GetMakeFriendsAnnouncementRsp>(obj);
                    if (rsp == null)
                    {
                        return;
                    }
                    // The announcement is replaced only when the reply has an empty message and a
                    // non-empty announcement. Otherwise the placeholder or the previous text
                    // stays.
                    if (rsp.sMessage.Length <= 0 && rsp.sAnnouncement.Length > 0)
                    {
                        sAnnouncement = rsp.sAnnouncement;
                    }
                };

                NetImpl.Impl.NetRequest(net);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fetches an initial seat snapshot for the presenter. The reply goes through
        /// HandleMeetingSyncNotice with false, so it bypasses the throttle but still has to pass
        /// the version check.
        /// </summary>
        private void FetchMeetingState()
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }

                ZENTERIX.GetMeetingStatByUidReq req = new ZENTERIX.GetMeetingStatByUidReq();
                req.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = lPid;

                TafReq net = new TafReq();
                net.Pack = WupHelper.MakeupPacket<GetMeetingStatByUidReq>(req, "mfui", "getMeetingStatByPresenterUid");

                net.act = (UniPacket obj) =>
                {
                    ZENTERIX.GetMeetingStatByUidRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetMeetingStatByUidRsp>(obj);
                    if (rsp == null || rsp.tStat == null)
                    {
                        return;
                    }
                    HandleMeetingSyncNotice(rsp.tStat, false);
                };

                NetImpl.Impl.NetRequest(net);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds presenter and seat state from a notice, then on the UI thread refreshes
        /// highlights and the audio stream list. Any exception, such as a failed int.Parse on a
        /// context value, aborts the whole update.
        /// </summary>
        private void HandleMeetingSyncNotice(ZENTERIX.LiveMeetingSyncNotice syncNotice, bool bCanThrow)
        {
            try
            {
                //没有登录或者跟当前房间无关,不做处理
                if (lPid <= 0
                    || syncNotice.tStat == null
                    || lPid != syncNotice.tStat.lPresenterUid)
                {
                    return;
                }

                if (bIsPause)
                {
                    return;
                }

                // Versions must strictly increase. With 5 last handled, an incoming 5 is dropped
                // and 6 is accepted; the -1 start lets version 0 through.
                if (syncNotice.iVersion <= _iLastSyncNoticeVersion)
                {
                    return;
                }
                // A push arriving within 2 s of the last handled notice is dropped even when its
                // version is newer. It is not replayed, so the page waits for the next notice.
                if (bCanThrow)
                {
                    TimeSpan t = DateTime.Now - dtLastHandleMeetingNoticeTime;
                    if (t.TotalSeconds < 2)
                    {
                        return;
                    }
                }
                // Fetched snapshots also update this time, so a push arriving right after a fetch
                // reply is throttled.
                dtLastHandleMeetingNoticeTime = DateTime.Now;

                //主播性别
                bPresentIsFemale = syncNotice.tStat.iPresenterGender == 0 ? true : false;//0是女
                _iLastSyncNoticeVersion = syncNotice.iVersion;
                if (syncNotice.tStat.sPresenterAvatarUrl.Length > 0)
                {
                    sPresenterAvatar = syncNotice.tStat.sPresenterAvatarUrl;
                }
                else
                {
                    sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
                }
                if (!bPresenterAvatarVisible)
                {
                    bPresenterAvatarVisible = true;
                }
                sPresenterNick = syncNotice.tStat.sPresenterNick;
                bPresenterOpenMike = (syncNotice.tStat.iSilence != 1);
                if (!bPresenterOpenMike)
                {
                    bPresentSpeaking = false;
                }


                // A missing "stream_name" key keeps the previously stored presenter stream.
                if (syncNotice.tStat.mpContext != null
                    && syncNotice.tStat.mpContext.ContainsKey("stream_name"))
                {
                    sPresenterStreamUrl = syncNotice.tStat.mpContext["stream_name"];
                }

                ObservableCollection<MeetingSeatInfo> vTempList = new ObservableCollection<MeetingSeatInfo>();
                Dictionary<int, ZENTERIX.MeetingSeat> vSeats = new Dictionary<int, ZENTERIX.MeetingSeat>();

					// Only positions 1 to 8 are kept. When a position repeats, the first seat
					// listed wins and later duplicates are ignored.
					if (syncNotice.vSeats != null)
					{
						foreach (var item in syncNotice.vSeats)
						{
							if (item.iPos > 0 && item.iPos <9)
							{
								if (!vSeats.ContainsKey(item.iPos))
								{
									vSeats.Add(item.iPos, item);
								}
							}
						}
					}

                    bool bHasVideo = false;
                    if (syncNotice != null 
                        && syncNotice.tStat != null 
                        && syncNotice.tStat.mpContext != null
                        && syncNotice.tStat.mpContext.ContainsKey("has_video"))
                    {
                        // int.Parse throws on a non-numeric value, which ends the whole update in
                        // the outer catch. The property changes only when the value differs.
                        bHasVideo = int.Parse(syncNotice.tStat.mpContext["has_video"]) == 1 ? true : false;
                    }
                    if (bHasVideo != this.bHasVideo)
                    {
                        this.bHasVideo = bHasVideo;
                    }

                

                var loginArgs = loginProxy.LoginArgs;
                //开启麦序数据
                for (int iIndex = 1; iIndex < 9; iIndex++)
                {
                    // Always produces exactly eight items for positions 1 to 8, each starting with
                    // the normal margin and a position-based label that stays for empty seats.
                    MeetingSeatInfo item = new MeetingSeatInfo();
                    item.ItemMargin = MeetingSeatItemNormalMargin;
                    item.sName = iIndex + "号麦位";
                    if (vSeats.ContainsKey(iIndex))
                    {
                        //此位置有用户
                        var seat = vSeats[iIndex];
                        // A listed seat with no positive uid counts as empty, and only its lock
                        // flag is taken.
                        item.bHasUser = seat.lUid > 0;
                        if (item.bHasUser)
                        {
                            item.sName = seat.sNick;
                            item.sAvatar = seat.sAvatarUrl;
                            item.bIsFemale = seat.iGender == 0;
                            // A seat counts as silenced when either its silence flag or its mute
                            // flag equals 1.
                            item.bSilience = seat.iSilence == 1 || seat.iMute == 1;
                            item.lUid = seat.lUid;
                            if (seat.mpContext != null)
                            {
                                if (seat.mpContext.ContainsKey("charm"))
                                {
                                    string strCharm = seat.mpContext["charm"];
                                    long lCharm = 0;
                                    // A charm value that does not parse leaves lCharm at 0. By
                                    // contrast, a bad noble_level below throws and aborts the
                                    // update.
                                    if (long.TryParse(strCharm, out lCharm))
                                    {
                                        item.lCharm = lCharm;
                                    }
                                }
                                if (seat.mpContext.ContainsKey("guid"))
                                {
                                    item.sDeviceId = seat.mpContext["guid"];
                                }
                                if (seat.mpContext.ContainsKey("stream_name"))
                                {
                                    item.sStreamUrl = seat.mpContext["stream_name"];
                                }
                                if (seat.mpContext.ContainsKey("hat_icon"))
                                {
                                    item.sHatUrl = seat.mpContext["hat_icon"];
                                }
                                if (seat.mpContext.ContainsKey("noble_level"))
                                {
                                    item.iNobleLevel = int.Parse(seat.mpContext["noble_level"]);
                                }
                                if (seat.mpContext.ContainsKey("noble_super_god"))
                                {
                                    int iNobleSuperGot = int.Parse(seat.mpContext["noble_super_god"]);
                                    if (iNobleSuperGot == 1)
                                    {
                                        // A super-god flag of 1 sets the attribute type to 66. Any
                                        // other value leaves it at its default.
                                        item.iAttrType = 66;
                                    }
                                }
                            }
                            // Occupied seats without an avatar URL fall back to the placeholder
                            // image.
                            if (item.sAvatar.Length <= 0)
                            {
                                item.sAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
                            }
                        }
                        else
                        {
                            item.bIsLock = seat.iLocked == 1;
                        }
                    }

                    vTempList.Add(item);
                }

                //如果列表相同，则只更新静音、语音状态；否则更新整个列表
                if (vTempList.Count == vMeetSeats.Count)
                {
                    // The temporary list always has eight items. In-place patching therefore
                    // happens whenever the bound list already has eight, and full replacement
                    // happens only from an empty or cleared list.
                    for (int iIndex = 0; iIndex < vTempList.Count;iIndex++)
                    {
                        CheckAndUpdateMeetSeatItemInfo(vMeetSeats[iIndex], vTempList[iIndex]);
                    }
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // New items all carry the normal margin, so margins are recomputed after a
                        // replacement to honour a visible PK bar.
                        if (vTempList.Count != vMeetSeats.Count)
                        {
                            vMeetSeats = vTempList;
                            UpdateMeetingSeatItemMarginByPKState();
                        }

                        UpdateMeetingSeatHighLightState();
                        // Streams are rebuilt from the bound list after patching or replacement,
                        // so the audio matches what the page shows.
                        UpdateAudioStream(vMeetSeats);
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
        /// Builds the set of streams to pull: the presenter first, when the mic is open and a
        /// stream is known, then every occupied, unsilenced seat with a stream. It begins them all,
        /// or stops every stream when the set is empty.
        /// </summary>
        private void UpdateAudioStream(ObservableCollection<MeetingSeatInfo> vMeetingSeatInfos)
        {
            //开启拉流
            try
            {
                if (lPid <= 0)
                {
                    return;
                }
                MoreStreamsInfo moreStreamsInfo = new MoreStreamsInfo();
                moreStreamsInfo.vStreamsInfo = new List<RalsaVel.StreamInfo>();
                var loginArgs = loginProxy.LoginArgs;

                if (bPresenterOpenMike && sPresenterStreamUrl.Length > 0)
                {
					RalsaVel.StreamInfo si = new RalsaVel.StreamInfo();
					si.lUid = lPid;
                    si.sStreamName = sPresenterStreamUrl;
					si.sNick = sPresenterNick;
					si.lPresenterUid = lPid;
					moreStreamsInfo.vStreamsInfo.Add(si);
                }

                if (vMeetingSeatInfos != null)
                {
                    foreach (var item in vMeetingSeatInfos)
                    {
                        if (item.bHasUser && !item.bSilience && item.sStreamUrl.Length > 0)
                        {
                            RalsaVel.StreamInfo si = new RalsaVel.StreamInfo();
                            si.lUid = item.lUid;
                            si.sStreamName = item.sStreamUrl;
							si.sNick = item.sName;
							si.lPresenterUid = lPid;
							moreStreamsInfo.vStreamsInfo.Add(si);
                        }
                    }
                }
                if (moreStreamsInfo.vStreamsInfo.Count > 0)
                {
                    AudioInterface.beginStreams(moreStreamsInfo,MessageBus.CmdAudio.ModuleType.kVoiceRoom);
                }
                else
                {
                    AudioInterface.stopAllStream(MessageBus.CmdAudio.ModuleType.kVoiceRoom);
                }
            }
            catch
            {
            }
        }
        private void UpdateMeetingSeatHighLightState()
        {
            try
            {
                // Highlights only the first seat that is neither occupied nor locked. For example,
                // with seats [user, locked, empty, empty, …], only index 2 lights; every other
                // seat is cleared.
                bool bIsFoundEmptySeat = false;
                foreach (var item in vMeetSeats)
                {
                    if (item.bHasUser)
                    {
                        item.bHighLight = false;
                        continue;
                    }
                    if (bIsFoundEmptySeat)
                    {
                        item.bHighLight = false;
                        continue;
                    }
                    if (item.bIsLock)
                    {
                        item.bHighLight = false;
                        continue;
                    }
                    bIsFoundEmptySeat = true;
                    item.bHighLight = true;
                }
            }
            catch
            {
            }
        }

        //这里在一定情况下方可对已存在数据进行修改，防止Property changed全部对象
        private void CheckAndUpdateMeetSeatItemInfo(MeetingSeatInfo item1, MeetingSeatInfo item2)
        {
            try
            {
                // Stays true only when occupancy and uid are unchanged. A new occupant copies name
                // and gender and clears speaking. For the same occupant the name is not recopied,
                // and speaking is cleared only if the seat is now silenced.
                bool bNeedUpdateName = true;

                if (item1.bHasUser != item2.bHasUser)
                {
                    bNeedUpdateName = false;
                    item1.bHasUser = item2.bHasUser;
                }

                if (item1.lUid != item2.lUid)
                {
                    bNeedUpdateName = false;
                    item1.lUid = item2.lUid;
                }

                if (item1.bIsLock != item2.bIsLock)
                {
                    item1.bIsLock = item2.bIsLock;
                }

                if (item1.lCharm != item2.lCharm)
                {
                    item1.lCharm = item2.lCharm;
                }

                if (item1.bSilience != item2.bSilience)
                {
                    item1.bSilience = item2.bSilience;
                }

                if (item1.sHatUrl != item2.sHatUrl)
                {
                    item1.sHatUrl = item2.sHatUrl;
                }

                if (item1.sAvatar != item2.sAvatar)
                {
                    item1.sAvatar = item2.sAvatar;
                }

                if (item1.sDeviceId != item2.sDeviceId)
                {
                    item1.sDeviceId = item2.sDeviceId;
                }

                if (item1.sStreamUrl != item2.sStreamUrl)
                {
                    item1.sStreamUrl = item2.sStreamUrl;
                }

                if (item1.iNobleLevel != item2.iNobleLevel)
                {
                    item1.iNobleLevel = item2.iNobleLevel;
                }

                if (item1.iAttrType != item2.iAttrType)
                {
                    item1.iAttrType = item2.iAttrType;
                }

                // Margin and highlight are not compared here, so the patched item keeps its
                // current values for both.
                if (!bNeedUpdateName)
                {
                    item1.bIsFemale = item2.bIsFemale;
                    item1.sName = item2.sName;
                    item1.bIsSpeaking = false;
                }
                else
                {
                    if (item1.bIsSpeaking && item1.bSilience)
                    {
                        item1.bIsSpeaking = false;
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers audio-module handlers that act only on voice-room events while a room is set
        /// and the page is not paused.
        /// </summary>
        private void _initAudioModuleAction()
        {
			MessageBus.CommImpl.Impl.Register(typeof(UserVoiceVolume), (obj) =>
            {
                try
                {
                    UserVoiceVolume cmd = obj as UserVoiceVolume;
					if (cmd.iType == ModuleType.kVoiceRoom)
					{

						if (lPid <= 0)
						{
							return;
						}

						if (bIsPause)
						{
							return;
						}
						// Seat users count as speaking above volume 10, the presenter above 5. For
						// example, volume 8 lights the presenter (if the mic is open) but not a
						// seat user.
						bool bCurIsSpeaking = cmd.iVolume > 10;

						//麦上用户语音处理
						foreach (var item in vMeetSeats)
						{
							if (item.lUid == cmd.lUid)
							{
								// Silence forces the flag off only when the seat is already marked
								// speaking. Otherwise the flag follows the volume.
								if (item.bIsSpeaking && item.bSilience)
								{
									item.bIsSpeaking = false;
								}
								else
								{
									item.bIsSpeaking = bCurIsSpeaking;
								}
							}
						}
						//主播语音状态的处理
						if (cmd.lUid == lPid)
						{
							this.bPresentSpeaking = bPresenterOpenMike ? cmd.iVolume > 5 : false;
						}
					}
                }
                catch
                {
                }
            });

			MessageBus.CommImpl.Impl.Register(typeof(InitEvrState), (obj) =>
            {
                try
                {
                    InitEvrState cmd = obj as InitEvrState;
                    if (cmd.iType == MessageBus.CmdAudio.ModuleType.kVoiceRoom)
                    {
                        if (lPid <= 0)
                        {
                            return;
                        }

                        if (bIsPause)
                        {
                            return;
                        }

                        // Once the voice module reports a successful init, the stored settings are
                        // applied, since they cannot take effect before the module exists.
                        if (cmd.bState)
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
        /// Applies playback volume from the settings. The mic volume is set to 0 and echo
        /// cancellation, denoise and mic enhancement are disabled for the voice-room module.
        /// </summary>
        private void UpdateAudioSetting()
        {
            try
            {
                AudioInterface.setPlayVolume(settingInfo.iVoiceVolume,MessageBus.CmdAudio.ModuleType.kVoiceRoom);
                AudioInterface.setMicVolume(0, MessageBus.CmdAudio.ModuleType.kVoiceRoom);//音量设为0
                AudioInterface.setEnableAEC(false,MessageBus.CmdAudio.ModuleType.kVoiceRoom);
                AudioInterface.setEnableDenoise(false, MessageBus.CmdAudio.ModuleType.kVoiceRoom);
                AudioInterface.setEnableMicEnhance(false,MessageBus.CmdAudio.ModuleType.kVoiceRoom);
            }
            catch
            {
            }
        }
        private void UpdateVideoSetting()
        {
            try
            {
                // Uses the same iVoiceVolume value for the video module.
                VideoInterface.setVolume(settingInfo.iVoiceVolume, MessageBus.CmdAudio.ModuleType.kLaiMai);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dispatches page notices. Reset and stop act only when a room is set, settings apply even
        /// without a room, and a start-living notice switches rooms.
        /// </summary>
        private void HandleHomePageNotice(HomePageNotice cmd)
        {
            try
            {
                if (cmd == null)
                {
                    return;
                }

                NoticeType eType = cmd.eType;

                switch (eType)
                {
                    case NoticeType.kResetData:
                        {
                            if (lPid > 0)
                            {
                                // Passes false, so the video module is paused rather than exited
                                // during this reset.
                                ResetData(false);
                            }
                        }
                        break;
                    case NoticeType.kStop:
                        if (lPid > 0)
                        {
                            DoPause();
                        }
                        break;
                    case NoticeType.kSettingInfo:
                        {
                            SettingInfo info = cmd.obj as SettingInfo;
                            if (info != null)
                            {
                                // The new settings object replaces the old one and is pushed to
                                // both the audio and the video modules straight away.
                                settingInfo = info;
                                UpdateAudioSetting();
                                UpdateVideoSetting();
                            }
                        }
                        break;
                    case NoticeType.kStartLiving:
                        {
                            LiveInfo info = cmd.obj as LiveInfo;
                            if (info != null)
                            {
                                HandleLivingInfo(info);
                            }
                        }
                        break;

                    case NoticeType.kPauseVideo:
                        {
                            if (cmd.obj != null)
                            {
                                // obj is unboxed as bool, so any other type throws into the catch.
                                // This local shadows the pause property and is not stored, and
                                // false does nothing.
                                bool bIsPause = (bool)cmd.obj;
                                if (bIsPause == true)
                                {
                                    VideoInterface.pauseVideo(MessageBus.CmdAudio.ModuleType.kLaiMai);
                                }
                            }
                        }
                        break;
                }

            }
            catch
            {
            }
        }
    }

}
