/*
 * Sets up the watch-room view model for a live voice room. The constructor creates its timers and
 * hooks the login and room-role events. It also queues a task on SchedulerHelper.Current that
 * registers handlers for server push signals, most of which forward raw bytes through
 * EventArgsPush. EntryJiaoYouRoom is the single entry and exit point: it first wipes all per-room
 * state through ResetData, and on entry it builds eight empty seats, copies the presenter's
 * channel ids from the living info and requests meeting, announcement, PK and privilege state.
 * Seat state that arrives by push (OnLiveMeetingSyncNoticePush) and by request (FetchMeetingState)
 * both go through InsertMeetingSyncNoticeToCache, so one path applies them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using Zenterix.JiaoYou.Module.Anchor.ViewModel;
using Zenterix.JiaoYou.Module.Model;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.Model.WatchRoom;
using Zenterix.MsgBus.TPBusiness.JiaoYou;
using Zenterix.PlayerModel;
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Net;
using Microsoft.Win32;
using Newtonsoft.Json;
using Wup;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = Zenterix.MsgBus.TafReq;
    using LoginService = BelvaTra.Login.LoginService;
    public partial class WatchVM : BelvaTra.UILibrary.Helper.ViewModelBase
    {
        #region 变量
        private string _sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_female/0.png";
        private string _sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_male/0.png";
        private string _sImgBossSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/speaking_anim_boss/0.png";
        private int iSpeakingAnimImgCount = 22;
        private IntPtr _AudienceWndHandle = IntPtr.Zero;
        private string sStreamAntiCode = "";
        private string sPresenterLiveStreamName = "";
        private uint maxTimeToReqLiving = 8;
        private int ibossFrameAnimImgCount = 61;
        private int ibossSofaAnimImgCount = 45;
        private string _sBossSeatStateNotice = "";
        private ReceptionistData _receptionServiceData = new ReceptionistData();
        private string _sCurrentInseatGuid = "";
        private string sPresenterStreamUrl = "";
        private string _sAnnouncement = "主播暂未填写房间介绍哦";
        private string _sPresenterNick = "";
        private string _sPresenterAvatar = "";
        private bool _bPresenterOpenMike = true;
        private string _sToastMsg = "";
        private string _sApplyListToastMsg = "";
        /// <summary>
        /// ResetData sets this back to -1 on every room entry and exit.
        /// </summary>
        private int _iLastSyncNoticeVersion = -1;
        private string sServerCreateStreamName = "";
        /// <summary>
        /// The eSeatState setter clears this whenever the new state is anything other than kInSeat.
        /// </summary>
        string sPushStreamName = "";
        /// <summary>
        /// A manual-reset event that starts signaled, so a wait on it passes until something resets
        /// it.
        /// </summary>
        private EventWaitHandle meetingSyncNoticeEvent = new EventWaitHandle(initialState: true, mode: EventResetMode.ManualReset);
        /// <summary>
        /// ResetData clears this list only while holding lockNoticeObj.
        /// </summary>
        private List<ZENTERIX.LiveMeetingSyncNotice> vMeetingSyncNoticeCache = new List<ZENTERIX.LiveMeetingSyncNotice>();

        #region 麦位的margin值

        /// <summary>
        /// 开黑的麦位用,普通情况
        /// </summary>
        public Thickness MeetingSeatItemNormalMargin = new Thickness(20, 0, 20, 2);

        /// <summary>
        /// pk左边的第一行用,
        /// </summary>
        public Thickness MeetingSeatItemPKLeftMargin1 = new Thickness(20, 0, 10, 2);

        /// <summary>
        /// pk左边麦位的第2行用,
        /// </summary>
        public Thickness MeetingSeatItemPKLeftMargin2 = new Thickness(0, 0, 50, 2);

        /// <summary>
        /// pk右边的麦位的第1行用,
        /// </summary>
        public Thickness MeetingSeatItemPKRightMargin1 = new Thickness(50, 0, 0, 2);

        /// <summary>
        /// pk右边麦位麦位的第2行用, 
        /// </summary>
        public Thickness MeetingSeatItemPKRightMargin2 = new Thickness(10, 0, 20, 2);

        #endregion


        MeetingSeatState _eSeatState = MeetingSeatState.kNotInSeat;
        bool _bOpenMike = true;
        ObservableCollection<MeetingSeatApplyInfo> _vApplyList = new ObservableCollection<MeetingSeatApplyInfo>();
        private int _iOldVoice { get; set; } = 50;
        private int _iVoiceVolume = 50;
        private int _iMikeVolume = 50;
        /// <summary>
        /// A public cap of 8. EntryJiaoYouRoom builds its seat list with a literal 8 and does not
        /// read this field.
        /// </summary>
        public uint MAX_SEAT_COUNT = 8;
        List<RalsaVel.StreamInfo> _vNoticeListTemp = new List<RalsaVel.StreamInfo>();
        #region 上麦按钮
        bool _bUserMaixuBtnVisible = true;
        string _sUserMaixuButtonText = "我要上麦";
        string _sMasterMaixuButtonText = "我要试音";
        #endregion

        #region 普通开黑麦位申请列表
        /// <summary>
        /// 麦位申请缓存列表
        /// </summary>
        ObservableCollection<MeetingSeatApplyInfo> _vApplyNormalList = new ObservableCollection<MeetingSeatApplyInfo>();

        /// <summary>
        /// 打赏人缓存列表,在判断抠除点单按钮时需要缓存到本地
        /// </summary>
        Dictionary<long, JiaoYouSendGiftUserInfo> _dictSendGiftUserList = new Dictionary<long, JiaoYouSendGiftUserInfo>();
        #endregion

        #region bos点单
        /// <summary>
        /// boss麦位的申请缓存列表
        /// </summary>
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyBossList = new ObservableCollection<MeetingSeatApplyInfo>();
        /// <summary>
        /// 麦位申请列表可切换时使用，用户和主播切换
        /// </summary>
        private bool _bBossMaixuBtnSelected = true;
        #endregion

        #region PK相关
        JiaoYouPKState _ePKSatae = JiaoYouPKState.kNone;
        JiaoYouPKReuslt _eTeamAPKResult = JiaoYouPKReuslt.kWin;
        JiaoYouPKReuslt _eTeamBPKResult = JiaoYouPKReuslt.kWin;
        /// <summary>
        /// 控制PK按钮的显示状态
        /// </summary>
        private bool _bStartPKBtnVisbily = true;
        /// <summary>
        /// pk动画的图片路径
        /// </summary>
        private string _sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
        /// <summary>
        /// pk倒计时文字
        /// </summary>
        private string _sPKProcessText = "";
        /// <summary>
        /// pk动画项目数
        /// </summary>
        private int iPKStartAnimImgCount = 20;
        private ZENTERIX.PKUserInfo _pkLeftUser = new ZENTERIX.PKUserInfo();
        private ZENTERIX.PKUserInfo _pkRightUser = new ZENTERIX.PKUserInfo();
        #endregion
        #endregion

        #region 属性
        public MeetingSeatState eSeatState
        {
            get
            {
                return _eSeatState;
            }
            set
            {
                // This checks the old value before Set overwrites it. Only a move out of kInSeat
                // in a video room calls getPlayingCdnUri(true), for example kInSeat to kNotInSeat
                // with bHasVideo true. Staying in kInSeat, or any change in an audio-only room,
                // does not.
                if (_eSeatState == MeetingSeatState.kInSeat && value != MeetingSeatState.kInSeat && bHasVideo)
                {
                    getPlayingCdnUri(true);
                }

                Set(() => eSeatState, ref _eSeatState, value);

                // The switch runs on every assignment, even when Set found the value unchanged, so
                // the texts are reapplied. The kNotInSeat branch reads eSeatModeType at that
                // moment to pick the user text. Any other state falls to default and keeps the
                // previous texts.
                switch (_eSeatState)
                {
                    case MeetingSeatState.kApplying:
                    case MeetingSeatState.kCustomerApplying:
                        {
                            sMasterMaixuButtonText = "取消申请";
                            sUserMaixuButtonText = "取消申请";
                        }
                        break;
                    case MeetingSeatState.kNotInSeat:
                        {
                            sMasterMaixuButtonText = "我要试音";
                            if (eSeatModeType == SEAT_MODE_TYPE.Mode_Boss)
                            {
                                sUserMaixuButtonText = "我要点单";
                            }
                            else
                            {
                                sUserMaixuButtonText = "我要上麦";
                            }
                        }
                        break;
                    case MeetingSeatState.kInSeat:
                        {
                            sMasterMaixuButtonText = "下麦";
                            sUserMaixuButtonText = "下麦";
                        }
                        break;
                    default:
                        break;
                }
                // These are raised unconditionally. This also publishes the field write to
                // _bMasterMaixuBtnVisible that ResetData makes just before it assigns eSeatState.
                RaisePropertyChanged("bMasterMaixuBtnVisible");
                RaisePropertyChanged("bUserMaixuBtnVisible");
                //上麦成功了，才推流。如果已经下麦了，就不需要推流了。
                if (value != MeetingSeatState.kInSeat)
                {
                    sPushStreamName = "";
                }
            }
        }

        public bool bOpenMike
        {
            get
            {
                return _bOpenMike;
            }
            set
            {
                Set(() => bOpenMike, ref _bOpenMike, value);
            }
        }

        public bool bHasMgrAction
        {
            get
            {
                return _bHasMgrAction;
            }
            set
            {
                Set(() => bHasMgrAction, ref _bHasMgrAction, value);
                //管理权限显示与否,也要影响权限的显示
                if (value || iMySeatType == ZENTERIX.MFSeatType.EN_APPLY_LIST_A)
                {
                    // Apply-list management is granted when the user manages the room or sits in
                    // seat type EN_APPLY_LIST_A. For example, value false with that seat type
                    // still gives true here.
                    bHasApplyListMgr = true;
                }
                else
                {
                    bHasApplyListMgr = false;
                }
            }
        }

        /// <summary>
        /// 麦位申请列表
        /// </summary>
        public ObservableCollection<MeetingSeatApplyInfo> vApplyList
        {
            get
            {
                // The backing field is rebound on every read. Normal mode yields the normal list.
                // Boss mode yields the boss list when bBossMaixuBtnSelected is true and the normal
                // list otherwise. A collection stored through the setter is therefore replaced by
                // the next read.
                if (eSeatModeType == SEAT_MODE_TYPE.Mode_Normal) //开黑模式
                {
                    _vApplyList = _vApplyNormalList;
                }
                else//点单模式
                {
                    _vApplyList = bBossMaixuBtnSelected ? _vApplyBossList : _vApplyNormalList;
                }
                return _vApplyList;
            }
            set
            {
                Set(() => vApplyList, ref _vApplyList, value);
            }
        }

        /// <summary>
        /// 语音音量
        /// </summary>
        public int iVoiceVolume
        {
            get
            {
                return _iVoiceVolume;
            }
            set
            {
                Set(() => iVoiceVolume, ref _iVoiceVolume, value);
            }
        }

        /// <summary>
        /// 麦克风音量
        /// </summary>
        public int iMikeVolume
        {
            get
            {
                return _iMikeVolume;
            }
            set
            {
                Set(() => iMikeVolume, ref _iMikeVolume, value);
            }
        }

        /// <summary>
        ///  //回声消除：
        //只需要您们再麦位弹框里加一个“ aec ”的开关就行了，
        //默认状态为开启，抛给我们的参数是 330。关闭状态为 0
        /// </summary>
        public bool bAEC
        {
            get
            {
                return _bAEC;
            }
            set
            {
                Set(() => bAEC, ref _bAEC, value);
            }
        }

        /// <summary>
        // 降噪开个开关，默认打开，直接抛2分给我们
        /// </summary>
        public bool bDenoise
        {
            get
            {
                return _bDenoise;
            }
            set
            {
                Set(() => bDenoise, ref _bDenoise, value);
            }
        }

        public bool bMicEnhance
        {
            get
            {
                return _bMicEnhance;
            }
            set
            {
                Set(() => bMicEnhance, ref _bMicEnhance, value);
            }
        }

        /// <summary>
        /// Callers invoke both callbacks with ?., so a callback that was never set is simply
        /// skipped.
        /// </summary>
        public Action CloseApplyListWndAction { get; set; }

        public Action CloseMgrActionPopup { get; set; }

        public ZENTERIX.PKUserInfo pkLeftUser
        {
            get
            {
                return _pkLeftUser;
            }
            set
            {
                Set(() => pkLeftUser, ref _pkLeftUser, value);
            }
        }

        public ZENTERIX.PKUserInfo pkRightUser
        {
            get
            {
                return _pkRightUser;
            }
            set
            {
                Set(() => pkRightUser, ref _pkRightUser, value);
            }
        }
        #endregion

        #region 构造
         /// <summary>
         /// Order matters here. DoInit creates the timers that ResetData and the logout handler
         /// stop, and InitAction then hooks the events that reach those handlers. A failure is only
         /// logged, which leaves the object partly set up.
         /// </summary>
         public WatchVM()
        {
            try
            {
                DoInit();
                InitAction();
                InitPeiWan();//浅唱的相关命令
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }
        #endregion
        #region 方法
        void _initMeetingSeat(int iCount = 0)
        {
            try
            {
                ObservableCollection<MeetingSeatInfo> meetingSeatInfos = new ObservableCollection<MeetingSeatInfo>();
                // A fresh collection replaces vMeetSeats as a whole instead of the old one being
                // edited. iCount 0 yields an empty list, and iCount 8 yields seats numbered 1 to 8
                // through seatNo = i + 1.
                for (int i = 0; i < iCount; i++)
                {
                    var seatNo = i + 1;
                    MeetingSeatInfo seatInfo = new MeetingSeatInfo(1);
                    //设置麦位排版
                    seatInfo.ItemMargin = MeetingSeatItemNormalMargin;
                    seatInfo.SetDefaultData(seatNo);

                    meetingSeatInfos.Add(seatInfo);
                }
                vMeetSeats = meetingSeatInfos;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }

        private void DoInit()
        {
            //初始化计时器
            try
            {
                InitTimer();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }
        void InitTimer()
        {
            // The timers are only created here, not started. Because no SynchronizingObject is
            // set, System.Timers.Timer raises Elapsed on a thread-pool thread. The intervals are 3
            // s for both toasts and the apply heartbeat, 30 s for the in-seat heartbeat, 52 ms for
            // the speaking and PK start animations, and 500 ms for the PK countdown and result.
            toastShowTimer = new System.Timers.Timer();
            toastShowTimer.Interval = 3000D;
            toastShowTimer.Elapsed += new System.Timers.ElapsedEventHandler(ToastShowTimer_Elapsed);

            toastApplyListShowTimer = new System.Timers.Timer();
            toastApplyListShowTimer.Interval = 3000D;
            toastApplyListShowTimer.Elapsed += new System.Timers.ElapsedEventHandler(ToastApplyListShowTimer_Elapsed);


            applySeatHeartBeatTimer = new System.Timers.Timer();
            applySeatHeartBeatTimer.Interval = 3000D;
            applySeatHeartBeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(ApplySeatHeartBeatTimer_Elapsed);

            inseatHeartBeatTimer = new System.Timers.Timer();
            inseatHeartBeatTimer.Interval = 30000D;
            inseatHeartBeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(InseatHeartBeatTimer_Elapsed);

            speakingAnimTimer = new System.Timers.Timer();
            speakingAnimTimer.Interval = 52D;
            speakingAnimTimer.Elapsed += new System.Timers.ElapsedEventHandler(SpeakingAnimTimer_Elapsed);

            //pk动画初始化
            pkStartAnimTimer = new System.Timers.Timer();
            pkStartAnimTimer.Interval = 52D;
            pkStartAnimTimer.Elapsed += new System.Timers.ElapsedEventHandler(PKStartAnimTimer_Elapsed);
            //pk倒计时计时器
            pkingCountdownTimer = new System.Timers.Timer();
            pkingCountdownTimer.Interval = 500D;
            pkingCountdownTimer.Elapsed += new System.Timers.ElapsedEventHandler(PKingCountdownTimer_Elapsed);

            pkShowResultTimer = new System.Timers.Timer();
            pkShowResultTimer.Interval = 500D;
            pkShowResultTimer.Elapsed += new System.Timers.ElapsedEventHandler(PKShowResultTimer_Elapsed);

        }
        void InitAction()
        {
            try
            {
                // Both login events are hooked once, in the constructor. Their handlers return
                // early while lPid is 0.
                LoginService.Instance.LoginStateChanged += OnLoginStateChanged;
                LoginService.Instance.LoginStatePreviewChanged += OnLoginStatePreviewChanged;

                UserRoomRoleInfo userRoomRole = CenterInfo.Instance.WatchRoomInfo.UserRoomRole;
                // Delegate.Combine appends OnUserRoleStateChange to any handlers that
                // ActUserRoleStateChange already holds rather than replacing them.
                userRoomRole.ActUserRoleStateChange = (Action)Delegate.Combine(userRoomRole.ActUserRoleStateChange, new Action(OnUserRoleStateChange));

                // Signal registration runs as a task on SchedulerHelper.Current rather than
                // inline. Each registration passes a lambda that reads bEnterRoom when it is
                // called, not a copy of the value at registration time.
                Task.Factory.StartNew(delegate
                {
                    try
                    {
                        // Signal ids 1025601 and 8000 are each registered twice. One handler for
                        // each decodes the payload in this view model, and the other forwards the
                        // raw bytes through EventArgsPush.
                        NetImpl.RegisterSignal(1025601, OnLiveMeetingSyncNoticePush, () => bEnterRoom);
                        NetImpl.RegisterSignal(8000, delegate (List<byte> data)
                        {
                            // A payload that decodes to null leaves the previous _beginLiveNotice
                            // in place.
                            ZENTERIX.BeginLiveNotice notice = WupHelper.ByteToResp<ZENTERIX.BeginLiveNotice>(data.ToArray());
                            if (notice != null)
                            {
                                _beginLiveNotice = notice;
                            }
                        }, () => bEnterRoom);
                        //从userLeaveNotify拿出来重新监听,用来监听开播停播,
                        NetImpl.RegisterSignal(8000, delegate (List<byte> data)
                        {
                            // Each forwarding handler tags the raw bytes with a SecPackType.
                            // EventArgsPush?.Invoke does nothing when no one is subscribed.
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.TANotifyLiveInfoPush, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(1025601, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.TALiveMeetingSyncNoticeEx, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(1025604, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.TALiveMeetingSyncPresenterMikeNotice, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(1000104, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.TAVideoConfigNotice, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(1000108, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.TAVideoPlayNotice, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(8006, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.ANNOUNCEMENT, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(3104, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.TAGiftPropsNotice, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(7709, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.SHENQIYULE_PACK, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(6630, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.TAAlertMessageResp, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(8004, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.TANoticeLevelChangeNotice, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(8001, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.TALivingCoverChangeNotice, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(1060001, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.REC_REQ_LOCAL_TIME, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(1060003, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.REC_STATE_CHANGE_NOTIF, data);
                        }, () => bEnterRoom);
                        NetImpl.RegisterSignal(1060005, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.QQ_VIP_17, data);
                        }, () => bEnterRoom);
                        //跨频道pk开始
                        NetImpl.RegisterSignal(1090009, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.WEBSOCKT_PK_RESULT_NOTICE, data);
                        }, () => bEnterRoom);
                        //跨频道pk投票
                        NetImpl.RegisterSignal(1090000, delegate (List<byte> data)
                        {
                            EventArgsPush?.Invoke(ZENTERIX.SecPackType.WEBSOCKT_PK_VOTE_NOTICE, data);
                        }, () => bEnterRoom);
                        // This runs in the same task, after all signal registrations, and is
                        // followed by the two PK action setups.
                        ThDispatcher.Current.Register(typeof(JiaoYouSendGiftUserListReq).ToString(), HandleJiaoYouSendGiftUserListReq, null);
                        initPKAction();
                        initStrideAcrossRoomPkAction();
                    }
                    catch (Exception ex2)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", ex2.ToString()));
                    }
                }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }
        private void OnLoginStatePreviewChanged(LoginContext param)
        {
            try
            {
                // The handler does nothing when no room is loaded (lPid is 0 after ResetData).
                // Only a change to logged-out gets past the next check.
                if (lPid <= 0 || param == null)
                {
                    return;
                }
                if (param.bLogined)
                {
                    return;
                }
                // Both heartbeat timers are stopped first. Then the user leaves the seat if
                // seated, or cancels if the state is kApplying. kCustomerApplying is not handled
                // here, whereas ResetData cancels both applying states.
                applySeatHeartBeatTimer.Stop();
                inseatHeartBeatTimer.Stop();
                if (eSeatState == MeetingSeatState.kInSeat)
                {
                    // 下麦
                    DoLeaveMeetingSeat();
                }
                else if (eSeatState == MeetingSeatState.kApplying)
                {
                    // 取消申请
                    _cancelApplyMeetingSeat();
                }

                // Through its setter, this also clears bHasApplyListMgr unless the seat type is
                // EN_APPLY_LIST_A. The meeting state is then requested again for the logged-out
                // view.
                bHasMgrAction = false;
                FetchMeetingState();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }
        private void OnLoginStateChanged(LoginContext param)
        {
            try
            {
                if (lPid <= 0 || param == null)
                {
                    return;
                }
                if (param.bLogined)//只处理登录的
                {
                    // This is raised because master button visibility depends on the login state.
                    RaisePropertyChanged("bMasterMaixuBtnVisible");
                    //自动登录时，角色信息还没获取到，可以进入房间时的角色信息拿到更新状态
                    OnUserRoleStateChange();
                    // Only audience members refresh the playing CDN address here. Anchors skip it.
                    if (!bIsAnchor)
                    {
                        getPlayingCdnUri(true);
                    }
                    FetchMeetingState();
                    // The test-voice support check is repeated after login, using the current room
                    // pid.
                    _reqIsSupportTestVoice(lPid);
                }

            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }
        void OnUserRoleStateChange()
        {
            try
            {
                if (lPid <= 0)
                {
                    return;
                }
                // bStateChange holds the manager flag from before the update, so a change can be
                // detected further down.
                var bStateChange = bHasMgrAction;
                if (Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined)
                {
                    UserRoomRoleInfo userRoomRole = Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo.UserRoomRole;
                    bHasMgrAction = userRoomRole.bIsRoomManager;
                    // This overrides what the bHasMgrAction setter just computed. On this path
                    // bHasApplyListMgr equals bHasMgrAction whatever the seat type.
                    bHasApplyListMgr = bHasMgrAction;
                    Logging.Impl.Info(string.Format("bHasMgrAction:{0}, old value{1}", bHasMgrAction, bStateChange));

                    getPresentAccPrivilege();

                }
                else
                {
                    bHasApplyListMgr = false;
                    bHasMgrAction = false;
                }

                //跨频道pk权限
                if (bStateChange != bHasMgrAction)
                {
                    //获取管理权限
                    if (bHasMgrAction)
                    {
                        FetchPKPrivilege();
                    }
                    else
                    {
                        CloseApplyListWndAction?.Invoke();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }

        public void EntryJiaoYouRoom(bool bEnter, ZENTERIX.GetLivingInfoRsp livingInfo, bool bAnchor, bool bVideo = false)
        {
            try
            {
                // bEnterRoom is set before anything else. The signal registrations read it through
                // their lambdas.
                bEnterRoom = bEnter;
                // When leaving, this is the room pid still held in CenterInfo, because ResetData
                // clears lPid but not CenterInfo. When entering, it is the presenter uid from
                // tNotice, or 0 when tNotice is null. It feeds the log line and the test-voice
                // check.
                long targetLiveChannel = !bEnter ? Zenterix.MsgBus.CenterInfo.Instance.lRoomPid : ((livingInfo.tNotice == null) ? 0 : livingInfo.tNotice.lPresenterUid);
                BelvaTra.Log.Logging.Impl.Info(string.Format("进交友直播间:bEnter={0},lPid={1},bAnchor={2},bVideo={3}", bEnter, targetLiveChannel, bAnchor, bVideo));
                // This runs on both entry and exit. It leaves or cancels any seat from the
                // previous room and stops timers and media before new data is loaded.
                ResetData();
                if (bEnter)
                {
                    //麦位相关
                    bIsAnchor = bAnchor;
                    bHasVideo = bVideo;
                    _initMeetingSeat(8);//初始化麦位列表
                    // Audience members always get bAnchorHasVideo false. Anchors copy bHasVideo.
                    if (!bAnchor)
                    {
                        bAnchorHasVideo = false;
                    }
                    else
                    {
                        bAnchorHasVideo = bHasVideo;
                    }
                    // This runs after bIsAnchor is set, because it reads bIsAnchor to decide
                    // whether to load state for a room that is not live.
                    HandleLivingInfo(livingInfo);
                    // The media module is started in a scheduled task, after ResetData has already
                    // stopped it synchronously.
                    Task.Factory.StartNew(delegate
                    {
                        //跨频道pk要重走mediamodule的流程
                        initMediaModule();
                    }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
                    if (bIsAnchor)
                    {
                        //解决刷新状态页面时依赖熊猫tv是否正确注册,开播的不请求.
                        if (livingInfo.bIsLiving == 1 && livingInfo != null && livingInfo.tNotice != null)
                        {
                            BelvaTra.Log.Logging.Impl.Info(string.Format("跳到交友主播,且是开播状态。注册频道信息,roomid={0},lPid={1}", livingInfo.tNotice.iRoomId, livingInfo.tNotice.lPresenterUid));
                            NetImpl.WsRegister(livingInfo.tNotice.lPresenterUid, true);
                        }
                        // The anchor-side view model is entered for every anchor, whether or not
                        // the room is live.
                        AnchorVM.Instance.EntryAnchor(livingInfo, bEnter);
                    }
                    else
                    {
                        // Only audience members with a nonzero presenter uid ask whether test
                        // voice is supported.
                        if (targetLiveChannel != 0)
                        {
                            //进入频道的时候判断是否支持试音功能.
                            _reqIsSupportTestVoice(targetLiveChannel);
                        }
                    }
                }
                else
                {
                    bIsAnchor = false;
                    // ExitRoom clears data on leave. stopMediaModule is then queued again, even
                    // though ResetData already called it.
                    ExitRoom();//清理数据
                    Task.Factory.StartNew(delegate
                    {
                        stopMediaModule();
                        BelvaTra.Log.Logging.Impl.Info("观众离开房间成功");
                    }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }

        private void ResetData()
        {
            try
            {
                // Leaving or cancelling happens before the seat list and ids are wiped, while lPid
                // and the seat state still describe the old room.
                if (eSeatState == MeetingSeatState.kInSeat)
                {
                    // 下麦
                    DoLeaveMeetingSeat();
                }
                else if (eSeatState == MeetingSeatState.kApplying || eSeatState == MeetingSeatState.kCustomerApplying)
                {
                    CancelApplyMeetingSeatCmd.Execute(null);
                }
                // Zero seats gives an empty collection until the next entry builds eight.
                _initMeetingSeat(0);//清空麦位列表
                _meetNotice = null;
                //资格及数据
                bHasPKPrivilege = false;
                ResetPKData();
                //浅唱
                ResetPeiWan();
                applySeatHeartBeatTimer.Stop();
                inseatHeartBeatTimer.Stop();
                toastShowTimer.Stop();
                toastApplyListShowTimer.Stop();
                speakingAnimTimer.Stop();
                pkStartAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();
                //基本信息
                _beginLiveNotice = null;
                sStreamAntiCode = "";
                bPresentIsFemale = false;
                _iLastSyncNoticeVersion = -1;
                // With lPid at 0, the login and role handlers return early until HandleLivingInfo
                // sets a new pid.
                lPid = 0;
                sCurrentInseatGuid = "";
                sAnnouncement = "主播暂未填写房间介绍哦";
                sPresenterAvatar = "";
                sPresenterNick = "";
                lCurrentHoverUid = 0;
                _lLastNoticeSession = 0;
                sPresenterStreamUrl = "";
                bToastVisible = false;
                bApplyListToastVisible = false;
                sToastMsg = "";
                sApplyListToastMsg = "";
                bPresenterOpenMike = true;
                bHasMgrAction = false;
                iSpeakingImgIndex = 0;
                bPresentSpeaking = false;
                eJiaoyouRoomType = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                bIsSupportTestVoice = false;
                bBossMaixuBtnSelected = true;
                // This writes the field without a notification. The eSeatState assignment two
                // lines below raises bMasterMaixuBtnVisible.
                _bMasterMaixuBtnVisible = false;
                // The mode is set before eSeatState, so the setter's kNotInSeat branch picks the
                // normal-mode button text rather than the boss one.
                eSeatModeType = SEAT_MODE_TYPE.Mode_Normal;//初始化模式
                eSeatState = MeetingSeatState.kNotInSeat;
                iRoomModueType = 0;
                sCurrentInseatGuid = "";
                _vApplyNormalList.Clear();
                _vApplyBossList.Clear();
                // _vApplyList points at whichever list the getter last returned, so here it is
                // normally one of the two lists just cleared.
                _vApplyList.Clear();
                // The collections are cleared directly, so the count notification has to be raised
                // by hand.
                RaisePropertyChanged("iApplyListCount");
                resetStrideAcrossRoomPkVm();
                CloseApplyListWndAction?.Invoke();
                _dictSendGiftUserList.Clear();
                // The notice cache is cleared under the same lock object that guards it elsewhere.
                lock (lockNoticeObj)
                {
                    vMeetingSyncNoticeCache.Clear();
                }
                stopMediaModule();
                _resetReceptionVmData();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }
        #region meetting state
        private void HandleLivingInfo(ZENTERIX.GetLivingInfoRsp livingInfo)
        {
            try
            {
                // Only living info that has a tNotice with source type 10 is accepted. Anything
                // else is logged as a parameter error and ignored, which leaves the room ids at
                // their reset values.
                if (livingInfo == null || livingInfo.tNotice == null || livingInfo.tNotice.iSourceType != 10)
                {
                    Logging.Impl.Error("param error!");
                    return;
                }

                // CenterInfo is written first, and lPid is then read back from it. lRoomId is read
                // from CenterInfo but not set here.
                CenterInfo.Instance.lRoomPid = livingInfo.tNotice.lPresenterUid;
                CenterInfo.Instance.lRoomSid = livingInfo.tNotice.lSubChannelId;
                CenterInfo.Instance.lRoomTid = livingInfo.tNotice.lChannelId;
                lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                lRoomId = Zenterix.MsgBus.CenterInfo.Instance.lRoomId;
                lTid = livingInfo.tNotice.lChannelId;
                lSid = livingInfo.tNotice.lSubChannelId;

                _beginLiveNotice = livingInfo.tNotice;

                sPresenterAvatar = livingInfo.tNotice.sAvatarUrl;
                sPresenterNick = livingInfo.tNotice.sNick;

                // Room state is loaded when the room is live, or for the anchor even when it is
                // not. An audience member entering a room that is not live loads nothing here.
                if (livingInfo.bIsLiving > 0)
                {
                    HandleLiveInfoNotice();

                }
                else if (bIsAnchor)
                {
                    HandleLiveInfoNotice();
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }

        #endregion
        /// <summary>
        /// 新获取麦位状态方式
        /// </summary>
        public void HandleLiveInfoNotice()
        {
            try
            {

                // FetchMeetingState only sends its request. The reply arrives later in its
                // callback, so these fetches are issued back to back without waiting.
                FetchMeetingState();
                FetchAnnouncement();
                //恢复pk的状态
                FetchPKInfo();
                //获取是否具有珍视的权限
                getPresentAccPrivilege();
                //获取是否管理员
                getRoomMgrPrivilege();
                //获取pk的权限
                FetchPKPrivilege();
                //获取征集pk的信息
                getStrideAcrossRoomPKState();
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged here, while the other handlers log the full exception.
                Logging.Impl.Exception(string.Format(" 异常：{0}", ex.Message));
            }
        }

        void OnLiveMeetingSyncNoticePush(List<byte> bytes)
        {
            try
            {
                // A payload that does not decode to a notice is dropped without being logged.
                ZENTERIX.LiveMeetingSyncNotice notice = WupHelper.ByteToResp<ZENTERIX.LiveMeetingSyncNotice>(bytes.ToArray());
                if (notice != null)
                {
                    InsertMeetingSyncNoticeToCache(notice);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }


        void FetchMeetingState()
        {
            try
            {
                // The request asks the mfui module's getMeetingStatByPresenterUid for presenter
                // lPid. If lPid is 0, the request is still sent with that value.
                ZENTERIX.GetMeetingStatByUidReq req = new ZENTERIX.GetMeetingStatByUidReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                req.lUid = lPid;
                NetImpl.Req(new TafReq()
                {
                    // 模块名, 接口名, req
                    Pack = WupHelper.MakeupPacket(req, "mfui", "getMeetingStatByPresenterUid"),
                    ActOnCall = delegate (UniPacket pack, int id, int ret, object tempobj)
                    {
                        try
                        {
                            // A null packet leaves no reply to read, so the callback just returns.
                            if (pack == null)
                            {
                                return;
                            }
                            ZENTERIX.GetMeetingStatByUidRsp resp = WupHelper.PacketToResp<ZENTERIX.GetMeetingStatByUidRsp>(pack);
                            if (resp != null && resp.tStat != null)
                            {
                                // The pulled tStat takes the same cache path as pushed notices, so
                                // both are applied in one place.
                                InsertMeetingSyncNoticeToCache(resp.tStat);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
                        }
                    },
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }
        #endregion
    }
}
