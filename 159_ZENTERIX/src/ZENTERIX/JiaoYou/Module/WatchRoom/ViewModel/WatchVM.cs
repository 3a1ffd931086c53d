/*
 * Connects this voice room's view model to the shared media module. It sets the module up once per
 * room type, plays the presenter's audio and CDN video for viewers, animates the speaking
 * indicators and reports the user's own push stream name to the server. InitMediaModule wires the
 * message handlers once and then initialises the module for the requested type. Every later media
 * call, and the filter on incoming SDK messages, uses the stored _iJiaoYouMediaModuleType. Viewer
 * playback runs from a begin-live notice: _handleLivingNotice stores it and _startAudienceVideo
 * plays from it. When the notice is missing or gives no playable URL, _tryReqLivingInfo asks the
 * server again, spaced by maxTimeToReqLiving.
 */
extern alias mediamodule;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using BelvaTra.Dispatcher;
using Zenterix.MsgBus;
using Zenterix.PlayerModel;
using System.Windows.Threading;
using System.Windows;
using BelvaTra.Net;
using BelvaTra.Log;
using Wup;
using System.Threading.Tasks;
using Zenterix.JiaoYou.Module;
using Zenterix.JiaoYou.Module.Model;
using System.Timers;
using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using BelvaTra.Kit;
using Timer = System.Timers.Timer;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = Zenterix.MsgBus.TafReq;
    /// <summary>
    /// 音视频-观看(语音房)的聊天室,虽然都是上麦请求，但是这是两个组件，上麦的请求层次是 
    /// WatchVM(嘉宾的操作麦位Cmd方法在这里)-》MeetingsVM(麦位列表数据)、ZENTERIX.LiveMeeting(所有嘉宾的上麦业务请求)
    /// 如果需要增加业务请求，可以自定义类似HUYA.LiveMeeting的业务共用类
    /// </summary>
    public partial class WatchVM : ViewModelBase
    {
        /// <summary>
        /// Layout that owns the anchor window. bAnchorHasVideo asks it to refresh that window when
        /// the anchor's video turns on; a null layout is skipped.
        /// </summary>
        public WatchRoomLayout watchRoomLayout;

        /// <summary>
        /// True between a successful module init and UnInitMediaModule. It is read and written
        /// under lock(this) so that only one caller performs MediaInterface.init.
        /// </summary>
        private bool _bInitMedia = false;
        /// <summary>
        /// Module type the media module was last initialised for. It is passed to every
        /// MediaInterface call, and SDK messages carrying any other iType are ignored.
        /// </summary>
        private Zenterix.MsgBus.JiaoyouMedia.ModuleType _iJiaoYouMediaModuleType = 0;
        private bool _bHasVideo = false;
        private bool _bAnchorHasVideo = false;

        private bool _bPresentSpeaking = false;
        /// <summary>
        /// Drives the speaking-image animation. InitMediaModule replaces it with a fresh timer, and
        /// the first volume message starts it.
        /// </summary>
        public Timer speakingAnimTimer = new Timer();
        /// <summary>
        /// Current frame of the speaking animation. It wraps at iSpeakingAnimImgCount.
        /// </summary>
        private int iSpeakingImgIndex = 0;

        /// <summary>
        /// Guards handler registration so that repeated InitMediaModule calls do not add the
        /// app-exit and dispatcher handlers more than once.
        /// </summary>
        private bool _bInitMediaAction = false;

        //jiaYouMediaModule
        private PLAY_LINE_TYPE iVideoPlayLineType = PLAY_LINE_TYPE.NO_DEFINE;
        /// <summary>
        /// Set while the player is considered started. It is cleared by StopVideo and unInitVideo.
        /// </summary>
        public bool bHasStartVideo = false;
        private int _iRequestLivingInfoTryCount = 0;

        /// <summary>
        /// Last begin-live notice, written under lockNoticeObj. While it is null, playback cannot
        /// start and a living-info request is issued instead.
        /// </summary>
        private BeginLiveNotice _beginLiveNotice = null;

        /// <summary>
        /// Bit rate passed to PlayVideoFun.playVideo. unInitVideo resets it to 0.
        /// </summary>
        private int _iDefaultLiveBitRate = 0;

        /// <summary>
        /// True while a living-info request is pending. It keeps _tryReqLivingInfo from queueing a
        /// second one.
        /// </summary>
        bool bIsReqLivingInfo = false;
        /// <summary>
        /// Unix seconds of the last living-info request. Zero, the start value and what unInitVideo
        /// sets, lets the next request go without waiting.
        /// </summary>
        long _lReqLivingLastTm = 0;

        //presenter has
        public System.Timers.Timer bossFrameAnimTimer = new System.Timers.Timer();

        private bool _bPresentHasAccompanyPrivilege = false;
        private bool _bPresenterHasSkill = false;
        private int _iImgBossFrameAnimIndex = 0;
        private int _iImgBossSofaAnimIndex = 0;
        private int _iOrderTickTime = 0;
        private OrderState _iOrderState = OrderState.Empty;
        private int _iOrderUserCount = 0;
        private float _iOrderPriceCount = 0;
        private long _iMeOnSeatTime = -1;
        /// <summary>
        /// Everyone starts as an ordinary watcher until a seat is taken.
        /// </summary>
        private MFSeatType _iMySeatType = MFSeatType.kWatcher;//普通观众
        private bool _bHasApplyListMgr = false;
        private bool _bBoosSeatHasUser = false;
        private Timer tm;
        private bool bAcReceptionCtrlShow;
        private ReceptionResultWnd _receptionResultWnd;
        private bool bInitReceptionVm;
        private bool bEnterRoom;
        private bool _bIsAnchor;
        private bool _bPresentIsFemale;
        private bool _bToastVisible;
        private bool _bApplyListToastVisible;
        /// <summary>
        /// Meeting sync notice used by PlayVideoFun to choose the play line.
        /// </summary>
        private LiveMeetingSyncNotice _meetNotice;
        private Timer toastShowTimer;
        private Timer toastApplyListShowTimer;
        /// <summary>
        /// Session id of the last meeting notice. UpdateUserAudioStreamUrl sends it as the session
        /// of the modifyMeetingContext request.
        /// </summary>
        private long _lLastNoticeSession;
        public long lCurrentHoverUid;
        private Thread _meetingSyncNoticeHandleThread;
        private ObservableCollection<MeetingSeatInfo> _vMeetSeats;
        private Timer applySeatHeartBeatTimer;
        private Timer inseatHeartBeatTimer;
        private SEAT_MODE_TYPE _eSeatModeType;
        private JIAOYOU_ROOM_TYPE _eJiaoyouRoomType;
        private bool _bHasMgrAction;
        private bool _bAEC;
        private bool _bDenoise;
        private bool _bMicEnhance;
        private bool _bIsSupportTestVoice;
        private bool _bMasterMaixuBtnVisible;
        private int _iApplyListCount;
        private int _iRoomModueType;
        private bool _iEnableModeChangeBtn;
        private bool _bShowFireIcon;
        private bool _bHasPKPrivilege;
        private long _lTeamAScore;
        private long _lTeamBScore;
        private long lPKTotalSecond;
        private long lShowPKResultTotalSecond;
        private DateTime dtStartPKTime;
        private DateTime dtShowPKResultStartTime;
        private int iPKStartAnimImgIndex;
        private long lPKSessionId;
        private Timer pkingCountdownTimer;
        private Timer pkShowResultTimer;
        private Timer pkStartAnimTimer;
        private bool bInitPKAction;
        private TeamMode _iTeamMode;
        private bool _bIsStrideAcrossRoomPkIng;


        #region 语音房的音频

        /// <summary>
        /// Stops every stream of the current module type. It also clears the remembered push stream
        /// name, so a later push update has to report a new name.
        /// </summary>
        private void unInitAudio()
        {
            Logging.Impl.Info("Audio StopVideo");
            mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.stopAllStream(_iJiaoYouMediaModuleType);
            sPushStreamName = "";
        }

        public void initAudioAction()
        {
            // On application exit, a user who is not the presenter leaves a held seat or withdraws
            // a pending seat application. The 100 ms pause follows that call before the exit
            // handler returns. The presenter, whose uid equals lPid, is left as is.
            MsgBusImpl.AppExitedAct += () =>
           {
               try
               {
                   if (lPid != CenterInfo.Instance.UserInfo.lCurUid)
                   {
                       if (eSeatState == MeetingSeatState.kInSeat)
                       {
                           DoLeaveMeetingSeat();
                           Thread.Sleep(100);
                       }
                       else if (eSeatState == MeetingSeatState.kApplying || eSeatState == MeetingSeatState.kCustomerApplying)
                       {
                           CancelApplyMeetingSeatCmd.Execute(null);
                           Thread.Sleep(100);
                       }
                   }
               }
               catch (Exception ex)
               {
                   Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
               }
           };

            // Handles SDK messages for the audio side: voice volume, push stream updates and audio
            // setting changes. Messages are dropped before the room has been entered, and also
            // when they belong to another module type.
            ThDispatcher.Current.Register(typeof(Zenterix.MsgBus.JiaoyouMedia.ModuleSDK2Client).ToString(), (obj) =>
            {
                if (!bEnterRoom)
                    return;
                try
                {
                    var info = obj as Zenterix.MsgBus.JiaoyouMedia.ModuleSDK2Client;
                    if (info == null || info.iType != _iJiaoYouMediaModuleType)
                    {
                        return;
                    }
                    switch (info.lUri)
                    {
                        case Zenterix.MsgBus.JiaoyouMedia.URIMsg.kVoiceUriVolume:
                            {
                                // lPid <= 0 means no room is active, so volume updates are
                                // ignored.
                                if (lPid <= 0)
                                {
                                    return;
                                }
                                if (!speakingAnimTimer.Enabled)
                                    speakingAnimTimer.Start();

                                var userVolume = info.objData as Zenterix.MsgBus.JiaoyouMedia.UserVoiceVolume;
                                // Seat users count as speaking above volume 10, and a volume of
                                // exactly 10 does not. Seats that are silenced or have the mic
                                // closed always show as not speaking, whatever the volume.
                                bool bShou = userVolume.iVolume > 10;
                                foreach (MeetingSeatInfo p in vMeetSeats)
                                {
                                    if (p.lUid == userVolume.lUid)
                                    {
                                        if (p.bSilience || !p.bIsOpenMike)
                                            p.bIsSpeaking = false;
                                        else
                                            p.bIsSpeaking = bShou;
                                    }
                                }

                                //处理主播讲话页面
                                if (userVolume.lUid == lPid)
                                {
                                    // The presenter uses a lower bar than seat users. A volume of
                                    // 8 lights the presenter's indicator but not a seat user's.
                                    // With the presenter's mic closed, the indicator is off.
                                    bPresentSpeaking = bPresenterOpenMike ? (userVolume.iVolume > 5) : false;
                                }
                            }
                            break;
                        case Zenterix.MsgBus.JiaoyouMedia.URIMsg.kVoicePushStreamUpdate:
                            {
                                var sdkMsg = info.objData as Zenterix.MsgBus.JiaoyouMedia.PushStreamState;
                                if (lPid <= 0)
                                {
                                    Logging.Impl.Error("更新推流地址给服务器,lPid = 0:{0}", sdkMsg.sStreamName);
                                    return;
                                }
                                // The stream name is taken only when the SDK reports state 1, the
                                // user is logged in and the update concerns the current user.
                                // Anything else is logged and discarded.
                                if (sdkMsg.iState == 1 && CenterInfo.Instance.UserInfo.bLogined && CenterInfo.Instance.UserInfo.lCurUid == sdkMsg.lUid)
                                {
                                    sPushStreamName = sdkMsg.sStreamName;
                                    UpdateUserAudioStreamUrl(sdkMsg.sStreamName);
                                }
                                else
                                {
                                    Logging.Impl.Error($"SDK更新推流状态,但状态不对,不更新,iState = {sdkMsg.iState}==1 ?,sStreamName={sdkMsg.sStreamName},lUid={sdkMsg.lUid}=>lCurUid={CenterInfo.Instance.UserInfo.lCurUid} == ? ,bLogined={CenterInfo.Instance.UserInfo.bLogined} == true?");
                                }
                            }
                            break;
                        case Zenterix.MsgBus.JiaoyouMedia.URIMsg.kVoiceUriSetting:
                            {
                                UpdateAudioSetting();
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
                }



            }, null);
        }

        /// <summary>
        /// Writes the new stream name into the local seat entry for this user on this device. The
        /// first seat matching both uid and sDeviceGuid is updated. It then sends
        /// modifyMeetingContext with stream_name and guidpc so the server records the same name.
        /// </summary>
        public void UpdateUserAudioStreamUrl(string sStreamName)
        {
            try
            {
                Logging.Impl.Info($"更新推流地址给服务器:{sStreamName}");
                foreach (MeetingSeatInfo p in vMeetSeats)
                {
                    if (p.bHasUser && p.lUid == CenterInfo.Instance.UserInfo.lCurUid && p.sDeviceId == sDeviceGuid)
                    {
                        p.sStreamUrl = sStreamName;
                        break;
                    }
                }

                ZENTERIX.ModifyMeetingContextReq req = new ZENTERIX.ModifyMeetingContextReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lSessionId = _lLastNoticeSession;
                req.mpAddValue = new Dictionary<string, string>();
                req.mpAddValue.Add("stream_name", sStreamName);
                req.mpAddValue.Add("guidpc", sDeviceGuid);

                TafReq Taf = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "mfui", "modifyMeetingContext"),
                    ActOnCall = (WupPacket, id, iResult, obj) =>
                    {

                        // A response that arrives after the room has been left (lPid <= 0) is
                        // ignored.
                        if (lPid <= 0)
                            return;

                        if (iResult != 0)
                        {
                            Logging.Impl.Error($" 更新流名称失败,网络返回状态iResult={iResult}。");
                            return;
                        }
                        // The response body is only checked for null and logged; nothing in the
                        // view model changes on success.
                        ZENTERIX.ModifyMeetingContextRsp rsp = WupHelper.PacketToResp<ZENTERIX.ModifyMeetingContextRsp>(WupPacket);
                        if (rsp == null)
                        {
                            Logging.Impl.Error($" 更新流名称失败，回包为NULL，sStreamName={sStreamName} ,iResult={iResult}。");
                            return;
                        }
                        Logging.Impl.Info($" 更新上麦流信息，sStreamName={sStreamName}。");

                    }
                };
                NetImpl.Req(Taf);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }
        }
        #endregion


        // audience 
        #region 语音房的观看视频

        public bool bHasVideo
        {
            get => _bHasVideo;
            // Turning video on, for a viewer only, first requests a fresh CDN token with forced
            // restart. The request is made before Set stores true, and the response handler reads
            // bHasVideo when it runs. The log line shows the old value because the getter is read
            // before Set.
            set
            {
                if (value && _bHasVideo != value && !bIsAnchor)
                {
                    getPlayingCdnUri(true);
                }
                if (_bHasVideo != value)
                {
                    Logging.Impl.Info($"音频视频状态切换 bHasVideo={bHasVideo}==>{value}");
                }
                Set("bHasVideo", ref _bHasVideo, value);
            }
        }

        public bool bAnchorHasVideo
        {
            get => _bAnchorHasVideo;
            set
            {
                // The value is stored before the layout refresh, so updateAnchorWnd already sees
                // true.
                Set("bAnchorHasVideo", ref _bAnchorHasVideo, value);
                if (value)
                {
                    watchRoomLayout?.updateAnchorWnd();
                }
            }
        }

        public bool bPresentSpeaking
        {
            get => _bPresentSpeaking;
            set
            {
                Set("bPresentSpeaking", ref _bPresentSpeaking, value);
            }
        }
        public string sImgFemaleSpeaking
        {
            get => _sImgFemaleSpeaking;
            set
            {
                Set("sImgFemaleSpeaking", ref _sImgFemaleSpeaking, value);
            }
        }

        public string sImgMaleSpeaking
        {
            get => _sImgMaleSpeaking;
            set
            {
                Set("sImgMaleSpeaking", ref _sImgMaleSpeaking, value);
            }
        }

        public string sImgBossSpeaking
        {
            get => _sImgBossSpeaking;
            set
            {
                Set("sImgBossSpeaking", ref _sImgBossSpeaking, value);
            }
        }

        /// <summary>
        /// One-time handler wiring comes first. A different module type then releases the old
        /// module, because the module is global and the voice and lecture rooms each need their own
        /// type. The speaking timer is rebuilt with its Elapsed handler. Finally the stored type is
        /// updated, and init runs unless the module is already initialised.
        /// </summary>
        public void InitMediaModule(long lPid, long lTid, long lSid, int hWnd, int iVoiceVolume, MsgBus.JiaoyouMedia.ModuleType iType = 0)
        {
            try
            {
                if (!_bInitMediaAction)
                {
                    _bInitMediaAction = true;
                    initAudioAction();
                    initAudienceVideoAction();
                }

                //媒体模块是全局的 但语音房房与演讲房各自为政 当进入时媒体还是之前房间类型 需要uninit重新初始化
                if (_iJiaoYouMediaModuleType != iType)
                {
                    UnInitMediaModule();
                }

                if (speakingAnimTimer != null)
                {
                    speakingAnimTimer = new System.Timers.Timer();
                    speakingAnimTimer.Interval = 52.0;
                    speakingAnimTimer.Elapsed += new System.Timers.ElapsedEventHandler(SpeakingAnimTimer_Elapsed);
                }
                Logging.Impl.Info($"初始化媒体,lPid={lPid},lTid={lTid},lSid={lSid},hWnd={hWnd},iVoiceVolume={iVoiceVolume}");
                _iJiaoYouMediaModuleType = iType;
                if (_bInitMedia)
                    return;
                bool bLastInit;
                // Read-then-set under the lock: of two concurrent callers that both passed the
                // earlier check, only the one that sees false goes on to call init.
                lock (this)
                {
                    bLastInit = _bInitMedia;
                    _bInitMedia = true;
                }
                if (!bLastInit)
                {
                    long myUid = 0;
                    if (myUid == 0)
                    {
                        // A guest has uid 0. In that case a fixed base plus a random non-negative
                        // int stands in as the uid, so each guest session gets a different value.
                        myUid = CenterInfo.Instance.UserId(false).lUid;
                        //如果是游客模式，选择一个随机的数当做uid
                        if (myUid == 0)
                        {
                            Random ra = new Random();
                            myUid = 1399511627776L + ra.Next();
                        }
                    }
                    // The test-environment flag is passed twice: once as a boolean, and once to
                    // choose between the two numeric arguments 67 and 66.
                    mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.init(lPid, lTid, lSid, myUid, BelvaTra.Kit.Config.Impl.IsInTestEnvironment(), iVoiceVolume, hWnd, 0, 0, 0, 0, BelvaTra.Kit.Config.Impl.IsInTestEnvironment() ? 67 : 66, iType);
                }



            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }
        }


        /// <summary>
        /// Stops video and audio but keeps the module initialised; _bInitMedia stays true. Use
        /// UnInitMediaModule when the next InitMediaModule must call init again.
        /// </summary>
        public void stopMediaModule()
        {
            unInitVideo();
            unInitAudio();
        }

        /// <summary>
        /// Full teardown: streams stop first, then the module of the current type is released.
        /// _bInitMedia is cleared under the same lock InitMediaModule uses, so the next init runs
        /// again.
        /// </summary>
        public void UnInitMediaModule()
        {
            try
            {
                unInitVideo();
                unInitAudio();
                mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.unInit(_iJiaoYouMediaModuleType);
                lock (this)
                {
                    _bInitMedia = false;
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds the three speaking-image paths from the same frame index, so the female, male and
        /// boss animations stay in step. For example, with iSpeakingAnimImgCount at 3, the index
        /// cycles 0, 1, 2, 0.
        /// </summary>
        private void SpeakingAnimTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_female/" + iSpeakingImgIndex.ToString() + ".png";
                sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_male/" + iSpeakingImgIndex.ToString() + ".png";
                sImgBossSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_boss/" + iSpeakingImgIndex.ToString() + ".png";

                iSpeakingImgIndex = (iSpeakingImgIndex + 1) % iSpeakingAnimImgCount;

            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Pushes the current play volume, mic volume and the AEC, denoise and mic-enhance flags to
        /// the module. The separate setVolume call applies the play volume as well, but only while
        /// video is on.
        /// </summary>
        public void UpdateAudioSetting()
        {
            try
            {
                mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.setPlayConfigParam(iVoiceVolume, iMikeVolume, bAEC, bDenoise, bMicEnhance, false, 0, _iJiaoYouMediaModuleType);
                if (bHasVideo)
                {
                    mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.setVolume(iVoiceVolume, _iJiaoYouMediaModuleType);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}");
            }
        }

        public void ExitRoom()
        {
            mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.ExitRoom(_iJiaoYouMediaModuleType);
        }

        /// <summary>
        /// A zero handle means no viewer window exists yet. _startAudienceVideo refuses to play in
        /// that case.
        /// </summary>
        public bool IsAudienceWndHandleIsOk()
        {
            return AudienceWndHandle != IntPtr.Zero;
        }

        public IntPtr AudienceWndHandle { get => _AudienceWndHandle; set => _AudienceWndHandle = value; }

        /// <summary>
        /// Resets the viewer-video state. The last request time is zeroed, so the next living-info
        /// request is sent without delay. bHasVideo is set through its property, which logs the
        /// transition, and the player is stopped last.
        /// </summary>
        private void unInitVideo()
        {
            _iDefaultLiveBitRate = 0;
            _lReqLivingLastTm = 0;
            bHasStartVideo = false;
            bHasVideo = false;
            StopVideo();
        }

        public void initAudienceVideoAction()
        {
            // A CDN line switch rewrites the stream name, and the CDN type only if one is given,
            // on the stored begin-live notice. It then replaces the anti code and restarts
            // playback. It depends on a notice already being stored: with none, the assignment
            // throws, the catch logs it and playback is not restarted.
            EventArgsPush += (sender, arg) =>
            {
                if (!(arg is ShowEvents))
                    return;
                try
                {
                    ShowEvents events = arg as ShowEvents;
                    BelvaTra.Log.Logging.Impl.Info($"CDN线路切换 sStreamLive = {events.sStreamLive},sCdnType:{events.sCdnType}");
                    _beginLiveNotice.sStreamLive = events.sStreamLive;
                    if (!string.IsNullOrEmpty(events.sCdnType))
                        _beginLiveNotice.sCdnType = events.sCdnType;

                    sStreamAntiCode = events.sAntiCode;

                    _startAudienceVideo();
                }
                catch (Exception ex)
                {
                    Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
                }
            };

            // Registers a second handler for the same SDK message type, applying the same
            // module-type filter.
            ThDispatcher.Current.Register(typeof(Zenterix.MsgBus.JiaoyouMedia.ModuleSDK2Client).ToString(), (obj) =>
             {
                 try
                 {

                     var info = obj as Zenterix.MsgBus.JiaoyouMedia.ModuleSDK2Client;
                     if (info == null || info.iType != _iJiaoYouMediaModuleType)
                     {
                         return;
                     }
                 }
                 catch (Exception ex)
                 {
                     Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
                 }
             }, null);
        }

        /// <summary>
        /// 根据服务器下发的地址 获取播放地址
        /// </summary>
        public bool getPlayingCdnUri(bool bFourceUpdate)
        {
            // StreamFunc picks the stream name and CDN type from the stored notice. When that
            // fails, nothing is requested and false is returned. True means only that the token
            // request was sent.
            string sStreamName = "";
            string sCdnType = "";
            if (!StreamFunc.getCDNTypeAndStreamLive(_beginLiveNotice, ref sStreamName, ref sCdnType))
            {
                Logging.Impl.Error("getPlayingCdnUri 获取线路信息返回FALSE");
                return false;
            }
            var cdnReq = new ZENTERIX.GetCdnTokenReq();
            cdnReq.presenter_uid = lPid;
            cdnReq.stream_name = sStreamName;
            cdnReq.cdn_type = sCdnType;
            var req = new TafReq();
            req.Pack = WupHelper.MakeupPacket<GetCdnTokenReq>(cdnReq, "liveui", "getCdnTokenInfo");
            req.ActOnCall = (packet, id, result, obj) =>
            {
                // The network result code is not checked here; only a non-null response is used.
                // It stores the anti code for the next playVideo call. Playback restarts only when
                // forced, video is still on and the user is not the anchor.
                var rsp = WupHelper.PacketToResp<GetCdnTokenRsp>(packet);
                if (rsp != null)
                {

                    sStreamAntiCode = rsp.anti_code;
                    Logging.Impl.Info($"getPlayingCdnUri,Req[lPid={lPid},stream_name={sStreamName},cdn_type={sCdnType}],Rst[url={rsp.url},cdn_type={rsp.cdn_type},stream_name={rsp.stream_name},presenter_uid={rsp.presenter_uid},sTime={rsp.sTime}],bFourceUpdate={bFourceUpdate}");
                    if (bFourceUpdate && bHasVideo && !bIsAnchor)
                    {
                        _startAudienceVideo();
                    }
                }
            };
            NetImpl.Req(req);
            return true;
        }

        /// <summary>
        /// Returns the line type reported by PlayVideoFun.playVideo, or NO_DEFINE when playback was
        /// not attempted: no window, no notice, or an exception. With no stored notice, a
        /// living-info request is started instead of playing.
        /// </summary>
        private PLAY_LINE_TYPE _startAudienceVideo()
        {
            PLAY_LINE_TYPE iOldVideoPlayLineType = PLAY_LINE_TYPE.NO_DEFINE;
            try
            {

                if (AudienceWndHandle == IntPtr.Zero)
                {
                    Logging.Impl.Error($"Video Wanning.!!!_startAudienceVideo  AudienceWndHandle=NULL;lPid={lPid},lRoomId={lRoomId}.");
                    return iOldVideoPlayLineType;
                }

                long myUid = CenterInfo.Instance.UserInfo.lCurUid;
                if (myUid == 0)
                {
                    myUid = CenterInfo.Instance.UserInfo.lAnonymousUid;
                    //如果是游客模式，选择一个随机的数当做uid
                    if (myUid == 0)
                    {
                        Random ra = new Random();
                        myUid = 1399511627776L + ra.Next();
                    }
                }
                //获取开播通知为NULL从新请求获取
                if (_beginLiveNotice == null)
                {
                    _tryReqLivingInfo();
                }
                else
                {
                    try
                    {
                        var checkLineType = PlayVideoFun.checkPlayLineType(_meetNotice);
                        if (iOldVideoPlayLineType == PLAY_LINE_TYPE.LINE_CDN || iOldVideoPlayLineType == PLAY_LINE_TYPE.LINE_4)
                        {
                            if (!bHasStartVideo)
                            {
                                bHasStartVideo = true;
                                Logging.Impl.Info($"设置视频播放器状态  bHasStartVideo=true; lRoomId={lRoomId},lPid={lPid}.线路={checkLineType}");
                            }
                        }
                        // Plays from the stored notice with the current bit rate, meeting notice,
                        // module type and anti code.
                        iOldVideoPlayLineType = PlayVideoFun.playVideo(_beginLiveNotice, _iDefaultLiveBitRate, _meetNotice, _iJiaoYouMediaModuleType, sStreamAntiCode);
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
                    }

                    //开播通知有流地址不能播放的情况下 重新请求开播通知
                    if (iOldVideoPlayLineType == PLAY_LINE_TYPE.NO_PLAY_URL)
                    {
                        _tryReqLivingInfo();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }

            return iOldVideoPlayLineType;
        }

        /// <summary>
        /// Reads the room ids and sends getLivingInfo. When any of lTid, lSid or lPid is 0, nothing
        /// is sent and the pending flag is cleared under its lock, so a later try is not blocked.
        /// On the normal path, the pending flag stays set here.
        /// </summary>
        private void _reqLivingInfo(bool bRetry)
        {
            try
            {
                long myUid = CenterInfo.Instance.UserId(false).lUid;
                if (myUid == 0)
                {
                    myUid = CenterInfo.Instance.UserInfo.lAnonymousUid;
                }
                Logging.Impl.Info($"请求开播信息 lTid={lTid},lSid = {lSid},lPid={lPid},myUid={myUid}");
                if (lTid == 0 || lSid == 0 || lPid == 0)
                {
                    Logging.Impl.Error($"请求开播信息,参数错误,返回不请求 lTid={lTid},lSid = {lSid},lPid={lPid},myUid={myUid}");
                    lock (_reqLivingInfoLockObj)
                    {
                        bIsReqLivingInfo = false;
                    }
                    return;
                }
                _reqLivingInfo(lTid, lSid, lPid, bRetry);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }
        }

        private void _tryReqLivingInfo()
        {
            try
            {
                // Runs off the calling code path so the throttling sleep does not block the
                // caller. Only one request may be pending, per bIsReqLivingInfo.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (bIsReqLivingInfo)
                        {
                            Logging.Impl.Info($"bIsReqLivingInfo = true,有在请求，不需要重复.");
                            return;
                        }
                        lock (_reqLivingInfoLockObj)
                        {
                            bIsReqLivingInfo = true;
                        }
                        // Remaining wait equals the interval minus the seconds since the last
                        // request. For example, with maxTimeToReqLiving at 5 and the last request
                        // 2 s ago, the wait is 3 s. With _lReqLivingLastTm at 0, the elapsed time
                        // is huge and there is no wait.
                        double iSubSecond = TimeSpan.FromSeconds(maxTimeToReqLiving).TotalSeconds - (DateTimeOffset.Now.ToUnixTimeSeconds() - _lReqLivingLastTm);
                        // A negative remainder means the interval has already passed: no wait.
                        iSubSecond = iSubSecond >= 0 ? iSubSecond : 0;
                        // A remainder above the interval (the clock went backwards, or the last
                        // time lies in the future) waits the interval at most.
                        iSubSecond = iSubSecond > maxTimeToReqLiving ? maxTimeToReqLiving : iSubSecond;
                        if (iSubSecond > 0)
                            Thread.Sleep((int)iSubSecond * 1000);
                        // The timestamp is stamped after the wait, so the next request measures
                        // its interval from when this one was actually sent.
                        _lReqLivingLastTm = DateTimeOffset.Now.ToUnixTimeSeconds();
                        _reqLivingInfo(true);
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
                    }

                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }
        }

        /// <summary>
        ///     停止视频播放  不支持清屏 清屏需打开匿名权限
        /// </summary>
        public void StopVideo()
        {
            try
            {
                // The flag is cleared before the module call, so it reads false even if stopVideo
                // throws.
                bHasStartVideo = false;
                Logging.Impl.Info($"Video StopVideo");
                mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.stopVideo(_iJiaoYouMediaModuleType);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }
        }

        #endregion

        #region 语音房的观看请求开播通知

        /// <summary>
        /// Returns the index of the stream with the highest iPCPriorityRate, skipping OLD_YY
        /// entries and line index 3. Ties keep the earlier entry. Example: rates [9 (OLD_YY), 2, 7,
        /// 7] give 2. If nothing beats 0, or tNotice is null and the exception is caught, the
        /// result is 0 whatever entry 0 holds.
        /// </summary>
        private int _selectStreamLineIndex(BeginLiveNotice tNotice)
        {
            try
            {
                int iSelectValue = 0;
                int iPCPriorityRate = 0;
                for (int i = 0; i < tNotice.vStreamInfo.Count; i++)
                {
                    if (tNotice.vStreamInfo[i].sCdnType == "OLD_YY")
                        continue;

                    if (tNotice.vStreamInfo[i].iLineIndex == 3)
                        continue;

                    if (iPCPriorityRate < tNotice.vStreamInfo[i].iPCPriorityRate)
                    {
                        iPCPriorityRate = tNotice.vStreamInfo[i].iPCPriorityRate;
                        iSelectValue = i;
                    }
                }

                return iSelectValue;
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }
            return 0;
        }

        /// <summary>
        ///     观看模式接收开播通知的方法
        /// </summary>
        private void _handleLivingNotice(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                // The notice is stored under lockNoticeObj before anything else, so a null notice
                // also clears the stored one.
                lock (lockNoticeObj)
                {
                    _beginLiveNotice = tNotice;
                }
                if (tNotice != null && tNotice.vStreamInfo != null)
                {
                    // The module is pointed at the viewer window whenever the notice carries a
                    // stream list, even an empty one.
                    mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface.updateWnd((int)AudienceWndHandle, 0);
                    if (tNotice.vStreamInfo.Count > 0)
                    {
                        var req = new ZENTERIX.GetMeetingStatByUidReq();
                        req.tId = CenterInfo.Instance.UserId(false);
                        req.lUid = tNotice.lPresenterUid;

                        var Taf = new TafReq();
                        Taf.Pack = WupHelper.MakeupPacket(req, "mfui", "getMeetingStatByPresenterUid");
                        // The response is only validated and logged. It is ignored once the room's
                        // ids have been cleared, or when the call or decoding failed.
                        Taf.ActOnCall = (WupPacket, id, iResult, obj) =>
                        {
                            if (lPid <= 0 || lTid == 0 || lSid == 0)
                                return;

                            if (iResult != 0)
                            {
                                Logging.Impl.Error($" 请求上麦状态 失败,网络iResult={iResult}。");
                                return;
                            }

                            ZENTERIX.GetMeetingStatByUidRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetMeetingStatByUidRsp>(WupPacket);
                            if (rsp == null)
                            {
                                Logging.Impl.Error($" 获取上麦状态.回包NULL 房间={lRoomId},lPid={lPid},lSid={lSid}。");
                                return;
                            }

                            Logging.Impl.Info($" 获取上麦状态 权限状态 房间={lRoomId},lPid={lPid},lSid={lSid}。");
                        };
                        NetImpl.Req(Taf);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }
        }


        /// <summary>
        /// 观看模式，请求开播通知
        /// </summary>
        private void _reqLivingInfo(long tid, long sid, long pid, bool bRetry)
        {
            try
            {
                var rsp = new ZENTERIX.GetLivingInfoReq();
                rsp.tId = CenterInfo.Instance.UserId(false);
                rsp.lTopSid = tid;
                rsp.lSubSid = sid;
                rsp.lPresenterUid = pid;
                var req = new TafReq();
                req.Pack = WupHelper.MakeupPacket<GetLivingInfoReq>(rsp, "liveui", "getLivingInfo");
                req.TempObj = new object[] { bRetry, rsp };
                req.ActOnCall += _onReqLivingInfoAction;
                NetImpl.Req(req);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
            }
        }
        #endregion
    }
}
