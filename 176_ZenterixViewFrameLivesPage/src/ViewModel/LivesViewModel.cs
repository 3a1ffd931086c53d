/*
 * Drives a live-listing page for one game category and keeps its banners, tag tree, live cards and
 * a rotating ad bound to the view. A GoLives or Refresh message on the CommImpl bus clears all
 * state on the UI thread, starts the ad download on the thread pool and sends a first-page
 * "getRecListByGame" request through NetImpl. That reply fills every collection and selects the
 * first tag, then sends a follow-up request: a page filtered by that tag, or a further unfiltered
 * page, and the reply appends to the cards. Each reply returns an opaque vContext byte list that
 * is sent back to fetch the next page. ListGeneration, raised by Cleanup, lets paging replies that
 * belong to an earlier list be dropped. Fixed dictionaries turn game ids and tag names into
 * analytics event keys.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zenterix.ViewFrame.LivesPage.Model;
using System.IO;
using System.Threading;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.Login;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdVideo;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using System.Diagnostics;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using Wup;
using Zenterix.MessageBus.CmdPage;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net;
using Zenterix.MessageBus.CmdLog;
using System.Text;

namespace Zenterix.ViewFrame.LivesPage.ViewModel
{
    /// <summary>
    /// View model behind the lives page; every public method and message handler swallows its own
    /// exceptions, so a failure leaves the current state as it is instead of reaching the caller.
    /// </summary>
    public class LivesViewModel : ViewModelBase
    {
        /// <summary>
        /// Game id of the list on screen; GoLives sets it, and Refresh, every paging request and
        /// the report-key lookups read it.
        /// </summary>
        public int iGameId { get; set; }
        /// <summary>
        /// Set from outside this class; Refresh messages are ignored while it is false, and the ad
        /// timer stops itself on its next tick when it is false.
        /// </summary>
        public bool bLoaded { get; set; }

        /// <summary>
        /// Taken once when the object is built; every request method returns without sending
        /// anything when it is null.
        /// </summary>
        private LoginProxy loginProxy = NetImpl.Impl.loginProxy;

        /// <summary>
        /// Optional link to the view; only used to start its banner timer after a first reply that
        /// has content.
        /// </summary>
        public LivesPage livePage;

        /// <summary>
        /// Header text shown before any GoLives message; GoLives replaces it with cmd.GameName.
        /// </summary>
        private string _sClassName = "全部直播";

        public string sClassName
        {
            get
            {
                return this._sClassName;
            }
            set
            {
                Set<string>("sClassName", ref this._sClassName, value);
            }
        }

        /// <summary>
        /// Page state set here: 0 by Cleanup, 1 when the first reply has neither banners nor lives,
        /// 2 when it has content, and 3 when the first reply packet cannot be decoded.
        /// </summary>
        private int _viewIndicator;

        /// <summary>
        /// Game id to page name, used to build the "Show/Audience/{0}" event sent once a first
        /// reply shows content.
        /// </summary>
        public Dictionary<int, string> vReportShowPageString = new Dictionary<int, string>();

        /// <summary>
        /// Game id to class report key, filled in InitReportData with the same ids as the other
        /// report maps.
        /// </summary>
        public Dictionary<int, string> vReportClassString = new Dictionary<int, string>();

        /// <summary>
        /// Per game id, maps a tag's show name to the report path that GameLiveCommand uses when a
        /// card is clicked under that tag.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> vGameIdReportTagStringListMap = new Dictionary<int, Dictionary<string, string>>();

        public int ViewIndicator
        {
            get
            {
                return this._viewIndicator;
            }
            set
            {
                Set<int>("ViewIndicator", ref this._viewIndicator, value);
            }
        }

        /// <summary>
        /// Live cards on screen; a first reply or a tag switch assigns a new collection, paging
        /// replies add to or clear the current one, and Cleanup empties it.
        /// </summary>
        private ObservableCollection<GameInfoInClassItem> _vGameLives = new ObservableCollection<GameInfoInClassItem>();

        public ObservableCollection<GameInfoInClassItem> vGameLives
        {
            get
            {
                return this._vGameLives;
            }
            set
            {
                Set<ObservableCollection<GameInfoInClassItem>>("vGameLives", ref this._vGameLives, value);
            }
        }

        /// <summary>
        /// Index of the banner shown in the middle slot; RefreshBanner derives the left and right
        /// slots from it by wrapping around, and Cleanup sets it back to 0.
        /// </summary>
        private int _curIndex;

        public int CurIndex
        {
            get
            {
                return this._curIndex;
            }
            set
            {
                Set<int>("CurIndex", ref this._curIndex, value);
            }
        }

        /// <summary>
        /// Wrapped banners from the last first-page reply, in server order, each carrying its
        /// position in iIndex.
        /// </summary>
        private ObservableCollection<GameBannerItem> _vBanners = new ObservableCollection<GameBannerItem>();

        public ObservableCollection<GameBannerItem> vBanners
        {
            get
            {
                return this._vBanners;
            }
            set
            {
                Set<ObservableCollection<GameBannerItem>>("vBanners", ref this._vBanners, value);
            }
        }

        /// <summary>
        /// Last first-page or filtered reply; ChangeSelectedTag reads its tag list, and
        /// IncreaseLiveAsync sends nothing unless its vItems is non-null. Cleanup swaps in a fresh
        /// empty response.
        /// </summary>
        private UserRecListRsp GameListRsp = new UserRecListRsp();

        /// <summary>
        /// Tag the view shows as selected; kept apart from CurTagId, which is the filter actually
        /// sent with list requests.
        /// </summary>
        private string _selTagId = "";

        /// <summary>
        /// Show name of the selected tag, used only as the key into the per-game report map; it
        /// raises no change notification.
        /// </summary>
        private string _selTagName = "";

        public string SelTagId
        {
            get
            {
                return this._selTagId;
            }
            set
            {
                Set<string>("SelTagId", ref this._selTagId, value);
            }
        }

        /// <summary>
        /// First-level tags, meaning those with an empty parent id; the first of them is
        /// auto-selected after a first reply.
        /// </summary>
        private ObservableCollection<LiveTagItem> _vFirstTags = new ObservableCollection<LiveTagItem>();

        public ObservableCollection<LiveTagItem> vFirstTags
        {
            get
            {
                return this._vFirstTags;
            }
            set
            {
                Set<ObservableCollection<LiveTagItem>>("vFirstTags", ref this._vFirstTags, value);
            }
        }

        /// <summary>
        /// Children of the last selected type-2 tag, each holding its own children in
        /// vChildTagInfos.
        /// </summary>
        private ObservableCollection<LiveTagItem> _vSecondTags = new ObservableCollection<LiveTagItem>();

        public ObservableCollection<LiveTagItem> vSecondTags
        {
            get
            {
                return this._vSecondTags;
            }
            set
            {
                Set<ObservableCollection<LiveTagItem>>("vSecondTags", ref this._vSecondTags, value);
            }
        }

        /// <summary>
        /// Filter tag sent with paging requests; ReqMGetLiveListByTagIdAsync ignores a tag equal to
        /// it, and Cleanup empties it so any tag can be chosen again.
        /// </summary>
        private string CurTagId = "";

        /// <summary>
        /// Paging cursor from the server. An empty list asks for the first page; each reply's
        /// vContext replaces it, and the next request sends it back.
        /// </summary>
        private List<byte> ReqContext = new List<byte>();

        /// <summary>
        /// List version, raised by Cleanup. Paging callbacks record it when they send and drop the
        /// reply if it has changed: a request sent at 3 whose reply arrives after a Refresh has
        /// moved it to 4 is ignored.
        /// </summary>
        private int ListGeneration;

        /// <summary>
        /// Set by the view; called before Cleanup on GoLives and Refresh so the list scrolls back
        /// to its start.
        /// </summary>
        public Action ScrollToHomeAction { get; internal set; }

        /// <summary>
        /// 直播页，广告
        /// </summary>
        private List<AdInfoModel> vLiveAdInfos;

        /// <summary>
        /// Position of CurAdModel inside vLiveAdInfos; ShowNextAdInfo advances it, and Cleanup and
        /// a new ad load set it to 0.
        /// </summary>
        private int CurAdIndex;

        private AdInfoModel _curAdModel = new AdInfoModel();

        public AdInfoModel CurAdModel
        {
            get
            {
                return this._curAdModel;
            }
            set
            {
                Set<AdInfoModel>("CurAdModel", ref this._curAdModel, value);
            }
        }

        /// <summary>
        /// Card size values bound by the view, with defaults of 256 by 208 and an image height of
        /// 135; this class only holds them and never changes them.
        /// </summary>
        private int _iGameShowControlWidth = 256;

        public int iGameShowControlWidth
        {
            get
            {
                return this._iGameShowControlWidth;
            }
            set
            {
                Set<int>("iGameShowControlWidth", ref this._iGameShowControlWidth, value);
            }
        }

        private int _iGameShowControlHeight = 208;

        public int iGameShowControlHeight
        {
            get
            {
                return this._iGameShowControlHeight;
            }
            set
            {
                Set<int>("iGameShowControlHeight", ref this._iGameShowControlHeight, value);
            }
        }

        private int _iGameShowControlImageHeight = 135;

        public int iGameShowControlImageHeight
        {
            get
            {
                return this._iGameShowControlImageHeight;
            }
            set
            {
                Set<int>("iGameShowControlImageHeight", ref this._iGameShowControlImageHeight, value);
            }
        }

        /// <summary>
        /// Inner margin of a live card, uniform 7 on each side by default.
        /// </summary>
        private Thickness _GameShowControlInnerMargin = new Thickness(7);

        public Thickness GameShowControlInnerMargin
        {
            get
            {
                return this._GameShowControlInnerMargin;
            }
            set
            {
                Set<Thickness>("GameShowControlInnerMargin", ref this._GameShowControlInnerMargin, value);
            }
        }

        /// <summary>
        /// When true, cards built afterwards drop their right-top icon if they carry three or more
        /// labels (see RightTopNormalIconShowCheck); cards already built are not revisited.
        /// </summary>
        private bool _bInLowResolution;

        public bool bInLowResolution
        {
            get
            {
                return this._bInLowResolution;
            }
            set
            {
                Set<bool>("bInLowResolution", ref this._bInLowResolution, value);
            }
        }

        /// <summary>
        /// Rotates the ad every 6 seconds; it is restarted after ads load and stopped by Cleanup,
        /// or by a tick when there is no next ad or the page is not loaded.
        /// </summary>
        private DispatcherTimer AutoNextTimer;

        /// <summary>
        /// The three banner slots are fixed instances; RefreshBanner overwrites their Item and
        /// byteData rather than replacing the objects.
        /// </summary>
        private BannerImageInfo _MidBanner = new BannerImageInfo();

        public BannerImageInfo MidBanner
        {
            get
            {
                return this._MidBanner;
            }
            set
            {
                Set<BannerImageInfo>("MidBanner", ref this._MidBanner, value);
            }
        }

        private BannerImageInfo _LeftBanner = new BannerImageInfo();

        public BannerImageInfo LeftBanner
        {
            get
            {
                return this._LeftBanner;
            }
            set
            {
                Set<BannerImageInfo>("LeftBanner", ref this._LeftBanner, value);
            }
        }

        private BannerImageInfo _RightBanner = new BannerImageInfo();

        public BannerImageInfo RightBanner
        {
            get
            {
                return this._RightBanner;
            }
            set
            {
                Set<BannerImageInfo>("RightBanner", ref this._RightBanner, value);
            }
        }

        /// <summary>
        /// Message handlers are registered before the timer exists, and any exception during setup
        /// is swallowed, so construction always returns.
        /// </summary>
        public LivesViewModel()
        {
            try
            {
                InitializeAction();

                // DispatcherTimer ticks on the dispatcher of the thread that creates it, so the ad
                // rotation runs on the UI thread when the view model is built there.
                AutoNextTimer = new DispatcherTimer();
                AutoNextTimer.Interval = TimeSpan.FromSeconds(6);
                AutoNextTimer.Tick += AutoNextTimer_Tick;

                // Dictionary.Add throws on a duplicate key, so the report maps are filled only
                // once, here.
                InitReportData();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Subscribes to the two bus messages that (re)load the page; both handlers split their
        /// work between the UI thread and the calling thread.
        /// </summary>
        private void InitializeAction()
        {
            try
            {
                // Switches the page to another game: GoLives carries the new game id and header
                // name.
                CommImpl.Impl.Register(typeof(MessageBus.CmdPage.ViewType.GoLives), (obj) =>
                {
                    try
                    {
                        MessageBus.CmdPage.ViewType.GoLives cmd = obj as MessageBus.CmdPage.ViewType.GoLives;

                        if (cmd == null)
                        {
                            return;
                        }
                        // CheckBeginInvokeOnUI runs the block at once on the UI thread and queues
                        // it otherwise; ReqGamePageRecList below is called outside this block, on
                        // the thread that delivered the message.
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI((Action)(() =>
                        {
                            try
                            {
                                ScrollToHomeAction?.Invoke();

                                // Cleanup comes before iGameId changes, so the old game's lists,
                                // tag state, cursor and ads are gone and in-flight paging replies
                                // are invalidated by the raised ListGeneration.
                                Cleanup();

                                iGameId = cmd.iGameId;
                                sClassName = cmd.GameName;
                                // The ad download itself runs on the thread pool; only its result
                                // comes back through the dispatcher.
                                ReqLivePageAdInfo(cmd.iGameId);
                            }
                            catch (Exception)
                            {

                            }
                        }));

                        // First page for the new game, with an empty cursor and no tag filter.
                        ReqGamePageRecList(cmd.iGameId);
                    }
                    catch (Exception)
                    {

                    }
                });

                // Reloads the current game with the same steps as GoLives but keeps iGameId and
                // the header; it does nothing until the page has been marked loaded.
                CommImpl.Impl.Register(typeof(Refresh), (obj) =>
                {
                    try
                    {
                        if (!bLoaded)
                        {
                            return;
                        }

                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI((Action)(() =>
                        {
                            ScrollToHomeAction?.Invoke();

                            Cleanup();
                            ReqLivePageAdInfo(iGameId);
                        }));

                        ReqGamePageRecList(iGameId);
                    }
                    catch (Exception)
                    {

                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends the first-page request for a game: an empty cursor, no filter tag, content type 0
        /// and an empty location. OnGetRecListByGameAction receives the reply.
        /// </summary>
        public void ReqGamePageRecList(int GameId)
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }

                UserRecListReq recReq = new UserRecListReq();

                recReq.tId = new UserId();
                // FillUserId writes the logged-in user's identity into the freshly created UserId.
                loginProxy.FillUserId(recReq.tId);
                recReq.vContext = new List<byte>();
                recReq.iContentType = 0;
                recReq.iGameId = GameId;
                recReq.tLocation = new LocationPos();
                recReq.sFilterTagId = "";

                TafReq tafReq = new TafReq();
                // Every list request here packs the same servant and function pair, "mobileui" and
                // "getRecListByGame"; they differ only in cursor, filter tag and game id.
                tafReq.Pack = WupHelper.MakeupPacket<UserRecListReq>(recReq, "mobileui", "getRecListByGame");
                tafReq.act += OnGetRecListByGameAction;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the first-page reply: decoding and building the new collections happen on the
        /// callback thread, and the UI thread only assigns them and decides the follow-up request.
        /// </summary>
        private void OnGetRecListByGameAction(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }

                UserRecListRsp rsp = WupHelper.PacketToResp<UserRecListRsp>(pack);

                if (rsp == null)
                {
                    // Decode failure shows state 3; unlike the other assignments this one is made
                    // directly on the callback thread.
                    ViewIndicator = 3;
                    return;
                }

                // Each builder returns a new collection, so the view never sees a half-filled
                // list.
                var vTagTemp = HandleGamePageTags(rsp);
                var vBannerTemp = HandleGamePageBanner(rsp);
                var vLiveTemp = HandleGamePageLiveList(rsp);

                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI((Action)(() =>
                {
                    try
                    {
                        // Assigning new collections raises change notifications for the whole
                        // lists; RefreshBanner has to come after vBanners is set because it
                        // indexes that collection.
                        this.vGameLives = vLiveTemp;
                        this.vBanners = vBannerTemp;
                        RefreshBanner();
                        this.vFirstTags = vTagTemp;

                        // Keeping the reply lets ChangeSelectedTag walk its tag tree later, and
                        // its cursor lets the next request continue after this page.
                        this.GameListRsp = rsp;
                        this.ReqContext = GameListRsp.vContext;

                        // The first first-level tag becomes both the shown selection and the
                        // filter for the follow-up request; with no tags, CurTagId stays empty.
                        if (this.vFirstTags.Count != 0)
                        {
                            this.SelTagId = this.vFirstTags[0].TagId;
                            this.CurTagId = this.vFirstTags[0].TagId;

                            this._selTagName = this.vFirstTags[0].TagShowName;
                        }

                        // Only a reply with neither banners nor lives counts as empty; banners
                        // alone are enough for state 2.
                        if (vBanners.Count == 0 && vGameLives.Count == 0)
                        {
                            ViewIndicator = 1;
                        }
                        else
                        {
                            ViewIndicator = 2;
                            // With a selected tag this sends a filtered request using the cursor
                            // just stored; with an empty tag it asks IncreaseLiveAsync for the
                            // next unfiltered page.
                            SpecificReqListHandle(this.CurTagId);

                            if (livePage != null)
                            {
                                livePage.StartLiveBannerTimer();
                            }
                        }

                        // Page-show event only when content is shown and the game id has a page
                        // name; for game 2793 the key is
                        // "Show/Audience/StandaloneHotgame/BattleGroundsPage".
                        if (2 == this.ViewIndicator && this.vReportShowPageString.ContainsKey(this.iGameId))
                        {
                            string str = string.Format("Show/Audience/{0}", this.vReportShowPageString[this.iGameId]);
                            CommImpl.Impl.PostMessage(new ReportEvent
                            {
                                sEventKey = str
                            });
                        }
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the three carousel slots around CurIndex, wrapping at both ends. With 5 banners
        /// and CurIndex 0, left is (0-1+5)%5 = 4 and right is 1. With a single banner all three
        /// slots show banner 0. CurIndex is expected to be below vBanners.Count.
        /// </summary>
        public void RefreshBanner()
        {
            if (vBanners.Count == 0)
            {
                return;
            }
            int MidIndex = CurIndex;
            int LeftIndex = (CurIndex - 1 + vBanners.Count) % vBanners.Count;
            int RightIndex = (CurIndex + 1) % vBanners.Count;
            ChangeBannerPic(MidIndex, MidBanner);
            ChangeBannerPic(LeftIndex, LeftBanner);
            ChangeBannerPic(RightIndex, RightBanner);
        }

        /// <summary>
        /// Points a slot at the banner at pos and starts its image download. Bytes are cleared
        /// first so the old picture disappears while the new one loads.
        /// </summary>
        private void ChangeBannerPic(int pos, BannerImageInfo banner)
        {
            try
            {
                banner.byteData = null;
                banner.Item = vBanners[pos].Item0;
                ImageDownloadHelper.Instance().DownLoadImage(banner.Item.sImage, banner.Item.sImage,
                    (bSuccess, DownoadImageInfo, CallBackUrl) =>
                    {
                        if (!bSuccess)
                        {
                            return;
                        }
                        // A late download for an image the slot no longer shows is discarded: the
                        // callback's URL and the decoded image's URL must both match the slot's
                        // current item.
                        if (banner.Item.sImage != CallBackUrl)
                        {
                            return;
                        }
                        var imageInfo = DownoadImageInfo as ImageInfo;
                        if (imageInfo == null)
                        {
                            return;
                        }
                        if (banner.Item.sImage == imageInfo.url)
                        {
                            banner.byteData = imageInfo.dataBytes;
                        }
                    });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follow-up after a first reply: with no tag it pages the unfiltered list; otherwise it
        /// asks for the list filtered by CurTagId, continuing from the stored cursor.
        /// </summary>
        private void SpecificReqListHandle(string CurTagId)
        {
            try
            {
                if (CurTagId == null || CurTagId.Length == 0)
                {
                    IncreaseLiveAsync();
                }
                else
                {
                    if (loginProxy == null)
                    {
                        return;
                    }

                    UserRecListReq recReq = new UserRecListReq();
                    recReq.tId = new UserId();
                    loginProxy.FillUserId(recReq.tId);
                    recReq.vContext = ReqContext;
                    recReq.iContentType = 0;
                    recReq.iGameId = iGameId;
                    recReq.tLocation = new LocationPos();
                    recReq.sFilterTagId = CurTagId;

                    TafReq tafReq = new TafReq();
                    tafReq.Pack = WupHelper.MakeupPacket<UserRecListReq>(recReq, "mobileui", "getRecListByGame");
                    // Records the list version at send time; the reply is routed to the UI thread
                    // and compared there, where Cleanup also raises the version, so the check and
                    // the increment never race.
                    int reqGeneration = ListGeneration;
                    tafReq.act += (p) => GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI((Action)(() =>
                    {
                        if (reqGeneration == ListGeneration)
                        {
                            OnSpecificGetRecListAction(p);
                        }
                    }));
                    NetImpl.Impl.NetRequest(tafReq);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Merges a filtered reply, already on the UI thread through the wrapper in
        /// SpecificReqListHandle, so the inner CheckBeginInvokeOnUI runs immediately.
        /// </summary>
        private void OnSpecificGetRecListAction(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                UserRecListRsp rsp = WupHelper.PacketToResp<UserRecListRsp>(pack);

                if (rsp == null)
                {
                    return;
                }

                var vLiveTemp = HandleGamePageLiveList(rsp);

                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI((Action)(() =>
                {
                    // iReset 1 from the server means the new items replace the list instead of
                    // extending it.
                    if (rsp.iReset == 1)
                    {
                        vGameLives.Clear();
                    }

                    foreach (var item in vLiveTemp)
                    {
                        vGameLives.Add(item);
                    }

                    // This reply becomes the stored one, so its tag list is what ChangeSelectedTag
                    // reads from now on.
                    this.GameListRsp = rsp;
                    this.ReqContext = GameListRsp.vContext;
                    // When anything is listed, one more page is requested at once;
                    // OnIncreaseLiveAction does not chain further, so this prefetches exactly one
                    // page.
                    if (vGameLives.Count > 0)
                    {
                        IncreaseLiveAsync();
                    }
                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wraps each server banner and records its position; a null reply or banner list yields an
        /// empty collection.
        /// </summary>
        private ObservableCollection<GameBannerItem> HandleGamePageBanner(UserRecListRsp rsp)
        {
            ObservableCollection<GameBannerItem> ObMessage = new ObservableCollection<GameBannerItem>();
            try
            {
                if (rsp == null || rsp.vBanners == null)
                {
                    return ObMessage;
                }

                for (int i = 0; i < rsp.vBanners.Count; i++)
                {
                    GameBannerItem item = new GameBannerItem();
                    item.Item0 = rsp.vBanners[i];
                    item.iIndex = i;
                    ObMessage.Add(item);
                }
            }
            catch (Exception)
            {
            }
            return ObMessage;
        }

        /// <summary>
        /// Builds the first-level tags: only tags whose parent id is an empty string (a null parent
        /// id is skipped). A tag that is parent to any other tag gets TagType 2, so
        /// ChangeSelectedTag expands it; the rest get 1.
        /// </summary>
        private ObservableCollection<LiveTagItem> HandleGamePageTags(UserRecListRsp rsp)
        {
            ObservableCollection<LiveTagItem> ObMessage = new ObservableCollection<LiveTagItem>();
            try
            {
                if (rsp == null || rsp.vChildFilterTags == null)
                {
                    return ObMessage;
                }

                foreach (var item in rsp.vChildFilterTags)
                {
                    if (item.sParentTagId != null && item.sParentTagId.Length == 0)
                    {
                        LiveTagItem tag = new LiveTagItem();
                        tag.TagId = item.sId;
                        tag.TagName = item.sName;
                        tag.TagShowName = item.sName;
                        if (HasChildrenTag(rsp.vChildFilterTags, item.sId))
                        {
                            tag.TagType = 2;
                        }
                        else
                        {
                            tag.TagType = 1;
                        }

                        ObMessage.Add(tag);
                    }
                }
            }
            catch (Exception)
            {
            }
            return ObMessage;
        }

        /// <summary>
        /// Turns reply items into live cards, keeping only content type 1 and skipping items whose
        /// action string gives no query parameters. Returns an empty collection for a null reply or
        /// item list, and null if building throws.
        /// </summary>
        private ObservableCollection<GameInfoInClassItem> HandleGamePageLiveList(UserRecListRsp rsp)
        {
            try
            {
                ObservableCollection<GameInfoInClassItem> ObMessage = new ObservableCollection<GameInfoInClassItem>();
                if (rsp != null && rsp.vItems != null)
                {
                    foreach (var item in rsp.vItems)
                    {
                        if (item == null || item.iContentType != 1)
                        {
                            continue;
                        }

                        GameInfoInClassItem gameitem = new GameInfoInClassItem();
                        gameitem.sVideoCaptureUrl = item.sCoverUrl;
                        // An empty cover URL falls back to the packaged default image; a null one
                        // is left as it is.
                        if (gameitem.sVideoCaptureUrl == "")
                        {
                            gameitem.sVideoCaptureUrl = "pack://application:,,,/Zenterix.ViewFrame.LivesPage;Component/Resources/default_video_icon.png";
                        }

                        gameitem.sLiveDesc = item.sTitle;
                        //UI界面显示的描述换行符统一替换为空格，不然太高显示不友好
                        string str = item.sTitle.Replace("\r\n", " ");
                        gameitem.sLiveDesc = str.Replace("\n", " ");

                        gameitem.sAvatarUrl = item.sAvatar;
                        gameitem.sNick = item.sNickName;

                        //每次重置清空
                        gameitem.sRightTopNormal = "";
                        gameitem.sBlueLight = "";
                        gameitem.sLeftTopNormal = "";
                        gameitem.TVMark = new CornerMark();
                        gameitem.TVMark.sText = "";
                        gameitem.TVMark.sIcon = "";

                        // The action string is read as a query:
                        // "x?channelid=12&subid=34&liveuid=56" gives channel 12, subchannel 34 and
                        // uid 56. A value that does not parse as long leaves that field at its
                        // default.
                        var LivesInfo = _analysisActionString(item.sAction);
                        if (LivesInfo == null || LivesInfo.Count == 0)
                        {
                            continue;
                        }
                        if (LivesInfo.ContainsKey("channelid"))
                        {
                            try
                            {
                                gameitem.lChannelId = (long.Parse(LivesInfo["channelid"].ToString()));
                            }
                            catch
                            {
                            }
                        }
                        if (LivesInfo.ContainsKey("subid"))
                        {
                            try
                            {
                                gameitem.lSubchannel = (long.Parse(LivesInfo["subid"].ToString()));
                            }
                            catch
                            {
                            }
                        }
                        if (LivesInfo.ContainsKey("liveuid"))
                        {
                            try
                            {
                                gameitem.lUid = (long.Parse(LivesInfo["liveuid"].ToString()));
                            }
                            catch
                            {
                            }
                        }

                        // Each mark's iPos picks its slot: 4 is the audience count, 2 the
                        // right-top labels and 1 the left-top labels; other positions are ignored,
                        // and a later mark for the same slot overwrites an earlier one.
                        if (item.vCornerMarks != null)
                        {
                            foreach (var tag in item.vCornerMarks)
                            {
                                if (tag.iPos == 4)
                                {
                                    gameitem.sAudienceCount = tag.sText;//人数信息
                                }
                                else if (tag.iPos == 2)
                                {
                                    if (tag.sText != null)
                                    {
                                        if (tag.sText.Contains("蓝光"))
                                        {
                                            gameitem.sBlueLight = tag.sText;
                                        }
                                        else if (tag.sText.Contains("存活"))
                                        {
                                            // The text is split at the first occurrence of the
                                            // marker: for "23存活" the label is "存活" and the number
                                            // part is "23", everything before the marker.
                                            gameitem.sRightTopSurvival = tag.sText.Substring(tag.sText.IndexOf("存活"));
                                            gameitem.sRightTopSurvivalNum = tag.sText.Substring(0, tag.sText.Length - gameitem.sRightTopSurvival.Length);
                                        }
                                        else if (tag.sText.Contains("击杀"))
                                        {
                                            gameitem.sRightTopSurvival = tag.sText.Substring(tag.sText.IndexOf("击杀"));
                                            gameitem.sRightTopSurvivalNum = tag.sText.Substring(0, tag.sText.Length - gameitem.sRightTopSurvival.Length);
                                        }
                                        else
                                        {
                                            gameitem.sRightTopNormal = tag.sText;
                                            gameitem.sRightTopNormalIcon = tag.sIcon;
                                        }
                                    }
                                }
                                else if (tag.iPos == 1)
                                {
                                    if (!string.IsNullOrEmpty(tag.sText))
                                    {
                                        // 上电视标签
                                        // 海上寻宝活动标签
                                        if (tag.sText.IndexOf("上电视") != -1 || tag.sText.IndexOf("海上寻宝") != -1)
                                        {
                                            if (tag.sIcon.IndexOf("<ua>") != -1)
                                            {
                                                gameitem.TVMark.sIcon = tag.sIcon.Replace("<ua>".ToString(), "13"); //PC端资源没有，用移动端资源替代
                                            }
                                            else
                                            {
                                                gameitem.TVMark.sIcon = tag.sIcon;
                                            }

                                            gameitem.TVMark.sText = tag.sText;
                                        }
                                        else
                                        {
                                            gameitem.sLeftTopNormal = tag.sText;
                                        }
                                    }

                                    // 左上文字图标
                                    if (tag.iType == 1 && gameitem.TVMark.sText == "")
                                    {
                                        gameitem.sLeftTopTextIconText = tag.sText;
                                        gameitem.sLeftTopTextIconBgUrl = tag.iBackImage;
                                        gameitem.sLeftTopTextIconTextColor = tag.sTextColor;
                                    }
                                }
                            }
                            // 上电视标签优先级最高
                            if (gameitem.TVMark.sText != "")
                            {
                                gameitem.sLeftTopNormal = "";
                                gameitem.sLeftTopTextIconText = "";
                            }
                            // 文字图标标签优先于普通标签
                            else if (gameitem.sLeftTopTextIconText != "")
                            {
                                gameitem.sLeftTopNormal = "";
                            }
                        }

                        // Runs after the label priority rules so it counts the labels the card
                        // will actually show.
                        RightTopNormalIconShowCheck(gameitem);

                        ObMessage.Add(gameitem);
                    }
                }
                return ObMessage;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// On low-resolution layouts, counts which of five labels are non-empty and removes the
        /// right-top icon once three or more would crowd the card. Example: a blue-light label, a
        /// normal right-top label and a left-top label make 3, so the icon is removed. It does
        /// nothing at normal resolution.
        /// </summary>
        private void RightTopNormalIconShowCheck(GameInfoInClassItem GameItem)
        {
            if (!bInLowResolution)
            {
                return;
            }
            int iAllTagCount = 0;
            if (GameItem.sLeftTopNormal != "")
            {
                iAllTagCount++;
            }
            if (GameItem.TVMark.sText != "")
            {
                iAllTagCount++;
            }
            if (GameItem.sBlueLight != "")
            {
                iAllTagCount++;
            }
            if (GameItem.sRightTopSurvival != "")
            {
                iAllTagCount++;
            }
            if (GameItem.sRightTopNormal != "")
            {
                iAllTagCount++;
            }
            if (iAllTagCount >= 3)
            {
                GameItem.sRightTopNormalIcon = "";
            }
        }

        /// <summary>
        /// Switches the list to another tag from its first page: the cursor is reset to empty and
        /// CurTagId is updated before sending. Asking again for the tag already in use sends
        /// nothing.
        /// </summary>
        public void ReqMGetLiveListByTagIdAsync(string TagId)
        {
            try
            {
                if (loginProxy == null || CurTagId == TagId)
                {
                    return;
                }
                this.CurTagId = TagId;
                UserRecListReq recReq = new UserRecListReq();
                recReq.tId = new UserId();
                loginProxy.FillUserId(recReq.tId);
                recReq.vContext = new List<byte>();
                recReq.iContentType = 0;
                recReq.iGameId = iGameId;
                recReq.tLocation = new LocationPos();
                recReq.sFilterTagId = TagId;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<UserRecListReq>(recReq, "mobileui", "getRecListByGame");
                tafReq.act += OnUserRecListAction;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Handles a tag switch: the list is replaced wholesale and the cursor kept for paging.
        /// GameListRsp is left unchanged, so the tag tree still comes from the first reply.
        /// </summary>
        private void OnUserRecListAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }
                UserRecListRsp rsp = WupHelper.PacketToResp<UserRecListRsp>(packet);

                if (rsp == null)
                {
                    return;
                }

                var vLiveTemp = HandleGamePageLiveList(rsp);

                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI((Action)(() =>
                {
                    ReqContext = rsp.vContext;
                    this.vGameLives = vLiveTemp;
                    // As after a filtered reply, a non-empty list triggers one prefetched page.
                    if (vGameLives.Count > 0)
                    {
                        IncreaseLiveAsync();
                    }
                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Requests the next page for the current game and filter tag, continuing from the stored
        /// cursor. It sends nothing unless a reply with a vItems list is stored and vGameLives
        /// exists.
        /// </summary>
        public void IncreaseLiveAsync()
        {
            try
            {
                if (loginProxy == null || vGameLives == null || GameListRsp == null || GameListRsp.vItems == null)
                {
                    return;
                }

                UserRecListReq recReq = new UserRecListReq();
                recReq.tId = new UserId();
                loginProxy.FillUserId(recReq.tId);
                recReq.vContext = ReqContext;
                recReq.iContentType = 0;
                recReq.iGameId = iGameId;
                recReq.tLocation = new LocationPos();
                recReq.sFilterTagId = CurTagId;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<UserRecListReq>(recReq, "mobileui", "getRecListByGame");
                // Same version capture as in SpecificReqListHandle; only OnIncreaseLiveAction sees
                // replies that survive the check.
                int reqGeneration = ListGeneration;
                tafReq.act += (p) => GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI((Action)(() =>
                {
                    // A reply for a list that has been cleared since the request was sent is dropped.
                    if (reqGeneration == ListGeneration)
                    {
                        OnIncreaseLiveAction(p);
                    }
                }));
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends one page; it runs on the UI thread through the wrapper in IncreaseLiveAsync. The
        /// cursor is updated before the items are built, and GameListRsp stays as it was.
        /// </summary>
        private void OnIncreaseLiveAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }
                UserRecListRsp rsp = WupHelper.PacketToResp<UserRecListRsp>(packet);

                if (rsp == null)
                {
                    return;
                }
                ReqContext = rsp.vContext;

                var AddedItems = HandleGamePageLiveList(rsp);

                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI((Action)(() =>
                {
                    // When the server sets iReset to 1, the existing cards are cleared before this
                    // page is added.
                    if (rsp.iReset == 1)
                    {
                        vGameLives.Clear();
                    }

                    foreach (var item in AddedItems)
                    {
                        vGameLives.Add(item);
                    }
                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Selects a tag and, for a type-2 tag, rebuilds the second-level tags from the stored
        /// reply, each with its own children. For example, selecting tag A shows every tag whose
        /// parent is A, and each of those carries the tags whose parent is it. Other tag types
        /// change only the selection and leave vSecondTags as it was. No list request is sent here;
        /// that is ReqMGetLiveListByTagIdAsync.
        /// </summary>
        public void ChangeSelectedTag(string TagId, int TagType, string TagShowName)
        {
            try
            {
                // Nothing changes, not even the selection, when there is no stored tag list or the
                // id is empty.
                if (GameListRsp == null || TagId == null || TagId.Length == 0 ||
                    GameListRsp.vChildFilterTags == null || GameListRsp.vChildFilterTags.Count == 0)
                {
                    return;
                }

                SelTagId = TagId;
                _selTagName = TagShowName;

                if (TagType != 2)
                {
                    return;
                }

                ObservableCollection<LiveTagItem> ObMessage = new ObservableCollection<LiveTagItem>();

                foreach (var item in GameListRsp.vChildFilterTags)
                {
                    if (item.sParentTagId == TagId)
                    {
                        LiveTagItem tag = new LiveTagItem();
                        tag.TagId = item.sId;
                        tag.TagName = item.sName;
                        tag.TagShowName = item.sName;

                        ObMessage.Add(tag);
                    }
                }

                // Second pass over the freshly built list, scanning the full tag list once per
                // child, so two levels below the selected tag are filled.
                foreach (var item in ObMessage)
                {
                    ObservableCollection<LiveTagItem> ObTemp = new ObservableCollection<LiveTagItem>();
                    foreach (var ci in GameListRsp.vChildFilterTags)
                    {
                        if (ci.sParentTagId == item.TagId)
                        {
                            LiveTagItem tag = new LiveTagItem();
                            tag.TagId = ci.sId;
                            tag.TagName = ci.sName;
                            tag.TagShowName = ci.sName;
                            ObTemp.Add(tag);
                        }
                    }
                    item.vChildTagInfos = ObTemp;
                }

                vSecondTags = ObMessage;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True when any tag names PTagId as its parent; an empty list or an empty or null id gives
        /// false.
        /// </summary>
        private bool HasChildrenTag(List<FilterTag> Tags, string PTagId)
        {
            try
            {
                if (Tags == null || Tags.Count == 0 || PTagId == null || PTagId.Length == 0)
                {
                    return false;
                }
                foreach (var item in Tags)
                {
                    if (item.sParentTagId == PTagId)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Parses the query part of an action string into a key/value map. It needs exactly one
        /// '?', and keeps only pairs with exactly one '=': "a?x=1&amp;y&amp;z=2=3" gives {x: 1}.
        /// Keys are case-sensitive. A repeated key makes Dictionary.Add throw, which is caught, so
        /// the pairs added before it are returned.
        /// </summary>
        private Dictionary<string, string> _analysisActionString(string sAction)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                if (sAction == null || sAction.Length == 0)
                {
                    return dic;
                }

                if (!sAction.Contains("?"))
                {
                    return dic;
                }
                string[] whtArr = sAction.Split(new char[] { '?' });
                if (whtArr == null || whtArr.Length != 2)
                {
                    return dic;
                }

                string[] kstrArr = whtArr[1].Split(new char[] { '&' });
                if (kstrArr == null || kstrArr.Length == 0)
                {
                    return dic;
                }

                foreach (var item in kstrArr)
                {
                    if (item.Contains("="))
                    {
                        string[] itemStr = item.Split(new char[] { '=' });
                        if (itemStr != null && itemStr.Length == 2)
                        {
                            dic.Add(itemStr[0], itemStr[1]);
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            return dic;
        }

        /// <summary>
        /// Loads the ads for a game on the thread pool. It logs the request and reply through
        /// TafLog messages, expects JSON with "status" equal to 200 and a "data" array of objects
        /// with id, title and link, and appends them to vLiveAdInfos. If any ads exist, the first
        /// one is shown and the timer restarted on the UI thread.
        /// </summary>
        private void ReqLivePageAdInfo(int gameId)
        {
            try
            {
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    try
                    {
                        string url = string.Format("https://www.zenterix.com/cache.php?m=News&do=getPCGZGameNews&gid={0}", gameId);
                        TafLog LOGREQ = new TafLog(url, false);
                        CommImpl.Impl.PostMessage(LOGREQ);
                        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                        // HttpWebRequest.Timeout is in milliseconds: the request is given 3
                        // seconds, after which GetResponse throws and the inner catch logs the
                        // message.
                        request.Timeout = 3000;
                        string replyData;
                        using (WebResponse response = request.GetResponse())
                        using (StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                        {
                            replyData = reader.ReadToEnd();
                        }
                        if (string.IsNullOrEmpty(replyData))
                        {
                            TafLog LOGNULL = new TafLog("result is null or emprt", true);
                            CommImpl.Impl.PostMessage(LOGNULL);
                            return;
                        }
                        TafLog LOG = new TafLog(replyData, false);
                        CommImpl.Impl.PostMessage(LOG);
                        JObject objWorkFlow = JsonConvert.DeserializeObject(replyData) as JObject;
                        // ToString on the JSON token yields "200" whether the status arrives as
                        // the number or the string, so both pass this check.
                        string retCode = objWorkFlow.GetValue("status").ToString();
                        if (retCode != "200")
                        {
                            TafLog LOGRCODE = new TafLog(string.Format("retCode={0}", retCode), true);
                            CommImpl.Impl.PostMessage(LOGRCODE);
                            return;
                        }
                        // The list is created once and then only appended to; Cleanup clears it
                        // before each reload so ads from the previous game are not kept.
                        if (vLiveAdInfos == null)
                        {
                            vLiveAdInfos = new List<AdInfoModel>();
                        }
                        foreach (var child in objWorkFlow["data"])
                        {
                            var iInfo = new AdInfoModel
                            {
                                AdId = child["id"].ToString(),
                                title = child["title"].ToString(),
                                url = child["link"].ToString()
                            };
                            vLiveAdInfos.Add(iInfo);
                        }

                        // Stop then Start resets the timer, so the first ad stays a full 6 seconds
                        // before rotating.
                        if (vLiveAdInfos.Count != 0)
                        {
                            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI((() =>
                            {
                                try
                                {
                                    CurAdIndex = 0;

                                    CurAdModel = vLiveAdInfos[0];

                                    if (AutoNextTimer != null)
                                    {
                                        if (AutoNextTimer.IsEnabled)
                                        {
                                            AutoNextTimer.Stop();
                                        }
                                        AutoNextTimer.Start();
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }));
                        }

                        TafLog LOGCNT = new TafLog(string.Format("AdCount={0}", vLiveAdInfos.Count), false);
                        CommImpl.Impl.PostMessage(LOGCNT);
                    }
                    catch (Exception e)
                    {
                        TafLog LOG = new TafLog(e.Message, false);
                        CommImpl.Impl.PostMessage(LOG);
                    }
                });
            }
            catch (Exception e)
            {
                TafLog LOG = new TafLog(e.Message, true);
                CommImpl.Impl.PostMessage(LOG);
            }
        }

        /// <summary>
        /// Advances the ad on each tick. ShowNextAdInfo runs before bLoaded is checked, so an
        /// unloaded page still moves one ad forward before the timer stops. The timer also stops
        /// when there is at most one ad.
        /// </summary>
        private void AutoNextTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!ShowNextAdInfo() || !bLoaded)
                {
                    AutoNextTimer.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves to the next ad, wrapping to the start: with 3 ads the index goes 0, 1, 2, 0. It
        /// returns false and leaves the ad unchanged when there are fewer than two.
        /// </summary>
        private bool ShowNextAdInfo()
        {
            try
            {
                if (vLiveAdInfos == null || vLiveAdInfos.Count <= 1)
                {
                    return false;
                }
                if (CurAdIndex >= vLiveAdInfos.Count - 1)
                {
                    CurAdIndex = 0;
                }
                else
                {
                    CurAdIndex++;
                }

                CurAdModel = vLiveAdInfos[CurAdIndex];

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Created on first use. The parameter is expected to be a GameInfoInClassItem; after
        /// starting playback it sends a click event when both the game id and the selected tag name
        /// have a report path. For game 2336 with the tag mapped to
        /// "MobileGame/StrikeOfKings/Beauty" the key is
        /// "Audience/MobileGame/StrikeOfKings/Beauty/LiveList".
        /// </summary>
        private RelayCommand<object> _gameLiveCommand = null;

        /// <summary>
        /// Gets the command that plays the selected live.
        /// </summary>
        public RelayCommand<object> GameLiveCommand
        {
            get
            {
                return _gameLiveCommand ?? (_gameLiveCommand
                    = new RelayCommand<object>(
                                (obj) =>
                                {
                                    try
                                    {
                                        GameInfoInClassItem item = obj as GameInfoInClassItem;
                                        PlayLiveVideo(item);
                                        if (vGameIdReportTagStringListMap.ContainsKey(iGameId))
                                        {
                                            var _vTagReportString = vGameIdReportTagStringListMap[iGameId];
                                            if (_vTagReportString.ContainsKey(_selTagName))
                                            {
                                                var ReportKeyString = string.Format("Audience/{0}/LiveList", _vTagReportString[_selTagName]);
                                                CommImpl.Impl.PostMessage(new ClickEvent
                                                {
                                                    sEventKey = ReportKeyString
                                                });
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            ));
            }
        }

        /// <summary>
        /// Posts GoWatch first and PlayVideo second, so the watch view is requested before
        /// playback; the card's channel, subchannel and uid become lTid, lSid and lPid. A null card
        /// posts nothing.
        /// </summary>
        public void PlayLiveVideo(GameInfoInClassItem liveInfo)
        {
            try
            {
                if (liveInfo == null)
                {
                    return;
                }
                CommImpl.Impl.PostMessage(new GoWatch());
                PlayVideo play = new PlayVideo();
                play.lTid = liveInfo.lChannelId;
                play.lSid = liveInfo.lSubchannel;
                play.lPid = liveInfo.lUid;
                CommImpl.Impl.PostMessage(play);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Created on first use. It opens the current ad link only when it is an absolute http or
        /// https URI, then reports "Audience/CategoryLink/{AdId}". If starting the process throws,
        /// the error is logged and no click event is sent.
        /// </summary>
        private RelayCommand _adCmd;

        /// <summary>
        /// Gets the command that opens the current ad link.
        /// </summary>
        public RelayCommand AdCmd
        {
            get
            {
                return _adCmd ?? (_adCmd
                    = new RelayCommand(
                                    () =>
                                    {
                                        try
                                        {
                                            if (CurAdModel == null || string.IsNullOrEmpty(CurAdModel.url))
                                            {
                                                return;
                                            }
                                            Uri adUri;
                                            if (!Uri.TryCreate(CurAdModel.url, UriKind.Absolute, out adUri) ||
                                                (adUri.Scheme != Uri.UriSchemeHttp && adUri.Scheme != Uri.UriSchemeHttps))
                                            {
                                                return;
                                            }
                                            Process.Start(new ProcessStartInfo(adUri.AbsoluteUri));

                                            ClickEvent cmd = new ClickEvent();
                                            cmd.sEventKey = string.Format("Audience/CategoryLink/{0}", CurAdModel.AdId);
                                            CommImpl.Impl.PostMessage(cmd);
                                        }
                                        catch (Exception e)
                                        {
                                            TafLog LOG = new TafLog(e.Message, true);
                                            CommImpl.Impl.PostMessage(LOG);
                                        }
                                    }
                                ));
            }
        }

        /// <summary>
        /// Resets the page to its empty state: selection and filter tag, indicator, banner index,
        /// stored reply, all four collections, cursor and ads, and stops the ad timer. iGameId,
        /// sClassName and bLoaded are kept.
        /// </summary>
        public override void Cleanup()
        {
            try
            {
                SelTagId = "";
                CurTagId = "";
                ViewIndicator = 0;
                CurIndex = 0;
                // A fresh reply object rather than null, so code reading GameListRsp gets an
                // object instead of a null reference.
                this.GameListRsp = new UserRecListRsp();
                vGameLives?.Clear();
                vBanners?.Clear();
                vFirstTags?.Clear();
                vSecondTags?.Clear();
                ReqContext = new List<byte>();
                // Raising the version makes every paging reply already in flight be dropped when
                // it arrives.
                ListGeneration++;
                CurAdIndex = 0;
                vLiveAdInfos?.Clear();
                CurAdModel = new AdInfoModel();
                if (AutoNextTimer != null && AutoNextTimer.IsEnabled)
                {
                    AutoNextTimer.Stop();
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Fills the report maps for the fixed game ids 0, 1, 2793, 1663 and 2336. Tag keys must
        /// match a tag's TagShowName exactly as the server sends it; a tag or game id not listed
        /// here sends no report event.
        /// </summary>
        private void InitReportData()
        {
            try
            {
                vReportShowPageString.Add(0, "AllLivePage");
                vReportShowPageString.Add(1, "OnlineGame/LOLPage");
                vReportShowPageString.Add(2793, "StandaloneHotgame/BattleGroundsPage");
                vReportShowPageString.Add(1663, "Entertainment/CelebrityPage");
                vReportShowPageString.Add(2336, "MobileGame/StrikeOfKingsPage");

                vReportClassString.Add(0, "AllLive");
                vReportClassString.Add(1, "OnlineGame/LOL");
                vReportClassString.Add(2793, "StandaloneHotgame/BattleGrounds");
                vReportClassString.Add(1663, "Entertainment/Celebrity");
                vReportClassString.Add(2336, "MobileGame/StrikeOfKings");

                Dictionary<string, string> _vTagReportString_0 = new Dictionary<string, string>();
                _vTagReportString_0.Add("全部", "AllLive/All");
                _vTagReportString_0.Add("大神推荐", "AllLive/ExpertRecommend");
                _vTagReportString_0.Add("视频美女", "AllLive/VideoBeauty");
                _vTagReportString_0.Add("蓝光", "AllLive/Blu-ray");
                _vTagReportString_0.Add("极清蓝光", "AllLive/Blu-ray-HD");
                vGameIdReportTagStringListMap.Add(0, _vTagReportString_0);

                Dictionary<string, string> _vTagReportString_1 = new Dictionary<string, string>();
                _vTagReportString_1.Add("全部", "OnlineGame/LOL/All");
                _vTagReportString_1.Add("正在Carry", "OnlineGame/LOL/Carry");
                _vTagReportString_1.Add("女神", "OnlineGame/LOL/Beauty");
                _vTagReportString_1.Add("高端局", "OnlineGame/LOL/Expert");
                _vTagReportString_1.Add("英雄", "OnlineGame/LOL/Hero");
                vGameIdReportTagStringListMap.Add(1, _vTagReportString_1);

                Dictionary<string, string> _vTagReportString_2793 = new Dictionary<string, string>();
                _vTagReportString_2793.Add("全部", "StandaloneHotgame/BattleGrounds/All");
                _vTagReportString_2793.Add("FPP模式", "StandaloneHotgame/BattleGrounds/FPP");
                _vTagReportString_2793.Add("美女主播", "StandaloneHotgame/BattleGrounds/Beauty");
                _vTagReportString_2793.Add("水友赛", "StandaloneHotgame/BattleGrounds/LowLevel");
                _vTagReportString_2793.Add("决赛圈", "StandaloneHotgame/BattleGrounds/Final");
                _vTagReportString_2793.Add("职业战队", "StandaloneHotgame/BattleGrounds/ProfessionalTeam");
                _vTagReportString_2793.Add("技术大神", "StandaloneHotgame/BattleGrounds/Expert");
                _vTagReportString_2793.Add("新起之秀", "StandaloneHotgame/BattleGrounds/Rookie");
                vGameIdReportTagStringListMap.Add(2793, _vTagReportString_2793);

                Dictionary<string, string> _vTagReportString_1663 = new Dictionary<string, string>();
                _vTagReportString_1663.Add("全部", "Entertainment/Celebrity/All");
                _vTagReportString_1663.Add("好声音", "Entertainment/Celebrity/NiceVoice");
                _vTagReportString_1663.Add("脱口秀", "Entertainment/Celebrity/TalkShow");
                _vTagReportString_1663.Add("舞蹈", "Entertainment/Celebrity/Dance");
                _vTagReportString_1663.Add("新秀", "Entertainment/Celebrity/Novice");
                vGameIdReportTagStringListMap.Add(1663, _vTagReportString_1663);

                Dictionary<string, string> _vTagReportString_2336 = new Dictionary<string, string>();
                _vTagReportString_2336.Add("全部", "MobileGame/StrikeOfKings/All");
                _vTagReportString_2336.Add("巅峰赛", "MobileGame/StrikeOfKings/TopCompetition");
                _vTagReportString_2336.Add("国服", "MobileGame/StrikeOfKings/DomesticServer");
                _vTagReportString_2336.Add("英雄专场", "MobileGame/StrikeOfKings/Hero");
                _vTagReportString_2336.Add("美女", "MobileGame/StrikeOfKings/Beauty");
                _vTagReportString_2336.Add("质量局", "MobileGame/StrikeOfKings/HighQuality");
                _vTagReportString_2336.Add("边境突围", "MobileGame/StrikeOfKings/BorderBreakout");
                vGameIdReportTagStringListMap.Add(2336, _vTagReportString_2336);
            }
            catch
            {
            }
        }
    }
}
