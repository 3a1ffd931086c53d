/*
 * Keeps the state of a followed-streamers page and its small navigation strip, driven by bus
 * messages, a five-minute timer, a server push signal and UI commands. For a logged-in user a
 * reload runs as a chain of callbacks: a set of uids with replays (fetched again only when it is
 * missing, empty or from an earlier day), then the subscription list, then a replay-history uid
 * list. Three temp lists carry items between those callbacks under _reloadLock, and the merged
 * list is published on the UI thread as SubscribeItems. SubscribeItems then feeds the game-type
 * filter, the 60-item pages in vPaginationItems, a navigation list of at most ten items and one
 * avatar. A logged-out user gets a recommendation list instead. A separate uid set, filled from a
 * full-list request and push notices, answers UserSubscribeListReq bus messages.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using DaldeVio.Helpers;
using DaldeVio.Module.Person;
using DaldeVio.Module.Search.Model;
using DaldeVio.Module.Subscribe.Model;
using BelvaTra;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using Wup;
using Debug = System.Diagnostics.Debug;
using BelvaTra.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using ZENTERIX;
using IXRANIA;

namespace DaldeVio.Module.Subscribe.ViewModel
{
    /// <summary>
    /// Bindable view model used mostly through Instance; its constructor wires up the bus, the
    /// timer, the push signal and the sort option, so each instance it creates does all of that
    /// again.
    /// </summary>
    public class SubscribeVm : ViewModelBase
    {
        /// <summary>
        /// Returns the single lazily built instance; the first read runs the constructor and so
        /// starts bus registration, the refresh timer and the push registration.
        /// </summary>
        public static SubscribeVm Instance
        {
            get { return Lazy.Value; }
        }

        /// <summary>
        /// Lazy&lt;T&gt; built with only a factory uses thread-safe execution-and-publication mode,
        /// so two threads reading Instance at once still get one object.
        /// </summary>
        private static readonly Lazy<SubscribeVm> Lazy = new Lazy<SubscribeVm>(() => new SubscribeVm());

        /// <summary>
        /// Page size used both to count pages in ChangeSelectedTag and to slice items in
        /// DoPagination, so both stay in step when it changes.
        /// </summary>
        private const int MaxItemCountPerPage = 60;

        /// <summary>
        /// Bus endpoint for this view model; it receives the registered message types and is passed
        /// as sender when UpdateSubscribeState is posted.
        /// </summary>
        private MsgBusImpl _subscribeBusImpl;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so the
        /// reload it starts must not touch bound collections directly.
        /// </summary>
        private System.Timers.Timer _freshSubscribeTimer;

        /// <summary>
        /// The timer's first tick comes five minutes after start, so loading the sort option after
        /// starting the timer still happens before any timed reload reads it.
        /// </summary>
        public SubscribeVm()
        {
            this.InitMsgBusImpl();
            this.InitSubscribeAction();
            this.InitPushNotice();
            this.InitFreshSubscribeTimer();
            this.InitSubSortSelected();
            // On application exit the current sort choice is written to local settings, so the
            // next start's InitSubSortSelected restores it.
            FXService.Instance.ActAppExit += DoOnAppExited;
        }

        /// <summary>
        /// Registers the message types this view model listens to and hooks OnInvokeBusRecv as the
        /// receive callback; any exception is only logged, which leaves the page without bus
        /// updates.
        /// </summary>
        private void InitMsgBusImpl()
        {
            try
            {
                if (this._subscribeBusImpl == null)
                {
                    this._subscribeBusImpl = new MsgBusImpl();
                }

                // Each registration key is the full type name from typeof(...).ToString();
                // OnInvokeBusRecv compares against the same strings, so a type added here needs a
                // matching branch there.
                this._subscribeBusImpl.Registers.Add(typeof(BeginLiving).ToString());
                this._subscribeBusImpl.Registers.Add(typeof(LeaveRoom).ToString());
                this._subscribeBusImpl.Registers.Add(typeof(RefreshPage).ToString());
                this._subscribeBusImpl.Registers.Add(typeof(UpdateSubscribeState).ToString());
                this._subscribeBusImpl.Registers.Add(typeof(SubscribeReq).ToString());
                this._subscribeBusImpl.Registers.Add(typeof(UserSubscribeListReq).ToString());
                // The callback is set before Register so that no message delivered right after
                // registration arrives with no handler.
                this._subscribeBusImpl.InvokeBusRecv = OnInvokeBusRecv;
                MsgService.Register(this._subscribeBusImpl);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Dispatches one bus message by uri, decoding the byte payload with WupHelper.ByteToResp
        /// into the matching type; bcross and the decoded lTopWnd are forwarded to Subscribe or
        /// DelSubscribe for the verification window; any exception is logged and the message
        /// dropped.
        /// </summary>
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false,
            Dictionary<string, object> objMap = null)
        {
            try
            {
                if (uri == typeof(BeginLiving).ToString())
                {
                    //显示开播并定位
                    var rspBegin = WupHelper.ByteToResp<BeginLiving>(data.ToArray());
                    if (rspBegin == null) return;
                    // The entered room is highlighted only when the message reports entering and
                    // iLiving is nonzero; entering a room that is not live, or any exit, clears
                    // the highlight to 0.
                    if (rspBegin.bEnter && rspBegin.iLiving != 0)
                    {
                        SubSelectedPid = rspBegin.lPid;
                    }
                    else
                    {
                        SubSelectedPid = 0;
                    }
                }
                else if (uri == typeof(LeaveRoom).ToString())
                {
                    // Unlike the other branches there is no null check here, so a payload that
                    // fails to decode throws and ends in the outer catch.
                    var rsp = WupHelper.ByteToResp<LeaveRoom>(data.ToArray());
                    // Only a leave message with bEnter false clears the highlight; one with bEnter
                    // true leaves SubSelectedPid as it is.
                    if (rsp.bEnter == false)
                    {
                        SubSelectedPid = 0;
                    }
                }
                else if (uri == typeof(RefreshPage).ToString())
                {
                    //退出房间,需要刷新页面
                    if (SubscribeUiVisible)
                    {
                        ReqSubscribeListByTime();
                        WelriTo.ReportEventWithPropParam("pageview/page", "", null, "订阅");
                    }
                }
                else if (uri == typeof(SubscribeReq).ToString())
                {
                    //订阅请求
                    var rspSubscribeReq = WupHelper.ByteToResp<SubscribeReq>(data.ToArray());
                    if (rspSubscribeReq == null) return;
                    // iSubscribeType 0 subscribes and 1 unsubscribes; any other value is ignored
                    // without a log line.
                    if (rspSubscribeReq.iSubscribeType == 0)
                    {
                        Subscribe(rspSubscribeReq.lUserId,
                            rspSubscribeReq.sSource, bcross, rspSubscribeReq.lTopWnd);
                    }
                    else if (rspSubscribeReq.iSubscribeType == 1)
                    {
                        DelSubscribe(rspSubscribeReq.lUserId,
                            rspSubscribeReq.sSource, bcross, rspSubscribeReq.lTopWnd);
                    }
                }
                else if (uri == typeof(UserSubscribeListReq).ToString())
                {
                    //key页定制化订阅主播需求
                    UserSubscribeListReq msg = WupHelper.ByteToResp<UserSubscribeListReq>(data.ToArray());
                    // The decoded message may be null; OnRecvUserSubscribeListReqMsg returns at
                    // once in that case.
                    OnRecvUserSubscribeListReqMsg(msg);
                }
                else
                {
                    // A new subscription triggers a full server reload, while an unsubscribe only
                    // removes the matching item locally through OnRemoveSubscribe, with no
                    // request.
                    if (uri == typeof(UpdateSubscribeState).ToString())
                    {
                        var rspUpdate = WupHelper.ByteToResp<UpdateSubscribeState>(data.ToArray());
                        if (rspUpdate == null) return;
                        //订阅 状态更新
                        if (rspUpdate.bSubscribe)
                        {
                            ReqSubscribeList();
                        }
                        else
                        {
                            OnRemoveSubscribe(rspUpdate.lPid);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Login flag set only by InitSubscribeModel from FXService; ReqSubscribeList returns early
        /// while it is false, and RaiseSubscribeOneAvatar uses it to choose between SubscribeItems
        /// and _recommendList.
        /// </summary>
        private bool _bIsLogin;
        public bool bIsLogin
        {
            get { return this._bIsLogin; }
            set { SetProperty(ref this._bIsLogin, value); }
        }

        /// <summary>
        /// Plain auto-property without change notification, set from outside; it only gates whether
        /// a RefreshPage message reloads the list.
        /// </summary>
        public bool SubscribeUiVisible { get; set; }

        /// <summary>
        /// Card width and height default to 295 by 230 and are bound by the view; nothing in this
        /// class changes them.
        /// </summary>
        private double _subscribeCardWidth = 295;
        public double SubscribeCardWidth
        {
            get { return this._subscribeCardWidth; }
            set { this.SetProperty(ref this._subscribeCardWidth, value); }
        }

        private double _subscribeCardHeight = 230;
        public double SubscribeCardHeight
        {
            get { return this._subscribeCardHeight; }
            set { this.SetProperty(ref this._subscribeCardHeight, value); }
        }

        private ObservableCollection<SubscribeItem> _vSubscribeItems = new ObservableCollection<SubscribeItem>();
        public ObservableCollection<SubscribeItem> SubscribeItems
        {
            get { return this._vSubscribeItems; }
            set
            {
                // Side effects run only when SetProperty reports a change, that is on a whole new
                // collection; in-place edits such as OnRemoveSubscribe's Remove bypass this setter
                // and call RaiseSubscribeNaviList themselves.
                if (this.SetProperty(ref this._vSubscribeItems, value))
                {
                    RaiseSubscribeNaviList();
                    RaiseSubscribeOneAvatar();
                }
            }
        }

        private bool _showSubscribeAvatar;
        public bool ShowSubscribeAvatar
        {
            get { return this._showSubscribeAvatar; }
            set { this.SetProperty(ref this._showSubscribeAvatar, value); }
        }

        private BitmapImage _subscribeAvatar;
        public BitmapImage SubscribeAvatar
        {
            get { return this._subscribeAvatar; }
            set { this.SetProperty(ref this._subscribeAvatar, value); }
        }

        /// <summary>
        /// Picks the first live item, from SubscribeItems when logged in or from _recommendList
        /// when not, and loads its avatar at size 40 into SubscribeAvatar; with no live item or a
        /// blank URL the avatar is hidden.
        /// </summary>
        private void RaiseSubscribeOneAvatar()
        {
            try
            {               
                string avatarUrl = "";
                if (bIsLogin)
                {
                    var item = SubscribeItems.Where(x => x.bLive).Take(1).FirstOrDefault();
                    if (item != null && item.bLive)
                    {
                        avatarUrl = item.sAvtar;
                    } 
                }
                else
                {//未登录有推荐数据时
                    var item = _recommendList.Where(x => x.bLive).Take(1).FirstOrDefault();
                    if (item != null && item.bLive)
                    {
                        avatarUrl = item.sAvtar;
                    } 
                }
                
                if (!string.IsNullOrWhiteSpace(avatarUrl))
                {
                    // The cache key is computed from the URL and the same size arguments passed to
                    // the loader, so the callback can tell its own image apart from one delivered
                    // for another key.
                    var sImageMd5 = DaldeVio.Helpers.Helper.GetUrlMd5(avatarUrl, 40, 0);
                    DaldeVio.Helpers.Helper.GetFileCacheImageOrDownLoad(sImageMd5, avatarUrl, 40, 0, (key, image) =>
                    {
                        if (key == sImageMd5)
                        {
                            if (image == null)
                            {
                                // A failed download yields null, which is replaced by the packaged
                                // default photo so the bound image is never empty for a matching
                                // key.
                                image = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/DaldeVio;Component/Resources/default_photo.png");
                            }
                            this.SubscribeAvatar = image;
                        }
                        // The flag is set even when the key does not match, so the avatar already
                        // in SubscribeAvatar stays visible.
                        this.ShowSubscribeAvatar = true;
                    });
                }
                else
                {
                    this.ShowSubscribeAvatar = false;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Public field rather than a property, so changing it raises no binding notification;
        /// OnCallReqSubscribe reads it on each reply and DoOnAppExited saves it.
        /// </summary>
        public SubSortType SubSortSelected;

        private void InitSubSortSelected()
        {
            try
            {
                // A cast from int to an enum does not check the value, so any stored number
                // becomes a SubSortType; only SortByPopularity changes ordering in
                // OnCallReqSubscribe.
                int iSubSortOption = LocalSubscribeSetting.Instance.iSubSortOption;
                this.SubSortSelected = (SubSortType)iSubSortOption;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Switches the sort option, starts a reload so the next reply is ordered by it, and
        /// reports a click event carrying rankName.
        /// </summary>
        public void ReqSubscribeListBySubSortOption(SubSortType subSortType, string rankName)
        {
            try
            {
                // Choosing the option already active does nothing, so repeated clicks neither
                // reload nor report a second event.
                if (SubSortSelected == subSortType) return;

                SubSortSelected = subSortType;
                // The request sent below does not carry SubSortSelected; OnCallReqSubscribe orders
                // its reply by it.
                this.ReqSubscribeList();

                List<Tuple<string, string>> properties = new List<Tuple<string, string>>();
                properties.Add(new Tuple<string, string>("rank_name", rankName));
                WelriTo.ReportEventWithPropParam("click/rank_tab", "点击排序按钮", properties, "订阅", "排序按钮");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Copies the sort option into LocalSubscribeSetting and saves it; a failure is only logged
        /// and the previous stored value stays.
        /// </summary>
        private void DoOnAppExited()
        {
            try
            {
                var setting = LocalSubscribeSetting.Instance;
                setting.iSubSortOption = (int)this.SubSortSelected;
                setting.SaveSetting();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Set by the view; called on the UI thread after every published reload so the list
        /// scrolls back to its start.
        /// </summary>
        public Action ActScrollToHome { get; set; }

        /// <summary>
        /// Holds the current page as fresh copies of the SubscribeItems entries, rebuilt by
        /// DoPagination as a new collection each time.
        /// </summary>
        private ObservableCollection<SubscribeItem> _vPaginationItems = new ObservableCollection<SubscribeItem>();
        public ObservableCollection<SubscribeItem> vPaginationItems
        {
            get { return _vPaginationItems; }
            set { this.SetProperty(ref _vPaginationItems, value); }
        }

        /// <summary>
        /// Presenter id of the room the user is in, driven by BeginLiving and LeaveRoom messages; 0
        /// means no room highlighted.
        /// </summary>
        private long _subSelectedPid;
        public long SubSelectedPid
        {
            get { return _subSelectedPid; }
            set { this.SetProperty(ref _subSelectedPid, value); }
        }

        /// <summary>
        /// Last page index shown; a forced refresh from ChangeSelectedTag reopens this page instead
        /// of page 0.
        /// </summary>
        private int _currPageIndex = 0;
        private int _iPageCount = 0;

        /// <summary>
        /// Page count for the selected game type, computed as the ceiling of item count over
        /// MaxItemCountPerPage.
        /// </summary>
        public int iPageCount
        {
            get { return _iPageCount; }
            set { this.SetProperty(ref _iPageCount, value); }
        }

        /// <summary>
        /// Filter tabs filled once by InitSubscribeAction; each iGameType is compared with
        /// SubscribeItem.iGameType in GetSubscribePageItems.
        /// </summary>
        private ObservableCollection<GameTypeItem> _vGameTypeTag = new ObservableCollection<GameTypeItem>();
        public ObservableCollection<GameTypeItem> vGameTypeTag
        {
            get { return _vGameTypeTag; }
            set { this.SetProperty(ref _vGameTypeTag, value); }
        }

        /// <summary>
        /// Selected game type, where 0 means no filter; each reload reapplies it through
        /// ChangeSelectedTag.
        /// </summary>
        private int _iSelectedGameTypeTag = 0;
        public int iSelectedGameTypeTag
        {
            get { return _iSelectedGameTypeTag; }
            set { this.SetProperty(ref _iSelectedGameTypeTag, value); }
        }

        /// <summary>
        /// Time of the last throttled reload in ticks; 0 makes the first ReqSubscribeListByTime
        /// call always pass.
        /// </summary>
        private long _mLastRefreshTime = 0;

        /// <summary>
        /// Uids returned by the getByBusiness request, stays null until one succeeds;
        /// SetPlaybackItem uses membership in it to place non-live items in the replay or no-replay
        /// group.
        /// </summary>
        private HashSet<long> _playbackList;
        /// <summary>
        /// Only the calendar date of this value matters; ReqSubscribeList fetches the set again
        /// once the date differs from today.
        /// </summary>
        private DateTime _playbackObtainTime = DateTime.Now;


        /// <summary>
        /// Creates the timer on first call only and starts it; calling again just restarts the same
        /// timer without adding another Elapsed handler.
        /// </summary>
        private void InitFreshSubscribeTimer()
        {
            try
            {
                if (this._freshSubscribeTimer == null)
                {
                    this._freshSubscribeTimer = new System.Timers.Timer();
                    // 300000 ms is five minutes; AutoReset defaults to true, so the reload repeats
                    // every five minutes until the timer is stopped.
                    this._freshSubscribeTimer.Interval = 300000;
                    this._freshSubscribeTimer.Elapsed += (sender, e) =>
                    {
                        // Runs on a pool thread; ReqSubscribeList returns at once while logged
                        // out, so the timer costs nothing then.
                        this.ReqSubscribeList();
                    };
                }

                this._freshSubscribeTimer.Start();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Sets the fixed filter tabs; iGameType 0 is the "all" tab, and the other numbers must
        /// equal the game types the server puts on items for filtering to match.
        /// </summary>
        public void InitSubscribeAction()
        {
            this.vGameTypeTag = new ObservableCollection<GameTypeItem>()
            {
                new GameTypeItem()
                {
                    iGameType = 0,
                    sGameTypeName = "全部",
                },
                new GameTypeItem()
                {
                    iGameType = 1,
                    sGameTypeName = "网游竞技",
                },
                new GameTypeItem()
                {
                    iGameType = 2,
                    sGameTypeName = "单机热游",
                },
                new GameTypeItem()
                {
                    iGameType = 3,
                    sGameTypeName = "手游休闲",
                },
                new GameTypeItem()
                {
                    iGameType = 8,
                    sGameTypeName = "娱乐天地",
                },
            };
            
        }

        /// <summary>
        /// Reads the login state from FXService, not from the argument; logged in, it starts the
        /// list reload and the full uid-set request, which run independently; logged out, it clears
        /// the uid set and the page and fetches recommendations.
        /// </summary>
        public void InitSubscribeModel(bool bLogin)
        {
            this.bIsLogin = FXService.Instance.bLogined;

            if (this.bIsLogin)
            {
                this.ReqSubscribeList();
                this.ReqUserAllSubscribeToUidList();
            }
            else
            {
                // Clearing the uid set under its lock means later UserSubscribeListReq messages
                // answer with no uids until a new login refills it.
                this.ResetUserSubscribeList();
                // The clearing is queued to the UI thread because the collections are bound;
                // bIsLogin is checked again inside since a login can land between queueing and
                // running.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        //要重新检查状态
                        if (!this.bIsLogin)
                        {
                            vPaginationItems?.Clear();
                            SubscribeItems?.Clear();
                            SubscribeNaviList?.Clear();
                            // Recommendations replace the subscription data only while logged out;
                            // their callback refreshes the navigation list and avatar from
                            // _recommendList.
                            this.GetPcUnLoginRcmdSubscribers();
                        }
                    }
                    catch (Exception exce)
                    {
                        LogHelper.LogError("PersonVM ShowLevelPageCmd " + exce.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Throttles reloads to one per three seconds: calls at 0 s and 2 s send one reload, a call
        /// at 3.5 s sends another; the time is stored even when ReqSubscribeList returns early
        /// while logged out.
        /// </summary>
        public void ReqSubscribeListByTime()
        {
            if (DateTime.Now.Ticks - this._mLastRefreshTime > TimeSpan.FromSeconds(3).Ticks)
            {
                ReqSubscribeList();
                this._mLastRefreshTime = DateTime.Now.Ticks;
            }
        }

        /// <summary>
        /// Entry point of a reload; every path ends in ObtainSubscribeList, either directly or from
        /// the playback-set callback.
        /// </summary>
        public void ReqSubscribeList()
        {
            try
            {
                //未登录时退出
                if (!bIsLogin)
                {
                    return;
                }

                // The cached set is reused only if it is non-empty and was obtained today by date;
                // one obtained at 23:50 is fetched again by a call at 00:10, and an empty set is
                // fetched on every reload.
                if (this._playbackList != null && this._playbackList.Count > 0 && DateTime.Compare(_playbackObtainTime.Date, DateTime.Now.Date) == 0)
                {
                    this.ObtainSubscribeList();
                }
                else
                {
                    var req = new GetByBusinessReq();
                    req.business = 32;

                    var tafReqE = new TafReq();
                    tafReqE.reqPack = WupHelper.MakeupPacket(req, "videoInfo", "getByBusiness");
                    // OnCallReqPlaybackList continues the chain into ObtainSubscribeList whether
                    // or not this request succeeds.
                    tafReqE.OnCallRsp += OnCallReqPlaybackList;
                    NetService.Instance.Req(tafReqE);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Stores a new playback set on success; on any failure the previous set, possibly null,
        /// stays, and the finally block still requests the subscription list so the page reloads
        /// either way.
        /// </summary>
        private void OnCallReqPlaybackList(TafRsp tafRsp)
        {
            try
            {
                if (tafRsp == null || tafRsp.retCode != 0 || tafRsp.rspPack == null)
                {
                    string param = "GetByBusinessRsp rsp is null! ";
                    if (tafRsp != null)
                    {
                        param = $"GetByBusinessRsp rsp parm error! , retCode:{tafRsp.retCode}";
                    }
                    LogHelper.LogError(param);
                    return;
                }

                GetByBusinessRsp rsp = WupHelper.PacketToResp<GetByBusinessRsp>(tafRsp.rspPack);
                if (rsp != null)
                {
                    // Duplicate uids in datas collapse in the set; a null datas makes the HashSet
                    // constructor throw, which is logged and leaves the old set.
                    this._playbackList = new HashSet<long>(rsp.datas);
                    // Recording the time here starts the once-per-day reuse window checked in
                    // ReqSubscribeList.
                    this._playbackObtainTime = DateTime.Now;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                this.ObtainSubscribeList();
            }
        }

        /// <summary>
        /// Requests the user's subscription list; the reply is handled under _reloadLock so two
        /// overlapping reloads cannot fill the shared temp lists at the same time.
        /// </summary>
        private void ObtainSubscribeList()
        {
            try
            {
                var req = new SubscribeToListReq();
                req.tId = FXService.Instance.UserId();
                // The requester is also given as a Subscriber whose key is the current uid as a
                // decimal string.
                req.tFrom = new Subscriber() {iType = 1, sKey = FXService.Instance.lUid.ToString()};

                var tafReqE = new TafReq();
                tafReqE.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getSubscribeToUserList");
                tafReqE.OnCallRsp += rsp =>
                {
                    lock (this._reloadLock)
                    {
                        OnCallReqSubscribe(rsp);
                    }
                };
                NetService.Instance.Req(tafReqE);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Empties the three temp lists in place; callers hold _reloadLock, except the final clear
        /// in OnGetReplayVideo, which already runs under it.
        /// </summary>
        private void ClearTemp()
        {
            this._vNoPlaybackTemp?.Clear();
            this._vPlaybackTemp?.Clear();
            this._vLivingTemp?.Clear();
        }

        /// <summary>
        /// Not readonly, unlike the other two temp lists, so SetPlaybackItem recreates it if it is
        /// ever null.
        /// </summary>
        private List<SubscribeItem> _vNoPlaybackTemp = new List<SubscribeItem>();
        private readonly List<SubscribeItem> _vPlaybackTemp = new List<SubscribeItem>();
        private readonly List<SubscribeItem> _vLivingTemp = new List<SubscribeItem>();
        /// <summary>
        /// Serializes OnCallReqSubscribe and the replay-history callback, the only places the temp
        /// lists are filled and read.
        /// </summary>
        private readonly object _reloadLock = new object();

        /// <summary>
        /// The order of the reload pipeline matters. The three temp lists are cleared, then filled
        /// here, then read and cleared in OnGetReplayVideo. Both steps hold _reloadLock, and each
        /// reload passes its own copy of the lists to its history callback.
        /// </summary>
        private void OnCallReqSubscribe(TafRsp tafRsp)
        {
            try
            {
                SubscribeToUserListRsp rsp = WupHelper.PacketToResp<SubscribeToUserListRsp>(tafRsp.rspPack);
                if (rsp == null) return;
             
                // Emptying first keeps items from an earlier reload out of this one.
                this.ClearTemp();
                // Under popularity sorting, live channels are ordered by viewer count, highest
                // first; the sort is stable, so ties and the other streamers keep the server order.
                // The replay group is reordered later.
                if (this.SubSortSelected == SubSortType.SortByPopularity)
                {
                    // MergeSort is used because List<T>.Sort is not stable and the comment above
                    // relies on ties keeping server order.
                    var sorted = rsp.vSubscribers.ToArray();
                    MergeSort(sorted, CompareItemByCount);
                    rsp.vSubscribers = sorted.ToList();
                }
                foreach (var item in rsp.vSubscribers)
                {
                    // Live streamers are built here from tLive; everyone else goes through
                    // SetPlaybackItem, which reads the user profile instead.
                    if (item.bLiving)
                    {
                        var model = new SubscribeItem
                        {
                            bLive = true,
                            lPresenterId = item.tLive.lUid,
                            lUserId = item.tUserProfile != null && item.tUserProfile.tUserBase != null
                                ? item.tUserProfile.tUserBase.lUid
                                : item.tLive.lUid,
                            sGame = item.tLive.sGameName,
                            sNick = item.tLive.sNick,
                            sAvtar = item.tLive.sAvatarUrl,
                            iGameType = item.tLive.iGameType,
                            iGameId = item.tLive.iGameId
                        };

                        //去掉换行符，如果返回的直播间名称包含换行符的话
                        var sLiveDesc = item.tLive.sLiveDesc.Replace("\r", "");
                        sLiveDesc = sLiveDesc.Replace("\n", "");
                        model.sLiveDesc = sLiveDesc;
                        model.iSourceType = item.tLive.iSourceType;
                        // Counts above 10000 are shown in units of ten thousand with one truncated
                        // decimal: 123456 gives 12 and a decimal of 3456/1000 = 3, so "12.3万";
                        // 19999 gives "1.9万"; exactly 10000 stays "10000".
                        int attendeeCount = item.tLive.iAttendeeCount;
                        if (attendeeCount > 10000)
                        {
                            int iDec = attendeeCount % 10000;
                            iDec /= 1000;
                            attendeeCount /= 10000;
                            model.sCount = attendeeCount + $".{iDec}万";
                        }
                        else
                        {
                            model.sCount = attendeeCount.ToString();
                        }

                        model.sCoverImageUrl = item.tLive.sVideoCaptureUrl;
                        this._vLivingTemp.Add(model);
                    }
                    else
                    {
                        this.SetPlaybackItem(item);
                    }
                }

                // Only the replay group is sent for history lookup; GetVideoHisUponBatch snapshots
                // all three lists before this method returns and releases the lock.
                this.GetVideoHisUponBatch(_vPlaybackTemp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Asks which uids of the replay group have video history; because other reloads may clear
        /// the shared temp lists before the reply comes, the lists are copied now and restored in
        /// the callback.
        /// </summary>
        private void GetVideoHisUponBatch(List<SubscribeItem> items)
        {
            try
            {
                GetVideoHisUidListReq req = new GetVideoHisUidListReq();
                req.tId = FXService.Instance.UserId(false);

                // The uid list follows item order and may be empty; the request is sent even then,
                // and the reply still publishes the live and no-replay groups.
                req.vUid = new List<long>();
                foreach (var item in items)
                {
                    req.vUid.Add(item.lUserId);
                }

                var tafRsp = new TafReq();
                tafRsp.reqPack = WupHelper.MakeupPacket(req, "wupui", "getVideoHisUidList");
                // ToList copies the lists but not the items, so OnGetReplayVideo sets bPlayback on
                // the same SubscribeItem objects built in OnCallReqSubscribe.
                var living = this._vLivingTemp.ToList();
                var playback = items.ToList();
                var noPlayback = this._vNoPlaybackTemp.ToList();
                // Assigned with = rather than +=, so this is the request's only response handler.
                tafRsp.OnCallRsp = rsp =>
                {
                    lock (this._reloadLock)
                    {
                        // Restores this reload's snapshot into the shared lists under the lock, so
                        // OnGetReplayVideo reads exactly the items from this reply.
                        this.ClearTemp();
                        this._vLivingTemp.AddRange(living);
                        this._vPlaybackTemp.AddRange(playback);
                        this._vNoPlaybackTemp.AddRange(noPlayback);
                        this.OnGetReplayVideo(rsp);
                    }
                };

                NetService.Instance.Req(tafRsp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Marks replay items whose uid has history, orders that group with history first, then
        /// publishes live, replay and no-replay items in that order; a failed or empty reply skips
        /// the marking but still publishes.
        /// </summary>
        private void OnGetReplayVideo(TafRsp obj)
        {
            try
            {
                if (obj != null && obj.retCode == 0 && obj.rspPack != null)
                {
                    var rsp = WupHelper.PacketToResp<GetVideoHisUidListRsp>(obj.rspPack);

                    if (rsp != null)
                    {
                        foreach (var item in this._vPlaybackTemp)
                        {
                            if (rsp.vUid.Contains(item.lUserId))
                            {
                                item.bPlayback = true;
                            }
                            else
                            {
                                // Items without history lose their cover image, so only uids with
                                // video history show a capture picture.
                                item.sCoverImageUrl = "";
                            }
                        }
                    }
                }

                var tempArr = this._vPlaybackTemp.ToArray();
                // Arrays over 16 items use the stable MergeSort so entries with equal bPlayback
                // keep server order; smaller lists use List.Sort and are copied back to the array
                // afterwards.
                if (tempArr.Length > 16)
                {
                    MergeSort(tempArr, CompareByReplayState);
                }
                else
                {
                    this._vPlaybackTemp.Sort(CompareByReplayState);
                    tempArr = this._vPlaybackTemp.ToArray();
                }

                // The new collection is built off the UI thread and only handed over inside the UI
                // call, so bound views never see it half filled.
                var tempCol = new ObservableCollection<SubscribeItem>();
                foreach (var item in this._vLivingTemp)
                {
                    tempCol.Add(item);
                }

                foreach (var item in tempArr)
                {
                    tempCol.Add(item);
                }

                foreach (var item in this._vNoPlaybackTemp)
                {
                    tempCol.Add(item);
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    // Assigning a new collection fires the setter, which rebuilds the navigation
                    // list and avatar; ChangeSelectedTag with refreshAnyway true then keeps the
                    // current tag and page.
                    this.SubscribeItems = tempCol;
                    this.ChangeSelectedTag(this.iSelectedGameTypeTag, true);
                    this.ActScrollToHome?.Invoke();
                });
                // Clearing right after queuing is harmless to the UI, since tempCol holds its own
                // references to the items.
                this.ClearTemp();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Builds a non-live item from the user profile: the count is the subscriber count, the
        /// text is the signature, and a schedule is shown when either schedule string is non-empty;
        /// the item joins the replay group when its live uid is in _playbackList, otherwise the
        /// no-replay group.
        /// </summary>
        private void SetPlaybackItem(SubscriberStat v)
        {
            try
            {
                if (this._vNoPlaybackTemp == null)
                {
                    this._vNoPlaybackTemp = new List<SubscribeItem>();
                }

                var model = new SubscribeItem();
                // A null profile or profile base throws here; the catch logs it and the streamer
                // is left out of this reload.
                int iSubscribedCount = v.tUserProfile.tUserBase.iSubscribedCount;
                if (iSubscribedCount > 10000)
                {
                    int iDec = iSubscribedCount % 10000;
                    iDec /= 1000;
                    iSubscribedCount /= 10000;
                    model.sCount = iSubscribedCount + $".{iDec}万";
                }
                else
                {
                    model.sCount = iSubscribedCount.ToString();
                }

                model.bLive = v.bLiving;
                model.lUserId = v.tUserProfile.tUserBase.lUid;
                // Non-live items use the profile uid as presenter id too, so EnterWatch and
                // DelSubscribe get the same id for them.
                model.lPresenterId = model.lUserId;
                model.sNick = v.tUserProfile.tPresenterBase.sPresenterName;
                model.sAvtar = v.tUserProfile.tUserBase.sAvatarUrl;
                model.iGameType = v.tLive.iGameType;
                model.iGameId = v.tLive.iGameId;

                //去掉换行符，如果返回的直播间名称包含换行符的话
                var sLiveDesc = v.tUserProfile.tUserBase.sSign.Replace("\r", "");
                sLiveDesc = sLiveDesc.Replace("\n", "");
                model.sLiveDesc = sLiveDesc;

                // Either string alone is enough to show the schedule block; both strings are
                // copied as given, even if one is empty.
                if (v.tSchedule.sDescription != "" || v.tSchedule.sSchedule != "")
                {
                    model.bShowSchedule = true;
                    model.sScheduleTime = v.tSchedule.sSchedule;
                    model.sScheduleDescription = v.tSchedule.sDescription;
                }

                // Membership is tested with tLive.lUid while lUserId comes from the profile; with
                // a null set, every non-live item goes to the no-replay group.
                if (this._playbackList != null && this._playbackList.Contains(v.tLive.lUid))
                {
                    model.sCoverImageUrl = v.tLive.sVideoCaptureUrl;
                    this._vPlaybackTemp.Add(model);
                }
                else
                {
                    this._vNoPlaybackTemp.Add(model);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Orders live streamers before non-live ones and live ones by attendee count, highest
        /// first; for counts 500 and 800 it returns 1, placing the 800 item first; two non-live
        /// items compare equal.
        /// </summary>
        private static int CompareItemByCount(SubscriberStat item1, SubscriberStat item2)
        {
            try
            {
                if (item1.bLiving && item2.bLiving)
                {
                    var count1 = item1.tLive.iAttendeeCount;
                    var count2 = item2.tLive.iAttendeeCount;
                    if (count1 < count2)
                    {
                        return 1;
                    }
                    else if (count1 > count2)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else if (item1.bLiving)
                {
                    return -1;
                }
                else if (item2.bLiving)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return 0;
        }

        /// <summary>
        /// Puts items with bPlayback true before those without; equal states return 0, so a stable
        /// sort keeps their relative order.
        /// </summary>
        private static int CompareByReplayState(SubscribeItem item1, SubscribeItem item2)
        {
            try
            {
                if (item1.bPlayback && !item2.bPlayback)
                {
                    return -1;
                }
                else if (!item1.bPlayback && item2.bPlayback)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return 0;
        }

        /// <summary>
        /// Sends an addSubscribe request for pid; a transport failure is only logged, retCode 929
        /// opens the verification window, a server message is shown in a box, and only retCode 0
        /// with no message posts UpdateSubscribeState true and runs act.
        /// </summary>
        public void Subscribe(long pid, string source, bool bcross, long lTopWnd, Action act = null)
        {
            try
            {
                // Zero or negative ids are dropped before any request is sent or logged.
                if (pid <= 0) return;
                var reqMod = new ModRelationReq
                {
                    tId = FXService.Instance.UserId(),
                    lUid = pid,
                    iOp = 1
                };
                var tafReqE = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(reqMod, "huyauserui", "addSubscribe"),
                    OnCallRsp = delegate(TafRsp tafRsp)
                    {
                        try
                        {
                            if (0 != tafRsp.iSuccess || null == tafRsp.rspPack)
                            {
                                LogHelper.LogInfo($"Subscribe error, iSuccess:{tafRsp.iSuccess}");
                                return;
                            }

                            if (tafRsp.retCode == 929)
                            {
                                LogHelper.LogInfo($"Subscribe: 防黑产安全认证, pid:{pid}");
                                // bcross and lTopWnd come from the caller so the verification
                                // window opens for the right window; no subscription update is
                                // posted on this path.
                                PersonVM.Instance.ShowUserSafeVerifyWnd(bcross, lTopWnd);
                                return;
                            }

                            var rsp = WupHelper.PacketToResp<ModRelationRsp>(tafRsp.rspPack);
                            if (null == rsp)
                            {
                                LogHelper.LogError($"Subscribe: rsp null! pid={pid}");
                                return;
                            }

                            // Success needs both a zero retCode and an empty message; retCode 0
                            // with a message shows the box but counts as failure, so act is not
                            // run.
                            int subRet = (0 == tafRsp.retCode && rsp.sMessage.Length == 0) ? 1 : 0;
                            if (rsp.sMessage.Length != 0)
                            {
                                MsgBoxService.ShowAsync(new MsgBoxOption
                                {
                                    MsgText = rsp.sMessage,
                                    CancelVisible = false
                                });
                            }

                            if (subRet == 1)
                            {
                                //发送订阅状态更新消息
                                var update = new UpdateSubscribeState();
                                update.lPid = pid;
                                update.bSubscribe = true;
                                // The update goes out with this bus as sender; a receiver of
                                // UpdateSubscribeState with bSubscribe true reloads the list, as
                                // OnInvokeBusRecv does.
                                MsgService.PostMsg(update, MsgBusCrossMode.WpfApp, null, this._subscribeBusImpl);
                                act?.Invoke();
                            }

                            LogHelper.LogInfo($"Subscribe finish, pid:{pid}, code:{tafRsp.retCode}, msg:{rsp.sMessage}");
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(tafReqE);
                // Logged right after queueing the request, so this line appears before the
                // response is handled.
                LogHelper.LogInfo($"Subscribe: pid={pid},req source={source}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        /// <summary>
        /// Sends a delSubscribe request for pid, handled like Subscribe; on success it posts
        /// UpdateSubscribeState false, which OnInvokeBusRecv turns into a local OnRemoveSubscribe
        /// instead of a reload.
        /// </summary>
        public void DelSubscribe(long pid, string source, bool bcross, long lTopWnd)
        {
            try
            {
                if (pid <= 0) return;
                var reqMod = new ModRelationReq
                {
                    tId = FXService.Instance.UserId(),
                    lUid = pid,
                    iOp = 2
                };
                var tafReqE = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(reqMod, "huyauserui", "delSubscribe"),
                    OnCallRsp = delegate(TafRsp tafRsp)
                    {
                        try
                        {
                            if (0 != tafRsp.iSuccess || null == tafRsp.rspPack)
                            {
                                LogHelper.LogInfo($"DelSubscribe error, iSuccess:{tafRsp.iSuccess}");
                                return;
                            }
                            if (tafRsp.retCode == 929)
                            {
                                LogHelper.LogInfo($"DelSubscribe: 防黑产安全认证, pid:{pid}");
                                PersonVM.Instance.ShowUserSafeVerifyWnd(bcross, lTopWnd);
                                return;
                            }

                            var rsp = WupHelper.PacketToResp<ModRelationRsp>(tafRsp.rspPack);
                            if (null == rsp)
                            {
                                LogHelper.LogError($"DelSubscribe: rsp null! pid={pid},req source={source}");
                                return;
                            }

                            // A non-empty server message counts as failure even when retCode is 0,
                            // so the item stays in the list until a later reload.
                            bool bFail = (0 != tafRsp.retCode || rsp.sMessage.Length != 0);
                            if (rsp.sMessage.Length != 0)
                            {
                                MsgBoxService.ShowAsync(new MsgBoxOption
                                {
                                    MsgText = rsp.sMessage,
                                    CancelVisible = false
                                });
                            }

                            //数据处理
                            if (!bFail)
                            {
                                //发送订阅状态更新消息
                                var update = new UpdateSubscribeState();
                                update.lPid = pid;
                                update.bSubscribe = false;
                                MsgService.PostMsg(update, MsgBusCrossMode.WpfApp, null, this._subscribeBusImpl);
                            }

                            LogHelper.LogInfo($"DelSubscribe finish, pid:{pid}, code:{tafRsp.retCode}, msg:{rsp.sMessage}");
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(tafReqE);
                LogHelper.LogInfo($"DelSubscribe: pid={pid},req source={source}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        /// <summary>
        /// Stable top-down merge sort over the whole array; an empty array gives r = -1, so nothing
        /// runs, and an exception from the comparer is logged and leaves the array partly sorted.
        /// </summary>
        private static void MergeSort<T>(T[] array, Comparison<T> comparison)
        {
            try
            {
                MergeSort(array, 0, array.Length - 1, comparison);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Sorts the inclusive range p..r by splitting at the midpoint q, sorting each half and
        /// merging; ranges of one element return at once.
        /// </summary>
        private static void MergeSort<T>(T[] array, int p, int r, Comparison<T> comparison)
        {
            if (p < r)
            {
                int q = (p + r) / 2;
                MergeSort(array, p, q, comparison);
                MergeSort(array, q + 1, r, comparison);
                Merge(array, p, q, r, comparison);
            }
        }

        /// <summary>
        /// Merges the sorted inclusive runs p..q and q+1..r by copying them into two buffers and
        /// writing back in order; e.g. left [1,4] and right [2,3] write 1, 2, 3, then the right
        /// buffer is empty and 4 is copied to the last slot.
        /// </summary>
        private static void Merge<T>(T[] array, int p, int q, int r, Comparison<T> comparison)
        {
            T[] leftArray = new T[q - p + 1];
            T[] rightArray = new T[r - q];

            for (int i = 0; i < q - p + 1; i++)
            {
                leftArray[i] = array[p + i];
            }

            for (int j = 0; j < r - q; j++)
            {
                rightArray[j] = array[q + 1 + j];
            }

            int m = 0;
            int n = 0;

            for (int k = 0; k < r - p + 1; k++)
            {
                if (m < q - p + 1 && n < r - q)
                {
                    // Taking from the left on ties (<= 0) is what makes the sort stable, so equal
                    // items keep the order they had.
                    if (comparison(leftArray[m], rightArray[n]) <= 0)
                    {
                        array[p + k] = leftArray[m];
                        m++;
                    }
                    else
                    {
                        array[p + k] = rightArray[n];
                        n++;
                    }
                }
                else
                {
                    // Once one buffer is used up, the rest of the other is copied from slot p+k
                    // onward and the loop ends early.
                    if (m < q - p + 1 && n >= r - q)
                    {
                        for (int i = m; i < q - p + 1; i++)
                        {
                            array[p + k + i - m] = leftArray[i];
                        }

                        break;
                    }

                    if (m >= q - p + 1 && n < r - q)
                    {
                        for (int j = n; j < r - q; j++)
                        {
                            array[p + k + j - n] = rightArray[j];
                        }

                        break;
                    }
                }
            }
        }

        private DelegateCommand _videoPlayCmd;
        /// <summary>
        /// Lazily created command; a parameter that is not a SubscribeItem is ignored, otherwise
        /// the room opens with a business name that tags where the entry came from.
        /// </summary>
        public DelegateCommand VideoPlayCmd
        {
            get
            {
                return this._videoPlayCmd ?? (this._videoPlayCmd = new DelegateCommand(
                    (obj) =>
                    {
                        try
                        {
                            SubscribeItem item = (obj as SubscribeItem);
                            if (item == null) return;

                            EnterWatch(item, "关注列表");

                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("HistoryViewModel VideoPlayCmd " + e.Message);
                        }
                    }));
            }
        }

        private DelegateCommand _fullScrVideoPlayCmd;
        /// <summary>
        /// Same as VideoPlayCmd but tags the entry with a different business name for the
        /// full-screen list.
        /// </summary>
        public DelegateCommand FullScrVideoPlayCmd
        {
            get
            {
                return this._fullScrVideoPlayCmd ?? (this._fullScrVideoPlayCmd = new DelegateCommand(
                    (obj) =>
                    {
                        try
                        {
                            SubscribeItem item = (obj as SubscribeItem);
                            if (item == null) return;

                            EnterWatch(item, "全屏下关注列表");
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("HistoryViewModel FullScrVideoPlayCmd " + e.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Posts an EnterWatch message for the item's presenter id, not its user id, with a context
        /// string built by EntryRoomQuality for the click-into-room step.
        /// </summary>
        public void EnterWatch(SubscribeItem item, string sBusinessName)
        {
            try
            {
                EnterWatch msg = new EnterWatch();
                msg.bEnter = true;
                msg.lPid = item.lPresenterId;
                msg.sNick = item.sNick;
                msg.BusinessName = sBusinessName;
                msg.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.点击进入直播间, msg.lPid, "", "subscribe  to live room");
                MsgService.PostMsg(msg);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private DelegateCommand _deleteItemCmd;
        /// <summary>
        /// Asks for confirmation first; only a positive answer calls DelSubscribe, and the item
        /// leaves the list only after the server confirms and the update message comes back through
        /// the bus.
        /// </summary>
        public DelegateCommand DeleteItemCmd
        {
            get
            {
                return this._deleteItemCmd ?? (this._deleteItemCmd = new DelegateCommand(
                    (obj) =>
                    {
                        try
                        {

                            SubscribeItem subsIt = (obj as SubscribeItem);
                            if (subsIt == null) return;

                            MsgBoxOption msgBoxOption = new MsgBoxOption();
                            msgBoxOption.MsgText = "取消关注将收不到开播通知，是否取消？";
                            msgBoxOption.OkContent = "取消关注";
                            msgBoxOption.CancelContent = "否";
                            msgBoxOption.Act += (ret) =>
                            {
                                if (ret)
                                {
                                    // Passes the user id, fixed source "Person", no cross flag and
                                    // window 0, so a verification prompt opens with no specific
                                    // owner window.
                                    this.DelSubscribe(subsIt.lUserId, "Person", false, 0);
                                }
                            };
                            MsgBoxService.ShowAsync(msgBoxOption);

                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("HistoryViewModel deleteItemCmd " + e.Message);
                        }
                    }));
            }
        }

        private bool _bShowPageCtrl = false;

        /// <summary>
        /// True when the filtered list has more than one page of items; DoPagination updates it on
        /// every non-empty page build.
        /// </summary>
        public bool bShowPageCtrl
        {
            get { return _bShowPageCtrl; }
            set { this.Set(() => this.bShowPageCtrl, ref _bShowPageCtrl, value); }
        }

        /// <summary>
        /// Returns a new list of SubscribeItems, all of them for game type 0 or only those with
        /// that iGameType otherwise; returns null if reading the collection throws.
        /// </summary>
        private List<SubscribeItem> GetSubscribePageItems(int gameType)
        {
            try
            {
                List<SubscribeItem> vSubscribePageItems = null;
                if (gameType == 0)
                {
                    vSubscribePageItems = this.SubscribeItems.ToList();
                }
                else
                {
                    vSubscribePageItems = new List<SubscribeItem>(this.SubscribeItems.Where(subscribe => subscribe.iGameType == gameType));
                }
                return vSubscribePageItems;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        /// <summary>
        /// Switches the filter and rebuilds the page count and current page; the same tag is
        /// ignored unless refreshAnyway is true, in which case the current page index is kept
        /// instead of going back to page 0.
        /// </summary>
        public void ChangeSelectedTag(int gameType, bool refreshAnyway = false)
        {
            if (this.iSelectedGameTypeTag == gameType && !refreshAnyway) return;
            this.iSelectedGameTypeTag = gameType;

            var vSubscribePageItems = this.GetSubscribePageItems(gameType);

            //简单粗暴着代码，分几页
            int iPageItemCount = (vSubscribePageItems.Count / MaxItemCountPerPage);
            // 125 items give 125/60 = 2 full pages plus 1 for the remaining 5, so 3; 120 give 2;
            // an empty list gives 0.
            this.iPageCount = iPageItemCount + ((vSubscribePageItems.Count % MaxItemCountPerPage != 0) ? 1 : 0);

            int iPage = refreshAnyway ? _currPageIndex : 0;
            this.DoPagination(vSubscribePageItems, iPage);
        }

        /// <summary>
        /// iPage is an absolute zero-based page index, not an offset; DoPagination does no range
        /// check, so an index at or past iPageCount yields an empty page.
        /// </summary>
        public void OnNextPage(int iPage)
        {
            var vSubscribePageItems = this.GetSubscribePageItems(this.iSelectedGameTypeTag);
            this.DoPagination(vSubscribePageItems, iPage);
        }

        /// <summary>
        /// Copies the items of page iPage into new SubscribeItem objects, so page entries are
        /// separate from SubscribeItems; page 1 takes indices 60 to 119, cut off at the list's end.
        /// </summary>
        private void DoPagination(List<SubscribeItem> vSubscribePageItems, int iPage)
        {
            try
            {
                var vSubscribeTemp = new ObservableCollection<SubscribeItem>();

                // An empty or null source gives an empty page and returns before _currPageIndex
                // and bShowPageCtrl are updated, so both keep their earlier values.
                if (vSubscribePageItems == null || vSubscribePageItems.Count <= 0)
                {
                    this.vPaginationItems = vSubscribeTemp;
                    return;
                }

                int subscribeCount = vSubscribePageItems.Count;
                int beginIndex = iPage * MaxItemCountPerPage;
                int endIndex = beginIndex + MaxItemCountPerPage;
                for (int i = beginIndex; i < endIndex && i < subscribeCount; i++)
                {
                    var item = vSubscribePageItems[i];

                    // Every field is copied by hand, so a property added to SubscribeItem does not
                    // reach the page until it is copied here too.
                    var model = new SubscribeItem();
                    model.lPresenterId = item.lPresenterId;
                    model.lUserId = item.lUserId;
                    model.sGame = item.sGame;
                    model.sNick = item.sNick;
                    model.sAvtar = item.sAvtar;
                    model.iGameType = item.iGameType;
                    model.iGameId = item.iGameId;
                    model.sLiveDesc = item.sLiveDesc;
                    model.sCount = item.sCount;
                    model.sCoverImageUrl = item.sCoverImageUrl;
                    model.bLive = item.bLive;
                    model.bPlayback = item.bPlayback;
                    model.bShowSchedule = item.bShowSchedule;
                    model.lEndTime = item.lEndTime;
                    model.sScheduleTime = item.sScheduleTime;
                    model.sScheduleDescription = item.sScheduleDescription;
                    model.iSourceType = item.iSourceType;

                    vSubscribeTemp.Add(model);
                }

                //缓存切换不同的页
                _currPageIndex = iPage;
                this.vPaginationItems = vSubscribeTemp;
                // Paging controls show only when the filtered list holds more than 60 items, e.g.
                // 61 or more.
                bShowPageCtrl = (subscribeCount > MaxItemCountPerPage);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Removes the first item whose user id equals uid on the UI thread, then refreshes the
        /// navigation list and the current page; ids of 0 or less and ids not in the list change
        /// nothing.
        /// </summary>
        public void OnRemoveSubscribe(long uid)
        {
            if (uid <= 0)
            {
                return;
            }

            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    for (int i = 0; i < SubscribeItems.Count; i++)
                    {
                        var settingSwitch = SubscribeItems[i];

                        if (settingSwitch.lUserId == uid)
                        {
                            // Removal edits the collection in place and bypasses the
                            // SubscribeItems setter, so the refreshes below are called by hand.
                            SubscribeItems.Remove(settingSwitch);
                            if (i == 0)
                            {
                                //order变化重新刷新
                                RaiseSubscribeOneAvatar();
                            }
                            RaiseSubscribeNaviList();
                            this.ChangeSelectedTag(this.iSelectedGameTypeTag, true);
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        /// <summary>
        /// Every uid the current user follows, locked on the set itself; the full-list reply and
        /// push notices add to it, logout clears it, and OnRecvUserSubscribeListReqMsg reads it.
        /// </summary>
        private readonly HashSet<long> _setAllSubscribeUid = new HashSet<long>();
        private void ResetUserSubscribeList()
        {
            try
            {
                lock (this._setAllSubscribeUid)
                {
                    this._setAllSubscribeUid.Clear();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Requests every followed uid for the current user; the uid is stored in reqContext so the
        /// reply can be dropped if another user has logged in since.
        /// </summary>
        private void ReqUserAllSubscribeToUidList()
        {
            try
            {
                var req = new GetAllSubscribeToUidListReq();
                req.tId = FXService.Instance.UserId(false);
                req.lUid = req.tId.lUid;
                var tafRsp = new TafReq();
                tafRsp.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getAllSubscribeToUidList");
                tafRsp.reqContext = req.lUid;
                tafRsp.OnCallRsp += OnCallReqUserAllSubscribeUidList;
                NetService.Instance.Req(tafRsp);
                LogHelper.LogInfo($"req user all subscribe uid list, id:{req.lUid}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Adds the returned uids to the set without clearing it first, so adds from push notices
        /// that arrived earlier are kept; a reply for a uid other than the current one is logged
        /// and ignored.
        /// </summary>
        private void OnCallReqUserAllSubscribeUidList(TafRsp tafRsp)
        {
            try
            {
                if (tafRsp.retCode != 0 || tafRsp.rspPack == null)
                {
                    LogHelper.LogError($"req user all subscribe uid list fail, retCode:{tafRsp.retCode}");
                    return;
                }

                long reqID = (long)tafRsp.reqContext;
                if (reqID != FXService.Instance.lUid)
                {
                    LogHelper.LogError($"ignore user all subscribe uid list rsp, req uid:{reqID}, " +
                                       $"cur uid:{FXService.Instance.lUid}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetAllSubscribeToUidListRsp>(tafRsp.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError($"req user all subscribe uid list fail, rsp is null!");
                    return;
                }

                // A null or empty uid list leaves the set unchanged rather than emptying it.
                if (rsp.vAllUid != null && rsp.vAllUid.Count > 0)
                {
                    lock (this._setAllSubscribeUid)
                    {
                        foreach (var item in rsp.vAllUid)
                        {
                            if (!this._setAllSubscribeUid.Contains(item))
                            {
                                this._setAllSubscribeUid.Add(item);
                            }
                        }
                    }
                }

                LogHelper.LogInfo($"recv user all subscribe uid list rsp, req uid:{reqID},");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Applies a push notice to the uid set: only notices from the current user count, action 1
        /// adds lToUid, 2 removes it, and any other action is ignored; counts before and after are
        /// logged.
        /// </summary>
        private void OnUserRelationChangeNotice(List<byte> bytes)
        {
            try
            {
                var option = WupHelper.ByteToResp<UserRelationChangeNotice>(bytes.ToArray());
                if (option == null || option.lFromUid != FXService.Instance.lUid)
                {
                    return;
                }

                if (option.iAction != 1 && option.iAction != 2)
                {
                    return;
                }

                int iPreCount = 0;
                int iDstCount = 0;
                lock (this._setAllSubscribeUid)
                {
                    iPreCount = this._setAllSubscribeUid.Count;
                    if (option.iAction == 1)
                    {
                        if (!this._setAllSubscribeUid.Contains(option.lToUid))
                        {
                            this._setAllSubscribeUid.Add(option.lToUid);
                        }
                    }
                    else
                    {
                        // Removing a uid not in the set changes nothing, so old count and new
                        // count are logged equal.
                        this._setAllSubscribeUid.Remove(option.lToUid);
                    }
                    iDstCount = this._setAllSubscribeUid.Count;
                }

                LogHelper.LogInfo($"recv user subscribe change Notice, from id:{option.lFromUid}, " +
                                  $"to id:{option.lToUid}, action:{option.iAction}, old count:{iPreCount}, new count:{iDstCount}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //key页定制化订阅主播需求--开始
        internal void OnRecvUserSubscribeListReqMsg(UserSubscribeListReq msg)
        {
            // Answers a uid query from another page; an empty or null request list returns every
            // followed uid, otherwise the requested uids that are followed, in request order: set
            // {5,7} and request [7,9,7] return [7,7].
            try
            {
                if (msg == null || msg.info == null)
                    return;

                var rspMsg = new UserSubscribeListRsp();
                rspMsg.info = new SubscribeUserList();
                rspMsg.info.vUserList = new List<long>();
                // The request id is echoed unchanged so the requester can match the reply to its
                // query.
                rspMsg.info.lReqId = msg.info.lReqId;
                int iReqCount = 0;
                lock (this._setAllSubscribeUid)
                {
                    if (msg.info.vUserList == null || msg.info.vUserList.Count <= 0)
                    {
                        foreach (var item in this._setAllSubscribeUid)
                        {
                            rspMsg.info.vUserList.Add(item);
                        }
                    }
                    else
                    {
                        // iReqCount stays 0 in the return-everything branch, so the log shows a
                        // request count of 0 there.
                        iReqCount = msg.info.vUserList.Count;
                        foreach (var item in msg.info.vUserList)
                        {
                            if (this._setAllSubscribeUid.Contains(item))
                            {
                                rspMsg.info.vUserList.Add(item);
                            }
                        }
                    }
                }
                // Posted after the lock is released, so the bus call does not hold the uid set.
                MsgService.PostMsg(rspMsg);

                LogHelper.LogInfo($"recv get user subscribe list msg, reqId:{rspMsg.info.lReqId}, " +
                                  $"req count:{iReqCount}, rsp count:{rspMsg.info.vUserList.Count}, cur uid:{FXService.Instance.lUid}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        //--key页定制化订阅主播需求--结束

        #region 关注页拍脸

        private ObservableCollection<SubscribeItem> _subscribeNaviList = new ObservableCollection<SubscribeItem>();
        /// <summary>
        /// At most ten entries: live subscriptions when logged in, the first recommendations when
        /// logged out.
        /// </summary>
        public ObservableCollection<SubscribeItem> SubscribeNaviList
        {
            get { return this._subscribeNaviList; }
            set { this.Set(() => this.SubscribeNaviList, ref _subscribeNaviList, value); }
        }

        private bool _showNaviList;
        public bool ShowNaviList
        {
            get { return this._showNaviList; }
            set { this.SetProperty(ref this._showNaviList, value); }
        }

        /// <summary>
        /// Text shown when the navigation list is empty; it is only set when the list is hidden and
        /// left as is otherwise.
        /// </summary>
        private string _subscribeNaviListTip = "";
        public string SubscribeNaviListTip
        {
            get { return this._subscribeNaviListTip; }
            set { this.SetProperty(ref this._subscribeNaviListTip, value); }
        }

        #region 未登录态，拉接口数据

        /// <summary>
        /// Replaced as a whole in the finally block of the recommendation callback, never edited in
        /// place.
        /// </summary>
        private List<SubscribeItem> _recommendList = new List<SubscribeItem>();
        /// <summary>
        /// Requests recommended streamers for a logged-out user; the callback builds _recommendList
        /// and refreshes the navigation list and avatar.
        /// </summary>
        private void GetPcUnLoginRcmdSubscribers()
        {
            try
            {
                GetPcUnLoginRcmdSubscribersReq req = new GetPcUnLoginRcmdSubscribersReq();
                req.tId = FXService.Instance.UserId();

                TafReq tafReqE = new TafReq();
                tafReqE.reqPack = WupHelper.MakeupPacket(req, "wupui", "getPcUnLoginRcmdSubscribers");
                tafReqE.OnCallRsp += OnGetPcUnLoginRcmdSubscribers;
                NetService.Instance.Req(tafReqE);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Builds recommendation items the same way as live subscriptions, but bLive follows each
        /// streamer's live flag; whether it succeeds or fails, the finally block stores the list,
        /// so a failure leaves an empty recommendation list.
        /// </summary>
        void OnGetPcUnLoginRcmdSubscribers(TafRsp obj)
        {
            var tempRecommendList = new List<SubscribeItem>();
            try
            {
                // A null response object makes this line throw; the catch logs it and the finally
                // still stores the empty list.
                if (obj.iSuccess != 0 || null == obj.rspPack)
                {
                    LogHelper.LogError($"getPcUnLoginRcmdSubscribers fail, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null");
                    return;
                }

                GetPcUnLoginRcmdSubscribersRsp rsp = WupHelper.PacketToResp<GetPcUnLoginRcmdSubscribersRsp>(obj.rspPack);
                if (null == rsp)
                {
                    LogHelper.LogError("getPcUnLoginRcmdSubscribers fail, rsp is null.");
                    return;
                }

                List<SubscriberStat> list = rsp.vSubscribers;
                // An empty list is logged as a failure and ends with no recommendations and the
                // tip shown.
                if (list == null || !list.Any())
                {
                    LogHelper.LogError("getPcUnLoginRcmdSubscribers fail, list is null.");
                    return;
                }

                foreach (var item in list)
                {
                    var model = new SubscribeItem
                    {
                        bLive = item.bLiving,
                        lPresenterId = item.tLive.lUid,
                        lUserId = item.tUserProfile != null && item.tUserProfile.tUserBase != null
                            ? item.tUserProfile.tUserBase.lUid
                            : item.tLive.lUid,
                        sGame = item.tLive.sGameName,
                        sNick = item.tLive.sNick,
                        sAvtar = item.tLive.sAvatarUrl,
                        iGameType = item.tLive.iGameType,
                        iGameId = item.tLive.iGameId,
                        iSourceType = item.tLive.iSourceType,
                    };

                    //去掉换行符，如果返回的直播间名称包含换行符的话
                    var sLiveDesc = item.tLive.sLiveDesc.Replace("\r", "");
                    sLiveDesc = sLiveDesc.Replace("\n", "");
                    model.sLiveDesc = sLiveDesc;
                    int attendeeCount = item.tLive.iAttendeeCount;
                    if (attendeeCount > 10000)
                    {
                        int iDec = attendeeCount % 10000;
                        iDec /= 1000;
                        attendeeCount /= 10000;
                        model.sCount = attendeeCount + $".{iDec}万";
                    }
                    else
                    {
                        model.sCount = attendeeCount.ToString();
                    }

                    model.sCoverImageUrl = item.tLive.sVideoCaptureUrl;
                    tempRecommendList.Add(model);
                }
                LogHelper.LogInfo($"getPcUnLoginRcmdSubscribers finish, rsp.vSubscribers.Count:{rsp.vSubscribers.Count}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                // Replacing the list with a new one means readers such as RaiseSubscribeOneAvatar
                // never see one half built.
                this._recommendList = tempRecommendList;
                RaiseSubscribeNaviListUnLogin();
                RaiseSubscribeOneAvatar();
            }
        }

        /// <summary>
        /// Shows the first ten recommendations, live or not; with none, the list is hidden and a
        /// no-recommendation tip is set.
        /// </summary>
        private void RaiseSubscribeNaviListUnLogin()
        {
            try
            {
                var count = this._recommendList.Count;
                this.ShowNaviList = count > 0;
                if (!ShowNaviList)
                {
                    this.SubscribeNaviListTip = "暂无推荐主播";
                }

                var items = this._recommendList.Take(10);
                this.SubscribeNaviList = new ObservableCollection<SubscribeItem>(items);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #endregion

        #region 登陆态，SubscribeItems

        /// <summary>
        /// Shows up to ten live subscriptions in SubscribeItems order; when none are live the tip
        /// depends on whether any subscriptions exist, e.g. five offline subscriptions give the
        /// no-one-live tip.
        /// </summary>
        private void RaiseSubscribeNaviList()
        {
            try
            {
                var countLive = SubscribeItems.Where(x => x.bLive).Take(10);
                this.SubscribeNaviList = new ObservableCollection<SubscribeItem>(countLive);
                this.ShowNaviList = SubscribeNaviList.Count > 0;
                if (!ShowNaviList)
                {
                    SubscribeNaviListTip = SubscribeItems.Count > 0 ? "暂无关注主播开播" : "暂无关注主播";
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #endregion

        #endregion
        #region 关注状态推送

        /// <summary>
        /// Schedules registration of OnUserRelationChangeNotice for push signal 2410010 on
        /// TaskService.Current; the task is not awaited, so the constructor returns before the
        /// handler may be registered.
        /// </summary>
        private void InitPushNotice()
        {
            Task task = Task.Factory.StartNew(() =>
            {
                try
                {
                    NetService.Instance.RegisterSignal(2410010, OnUserRelationChangeNotice);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"WatchVM error: {ex.Message}");
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }
        #endregion
    }
}
