/*
 * Runs a home page with a row of category tags, a strip of live channels for the selected tag and
 * a video player, as a singleton reached through Instance(). The constructor restores the last
 * selection and custom tags from HomePageSetting and fetches the selected tag's channel list.
 * Lists are cached per tag for five minutes and paged by width methods the view calls. The checked
 * channel plays after a 500 ms debounce through ReqLivingInfo, PlayingCndUri and OnCdnTokenAction,
 * which end in PlayMediaAction. Network callbacks compare against the shared selected tag and
 * lPid/lTid/lSid and drop stale responses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.Login;
using Zenterix.ViewFrame.HomePageEx.Model;
using ZENTERIX;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using Wup;
using Timer = System.Timers.Timer;

namespace Zenterix.ViewFrame.HomePageEx.ViewModel
{
    public class HomePageExViewModel : ViewModelBase
    {
        /// <summary>
        /// Base address for the match-list HTTP request; the constructor switches it to the test
        /// host when NetImpl reports a test environment.
        /// </summary>
        private string _sCompetitionNetReqDomain = "http://www.live-portal.example";
        /// <summary>
        /// Horizontal margin on each side of a category tag, so each tag costs its width plus 20 in
        /// the width calculation.
        /// </summary>
        private static int kTagItemLeftMargin = 10;
        /// <summary>
        /// Cap on a category tag's width once the row width is divided among the visible tags.
        /// </summary>
        private static int kTagItemMaxWidth = 130;
        /// <summary>
        /// Minimum width of a live channel item; together with twice the normal left margin it sets
        /// how many items fit in the strip.
        /// </summary>
        private static int kTagGameLiveMinWidth = 230;
        /// <summary>
        /// Cap on a live channel item's width after the strip width is divided.
        /// </summary>
        private static int kTagGameLiveMaxWidth = 280;
        /// <summary>
        /// Limit on consecutive failed list requests. The counter is checked after it is
        /// incremented, so a failing tag is requested at most three times before the code gives up.
        /// </summary>
        private static int kMaxTryCount = 3;

        /// <summary>
        /// Single shared instance, created by the first Instance() call.
        /// </summary>
        public static HomePageExViewModel _instance = null;

        /// <summary>
        /// Width given to each visible tag; AdjustGameTagShowCountOnListWidthChange recomputes it
        /// and the view binds to it.
        /// </summary>
        private int _iGameTagControlWidth = 100;
        /// <summary>
        /// Normal width of a live item. The selected width stays 10 larger because the selected
        /// margin is 5 smaller on each side (7 versus 2).
        /// </summary>
        private int _iGameTagLiveRadioWidth = 234;
        private int _iGameTagLiveRadioSelectedWidth = 240;
        private Thickness _TagGameLiveNormalMargin = new Thickness(7, 6, 7, 6);
        private Thickness _TagGameLiveSelectedMargin = new Thickness(2, 6, 2, 6);

        /// <summary>
        /// All category tags in display order: index 0 is the subscription tag, 1 hot
        /// recommendations, 2 matches, and from index 3 on the user's custom games. InitConfig,
        /// CustomGameTagButtonCommand and the finalizer rely on these positions.
        /// </summary>
        private List<GameTagItem> _vALLGameTagList = new List<GameTagItem>();
        /// <summary>
        /// Visible window of _vALLGameTagList, rebuilt as a new collection on each adjustment and
        /// assigned on the UI thread.
        /// </summary>
        private ObservableCollection<GameTagItem> _vShowGameTagList = new ObservableCollection<GameTagItem>();
        /// <summary>
        /// Full channel list of the selected tag; it is replaced each time a list arrives, often by
        /// a list that the cache also holds.
        /// </summary>
        private List<GameInfoItem> _vALLTagGameLiveList = new List<GameInfoItem>();
        /// <summary>
        /// Visible window of _vALLTagGameLiveList that the strip binds to.
        /// </summary>
        private ObservableCollection<GameInfoItem> _vCurGameShowList = new ObservableCollection<GameInfoItem>();

        /// <summary>
        /// Minimum tag width; with the 20 of margins, each tag needs 110 units of row width.
        /// </summary>
        public int kTagItemMinWidth = 90;
        private bool _bGameTagLeftBtnEnable;
        private bool _bGameTagRightBtnEnable;
        private bool _bTagGameLiveLeftBtnEnable;
        private bool _bTagGameLiveRightBtnEnable;
        private bool _bTagGameLiveBtnVisible;
        private bool _bSwitchLiveLeftBtnEnable = true;
        private bool _bSwitchLiveRightBtnEnable = true;
        private bool _bSwitchLiveBtnVisible;
        private bool _bNotLoginPanelVisible;
        private bool _bTagLiveListEmptyPannelVisible;
        private bool _bIsMySubScribedTag;

        /// <summary>
        /// Last width reported for the tag row; it is reused to lay the row out again when the
        /// custom tags change.
        /// </summary>
        private int _iGameTagListWidth;
        private int _iGameTagListMaxCount;
        private int _iGameTagListShowCount;
        /// <summary>
        /// Game id of the selected tag. It is 0 for the three fixed tags, whose GameTagItem ids are
        /// never set. The selection is the pair of this id and _eCurrentSelectTagItemType.
        /// </summary>
        private int _iCurrentSelectTagItemGameId;
        /// <summary>
        /// Index in _vALLGameTagList of the first visible tag.
        /// </summary>
        private int _iTagItemStartIndex;
        /// <summary>
        /// Set once the selected tag has been scrolled into view the first time, so later
        /// adjustments keep the user's own paging position.
        /// </summary>
        private bool _bHasInitTagIndex;
        private int _iTagGameLiveListWidth;
        private int _iTagGameLiveListMaxCount;
        private int _iTagGameLiveListShowCount;
        /// <summary>
        /// Index in _vALLTagGameLiveList of the first visible channel.
        /// </summary>
        private int _iTagGameLiveItemStartIndex;
        /// <summary>
        /// Index in the full channel list, not in the visible window, of the channel being played
        /// or about to be played.
        /// </summary>
        private int _iTagGameLiveShowItemIndex;
        /// <summary>
        /// List count at the last layout computation; a change in count forces the strip widths to
        /// be recomputed even when the width is the same.
        /// </summary>
        private int _iLastAjustTagLiveListCount;
        /// <summary>
        /// Set once the first non-empty list has been shown and its first channel scheduled to
        /// play.
        /// </summary>
        private bool _bHasInitLiveList;
        /// <summary>
        /// Failure counter shared by the three list requests; every successful response resets it
        /// to 0.
        /// </summary>
        private int _iTagLiveListTryCount;

        private bool _isLiving;
        /// <summary>
        /// Time of the last accepted Refresh message, used to ignore refreshes that arrive less
        /// than 60 seconds apart.
        /// </summary>
        private DateTime dtLastRefreshTime;
        /// <summary>
        /// Preferred quality from settings: 0 picks the server's default bit rate, 1 a rate of at
        /// most 1200, 2 a rate below 6000 (see GetPlayOutStreamByConfig).
        /// </summary>
        private int _iVideoQualityConfig;
        /// <summary>
        /// Default PC bit rate taken from the latest live notice; quality setting 0 compares
        /// streams against it.
        /// </summary>
        private int _iDefaultBitRateFromServer;

        private string _sBackgroundImage = "/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/default_background.jpg";
        /// <summary>
        /// Selected tag type; it defaults to hot recommendations until InitConfig restores the
        /// saved one.
        /// </summary>
        private GameTagTpye _eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;

        /// <summary>
        /// Channel lists per tag, keyed by GetLiveListLocalId, each stored with the time it was
        /// saved.
        /// </summary>
        private Dictionary<string, LiveListCacheInfo> dicLiveCacheMap = new Dictionary<string, LiveListCacheInfo>();

        public string sNick { get; set; } = "";

        /// <summary>
        /// 是否处于首屏界面，用于区分二级界面，刷新和音量等操作不处理
        /// </summary>
        public bool bFristScreenLayoutVisbile = true;

        #region 事件处理
        /// <summary>
        /// 播放视频处理函数
        /// </summary>
        public Action<VideoStartInfo, VideoStreamItem> PlayMediaAction { get; set; }

        /// <summary>
        /// 停止媒体件播放处理函数
        /// </summary>
        public Action StopMediaAction { get; set; }

        /// <summary>
        /// 暂停媒体件播放处理函数
        /// </summary>
        public Action PauseMediaAction { get; set; }

        /// <summary>
        /// 设置播放音量处理函数
        /// </summary>
        public Action<int> VolumeMediaAction { get; set; }
        #endregion


        /// <summary>
        /// Tool window handed to whoever sends HomePageVideoToolWndReq.
        /// </summary>
        public Window videoToolWnd { get; set; }
        public LoginProxy loginProxy = NetImpl.Impl.loginProxy;
        /// <summary>
        /// lPid, lTid and lSid hold the playing channel's uid, channel id and subchannel id as
        /// passed to ReqLivingInfo. The living-info and login handlers compare against them, and
        /// all three are set to 0 when nothing is playing.
        /// </summary>
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }

        public string sAlreadySubScribedText { get; set; } = "已订阅";
        public string sSubScribeText { get; set; } = "订阅";

        /// <summary>
        /// Set by the view; while it is false, Refresh messages are ignored and live streams are
        /// not started.
        /// </summary>
        public bool bLoaded { get; set; }
        public bool IsLiving
        {
            get
            {
                return _isLiving;
            }

            set
            {
                Set("IsLiving", ref _isLiving, value);
            }
        }

        public Thickness SwitchLiveLeftBtnMargin
        {
            get
            {
                return _SwitchLiveLeftBtnMargin;
            }

            set
            {
                Set("SwitchLiveLeftBtnMargin", ref _SwitchLiveLeftBtnMargin, value);
            }
        }

        public Thickness SwitchLiveRightBtnMargin
        {
            get
            {
                return _SwitchLiveRightBtnMargin;
            }

            set
            {
                Set("SwitchLiveRightBtnMargin", ref _SwitchLiveRightBtnMargin, value);
            }
        }

        /// <summary>
        /// Returns the shared instance, creating it on first use.
        /// </summary>
        public static HomePageExViewModel Instance()
        {
            return _instance ?? (_instance = new HomePageExViewModel());
        }

        /// <summary>
        /// Builds the debounce timer, hooks login events, restores settings and starts the first
        /// list fetch, then registers the Refresh and tool-window message handlers. InitConfig must
        /// run before FetchLiveGameListByTagType, because the fetch reads the selection that
        /// InitConfig restores.
        /// </summary>
        public HomePageExViewModel()
        {
            try
            {
                if (NetImpl.Impl.IsTestEnviroment())
                {
                    _sCompetitionNetReqDomain = "http://test.www.live-portal.example";
                }

                dtLastRefreshTime = DateTime.Now;
                // System.Timers.Timer raises Elapsed on a thread-pool thread. The 500 ms interval
                // delays playback so that quick channel switches only start the last channel
                // chosen.
                delayPlayVideoTimer = new Timer();
                delayPlayVideoTimer.Interval = 500;
                delayPlayVideoTimer.Elapsed += DelayPlayVideoTimer_Elapsed;

                InitializeLoginProxy();
                InitConfig();
                FetchLiveGameListByTagType();

                Impl.Register(typeof(Refresh), obj =>
                {
                    try
                    {
                        if (!bLoaded)
                        {
                            return;
                        }

                        // Whole seconds since the last accepted refresh: 59.9 seconds truncates to
                        // 59 and is ignored, while 60.2 passes.
                        if ((int)(DateTime.Now - dtLastRefreshTime).TotalSeconds < 60)
                        {
                            return;
                        }

                        dtLastRefreshTime = DateTime.Now;
                        // The channel list is re-fetched only while the first screen is showing;
                        // the second-screen view model is refreshed in either case.
                        if (bFristScreenLayoutVisbile)
                        {
                            RefreshSelTagItem();
                        }
                        SecondScreenVM.Instance().DoRefresh();
                    }
                    catch (Exception)
                    {
                    }
                });

                // Answers tool-window requests through the callback carried by the request itself.
                Impl.Register(typeof(HomePageVideoToolWndReq), obj =>
                {
                    try
                    {
                        HomePageVideoToolWndReq req = obj as HomePageVideoToolWndReq;
                        if (req == null)
                        {
                            return;
                        }

                        HomePageVideoToolWndRsp rsp = new HomePageVideoToolWndRsp();
                        rsp.ToolWnd = videoToolWnd;
                        // Reports the first screen as visible only when the page is loaded and no
                        // secondary screen is showing.
                        rsp.bFirstScreenIsVisible = bLoaded && bFristScreenLayoutVisbile;
                        req.act?.Invoke(rsp);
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
        /// Finalizer that saves the custom tags (entries from index 3 on, name and id only) and the
        /// last selected tag type and id, then writes the settings file. It runs when the garbage
        /// collector finalizes the instance, on the finalizer thread.
        /// </summary>
        ~HomePageExViewModel()
        {
            try
            {
                List<HomePageSetting.CustomGameTagItemInfo> vCustomList = new List<HomePageSetting.CustomGameTagItemInfo>();
                if (_vALLGameTagList.Count > 3)
                {
                    for (int i = 3; i < _vALLGameTagList.Count; i++)
                    {
                        HomePageSetting.CustomGameTagItemInfo info = new HomePageSetting.CustomGameTagItemInfo();
                        info.sName = _vALLGameTagList[i].sName;
                        info.iGameID = _vALLGameTagList[i].iGameID;
                        vCustomList.Add(info);
                    }
                }

                HomePageSetting.Instance().vCustomTagList = vCustomList;
                HomePageSetting.Instance().iLastSelTagGameId = _iCurrentSelectTagItemGameId;
                HomePageSetting.Instance().iLastSelTagType = (int)_eCurrentSelectTagItemType;
                HomePageSetting.Instance().SaveSettingsToFile();
            }
            catch
            {
            }
        }

        private void InitializeLoginProxy()
        {
            try
            {
                loginProxy.EventLogin += LoginProxy_EventLogin;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reacts to login changes. After a login it reloads the subscription list if that tag is
        /// selected; otherwise it asks for the subscription state of the playing channel, found by
        /// matching lPid, lTid and lSid.
        /// </summary>
        private void LoginProxy_EventLogin(object sender, LoginEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }

                if (e.NoticeType == LoginNotice.LoginNoticeType.LoginSuccess)
                {
                    try
                    {
                        if (_eCurrentSelectTagItemType == GameTagTpye.kMySubScribe)
                        {
                            RequestMySubscribeList();
                        }
                        else if (_vALLTagGameLiveList.Count > 0 && lPid > 0)
                        {
                            foreach (GameInfoItem item in _vALLTagGameLiveList)
                            {
                                if (item.lUid == lPid && item.lChannelId == lTid && item.lSubchannel == lSid)
                                {
                                    ReqSubscribeState(item);
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else if (e.NoticeType == LoginNotice.LoginNoticeType.Logout)
                {
                    // The subscription tag has nothing to show after logout, so the selection
                    // falls back to hot recommendations (id 0). That list is loaded from cache or
                    // the network and scrolled into view.
                    if (_eCurrentSelectTagItemType == GameTagTpye.kMySubScribe)
                    {
                        _eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;
                        _iCurrentSelectTagItemGameId = 0;
                        RefreshSelTagItem();
                        EnsureSelTagItemVisible();
                        AdjustGameTagShowCount();
                    }
                    else
                    {
                        // On other tags only the playing channel's subscribed flag is cleared;
                        // other items keep theirs.
                        foreach (GameInfoItem item in _vALLTagGameLiveList)
                        {
                            if (item.lUid == lPid && item.lChannelId == lTid && item.lSubchannel == lSid)
                            {
                                item.bSubscribe = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restores the selection and rebuilds _vALLGameTagList: the three fixed tags, then one
        /// kCommonGame tag per saved custom game. bIsChecked is set on the tag that matches the
        /// restored selection.
        /// </summary>
        private void InitConfig()
        {
            try
            {
                HomePageSetting.Instance().Initialize();
                _iVideoQualityConfig = HomePageSetting.Instance().iVideoQualitySetting;
                int iLastSelTagType = HomePageSetting.Instance().iLastSelTagType;
                _iCurrentSelectTagItemGameId = HomePageSetting.Instance().iLastSelTagGameId;
                // A negative saved id is treated as no game.
                if (_iCurrentSelectTagItemGameId < 0)
                {
                    _iCurrentSelectTagItemGameId = 0;
                }

                // Only the four GameTagTpye values 1 to 4 are accepted; any other saved value
                // resets the selection to hot recommendations.
                if (iLastSelTagType < 1 || iLastSelTagType > 4)
                {
                    _eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;
                    _iCurrentSelectTagItemGameId = 0;
                }
                else
                {
                    _eCurrentSelectTagItemType = (GameTagTpye)iLastSelTagType;
                }

                GameTagItem subscribeItem = new GameTagItem();
                subscribeItem.sName = "我的订阅";
                subscribeItem.eTagType = GameTagTpye.kMySubScribe;
                subscribeItem.bIsChecked = _eCurrentSelectTagItemType == GameTagTpye.kMySubScribe;
                _vALLGameTagList.Add(subscribeItem);

                GameTagItem hotItem = new GameTagItem();
                hotItem.sName = "热门推荐";
                hotItem.eTagType = GameTagTpye.kHotRecommend;
                hotItem.bIsChecked = _eCurrentSelectTagItemType == GameTagTpye.kHotRecommend;
                _vALLGameTagList.Add(hotItem);

                GameTagItem competitionItem = new GameTagItem();
                competitionItem.sName = "电竞赛事";
                competitionItem.eTagType = GameTagTpye.kCompetition;
                competitionItem.bIsChecked = _eCurrentSelectTagItemType == GameTagTpye.kCompetition;
                _vALLGameTagList.Add(competitionItem);

                // A fixed tag type always counts as found; a kCommonGame selection counts only if
                // its id is among the saved custom games.
                bool bHasCurSelIndex = !(_eCurrentSelectTagItemType == GameTagTpye.kCommonGame);
                List<HomePageSetting.CustomGameTagItemInfo> vCustomList = HomePageSetting.Instance().vCustomTagList;
                if (vCustomList != null)
                {
                    foreach (HomePageSetting.CustomGameTagItemInfo info in vCustomList)
                    {
                        GameTagItem item = new GameTagItem();
                        item.iGameID = info.iGameID;
                        item.sName = info.sName;
                        item.eTagType = GameTagTpye.kCommonGame;
                        if (_eCurrentSelectTagItemType == GameTagTpye.kCommonGame)
                        {
                            item.bIsChecked = info.iGameID == _iCurrentSelectTagItemGameId;
                            if (!bHasCurSelIndex)
                            {
                                bHasCurSelIndex = item.bIsChecked;
                            }
                        }
                        _vALLGameTagList.Add(item);
                    }
                }

                // Example: the saved selection is kCommonGame with id 5, but no custom tag has id
                // 5 any more, so hot recommendations at index 1 is checked instead.
                if (!bHasCurSelIndex)
                {
                    _eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;
                    _iCurrentSelectTagItemGameId = 0;
                    _vALLGameTagList[1].bIsChecked = true;
                }
            }
            catch
            {
            }
        }

        #region 界面元素
        public int iGameTagControlWidth
        {
            get { return _iGameTagControlWidth; }
            set
            {
                Set("iGameTagControlWidth", ref _iGameTagControlWidth, value);
            }
        }

        public int iGameTagLiveRadioWidth
        {
            get
            {
                return _iGameTagLiveRadioWidth;
            }

            set
            {
                Set("iGameTagLiveRadioWidth", ref _iGameTagLiveRadioWidth, value);
            }
        }

        public int iGameTagLiveRadioSelectedWidth
        {
            get
            {
                return _iGameTagLiveRadioSelectedWidth;
            }

            set
            {
                Set("iGameTagLiveRadioSelectedWidth", ref _iGameTagLiveRadioSelectedWidth, value);
            }
        }

        public Thickness TagGameLiveNormalMargin
        {
            get
            {
                return _TagGameLiveNormalMargin;
            }

            set
            {
                Set("TagGameLiveNormalMargin", ref _TagGameLiveNormalMargin, value);
            }
        }

        public Thickness TagGameLiveSelectedMargin
        {
            get
            {
                return _TagGameLiveSelectedMargin;
            }

            set
            {
                Set("TagGameLiveSelectedMargin", ref _TagGameLiveSelectedMargin, value);
            }
        }

        public ObservableCollection<GameTagItem> vShowGameTagList
        {
            get { return _vShowGameTagList; }
            set
            {
                Set("vShowGameTagList", ref _vShowGameTagList, value);
            }
        }
     
        public ObservableCollection<GameInfoItem> vCurGameShowList
        {
            get
            {
                return _vCurGameShowList;
            }

            set
            {
                Set("vCurGameShowList", ref _vCurGameShowList, value);
            }
        }

        public bool bGameTagLeftBtnEnable
        {
            get
            {
                return _bGameTagLeftBtnEnable;
            }

            set
            {
                Set("bGameTagLeftBtnEnable", ref _bGameTagLeftBtnEnable, value);
            }
        }

        public bool bGameTagRightBtnEnable
        {
            get
            {
                return _bGameTagRightBtnEnable;
            }

            set
            {
                Set("bGameTagRightBtnEnable", ref _bGameTagRightBtnEnable, value);
            }
        }

        public bool bTagGameLiveLeftBtnEnable
        {
            get
            {
                return _bTagGameLiveLeftBtnEnable;
            }

            set
            {
                Set("bTagGameLiveLeftBtnEnable", ref _bTagGameLiveLeftBtnEnable, value);
            }
        }

        /// <summary>
        /// 对于我的订阅时，如果订阅的人只有一个或两个时，因为右侧没有数据，右键下一页按钮是没有使能的，
        /// 但是实际左侧还是有上一页按钮的，所以设置使能和显示是分开的，需要区分
        /// </summary>
        public bool bTagGameLiveRightBtnEnable
        {
            get
            {
                return _bTagGameLiveRightBtnEnable;
            }

            set
            {
                Set("bTagGameLiveRightBtnEnable", ref _bTagGameLiveRightBtnEnable, value);
            }
        }

        public bool bTagGameLiveBtnVisible
        {
            get
            {
                return _bTagGameLiveBtnVisible;
            }

            set
            {
                Set("bTagGameLiveBtnVisible", ref _bTagGameLiveBtnVisible, value);
            }
        }

        public bool bSwitchLiveLeftBtnEnable
        {
            get
            {
                return _bSwitchLiveLeftBtnEnable;
            }

            set
            {
                Set("bSwitchLiveLeftBtnEnable", ref _bSwitchLiveLeftBtnEnable, value);
            }
        }

        public bool bSwitchLiveRightBtnEnable
        {
            get
            {
                return _bSwitchLiveRightBtnEnable;
            }

            set
            {
                Set("bSwitchLiveRightBtnEnable", ref _bSwitchLiveRightBtnEnable, value);
            }
        }

        public bool bSwitchLiveBtnVisible
        {
            get
            {
                return _bSwitchLiveBtnVisible;
            }

            set
            {
                Set("bSwitchLiveBtnVisible", ref _bSwitchLiveBtnVisible, value);
            }
        }

        public string sBackgroundImage
        {
            get
            {
                return _sBackgroundImage;
            }

            set
            {
                Set("sBackgroundImage", ref _sBackgroundImage, value);
            }
        }

        public bool bNotLoginPanelVisible
        {
            get
            {
                return _bNotLoginPanelVisible;
            }

            set
            {
                Set("bNotLoginPanelVisible", ref _bNotLoginPanelVisible, value);
            }
        }

        public bool bTagLiveListEmptyPannelVisible
        {
            get
            {
                return _bTagLiveListEmptyPannelVisible;
            }

            set
            {
                Set("bTagLiveListEmptyPannelVisible", ref _bTagLiveListEmptyPannelVisible, value);
            }
        }

        public bool bIsMySubScribedTag
        {
            get
            {
                return _bIsMySubScribedTag;
            }

            set
            {
                Set("bIsMySubScribedTag", ref _bIsMySubScribedTag, value);
            }
        }
        #endregion

        #region 游戏Tag相关
        /// <summary>
        /// Works out how many tags fit and how wide each one is, then redraws the row. Example:
        /// width 600 allows 600 / 110 = 5 tags. With 8 tags, 5 are shown, each 600 / 5 - 20 = 100
        /// wide; with 3 tags each would get 180, capped at 130.
        /// </summary>
        public void AdjustGameTagShowCountOnListWidthChange(int iListWidth)
        {
            try
            {
                // Zero or negative widths, as reported before layout, are ignored and the previous
                // values stay.
                if (iListWidth <= 0)
                {
                    return;
                }

                _iGameTagListWidth = iListWidth;
                if (_vALLGameTagList.Count <= 0)
                {
                    // With no tags, the visible row is cleared on the UI thread and nothing else
                    // is computed.
                    _iGameTagListShowCount = 0;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            vShowGameTagList.Clear();
                        }
                        catch
                        {
                        }
                    }
                   );

                    return;
                }

                int iTotalLeftMargin = kTagItemLeftMargin * 2; // 标签左右两边边距
                int iMinControWidth = kTagItemMinWidth + iTotalLeftMargin; // 每个标签最小宽度
                _iGameTagListMaxCount = iListWidth / iMinControWidth;
                if (_iGameTagListMaxCount <= 0)
                {
                    // A row narrower than one tag still shows one tag.
                    _iGameTagListMaxCount = 1;
                }

                if (_vALLGameTagList.Count > _iGameTagListMaxCount)
                {
                    _iGameTagListShowCount = _iGameTagListMaxCount;
                }
                else
                {
                    _iGameTagListShowCount = _vALLGameTagList.Count;
                }

                // Spreads the row width over the shown tags, minus their margins.
                iGameTagControlWidth = _iGameTagListWidth / _iGameTagListShowCount - iTotalLeftMargin;
                if (iGameTagControlWidth > kTagItemMaxWidth)
                {
                    iGameTagControlWidth = kTagItemMaxWidth;
                }

                AdjustGameTagShowCount();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the visible tag window from _iTagItemStartIndex and sets the paging buttons.
        /// Callers change the start index or the show count first and then call this.
        /// </summary>
        private void AdjustGameTagShowCount()
        {
            try
            {
                // Pulls the window back so it ends at the last tag: with 7 tags, 5 shown and a
                // start of 5, the start becomes 2.
                if (_iTagItemStartIndex + _iGameTagListShowCount > _vALLGameTagList.Count)
                {
                    _iTagItemStartIndex = _vALLGameTagList.Count - _iGameTagListShowCount;
                }

                if (!_bHasInitTagIndex)
                {
                    // Only the first adjustment jumps to the page holding the selected tag; after
                    // that the user's paging position is kept.
                    EnsureSelTagItemVisible();
                    _bHasInitTagIndex = true;
                }

                ObservableCollection<GameTagItem> vTempList = new ObservableCollection<GameTagItem>();
                for (int i = 0; i < _iGameTagListShowCount; i++)
                {
                    GameTagItem item = _vALLGameTagList[i + _iTagItemStartIndex];
                    // Checked state is recomputed from the current selection on every redraw, so
                    // it stays correct after the selection or the list changes.
                    item.bIsChecked = (_eCurrentSelectTagItemType == item.eTagType) && (_iCurrentSelectTagItemGameId == item.iGameID);
                    vTempList.Add(item);
                }
                // Assigned through the dispatcher so the change happens on the UI thread, whatever
                // thread calls this.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        vShowGameTagList = vTempList;
                    }
                    catch
                    {
                    }
                });

                bGameTagLeftBtnEnable = _iTagItemStartIndex > 0;
                // The right button is enabled while tags remain after the window: start + shown <=
                // count - 1, which is the same as start + shown < count.
                bGameTagRightBtnEnable = _iTagItemStartIndex + _iGameTagListShowCount <= _vALLGameTagList.Count - 1;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves _iTagItemStartIndex one page (the visible count) at a time until the window holds
        /// the selected tag, then pulls it back so the window ends at the last tag. Example: 8
        /// tags, 3 shown, selected tag at index 4: window 0-2 misses it, window 3-5 holds it, so
        /// the start is 3. If the tag is never found the start is 0.
        /// </summary>
        private void EnsureSelTagItemVisible()
        {
            try
            {
                bool bHasGetFinded = false;
                _iTagItemStartIndex = 0;
                while (!bHasGetFinded && (_iTagItemStartIndex < _vALLGameTagList.Count))
                {
                    for (int i = 0; i < _iGameTagListShowCount; i++)
                    {
                        GameTagItem item = _vALLGameTagList[i + _iTagItemStartIndex];

                        if ((_eCurrentSelectTagItemType == item.eTagType) && (_iCurrentSelectTagItemGameId == item.iGameID))
                        {
                            bHasGetFinded = true;
                            break;
                        }
                    }

                    if (!bHasGetFinded)
                    {
                        _iTagItemStartIndex += _iGameTagListShowCount;
                    }
                }

                // Example: 7 tags, 3 shown, selected tag found at start 6: 6 + 3 > 7, so the start
                // becomes 4 to fill the row.
                if ((_iTagItemStartIndex + _iGameTagListShowCount) > _vALLGameTagList.Count)
                {
                    _iTagItemStartIndex = _vALLGameTagList.Count - _iGameTagListShowCount;
                }

                if (!bHasGetFinded)
                {
                    _iTagItemStartIndex = 0;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Tag列表相关
        /// <summary>
        /// Lays out the channel strip for a given width and redraws it; on the first non-empty list
        /// it also checks the first channel and schedules it to play. Layout is recomputed only
        /// when the width or the list count changed, but the redraw always happens.
        /// </summary>
        public void AdjustTagGameLiveShowCountOnListWidthChange(int iListWidth)
        {
            try
            {
                if (iListWidth <= 0)
                {
                    return;
                }
                if ((_iTagGameLiveListWidth != iListWidth) || (_iLastAjustTagLiveListCount != _vALLTagGameLiveList.Count))
                {
                    _iTagGameLiveListWidth = iListWidth;
                    _iLastAjustTagLiveListCount = _vALLTagGameLiveList.Count();
                    // With an empty list, the strip is cleared and all four buttons are disabled
                    // on the UI thread, and the redraw below is skipped.
                    if (_vALLTagGameLiveList.Count <= 0)
                    {
                        _iTagGameLiveListShowCount = 0;
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                vCurGameShowList.Clear();
                                bSwitchLiveLeftBtnEnable = false;
                                bSwitchLiveRightBtnEnable = false;
                                bTagGameLiveLeftBtnEnable = false;
                                bTagGameLiveRightBtnEnable = false;
                            }
                            catch
                            {
                            }
                        });
                        return;
                    }

                    // Worked example with the normal margin of 7: each item needs 230 + 14 = 244,
                    // so a width of 1000 fits 4. With 10 channels each item gets 1000 / 4 - 14 =
                    // 236, and the selected width is 246.
                    int iTotalLeftMargin = (int)TagGameLiveNormalMargin.Left * 2;
                    int iMinControWidth = kTagGameLiveMinWidth + iTotalLeftMargin;
                    _iTagGameLiveListMaxCount = iListWidth / iMinControWidth;
                    if (_iTagGameLiveListMaxCount <= 0)
                    {
                        _iTagGameLiveListMaxCount = 1;
                    }
                    if (_vALLTagGameLiveList.Count > _iTagGameLiveListMaxCount)
                    {
                        _iTagGameLiveListShowCount = _iTagGameLiveListMaxCount;
                    }
                    else
                    {
                        _iTagGameLiveListShowCount = _vALLTagGameLiveList.Count;
                    }

                    iGameTagLiveRadioWidth = _iTagGameLiveListWidth / _iTagGameLiveListShowCount - iTotalLeftMargin;

                    if (iGameTagLiveRadioWidth > kTagGameLiveMaxWidth)
                    {
                        iGameTagLiveRadioWidth = kTagGameLiveMaxWidth;
                    }
                    // The selected item is wider by twice the difference between the two margins,
                    // so it keeps the same outer footprint as a normal item.
                    iGameTagLiveRadioSelectedWidth = iGameTagLiveRadioWidth + (int)(TagGameLiveNormalMargin.Left - TagGameLiveSelectedMargin.Left) * 2;
                }

                AdjustTagGameLiveShowCount();
                // The first time a list shows, the first visible channel is checked, scheduled and
                // logged, and the empty-panel and subscription flags are set here instead of in
                // UpdateTagGameLiveList.
                if (!_bHasInitLiveList && vCurGameShowList.Count > 0)
                {
                    _bHasInitLiveList = true;
                    vCurGameShowList[0].bIsChecked = true;
                    DelayPlayGameInfoItem(vCurGameShowList[0]);

                    TafLog cmd = new TafLog("first init live list", false);
                    Impl.PostMessage(cmd);

                    bTagLiveListEmptyPannelVisible = vCurGameShowList.Count <= 0;
                    bIsMySubScribedTag = _eCurrentSelectTagItemType == GameTagTpye.kMySubScribe;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the visible channel window from _iTagGameLiveItemStartIndex. Each item stores
        /// its position within the window, and the item whose full-list index equals
        /// _iTagGameLiveShowItemIndex is checked.
        /// </summary>
        private void AdjustTagGameLiveShowCount()
        {
            try
            {
                ObservableCollection<GameInfoItem> vTempList = new ObservableCollection<GameInfoItem>();
                if (_iTagGameLiveItemStartIndex + _iTagGameLiveListShowCount > _vALLTagGameLiveList.Count)
                {
                    // Pulls the window back so it ends at the last channel: 9 channels, 4 shown
                    // and a start of 8 give a start of 5 (channels 5 to 8).
                    _iTagGameLiveItemStartIndex = _vALLTagGameLiveList.Count - _iTagGameLiveListShowCount;
                }

                for (int i = 0; i < _iTagGameLiveListShowCount; i++)
                {
                    GameInfoItem item = _vALLTagGameLiveList[i + _iTagGameLiveItemStartIndex];
                    // Position within the window; GameLiveCommand adds the window start back to
                    // get the full-list index.
                    item.iItemShowIndex = i;
                    item.bIsChecked = _iTagGameLiveShowItemIndex == (i + _iTagGameLiveItemStartIndex);
                    vTempList.Add(item);
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        vCurGameShowList = vTempList;
                    }
                    catch
                    {
                    }
                });

                bTagGameLiveLeftBtnEnable = _iTagGameLiveItemStartIndex > 0;
                // Same rule as the tag row: the right button is enabled while channels remain
                // after the window.
                bTagGameLiveRightBtnEnable = _iTagGameLiveItemStartIndex + _iTagGameLiveListShowCount <= _vALLTagGameLiveList.Count - 1;

                UpdateSwitchLiveBtnEnableState();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 更新播放按钮的使能状态
        /// </summary>
        private void UpdateSwitchLiveBtnEnableState()
        {
            // The previous and next playback buttons work on the full list, so they stay enabled
            // across windows: with 10 channels, index 0 disables previous and index 9 disables
            // next.
            bSwitchLiveLeftBtnEnable = (_iTagGameLiveShowItemIndex > 0);
            bSwitchLiveRightBtnEnable = _iTagGameLiveShowItemIndex < _vALLTagGameLiveList.Count - 1;
        }

        #endregion

        #region 游戏Tag相关逻辑
        private RelayCommand<object> _GameTagCommand;
        public RelayCommand<object> GameTagCommand
        {
            get
            {
                // Selects a tag. It ignores the tag that is already selected, stores the new type
                // and id, loads its channel list from cache or the network, and reports a click
                // event named after the tag type.
                return _GameTagCommand ?? (_GameTagCommand = new RelayCommand<object>(
                    obj =>
                    {
                        try
                        {
                            if (obj == null)
                            {
                                return;
                            }

                            GameTagItem item = obj as GameTagItem;
                            if (item == null)
                            {
                                return;
                            }

                            if ((_eCurrentSelectTagItemType == item.eTagType) && (_iCurrentSelectTagItemGameId == item.iGameID))
                            {
                                return;
                            }

                            // The selection must be stored before RefreshSelTagItem runs, because
                            // the fetch and its response checks read these two fields.
                            _eCurrentSelectTagItemType = item.eTagType;
                            _iCurrentSelectTagItemGameId = item.iGameID;
                            RefreshSelTagItem();

                            switch (item.eTagType)
                            {
                                case GameTagTpye.kMySubScribe:
                                    {
                                        ClickEvent cmd = new ClickEvent();
                                        cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/SubscribeTab";
                                        Impl.PostMessage(cmd);
                                    }
                                    break;
                                case GameTagTpye.kHotRecommend:
                                    {
                                        ClickEvent cmd = new ClickEvent();
                                        cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/HotRecommendTab";
                                        Impl.PostMessage(cmd);
                                    }
                                    break;
                                case GameTagTpye.kCompetition:
                                    {
                                        ClickEvent cmd = new ClickEvent();
                                        cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/MatchTab";
                                        Impl.PostMessage(cmd);
                                    }
                                    break;
                                case GameTagTpye.kCommonGame:
                                    {
                                        ClickEvent cmd = new ClickEvent();
                                        cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/OtherTab";
                                        Impl.PostMessage(cmd);
                                    }
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        /// <summary>
        /// Updates the background, then shows the selected tag's list from the cache if it is under
        /// 300 seconds old, or fetches it otherwise. The subscription tag always fetches, because
        /// subscription lists are never cached.
        /// </summary>
        public void RefreshSelTagItem()
        {
            UpdateBackgroundImage();
            if (_eCurrentSelectTagItemType != GameTagTpye.kMySubScribe)
            {
                string sLocalId = GetLiveListLocalId(_eCurrentSelectTagItemType, _iCurrentSelectTagItemGameId);
                if (dicLiveCacheMap.ContainsKey(sLocalId))
                {
                    LiveListCacheInfo cachInfo = dicLiveCacheMap[sLocalId];
                    // Example: a list cached 4 minutes ago is reused; one cached 6 minutes ago is
                    // fetched again.
                    if ((DateTime.Now - cachInfo.dtLastUpdateTime).TotalSeconds < 60 * 5)
                    {
                        UpdateTagGameLiveList(cachInfo.vAllLiveList);
                        if (bNotLoginPanelVisible)
                        {
                            bNotLoginPanelVisible = false;
                        }
                        return; // 有缓存不去重复请求
                    }
                }
            }
            FetchLiveGameListByTagType();
        }

        /// <summary>
        /// Cache key built from tag type and game id: a custom game with id 7 gives "4_7", hot
        /// recommendations give "2_0". "0_0" is returned only if formatting throws.
        /// </summary>
        private string GetLiveListLocalId(GameTagTpye pageType, int iGameId)
        {
            try
            {
                return ((int)pageType).ToString() + "_" + iGameId.ToString();
            }
            catch
            {
            }

            return "0_0";
        }

        /// <summary>
        /// Stores the list with the current time, replacing any entry for the same key. The list
        /// instance itself is stored, not a copy.
        /// </summary>
        private void UpdateLiveListCache(GameTagTpye pageType, int iGameId, List<GameInfoItem> vNewList)
        {
            try
            {
                string sLocalId = GetLiveListLocalId(pageType, iGameId);
                if (dicLiveCacheMap.ContainsKey(sLocalId))
                {
                    LiveListCacheInfo cacheInfo = dicLiveCacheMap[sLocalId];
                    cacheInfo.dtLastUpdateTime = DateTime.Now;
                    cacheInfo.vAllLiveList = vNewList;
                }
                else
                {
                    LiveListCacheInfo newInfo = new LiveListCacheInfo();
                    newInfo.dtLastUpdateTime = DateTime.Now;
                    newInfo.vAllLiveList = vNewList;
                    dicLiveCacheMap.Add(sLocalId, newInfo);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dispatches the fetch by tag type. Every type except subscriptions hides the
        /// not-logged-in panel first; the subscription fetch decides that panel itself.
        /// </summary>
        private void FetchLiveGameListByTagType()
        {
            try
            {
                switch (_eCurrentSelectTagItemType)
                {
                    case GameTagTpye.kHotRecommend:
                        {
                            if (bNotLoginPanelVisible)
                            {
                                bNotLoginPanelVisible = false;
                            }

                            // Hot recommendations and custom games use the same request; when
                            // chosen from its tag, hot recommendations carries id 0, since that
                            // tag has no game id.
                            RequestGameList(_iCurrentSelectTagItemGameId);
                        }
                        break;
                    case GameTagTpye.kCompetition:
                        {
                            if (bNotLoginPanelVisible)
                            {
                                bNotLoginPanelVisible = false;
                            }
                            RequestRecommendMatchGameLiveList();
                        }
                        break;
                    case GameTagTpye.kMySubScribe:
                        {
                            RequestMySubscribeList();
                        }
                        break;
                    case GameTagTpye.kCommonGame:
                        {
                            if (bNotLoginPanelVisible)
                            {
                                bNotLoginPanelVisible = false;
                            }

                            RequestGameList(_iCurrentSelectTagItemGameId);
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks the page background from the selected game id. Three ids have their own image;
        /// every other id, including 0, uses the default. The property is set only when the path
        /// changes.
        /// </summary>
        private void UpdateBackgroundImage()
        {
            try
            {
                string sNewImage = "/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/default_background.jpg";
                switch (_iCurrentSelectTagItemGameId)
                {
                    case 2336:
                        sNewImage = "/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/bg_wangzhe.jpg";
                        break;
                    case 1:
                        sNewImage = "/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/bg_lol.jpg";
                        break;
                    case 2793:
                        sNewImage = "/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/bg_chiji.jpg";
                        break;
                    default:
                        break;
                }

                if (sBackgroundImage != sNewImage)
                {
                    sBackgroundImage = sNewImage;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 游戏Tag直播Item逻辑
        private RelayCommand<object> _GameLiveCommand;
        public RelayCommand<object> GameLiveCommand
        {
            get
            {
                // Plays a clicked channel at once. It cancels any pending delayed play, turns the
                // window position into a full-list index, starts playback and reports a click
                // event for the current tag type, with the game id for custom games.
                return _GameLiveCommand ?? (_GameLiveCommand = new RelayCommand<object>(
                    obj =>
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        GameInfoItem item = obj as GameInfoItem;
                        if (item == null)
                        {
                            return;
                        }
                        delayPlayVideoTimer.Stop();
                        // Position 1 in a window that starts at 4 plays channel 5 of the full
                        // list.
                        _iTagGameLiveShowItemIndex = item.iItemShowIndex + _iTagGameLiveItemStartIndex;
                        PlayGameLiveItem(item);

                        switch (_eCurrentSelectTagItemType)
                        {
                            case GameTagTpye.kMySubScribe:
                                {
                                    ClickEvent cmd = new ClickEvent();
                                    cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/SubscribeTab/List";
                                    Impl.PostMessage(cmd);
                                }
                                break;
                            case GameTagTpye.kHotRecommend:
                                {
                                    ClickEvent cmd = new ClickEvent();
                                    cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/HotRecommendTab/List";
                                    Impl.PostMessage(cmd);
                                }
                                break;
                            case GameTagTpye.kCompetition:
                                {
                                    ClickEvent cmd = new ClickEvent();
                                    cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/MatchTab/List";
                                    Impl.PostMessage(cmd);
                                }
                                break;
                            case GameTagTpye.kCommonGame:
                                {
                                    ClickEvent cmd = new ClickEvent();
                                    cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/OtherTab/List";
                                    cmd.sEventDes = this._iCurrentSelectTagItemGameId.ToString();
                                    Impl.PostMessage(cmd);
                                }
                                break;
                        }
                    }
                    ));
            }
        }

        /// <summary>
        /// Records the item's full-list index and schedules it through the debounce timer instead
        /// of playing it immediately.
        /// </summary>
        private void DelayPlayGameInfoItem(GameInfoItem item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }
                _iTagGameLiveShowItemIndex = item.iItemShowIndex + _iTagGameLiveItemStartIndex;
                DoDelayPlayLive();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops current playback and restarts the 500 ms timer, which is what debounces. Example:
        /// three next clicks 200 ms apart each stop the player, and only the last channel chosen
        /// plays, 500 ms after the third click.
        /// </summary>
        private void DoDelayPlayLive()
        {
            StopMediaAction?.Invoke();
            UpdateSwitchLiveBtnEnableState();

            delayPlayVideoTimer.Stop();
            delayPlayVideoTimer.Start();
        }
        
        private Timer delayPlayVideoTimer;

        /// <summary>
        /// Runs on a timer thread. It stops the timer first so it fires once per schedule, skips
        /// playback while a secondary screen is shown, and plays the channel at
        /// _iTagGameLiveShowItemIndex only if that index is still inside the list.
        /// </summary>
        private void DelayPlayVideoTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                delayPlayVideoTimer.Stop();
                if (!bFristScreenLayoutVisbile)
                {
                    return;
                }

                if (_iTagGameLiveShowItemIndex >= 0 && _iTagGameLiveShowItemIndex < _vALLTagGameLiveList.Count)
                {
                    GameInfoItem item = _vALLTagGameLiveList[_iTagGameLiveShowItemIndex];
                    PlayGameLiveItem(item);

                    TafLog cmd = new TafLog($"start play live channel:{item.lChannelId}, sid:{item.lSubchannel}, lpid:{item.lUid}", false);
                    Impl.PostMessage(cmd);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Stops the player, asks for the channel's stream info and its subscription state, and
        /// stores the channel ids in lPid, lTid and lSid. OnReqLivingInfoAction drops any reply
        /// whose ids differ from these fields.
        /// </summary>
        private void PlayGameLiveItem(GameInfoItem item)
        {
            try
            {
                StopMediaAction?.Invoke();
                UpdateSwitchLiveBtnEnableState();

                ReqLivingInfo(item.lChannelId, item.lSubchannel, item.lUid);
                lPid = item.lUid;
                lTid = item.lChannelId;
                lSid = item.lSubchannel;
                ReqSubscribeState(item);
            }
            catch
            {

            }
        }

        private RelayCommand<object> _GameLiveSubScribeCommand;
        /// <summary>
        /// Subscribes to a channel's presenter.
        /// </summary>
        public RelayCommand<object> GameLiveSubScribeCommand
        {
            get
            {
                return _GameLiveSubScribeCommand ?? (_GameLiveSubScribeCommand = new RelayCommand<object>(
                    obj =>
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        GameInfoItem item = obj as GameInfoItem;
                        if (item == null)
                        {
                            return;
                        }

                        // Subscribing requires a login; when the user is not logged in, a
                        // login-window request goes over the message bus instead.
                        if (loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                        {
                            ReqLoginWnd reqLogin = new ReqLoginWnd();
                            Impl.PostMessage(reqLogin);
                            return;
                        }

                        ReqSubscribe(item);
                        return;
                    }));
            }
        }

        private RelayCommand<object> _GameLiveDelSubScribeCommand;
        /// <summary>
        /// Same flow as subscribing, but removes the subscription.
        /// </summary>
        public RelayCommand<object> GameLiveDelSubScribeCommand
        {
            get
            {
                return _GameLiveDelSubScribeCommand ?? (_GameLiveDelSubScribeCommand = new RelayCommand<object>(
                    obj =>
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        GameInfoItem item = obj as GameInfoItem;
                        if (item == null)
                        {
                            return;
                        }

                        if (loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                        {
                            ReqLoginWnd reqLogin = new ReqLoginWnd();
                            Impl.PostMessage(reqLogin);
                            return;
                        }

                        ReqDelSubscribe(item);
                        return;
                    }));
            }
        }

        /// <summary>
        /// Moves playback to the previous channel, never going below 0, scrolls the strip so that
        /// channel is visible, and schedules it through the debounce timer.
        /// </summary>
        private RelayCommand _SwitchLiveLeftButtonCommand;
        public RelayCommand SwitchLiveLeftButtonCommand
        {
            get
            {
                return _SwitchLiveLeftButtonCommand ?? (_SwitchLiveLeftButtonCommand = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            if (_vALLTagGameLiveList.Count <= 0)
                            {
                                return;
                            }
                            _iTagGameLiveShowItemIndex--;
                            if (_iTagGameLiveShowItemIndex < 0)
                            {
                                _iTagGameLiveShowItemIndex = 0;
                            }
                            EnsurePlayGameItemInShowLiveList(); //确保需要播放的item在当前显示在界面上
                            DoDelayPlayLive();

                            ClickEvent reWin = new ClickEvent();
                            reWin.sEventKey = "Audience/HomePage_New/Video/Previous";
                            Impl.PostMessage(reWin);
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        private RelayCommand _SwitchLiveRightButtonCommand;
        public RelayCommand SwitchLiveRightButtonCommand
        {
            get
            {
                // Moves playback to the next channel, never going past the last one, with the same
                // scrolling and scheduling as the previous button.
                return _SwitchLiveRightButtonCommand ?? (_SwitchLiveRightButtonCommand = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            if (_vALLTagGameLiveList.Count <= 0)
                            {
                                return;
                            }
                            _iTagGameLiveShowItemIndex++;
                            if (_iTagGameLiveShowItemIndex > _vALLTagGameLiveList.Count - 1)
                            {
                                _iTagGameLiveShowItemIndex = _vALLTagGameLiveList.Count - 1;
                            }

                            GameInfoItem item = _vALLTagGameLiveList[_iTagGameLiveShowItemIndex];
                            EnsurePlayGameItemInShowLiveList(); //确保需要播放的item在当前显示在界面上
                            DoDelayPlayLive();

                            ClickEvent reWin = new ClickEvent();
                            reWin.sEventKey = "Audience/HomePage_New/Video/Next";
                            Impl.PostMessage(reWin);
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        /// <summary>
        /// Makes sure the channel at _iTagGameLiveShowItemIndex is inside the visible window. If it
        /// already is, only the checked marks move; otherwise the window moves toward it by whole
        /// pages and is redrawn.
        /// </summary>
        private void EnsurePlayGameItemInShowLiveList()
        {
            try
            {
                if (_vALLTagGameLiveList.Count <= 0)
                {
                    return;
                }

                // The shown count is recomputed from the last max count, because the list may have
                // changed since the last layout.
                if (_vALLTagGameLiveList.Count > _iTagGameLiveListMaxCount)
                {
                    _iTagGameLiveListShowCount = _iTagGameLiveListMaxCount;
                }
                else
                {
                    _iTagGameLiveListShowCount = _vALLTagGameLiveList.Count;
                }

                int iShowEndIndex = _iTagGameLiveItemStartIndex + _iTagGameLiveListShowCount - 1;
                if (iShowEndIndex > _vALLTagGameLiveList.Count - 1)
                {
                    iShowEndIndex = _vALLGameTagList.Count - 1;
                }

                if (_iTagGameLiveShowItemIndex >= _iTagGameLiveItemStartIndex && _iTagGameLiveShowItemIndex <= iShowEndIndex)
                {
                    for (int i = 0; i < vCurGameShowList.Count; i++)
                    {
                        // Only the played item stays checked, compared by full-list index.
                        vCurGameShowList[i].bIsChecked = _iTagGameLiveItemStartIndex + i == _iTagGameLiveShowItemIndex;
                    }
                    return;
                }

                bool bAjust = false;
                // Example: 10 channels, 4 shown, window 0 to 3. Moving to channel 4 gives start 4
                // and end 7, which holds it. From window 4 to 7, moving back to channel 3 gives
                // start 0.
                while (!bAjust)
                {
                    if (_iTagGameLiveShowItemIndex > iShowEndIndex) // 需要播放的item在界面显示起始index之后
                    {
                        _iTagGameLiveItemStartIndex = iShowEndIndex + 1;
                        iShowEndIndex = iShowEndIndex + _iTagGameLiveListShowCount;
                        if (iShowEndIndex > _vALLTagGameLiveList.Count - 1)
                        {
                            iShowEndIndex = _vALLTagGameLiveList.Count - 1;
                        }
                    }
                    else //  需要播放的item在界面显示起始index之前
                    {
                        _iTagGameLiveItemStartIndex = _iTagGameLiveItemStartIndex - _iTagGameLiveListShowCount;
                    }

                    // Stepping back past the front keeps the start at 0.
                    if (_iTagGameLiveItemStartIndex < 0)
                    {
                        _iTagGameLiveItemStartIndex = 0;
                    }

                    if (_iTagGameLiveShowItemIndex >= _iTagGameLiveItemStartIndex && _iTagGameLiveShowItemIndex <= iShowEndIndex)
                    {
                        bAjust = true;
                    }
                }

                AdjustTagGameLiveShowCount();
            }
            catch
            {
            }
        }

        private RelayCommand _gameTagLeftButtonCommand;
        public RelayCommand GameTagLeftButtonCommand
        {
            get
            {
                // Pages the tag row back by one visible count, stopping at 0, and reports the
                // click.
                return _gameTagLeftButtonCommand ?? (_gameTagLeftButtonCommand = new RelayCommand(
                    () =>
                    {
                        _iTagItemStartIndex -= _iGameTagListShowCount;
                        if (_iTagItemStartIndex < 0)
                        {
                            _iTagItemStartIndex = 0;
                        }
                        AdjustGameTagShowCount();

                        ClickEvent cmd = new ClickEvent();
                        cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/Previous";
                        Impl.PostMessage(cmd);
                    }));
            }
        }

        private RelayCommand _gameTagRightButtonCommand;
        public RelayCommand GameTagRightButtonCommand
        {
            get
            {
                // Pages the tag row forward. A start past the last tag is pulled back here, and
                // AdjustGameTagShowCount pulls it further so the row ends at the last tag.
                // Example: 7 tags, 5 shown, a start of 0 goes to 5 and is then made 2.
                return _gameTagRightButtonCommand ?? (_gameTagRightButtonCommand = new RelayCommand(
                    () =>
                    {
                        _iTagItemStartIndex += _iGameTagListShowCount;
                        if (_iTagItemStartIndex >= _vALLGameTagList.Count)
                        {
                            _iTagItemStartIndex = _vALLGameTagList.Count - _iGameTagListShowCount;
                        }
                        AdjustGameTagShowCount();

                        ClickEvent cmd = new ClickEvent();
                        cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/Next";
                        Impl.PostMessage(cmd);
                    }));
            }
        }

        private RelayCommand _gameTagLiveLeftButtonCommand;
        public RelayCommand GameTagLiveLeftButtonCommand
        {
            get
            {
                return _gameTagLiveLeftButtonCommand ?? (_gameTagLiveLeftButtonCommand = new RelayCommand(
                    () =>
                    {
                        DoTagLiveLeftButtonClick();

                        ClickEvent cmd = new ClickEvent();
                        cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/List/Previous";
                        Impl.PostMessage(cmd);
                    }));
            }
        }

        /// <summary>
        /// Pages the channel strip back by one visible count, stopping at 0; it is public so the
        /// view can call it directly.
        /// </summary>
        public void DoTagLiveLeftButtonClick()
        {
            _iTagGameLiveItemStartIndex -= _iTagGameLiveListShowCount;
            if (_iTagGameLiveItemStartIndex < 0)
            {
                _iTagGameLiveItemStartIndex = 0;
            }
            AdjustTagGameLiveShowCount();
        }

        private RelayCommand _gameTagLiveRightButtonCommand;
        public RelayCommand GameTagLiveRightButtonCommand
        {
            get
            {
                return _gameTagLiveRightButtonCommand ?? (_gameTagLiveRightButtonCommand = new RelayCommand(
                    () =>
                    {

                        DoTagLiveRightButtonClick();

                        ClickEvent cmd = new ClickEvent();
                        cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/List/Next";
                        Impl.PostMessage(cmd);
                    }));
            }
        }

        /// <summary>
        /// Pages the channel strip forward; AdjustTagGameLiveShowCount pulls the start back so the
        /// last page is full.
        /// </summary>
        public void DoTagLiveRightButtonClick()
        {
            _iTagGameLiveItemStartIndex += _iTagGameLiveListShowCount;
            if (_iTagGameLiveItemStartIndex >= _vALLTagGameLiveList.Count)
            {
                _iTagGameLiveItemStartIndex = _vALLTagGameLiveList.Count - _iTagGameLiveListShowCount;
            }
            AdjustTagGameLiveShowCount();
        }



        private RelayCommand _customGameTagButtonCommand;
        public RelayCommand CustomGameTagButtonCommand
        {
            get
            {
                // Opens the modal custom-tag dialog with the current custom tags (index 3 on) and,
                // if the user changed them, rebuilds the tag list.
                return _customGameTagButtonCommand ?? (_customGameTagButtonCommand = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            ClickEvent cmd = new ClickEvent();
                            cmd.sEventKey = "Audience/HomePage_New/CategoriesPage/Customize";
                            Impl.PostMessage(cmd);

                            List<GameTagItem> vCustGameTagList = new List<GameTagItem>();
                            if (this._vALLGameTagList.Count > 3)
                            {
                                for (int i = 3; i < this._vALLGameTagList.Count; i++)
                                {
                                    vCustGameTagList.Add(this._vALLGameTagList[i]);
                                }
                            }
                            CustomGameTagWindow win = new CustomGameTagWindow(vCustGameTagList);
                            win.Owner = Application.Current.MainWindow;
                            // ShowDialog blocks until the dialog closes, so the result can be read
                            // right after it.
                            win.ShowDialog();
                            
                            if (win.HasModifidTag())
                            {
                                //需要更新自定义标签
                                List<CustomLiveTagViewModel.SelectGameItemInfo> newList = win.GetSelectedTagItemList();
                                // The three fixed tags keep their instances; each chosen game
                                // becomes a new kCommonGame tag.
                                List<GameTagItem> vTempList = new List<GameTagItem>();
                                //"我的订阅"、"热门推荐"和"电竞赛事"固定显示，自定义游戏显示在第四个
                                vTempList.Add(this._vALLGameTagList[0]);
                                vTempList.Add(this._vALLGameTagList[1]);
                                vTempList.Add(this._vALLGameTagList[2]);

                                // As in InitConfig, a fixed-tag selection stays valid. A
                                // custom-game selection survives only if its id is still among the
                                // chosen games; otherwise the selection falls back to hot
                                // recommendations and that list is loaded.
                                bool bHasCurSelIndex = !(_eCurrentSelectTagItemType == GameTagTpye.kCommonGame);
                                foreach (CustomLiveTagViewModel.SelectGameItemInfo tag in newList)
                                {
                                    GameTagItem item = new GameTagItem();
                                    item.sName = tag.sName;
                                    item.iGameID = tag.iGameID;
                                    item.eTagType = GameTagTpye.kCommonGame;
                                    vTempList.Add(item);

                                    if (!bHasCurSelIndex)
                                    {
                                        bHasCurSelIndex = _iCurrentSelectTagItemGameId == tag.iGameID;
                                    }
                                }

                                _vALLGameTagList = vTempList;

                                if (!bHasCurSelIndex)
                                {
                                    this._iCurrentSelectTagItemGameId = 0;
                                    this._eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;
                                    RefreshSelTagItem();
                                }
                                _iTagItemStartIndex = 0;
                                // Resets to the first page and lays the row out again with the
                                // last known width, since the tag count changed.
                                AdjustGameTagShowCountOnListWidthChange(_iGameTagListWidth);
                            }
                        }
                        catch
                        {
                        }

                    }));
            }
        }
        #endregion

        #region 请求数据

        /// <summary>
        /// Attempts per channel for living info: a failed request is sent again while the counter
        /// stays below 3.
        /// </summary>
        private const int kMaxRequestLivingInfoTryCount = 3;

        /// <summary>
        /// 请求精彩推荐中标签的直播列表
        /// </summary>
        private void RequestGameList(int iGameId)
        {
            // Asks the mobile UI service for the recommended channels of one game. The reply is
            // dropped if the user has since switched to a tag of another kind or to another game.
            if (loginProxy == null)
            {
                return;
            }
            try
            {
                UserRecListReq req = new UserRecListReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.vContext = new List<byte>();
                req.iContentType = 0;
                req.iGameId = iGameId; // 0为全部游戏
                req.tLocation = new LocationPos();
                req.sFilterTagId = "";

                TafReq rsp = new TafReq();
                rsp.Pack = WupHelper.MakeupPacket(req, "mobileui", "getRecListByGame");
                rsp.act2 = (pack, obj) =>
                {
                    try
                    {
                        if ((_eCurrentSelectTagItemType == GameTagTpye.kMySubScribe) ||
                        (_eCurrentSelectTagItemType == GameTagTpye.kCompetition) ||
                        (_iCurrentSelectTagItemGameId != iGameId)
                        )
                        {
                            return; // 已经切换到了其他界面
                        }

                        UserRecListRsp resp = WupHelper.PacketToResp<UserRecListRsp>(pack);
                        // A reply that fails to decode counts as a failure and is retried while
                        // the shared counter stays below 3: starting from 0, two retries follow
                        // and the third failure stops.
                        if (resp == null)
                        {
                            _iTagLiveListTryCount++;
                            if (_iTagLiveListTryCount < kMaxTryCount)
                            {
                                RequestGameList(iGameId);
                            }
                            return;
                        }

                        _iTagLiveListTryCount = 0;
                        List<GameInfoItem> vTempList =  HandleGamePageLiveList(resp);
                        // The list is cached under the selection just checked, whose id equals the
                        // requested game id.
                        UpdateLiveListCache(_eCurrentSelectTagItemType, iGameId, vTempList);
                        UpdateTagGameLiveList(vTempList);
                    }
                    catch (Exception)
                    {
                    }
                };

                NetImpl.Impl.NetRequest(rsp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Installs a new channel list and resets the window and the played index to 0. On the UI
        /// thread it then either lays the list out and plays the first channel, or, for an empty
        /// list, stops playback and clears the playing ids.
        /// </summary>
        private void UpdateTagGameLiveList(List<GameInfoItem> vNewList)
        {
            if (vNewList == null)
            {
                // A null list, such as one from a failed parse, empties the current list instead
                // of being installed.
                _vALLTagGameLiveList.Clear();
            }
            else
            {
                _vALLTagGameLiveList = vNewList;
            }

            _iTagGameLiveItemStartIndex = 0;
            _iTagGameLiveShowItemIndex = 0;

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    if (_vALLTagGameLiveList.Count > 0)
                    {
                        // Before the first initialisation, the width method itself checks and
                        // schedules the first channel; after that it does not, so it is done here.
                        // If no width has been reported yet (0), the width method returns early
                        // and nothing shows until the view reports one.
                        if (!_bHasInitLiveList)
                        {
                            AdjustTagGameLiveShowCountOnListWidthChange(_iTagGameLiveListWidth);
                        }
                        else
                        {
                            AdjustTagGameLiveShowCountOnListWidthChange(_iTagGameLiveListWidth);
                            vCurGameShowList[0].bIsChecked = true;
                            DelayPlayGameInfoItem(vCurGameShowList[0]);
                        }
                    }
                    else
                    {
                        HandleNoneLiving();
                        lPid = 0;
                        lTid = 0;
                        lSid = 0;
                    }

                    // These two flags are set for every list: the empty panel shows when no
                    // channels arrived, and bIsMySubScribedTag lets the view tell the subscription
                    // tag apart.
                    bTagLiveListEmptyPannelVisible = _vALLTagGameLiveList.Count <= 0;
                    bIsMySubScribedTag = _eCurrentSelectTagItemType == GameTagTpye.kMySubScribe;
                }
                catch
                {
                }

            });
        }

        /// <summary>
        /// 处理热门推荐界面上的列表数据
        /// </summary>
        /// <param name="rsp"></param>
        private List<GameInfoItem> HandleGamePageLiveList(UserRecListRsp rsp)
        {
            try
            {
                // Converts the recommendation reply into at most 20 channel items, skipping null
                // entries and entries whose content type is not 1. Ids come from the action
                // string, and the audience text and labels come from corner marks. Any exception
                // returns null.
                List<GameInfoItem> vTempList = new List<GameInfoItem>();
                if (rsp != null && rsp.vItems != null)
                {
                    foreach (var item in rsp.vItems)
                    {
                        if (vTempList.Count >= 20)
                        {
                            break;
                        }
                        if (item == null)
                        {
                            continue;
                        }
                        if (item.iContentType != 1) // 不是视频类型跳过
                        {
                            continue;
                        }
                        GameInfoItem newItem = new GameInfoItem();
                        
                        newItem.sVideoCaptureUrl = item.sCoverUrl;
                        // An empty cover URL is replaced by a packaged default image.
                        if (newItem.sVideoCaptureUrl == "")
                        {
                            newItem.sVideoCaptureUrl = "pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/default_video_icon.png";
                        }
                        newItem.sLiveDesc = item.sTitle;
                        newItem.sAvatarUrl = item.sAvatar;
                        newItem.sNick = item.sNickName;
                        Dictionary<string, string> dicAction = this._analysisActionString(item.sAction);
                        if (dicAction != null && dicAction.Count > 0)
                        {
                            if (dicAction.ContainsKey("channelid"))
                            {
                                try
                                {
                                    // A value that does not parse leaves the id at its default.
                                    newItem.lChannelId = long.Parse(dicAction["channelid"].ToString());
                                }
                                catch
                                {
                                }
                            }

                            if (dicAction.ContainsKey("subid"))
                            {
                                try
                                {
                                    newItem.lSubchannel = long.Parse(dicAction["subid"].ToString());
                                }
                                catch
                                {
                                }
                            }

                            if (dicAction.ContainsKey("liveuid"))
                            {
                                try
                                {
                                    newItem.lUid = long.Parse(dicAction["liveuid"].ToString());
                                }
                                catch
                                {
                                }
                            }
                           
                            // Corner marks by position: 4 gives the audience text; 2 gives quality
                            // labels while fewer than two labels exist; 1 gives labels except two
                            // excluded texts. A position-2 label containing 蓝光 is held back and
                            // added at the end only if room remains.
                            if (item.vCornerMarks != null)
                            {
                                string blueText = "";
                                foreach (var corner in item.vCornerMarks)
                                {
                                    if (corner.iPos == 4) //人数
                                    {
                                        newItem.sAudienceCount = corner.sText;
                                    }
                                    else if (corner.iPos == 2 && newItem.vLableList.Count < 2)
                                    {

                                        // 清晰度标签特殊处理，蓝光放到最后
                                        if (!String.IsNullOrEmpty(corner.sText))
                                        {
                                            if (corner.sText.IndexOf("蓝光") == -1)
                                            {
                                                newItem.vLableList.Add(corner.sText);
                                            }
                                            else
                                            {
                                                blueText = corner.sText;
                                            }
                                        }
                                    }
                                    else if (corner.iPos == 1)
                                    {
                                        if (!String.IsNullOrEmpty(corner.sText))
                                        {
                                            if (corner.sText.IndexOf("上电视") == -1 && corner.sText.IndexOf("海上寻宝") == -1)//角标“上电视”不需要显示
                                            {
                                                newItem.vLableList.Add(corner.sText);
                                            }
                                        }
                                    }
                                }

                                // Example: position-2 marks 蓝光 and then another quality give the
                                // labels [other, 蓝光]; if two labels already exist, the 蓝光 label is
                                // dropped.
                                if ((blueText.Length > 0) && (newItem.vLableList.Count < 2))
                                {
                                    newItem.vLableList.Add(blueText);
                                }
                            }
                        }
                        // The audience count shows only when the corner marks supplied a non-empty
                        // text.
                        newItem.bShowAudienceCount = newItem.sAudienceCount.Length > 0;
                        vTempList.Add(newItem);
                    }
                }

                return vTempList;
               
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// 未登录界面分离出这段代码，为了方便下一个逻辑判断
        /// </summary>
        private void HandleMySucribeInUnLogin()
        {
            try
            {
                // Shows the not-logged-in panel, disables strip paging, stops playback and clears
                // the playing ids.
                bNotLoginPanelVisible = true;

                bTagGameLiveLeftBtnEnable = false;
                bTagGameLiveRightBtnEnable = false;
                HandleNoneLiving();
                lPid = 0;
                lTid = 0;
                lSid = 0;
            }
            catch
            {
            }
            
        }
        /// <summary>
        /// 请求我的订阅界面数据
        /// </summary>
        private void RequestMySubscribeList()
        {
            try
            {
                // Loads the logged-in user's subscriptions; without a login it shows the
                // not-logged-in panel and sends nothing.
                if (loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                {
                    HandleMySucribeInUnLogin();
                    return;
                }

                bNotLoginPanelVisible = false;

                SubscribeToListReq req = new SubscribeToListReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.tFrom = new Subscriber();
                // Subscriptions are looked up by type 1 and the user's uid as text.
                req.tFrom.iType = 1;
                req.tFrom.sKey = loginProxy.LoginArgs.lUid.ToString();

                TafReq rsp = new TafReq();
                rsp.Pack = WupHelper.MakeupPacket(req, "huyauserui", "getSubscribeToUserList");
                rsp.act = obj =>
                {
                    try
                    {
                        // Ignored if another tag was selected while the request was out.
                        if (_eCurrentSelectTagItemType != GameTagTpye.kMySubScribe)
                        {
                            return; // 已经切换到了其他界面
                        }
                        SubscribeToUserListRsp resp = WupHelper.PacketToResp<SubscribeToUserListRsp>(obj);
                        if (resp == null)
                        {
                            _iTagLiveListTryCount++;
                            if (_iTagLiveListTryCount < kMaxTryCount)
                            {
                                RequestMySubscribeList();
                            }
                            return;
                        }

                        _iTagLiveListTryCount = 0;
                        List<GameInfoItem> vTempList = new List<GameInfoItem>();

                        
                        // Live subscriptions take ids, audience, title and game label from the
                        // live record. Offline ones take uid, name, signature and avatar from the
                        // profile, and get a game label only when a live record is present.
                        foreach (var item in resp.vSubscribers)
                        {
                            GameInfoItem newItem = new GameInfoItem();
                            newItem.bLive = item.bLiving;
                            if (item.bLiving)
                            {
                                newItem.lUid = item.tLive.lUid;
                                newItem.lChannelId = item.tLive.lChannelId;
                                newItem.lSubchannel = item.tLive.lSubchannel;
                                newItem.sAudienceCount = GetAudienceCountShowString(item.tLive.iAttendeeCount.ToString());
                                newItem.sNick = item.tLive.sNick;
                                newItem.sLiveDesc = item.tLive.sLiveDesc;
                                if (item.tLive.sGameName.Length > 0)
                                {
                                    newItem.vLableList.Add(item.tLive.sGameName);
                                }
                                newItem.sAvatarUrl = item.tLive.sAvatarUrl;
                            }
                            else
                            {
                                newItem.lUid = item.tUserProfile.tUserBase.lUid;
                                newItem.sNick = item.tUserProfile.tPresenterBase.sPresenterName;
                                newItem.sLiveDesc = item.tUserProfile.tUserBase.sSign;
                                newItem.sAvatarUrl = item.tUserProfile.tUserBase.sAvatarUrl;
                                if (item.tLive != null)
                                {
                                    if (item.tLive.sGameName.Length > 0)
                                    {
                                        newItem.vLableList.Add(item.tLive.sGameName);
                                    }
                                }
                            }
                            newItem.bShowAudienceCount = newItem.sAudienceCount.Length > 0;
                            vTempList.Add(newItem);
                        }

                        // Subscription lists are shown but never cached.
                        UpdateTagGameLiveList(vTempList);
                    }
                    catch
                    {
                    }
                };

                NetImpl.Impl.NetRequest(rsp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 请求竞赛数据
        /// </summary>
        private void RequestRecommendMatchGameLiveList()
        {
            // Requests the match recommendations over HTTP; the reply goes to
            // OnRequestRecommendMatchGameLiveListFinish.
            HttpGetReq req = new HttpGetReq();
            req.sUrl = _sCompetitionNetReqDomain + "/cache.php?m=InternationMatchApi&do=getIndexMatchRecommend";
            req.actCallback = OnRequestRecommendMatchGameLiveListFinish;
            NetImpl.Impl.HttpGetRequest(req);
        }

        private void OnRequestRecommendMatchGameLiveListFinish(string sResponse, object objCallback)
        {
            // An empty reply returns here, before the tag check.
            if (sResponse.Length <= 0)
            {
                return;
            }

            try
            {
                // Dropped if another tag was selected while the request was out.
                if (_eCurrentSelectTagItemType != GameTagTpye.kCompetition)
                {
                    return; // 已经切换到了其他界面
                }

                if (sResponse.Length <= 0)
                {
                    _iTagLiveListTryCount++;
                    if (_iTagLiveListTryCount < kMaxTryCount)
                    {
                        RequestRecommendMatchGameLiveList();
                    }
                    return;
                }

                _iTagLiveListTryCount = 0;
                List<GameInfoItem> vTempList = new List<GameInfoItem>();
                
                string sStatus = "";
                // Expected shape: an object whose status is "200" and whose data is an object
                // holding the array hotLivedataLs. Each value is read back as JSON text and parsed
                // again; any other status or a missing field stops without changing the list.
                JObject jsConfigRsp = (JObject)JsonConvert.DeserializeObject(sResponse);
                if (!GetJsonElementDataString(jsConfigRsp, "status", ref sStatus))
                    return;

                if (sStatus != "200")
                    return;

                if (!GetJsonElementDataString(jsConfigRsp, "data", ref sStatus))
                    return;

                JObject jsConfigData = (JObject)JsonConvert.DeserializeObject(sStatus);
                if (jsConfigData == null)
                {
                    return;
                }
                if (GetJsonElementDataString(jsConfigData, "hotLivedataLs", ref sStatus))
                {
                    JArray jsConfigArr = JArray.Parse(sStatus);
                    for (int i = 0; i < jsConfigArr.Count; i++)
                    {
                        // At most 20 channels are kept, as with recommendations.
                        if (vTempList.Count >= 20)
                        {
                            break;
                        }
                        JObject jsObj = (JObject)jsConfigArr[i];
                        if (jsObj != null)
                        {
                            GameInfoItem item = GetTagMatchGameLiveItemByJsonObject(jsObj);
                            if (item != null)
                            {
                                vTempList.Add(item);
                            }
                        }
                    }
                }

                UpdateTagGameLiveList(vTempList);
                // Cached under the competition type with id 0, which is the key the competition
                // tag looks up.
                UpdateLiveListCache(GameTagTpye.kCompetition, 0, vTempList);
            }
            catch
            {
            }
        }


        /// <summary>
        /// 请求订阅状态
        /// </summary>
        /// <param name="videoItem"></param>
        private void ReqSubscribeState(GameInfoItem videoItem)
        {
            // Asks whether the user subscribes to the item's presenter; skipped for uid 0 or when
            // not logged in. The subscribe button is hidden while the request is out and shown
            // again when any reply comes back.
            if (videoItem.lUid == 0 || loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
            {
                return;
            }

            videoItem.bSubscribeVisible = false;

            GetRelationReq req = new GetRelationReq();
            req.tId = new UserId();
            loginProxy.FillUserId(req.tId);
            req.lUid = videoItem.lUid;
            TafReq rsp = new TafReq();
            rsp.Pack = WupHelper.MakeupPacket(req, "huyauserui", "getRelation");
            // The item travels with the request, so the callback updates that item even if another
            // channel is playing by then.
            rsp.TempObj = videoItem;

            rsp.act2 = (pack, objCallback) =>
            {
                GameInfoItem item = objCallback as GameInfoItem;
                if (item == null)
                {
                    return;
                }
                item.bSubscribeVisible = true;

                GetRelationRsp resp = WupHelper.PacketToResp<GetRelationRsp>(pack);
                if (resp == null)
                {
                    return;
                }

                // Bit 0 of the relation marks a subscription: relation 3 means subscribed,
                // relation 2 means not subscribed.
                int iRelation = (int)(resp.tItem.iRelation & 1);
                item.bSubscribe = iRelation == 1;
            };
            NetImpl.Impl.NetRequest(rsp);
         }

        /// <summary>
        /// 请求订阅
        /// </summary>
        /// <param name="videoItem"></param>
        public void ReqSubscribe(GameInfoItem videoItem)
        {
            // Adds a subscription (operation 1). An empty reply message marks success and sets the
            // item subscribed; a non-empty message leaves it unsubscribed and shows the message in
            // a box without a cancel button.
            try
            {
                if (videoItem.lUid == 0 || loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                {
                    return;
                }

                ModRelationReq req = new ModRelationReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = videoItem.lUid;
                req.iOp = 1;

                videoItem.bSubscribeVisible = false;
                TafReq rsp = new TafReq();
                rsp.Pack = WupHelper.MakeupPacket(req, "huyauserui", "addSubscribe");
                rsp.TempObj = videoItem;
                rsp.act2 = (pack, objCallback) =>
                {
                    GameInfoItem item = objCallback as GameInfoItem;
                    if (item == null)
                    {
                        return;
                    }
                    item.bSubscribeVisible = true;
                    ModRelationRsp resp = WupHelper.PacketToResp<ModRelationRsp>(pack);
                    if (resp == null)
                    {
                        return;
                    }

                    item.bSubscribe = resp.sMessage.Length == 0;

                    if (resp.sMessage.Length != 0)
                    {
                        MessageBoxReq msgReq = new MessageBoxReq();
                        msgReq.MsgText = resp.sMessage;
                        msgReq.CancelVisible = false;
                        Impl.PostMessage(msgReq);
                    }
                };

                NetImpl.Impl.NetRequest(rsp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 请求取消订阅
        /// </summary>
        /// <param name="videoItem"></param>
        public void ReqDelSubscribe(GameInfoItem videoItem)
        {
            // Removes a subscription (operation 2). An empty reply message clears the item's
            // subscribed flag; a non-empty message leaves the flag set and shows the message.
            try
            {
                if (videoItem.lUid == 0 || loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                {
                    return;
                }

                ModRelationReq req = new ModRelationReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = videoItem.lUid;
                req.iOp = 2;

                videoItem.bSubscribeVisible = false;
                TafReq rsp = new TafReq();
                rsp.Pack = WupHelper.MakeupPacket(req, "huyauserui", "delSubscribe");
                rsp.TempObj = videoItem;
                rsp.act2 = (pack, objCallback) =>
                {
                    try
                    {
                        GameInfoItem item = objCallback as GameInfoItem;
                        if (item == null)
                        {
                            return;
                        }
                        item.bSubscribeVisible = true;
                        ModRelationRsp resp = WupHelper.PacketToResp<ModRelationRsp>(pack);
                        if (resp == null)
                        {
                            return;
                        }
                        item.bSubscribe = resp.sMessage.Length != 0;

                        if (resp.sMessage.Length != 0)
                        {
                            MessageBoxReq msgReq = new MessageBoxReq();
                            msgReq.MsgText = resp.sMessage;
                            msgReq.CancelVisible = false;
                            Impl.PostMessage(msgReq);
                        }
                    }
                    catch
                    {
                    }
                };

                NetImpl.Impl.NetRequest(rsp);
            }
            catch
            {
            }
        }

        #endregion

        #region 解析Json
        /// <summary>
        /// 解析形如 xxx?channelid=1&amp;subid=2&amp;liveuid=3 格式的字符串
        /// </summary>
        /// <param name="sAction"></param>
        /// <returns></returns>
        private Dictionary<string, string> _analysisActionString(string sAction)
        {
            // Parses the query part of an action string into key/value pairs:
            // "x?channelid=1&subid=2&liveuid=3" gives three entries. Pairs without exactly one '='
            // are skipped. A repeated key throws inside the loop, so only the pairs read before it
            // are returned.
            Dictionary<string, string> dicRst = new Dictionary<string, string>();
            try
            {
                if (sAction == null || sAction.Length == 0)
                {
                    return dicRst;
                }
                if (!sAction.Contains("?"))
                {
                    return dicRst;
                }

                char[] split = "?".ToArray();
                string[] arrRst = sAction.Split(split);
                if (arrRst == null)
                {
                    return dicRst;
                }

                // A string with more than one '?' is rejected as a whole and gives an empty map.
                if (arrRst.Length != 2)
                {
                    return dicRst;
                }

                split = "&".ToArray();
                string[] arrRst2 = arrRst[1].Split(split);
                if (arrRst2 == null || arrRst2.Length == 0)
                {
                    return dicRst;
                }

                split = "=".ToArray();
                foreach (var item in arrRst2)
                {
                    if (!item.Contains("="))
                    {
                        continue;
                    }
                    string[] arrRst3 = item.Split(split);
                    if (arrRst3 == null || arrRst3.Length != 2)
                    {
                        continue;
                    }
                    dicRst.Add(arrRst3[0], arrRst3[1]);
                }
            }
            catch (Exception)
            {
            }
            return dicRst;
        }

        /// <summary>
        /// Builds one channel item from a match JSON object. Missing fields keep their defaults and
        /// ids that fail to parse become 0. A 蓝光 label is added only when isBluRay is "1" and a
        /// bit-rate text exists: bit rate "4" gives "蓝光4".
        /// </summary>
        private GameInfoItem GetTagMatchGameLiveItemByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
            {
                return null;
            }

            try
            {
                string sKey = "";
                GameInfoItem item = new GameInfoItem();
                if (GetJsonElementDataString(JsObj, "avatar180", ref sKey))
                {
                    item.sAvatarUrl = sKey;
                }
                if (GetJsonElementDataString(JsObj, "nick", ref sKey))
                {
                    item.sNick = sKey;
                }
                if (GetJsonElementDataString(JsObj, "totalCount", ref sKey))
                {
                    item.sAudienceCount = GetAudienceCountShowString(sKey);
                }
                if (GetJsonElementDataString(JsObj, "introduction", ref sKey))
                {
                    item.sLiveDesc = sKey;
                }
                if (GetJsonElementDataString(JsObj, "uid", ref sKey))
                {
                    item.lUid = GetLongVauleByString(sKey);
                }
                if (GetJsonElementDataString(JsObj, "channel", ref sKey))
                {
                    item.lChannelId = GetLongVauleByString(sKey);
                }
                if (GetJsonElementDataString(JsObj, "liveChannel", ref sKey))
                {
                    item.lSubchannel = GetLongVauleByString(sKey);
                }
                if (GetJsonElementDataString(JsObj, "recommendTagName", ref sKey) && sKey.Length > 0)
                {
                    item.vLableList.Add(sKey);
                }

                bool bShow = false;
                if (GetJsonElementDataString(JsObj, "isBluRay", ref sKey))
                {
                    bShow = sKey == "1";
                }

                string sLbLetext = "";
                if (GetJsonElementDataString(JsObj, "bluRayMBitRate", ref sKey))
                {
                    sLbLetext = sKey;
                }

                if ((bShow) && (sLbLetext.Length > 0))
                {
                    item.vLableList.Add("蓝光"+sLbLetext);
                }
                item.bShowAudienceCount = item.sAudienceCount.Length > 0;
                return item;
             }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Returns 0 for text that is not a valid long.
        /// </summary>
        private long GetLongVauleByString(string sLongValue)
        {
            try
            {
                return long.Parse(sLongValue);
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// 格式化观众值显示值
        /// </summary>
        /// <param name="sCount"></param>
        /// <returns></returns>
        private string GetAudienceCountShowString(string sCount)
        {
            // Formats an audience count. Up to 9999 the text is returned as it is; from 10000 it
            // is rounded to the nearest thousand and shown in units of ten thousand. Example:
            // 12345 + 500 = 12845 gives 1.2万, and 19600 + 500 = 20100 gives 2万. Empty, zero or
            // negative input gives "", and unparsable text is returned unchanged.
            try
            {
                if (sCount.Length <= 0)
                {
                    return "";
                }
                long lAudienceCount = long.Parse(sCount);
                if (lAudienceCount <= 0)
                {
                    return "";
                }
                if (lAudienceCount > 9999)
                {
                    long lTempCount = lAudienceCount + 500;
                    long lIntPartValue = lTempCount / 10000;
                    long leftValue = (lTempCount % 10000) / 1000;
                    if (leftValue > 0)
                    {
                        return string.Format("{0}.{1}万", lIntPartValue, leftValue);
                    }
                    else
                    {
                        return lIntPartValue.ToString() + "万";
                    }
                }
                return sCount;
            }
            catch
            {
            }

            return sCount;
        }

        //解析请求配置的json字符串
        private bool GetJsonElementDataString(JObject JsObj, string sElementName, ref string sDataString)
        {
            // Clears the output first, so callers get an empty string whenever false is returned.
            sDataString = "";
            try
            {
                if (JsObj == null)
                {
                    return false;
                }

                JToken value = JsObj.GetValue(sElementName);
                if (value == null)
                {
                    return false;
                }

                // A string value comes back without quotes; an object or array comes back as JSON
                // text, which the match parser then parses again.
                sDataString = value.ToString();
                return true;
            }
            catch
            {
            }
            return false;
        }
        #endregion

        #region 音量调节和清晰度切换
        /// <summary>
        /// Margins of the playback switch buttons, bound by the view.
        /// </summary>
        private Thickness _SwitchLiveLeftBtnMargin = new Thickness(0);
        private Thickness _SwitchLiveRightBtnMargin = new Thickness(0);
        private ObservableCollection<VideoLineItem> _vLineItems = new ObservableCollection<VideoLineItem>();
        /// <summary>
        /// Stream in use; it is replaced by an empty item when nothing is live.
        /// </summary>
        private VideoStreamItem _playingStreamItem = new VideoStreamItem();
        private bool _bCanChangeLine = true;
        /// <summary>
        /// Volume starts at 50.
        /// </summary>
        private int _iVolumeValue = 50;
        private bool _bVideoControlVisible;
        private bool _bVideoControlPopupVisible;
        private bool _showFresh;
        private bool _bPlayBtnVisible;
        private bool _showStream;

        public ObservableCollection<VideoLineItem> vLineItems
        {
            get { return _vLineItems; }
            set
            {
                Set("vLineItems", ref _vLineItems, value);
            }
        }

        public VideoStreamItem PlayingStreamItem
        {
            get { return _playingStreamItem; }
            set
            {
                Set("PlayingStreamItem", ref _playingStreamItem, value);
            }
        }

        public bool bCanChangeLine
        {
            get { return _bCanChangeLine; }
            set
            {
                Set("bCanChangeLine", ref _bCanChangeLine, value);
            }
        }

        public bool bVideoControlVisible
        {
            get
            {
                return _bVideoControlVisible;
            }
            set
            {
                Set("bVideoControlVisible", ref _bVideoControlVisible, value);
            }
        }

        public bool bVideoControlPopupVisible
        {
            get
            {
                return _bVideoControlPopupVisible;
            }
            set
            {
                Set("bVideoControlPopupVisible", ref _bVideoControlPopupVisible, value);
            }
        }

        public bool ShowFresh
        {
            get
            {
                return _showFresh;
            }

            set
            {
                Set("ShowFresh", ref _showFresh, value);
            }
        }

        public bool bPlayBtnVisible
        {
            get
            {
                return _bPlayBtnVisible;
            }

            set
            {
                Set("bPlayBtnVisible", ref _bPlayBtnVisible, value);
            }
        }

        public bool ShowStream
        {
            get
            {
                return _showStream;
            }

            set
            {
                Set("ShowStream", ref _showStream, value);
            }
        }

        /// <summary>
        /// The setter passes the value to the player on every assignment, even when Set finds it
        /// unchanged.
        /// </summary>
        public int iVolumeValue
        {
            get { return _iVolumeValue; }
            set
            {
                Set("iVolumeValue", ref _iVolumeValue, value);
                VolumeMediaAction?.Invoke(_iVolumeValue);
            }
        }

        /// <summary>
        /// Volume before muting; VolumeOpenCmd restores it when unmuting.
        /// </summary>
        private int _iOldVolumeValue { get; set; }


        private RelayCommand _playAndPauseStreamCmd;
        public RelayCommand PlayAndPauseStreamCmd
        {
            get
            {
                // Toggles pause. It calls PauseMediaAction on every click, flips the play button,
                // and hides the refresh and quality controls while paused. Only the switch into
                // the paused state is reported.
                return _playAndPauseStreamCmd ?? (_playAndPauseStreamCmd = new RelayCommand(() =>
                {
                    PauseMediaAction?.Invoke();
                    bPlayBtnVisible = !bPlayBtnVisible;
                    ShowFresh = !bPlayBtnVisible;
                    ShowStream = !bPlayBtnVisible;

                    if (bPlayBtnVisible)
                    {
                        ClickEvent cmd = new ClickEvent();
                        cmd.sEventKey = "Audience/HomePage_New/Video/Stop";
                        Impl.PostMessage(cmd);
                    }
                }));
            }
        }

        private RelayCommand _freshStreamCmd;
        public RelayCommand FreshStreamCmd
        {
            get
            {
                // Requests stream info again for the channel in lPid/lTid/lSid, which restarts
                // playback through the normal path.
                return _freshStreamCmd ?? (_freshStreamCmd = new RelayCommand(() =>
                {
                    ReqLivingInfo(lTid, lSid, lPid);
                    ClickEvent cmd = new ClickEvent();
                    cmd.sEventKey = "Audience/HomePage_New/Video/Refresh";
                    Impl.PostMessage(cmd);
                }));
            }
        }

        private RelayCommand<object> _volumeOpenCmd;
        public RelayCommand<object> VolumeOpenCmd
        {
            get
            {
                // A parameter of "1" mutes and saves the current volume; any other integer
                // restores the saved volume.
                return _volumeOpenCmd ?? (_volumeOpenCmd = new RelayCommand<object>(o =>
                {
                    if (int.Parse(o.ToString()) == 1)
                    {
                        _iOldVolumeValue = iVolumeValue;
                        iVolumeValue = 0;
                    }
                    else
                    {
                        iVolumeValue = _iOldVolumeValue;
                    }
                }));
            }
        }

        private RelayCommand<object> _itemStreamCmd;
        public RelayCommand<object> ItemStreamCmd
        {
            get
            {
                // Switches to a chosen quality stream and requests a CDN token for it.
                return _itemStreamCmd ?? (_itemStreamCmd = new RelayCommand<object>(o =>
                {
                    var vitem = o as VideoStreamItem;
                    if (vitem != null)
                    {
                        PlayingStreamItem = vitem;
                        PlayingCndUri(vitem);

                        ClickEvent cmd = new ClickEvent();
                        cmd.sEventKey = "Audience/HomePage_New/Video/VideoQuality";
                        Impl.PostMessage(cmd);
                    }
                }));
            }
        }

        private RelayCommand _feedbackCmd;
        /// <summary>
        /// 意见反馈
        /// </summary>
        public RelayCommand FeedbackCmd
        {
            get
            {
                // Opens the feedback window with the playing channel's ids; it requires a login.
                return _feedbackCmd ?? (_feedbackCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (!loginProxy.LoginArgs.bLogin)
                        {
                            ReqLoginWnd req = new ReqLoginWnd();
                            Impl.PostMessage(req);
                            return;
                        }
                        ShowFeedBackWnd showfeedbackwnd = new ShowFeedBackWnd();
                        showfeedbackwnd.lPid = lPid;
                        showfeedbackwnd.lTid = lTid;
                        showfeedbackwnd.lSid = lSid;
                        Impl.PostMessage(showfeedbackwnd);
                    }
                    catch (System.Exception)
                    {

                    }
                }));
            }
        }

        /// <summary>
        /// Restarts the current stream by requesting a fresh token, provided the stream has stream
        /// info.
        /// </summary>
        public void ReplayVideo()
        {
            try
            {
                if (PlayingStreamItem != null && PlayingStreamItem.MultiStreamInfo != null && PlayingStreamItem.StreamInfo != null)
                {
                    PlayingCndUri(PlayingStreamItem);
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// 请求流信息
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="sid"></param>
        /// <param name="pid"></param>
        private void ReqLivingInfo(long tid, long sid, long pid)
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }
                // Asks the live service for the channel's stream info. The request itself goes
                // along as TempObj, so the callback knows which channel the reply is for.
                GetLivingInfoReq req = new GetLivingInfoReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lTopSid = tid;
                req.lSubSid = sid;
                req.lPresenterUid = pid;

                TafReq rsp = new TafReq();
                rsp.Pack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                rsp.TempObj = req;
                rsp.act2 += OnReqLivingInfoAction; //请求结果
                NetImpl.Impl.NetRequest(rsp);
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Retry counter for living info, shared by all channels and reset by any non-null reply.
        /// </summary>
        int _iRequestLivingInfoTryCount = 0;
        
        /// <summary>
        /// Handles the living-info reply. A reply with streams is applied only if it matches the
        /// playing channel and the first screen is loaded and visible; otherwise, and when it has
        /// no streams, the player is reset.
        /// </summary>
        private void OnReqLivingInfoAction(UniPacket packet, object param)
        {
            try
            {
                GetLivingInfoReq req = param as GetLivingInfoReq;
                if (packet == null)
                {
                    // Logged for every failed reply, including stale ones.
                    TafLog cmd = new TafLog($"ReqLivingInfo fail! channel:{req.lTopSid}, sid:{req.lSubSid}, lpid:{req.lPresenterUid}", false);
                    Impl.PostMessage(cmd);

                    // A failure for a channel that is no longer playing is not retried.
                    if (req.lPresenterUid != this.lPid || req.lTopSid != this.lTid || req.lSubSid != this.lSid)
                    {
                        return;
                    }

                    _iRequestLivingInfoTryCount++;
                    if (_iRequestLivingInfoTryCount < kMaxRequestLivingInfoTryCount)
                    {
                        ReqLivingInfo(req.lTopSid, req.lSubSid, req.lPresenterUid);
                    }
                    return;
                }
                _iRequestLivingInfoTryCount = 0;
                GetLivingInfoRsp rsp = WupHelper.PacketToResp<GetLivingInfoRsp>(packet);
                if (rsp != null && rsp.tNotice != null && rsp.tNotice.vStreamInfo != null && rsp.tNotice.vStreamInfo.Count > 0)
                {
                    if (rsp.tNotice.lPresenterUid != lPid || rsp.tNotice.lChannelId != lTid || rsp.tNotice.lSubChannelId != lSid)
                    {
                        return;
                    }
                    // No stream is started while the page is unloaded or covered by a secondary
                    // screen; the player is reset instead.
                    if (!bLoaded || !bFristScreenLayoutVisbile)
                    {
                        HandleNoneLiving();
                        return;
                    }
                    // The bit-rate argument comes from the stream setting notice of the same
                    // reply.
                    HandleLivingStream(rsp.tNotice, rsp.tStreamSettingNotice.iBitRate);
                }
                else
                {
                    HandleNoneLiving();
                }
            }
            catch (System.Exception)
            {

            }
        }

 
        /// <summary>
        /// Builds the line list and default stream from the notice, replaces the stream with the
        /// configured quality if one is found, publishes both on the UI thread, and requests a
        /// token for the chosen stream.
        /// </summary>
        private void HandleLivingStream(BeginLiveNotice tNotice, int LiveBitRate)
        {
            try
            {
                if (tNotice == null)
                {
                    return;
                }
                VideoStreamItem playingOut = new VideoStreamItem();
                ObservableCollection<VideoLineItem> vlines = new ObservableCollection<VideoLineItem>();
                bool is265 = false;
                // Kept for quality setting 0 in GetPlayOutStreamByConfig, which runs next.
                _iDefaultBitRateFromServer = tNotice.iPCDefaultBitRate;
                StreamFunc.StreamLineHandle(tNotice, ref playingOut, ref vlines, LiveBitRate, is265);

                VideoStreamItem cfgPlayOut = GetPlayOutStreamByConfig(playingOut, vlines);
                if (cfgPlayOut != null)
                {
                    playingOut = cfgPlayOut;
                }

                sNick = tNotice.sNick;
                // Bound properties are published on the UI thread; the token request below does
                // not wait for that.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {

                        IsLiving = true;
                        ShowFresh = true;

                        ShowStream = true;

                        vLineItems = vlines;
                        PlayingStreamItem = playingOut;

                        UpdatevLineItemsCheckState();
                        // Lines can be switched only when there is more than one line, or one line
                        // with at least one stream.
                        if (vLineItems == null || vLineItems.Count == 0)
                        {
                            bCanChangeLine = false;
                        }
                        else if (vLineItems.Count == 1)
                        {
                            if (vLineItems[0].vStreamItems == null || vLineItems[0].vStreamItems.Count == 0)
                            {
                                bCanChangeLine = false;
                            }
                            else
                            {
                                bCanChangeLine = true;
                            }
                        }
                        else
                        {
                            bCanChangeLine = true;
                        }

                    }
                    catch
                    {
                    }
                });

                PlayingCndUri(playingOut);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks in the line whose CDN type matches the default stream for the first stream that
        /// meets the quality setting. Example: setting 2 with streams 8000, 4000, 2000 picks 4000.
        /// Setting 1 with streams 8000, 4000 finds nothing at or below 1200, so it takes the last
        /// one, 4000. Returns null when no line matches, and the caller keeps the default.
        /// </summary>
        private VideoStreamItem GetPlayOutStreamByConfig(VideoStreamItem curOutStream, ObservableCollection<VideoLineItem> vlines)
        {
            VideoStreamItem cfgOut = null;
            if (vlines.Count <= 0)
            {
                return cfgOut;
            }

            if (curOutStream == null || curOutStream.MultiStreamInfo == null || curOutStream.StreamInfo == null)
            {
                return cfgOut;
            }

            
            try
            {
                foreach (var itemLine in vlines)
                {
                    if (itemLine.sCdnType == curOutStream.StreamInfo.sCdnType)
                    {
                        bool bHasFind = false;
                        foreach (var item in itemLine.vStreamItems)
                        {
                            // Streams with no bit rate are compared by their LiveRate.
                            int currentBitRate = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;
                            switch (_iVideoQualityConfig)
                            {
                                case 0: //调到推荐画质
                                    {
                                        if (item.MultiStreamInfo.iBitRate == this._iDefaultBitRateFromServer)
                                        {
                                            cfgOut = item;
                                            bHasFind = true;
                                        }
                                        break;
                                    }
                                case 1: // 流畅
                                    {
                                        if (currentBitRate <= 1200)
                                        {
                                            cfgOut = item;
                                            bHasFind = true;
                                        }
                                        break;
                                    }
                                case 2: //高清
                                    {

                                        if (currentBitRate < 6000)
                                        {
                                            cfgOut = item;
                                            bHasFind = true;
                                        }
                                        break;
                                    }
                                
                            }

                            if (bHasFind)
                            {
                                break;
                            }
                        }

                        // With no match, setting 1 takes the last stream of the line and every
                        // other setting takes the first.
                        if (!bHasFind && itemLine.vStreamItems.Count > 0)
                        {
                            if (_iVideoQualityConfig == 1)
                            {
                                cfgOut = itemLine.vStreamItems[itemLine.vStreamItems.Count - 1];
                            }
                            else
                            {
                                cfgOut = itemLine.vStreamItems[0];
                            }
                        }

                        break;
                    }
                }
            }
            catch
            {
            }

            return cfgOut;
        }

        /// <summary>
        /// Clears the player state on the UI thread: hides the play, refresh and quality controls,
        /// empties the lines, resets the stream and stops playback.
        /// </summary>
        private void HandleNoneLiving()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {

                bPlayBtnVisible = false;
                ShowFresh = false;

                IsLiving = false;


                ShowStream = false;

                vLineItems.Clear();
                PlayingStreamItem = new VideoStreamItem();
                StopMediaAction?.Invoke();
            });
        }

        /// <summary>
        /// Checks the quality entry whose sCheckTag equals the playing stream's.
        /// </summary>
        private void UpdatevLineItemsCheckState()
        {
            if (vLineItems.Count <= 0 || PlayingStreamItem == null)
            {
                return;
            }

            foreach (var item in vLineItems)
            {
                foreach (var vitem in item.vStreamItems)
                {
                    vitem.bItemChecked = PlayingStreamItem.sCheckTag == vitem.sCheckTag;
                }
            }
        }

        /// <summary>
        /// Requests a CDN token for the stream by stream name and CDN type, passing the item on to
        /// the callback, and reports the line, encoding and quality as heartbeat values.
        /// </summary>
        private void PlayingCndUri(VideoStreamItem item)
        {
            try
            {
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    return;
                }
                int iBitRate = item.MultiStreamInfo.iBitRate;
                string sStreamName = item.StreamInfo.sStreamName;
                string sFlvUrl = item.StreamInfo.sFlvUrl;
                long tid = item.StreamInfo.lPresenterUid;

                GetCdnTokenReq req = new GetCdnTokenReq();

                int iRate = item.MultiStreamInfo.iBitRate;
                req.stream_name = item.StreamInfo.sStreamName;
                req.cdn_type = item.StreamInfo.sCdnType;

                TafReq rsp = new TafReq();
                rsp.Pack = WupHelper.MakeupPacket(req, "liveui", "getCdnTokenInfo");
                rsp.TempObj = item;
                rsp.act2 = OnCdnTokenAction;
                NetImpl.Impl.NetRequest(rsp);

                
                // The heartbeats report the CDN line, the encoding (always H264 here) and the
                // display name of the chosen stream.
                HeartBeat video_line = new HeartBeat();
                video_line.sKey = "video_line";
                video_line.sValue = item.StreamInfo.sCdnType;
                Impl.PostMessage(video_line);

                HeartBeat video_encode = new HeartBeat();
                video_encode.sKey = "video_encode";
                video_encode.sValue = "H264";
                Impl.PostMessage(video_encode);

                HeartBeat video_definition = new HeartBeat();
                video_definition.sKey = "video_definition";
                video_definition.sValue = item.sDisplayName;
                Impl.PostMessage(video_definition);

                TafLog log = new TafLog($"ZENTERIX.GetCdnTokenReq cdn_type={req.cdn_type},presenter_uid={req.presenter_uid},stream_name={req.stream_name}", false);
                Impl.PostMessage(log);
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Builds the FLV address from the token and hands it to the player.
        /// </summary>
        private void OnCdnTokenAction(UniPacket pack, object obj)
        {
            try
            {
                GetCdnTokenRsp rspObj = WupHelper.PacketToResp<GetCdnTokenRsp>(pack);
                VideoStreamItem item = obj == null ? null : obj as VideoStreamItem;
                if (rspObj == null || item == null)
                {
                    return;
                }

                int iParamBitRate = 0;
                bool bIsH265 = false;
                string sPlayUrl = "";
                bool bIsHevc = false;
                if (bIsHevc)
                {
                    if (item.MultiStreamInfo.iCodecType != 0)
                    {
                        // 添加“codec=265”参数
                        bIsH265 = true;
                        sPlayUrl = string.Format("{0}/{1}.flv?{2}&codec=265", item.StreamInfo.sFlvUrl, item.StreamInfo.sStreamName, rspObj.flv_anti_code);
                    }
                    else if (item.StreamInfo.iIsHEVCSupport == 1 && item.MultiStreamInfo.iHEVCBitRate > 0)
                    {
                        bIsH265 = true;
                        iParamBitRate = item.MultiStreamInfo.iHEVCBitRate;
                        sPlayUrl = string.Format("{0}/{1}.flv?{2}&ratio={3}&codec=265", item.StreamInfo.sFlvUrl, item.StreamInfo.sStreamName, rspObj.flv_anti_code, item.MultiStreamInfo.iHEVCBitRate);
                    }
                    else if (item.MultiStreamInfo.iBitRate == 0)
                    {
                        sPlayUrl = string.Format("{0}/{1}.flv?{2}&codec=264", item.StreamInfo.sFlvUrl, item.StreamInfo.sStreamName, rspObj.flv_anti_code);
                    }
                    else
                    {
                        iParamBitRate = item.MultiStreamInfo.iBitRate;
                        sPlayUrl = string.Format("{0}/{1}.flv?{2}&ratio={3}&codec=264", item.StreamInfo.sFlvUrl, item.StreamInfo.sStreamName, rspObj.flv_anti_code, item.MultiStreamInfo.iBitRate);
                    }
                }
                else if (item.MultiStreamInfo.iBitRate == 0)
                {
                    // Example: FLV base B, stream S, token T and bit rate 0 give
                    // "B/S.flv?T&codec=264". A bit rate of 2500 adds "&ratio=2500" before the
                    // codec and passes 2500 on as the rate.
                    sPlayUrl = string.Format("{0}/{1}.flv?{2}&codec=264", item.StreamInfo.sFlvUrl, item.StreamInfo.sStreamName, rspObj.flv_anti_code);
                }
                else
                {
                    iParamBitRate = item.MultiStreamInfo.iBitRate;
                    sPlayUrl = string.Format("{0}/{1}.flv?{2}&ratio={3}&codec=264", item.StreamInfo.sFlvUrl, item.StreamInfo.sStreamName, rspObj.flv_anti_code, item.MultiStreamInfo.iBitRate);
                }

                VideoStartInfo info = new VideoStartInfo();
                info.flv_url = sPlayUrl;
                info.is_h265 = bIsH265;
                info.rate = iParamBitRate;
                info.rsp_flv_anticode = rspObj.flv_anti_code;

                // The player receives the URL together with the stream item.
                PlayMediaAction?.Invoke(info, item);
                

                
                // Once playback starts, the play button hides and the refresh and quality controls
                // show.
                bPlayBtnVisible = false;
                ShowFresh = true;
                ShowStream = true;

                var log = new TafLog($"flv={sPlayUrl},  IsHEVCSupport={item.StreamInfo.iIsHEVCSupport}, HEVCBitRate={item.MultiStreamInfo.iHEVCBitRate}, IsHevc={bIsHevc}, LineIndex={item.LineIndex}, IsH265={bIsH265}", false);
                Impl.PostMessage(log);
            }
            catch (Exception ex)
            {
                // Failures are logged with the error flag set.
                TafLog cmd = new TafLog(ex.Message, true);
                Impl.PostMessage(cmd);
            }

        }
        #endregion

        /// <summary>
        /// Category tag in the row. The three fixed tags keep iGameID at 0, custom games carry
        /// their id, and bIsChecked notifies the view when it changes.
        /// </summary>
        public class GameTagItem : ViewModelBase
        {
            private bool _bIsChecked;

            public string sName { get; set; }

            public GameTagTpye eTagType { get; set; }

            public int iGameID { get; set; }

            public bool bIsChecked
            {
                get
                {
                    return _bIsChecked;
                }

                set
                {
                    Set("bIsChecked", ref _bIsChecked, value);
                }
            }
        }

        /// <summary>
        /// Cached channel list of one tag, with the time it was stored; RefreshSelTagItem reuses it
        /// for 300 seconds.
        /// </summary>
        public class LiveListCacheInfo
        {
            public DateTime dtLastUpdateTime;
            public List<GameInfoItem> vAllLiveList = new List<GameInfoItem>();
        }

        /// <summary>
        /// Tag kinds. Their numeric values are saved in settings as iLastSelTagType and form the
        /// prefix of the cache key.
        /// </summary>
        public enum GameTagTpye
        {
            kMySubScribe = 1,
            kHotRecommend = 2,
            kCompetition = 3,
            kCommonGame = 4,
        }
    }
}
