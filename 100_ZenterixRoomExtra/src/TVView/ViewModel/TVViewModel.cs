/*
 * Drives the room's TV panel as a single shared view model. It tracks the current TV round,
 * exposes bound properties and commands, and opens the barrage, gift, accompany and result
 * sub-windows over the video window. A LoadTvView message reaches DoStart, which clears state and,
 * when the room is live, requests the panel, the anchor's fans list and the to-be-fans gift
 * condition. Pushed notices registered in InitializeAction feed the same
 * UpdateTVDataWhenGetNewData path as the pulled panel. Network and timer callbacks run off the UI
 * thread, so many bound-state writes are queued through DispatcherHelper.InvokeOnUIAsync. User
 * actions pass CheckLoginState, then send a barrage, send a gift through SendGiftHelper, or
 * subscribe, and results return as toasts or tip windows.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.FloatCtrl;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.MsgBus.UPWork;
using Zenterix.RoomExtra;
using Zenterix.RoomExtra.TVView;
using Zenterix.RoomExtra.TVView.LocalProtocol;
using Zenterix.RoomExtra.UPActivity;
using Zenterix.RoomExtra.UPLoad;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Wup;
using Wup.Jce;
using ThreadTimer = System.Timers.Timer;
using BelvaTra.LocalStorage;
using System.Windows.Controls;

namespace Zenterix.RoomExtra.TVView.ViewModel
{
    /// <summary>
    /// Each bound property below stores its value through ViewModelBase.Set, keyed by the
    /// property's own name string. The class is reached only through Instance(), because the
    /// constructor is private.
    /// </summary>
    class TVViewModel : ViewModelBase
    {
        static public TVViewModel _instance = null;

        /// <summary>
        /// Double-checked creation. The outer null test skips the lock once the instance exists.
        /// The inner test stops two threads that both saw null from each building an instance. A
        /// second instance would register its own set of dispatcher, network and login handlers.
        /// </summary>
        static public TVViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new TVViewModel();

                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// The order sets up handlers before any data can arrive. InitializeData registers the
        /// UIDispatcher handlers, and InitializeAction registers the network signals on a
        /// background task. InitializeLoginProxy hooks login changes and reads the current login
        /// flag. ReadSubscribeAndGiftSend restores the persisted confirmation flag. The timers are
        /// only configured here; each one is started later by the flow that needs it.
        /// </summary>
        private TVViewModel()
        {
            InitializeData();
            InitializeAction();
            InitializeLoginProxy();
            ReadSubscribeAndGiftSend();

            // The award countdown ticks every second, but each tick recomputes the remaining time
            // from GetTickCount64. A late or skipped tick therefore does not make the displayed
            // seconds drift.
            _awardLeftTimer.Interval = 1000;
            _awardLeftTimer.Elapsed += _awardLeftTimer_Elapsed;

            // Both speak timers tick every 100 ms, and each tick adds 0.1 to a float counter, so
            // the counters measure seconds in tenths. For example, 100 ticks bring
            // CurTimeAfterLastSpeak to about 10.0, the TWO_TIMES_SPEAK limit.
            AfterLastSpeakTimer.Interval = 100;
            AfterLastSpeakTimer.Elapsed += AfterLastSpeakTimer_Tick;

            BanTimeTimer.Interval = 100;
            BanTimeTimer.Elapsed += BanTimeTimer_Tick;

            // One second after TVIconClickCmd asks for the subscribe state, this timer's tick
            // clears bRequestingSubscribe. Extra icon clicks within that second therefore send no
            // further getRelation request.
            reqSubscribeTimer.Interval = 1000;
            reqSubscribeTimer.Elapsed += ReqSubscribeTimer_Tick;

            // Application.Current.MainWindow belongs to the UI thread, so the visibility handler
            // is attached there. Any exception, such as a main window not yet set, is swallowed,
            // and in that case the handler is never attached.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    Application.Current.MainWindow.IsVisibleChanged += MainWindow_IsVisibleChanged;
                }
                catch
                {

                }
            });

            // The subscribe-and-send confirmation flag is written to local storage when the
            // message bus reports that the app has exited.
            MsgBusImpl.AppExitedAct += _onAppExited;

            // One-shot timer (AutoReset false). DoStart restarts it on every room load. One second
            // later, StopVideo_Tick hides the TV entry only if the room is still not living.
            _stopVideoTimer.AutoReset = false;
            _stopVideoTimer.Interval = 1000;
            _stopVideoTimer.Elapsed += StopVideo_Tick;
        }

        /// <summary>
        /// Runs on a timer thread one second after a room load. When IsLiving is false it hides the
        /// TV control and posts the matching activity-button message. It sets bTVCtrlVisible
        /// directly from that thread.
        /// </summary>
        private void StopVideo_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!IsLiving)
                {
                    bTVCtrlVisible = false;
                    NotifyShowActivityButtons(bTVCtrlVisible);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves the confirmation flag again when the object is finalized. The static _instance
        /// field keeps the singleton reachable, so this cannot run while that reference stands.
        /// </summary>
        ~TVViewModel()
        {
            SaveSubscribeAndGiftSend();
        }

        private void _onAppExited()
        {
            SaveSubscribeAndGiftSend();
        }

        /// <summary>
        /// Any change of the main window's visibility, in either direction, closes every open
        /// sub-window, because e is not inspected. The closing is queued on the UI dispatcher, and
        /// each window is closed only if it exists and is visible.
        /// </summary>
        private void MainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (BarrageWnd != null && BarrageWnd.IsVisible)
                    {
                        BarrageWnd.Close();
                    }

                    if (GifgWnd != null && GifgWnd.IsVisible)
                    {
                        GifgWnd.Close();
                    }

                    if (ResultShowWnd != null && ResultShowWnd.IsVisible)
                    {
                        ResultShowWnd.Close();
                    }

                    if (accompnayWnd != null && accompnayWnd.IsVisible)
                    {
                        accompnayWnd.Close();
                    }
                }
                catch
                {

                }
            });
        }

        #region 属性修改
        /// <summary>
        /// Whether the TV entry control is shown. UpdateTVDataWhenGetNewData sets it true for a
        /// usable panel, and false for hidden, unknown-mode or failed panels. HandleTVEndNotice and
        /// StopVideo_Tick also clear it, and each change is paired with NotifyShowActivityButtons.
        /// </summary>
        public bool bTVCtrlVisible
        {
            get
            {
                return _bTVCtrlVisible;
            }
            set
            {
                Set("bTVCtrlVisible", ref _bTVCtrlVisible, value);
            }
        }

        /// <summary>
        /// The "new" badge on the TV icon. It is set true when a choose-mode or play panel arrives
        /// whose lOnTVId is not in NewIconClickGameID. Clicking the icon clears it and records that
        /// id, so the same round never shows the badge again.
        /// </summary>
        public bool bNewIconVisible
        {
            get
            {
                return _bNewIconVisible;
            }
            set
            {
                Set("bNewIconVisible", ref _bNewIconVisible, value);
            }
        }

        /// <summary>
        /// The reward badge. The award countdown sets it true when it reaches zero. A result panel
        /// sets it true unless that award's lOnTVId is already in RewardIconClickGameID. Play and
        /// choose-mode panels and icon clicks clear it.
        /// </summary>
        public bool bRewardIconVisible
        {
            get
            {
                return _bRewardIconVisible;
            }
            set
            {
                Set("bRewardIconVisible", ref _bRewardIconVisible, value);
            }
        }

        /// <summary>
        /// True once the current round is over, either because the award countdown reached zero or
        /// because a result panel arrived. Play and choose-mode panels set it back to false.
        /// </summary>
        public bool IsFinish
        {
            get
            {
                return _isFinish;
            }
            set
            {
                Set("IsFinish", ref _isFinish, value);
            }
        }

        /// <summary>
        /// Award mode of the current round, copied from tSettingInfo.iAwardMode. The value -1 means
        /// there is no round. SendBarrageRspDeal shows its success toast only for modes 0 and 1,
        /// and only mode 0 copies the barrage count into CurBarrageCount.
        /// </summary>
        public int CurTvMode
        {
            get
            {
                return _curTVMode;
            }
            set
            {
                Set("CurTvMode", ref _curTVMode, value);
            }
        }

        /// <summary>
        /// Seconds left in the award countdown, shown to the user. It starts at iLeftTime - 1, and
        /// each tick computes it as TotalShowTime minus the whole seconds elapsed, floored at 0.
        /// </summary>
        public int ShowTime
        {
            get
            {
                return _showTime;
            }
            set
            {
                Set("ShowTime", ref _showTime, value);
            }
        }

        /// <summary>
        /// Barrage count of the current round, taken from tData.iBarrageNum only when the award
        /// mode is 0. It is updated by both full panels and data-only notices.
        /// </summary>
        public int CurBarrageCount
        {
            get
            {
                return _curBarrageCount;
            }
            set
            {
                Set("CurBarrageCount", ref _curBarrageCount, value);
            }
        }

        /// <summary>
        /// The room's lRoomPid captured by DoStart when the room is live, and reset to 0 by
        /// CleanState. ReqSubscribe passes it to ActUpdateSubscribe after a successful
        /// subscription.
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                Set("lPid", ref _lPid, value);
            }
        }

        //判断是不是交友模式主播
        private bool bIsJiaoYouModel { get; set; }

        /// <summary>
        /// Mirror of the login state. It is set at construction and by OnLoginStateChange.
        /// ToBeFansClick and ReqCurUserFansInfo read this mirror rather than CenterInfo.
        /// </summary>
        public bool IsLogin
        {
            get
            {
                return _isLogin;
            }
            set
            {
                Set("IsLogin", ref _isLogin, value);
            }
        }
        /// <summary>
        /// The latest panel. UpdateTVDataWhenGetNewData replaces it as a whole on the UI thread,
        /// and ResetDataWhileLiveInfoNotice resets it to an empty OnTVPanel. Commands read
        /// tInfo.tSettingInfo from it to decide the award mode, participation mode and gift
        /// packages.
        /// </summary>
        public OnTVPanel CurTVPanelInfo
        {
            get
            {
                return _curTVPanelInfo;
            }
            set
            {
                Set("CurTVPanelInfo", ref _curTVPanelInfo, value);
            }
        }
        /// <summary>
        /// Price tiers from tSettingInfo.vTVPrice. SendBarrage and BarrageSendCmd index this list
        /// with FatherTVTypeIndex, so that index (0 to 2) must be below the list's count.
        /// </summary>
        public List<TVPrice> CurTVPriceList
        {
            get
            {
                return _curTVPriceList;
            }
            set
            {
                Set("CurTVPriceList", ref _curTVPriceList, value);
            }
        }
        /// <summary>
        /// Set by ReqFansScoreUpList. It is true when the reply carries a non-empty sBadgeName and
        /// false otherwise, and it is reset to false on each room load.
        /// </summary>
        public bool IsOpenFansBadge
        {
            get
            {
                return _isOpenFansBadge;
            }
            set
            {
                Set("IsOpenFansBadge", ref _isOpenFansBadge, value);
            }
        }
        /// <summary>
        /// The current user's fan level for this anchor. It comes from getOnTVUserInfo or a
        /// matching badge-change notice. BarrageSendCmd compares it with the tier's iFreeFansLevel,
        /// and GiftSendCmd needs it above 0 for LAOBILING direct sends.
        /// </summary>
        public int iBadgeLevel
        {
            get
            {
                return _iBadgeLevel;
            }
            set
            {
                Set("iBadgeLevel", ref _iBadgeLevel, value);
            }
        }
        /// <summary>
        /// Badge name from the user-info reply or badge notices. It is passed to FansTipWnd and
        /// SuperFansTipWnd, and cleared on logout and room reset.
        /// </summary>
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                Set("sBadgeName", ref _sBadgeName, value);
            }
        }

        /// <summary>
        /// The user's iSFFlag from getOnTVUserInfo or badge notices. A value at or below 0 blocks
        /// SUPERFANS direct gifts. In FANS mode, a value above 0 lets a user below the free fan
        /// level still send barrages. In SUPERFANS mode it must reach the tier's iFreeSFansLevel.
        /// </summary>
        public int iSFFlag
        {
            get
            {
                return _iSFFlag;
            }
            set
            {
                Set("iSFFlag", ref _iSFFlag, value);
            }
        }
        
        /// <summary>
        /// Selected barrage style index, 0 to 8, set by TVTypeChoseCmd and sent as iTVColor.
        /// Setting it through the command also recomputes FatherTVTypeIndex.
        /// </summary>
        public int SonTVTypeIndex
        {
            get
            {
                return _sonTVTypeIndex;
            }
            set
            {
                Set("SonTVTypeIndex", ref _sonTVTypeIndex, value);
            }
        }
        /// <summary>
        /// Tier group 0 to 2, derived from SonTVTypeIndex. It is sent as iTVType and used as the
        /// index into CurTVPriceList for price and level limits.
        /// </summary>
        public int FatherTVTypeIndex
        {
            get
            {
                return _fatherTVTypeIndex;
            }
            set
            {
                Set("FatherTVTypeIndex", ref _fatherTVTypeIndex, value);
            }
        }
        /// <summary>
        /// Selected gift package, 0 to 8. GiftSendCmd matches it against each vPack entry's
        /// iTVColor.
        /// </summary>
        public int GiftTypeIndex
        {
            get
            {
                return _giftTypeIndex;
            }
            set
            {
                Set("GiftTypeIndex", ref _giftTypeIndex, value);
            }
        }

        /// <summary>
        /// Barrage input text. BarrageSendCmd turns null into an empty string before checking it,
        /// and SendBarrage clears it right after queuing the request, whatever the reply.
        /// </summary>
        public string sContent
        {
            get
            {
                return _sContent;
            }
            set
            {
                Set("sContent", ref _sContent, value);
            }
        }
        /// <summary>
        /// True while the round is in choose mode and false while it plays. It is set only from
        /// full panel updates.
        /// </summary>
        public bool IsCanSendBarrage
        {
            get
            {
                return _isCanSendBarrage;
            }
            set
            {
                Set("IsCanSendBarrage", ref _isCanSendBarrage, value);
            }
        }

        /// <summary>
        /// Whether the user follows the anchor. It is set from the getRelation bit test or the
        /// addSubscribe reply, and forced false whenever the user is logged out.
        /// </summary>
        public bool bIsSubscribe
        {
            get
            {
                return _bIsSubscribe;
            }
            set
            {
                Set("bIsSubscribe", ref _bIsSubscribe, value);
            }
        }

        /// <summary>
        /// Setting the mode also derives two flags. The fans logo shows for modes 1 and 3, and
        /// bNoSFMode is false only for mode 3. For example, 3 gives logo true and bNoSFMode false,
        /// while 2 gives logo false and bNoSFMode true. A room reset sets 0, so both flags go to
        /// their defaults.
        /// </summary>
        public int iTVParticipateMode
        {
            get
            {
                return _iTVParticipateMode;
            }
            set
            {
                Set("iTVParticipateMode", ref _iTVParticipateMode, value);
                bFansLogoVisible = (value == 1 || value == 3);

                if (value == 3)
                {
                    bNoSFMode = false;
                }
                else
                {
                    bNoSFMode = true;
                }
            }
        }
        
        /// <summary>
        /// Derived only from iTVParticipateMode's setter; its true start value matches the reset
        /// mode 0.
        /// </summary>
        public bool bNoSFMode
        {
            get
            {
                return _bNoSFMode;
            }
            set
            {
                Set("bNoSFMode", ref _bNoSFMode, value);
            }
        }

        /// <summary>
        /// Derived only from iTVParticipateMode's setter, true for modes 1 and 3.
        /// </summary>
        public bool bFansLogoVisible
        {
            get
            {
                return _bFansLogoVisible;
            }
            set
            {
                Set("bFansLogoVisible", ref _bFansLogoVisible, value);
            }
        }
        #endregion   
                        
        #region 成员变量

        private bool _bTVCtrlVisible;
        private bool _bNewIconVisible;
        private bool _bRewardIconVisible;
        private bool _isFinish;
        private int _curBarrageCount;
        private long _lPid;
        private bool _isLogin;
        private bool _isOpenFansBadge;
        private int _iBadgeLevel;
        public int _iSFFlag;
        private int _sonTVTypeIndex;
        private int _fatherTVTypeIndex;
        private int _giftTypeIndex;
        private bool _bIsSubscribe;
        private int _iTVParticipateMode;
        private bool _bFansLogoVisible;
        private int itemGoldBean;
        private int _iToBeFansGiftNum;
        private int _iToBeFansGiftId;
        private bool _bFansModel1Visible;
        /// <summary>
        /// Whether the current room is live. The LoadTvView handler and DoStart set it. Every
        /// RegisterSignal call in InitializeAction passes a lambda that reads it at the moment a
        /// notice arrives.
        /// </summary>
        private bool IsLiving;

        /// <summary>
        /// Round ids whose new badge or reward badge the user has already dismissed; the int value
        /// is always 1. InitializeData clears them only at construction, so they last for the life
        /// of the process across room changes.
        /// </summary>
        private Dictionary<long,int> NewIconClickGameID = new Dictionary<long, int>();
        private Dictionary<long, int> RewardIconClickGameID = new Dictionary<long, int>();
                
        /// <summary>
        /// -1 marks "no round", the same value ResetDataWhileLiveInfoNotice restores.
        /// </summary>
        private int _curTVMode = -1;
        //电视剩余时间定时器
        private ThreadTimer _awardLeftTimer = new ThreadTimer();
        //OnTVPanel信息
        OnTVPanel _curTVPanelInfo = new OnTVPanel();
        //电视价格列表
        List<TVPrice> _curTVPriceList = new List<TVPrice>();
        //主播徽章名字
        private string _sBadgeName = "";
        //弹幕内容
        private string _sContent = "";
        //是否可以发送弹幕
        private bool _isCanSendBarrage = true;
        // 是否第一次加载电视双击按钮
        public bool bIsFirstOpenTvPanel = true;

        /// <summary>
        /// Starts true, matching the default participation mode, which is not 3.
        /// </summary>
        private bool _bNoSFMode = true;

        //发言相关
        bool bCanSpeak = true;
        /// <summary>
        /// Measures seconds since the last accepted barrage. IfCanSpeakOfFrequently resets the
        /// counter and starts the timer, and the timer stops itself just past TWO_TIMES_SPEAK.
        /// </summary>
        ThreadTimer AfterLastSpeakTimer = new ThreadTimer();
        ThreadTimer BanTimeTimer = new ThreadTimer();
        /// <summary>
        /// Rate-limit constants. A send within 10 s of the previous one adds to the burst count.
        /// Reaching 5 blocks further sends until BanTimeTimer has counted past 21 s.
        /// </summary>
        static float TWO_TIMES_SPEAK = 10;
        static float BAN_SPEAK_TIME = 21;
        int CurSpeakTimes = 0;
        float CurBanTime = 0;
        float CurTimeAfterLastSpeak = 0;
        static int MAX_SPEAK_TIMES = 5;


        /// <summary>
        /// Guards writes of bRequestingSubscribe, which TVIconClickCmd sets and
        /// ReqSubscribeTimer_Tick clears from a timer thread.
        /// </summary>
        object reqSubscribeLocker = new object();
        bool bRequestingSubscribe = false;
        ThreadTimer reqSubscribeTimer = new ThreadTimer();

        /// <summary>
        /// The one-shot timer that hides the TV control when the room is not living; see the
        /// constructor setup.
        /// </summary>
        public System.Timers.Timer _stopVideoTimer = new System.Timers.Timer();

        static object LockInstance = new object();


        /// <summary>
        /// Each field holds the last sub-window created of its kind. Closing a window does not null
        /// its field, so every open check tests both null and IsVisible.
        /// </summary>
        BarrageModelWnd BarrageWnd;      
        GiftModelWnd GifgWnd;
        ResultWnd ResultShowWnd;
        AccompnayModelWnd accompnayWnd;
        //订阅&直接送按钮是否带显示
        bool bSubscribeAndGiftSendClicked = false;

        string itemPicUrl = "";
        public static string sTVViewSubscribeSoure = "TVView";

        #endregion



        #region 标准命令
        #region TVIconClickCmd
        private DelegateCommand _tVIconClickCmd;
        public DelegateCommand TVIconClickCmd
        {
            get
            {
                // The command is created once on first access, and the same instance is returned
                // after that.
                return _tVIconClickCmd ?? (_tVIconClickCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // A logged-out user gets the login prompt and nothing else. Badges stay as
                        // they are.
                        if (!CenterInfo.Instance.UserInfo.bLogined)
                        {
                            LoginService.Instance.Login();
                            return;
                        }


                        // Dismissing the new badge records the round id, so later panels for the
                        // same lOnTVId keep the badge hidden.
                        if( bNewIconVisible == true )
                        {
                            bNewIconVisible = false;
                            if(NewIconClickGameID.ContainsKey(CurTVPanelInfo.tInfo.lOnTVId) == false )
                            {
                                NewIconClickGameID.Add(CurTVPanelInfo.tInfo.lOnTVId,1);
                            }
                            
                        }

                        // The reward badge is recorded under the award's lOnTVId, which is the id
                        // the result branch of UpdateTVDataWhenGetNewData looks up.
                        if( bRewardIconVisible == true )
                        {
                            bRewardIconVisible = false;
                            if(RewardIconClickGameID.ContainsKey(CurTVPanelInfo.tAward.lOnTVId) == false)
                            {
                                RewardIconClickGameID.Add(CurTVPanelInfo.tAward.lOnTVId,1);
                            }
                        }
                                                
                        //如果是直送
                        if (CurTVPanelInfo.tInfo.tSettingInfo.iPartic2 == (int)ZENTERIX.EOnTVMaxIndex.ETV_MAX_INDEX_SENTITEM && !bRequestingSubscribe)
                        {
                            lock (reqSubscribeLocker)
                            {
                                bRequestingSubscribe = true;
                            }

                            //订阅状态
                            ReqSubscribeState();

                            // The timer is restarted rather than just started, so the one-second
                            // window counts from this click. bRequestingSubscribe stays true until
                            // the tick clears it.
                            if (reqSubscribeTimer.Enabled)
                            {
                                reqSubscribeTimer.Stop();
                            }
                            reqSubscribeTimer.Start();
                        }

                        // First open after a room reset or logout. The method fetches the fan
                        // level, badge name and iSFFlag first, and the reply clears
                        // bIsFirstOpenTvPanel and calls OpenTvPanel on the UI thread. If that
                        // request is skipped (no room ids or not logged in), nothing opens and the
                        // flag stays true.
                        if (bIsFirstOpenTvPanel == true)
                        {
                            ReqCurUserFansInfo(true);
                            return;
                        }

                        OpenTvPanel();
                    }
                    catch (Exception e) { };
                }));
            }
        }

        /// <summary>
        /// Picks the sub-window from the round state and award mode. In choose mode, BULLETSCREEN
        /// or AUTO opens the barrage window, ITEM the gift window and ACCOMPANY the accompany
        /// window. In play, only BULLETSCREEN reopens the barrage window. In result, the result
        /// window opens. A window is created only when none of that kind is visible, and other
        /// states or modes open nothing.
        /// </summary>
        private void OpenTvPanel()
        {
            try
            {
                if (CurTVPanelInfo.iState == (int)ZENTERIX.EOnTVState.ETV_STATE_CHOOSE_MODE)
                {
                    if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_BULLETSCREEN || CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_AUTO)
                    {
                        if (BarrageWnd == null || !BarrageWnd.IsVisible)
                        {
                            ShowBarrageModelWnd();
                        }
                    }
                    else if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_ITEM)
                    {
                        if (GifgWnd == null || !GifgWnd.IsVisible)
                        {
                            ShowGiftModelWnd();
                        }
                    }
                    else if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_ACCOMPANY)
                    {
                        if (accompnayWnd == null || !accompnayWnd.IsVisible)
                        {
                            ShowAccomanyOrderWnd();
                        }
                    }
                }
                else if (CurTVPanelInfo.iState == (int)EOnTVState.ETV_STATE_PLAY)
                {

                    if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_BULLETSCREEN && (BarrageWnd == null || !BarrageWnd.IsVisible))
                    {
                        ShowBarrageModelWnd();
                    }
                }
                else if (CurTVPanelInfo.iState == (int)EOnTVState.ETV_STATE_RESULT)
                {
                    if (ResultShowWnd == null || !ResultShowWnd.IsVisible)
                    {
                        ShowResultWnd();
                    }

                }
            }
            catch (Exception e) { };
        }
        #endregion


        #region TVTypeChoseCmd
        private DelegateCommand _TVTypeChoseCmd;
        public DelegateCommand TVTypeChoseCmd
        {
            get
            {
                // The clicked index maps to a tier group: 0 gives group 0, 1 to 5 give group 1,
                // and 6 to 8 give group 2. For example, index 7 sets SonTVTypeIndex 7 and
                // FatherTVTypeIndex 2. Values outside 0 to 8 are ignored, a non-numeric string
                // throws and is swallowed, and null converts to 0.
                return _TVTypeChoseCmd ?? (_TVTypeChoseCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        int index = System.Convert.ToInt32(obj);
                        if (index < 0 || index > 8)
                        {
                            return;
                        }

                        try
                        {                            
                            this.SonTVTypeIndex = index;
                            if (this.SonTVTypeIndex > 5)
                            {
                                this.FatherTVTypeIndex = 2;
                            }
                            else if (this.SonTVTypeIndex > 0)
                            {
                                this.FatherTVTypeIndex = 1;
                            }
                            else
                            {
                                this.FatherTVTypeIndex = 0;
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch (Exception e) { };
                }));
            }
        }
        #endregion

        #region GiftTypeChoseCmd
        private DelegateCommand _giftTypeChoseCmd;
        public DelegateCommand GiftTypeChoseCmd
        {
            get
            {
                // Same 0 to 8 range as TVTypeChoseCmd. Convert.ToInt32 turns null into 0, and
                // non-numeric input throws into the catch. No group is derived here.
                return _giftTypeChoseCmd ?? (_giftTypeChoseCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        int index = System.Convert.ToInt32(obj);
                        if (index < 0 || index > 8)
                        {
                            return;
                        }
                        GiftTypeIndex = index;
                    }
                    catch (Exception e) { };
                }));
            }
        }
        #endregion

        #region 打开二级模型
        /// <summary>
        /// Each Show method creates a fresh window on the UI thread, owned by the video window so
        /// it stays above it, and overwrites the field with it. Callers check visibility first to
        /// avoid duplicates.
        /// </summary>
        void ShowBarrageModelWnd()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        BarrageWnd = new BarrageModelWnd();
                        Window owner = GetVideoPlayWindow();

                        BarrageWnd.Owner = owner;
                        BarrageWnd.Show();
                    }
                    catch { }
                });
            }
            catch (Exception) { }
        }

        void ShowGiftModelWnd()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        GifgWnd = new GiftModelWnd();
                        Window owner = GetVideoPlayWindow();
                        GifgWnd.Owner = owner;
                        GifgWnd.Show();
                    }
                    catch { }
                });
            }
            catch (Exception) { }
        }

        void ShowResultWnd()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ResultShowWnd = new ResultWnd();
                        Window owner = GetVideoPlayWindow();
                        ResultShowWnd.Owner = owner;
                        ResultShowWnd.Show();
                    }
                    catch { }

                });
            }
            catch (Exception) { }
        }

        void ShowAccomanyOrderWnd()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // The page-show report is sent each time the accompany window is built,
                        // before it is shown.
                        ReportProxy.WelritoEvent("sys/pageshow/shangdianshi/peiwanroom", "");
                        accompnayWnd = new AccompnayModelWnd();
                        Window owner = GetVideoPlayWindow();
                        accompnayWnd.Owner = owner;
                        accompnayWnd.Show();
                    }
                    catch { }
                });
            }
            catch (Exception) { }
        }
        #endregion
        #endregion

        #region 上电视弹幕模块
        /// <summary>
        /// 前往充值
        /// </summary>
        private void GoRecharge()
        {
            try
            {
                // Reached only when the user confirms the BeanNotEnough dialog in
                // SendBarrageRspDeal.
                DispatcherProxy.ShowToRecharge(Zenterix.MsgBus.UPWork.ShowRecharge.ShowType.kLive, Zenterix.MsgBus.UPWork.ShowRecharge.RechargeType.kCar);
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// 发送弹幕
        /// </summary>
        void SendBarrage()
        {
            // Builds a sendOnTVBarrage request to revenueui. It carries the room ids, the round
            // id, the text, and the selected tier: FatherTVTypeIndex as iTVType and SonTVTypeIndex
            // as iTVColor. lPrice is that tier's price, so FatherTVTypeIndex 1 sends
            // CurTVPriceList[1].iPrice. The reply is handled by SendBarrageRspDeal in the network
            // callback.
            SendOnTVBarrageReq req = new SendOnTVBarrageReq();
            req.tUserId = CenterInfo.Instance.UserId();
            req.lPid = CenterInfo.Instance.lRoomPid;
            req.lTid = CenterInfo.Instance.lRoomTid;
            req.lSid = CenterInfo.Instance.lRoomSid;
            req.lOnTVId = CurTVPanelInfo.tInfo.lOnTVId;

            req.tBarrage = new OnTVBarrage();
            req.tBarrage.lUid = CenterInfo.Instance.UserId().lUid;
            req.tBarrage.sContent = sContent;
            req.tBarrage.iTVType = FatherTVTypeIndex;
            req.tBarrage.iTVColor = SonTVTypeIndex;

            req.lPrice = CurTVPriceList[FatherTVTypeIndex].iPrice;//选中的票价

            TafReq tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "revenueui", "sendOnTVBarrage");
            tafReq.ActOnCall = (pack, id, iCode, objCall) =>
            {
                SendBarrageRspDeal(pack);
            };

            NetImpl.Req(tafReq);
            // The input is cleared as soon as the request is queued, before any reply, so a
            // rejected barrage must be retyped.
            sContent = "";
            Logging.Impl.Info("ZENTERIX.SendOnTVBarrageReq");

        }


        /// <summary>
        /// Maps the reply's iRet to UI feedback. 0 shows a toast for award modes 0 or 1 only. Not
        /// enough gold beans opens the BeanNotEnough dialog. Too many barrages shows a toast.
        /// Banned, too fast and any other code collect text for one TipWnd. A null packet or reply
        /// returns with no feedback.
        /// </summary>
        void SendBarrageRspDeal(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }

                SendOnTVBarrageRsp rsp = WupHelper.PacketToResp<SendOnTVBarrageRsp>(pack);
                if (rsp == null)
                {
                    return;
                }

                // Error branches only record text here, and the single dispatch at the end shows
                // it, so each error produces one tip window.
                bool bIsShowPayErrorTip = false;
                string errorText = "";

                if (rsp.iRet == 0)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (CurTvMode == 0)
                            {
                                string toastText = "弹幕已收到~\r稍后将公布幸运观众！";
                                ToastWnd toast = new ToastWnd();
                                toast.ShowToastWindow(toastText);
                            }
                            else if (CurTvMode == 1)
                            {
                                string toastText = "弹幕已收到~\r稍后将公布幸运观众！";
                                
                                ToastWnd toast = new ToastWnd();
                                toast.ShowToastWindow(toastText);


                            }
                        }
                        catch (Exception)
                        {

                        }
                    });
                }
                else if (rsp.iRet == (int)TVErrorCode.ETSCore_NotEnoughGoldBean)
                {

                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            BeanNotEnough wnd = new BeanNotEnough();
                            wnd.Owner = GetVideoPlayWindow();

                            // ShowDialog blocks this queued action until the user answers. Only a
                            // true result leads to recharge; false or null do nothing.
                            var result = wnd.ShowDialog();

                            if (result.HasValue && result.Value)
                            {
                                if (result == true)
                                {
                                    GoRecharge();
                                };
                            }
                        }
                        catch
                        {

                        }

                    });
                }
                else if (rsp.iRet == (int)TVErrorCode.ETSCore_BarrageTotalNumTooMuch)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            string tips = "最多发10条弹幕~";
                            ToastWnd toast = new ToastWnd();
                            toast.ShowToastWindow(tips);
                        }
                        catch
                        {

                        }

                    });
                }
                else if (rsp.iRet == (int)TVErrorCode.ETSCore_UserBanned)
                {
                    bIsShowPayErrorTip = true;
                    errorText = "您已被禁言，无法发送电视弹幕";
                }
                else if (rsp.iRet == (int)TVErrorCode.ETSCore_SendTooFast)
                {
                    bIsShowPayErrorTip = true;
                    errorText = "您发送频率太快，请稍后发送！";
                }
                else
                {
                    bIsShowPayErrorTip = true;
                    errorText = "购票出现未知错误，请联系客服人员！";
                }

                if (bIsShowPayErrorTip)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            TipWnd alert = new TipWnd();
                            alert.ShowWnd(errorText);
                        }
                        catch
                        {

                        }

                    });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shared gate for barrage, gift and subscribe-and-send, checked in order. The user must be
        /// logged in (else a login prompt), the round must still be in choose mode (else a tip),
        /// the room ids must be known (else false with no message), and the user must not be the
        /// room's anchor (else a tip). It returns true only when every check passes.
        /// </summary>
        bool CheckLoginState()
        {
            if (!CenterInfo.Instance.UserInfo.bLogined)
            {
                LoginService.Instance.Login();
                return false;
            }

            if (CurTVPanelInfo.iState != (int)EOnTVState.ETV_STATE_CHOOSE_MODE)
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        TipWnd alert = new TipWnd();
                        alert.ShowWnd("已经开始了，下次再来吧");
                    }
                    catch
                    {

                    }
                });
                return false;
            }

            if (CenterInfo.Instance.lRoomPid == 0 || CenterInfo.Instance.lRoomTid == 0)
            {
                return false;
            }
            if (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserId().lUid)
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        TipWnd alert = new TipWnd();
                        alert.ShowWnd("哦，你是主播耶！不能参与哦！");
                    }
                    catch
                    {

                    }
                });
                return false;
            }

            return true;
        }
        #endregion

        #region 订阅并且送礼模块
        #region SubscribeAndGiftSendCmd
        private DelegateCommand _subscribeAndGiftSendCmd;
        public DelegateCommand SubscribeAndGiftSendCmd
        {
            get
            {
                // Works only in direct-send rounds. The first time, a modal confirm owned by
                // GifgWnd is shown. Confirming sets bSubscribeAndGiftSendClicked, which is saved
                // on exit, and subscribes with bIsGiftSend true, whose success then runs
                // GiftSendCmd. Once the flag is set, clicks subscribe straight away. The click
                // report fires as soon as the checks pass, before the user answers the dialog.
                return _subscribeAndGiftSendCmd ?? (_subscribeAndGiftSendCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (!CheckLoginState())
                        {
                            return;
                        }

                        //如果是直送
                        if (CurTVPanelInfo.tInfo.tSettingInfo.iPartic2 != (int)ZENTERIX.EOnTVMaxIndex.ETV_MAX_INDEX_SENTITEM)
                        {
                            return;
                        }

                        if (bSubscribeAndGiftSendClicked == false)
                        {
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    SubscribeAndGiftSendWnd subScribeAndGiftSend = new SubscribeAndGiftSendWnd();
                                    // If GifgWnd is null, the dialog opens without an owner.
                                    Window owner = GifgWnd;
                                    subScribeAndGiftSend.Owner = owner;
                                    var result = subScribeAndGiftSend.ShowDialog();
                                    if (result.HasValue && result.Value)
                                    {
                                        if (result == true)
                                        {
                                            bSubscribeAndGiftSendClicked = true;
                                            ReqSubscribe(true);
                                        }
                                    }
                                }
                                catch { };
                            });
                        }
                        else
                        {
                            ReqSubscribe(true);
                        }


                        ReportProxy.WelritoEvent("Click/live/uptv/giftfollow", "");

                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Error(e.Message);
                    }

                }));
            }
        }

        /// <summary>
        /// 显示开通超级粉丝页面
        /// </summary>
        public void ShowSuperFanWindow()
        {
            // Posts the same open-super-fans message that GiftSendCmd and ShowPayRespBox post in
            // their own paths.
            try
            {
                ShowOpenSuperFansWnd mShowOpenSuperFanWnd = new ShowOpenSuperFansWnd();
                UIDispatcher.Instance.PostMessage(mShowOpenSuperFanWnd);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows a non-blocking message box with only the confirm button, since the cancel button
        /// is hidden.
        /// </summary>
        private void ShowTipBox(string text)
        {
            try
            {
                MessageBoxOption option = new MessageBoxOption();
                option.MsgText = text;
                option.CancelVisible = false;
                BelvaTra.MsgBox.Impl.ShowAsync(option);
            }
            catch (Exception)
            {

            }
        }
        #endregion


        #region GiftSendCmd
        private DelegateCommand _giftSendCmd;
        /// <summary>
        /// 送礼
        /// </summary>
        public DelegateCommand GiftSendCmd
        {
            get
            {
                // Sends the selected gift package in a direct-send round. A LAOBILING round with
                // no fan level opens ToBeFansWnd, and confirming it sends the to-be-fans gift
                // instead. A SUPERFANS round with iSFFlag at or below 0 posts the open-super-fans
                // message. Otherwise the first vPack entry whose iTVColor equals GiftTypeIndex is
                // sent with operate flag 1. For example, GiftTypeIndex 2 matching {iTVColor 2,
                // iItemId 20, iItemNum 10} sends 10 of item 20.
                return _giftSendCmd ?? (_giftSendCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (!CheckLoginState())
                        {
                            return;
                        }


                        //标签达人礼物直送
                        if (CurTVPanelInfo.tInfo.tSettingInfo.iPartic2 == (int)EOnTVMaxIndex.ETV_MAX_INDEX_LAOBILING && iBadgeLevel <= 0)
                        {
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    // The dialog is queued on the UI thread, and the command
                                    // returns at once without waiting for the user's answer.
                                    BFansModel1Visible = false;
                                    ToBeFansWnd fansWnd = new ToBeFansWnd();
                                    fansWnd.Owner = GetVideoPlayWindow();


                                    var result = fansWnd.ShowDialog();
                                    if (result.HasValue && result.Value)
                                    {
                                        if (result == true)
                                        {
                                            ToBeFansClick();
                                        }
                                    }
                                }
                                catch (Exception e) { };

                            });

                            return;
                        }
                        //只有超级粉丝可以直送
                        else if (CurTVPanelInfo.tInfo.tSettingInfo.iPartic2 == (int)EOnTVMaxIndex.ETV_MAX_INDEX_SUPERFANS && iSFFlag <= 0)
                        {
                            try
                            {
                                ShowOpenSuperFansWnd mShowOpenSuperFanWnd = new ShowOpenSuperFansWnd();
                                UIDispatcher.Instance.PostMessage(mShowOpenSuperFanWnd);
                            }
                            catch
                            {

                            }
                            return;
                        }

                        // Zero in either variable after the loop means no package matched
                        // GiftTypeIndex.
                        int iCurItemNum = 0;
                        int iCurItemId = 0;
                        for (int i = 0; i < CurTVPanelInfo.tInfo.tSettingInfo.vPack.Count; i++)
                        {
                            if (CurTVPanelInfo.tInfo.tSettingInfo.vPack[i].iTVColor == GiftTypeIndex)
                            {
                                iCurItemNum = CurTVPanelInfo.tInfo.tSettingInfo.vPack[i].iItemNum;//套餐值
                                iCurItemId = CurTVPanelInfo.tInfo.tSettingInfo.vPack[i].iItemId;
                                break;
                            }
                        }

                        // A missing match, or a package with a zero id or count, shows a tip and
                        // sends nothing.
                        if (iCurItemId == 0 || iCurItemNum == 0)
                        {                         
                            TipWnd rspTip = new TipWnd();
                            rspTip.ShowWnd("送礼失败，请正确选择礼物套餐");
                            return;
                        }


                        //有礼物套餐就送
                        GiftSendOperation(iCurItemNum, iCurItemId, 1);
                    }
                    catch (Exception) { };
                }));
            }
        }

        /// <summary>
        /// Last checks before a paid send. A non-positive count or id returns with no message. A
        /// logged-out user gets the login prompt. With no anchor (lRoomPid 0) or when sending to
        /// oneself, a message box explains why. oprateIndex is passed on to SendGiftHelper; the
        /// callback unboxes objInfo as this flag, and ShowPayRespBox uses it to choose the success
        /// toast. GiftSendCmd passes 1 and ToBeFansClick passes 2.
        /// </summary>
        void GiftSendOperation(int giftNum,int giftId,int oprateIndex)
        {
            try
            {
                if (giftNum <= 0 || giftId <= 0)
                {
                    return;
                }

                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login();
                    return;
                }
                if (CenterInfo.Instance.lRoomPid == 0)
                {
                    ShowTipBox("当前没有主播在直播间，不能赠送道具！");
                    return;
                }

                if (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserInfo.lCurUid)//lCurUid 主播给别人送，lCurUid表示为自己，不能给自己送礼物
                {
                    ShowTipBox("对不起，你处于首麦状态，不能给自己送礼物！");
                    return;
                }

                SendGiftHelper.ReqSendGiftEx(CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomTid, CenterInfo.Instance.lRoomSid, giftId, giftNum, itemGoldBean,
                    itemPicUrl, bIsJiaoYouModel, CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomId, oprateIndex, _onPayRspCallBack);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// objInfo is unboxed to int and used as the operate flag given to GiftSendOperation; the
        /// other pay results pass straight to ShowPayRespBox.
        /// </summary>
        private void _onPayRspCallBack(int iPayCode, string sMsg, int iItemType, int iItemCount, int iItemGoldBean, string itemGiftPicUrl, object objInfo)
        {
            int iOperateFlag = (int)objInfo;
            ShowPayRespBox(iPayCode, iOperateFlag, sMsg, iItemType, iItemCount, itemGiftPicUrl);
        }

        /// <summary>
        /// Runs entirely on the UI thread. On success, item type 4 also posts UpdateTigerFood with
        /// changeCount 0. Flag 1 then shows the barrage-received toast, and any other flag shows
        /// the gift-success toast. RET_BOSS_NEED_OPEN_BADGE posts the open-super-fans message. Any
        /// other code shows the server's message when it is non-empty, or SendGiftHelper's text for
        /// the code.
        /// </summary>
        private void ShowPayRespBox(int code, int oprateFlag, string rspText, int itemType, int itemCount, string itemGiftPicUrl)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (code == (int)PayRet.RET_SUCCESS)
                        {

                            //防止虎票数量没有变更
                            if (itemType == 4)
                            {
                                Zenterix.MsgBus.UPBusiness.UpdateTigerFood mUpdateTigerFood = new Zenterix.MsgBus.UPBusiness.UpdateTigerFood();

                                mUpdateTigerFood.changeCount = 0;
                                UIDispatcher.Instance.PostMessage(mUpdateTigerFood);
                            }

                            if (oprateFlag == 1)
                            {
                                string toastText = "弹幕已收到~\r稍后将会选出幸运观众！";
                                ToastWnd toast = new ToastWnd();
                                toast.ShowToastWindow(toastText);
                            }
                            else
                            {
                                string toastText = "送礼成功";
                                ToastWnd toast = new ToastWnd();
                                toast.ShowToastWindow(toastText);
                            }
                        }
                        else if (code == (int)PayRet.RET_BOSS_NEED_OPEN_BADGE)//需要开通超级粉丝
                        {
                            ShowOpenSuperFansWnd mShowOpenSuperFanWnd = new ShowOpenSuperFansWnd();
                            UIDispatcher.Instance.PostMessage(mShowOpenSuperFanWnd);
                        }
                        else
                        {
                            string toastText = SendGiftHelper.GetPropRetCode(code);
                            if (!string.IsNullOrEmpty(rspText))
                            {
                                toastText = rspText;
                            }
                            TipWnd toast = new TipWnd();
                            toast.ShowWnd(toastText);
                        }
                    }
                    catch (Exception)
                    {

                    }
                });
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 获取当前直播间背景视频播放窗口
        /// </summary>
        /// <returns>Window</returns>
        public Window GetVideoPlayWindow()
        {
            // Prefers CenterInfo's toolWindow as owner for the sub-windows. If it is null or
            // reading it throws, the application's main window is returned.
            try
            {
                Window wnd = CenterInfo.Instance.toolWindow;
                if (wnd != null)
                {
                    return wnd;
                }
            }
            catch (Exception)
            {

            }
            return Application.Current.MainWindow;
        }
        #endregion

        #region 标签达人
        /// <summary>
        /// Item count from getBadgeItem, used as the to-be-fans gift amount. It is zero after
        /// CleanState until the reply arrives, and zero makes GiftSendOperation return without
        /// sending.
        /// </summary>
        public int IToBeFansGiftNum
        {
            get
            {
                return _iToBeFansGiftNum;
            }
            set
            {
                Set("IToBeFansGiftNum", ref _iToBeFansGiftNum, value);
            }
        }

        /// <summary>
        /// Item type from getBadgeItem, used as the to-be-fans gift id. Zero also blocks
        /// GiftSendOperation.
        /// </summary>
        public int IToBeFansGiftId
        {
            get
            {
                return _iToBeFansGiftId;
            }
            set
            {
                Set("IToBeFansGiftId", ref _iToBeFansGiftId, value);
            }
        }

        /// <summary>
        /// Cleared just before ToBeFansWnd opens in GiftSendCmd.
        /// </summary>
        public bool BFansModel1Visible
        {
            get
            {
                return _bFansModel1Visible;
            }
            set
            {
                Set("BFansModel1Visible", ref _bFansModel1Visible, value);
            }
        }

        /// <summary>
        /// 获取礼物条件
        /// </summary>
        private void ReqToBeFansCondition()
        {
            // Asks liveui getBadgeItem for this anchor and stores the reply's item count and type
            // on the UI thread. It is called on each live room load and on every choose-mode
            // panel, and skipped while the room ids are unknown. A null packet or reply leaves the
            // previous values in place.
            try
            {
                if (CenterInfo.Instance.lRoomPid == 0 || CenterInfo.Instance.lRoomTid == 0)
                {
                    return;
                }

                BadgeItemReq req = new BadgeItemReq();
                req.tUserId = CenterInfo.Instance.UserId();
                req.lPid = CenterInfo.Instance.lRoomPid;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getBadgeItem");
                tafReq.ActOnCall = (pack, id, iCode, objCall) =>
                {
                    if (pack == null)
                    {
                        return;
                    }
                    BadgeItemRsp rsp = WupHelper.PacketToResp<BadgeItemRsp>(pack);
                    if (rsp == null)
                    {
                        return;
                    }

                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            IToBeFansGiftNum = rsp.iItemCount;
                            IToBeFansGiftId = rsp.iItemType;
                        }
                        catch
                        {

                        }

                    });

                };

                NetImpl.Req(tafReq);
                string data = string.Format("BadgeItemReq lPid={0}", req.lPid);
                Logging.Impl.Info(data);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }



        /// <summary>
        /// Checks IsLogin, IsLiving and sending to oneself, in that order, and shows the first
        /// failing reason in a tip. Otherwise it sends IToBeFansGiftNum of IToBeFansGiftId with
        /// operate flag 2. Its own self-check compares against UserId().lUid, and GiftSendOperation
        /// then checks again against UserInfo.lCurUid.
        /// </summary>
        public void ToBeFansClick()
        {
            try
            {
                bool bIsShowPayErrorTip = true;
                string errorText = "";

                if (!IsLogin)
                {
                    errorText = "请先登录后再操作！！";
                }
                else if (!IsLiving)
                {
                    errorText = "当前没有主播在直播间，不能赠送道具！";
                }
                else if (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserId().lUid)
                {
                    errorText = "对不起，你处于首麦状态，不能给自己送礼物！！";
                }
                else
                {
                    bIsShowPayErrorTip = false;
                    GiftSendOperation(IToBeFansGiftNum, IToBeFansGiftId, 2);
                }

                if (bIsShowPayErrorTip)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            TipWnd alert = new TipWnd();
                            alert.ShowWnd(errorText);
                        }
                        catch
                        {

                        }

                    });
                }
            }
            catch (Exception)
            {

            }
        }




        #endregion


        #region 手游H5活动

        /// <summary>
        /// Posts a ShowActivityButtons message of type kActivityTVView with the given visibility.
        /// Callers pair it with every change of bTVCtrlVisible, and error paths send false.
        /// </summary>
        private void NotifyShowActivityButtons(bool bVisible)
        {
            try
            {
                ShowActivityButtons showActvityButtons = new ShowActivityButtons();

                showActvityButtons.activityButtonType = ActivityButtonType.kActivityTVView;
                showActvityButtons.activityData.bShow = bVisible;
                UIDispatcher.Instance.PostMessage(showActvityButtons);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 本地数据
        /// <summary>
        /// 读取配置信息
        /// </summary>
        private void ReadSubscribeAndGiftSend()
        {
            // If loading fails, the flag keeps its false start value, so the confirmation dialog
            // appears on the next subscribe-and-send click.
            try
            {
                LocalSubscribeAndGiftSend data = new LocalSubscribeAndGiftSend();
                if (!data.Load())
                {
                    Logging.Impl.Error("Read VideoPlayerSetting Error!");
                    return;
                }
                bSubscribeAndGiftSendClicked = data.SubscribeAndGiftSend;
            }
            catch (Exception)
            {

            }
        }

        private void SaveSubscribeAndGiftSend()
        {
            // Writes only the one confirmation flag. A failed save is logged and the in-memory
            // value stays as it is.
            try
            {
                LocalSubscribeAndGiftSend data = new LocalSubscribeAndGiftSend();
                data.SubscribeAndGiftSend = bSubscribeAndGiftSendClicked;
                if (!data.Save())
                {
                    Logging.Impl.Error("SaveSubscribeAndGiftSend!");
                    return;
                }
            }
            catch (Exception)
            {

            }
        }


        #endregion

        #region 需要调用的命令

        /// <summary>
        /// Runs on every room load through DoStart. It clears the anchor id and the to-be-fans
        /// gift, queues closing of all open sub-windows, and stops the award countdown if it is
        /// running. It then resets round data through ResetDataWhileLiveInfoNotice, which zeroes
        /// the countdown values again whether or not the timer was running.
        /// </summary>
        void CleanState()
        {
            try
            {
                lPid = 0;
                IToBeFansGiftNum = 0;
                IToBeFansGiftId = 0;

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (BarrageWnd != null && BarrageWnd.IsVisible)
                        {
                            BarrageWnd.Close();
                        }

                        if (GifgWnd != null && GifgWnd.IsVisible)
                        {
                            GifgWnd.Close();
                        }

                        if (ResultShowWnd != null && ResultShowWnd.IsVisible)
                        {
                            ResultShowWnd.Close();
                        }

                        if (accompnayWnd != null && accompnayWnd.IsVisible)
                        {
                            accompnayWnd.Close();
                        }
                    }
                    catch
                    {

                    }

                });

                if (_awardLeftTimer.Enabled)
                {
                    _awardLeftTimer.Stop();
                    ShowTime = 0;
                    TotalShowTime = 0;
                    GetRepackTickCount = 0;
                }

                ResetDataWhileLiveInfoNotice();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Returns all round data to the "no round" defaults. CleanState and HandleTVEndNotice use
        /// it. Setting iTVParticipateMode to 0 also hides the fans logo and sets bNoSFMode true.
        /// Setting bIsFirstOpenTvPanel makes the next icon click refetch the user's fan info. The
        /// badge name, panel and price list are replaced on the UI thread, and the scalar values on
        /// the caller's thread.
        /// </summary>
        void ResetDataWhileLiveInfoNotice()
        {
            try
            {
                CurTvMode = -1;
                ShowTime = 0;
                TotalShowTime = 0;
                GetRepackTickCount = 0;
                CurBarrageCount = 0;
                iBadgeLevel = 0;
                iSFFlag = 0;
                bIsFirstOpenTvPanel = true;
                SonTVTypeIndex = 0;
                FatherTVTypeIndex = 0;
                GiftTypeIndex = 0;
                IsOpenFansBadge = false;
                iTVParticipateMode = 0;

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        sBadgeName = "";
                        CurTVPanelInfo = new OnTVPanel();
                        CurTVPriceList = new List<TVPrice>();
                    }
                    catch
                    {

                    }
                });


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// GetRepackTickCount is the GetTickCount64 reading, in milliseconds, when the countdown
        /// started. TotalShowTime is the seconds left at that moment. Both are zeroed on reset.
        /// </summary>
        ulong GetRepackTickCount;
        int _showTime;
        int TotalShowTime;

        #region interOp
        /// <summary>
        /// Native interop for GetTickCount64, which returns milliseconds since system start as a
        /// 64-bit value and so gives the countdown a clock that does not depend on timer ticks.
        /// </summary>
        private static class Win32
        {
            [DllImport("Kernel32.dll")]
            public static extern ulong GetTickCount64();

        }
        #endregion

        /// <summary>
        /// Remaining seconds equal TotalShowTime minus the whole seconds since GetRepackTickCount.
        /// For example, iLeftTime 61 gives TotalShowTime 60; 12.7 s later the step is 12 and
        /// ShowTime becomes 48. When it reaches 0, the round is marked finished, the new badge
        /// hides, the reward badge shows and the timer stops. The first branch finishes at once
        /// when the countdown started at 0 or below.
        /// </summary>
        private void _awardLeftTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (ShowTime < 1)
                {
                    ShowTime = 0;
                    IsFinish = true;
                    bNewIconVisible = false;

                    bRewardIconVisible = true;

                    _awardLeftTimer.Stop();
                }
                else
                {
                    ulong TickCountNow = Win32.GetTickCount64();
                    ulong TickCountStep = (TickCountNow - GetRepackTickCount) / 1000;

                    ShowTime = TotalShowTime - (int)TickCountStep;
                    if (ShowTime <= 0)
                    {
                        ShowTime = 0;
                        IsFinish = true;
                        bNewIconVisible = false;

                        bRewardIconVisible = true;

                        _awardLeftTimer.Stop();
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        void InitializeData()
        {
            try
            {
                // LoadTvView is handled asynchronously. The room counts as living only when
                // objLivingInfo is a GetLivingInfoRsp with a non-zero bIsLiving. A living room
                // stops the hide timer and starts through DoStart(object). A room that is not
                // living, or a leave message, starts through DoStart(false), whose hide timer then
                // fires one second later.
                UIDispatcher.Instance.RegisterAsync(typeof(LoadTvView).ToString(), (obj) =>
                {
                    try
                    {

                        LoadTvView mLoadTvView = obj as LoadTvView;
                        if (mLoadTvView != null)
                        {
                            if (mLoadTvView.bEnter == true)
                            {
                                try
                                {
                                    ZENTERIX.GetLivingInfoRsp tRsp = mLoadTvView.objLivingInfo as ZENTERIX.GetLivingInfoRsp;
                                    if (tRsp != null && tRsp.bIsLiving != 0)
                                    {
                                        _stopVideoTimer.Stop();
                                        IsLiving = true;
                                        DoStart(mLoadTvView.objLivingInfo);
                                    }
                                    else
                                    {
                                        IsLiving = false;
                                        DoStart(false);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                IsLiving = false;
                                DoStart(false);
                            }
                        }

                    }
                    catch
                    {
                    }

                });


                // An activity work message closes every open sub-window and changes no round data.
                UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPWork.ActivityWork).ToString(), (obj) =>
                {
                    try
                    {
                        if (BarrageWnd != null && BarrageWnd.IsVisible)
                        {
                            BarrageWnd.Close();
                        }

                        if (GifgWnd != null && GifgWnd.IsVisible)
                        {
                            GifgWnd.Close();
                        }

                        if (ResultShowWnd != null && ResultShowWnd.IsVisible)
                        {
                            ResultShowWnd.Close();
                        }

                        if (accompnayWnd != null && accompnayWnd.IsVisible)
                        {
                            accompnayWnd.Close();
                        }

                    }
                    catch
                    {

                    }

                });


                // Runs only at construction, so the dismissed-badge ids are empty when the process
                // starts and then persist across rooms.
                if(NewIconClickGameID != null)
                {
                    NewIconClickGameID.Clear();
                }

                if (RewardIconClickGameID != null)
                {
                    RewardIconClickGameID.Clear();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets bIsJiaoYouModel when the notice's iSourceType equals 10, and starts as living. That
        /// flag is passed to every gift send. Any other object type does nothing at all, not even a
        /// state reset.
        /// </summary>
        public void DoStart(object objLivingInfo)
        {
            ZENTERIX.GetLivingInfoRsp tRsp = objLivingInfo as ZENTERIX.GetLivingInfoRsp;
            if (tRsp != null)
            {
                bIsJiaoYouModel = tRsp.tNotice.iSourceType == 10;
                DoStart(true);
            }
        }

        /// <summary>
        /// Restarts the one-shot hide timer, clears all round state, and records whether the room
        /// is living. A living room captures the anchor id, resets the speak limiter, and fires the
        /// panel, fans-list and to-be-fans requests; their replies can arrive in any order. A room
        /// that is not living resets the limiter and hides the TV entry at once.
        /// </summary>
        internal void DoStart(bool bLiving)
        {
            try
            {
                _stopVideoTimer.Stop();
                _stopVideoTimer.Start();

                CleanState();
                IsLiving = bLiving;
                if (bLiving)
                {
                    lPid = CenterInfo.Instance.lRoomPid;
                    RefreshSpeakInfo();
                    ReqTVPanelDataAsync();
                    ReqFansScoreUpList();
                    ReqToBeFansCondition();
                }
                else
                {
                    RefreshSpeakInfo();
                    NotifyShowActivityButtons(false);
                }
            }
            catch
            {
            }
        }


        #endregion

        /// <summary>
        /// Clears the barrage rate limiter. It is called on room load, on login and when the ban
        /// period ends. The timers are not stopped here, because each stops itself.
        /// </summary>
        void RefreshSpeakInfo()
        {
            try
            {
                bCanSpeak = true;
                CurSpeakTimes = 0;
                CurBanTime = 0;
                CurTimeAfterLastSpeak = 0;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns false while banned. Otherwise it counts the send and returns true. A gap of 10 s
        /// or more restarts the count at 1, and a shorter gap increments it. For sends at 0, 2, 4,
        /// 6 and 8 s the count goes 1 to 5, so the fifth still goes out but starts the ban, and the
        /// sixth is refused. Every accepted send resets the gap counter and starts its timer.
        /// </summary>
        bool IfCanSpeakOfFrequently()
        {
            try
            {
                if (bCanSpeak == true)
                {
                    if (CurTimeAfterLastSpeak >= TWO_TIMES_SPEAK)
                    {
                        CurSpeakTimes = 1;
                    }
                    else
                    {
                        CurSpeakTimes++;

                        if (CurSpeakTimes >= MAX_SPEAK_TIMES)
                        {
                            bCanSpeak = false;
                            CurBanTime = 0;
                            if (BanTimeTimer != null)
                            {
                                BanTimeTimer.Start();
                            }
                        }
                    }

                    CurTimeAfterLastSpeak = 0;

                    if (AfterLastSpeakTimer != null)
                    {
                        AfterLastSpeakTimer.Start();
                    }

                    return true;
                }

            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Adds 0.1 s per 100 ms tick. Once past 21 s, after about 211 ticks, it clears the limiter
        /// and stops itself, so sending is allowed again.
        /// </summary>
        private void BanTimeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                CurBanTime += 0.1f;
                if (CurBanTime > BAN_SPEAK_TIME)
                {
                    RefreshSpeakInfo();
                    BanTimeTimer.Stop();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Stops just past 10 s. The counter then stays above TWO_TIMES_SPEAK, so the next send
        /// starts a fresh burst at 1.
        /// </summary>
        private void AfterLastSpeakTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                CurTimeAfterLastSpeak += 0.1f;
                if (CurTimeAfterLastSpeak > TWO_TIMES_SPEAK)
                {
                    AfterLastSpeakTimer.Stop();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Ends the one-second window started by TVIconClickCmd; the next icon click may request
        /// the subscribe state again.
        /// </summary>
        private void ReqSubscribeTimer_Tick(object sender, ElapsedEventArgs e)
        {
            reqSubscribeTimer.Stop();

            lock (reqSubscribeLocker)
            {
                bRequestingSubscribe = false;
            }
        }
        #region 弹幕
        #region BarrageSendCmd
        private DelegateCommand _barrageSendCmd;
        /// <summary>
        /// 发送弹幕
        /// </summary>
        public DelegateCommand BarrageSendCmd
        {
            get
            {
                // Checks run in order, and the first failure returns. First comes CheckLoginState.
                // Next, FANS mode requires a fan level at the tier's iFreeFansLevel unless iSFFlag
                // is above 0, else FansTipWnd opens. Then SUPERFANS mode requires iSFFlag to reach
                // the tier's iFreeSFansLevel, else SuperFansTipWnd opens. After that come the
                // empty-text check and the rate limiter, and only then SendBarrage.
                return _barrageSendCmd ?? (_barrageSendCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (!CheckLoginState())
                        {
                            return;
                        }

                        if (iTVParticipateMode == (int)EOnTVMaxIndex.ETV_MAX_INDEX_FANS && iBadgeLevel < CurTVPriceList[FatherTVTypeIndex].iFreeFansLevel && iSFFlag <= 0)
                        {
                            FansTipWnd FansWnd = new FansTipWnd(CenterInfo.Instance.lRoomPid, CurTVPriceList[FatherTVTypeIndex].iFreeFansLevel, sBadgeName);
                            FansWnd.ShowWnd();
                            return;
                        }
                        //只有超级粉丝可以发弹幕
                        else if (iTVParticipateMode == (int)EOnTVMaxIndex.ETV_MAX_INDEX_SUPERFANS && (iSFFlag < CurTVPriceList[FatherTVTypeIndex].iFreeSFansLevel))
                        {
                            // When the tier requires ESuperFans, the window gets
                            // EncryptionSuperFans as its level and bMaybeLaoBi true; any other
                            // tier passes its own level and false.
                            bool bMaybeLaoBi = (CurTVPriceList[FatherTVTypeIndex].iFreeSFansLevel == (int)ESuperFansFlag.ESuperFans) ? true : false;
                            int iSuperLevel = (bMaybeLaoBi == true) ? (int)ESuperFansFlag.EncryptionSuperFans : CurTVPriceList[FatherTVTypeIndex].iFreeSFansLevel;
                            SuperFansTipWnd SFWnd = new SuperFansTipWnd(CenterInfo.Instance.lRoomPid, iSuperLevel, sBadgeName, bMaybeLaoBi);
                            SFWnd.ShowWnd();
                            return;
                        }


                        if (sContent == null)
                        {
                            sContent = "";
                        }

                        // Only ordinary spaces are removed before the length test, so text made
                        // only of tabs or line breaks is not rejected here.
                        if (sContent.Replace(" ", "").Length == 0)
                        {
                            TipWnd alert = new TipWnd();
                            alert.ShowWnd("不能发送空消息！");
                            return;
                        }

                        if (IfCanSpeakOfFrequently() == false)
                        {
                            // Seconds to wait are computed as BAN_SPEAK_TIME - CurBanTime + 1,
                            // truncated. For example, CurBanTime 5.3 gives (int)16.7, which is 16.
                            // The limiter also returns false when one of its own calls throws, and
                            // this toast shows then too.
                            int left = (int)(BAN_SPEAK_TIME - CurBanTime + 1);
                            string tipText = "说得太快啦，休息" + left.ToString() + "秒吧~";

                            ToastWnd toast = new ToastWnd();
                            toast.ShowToastWindow(tipText);
                            return;
                        }

                        SendBarrage();
                    }
                    catch (Exception) { };
                }));
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 初始化网络请求与回调
        /// </summary>
        void InitializeAction()
        {
            // The signal handlers are registered on a pool thread, and this catch covers only the
            // scheduling of that task. Three panel signals share OnTVPanelNotice. Each
            // registration passes a lambda that reads IsLiving when a notice arrives. The
            // ActUpdateSubscribe handler requeries the subscribe state on any subscribe change,
            // including the one ReqSubscribe raises after its own success.
            try
            {
                //注册网络回调
                Task.Run(() =>
                {
                    //新的电视开始通知
                    NetImpl.RegisterSignal(ESignal.kSecPackOnTVPanelNotice, OnTVPanelNotice, () => { return IsLiving; });

                    //投票改动
                    NetImpl.RegisterSignal(ESignal.kSecPackOnTVPanelChangeNotice, OnTVPanelNotice, () => { return IsLiving; });

                    NetImpl.RegisterSignal(ESignal.kSecPackOnTVPlayNotice, OnTVPanelNotice, () => { return IsLiving; });

                    NetImpl.RegisterSignal(ESignal.kSecPackOnTVEndNotice, OnTVEndNotice, () => { return IsLiving; });

                    //当前电视数据通知
                    NetImpl.RegisterSignal(ESignal.kSecPackOnTVDataNotice, OnTVDataNotice, () => { return IsLiving; });

                    //粉丝徽章变化
                    NetImpl.RegisterSignal(ESignal.kSecPackFansBadgeScoreChangedNotice, OnFansBadgeScoreChangedNotice, () => { return IsLiving; });
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }

            CenterInfo.Instance.ActUpdateSubscribe += (pid, bSubscribed) =>
            {
                try
                {
                    ReqSubscribeState();
                }
                catch
                {

                }

            };

        }

        

        void InitializeLoginProxy()
        {
            // Subscribes to login changes and copies the current login flag. A logged-out start
            // also clears the subscribed flag.
            try
            {
                LoginService.Instance.LoginStateChanged += OnLoginStateChange;
                IsLogin = CenterInfo.Instance.UserInfo.bLogined;
                if (!IsLogin)
                {
                    bIsSubscribe = false;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Info(e.Message);
            }
        }
        /// <summary>
        /// Skipped when the user is the room's anchor. Otherwise the Jce bytes are decoded into an
        /// OnTVPanel and applied through the same path as the pulled panel, for new, changed and
        /// play notices alike.
        /// </summary>
        private void OnTVPanelNotice(List<byte> bytes)
        {
            try
            {
                if (IsAnchor())
                {
                    return;
                }

                JceInputStream _stream = new JceInputStream(bytes.ToArray());
                OnTVPanel tNotice = new OnTVPanel();
                tNotice.ReadFrom(_stream);
                UpdateTVDataWhenGetNewData(tNotice);
            }
            catch (Exception ee)
            {
                Logging.Impl.Info(ee.Message.ToString());
            }
        }

        /// <summary>
        /// Skipped for the anchor. The decoded end notice is applied by HandleTVEndNotice, which
        /// acts only if it matches the current round.
        /// </summary>
        private void OnTVEndNotice(List<byte> bytes)
        {
            try
            {
                if (IsAnchor())
                {
                    return;
                }

                JceInputStream _stream = new JceInputStream(bytes.ToArray());
                OnTVEndNotice tNotice = new OnTVEndNotice();
                tNotice.ReadFrom(_stream);
                HandleTVEndNotice(tNotice);
            }
            catch (Exception ee)
            {
                Logging.Impl.Info(ee.Message.ToString());
            }
        }

        /// <summary>
        /// Updates only the data part of the current panel, on the UI thread. It is ignored while
        /// no panel settings are loaded. Award mode 0 also refreshes the barrage count. The state,
        /// badges and sub-windows are left unchanged.
        /// </summary>
        private void OnTVDataNotice(List<byte> bytes)
        {
            try
            {
                if (IsAnchor())
                {
                    return;
                }

                JceInputStream _stream = new JceInputStream(bytes.ToArray());
                OnTVData newData = new OnTVData();
                newData.ReadFrom(_stream);
                if (newData != null)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (CurTVPanelInfo.tInfo == null || CurTVPanelInfo.tInfo.tSettingInfo == null)
                            {
                                return;
                            }

                            CurTVPanelInfo.tInfo.tData = newData;

                            if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == 0)
                            {
                                CurBarrageCount = CurTVPanelInfo.tInfo.tData.iBarrageNum;
                            }                         
                        }
                        catch
                        {

                        }

                    });
                }



            }
            catch (Exception ee)
            {
                Logging.Impl.Info(ee.Message.ToString());
            }
        }

        /// <summary>
        /// Skipped for the anchor. The decoded badge change is applied by
        /// HandleFansBadgeScoreChangedNotice, which keeps only changes for this room's anchor.
        /// </summary>
        private void OnFansBadgeScoreChangedNotice(List<byte> bytes)
        {
            try
            {
                if (IsAnchor())
                {
                    return;
                }

                JceInputStream _stream = new JceInputStream(bytes.ToArray());
                BadgeScoreChanged ChangeInfo = new BadgeScoreChanged();
                ChangeInfo.ReadFrom(_stream);

                HandleFansBadgeScoreChangedNotice(ChangeInfo);

                Logging.Impl.Info("kSecPackFansBadgeScoreChangedNotice Is Arrived In TVViewModel");
            }
            catch (Exception ee)
            {
                Logging.Impl.Info(ee.Message.ToString());
            }
        }

        /// <summary>
        /// On login, queued on the UI thread: requery the subscription, set IsLogin, refetch fan
        /// info without opening the panel while the TV entry is visible, and reset the speak
        /// limiter. On logout: clear subscription and fan data, and force the next icon click to
        /// refetch fan info. A null context is ignored.
        /// </summary>
        private void OnLoginStateChange(LoginContext param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }
                if (param.bLogined)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        //用户订阅状态查询
                        ReqSubscribeState();

                        IsLogin = true;

                        if (bTVCtrlVisible == true)
                        {
                            ReqCurUserFansInfo(false);
                        }

                        RefreshSpeakInfo();
                    });
                }
                else
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        //退出登录清空数据
                        IsLogin = false;
                        bIsSubscribe = false;

                        iBadgeLevel = 0;
                        sBadgeName = "";
                        iSFFlag = 0;
                        bIsFirstOpenTvPanel = true;

                    });
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 是否是主播
        /// </summary>
        /// <returns></returns>
        public bool IsAnchor()
        {
            // True when the user's uid equals the room's anchor id. All four notice handlers
            // return early in that case.
            return CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserId().lUid;
        }

        void ReqTVPanelDataAsync()
        {
            // Requests getOnTVPanel from revenueui for the current room, and hides the TV entry
            // when the room ids are unknown. The reply is handled by OnReqTVPanelDataAction.
            try
            {
                if (CenterInfo.Instance.lRoomPid == 0 || CenterInfo.Instance.lRoomTid == 0)
                {
                    bTVCtrlVisible = false;
                    NotifyShowActivityButtons(bTVCtrlVisible);
                    return;
                }

                OnTVUserReq req = new OnTVUserReq();

                req.tUserId = CenterInfo.Instance.UserId();
                req.lPid = CenterInfo.Instance.lRoomPid;
                req.lTid = CenterInfo.Instance.lRoomTid;
                req.lSid = CenterInfo.Instance.lRoomSid;

                req.iSupportFlag &= (int)EOnTVSupport.ETVSupport_ContainAwardInPanel & (int)EOnTVSupport.ETVSupport_UnfinishTheEnd;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "revenueui", "getOnTVPanel");
                tafReq.ActOnCall = (pack, id, iCode, objCall) =>
                {
                    OnReqTVPanelDataAction(pack);
                };

                NetImpl.Req(tafReq);
                Logging.Impl.Info("TVViewModel OnTVUserReq Is Sended_");
            }
            catch (Exception e)
            {
                NotifyShowActivityButtons(false);
                Logging.Impl.Info(e.Message);
            }
        }

        /// <summary>
        /// A null packet or reply hides the TV entry. Otherwise the panel is applied and its state
        /// and participation values are logged; the ?. operators keep the log from throwing when
        /// tInfo or tSettingInfo is missing.
        /// </summary>
        private void OnReqTVPanelDataAction(UniPacket pack)
        {
            try
            {
                //请求电视面板数据
                if (pack == null)
                {
                    Logging.Impl.Info("OnReqTVPanelDataAction Pack Is Null");
                    bTVCtrlVisible = false;
                    NotifyShowActivityButtons(bTVCtrlVisible);
                    return;
                }
                OnTVPanel rsp = WupHelper.PacketToResp<OnTVPanel>(pack);
                if (rsp == null)
                {
                    Logging.Impl.Info("OnReqTVPanelDataAction Rsp Is Null");

                    bTVCtrlVisible = false;
                    NotifyShowActivityButtons(bTVCtrlVisible);
                    return;

                }
                
                UpdateTVDataWhenGetNewData(rsp);

                string str = string.Format("ZENTERIX.OnTVPanel iState={0},tInfo.tSettingInfo.iPartic={1},tInfo.tSettingInfo.iPartic2={2}",
                   rsp.iState, rsp.tInfo?.tSettingInfo?.iPartic, rsp.tInfo?.tSettingInfo?.iPartic2);

                Logging.Impl.Info(str);
            }
            catch (Exception ex)
            {
                NotifyShowActivityButtons(false);
            }
        }

        /// <summary>
        /// 电视数据返回后更新电视界面
        /// </summary>
        /// <param name="rsp"></param>
        void UpdateTVDataWhenGetNewData(OnTVPanel rsp)
        {
            // A panel without tInfo or tSettingInfo has no award mode and goes on to the state
            // checks below, which handle a null tInfo.
            try
            {
                // Only the four listed modes pass, or a missing mode. Any other award mode hides
                // the TV entry and stops here.
                EOnTVAwardMode? MODE = (EOnTVAwardMode?)rsp.tInfo?.tSettingInfo?.iAwardMode;
                if (MODE != null && MODE != EOnTVAwardMode.ETV_AWARD_MODE_ACCOMPANY && MODE != EOnTVAwardMode.ETV_AWARD_MODE_AUTO && MODE != EOnTVAwardMode.ETV_AWARD_MODE_BULLETSCREEN && MODE != EOnTVAwardMode.ETV_AWARD_MODE_SENTITEM)
                {
                    //未知电视抽奖模式
                    bTVCtrlVisible = false;
                    NotifyShowActivityButtons(bTVCtrlVisible);
                    return;
                }

                // A hidden-state panel hides the entry, keeps the previous CurTVPanelInfo and
                // skips the state branches.
                if (rsp.iState == (int)EOnTVState.ETV_STATE_HIDE)
                {
                    bTVCtrlVisible = false;
                    NotifyShowActivityButtons(bTVCtrlVisible);
                    return;
                }

                // The panel, participation mode and price list are applied on the UI thread. A
                // panel without tInfo or tSettingInfo throws inside this action, and the catch
                // hides the activity buttons. The state branches below queue their own actions and
                // read rsp directly.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        bTVCtrlVisible = true;
                        NotifyShowActivityButtons(bTVCtrlVisible);

                        CurTVPanelInfo = rsp;
                        iTVParticipateMode = CurTVPanelInfo.tInfo.tSettingInfo.iPartic2;

                        CurTVPriceList = CurTVPanelInfo.tInfo.tSettingInfo.vTVPrice;
                    }
                    catch
                    {
                        NotifyShowActivityButtons(false);
                    }
                });

                //电视已经结束，显示结果界面
                if (rsp.iState == (int)EOnTVState.ETV_STATE_RESULT)
                {
                    if (rsp.tAward == null)
                    {
                        Logging.Impl.Info("TVViewModel ETV_STATE_RESULT Without tAwardInfo");
                        return;
                    }
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            IsFinish = true;
                            bNewIconVisible = false;
                            if(RewardIconClickGameID.ContainsKey(rsp.tAward.lOnTVId))
                            {
                                bRewardIconVisible = false;
                            }
                            else
                            {
                                bRewardIconVisible = true;
                            }

                            //此操作主要是防止面板状态不一致的情况
                            if (BarrageWnd != null && BarrageWnd.IsVisible)
                            {
                                BarrageWnd.Close();
                                ShowResultWnd();
                            }

                            if (GifgWnd != null && GifgWnd.IsVisible)
                            {
                                GifgWnd.Close();
                                ShowResultWnd();
                            }

                            if (accompnayWnd != null && accompnayWnd.IsVisible)
                            {
                                accompnayWnd.Close();
                                ShowResultWnd();
                            }

                        }
                        catch
                        {

                        }
                    });
                }
                else if (rsp.iState == (int)EOnTVState.ETV_STATE_PLAY)
                {
                    if (rsp.tInfo == null)
                    {
                        Logging.Impl.Info("TVViewModel ETV_STATE_RESULT Without tInfo");
                        return;
                    }

                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            IsFinish = false;
                            bRewardIconVisible = false;

                            if (NewIconClickGameID.ContainsKey(rsp.tInfo.lOnTVId))
                            {
                                bNewIconVisible = false;
                            }
                            else
                            {
                                bNewIconVisible = true;
                            }

                            CurTvMode = rsp.tInfo.tSettingInfo.iAwardMode;
                            if (CurTvMode == 0)
                            {
                                CurBarrageCount = rsp.tInfo.tData.iBarrageNum;
                            }
                            IsCanSendBarrage = false;
                        }
                        catch
                        {

                        }
                    });
                }
                else if (rsp.iState == (int)EOnTVState.ETV_STATE_CHOOSE_MODE)
                {

                    if (rsp.tInfo == null)
                    {
                        Logging.Impl.Info("TVViewModel ETV_STATE_RESULT Without tInfo");
                        return;
                    }


                    //获取礼物条件
                    ReqToBeFansCondition();

                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            IsFinish = false;
                            bRewardIconVisible = false;
                            if (NewIconClickGameID.ContainsKey(rsp.tInfo.lOnTVId))
                            {
                                bNewIconVisible = false;
                            }
                            else
                            {
                                bNewIconVisible = true;
                            }

                            //如果展示结果就关闭
                            if (ResultShowWnd != null && ResultShowWnd.IsVisible)
                            {
                                ResultShowWnd.Close();

                                //如果抽奖类型是礼物或者弹幕类型
                                if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_BULLETSCREEN
                                    || CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_AUTO)
                                {
                                    if (BarrageWnd == null || !BarrageWnd.IsVisible)
                                    {
                                        ShowBarrageModelWnd();
                                    }
                                }
                                else if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_ITEM)
                                {
                                    if (GifgWnd == null || !GifgWnd.IsVisible)
                                    {
                                        ShowGiftModelWnd();
                                    }
                                }

                            }

                            IsCanSendBarrage = true;

                            CurTvMode = rsp.tInfo.tSettingInfo.iAwardMode;
                            if (CurTvMode == 0)
                            {
                                CurBarrageCount = rsp.tInfo.tData.iBarrageNum;
                            }
                            else if (CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_AUTO || CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_ITEM || CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_ACCOMPANY)
                            {
                                // AUTO, ITEM and ACCOMPANY rounds start the countdown at iLeftTime
                                // - 1. For example, iLeftTime 30 gives 29, with the tick count
                                // taken now. The timer is restarted so the elapsed time counts
                                // from this panel.
                                ShowTime = rsp.tInfo.tData.iLeftTime - 1;
                                TotalShowTime = rsp.tInfo.tData.iLeftTime - 1;
                                GetRepackTickCount = Win32.GetTickCount64();
                                if (_awardLeftTimer.Enabled == true)
                                {
                                    _awardLeftTimer.Stop();
                                }
                                _awardLeftTimer.Start();
                            }
                        }
                        catch
                        {

                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // On failure, the current visibility is posted again, so the activity buttons
                // match bTVCtrlVisible.
                NotifyShowActivityButtons(bTVCtrlVisible);
            }
        }

        public void ReqFansScoreUpList()
        {
            // Asks liveui getFansScoreUpList for this anchor, using an empty UserId. The reply
            // only sets IsOpenFansBadge, on the network thread, and logs the badge name and list
            // size.
            try
            {
                FansScoreUpReq req = new FansScoreUpReq();
                req.tUserId = new UserId();
                req.lPid = CenterInfo.Instance.lRoomPid;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getFansScoreUpList");
                tafReq.ActOnCall = (pack, id, iCode, objCall) =>
                {
                    try
                    {
                        if (pack == null)
                        {
                            return;
                        }
                        FansScoreUpRsp rsp = WupHelper.PacketToResp<FansScoreUpRsp>(pack);
                        if (rsp == null)
                        {
                            return;
                        }

                        try
                        {
                            if (string.Compare(rsp.sBadgeName, "") != 0)
                            {
                                IsOpenFansBadge = true;
                            }
                            else
                            {
                                IsOpenFansBadge = false;
                            }
                        }
                        catch
                        {
                        }

                        string data = string.Format("ZENTERIX.FansScoreUpRsp lPid={0},sBadgeName={1},vFansSupportList.Count={2}",
                            rsp.lPid, rsp.sBadgeName, rsp.vItem == null ? 0 : rsp.vItem.Count);
                        Logging.Impl.Info(data);

                    }
                    catch (Exception ee)
                    {
                    }
                };

                NetImpl.Req(tafReq);

                string data2 = string.Format("ZENTERIX.FansScoreUpList lPid={0}",
                    req.lPid);
                Logging.Impl.Info(data2);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        /// <summary>
        /// 获取当前登陆人的粉丝等级
        /// </summary>
        public void ReqCurUserFansInfo(bool isTVCtrlClick)
        {
            // Requests getOnTVUserInfo for the current user in this room. It needs known room ids
            // and the _isLogin field set. The reply stores fan level, badge name and iSFFlag on
            // the UI thread, clears bIsFirstOpenTvPanel, and opens the panel only when the icon
            // click started the request.
            try
            {
                if (CenterInfo.Instance.lRoomPid == 0 || CenterInfo.Instance.lRoomTid == 0)
                {
                    return;
                }

                if (_isLogin == false)
                {
                    return;
                }

                OnTVUserReq req = new OnTVUserReq();

                req.tUserId = CenterInfo.Instance.UserId();
                req.lPid = CenterInfo.Instance.lRoomPid;
                req.lTid = CenterInfo.Instance.lRoomTid;
                req.lSid = CenterInfo.Instance.lRoomSid;

                req.iSupportFlag &= (int)EOnTVSupport.ETVSupport_ContainAwardInPanel & (int)EOnTVSupport.ETVSupport_UnfinishTheEnd;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "revenueui", "getOnTVUserInfo");
                tafReq.ActOnCall = (pack, id, iCode, objCall) =>
                {
                    if (pack == null)
                    {
                        return;
                    }
                    ZENTERIX.OnTVUserInfoRsp rsp = WupHelper.PacketToResp<ZENTERIX.OnTVUserInfoRsp>(pack);
                    if (rsp == null)
                    {
                        return;
                    }

                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            iBadgeLevel = rsp.iFansLevel;
                            sBadgeName = rsp.sBadgeName;
                            iSFFlag = rsp.iSFFlag;
                            bIsFirstOpenTvPanel = false;
                            if (isTVCtrlClick == true)
                            {
                                OpenTvPanel();
                            }
                        }
                        catch
                        { }
                    });



                };
                NetImpl.Req(tafReq);
                string data = string.Format("ReqCurUserFansInfo In TVViewModel");
                Logging.Impl.Info(data);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }
        /// <summary>
        /// 用户订阅状态查询
        /// </summary>
        public void ReqSubscribeState()
        {
            // Needs known room ids. A logged-out user is marked unsubscribed without a request.
            // Otherwise getRelation is asked for the user's relation to the anchor. bIsSubscribe
            // is true when the EMR_SUBSCRIBE bit is set in iRelation, whatever other bits are
            // present, and it is set on the network thread.
            if (CenterInfo.Instance.lRoomPid == 0 || CenterInfo.Instance.lRoomTid == 0)
            {
                return;
            }
            if (!CenterInfo.Instance.UserInfo.bLogined)
            {
                bIsSubscribe = false;
                return;
            }
            GetRelationReq tReq = new GetRelationReq();
            tReq.tId = CenterInfo.Instance.UserId();
            tReq.lUid = CenterInfo.Instance.lRoomPid;
            TafReq req = new TafReq();
            req.Pack = WupHelper.MakeupPacket(tReq, "huyauserui", "getRelation");
            req.ActOnCall = (pack, id, iCode, objCall) =>
            {
                try
                {
                    if (pack == null)
                    {
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<GetRelationRsp>(pack);
                    if (tRsp == null)
                    {
                        return;
                    }
                    int result = tRsp.tItem.iRelation & (int)EmRelation.EMR_SUBSCRIBE;
                    bIsSubscribe = result == (int)EmRelation.EMR_SUBSCRIBE;

                    Logging.Impl.Info(string.Format("ZENTERIX.GetRelationRsp iRelation={0}", tRsp.tItem.iRelation));
                }
                catch
                {
                }
            };
            NetImpl.Req(req);
            Logging.Impl.Info(string.Format("ZENTERIX.GetRelationReq tId.lUid={0},lUid={1}", tReq.tId.lUid, tReq.lUid));
        }

        /// <summary>
        /// 订阅
        /// </summary>
        public void ReqSubscribe(bool bIsGiftSend = false)
        {
            try
            {
                // Sends addSubscribe for the room's anchor, logging the request before queuing it.
                // A zero anchor id sends nothing.
                if (CenterInfo.Instance.lRoomPid == 0)
                {
                    return;
                }
                ModRelationReq req = new ModRelationReq();
                req.tId = CenterInfo.Instance.UserId();
                req.lUid = CenterInfo.Instance.lRoomPid;
                req.iOp = (int)EmRelationOp.EMO_SUBSCRIBE_ADD;

                TafReq req2 = new TafReq();
                req2.Pack = WupHelper.MakeupPacket(req, "huyauserui", "addSubscribe");
                req2.ActOnCall = (pack, id, iCode, objCall) =>
                {
                    try
                    {
                        // A reply with iCode 929 is ignored, with no tip, no state change and no
                        // gift send.
                        if (iCode == 929)
                        {
                            return;
                        }
                        ModRelationRsp rsp = WupHelper.PacketToResp<ModRelationRsp>(pack);
                        if (rsp == null)
                        {
                            return;
                        }

                        string data = string.Format("ZENTERIX.ModRelationRsp sMessage={0}", rsp.sMessage);
                        Logging.Impl.Info(data);

                        // Success requires iCode 0 and an empty sMessage. The non-short-circuit &
                        // reads sMessage.Length even for a non-zero code, so a null sMessage
                        // throws into the catch below.
                        bIsSubscribe = (iCode == 0) & rsp.sMessage.Length == 0;
                        if (bIsSubscribe == true)
                        {
                            // Raising ActUpdateSubscribe also reaches this class's own handler,
                            // which sends another getRelation.
                            CenterInfo.Instance.ActUpdateSubscribe?.Invoke(lPid, true);

                            if (bIsGiftSend == true)
                            {
                                // In the subscribe-and-send flow, success runs GiftSendCmd on this
                                // callback thread. It repeats the login and state checks and sends
                                // the selected package with no success toast for the subscription
                                // itself.
                                GiftSendCmd.Execute(null);
                            }
                            else
                            {
                                DispatcherHelper.InvokeOnUIAsync(() =>
                                {
                                    try
                                    {
                                        string toastText = "订阅成功！";
                                        ToastWnd toast = new ToastWnd();
                                        toast.ShowToastWindow(toastText);
                                    }
                                    catch
                                    {

                                    }
                                });
                            }
                        }
                        else
                        {
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {

                                    string ErrorTip;
                                    if (!string.IsNullOrEmpty(rsp.sMessage))
                                    {
                                        ErrorTip = rsp.sMessage;
                                    }
                                    else
                                    {
                                        ErrorTip = "订阅失败！";
                                    }

                                    TipWnd alert = new TipWnd();
                                    alert.ShowWnd(ErrorTip);
                                }
                                catch
                                {

                                }
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Error(ex.Message);
                    }
                };



                string data2 = string.Format("ZENTERIX.ModRelationReq tId.lUid={0},lUid={1},iOp={2}",
                req.tId.lUid,
                req.lUid,
                req.iOp);
                Logging.Impl.Info(data2);

                NetImpl.Req(req2);
            }
            catch (Exception e)
            {
            }
        }

        void HandleTVEndNotice(OnTVEndNotice data)
        {
            // Acts only when the ended id matches the current panel's award id or round id. It
            // then resets round data, hides the TV entry, and closes the result window. Barrage,
            // gift and accompany windows are left as they are. Notices for other rounds are
            // ignored.
            try
            {
                if (data == null)
                {
                    return;
                }

                if (data.lOnTVId == CurTVPanelInfo.tAward?.lOnTVId || data.lOnTVId == CurTVPanelInfo.tInfo.lOnTVId)
                {
                    ResetDataWhileLiveInfoNotice();
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            bTVCtrlVisible = false;
                            NotifyShowActivityButtons(bTVCtrlVisible);

                            if (ResultShowWnd != null && ResultShowWnd.IsVisible)
                            {
                                ResultShowWnd.Close();
                            }
                        }
                        catch
                        {

                        }

                    });
                }
            }
            catch (Exception e)
            {
            }
        }

        void HandleFansBadgeScoreChangedNotice(BadgeScoreChanged ChangeInfo)
        {
            // Applies only badge changes whose lBadgeId equals the room's anchor id, setting level
            // and name. iSFFlag changes only when super-fans info is present. The values are
            // written on the notice thread.
            try
            {
                if (ChangeInfo == null)
                {
                    return;
                }

                // 粉丝等级发生变化
                if (ChangeInfo.tBadgeInfo.lBadgeId == CenterInfo.Instance.lRoomPid)
                {
                    iBadgeLevel = ChangeInfo.tBadgeInfo.iBadgeLevel;
                    sBadgeName = ChangeInfo.tBadgeInfo.sBadgeName;

                    if(ChangeInfo.tBadgeInfo.tSuperFansInfo != null)
                    {
                        iSFFlag = ChangeInfo.tBadgeInfo.tSuperFansInfo.iSFFlag;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        #endregion

    }

}
