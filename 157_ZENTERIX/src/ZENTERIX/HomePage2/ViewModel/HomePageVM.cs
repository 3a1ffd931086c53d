/*
 * Runs the home page's recommended live list and the big card that plays one stream on top of it.
 * A refresh comes from SetBusData or from bus messages and goes through CheckRefreshLiveList to
 * ReqLiveList. OnReqLiveListFinish turns each record into a CardInfoItem with GenerateCardItem. On
 * the UI thread the first item becomes BigCardInfo and the rest go into vCacheList. That list is
 * copied into the bound vCardList, and the big card's room is checked through a chain of requests
 * that can end in PlayMedia on processMgr. Each network callback compares a shared counter
 * (lCurReqId, lCurBigCardPid or sCurReqKey) and drops stale replies. Shown card ids are reported
 * in batches, and are also saved to a JSON file on exit so the next list request can send them.
 */
namespace Zenterix.HomePage2.ViewModel
{
using ZENTERIX;
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Log;
using BelvaTra.Tools;
using BelvaTra.Plugin;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Login;
using BelvaTra.Report;
using System.Windows.Threading;
using System.Text.Json;
using Zenterix.HomePage2.Model;
using Wup;
using Wup.Jce;
using System.Windows.Media.Imaging;
using Zenterix.HomePage2.View;
using System.Text.Json.Serialization;
using VelreNex.SolvoVo;
using Zenterix.HomePage2.PlayerModel;
using VelreNex.WelriVo;
using VelreNex.TeldaTix;
using BelvaTra.Plugin.Interface;
using VelreNex.NORRORIA.SecPack;
using QuaneRex;
using TafRsp = BelvaTra.Net.TafRsp;
using TafReq = BelvaTra.Net.TafReq;

/// <summary>
/// Instance hands out one lazily created object. Its fields are shared by the bus handler, timers
/// and network callbacks, so most work that touches bound properties or the view is pushed to the
/// UI thread through Helper.InvokeOnUIAsync.
/// </summary>
public class HomePageVM : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; with only a factory uses its default thread-safe mode, so concurrent first
        /// reads of Instance still run the constructor once.
        /// </summary>
        private static readonly Lazy<HomePageVM> lazyVM = new Lazy<HomePageVM>(() => { return new HomePageVM(); });

        public static HomePageVM Instance
        {
            get { return lazyVM.Value; }
        }

        /// <summary>
        /// kStartUpNotAutoPlay is set when a start-history launch disables auto play, and is
        /// cleared once HandleLivingStream actually starts a stream. kStreamError is set by
        /// OnPlayerBufferResult when the same presenter fails to buffer twice in a row.
        /// </summary>
        public enum BigCardLiveStateType
        {
            kNormal = 0,
            kStartUpNotAutoPlay = 1,
            kStreamError = 2,
        }

        /// <summary>
        /// The big-card request chain assigns these values. A 905 reply gives kSecretRoom, the
        /// CParty3 source type gives kJiaoYouRoom, a positive view-limit type gives kPayRoom, a
        /// playable room gives kNormalRoom, and anything else gives kNoLivingStream.
        /// </summary>
        public enum LiveRoomType
        {
            kNone = 0,
            kSecretRoom = 1,
            kJiaoYouRoom = 2,
            kNormalRoom = 3,
            kPayRoom = 4,
            kNoLivingStream = 5,
        }

        #region callback action

        /// <summary>
        /// bPageVisible gates the refreshes triggered by RefreshPage and login-change messages.
        /// iOneRowCount is the number of cards per row. While it is zero or less,
        /// AdjustListItemShow returns early and the report timer keeps waiting.
        /// </summary>
        public bool bPageVisible = false;
        public int iOneRowCount = 0;
        /// <summary>
        /// Raised from the vPlayerArea setter with the video window's actual width and height, but
        /// only when that window has been measured.
        /// </summary>
        public Action<double, double> OnSizeChanged = null;
        /// <summary>
        /// Receives the sResId of each SecDownloadRsp seen on the bus.
        /// </summary>
        public Action<string> downloadCallback = null;
        /// <summary>
        /// The view the model drives. Several methods return early when it is null, but
        /// LastTimeReqUid, AdjustPageHeight and ReportCardShowEvent read its members directly.
        /// </summary>
        public EntryLayout pageEntry = null;
        #endregion

        #region property

        #region card grid property

        /// <summary>
        /// Its receive handler and registration are set up on the first SetBusData call, not in the
        /// constructor.
        /// </summary>
        private MsgBusImpl _msgBus = new MsgBusImpl();

        private Thickness _cardMargin = new Thickness(8, 10, 8, 10);
        public Thickness CardMargin
        {
            get
            {
                return _cardMargin;
            }
            set
            {
                Set(()=>CardMargin, ref _cardMargin, value);
            }
        }

        private double _cardWidth = 249;
        public double CardWidth
        {
            get
            {
                return _cardWidth;
            }
            set
            {
                Set(() => CardWidth, ref _cardWidth, value);
            }
        }
        /// <summary>
        /// CardHeight doubles as the row height in every row calculation below: exposure counts,
        /// visible-row reporting and the height of the second card grid.
        /// </summary>
        private double _cardHeight = 209;
        public double CardHeight
        {
            get
            {
                return _cardHeight;
            }
            set
            {
                Set(()=>CardHeight, ref _cardHeight, value);
            }
        }
        #endregion
        /// <summary>
        /// vCacheList holds the cards from the latest response, without the big card. vCardList
        /// holds the UI items the view binds to; they are reused and overwritten field by field
        /// rather than replaced, so existing bindings keep working.
        /// </summary>
        private List<CardInfoItem> vCacheList = new List<CardInfoItem>();
        private ObservableCollection<CardInfoItem> _vCardList = new ObservableCollection<CardInfoItem>();
        public ObservableCollection<CardInfoItem> vCardList
        {
            get
            {
                return _vCardList;
            }
            set
            {
                Set(()=>vCardList, ref _vCardList, value);
            }
        }

        private bool _bBlurImageShow = false;
        /// <summary>
        /// Presenter id of the big card whose living info was requested last. Every big-card
        /// callback compares its own pid against this field and drops the reply if the card has
        /// since changed.
        /// </summary>
        private long lCurBigCardPid = 0;
        public int iBigCardRoomId = 0;
        private long lBigCardTid = 0;
        private long lBigCardSid = 0;
        private string sBigCardNick = "";
        /// <summary>
        /// The stream picked by HandleLivingStream. ReplayVideo reuses it to fetch a new CDN token
        /// without repeating the room checks.
        /// </summary>
        private VideoStreamItem curStreamItem;
        LiveRoomType _eBigCardRoomType = LiveRoomType.kNone;
        private HomePageVM.BigCardLiveStateType _eBigCardState = HomePageVM.BigCardLiveStateType.kNormal;
        private bool _bHoverBigCard = false;
        private CardInfoItem _BigCardInfo = new CardInfoItem();
        public CardInfoItem BigCardInfo
        {
            get
            {
                return _BigCardInfo;
            }
            set
            {
                Set(()=>BigCardInfo, ref _BigCardInfo, value);
            }
        }
        private Point _vPlayerArea = new Point(0, 0);
        public Point vPlayerArea
        {
            get
            {
                return _vPlayerArea;
            }
            // A negative coordinate hides the blur image; OnPlayerBufferResult uses (-1,-1) after
            // a successful buffer. Any other value, such as the (0,0) set on failures and
            // unplayable rooms, shows the blur and reports the window size, but only if the video
            // window exists and has a non-zero size. Otherwise the blur flag keeps its previous
            // value.
            set
            {
                Set(()=>vPlayerArea, ref _vPlayerArea, value);
                if (vPlayerArea.X < 0 || vPlayerArea.Y < 0)
                {
                    bBlurImageShow = false;
                }
                else
                {
                    if (videoWnd != null && videoWnd.ActualHeight != 0 && videoWnd.ActualWidth != 0)
                    {
                        bBlurImageShow = true;
                        OnSizeChanged?.Invoke(videoWnd.ActualWidth, videoWnd.ActualHeight);
                    }
                }
            }
        }
        /// <summary>
        /// One of the four conditions in CanPlayVideo, set from outside this class.
        /// </summary>
        public bool bCanShowByScrollOffset = true;

        private Rect _tVideoBackRect = new Rect(0, 0, 0, 0);
        public Rect tVideoBackRect
        {
            get
            {
                return _tVideoBackRect;
            }
            set
            {
                Set(()=>tVideoBackRect, ref _tVideoBackRect, value);
            }
        }
        private Rect _tVideoAllRect = new Rect(0, 0, 0, 0);
        public Rect tVideoAllRect
        {
            get
            {
                return _tVideoAllRect;
            }
            set
            {
                Set(()=>tVideoAllRect , ref _tVideoAllRect, value);
            }
        }

        private int _iVideoTitleMaxWidth= 400;
        public int iVideoTitleMaxWidth
        {
            get
            {
                return _iVideoTitleMaxWidth;
            }
            set
            {
                Set(() => iVideoTitleMaxWidth , ref _iVideoTitleMaxWidth, value);
            }
        }

        public bool bBlurImageShow
        {
            get
            {
                return _bBlurImageShow;
            }
            set
            {
                Set(() => bBlurImageShow, ref _bBlurImageShow, value);
            }
        }
        public LiveRoomType eBigCardRoomType
        {
            get
            {
                return _eBigCardRoomType;
            }
            set
            {
                Set(() => eBigCardRoomType, ref _eBigCardRoomType, value);
            }
        }
        public BigCardLiveStateType eBigCardState
        {
            get
            {
                return _eBigCardState;
            }
            set
            {
                Set(() => eBigCardState, ref _eBigCardState, value);
            }
        }
        public bool bHoverBigCard
        {
            get
            {
                return _bHoverBigCard;
            }
            set
            {
                Set(() => bHoverBigCard, ref _bHoverBigCard, value);
            }
        }
        /// <summary>
        /// Reset to true on each SetBusData call. It is read again when a login change triggers a
        /// refresh.
        /// </summary>
        public bool bStartAutoPlay { get; set; } = true;
        private bool _isInit = false;
        /// <summary>
        /// Starts at -1 so the first CheckRefreshLiveList never matches the current uid and always
        /// requests the list.
        /// </summary>
        private long lReqUid = -1;
        private DateTime dtlastReqList = new DateTime();
        /// <summary>
        /// Identifies the latest refresh attempt. DelayCheckGuid callbacks carry the key they were
        /// started with and stop once it changes.
        /// </summary>
        private string sCurReqKey = "";
        /// <summary>
        /// Counts missing-guid checks across all DelayCheckGuid chains. The delayed retries
        /// continue only while it stays below 10.
        /// </summary>
        private int iGuidErrorTime = 0;
        /// <summary>
        /// Height in pixels above the first card row. It is subtracted from the scroll offset
        /// before rows are counted.
        /// </summary>
        private readonly int iPageTopMargin = 10;
        /// <summary>
        /// Number of consecutive failed list replies. Retries stop after three, and a later
        /// websocket reconnect requests the list again while this is above zero.
        /// </summary>
        private int iRetryTime = 0;
        /// <summary>
        /// Exposure entries sent with the last list request, kept so OnReqLiveListFinish can log
        /// which of them came back in the new list.
        /// </summary>
        private List<Dictionary<int, long>> ReqReportId = null;
        private List<Dictionary<int, long>> RsqReportId = null;
        public string sResCacheRootDir { get; set; } = "";
        /// <summary>
        /// Scroll offset used by LastTimeReqUid to work out how far the user has seen. ReqLiveList
        /// resets it to 0 after building its exposure list.
        /// </summary>
        public int iEverScorlledOffset = 0;
        public bool bRefreshing { get; set; }


        #region player property

        private bool _bVideoWndVisible = true;
        /// <summary>
        /// Controls the player process. CreateVideoWindow gives it the window handle, and
        /// PlayMedia, StopVideo, PauseVideo and volume changes all go through it.
        /// </summary>
        public ProcessManager processMgr = new ProcessManager();
        public string sABExperimentInfo = "";

        public bool bVideoWndVisible
        {
            get
            {
                return _bVideoWndVisible;
            }
            set
            {
                Set(()=>bVideoWndVisible, ref _bVideoWndVisible, value);
            }
        }
        public bool bPlayerSupportH265 { get; set; }
        private bool _bPlayBtnVisible = false;
        public bool bPlayBtnVisible
        {
            get { return _bPlayBtnVisible; }
            set
            {
                Set(()=>bPlayBtnVisible, ref _bPlayBtnVisible, value);
            }
        }
        /// <summary>
        /// Default volume, overwritten by LoadConfig and saved by SaveConfig on app exit.
        /// </summary>
        private int _iVolumeValue = 10;
        public int iVolumeValue
        {
            get
            {
                return _iVolumeValue;
            }
            set
            {
                Set(()=>iVolumeValue, ref _iVolumeValue, value);
            }
        }

        private bool _bVideoControlVisible = false;
        public bool bVideoControlVisible
        {
            get { return _bVideoControlVisible; }
            set
            {
                Set(()=>bVideoControlVisible, ref _bVideoControlVisible, value);
            }
        }

        #endregion

        #endregion
        #region page life cycle
        /// <summary>
        /// Fills the bound list with 40 empty placeholder items before any data exists. It
        /// registers SaveExposureIds for app exit and loads any exposure ids saved by the previous
        /// session. Failures are only logged.
        /// </summary>
        public HomePageVM()
        {
            try
            {
                for (int i = 0; i < 40; i++)
                {
                    vCardList.Add(new CardInfoItem());
                }
                FXService.Instance.ActAppExit += SaveExposureIds;
                lastExposureIds = LoadExposureIds();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        public bool bStartHide { get; set; }

        /// <summary>
        /// Handles the page-entry message from the host. The first call with an EnterHomePage entry
        /// applies start-history options and wires the bus, config, exit and websocket handlers.
        /// Every call then schedules CheckRefreshLiveList on the UI thread, except the first call
        /// of a hidden start.
        /// </summary>
        public void SetBusData(Dictionary<string, object> cfg)
        {
            // Entries are keyed by the type's full name, the same convention used for every bus
            // dictionary in this class.
            if (cfg.ContainsKey(typeof(EnterHomePage).ToString()))
            {
                EnterHomePage start = WupHelper.JceToResp<EnterHomePage>(cfg[typeof(EnterHomePage).ToString()] as JceStruct);
                bool bForcePlayVideo = true;
                bStartAutoPlay = true;
                // _isInit makes the wiring below run once. Later calls skip straight to the
                // refresh with bForcePlayVideo still true.
                if (_isInit == false)
                {
                    _isInit = true;

                    // Only a start-history launch can turn auto play off. In that case the play
                    // button is shown, the big card is marked kStartUpNotAutoPlay, and the refresh
                    // will not hide the play button.
                    if (start.bIsLoadForStartHistory)
                    {
                        bStartAutoPlay = start.bStartAutoPlay;
                        bPlayBtnVisible = !bStartAutoPlay;
                        bForcePlayVideo = bStartAutoPlay;
                        bStartHide = start.bStartHide;
                        if (bStartAutoPlay == false)
                        {
                            eBigCardState = BigCardLiveStateType.kStartUpNotAutoPlay;
                        }
                    }
                    _msgBus.InvokeBusRecv = InvokeBusRecv;
                    _msgBus.RegiserMsg();
                    LoadConfig();
                    FXService.Instance.ActAppExit += OnAppExit;
                    NetService.Instance.EventWsOpened += OnWSOpened;

                    // A hidden start skips only the first refresh. The next SetBusData call, or a
                    // RefreshPage message while visible, loads the list.
                    if (bStartHide)
                    {
                        return;
                    }
                }
                // The flag is copied into a local before the closure, so the scheduled call uses
                // this message's value.
                bool bForce = start.bForceRefresh;
                Helper.InvokeOnUIAsync(() => {
                    CheckRefreshLiveList(bForce, bForcePlayVideo);
                });
            }
        }

        /// <summary>
        /// Runs when the websocket reopens. It requests the list again only if earlier list
        /// requests failed, and resets the failure counter first so a new series gets its three
        /// retries.
        /// </summary>
        private void OnWSOpened(object sender, EventArgs e)
        {
            try
            {
                if (iRetryTime > 0)
                {
                    LogHelper.LogError(string.Format("ws connect, retry time:{0}, req live list", iRetryTime));
                    iRetryTime = 0;
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            ReqLiveList();
                        }
                        catch
                        {
                        }
                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dispatches bus messages by comparing full type names as strings. Unknown types are
        /// ignored, and every exception is swallowed.
        /// </summary>
        private void InvokeBusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                if (jce.GetType().ToString() == typeof(ExperimentInfo).ToString())
                {
                    try
                    {
                        ExperimentInfo rsp = WupHelper.JceToResp<ExperimentInfo>(jce);
                        if (rsp != null)
                            sABExperimentInfo = rsp.sExperiment;
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }
                else if (jce.GetType().ToString() == typeof(RefreshPage).ToString())
                {
                    // Visibility is checked before scheduling and again inside the UI callback,
                    // because the page may hide in between.
                    if (bPageVisible)
                    {
                        Helper.InvokeOnUIAsync(() => {
                            try
                            {
                                if (bPageVisible)
                                {
                                    // An explicit refresh turns auto play back on and forces both
                                    // a new list and video playback, bypassing the 20-minute
                                    // throttle.
                                    if (bStartAutoPlay == false)
                                    {
                                        bStartAutoPlay = true;
                                    }
                                    CheckRefreshLiveList(true, true);
                                }
                                // The page-view event is reported even if the page turned
                                // invisible before the callback ran.
                                WelriTo.ReportEventWithPropParam("pageview/page", "", null, "首页", "");
                            }
                            catch
                            {
                            }
                        });
                    }
                }
                else if (jce.GetType().ToString() == typeof(LoginStateChangeNotcie).ToString())
                {
                    // Not forced, but CheckRefreshLiveList still requests a new list when the uid
                    // differs from lReqUid, so a real account change reloads while a repeated
                    // notice within 20 minutes does nothing.
                    Helper.InvokeOnUIAsync(() => {
                        try
                        {
                            if (bPageVisible)
                            {
                                CheckRefreshLiveList(false, bStartAutoPlay);
                            }
                        }
                        catch
                        {
                        }
                    });
                }
                else if (jce.GetType().ToString() == typeof(SecDownloadRsp).ToString())
                {
                    // Completion notice for a resource download; only its id reaches the callback.
                    var resp = WupHelper.JceToResp<SecDownloadRsp>(jce);
                    this.downloadCallback?.Invoke(resp.sResId);
                }
            }
            catch
            {
            }
        }
        private void OnAppExit()
        {
            SaveConfig();
        }
        #endregion
        #region List funciton
        /// <summary>
        /// Asks for a new list unless the same uid already requested one less than 20 minutes ago
        /// and bForce is false. For example, an unforced call for the same uid 15 minutes after the
        /// last one returns at once, while one at 25 minutes proceeds. The face-ad request is sent
        /// first, even when the list request is throttled.
        /// </summary>
        public void CheckRefreshLiveList(bool bForce, bool bForcePlayVideo)
        {
            try
            {
                ReqFaceAdvertiseInfo();
                if (!bForce && lReqUid == FXService.Instance.lUid)
                {
                    if ((DateTime.Now.Subtract(dtlastReqList)).TotalSeconds < (20 * 60))
                    {
                        return;
                    }
                }

                // Throttle state is updated before the request is sent, so a failing request still
                // counts as the last one for the 20-minute window.
                bRefreshing = true;
                lReqUid = BelvaTra.FXService.Instance.lUid;
                if (bForcePlayVideo)
                {
                    bPlayBtnVisible = false;
                }
                dtlastReqList = DateTime.Now;
                // The key joins the uid, the force flag and a millisecond timestamp, so two
                // refreshes in the same millisecond with the same arguments would share a key.
                sCurReqKey = string.Format("{0}_{1}_{2}", lReqUid, bForce, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff"));
                // Without a guid the request is postponed. DelayCheckGuid polls every 500 ms and
                // sends it once a guid appears or the error count runs out.
                if (string.IsNullOrEmpty(FXService.Instance.UserId(false).sGuid))
                {
                    DelayCheckGuid(sCurReqKey);
                    LogHelper.LogError(string.Format("ReqLiveList but guid is null!, error time:{0}, key:{1}", iGuidErrorTime, sCurReqKey));
                }
                else
                {
                    ReqLiveList();
                }
                // Clearing the reported set lets cards in the new list be reported as shown again,
                // even presenters already reported from the previous list.
                setReportPid.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Polls for the guid on a 500 ms delayed task. Each poll first checks that no newer
        /// refresh replaced sReqKey. A guid found sends the request on the UI thread; a missing
        /// guid retries while the shared counter stays below 10. Once the counter reaches 10 it
        /// sends the request anyway, and ReqLiveList then uses a temporary guid.
        /// </summary>
        private void DelayCheckGuid(string sReqKey)
        {
            DelayTaskHelp.Instance.AddTask(500, (data) =>
            {
                try
                {
                    if (sCurReqKey != sReqKey)
                    {
                        LogHelper.LogError("req key change!");
                        return;
                    }

                    if (string.IsNullOrEmpty(FXService.Instance.UserId(false).sGuid))
                    {
                        ++iGuidErrorTime;
                        bool bDelayTry = iGuidErrorTime < 10;
                        if (bDelayTry)
                        {
                            DelayCheckGuid(sReqKey);
                        }
                        else
                        {
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    // The key is checked again inside the UI callback because
                                    // another refresh can start between scheduling and running.
                                    if (sCurReqKey == sReqKey)
                                    {
                                        ReqLiveList();
                                        LogHelper.LogInfo("get guid error to much, start req live list! key:" + sReqKey);
                                    }
                                    else
                                    {
                                        LogHelper.LogError(" error to much, delay req live list ,but key change!");
                                    }
                                }
                                catch
                                {
                                }
                            });
                        }
                        LogHelper.LogError(string.Format("guid is null!, error time:{0}, key:{1}, delay try:{2}", iGuidErrorTime, sReqKey, bDelayTry));
                    }
                    else
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                if (sCurReqKey == sReqKey)
                                {
                                    ReqLiveList();
                                    LogHelper.LogInfo("get guid, start req live list! key:" + sReqKey);
                                }
                                else
                                {
                                    LogHelper.LogError("delay req live list ,but key change!");
                                }
                            }
                            catch
                            {
                            }
                        });
                    }
                }
                catch
                {
                }
            }, null);
        }
        /// <summary>
        /// Sends the recommended-list request. It marks the page as loading, bumps lCurReqId so
        /// replies to older requests are ignored, and stops the current video. It attaches the
        /// exposure ids, the paging context and the ad extension info, then registers
        /// OnReqLiveListFinish with the request id as context.
        /// </summary>
        private void ReqLiveList()
        {
            try
            {
                UpdateFetchState(true);
                // Clearing the error pid means the first buffer failure in the new list triggers a
                // retry instead of an immediate stream-error state.
                lLastErrorPid = 0;
                ++lCurReqId;
                StopVideo();
                var userId = FXService.Instance.UserId(false);
                List<Dictionary<int, long>> repot = null;
                // Saved ids from the previous session take priority, but only once and only for
                // the same uid. After that the ids come from what was visible in the current list.
                if (lastExposureIds != null && lastExposureIds.vExposureId != null && lastExposureIds.vExposureId.Count > 0 && lastExposureIds.lUid == userId.lUid)
                {
                    repot = lastExposureIds.vExposureId;
                    lastExposureIds = null;
                }
                else
                {
                    repot = LastTimeReqUid(vCacheList, BigCardInfo);
                }
                ReqReportId = repot;
                
                // Extra request logging is turned on only by the presence of a local debug marker
                // file.
                if (File.Exists("C:\\huyatest1111.test"))
                {
                    string strReqId = System.Text.Json.JsonSerializer.Serialize(repot, (System.Text.Json.JsonSerializerOptions)null);
                    LogHelper.LogInfo(string.Format("ReqLiveList lUid: {0}, vReportId: {1}", userId.lUid, strReqId ));
                }

                iEverScorlledOffset = 0;

                GetPCRcmdLikeLiveReq req = new GetPCRcmdLikeLiveReq();
                // Without a real guid, one random temporary guid is created and kept in sTempGuid,
                // so all guid-less requests in this session send the same value.
                if (string.IsNullOrEmpty(userId.sGuid))
                {
                    req.tId = new UserId();
                    req.tId.sZenteRixUA = userId.sZenteRixUA;
                    if (string.IsNullOrEmpty(sTempGuid))
                    {
                        sTempGuid = Guid.NewGuid().ToString();
                        LogHelper.LogInfo("req live list, use temp guid :" + sTempGuid);
                    }
                    req.tId.sGuid = sTempGuid;
                }
                else
                {
                    req.tId = userId;
                }
                req.vExposureId = repot;
                // vPageContext is whatever the previous reply returned when it had more data, and
                // null otherwise.
                req.vContext = vPageContext;

                req.mpExtInfo = GetAdvertiseMapExtInfo();

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<GetPCRcmdLikeLiveReq>(req, "wupui", "getPCRcmdLikeLiveList");
                // Start time of this request taken from the request object; it is not read again
                // in this class.
                lReqListStartTime = tafReq.lStartTime;
                tafReq.OnCallRsp = OnReqLiveListFinish;
                tafReq.reqContext = lCurReqId;
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo(string.Format("req live list, key:{0}, req id:{1}", sCurReqKey, lCurReqId));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }
        /// <summary>
        /// Builds the exposure list: a first dictionary for the big card, followed by one per
        /// cached card, up to the number of cards that fit in the rows the user has scrolled
        /// through. With offset 0, ActualHeight 700 and CardHeight 209, ceil(690/209)=4 rows; with
        /// 5 per row that gives 4*5-5=15 entries, the big card plus 14 cached cards. An empty
        /// cache, or a non-positive result, gives an empty list.
        /// </summary>
        private List<Dictionary<int, long>> LastTimeReqUid(List<CardInfoItem> vCacheList, CardInfoItem tBigCarInfo = null)
        {
            List<Dictionary<int, long>> vTimeReqUids = new List<Dictionary<int, long>>();
            if (vCacheList.Count>0)
            {
                // The entry count is rows times iOneRowCount minus 5, counted from the top margin
                // down to the bottom of the viewport.
                int ilisBottomIndex = (int)(Math.Ceiling((((double)iEverScorlledOffset - (double)iPageTopMargin + pageEntry.ActualHeight) / (double)CardHeight))) * iOneRowCount - 5;
                
                if (ilisBottomIndex > 0)
                {
                    Dictionary<int, long> BigCardDict = new Dictionary<int, long>();
                    // When no big card is passed, as in the response diagnostic, the first
                    // dictionary stays empty but still takes a slot.
                    if (tBigCarInfo != null)
                    {
                        BigCardDict.Add(tBigCarInfo.iReportCardType, tBigCarInfo.lReportId);
                    }
                    
                    vTimeReqUids.Add(BigCardDict);
                    // The cap is Count + 1 because the list already holds the big card's entry.
                    ilisBottomIndex = Math.Min(ilisBottomIndex, vCacheList.Count + 1);

                    foreach (var ReqInfo in vCacheList)
                    {
                        Dictionary<int, long> dict = new Dictionary<int, long>();
                        //PC模拟器上报为gameId
                        if (ReqInfo.eCardType == CardViewType.kEmulatorCard)
                        {
                            dict.Add(ReqInfo.iReportCardType, (ReqInfo.tEmulator as EmulatorModel).lEmulatorGameId);
                        }
                        else if (ReqInfo.eCardType == CardViewType.kAdMediaCard)
                        {
                            dict.Add(ReqInfo.iReportCardType, ReqInfo.lReportId);
                        }
                        else
                        {
                            dict.Add(ReqInfo.iReportCardType, ReqInfo.lReportId);
                        }
                        vTimeReqUids.Add(dict);

                        if (vTimeReqUids.Count >= ilisBottomIndex)
                        {
                            break;
                        }
                    }
                }
            }
            return vTimeReqUids;
        }

        /// <summary>
        /// Asks the advertise plugin, through a bus dictionary, for extra key/value pairs to attach
        /// to the list request. It returns null when the call fails, the key is missing, the value
        /// has another type, or an exception is thrown.
        /// </summary>
        private Dictionary<string, string> GetAdvertiseMapExtInfo()
        {
            try
            {
                Dictionary<string, object> stData = new Dictionary<string, object>()
                {
                    { "GetAdvertiseMapExtInfo", null }
                };
                if (!PluginService.Instance.GetBusData("Zenterix.Advertise.dll", stData))
                {
                    LogUtils.Error(ADVTAG, string.Format("[HomePageVm]GetAdvertiseMapExtInfo error, ret is false."));
                    return null;
                }
                if (stData.ContainsKey("AdvertiseMapExtInfo"))
                    return stData["AdvertiseMapExtInfo"] as Dictionary<string, string>;
                return null;
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, "[HomePage]GetAdvertiseMapExtInfo Exception: " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Tells the advertise plugin that the home-page scene is being shown, so it can request
        /// its face ad. It is fire-and-forget: a missing plugin or an exception is only logged.
        /// </summary>
        private void ReqFaceAdvertiseInfo()
        {
            try
            {
                IModulePlugin plugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                if (plugin == null)
                {
                    LogHelper.LogError($"ReqFaceAdvertiseInfo fail,  plugin is null");
                    return;
                }
                VelreNex.TeldaTix.FaceAdvertiseReqInfo info = new VelreNex.TeldaTix.FaceAdvertiseReqInfo();
                info.GameId = -2;
                info.SceneType = VelreNex.TeldaTix.EFaceAdSceneType.EFace_Ad_Scene_HomePage;
                info.GameName = "首页";
                Dictionary<string, object> stData = new Dictionary<string, object>() { { typeof(VelreNex.TeldaTix.FaceAdvertiseReqInfo).ToString(), info } };
                plugin.SetBusData(stData);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return;
        }

        public long lSizeChangeTick { get; set; }
        public long lReqListStartTime { get; set; }
        public long lReqListEndTime { get; set; }

        public long lLastErrorPid = 0;

        public long lCurReqId = 0;

        List<byte> vPageContext = null;
        public int iAdvCardNum { get; set; }

        /// <summary>
        /// Handles the list reply off the UI thread. It drops replies to old requests, retries
        /// failures up to three times, converts each record into a card, and logs any exposure ids
        /// that came back. It then hands the new cards to the UI thread, which sets the big card,
        /// fills the grid, starts exposure reporting and begins loading the big card's stream.
        /// </summary>
        private void OnReqLiveListFinish(TafRsp tafRsp)
        {
            try
            {
                long lReqId = -1;
                if (tafRsp != null && tafRsp.reqContext != null)
                {
                    lReqId = (long)tafRsp.reqContext;
                }
                // A null reply or a null context gives -1, which never equals a real counter
                // value, so such replies are dropped here before failure handling.
                if (lCurReqId != lReqId)
                {
                    LogHelper.LogError(string.Format("ignore rsp lCurReqId:{0}, rsp req id:{1}", lCurReqId, lReqId));
                    return;
                }


                // Each failure increments iRetryTime and resends while it is at most 3, giving
                // three retries after the first failure. Later attempts wait for OnWSOpened or a
                // new refresh, and the loading state is left on.
                if (tafRsp == null || tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                {
                    if (tafRsp != null)
                    {
                        LogHelper.LogError(string.Format("req live list error, iSuccess:{0}, retCode:{1}, retry time:{2}, req id:{3}",
                        tafRsp.iSuccess, tafRsp.retCode, iRetryTime, lReqId));
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("req live list error, tafRsp is null! retry time:{0}, req id:{1}", iRetryTime, lReqId));
                    }
                    ++iRetryTime;
                    if (iRetryTime <= 3)
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                ReqLiveList();
                            }
                            catch
                            {
                            }
                        });
                    }
                    return;
                }


                // A successful transport reply resets the counter, even if the payload below turns
                // out to be empty.
                iRetryTime = 0;

                GetPCRcmdLikeLiveRsp rsp = WupHelper.PacketToResp<GetPCRcmdLikeLiveRsp>(tafRsp.rspPack);
                if (rsp == null || rsp.vRcmdLive == null)
                {
                    LogHelper.LogError(string.Format("GetPCRcmdLikeLiveRsp is null!, req id:{0}", lReqId));
                    return;
                }
                // The paging context is kept only when the server reports more data, and is sent
                // with the next ReqLiveList.
                vPageContext = rsp.iHasMore == 1 ? rsp.vContext : null;
                List<CardInfoItem> tempList = new List<CardInfoItem>();
                int iFilterCount = 0;
                // Reset per reply because SetHomePageAdv uses the count as each ad's index and
                // then increments it.
                iAdvCardNum = 0;
                foreach (UserRecItem recItem in rsp.vRcmdLive)
                {
                    CardInfoItem item = GenerateCardItem(recItem);
                    if (item == null)
                    {
                        LogHelper.LogError(string.Format("GenerateCardItem, item is null! index:{0}", tempList.Count));
                        continue;
                    }

                    if (item.eCardType == CardViewType.kAdMediaCard) LogUtils.Error(ADVTAG, $"信息流卡片广告信息（首页）：卡片在第{tempList.Count}个位置");
                    else if (item.eCardType == CardViewType.kEmulatorCard) LogUtils.Error(ADVTAG, $"PC模拟器卡片：卡片在第{tempList.Count}个位置");
                    // iIndexPos records the position among accepted cards, so the big card gets 0
                    // and skipped records leave no gaps.
                    if (item != null)
                    {
                        item.iIndexPos = tempList.Count;
                        tempList.Add(item);
                    }
                    else
                    {
                        ++iFilterCount;
                    }

                    // Runs on the iteration where the first card was added, so the room id belongs
                    // to the record that becomes the big card.
                    if (tempList.Count == 1)
                    {
                        iBigCardRoomId = recItem.iRoomId;
                    }
                }


                {
                    var userId = FXService.Instance.UserId(false);
                    // Exposure entries computed from the new list, without a big-card entry; the
                    // logged matches are request entries that appear again in the reply.
                    RsqReportId = LastTimeReqUid(tempList);
                    string strRspReorts =System.Text.Json.JsonSerializer.Serialize(RsqReportId, (System.Text.Json.JsonSerializerOptions)null);
                    var reqReorts = ReqReportId.Where(dict1 => RsqReportId.Any(dict2 => dict1.SequenceEqual(dict2))).ToList();
                    if (reqReorts!=null && reqReorts.Count>0)
                    {
                        string strMatchedList = System.Text.Json.JsonSerializer.Serialize(reqReorts, (System.Text.Json.JsonSerializerOptions)null);
                        LogHelper.LogInfo(string.Format("输入了曝光，但是没有被过滤的主播uid。 lUid: {0}, matchedList: {1}", userId.lUid, strMatchedList));
                    }
                }

                // Only the UI thread touches the big card, the lists and the view, so all of that
                // waits for this callback. An empty reply just ends the loading state and scrolls
                // to the top.
                Helper.InvokeOnUIAsync(() => {
                    try
                    {
                        UpdateFetchState(false);
                        if (tempList.Count > 0)
                        {
                            BigCardInfo = tempList[0];
                            tempList.RemoveAt(0);
                            vCacheList = tempList;
                            AdjustListItemShow();
                            StartReportTimer();
                            CreateVideoWindow();
                            // tempList has already lost its first item here, so living info for
                            // the big card is requested only when at least one other card came
                            // back.
                            if (tempList.Count > 0)
                            {
                                ReqBigCardLivingInfo(BigCardInfo.lPresenterId);
                            }
                        }
                        pageEntry?.ScrollToTop();
                    }
                    catch
                    {
                    }
                });
                LogHelper.LogInfo(string.Format("req live list, count:{0}, iHasMore:{1}, iFilterCount:{2}, req id:{3}",
                    tempList.Count, rsp.iHasMore, iFilterCount, lReqId));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }
        #region loading
        /// <summary>
        /// Starts true so the page shows the loading panel until the first reply arrives.
        /// </summary>
        private bool bFetchingList = true;
        private void UpdateFetchState(bool bFetching)
        {
            try
            {
                bFetchingList = bFetching;
                UpdateUIByFetchState();
            }
            catch
            {
            }
        }
        private string sTempGuid = "";

        /// <summary>
        /// Public so the view can apply the current loading state once it attaches; it does nothing
        /// while pageEntry is null.
        /// </summary>
        public void UpdateUIByFetchState()
        {
            if (pageEntry == null)
            {
                return;
            }
            try
            {
                if (bFetchingList)
                {
                    pageEntry.gdCardList.Visibility = Visibility.Hidden;
                    pageEntry.loadingPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    pageEntry.gdCardList.Visibility = Visibility.Visible;
                    pageEntry.loadingPanel.Visibility = Visibility.Hidden;
                }
            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// Converts one server record into a card, or returns null to skip it. Only content types 0
        /// and 1 are accepted. View type 11 holds a card of a different kind (ad, promotion or
        /// emulator), and every other view type becomes a live card. Exceptions are logged and give
        /// null.
        /// </summary>
        private CardInfoItem GenerateCardItem(UserRecItem cardItem)
        {
            try
            {
                if (cardItem == null ||
                    (cardItem.iContentType != 0 && cardItem.iContentType != 1))
                {
                    return null;
                }
                CardInfoItem item = new CardInfoItem();
                item.sTraceId = cardItem.sTraceId;
                // A view-type-11 record without a card, or with a card type not handled below,
                // gives null.
                if (cardItem.iViewType == 11)
                {
                    MCard mCard = cardItem.tMCard;
                    if (mCard == null)
                    {
                        return null;
                    }
                    item.iReportCardType = mCard.iCardType;
                    switch ((EMCardType)(mCard.iCardType))
                    {
                        case EMCardType.CARD_AD:
                            item = SetHomePageAdv(mCard, item);
                            return item;
                        // A mix card becomes a promotion card only when its first entry is a link
                        // promotion. Otherwise the break leads to the null return below.
                        case EMCardType.CARD_MIX:
                            item.eCardType = CardViewType.kPromotionCard;
                            if (mCard.vMixCard != null && mCard.vMixCard.Count > 0)
                            {
                                ZENTERIX.MixCard mixCard = mCard.vMixCard[0];
                                if (mixCard != null && mixCard.iType == (int)MixCardType.PAGE_PUSH_LINK_PROMOTION)
                                {
                                    item.sJumpUrl = mixCard.sAction;
                                    item.sCoverUrl = mixCard.sCoverUrl;
                                    item.sLiveDesc = mixCard.sTitle;
                                    item.sNick = mixCard.sSubTitle;
                                    item.lReportId = mixCard.iId;
                                    return item;
                                }
                            }
                            break;
                        // With the debug marker file present, a DebugOption entry can replace the
                        // first emulator's action. The "-9999" sentinel means the entry is
                        // missing.
                        case EMCardType.CARD_PC_EMULATOR:
                            {
                                //cond setting debug
                                if (File.Exists("C:\\huyatest1111.test"))
                                {
                                    string sEmulLandingUrl = GetDebugString("EmulatorLanding");
                                    if (sEmulLandingUrl != "-9999")
                                    {
                                        if (mCard != null && mCard.vEmulator != null && mCard.vEmulator.Count > 0)
                                            mCard.vEmulator[0].sAction = sEmulLandingUrl;
                                    }
                                }
                                item = SetHomePageEmuator(mCard, cardItem.sTraceId, item);
                                return item;
                            }
                    }
                    return null;   //not belong recommend live page
                }
                else
                {
                    // A live card reports the presenter uid as its report id, so exposure and show
                    // reports for live cards use the same id.
                    item.eCardType = CardViewType.kLiveCard;
                    item.sLiveDesc = cardItem.sTitle;
                    item.sNick = cardItem.sNickName;
                    item.sCoverUrl = cardItem.sCoverUrl;
                    item.sGameName = cardItem.sGameName;
                    item.lPresenterId = cardItem.lUid;
                    item.lReportId = item.lPresenterId;
                    item.iGameId = cardItem.iGameId;
                    if (cardItem.vCornerMarks != null)
                    {
                        int iSetTextIconCount = 0;
                        foreach (var corner in cardItem.vCornerMarks)
                        {
                            // Position 4 sets the audience count; with several such marks the last
                            // one wins.
                            if (corner.iPos == 4)
                            {
                                item.sAudienceCount = corner.sText;
                            }
                            else if (corner.iPos == 2 && corner.sText != null)
                            {
                                if (iSetTextIconCount < 2)
                                {
                                    if (corner.sText.Contains("蓝光"))
                                    {
                                        item.sBlueLight = corner.sText;
                                    }
                                    else if (!string.IsNullOrEmpty(corner.iBackImage))
                                    {
                                        item.sRightTopTextIconBgUrl = corner.iBackImage;
                                        item.sRightTopTextIconUrl = corner.sIcon;
                                        item.sRightTopTextIconTextColor = corner.sTextColor;
                                        item.sRightTopTextIconText = corner.sText;
                                    }
                                    else
                                    {
                                        item.sRightTopNormalText = corner.sText;
                                        item.sRightTopNormalIcon = corner.sIcon;
                                    }
                                    ++iSetTextIconCount;
                                }

                            }
                            else if (corner.iPos == 1
                                && string.IsNullOrEmpty(item.sLeftTopTextIconText)
                                && string.IsNullOrEmpty(item.sLeftTopNormalText))
                            {
                                if (!string.IsNullOrEmpty(corner.iBackImage))
                                {
                                    item.sLeftTopTextIconBgUrl = corner.iBackImage;
                                    item.sLeftTopTextIconUrl = corner.sIcon;
                                    item.sLeftTopTextIconTextColor = corner.sTextColor;
                                    item.sLeftTopTextIconText = corner.sText;
                                }
                                else
                                {
                                    item.sLeftTopNormalText = corner.sText;
                                }
                            }
                        }
                    }
                    return item;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        #region show list

        /// <summary>
        /// Called after a card is hidden. Once the list has been shown, it reassigns List1/List2 on
        /// the bound items, counting hidden ad cards as not taking a List1 slot. Before that it
        /// falls back to AdjustListItemShow.
        /// </summary>
        public void AdjustListType()
        {
            if (initList)
            {
                // With 6 cards per row and 20 cached cards, (6-3)*2=6 items go to List1. With 3 or
                // fewer per row the value is zero or negative, no item is List1, and the cap is
                // not applied.
                int iBigCardList1Num = (iOneRowCount - 3) * 2;
                if (iOneRowCount <= 3)
                {
                }
                else
                {
                    iBigCardList1Num = Math.Min(vCacheList.Count, iBigCardList1Num);
                }
                for (int i = 0; i < iBigCardList1Num; ++i)
                {
                    vCardList[i].eListType = CardListType.List1;
                    // A hidden ad in the List1 range raises the bound by one, so the next item
                    // moves up into List1 in its place.
                    if (vCardList[i].eCardType == CardViewType.kAdMediaCard)//大卡片是广告流，大卡片是小卡片显示，需要调整
                    {
                        if (vCardList[i].bShowItem == false)
                        {
                            iBigCardList1Num++;
                        }
                    }
                }
                for (int i = iBigCardList1Num; i < vCardList.Count; ++i)
                {
                    vCardList[i].eListType = CardListType.List2;
                }
            }
            else
            {
                AdjustListItemShow();
            }
        }
        /// <summary>
        /// Assigns List1/List2 on the cached cards and copies them into the bound list. It then
        /// resizes the second grid. Nothing happens until the row count is known and the cache is
        /// non-empty; initList records that this has happened once.
        /// </summary>
        public void AdjustListItemShow()
        {
            try
            {
                if (iOneRowCount <= 0)
                {
                    return;
                }

                if (vCacheList.Count <= 0)
                {
                    return;
                }

                initList = true;

                // Same split as AdjustListType: (iOneRowCount-3)*2 cards in List1, capped at the
                // cache size, the rest in List2.
                int iBigCardList1Num = (iOneRowCount - 3) * 2;
                if (iOneRowCount <= 3)
                {
                }
                else
                {
                    iBigCardList1Num = Math.Min(vCacheList.Count, iBigCardList1Num);
                }
                for (int i = 0; i < iBigCardList1Num; ++i)
                {
                    vCacheList[i].eListType = CardListType.List1;
                }
                for (int i = iBigCardList1Num; i < vCacheList.Count; ++i)
                {
                    vCacheList[i].eListType = CardListType.List2;
                }
                this.UpdateCardList(vCacheList, vCardList);

                AdjustPageHeight();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the second grid's height to whole rows of CardHeight. With 5 per row and 30 cached
        /// cards, List1 takes 4 and List2 26: 26/5 is 5 remainder 1, giving 5 rows, because a
        /// trailing partial row adds height only when it holds more than two cards. If all List2
        /// cards fit in less than one row, one row is still given.
        /// </summary>
        public void AdjustPageHeight()
        {
            if (!initList)
            {
                return;
            }

            int iBigCardList1Num = (iOneRowCount - 3) * 2;
            if (iOneRowCount <= 3)
            {
            }
            else
            {
                iBigCardList1Num = Math.Min(vCacheList.Count, iBigCardList1Num);
            }
            int iBigCardList2Num = vCacheList.Count - iBigCardList1Num;
            int imod = iBigCardList2Num % iOneRowCount;
            int iDiv = iBigCardList2Num / iOneRowCount;
            if (imod > 2)
            {
                ++iDiv;
            }
            else if (iDiv == 0 && iBigCardList2Num > 0)
            {
                iDiv = 1;
            }
            pageEntry.CardControl2.Height = iDiv * CardHeight;
        }
        bool initList = false;
        /// <summary>
        /// Mirrors the cache into the UI list in place. Missing UI items are appended, extra ones
        /// are hidden with bShowItem false rather than removed, and each used item gets the cached
        /// fields copied in and is shown.
        /// </summary>
        private void UpdateCardList(List<CardInfoItem> vListCache, ObservableCollection<CardInfoItem> vListUI)
        {
            try
            {
                if (vListUI.Count < vListCache.Count)
                {
                    for (int i = vListUI.Count; i < vListCache.Count; ++i)
                    {
                        vListUI.Add(new CardInfoItem());
                    }
                }
                for (int i = vListCache.Count; i < vListUI.Count; ++i)
                {
                    vListUI[i].bShowItem = false;
                }
                for (int i = 0; i < vListCache.Count; ++i)
                {
                    var cache = vListCache[i];
                    var ui = vListUI[i];
                    UpdateCardItemInfo(cache, ui);
                    ui.bShowItem = true;
                }

                GC.Collect();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Copies every display, report and ad/emulator field except bShowItem, which the caller
        /// sets. The ad and emulator models are assigned by reference, not copied.
        /// </summary>
        private void UpdateCardItemInfo(CardInfoItem itemCache, CardInfoItem itemUI)
        {
            try
            {
                itemUI.sLiveDesc = itemCache.sLiveDesc;
                itemUI.lPresenterId = itemCache.lPresenterId;
                itemUI.sCoverUrl = itemCache.sCoverUrl;
                itemUI.sAudienceCount = itemCache.sAudienceCount;
                itemUI.sGameName = itemCache.sGameName;
                itemUI.sNick = itemCache.sNick;
                itemUI.sBlueLight = itemCache.sBlueLight;
                itemUI.sRightTopNormalIcon = itemCache.sRightTopNormalIcon;
                itemUI.sRightTopNormalText = itemCache.sRightTopNormalText;
                itemUI.sRightTopTextIconTextColor = itemCache.sRightTopTextIconTextColor;
                itemUI.sRightTopTextIconBgUrl = itemCache.sRightTopTextIconBgUrl;
                itemUI.sRightTopTextIconUrl = itemCache.sRightTopTextIconUrl;
                itemUI.sRightTopTextIconText = itemCache.sRightTopTextIconText;
                itemUI.sLeftTopNormalText = itemCache.sLeftTopNormalText;
                itemUI.sLeftTopTextIconTextColor = itemCache.sLeftTopTextIconTextColor;
                itemUI.sLeftTopTextIconBgUrl = itemCache.sLeftTopTextIconBgUrl;
                itemUI.sLeftTopTextIconUrl = itemCache.sLeftTopTextIconUrl;
                itemUI.sLeftTopTextIconText = itemCache.sLeftTopTextIconText;
                itemUI.eListType = itemCache.eListType;
                itemUI.sJumpUrl = itemCache.sJumpUrl;
                itemUI.iReportCardType = itemCache.iReportCardType;
                itemUI.lReportId = itemCache.lReportId;
                itemUI.sTraceId = itemCache.sTraceId;
                itemUI.iGameId = itemCache.iGameId;
                itemUI.iIndexPos = itemCache.iIndexPos;
                itemUI.tAdvInfo = itemCache.tAdvInfo;
                itemUI.tEmulator = itemCache.tEmulator;
                itemUI.eCardType = itemCache.eCardType;
            }
            catch
            {
            }
        }

        #endregion

        #region exposure ids
        /// <summary>
        /// Reads the exposure ids saved by the previous session from the app config folder. A
        /// missing or unreadable file gives null.
        /// </summary>
        public static UserExposureIds LoadExposureIds()
        {
            try
            {
                string sPath = Path.Combine(FXService.Instance.AppConfigPath, "homepage2_exposure.json");
                if (File.Exists(sPath))
                {
                    return JsonSerializer.Deserialize<UserExposureIds>(File.ReadAllText(sPath));
                }
                return null;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Consumed once: ReqLiveList uses it for the first request with the same uid and then sets
        /// it to null.
        /// </summary>
        private UserExposureIds lastExposureIds = null;
        /// <summary>
        /// Runs on app exit. It stores the uid and the exposure entries visible in the current list
        /// (same rules as LastTimeReqUid) as JSON, so the next session's first request can send
        /// them.
        /// </summary>
        public void SaveExposureIds()
        {
            try
            {
                var repot = LastTimeReqUid(vCacheList, BigCardInfo);

                var userId = FXService.Instance.UserId(false);
                UserExposureIds user = new UserExposureIds() { lUid = userId.lUid, vExposureId = repot };

                var strReqId = JsonSerializer.Serialize(user, (System.Text.Json.JsonSerializerOptions)null);
                LogHelper.LogInfo(string.Format("SaveExposureIds lUid: {0}, vReportId: {1}", userId.lUid, strReqId));

                File.WriteAllText(Path.Combine(FXService.Instance.AppConfigPath, "homepage2_exposure.json"), JsonSerializer.Serialize(user, (System.Text.Json.JsonSerializerOptions)null));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion
        #endregion

        #region Big card show
        /// <summary>
        /// P/Invoke declarations for the Windows INI readers, used only for the DebugOption entries
        /// of the debug marker file.
        /// </summary>
        private class Win32
        {
            [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
            public static extern uint GetPrivateProfileInt(string section, string key, int def, string filePath);

            [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileString")]
            public static extern int GetPrivateProfileString(string section, string key, string def, byte[] retVal, int size, string filePath);
        }

        /// <summary>
        /// First step of starting the big card. It records the pid so replies for earlier cards are
        /// dropped, resets the room type, clears the chosen stream, stops playback and requests
        /// living info. The reply, handled on the UI thread, either sets a room type that blocks
        /// play or goes on to the view-limit check.
        /// </summary>
        private void ReqBigCardLivingInfo(long pid)
        {
            try
            {
                lCurBigCardPid = pid;
                eBigCardRoomType = LiveRoomType.kNone;
                // A not-auto-play start is preserved so the card keeps showing the play prompt;
                // any other state, including a stream error, is reset.
                if (eBigCardState != BigCardLiveStateType.kStartUpNotAutoPlay)
                {
                    eBigCardState = BigCardLiveStateType.kNormal;
                }
                curStreamItem = null;

                StopVideo();
                GetLivingInfoReq req = new GetLivingInfoReq();
                req.tId = FXService.Instance.UserId(false);
                req.lPresenterUid = pid;
                req.iIpStack = NetService.Instance.GetIPStack();
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<GetLivingInfoReq>(req, "solterenui", "getLivingInfo");
                tafReq.OnCallRsp = (TafRsp tafRsp) =>
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (pid != lCurBigCardPid)
                            {
                                LogHelper.LogError(string.Format("recv living info, but pid change! pid:{0} ,cur pid:{1}", pid, lCurBigCardPid));
                                return;
                            }

                            if (tafRsp.iSuccess != 0)
                            {
                                LogHelper.LogError(string.Format("get living info error! iSuccess:{0}", tafRsp.iSuccess));
                                return;
                            }

                            // Return code 905 is treated as a secret room without decoding the
                            // payload.
                            if (tafRsp.retCode == 905)
                            {
                                vPlayerArea = new Point(0, 0);
                                eBigCardRoomType = LiveRoomType.kSecretRoom;
                            }
                            else
                            {
                                GetLivingInfoRsp rsp = WupHelper.PacketToResp<GetLivingInfoRsp>(tafRsp.rspPack);
                                // Play is attempted only for a living presenter whose notice has
                                // stream info and is not the CParty3 source type. The bitrate from
                                // the stream settings, 0 when absent, is passed on for line
                                // selection.
                                if (rsp != null && rsp.tNotice != null && rsp.bIsLiving == 1 && rsp.tNotice.iSourceType != (int)HYStreamSourceType.sourceType_Zenterix_CParty3
                                    && rsp.tNotice.vStreamInfo != null && rsp.tNotice.vStreamInfo.Count > 0
                                    )
                                {
                                    int iLiveBitRate = 0;
                                    if (rsp.tStreamSettingNotice != null)
                                    {
                                        iLiveBitRate = rsp.tStreamSettingNotice.iBitRate;
                                    }
                                    ReqLiveRoomPayLimitInfo(rsp.tNotice, iLiveBitRate);
                                }
                                else
                                {
                                    vPlayerArea = new Point(0, 0);
                                    if (rsp != null && rsp.tNotice != null && rsp.tNotice.iSourceType == (int)HYStreamSourceType.sourceType_Zenterix_CParty3)
                                    {
                                        eBigCardRoomType = LiveRoomType.kJiaoYouRoom;
                                    }
                                    else
                                    {
                                        eBigCardRoomType = LiveRoomType.kNoLivingStream;
                                    }
                                }
                            }
                            LogHelper.LogInfo(string.Format("handle living info, pid:{0}, room type:{1}", pid, eBigCardRoomType));
                        }
                        catch
                        {
                        }
                    });
                };
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo(string.Format("get living info pid:{0}", pid));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Second step: asks whether viewing this presenter is limited. A positive limit type marks
        /// the room as paid and keeps the blur. A zero or negative type marks it normal and goes on
        /// to HandleLivingStream. Error replies are dropped both before and after moving to the UI
        /// thread.
        /// </summary>
        private void ReqLiveRoomPayLimitInfo(ZENTERIX.BeginLiveNotice tNotice, int iLiveBitRate)
        {
            try
            {
                GetLiveViewLimitInfoReq req = new GetLiveViewLimitInfoReq();
                req.tId = BelvaTra.FXService.Instance.UserId(false);
                req.lPid = tNotice.lPresenterUid;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<GetLiveViewLimitInfoReq>(req, "wupui", "getLiveViewLimitInfo");
                tafReq.OnCallRsp += (TafRsp obj) =>
                {
                    try
                    {
                        if (obj.iSuccess != 0 || obj.retCode != 0)
                        {
                            LogHelper.LogError(string.Format("live limit pack error! pid:{0} ,iSuccess:{1}, retCode:{2}", req.lPid, obj.iSuccess, obj.retCode));
                            return;
                        }

                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                // req.lPid is captured by the closure, so a reply for a card that
                                // is no longer current is ignored.
                                if (req.lPid != lCurBigCardPid)
                                {
                                    LogHelper.LogError(string.Format("recv live limit info, but pid change! pid:{0} ,cur pid:{1}", req.lPid, lCurBigCardPid));
                                    return;
                                }
                                if (obj.iSuccess != 0 || obj.retCode != 0)
                                {
                                    LogHelper.LogError(string.Format("req live limit info error! iSuccess:{0} ,retCode:{1}", obj.iSuccess, obj.retCode));
                                    return;
                                }
                                GetLiveViewLimitInfoRsp rsp = WupHelper.PacketToResp<GetLiveViewLimitInfoRsp>(obj.rspPack);
                                if (rsp == null || rsp.tLimitInfo == null)
                                {
                                    LogHelper.LogError(string.Format("GetLiveViewLimitInfoRsp is null! pid:{0}", req.lPid));
                                    return;
                                }
                                int iLimitType = rsp.tLimitInfo.iLimitType;
                                if (iLimitType > 0)
                                {
                                    vPlayerArea = new Point(0, 0);
                                    eBigCardRoomType = LiveRoomType.kPayRoom;
                                }
                                else
                                {
                                    eBigCardRoomType = LiveRoomType.kNormalRoom;
                                    HandleLivingStream(tNotice, iLiveBitRate);
                                }

                                LogHelper.LogInfo(string.Format("recv live limit info, pid:{0}, room type:{1}, limit type:{2}", req.lPid, eBigCardRoomType, iLimitType));
                            }
                            catch
                            {
                            }
                        });
                    }
                    catch
                    {
                    }
                };
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo(string.Format("req live limit info, pid:{0}, uid:{1}", req.lPid, BelvaTra.FXService.Instance.lUid));
            }
            catch
            {
            }
        }


        /// <summary>
        /// Third step: picks a line and a stream within it, records the presenter's nick and
        /// channel ids for PlayMedia, and builds the list of bitrates on that line. It requests a
        /// CDN token only if the page can play now. Having no suitable stream marks the room as
        /// having no living stream.
        /// </summary>
        private void HandleLivingStream(BeginLiveNotice tNotice, int iLiveBitRate)
        {
            try
            {
                var curSelectLine = StreamFunc.GetStreamLine(tNotice, iLiveBitRate, bPlayerSupportH265);

                VideoStreamItem curSelectStream = SelectPlayOutStream(curSelectLine);

                if (curSelectStream == null)
                {
                    eBigCardRoomType = LiveRoomType.kNoLivingStream;
                    LogHelper.LogError(string.Format("SelectPlayOutStream return null! pid:{0}", tNotice.lPresenterUid));
                    return;
                }
                sBigCardNick = tNotice.sNick;
                lBigCardTid = tNotice.lChannelId;
                lBigCardSid = tNotice.lSubChannelId;
                curStreamItem = curSelectStream;

                // One entry per stream on the line, using the multi-stream bitrate or, when that
                // is 0, the item's LiveRate.
                curStreamItem.vLineBitrate = new List<int>();
                foreach (var item in curSelectLine.vStreamItems)
                {
                    if (item.MultiStreamInfo.iBitRate == 0)
                    {
                        curStreamItem.vLineBitrate.Add(item.LiveRate);
                    }
                    else
                    {
                        curStreamItem.vLineBitrate.Add(item.MultiStreamInfo.iBitRate);
                    }
                }

                //直接播放
                if (CanPlayVideo())
                {
                    // Actual play ends a not-auto-play start, so later refreshes of the big card
                    // can play normally.
                    if (eBigCardState == BigCardLiveStateType.kStartUpNotAutoPlay)
                    {
                        eBigCardState = BigCardLiveStateType.kNormal;
                    }
                    ReqStreamCdnUrl(curSelectStream, (int)HYVideoSituation.kVideoSituationAutoPlay, "HandleLivingStream");
                }
                else
                {
                    vPlayerArea = new Point(0, 0);
                    LogHelper.LogInfo(string.Format("handle living stream, but not play video! pid:{0}", curStreamItem.StreamInfo.lPresenterUid));
                }
            }
            catch
            {
            }
        }

        #endregion
        #region play video


        /// <summary>
        /// Last step: gets a CDN token for the stream and builds the FLV URL. On the UI thread it
        /// starts playback if the card is still current and playable. With bitrate 0 the URL is
        /// sFlvUrl/sStreamName.flv?token; with bitrate 2000 it has &amp;ratio=2000 added and
        /// reports 2000 as the current rate.
        /// </summary>
        private void ReqStreamCdnUrl(VideoStreamItem item, int iSituation, string sFrom)
        {
            long lReqPid = 0;
            try
            {
                int iBitRate = 0;
                string sStreamName = "";
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    LogHelper.LogError("Req Cdn Url error, stream info is null!");
                    return;
                }
                iBitRate = item.MultiStreamInfo.iBitRate;
                sStreamName = item.StreamInfo.sStreamName;
                lReqPid = item.StreamInfo.lPresenterUid;
                GetCdnTokenExReq req = new GetCdnTokenExReq();
                req.sStreamName = item.StreamInfo.sStreamName;
                req.tId = FXService.Instance.UserId(false);
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "liveui", "getCdnTokenInfoEx");
                tafReq.OnCallRsp = (TafRsp tafRsp) =>
                {
                    try
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                if (lReqPid != lCurBigCardPid)
                                {
                                    LogHelper.LogError(string.Format("recv cdn url info, but pid change! pid:{0} ,cur pid:{1}", lReqPid, lCurBigCardPid));
                                    return;
                                }
                                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                                {
                                    LogHelper.LogError(string.Format("Req Cdn Url error! iSuccess:{0} ,retCode:{1}", tafRsp.iSuccess, tafRsp.retCode));
                                    return;
                                }
                                GetCdnTokenExRsp rsp = WupHelper.PacketToResp<GetCdnTokenExRsp>(tafRsp.rspPack);
                                if (rsp == null)
                                {
                                    LogHelper.LogError(string.Format("GetCdnTokenExRsp is null! pid:{0}", lReqPid));
                                    return;
                                }

                                int iCurBitRate = 0;
                                string sPlayUrl = "";

                                {
                                    if (item.MultiStreamInfo.iBitRate == 0)
                                    {
                                        sPlayUrl = item.StreamInfo.sFlvUrl + "/" +
                                            item.StreamInfo.sStreamName + ".flv?" + rsp.sFlvToken;
                                    }
                                    else
                                    {
                                        iCurBitRate = item.MultiStreamInfo.iBitRate;
                                        sPlayUrl = string.Format("{0}/{1}.flv?{2}&ratio={3}", item.StreamInfo.sFlvUrl,
                                            item.StreamInfo.sStreamName, rsp.sFlvToken, item.MultiStreamInfo.iBitRate);
                                    }
                                }
                                VideoStartInfo videoInfo = new VideoStartInfo();
                                videoInfo.sFlvUrl = sPlayUrl;
                                videoInfo.bIsH265 = false;
                                videoInfo.iBitRate = iCurBitRate;
                                videoInfo.sFlvAnticode = rsp.sFlvToken;
                                bool bPlay = false;
                                // Playability is checked again because scrolling, pausing or
                                // hiding can happen while the token request is in flight.
                                if (CanPlayVideo())
                                {
                                    PlayMedia(videoInfo, item, iSituation);
                                    bPlay = true;
                                    SetWelriToReportKey(true, lCurBigCardPid, BigCardInfo.iGameId);
                                }
                                else
                                {
                                    vPlayerArea = new Point(0, 0);
                                }
                                var strLinebit = System.Text.Json.JsonSerializer.Serialize(item.vLineBitrate, (System.Text.Json.JsonSerializerOptions)null);
                                LogHelper.LogInfo(string.Format("play video, pid:{0}, isPlayVideo:{1} ,bitRate:{2}, LineIndex={3}, ",
                                    lReqPid, bPlay, iCurBitRate, item.LineIndex) +
                                    string.Format("IsHEVCSupport={0}, HEVCBitRate={1}, flv={2},", item.StreamInfo.iIsHEVCSupport,
                                    item.MultiStreamInfo.iHEVCBitRate, sPlayUrl) + "vLineBitrate=" + strLinebit);
                            }
                            catch
                            {
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo(string.Format("Req Cdn Url, pid:{0}, bitRate:{1} ,cdn_type={2},stream_name={3}, from:{4}",
                    lReqPid, iBitRate, item.StreamInfo.sCdnType, sStreamName, sFrom)
                    );
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the first stream on the line whose bitrate, or LiveRate when the bitrate is 0,
        /// is at most 3999; otherwise it returns the last item. For rates 8000, 4000, 2000 and 500
        /// in that order it returns the 2000 one. A null line or an empty list gives null.
        /// </summary>
        private VideoStreamItem SelectPlayOutStream(VideoLineItem curSelectLine)
        {
            try
            {
                if (curSelectLine == null || curSelectLine.vStreamItems?.Count <= 0)
                {
                    return null;
                }
                int iFinalBitRate = 3999;
                //从分支里 挑选第一个不高于3999码率的
                foreach (var item in curSelectLine.vStreamItems)
                {
                    int iratetocheck = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;
                    if (iratetocheck <= iFinalBitRate)
                    {
                        return item;
                    }
                }

                //还是没有，直接返回最低码率的
                return curSelectLine.vStreamItems[curSelectLine.vStreamItems.Count - 1];
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Asks the host to open the big card's room by posting an EnterWatch message with an
        /// entry-quality context. It does nothing while there is no big card presenter.
        /// </summary>
        public void EnterBigCardLiveRoom()
        {
            try
            {
                if (BigCardInfo.lPresenterId <= 0)
                {
                    return;
                }
                MsgService.PostMsg(new VelreNex.SolvoVo.EnterWatch()
                {
                    bEnter = true,
                    lPid = BigCardInfo.lPresenterId,
                    sNick = BigCardInfo.sNick,
                    BusinessName = "首页大卡",
                    sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.PageView,
                    BigCardInfo.lPresenterId, "", "home page to live room", 0, "pc.hypcexe.kiwi.entryroom.qs2"),
                }
                    );
            }
            catch
            {
            }
        }
        #endregion
        #region Report Card show event
        DispatcherTimer _delayReprotTimer = null;
        /// <summary>
        /// Starts, or restarts, a 2-second timer, so the exposure report runs 2 seconds after the
        /// latest call.
        /// </summary>
        public void StartReportTimer()
        {
            try
            {
                if (_delayReprotTimer == null)
                {
                    _delayReprotTimer = new DispatcherTimer();
                    _delayReprotTimer.Interval = TimeSpan.FromSeconds(2);
                    _delayReprotTimer.Tick += DelayReportTimer_Tick;
                }

                if (_delayReprotTimer == null)
                {
                    return;
                }
                if (_delayReprotTimer.IsEnabled)
                {
                    _delayReprotTimer.Stop();
                }
                _delayReprotTimer.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// While the row count is unknown the timer keeps ticking every 2 seconds; the first tick
        /// after layout stops it and reports once.
        /// </summary>
        private void DelayReportTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (iOneRowCount > 0)
                {
                    _delayReprotTimer.Stop();
                    ReportCardShowEvent();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports which cards are in the viewport, from the scroll offset and CardHeight. Each
        /// live-card presenter is reported at most once per list, through setReportPid. Promotion
        /// cards are reported separately, up to three per call.
        /// </summary>
        private void ReportCardShowEvent()
        {
            try
            {
                if (vCacheList.Count <= 0)
                {
                    return;
                }

                var offset = pageEntry.scrViewer.VerticalOffset;

                double height = pageEntry.ActualHeight;
                int iRowIndex = 0;
                double iOffsetToRowStart = 0;
                // Near the top the margin shrinks the usable height. Further down the offset is
                // turned into a row index, and the part of the first row scrolled past is added to
                // the height. With offset 500 and CardHeight 209: 490 gives row 2 with 72 px
                // scrolled, so a 700 px view is treated as 772 px.
                if (offset <= iPageTopMargin)
                {
                    height -= (iPageTopMargin - offset);
                }
                else
                {
                    offset -= iPageTopMargin;
                    iRowIndex = (int)(offset / CardHeight);
                    iOffsetToRowStart = (offset % CardHeight);
                    height += iOffsetToRowStart;
                }

                // Partial rows count as visible: 772/209 is 3 with a remainder, giving 4 rows.
                int iNeedShowRow = (int)(height / CardHeight);
                if ((height % CardHeight) > 0)
                {
                    ++iNeedShowRow;
                }

                int iNotifyShowCount = 0;
                int iCurStartIndex = 0;
                int iCurEndIndex = 0;
                int iCurShowLastIndex = 0;
                bool bReportBigCard = false;
                // The first two rows share space with the big card, so indexes are shifted by its
                // width. Row 0 with 4 visible rows and 5 per row ends at 0+20-1-5=14. From row 2
                // on, the start is row*5-5, so the example above covers indexes 5 to 24. Index 0
                // is always the big card, and index i is vCacheList[i-1].
                if (iRowIndex < 2)
                {
                    if (iRowIndex == 1)
                    {
                        iCurEndIndex = iOneRowCount - 3 + 1;
                        iCurShowLastIndex = iCurEndIndex + iNeedShowRow * iOneRowCount - 1 - 3;
                        bReportBigCard = true;
                    }
                    else
                    {
                        iCurShowLastIndex = iCurEndIndex + iNeedShowRow * iOneRowCount - 1 - 5;
                    }
                }
                else
                {
                    iCurStartIndex = iRowIndex * iOneRowCount - 5;
                    iCurShowLastIndex = iCurStartIndex + iNeedShowRow * iOneRowCount - 1;
                }
                // Clamped to the cache count because the last index maps to vCacheList[Count-1].
                if (iCurShowLastIndex > vCacheList.Count)
                {
                    iCurShowLastIndex = vCacheList.Count;
                }

                List<string> vContentList = new List<string>();
                // In row 1 the big card is reported explicitly as well. The shared set keeps it
                // from being reported twice when the loop starts at index 0.
                if (bReportBigCard)
                {
                    if (!setReportPid.Contains(BigCardInfo.lPresenterId))
                    {
                        string sReportCard = string.Format("{{\"anchor_uid\":\"{0}\",\"game_id\":\"{1}\",\"indexpos\":\"{2}\",\"traceid\":\"{3}\"}}",
                            BigCardInfo.lPresenterId, BigCardInfo.iGameId, BigCardInfo.iIndexPos, BigCardInfo.sTraceId);
                        vContentList.Add(sReportCard);
                        setReportPid.Add(BigCardInfo.lPresenterId);
                    }
                }

                for (int i = iCurStartIndex; i <= iCurShowLastIndex; ++i)
                {
                    CardInfoItem item = null;
                    if (i == 0)//big card
                    {
                        item = BigCardInfo;
                    }
                    else
                    {
                        item = vCacheList[i - 1];
                    }
                    if (item.eCardType == CardViewType.kPromotionCard)
                    {
                        ++iNotifyShowCount;
                        if (iNotifyShowCount < 4)//只报三个活动卡片
                        {
                            var vData = GetActivityCardReportPropList(item);
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/activity_card", "曝光活动卡片", vData, "首页", "活动卡片");
                        }
                    }
                    else if (CardViewType.kLiveCard == item.eCardType)
                    {
                        if (!setReportPid.Contains(item.lPresenterId))
                        {
                            string sReportCard = string.Format("{{\"anchor_uid\":\"{0}\",\"game_id\":\"{1}\",\"indexpos\":\"{2}\",\"traceid\":\"{3}\"}}",
                                item.lPresenterId, item.iGameId, item.iIndexPos, item.sTraceId);

                            vContentList.Add(sReportCard);
                            setReportPid.Add(item.lPresenterId);
                        }
                    }
                }

                // Live-card records are sent as JSON arrays of up to six: every sixth record
                // closes and sends a batch, and the rest go in a final batch. Thirteen records
                // make batches of 6, 6 and 1. When the count is a multiple of six the buffer is
                // left holding only "[" and no empty batch is sent.
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                int iCount = 0;
                foreach(string sValue in vContentList)
                {
                    sb.Append(sValue);
                    ++iCount;
                    if (iCount % 6 == 0)
                    {
                        sb.Append("]");
                        if (sb.Length > 3)
                        {
                            List<Tuple<string, string>> list = new List<Tuple<string, string>> { };
                            list?.Add(new Tuple<string, string>($"content_list",sb.ToString()));
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片", list, "首页", "直播卡片");
                        }
                        sb.Clear();
                        sb.Append("[");
                    }
                    else if (iCount != vContentList.Count)
                    {
                        sb.Append(",");
                    }
                }
                if (sb.Length > 3)
                {
                    sb.Append("]");
                    List<Tuple<string, string>> lst = new List<Tuple<string, string>> { };
                    lst?.Add(new Tuple<string, string>($"content_list", sb.ToString()));
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片", lst, "首页", "直播卡片");
                    sb.Clear();
                }
            }
            catch
            {
            }
        }
        #endregion
        #region advertise
        /// <summary>
        /// Hides the first bound card whose iIndexPos matches. If it sat in List1, AdjustListType
        /// moves the next item up into its slot.
        /// </summary>
        public void deleteAdvCard(int index)
        {
            foreach (var item in vCardList)
            {
                if (item.iIndexPos == index)
                {
                    item.bShowItem = false;
                    if (item.eListType == CardListType.List1)
                    {

                        AdjustListType();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Serializes the advertise plugin call in GetResCacheRootDir, which is static and may run
        /// on any thread.
        /// </summary>
        private static object lockAdvertiseObj = new object();
        /// <summary>
        /// One AdvMediaCard per ad index, created on the UI thread by SetHomePageAdv.
        /// OnEntryScrollOffsetChange forwards scroll changes to each of them.
        /// </summary>
        public Dictionary<int, AdvMediaCard> AdvMediaCardDict { get; set; }
        private const string ADVTAG = "Advertise";
        //获取首页信息流实体
        public CardInfoItem SetHomePageAdv(MCard mCard, CardInfoItem resItem)
        {
            try
            {
                // Builds an ad card from the first ad entry of the record. The slot is handed to
                // the advertise plugin, which returns an encoded ad vector. Only slot 8 is read,
                // and only its first ad. Returns null when there is no ad entry, the vector is
                // empty, or the ad has neither image nor video. If the plugin call fails the
                // result is also null.
                if (mCard.vAdCard == null || mCard.vAdCard.Count <= 0)
                {
                    LogUtils.Error(ADVTAG, "信息流卡片广告信息（首页）：MapAllAdvertiseInfo is empty.");
                    return null;
                }
                AdvertiseJce jce = null;

                var advCard = mCard.vAdCard[0];
                if (advCard != null && advCard.iType == (int)ZENTERIX.LiveListAdvertisementType.TYPEMEDIAJCE)
                {
                    ZENTERIX.SlotAd slotAd = advCard.tAttachedSlotAd;
                    // The slot id is overwritten with 8 before the plugin call, matching the key
                    // read from the decoded map below.
                    slotAd.id = 8;
                    Dictionary<string, object> cfData = new Dictionary<string, object>() { { "PostSlotAdInfo", slotAd } };
                    if (!PluginService.Instance.GetBusData("Zenterix.Advertise.dll", cfData))
                    {
                        LogUtils.Error(ADVTAG, "信息流卡片广告信息（首页）：调用Advertise失败，ret is false.");
                    }
                    else
                    {
                        var jceName = typeof(AdvertiseJce).ToString();
                        // The plugin writes its reply into the same dictionary, keyed by the full
                        // name of AdvertiseJce.
                        jce = WupHelper.JceToResp<AdvertiseJce>(cfData[jceName] as JceStruct);
                    }
                }

                if (jce != null)
                {
                    var infoVec = WupHelper.ByteToResp<AdvertiseInfoVec>(jce.Bytes);
                    var allAdvertiseInfo = infoVec.MapAllAdvertiseInfo;

                    if (allAdvertiseInfo == null || allAdvertiseInfo.Count <= 0)
                    {
                        LogUtils.Error(ADVTAG, "信息流卡片广告信息（首页）：MapAllAdvertiseInfo is empty.");
                        return null;
                    }

                    if (allAdvertiseInfo.ContainsKey(8))
                    {
                        var advertise = allAdvertiseInfo[8];
                        if (advertise != null)
                        {
                            var dic = allAdvertiseInfo[8].MapAdvertiseInfo;
                            if (dic != null && dic.Count > 0)
                            {
                                var pair = dic.First();
                                var adItem = pair.Value;
                                if (adItem != null)
                                {
                                    // Uses iAdvCardNum as the ad's index and increments it below.
                                    // The list handler resets it per reply, so ads in one list get
                                    // 0, 1, 2 in order.
                                    resItem.tAdvInfo = new AdvertiseModel();
                                    resItem.tAdvInfo.iAdvInedx = iAdvCardNum;
                                    resItem.tAdvInfo.sImageUrl = adItem.ImageUrl;
                                    resItem.tAdvInfo.sId = adItem.Id;
                                    resItem.tAdvInfo.sTitle = adItem.Title;
                                    resItem.tAdvInfo.iInteractionType = adItem.InteractionType;
                                    resItem.tAdvInfo.sLandingUrl = adItem.LandingUrl;
                                    resItem.tAdvInfo.sSe = adItem.Se;
                                    resItem.tAdvInfo.LandingType = adItem.LandingType;
                                    resItem.tAdvInfo.sVideoUrl = adItem.VideoUrl;
                                    resItem.tAdvInfo.sBrand = adItem.Brand;
                                    resItem.tAdvInfo.sTraceId = adItem.traceid;
                                    resItem.tAdvInfo.iTemplateId = adItem.templateid;
                                    resItem.tAdvInfo.lElementId = adItem.elementid;
                                    resItem.tAdvInfo.iTemplateid = adItem.templateid;
                                    resItem.tAdvInfo.sGameid = adItem.gameid;
                                    resItem.tAdvInfo.sActionTxt = adItem.ActionTxt;
                                    // A missing sound info is replaced by a default object. Muting
                                    // follows only an explicit SoundSwitch of false.
                                    if (adItem.SoundInfo == null)
                                    {
                                        adItem.SoundInfo = new VelreNex.TeldaTix.AdvertiseSoundInfo();
                                    }
                                    resItem.tAdvInfo.SoundInfo = adItem.SoundInfo;
                                    resItem.tAdvInfo.bVolumeMute = false;
                                    if (resItem.tAdvInfo.SoundInfo !=null && resItem.tAdvInfo.SoundInfo.SoundSwitch == false)
                                    {
                                        resItem.tAdvInfo.bVolumeMute = true;
                                    }
                                    if (string.IsNullOrEmpty(resItem.tAdvInfo.sActionTxt))
                                    {
                                        resItem.tAdvInfo.sActionTxt = "立即查看";
                                    }
                                    // Image ads use showSec as the duration; video ads convert
                                    // VideoDuration from milliseconds, so 15000 becomes 15.
                                    if (string.IsNullOrEmpty(resItem.tAdvInfo.sVideoUrl))
                                    {
                                        resItem.tAdvInfo.bVideoAdv = false;
                                        resItem.tAdvInfo.iDuration = adItem.showSec;
                                    }
                                    else
                                    {
                                        resItem.tAdvInfo.bVideoAdv = true;
                                        resItem.tAdvInfo.iDuration = adItem.VideoDuration / 1000;
                                    }
                                    iAdvCardNum++;
                                    if (string.IsNullOrEmpty(resItem.tAdvInfo.sVideoUrl))
                                    {
                                        resItem.tAdvInfo.sVideoUrl = "";
                                        resItem.tAdvInfo.bVideoAdv = false;
                                    }
                                    resItem.eCardType = CardViewType.kAdMediaCard;

                                    // A QR ad asks the plugin for a 180-pixel QR image. If none
                                    // comes back the ad falls back to the normal layout. Non-QR
                                    // ads get default tips, no image and the normal layout.
                                    if (!string.IsNullOrEmpty(adItem.QRCodeUrl))
                                    {
                                        if (!string.IsNullOrEmpty(adItem.QRCodeTips))
                                        {
                                            resItem.tAdvInfo.sQRCodeTips = adItem.QRCodeTips;
                                        }
                                        resItem.tAdvInfo.iLocalType = adItem.QRCodeMode;
                                        Dictionary<string, object> cfData = new Dictionary<string, object>() { { "GetQRCodeImage", null }, { "url", adItem.QRCodeUrl }, { "pixel", 180 } };
                                        PluginService.Instance.GetBusData("Zenterix.Advertise.dll", cfData); ;
                                        resItem.tAdvInfo.QRImage = cfData["GetQRCodeImage"] as BitmapImage;
                                        if (resItem.tAdvInfo.QRImage == null)
                                        {
                                            resItem.tAdvInfo.iLocalType = VelreNex.TeldaTix.MediaAdvLocalType.Normal;
                                            LogUtils.Error(ADVTAG, "信息流卡片广告信息（首页）：下发二维码类型，但是二维码图片获取失败");
                                        }
                                    }
                                    else
                                    {
                                        resItem.tAdvInfo.sQRCodeTips = "扫码了解详情";
                                        resItem.tAdvInfo.QRImage = null;
                                        resItem.tAdvInfo.iLocalType = VelreNex.TeldaTix.MediaAdvLocalType.Normal;
                                    }
                                    resItem.tAdvInfo.bFirstPlay = true;
                                    // Fire-and-forget: the cover image arrives later on
                                    // tAdvInfo.CoverImage, and failures are only logged.
                                    LoadImageAsync(resItem, "homepage", 240, false);
                                    LogUtils.Log(ADVTAG, "信息流卡片广告信息（首页）：" + $"Id：{adItem.Id}, LandingUrl：{adItem.LandingUrl}, Brand：{adItem.Brand}," +
                                        $" Title：{adItem.Title}, ActionTxt：{adItem.ActionTxt}, VideoUrl:{adItem.VideoUrl}, ImageUrl:{adItem.ImageUrl}, Duration:{resItem.tAdvInfo.iDuration}");
                                    if (!string.IsNullOrEmpty(adItem.QRCodeTips) || !string.IsNullOrEmpty(adItem.QRCodeUrl))
                                    {
                                        LogUtils.Log(ADVTAG, string.Format("信息流卡片广告信息（首页）：点扫一体类型广告。Mode:{0}，Tips:{1}，Url:{2}", adItem.QRCodeMode, adItem.QRCodeTips, adItem.QRCodeUrl));
                                    }

                                    if (string.IsNullOrEmpty(resItem.tAdvInfo.sVideoUrl) && string.IsNullOrEmpty(resItem.tAdvInfo.sImageUrl))
                                    {
                                        LogUtils.Error(ADVTAG, "信息流卡片广告信息（首页）：sVideoUrl sImageUrl 为空，不显示");
                                        return null;
                                    }
                                    
                                }
                            }
                        }
                    }

                    // The media-card registry is only touched on the UI thread; each ad index gets
                    // one AdvMediaCard, and existing entries are kept.
                    if (resItem.tAdvInfo != null)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            if (AdvMediaCardDict == null)
                            {
                                AdvMediaCardDict = new Dictionary<int, AdvMediaCard>();
                                AdvMediaCardDict.Add(resItem.tAdvInfo.iAdvInedx, new AdvMediaCard());
                            }
                            else
                            {
                                if (!AdvMediaCardDict.ContainsKey(resItem.tAdvInfo.iAdvInedx))
                                {
                                    AdvMediaCardDict.Add(resItem.tAdvInfo.iAdvInedx, new AdvMediaCard());
                                }
                            }
                        });
                    }
                    return resItem;

                }
                else LogUtils.Error(ADVTAG, "信息流卡片广告信息（首页）：调用Advertise失败，info为空.");
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, "信息流卡片广告信息（首页）：" + ex.ToString());
            }
            return null;
        }
        /// <summary>
        /// Downloads the ad's image at width w, always saving to file and keeping it in memory only
        /// when bCache is true, then stores it on the ad model. Being async void, it catches its
        /// own exceptions so none escape to the caller.
        /// </summary>
        private async void LoadImageAsync(CardInfoItem resItem , string businessName, int w, bool bCache)
        {
            var uri = resItem.tAdvInfo.sImageUrl;
            try
            {
                var downInfo = new ImageFunc.DownLoadImageInfo();
                downInfo.Url = uri;
                downInfo.BusinessName = businessName;
                downInfo.ImageWidth = w;
                downInfo.SaveMemory = bCache;
                downInfo.SaveFile = true;
                resItem.tAdvInfo.CoverImage = await ImageFunc.GetIconImageAsync(downInfo);
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, "信息流卡片广告信息（首页）：图片下载失败,Url=" + uri + ", ex=" + ex.ToString());
            }
        }
        #region ad resource
        /// <summary>
        /// Requests an ad resource download by posting a message whose resource id is
        /// "HomePageAdv_" plus the MD5 of the URL, so the same URL always maps to the same id. An
        /// empty or whitespace URL is rejected.
        /// </summary>
        public static void DownLoadResource(string sUrl, string sResPath, string fileType)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    LogUtils.Error(ADVTAG, $"信息流卡片广告信息（首页）：url is empty");
                    return;
                }

                //获取md5码
                var sUrlMd5 = StringTools.GetStringMD5(ref sUrl);
                var resId = "HomePageAdv_" + sUrlMd5;
                LogUtils.Log(ADVTAG, $"信息流卡片广告信息（首页）：Going to download activityprop res: fileType={fileType}, sUrl={sUrl}, sResPath={sResPath}, sUrlMd5={sUrlMd5}");
                MsgService.PostMsg(new AdvertiseDownloadRes { sResId = resId, sUrl = sUrl, sResPath = sResPath , sFileType = fileType});
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, $"信息流卡片广告信息（首页）：+ " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the ad resource cache folder reported by the advertise plugin. A folder under
        /// the app resource cache is the fallback when the call fails or the key is missing.
        /// </summary>
        public static string GetResCacheRootDir()
        {
            var resCacheRootDir = Path.Combine(FXService.Instance.AppResCache, @"SeldaNo\" + "AdvMedia");
            try
            {
                Dictionary<string, object> cfData = new Dictionary<string, object>() { { "GetResCacheRootDir", null } };
                lock (lockAdvertiseObj)
                {
                    if (!PluginService.Instance.GetBusData("Zenterix.Advertise.dll", cfData))
                    {
                        throw new Exception("信息流卡片广告信息（首页）：获取ResCacheRootDir失败");
                    }
                }
                if (cfData.ContainsKey("GetResCacheRootDir"))
                {
                    resCacheRootDir = (string)cfData["GetResCacheRootDir"];
                    return resCacheRootDir;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, "GetPlayerVolume Exception: " + ex.Message);
            }
            return resCacheRootDir;
        }
        #endregion
        #region eumlator
        /// <summary>
        /// Builds an emulator card from the record's first emulator entry. Unless the debug option
        /// forces it, the user must support both the game center and emulator launch. An empty
        /// landing action is replaced by a fixed default page. Corner marks follow the same rules
        /// as live cards.
        /// </summary>
        public CardInfoItem SetHomePageEmuator(MCard mCard, string traceid, CardInfoItem resItem)
        {
            try
            {
                if (mCard.vEmulator == null || mCard.vEmulator.Count <= 0)
                {
                    LogUtils.Error(ADVTAG, "PC模拟器卡片：mCard.vEmulator is empty.");
                    return null;
                }
                // ForceEmulatorCard is read only when the debug marker file exists; a missing
                // entry yields -9999, which does not force.
                bool bForce = false;
                if (File.Exists("C:\\huyatest1111.test"))
                {
                    bForce = GetDebugValue("ForceEmulatorCard") > 0;
                }
                if (!bForce)
                {
                    if (!CheckGameCenterSupport())
                    {
                        LogUtils.Error(ADVTAG, "PC模拟器卡片：用户已不支持游戏中心");
                        return null;
                    }
                    if (!CheckEmulatorSupport())
                    {
                        LogUtils.Error(ADVTAG, "PC模拟器卡片：用户已不支持启动模拟器");
                        return null;
                    }
                }
                var emulatorCard = mCard.vEmulator[0];
                resItem.tEmulator = new EmulatorModel();
                resItem.tEmulator.sTitle = emulatorCard.sTitle;
                resItem.tEmulator.sLandingUrl = emulatorCard.sAction;
                if (string.IsNullOrEmpty(resItem.tEmulator.sLandingUrl))
                    resItem.tEmulator.sLandingUrl = "https://www.live-portal.example";
                resItem.tEmulator.lEmulatorGameId = emulatorCard.lGameId;
                resItem.tEmulator.sDesc = emulatorCard.sDesc;
                resItem.tEmulator.sCover = emulatorCard.sCover;
                // tButton is dereferenced without a check; a null button throws, and the catch
                // below returns null.
                resItem.tEmulator.sButtonText = emulatorCard.tButton.sText;
                resItem.tEmulator.sTraceId = traceid;
                if (emulatorCard.vCornerMark != null)
                {
                    int iSetTextIconCount = 0;
                    foreach (var corner in emulatorCard.vCornerMark)
                    {
                        if (corner.iPos == 4)
                        {
                            resItem.sAudienceCount = corner.sText;
                        }
                        else if (corner.iPos == 2 && corner.sText != null)
                        {
                            if (iSetTextIconCount < 2)
                            {
                                if (corner.sText.Contains("蓝光"))
                                {
                                    resItem.sBlueLight = corner.sText;
                                }
                                else if (!string.IsNullOrEmpty(corner.iBackImage)){
                                    resItem.sRightTopTextIconBgUrl = corner.iBackImage;
                                    resItem.sRightTopTextIconUrl = corner.sIcon;
                                    resItem.sRightTopTextIconTextColor = corner.sTextColor;
                                    resItem.sRightTopTextIconText = corner.sText;
                                }
                                else
                                {
                                    resItem.sRightTopNormalText = corner.sText;
                                    resItem.sRightTopNormalIcon = corner.sIcon;
                                }
                                ++iSetTextIconCount;
                            }

                        }
                        else if (corner.iPos == 1
                            && string.IsNullOrEmpty(resItem.sLeftTopTextIconText)
                            && string.IsNullOrEmpty(resItem.sLeftTopNormalText))
                        {
                            if (!string.IsNullOrEmpty(corner.iBackImage))
                            {
                                resItem.sLeftTopTextIconBgUrl = corner.iBackImage;
                                resItem.sLeftTopTextIconUrl = corner.sIcon;
                                resItem.sLeftTopTextIconTextColor = corner.sTextColor;
                                resItem.sLeftTopTextIconText = corner.sText;
                            }
                            else
                            {
                                resItem.sLeftTopNormalText = corner.sText;
                            }
                        }
                    }
                }
                LogUtils.Log(ADVTAG, $"PC模拟器卡片：gameid：{emulatorCard.lGameId}, sTitle：{emulatorCard.sTitle}, sDesc：{emulatorCard.sDesc}, sCover：{emulatorCard.sCover}," +
                    $" sButtonText：{emulatorCard.tButton.sText}, sLandingUrl：{emulatorCard.sAction}");
                resItem.eCardType = CardViewType.kEmulatorCard;
                return resItem;
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, "PC模拟器卡片：" + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Asks the game-center proxy plugin whether game center V1 is supported. A failed call,
        /// missing key or exception all count as unsupported.
        /// </summary>
        private bool CheckGameCenterSupport()
        {
            try
            {
                Dictionary<string, object> cfData = new Dictionary<string, object>() { { "GetSupportGameCenterV1", null } };
                if (!PluginService.Instance.GetBusData("Zenterix.GameCenterProxy.dll", cfData))
                {
                    LogUtils.Error(ADVTAG, "CheckGameCenterSupport error, ret is false.");
                    return false;
                }
                if (cfData.ContainsKey("SupportGameCenterV1"))
                    return (bool)cfData["SupportGameCenterV1"];
                return false;
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Same pattern as CheckGameCenterSupport, but the plugin answers under the same key the
        /// request used.
        /// </summary>
        private bool CheckEmulatorSupport()
        {
            try
            {
                Dictionary<string, object> cfData = new Dictionary<string, object>() { { "GetSupportEmulator", null } };
                if (!PluginService.Instance.GetBusData("Zenterix.GameCenterProxy.dll", cfData))
                {
                    LogUtils.Error(ADVTAG, "CheckGameCenterSupport error, ret is false.");
                    return false;
                }
                if (cfData.ContainsKey("GetSupportEmulator"))
                    return (bool)cfData["GetSupportEmulator"];
                return false;
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Reads an integer from the DebugOption section of the debug marker file; -9999 means the
        /// entry or file is missing.
        /// </summary>
        public int GetDebugValue(string optionName)
        {
            try
            {
                var val = Win32.GetPrivateProfileInt("DebugOption", optionName, -9999, @"C:\huyatest1111.test");
                return (int)val;
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, string.Format("exception=>{0}", ex));
            }
            return -9999;
        }

        /// <summary>
        /// Reads a string of up to 255 bytes from the same section and decodes the returned byte
        /// count as UTF-8. The default "-9999" comes back when the entry is missing.
        /// </summary>
        private string GetDebugString(string optionName)
        {
            try
            {
                var strRetVal = new byte[255];
                int iRetValCount = Win32.GetPrivateProfileString("DebugOption", optionName, "-9999", strRetVal, strRetVal.Length, @"C:\huyatest1111.test");
                return Encoding.UTF8.GetString(strRetVal, 0, iRetValCount);
            }
            catch (Exception ex)
            {
                LogUtils.Error(ADVTAG, string.Format("exception=>{0}", ex));
            }
            return "-9999";
        }
        #endregion
        #endregion

        #region Player control command
        /// <summary>
        /// Creates the video window once, sized to the first card's grid. It passes its native
        /// handle to the process manager, creating the handle if needed, and subscribes to
        /// disconnects. Without a view, or with a window already created, it does nothing.
        /// </summary>
        private void CreateVideoWindow()
        {
            try
            {
                if (pageEntry == null)
                {
                    return;
                }

                if (videoWnd != null)
                {
                    return;
                }

                videoWnd = new VideoWindow();
                videoWnd.Width = pageEntry.gdFirstCard.ActualWidth;
                videoWnd.Height = pageEntry.gdFirstCard.ActualHeight;
                videoWnd.InitByEntry(pageEntry);
                processMgr.hClientWnd = new WindowInteropHelper(Window.GetWindow(videoWnd)).EnsureHandle();
                processMgr.EventDisConnected += ProcessMgr_EventDisConnected;
            }
            catch
            {
            }
        }
        private VideoWindow videoWnd = null;
        /// <summary>
        /// Forwards the scroller's offset to the video window and to every ad media card so they
        /// can track their position; the sender must be a ScrollViewer.
        /// </summary>
        public void OnEntryScrollOffsetChange(object sender)
        {
            ScrollViewer scrView = (sender as ScrollViewer);
            double dCurOffset = scrView.VerticalOffset;
            videoWnd?.OnEntryViewScrollOffsetChange(dCurOffset);
            if (AdvMediaCardDict != null)
            {
                foreach (var item in AdvMediaCardDict)
                {
                    item.Value?.OnEntryViewScrollOffsetChange(scrView);
                }
            }
        }

        /// <summary>
        /// Restarts the current stream by requesting a new CDN token, skipping the room checks. It
        /// does nothing until HandleLivingStream has chosen a stream.
        /// </summary>
        public void ReplayVideo(string sSourceFrom)
        {
            try
            {
                if (curStreamItem != null && curStreamItem.MultiStreamInfo != null && curStreamItem.StreamInfo != null)
                {
                    ReqStreamCdnUrl(curStreamItem, (int)HYVideoSituation.kVideoSituationStartPlay, sSourceFrom);
                }
            }
            catch
            {
            }
        }

        #region command

        /// <summary>
        /// Each read builds a new command. Executing it flips the play button. Without a player
        /// connection, hiding the button restarts the whole big-card chain; with a connection, it
        /// calls PauseVideo. A pause or play click is reported according to the new button state.
        /// </summary>
        public DelegateCommand PlayOrPauseCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        bPlayBtnVisible = !bPlayBtnVisible;
                        if (!processMgr.bPipeConnected)
                        {
                            if (!bPlayBtnVisible)
                            {
                                ReqBigCardLivingInfo(lCurBigCardPid);
                            }
                        }
                        else
                        {
                            PauseVideo();
                        }
                        List<Tuple<string, string>> dictStatistics = GetLiveCardReportPropList(BigCardInfo, iBigCardRoomId, false, false);
                        if (bPlayBtnVisible)
                        {
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/pause", "点击暂停按钮", dictStatistics, "首页", "播放器/暂停按钮");
                        }
                        else
                        {
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/play", "点击播放按钮", dictStatistics, "首页", "播放器/播放按钮");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常：" + ex.Message);
                    }
                });
            }
        }
        private DateTime dtLastRefreshBigCard = new DateTime(0);
        public DelegateCommand RefreshCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Refreshes closer than 2 seconds apart are ignored and logged.
                        if ((DateTime.Now.Subtract(dtLastRefreshBigCard)).TotalSeconds < 2)
                        {
                            LogHelper.LogError("refresh big card too frequency!");
                            return;
                        }
                        dtLastRefreshBigCard = DateTime.Now;
                        DoRefreshBigCardInfo();
                        List<Tuple<string, string>> dictStatistics = GetLiveCardReportPropList(BigCardInfo, iBigCardRoomId, false, false);
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/refresh", "播放器/刷新按钮", dictStatistics, "首页", "播放器/刷新按钮");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常：" + ex.Message);
                    }

                });
            }
        }

        /// <summary>
        /// Hides the play button, so CanPlayVideo can pass, and restarts the living-info chain for
        /// the current big card if it has a presenter.
        /// </summary>
        public void DoRefreshBigCardInfo()
        {
            try
            {
                bPlayBtnVisible = false;
                if (BigCardInfo.lPresenterId > 0)
                {
                    ReqBigCardLivingInfo(BigCardInfo.lPresenterId);
                }
            }
            catch
            {
            }
        }
        private int _iOldVolumeValue { get; set; }
        public DelegateCommand OpenVolumeCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // A parameter of 1 mutes and remembers the current volume. Any other
                        // number restores the remembered volume, or 20 if it is 0. A non-numeric
                        // parameter throws and is only logged.
                        if (int.Parse(obj.ToString() ?? string.Empty) == 1)
                        {
                            _iOldVolumeValue = iVolumeValue;
                            iVolumeValue = 0;
                        }
                        else
                        {
                            if (_iOldVolumeValue > 0)
                            {
                                iVolumeValue = _iOldVolumeValue;
                            }
                            else
                            {
                                iVolumeValue = 20;
                            }
                        }
                        List<Tuple<string, string>> list = new List<Tuple<string, string>> { };
                        list?.Add(new Tuple<string, string>($"status", iVolumeValue>0 ? "1" : "0"));
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/volume", "点击音量按钮", list, "首页", "播放器/音量按钮");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常：" + ex.Message);
                    }
                });
            }
        }
        #endregion
        /// <summary>
        /// Fills the player's stream description from the chosen stream, the CDN reply and the big
        /// card's ids, then starts playback at the current volume. The uid is the logged-in one or
        /// the anonymous one. A non-positive presenter id stops here with a log line.
        /// </summary>
        private void PlayMedia(VideoStartInfo videoInfo, VideoStreamItem streamItem, int iSituation)
        {
            try
            {
                long lUid = FXService.Instance.bLogined ? FXService.Instance.lUid : FXService.Instance.lAnonymousUid;
                QuaneRex.StreamInfo stream = new QuaneRex.StreamInfo();
                stream.lPid = lCurBigCardPid;
                stream.lUid = lUid;
                stream.lTid = lBigCardTid;
                stream.lSid = lBigCardSid;
                stream.sNick = sBigCardNick;
                stream.sFlvUri = videoInfo.sFlvUrl;
                stream.sFlvUrlSuffix = streamItem.StreamInfo.sFlvUrlSuffix;
                stream.sFlvAntiCode = streamItem.StreamInfo.sFlvAntiCode;
                stream.iCurLine = streamItem.LineIndex;
                stream.bIsH265 = videoInfo.bIsH265;
                stream.iCurRate = videoInfo.iBitRate;
                stream.iLiveRate = streamItem.LiveRate;
                stream.vFlvIPList = streamItem.StreamInfo.vFlvIPList;
                stream.vP2pIPList = streamItem.StreamInfo.vP2pIPList;
                stream.sStreamName = streamItem.StreamInfo.sStreamName;
                stream.iIsP2PSupport = streamItem.StreamInfo.iIsP2PSupport;
                stream.sP2PUrl = streamItem.StreamInfo.sP2pUrl;
                stream.sP2PUrlSuffix = streamItem.StreamInfo.sP2pUrlSuffix;
                stream.sP2PAntiCode = streamItem.StreamInfo.sP2pAntiCode;
                stream.lFreeFlag = streamItem.StreamInfo.lFreeFlag;
                stream.iIsHEVCSupport = streamItem.StreamInfo.iIsHEVCSupport;
                stream.sRspFlvAntiCode = videoInfo.sFlvAnticode;
                stream.iHEVCBitRate = streamItem.MultiStreamInfo.iHEVCBitRate;
                // The login mode takes the same 0/1 value as the line-type flag.
                stream.iIsUseZenterixStream = streamItem.LineIndex == ((int)StreamLineTypeEnum.LINETYPE_ZENTERIX) ? 1 : 0;
                stream.iLoginMode = stream.iIsUseZenterixStream;
                stream.mpExtArgs = streamItem.StreamInfo.mpExtArgs;
                stream.iUserBehavior = (int)HYBehaviorType.kUserBehaviorOther;
                stream.iSituation = iSituation;
                stream.iScene = (int)HYVideoScene.kVideoScenePC;
                stream.iCompatibleFlag = streamItem.MultiStreamInfo.iCompatibleFlag;
                stream.iLastUserSelectBitRate = -1;
                stream.iDefaultBitRateFromServer = -1;
                stream.vLiveBitrate = streamItem.vLineBitrate;

                if (stream.lPid <= 0)
                {
                    LogHelper.LogInfo(string.Format("Play Video Args Exception: Pid={0}, Tid={1}, Sid={2}", stream.lPid, stream.lTid, stream.lSid));
                    return;
                }
                processMgr.DoBegin(iVolumeValue, stream);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Removes the heartbeat report keys for the current card and stops the player as not
        /// completed. ReqLiveList and ReqBigCardLivingInfo call it before each new request.
        /// </summary>
        public void StopVideo()
        {
            try
            {
                SetWelriToReportKey(false, lCurBigCardPid, BigCardInfo.iGameId);

                processMgr?.Stop((int)HYPlayAction.PlayAction_Uncompletely);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the heartbeat report keys and asks the player to pause.
        /// </summary>
        public void PauseVideo()
        {
            try
            {
                SetWelriToReportKey(false, lCurBigCardPid, BigCardInfo.iGameId);

                processMgr?.Pause();
            }
            catch
            {
            }
        }
        public void ChangeVideoVolume(int iVolume)
        {
            processMgr?.ChangeVolume(iVolume);
        }
        /// <summary>
        /// Tells the player process that its window size changed.
        /// </summary>
        public void NoticePlayerWndSizeChange()
        {
            try
            {
                processMgr?.NoticeWindowMessage((int)HYWindowMsg.WindowMsg_WindowSizeChange);
            }
            catch
            {
            }
        }

        /// <summary>
        /// When the player connection drops while the card could play, the player is asked to
        /// change its video engine through the normal channel.
        /// </summary>
        private void ProcessMgr_EventDisConnected(object sender, EventArgs e)
        {
            try
            {
                if (CanPlayVideo())
                {
                    processMgr.ChangeVideoEngine((int)HYVideoChanel.kChangeChanelWithNormal);
                }
            }
            catch
            {
            }
        }
        #endregion
        #region helper fuction
        /// <summary>
        /// Video may play only when the view exists, the first card is visible, the scroll position
        /// allows it and the play button is hidden. Any exception counts as false.
        /// </summary>
        private bool CanPlayVideo()
        {
            bool bRet = false;
            try
            {
                bRet = pageEntry != null && pageEntry.gdFirstCard.IsVisible && bCanShowByScrollOffset && bPlayBtnVisible == false;
            }
            catch
            {
            }
            return bRet;
        }


        /// <summary>
        /// Success hides the blur. On failure the blur is shown, and the first failure for a
        /// presenter re-requests its living info. A second failure for the same presenter, with no
        /// new list in between, marks the card kStreamError.
        /// </summary>
        public void OnPlayerBufferResult(bool bSuccess)
        {
            try
            {
                if (bSuccess)
                {
                    vPlayerArea = new Point(-1, -1);
                }
                else
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            vPlayerArea = new Point(0, 0);
                            if (lLastErrorPid == lCurBigCardPid)
                            {
                                eBigCardState = BigCardLiveStateType.kStreamError;
                            }
                            else if (lCurBigCardPid > 0)
                            {
                                lLastErrorPid = lCurBigCardPid;
                                ReqBigCardLivingInfo(lCurBigCardPid);
                            }
                        }
                        catch
                        {
                        }
                    });
                }
            }
            catch
            {
            }
        }
        #endregion
        #region config
        /// <summary>
        /// Restores the volume pair from homepage2_config.json in the config folder. A missing,
        /// empty or unreadable file leaves the defaults.
        /// </summary>
        private void LoadConfig()
        {
            try
            {
                string sConfigFile = Path.Combine(FXService.Instance.AppConfigPath, "homepage2_config.json");
                if (!File.Exists(sConfigFile))
                {
                    return;
                }
                string sJson = "";
                using (StreamReader sr = new StreamReader(sConfigFile))
                {
                    sJson = sr.ReadToEnd();
                }

                if (string.IsNullOrEmpty(sJson))
                {
                    LogHelper.LogError("home page config json isEmpty");
                    return;
                }

                HomePage2Setting setting = JsonSerializer.Deserialize<HomePage2Setting>(sJson);
                if (setting == null)
                {
                    LogHelper.LogError("home page config is null");
                    return;
                }

                iVolumeValue = setting.videoVolume;
                _iOldVolumeValue = setting.oldVideoVolume;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the current and remembered volume to the same file on app exit, overwriting it;
        /// errors are swallowed.
        /// </summary>
        private void SaveConfig()
        {
            try
            {
                HomePage2Setting setting = new HomePage2Setting();
                setting.videoVolume = iVolumeValue;
                setting.oldVideoVolume = _iOldVolumeValue;

                string sConfigFile = Path.Combine(FXService.Instance.AppConfigPath, "homepage2_config.json");
                string sJson = JsonSerializer.Serialize(setting, (System.Text.Json.JsonSerializerOptions)null);
                using (StreamWriter sw = new StreamWriter(sConfigFile))
                {
                    sw.Write(sJson);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region MyRegion
        /// <summary>
        /// Builds ordered report properties for a card. The room id is added only when positive,
        /// and trace id and index position only when requested.
        /// </summary>
        public List<Tuple<string, string>> GetLiveCardReportPropList(CardInfoItem item, int iRoomId, bool bAddTraceId, bool bAddIndexPos = false)
        {
            List<Tuple<string, string>> result = new List<Tuple<string, string>>();
            try
            {
                result.Add(new Tuple<string, string>($"anchor_uid", item.lPresenterId.ToString()));
                result.Add(new Tuple<string, string>($"game_id", item.iGameId.ToString()));
                if (iRoomId > 0)
                {
                    result.Add(new Tuple<string, string>($"room_id", iRoomId.ToString()));
                }
                if (bAddTraceId)
                {
                    result.Add(new Tuple<string, string>($"traceid", item.sTraceId));

                }
                if (bAddIndexPos)
                {
                    result.Add(new Tuple<string, string>($"indexpos", item.iIndexPos.ToString()));
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Report properties for a promotion card, using its report id as the activity id.
        /// </summary>
        public List<Tuple<string, string>> GetActivityCardReportPropList(CardInfoItem item)
        {
            List<Tuple<string, string>> result = new List<Tuple<string, string>>();
            try
            {
                result.Add(new Tuple<string, string>($"activity_id", item.lReportId.ToString()));
                result.Add(new Tuple<string, string>($"url", item.sJumpUrl));
                result.Add(new Tuple<string, string>($"traceid", item.sTraceId));
                result.Add(new Tuple<string, string>($"indexpos", item.iIndexPos.ToString()));


            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Presenter ids already reported as shown for the current list; CheckRefreshLiveList
        /// clears it.
        /// </summary>
        private HashSet<long> setReportPid = new HashSet<long>();
        /// <summary>
        /// Adds or removes, according to insert, the three heartbeat keys for the playing card: a
        /// fixed "0/0" cid, the presenter uid and the game id.
        /// </summary>
        private void SetWelriToReportKey(bool insert, long pid, int gameId)
        {
            BelvaTra.Report.WelriTo.SetHeartKey("cid", "0/0", insert);
            BelvaTra.Report.WelriTo.SetHeartKey("ayyuid", pid.ToString(), insert);
            BelvaTra.Report.WelriTo.SetHeartKey("game_id", gameId.ToString(), insert);
        }
        #endregion
    }

}
