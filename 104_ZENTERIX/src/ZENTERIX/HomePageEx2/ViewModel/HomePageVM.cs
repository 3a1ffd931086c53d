/*
 * Part of the home page view model: it holds the state for the big-card player, navigation,
 * open-screen ads, live and short-play card lists and reporting, and it wires that state to
 * system, network and app events. The constructor loads default images, subscribes to power,
 * session and display events, and starts a background task that reads the player, navigation and
 * game-list configuration before it creates the big-card player on the UI thread. SetBusData is
 * the entry point for page messages. It handles one message per call, choosing by which type-name
 * key is in the dictionary, and queues the page load on the UI thread. The UI elements the view
 * hands over are captured once: the first non-null value is kept and later ones are ignored.
 * DoOnWSConnected and the first home-page entry both run their setup only once, each guarded by
 * its own flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using BelvaTra.UI.Adorner;
using BelvaTra.UI.Controls;
using TeldaVio;
using TeldaVio.MediaPlay;
using VelreNex;
using SolvoVo = VelreNex.SolvoVo;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.Model.Banner;
using Zenterix.HomePageEx2.View;
using Zenterix.HomePageEx2.View.Banner;
using Zenterix.HomePageEx2.View.BigCard;
using Zenterix.HomePageEx2.View.LiveCardPage;
using Zenterix.HomePageEx2.View.Navigation;
using Zenterix.HomePageEx2.View.WebSite;
using Wup;
using Wup.Jce;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        /// <summary>
        /// Assigned only by SetVirtualizingViewControl, and only while still null, so the first
        /// non-null scroll viewer passed in stays for the life of the object.
        /// </summary>
        private ScrollViewer VirScrollViewer;
        private ScrollViewer OutsideScrollViewer;

        private Grid BigcardContainer;
        private Grid TitleGrid;
        private Grid outsideGrid;
        private Grid BaseAdorner;
        private Grid FaceEntry;
        private Grid LivePageBanner;

        private Grid RecommendLiveTitle;
        private Grid RecommendLiveCards;
        private GamePageTagCtrl TagCtrl;
        public BigCardLayout layoutBigCard;

        public EntryLayout pageEntry;
        private int _bannerType = 2;
        public int BannerGameType { get; set; } = 3;

        private double _bannerHeight = 321;
        private double _infoHeight = 120;
        private ObservableCollection<GameModuleInfo> _gameModuleList = new ObservableCollection<GameModuleInfo>();
        private ObservableCollection<DiamondPosition> _diamondPositions = new ObservableCollection<DiamondPosition>();
        private double _diamondWidth = 299;
        private double _diamondItemHeight = 58;
        private double _diamondItemActualHeight = 58;
        private double _diamondItemWidth = 275;
        private int _diamondTitleFontSize = 20;
        private double _bannerGameBtnHeight = 50;
        public bool bStartAutoPlay { get; set; } = true;

        private string _sHomePageAllGameTitle = "";
        public string sShortPlayTitle { get; set; } = "";
        #region 大卡片
        private bool _isInit;
        private long _lastTickcount;// 用于保存上次上下切换频道的时间 
        private long _lastPid;

        public Action ClearScAnimationAct;

        /// <summary>
        /// While true, DoOnWSConnected returns at once, so InitNaviData and
        /// RefreshNaviByWsConnected run only on the first call that finds it false.
        /// </summary>
        private bool bHasReqCfg;

        public DateTime dtHomepageLastReqList;
        #endregion

        #region 导航

        /// <summary>
        /// The -1 ids and the default game name are the starting navigation selection. On every
        /// home-page entry, SetBusData passes the current selection to GoEnterLive and
        /// ReportPageView through the iNaviSelectedGameId and sGameName properties.
        /// </summary>
        private int _iNavShowIndex = -1;

        private int _iNaviSelectedGameId = -1;

        private string _sGameName = "推荐";

        private string _sNaviUrl = "";

        private ICollectionView _RecommendCollectionView;

        private Dictionary<long, NaviStruct> _vNaviLoginData = new Dictionary<long, NaviStruct>();

        private string _sNaviJsonFileUrl = Path.Combine(FXService.Instance.AppConfigPath + "naviHomePageEx2.json");

        private string _sNaviJsonNormalFileName = "naviNew.json";

        private List<NaviStruct.ClassItem> _vClassItems = new List<NaviStruct.ClassItem>();

        private ObservableCollection<NaviStruct.GameItem> _vGameItems = new ObservableCollection<NaviStruct.GameItem>();

        private Dictionary<int, bool> _reportRepeatKeyVal = new Dictionary<int, bool>();

        private ObservableCollection<NaviStruct.GameItem> _vAllGameItems = new ObservableCollection<NaviStruct.GameItem>();

        private ObservableCollection<NaviStruct.CategoryItem> _vCategory = new ObservableCollection<NaviStruct.CategoryItem>();

        private ObservableCollection<NaviStruct.GameItem> _vNaviGameItems = new ObservableCollection<NaviStruct.GameItem>();

        private List<Tuple<int, NaviForceItem>> vForceGameItems { get; set; } = new List<Tuple<int, NaviForceItem>>();

        private int _iCategoryId = -1;

        private string _sSearchGame = "";

        private NaviStruct _naviStruct;

        private ICollectionView _AllGameCollectionView;

        private object naviLockObj = new object();

        private string _sNaviJson = "";

        /// <summary>
        /// Shaped for an ICollectionView filter. It accepts an object only when it is a GameItem
        /// whose bIsFilter is true. Null, or any other type, fails the "as" cast and is rejected.
        /// </summary>
        private Predicate<object> tFilter = new Predicate<object>(x =>
        {
            NaviStruct.GameItem item = x as NaviStruct.GameItem;
            return item != null && item.bIsFilter;
        });

        /// <summary>
        /// 记录tag的数据类型，在上报数据时用
        /// </summary>
        public string sReportCurTagName { get; set; } = "~";

        public string sCurTagId { get; set; } = "";
        #endregion

        #region ShowOrderMoudle
        private bool _bShowOrderMoudle;
        #endregion

        #region 是否有挂件
        private IModulePlugin orderEntryPlugin;
        private object _orderPluginLock = new object();
        public bool _hasAccompanyCardPage;
        private Grid AccompanyCards;
        #endregion

        #region 为你推荐
        private List<CardInfo> _vRecommendCardList = new List<CardInfo>();
        #endregion

        #region 直播CardList

        private int iNeedRetryGameId = -1;

        private readonly int iMaxRetryTime = 15;
        private readonly ulong uRetryInterval = 5000;

        private ICollectionView _LiveCardsCollectionView;

        private ObservableCollection<CardInfo> _vCardList = new ObservableCollection<CardInfo>();

        /// <summary>
        /// The constructor fills this with seven fixed entries that map a game id to a
        /// slash-separated category path, with id 0 mapped to "AllLive". Because Dictionary.Add is
        /// used, adding one of these ids a second time would throw.
        /// </summary>
        public Dictionary<int, string> LivePageGameNameDict = new Dictionary<int, string>();
        #endregion

        #region 直播推荐卡片

        private FrameworkElement _recommendMasterCardView;

        private List<CardInfo> _vRecommendLives = new List<CardInfo>();

        private ObservableCollection<CardInfo> _vLives = new ObservableCollection<CardInfo>();
        #endregion

        #region 数据时间显示

        private GameModuleInfo _selectedGameModule;

        private bool _isShowGameBtn;

        private GamePageBanner _gamePageBanner;
        private GameModuleView _gameModuleView;

        /// <summary>
        /// 游戏选项按钮
        /// </summary>
        private FrameworkElement _bannerGameBtn;
        #endregion

        #region 初次进来数据异常状态

        private bool _bFirstReq = true;
        #endregion

        #region 开屏广告相关
        private bool _bOpenAdPlaying;

        private bool _bShowOpenAdJumpBtn;

        private BitmapImage _OpenAdImage;

        private BitmapImage _OpenAdFirstFrameCover;

        public HySdkMediaPlay _openAdPlayer;

        private Grid _adParentGrid;

        private Grid _adPlayerGrid;

        private Image _adFirstFrameCoverImage;

        private bool _needPlayCoverHideAnimation;

        /// <summary>
        /// Timer here resolves to System.Timers.Timer, because System.Threading is not imported.
        /// Its Elapsed event is raised on a thread-pool thread, so handlers that touch WPF elements
        /// must marshal back to the dispatcher.
        /// </summary>
        private Timer _showVideoCheckTimer;

        private Timer _showStaticImageTimer;

        /// <summary>
        ///   开屏视频推流结束后，开始显示此图片的时间tick
        /// </summary>
        private long _begShowStaticImageTick;

        private bool _coverAnimationPlaying;

        private bool _playEndAnimationPlaying;

        private long _lOpenScreenPlaingId;

        private int _iOpenScreenAdLeftSec = -1;

        private string _sOpenScreenUrlAction = "";

        private string _sOpenScreenPlaingName = "";

        private Dictionary<long, OpenScreenItem> _openScreenConfig = new Dictionary<long, OpenScreenItem>();

        /// <summary>
        /// new DateTime(0) is the earliest DateTime value. Any elapsed-time check against
        /// DateTime.Now is therefore huge until the first real value is stored, so the first check
        /// always passes. _lastRefreshBigCardTime, dtLastRefreshBigCard, _lastRefreshShortPlayTime
        /// and lastReportShortPlayTime start the same way.
        /// </summary>
        private DateTime _lastPlayTime = new DateTime(0);

        private string _resSavePath = "";

        /// <summary>
        /// Both storyboards are created once with the view model and reused for every run, not
        /// rebuilt each time.
        /// </summary>
        private Storyboard _coverHideStoryboard = new Storyboard();
        private Storyboard _playStoryboard = new Storyboard();
        #endregion

        #region 点播后要显示的导航栏相关
        public bool bPageVisible;

        private readonly int iPageTopMargin = 8;
        #endregion

        #region 大卡片
        private BitmapImage _defImgBigCardBackground;

        private BitmapImage _imgBigCardBackground;

        /// <summary>
        /// The constructor replaces this collection through the vBigCardList property and pads it
        /// with empty CardInfo items, so bindings see a fixed set of slots from the start.
        /// </summary>
        private ObservableCollection<CardInfo> _vBigCardList = new ObservableCollection<CardInfo>();

        private CardInfo _BigCardInfo = new CardInfo();

        private bool _bHaveHomepageUrls = false;

        private string _sHomePageUrls = "";

        public long lBigCardDebugPid = -1;

        public bool bCanShowByScrollOffset = true;

        private int _iHoverBigCardIndex;
        private int _iBigCardPlayIndex;

        private int _iBigCardRetryCount = 0;
        private int _iBigCardRetryIndex;

        private long _lHoverPresenterId = -1;

        /// <summary>
        /// Lock object kept next to the big-card retry fields. Code that shares _bigCardRetryList
        /// across threads needs to lock on this same instance.
        /// </summary>
        private object _bigLock = new object();

        private List<CardInfo> _bigCardRetryList = new List<CardInfo>();

        /// <summary>
        /// Callback that receives two doubles; it is invoked wherever the view model reports a size
        /// change.
        /// </summary>
        public Action<double, double> OnSizeChanged;

        private bool _bBlurImageShow;

        private LiveRoomType _eBigCardRoomType;

        private BigCardLiveStateType _eBigCardState;

        /// <summary>
        /// 当前大卡片的按压状态
        /// </summary>
        private bool _bHoverBigCard;
        private BitmapImage _defaultImage;
        private BitmapImage _loadingImage;
        private DateTime _lastRefreshBigCardTime = new DateTime(0);
        private ulong _lastRefreshPcFocusListTick;
        #endregion

        #region 游戏智选排
        private DataMode _eDataMode = DataMode.DATA_LOAD;
        #endregion

        #region 热门直播卡片列表
        public int iCurLiveCardListCount;
        #endregion

        #region 播放器相关

        private Point _vPlayerArea = new Point(0, 0);

        private Rect _tVideoBackRect = new Rect(0, 0, 0, 0);

        private Rect _tVideoAllRect = new Rect(0, 0, 0, 0);

        private int _iVideoTitleMaxWidth = 400;

        public VALRIZAPlayerView HyNewPlayer;

        public long lCurBigCardPid;

        public int iBigCardRoomId;

        private long lBigCardTid;

        private long lBigCardSid;

        private string sBigCardNick = "";

        private VideoStreamItem curStreamItem;

        public List<string> PlayerPathList = new List<string>();

        public BigCardPlayer HyBigCardPlayer;

        public long LastReqLiveListTick;

        public long BegRenderTick;
        public long StopRenderTick;
        public int iRefreshPlayCount;

        public int NoLiveingStreamTryCount = 0;

        #endregion

        #region LiveCardPage相关

        /// <summary>
        /// The constructor pads vBigCardList up to this count. A fresh list has Count 0, so the
        /// loop runs for i = 0..3 and adds four empty CardInfo slots.
        /// </summary>
        public const int iBigCardMaxCount = 4;

        /// <summary>
        /// Bounds for how many cards fit in one row. _iOneRowCount starts at 4, which is the lower
        /// bound.
        /// </summary>
        public const int iOneRowMaxCount = 5;
        public const int iOneRowMinCount = 4;

        /// <summary>
        /// 透明视图的高度，创建可视区域
        /// </summary>
        public const int iVirEmptyHeight = 80;

        // 总宽度
        private double _dMainViewWidth;
        private double _NaviWidth;
        private double _NaviScrollerWidth;

        private double _dVirVisibleHeight;
        private double _dVirExtendHeight;

        public bool _bScrolling;

        public int iEverScorlledOffset;

        /// <summary>
        /// 大卡片背后的视图宽高
        /// </summary>
        private double _dBigCardBackViewWidth;
        private double _dBigCardBackViewHeight;
        /// <summary>
        /// 大图的宽高
        /// </summary>
        private double _dBigCardViewWidth;
        private double _dBigCardViewHeight;
        private double _dEpcViewHeight;

        private double _dBigCardTopTextHeight;
        private double _dBigCardTopBtnHeight;
        private double _dBigCardEnterBtnHeight;
        private double _dBigCardErroInfoHeight;
        private double _dRecommendTwoLineHeight;

        /// <summary>
        /// Loaded by the constructor through LoadExposureIds and written back by OnAppExit through
        /// SaveExposureIds, so its contents carry over between sessions.
        /// </summary>
        private UserExposureIds lastExposureIds;
        #endregion

        #region 导航相关

        private int _iOneRowCount = 4;

        /// <summary>
        /// 游戏卡片单位宽度
        /// </summary>
        private double _cardWidth = 256;
        /// <summary>
        /// With a 6-pixel margin on every side, one 256 x 201 card takes up 268 x 213 pixels of
        /// layout space.
        /// </summary>
        private double _cardHeight = 201;
        private Thickness _cardMargin = new Thickness(6, 6, 6, 6);
        private Thickness _scrollerMargin = new Thickness(0, 0, 0, 0);

        private double _dVideoCardViewHeight = 1;
        private double _dVideoCardViewWidth = 1;
        private Thickness _tPageGridMargin = new Thickness(0);
        private Thickness _bigCardViewMargin = new Thickness(0, 0, 0, 0);

        /// <summary>
        /// 是否有三级菜单
        /// </summary>
        private bool _bHasThirdMenu = false;
        #endregion

        #region 更多标签（视图相关）

        private bool _bAccompanyTag;
        #endregion

        #region 分享数据

        private bool _bFirstNaviShow = true;
        #endregion

        #region 虚拟化相关

        #region GoLive

        private ulong _lNaviWarningask;

        private bool _bNaviWarning;

        private int _iPageNum;

        private int _iPageMaxNum;

        private int _iMaxPageCount;

        private bool _bRecommendTag;

        private bool _bShowPageCtrl;

        private bool _bShowAccompany;

        private bool _bShowShortPlay;

        private bool _bShowRecommend;

        public long lLastErrorPid;

        public long lCurReqId;

        private ZENTERIX.GetPcRecListHeaderByGameRsp GameListRsp;

        private int iLastReqId;

        private long lTagLastTime = 0;

        /// <summary>
        /// 标签的第一行数据问题的修复
        /// </summary>
        private int iErrorTime = 0;

        public LiveTagItem LastClickTagInfo;

        public int _lastEnterId;

        private long _reqTick = 0;

        private Dictionary<string, Action<List<byte>>> dictMsgAction;

        private DelegateCommand _goLivesCmd;

        /// <summary>
        /// The message bus instance is created along with the view model; InitMsgBus, called from
        /// the constructor's background task, works with it.
        /// </summary>
        private MsgBusImpl msgBus = new MsgBusImpl();

        #endregion

        #region 导航管理界面
        public NavigationCtrl naviCtrl;

        private NaviManageWnd NaviWnd;

        private int _iGameItemsCount;

        private bool _bInitNavi;

        private bool bRunning;

        private double _NaviOpacityStart = 1;

        /// <summary>
        /// The double constructor of VirtualizationCacheLength sets both the before and after cache
        /// lengths to 1. Their unit depends on the CacheLengthUnit the panel uses.
        /// </summary>
        private VirtualizationCacheLength _cacheLength = new VirtualizationCacheLength(1);

        private int _scrollLineDeltaItem = 1;

        private ZENTERIX.GetAllCategoryGameV2Rsp categoryGameRsp;

        private DelegateCommand _SaveGameItemSortedCmd;

        public List<ConfirmNaviInfo> vConfirmNaviItems { get; set; } = new List<ConfirmNaviInfo>();

        /// <summary>
        /// A HashSet keeps each navigation id at most once, so an id that is already recorded is
        /// not added again.
        /// </summary>
        private HashSet<int> vNaviHasShowReport = new HashSet<int>();
        #endregion

        private int iOnePageNum;
        private Dictionary<int, List<Dictionary<int, long>>> ReqReportId = new Dictionary<int, List<Dictionary<int, long>>>();

        // 大图新闻数据
        private ObservableCollection<GameBannerItem> _vBanners =
            new ObservableCollection<GameBannerItem>();

        private ObservableCollection<LiveTagItem> _vFirstTags =
            new ObservableCollection<LiveTagItem>();

        private ObservableCollection<LiveTagItem> _vSecondTags =
            new ObservableCollection<LiveTagItem>();

        private string _selTagId = "";

        private bool _bShowNaviBr = true;

        /// <summary>
        /// 标识已经点击了跳过广告按钮
        /// </summary>
        private bool _bUserExchangeToNormal;
        #endregion

        #region 分离短视频2

        public bool bPlaying;
        public bool bPlayPipeConected;

        public bool bPauseRender;

        public string _shortVideoUrl = "";

        private Grid ShortPlayCards;

        public bool _hasShortPlayCardPage;

        private FrameworkElement _shortPlayMasterCardView;

        private Action<byte[]> _clickShortPlayCallback;
        #endregion

        #region 播放集合

        private bool _bVideoProcessRuning;

        public bool bFirstPlay = true;

        private BitmapImage _BigCoverUrlImg;

        private DateTime _lastRefreshShortPlayTime = new DateTime(0);

        private readonly object _gameCenterPluginLock = new object();

        public IModulePlugin gameCenterPlugin;
        private WebSiteCtrl _webSiteCtrl;
        private WebsitePage _webSitePage;
        private WebSiteCtrl _websiteVideoCtrl;
        private WebsitePage _webSiteVideoPage;
        private int _iWebSiteCenterState;
        private bool _bIsInitializeCef = false;
        private bool _bVolPopupHover;
        private bool _bVolBtnHover;
        private bool _bVideoControlVisible;

        /// <summary>
        /// cef是否已经初始化完毕
        /// </summary>
        public Action<bool> ActCefSharpInitializeReady;

        public int _pageType = 0;
        public int _lastPageType;

        private bool _bVideoWndVisible = true;

        private bool _bPlayBtnVisible;

        private bool _bIsPaused = true;

        private int _iVolumeValue = 10;

        public Size sVideoArea = new Size(0, 0);

        private DateTime dtLastRefreshBigCard = new DateTime(0);

        private string _CurOpenUrls = "";
        #endregion

        #region 上报数据
        /// <summary>
        /// The HashSets below record each pid or vid at most once. bFirstBlockTabReport starts true
        /// for the first tab report.
        /// </summary>
        public string sABExperimentInfo = "";
        private DateTime lastReportShortPlayTime = new DateTime(0);
        private HashSet<long> vLiveReportPid { get; set; } = new HashSet<long>();
        private HashSet<long> vReportVid { get; set; } = new HashSet<long>();
        private HashSet<long> vRecommendReportPid { get; set; } = new HashSet<long>();
        private bool bFirstBlockTabReport = true;
        private Timer _delayReprotTimer;
        public int iVirtualCurRepotIndex;
        public int iVirtualMaxRepotIndex;
        private bool bImpressionShortPlayFinish;
        private DateTime dtHomepageFirstEnter;
        /// <summary>
        /// Unlike the System.Timers.Timer above it, a DispatcherTimer raises Tick on its
        /// dispatcher's thread, so its handler can touch UI elements directly.
        /// </summary>
        private DispatcherTimer _delayReprotNaviTimer;
        #endregion

        #region 业务标志
        private long lReqUid = -1;
        private string sCurReqKey = "";
        private string _configPath = "";
        #endregion

        /// <summary>
        /// Win32 IsIconic returns true when the given window is minimized. The default marshaling
        /// maps its BOOL result to bool.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "IsIconic")]
        private static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// Each access reads lazyVM.Value. SetBusData writes eDataMode and bShowNaviBr through
        /// Instance rather than this, so those writes land on whatever object lazyVM holds.
        /// </summary>
        public static HomePageVM Instance
        {
            get { return lazyVM.Value; }
        }

        /// <summary>
        /// Every step runs inside one try. An exception is logged and swallowed, so the object can
        /// end up only partly set up: for example, a failing image load skips the event
        /// subscriptions and the card padding below it.
        /// </summary>
        public HomePageVM()
        {
            try
            {
                // The bound background and the default-background field start as the same image,
                // so the default can be restored later.
                imgBigCardBackground = _defImgBigCardBackground = ImageFunc.GetImageCacheFromApplicationEx("pack://application:,,,/Zenterix.HomePageEx2;Component/Resources/Video/HomePageBackground.jpg");
                _defaultImage = ImageFunc.GetImageCacheFromApplicationEx("pack://application:,,,/Zenterix.HomePageEx2;Component/Resources/Video/DefaultBigCard.png");
                // Freezing makes these images read-only, which lets threads other than the one
                // that created them use them.
                _defaultImage.Freeze();
                _loadingImage = ImageFunc.GetImageCacheFromApplicationEx("pack://application:,,,/Zenterix.HomePageEx2;Component/Resources/Video/loading.jpg");
                _loadingImage.Freeze();

                InitPlayerPath();

                lastExposureIds = LoadExposureIds();

                // SystemEvents events are static, so these subscriptions keep the instance
                // referenced for as long as they stay attached.
                Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(OnPowerModeChanged);
                Microsoft.Win32.SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(OnSessionSwitch);
                Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(OnDisplaySettingsChanged);
                // The four configuration steps run one after another on a thread-pool thread. The
                // constructor goes on filling the dictionary and card list at the same time, and
                // this body runs outside the surrounding try block.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    ReadPlayerConfig();
                    InitMsgBus();
                ReadNaviCfg();


                    RefreshGameList();

                    // InvokeOnUI runs the creation on the UI thread once the steps above have
                    // finished. The null check stops it from replacing a player that was already
                    // assigned.
                    BelvaTra.UI.Helper.InvokeOnUI(() =>
                    {
                        if (HyBigCardPlayer == null)
                        {
                            HyBigCardPlayer = new BigCardPlayer();
                        }
                    });
                });
                LivePageGameNameDict.Add(0, "AllLive");
                LivePageGameNameDict.Add(1, "OnlineGame/LOL");
                LivePageGameNameDict.Add(2793, "OnlineGame/BattleGrounds");
                LivePageGameNameDict.Add(1663, "Entertainment/Celebrity");
                LivePageGameNameDict.Add(2135, "Entertainment/WatchToge");
                LivePageGameNameDict.Add(2336, "MobileGame/StrikeOfKings");
                LivePageGameNameDict.Add(3203, "MobileGame/GameForPeace");

                // Replacing the collection and then padding it means the loop always starts from 0
                // and produces exactly iBigCardMaxCount empty cards.
                vBigCardList = new ObservableCollection<CardInfo>();

                for (int i = vBigCardList.Count; i < iBigCardMaxCount; i++)
                {
                    vBigCardList.Add(new CardInfo());
                }


            }
            catch (Exception ex)
            {
                // The ?? guard covers a null from ToString, so the logger always receives a
                // string.
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// 设置页面Page wnd
        /// </summary>
        /// <param name="cfg"></param>
        public void SetBusData(Dictionary<string, object> cfg)
        {
            // 1、进入首页
            if (cfg.ContainsKey(typeof(SolvoVo.EnterHomePage).ToString()))
            {
                // The key is the message type's full name. SetBusData checks EnterHomePage first,
                // then EnterLives, then EnterHomePageShortPlay; only the first key found is
                // handled, and a dictionary with none of them does nothing.
                SolvoVo.EnterHomePage param = WupHelper.JceToResp<SolvoVo.EnterHomePage>(cfg[typeof(SolvoVo.EnterHomePage).ToString()] as JceStruct);

                //正在短视频的与父窗口同步
                if (_webSitePage != null && _webSitePage.IsShortVideoAddress())
                {
                    if (Instance.eDataMode == DataMode.DATA_WEBSITE)
                    {
                        Instance.eDataMode = DataMode.DATA_SUCCEED;
                    }
                    Instance.bShowNaviBr = true;
                }


                // A missing "Refresh" key counts as a refresh. An explicit false stops processing
                // here. A value that is not a bool makes the cast throw.
                if (cfg.ContainsKey("Refresh") && (bool)cfg["Refresh"] == false)
                    return;


                // Every entry stamps the entry time and resets auto-play to true. Only the very
                // first entry can override it from the start-history parameters below.
                dtHomepageFirstEnter = DateTime.Now;
                bStartAutoPlay = true;
                //首次请求首页
                if (!_isInit)
                {
                    // The flag is set before the setup work, so later calls skip this block. The
                    // exit and WebSocket handlers are therefore subscribed exactly once.
                    _isInit = true;

                    // 如果是启动历史加载,需要改变这个值
                    if (param.bIsLoadForStartHistory)
                    {
                        // Example: a start-history load with bStartAutoPlay false makes the play
                        // button visible and puts the big card into kStartUpNotAutoPlay, which is
                        // then passed to GoEnterLive.
                        bStartAutoPlay = param.bStartAutoPlay;

                        bPlayBtnVisible = !bStartAutoPlay;
                        bStartHide = param.bStartHide;

                        if (bStartAutoPlay == false)
                        {
                            eBigCardState = BigCardLiveStateType.kStartUpNotAutoPlay;
                        }
                    }

                    //加载消费的配置文件
                LoadConfig();

                    FXService.Instance.ActAppExit += OnAppExit;
                    NetService.Instance.EventWsOpened += OnWSOpened;

                    //启动历史 不请求导航数据
                    if (bStartHide)
                        return;
                }
                bool bForce = param.bForceRefresh;

                LogHelper.LogInfo("EnterHomePage GoEnterLive");

                // The lambda is queued, and it reads the selection properties when it runs on the
                // UI thread, not when it is queued, so a selection change in between is picked up.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    LogHelper.LogInfo("进入首页GoEnterLive");
                    GoEnterLive(iNaviSelectedGameId, sGameName, sNaviUrl, bForce, bStartAutoPlay, true, true, GoEnterLiveType.EnterHomePageMsg);

                    // 上报数据
                    ReportPageView(iNaviSelectedGameId, sGameName);
                });
            }
            // 2、进入直播列表，主要实现跳转至品类
            else if (cfg.ContainsKey(typeof(SolvoVo.EnterLives).ToString()))
            {
                if (_webSitePage != null
                    && _webSitePage.IsShortVideoAddress())
                {
                    // The same short-video sync as in the home-page branch, again done before the
                    // Refresh check.
                    if (Instance.eDataMode == DataMode.DATA_WEBSITE) Instance.eDataMode = DataMode.DATA_SUCCEED;
                    Instance.bShowNaviBr = true;
                }
                if (cfg.ContainsKey("Refresh") && (bool)cfg["Refresh"] == false)
                    return;

                // 首页的进入直播列表
                JceStruct jsStr = cfg[typeof(SolvoVo.EnterLives).ToString()] as JceStruct;
                var Param = WupHelper.JceToResp<SolvoVo.EnterLives>(jsStr);

                LogHelper.LogInfo("EnterLives GoEnterLive");

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    LogHelper.LogInfo("进入品类页GoEnterLive");
                    // Entering a category always forces a refresh and auto-play, with an empty
                    // navigation URL, whatever the current home-page state is.
                    GoEnterLive(Param.iGameId, Param.sGameName, "", true, true, true, true, GoEnterLiveType.EnterLiveMsg);

                    // 上报数据
                    ReportPageView(Param.iGameId, Param.sGameName);
                });
            }
            else if (cfg.ContainsKey(typeof(SolvoVo.EnterHomePageShortPlay).ToString()))
            {
                // This branch has no Refresh check. The embedded byte list is copied to an array,
                // decoded into RetMiniProgram and played, and then the navigation bar is hidden.
                JceStruct jsStr = cfg[typeof(SolvoVo.EnterHomePageShortPlay).ToString()] as JceStruct;
                SolvoVo.EnterHomePageShortPlay pEnterParam = WupHelper.JceToResp<SolvoVo.EnterHomePageShortPlay>(jsStr);

                var data = pEnterParam.vRetMiniProgramData.ToArray();
                var play = WupHelper.ByteToResp<RetMiniProgram>(data);

                PlayShortVideo(play);
                Instance.bShowNaviBr = false;
            }
        }

        private void DoOnWSConnected()
        {
            try
            {
                // The flag is set before InitNaviData runs. If setup throws, the error is logged
                // and later connections do not try again.
                if (bHasReqCfg) return;

                bHasReqCfg = true;
                InitNaviData();

                // 刷新导航数据
                RefreshNaviByWsConnected();
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Subscribed to ActAppExit on the first home-page entry. It saves exposure ids before the
        /// configuration.
        /// </summary>
        private void OnAppExit()
        {
            SaveExposureIds();
            SaveConfig();
        }

        /// <summary>
        /// Keeps the first non-null banner it receives; later calls cannot replace it.
        /// </summary>
        public void SetLivePageBanner(Grid banner)
        {
            if (banner != null && LivePageBanner == null)
            {
                LivePageBanner = banner;
            }
        }

        /// <summary>
        /// Each control is stored only when its argument is non-null and its field is still empty.
        /// Passing null never clears a field, and calling again cannot replace a stored control.
        /// </summary>
        public void SetVirtualizingViewControl(ScrollViewer sv, ScrollViewer osc, Grid gdBigCard, Grid tg,
            Grid ba, Grid outsideG, Grid face, GamePageTagCtrl tc, Grid recommend, Grid recommendTitle)
        {
            try
            {
                if (sv != null && VirScrollViewer == null)
                {
                    VirScrollViewer = sv;
                }
                if (osc != null && OutsideScrollViewer == null)
                {
                    OutsideScrollViewer = osc;
                }
                if (tg != null && TitleGrid == null)
                {
                    TitleGrid = tg;
                }
                if (gdBigCard != null && BigcardContainer == null)
                {
                    BigcardContainer = gdBigCard;
                }
                if (ba != null && BaseAdorner == null)
                {
                    BaseAdorner = ba;
                }
                if (outsideG != null && outsideGrid == null)
                {
                    outsideGrid = outsideG;
                }
                if (face != null && FaceEntry == null)
                {
                    FaceEntry = face;
                    // The first time the face entry grid arrives, a face-ad request goes out for
                    // the current game unless a first request has already succeeded. Its last
                    // argument is false while an open-screen ad is playing.
                    if (!bFirstReqFactSuccess)
                    {
                        ReqFaceAdvertiseInfo(iNaviSelectedGameId, sGameName, PriviZa.EFaceAdSceneType.EFace_Ad_Scene_HomePage, !bOpenAdPlaying);
                    }
                }
                if (tc != null && TagCtrl == null)
                {
                    TagCtrl = tc;
                }
                if (recommend != null && RecommendLiveCards == null)
                {
                    RecommendLiveCards = recommend;
                }
                if (recommendTitle != null && RecommendLiveTitle == null)
                {
                    RecommendLiveTitle = recommendTitle;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("SetVirtualizingViewControl error:" + ex.Message);
            }

        }

        public void ClearBaseAdorner()
        {
            try
            {
                // Does nothing until SetVirtualizingViewControl has supplied BaseAdorner.
                if (BaseAdorner != null)
                {
                    BaseAdorner.Children.Clear();
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged with the same "SetVirtualizingViewControl error:" prefix,
                // so a log search for that prefix matches both methods.
                LogHelper.LogError("SetVirtualizingViewControl error:" + ex.Message);
            }
        }

        private AdornerView _adornerLiveView;
        private AdornerView _adornerVideoView;
        private AdornerView _adornerAdvView;
    }
}
