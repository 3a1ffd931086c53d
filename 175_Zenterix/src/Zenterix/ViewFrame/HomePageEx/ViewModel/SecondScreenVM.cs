/*
 * Backs a home-page screen with two pageable rows of game categories, five rows of live-stream
 * cards, a row of newly popular games and tag strips for three of the live rows. A ten-second
 * timer, or an earlier call to CheckAndInitData, starts the loading. Live rows are requested with
 * getRecListByGame, category rows come from GameCategoryManager, and the popular-games requests
 * are chained after the categories are ready. Each row keeps a full list and a shorter visible
 * slice; the view reports row widths through the ...OnListWidthChagne methods, which size the
 * cards and decide how many fit. Slices are rebuilt as new collections and swapped in through
 * DispatcherHelper, and the commands post navigation and ClickEvent messages on the message bus.
 */
extern alias homepage;
extern alias livespage;
namespace Zenterix.ViewFrame.HomePageEx.ViewModel {
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Threading;
    using ZENTERIX;
    using FilterTag = livespage::ZENTERIX.FilterTag;
    using GameFixInfo = homepage::ZENTERIX.GameFixInfo;
    using Zenterix.MessageBus;
    using Zenterix.MessageBus.CmdNet;
    using Zenterix.MessageBus.CmdPage;
    using Zenterix.MessageBus.CmdPage.Notice;
    using Zenterix.MessageBus.CmdPage.ViewType;
    using Zenterix.MessageBus.CmdReport;
    using Zenterix.MessageBus.CmdVideo;
    using static Zenterix.MessageBus.CommImpl;
    using Zenterix.MessageBus.Login;
    using Zenterix.ViewFrame.HomePageEx;
    using Zenterix.ViewFrame.HomePageEx.Model;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Timers;
    using System.Windows;
    using Wup;

    public class SecondScreenVM : ViewModelBase {
        /// <summary>
        /// One-shot delay before the first data load. The constructor starts it at 10000 ms, and
        /// both its Elapsed handler and CheckAndInitData stop it, so whichever runs first cancels
        /// any later tick.
        /// </summary>
        public Timer delayFetchDataTimer;

        /// <summary>
        /// Set once the category rows have been filled from GameCategoryManager; after that,
        /// CheckAndInitData skips the category load.
        /// </summary>
        private bool _bHasInitClassData;

        /// <summary>
        /// Set when the first response for any live row arrives, not when all five have arrived;
        /// until then every CheckAndInitData call re-sends all five live requests.
        /// </summary>
        private bool _bHasInitLiveData;

        /// <summary>
        /// Backing field for bHasInitData, which becomes true once both flags above are true.
        /// </summary>
        private bool _bHasInitData;

        /// <summary>
        /// Last widths reported by the view for the category, live and new-game rows. They stay 0
        /// until the matching width-change method runs, and while iClassListWidth or iLiveListWidth
        /// is 0 the matching show-count method returns without filling any visible slice.
        /// </summary>
        public int iClassListWidth;

        public int iLiveListWidth;

        public int iNewGameListWidth;

        /// <summary>
        /// Backing fields for the commands. Each property getter creates its RelayCommand on first
        /// access and returns that same instance afterwards.
        /// </summary>
        private RelayCommand<object> _GameClassCommand;

        private RelayCommand<object> _NewHotGameClassCommand;

        private RelayCommand<object> _LiveGameCommand;

        private RelayCommand<object> _goClassCmd;

        private RelayCommand<object> _goLivesCmd;

        private RelayCommand<object> _GameClassLeftButtonCommand;

        private RelayCommand<object> _GameClassRightButtonCommand;

        /// <summary>
        /// The game row and the entertainment row. DoInit sets their list types, which the commands
        /// use to choose click-event keys and the category name.
        /// </summary>
        private GameClassListInfo _objGameClassListInfo = new GameClassListInfo();

        private GameClassListInfo _objEntertainmentClassListInfo = new GameClassListInfo();

        /// <summary>
        /// The live rows. DoInit gives each a game id, a display name and a list type, and that
        /// game id is sent as iGameId in every request for the row.
        /// </summary>
        private LiveListInfo _objXingXiuLiveListInfo = new LiveListInfo();

        private LiveListInfo _objYanZhiLiveListInfo = new LiveListInfo();

        private LiveListInfo _objWangZheLiveListInfo = new LiveListInfo();

        private LiveListInfo _objChiJiLiveListInfo = new LiveListInfo();

        private LiveListInfo _objLOLLiveListInfo = new LiveListInfo();

        /// <summary>
        /// Read once when the instance is created. Every request method here returns without
        /// sending anything while it is null.
        /// </summary>
        public LoginProxy loginProxy = NetImpl.Impl.loginProxy;

        private Thickness _LoadingPanelMargin = new Thickness(0.0);

        /// <summary>
        /// Card width limits for the category row; together with the margins they decide how many
        /// cards fit and how wide each one is.
        /// </summary>
        public int iClassItemMinWidth = 132;

        public int iClassItemMaxWidth = 160;

        /// <summary>
        /// Number of category cards that fit in the current width; starts at 1 and is recomputed by
        /// AdjustClassListInfoOnListWidthChagne.
        /// </summary>
        private int iClassItemMaxShowCount = 1;

        private int _iClassItemWidth = 132;

        private int _iClassItemHeight = 234;

        public int iLiveItemMinWidth = 236;

        public int iLiveItemMaxWidth = 320;

        private int iLiveItemMaxShowCount = 1;

        /// <summary>
        /// Maximum number of top-level tags kept in a live row's tag strip by HandleTagListByRsp.
        /// </summary>
        public int kFirstTagMaxCount = 8;

        private int _iLiveItemWidth = 236;

        private int _iLiveItemHeight = 192;

        private ObservableCollection<LiveTagItem> _vSecondTags = new ObservableCollection<LiveTagItem>();

        /// <summary>
        /// Results of the two chained popular-game requests, each capped at 10 by
        /// GetHotNewGameListByRsp.
        /// </summary>
        private List<GameFixInfo> _vHotMobileGameList = new List<GameFixInfo>();

        private List<GameFixInfo> _vHotOnlieGameList = new List<GameFixInfo>();

        /// <summary>
        /// Interleaved merge of the two lists above, at most 12 entries; the visible slice is taken
        /// from its start.
        /// </summary>
        private List<GameFixInfo> _vAllHotNewGameList = new List<GameFixInfo>();

        /// <summary>
        /// Backing field for the visible popular-game slice. It is replaced as a whole, except when
        /// the merged list is empty and it is cleared in place.
        /// </summary>
        private ObservableCollection<GameFixInfo> _vHotNewGameShowList = new ObservableCollection<GameFixInfo>();

        public int iNewGameItemMinWidth = 160;

        public int iNewGameItemMaxWidth = 220;

        private int iNewGameItemMaxShowCount = 1;

        private int _iNewGameItemWidth = 160;

        private int _iNewGameItemHeight = 190;

        /// <summary>
        /// Shared instance handed out by Instance(); created on the first call.
        /// </summary>
        public static SecondScreenVM _instance = null;

        /// <summary>
        /// Margins around each card. The width-change methods double them to get the horizontal and
        /// vertical space a card takes beyond its content.
        /// </summary>
        public static int kClassItemLeftMargin = 7;

        public static int kClassItemTopMargin = 7;

        public static int kLiveItemLeftMargin = 7;

        public static int kLiveItemTopMargin = 7;

        /// <summary>
        /// Game ids sent in the two popular-game requests. The online id is requested first and the
        /// mobile id second.
        /// </summary>
        private static int kHotNewMobileGameId = 100052;

        private static int kHotNewOnlineGameId = 100035;

        public static int kNewGameItemLeftMargin = 10;

        public static int kNewGameItemTopMargin = 10;

        /// <summary>
        /// Tells the two category rows apart for click-event keys and for the category name that
        /// goClassCmd sends.
        /// </summary>
        public enum GameClassListType {
            kGame,
            kEmtertainment
        }

        /// <summary>
        /// Marks which live row a card or tag belongs to. kUnknow and kNewHotGame get no click
        /// event in LiveGameCommand or GoLivesCmd.
        /// </summary>
        public enum GameLiveListType {
            kUnknow,
            kLOL,
            kWangZheRongYao,
            kChiJi,
            kXingxiu,
            kYanzhi,
            kNewHotGame
        }

        /// <summary>
        /// One live-stream card as built by GetGameLiveListByRsp. LiveGameCommand passes the three
        /// ids to PlayVideo; an id stays 0 when the action string lacks it or it does not parse.
        /// </summary>
        public class LiveGameInfo {
            public GameLiveListType eListType = GameLiveListType.kXingxiu;

            public string sVideoCaptureUrl { get; set; } = "";

            public string sLiveDesc { get; set; } = "";

            public string sAvatarUrl { get; set; } = "";

            public string sNick { get; set; } = "";

            public string sAudienceCount { get; set; } = "";

            public long lChannelId { get; set; }

            public long lSubChannelId { get; set; }

            public long lPresenterId { get; set; }
        }

        /// <summary>
        /// Entry in a live row's tag strip. HandleTagListByRsp fills the id and names from a
        /// top-level filter tag, stores the owning row in eParentListType so GetListInfoByTagItem
        /// can find the row again, and sets bHasChildTag when another tag names this one as its
        /// parent.
        /// </summary>
        public class LiveTagItem : ViewModelBase {
            public GameLiveListType eParentListType;

            private bool _bHasChildTag;

            private bool _bIsChecked;

            private string _tagId = "";

            private string _sTagShowName = "";

            private ObservableCollection<LiveTagItem> _vChildTagInfos = new ObservableCollection<LiveTagItem>();

            public string TagId {
                get {
                    return _tagId;
                }

                set {
                    Set<string>("TagId", ref _tagId, value, false);
                }
            }

            public string sTagName { get; set; } = "";

            public string sTagShowName {
                get {
                    return _sTagShowName;
                }

                set {
                    Set<string>("sTagShowName", ref _sTagShowName, value, false);
                }
            }

            public bool bHasChildTag {
                get {
                    return _bHasChildTag;
                }

                set {
                    Set<bool>("bHasChildTag", ref _bHasChildTag, value, false);
                }
            }

            public ObservableCollection<LiveTagItem> vChildTagInfos {
                get {
                    return _vChildTagInfos;
                }

                set {
                    Set<ObservableCollection<LiveTagItem>>("vChildTagInfos", ref _vChildTagInfos, value, false);
                }
            }

            public bool bIsChecked {
                get {
                    return _bIsChecked;
                }

                set {
                    Set<bool>("bIsChecked", ref _bIsChecked, value, false);
                }
            }
        }

        /// <summary>
        /// Pageable category row. vAllClassList holds every category and vGameClassList holds the
        /// slice starting at iStartIndex that fits the current width. The left and right button
        /// flags show whether more categories lie before or after the slice.
        /// </summary>
        public class GameClassListInfo : ViewModelBase {
            public GameClassListType eListType;

            /// <summary>
            /// Offset of the first visible category within vAllClassList. The paging commands move
            /// it, and AdjustClassListShowCount clamps it so the slice never runs past the end.
            /// </summary>
            public int iStartIndex;

            private bool _bLeftBtnVisible;

            private bool _bRightBtnVisible;

            /// <summary>
            /// Full category list from GameCategoryManager, replaced on each category load; paging
            /// indexes into it.
            /// </summary>
            public List<GameFixInfo> vAllClassList = new List<GameFixInfo>();

            private ObservableCollection<GameFixInfo> _vGameClassList = new ObservableCollection<GameFixInfo>();

            public ObservableCollection<GameFixInfo> vGameClassList {
                get {
                    return _vGameClassList;
                }

                set {
                    Set<ObservableCollection<GameFixInfo>>("vGameClassList", ref _vGameClassList, value, false);
                }
            }

            public bool bLeftBtnVisible {
                get {
                    return _bLeftBtnVisible;
                }

                set {
                    Set<bool>("bLeftBtnVisible", ref _bLeftBtnVisible, value, false);
                }
            }

            public bool bRightBtnVisible {
                get {
                    return _bRightBtnVisible;
                }

                set {
                    Set<bool>("bRightBtnVisible", ref _bRightBtnVisible, value, false);
                }
            }
        }

        /// <summary>
        /// One live row. vAllLiveList holds up to 10 cards from the last response and vLiveGameList
        /// holds the slice that fits the width. vFirstTagList is the tag strip, filled only for
        /// rows with bNeedHandleTag.
        /// </summary>
        public class LiveListInfo : ViewModelBase {
            /// <summary>
            /// Set in DoInit for the rows that build a tag strip from each unfiltered response.
            /// </summary>
            public bool bNeedHandleTag = false;

            public GameLiveListType eListType;

            public LiveTagItem ShowPopupItem = null;

            private ObservableCollection<LiveGameInfo> _vLiveGameList = new ObservableCollection<LiveGameInfo>();

            private ObservableCollection<LiveTagItem> _vFirstTagList = new ObservableCollection<LiveTagItem>();

            public List<LiveGameInfo> vAllLiveList = new List<LiveGameInfo>();

            /// <summary>
            /// Maps a parent tag id to the filter tags that name it as their parent.
            /// HandleTagListByRsp fills it and uses it to set bHasChildTag.
            /// </summary>
            public Dictionary<string, List<FilterTag>> dicTagIdChildTadListMap = new Dictionary<string, List<FilterTag>>();

            public string sGameName { get; set; }

            public int iGameID { get; set; }

            public ObservableCollection<LiveGameInfo> vLiveGameList {
                get {
                    return _vLiveGameList;
                }

                set {
                    Set<ObservableCollection<LiveGameInfo>>("vLiveGameList", ref _vLiveGameList, value, false);
                }
            }

            public ObservableCollection<LiveTagItem> vFirstTagList {
                get {
                    return _vFirstTagList;
                }

                set {
                    Set<ObservableCollection<LiveTagItem>>("vFirstTagList", ref _vFirstTagList, value, false);
                }
            }
        }

        /// <summary>
        /// Lazily creates the shared instance on the first call and returns that same object on
        /// every later call.
        /// </summary>
        public static SecondScreenVM Instance() {
            return _instance ?? (_instance = new SecondScreenVM());
        }

        /// <summary>
        /// Sets the fixed row identities, then schedules the first load for ten seconds later
        /// instead of fetching during construction. Exceptions are swallowed, so if setup throws
        /// before Start, the load happens only when CheckAndInitData is called.
        /// </summary>
        public SecondScreenVM() {
            try {
                DoInit();
                delayFetchDataTimer = new Timer();
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so the load it
                // starts can run off the UI thread. The slice updates further down are marshalled
                // with DispatcherHelper, which covers this case.
                delayFetchDataTimer.Interval = 10000.0;
                delayFetchDataTimer.Elapsed += DelayFetchDataTimer_Elapsed;
                delayFetchDataTimer.Start();
            }
            catch {
            }
        }

        /// <summary>
        /// Stops the timer before loading. A System.Timers.Timer repeats by default, so without the
        /// Stop it would start the load again every ten seconds.
        /// </summary>
        private void DelayFetchDataTimer_Elapsed(object sender, ElapsedEventArgs e) {
            delayFetchDataTimer.Stop();
            CheckAndInitData();
        }

        /// <summary>
        /// Gives each live row its game id, display name and list type, and turns on tag handling
        /// for the three rows that GetListInfoByTagItem resolves. It must run before any request,
        /// because RequestLiveListInfo sends listInfo.iGameID and the response handlers copy
        /// eListType into each card.
        /// </summary>
        public void DoInit() {
            try {
                objXingXiuLiveListInfo.iGameID = 1663;
                objXingXiuLiveListInfo.sGameName = "星秀";
                objXingXiuLiveListInfo.eListType = GameLiveListType.kXingxiu;
                objYanZhiLiveListInfo.iGameID = 2168;
                objYanZhiLiveListInfo.sGameName = "颜值";
                objYanZhiLiveListInfo.eListType = GameLiveListType.kYanzhi;
                objLOLLiveListInfo.iGameID = 1;
                objLOLLiveListInfo.sGameName = "英雄联盟";
                objLOLLiveListInfo.bNeedHandleTag = true;
                objLOLLiveListInfo.eListType = GameLiveListType.kLOL;
                objChiJiLiveListInfo.iGameID = 2793;
                objChiJiLiveListInfo.sGameName = "绝地求生";
                objChiJiLiveListInfo.bNeedHandleTag = true;
                objChiJiLiveListInfo.eListType = GameLiveListType.kChiJi;
                objWangZheLiveListInfo.iGameID = 2336;
                objWangZheLiveListInfo.sGameName = "王者荣耀";
                objWangZheLiveListInfo.bNeedHandleTag = true;
                objWangZheLiveListInfo.eListType = GameLiveListType.kWangZheRongYao;
                objGameClassListInfo.eListType = GameClassListType.kGame;
                objEntertainmentClassListInfo.eListType = GameClassListType.kEmtertainment;
            }
            catch {
            }
        }

        /// <summary>
        /// Sends one live-list request per row. The requests are independent and each response
        /// fills only the row passed as its TempObj, so rows can fill in any order.
        /// </summary>
        public void DoRefresh() {
            try {
                RequestLiveListInfo(objXingXiuLiveListInfo);
                RequestLiveListInfo(objYanZhiLiveListInfo);
                RequestLiveListInfo(objLOLLiveListInfo);
                RequestLiveListInfo(objChiJiLiveListInfo);
                RequestLiveListInfo(objWangZheLiveListInfo);
            }
            catch {
            }
        }

        /// <summary>
        /// Entry point for the first load; it is public, so it can run before the timer fires. It
        /// stops the pending timer, then loads whatever has not been loaded yet. Once both flags
        /// are set it does nothing more, but before the first live response arrives each call
        /// re-sends all five live requests.
        /// </summary>
        public void CheckAndInitData() {
            if (delayFetchDataTimer.Enabled) {
                delayFetchDataTimer.Stop();
            }

            if (!_bHasInitLiveData) {
                DoRefresh();
            }

            if (!_bHasInitClassData) {
                CheckInitClassData();
            }
        }

        /// <summary>
        /// Fills both category rows if GameCategoryManager already holds its data. Otherwise it
        /// asks the manager to fetch and re-enters through OnFetchGameCategoryFinish, which runs
        /// this same check again.
        /// </summary>
        private void CheckInitClassData() {
            if (GameCategoryManager.Instance.HasFetched()) {
                objGameClassListInfo.vAllClassList = GameCategoryManager.Instance.GetRecommendGameClassList();
                objEntertainmentClassListInfo.vAllClassList = GameCategoryManager.Instance.GetRecommendEntertainmentClassList();
                // The rows are sliced right away, but AdjustClassListShowCount leaves them empty
                // until the view has reported a category width.
                AdjustClassListShowCount(objGameClassListInfo);
                AdjustClassListShowCount(objEntertainmentClassListInfo);
                _bHasInitClassData = true;
                // Whichever finishes last, the category load or the first live response, turns
                // bHasInitData true.
                bHasInitData = _bHasInitClassData && _bHasInitLiveData;
                // Popular games are requested only after the categories are ready, because
                // GetHotNewGameListByRsp resolves tag names through GameCategoryManager.
                RequestHotNewGameList();
                return;
            }

            GameCategoryManager.Instance.FetchGameCategory(OnFetchGameCategoryFinish);
        }

        /// <summary>
        /// Callback from FetchGameCategory. It repeats the check instead of assuming the fetch
        /// succeeded.
        /// </summary>
        private void OnFetchGameCategoryFinish() {
            CheckInitClassData();
        }

        /// <summary>
        /// Click on a category card. It opens the live list for that game, then logs a click event
        /// whose key depends on which row holds the game.
        /// </summary>
        public RelayCommand<object> GameClassCommand {
            get {
                return _GameClassCommand ?? (_GameClassCommand = new RelayCommand<object>(delegate (object obj) {
                    if (obj == null) {
                        return;
                    }

                    var gameFixInfo = obj as GameFixInfo;
                    if (gameFixInfo == null) {
                        return;
                    }

                    var goLives = new GoLives();
                    goLives.iGameId = gameFixInfo.iGameId;
                    Impl.PostMessage(goLives);
                    // A game found in the game row logs the game-tab key. Any other game,
                    // including one in neither row, logs the entertainment key.
                    var isInGameTab = false;
                    foreach (var temp in objGameClassListInfo.vAllClassList) {
                        if (temp.iGameId == gameFixInfo.iGameId) {
                            isInGameTab = true;
                            break;
                        }
                    }

                    if (isInGameTab) {
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/HomePage_New/SecondScreen/GameTab/List"
                        });
                    }
                    else {
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/HomePage_New/SecondScreen/Entertainment/List"
                        });
                    }
                }));
            }
        }

        /// <summary>
        /// Click on a popular-game card. It navigates the same way as GameClassCommand but always
        /// logs the new-game key.
        /// </summary>
        public RelayCommand<object> NewHotGameClassCommand {
            get {
                return _NewHotGameClassCommand ?? (_NewHotGameClassCommand = new RelayCommand<object>(delegate (object obj) {
                    if (obj == null) {
                        return;
                    }

                    var gameFixInfo = obj as GameFixInfo;
                    if (gameFixInfo == null) {
                        return;
                    }

                    var goLives = new GoLives();
                    goLives.iGameId = gameFixInfo.iGameId;
                    Impl.PostMessage(goLives);
                    Impl.PostMessage(new ClickEvent
                    {
                        sEventKey = "Audience/HomePage_New/SecondScreen/Newgame/List"
                    });
                }));
            }
        }

        /// <summary>
        /// Click on a live card. It switches to the watch view, starts playback with the card's
        /// channel, sub-channel and presenter ids, then logs a key chosen by the card's row type.
        /// </summary>
        public RelayCommand<object> LiveGameCommand {
            get {
                return _LiveGameCommand ?? (_LiveGameCommand = new RelayCommand<object>(delegate (object obj) {
                    if (obj == null) {
                        return;
                    }

                    var liveGameInfo = obj as LiveGameInfo;
                    if (liveGameInfo == null) {
                        return;
                    }

                    // GoWatch is posted before PlayVideo, in that order.
                    Impl.PostMessage(new GoWatch());
                    var playVideo = new PlayVideo();
                    playVideo.lTid = liveGameInfo.lChannelId;
                    playVideo.lSid = liveGameInfo.lSubChannelId;
                    playVideo.lPid = liveGameInfo.lPresenterId;
                    Impl.PostMessage(playVideo);
                    // kNewHotGame and kUnknow match no case, so no event is logged for them.
                    switch (liveGameInfo.eListType) {
                        case GameLiveListType.kXingxiu:
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/Celebrity/list"
                            });
                            break;
                        case GameLiveListType.kYanzhi:
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/Beauty/list"
                            });
                            break;
                        case GameLiveListType.kLOL:
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/LOL/list"
                            });
                            break;
                        case GameLiveListType.kChiJi:
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/BattleGrounds/list"
                            });
                            break;
                        case GameLiveListType.kWangZheRongYao:
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/StrikeOfKings/list"
                            });
                            break;
                    }
                }));
            }
        }

        /// <summary>
        /// The "more" link on a category row. It opens the category page, selects a category name,
        /// then logs a more-click key for the row.
        /// </summary>
        public RelayCommand<object> goClassCmd {
            get {
                return _goClassCmd ?? (_goClassCmd = new RelayCommand<object>(delegate (object obj) {
                    try {
                        var gameClassListInfo = obj as GameClassListInfo;
                        if (gameClassListInfo == null) {
                            return;
                        }

                        // The game row keeps this default name and the entertainment row replaces
                        // it. The name goes out in GoClassPageCategory after GoClass has been
                        // posted.
                        var gameCategory = "全部";
                        if (gameClassListInfo.eListType == GameClassListType.kEmtertainment) {
                            gameCategory = "娱乐天地";
                        }

                        var goClass = new GoClass();
                        Impl.PostMessage(goClass);
                        var goClassPageCategory = new GoClassPageCategory();
                        goClassPageCategory.GameCategory = gameCategory;
                        Impl.PostMessage(goClassPageCategory);
                        if (gameClassListInfo.eListType == GameClassListType.kGame) {
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/Game/More"
                            });
                        }
                        else {
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/Entertainment/More"
                            });
                        }
                    }
                    catch {
                    }
                }));
            }
        }

        /// <summary>
        /// The "more" link on a live row. It opens the live list for the row's game id and name,
        /// then logs a key chosen by the row type.
        /// </summary>
        public RelayCommand<object> GoLivesCmd {
            get {
                return _goLivesCmd ?? (_goLivesCmd = new RelayCommand<object>(delegate (object obj) {
                    try {
                        var liveListInfo = obj as LiveListInfo;
                        if (liveListInfo == null) {
                            return;
                        }

                        var goLives = new GoLives();
                        goLives.iGameId = liveListInfo.iGameID;
                        goLives.GameName = liveListInfo.sGameName;
                        Impl.PostMessage(goLives);
                        switch (liveListInfo.eListType) {
                            case GameLiveListType.kXingxiu:
                                Impl.PostMessage(new ClickEvent
                                {
                                    sEventKey = "Audience/HomePage_New/SecondScreen/Celebrity/more"
                                });
                                break;
                            case GameLiveListType.kYanzhi:
                                Impl.PostMessage(new ClickEvent
                                {
                                    sEventKey = "Audience/HomePage_New/SecondScreen/Beauty/more"
                                });
                                break;
                            case GameLiveListType.kLOL:
                                Impl.PostMessage(new ClickEvent
                                {
                                    sEventKey = "Audience/HomePage_New/SecondScreen/LOL/more"
                                });
                                break;
                            case GameLiveListType.kChiJi:
                                Impl.PostMessage(new ClickEvent
                                {
                                    sEventKey = "Audience/HomePage_New/SecondScreen/BattleGrounds/more"
                                });
                                break;
                            case GameLiveListType.kWangZheRongYao:
                                Impl.PostMessage(new ClickEvent
                                {
                                    sEventKey = "Audience/HomePage_New/SecondScreen/StrikeOfKings/more"
                                });
                                break;
                        }
                    }
                    catch {
                    }
                }));
            }
        }

        /// <summary>
        /// Previous page on a category row. It moves the start back by one page, where a page is
        /// the number of cards currently visible, and never below 0. With 4 visible cards, start 6
        /// goes to 2, and start 2 goes to -2 and is clamped to 0.
        /// </summary>
        public RelayCommand<object> GameClassLeftButtonCommand {
            get {
                return _GameClassLeftButtonCommand ?? (_GameClassLeftButtonCommand = new RelayCommand<object>(delegate (object obj) {
                    try {
                        if (obj == null) {
                            return;
                        }

                        var listInfo = obj as GameClassListInfo;
                        if (listInfo == null) {
                            return;
                        }

                        listInfo.iStartIndex -= listInfo.vGameClassList.Count;
                        if (listInfo.iStartIndex < 0) {
                            listInfo.iStartIndex = 0;
                        }

                        // Rebuilds the slice and the button flags from the new start.
                        AdjustClassListShowCount(listInfo);
                        if (listInfo.eListType == GameClassListType.kGame) {
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/GameTab/Previous"
                            });
                        }
                        else {
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/Entertainment/Previous"
                            });
                        }
                    }
                    catch {
                    }
                }));
            }
        }

        /// <summary>
        /// Next page on a category row. It moves the start forward one page and lets
        /// AdjustClassListShowCount pull it back so the last page stays full. With 10 categories
        /// and 4 visible, start 0 goes to 4 (showing 4..7), then to 8, which
        /// AdjustClassListShowCount moves back to 6 (showing 6..9), and the right button hides.
        /// </summary>
        public RelayCommand<object> GameClassRightButtonCommand {
            get {
                return _GameClassRightButtonCommand ?? (_GameClassRightButtonCommand = new RelayCommand<object>(delegate (object obj) {
                    try {
                        if (obj == null) {
                            return;
                        }

                        var listInfo = obj as GameClassListInfo;
                        if (listInfo == null) {
                            return;
                        }

                        // A page is the size of the slice currently shown, read from
                        // vGameClassList.
                        var offSet = listInfo.vGameClassList.Count;
                        listInfo.iStartIndex += offSet;
                        // When the step lands at or past the end, the start is set one page before
                        // the end; with 10 categories and 4 visible, start 12 becomes 6.
                        if (listInfo.iStartIndex >= listInfo.vAllClassList.Count) {
                            listInfo.iStartIndex = listInfo.vAllClassList.Count - offSet;
                        }

                        AdjustClassListShowCount(listInfo);
                        if (listInfo.eListType == GameClassListType.kGame) {
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/GameTab/next"
                            });
                        }
                        else {
                            Impl.PostMessage(new ClickEvent
                            {
                                sEventKey = "Audience/HomePage_New/SecondScreen/Entertainment/next"
                            });
                        }
                    }
                    catch {
                    }
                }));
            }
        }

        /// <summary>
        /// Row objects the view binds to. They are created by the field initialisers, and the code
        /// here only changes their contents, never the objects themselves.
        /// </summary>
        public GameClassListInfo objGameClassListInfo {
            get {
                return _objGameClassListInfo;
            }

            set {
                Set<GameClassListInfo>("objGameClassListInfo", ref _objGameClassListInfo, value, false);
            }
        }

        public GameClassListInfo objEntertainmentClassListInfo {
            get {
                return _objEntertainmentClassListInfo;
            }

            set {
                Set<GameClassListInfo>("objEntertainmentClassListInfo", ref _objEntertainmentClassListInfo, value, false);
            }
        }

        public LiveListInfo objXingXiuLiveListInfo {
            get {
                return _objXingXiuLiveListInfo;
            }

            set {
                Set<LiveListInfo>("objXingXiuLiveListInfo", ref _objXingXiuLiveListInfo, value, false);
            }
        }

        public LiveListInfo objYanZhiLiveListInfo {
            get {
                return _objYanZhiLiveListInfo;
            }

            set {
                Set<LiveListInfo>("objYanZhiLiveListInfo", ref _objYanZhiLiveListInfo, value, false);
            }
        }

        public LiveListInfo objWangZheLiveListInfo {
            get {
                return _objWangZheLiveListInfo;
            }

            set {
                Set<LiveListInfo>("objWangZheLiveListInfo", ref _objWangZheLiveListInfo, value, false);
            }
        }

        public LiveListInfo objChiJiLiveListInfo {
            get {
                return _objChiJiLiveListInfo;
            }

            set {
                Set<LiveListInfo>("objChiJiLiveListInfo", ref _objChiJiLiveListInfo, value, false);
            }
        }

        public LiveListInfo objLOLLiveListInfo {
            get {
                return _objLOLLiveListInfo;
            }

            set {
                Set<LiveListInfo>("objLOLLiveListInfo", ref _objLOLLiveListInfo, value, false);
            }
        }

        /// <summary>
        /// Turns true once the categories are loaded and at least one live response has arrived;
        /// nothing here sets it back to false.
        /// </summary>
        public bool bHasInitData {
            get {
                return _bHasInitData;
            }

            set {
                Set<bool>("bHasInitData", ref _bHasInitData, value, false);
            }
        }

        /// <summary>
        /// Category card size, computed by AdjustClassListInfoOnListWidthChagne.
        /// </summary>
        public int iClassItemWidth {
            get {
                return _iClassItemWidth;
            }

            set {
                Set<int>("iClassItemWidth", ref _iClassItemWidth, value, false);
            }
        }

        public int iClassItemHeight {
            get {
                return _iClassItemHeight;
            }

            set {
                Set<int>("iClassItemHeight", ref _iClassItemHeight, value, false);
            }
        }

        /// <summary>
        /// Live card size, computed by AdjustGameLiveListInfoOnListWidthChagne.
        /// </summary>
        public int iLiveItemWidth {
            get {
                return _iLiveItemWidth;
            }

            set {
                Set<int>("iLiveItemWidth", ref _iLiveItemWidth, value, false);
            }
        }

        public int iLiveItemHeight {
            get {
                return _iLiveItemHeight;
            }

            set {
                Set<int>("iLiveItemHeight", ref _iLiveItemHeight, value, false);
            }
        }

        public ObservableCollection<LiveTagItem> vSecondTags {
            get {
                return _vSecondTags;
            }

            set {
                Set<ObservableCollection<LiveTagItem>>("vSecondTags", ref _vSecondTags, value, false);
            }
        }

        public ObservableCollection<GameFixInfo> vHotNewGameShowList {
            get {
                return _vHotNewGameShowList;
            }

            set {
                Set<ObservableCollection<GameFixInfo>>("vHotNewGameShowList", ref _vHotNewGameShowList, value, false);
            }
        }

        /// <summary>
        /// Popular-game card size, computed by AdjustNewGameListInfoOnListWidthChagne.
        /// </summary>
        public int iNewGameItemWidth {
            get {
                return _iNewGameItemWidth;
            }

            set {
                Set<int>("iNewGameItemWidth", ref _iNewGameItemWidth, value, false);
            }
        }

        public int iNewGameItemHeight {
            get {
                return _iNewGameItemHeight;
            }

            set {
                Set<int>("iNewGameItemHeight", ref _iNewGameItemHeight, value, false);
            }
        }

        /// <summary>
        /// Finds the live row a tag-strip entry belongs to, using the row type stored on the tag.
        /// It returns only the three rows with tag handling; any other type, or a null item, gives
        /// null.
        /// </summary>
        public LiveListInfo GetListInfoByTagItem(LiveTagItem item) {
            try {
                if (item == null) {
                    return null;
                }

                switch (item.eParentListType) {
                    case GameLiveListType.kLOL:
                        return objLOLLiveListInfo;
                    case GameLiveListType.kChiJi:
                        return objChiJiLiveListInfo;
                    case GameLiveListType.kWangZheRongYao:
                        return objWangZheLiveListInfo;
                }
            }
            catch {
            }

            return null;
        }

        /// <summary>
        /// Requests the recommendation list for one live row with no tag filter. The row object
        /// travels with the request as TempObj and comes back as callbackObj, so the single handler
        /// OnRequestLiveListInfoFinish serves all five rows.
        /// </summary>
        private void RequestLiveListInfo(LiveListInfo listInfo) {
            try {
                if (loginProxy == null) {
                    return;
                }

                var userRecListReq = new UserRecListReq();
                userRecListReq.tId = new UserId();
                // The user id is filled from the login state. vContext is an empty list and
                // iContentType is 0 in every request in this class.
                loginProxy.FillUserId(userRecListReq.tId);
                userRecListReq.vContext = new List<byte>();
                userRecListReq.iContentType = 0;
                userRecListReq.iGameId = listInfo.iGameID;
                userRecListReq.tLocation = new LocationPos();
                // An empty filter tag asks for the unfiltered list; RequestGameLiveListByTagId
                // sends a tag id here instead.
                userRecListReq.sFilterTagId = "";
                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(userRecListReq, "mobileui", "getRecListByGame");
                tafReq.TempObj = listInfo;
                tafReq.act2 += OnRequestLiveListInfoFinish;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch {
            }
        }

        /// <summary>
        /// Handles an unfiltered live response. It rebuilds the row's full card list, re-slices it
        /// for the current width, rebuilds the tag strip when the row uses tags, and marks the
        /// first live load done. A null packet, response or row ends it with nothing changed.
        /// </summary>
        private void OnRequestLiveListInfoFinish(UniPacket pack, object callbackObj) {
            try {
                if (pack == null || callbackObj == null) {
                    return;
                }

                var userRecListRsp = WupHelper.PacketToResp<UserRecListRsp>(pack);
                if (userRecListRsp == null) {
                    return;
                }

                var listInfo = callbackObj as LiveListInfo;
                if (listInfo == null) {
                    return;
                }

                var gameLiveListByRsp = GetGameLiveListByRsp(userRecListRsp, listInfo);
                listInfo.vAllLiveList = gameLiveListByRsp;
                AdjustGameLiveListShowCount(listInfo);
                // Only the rows marked in DoInit build a tag strip. The filtered handler does not,
                // so a filtered reload keeps the strip as it is.
                if (listInfo.bNeedHandleTag) {
                    HandleTagListByRsp(userRecListRsp, listInfo);
                }

                // Only the first response sets the flag and recomputes bHasInitData; later
                // responses skip this.
                if (!_bHasInitLiveData) {
                    _bHasInitLiveData = true;
                    bHasInitData = _bHasInitClassData && _bHasInitLiveData;
                }
            }
            catch {
            }
        }

        public Thickness LoadingPanelMargin {
            get {
                return _LoadingPanelMargin;
            }

            set {
                Set<Thickness>("LoadingPanelMargin", ref _LoadingPanelMargin, value, false);
            }
        }

        /// <summary>
        /// Requests a live row filtered to one tag id. The packet is the same as in
        /// RequestLiveListInfo except for sFilterTagId, and the completion handler is different.
        /// </summary>
        public void RequestGameLiveListByTagId(string sTagId, LiveListInfo listInfo) {
            try {
                if (loginProxy == null) {
                    return;
                }

                var userRecListReq = new UserRecListReq();
                userRecListReq.tId = new UserId();
                loginProxy.FillUserId(userRecListReq.tId);
                userRecListReq.vContext = new List<byte>();
                userRecListReq.iContentType = 0;
                userRecListReq.iGameId = listInfo.iGameID;
                userRecListReq.tLocation = new LocationPos();
                userRecListReq.sFilterTagId = sTagId;
                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(userRecListReq, "mobileui", "getRecListByGame");
                tafReq.TempObj = listInfo;
                tafReq.act2 += OnRequestTagLiveListFinish;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch {
            }
        }

        /// <summary>
        /// Handles a tag-filtered response. It replaces the row's cards and re-slices them, but
        /// leaves the tag strip and the init flags untouched.
        /// </summary>
        private void OnRequestTagLiveListFinish(UniPacket pack, object callbackObj) {
            try {
                if (pack == null || callbackObj == null) {
                    return;
                }

                var userRecListRsp = WupHelper.PacketToResp<UserRecListRsp>(pack);
                if (userRecListRsp == null) {
                    return;
                }

                var listInfo = callbackObj as LiveListInfo;
                if (listInfo == null) {
                    return;
                }

                var gameLiveListByRsp = GetGameLiveListByRsp(userRecListRsp, listInfo);
                listInfo.vAllLiveList = gameLiveListByRsp;
                AdjustGameLiveListShowCount(listInfo);
            }
            catch {
            }
        }

        /// <summary>
        /// Recomputes the live card size and the per-row count from the row width, then re-slices
        /// all five rows; a width of 0 or less is ignored. Each card needs at least 236 + 14 = 250.
        /// A width of 1000 gives 4 cards of 250, a cover of (250 − 14) × 9 / 16 = 132.75, truncated
        /// to 132, and a card height of 132 + 14 + 58 = 204.
        /// </summary>
        public void AdjustGameLiveListInfoOnListWidthChagne(int iListWidth) {
            if (iListWidth <= 0) {
                return;
            }

            iLiveListWidth = iListWidth;
            var horizontalMargin = kLiveItemLeftMargin * 2;
            var verticalMargin = kLiveItemTopMargin * 2;
            var minItemSpan = iLiveItemMinWidth + horizontalMargin;
            iLiveItemMaxShowCount = iLiveListWidth / minItemSpan;
            // A row narrower than one minimum card still shows one card, sized to the full width.
            if (iLiveItemMaxShowCount <= 0) {
                iLiveItemMaxShowCount = 1;
            }

            var itemWidth = iLiveListWidth / iLiveItemMaxShowCount;
            // Caps the card at 320. A width of 499 fits one card (499 / 250 = 1) of 499 pixels,
            // which is capped to 320.
            if (itemWidth > iLiveItemMaxWidth) {
                itemWidth = iLiveItemMaxWidth;
            }

            // The cover uses the card width less the horizontal margins, in a 16:9 shape; the
            // height then adds the vertical margins and 58 more pixels.
            double coverHeight = itemWidth - horizontalMargin;
            coverHeight = coverHeight * 9.0 / 16.0;
            iLiveItemWidth = itemWidth;
            iLiveItemHeight = (int)coverHeight + verticalMargin + 58;
            // Every row is re-sliced, because the number of visible cards may have changed.
            AdjustGameLiveListShowCount(objXingXiuLiveListInfo);
            AdjustGameLiveListShowCount(objYanZhiLiveListInfo);
            AdjustGameLiveListShowCount(objLOLLiveListInfo);
            AdjustGameLiveListShowCount(objChiJiLiveListInfo);
            AdjustGameLiveListShowCount(objWangZheLiveListInfo);
        }

        /// <summary>
        /// Starts the popular-game chain. It clears the merged and per-kind lists, then requests
        /// the online id; that handler requests the mobile id, and the mobile handler merges both.
        /// Because the lists are cleared first, a chain that stops part way leaves the merged list
        /// empty.
        /// </summary>
        private void RequestHotNewGameList() {
            try {
                _vAllHotNewGameList.Clear();
                _vHotMobileGameList.Clear();
                _vHotOnlieGameList.Clear();
                if (loginProxy == null) {
                    return;
                }

                var userRecListReq = new UserRecListReq();
                userRecListReq.tId = new UserId();
                loginProxy.FillUserId(userRecListReq.tId);
                userRecListReq.vContext = new List<byte>();
                userRecListReq.iContentType = 0;
                userRecListReq.iGameId = kHotNewOnlineGameId;
                userRecListReq.tLocation = new LocationPos();
                userRecListReq.sFilterTagId = "";
                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(userRecListReq, "mobileui", "getRecListByGame");
                // Uses act, whose handler takes only the packet; no TempObj is set for these
                // requests.
                tafReq.act += OnRequestHotNewOnlineGameFinish;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch {
            }
        }

        /// <summary>
        /// Stores up to 10 online games from the response, then sends the mobile request. A null
        /// packet or response stops the chain, so neither the mobile request nor the merge happens.
        /// </summary>
        private void OnRequestHotNewOnlineGameFinish(UniPacket pack) {
            try {
                if (pack == null) {
                    return;
                }

                var userRecListRsp = WupHelper.PacketToResp<UserRecListRsp>(pack);
                if (userRecListRsp == null) {
                    return;
                }

                _vHotOnlieGameList = GetHotNewGameListByRsp(userRecListRsp);
                if (loginProxy == null) {
                    return;
                }

                // The mobile request is sent only after the online list has been stored, so the
                // merge in OnRequestHotNewMobileGameFinish sees the online list from this run.
                var userRecListReq = new UserRecListReq();
                userRecListReq.tId = new UserId();
                loginProxy.FillUserId(userRecListReq.tId);
                userRecListReq.vContext = new List<byte>();
                userRecListReq.iContentType = 0;
                userRecListReq.iGameId = kHotNewMobileGameId;
                userRecListReq.tLocation = new LocationPos();
                userRecListReq.sFilterTagId = "";
                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(userRecListReq, "mobileui", "getRecListByGame");
                tafReq.act += OnRequestHotNewMobileGameFinish;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch {
            }
        }

        /// <summary>
        /// Stores up to 10 mobile games, then merges them with the online games by alternating,
        /// taking at most the first 6 of each.
        /// </summary>
        private void OnRequestHotNewMobileGameFinish(UniPacket pack) {
            try {
                if (pack == null) {
                    return;
                }

                var userRecListRsp = WupHelper.PacketToResp<UserRecListRsp>(pack);
                if (userRecListRsp == null) {
                    return;
                }

                _vHotMobileGameList = GetHotNewGameListByRsp(userRecListRsp);
                // With 3 online games and 5 mobile games the merge is O0, M0, O1, M1, O2, M2, M3,
                // M4. If one side is empty, the result is only the other side's first 6.
                for (var i = 0; i < 6; i++) {
                    if (_vHotOnlieGameList.Count > i) {
                        _vAllHotNewGameList.Add(_vHotOnlieGameList[i]);
                    }

                    if (_vHotMobileGameList.Count > i) {
                        _vAllHotNewGameList.Add(_vHotMobileGameList[i]);
                    }
                }

                AdjustNewHotGameListShowCount();
            }
            catch {
            }
        }

        /// <summary>
        /// Recomputes the popular-game card size and count from the row width. Each card needs at
        /// least 160 + 20 = 180. A width of 800 gives 800 / 180 = 4 cards of 200, a cover of 200 −
        /// 40 = 160 and a height of 160 + 20 + 50 + 20 = 250. Here the cover height is a fixed
        /// offset from the width, not a ratio.
        /// </summary>
        public void AdjustNewGameListInfoOnListWidthChagne(int iListWidth) {
            if (iListWidth <= 0) {
                return;
            }

            iNewGameListWidth = iListWidth;
            var horizontalMargin = kNewGameItemLeftMargin * 2;
            var minItemSpan = iNewGameItemMinWidth + horizontalMargin;
            iNewGameItemMaxShowCount = iNewGameListWidth / minItemSpan;
            if (iNewGameItemMaxShowCount <= 0) {
                iNewGameItemMaxShowCount = 1;
            }

            var itemWidth = iNewGameListWidth / iNewGameItemMaxShowCount;
            if (itemWidth > iNewGameItemMaxWidth) {
                itemWidth = iNewGameItemMaxWidth;
            }

            var coverHeight = itemWidth - 40;
            iNewGameItemWidth = itemWidth;
            iNewGameItemHeight = coverHeight + 20 + 50 + (kNewGameItemTopMargin * 2);
            AdjustNewHotGameListShowCount();
        }

        /// <summary>
        /// Takes the first showCount entries of the merged popular-game list and swaps them in on
        /// the UI thread. The guard tests the card width, which starts at 160 rather than 0, so
        /// before the view reports a width the slice is built with the initial show count of 1.
        /// </summary>
        private void AdjustNewHotGameListShowCount() {
            try {
                if (iNewGameItemWidth <= 0) {
                    return;
                }

                // An empty merged list clears the visible collection in place instead of replacing
                // it.
                if (_vAllHotNewGameList.Count <= 0) {
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                        try {
                            vHotNewGameShowList.Clear();
                        }
                        catch {
                        }
                    });
                    return;
                }

                var showCount = iNewGameItemMaxShowCount;
                if (showCount <= 0) {
                    showCount = 1;
                }

                // Never more than the list holds: 12 merged games with room for 4 shows 4, and 3
                // games with room for 4 shows 3.
                if (showCount > _vAllHotNewGameList.Count) {
                    showCount = _vAllHotNewGameList.Count;
                }

                // A new collection is built here and assigned in one step, so the view gets one
                // property change instead of one change per item.
                var tempList = new ObservableCollection<GameFixInfo>();
                for (var i = 0; i < showCount; i++) {
                    tempList.Add(_vAllHotNewGameList[i]);
                }

                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                    try {
                        vHotNewGameShowList = tempList;
                    }
                    catch {
                    }
                });
            }
            catch {
            }
        }

        /// <summary>
        /// Takes as many cards from the start of a live row's full list as fit the width and swaps
        /// them in on the UI thread. Live rows have no paging, so the slice always starts at index
        /// 0.
        /// </summary>
        private void AdjustGameLiveListShowCount(LiveListInfo listInfo) {
            try {
                // Nothing is shown before the view reports a live width, even if data has arrived.
                // The width-change method re-slices every row once it does.
                if (iLiveListWidth <= 0) {
                    return;
                }

                // An empty result clears the visible cards in place.
                if (listInfo.vAllLiveList.Count <= 0) {
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                        try {
                            listInfo.vLiveGameList.Clear();
                        }
                        catch {
                        }
                    });
                    return;
                }

                var showCount = iLiveItemMaxShowCount;
                if (showCount <= 0) {
                    showCount = 1;
                }

                if (showCount > listInfo.vAllLiveList.Count) {
                    showCount = listInfo.vAllLiveList.Count;
                }

                var tempList = new ObservableCollection<LiveGameInfo>();
                for (var i = 0; i < showCount; i++) {
                    tempList.Add(listInfo.vAllLiveList[i]);
                }

                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                    try {
                        listInfo.vLiveGameList = tempList;
                    }
                    catch {
                    }
                });
            }
            catch {
            }
        }

        /// <summary>
        /// Recomputes the category card size and count from the row width, then re-slices both
        /// category rows. Each card needs at least 132 + 14 = 146. A width of 900 gives 900 / 146 =
        /// 6 cards of 150 (under the 160 cap), a cover of (150 − 14) × 3 / 2 = 204 and a height of
        /// 204 + 14 + 36 = 254.
        /// </summary>
        public void AdjustClassListInfoOnListWidthChagne(int iListWidth) {
            if (iListWidth <= 0) {
                return;
            }

            iClassListWidth = iListWidth;
            var horizontalMargin = kClassItemLeftMargin * 2;
            var verticalMargin = kClassItemTopMargin * 2;
            var minItemSpan = iClassItemMinWidth + horizontalMargin;
            iClassItemMaxShowCount = iClassListWidth / minItemSpan;
            if (iClassItemMaxShowCount <= 0) {
                iClassItemMaxShowCount = 1;
            }

            var itemWidth = iClassListWidth / iClassItemMaxShowCount;
            if (itemWidth > iClassItemMaxWidth) {
                itemWidth = iClassItemMaxWidth;
            }

            double coverHeight = itemWidth - horizontalMargin;
            coverHeight = coverHeight * 3.0 / 2.0;
            iClassItemWidth = itemWidth;
            iClassItemHeight = (int)coverHeight + verticalMargin + 36;
            AdjustClassListShowCount(objGameClassListInfo);
            AdjustClassListShowCount(objEntertainmentClassListInfo);
        }

        /// <summary>
        /// Builds the visible slice of a category row from iStartIndex and updates the paging
        /// buttons. The slice length is the number of cards that fit, limited to the list size, and
        /// the start is pulled back when the slice would run past the end.
        /// </summary>
        private void AdjustClassListShowCount(GameClassListInfo classInfo) {
            try {
                if (iClassListWidth <= 0) {
                    return;
                }

                if (classInfo.vAllClassList.Count <= 0) {
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                        try {
                            classInfo.vGameClassList.Clear();
                        }
                        catch {
                        }
                    });
                    return;
                }

                var showCount = iClassItemMaxShowCount;
                if (showCount <= 0) {
                    showCount = 1;
                }

                if (showCount > classInfo.vAllClassList.Count) {
                    showCount = classInfo.vAllClassList.Count;
                }

                // Keeps the last page full: with 10 categories and 4 visible, a start of 8 becomes
                // 6. A row that widens to fit more cards is pulled back the same way.
                if (classInfo.iStartIndex + showCount > classInfo.vAllClassList.Count) {
                    classInfo.iStartIndex = classInfo.vAllClassList.Count - showCount;
                }

                var tempList = new ObservableCollection<GameFixInfo>();
                for (var i = 0; i < showCount; i++) {
                    tempList.Add(classInfo.vAllClassList[i + classInfo.iStartIndex]);
                }

                // The slice is swapped in through the dispatcher, while the button flags below are
                // set directly on the calling thread.
                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                    try {
                        classInfo.vGameClassList = tempList;
                    }
                    catch {
                    }
                });
                // Left shows whenever the slice does not start at 0. Right shows while at least
                // one category lies after the slice: with 10 categories and 4 visible, start 4
                // gives 8 ≤ 9 so right shows, and start 6 gives 10 ≤ 9, false, so it hides.
                classInfo.bLeftBtnVisible = classInfo.iStartIndex > 0;
                classInfo.bRightBtnVisible = classInfo.iStartIndex + showCount <= classInfo.vAllClassList.Count - 1;
            }
            catch {
            }
        }

        /// <summary>
        /// Builds a row's tag strip from the response's filter tags in two passes: first it groups
        /// tags by parent id, then it turns the top-level tags into strip entries. The first entry
        /// is checked and the new strip is swapped in on the UI thread. A null response or tag list
        /// leaves the current strip as it was.
        /// </summary>
        private void HandleTagListByRsp(UserRecListRsp rsp, LiveListInfo listInfo) {
            var newFirstTagList = new ObservableCollection<LiveTagItem>();
            try {
                if (rsp == null || rsp.vChildFilterTags == null) {
                    return;
                }

                // Tags with a null or empty parent id are skipped here. Each other tag is added to
                // the list for its parent, and that list is created when the parent's first child
                // is seen.
                foreach (var filterTag in rsp.vChildFilterTags) {
                    if (filterTag.sParentTagId == null || filterTag.sParentTagId.Length == 0) {
                        continue;
                    }

                    if (listInfo.dicTagIdChildTadListMap.ContainsKey(filterTag.sParentTagId)) {
                        listInfo.dicTagIdChildTadListMap[filterTag.sParentTagId].Add(filterTag);
                        continue;
                    }

                    var childTags = new List<FilterTag>();
                    childTags.Add(filterTag);
                    listInfo.dicTagIdChildTadListMap.Add(filterTag.sParentTagId, childTags);
                }

                // Keeps response order and stops at kFirstTagMaxCount entries; with the limit of
                // 8, the ninth top-level tag and any later ones are dropped.
                foreach (var tag in rsp.vChildFilterTags) {
                    if (newFirstTagList.Count >= kFirstTagMaxCount) {
                        break;
                    }

                    // A top-level tag has an empty-string parent id. A tag with a null parent id
                    // is neither grouped above nor shown here.
                    if (tag.sParentTagId != null && tag.sParentTagId.Length == 0) {
                        var item = new LiveTagItem();
                        item.TagId = tag.sId;
                        item.sTagName = tag.sName;
                        item.sTagShowName = tag.sName;
                        item.eParentListType = listInfo.eListType;
                        // Looks up this tag's own id in the parent map built in the first pass.
                        item.bHasChildTag = listInfo.dicTagIdChildTadListMap.ContainsKey(tag.sId);
                        newFirstTagList.Add(item);
                    }
                }

                if (newFirstTagList.Count > 0) {
                    newFirstTagList[0].bIsChecked = true;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                    try {
                        listInfo.vFirstTagList = newFirstTagList;
                    }
                    catch {
                    }
                });
            }
            catch {
            }
        }

        /// <summary>
        /// Turns the top-level filter tags of a popular-game response into game records, at most
        /// 10. Each tag name is searched in GameCategoryManager, and a tag counts only when exactly
        /// one game matches and that game's full record can be found by id. A null response or tag
        /// list gives an empty list, and an exception keeps whatever was collected before it.
        /// </summary>
        private List<GameFixInfo> GetHotNewGameListByRsp(UserRecListRsp rsp) {
            var hotGames = new List<GameFixInfo>();
            try {
                if (rsp == null || rsp.vChildFilterTags == null) {
                    return hotGames;
                }

                foreach (var tag in rsp.vChildFilterTags) {
                    if (hotGames.Count >= 10) {
                        break;
                    }

                    // The excluded name is the same literal that goClassCmd uses as its default
                    // category.
                    if (tag.sParentTagId != null && tag.sParentTagId.Length == 0 && tag.sName != "全部") {
                        var matchedGames = GameCategoryManager.Instance.SearchGameByKeyword(tag.sName);
                        // Names with no match and names with several matches are both skipped.
                        if (matchedGames.Count == 1) {
                            var gameInfoByGameId = GameCategoryManager.Instance.GetGameInfoByGameId(matchedGames[0].iGameId);
                            if (gameInfoByGameId != null) {
                                hotGames.Add(gameInfoByGameId);
                            }
                        }
                    }
                }
            }
            catch {
            }

            return hotGames;
        }

        /// <summary>
        /// Turns response items into at most 10 live cards for the given row. Each card gets the
        /// row's list type, cover, title, avatar and nickname; the ids come from the query part of
        /// the item's action string and the audience text from a corner mark. An exception stops
        /// the loop and returns the cards built so far.
        /// </summary>
        private List<LiveGameInfo> GetGameLiveListByRsp(UserRecListRsp rsp, LiveListInfo listInfo) {
            var liveGames = new List<LiveGameInfo>();
            try {
                if (rsp != null && rsp.vItems != null) {
                    foreach (var userRecItem in rsp.vItems) {
                        if (liveGames.Count >= 10) {
                            break;
                        }

                        if (userRecItem != null || userRecItem.iContentType == 1) {
                            var liveGameInfo = new LiveGameInfo();
                            liveGameInfo.eListType = listInfo.eListType;
                            liveGameInfo.sVideoCaptureUrl = userRecItem.sCoverUrl;
                            // An empty cover URL is replaced with an image packaged in the
                            // assembly's resources.
                            if (liveGameInfo.sVideoCaptureUrl == "") {
                                liveGameInfo.sVideoCaptureUrl = "pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/default_video_icon.png";
                            }

                            liveGameInfo.sLiveDesc = userRecItem.sTitle;
                            liveGameInfo.sAvatarUrl = userRecItem.sAvatar;
                            liveGameInfo.sNick = userRecItem.sNickName;
                            var actionParams = _analysisActionString(userRecItem.sAction);
                            // An item whose action string yields no parameters is dropped, so a
                            // response can produce fewer cards than it has items.
                            if (actionParams == null || actionParams.Count == 0) {
                                continue;
                            }

                            // Each id is optional. A missing key leaves it 0, and
                            // GetLongVauleByString also turns unparsable text into 0.
                            if (actionParams.ContainsKey("channelid")) {
                                liveGameInfo.lChannelId = GetLongVauleByString(actionParams["channelid"]);
                            }

                            if (actionParams.ContainsKey("subid")) {
                                liveGameInfo.lSubChannelId = GetLongVauleByString(actionParams["subid"]);
                            }

                            if (actionParams.ContainsKey("liveuid")) {
                                liveGameInfo.lPresenterId = GetLongVauleByString(actionParams["liveuid"]);
                            }

                            // Only a corner mark at position 4 is used; if several share that
                            // position, the last one wins.
                            if (userRecItem.vCornerMarks != null) {
                                foreach (var cornerMark in userRecItem.vCornerMarks) {
                                    if (cornerMark.iPos == 4) {
                                        liveGameInfo.sAudienceCount = cornerMark.sText;
                                    }
                                }
                            }

                            liveGames.Add(liveGameInfo);
                        }
                    }
                }
            }
            catch {
            }

            return liveGames;
        }

        /// <summary>
        /// Parses the query part of an action string into key/value pairs. For
        /// x?channelid=12&amp;subid=34 it splits on '?' into two parts, splits the second part on
        /// '&amp;', and keeps each piece that splits on '=' into exactly two parts, giving
        /// channelid → 12 and subid → 34. Text with no '?', or with more than one '?', gives an
        /// empty map.
        /// </summary>
        private Dictionary<string, string> _analysisActionString(string sAction) {
            var actionParams = new Dictionary<string, string>();
            try {
                if (sAction == null || sAction.Length == 0) {
                    return actionParams;
                }

                if (!sAction.Contains("?")) {
                    return actionParams;
                }

                var c = '?';
                var actionParts = sAction.Split(c);
                if (actionParts == null || actionParts.Length != 2) {
                    return actionParams;
                }

                c = '&';
                var queryPairs = actionParts[1].Split(c);
                if (queryPairs == null || queryPairs.Length == 0) {
                    return actionParams;
                }

                c = '=';
                // A piece such as a=b=c splits into three parts and is skipped. A repeated key
                // makes Add throw; the catch below absorbs it, so the map keeps the pairs read
                // before the repeat.
                foreach (var item in queryPairs) {
                    if (item.Contains("=")) {
                        var keyValue = item.Split(c);
                        if (keyValue != null && keyValue.Length == 2) {
                            actionParams.Add(keyValue[0], keyValue[1]);
                        }
                    }
                }
            }
            catch (Exception) {
            }

            return actionParams;
        }

        /// <summary>
        /// Parses a decimal long. Null, empty, non-numeric or out-of-range text returns 0, because
        /// long.Parse throws and the exception is swallowed.
        /// </summary>
        private long GetLongVauleByString(string sLongValue) {
            try {
                return long.Parse(sLongValue);
            }
            catch {
            }

            return 0L;
        }
    }
}
