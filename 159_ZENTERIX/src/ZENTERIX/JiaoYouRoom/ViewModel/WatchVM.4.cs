using System;
using Zenterix.JiaoYouRoom.Model;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Timers;
using System.Collections.Generic;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {
        private ObservableCollection<QQVipItemInfo> _vQQVipList = new ObservableCollection<QQVipItemInfo>();
        private string _sQQVipWinTittle = "";
        
        //欧皇狂喜卡年费会员相关字段 begin
        private int _iPresenterLevel = 1;
        private int _iPresenterNextLevel = 1;
        private long _lPresenterWeekLightUpLeftExp = -1;
        //欧皇狂喜卡年费会员相关字段 end
        // 主播信息数据
        #region viewmvvm property

        private string _sAnnouncement = "";
        private string _sLiveAnnouncement = "";
        
        private string _sLiveDesc = "";
        private string _sRoomId = "";
        private string _sPresenterNick = "";

        public IntPtr AnchorWndHandle = IntPtr.Zero;
        private IntPtr _AudienceWndHandle = IntPtr.Zero;

        private string sStreamAntiCode = "";
        private string sPresenterLiveStreamName = "";
        private uint maxTimeToReqLiving = 8;

        private string _sBossSeatStateNotice = "";
        private ReceptionistData _receptionServiceData = new ReceptionistData();

        //通用
        /// <summary>麦序倒计时Timer</summary>
        private Timer tm = new Timer();
        private AnchorVM _anchorVM = AnchorVM.Instance();

        private string sPresenterStreamUrl = "";

        private string _sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
        private MeetingSeatState _eSeatState = MeetingSeatState.kNotInSeat;

        private bool _bApplyIsVisible = true;
        private bool _bOpenMike = true;

        private string _sToastMsg = "";
        private string _sApplyListToastMsg = "";

        private Dictionary<long, MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo> _vSendGiftUserList = new Dictionary<long, MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo>();

        /// <summary>测试音用的,因为可以直接调大，所以获取的值会比真实音量高一些。真实音量=_iOldVoice*0.665912</summary>
        private int _iOldVoice { get; set; } = 50;
        private int _iVoiceVolume = 50;
        private int _iMikeVolume = 50;

        public string sAlreadySubScribedText { get; set; } = "已订阅";
        public string sSubScribeText { get; set; } = "订阅";
        public string sAgreeSeatText { get; set; } = "上麦";
        public string sRejectText { get; set; } = "拒绝";

        /// <summary>九个位置默认的margin=new Thickness(20, 0, 20, 2);pk时，左边的item的比较靠近左边，右边的item比较靠近右边。同时根据是否有魅力值和等级。得到1,2两个margin</summary>
        public System.Windows.Thickness MeetingSeatItemNormalMargin = new System.Windows.Thickness(20, 0, 20, 2);
        public System.Windows.Thickness MeetingSeatItemPKLeftMargin1 = new System.Windows.Thickness(20, 0, 10, 2);
        public System.Windows.Thickness MeetingSeatItemPKLeftMargin2 = new System.Windows.Thickness(0, 0, 50, 2);
        public System.Windows.Thickness MeetingSeatItemPKRightMargin1 = new System.Windows.Thickness(50, 0, 0, 2);
        public System.Windows.Thickness MeetingSeatItemPKRightMargin2 = new System.Windows.Thickness(10, 0, 20, 2);

        private string _sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_female/0.png";
        private string _sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_male/0.png";
        private string _sImgBossSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_boss/0.png";

        /// <summary>
        /// -1 marks that no notice version has been synced yet. ResetNoticeVersion and ResetData
        /// set this same value back.
        /// </summary>
        private int _iLastSyncNoticeVersion = -1;
        /// <summary>
        /// The speaking index wraps at this count, so each of the three animation folders is read
        /// as frames 0.png up to count − 1.
        /// </summary>
        private int iSpeakingAnimImgCount = 22;

        private object objLockNotice = new object();
        private int _iLiveSourceType = 10;
        private string sServerCreateStreamName = "";

        private string sCurrentInseatGuid = "";
        private System.Threading.EventWaitHandle hasDataEvent = new System.Threading.EventWaitHandle(true, System.Threading.EventResetMode.ManualReset);
        private List<ZENTERIX.LiveMeetingSyncNotice> _tempNoticeList = new List<ZENTERIX.LiveMeetingSyncNotice>();
        private RalsaVel.MoreStreamsInfo vTempStreams = new RalsaVel.MoreStreamsInfo() { vStreamsInfo = new List<RalsaVel.StreamInfo>() };
        private int _iToUpdateAudioVideoTime = 2;

        /// <summary>主播是否开麦(正常客户端和主持台上传的这个值，走该通知给实际麦上的人)</summary>
        private bool _bPresenterOpenMike = true;

        private MeetingSeatInfo _receptionSeat = new MeetingSeatInfo();
        private MeetingSeatInfo _bossSeat = new MeetingSeatInfo();
        private MeetingSeatInfo _guardSeat = new MeetingSeatInfo();
        private MeetingSeatInfo _highGuardSeat = new MeetingSeatInfo();
        private bool _bUserMaixuBtnVisible = true;
        private string _sUserMaixuButtonText = "我要上麦";
        private string _sMasterMaixuButtonText = "我要试音";
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyNormalList = new ObservableCollection<MeetingSeatApplyInfo>();
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyBossList = new ObservableCollection<MeetingSeatApplyInfo>();
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyGuradList = new ObservableCollection<MeetingSeatApplyInfo>();
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyHighGuradList = new ObservableCollection<MeetingSeatApplyInfo>();
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyList = new ObservableCollection<MeetingSeatApplyInfo>();
        private string _sApplyBtnContent = "麦序";
        private string _sAtApplyListPos = "";

        private ZENTERIX.PKUserInfo _pkLeftUser = new ZENTERIX.PKUserInfo();
        private ZENTERIX.PKUserInfo _pkRightUser = new ZENTERIX.PKUserInfo();
        private JiaoYouPKState _ePKSatae = JiaoYouPKState.kNone;
        private JiaoYouPKReuslt _eTeamAPKResult = JiaoYouPKReuslt.kWin;
        private JiaoYouPKReuslt _eTeamBPKResult = JiaoYouPKReuslt.kWin;
        private bool _bStartPKBtnVisbily = true;
        private string _sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
        private string _sPKProcessText = "";
        private int iPKStartAnimImgCount = 20;
        private object lockObj = new object();
        public string sNeedAcceptTransMeetingNick = "";
        /// <summary>用户默认同意</summary>
        private bool bUserHasAcceptTransOp = true;
        public string sShowMsgPresenterNick = "";
        private bool _bEnableTransRoomOption = true;
        private object lockObj2 = new object();

        public bool bApplyListToastVisible
        {
            get { return _bApplyListToastVisible; }
            set { Set(nameof(bApplyListToastVisible), ref _bApplyListToastVisible, value); }
        }

        public string sToastMsg
        {
            get { return _sToastMsg; }
            set { Set(nameof(sToastMsg), ref _sToastMsg, value); }
        }

        public string sApplyListToastMsg
        {
            get { return _sApplyListToastMsg; }
            set { Set(nameof(sApplyListToastMsg), ref _sApplyListToastMsg, value); }
        }

        public int iVoiceVolume
        {
            get { return _iVoiceVolume; }
            set { Set(nameof(iVoiceVolume), ref _iVoiceVolume, value); }
        }

        public int iMikeVolume
        {
            get { return _iMikeVolume; }
            set { Set(nameof(iMikeVolume), ref _iMikeVolume, value); }
        }

        public bool bAEC
        {
            get { return _bAEC; }
            set { Set(nameof(bAEC), ref _bAEC, value); }
        }

        public bool bDenoise
        {
            get { return _bDenoise; }
            set { Set(nameof(bDenoise), ref _bDenoise, value); }
        }

        public bool bMicEnhance
        {
            get { return _bMicEnhance; }
            set { Set(nameof(bMicEnhance), ref _bMicEnhance, value); }
        }

        public bool bPresentSpeaking
        {
            get { return _bPresentSpeaking; }
            set { Set(nameof(bPresentSpeaking), ref _bPresentSpeaking, value); }
        }

        public bool bPresentIsFemale
        {
            get { return _bPresentIsFemale; }
            set { Set(nameof(bPresentIsFemale), ref _bPresentIsFemale, value); }
        }

        public bool bPresenterHasSkill
        {
            get { return _bPresenterHasSkill; }
            set { Set(nameof(bPresenterHasSkill), ref _bPresenterHasSkill, value); }
        }

        public string sImgFemaleSpeaking
        {
            get { return _sImgFemaleSpeaking; }
            set { Set(nameof(sImgFemaleSpeaking), ref _sImgFemaleSpeaking, value); }
        }

        public string sImgMaleSpeaking
        {
            get { return _sImgMaleSpeaking; }
            set { Set(nameof(sImgMaleSpeaking), ref _sImgMaleSpeaking, value); }
        }

        public string sImgBossSpeaking
        {
            get { return _sImgBossSpeaking; }
            set { Set(nameof(sImgBossSpeaking), ref _sImgBossSpeaking, value); }
        }

        public int iImgBossFrameAnimIndex
        {
            get { return _iImgBossFrameAnimIndex; }
            set { Set(nameof(iImgBossFrameAnimIndex), ref _iImgBossFrameAnimIndex, value); }
        }
        #endregion viewmvvm property

        /// <summary>
        /// The 10 seats are built here, before init runs, so bindings find a full seat list from
        /// the start.
        /// </summary>
        public WatchVM()
        {
            ResetMeetingSeatList();

            EntryOrLeaveRoomAction();
            
        }
        public void init()
        {
            // Makes init run once. The flag is set before the try, so if setup throws part-way, a
            // later init call does not retry it and timers created after the failure stay unset.
            if (this._bInit == false)
            {
                this._bInit = true;
                try
                {
                    // System.Timers.Timer raises Elapsed on a thread-pool thread, so these
                    // handlers set bound properties off the UI thread.
                    applySeatHeartBeatTimer = new System.Timers.Timer();
                    // Applying for a seat sends a heartbeat every 3 s. Holding a seat sends one
                    // every 30 s (below).
                    applySeatHeartBeatTimer.Interval = 3000;
                    applySeatHeartBeatTimer.Elapsed += ApplySeatHeartBeatTimer_Elapsed;

                    inseatHeartBeatTimer = new System.Timers.Timer();
                    inseatHeartBeatTimer.Interval = 30000;
                    inseatHeartBeatTimer.Elapsed += InseatHeartBeatTimer_Elapsed;

                    toastShowTimer = new System.Timers.Timer();
                    toastShowTimer.Interval = 3000;
                    toastShowTimer.Elapsed += ToastShowTimer_Elapsed;

                    toastApplyListShowTimer = new System.Timers.Timer();
                    toastApplyListShowTimer.Interval = 3000;
                    toastApplyListShowTimer.Elapsed += ToastApplyListShowTimer_Elapsed;

                    speakingAnimTimer = new System.Timers.Timer();
                    // One speaking frame every 52 ms, about 19 frames per second.
                    speakingAnimTimer.Interval = 52;
                    speakingAnimTimer.Elapsed += SpeakingAnimTimer_Elapsed;

                    pkStartAnimTimer = new System.Timers.Timer();
                    // The PK start animation also steps every 52 ms.
                    pkStartAnimTimer.Interval = 52;
                    pkStartAnimTimer.Elapsed += PKStartAnimTimer_Elapsed;

                    pkingCountdownTimer = new System.Timers.Timer();
                    pkingCountdownTimer.Interval = 500;
                    pkingCountdownTimer.Elapsed += PKingCountdownTimer_Elapsed;

                    pkShowResultTimer = new System.Timers.Timer();
                    pkShowResultTimer.Interval = 500;
                    pkShowResultTimer.Elapsed += PKShowResultTimer_Elapsed;
                    RegistAction();
                    _initLoginProxyPush();
                    _initTrans();
                    // The constructor already built the 10 seats, so this call only resets them.
                    ResetMeetingSeatList();

                    initStrideAcrossRoomPkAction();
                    initQQVipListVm();
                    // The PK add-time flag is read once here and not refreshed afterwards.
                    bShowAddPKTimeBtn = MsgBus.CenterInfo.Instance().bEnableJiaoYouPKAddTime;
                }
                catch (Exception e)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                    System.Console.WriteLine(e.Message);
                }
            }
        }

        /// <summary>重置某一麦位的相关属性</summary>
        /// <param name="item"></param>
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
            item.bIsSpeaking = false;
            item.BtnCursor = System.Windows.Input.Cursors.Hand;
            item.ItemMargin = new System.Windows.Thickness(18, 0, 18, 2);
            item.lUid = 0;
            item.sDeviceId = "";
            item.sStreamUrl = "";
            item.sSeatUrl = "";
            // Keeps the item's own show position and sets the seat type back to MFSeat_NORNAL.
            // This also applies to the reception, boss and guard seats reset below.
            item.SetDefaultData(item.iShowPos, item.iShowPos, ZENTERIX.MFSeatType.MFSeat_NORNAL);
            item.bOnListVisable = true;
            item.sSeatFrameUrl = "";
            item.imgSeatFrame = null;
            item.sServerSeatName = "";
        }
        /// <summary>重置麦位相关属性</summary>
        private void ResetMeetingSeatList()
        {
            try
            {
                if(_vMeetSeats == null)
                {
                    _vMeetSeats = new ObservableCollection<MeetingSeatInfo>();
                }
                for (int index = 0; index < vMeetSeats.Count; ++index)
                {
                    _resetSeatItem(vMeetSeats[index]);
                    // Renumbers each existing seat by its index, e.g. index 0 becomes show
                    // position 1. This overrides the position that _resetSeatItem kept from the
                    // item itself.
                    vMeetSeats[index].SetDefaultData(index + 1, index + 1, ZENTERIX.MFSeatType.MFSeat_NORNAL);
                }

                // Tops the list up to exactly 10 seats. On a later call the list already holds 10,
                // so this loop adds nothing and only the reset above runs.
                for(int i = vMeetSeats.Count; i < 10; ++i)
                {
                    int iShowPos = i + 1;
                    MeetingSeatInfo seatInfo = new MeetingSeatInfo();
                    seatInfo.ItemMargin = MeetingSeatItemNormalMargin;
                    seatInfo.SetDefaultData(iShowPos, iShowPos, ZENTERIX.MFSeatType.MFSeat_NORNAL);
                    vMeetSeats.Add(seatInfo);
                }
                // Seats 9 and 10 (indices 8 and 9) are kept in the collection but hidden from the
                // list. The loop above guarantees at least 10 entries, so these indices exist.
                for (int i = 8; i < 10; ++i)
                {
                    vMeetSeats[i].bOnListVisable = false;
                }

                _resetSeatItem(ReceptionSeat);
                _resetSeatItem(BossSeat);
                _resetSeatItem(HighGuardSeat);
                _resetSeatItem(GuardSeat);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        /// <summary>发言动画</summary>
        /// <param name="sender"></param>
        /// <param name="e1"></param>
        private void SpeakingAnimTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // All three speaking animations advance from one shared index, so female, male and
                // boss frames stay in step.
                this.sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_female/" + iSpeakingImgIndex.ToString() + ".png";
                this.sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_male/" + iSpeakingImgIndex.ToString() + ".png";
                this.sImgBossSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_boss/" + iSpeakingImgIndex.ToString() + ".png";
                // The frame index wraps modulo iSpeakingAnimImgCount. With 22 frames it cycles
                // 0..21, and at 52 ms per tick one loop takes 22 × 52 = 1144 ms.
                iSpeakingImgIndex = (iSpeakingImgIndex + 1) % iSpeakingAnimImgCount;
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        private void _initLoginProxyPush()
        {
            try
            {
                var mb = MsgBus.CenterInfo.Instance();
                //登录
                mb.ActLoginState += (long uid, bool e) =>
                {
                    try
                    {
                        // Login changes are ignored while no room is entered (lPid of 0 or less).
                        if (this.lPid <= 0)
                        {
                            return;
                        }

                        if (e)
                        {
                            lCurrentUserId = MsgBus.CenterInfo.Instance().UserId(false).lUid;
                            HandleUserRoleChangeNotice();
                            // Apply privileges are queried only in jukebox and radio rooms. Other
                            // room types are forced to no guard privilege and privilege 0.
                            if(iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jukebox_Room || iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                            {
                                getJukeBoxApplySeatPrivilege();
                                if(iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                                {
                                    getGuardStateInRadioRoom(null);
                                }
                            }
                            else
                            {
                                iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
                                iJukeBoxApplySeatPrivilege = 0;
                            }
                            if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                            {
                                _reqIsSupportTestVoice(lPid);
                            }
                        }
                        else//退出
                        {
                            // Both heartbeats stop before the seat is left or the application
                            // cancelled, so no further periodic request goes out after logout
                            // starts.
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
                            // After logout the view keeps working as the anonymous user instead of
                            // leaving lCurrentUserId at the old uid.
                            lCurrentUserId = MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
                            bHasMgrAction = false;
                            iJukeBoxApplySeatPrivilege = 0;
                            bIsSupportTestVoice = false;
                            CloseApplyListWndAction?.Invoke();
                        }
                        // This runs for both login and logout. The media module is torn down
                        // before it is rebuilt, then the CDN address and meeting state are fetched
                        // again for the new identity.
                        UnInitMediaModule();
                        InitMediaModule();
                        getPlayingCdnUri(true);
                        this.FetchMeetingState();
                        HideStartPKWindow();
                    }
                    catch (Exception exception)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", exception.Message), true));
                        System.Console.WriteLine(exception.Message);
                    }
                };
            }
            catch
            {
            }
        }
        /// <summary>toast自动消失计时器</summary>
        /// <param name="sender"></param>
        /// <param name="e1"></param>
        private void ToastShowTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // The timer is stopped on its first tick, so the toast hides once. Showing it
                // again needs a restart.
                this.toastShowTimer.Stop();
                this.bToastVisible = false;
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        /// <summary>侧边列表toast自动消失计时器</summary>
        /// <param name="sender"></param>
        /// <param name="e1"></param>
        private void ToastApplyListShowTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // This works like the main toast timer: it fires once, then has to be restarted.
                this.toastApplyListShowTimer.Stop();
                this.bApplyListToastVisible = false;
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        /// <summary>上麦心跳Timer</summary>
        /// <param name="sender"></param>
        /// <param name="e1"></param>
        private void InseatHeartBeatTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                // The uid is read at each tick rather than cached, so the heartbeat follows login
                // changes.
                req.lUid = MsgBus.CenterInfo.Instance().UserId(false).lUid;
                req.iAction = 8;
                SendMeetingActionReq(req);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        

        /// <summary>申请麦位的心跳计时器</summary>
        /// <param name="sender"></param>
        /// <param name="e1"></param>
        private void ApplySeatHeartBeatTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                // As with the in-seat heartbeat, the uid is read fresh at each tick.
                req.lUid = MsgBus.CenterInfo.Instance().UserId(false).lUid;
                req.iAction = 14;
                SendMeetingActionReq(req);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        /// <summary>重置通知的版本号(比较服务器和客户端是否一致时用)</summary>
        public void ResetNoticeVersion()
        {
            try
            {
                // The version and notice session go back to their starting values, so the next
                // server notice is not matched against one from before the reset.
                this._iLastSyncNoticeVersion = -1;
                _iLastNoticeSession = 0;
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>切换游戏时重置到等待通知之前状态</summary>
        public void ResetData()
        {
            try
            {
                // Only a negative lPid skips the reset. A value of 0, which this method itself
                // sets below, still runs it, so repeated calls reset again.
                if (this.lPid < 0)
                {
                    return;
                }
                this.lGameid = 0;
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog("  ResetData.", false));
                // Leaving the seat or cancelling the application is issued first, before lPid,
                // lSid and lSessionId are cleared further down.
                if (eSeatState == MeetingSeatState.kInSeat)
                {
                    DoLeaveMeetingSeat();
                }
                else if (eSeatState == MeetingSeatState.kApplying)
                {
                    CancelApplyMeetingSeatCmd.Execute(null);
                }
                vTempStreams = new RalsaVel.MoreStreamsInfo() { vStreamsInfo = new List<RalsaVel.StreamInfo>() };
                _lastUpdateVideoTime = 0;
                _lastUpdateAudioTime = 0;
                bPresentIsFemale = false;

                applySeatHeartBeatTimer.Stop();
                inseatHeartBeatTimer.Stop();
                toastShowTimer.Stop();
                toastApplyListShowTimer.Stop();
                speakingAnimTimer.Stop();
                pkStartAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();

                applySeatHeartBeatTimer.Stop();
                inseatHeartBeatTimer.Stop();

                // Dropping the stored notice together with its version means the next room starts
                // from its first notice.
                this._meetNotice = null;
                this._iLastSyncNoticeVersion = -1;

                iRenQiCount = 0;
                iAddedSharedCount = 0;
                iAddedSubscribeCount = 0;
                iFireCount = 0;

                // The room ids are cleared only after the leave or cancel above has been issued.
                lPid = 0;
                lTid = 0;
                lSid = 0;
                sAnnouncement = "主播暂未填写房间介绍哦";
                sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                sPresenterNick = "";
                sRoomId = "";
                sLiveAnnouncement = "";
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
                bHasPKPrivilege = false;
                ResetPKData();
                bPresenterHasSkill = false;
                bPresentHasAccompanyPrivilege = false;
                _beginLiveNotice = null;
                UnInitMediaModule();
                ResetMeetingSeatList();
                this.eSeatState = MeetingSeatState.kNotInSeat;
                this.iVideoPlayLineType = Zenterix.JiaoYouRoom.VideoStream.PLAY_LINE_TYPE.NO_DEFINE;
                iJiaoyouRoomType = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                iAtApplyListType = ZENTERIX.MFApplySeatType.MFApplySeat_None;
                iAtApplyListPos = 0;
                // The bound collections are cleared through the dispatcher. This runs inline when
                // already on the UI thread; otherwise it is queued and may finish after ResetData
                // returns.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    _vApplyNormalList.Clear();
                    _vApplyBossList.Clear();
                    _vApplyList.Clear();
                    RaisePropertyChanged(nameof(this.iApplyListCount));
                    RadioToPayGuradWnd?.HideWnd();
                });
                CloseApplyListWndAction?.Invoke();

                _vSendGiftUserList.Clear();

                // _tempNoticeList is cleared under lockNoticeObj. Any other access to it has to
                // take the same lock.
                lock (lockNoticeObj)
                {
                    _tempNoticeList.Clear();
                }

                _resetReceptionVmData();

                resetStrideAcrossRoomPkVm();
                resetQQVipListVm();
                resetUserPrivalegeData();
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// 上传sMeetingStreamName到服务器，便于获取当前直播流成功后操作，比如发言动画和流地址显示
        /// </summary>
        public void UpdateUserAudioStreamUrl(string sStreamName)
        {
            try
            {
                foreach (var item in this.getSeatUserInfo())
                {
                    // Only this user's seat entries from this device (sDeviceGuid) get the stream
                    // name. The same account seated from another device is left as it is.
                    if (item.bHasUser && item.lUid == MsgBus.CenterInfo.Instance().UserId(false).lUid
                        && item.sDeviceId == sDeviceGuid)
                    {
                        item.sStreamUrl = sStreamName;
                    }
                }
                ZENTERIX.ModifyMeetingContextReq req = new ZENTERIX.ModifyMeetingContextReq();
                req.tId = MsgBus.CenterInfo.Instance().UserId(false);
                req.lSessionId = lSessionId;
                req.mpAddValue = new Dictionary<string, string>();
                req.mpAddValue.Add("stream_name", sStreamName);
                req.mpAddValue.Add("guidpc", sDeviceGuid);

                MessageBus.CmdNet.TafReq r = new MessageBus.CmdNet.TafReq();
                r.Pack = Wup.WupHelper.MakeupPacket(req, "mfui", "modifyMeetingContext");
                r.act3 = (Wup.UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    // A reply arriving after the room was left (lPid reset to 0) is ignored.
                    if (lPid <= 0)
                    {
                        return;
                    }

                    ZENTERIX.ModifyMeetingContextRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.ModifyMeetingContextRsp>(obj);

                    // A null reply is only logged. It is not retried, and the local sStreamUrl set
                    // above stays as it is.
                    if (rsp == null)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 更新流名称失败，回包为NULL，iRetCode={0}。", iRetCode), true));
                        return;
                    }
                };

                MessageBus.NetImpl.Impl.NetRequest(r);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
    }
}
