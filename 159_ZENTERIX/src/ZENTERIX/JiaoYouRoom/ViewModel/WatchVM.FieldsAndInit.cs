/*
 * Holds the state of the watch-room view model (seats, apply lists, order and QQ VIP window data,
 * presenter level figures, live-stream and PK state) and builds it up and tears it down. The
 * constructor only prepares the seat list and the enter/leave hook. The first call to init creates
 * the timers and subscribes to pushes. The login-state handler re-reads the user id and per-room
 * privileges on login, or leaves the seat on logout, then rebuilds the media module. ResetData
 * stops the timers, leaves or cancels any seat, and returns the fields to their defaults.
 * Exceptions in these paths are written to the log bus and the console, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;


using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.JiaoYou.RoomModule.Viwer;

using MsgBus;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWatchView;

using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.VideoStream;
using System.Timers;
using Zenterix.Converter;
using System.Windows.Controls.Primitives;
using Zenterix.JiaoYouRoom.ViewModel;
namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        #region QQ 会员列表窗口
        /// <summary>
        /// Public window reference for the QQ VIP list, left null until something assigns it.
        /// </summary>
        public QQVIPListWnd QQVipWnd = null;

        /// <summary>
        /// Backing list for the QQ VIP list window; created once here and never replaced in this
        /// file.
        /// </summary>
        private ObservableCollection<QQVipItemInfo> _vQQVipList = new ObservableCollection<QQVipItemInfo>();

        private int _iListCount = 0;

        
        private string _sQQVipWinTittle = "";
        
        
        private int _iOrderTickTime = 0;
       

        
        private string _sBossSeatStateNotice = "";
        
        /// <summary>
        /// Starts in the Empty order state and is not touched by ResetData.
        /// </summary>
        private OrderState _iOrderState = OrderState.Empty;
        
        #endregion

        /// <summary>
        /// Running totals for orders, both starting at zero; the price total is a float, so
        /// fractional amounts add up without rounding to whole numbers.
        /// </summary>
        private int _iOrderUserCount = 0;
        private float _iOrderPriceCount = 0;

        private ReceptionistData _receptionServiceData = new ReceptionistData();//主播白名单接待人员

        private Int64 _iMeOnSeatTime = 0;

        private bool _bShowApplyList = false;
        private bool _bBoosSeatHasUser = false;


        private bool bAcReceptionCtrlShow = false; //主播接待界面是否显示

        private ReceptionResultWnd _receptionResultWnd = null; //主播接待结果窗口
        private MeetingSeatApplyListWindow _applyListWindow = null; //麦序列表窗口
 //主播是否打开麦克
        private ObservableCollection<MeetingSeatInfo> _vMeetSeats = null; //语音房专用的麦序列表
 //接待麦位
  //boss位
 //房管位
 //高级房管位

        private JIAOYOU_ROOM_TYPE _iJiaoyouRoomType = JIAOYOU_ROOM_TYPE.Jiaoyou_Room; //语音房的类型
        private bool _bIsSupportTestVoice = false; //主播是否支持强放

        private bool _bUserMaixuBtnVisible = true; //用户申请主麦的按钮(包括大麦，自由上麦)是vap,我要上麦/麦下申请中
 //用户申请主麦的按钮文案

        private string _sMasterMaixuButtonText = "我要试音"; //主麦的麦与的按钮文案(下麦，终止申请，我要试音)

        /// <summary>
        /// Seat type the user asked for, starting as a normal seat.
        /// </summary>
        private ZENTERIX.MFSeatType _iMySeatType = ZENTERIX.MFSeatType.MFSeat_NORNAL; //用户申请的麦位类型
                                                                    
        private int _iApplyListCount = 0; //麦序列表中的人数
 //大麦申请列表
 //大麦用户列表
 //房管
 //高级房管

        private ObservableCollection<MeetingSeatApplyInfo> _vApplyList = new ObservableCollection<MeetingSeatApplyInfo>(); //正在展示的申请列表

        
        /// <summary>
        /// Starts false, so the mode-change button stays hidden until this is set.
        /// </summary>
        private bool _iEnableModeChangeBtn = false; //上麦后是否显示【更换模式】按钮 
 // 申请按钮的文案

        private bool _bHasMgrAction = false; //是否允许房管
        
        #region 红钻特权相关
        private bool _bPresentHasAccompanyPrivilege = false; //会议厅--主播是否具备伴奏特权
        #endregion

        #region 实时电台，电台点歌麦序相关  用于判断是否开启伴奏按钮显示
        private ZENTERIX.EGuardStateType _iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE; //非会议厅:我的守护状态
 //点歌电台:点歌麦序权限
        #endregion
        
        

        private string _sAtApplyListPos = "";
        private int _iAtApplyListPos = 0;

        /// <summary>
        /// Seat type of the currently selected apply button; ResetData puts it back to the normal
        /// type.
        /// </summary>
        private ZENTERIX.MFApplySeatType _iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL;

        /// <summary>
        /// ResetData sets this to MFApplySeat_None, not to the normal type it starts with.
        /// </summary>
        private ZENTERIX.MFApplySeatType _iAtApplyListType = ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL;

        #region 组队语音房拆分
        /// <summary>
        /// No team mode is active until this is set.
        /// </summary>
        private TeamMode _iTeamMode = TeamMode.None;

        #endregion

        #region 跨境至组队房间PK相关
        private bool _bIsStrideAcrossRoomPkIng = false;



        #endregion


        #region 初始化相关

        /// <summary>
        /// Guard for init: once true, later calls to init do nothing.
        /// </summary>
        private bool _bInit = false;



        #endregion

        #region 房主主播等级的相关
        //尝试获取主播贡献度的次数
        private int _iPresenterLevelTryCount = 0;
        #endregion
      
        #region  menuitem 有关

        /// <summary>
        /// Current and next presenter level both start at 1, so no level-up gap shows before real
        /// data arrives.
        /// </summary>
        private int _iPresenterLevel = 1;

        private int _iPresenterNextLevel = 1;

        //勋章是否点亮
        private bool _bPresenterMedalLightUp = false;

        //是否已经满级LV50
        private bool _bPresenterLevelMax = false;

        //升级剩余经验值
        private Int64 _lPresenterLevelUpLeftExp = 0;

        //升级经验进度条
        private int _iPresenterLevelUpProgressValue = 0;

        //主播背包上升的排名
        private int _iPresenterGrowRank = 0;

        //主播背包增长的经验
        private Int64 _lPresenterWeekIncExp = 0;

        //主播背包增长点亮剩余经验
        private Int64 _lPresenterWeekLightUpLeftExp = -1;
  //房间公告/房间介绍


        private string _sLiveAnnouncement = "";             //直播公告


        /// <summary>
        /// Room id and presenter nick start empty, and ResetData clears them again on leaving.
        /// </summary>
        private string _sRoomId = "";

        private string _sPresenterNick = "";

        /// <summary>
        /// Fire, popularity, share and subscribe counters; ResetData zeroes all four.
        /// </summary>
        private Int64 _iFireCount = 0;

        private Int64 _iRenQiCount = 0;

        private int _iAddedSharedCount = 0;

        private int _iAddedSubscribeCount = 0;
        #endregion

        private bool _bShowPresenterLevel = false;
        #region 视频窗口相关

        /// <summary>
        /// Window handle for the anchor video, IntPtr.Zero until it is set.
        /// </summary>
        public IntPtr AnchorWndHandle = IntPtr.Zero;

        private int videoWidgetY = 0;
        private int videoWidgetW = 0;
        private int videoWidgetH = 0;
        #endregion

        #region 属性
        /// <summary>
        /// Id used as the room guard. When it is zero or less the login-state handler ignores
        /// pushes. ResetData returns at once for a negative value and otherwise sets it back to 0.
        /// </summary>
        public Int64 lPid { get; set; } = 0;



        #endregion

        /// <summary>
        /// Logged-in user id. It is taken from CenterInfo on login, replaced with the anonymous
        /// login uid on logout, and zeroed by ResetData.
        /// </summary>
        public Int64 lCurrentUserId = 0;
        public Int64 lSessionId = 0;




        /// <summary>
        /// Seat state checked by logout and ResetData: kInSeat leads to leaving the seat, kApplying
        /// to cancelling the application.
        /// </summary>
        private MeetingSeatState _eSeatState = MeetingSeatState.kNotInSeat;


        //是否是惊喜房间
        private bool _bHasVideo = false;

        //是否已经开播
        public bool bHasStartVideo = false;

        private int _iRequestLivingInfoTryCount = 0; //向云端请求语音房是否开播的次数


        // 窗口句柄
        private IntPtr _AudienceWndHandle = IntPtr.Zero;

        ZENTERIX.BeginLiveNotice _beginLiveNotice = null;//开播通知
             //反盗链

        private int _iDefaultLiveBitRate = 0;            //默认画质

        private System.Timers.Timer _timeToUpdateAntiCodeTimer = null;//更新反盗链定时器

        private string sPresenterLiveStreamName = "";        //主播直播输出流


        private bool bIsReqLivingInfo = false; //是否正在请求开播状态
        private long _lReqLivingLastTm = 0; //请求开播状态时间
 //尝试请求8S,避免频繁请求。

        AnchorVM _anchorVM = AnchorVM.Instance();

        /// <summary>
        /// Starts true, meaning the user's microphone counts as open by default.
        /// </summary>
        private bool _bOpenMike = true; //用户是否开启了麦克风







        /// <summary>
        /// Keyed by a 64-bit id and emptied in ResetData, so entries last only for the current room
        /// session.
        /// </summary>
        private Dictionary<Int64, JiaoYouSendGiftUserInfo> _vSendGiftUserList = new Dictionary<Int64, JiaoYouSendGiftUserInfo>();







        //主播是否在说话
        private bool _bPresentSpeaking = false;
        //主播是否是女生
        private bool _bPresentIsFemale = false;
        /// <summary>
        /// ResetData sets this back to false together with the accompaniment privilege.
        /// </summary>
        private bool _bPresenterHasSkill = false; //主播是否接单








        /// <summary>
        /// Public margin for a PK-layout seat item: 50 on the left and 2 at the bottom.
        /// </summary>
        public Thickness MeetingSeatItemPKRightMargin1 = new Thickness(50, 0, 0, 2);



        /// <summary>
        /// Points at frame 0 of the female speaking animation images.
        /// </summary>
        private string _sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_female/0.png";




        /// <summary>
        /// Advanced by BossFrameAnimTimer_Elapsed and wrapped by ibossFrameAnimImgCount.
        /// </summary>
        private int _iImgBossFrameAnimIndex = 0; //Boss-边框帧动画-Index
        /// <summary>
        /// Advanced in the same tick as the frame index but wrapped by ibossSofaAnimImgCount, so
        /// the two loops drift apart.
        /// </summary>
        private int _iImgBossSofaAnimIndex = 0;  //Boss-沙发昵称帧动画-Index


        public MeetingSeatInfo lCurrentHoverUser = null;


        /// <summary>
        /// Current speaking-animation frame; ResetData puts it back to 0.
        /// </summary>
        private int iSpeakingImgIndex = 0;  //说话动画id
 //说话动画总数
        private int ibossFrameAnimImgCount = 61;  //Boss位边框-帧动画-总数
        /// <summary>
        /// With a 35 ms boss timer, the 61 border frames loop every 61 × 35 = 2135 ms, and these 45
        /// sofa frames every 45 × 35 = 1575 ms.
        /// </summary>
        private int ibossSofaAnimImgCount = 45;	  //Boss位沙发-帧动画-总数

        public long lNeedAcceptTransMeetingUid = 0;
        public long lOriginalPresenterUid = 0;




        private int iTranRoomAcceptResult = 0;

        //转换当前所在房间给用户提示之前主播是否满足过属性。
        public string sShowMsgPresenterNick = "";

        #region 转换主播房间相关的
        bool _bEnableTransRoomOption = true;
        private bool bIsYYRunning = false;






        #endregion

        #region 直推开播模式下开播流参数
        private int _iLiveSourceType = 10;//开播流类型       
//线路选择
  //服务器上创建的推流地址
        #endregion

        //排序声卡是否显示
        private bool bAcOrderCtrlShow = false;

        private RadioToPayGuradWnd _RadioToPayGuradWnd = null;



        /// <summary>
        /// Created signaled and manual-reset, so any wait on it passes until Reset is called, and
        /// keeps passing after Set until the next Reset.
        /// </summary>
        private EventWaitHandle hasDataEvent = new EventWaitHandle(true, EventResetMode.ManualReset);

        private Thread _thread = null;

        /// <summary>
        /// Both timestamps are zeroed in ResetData when vTempStreams is replaced.
        /// </summary>
        private long _lastUpdateVideoTime = 0;
        private long _lastUpdateAudioTime = 0;


        #region 声网PK相关
        /// <summary>
        /// PK state starts at kNone; ResetData clears the PK fields through ResetPKData.
        /// </summary>
        private JiaoYouPKState _ePKSatae = JiaoYouPKState.kNone;



        /// <summary>
        /// ResetData sets this back to false before calling ResetPKData.
        /// </summary>
        private bool _bHasPKPrivilege = false;




        private long _lTeamBScore = 0;

        private long lShowPKResultTotalSecond = 0;




        #endregion

       
        /// <summary>
        /// 初始化
        /// </summary>
        /// 
        public WatchVM()
        {
            // Builds the ten seat entries and resets the special seats before
            // EntryOrLeaveRoomAction runs; init calls the same reset again later.
            ResetMeetingSeatList();

            EntryOrLeaveRoomAction();

        }
        /// <summary>
        /// Runs its setup once only. The flag is set before the try block, so a second call returns
        /// at once even if the first call threw part way through.
        /// </summary>
        public void init()
        {
            if(!_bInit)
            {
                _bInit = true;
                try
                {
                    // Timers are created here but not started. System.Timers.Timer raises Elapsed
                    // on thread-pool threads, so the handlers do not run on the UI thread.
                    applySeatHeartBeatTimer = new System.Timers.Timer();
                    // While applying for a seat the heartbeat ticks every 3 seconds; once seated
                    // (next timer) it ticks every 30 seconds, ten times less often.
                    applySeatHeartBeatTimer.Interval = 3 * 1000;
                    applySeatHeartBeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(ApplySeatHeartBeatTimer_Elapsed);

                    inseatHeartBeatTimer = new System.Timers.Timer();
                    inseatHeartBeatTimer.Interval = 30 * 1000;
                    inseatHeartBeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(InseatHeartBeatTimer_Elapsed);

                    //Toast
                    toastShowTimer = new System.Timers.Timer();
                    // Each toast timer fires 3 seconds after it is started.
                    toastShowTimer.Interval = 3000;
                    toastShowTimer.Elapsed += new System.Timers.ElapsedEventHandler(ToastShowTimer_Elapsed);
                    //麦序Toast
                    toastApplyListShowTimer = new System.Timers.Timer();
                    toastApplyListShowTimer.Interval = 3000;
                    toastApplyListShowTimer.Elapsed += new System.Timers.ElapsedEventHandler(ToastApplyListShowTimer_Elapsed);

                    //Speaking-anim
                    speakingAnimTimer = new System.Timers.Timer();
                    // A 52 ms frame interval gives about 19 frames per second for the speaking
                    // animation.
                    speakingAnimTimer.Interval = 52;
                    speakingAnimTimer.Elapsed += new System.Timers.ElapsedEventHandler(SpeakingAnimTimer_Elapsed);

                    //boss-anim
                    bossFrameAnimTimer = new System.Timers.Timer();
                    // One 35 ms tick moves both the border and the sofa frame indices forward.
                    bossFrameAnimTimer.Interval = 35; //Boss位-边框
                    bossFrameAnimTimer.Elapsed += new System.Timers.ElapsedEventHandler(BossFrameAnimTimer_Elapsed);

                    //声网PK启动动画
                    pkStartAnimTimer = new System.Timers.Timer();
                    pkStartAnimTimer.Interval = 52;
                    pkStartAnimTimer.Elapsed += new System.Timers.ElapsedEventHandler(PKStartAnimTimer_Elapsed);

                    //声网PK倒计时
                    pkingCountdownTimer = new System.Timers.Timer();
                    // The PK countdown and result timers both tick every 500 ms, twice a second.
                    pkingCountdownTimer.Interval = 500;
                    pkingCountdownTimer.Elapsed += new System.Timers.ElapsedEventHandler(PKingCountdownTimer_Elapsed);

                    //声网PK结果显示
                    pkShowResultTimer = new System.Timers.Timer();
                    pkShowResultTimer.Interval = 500;
                    pkShowResultTimer.Elapsed += new System.Timers.ElapsedEventHandler(PKShowResultTimer_Elapsed);
                    // After the timers exist, actions are registered, the login push handler is
                    // subscribed, and the transfer, seat-list, cross-room PK and QQ VIP list parts
                    // are set up, in that order.
                    RegistAction();
                    _initLoginProxyPush();
                    _initTrans();
                    ResetMeetingSeatList();


                    initStrideAcrossRoomPkAction();

                    initQQVipListVm();
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, with no stack trace, and the exception
                    // is not rethrown.
                    CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                        string.Format(" 异常：{0}", ex.Message), true));
                    System.Console.WriteLine(ex.Message);
                }
            }
            
        }
        /// <summary>
        /// Returns one seat entry to an empty, unlocked, silent seat with the placeholder avatar
        /// and clears its user id, stream, device and frame fields.
        /// </summary>
        private void _resetSeatItem(MeetingSeatInfo item)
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
            item.bIsSpeaking = false; //说话状态
            item.BtnCursor = Cursors.Hand;
            item.ItemMargin = new Thickness(18, 0, 18, 2);
            item.lUid = 0;
            item.sDeviceId = "";
            item.sStreamUrl = "";
            item.sSeatUrl = "";
            // Passes the item's existing iShowPos as both positions, so the seat keeps its place
            // while its type goes back to normal.
            item.SetDefaultData(item.iShowPos, item.iShowPos, ZENTERIX.MFSeatType.MFSeat_NORNAL);
            item.bOnListVisable = true;
            item.sSeatFrameUrl = "";
            item.imgSeatFrame = null;

            item.sServerSeatName = "";
        }

        /// <summary>
        /// Makes the seat list hold exactly ten reset entries numbered 1 to 10. For example, with 6
        /// existing entries the first loop resets and renumbers them 1 to 6, and the second loop
        /// adds new ones at 7 to 10.
        /// </summary>
        private void ResetMeetingSeatList()
        {
            try
            {
                // The list is created lazily, so a call on an empty view model still ends with ten
                // entries.
                if (_vMeetSeats == null)
                {
                    _vMeetSeats = new ObservableCollection<MeetingSeatInfo>();
                }
                for (int i = 0; i < vMeetSeats.Count; i++)
                {
                    _resetSeatItem(vMeetSeats[i]);
                    // Renumbers by list index after the reset, overriding the position that
                    // _resetSeatItem kept from iShowPos.
                    vMeetSeats[i].SetDefaultData(i+1, i+1, ZENTERIX.MFSeatType.MFSeat_NORNAL);
                }
                for (int i = vMeetSeats.Count; i < 10; i++)
                {
                    int posId = i + 1;
                    // New entries get MeetingSeatItemNormalMargin, while reset entries get the
                    // fixed 18/0/18/2 margin from _resetSeatItem.
                    MeetingSeatInfo meetSeatInfo = new MeetingSeatInfo() { ItemMargin = MeetingSeatItemNormalMargin };
                    meetSeatInfo.SetDefaultData(posId, posId, ZENTERIX.MFSeatType.MFSeat_NORNAL);
                    vMeetSeats.Add(meetSeatInfo);
                }

                //游戏大厅语音房麦序显示的是中间8个位置
                for (int i = 8; i < 10; ++i)
                {
                    vMeetSeats[i].bOnListVisable = false;  //此时右侧的2个位置置为不可见
                }

                // The four special seats are reset but not created here. If one is null, the
                // exception is caught and the seats after it are left as they were.
                _resetSeatItem(ReceptionSeat);
                _resetSeatItem(BossSeat);
                _resetSeatItem(HighGuardSeat);
                _resetSeatItem(GuardSeat);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                    string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }



        /// <summary>
        /// Advances the boss border and sofa frame indices by one each on every tick. For example,
        /// the border index goes from 60 to (60 + 1) % 61 = 0.
        /// </summary>
        private void BossFrameAnimTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                iImgBossFrameAnimIndex = (iImgBossFrameAnimIndex + 1) % ibossFrameAnimImgCount;
                iImgBossSofaAnimIndex = (iImgBossSofaAnimIndex + 1) % ibossSofaAnimImgCount;
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                    string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Subscribes a handler to login-state pushes, where the bool is true for login and false
        /// for logout. Because init runs only once, the handler is added only once. Errors while
        /// subscribing are swallowed without logging.
        /// </summary>
        private void _initLoginProxyPush()
        {
            try
            {
                CenterInfo.Instance().ActLoginState += (uid, e) =>
                {
                    try
                    {
                        // Pushes that arrive while no room is set (lPid at zero or below) are
                        // ignored.
                        if (lPid <= 0)
                            return;
                        if(e)
                        {
                            // On login the user id is read again from CenterInfo before the role
                            // and privilege requests that depend on it are made.
                            lCurrentUserId = global::MsgBus.CenterInfo.Instance().UserId().lUid;

                            HandleUserRoleChangeNotice();

                            //点歌电台和实时电台--需要获取当前用户的点歌麦序权限
                            if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jukebox_Room || iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                            {
                                // Jukebox and radio rooms fetch the apply-seat privilege, and only
                                // radio rooms also fetch the guard state.
                                getJukeBoxApplySeatPrivilege();

                                //获取当前用户的守护状态--实时电台
                                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                                {
                                    getGuardStateInRadioRoom(null);
                                }
                            }
                            else
                            {
                                // Other room types have the radio guard state and the jukebox
                                // privilege cleared, so values from an earlier room are not
                                // carried over.
                                iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
                                iJukeBoxApplySeatPrivilege = 0; //重置
                            }

                            if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                            {
                                // The test-voice support check runs only in Play_Together_Order
                                // rooms, for the current lPid.
                                _reqIsSupportTestVoice(lPid);
                            }


                        }
                        else
                        {
                            // On logout the heartbeats stop first, and then the user leaves the
                            // seat or cancels a pending application according to the seat state.
                            applySeatHeartBeatTimer.Stop();
                            inseatHeartBeatTimer.Stop();

                            if (eSeatState == MeetingSeatState.kInSeat)
                            {
                                DoLeaveMeetingSeat();
                            }
                            else if (eSeatState == MeetingSeatState.kApplying)
                            {
                                _cancelApplyMeetingSeat();
                            }

                            //退出后，展示为匿名登陆的状态
                            lCurrentUserId = global::MsgBus.CenterInfo.Instance().lAnonymousLoginUid;

                            // Clears manager, jukebox and test-voice flags that belonged to the
                            // logged-in user, then closes the apply list window if a handler is
                            // set.
                            bHasMgrAction = false;
                            iJukeBoxApplySeatPrivilege = 0; //重置
                            bIsSupportTestVoice = false;

                            CloseApplyListWndAction?.Invoke();
                        }

                        //id变化了，重新取cdn信息
                        UnInitMediaModule();
                        // Runs after both login and logout: the media module is unloaded before it
                        // is loaded again, then the CDN URI and the meeting state are fetched.
                        InitMediaModule();
                        getPlayingCdnUri(true);

                        FetchMeetingState();
                    }
                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                    string.Format(" 异常：{0}", ex.Message), true));
                        System.Console.WriteLine(ex.Message);
                    }


                };
            }
            catch
            {
            }
        }




        /// <summary>
        /// Each tick sends an in-seat heartbeat action stamped with the current user id from
        /// CenterInfo.
        /// </summary>
        private void InseatHeartBeatTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                req.lUid = global::MsgBus.CenterInfo.Instance().UserId().lUid;
                req.iAction = (int)ZENTERIX.EMeetingAction.EMeetingAction_HeartBeat_inseat;

                SendMeetingActionReq(req);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                    string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }




        /// <summary>
        /// Sets the notice version back to -1, the same value ResetData uses, and the notice
        /// session back to 0.
        /// </summary>
        public void ResetNoticeVersion()
        {
            try
            {
                _iLastSyncNoticeVersion = -1;
                _iLastNoticeSession = 0;
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                    string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Returns the view model to its empty, not-in-room defaults. A negative lPid makes it
        /// return at once. Otherwise it first leaves or cancels any seat, which still needs the
        /// current ids, and only then stops the timers and clears the fields.
        /// </summary>
        public void ResetData()
        {
            try
            {
                if (lPid < 0)
                    return;
                lGameid = 0;
                CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog("  ResetData."));
                if (eSeatState == MeetingSeatState.kInSeat)
                {
                    DoLeaveMeetingSeat();
                }
                else if (eSeatState == MeetingSeatState.kApplying)
                {
                    // Pending applications are cancelled through the command here, while the
                    // logout path calls _cancelApplyMeetingSeat directly.
                    CancelApplyMeetingSeatCmd.Execute(null);
                }
                // Replaces the stream cache with a new empty list instead of clearing the old
                // object.
                vTempStreams = new RalsaVel.MoreStreamsInfo() { vStreamsInfo = new List<RalsaVel.StreamInfo>() };
                _lastUpdateVideoTime = 0;
                _lastUpdateAudioTime = 0;
                bPresentIsFemale = false;
                applySeatHeartBeatTimer.Stop();
                inseatHeartBeatTimer.Stop();

                toastShowTimer.Stop();
                toastApplyListShowTimer.Stop();

                speakingAnimTimer.Stop();
                bossFrameAnimTimer.Stop();
                pkStartAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();
                applySeatHeartBeatTimer.Stop();
                inseatHeartBeatTimer.Stop();

                _meetNotice = null;
                _iLastSyncNoticeVersion = -1;
                iRenQiCount = 0;
                iRenQiCount = 0;
                iAddedSharedCount = 0;
                iAddedSubscribeCount = 0;
                iFireCount = 0;
                lPid = 0;
                lTid = 0;
                lSid = 0;
                // The announcement goes back to a default text, not an empty string, while the
                // live announcement is cleared.
                sAnnouncement = "主播暂未填写房间介绍哦";
                sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                sPresenterNick = "";
                sRoomId = "";
                sLiveAnnouncement = "";
                // The hover user becomes a new empty seat object, so readers find an object and
                // not null.
                lCurrentHoverUser = new MeetingSeatInfo();

                lSessionId = 0;
                sPresenterStreamUrl = "";
                lCurrentUserId = 0;

                bToastVisible = false;
                bApplyListToastVisible = false;

                sToastMsg = "";
                sApplyListToastMsg = "";

                bPresenterOpenMike = true;
                bHasMgrAction = false;
                iSpeakingImgIndex = 0;
                bPresentSpeaking = false;

                iJiaoyouRoomType = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                SetAcOrderCtrlVisbible(false);

                bIsSupportTestVoice = false;

                iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL;

                bCurrentUserIsPresenterUid = false;

                //声网PK相关
                bHasPKPrivilege = false;
                ResetPKData();

                //主播是否接单
                bPresenterHasSkill = false;
                bPresentHasAccompanyPrivilege = false;

                _beginLiveNotice = null;
                UnInitMediaModule();
                // The seats are rebuilt after the media module is unloaded, and the seat state is
                // set to not-in-seat after that.
                ResetMeetingSeatList();

                eSeatState = MeetingSeatState.kNotInSeat;

                iVideoPlayLineType = PLAY_LINE_TYPE.NO_DEFINE;
                iJiaoyouRoomType = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                iAtApplyListType = ZENTERIX.MFApplySeatType.MFApplySeat_None;
                iAtApplyListPos = 0;

                // The apply lists are cleared on the UI thread, and the count property is raised
                // by hand because clearing the lists does not raise it.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    _vApplyNormalList.Clear();
                    _vApplyBossList.Clear();
                    _vApplyList.Clear();
                    RaisePropertyChanged("iApplyListCount");

                    RadioToPayGuradWnd?.HideWnd();
                });

                CloseApplyListWndAction?.Invoke();

                _vSendGiftUserList.Clear();

                // The pending notice list is cleared while holding lockNoticeObj.
                lock (lockNoticeObj)
                {
                    _tempNoticeList.Clear();
                }

                // Finally the reception, cross-room PK, QQ VIP and user-privilege data are reset
                // through their own reset methods.
                _resetReceptionVmData();

                resetStrideAcrossRoomPkVm();
                resetQQVipListVm();

                //重置和用户权限有关的变量
                resetUserPrivalegeData();
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                    string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }


    }
}
