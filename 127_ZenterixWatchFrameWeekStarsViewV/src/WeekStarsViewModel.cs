/*
 * Holds the bindable state behind the week-star leaderboard window in two parallel sets: the Game
 * members are fed by requests with week-star type 2 and the Yule members by type 3. One shared
 * instance, reached through Instance(), subscribes to message-bus notices and login events when it
 * is built. A channel registration, or DoStart with bLiving true, stores the room ids and arms a
 * one-shot five-second timer that fetches both boards' prop ids. Showing the window starts a
 * one-second tick that sends all six board requests on its first tick and again every sixty ticks,
 * until the window is closed. Each board request is throttled to one per second, and its reply is
 * turned into new collections on the UI dispatcher and published by assigning the bound
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.Converter.Interface;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdRoomMgr;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.Login;
using Zenterix.PropertyView.WeekStar.Win;
using Wup;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdLogin;
using GalaSoft.MvvmLight.Threading;
using System.Timers;
using System.Runtime.InteropServices;

namespace Zenterix.WatchFrame.WeekStarsView.ViewModel
{
    /// <summary>
    /// Singleton view model: the constructor is private, so every caller shares the object returned
    /// by Instance(). The window reference, both timers and the request throttle fields are
    /// therefore state for the whole process.
    /// </summary>
    internal class WeekStarsViewModel : ViewModelBase
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        /// <summary>
        /// Holds the top entry of each game prop, taken from the request with iWeekDelta -1.
        /// reqLastGamePropsDetail builds a fresh collection and assigns it here, so bindings see a
        /// new list object rather than item-by-item changes.
        /// </summary>
        public ObservableCollection<WeekStarBestUser> vGameBestUserList
        {
            get { return _vGameBestUserList; }
            // Set stores the value and raises PropertyChanged only when the new value differs from
            // the stored one; the same pattern applies to every property below.
            set { Set("vGameBestUserList", ref _vGameBestUserList, value); }
        }
        /// <summary>
        /// Prop ids of the game board, written by two callbacks. reqGameCurWeekStarPropsIds swaps
        /// in the response's vPropsId list. reqCurGamePropsDetail clears the list it currently
        /// holds and refills it in response order. Whichever reply is handled last therefore sets
        /// the contents.
        /// </summary>
        public List<long> vGamePropIdList = new List<long>();


        #region 每日之星 道具 信息 
        private ObservableCollection<WeekStarBestUser> _vGameBestUserList = new ObservableCollection<WeekStarBestUser>();

        /// <summary>
        /// Icon for each of the four game prop slots. Suffix 1 to 4 matches slot index 0 to 3 in
        /// SetWeekStarPropIds.
        /// </summary>
        private BitmapImage _sGamePropImage1;
        private BitmapImage _sGamePropImage2;
        private BitmapImage _sGamePropImage3;
        private BitmapImage _sGamePropImage4;

        public BitmapImage sGamePropImage1
        {
            get { return _sGamePropImage1; }
            set { Set("sGamePropImage1", ref _sGamePropImage1, value); }
        }
        public BitmapImage sGamePropImage2
        {
            get { return _sGamePropImage2; }
            set { Set("sGamePropImage2", ref _sGamePropImage2, value); }
        }
        public BitmapImage sGamePropImage3
        {
            get { return _sGamePropImage3; }
            set { Set("sGamePropImage3", ref _sGamePropImage3, value); }
        }
        public BitmapImage sGamePropImage4
        {
            get { return _sGamePropImage4; }
            set { Set("sGamePropImage4", ref _sGamePropImage4, value); }
        }
        public string sGamePropName1
        {
            get { return _sGamePropName1; }
            set { Set("sGamePropName1", ref _sGamePropName1, value); }
        }
        public string sGamePropName2
        {
            get { return _sGamePropName2; }
            set { Set("sGamePropName2", ref _sGamePropName2, value); }
        }
        public string sGamePropName3
        {
            get { return _sGamePropName3; }
            set { Set("sGamePropName3", ref _sGamePropName3, value); }
        }
        public string sGamePropName4
        {
            get { return _sGamePropName4; }
            set { Set("sGamePropName4", ref _sGamePropName4, value); }
        }
        /// <summary>
        /// Names start as a single space and stay that way until SetWeekStarPropIds fills the slot.
        /// A slot that a later response does not reach keeps whatever it last held.
        /// </summary>
        private string _sGamePropName1 = " ";
        private string _sGamePropName2 = " ";
        private string _sGamePropName3 = " ";
        private string _sGamePropName4 = " ";
        /// <summary>
        /// Prop id shown in each of the four game slots. The initial 0 makes reqGamePrensePropIndo
        /// skip that slot.
        /// </summary>
        public int[] iGamePropId = new int[4];
        /// <summary>
        /// Score and ranking of the registered presenter for each game slot, written by the
        /// reqGamePrensePropIndo callback. Writes to plain array elements raise no change
        /// notification.
        /// </summary>
        public int[] iGamePrensePropScores = new int[4];
        public int[] iGamePrensePropRank = new int[4];
        /// <summary>
        /// Ten-row ranking list for game slot 0. reqCurGamePropsDetail builds one new collection
        /// per slot, and SetWeekStarPropList assigns it to the matching property of the four.
        /// </summary>
        public ObservableCollection<WeekStarUser> vGamePropUserList1
        {
            get { return _vGamePropUserList1; }
            set { Set("vGamePropUserList1", ref _vGamePropUserList1, value); }
        }
        public ObservableCollection<WeekStarUser> vGamePropUserList2
        {
            get { return _vGamePropUserList2; }
            set { Set("vGamePropUserList2", ref _vGamePropUserList2, value); }
        }
        public ObservableCollection<WeekStarUser> vGamePropUserList3
        {
            get { return _vGamePropUserList3; }
            set { Set("vGamePropUserList3", ref _vGamePropUserList3, value); }
        }
        public ObservableCollection<WeekStarUser> vGamePropUserList4
        {
            get { return _vGamePropUserList4; }
            set { Set("vGamePropUserList4", ref _vGamePropUserList4, value); }
        }
        private ObservableCollection<WeekStarUser> _vGamePropUserList1 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vGamePropUserList2 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vGamePropUserList3 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vGamePropUserList4 = new ObservableCollection<WeekStarUser>();
        private bool _bAnchorGameRankPopVisible;
        private int _iAnchorGamePropScores;
        public bool bAnchorGameRankPopVisible
        {
            get { return _bAnchorGameRankPopVisible; }
            set { Set("bAnchorGameRankPopVisible", ref _bAnchorGameRankPopVisible, value); }
        }

        public int iAnchorGamePropScores
        {
            get { return _iAnchorGamePropScores; }
            set { Set("iAnchorGamePropScores", ref _iAnchorGamePropScores, value); }
        }

        public string sAnchorGamePropRank
        {
            get { return _sAnchorGamePropRank; }
            set { Set("sAnchorGamePropRank", ref _sAnchorGamePropRank, value); }
        }
        private string _sAnchorGamePropRank = "";
        #endregion

        #region 娱乐之星 道具 信息

        /// <summary>
        /// Yule counterpart of vGameBestUserList, filled by reqLastYulePropsDetail. That method
        /// also sets bIsLiveing and, for props with no entry, sets bIsUserUnNull to false.
        /// </summary>
        private ObservableCollection<WeekStarBestUser> _vYuleBestUserList = new ObservableCollection<WeekStarBestUser>();
        public ObservableCollection<WeekStarBestUser> vYuleBestUserList
        {
            get { return _vYuleBestUserList; }
            set { Set("vYuleBestUserList", ref _vYuleBestUserList, value); }
        }
        /// <summary>
        /// Yule prop ids. They are replaced by the type 3 props-ids reply and refilled by
        /// reqCurYulePropsDetail, so the same last-reply-wins rule as vGamePropIdList applies.
        /// </summary>
        public List<long> vYulePropIdList = new List<long>();
        private BitmapImage _sYulePropImage1;
        private BitmapImage _sYulePropImage2;
        private BitmapImage _sYulePropImage3;
        private BitmapImage _sYulePropImage4;
        public BitmapImage sYulePropImage1
        {
            get { return _sYulePropImage1; }
            set { Set("sYulePropImage1", ref _sYulePropImage1, value); }
        }
        public BitmapImage sYulePropImage2
        {
            get { return _sYulePropImage2; }
            set { Set("sYulePropImage2", ref _sYulePropImage2, value); }
        }
        public BitmapImage sYulePropImage3
        {
            get { return _sYulePropImage3; }
            set { Set("sYulePropImage3", ref _sYulePropImage3, value); }
        }
        public BitmapImage sYulePropImage4
        {
            get { return _sYulePropImage4; }
            set { Set("sYulePropImage4", ref _sYulePropImage4, value); }
        }

        public string sYulePropName1
        {
            get { return _sYulePropName1; }
            set { Set("sYulePropName1", ref _sYulePropName1, value); }
        }
        public string sYulePropName2
        {
            get { return _sYulePropName2; }
            set { Set("sYulePropName2", ref _sYulePropName2, value); }
        }
        public string sYulePropName3
        {
            get { return _sYulePropName3; }
            set { Set("sYulePropName3", ref _sYulePropName3, value); }
        }
        public string sYulePropName4
        {
            get { return _sYulePropName4; }
            set { Set("sYulePropName4", ref _sYulePropName4, value); }
        }
        private string _sYulePropName1 = " ";
        private string _sYulePropName2 = " ";
        private string _sYulePropName3 = " ";
        private string _sYulePropName4 = " ";

        /// <summary>
        /// Yule counterparts of the slot id, presenter score and presenter rank arrays. They are
        /// filled by SetWeekStarPropIds with isGame false and by reqYulePrensePropIndo.
        /// </summary>
        public int[] iYulePropId = new int[4];
        public int[] iYulePrensePropScores = new int[4];
        public int[] iYulePrensePropRank = new int[4];
        public ObservableCollection<WeekStarUser> vYulePropUserList1
        {
            get { return _vYulePropUserList1; }
            set { Set("vYulePropUserList1", ref _vYulePropUserList1, value); }
        }
        public ObservableCollection<WeekStarUser> vYulePropUserList2
        {
            get { return _vYulePropUserList2; }
            set { Set("vYulePropUserList2", ref _vYulePropUserList2, value); }
        }
        public ObservableCollection<WeekStarUser> vYulePropUserList3
        {
            get { return _vYulePropUserList3; }
            set { Set("vYulePropUserList3", ref _vYulePropUserList3, value); }
        }
        public ObservableCollection<WeekStarUser> vYulePropUserList4
        {
            get { return _vYulePropUserList4; }
            set { Set("vYulePropUserList4", ref _vYulePropUserList4, value); }
        }
        private ObservableCollection<WeekStarUser> _vYulePropUserList1 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vYulePropUserList2 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vYulePropUserList3 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vYulePropUserList4 = new ObservableCollection<WeekStarUser>();
        private bool _bAnchorYuleRankPopVisible;
        private int _iAnchorYulePropScores;
        public bool bAnchorYuleRankPopVisible
        {
            get { return _bAnchorYuleRankPopVisible; }
            set { Set("bAnchorYuleRankPopVisible", ref _bAnchorYuleRankPopVisible, value); }
        }

        public int iAnchorYulePropScores
        {
            get { return _iAnchorYulePropScores; }
            set { Set("iAnchorYulePropScores", ref _iAnchorYulePropScores, value); }
        }

        public string sAnchorYulePropRank
        {
            get { return _sAnchorYulePropRank; }
            set { Set("sAnchorYulePropRank", ref _sAnchorYulePropRank, value); }
        }
        private string _sAnchorYulePropRank = "";
        #endregion

        /// <summary>
        /// Mirrors loginProxy. It is seeded from LoginArgs in InitializeLoginProxy and then updated
        /// only by LoginProxy_EventLogin.
        /// </summary>
        public bool IsLogin { get; set; }
        /// <summary>
        /// Room identifiers, stored from a TafRegister notice or from DoStart. The presenter
        /// ranking requests read lPid from the network layer's tafRegister, not from this property.
        /// </summary>
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }

        /// <summary>
        /// Opened by HelpCmd without the IsWebUrl check that the board links go through.
        /// </summary>
        public string sMoreInfoUrl = "https://blog.example/policy/448";

        /// <summary>
        /// Taken from the network layer when the singleton is built; InitializeLoginProxy
        /// subscribes to its EventLogin.
        /// </summary>
        public LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
        public long[] lStartTimeStamp = new long[2];
        public long[] lEndTimeStamp = new long[2];


        #region 巅峰榜 信息
        /// <summary>
        /// Combined flag, recomputed by both props-ids callbacks from the two stored per-board
        /// types. It is 1 when either type is 1 and 0 otherwise. Example: game 1 and yule 0 give 1;
        /// both 0 give 0.
        /// </summary>
        public int iWeekStarsType
        {
            get { return _iWeekStarsType; }
            set { Set("iWeekStarsType", ref _iWeekStarsType, value); }
        }
        /// <summary>
        /// iType from the latest type 2 props-ids reply, and 0 until one arrives. It is read by the
        /// yule callback as well when it recomputes iWeekStarsType.
        /// </summary>
        public int iGameWeekStarsType
        {
            get { return _iGameWeekStarsType; }
            set { Set("iGameWeekStarsType", ref _iGameWeekStarsType, value); }
        }

        public int iYuleWeekStarsType
        {
            get { return _iYuleWeekStarsType; }
            set { Set("iYuleWeekStarsType", ref _iYuleWeekStarsType, value); }
        }
        /// <summary>
        /// Title of the current game board, set by reqCurGamePropsDetail from the reply's sTitle.
        /// </summary>
        public string sGameWeekStarsTitle
        {
            get { return _sGameWeekStarsTitle; }
            set { Set("sGameWeekStarsTitle", ref _sGameWeekStarsTitle, value); }
        }
        public string sYuleWeekStarsTitle
        {
            get { return _sYuleWeekStarsTitle; }
            set { Set("sYuleWeekStarsTitle", ref _sYuleWeekStarsTitle, value); }
        }

        private string _sGameWeekStarsTitle = " ";
        private string _sYuleWeekStarsTitle = " ";
        /// <summary>
        /// Board links from the current-detail replies. The initial single space has length 1, so
        /// GotoGameMore and GotoYuleMore fail their Length &gt; 4 test and launch nothing until a
        /// reply sets a real URL.
        /// </summary>
        public string sGameWeekStarsUrl = " ";
        public string sYuleWeekStarsUrl = " ";

        #endregion

        #region 界面控制
        /// <summary>
        /// Selected board tab: 0 shows game and 1 shows yule. It is set by SwitchTypeCmd and by
        /// WeekStarTypeChangeNotice, and CleanState resets it to 0.
        /// </summary>
        public int iWeekStarsRankCurIndex
        {
            get { return _iWeekStarsRankCurIndex; }
            set { Set("iWeekStarsRankCurIndex", ref _iWeekStarsRankCurIndex, value); }
        }


        /// <summary>
        /// Number of _updateTick ticks left before the next full refresh. ShowWeekStarsWin sets it
        /// to 1 so the first tick refreshes at once. CheckTimer_Elapsed reloads it to 60 after each
        /// refresh.
        /// </summary>
        public int iRefreshTime
        {
            get { return _iRefreshTime; }
            set { Set("iRefreshTime", ref _iRefreshTime, value); }
        }

        public bool bAwardPopVisible
        {
            get { return _bAwardPopVisible; }
            set { Set("bAwardPopVisible", ref _bAwardPopVisible, value); }
        }
        public bool bRulesPopVisible
        {
            get { return _bRulesPopVisible; }
            set { Set("bRulesPopVisible", ref _bRulesPopVisible, value); }
        }
        #endregion
        /// <summary>
        /// Avatar and nickname of the live presenter, copied from each LiveInfoNotice.
        /// </summary>
        public string sAnchorAvatarUri
        {
            get { return _sAnchorAvatarUri; }
            set { Set("sAnchorAvatarUri", ref _sAnchorAvatarUri, value); }
        }
        public string sAnchorNick
        {
            get { return _sAnchorNick; }
            set { Set("sAnchorNick", ref _sAnchorNick, value); }
        }
        private int _iWeekStarsType;
        private int _iGameWeekStarsType;
        private int _iYuleWeekStarsType;
        private int _iWeekStarsRankCurIndex = 0;//默认选中游戏
        private int _iRefreshTime;
        private bool _bAwardPopVisible = false;
        private bool _bRulesPopVisible = false;
        /// <summary>
        /// The board window while it exists. It is null until ShowWeekStarsWin creates it and is
        /// reset to null by the window's Closed handler. Hiding through WeekStarsCloseCmd keeps the
        /// reference, so the refresh countdown keeps running.
        /// </summary>
        private WeekStarWin _mainWin;
        /// <summary>
        /// Last bRegister flag received in a TafRegister notice.
        /// </summary>
        private bool bChanRegisted;
        private string _sAnchorAvatarUri = "";
        private string _sAnchorNick = "";

        #region 主播侧
        /// <summary>
        /// One-second tick that drives the refresh countdown. AutoReset keeps its default of true,
        /// so Elapsed fires repeatedly on a thread-pool thread while the timer is enabled.
        /// </summary>
        private Timer _updateTick = new Timer(1000);
        /// <summary>
        /// Five-second delay between a registration or DoStart and the first props-ids fetch. The
        /// constructor turns AutoReset off, so each Start produces a single Elapsed.
        /// </summary>
        private Timer _delayTick = new Timer(5000);
        public static WeekStarsViewModel _instance = null;
        private static readonly object LockInstance = new object();
        private Timer eventTimer = new Timer();
        /// <summary>
        /// Double-checked locking. The outer null test skips the lock once the instance exists. The
        /// inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static WeekStarsViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new WeekStarsViewModel();
                    }
                }
            }

            return _instance;
        }
        /// <summary>
        /// Wires the bus handlers and the login subscription, then attaches both timer handlers.
        /// Neither timer is started here, so nothing is requested until a registration notice,
        /// DoStart or the window being shown.
        /// </summary>
        private WeekStarsViewModel()
        {
            InitializeAction();
            InitializeLoginProxy();
            _delayTick.Elapsed += DelayTimer_Elapsed;
            _delayTick.AutoReset = false;
            _updateTick.Elapsed += CheckTimer_Elapsed;
        }
        /// <summary>
        /// Registers handlers on the shared bus for four message types: channel registration,
        /// live-room info, a board-type change, and a request to show the window on the presenter
        /// side.
        /// </summary>
        private void InitializeAction()
        {
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(TafRegister), (obj) =>
            {
                try
                {
                    TafRegister _Register = obj as TafRegister;
                    if (_Register != null)
                    {
                        // A registration with bRegister true stores the room ids and arms the
                        // delayed props-ids fetch. A false one runs the base Cleanup and then
                        // CleanState, which closes the window and stops the refresh tick.
                        bChanRegisted = _Register.bRegister;
                        if (_Register.bRegister)
                        {
                            lPid = _Register.lPid;
                            lTid = _Register.lTid;
                            lSid = _Register.lSid;
                            _delayTick.Start();
                        }
                        else
                        {
                            Cleanup();
                            CleanState();
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            });
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(LiveInfoNotice), (obj) =>
            {
                LiveInfoNotice _LiveInfoNotice = obj as LiveInfoNotice;
                if (_LiveInfoNotice != null)
                {
                    // Copied straight into the bound properties, without switching to the UI
                    // thread; a message of another type fails the cast and is ignored.
                    sAnchorAvatarUri = _LiveInfoNotice.sAvatarUri;
                    sAnchorNick = _LiveInfoNotice.sNick;
                }
            });
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(WeekStarTypeChangeNotice), (obj) =>
            {
                WeekStarTypeChangeNotice _WeekStarTypeChangeNotice = obj as WeekStarTypeChangeNotice;
                if (_WeekStarTypeChangeNotice != null)
                {
                    // Type 2 selects the game tab (index 0). Every other value, including 3,
                    // selects index 1.
                    if (_WeekStarTypeChangeNotice.iWeekStarType == 2)
                    {
                        iWeekStarsRankCurIndex = 0;
                    }
                    else
                    {
                        iWeekStarsRankCurIndex = 1;
                    }
                }
            });
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(ShowWeekStarRankForAnchorSide), (obj) =>
            {
                try
                {
                    // CheckBeginInvokeOnUI runs the action directly when already on the UI thread
                    // and queues it otherwise. The window must be created on the UI thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            ShowWeekStarsWin();
                        }
                        catch (Exception ex)
                        {

                        }
                    });
                }
                catch (Exception ex)
                {

                }
            });

        }
        /// <summary>
        /// Resets the presenter-side view. Closing the window fires its Closed handler, which nulls
        /// _mainWin and stops the tick. The explicit Stop covers the case where no window exists.
        /// The tab then returns to game. Everything is queued to the UI thread, so when called from
        /// another thread it completes after this method returns.
        /// </summary>
        private void CleanState()
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (_mainWin != null)
                        {
                            _mainWin.Close();
                        }
                        // Stops a tick that is still running when no window was open to trigger
                        // the Closed handler.
                        if (_updateTick.Enabled)
                        {
                            _updateTick.Stop();
                        }
                        iWeekStarsRankCurIndex = 0;
                    }
                    catch (Exception ex)
                    {

                    }
                });
            }
            catch (Exception ex)
            {

            }
        }
        #endregion


        /// <summary>
        /// Subscribes first and then reads the current state, so the login flag is taken even if no
        /// later event arrives. A null LoginArgs leaves IsLogin false. Any failure is posted to the
        /// bus as a TafLog message instead of being thrown.
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {
                loginProxy.EventLogin += LoginProxy_EventLogin;
                if (loginProxy.LoginArgs != null)
                {
                    IsLogin = loginProxy.LoginArgs.bLogin;
                }
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message.ToString());
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Raised with true after a successful login and with false while logging out, after
        /// IsLogin has been updated. It is invoked synchronously on the thread that delivered the
        /// login event.
        /// </summary>
        public event System.Action<bool> LoginEvent;

        /// <summary>
        /// Only SSUCCESS and LOGGINGOUT change state. A null argument or any other notice type
        /// leaves everything as it was.
        /// </summary>
        private void LoginProxy_EventLogin(object sender, LoginEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }
                if (e.NoticeType == LoginNotice.LoginNoticeType.SSUCCESS)
                {
                    IsLogin = true;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                    });
                    LoginEvent?.Invoke(true);
                }
                else if (e.NoticeType == LoginNotice.LoginNoticeType.LOGGINGOUT)
                {
                    IsLogin = false;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                    });
                    LoginEvent?.Invoke(false);
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Throttle helper. It returns the current tick count when more than 1000 ms have passed
        /// since lastTickCount, and 0 otherwise to mean "too soon". Unsigned subtraction keeps the
        /// difference correct across the 32-bit wrap. Example: last 5000 and now 5600 give 600, so
        /// 0 is returned. Now 6200 gives 1200, so 6200 is returned and the caller stores it. With
        /// last 0 (never sent), any count above 1000 passes.
        /// </summary>
        public uint CheckReqTime(uint lastTickCount)
        {

            uint currCount = Win32.GetTickCount();
            if (currCount - lastTickCount > 1000)
            {
                return currCount;
            }
            return 0;
        }

        /// <summary>
        /// Measures stringInfo in a fixed typeface at fontSize, adds 10 px of padding and truncates
        /// to int. When maxWidth is positive the result is clamped to it; the default -1 means no
        /// limit. Example: a measured 83.6 becomes 93, and with maxWidth 80 the result is 80. Any
        /// exception, such as a null string, yields 0.
        /// </summary>
        public int GetTextWidth(string stringInfo, int fontSize, int maxWidth = -1)
        {

            try
            {
                Typeface fontInfo = new Typeface("微软雅黑");
                FormattedText ftInfo = new FormattedText(stringInfo, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, fontInfo, fontSize, Brushes.White);
                int iWidth = (int)ftInfo.WidthIncludingTrailingWhitespace + 10;
                if (maxWidth > 0 && iWidth > maxWidth)
                {
                    return maxWidth;
                }
                return iWidth;
            }
            catch (System.Exception ex)
            {
            }
            return 0;
        }
        /// <summary>
        /// Name and icon lookups go through the property module by prop id. Callers narrow the long
        /// ids from the replies to int first.
        /// </summary>
        private string GetPropName(int propId)
        {
            return PropertyImpl.GetPropName(propId);
        }
        private BitmapImage GetPropImage(int propId)
        {
            return PropertyImpl.GetPropertyImageById(propId);
        }
        /// <summary>
        /// Assigns a newly built ranking list to the bound property of slot index 0 to 3 on the
        /// chosen board; any other index reaches the default case and is dropped. Assigning the
        /// property, rather than editing the old collection, is what raises the change
        /// notification.
        /// </summary>
        private void SetWeekStarPropList(bool isGame, int index, ref ObservableCollection<WeekStarUser> list)
        {
            if (index < 0 && index > 4)
            {
                return;
            }
            if (isGame)
            {
                switch (index)
                {
                    case 0:
                        vGamePropUserList1 = list;
                        break;
                    case 1:
                        vGamePropUserList2 = list;
                        break;
                    case 2:
                        vGamePropUserList3 = list;
                        break;
                    case 3:
                        vGamePropUserList4 = list;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (index)
                {
                    case 0:
                        vYulePropUserList1 = list;
                        break;
                    case 1:
                        vYulePropUserList2 = list;
                        break;
                    case 2:
                        vYulePropUserList3 = list;
                        break;
                    case 3:
                        vYulePropUserList4 = list;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Fills one slot of a board: icon and name come from the prop module, then the id is
        /// recorded and the presenter's own ranking on that prop is requested at once. The id
        /// arrays have four elements, so an index of 4 or more passes the switch's default case but
        /// throws at the array write. In the detail callbacks that exception ends the loop through
        /// their catch.
        /// </summary>
        private void SetWeekStarPropIds(bool isGame, int index, int propId)
        {
            if (index < 0 && index > 4)
            {
                return;
            }
            if (isGame)
            {
                switch (index)
                {
                    case 0:
                        sGamePropImage1 = GetPropImage(propId);
                        sGamePropName1 = GetPropName(propId);
                        break;
                    case 1:
                        sGamePropImage2 = GetPropImage(propId);
                        sGamePropName2 = GetPropName(propId);
                        break;
                    case 2:
                        sGamePropImage3 = GetPropImage(propId);
                        sGamePropName3 = GetPropName(propId);
                        break;
                    case 3:
                        sGamePropImage4 = GetPropImage(propId);
                        sGamePropName4 = GetPropName(propId);
                        break;
                    default:
                        break;
                }
                iGamePropId[index] = propId;
                reqGamePrensePropIndo(index);
            }
            else
            {
                switch (index)
                {
                    case 0:
                        sYulePropImage1 = GetPropImage(propId);
                        sYulePropName1 = GetPropName(propId);
                        break;
                    case 1:
                        sYulePropImage2 = GetPropImage(propId);
                        sYulePropName2 = GetPropName(propId);
                        break;
                    case 2:
                        sYulePropImage3 = GetPropImage(propId);
                        sYulePropName3 = GetPropName(propId);
                        break;
                    case 3:
                        sYulePropImage4 = GetPropImage(propId);
                        sYulePropName4 = GetPropName(propId);
                        break;
                    default:
                        break;
                }
                iYulePropId[index] = propId;
                reqYulePrensePropIndo(index);
            }

        }

        /// <summary>
        /// Formats a rank for display. Ranks 1 to 99 print as the number; 0, negatives and anything
        /// above 99 print as "99+". Examples: 7 gives "7", 100 gives "99+", and 0 gives "99+".
        /// </summary>
        public string GetAnchorProRankString(int iRank)
        {
            string strRank = "";
            try
            {
                if (iRank > 99 || iRank <= 0)
                {
                    strRank = "99+";
                }
                else
                {
                    strRank = iRank.ToString();
                }
            }
            catch (Exception ex)
            {

            }
            return strRank;
        }

        #region 请求 
        /// <summary>
        /// Tick count of the last request of this kind that was sent, with 0 meaning none yet. Each
        /// request method owns one such field, so the one-per-second throttle applies separately to
        /// each request type.
        /// </summary>
        private uint lastReqGameCurWeekStarPropsIds = 0;
        /// <summary>
        /// Asks the "liveui" service for the current game prop ids, with type 2 and game id 0. The
        /// reply is decoded in the network callback and the state changes are queued to the UI
        /// thread. A null decoded reply leaves all state untouched.
        /// </summary>
        private void reqGameCurWeekStarPropsIds()
        {
            try
            {
                uint curTickCount = CheckReqTime(lastReqGameCurWeekStarPropsIds);
                if (curTickCount == 0)
                {
                    return;
                }
                lastReqGameCurWeekStarPropsIds = curTickCount;
                ZENTERIX.WeekStarPropsIdsReq reqData = new ZENTERIX.WeekStarPropsIdsReq();
                reqData.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                reqData.iWeekStarType = 2;
                reqData.iGameID = 0;
                TafReq req = new TafReq();
                req.eReqMode = TafReq.ReqModeTag.FUNC_RESP;
                req.Pack = WupHelper.MakeupPacket(reqData, "liveui", "getCurWeekStarPropsIds");
                req.act = (UniPacket pk) =>
                {
                    ZENTERIX.WeekStarPropsIds rsp = WupHelper.PacketToResp<ZENTERIX.WeekStarPropsIds>(pk);
                    if (rsp != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                // Stores this board's type first, so the combined flag below sees
                                // the new game value together with the last known yule value.
                                iGameWeekStarsType = rsp.iType;
                                if (iYuleWeekStarsType == 1 || iGameWeekStarsType == 1)
                                {
                                    iWeekStarsType = 1;
                                }
                                else
                                {
                                    iWeekStarsType = 0;
                                }
                                // Empties the list object currently held and then replaces the
                                // reference with the reply's own list object. Later Add calls from
                                // reqCurGamePropsDetail go into that object.
                                vGamePropIdList.Clear();
                                vGamePropIdList = rsp.vPropsId;
                            }
                            catch (Exception ex)
                            {
                            }
                        });
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
            }
        }

        private uint lastReqYuleCurWeekStarPropsIds = 0;
        /// <summary>
        /// Same flow as reqGameCurWeekStarPropsIds with type 3, feeding iYuleWeekStarsType and
        /// vYulePropIdList; it also recomputes the combined iWeekStarsType.
        /// </summary>
        private void reqYuleCurWeekStarPropsIds()
        {
            try
            {
                uint curTickCount = CheckReqTime(lastReqYuleCurWeekStarPropsIds);
                if (curTickCount == 0)
                {
                    return;
                }
                lastReqYuleCurWeekStarPropsIds = curTickCount;
                ZENTERIX.WeekStarPropsIdsReq reqData = new ZENTERIX.WeekStarPropsIdsReq();
                reqData.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                reqData.iWeekStarType = 3;
                reqData.iGameID = 0;
                TafReq req = new TafReq();
                req.eReqMode = TafReq.ReqModeTag.FUNC_RESP;
                req.Pack = WupHelper.MakeupPacket(reqData, "liveui", "getCurWeekStarPropsIds");
                req.act = (UniPacket pk) =>
                {
                    ZENTERIX.WeekStarPropsIds rsp = WupHelper.PacketToResp<ZENTERIX.WeekStarPropsIds>(pk);
                    if (rsp != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                vYulePropIdList.Clear();
                                iYuleWeekStarsType = rsp.iType;
                                if (iYuleWeekStarsType == 1 || iGameWeekStarsType == 1)
                                {
                                    iWeekStarsType = 1;
                                }
                                else
                                {
                                    iWeekStarsType = 0;
                                }
                                vYulePropIdList = rsp.vPropsId;
                            }
                            catch (Exception ex)
                            {
                            }
                        });
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
            }
        }

        private uint lastReqLastGamePropsDetail = 0;
        /// <summary>
        /// Builds the game best-user list from the request with type 2 and iWeekDelta -1. It makes
        /// one row per prop in reply order, and each row uses only element 0 of that prop's
        /// ranking.
        /// </summary>
        private void reqLastGamePropsDetail()
        {
            try
            {
                uint curTickCount = CheckReqTime(lastReqLastGamePropsDetail);
                if (curTickCount == 0)
                {
                    return;
                }
                lastReqLastGamePropsDetail = curTickCount;
                ZENTERIX.WeekStarPropsReq reqData = new ZENTERIX.WeekStarPropsReq();
                reqData.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                reqData.iWeekStarType = 2;
                reqData.iWeekDelta = -1;
                TafReq req = new TafReq();
                req.eReqMode = TafReq.ReqModeTag.FUNC_RESP;
                req.Pack = WupHelper.MakeupPacket(reqData, "liveui", "getWeekStarPropsDetail");
                req.act = (UniPacket pk) =>
                {
                    ZENTERIX.WeekStarProps rsp = WupHelper.PacketToResp<ZENTERIX.WeekStarProps>(pk);
                    if (rsp != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                ObservableCollection<WeekStarBestUser> listData = new ObservableCollection<WeekStarBestUser>();
                                for (int i = 0; i < rsp.vStartProps.Count; i++)
                                {
                                    WeekStarBestUser data = new WeekStarBestUser();

                                    data.propId = rsp.vStartProps.ElementAt(i).lPropsId;
                                    data.sPropImage = GetPropImage((int)data.propId);
                                    data.sPropName = GetPropName((int)data.propId);
                                    if (rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count > 0)
                                    {
                                        data.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sNickname;
                                        string sFaceURL = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sFaceURL;
                                        // An empty face URL marks the row as having no picture. A
                                        // non-empty one must parse as an absolute URI; otherwise
                                        // the Uri constructor throws, the catch abandons the whole
                                        // list, and the previously bound list stays.
                                        data.bIsUserUnNull = (sFaceURL.Length > 0);
                                        if (data.bIsUserUnNull)
                                        {
                                            BitmapImage tmpImage = new BitmapImage();
                                            tmpImage.BeginInit();
                                            tmpImage.UriSource = new System.Uri(sFaceURL);
                                            tmpImage.EndInit();
                                            data.sImage = sFaceURL;
                                        }
                                        data.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lPId;
                                        data.iCount = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).iPropsNum;
                                        data.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lTid;
                                        data.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lSid;

                                    }
                                    else
                                    {
                                        // A prop with no ranking entry still gets a row, with a
                                        // fixed placeholder nickname, no image and bIsUserUnNull
                                        // set to true.
                                        data.sNick = "没有主播达成周星";
                                        data.sImage = null;
                                        data.bIsUserUnNull = true;
                                    }
                                    listData.Add(data);
                                }
                                // Publishes the whole list in one assignment; a reply with no
                                // props yields an empty list.
                                vGameBestUserList = listData;
                            }
                            catch (Exception ex)
                            {
                            }
                        });
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
            }
        }
        private uint lastReqLastYulePropsDetail = 0;
        /// <summary>
        /// Yule version of reqLastGamePropsDetail with type 3. It differs in also computing
        /// bIsLiveing and in how rows with no entry are filled.
        /// </summary>
        private void reqLastYulePropsDetail()
        {
            try
            {
                uint curTickCount = CheckReqTime(lastReqLastYulePropsDetail);
                if (curTickCount == 0)
                {
                    return;
                }
                lastReqLastYulePropsDetail = curTickCount;
                ZENTERIX.WeekStarPropsReq reqData = new ZENTERIX.WeekStarPropsReq();
                reqData.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                reqData.iWeekStarType = 3;
                reqData.iWeekDelta = -1;
                TafReq req = new TafReq();
                req.eReqMode = TafReq.ReqModeTag.FUNC_RESP;
                req.Pack = WupHelper.MakeupPacket(reqData, "liveui", "getWeekStarPropsDetail");
                req.act = (UniPacket pk) =>
                {
                    ZENTERIX.WeekStarProps rsp = WupHelper.PacketToResp<ZENTERIX.WeekStarProps>(pk);
                    if (rsp != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                ObservableCollection<WeekStarBestUser> listData = new ObservableCollection<WeekStarBestUser>();
                                for (int i = 0; i < rsp.vStartProps.Count; i++)
                                {
                                    WeekStarBestUser data = new WeekStarBestUser();

                                    data.propId = rsp.vStartProps.ElementAt(i).lPropsId;
                                    data.sPropImage = GetPropImage((int)data.propId);
                                    data.sPropName = GetPropName((int)data.propId);
                                    if (rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count > 0)
                                    {
                                        data.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sNickname;
                                        string sFaceURL = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sFaceURL;
                                        data.bIsUserUnNull = (sFaceURL.Length > 0);
                                        if (data.bIsUserUnNull)
                                        {
                                            BitmapImage tmpImage = new BitmapImage();
                                            tmpImage.BeginInit();
                                            tmpImage.UriSource = new System.Uri(sFaceURL);
                                            tmpImage.EndInit();
                                            data.sImage = sFaceURL;
                                        }
                                        data.iCount = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).iPropsNum;
                                        data.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lPId;
                                        data.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lTid;
                                        data.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lSid;
                                        // A row counts as live only when both lTid and lSid are
                                        // non-zero.
                                        data.bIsLiveing = data.lTid != 0 && data.lSid != 0;
                                    }
                                    else
                                    {
                                        // A prop with no entry gets the placeholder nickname,
                                        // bIsUserUnNull set to false, and the ids and count set to
                                        // 0.
                                        data.sNick = "没有主播达成周星";
                                        data.sImage = null;
                                        data.bIsUserUnNull = false;
                                        data.lTid = 0;
                                        data.lSid = 0;
                                        data.iCount = 0;
                                    }
                                    listData.Add(data);
                                }

                                vYuleBestUserList = listData;
                            }
                            catch (Exception ex)
                            {
                            }
                        });
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
            }
        }
        private uint lastReqCurGamePropsDetail = 0;
        /// <summary>
        /// Builds the current game board with type 2 and iWeekDelta 0: it sets the title and link,
        /// and for each prop slot builds a ten-row ranking list. Rows follow reply order with a
        /// one-based iRank, and the list is padded with placeholder rows up to rank 10.
        /// </summary>
        private void reqCurGamePropsDetail()
        {
            try
            {
                uint curTickCount = CheckReqTime(lastReqCurGamePropsDetail);
                if (curTickCount == 0)
                {
                    return;
                }
                lastReqCurGamePropsDetail = curTickCount;
                ZENTERIX.WeekStarPropsReq reqData = new ZENTERIX.WeekStarPropsReq();
                reqData.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                reqData.iWeekStarType = 2;
                reqData.iWeekDelta = 0;
                TafReq req = new TafReq();
                req.eReqMode = TafReq.ReqModeTag.FUNC_RESP;
                req.Pack = WupHelper.MakeupPacket(reqData, "liveui", "getWeekStarPropsDetail");
                req.act = (UniPacket pk) =>
                {
                    ZENTERIX.WeekStarProps rsp = WupHelper.PacketToResp<ZENTERIX.WeekStarProps>(pk);
                    if (rsp != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                sGameWeekStarsTitle = rsp.sTitle;
                                sGameWeekStarsUrl = rsp.sUrl;
                                // Rebuilt from this reply in order, so position i here matches
                                // slot i in SetWeekStarPropIds.
                                vGamePropIdList.Clear();
                                for (int index = 0; index < rsp.vStartProps.Count; index++)
                                {
                                    ObservableCollection<WeekStarUser> tmpList = new ObservableCollection<WeekStarUser>();
                                    long propId = rsp.vStartProps.ElementAt(index).lPropsId;
                                    vGamePropIdList.Add(propId);
                                    int rank = 0;
                                    // rank is declared outside the loop so the padding loop below
                                    // continues from the first unfilled position.
                                    for (; rank < rsp.vStartProps.ElementAt(index).vTopNPresenterItem.Count; rank++)
                                    {

                                        WeekStarUser anchor = new WeekStarUser();
                                        anchor.iRank = rank + 1;
                                        anchor.sNick = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).sNickname;
                                        // Avatars are loaded only for positions 0 to 3, which are
                                        // ranks 1 to 4; later rows never show a picture.
                                        if (rank <= 3)
                                        {
                                            string sFaceURL = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).sFaceURL;
                                            anchor.bIsUserUnNull = (sFaceURL.Length > 0);
                                            if (anchor.bIsUserUnNull)
                                            {
                                                BitmapImage tmpImage = new BitmapImage();
                                                tmpImage.BeginInit();
                                                tmpImage.UriSource = new System.Uri(sFaceURL);
                                                tmpImage.EndInit();
                                                anchor.sImage = sFaceURL;
                                            }
                                        }
                                        else
                                        {
                                            anchor.bIsUserUnNull = false;
                                            anchor.sImage = null;
                                        }
                                        anchor.iCount = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).iPropsNum;
                                        anchor.lPid = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).lPId;
                                        anchor.lTid = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).lTid;
                                        anchor.lSid = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).lSid;
                                        anchor.bIsLiveing = anchor.lTid != 0 && anchor.lSid != 0;
                                        tmpList.Add(anchor);
                                    }
                                    // Pads the list to ten rows. With 3 entries, ranks 4 to 10
                                    // become placeholders. With 10 or more entries nothing is
                                    // added and every entry is kept.
                                    for (; rank < 10; rank++)
                                    {
                                        WeekStarUser anchor = new WeekStarUser();
                                        anchor.iRank = rank + 1;
                                        anchor.sNick = "虚位以待";
                                        anchor.sImage = null;
                                        anchor.bIsUserUnNull = false;
                                        tmpList.Add(anchor);
                                    }
                                    // Slot details are set before the list is assigned.
                                    // SetWeekStarPropIds also sends the presenter ranking request
                                    // for this prop.
                                    SetWeekStarPropIds(true, index, (int)propId);
                                    SetWeekStarPropList(true, index, ref tmpList);
                                }
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                        });
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
            }
        }
        private uint lastReqCurYulePropsDetail = 0;
        /// <summary>
        /// Same flow as reqCurGamePropsDetail with type 3. It feeds the Yule title, link, prop ids
        /// and the four slot lists, and triggers the yule presenter ranking requests.
        /// </summary>
        private void reqCurYulePropsDetail()
        {
            try
            {
                uint curTickCount = CheckReqTime(lastReqCurYulePropsDetail);
                if (curTickCount == 0)
                {
                    return;
                }
                lastReqCurYulePropsDetail = curTickCount;
                ZENTERIX.WeekStarPropsReq reqData = new ZENTERIX.WeekStarPropsReq();
                reqData.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                reqData.iWeekStarType = 3;
                reqData.iWeekDelta = 0;
                TafReq req = new TafReq();
                req.eReqMode = TafReq.ReqModeTag.FUNC_RESP;
                req.Pack = WupHelper.MakeupPacket(reqData, "liveui", "getWeekStarPropsDetail");
                req.act = (UniPacket pk) =>
                {
                    ZENTERIX.WeekStarProps rsp = WupHelper.PacketToResp<ZENTERIX.WeekStarProps>(pk);
                    if (rsp != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                sYuleWeekStarsTitle = rsp.sTitle;
                                sYuleWeekStarsUrl = rsp.sUrl;
                                vYulePropIdList.Clear();
                                for (int index = 0; index < rsp.vStartProps.Count; index++)
                                {
                                    ObservableCollection<WeekStarUser> tmpList = new ObservableCollection<WeekStarUser>();
                                    long propId = rsp.vStartProps.ElementAt(index).lPropsId;
                                    vYulePropIdList.Add(propId);
                                    int rank = 0;
                                    for (; rank < rsp.vStartProps.ElementAt(index).vTopNPresenterItem.Count; rank++)
                                    {

                                        WeekStarUser anchor = new WeekStarUser();
                                        anchor.iRank = rank + 1;
                                        anchor.sNick = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).sNickname;
                                        if (rank <= 3)
                                        {
                                            string sFaceURL = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).sFaceURL;
                                            anchor.bIsUserUnNull = (sFaceURL.Length > 0);
                                            if (anchor.bIsUserUnNull)
                                            {
                                                BitmapImage tmpImage = new BitmapImage();
                                                tmpImage.BeginInit();
                                                tmpImage.UriSource = new System.Uri(sFaceURL);
                                                tmpImage.EndInit();
                                                anchor.sImage = sFaceURL;
                                            }
                                        }
                                        else
                                        {
                                            anchor.bIsUserUnNull = false;
                                            anchor.sImage = null;
                                        }
                                        anchor.iCount = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).iPropsNum;
                                        anchor.lPid = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).lPId;
                                        anchor.lTid = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).lTid;
                                        anchor.lSid = rsp.vStartProps.ElementAt(index).vTopNPresenterItem.ElementAt(rank).lSid;
                                        anchor.bIsLiveing = anchor.lTid != 0 && anchor.lSid != 0;
                                        tmpList.Add(anchor);
                                    }
                                    for (; rank < 10; rank++)
                                    {
                                        WeekStarUser anchor = new WeekStarUser();
                                        anchor.iRank = rank + 1;
                                        anchor.sNick = "虚位以待";
                                        anchor.sImage = null;
                                        anchor.bIsUserUnNull = false;
                                        tmpList.Add(anchor);
                                    }
                                    SetWeekStarPropIds(false, index, (int)propId);
                                    SetWeekStarPropList(false, index, ref tmpList);
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        });
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Requests the registered presenter's current-week ranking on the game prop in slot index.
        /// An index outside 0 to 3 or an empty slot (prop id 0) sends nothing. There is no throttle
        /// here; the request goes out once per slot each time reqCurGamePropsDetail handles a
        /// reply.
        /// </summary>
        private void reqGamePrensePropIndo(int index)
        {
            try
            {
                if (index < 0 || index >= 4)
                {
                    return;
                }
                int propId = iGamePropId[index];
                if ((propId == 0))
                {
                    return;
                }
                ZENTERIX.PrensenterRankingReq reqData = new ZENTERIX.PrensenterRankingReq();
                reqData.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                // The presenter id comes from the network layer's registration record, not from
                // this class's lPid.
                reqData.lPresenterId = Zenterix.MessageBus.NetImpl.Impl.tafRegister.lPid;
                reqData.lPropsId = propId;
                reqData.iWeekStarType = 2;
                TafReq req = new TafReq();
                req.eReqMode = TafReq.ReqModeTag.FUNC_RESP;
                req.Pack = WupHelper.MakeupPacket(reqData, "liveui", "getPrensenterCurWeekRanking");
                // index is captured by the callback, so the reply lands in the slot that was asked
                // about. Unlike the board callbacks, this one writes directly without switching to
                // the UI thread.
                req.act = (UniPacket pk) =>
                {
                    ZENTERIX.PrensenterRankingRsp rsp = WupHelper.PacketToResp<ZENTERIX.PrensenterRankingRsp>(pk);
                    if (rsp != null)
                    {
                        try
                        {
                            // Records the presenter's props count as the slot score and the server
                            // ranking as the slot rank.
                            iGamePrensePropScores[index] = rsp.iPropsNum;
                            iGamePrensePropRank[index] = rsp.iRanking;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Yule version of reqGamePrensePropIndo with type 3, writing into iYulePrensePropScores
        /// and iYulePrensePropRank.
        /// </summary>
        private void reqYulePrensePropIndo(int index)
        {
            try
            {
                if (index < 0 || index >= 4)
                {
                    return;
                }
                int propId = iYulePropId[index];
                if ((propId == 0))
                {
                    return;
                }
                ZENTERIX.PrensenterRankingReq reqData = new ZENTERIX.PrensenterRankingReq();
                reqData.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                reqData.lPresenterId = Zenterix.MessageBus.NetImpl.Impl.tafRegister.lPid;
                reqData.lPropsId = propId;
                reqData.iWeekStarType = 3;
                TafReq req = new TafReq();
                req.eReqMode = TafReq.ReqModeTag.FUNC_RESP;
                req.Pack = WupHelper.MakeupPacket(reqData, "liveui", "getPrensenterCurWeekRanking");
                req.act = (UniPacket pk) =>
                {
                    ZENTERIX.PrensenterRankingRsp rsp = WupHelper.PacketToResp<ZENTERIX.PrensenterRankingRsp>(pk);
                    if (rsp != null)
                    {
                        try
                        {
                            iYulePrensePropScores[index] = rsp.iPropsNum;
                            iYulePrensePropRank[index] = rsp.iRanking;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
        /// <summary>
        /// Picks the owner candidate for the board window: the tool window from the center info
        /// when it is set, and otherwise the application's main window. A failure while reading the
        /// center info also falls back to the main window.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window mainWindow = global::MsgBus.CenterInfo.Instance().toolWindow;
                if (mainWindow != null)
                {
                    return mainWindow;
                }
            }
            catch (Exception ex)
            {
            }

            return System.Windows.Application.Current.MainWindow;
        }
        /// <summary>
        /// Creates the window on first use and then shows it. This must run on the UI thread, which
        /// both callers ensure.
        /// </summary>
        private void ShowWeekStarsWin()
        {
            try
            {
                if (_mainWin == null)
                {
                    _mainWin = new WeekStarWin();
                    // A countdown of 1 makes the very next tick trigger a refresh instead of
                    // waiting a full minute.
                    iRefreshTime = 1;
                    if (!_updateTick.Enabled)
                    {
                        _updateTick.Start();
                    }
                    // Closing ends this window for good. Nulling the field makes the next
                    // ShowWeekStarsWin build a new one, and stopping the tick halts refreshes
                    // until then.
                    _mainWin.Closed += (s, e) =>
                    {
                        _mainWin = null;
                        if (_updateTick.Enabled)
                        {
                            _updateTick.Stop();
                        }
                    };
                    var mainWindow = GetVideoPlayWindow();
                    // The candidate becomes the owner only when it is visible; otherwise the
                    // application's main window is used. An owned WPF window stays above its owner
                    // and closes with it.
                    if (mainWindow != null && mainWindow.IsVisible)
                    {
                        _mainWin.Owner = mainWindow;
                    }
                    else
                    {
                        _mainWin.Owner = Application.Current.MainWindow;
                    }
                }
                // Showing an existing, possibly hidden window reuses it and leaves the timer and
                // countdown untouched.
                if (_mainWin != null)
                {
                    _mainWin.Show();
                }
            }
            catch (Exception ex)
            {
            }
        }

        RelayCommand _WeekBtnClickCmd;
        /// <summary>
        /// Opens the board, then posts a click report with a fixed event key on the bus. The
        /// command object is created on first access and cached.
        /// </summary>
        public RelayCommand WeekBtnClickCmd { get { return _WeekBtnClickCmd ?? (_WeekBtnClickCmd = new RelayCommand(() =>
        {
            try
            {
                ShowWeekStarsWin();
                ClickEvent repor = new ClickEvent() { sEventKey = "Audience/LiveRoom/WeekStarList" };
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(repor);
            }
            catch (Exception ex)
            {

            }
        })); } }

        RelayCommand<object> _SwitchTypeCmd;
        public RelayCommand<object> SwitchTypeCmd
        {
            get
            {
                // The command parameter's ToString is parsed as the tab index; for example, "1"
                // selects the yule tab. A null or non-numeric parameter throws, is caught, and
                // leaves the tab unchanged.
                return _SwitchTypeCmd ?? (_SwitchTypeCmd = new RelayCommand<object>((object o) =>
                {
                    try
                    {
                        iWeekStarsRankCurIndex = int.Parse(o.ToString());
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        RelayCommand _WeekStarsCloseCmd;
        public RelayCommand WeekStarsCloseCmd
        {
            get
            {
                // Hides rather than closes, so _mainWin stays set, the refresh countdown keeps
                // running, and the next show reuses the same window.
                return _WeekStarsCloseCmd ?? (_WeekStarsCloseCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (_mainWin != null)
                        {
                            _mainWin.Hide();
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }
        RelayCommand _HelpCmd;
        public RelayCommand HelpCmd
        {
            get
            {
                // Opens the help link through the shell when it is non-empty.
                return _HelpCmd ?? (_HelpCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (sMoreInfoUrl.Length > 0)
                        {
                            Process.Start(new ProcessStartInfo(sMoreInfoUrl));
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }
        private static bool IsWebUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        RelayCommand _GotoGameMore;
        public RelayCommand GotoGameMore
        {
            get
            {
                return _GotoGameMore ?? (_GotoGameMore = new RelayCommand(() =>
                {
                    try
                    {
                        // The length test rejects the initial single-space value before parsing.
                        // The URL itself comes from the latest current game detail reply.
                        if (sGameWeekStarsUrl.Length > 4 && IsWebUrl(sGameWeekStarsUrl))
                        {
                            Process.Start(new ProcessStartInfo(sGameWeekStarsUrl));
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }
        RelayCommand _GotoYuleMore;
        public RelayCommand GotoYuleMore
        {
            get
            {
                return _GotoYuleMore ?? (_GotoYuleMore = new RelayCommand(() =>
                {
                    try
                    {
                        if (sYuleWeekStarsUrl.Length > 4 && IsWebUrl(sYuleWeekStarsUrl))
                        {
                            Process.Start(new ProcessStartInfo(sYuleWeekStarsUrl));
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        //跳转房间
        public void JumpChannel(long lJmpTid, long lJmpSid, long lJmpPid)
        {
            // Switches the viewer to another room. Nothing happens when the client is registered
            // as a presenter, or when the target pid is positive and equals the current room's
            // pid; a pid of 0 or less skips the same-room test. Otherwise the board is closed and
            // reset first, and then the room switch is requested.
            try
            {
                if (Zenterix.MessageBus.NetImpl.Impl.tafRegister != null && Zenterix.MessageBus.NetImpl.Impl.tafRegister.bAnchor)
                {
                    return;
                }
                if (lJmpPid > 0 && lJmpPid == global::MsgBus.CenterInfo.Instance().lRoomPid)
                {
                    return;
                }
                CleanState();
                global::MsgBus.CenterInfo.Instance().SwitchRoom(lJmpPid, lJmpTid, lJmpSid);
            }
            catch (Exception ex)
            {
            }
           
        }
        #region 定时刷新
        /// <summary>
        /// Sends all six board requests, and the current-detail replies then trigger the per-slot
        /// presenter ranking requests. Each board request keeps its own one-second throttle. The
        /// props-ids requests share their throttle fields with DelayTimer_Elapsed, so they are
        /// skipped if that timer sent them less than a second earlier.
        /// </summary>
        private void RefreshWeekStar()
        {
            try
            {
                reqLastYulePropsDetail();
                reqLastGamePropsDetail();
                reqCurYulePropsDetail();
                reqCurGamePropsDetail();
                reqGameCurWeekStarPropsIds();
                reqYuleCurWeekStarPropsIds();
            }
            catch (Exception ex)
            {


            }
        }
        /// <summary>
        /// Runs each second on a thread-pool thread, so the property changes here are raised from
        /// that thread. The countdown moves only while a window reference exists. For a new window,
        /// 1 becomes 0 on the first tick and triggers a refresh. The count then restarts at 60,
        /// giving a refresh about every 60 seconds.
        /// </summary>
        private void CheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (_mainWin != null)
                {
                    iRefreshTime--;
                    if (iRefreshTime <= 0)
                    {
                        // The countdown is reloaded before the requests go out, and
                        // RefreshWeekStar catches its own failures, so the countdown continues on
                        // schedule.
                        iRefreshTime = 60;
                        RefreshWeekStar();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion


        //主播侧
        internal void DoStart(long pid, long tid, long sid, bool bLiving)
        {
            // Presenter-side entry with the same effect as the TafRegister handler. A live room
            // stores its ids and arms the one-shot five-second prop-id fetch. A room that is not
            // live runs the base Cleanup and then CleanState.
            try
            {
                if (bLiving)
                {
                    lPid = pid;
                    lSid = sid;
                    lTid = tid;
                    _delayTick.Start();
                }
                else
                {
                    Cleanup();
                    CleanState();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// One-shot callback five seconds after a start. It fetches both boards' prop ids and
        /// types; the rest of the board data waits until the window is shown.
        /// </summary>
        private void DelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                reqGameCurWeekStarPropsIds();
                reqYuleCurWeekStarPropsIds();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// GetTickCount returns milliseconds since system start as a 32-bit value that wraps after
        /// about 49.7 days. CheckReqTime relies on unsigned subtraction to stay correct across that
        /// wrap.
        /// </summary>
        private class Win32
        {
            [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
            public static extern uint GetTickCount();
        }
    }
}
