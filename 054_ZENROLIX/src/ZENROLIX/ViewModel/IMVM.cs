/*
 * Singleton chat view model that keeps the session, contact, blacklist and search state behind the
 * chat window and reacts to events raised by IMService. The private constructor subscribes the
 * handlers and registers network signals, and only then creates the tips timer through Init. On
 * login, a background thread asks for the user's own profile, waits for the local database to
 * open, then loads sessions and asks for the blacklist. Logout and window close clear that state
 * again. Lookup dictionaries keyed by peer id are kept in step with the observable lists the UI
 * binds to, and those lists are changed on the WPF dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Wup;
using System.Security.Cryptography;
using System.Windows.Media.Imaging;
using ZENROLIX.View;
using ZENROLIX.Model;
using System.Windows.Controls;
using RALVAZA;
using ZENROLIX.JiaoyouOrder.CustomerService.Storage;
using ZENTERIX;
using MsgSession = ZENROLIX.Model.MsgSession;
using MsgItem = ZENROLIX.Model.MsgItem;
using ZENROLIX.JiaoyouOrder.CustomerService;

namespace ZENROLIX.ViewModel
{
    public partial class IMVM : ViewModelBase
    {
        /// <summary>
        /// Filled in the constructor from a packaged application resource image.
        /// </summary>
        internal BitmapImage imgDefaultAvatar;

        /// <summary>
        /// Set by HandleAnchorLivingState. iStartModel stays -1 until the first living-state notice
        /// arrives, so the first notice is always seen as a change.
        /// </summary>
        bool bIsAnchorLiving = false;
        int iStartModel = -1;
        /// <summary>
        /// Set by HandleEnterWatchNotice. The room pid is forced back to 0 whenever the notice says
        /// the room was left.
        /// </summary>
        bool _bInWatchRoom = false;
        long _lRoomPid = 0;
        bool _isIgnoreUserIdComp = false;

        public const long SYS_UID        = 1749462776; 
        public const long OFFICIAL_UID   = 1749441550;

        // 当前正在删除会话的id， idle时为0。 目前删除会话和删除单个消息不能共存
        public long deleteSessionId;
        //PC端联系人走请求列表的方式，上滑上拉刷新
        //C端是走wup push来同步变动的
        int _iPageContacts = 0;
        int _iPageBlacklist = 0;

        /// <summary>
        /// Anchor search paging state. A total of -1 means no search result has been received yet.
        /// </summary>
        int _iAnchorSearchPageNum = 0;
        string _strAnchorKeyword = "";
        int _iAnchorSearchTotal = -1;

        /// <summary>
        /// User search paging state. It follows the same -1 rule as the anchor search fields above.
        /// </summary>
        int _iUserSearchPageNum = 0;
        string _strUserKeyword = "";
        int _iUserSearchTotal = -1;

        /// <summary>
        /// Number of entries asked for per page of a paged request.
        /// </summary>
        const int _iPageSize = 15;

        RALVAZA.BanRequestHeader banReqHeader;

        /// <summary>
        /// Created once in Init with a 2500 ms interval, with TipsTimer_Tick attached to Elapsed.
        /// Nothing here starts it.
        /// </summary>
        System.Timers.Timer _tipsTimer;
        
        //顾客展示区内同时显示的消息个数
        private const int MAX_MSG_SHOW_PER_PAGE = 20;

        /// <summary>
        /// The constructor is private, so this getter is the only way in. It returns the value held
        /// by lazyVM.
        /// </summary>
        public static IMVM Instance
        {
            get
            {
                return lazyVM.Value;
            }
        }

        public ZENROLIX.LocalUI.ChatUserOwnDraw _chatUserOwnDraw;
        public ZENROLIX.LocalUI.ChatUserOwnDraw _friendMsgCtrl;
        public ZENROLIX.LocalUI.ChatUserOwnDraw _strangerMsgCtrl;
        /// <summary>
        /// -1 means no session is selected. CloseWindowClear and HandleUpdateSubscribe both set it
        /// back to -1.
        /// </summary>
        long _lSelectedMsgId = -1;

        bool _bLogin;
        int _iNewMsgTotal;

        /// <summary>
        /// Emptied by LogoutClear, so no key from a previous account is carried into the next
        /// login.
        /// </summary>
        string _sSyncKey = "";

        bool _bShowStrangerView;

        /// <summary>
        /// Sessions keyed by peer id. HandleUpdateSubscribe looks them up by the pid in the notice.
        /// The stranger dictionary holds only the sessions that are currently in
        /// vStrangerMsgSession.
        /// </summary>
        Dictionary<long, ZENROLIX.Model.MsgSession> dictMsgSession = new Dictionary<long, ZENROLIX.Model.MsgSession>();
        Dictionary<long, ZENROLIX.Model.ContactsItem> dictContacts = new Dictionary<long, ZENROLIX.Model.ContactsItem>();
        Dictionary<long, ZENROLIX.Model.BlacklistItem> dictBlacklist = new Dictionary<long, ZENROLIX.Model.BlacklistItem>();
        Dictionary<long, ZENROLIX.Model.MsgSession> dictStrangerMsgSession = new Dictionary<long, ZENROLIX.Model.MsgSession>();
        Dictionary<long, bool> dictBannedList = new Dictionary<long, bool>();

        /// <summary>
        /// Lock on this set itself before changing it, as LogoutClear does.
        /// </summary>
        HashSet<long> setWaitMarkReadSession = new HashSet<long>();

        string _sSelfAvatar = "";
        string _sReceSetting = "我关注的人";
        bool _bMoreBlacklist = true;
        bool _bMoreContacts = true;
        string _sTips;
        string _sSearchInput = "";
        string _sCurNick = "";
        /// <summary>
        /// Compared against "on" whenever a session moves between the friend and stranger lists.
        /// Unless it is "on", the moved session's unread count is also added to or taken from
        /// iNewMsgTotal.
        /// </summary>
        string _sStrangerMsgNotice = "off";

        string _sInputText;
        bool _bShowBlankTips;
        bool _bShowSubscribeTips;

        bool _bNotDisturb;
        bool _bBlacklistChecked;
        bool _bBlacklistTips;
        bool _bBannedTips;

        /// <summary>
        /// Initial receive, message and tab modes. LogoutClear puts all three back to these values.
        /// </summary>
        ZENROLIX.Convert.ReceiveMode _eReceiveMode = ZENROLIX.Convert.ReceiveMode.RM_Subscribed;

        MsgMode _eMsgMode = MsgMode.MM_Unselected;
        TabMode _eTabMode = TabMode.TM_Msg;
        SearchResult _eSearchResult = SearchResult.SR_Default;
        //陪玩下单通知消息的特殊处理
        public bool bPopToastTip = false;
        public bool bPopOrderConfirmWnd = false;

        private SearchTabMode _eSearchTabMode = SearchTabMode.STM_Anchor;

        /// <summary>
        /// The *Tmp sessions and collections are public working copies. CloseWindowClear and
        /// LogoutClear replace them with new instances instead of clearing them.
        /// </summary>
        ZENROLIX.Model.MsgSession _strangerMsg = new ZENROLIX.Model.MsgSession();
        public ZENROLIX.Model.MsgSession strangerMsgTmp = new ZENROLIX.Model.MsgSession();
        ZENROLIX.Model.MsgSession _curMsgSession = new ZENROLIX.Model.MsgSession();
        ZENROLIX.Model.MsgSession _officialMsg = new ZENROLIX.Model.MsgSession();
        public ZENROLIX.Model.MsgSession officialMsgTmp = new ZENROLIX.Model.MsgSession();
        ZENROLIX.Model.MsgSession _systemMsg = new ZENROLIX.Model.MsgSession();
        public ZENROLIX.Model.MsgSession systemMsgTmp = new ZENROLIX.Model.MsgSession();
        ZENROLIX.Model.ContactsItem _curContacts = new ZENROLIX.Model.ContactsItem();

        Dictionary<long, int> dictAllRecallMsgId = new Dictionary<long, int>();

        //是否是从用戶手動點擊訂閱按鈕
        //點擊用戶的訂閱按鈕不刷新訂閱列表，由doRelations notice刷新
        bool _ownClickSubscribed;

        bool _bIsPeiWanCustomerService;
        bool _bShowMaskLayout;

        DelegateCommand _showRecvSettingCmd;
        DelegateCommand _updateReceivingCmd;
        DelegateCommand _updateMsgNumNoticeCmd;
        DelegateCommand _showBlacklistCmd;
        DelegateCommand _switchTabCmd;
        DelegateCommand _systemSessionCmd;
        DelegateCommand _sessionCmd;
        DelegateCommand _ReadAllStrangerMsgCmd;
        DelegateCommand _deleteSessionCmd;
        DelegateCommand _jiaoYouOrderNotifyCmd;
        DelegateCommand _openLocalImageCmd;

        /// <summary>
        /// Clear paths assign a new collection to this field rather than emptying it. Any code
        /// holding a reference to the old collection keeps seeing the old contents.
        /// </summary>
        public ObservableCollection<ZENROLIX.Model.MsgSession> vAllMsgSession = new ObservableCollection<ZENROLIX.Model.MsgSession>();
        ObservableCollection<ZENROLIX.Model.MsgSession> _vFriendMsgSession = new ObservableCollection<ZENROLIX.Model.MsgSession>();
        /// <summary>
        /// Per-session message lists. LogoutClear empties this dictionary in place, through its
        /// property, instead of replacing it.
        /// </summary>
        Dictionary<long, ObservableCollection<ZENROLIX.Model.MsgItem>> _mapUIFriendMsgSession = new Dictionary<long, ObservableCollection<ZENROLIX.Model.MsgItem>>();
        public ObservableCollection<ZENROLIX.Model.MsgSession> vFriendMsgSessionTmp = new ObservableCollection<ZENROLIX.Model.MsgSession>();
        ObservableCollection<ZENROLIX.Model.MsgSession> _vStrangerMsgSession = new ObservableCollection<ZENROLIX.Model.MsgSession>();
        public ObservableCollection<ZENROLIX.Model.MsgSession> vStrangerMsgSessionTmp = new ObservableCollection<ZENROLIX.Model.MsgSession>();
        ObservableCollection<ZENROLIX.Model.ContactsItem> _vContactsItem = new ObservableCollection<ZENROLIX.Model.ContactsItem>();
        ObservableCollection<ZENROLIX.Model.ContactsItem> _vSearchAnchorItem = new ObservableCollection<ZENROLIX.Model.ContactsItem>();
        ObservableCollection<ZENROLIX.Model.ContactsItem> _vSearchUserItem = new ObservableCollection<ZENROLIX.Model.ContactsItem>();
        List<ZENROLIX.Model.ContactsItem> _lsSearchUser = new List<ZENROLIX.Model.ContactsItem>();
        ObservableCollection<ZENROLIX.Model.BlacklistItem> _vBlacklistItem = new ObservableCollection<ZENROLIX.Model.BlacklistItem>();
        ObservableCollection<ZENROLIX.Model.MsgItem> _vMsgItemToShow = new ObservableCollection<ZENROLIX.Model.MsgItem>();

        /// <summary>
        /// -1 until the constructor picks a uid based on the environment.
        /// </summary>
        internal long lPeiWanCustomerServiceUid = -1;

        //顾客端附带陪玩下单相关代码
        int DB_MAX_MSG_COUNT = 500; //消息兜底数量
        /// <summary>
        /// Separate lock objects for the order cache, the order states and the selected recommended
        /// masters.
        /// </summary>
        object objPeiWanCacheLock = new object();
        object objOfficialOrderLock = new object();
        object objOfficialRcmdMasterLock = new object();
        OfficialPeiWanLocalCache OfficialPeiWanCache = new OfficialPeiWanLocalCache();

        Dictionary<string, OfficialOrderLocalState> dictOfficialOrderLocalState = new Dictionary<string, OfficialOrderLocalState>();
        Dictionary<long, SelectedOfficialRcmdMaster> dictSelectedOfficialRcmdMasters = new Dictionary<long, SelectedOfficialRcmdMaster>();

        /// <summary>
        /// Tracks whether the group window is open and which session it shows. When that window is
        /// closed by a login change or a start-model change, these go back to false and 0.
        /// </summary>
        bool bShowKeFuGroupWindow = false;
        long lCurKeFuWndSessionId = 0;

        object objKeFuGroupLock = new object();
        string sPeiWanLocalCachePath = "";
        string sKeFuGroupLocalCachePath = "";
        /// <summary>
        /// Group-session info keyed by session id, plus the cache object that goes with it.
        /// </summary>
        Dictionary<long, KeFuGroupSessionLocalInfo> dictKeFuGroupSessionCache = new Dictionary<long, KeFuGroupSessionLocalInfo>();
        KeFuGroupLocalCache cacheKeFuGroup = new KeFuGroupLocalCache();

        DelegateCommand _payOfficialInvitationOrderCmd;
        ZENROLIX.JiaoyouOrder.CustomerService.ConfirmPayOrderWnd orderPayConfirmWnd;
        ZENROLIX.View.ToastWnd wndToast;
        DelegateCommand _selectOfficialMasterCmd;
        DelegateCommand _officialRcmdMasterCardCmd;
        DelegateCommand _officialInvitationCardCmd;
        ZENROLIX.JiaoyouOrder.CustomerService.InsufficientBalanceWindow wndInsufficientBalance;

        Dictionary<int, OfficialInvitationOrderLocalState> dictNeedHandleOrderState = new Dictionary<int, OfficialInvitationOrderLocalState>();
        /// <summary>
        /// Invitation cards keyed by order id. LogoutClear locks on the dictionary itself before
        /// clearing it.
        /// </summary>
        internal Dictionary<string, OfficialInvitationCardInfo> dictOfficialInvitationCardCache = new Dictionary<string, OfficialInvitationCardInfo>();

        internal const string dbName = "Msg";
        internal const string dbTestName = "MsgTest";
        internal const string dbPassword = "db-password-placeholder";
        internal const int dbVersion = 1;
        private MsgChatContext msgChatDb = null;
        /// <summary>
        /// Number of push notices seen since login. It is changed and read under lockSyncMsg.
        /// LogoutClear resets it to 0, so the first push after the next login asks for history
        /// again.
        /// </summary>
        private int _iPushCount = 0;
        object lockSyncMsg = new object();

        private IMVM()
        {
            // The catch is empty, so any exception here is dropped. Instance still returns an
            // object even if later subscriptions or signal registrations were skipped.
            try
            {
                //初始化指令状态集
                InitOrderStateSet();

                // Picks one of two fixed customer-service uids, depending on whether the test
                // environment is active.
                if (IsInTestEnvironment())
                {
                    lPeiWanCustomerServiceUid = 1239512962784;
                }
                else
                {
                    lPeiWanCustomerServiceUid = 1239543415992;
                }

                // 初始化默认头像
                imgDefaultAvatar = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/SkillIcoDefault.png");

                // These handlers run on whatever thread IMService raises them on. The ones that
                // touch bound collections queue their work on the dispatcher.
                IMService.Instance.OnChatToUser += HandleChatToUserNotice;
                IMService.Instance.OnLogin += HandleOnLogin;
                IMService.Instance.OnAnchorLivingState += HandleAnchorLivingState;
                IMService.Instance.OnEnterWatch += HandleEnterWatchNotice;
                IMService.Instance.OnUpdateSubscribe += HandleUpdateSubscribe;
                IMService.Instance.OnMsgPull += HandleMsgPull;
                IMService.Instance.OnGoBackToIMMainWin += HandleOnGoBackToIMMainWin;

                IMService.Instance.OnKeFuGroupWinClose += HandleKeFuGroupWinClose;
                IMService.Instance.OnPreLogout += HandlePreLogout;

                // Runs after the subscriptions so the tips timer exists before the view model is
                // used.
                Init();

                // Signals are registered only when a network object is already present. Each
                // registration passes a predicate that reads IMService.Instance.bLogined at call
                // time.
                if (IMService.Instance.Net != null)
                {
                    IMService.Instance.Net.RegisterSignal(1060003,
                        OnPeiWanOrderStateChangeNotice, () => { return IMService.Instance.bLogined; });

                    IMService.Instance.Net.RegisterSignal(1022001,
                        OnRecvMarkMsgReadNotice, () => { return IMService.Instance.bLogined; });

                    IMService.Instance.Net.RegisterSignal(1022002,
                       OnRecvMarkSessionDelNotice, () => { return IMService.Instance.bLogined; });
                }
                
            }
            catch { }
        }

        public Window MainWin { get; set; }
        public IMWindow ImWin { get; set; }

        public Action NormalMsgScroll { get; set; }
        public Action OfficialMsgScroll { get; set; }

        public Action<object> TabMsgClick { get; set; }

        public Action<object> TabContactsClick { get; set; }

        private void Init()
        {
            try
            {
                // The null check means a repeated Init neither builds a second timer nor attaches
                // Elapsed twice.
                if (_tipsTimer == null)
                {
                    _tipsTimer = new System.Timers.Timer();
                    _tipsTimer.Interval = 2500;
                    _tipsTimer.Elapsed += TipsTimer_Tick;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves the previous start model before overwriting it, so a change can be detected. For
        /// example, a previous value of 2 and a new value of 1 while the group window is shown
        /// closes the window. Two notices in a row with 1 do nothing.
        /// </summary>
        internal void HandleAnchorLivingState(VelreNex.WelriVo.AnchorLivingState anchorLivingState)
        {
            bIsAnchorLiving = anchorLivingState.bLiving;

            int tmpStartModel = iStartModel;
            iStartModel = anchorLivingState.iStartModel;

            //-----------------------
            //陪玩厅关闭时（下播或者关闭监播）
            //如果正在展示陪玩厅，强制关闭陪玩厅窗口
            if (iStartModel == 1 && tmpStartModel != iStartModel &&
                bShowKeFuGroupWindow)
            {
                Application.Current.Dispatcher.InvokeAsync(() => 
                {
                    // Checked again inside the queued call, because the window may have been
                    // closed before the dispatcher got to this work.
                    if (bShowKeFuGroupWindow)
                    {
                        IMService.Instance.Util.CloseKeFuGroupWindow();
                        DoDeliverMsgPullNotify();
                        bShowKeFuGroupWindow = false;
                    }
                    // Cleared even when the window had already closed, so no stale session id is
                    // left behind.
                    lCurKeFuWndSessionId = 0;
                });
            }
            //-----------------------
        }

        /// <summary>
        /// Keeps the pid only while inside the room. A leave notice stores 0 whatever pid it
        /// carries.
        /// </summary>
        internal void HandleEnterWatchNotice(VelreNex.SolvoVo.EnterWatch enterWatch)
        {
            _bInWatchRoom = enterWatch.bEnter;
            _lRoomPid = enterWatch.bEnter ? enterWatch.lPid : 0;
        }

        internal void HandleUpdateSubscribe(VelreNex.WelriVo.UpdateSubscribeState updateSubscribeState)
        {
            // All list and counter changes run on the dispatcher, because the observable
            // collections are bound to the UI.
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    // update vMsgSession, vContactsItem, vStrangerMsgSession
                    if (updateSubscribeState.bSubscribe)
                    {
                        // Keeps the open contact card in step: it is marked subscribed and its fan
                        // count goes up by one.
                        if (updateSubscribeState.lPid == curContacts.lUid)
                        {
                            curContacts.bSubscribe = true;
                            curContacts.iFansNum += 1;
                        }
                        // ORs in the friend bit and keeps any other relation bits the session
                        // already has.
                        int flag = (int)MessageRelation.MR_FRIEND; // subscribe
                        if (dictMsgSession.ContainsKey(updateSubscribeState.lPid))
                        {
                            dictMsgSession[updateSubscribeState.lPid].iRelation |= flag;
                        }
                        // A subscription the user clicked for this once skips reloading the list,
                        // and the flag is cleared again. Any other subscribe notice resets the
                        // "more" flag and reloads relation list page 1.
                        if (_ownClickSubscribed)
                        {
                            _ownClickSubscribed = false;
                        }
                        else
                        {
                            bMoreContacts = true;
                            ReqRelationList(1);
                        }
                        ZENROLIX.Model.MsgSession ss;
                        // A stranger session that becomes a friend moves to the top of the friend
                        // list and leaves the stranger dictionary. Then the stranger summary is
                        // refreshed.
                        if (dictStrangerMsgSession.TryGetValue(updateSubscribeState.lPid, out ss))
                        {
                            vStrangerMsgSession.Remove(ss);
                            vFriendMsgSession.Insert(0, ss);
                            dictStrangerMsgSession.Remove(updateSubscribeState.lPid);
                            UpdateStrangerLatestMsg();

                            // Only sessions whose notify switch is 0 count toward badges. Example:
                            // 3 unread leave the stranger badge, and iNewMsgTotal grows by 3
                            // unless stranger notice is "on".
                            if (ss.iNotifySwitch == 0 && ss.iNewMsgCount > 0)
                            {
                                strangerMsg.iNewMsgCount -= ss.iNewMsgCount;
                                if (sStrangerMsgNotice != "on")
                                {
                                    iNewMsgTotal += ss.iNewMsgCount;
                                }
                            }
                        }
                    }
                    else
                    {
                        ZENROLIX.Model.MsgSession ms;
                        if (dictMsgSession.TryGetValue(updateSubscribeState.lPid, out ms))
                        {
                            // Toggles MR_FRIEND with XOR. A session that was subscribed has the
                            // bit set, so this clears it.
                            ms.iRelation ^= (int)MessageRelation.MR_FRIEND; // unsubscribe
                            // A session moves to the top of the stranger list only if it is not
                            // there already and its sent status is not CAN_REPLY.
                            if (!dictStrangerMsgSession.ContainsKey(updateSubscribeState.lPid) && ms.iMsgSent != (int)MsgSentStatus.CAN_REPLY) // move session to stranger list
                            {
                                vFriendMsgSession.Remove(ms);
                                vStrangerMsgSession.Insert(0, ms);
                                dictStrangerMsgSession.Add(updateSubscribeState.lPid, ms);
                                UpdateStrangerLatestMsg();

                                // Mirror of the subscribe case. Example: 4 unread are added to the
                                // stranger badge and, unless notice is "on", taken off
                                // iNewMsgTotal.
                                if (ms.iNotifySwitch == 0 && ms.iNewMsgCount > 0)
                                {
                                    strangerMsg.iNewMsgCount += ms.iNewMsgCount;
                                    if (sStrangerMsgNotice != "on")
                                    {
                                        iNewMsgTotal -= ms.iNewMsgCount;
                                    }
                                }
                            }
                        }
                        // An unsubscribed peer is removed from both the bound contact list and its
                        // lookup dictionary.
                        if (dictContacts.ContainsKey(updateSubscribeState.lPid))
                        {
                            vContactsItem.Remove(dictContacts[updateSubscribeState.lPid]);
                            dictContacts.Remove(updateSubscribeState.lPid);
                        }

                        // If the unsubscribed peer is the open session, it is unchecked and the
                        // selection goes back to -1.
                        if (updateSubscribeState.lPid == curMsgSession.lId)
                        {
                            dictMsgSession[updateSubscribeState.lPid].bChecked = false;
                            // 让mainwindow里recvicemsg刷一遍curMsg，会把curMsg置null
                            lSelectedMsgId = -1;
                        }
                        if (updateSubscribeState.lPid == curContacts.lUid)
                        {
                            curContacts.bSubscribe = false;
                            curContacts.iFansNum -= 1;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError("IMVM UpdateSystemSession Exception: " + e.Message);
                }
            });
        }

        //顾客端，获取消息列表
        //1.埋点本次push，收到push时，如果未触发push拉取操作，需发起拉取
        //2.正常情况下，如果触发了push拉取，虽然会累加push次数，但是收到的结果，
        //  在execMsgPull中判定是否需要拉取，会由判定为不拉取
        internal void HandleMsgPull(List<byte> bytes)
        {
            // Only the first push after login asks for history. Example: push 1 calls
            // ReqMsgHistory, while pushes 2 and 3 only raise the counter.
            try
            {
                // Whether the payload is null changes only the log text. The bytes are not read
                // here.
                if (bytes != null)
                {
                    LogHelper.LogInfo(string.Format("[IM] new msg is coming bLigined={0}, uid={1}", IMService.Instance.bLogined, IMService.Instance.lUid));
                }
                else
                {
                    LogHelper.LogInfo(string.Format("收到拉取消息的事件, bLigined:{0}, uid:{1}", IMService.Instance.bLogined, IMService.Instance.lUid));
                }

                // Returns before counting, so pushes that arrive while logged out never use up the
                // first-push request.
                if (!IMService.Instance.bLogined)
                {
                    LogHelper.LogInfo("[IM] new msg is coming, is not login");
                    return;
                }

                int pushCount = 0;
                // Incrementing and reading the count under one lock means exactly one caller sees
                // the value 1, even when pushes arrive at the same time.
                lock (lockSyncMsg)
                {
                    _iPushCount++;
                    pushCount = _iPushCount;
                }

                //首次获取消息
                if (pushCount == 1)
                {
                    ReqMsgHistory();
                }

                LogHelper.LogInfo(string.Format("[IM] _iPushCount = {0}, pushCount={1}", _iPushCount, pushCount));
            }
            catch
            {
            }
        }

        internal void HandleOnLogin(bool bIsLogin)
        {
            try
            {
                if (bIsLogin)
                {
                    bLogin = true;

                    // The async lambda becomes an async void thread body. The new thread ends at
                    // the first await, and the rest continues on a thread-pool continuation.
                    new System.Threading.Thread(async () =>
                    {
                        // 发起GetUserProfileAsync请求自己的头像。
                        GetUserProfileAsync();

                        //初始化本地库
                        await InitDB(IMService.Instance.lUid);
                        //初始化本地兜底消息
                        InitOfficialSystemSession();
                        //首次从数据库加载消息
                        LoadFromAllMsgSession();
                        
                        ReqBlacklist();
                    })
                    { IsBackground = true }.Start();
                }
                else
                {
                    // The logout path closes the chat window, resets all state and closes the
                    // group window. All of it is queued on the dispatcher because these are UI
                    // objects.
                    bLogin = false;
                    Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        sSelfAvatar = "";
                        ImWin?.Close();
                        _reset();

                        //登录状态切换，关闭陪玩厅
                        if (bShowKeFuGroupWindow)
                        {
                            IMService.Instance.Util.CloseKeFuGroupWindow();
                            DoDeliverMsgPullNotify();
                            bShowKeFuGroupWindow = false;
                        }
                        lCurKeFuWndSessionId = 0;
                    });
                }
            }
            catch { }

            
        }

        private void HandlePreLogout()
        {
            try
            {
                // Logged at error level so the group window state at logout appears in the error
                // log.
                LogHelper.LogError(string.Format("[KFGroup] 准备注销，uid:{0}, bShowingKeFuWnd:{1}, lCurKeFuWndSessionId:{2}",
                    IMService.Instance.lUid, bShowKeFuGroupWindow, lCurKeFuWndSessionId));

                // If the group window is open, pull notifications are delivered before logout goes
                // on.
                if (bShowKeFuGroupWindow) { DoDeliverMsgPullNotify(); }
            }

            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Runs the group-window close handling first, then opens the message window. Both are
        /// queued on the dispatcher in this order.
        /// </summary>
        private void HandleOnGoBackToIMMainWin()
        {
            HandleKeFuGroupWinClose();
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                OpenIMMessageWnd();
            });
        }

        private void HandleKeFuGroupWinClose()
        {
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    // Notifications are delivered only while still logged in. The shown flag is
                    // cleared either way.
                    if (bShowKeFuGroupWindow && IMService.Instance.bLogined) { DoDeliverMsgPullNotify(); }
                    bShowKeFuGroupWindow = false;
                }
                catch{ }
                
            });
        }

        private void GetUserProfileAsync()
        {
            try
            {
                LogHelper.LogInfo(string.Format("GetUserProfileAsync Begin"));
                // Builds a profile request for the current user and wraps it in a WUP packet. The
                // request object also goes along as context for the callback.
                GetUserProfileReq proto = new GetUserProfileReq()
                {
                    tId = IMService.Instance.userId,
                    lUid = IMService.Instance.lUid,
                };
                byte[] pack = Wup.WupHelper.MakeupPacket<GetUserProfileReq>(proto, "huyauserui", "getUserProfile").Encode();
                IMService.Instance.Net.TafReq(pack, proto, OnGetUserProfileAction, 3);
                LogHelper.LogInfo(string.Format("req user profile: uid={0}", proto.lUid));
            }
            catch { }
        }

        /// <summary>
        /// Runs when the profile request completes. Any error return or missing part of the
        /// response only logs and leaves the avatar unchanged.
        /// </summary>
        private void OnGetUserProfileAction(int iSuccess, int retCode, object reqContext, byte[] rspPack)
        {
            try
            {
                if (retCode != 0 || rspPack == null)
                {
                    LogHelper.LogError(string.Format("user profile rsp parm error! , retCode:{0}", retCode));
                    return;
                }
                // Drops a response for a uid that is no longer logged in, for example one that
                // arrives after switching accounts.
                if ((reqContext as GetUserProfileReq).lUid != IMService.Instance.lUid)
                {
                    return;
                }

                Wup.UniPacket up = new Wup.UniPacket();
                up.Decode(rspPack, 0);
                GetUserProfileRsp rsp = Wup.WupHelper.PacketToResp<GetUserProfileRsp>(up);
                if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
                {
                    LogHelper.LogError(string.Format("rsp error!"));
                    return;
                }

                LogHelper.LogInfo(string.Format("OnGetUserProfileAction sAvatarUrl={0}", rsp.tUserProfile.tUserBase.sAvatarUrl));
                // Setting the avatar through its property updates the bound UI.
                sSelfAvatar = rsp.tUserProfile.tUserBase.sAvatarUrl;
            }
            catch { }
        }

        // eg 关闭聊天窗口时调用，以减少timer执行时干的活
        public void CloseWindowClear()
        {
            try
            {
                // Resets only the state tied to the open window: selection, current session,
                // current contact and the working copies. The session dictionaries and the friend
                // and stranger lists are kept.
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    if (curMsgSession != null)
                    {
                        curMsgSession.bChecked = false;
                    }
                    lSelectedMsgId = -1;
                    strangerMsgTmp = new MsgSession();
                    officialMsgTmp = new MsgSession();
                    systemMsgTmp = new MsgSession();

                    curMsgSession = new MsgSession();
                    curContacts = new ContactsItem();
                    vAllMsgSession = new ObservableCollection<MsgSession>();
                    vFriendMsgSessionTmp = new ObservableCollection<MsgSession>();
                    vStrangerMsgSessionTmp = new ObservableCollection<MsgSession>();

                    eTabMode = TabMode.TM_Msg;
                    eMsgMode = MsgMode.MM_Unselected;
                    sCurNick = "";

                    // Clears the customer-service flag, so a later window does not start in that
                    // mode.
                    bIsPeiWanCustomerService = false;
                });
            }
            catch (Exception)
            {
            }
        }

        // 被动退出
        public void LogoutClear()
        {
            // Plain fields and dictionaries are reset on the calling thread. Anything bound to the
            // UI is replaced on the dispatcher below.
            try
            {
                _sSyncKey = "";
                sSelfAvatar = "";
                bMoreBlacklist = true;
                bMoreContacts = true;
                bBlacklistChecked = false;
                bNotDisturb = false;
                bShowStangerView = false;
                sCurNick = "";
                sSearchInput = "";
                bBlacklistTips = false;
                bBannedTips = false;

                // New dictionaries are assigned instead of calling Clear on the existing ones.
                dictBlacklist = new Dictionary<long, BlacklistItem>();
                dictContacts = new Dictionary<long, ContactsItem>();
                dictMsgSession = new Dictionary<long, MsgSession>();
                dictStrangerMsgSession = new Dictionary<long, MsgSession>();
                dictBannedList = new Dictionary<long, bool>();

                _iPushCount = 0;

                _iPageContacts = 0;
                _iPageBlacklist = 0;

                bIsPeiWanCustomerService = false;
                // Both shared caches are cleared under a lock on the collection itself.
                lock (dictOfficialInvitationCardCache)
                {
                    dictOfficialInvitationCardCache.Clear();
                }

                lock (setWaitMarkReadSession)
                {
                    setWaitMarkReadSession.Clear();
                }

                // The bound collections and current items are replaced on the UI thread, and the
                // header info is reset.
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    eTabMode = TabMode.TM_Msg;
                    eMsgMode = MsgMode.MM_Unselected;
                    eReceiveMode = ZENROLIX.Convert.ReceiveMode.RM_Subscribed;

                    strangerMsg = new MsgSession();
                    strangerMsgTmp = new MsgSession();
                    officialMsg = new MsgSession();
                    officialMsgTmp = new MsgSession();
                    systemMsg = new MsgSession();
                    systemMsgTmp = new MsgSession();
                    curContacts = new ContactsItem();
                    curMsgSession = new MsgSession();
                    vAllMsgSession = new ObservableCollection<MsgSession>();
                    vBlacklistItem = new ObservableCollection<BlacklistItem>();
                    vContactsItem = new ObservableCollection<ContactsItem>();
                    vFriendMsgSession = new ObservableCollection<MsgSession>();
                    vFriendMsgSessionTmp = new ObservableCollection<MsgSession>();
                    vMsgItemToShow = new ObservableCollection<MsgItem>();
                    vSearchAnchorItem = new ObservableCollection<ContactsItem>();
                    vSearchUserItem = new ObservableCollection<ContactsItem>();
                    vStrangerMsgSession = new ObservableCollection<MsgSession>();
                    vStrangerMsgSessionTmp = new ObservableCollection<MsgSession>();
                    mapUIFriendMsgSession.Clear();
                    lsSearchUser = new List<ZENROLIX.Model.ContactsItem>();

                    ZENROLIX.JiaoyouOrder.CustomerService.ViewModel.Instance.ResetTopHeaderInfo();
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Zeroes the unread total first, then runs the full logout clear.
        /// </summary>
        private void _reset()
        {
            try
            {
                iNewMsgTotal = 0;
                LogoutClear();
            }
            catch (Exception)
            {
            }
        }

        /*
         * 向指定会话插入消息列表中的消息
         */
        private void DumpFixedMsg(ZENROLIX.Model.MsgSession ms, ObservableCollection<ZENROLIX.Model.MsgItem> vItem)
        {
            try
            {
                // The number of items already shown is used as the offset into the session's
                // messages. Newer messages sit at the end, so older ones are inserted at the
                // front.
                int lastOffset = vItem.Count;

                // More than one page is left. Example: 50 messages and an empty list add items 49
                // down to 30 at the front, giving 30..49 in order.
                if (ms.vMsgItem.Count - lastOffset > MAX_MSG_SHOW_PER_PAGE)
                {
                    for (int i = ms.vMsgItem.Count - 1 - lastOffset; i > ms.vMsgItem.Count - 1 - lastOffset - MAX_MSG_SHOW_PER_PAGE; i--)
                    {
                        vItem.Insert(0, ms.vMsgItem[i]);
                    }
                }
                else if (ms.vMsgItem.Count - lastOffset > 0)
                {
                    // One page or less is left, so all of it is inserted and the session is marked
                    // as having no more history. Example: 12 messages give 0..11.
                    for (int i = ms.vMsgItem.Count - 1 - lastOffset; i >= 0; i--)
                    {
                        vItem.Insert(0, ms.vMsgItem[i]);
                    }
                    ms.bHasMore = false;
                }
                else
                {
                    ms.bHasMore = false;
                }

                long lastTime = 0;

                Dictionary<string, OfficialInvitationCardInfo> dictInviationCard = new Dictionary<string, OfficialInvitationCardInfo>();
                List<MsgItem> lsCommonMsg = new List<MsgItem>();

                foreach (var item in vItem)
                {
                    // A time label is shown when at least 600000 ms have passed since the last
                    // shown label. Example: 1000000 is shown, 1300000 is hidden, and 1700000 is
                    // shown.
                    if (item.lTime - lastTime >= 600000)
                    {
                        item.bShowTime = true;
                        lastTime = item.lTime;
                    }
                    else
                    {
                        item.bShowTime = false;
                    }

                    //-------------
                    //陪玩相关特殊处理
                    if (item.eAccompanyNotifyType == AccompanyNotifyMsgType.kOfficialInvitationCard)
                    {
                        // Invitation cards are deduplicated by order id, and the first card for
                        // each order is kept.
                        if (!dictInviationCard.ContainsKey(item.OfficialInvitationInfo.sOrderId))
                        {
                            dictInviationCard.Add(item.OfficialInvitationInfo.sOrderId, item.OfficialInvitationInfo);
                        }

                        HandleOfficialInvitationCardMasterImage(item.OfficialInvitationExtraInfo);
                    }
                    else if (item.eAccompanyNotifyType == AccompanyNotifyMsgType.kOfficialRcmdMasterCard)
                    {
                        HandleOfficialRcmdMasterCardMsg(item);
                    }
                    else if (item.msgComm != null && !string.IsNullOrEmpty(item.msgComm.sPic) && item.imgPic == null)
                    {
                        lsCommonMsg.Add(item);
                    }
                    //-------------
                }

                //订单邀请卡
                HandleOfficialInvitationCardMsgList(dictInviationCard);
                
                //普通图片消息处理下载
                DownloadCommonMsgImage(lsCommonMsg);

                // Adds an invalid-type placeholder item at the top of the list, unless the first
                // item is already one. An empty list also gets the placeholder.
                MsgItem schemaMsgItem = new MsgItem();
                schemaMsgItem.iDataType = (int)MsgItemType.MIT_INVALID;
                if (vItem.Count > 0 && vItem[0].iDataType != (int)MsgItemType.MIT_INVALID)
                {
                    vItem.Insert(0, schemaMsgItem);
                }
                else if (vItem.Count == 0)
                {
                    vItem.Insert(0, schemaMsgItem);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
