/*
 * Central view model for the social room page, reached through the static Instance, holding the
 * seat, queue, PK, pairing, reception and video state the page binds to. The constructor
 * preallocates 8 seat slots and 100 queue slots, wires timers and the process manager, and
 * registers the message bus. A background thread subscribes to server pushes, most gated on being
 * in a room. SetBusData receives room entry and exit as a BeginLiving entry: entry records the
 * presenter uid, clears the caches and starts fetching room state, while exit resets each
 * subsystem.
 */
using System;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.DraroRia;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.Module;
using Zenterix.JiaoyouPage.Module.Media;
using Zenterix.JiaoyouPage.Module.AURoom;
using Zenterix.JiaoyouPage.Module.JKRoom;
using Zenterix.JiaoyouPage.Module.JYRoom;
using Zenterix.JiaoyouPage.Module.ODRoom;
using Zenterix.JiaoyouPage.Module.RARoom;
using System.Threading;
using System.Text.Json;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public partial class JiaoyouVM : ViewModelBase
    {
        #region base info

        // 该App状态
        public enum StatType
        {
            Type_None = 0,  // 该App处于关闭的状态
            Type_SideBar,   // 该App处于侧边栏的状态
            Type_Exhibition,// 该app处于横幅展示栏状态
        }



        // 麦序信息
        private List<ZENTERIX.ApplyUser> vApplyListCache;
        /// <summary>
        /// Newest meeting sync notice for the current presenter, read and written only under
        /// meetingCacheLock; it is set back to null on each room entry so the first notice of the
        /// new room is accepted whatever its version.
        /// </summary>
        private ZENTERIX.LiveMeetingSyncNotice liveMeetingNoticeCache;
        // 公屏组件信息
        public Dictionary<long, EnterUserInfo> vEnterEffectUserInfo { get; set; } = new Dictionary<long, EnterUserInfo>();
        /// <summary>
        /// Keyed by user id; public and settable, so bindings or other parts of the class may
        /// replace the whole dictionary rather than edit it.
        /// </summary>
        public Dictionary<long, MicEffectInfo> vMicEffectInfoDic { get; set; } = new Dictionary<long, MicEffectInfo>();
        private string _sCurrNickName = "";
        /// <summary>
        /// One-second interval; StartEnterEffectTimer is called at the end of the constructor.
        /// </summary>
        private System.Timers.Timer m_EnterEffectTimer = new System.Timers.Timer(1000);

        /// <summary>
        /// Starts as Type_None, the closed state, until something moves the app into the sidebar or
        /// banner state.
        /// </summary>
        public StatType iStatType { get; set; } = StatType.Type_None;
        /// <summary>
        /// Raised with false when the user leaves a room, together with bIsVideoMode and
        /// bIsOpenVideo being cleared.
        /// </summary>
        public Action<bool> HasVideoChangeAction;

        private MeetingSeatMgrPopup seatMgrPopup;
        private string _sCurrLogoURL;
        private bool _bShowDemandTips;
        private int _iSkillCount;
        private JiaoyouRoom m_jyRoom;
        private JukeboxRoom m_jkRoom;
        private RadioRoom m_raRoom;
        private OrderRoom m_odRoom;
        private AuctionRoom m_auRoom;
        private SeatMode _eSeatMode;
        private bool bCheckRoomType;
        private RoomType _eRoomType;
        private ObservableCollection<StatItem> _vStatItems;
        private int _iApplyListCount;
        private int _iApplyBossCount;
        private int _iApplyNormalCount;
        private int _iApplyGuardCount;
        private int _iApplyHighGuardCount;
        private bool _bOneKeyToDisAgreeVis;
        private bool _bOneKeyToDisAgreeEnable;
        private bool _bNormalTab;
        private bool _bIsVideoMode;
        private bool _bIsVirtualImagePK;
        private bool _bIsOpenVideo;
        private bool _bOfficialType;
        private int _iCurApplySeatType;

        //是否是频道拥有者
        private bool _bIsRoomOwner;

        //是否是频道管理员
        private bool _bMyMaster;
        private bool _bHasMgrAction;
        private bool _bHasMgrOrReception;
        private bool _bAnncounceOpen;
        private string _sAnnouncement;
        private bool _bObtainAnnouncement;
        private bool _bIsToastVisible;
        private int _iJukeBoxApplySeatPrivilege;
        private bool _supportTestVoice;
        private bool _bAEC;
        private bool _bDenoise;
        private bool _bVideoEffectShield;
        /// <summary>
        /// Not set anywhere in this part of the class.
        /// </summary>
        private bool bLoadCfg;

        /// <summary>
        /// Public and mutable so callers can store a screen position on the shared instance.
        /// </summary>
        public System.Windows.Point itemPoint = new System.Windows.Point(0, 0);
        private System.Timers.Timer m_applyHeartTimer = new System.Timers.Timer(3 * 1000); //上麦心跳计时器，3s心跳一次
        private System.Timers.Timer m_seatHeartTimer = new System.Timers.Timer(30 * 1000); //在座心跳计时器，30s心跳一次

        /// <summary>
        /// Its Elapsed handler, DataCacheElapsed, is attached in the constructor; 600 ms is the
        /// tick interval.
        /// </summary>
        internal System.Timers.Timer m_dataCacheTimer = new System.Timers.Timer(600);         //数据缓存定时器
        /// <summary>
        /// Made one-shot in the constructor (AutoReset false), so each toast is hidden once, 3 s
        /// after the timer is started.
        /// </summary>
        private System.Timers.Timer m_toastTimer = new System.Timers.Timer(3000);         //飘字计时器

        /// <summary>
        /// Subscribed to through InvokeBusRecv before it is registered with MsgService, so any
        /// message delivered after registration already has OnInvokeBusRecv attached.
        /// </summary>
        internal JiaoYouMsgBusImpl m_bus = new JiaoYouMsgBusImpl();
        /// <summary>
        /// Its OnRecvData feeds OnRecvPlayerEvent; on room entry it is given the in-room flag and
        /// presenter id before CreatePlayerExe is called.
        /// </summary>
        private readonly ProcessMgr _mProcessMgr = new ProcessMgr();

        private string sMuteGroup    = "";

        #endregion

        #region apply info - 上麦信息

        // 是否首次进入
        public bool bIsFirstEnter { get; set; } = true;
        private readonly object _rspLock = new object();
        /// <summary>
        /// Default text shown while the user waits in the queue.
        /// </summary>
        private string _applyString = "排队中...";
        private string _sName = "";
        private string _sIcon = "";
        private ObservableCollection<SkillLevel> _vSkillLevels = new ObservableCollection<SkillLevel>();
        private string _sSex = "";
        private string _sPrice = "";
        private string _sRemark = "";
        private string sLastStopInviteId = "";
        /// <summary>
        /// Replaced in the constructor by a list of 100 preallocated items that ClearApplyList
        /// resets in place.
        /// </summary>
        private ObservableCollection<ApplyItem> _vApplyItems = new ObservableCollection<ApplyItem>();
        private bool _bApplyMicrophoneEnable = true;
        StatItem _presenterStat = new StatItem();
        StatItem _bossStat = new StatItem();
        StatItem _receptionSeat = new StatItem();
        StatItem _guardSeat = new StatItem();
        StatItem _highguardSeat = new StatItem();
        private bool _bShowEnterAnima;
        private bool _bUserOpenMike = true;
        private string _sToastMessage = "";
        /// <summary>
        /// Emptied when the user leaves a room.
        /// </summary>
        private string sSeatStateKey = "";
        /// <summary>
        /// Applet layout requests are answered only when their key equals this value; get, register
        /// and unregister notices with any other key are ignored.
        /// </summary>
        private readonly string kAppletSeatInfoKey = "linkMicAvatar";
        // 小座位的头像像素为72x72
        private readonly int iNormalSeatAvatarSize = 72;
        // 大座位的头像像素为100x100
        private readonly int iBigSeatAvatarSize = 100;
        /// <summary>
        /// Starts at the same level, 50, as the voice and mike volumes below.
        /// </summary>
        public int iOldVoice { get; set; } = 50;
        private int _iVoiceVolume = 50;
        private int _iMikeVolume = 50;

        //特效滤镜设置
        public EffectFilterSetting EffectFilterSetting = new EffectFilterSetting();
        //本地设置统计结构体
        public LocalSetting localSetting = new LocalSetting();
        private string sSettingMd5 = "";
        private readonly Stopwatch _stopwatch = new Stopwatch();
        private readonly System.Timers.Timer _timer = new System.Timers.Timer();
        /// <summary>
        /// 5 × 60 × 1000 = 300000 ms, five minutes.
        /// </summary>
        private long Duration = 5 * 60 * 1000; //ms

        private readonly object _setLock = new object();
        #endregion

        #region pairing info - 配玩信息

        private string sParingInvitationId = "";
        private JiaoyouVM.OrderState _iOrderState;
        private int _iOrderUserCount = 0;
        private float _iOrderPriceCount = 0f;
        private string sParingAbilityUnit = "";
        private ObservableCollection<ParingListSeatItem> _vParingPlayersList = new ObservableCollection<ParingListSeatItem>();
        private string _sBossName = "";
        private string _sBossAvatar = "";
        private string _sPlayerName = "";
        private string _sPlayerAvatar = "";
        private string _sParingAbility = "";

        private string _sInvitationCount = "";

        private string _sParingTime = "";
        private bool _bShowApplyList = false;
        public OrderParingWnd ParingWnd;
        private bool _bConfigShowParingEntry;
        public ParingView ParingViewToShowNextTime;
        private ParingView _eParingViewMode;
        private ParingListSeatItem _SelectedPlayer;
        private AbilityInfo _SelectedAbility;

        #endregion

        #region PK info

        private JiaoYouPKState _ePKSatae = JiaoYouPKState.kNone;
        private JiaoYouPKReuslt _eTeamAPKResult = JiaoYouPKReuslt.kWin;
        private JiaoYouPKReuslt _eTeamBPKResult = JiaoYouPKReuslt.kWin;
        private bool _bShowFireIcon = false;
        private bool _bHasPKPrivilege = false;
        private long _lTeamAScore = 0;
        private long _lTeamBScore = 0;
        private ObservableCollection<PKTimeItem> _vPKTimeSetting;
        private bool _bShowAddPKTimeBtn;
        private bool _bHasVirtualPKPrivilege;
        private bool _bStartPKBtnVisbily = true;
        // 当时是否初始化PK线程
        private bool bInitPKAction = false;
        // 更新PK文字内容
        private string _sImgPK = "pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/empty_img.png";
        private string _sPKProcessText = "";
        // 虚拟形象 PK
        private long lPKTotalSecond = 0;
        private long lShowPKResultTotalSecond = 0;
        //PK惩罚结束倒计时
        private DateTime dtStartPKTime;
        private DateTime dtShowPKResultStartTime;
        /// <summary>
        /// Works with iPKStartAnimImgIndex, which starts at 0, and with pkStartAnimTimer, set in
        /// the constructor to tick every 52 ms.
        /// </summary>
        private int iPKStartAnimImgCount = 20;
        private int iPKStartAnimImgIndex = 0;
        private long lPKSessionId = 0;
        private System.Timers.Timer pkingCountdownTimer; // PK 进行中倒计时
        private System.Timers.Timer pkShowResultTimer; // PK 处罚倒数
        private System.Timers.Timer pkStartAnimTimer;   // PK 开始动效倒数器
        private long lServerPKEndTime = 0;

        //发起PK窗口
        private StartPKWindow mStartPKWnd;


        private TeamMode _iTeamMode = TeamMode.Left;

        /// <summary>
        /// Both sides start as empty, non-null objects, so readers need no null check before PK
        /// data arrives.
        /// </summary>
        private ZENTERIX.PKUserInfo _pkLeftUser = new ZENTERIX.PKUserInfo();
        private ZENTERIX.PKUserInfo _pkRightUser = new ZENTERIX.PKUserInfo();
        #endregion

        #region order info - 赛程信息
        private int _iOrderTickTime = 0;
        private long _iMeOnSeatTime = 0;
        #endregion

        #region receptionService info

        //自己的座位类型
        private ZENTERIX.MFSeatType _iMySeatType;

        //是否有接待管理员
        private bool _bHasReceptionMgr = false;

        //送花的计时器
        private System.Timers.Timer tm = null;

        // 自己发起的或者邀请的服务标题
        private string _sBossSeatStateNotice = "";

        //BossSeat是否有人
        private bool _bBoosSeatHasUser = false;

        //客服代理的数据
        private ReceptionistData _receptionServiceData = new ReceptionistData();

        private OfferSeatInvitationNotice _offerSeatInvitationNotice = new OfferSeatInvitationNotice();

        private ZENTERIX.RejectSeatInvitationNotice _rejectSeatInvitationNotice = new ZENTERIX.RejectSeatInvitationNotice();

        private ReceptionResultWnd _receptionResultWnd;

        MeetingSeatHoverPopup seatHoverPopup;

        /// <summary>
        /// Public so the hover popup logic can tell which seat user is currently under the pointer.
        /// </summary>
        public long CurrentHoverUid;

        DispatcherTimer _delayHoverSeatTimer;

        DispatcherTimer _delayLeaveSeatTimer;

        #endregion

        #region call mic info - 叫麦状态

        // 当前频道主持人UID
        public long m_lPid;
        // LiveMeetingSyncNotice rsp
        private ZENTERIX.LiveMeetingSyncNotice _lastRsp;
        // 当前会话SessionId
        private long m_lSessionId = 0;

        // 当前操作UID
        private long lCurrentUid;
        // 在座心跳出错计数
        private int iInSeatHeartbeatErrorTime;

        /// <summary>
        /// Set when an applet registers for the seat layout key, cleared on unregister and on
        /// leaving the room.
        /// </summary>
        private bool bRegAppletNativeLayoutChange = false;
        #endregion

        #region radio info - 广播房间信息

        private RadioToPayGuradWnd wndPayGurad;

        #endregion

        #region page & video window

        /// <summary>
        /// Starts signalled and is set again on every room entry.
        /// </summary>
        private readonly ManualResetEvent _reqLiveNoticeEvent = new ManualResetEvent(true);
        /// <summary>
        /// Starts unsignalled.
        /// </summary>
        private readonly ManualResetEvent _waitVideoWndEvent = new ManualResetEvent(false);
        private ZENTERIX.BeginLiveNotice _curBeginLiveNotice;
        /// <summary>
        /// Reset to 0 on every room entry.
        /// </summary>
        private int _getBeginLivingInfoCount = 0;
        private JiaoyouVM.PlayLineType _oldLineType;
        private string sStreamAntiCode = "";
        private string sRoomPassward = "";

        private readonly bool _enableH265 = false;
        private readonly bool _enableP2P = false;
        private readonly int _defaultLiveBitRate;

        public bool bMasterStateLoading = false;
        private string _streamLog = "";

        #endregion

        #region Disco
        //迪斯科球
        private bool _discoInited = false;

        private bool _showDiscoBackground = false;

        private System.Windows.Media.Imaging.BitmapImage _backgroundImage;
        #endregion

        #region 命令中心 - 单例
        /// <summary>
        /// Every caller shares this one view model, so its fields hold the state of the single
        /// current room.
        /// </summary>
        public static JiaoyouVM Instance => LazyVm.Value;
        #endregion

        /// <summary>
        /// Guards liveMeetingNoticeCache, which is written from the push callback and from
        /// SetBusData on different threads.
        /// </summary>
        private object meetingCacheLock = new object();
        private string m_sApplyKey = "";
        /// <summary>
        /// Guards vApplyListCache, which is cleared under this lock on room entry.
        /// </summary>
        private object applyCacheLock = new object();
        /// <summary>
        /// Replaced by a fresh GUID in the constructor, so each instance has its own identifier.
        /// </summary>
        private string m_sJYGuid = "";

        #region Init
        public JiaoyouVM()
        {
            try
            {
                //vStatItems
                var vstats = new ObservableCollection<StatItem>();
                // Eight fixed seat slots; on room entry only their bIsHas flag is cleared, so the
                // slots live as long as the view model.
                for (var i = 0; i < 8; i++)
                {
                    var stat = new StatItem();
                    vstats.Add(stat);
                }
                vStatItems = vstats;

                var vApplys = new ObservableCollection<ApplyItem>();
                // One hundred queue slots are built once; ClearApplyList resets their fields
                // instead of replacing items, so bound views keep the same objects.
                for (int i = 0; i < 100; i++)
                {
                    vApplys.Add(new ApplyItem());
                }
                vApplyItems = vApplys;

                // Signal registration, order and pairing setup, local config load and PK setup run
                // on a background thread, so the constructor does not wait for them; a failure
                // there is only logged.
                new Thread(() =>
                {
                    try
                    {
                        // 监听会议状态更新
                        NetService.Instance.RegisterSignal(1025601,
                            (List<byte> bytes) =>
                            {
                                // Any decode or processing error in one notice is logged and the
                                // notice dropped, so a bad push does not stop later ones.
                                try
                                {
                                    var stream = new Wup.Jce.JceInputStream(bytes.ToArray());
                                    var notice = new ZENTERIX.LiveMeetingSyncNotice();
                                    notice.ReadFrom(stream);
                                    // Notices without a stat block, or for a presenter other than
                                    // the room now joined, are ignored.
                                    if (notice.tStat == null) return;
                                    if (notice.tStat.lPresenterUid != m_lPid) return;
                                    lock (meetingCacheLock)
                                    {
                                        // The old message is taken before the cache may be
                                        // replaced, so a newer notice with an empty message keeps
                                        // the previous text.
                                        string oldMessage = "";
                                        if (liveMeetingNoticeCache != null) oldMessage = liveMeetingNoticeCache.sMessage;
                                        // Example: cache at version 5 with message "A"; a version
                                        // 6 notice with empty sMessage becomes the cache with
                                        // sMessage "A"; a version 4 notice is dropped and the
                                        // cache stays at version 5.
                                        if (liveMeetingNoticeCache == null || liveMeetingNoticeCache.iVersion < notice.iVersion)
                                        {
                                            liveMeetingNoticeCache = notice;
                                            if (string.IsNullOrEmpty(liveMeetingNoticeCache.sMessage))
                                                liveMeetingNoticeCache.sMessage = oldMessage;
                                        }

                                        // This runs for every accepted presenter's notice and
                                        // always follows the cached, newest state.
                                        bOfficialType = liveMeetingNoticeCache.tStat.iOfficialType == 1;
                                    }
                                }
                                catch (Exception e)
                                {
                                    LogHelper.LogError(e.Message);
                                }
                            }, () => m_lPid != 0);



                        // Each registration passes a condition built from live fields, so the same
                        // handler is tied to being in a room and, for some, to the user's seat
                        // type or effect settings.
                        NetService.Instance.RegisterSignal(1060001,
                                                              OrderNoticePushEvent, () => (m_lPid != 0));

                        // Purchase info is also tied to the user sitting in the reception seat.
                        NetService.Instance.RegisterSignal(1060005,
                            PurchaseInfoNoticePushEvent, () => ((m_lPid != 0) && (iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION)));

                        NetService.Instance.RegisterSignal(1090009,
                            MultiPKMemberInfoNoticePushEvent, () => m_lPid != 0);

                        // These three effect related pushes are also tied to virtual image PK
                        // being off and video effects not being shielded; bVideoEffectShield
                        // changes when an EffectFilterSetting arrives on the bus.
                        NetService.Instance.RegisterSignal(1060016,
                           AccompanyIntimateUserInteractInfoNotice, () => m_lPid != 0 && !bIsVirtualImagePK && !bVideoEffectShield);

                        NetService.Instance.RegisterSignal(6110,
                            VipEnterBannerNotice, () => m_lPid != 0 && !bIsVirtualImagePK && !bVideoEffectShield);

                        NetService.Instance.RegisterSignal(6115,
                            MultiAudioRoomEnterMsgNotice, () => m_lPid != 0 && !bIsVirtualImagePK && !bVideoEffectShield);

                        NetService.Instance.RegisterSignal(1025610,
                            GetOfferSeatInvitationNotice, () => m_lPid != 0);

                        NetService.Instance.RegisterSignal(1025611,
                            GetRejectSeatInvitationNotice, () => m_lPid != 0);

                        // Registered with no condition, unlike every other push here.
                        NetService.Instance.RegisterSignal(1200000, OnVoiceMuteNotice, null);

                        InitOrderParingAction();
                        LoadLocalConfig();
                        initPKAction();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }

                }) { IsBackground = true }.Start();

                // The remaining setup runs on the calling thread; if any step throws, the later
                // steps are skipped and only the message is logged.
                m_sJYGuid = Guid.NewGuid().ToString();
                m_applyHeartTimer.Elapsed += ApplyHeartElapsed;
                m_seatHeartTimer.Elapsed += SeatHeartElapsed;
                m_dataCacheTimer.Elapsed += DataCacheElapsed;

                pkStartAnimTimer = new System.Timers.Timer();
                pkStartAnimTimer.Interval = 52;
                pkStartAnimTimer.Elapsed += PKStartAnimTimer_Elapsed;

                pkingCountdownTimer = new System.Timers.Timer();
                pkingCountdownTimer.Interval = 500;
                pkingCountdownTimer.Elapsed += PKingCountdownTimer_Elapsed;

                pkShowResultTimer = new System.Timers.Timer();
                pkShowResultTimer.Interval = 500;
                pkShowResultTimer.Elapsed += PKShowResultTimer_Elapsed;

                // One-shot: each start of the toast timer leads to a single ToastTimerElapsed
                // call.
                m_toastTimer.AutoReset = false;
                m_toastTimer.Elapsed += ToastTimerElapsed;
                _mProcessMgr.OnRecvData += OnRecvPlayerEvent;

                (m_bus as JiaoYouMsgBusImpl).InvokeBusRecv += OnInvokeBusRecv;
                // Registered only after InvokeBusRecv is attached above.
                MsgService.Register(m_bus);
                InitOrderTickTimer();
                InitHoverPopUpTimer();

                Disco_RoomInit();

                // Local settings are saved when the application signals exit.
                FXService.Instance.ActAppExit += OnAppExit;
                StartEnterEffectTimer();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Saving happens inside a try so an error at shutdown is logged and not rethrown.
        /// </summary>
        private void OnAppExit()
        {
            try
            {
                SaveLocalSetting();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Dispatches bus messages by comparing the uri with the full type name of each notice
        /// type; unmatched uris are ignored and any exception is logged.
        /// </summary>
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                // Manager rights count only while logged in; PK privilege is fetched again after
                // every change because it depends on this state.
                if (uri == typeof(VelreNex.WelriVo.UserRoomInfoChangeNotice).ToString())
                {
                    var resp = Wup.WupHelper.ByteToResp<VelreNex.WelriVo.UserRoomInfoChangeNotice>(data.ToArray());
                    if (resp == null) return;
                    // 当前频道管理员状态
                    bMyMaster = resp.bIsRoomManager && FXService.Instance.bLogined;
                    FetchPKPrivilege();
                }
                else if (uri == typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString())
                {
                    var resp = Wup.WupHelper.ByteToResp<BelvaTra.Login.LoginStateChangeNotcie>(data.ToArray());
                    if (resp == null) return;
                    HandleOnLoginStateChange(resp);
                }
                else if (uri == typeof(PullMicSeatUserNotice).ToString())
                {
                    // Gift presenter info is pushed only while inside a room.
                    if (m_lPid > 0)
                    {
                        var notice = Wup.WupHelper.ByteToResp<PullMicSeatUserNotice>(data.ToArray());
                        PushGiftPresenterInfo(notice.From, notice.TaskId);
                    }
                }
                else if (uri == typeof(toShowReceptionResultWindow).ToString())
                {
                    //调用方打开接待任务结果窗口
                    ShowReceptionWindow();

                }
                else if (uri == typeof(VelreNex.WelriVo.AppServerCfg).ToString())
                {
                    // An empty config string is ignored; otherwise the JSON object is read key by
                    // key.
                    var notice = Wup.WupHelper.ByteToResp<VelreNex.WelriVo.AppServerCfg>(data.ToArray());
                    if (String.IsNullOrEmpty(notice.sConfig)) return;

                    Dictionary<string, object> config =
                        JsonSerializer.Deserialize<Dictionary<string, object>>(notice.sConfig);
                    string result = "";

                    // Values are JSON elements whose text must be "1" to enable, so 1 and "1" both
                    // turn a switch on. Example:
                    // {"JiaoYouAddPkTimeEnable":1,"PeiWanPairSwtich":"0"} shows the add PK time
                    // button, hides the pairing entry and logs "JiaoYouAddPkTimeEnable:1,
                    // PeiWanPairSwtich:0".
                    if (config.ContainsKey("JiaoYouAddPkTimeEnable"))
                    {
                        var enable = config["JiaoYouAddPkTimeEnable"].ToString();
                        bShowAddPKTimeBtn = enable == "1";
                        result += $"JiaoYouAddPkTimeEnable:{enable}, ";
                    }
                    if (config.ContainsKey("PeiWanPairSwtich"))
                    {
                        var enable = config["PeiWanPairSwtich"].ToString();
                        bConfigShowParingEntry = enable == "1";
                        result += $"PeiWanPairSwtich:{enable}";
                    }
                    LogHelper.LogInfo(result);
                }
                else if (uri == typeof(VelreNex.DraroRia.UpdateDiscoBackground).ToString())
                {
                    var notice = Wup.WupHelper.ByteToResp<VelreNex.DraroRia.UpdateDiscoBackground>(data.ToArray());
                    Disco_SetBackground(notice.sFilePath);
                }
                else if (uri == typeof(EffectFilterSetting).ToString())
                {
                    // The whole filter setting is replaced, and the shield flag copied from it is
                    // read by the effect push conditions registered in the constructor.
                    EffectFilterSetting = Wup.WupHelper.ByteToResp<EffectFilterSetting>(data.ToArray());
                    bVideoEffectShield = EffectFilterSetting.FilterVideoEffect;
                }
                else if (uri == typeof(VelreNex.Applet.GetNativeLayout).ToString())
                {
                    var appInfo = Wup.WupHelper.ByteToResp<VelreNex.Applet.GetNativeLayout>(data.ToArray());
                    // A one-off layout request is answered once without changing the registration
                    // flag.
                    if (appInfo.key == kAppletSeatInfoKey)
                    {
                        NoticeAppletNativeLayoutInfoOnUIAsync();
                    }
                }
                else if (uri == typeof(VelreNex.Applet.RegistNativeLayout).ToString())
                {
                    // Registering turns on the flag and pushes the current layout immediately.
                    var appInfo = Wup.WupHelper.ByteToResp<VelreNex.Applet.RegistNativeLayout>(data.ToArray());
                    if (appInfo.key == kAppletSeatInfoKey)
                    {
                        bRegAppletNativeLayoutChange = true;
                        NoticeAppletNativeLayoutInfoOnUIAsync();
                    }
                }
                else if (uri == typeof(VelreNex.Applet.UnRegistNativeLayout).ToString())
                {
                    var appInfo = Wup.WupHelper.ByteToResp<VelreNex.Applet.UnRegistNativeLayout>(data.ToArray());
                    if (appInfo.key == kAppletSeatInfoKey)
                    {
                        bRegAppletNativeLayoutChange = false;
                    }
                }


            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Handles host supplied configuration; only one key is acted on per call, with BeginLiving
        /// checked first, then CrossAppExit, then AnchorEvent.
        /// </summary>
        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                string typeName = typeof(VelreNex.WelriVo.BeginLiving).ToString();
                if (cfg.ContainsKey(typeName))
                {
                    var stu = cfg[typeName] as Wup.Jce.JceStruct;
                    if (stu == null) return;
                    var resp = Wup.WupHelper.JceToResp<VelreNex.WelriVo.BeginLiving>(stu);
                    // Room entry: the presenter id is stored first because the owner check, the
                    // fetches and the push conditions all read it.
                    if (resp.bEnter)
                    {
                        m_lPid = resp.lPid;

                        //主持人登顶密码
                        sRoomPassward = resp.sPassword;

                        //记录是否是频道的拥有人
                        bIsRoomOwner = m_lPid == lCurrentUid;

                        //请求会议席位状态
                        FetchMeetingState(resp.lPid);
                        FetchPKInfo();

                        // State left over from any previous room is reset below, so data from an
                        // earlier room is not reused.
                        _reqLiveNoticeEvent.Set();
                        SetBeginLiveNotice(resp.bytes);
                        _getBeginLivingInfoCount = 0;
                        bAnncounceOpen = false;
                        sAnnouncement = "主播暂未填写房间介绍哦";
                        _bObtainAnnouncement = false;
                        m_sApplyKey = "";

                        // Both caches are emptied so the first meeting notice and queue list of
                        // the new room are taken as they come.
                        eSeatMode = SeatMode.Mode_NoSeat;
                        lock (meetingCacheLock)
                        {
                            liveMeetingNoticeCache = null;
                        }

                        lock (applyCacheLock)
                        {
                            vApplyListCache = null;
                        }

                        foreach (var stat in vStatItems)
                        {
                            stat.bIsHas = false;
                        }
                        // The player process is told the room state and presenter id before
                        // CreatePlayerExe is called.
                        _mProcessMgr.SetInRoom(true);
                        _mProcessMgr.SetPid(m_lPid);
                        _mProcessMgr.CreatePlayerExe();
                        iApplyBossCount = 0;
                        iApplyNormalCount = 0;
                        iApplyGuardCount = 0;
                        iApplyHighGuardCount = 0;
                        iApplyListCount = 0;
                        ReqSupportTestVoice(resp.lPid);
                        GetStrideAcrossRoomPKState();
                        GetAccompanyDispatchOrderStat();
                        ClearApplyList();
                        Disco_EnterRoom();
                        this.ReqVoiceMuteInfo(this.CurBeginLiveNotice);
                    }
                    else
                    {
                        // Room exit: the applet layout flag and seat key are dropped, then the
                        // process, PK, seat, room, reception, cross room PK, pairing and order
                        // states are reset.
                        bRegAppletNativeLayoutChange = false;
                        //退出频道
                        sSeatStateKey = "";
                        _mProcessMgr.SetInRoom(false);
                        _mProcessMgr.SetPid(0);
                        CurBeginLiveNotice = null;
                        ResetPKData();
                        //触发下麦
                        DoCheckUserOut();
                        ResetRoomData();
                        _resetReceptionVmData();
                        ResetStrideAcrossRoomPkVm();
                        ResetOrderParingVm();
                        ResetOrderData();
                        UnRegistMuteGroup();
                        sStreamAntiCode = "";
                        iApplyListCount = 0;
                        bShowDemandTips = false;
                        bIsOpenVideo = false;
                        bIsVirtualImagePK = false;
                        bIsVideoMode = false;
                        HasVideoChangeAction?.Invoke(false);
                        ClearApplyList();
                        Disco_LeaveRoom();
                        SupportTestVoice = false;
                    }

                    // Called on both entry and exit with the entry flag.
                    ACInimacyDataHandle(resp.bEnter);
                }
                else if (cfg.ContainsKey("CrossAppExit"))
                {
                    // A cross app exit checks the user out only when the room has a seat mode.
                    if (eSeatMode != SeatMode.Mode_NoSeat)
                    {
                        DoCheckUserOut();
                    }
                }
                else if (cfg.ContainsKey("AnchorEvent"))
                {
                    HandleAnchorEvent(cfg["AnchorEvent"]);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }



        }
        #endregion

        /// <summary>
        /// Resets every preallocated queue slot in place: no user, seat type -1, not occupied,
        /// index 0.
        /// </summary>
        private void ClearApplyList()
        {
            foreach (var item in vApplyItems)
            {
                item.lUid = 0;
                item.iSeatType = -1;
                item.bIsHas = false;
                item.ApplyIndex = 0;
            }
        }
    }
}
