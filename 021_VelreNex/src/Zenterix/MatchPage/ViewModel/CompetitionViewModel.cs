/*
 * Keeps one shared view model for the match live page: a RefreshPage message from the bus,
 * received while bIsShow is true, starts DoRefresh, which clears the schedule state and sends four
 * requests (schedule, tags, unfiltered live list, cover advertisement). Each response is handled
 * in its OnCallRsp callback, which builds a temporary collection and then swaps it into the bound
 * ObservableCollections, often through Helper.InvokeOnUIAsync. The bIsLoading flag blocks
 * overlapping refreshes; the live-list handling paths clear it again. vALLScheduleList,
 * _iCurrentScheduleItemIndex, _iScheduleListShowCount and _iScheduleListMaxCount together form a
 * sliding window over one day's schedules, sized from the panel width that the view reports.
 * Layout methods derive item sizes from that width, and the reporting methods send click and
 * exposure events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Report;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.MsgBus;
using VelreNex;
using VelreNex.SolvoVo;
using Zenterix.MatchPage.Model;
using BelvaTra.Net;
using System.Threading.Tasks;
using BelvaTra.UI.Controls.VirtualizingWrapPanel;
using Zenterix.MatchPage.LocalUI;
using System.Timers;
using System.Text;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using ElapsedEventHandler = System.Timers.ElapsedEventHandler;
using Wup.Jce;

namespace Zenterix.MatchPage.ViewModel
{
    /// <summary>
    /// The constructor is private, so callers get the object from Instance(); building it
    /// subscribes the bus handler.
    /// </summary>
    public class CompetitionViewModel : ViewModelBase
    {
        #region 构造
        /// <summary>
        /// Created lazily by Instance(); LockInstance serialises the first creation.
        /// </summary>
        public static CompetitionViewModel _instance = null;
        private static readonly object LockInstance = new object();

        //赛事Tag集合
        public class MatchListTagInfo : ViewModelBase
        {
            //选中状态
            private bool _bIsChecked = false;
            /// <summary>
            /// The setter raises a change notification on every assignment, even when the value is
            /// unchanged.
            /// </summary>
            public bool bIsChecked
            {
                get { return _bIsChecked; }
                set { _bIsChecked = value; RaisePropertyChanged("bIsChecked"); }
            }

            //显示分隔符
            private bool _bShowLine = true;
            public bool bShowLine
            {
                get { return _bShowLine; }
                set { _bShowLine = value; RaisePropertyChanged("bShowLine"); }
            }
            /// <summary>
            /// Position in the tag bar: 0 is the synthetic "全部" entry, and server tags get 1 to 5
            /// in arrival order; ChangeMatchTagCommand uses it to choose a report name.
            /// </summary>
            public int iIndex { get; set; } 
            
            public string sTagName { get; set; } = "";
            /// <summary>
            /// Empty means all matches; otherwise it holds the server's iTId as decimal text, which
            /// RequestFirstPageLiveGameListByTagId reads back with int.Parse.
            /// </summary>
            public string sTagId = "";
        }

        /// <summary>
        /// Replaced as a whole by the vMatchTagList setter when the tag response arrives.
        /// </summary>
        private ObservableCollection<MatchListTagInfo> _vMatchTagList = new ObservableCollection<MatchListTagInfo>();
        /// <summary>
        /// Cleared and refilled from _vTempList on the UI thread; IsVisibleChanged also empties and
        /// restores it.
        /// </summary>
        private ObservableCollection<LiveGameInfo> _vLiveGameList = new ObservableCollection<LiveGameInfo>();
        /// <summary>
        /// Set only after a tag-filtered live list has been handled; Cleanup and the tag response
        /// reset it to empty.
        /// </summary>
        private string _sCurrentTagId = ""; //当前显示的TagId

        /// <summary>
        /// Sent as tab_name in the live-card click report; the tag response sets it, and it is "~"
        /// until then.
        /// </summary>
        public string sReportCurrentTagName { get; set; } = "~";

        //显示区宽，高
        public int iGameLiveItemMinWidth = 240;
        /// <summary>
        /// Together with iGameLiveItemMinWidth, bounds the card width that
        /// AdjustGameLiveListItemShowWidthByListWidth computes.
        /// </summary>
        public int iGameLiveItemMaxWidth = 320;
        /// <summary>
        /// Starting card sizes, kept until the first adjustment with a positive panel width and a
        /// non-empty list.
        /// </summary>
        private int _iGameShowControlWidth = 240;
        private int _iGameShowControlHeight = 208;
        private int _iGameShowControlImageHeight = 135;
        /// <summary>
        /// The left plus right sum (14) and the top plus bottom sum (14) feed the card width and
        /// height arithmetic.
        /// </summary>
        private Thickness _GameShowControlInnerMargin = new Thickness(7);
        private Thickness _SchedulCtrlMargin = new Thickness(15,16,15,0);
        private Thickness _GameLivePanelMargin = new Thickness(10, 16, 0, 0);
        private Thickness _svCompetitionMargin = new Thickness(22, 0, 22, 0);



        /// <summary>
        /// The endpoint registered with MsgService in InitializeAction; its InvokeBusRecv event
        /// delivers RefreshPage messages.
        /// </summary>
        MsgBusImpl m_bus = new MsgBusImpl();

        /// <summary>
        /// Default virtualized item size, taken from MatchCtrl's constants.
        /// </summary>
        private Size _VirItemSize = new Size(MatchCtrl.ItemWidth, MatchCtrl.ItemHeight);
        /// <summary>
        /// Cache length is counted in pages, and one page is kept beyond the viewport.
        /// </summary>
        private VirtualizationCacheLengthUnit _cacheUnit = VirtualizationCacheLengthUnit.Page;
        private VirtualizationCacheLength _cacheLength = new VirtualizationCacheLength(1.0);
        /// <summary>
        /// Recycling mode reuses item containers as they scroll out.
        /// </summary>
        private VirtualizationMode _virtualizationMode = VirtualizationMode.Recycling;
        private ScrollBarVisibility _horizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
        private ScrollBarVisibility _verticalScrollBarVisibility = ScrollBarVisibility.Hidden;
        private ScrollBarVisibility _fullScrVerticalScrollBarVisibility = ScrollBarVisibility.Hidden;


        private bool _IsVirtualizing = true;
        private bool _IsContainerVirtualizable = true;
        private bool _IsVirtualizingWhenGrouping = true;


        private Orientation _orientation = Orientation.Vertical;
        private BelvaTra.UI.Controls.VirtualizingWrapPanel.SpacingMode _spacingMode = BelvaTra.UI.Controls.VirtualizingWrapPanel.SpacingMode.StartAndEndOnly;
        private bool _stretchItems = true;
        /// <summary>
        /// Pixel scroll steps: one line is 16 and one wheel notch is three lines (48).
        /// </summary>
        private double _scrollLineDelta = 16;
        private double _mouseWheelDelta = 16 * 3;
        /// <summary>
        /// Item-based counterparts of the pixel deltas: one item per line, three per wheel notch.
        /// </summary>
        private int _scrollLineDeltaItem = 1;
        private int _mouseWheelDeltaItem = 3;
        /// <summary>
        /// Guards creation and teardown of CollectTimer, whose Elapsed handler runs on another
        /// thread.
        /// </summary>
        private readonly object lockobj = new object();
        /// <summary>
        /// The view assigns these controls; they are called with ?., so nothing happens before
        /// assignment, and they get UpdataWidth/UpdataRow calls after their lists change.
        /// </summary>
        public MatchPanel matchPanel;
        public MathScribeOwnDraw _mathScribeCtrl = null;
        public MathListOwnDraw _mathListCtrl = null;


        private CompetitionViewModel()
        {
            // Any exception from bus registration is swallowed, so an instance can exist that
            // never receives RefreshPage.
            try
            {
                InitializeAction();
            }
            catch
            {

            }
        }

        public void Cleanup()
        {
            try
            {
                // Resets the schedule window to its empty state;
                // AjustScheduleShowCountOnListWidthChange and RequestScheduleList rebuild it
                // later.
                _iCurrentScheduleItemIndex = 0;
                _iScheduleListMaxCount = 0;
                _iScheduleListShowCount = 0;
                // vALLScheduleList can be the same List object as a day's vScheduleList, because
                // it is assigned by reference, so this Clear also empties that day's list.
                vALLScheduleList.Clear();
                _sCurrentTagId = "";
                // The bound collections must change on the UI thread, so they are cleared in a
                // posted lambda that may run after Cleanup returns.
                Helper.InvokeOnUIAsync(() => {
                    try
                    {
                        vShowScheduleList.Clear();
                        vDaliyScheduleList.Clear();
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


        public static CompetitionViewModel Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from creating two
            // instances.
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new CompetitionViewModel();
                    }
                }
            }
            return _instance;
        }

        public bool bLoaded { get; set; }

        /// <summary>
        /// 是否显示，赛事直播页面BUS 数据接收触发请求竞赛逻辑
        /// </summary>
        public bool bIsShow { get; set; }

        private void InitializeAction()
        {
            // The handler is attached before registration, so messages that arrive right after
            // registering are not missed.
            m_bus.InvokeBusRecv += OnInvokeBusRecv;
            MsgService.Register(m_bus);
        }

        /// <summary>
        /// The view supplies this callback through the internal setter; each refresh start invokes
        /// it on the UI thread.
        /// </summary>
        public Action ScrollToHomeAction { get; internal set; }

        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<String, object> objMap)
        {
            // Matches on the full type name of RefreshPage; the page-view report is sent even when
            // DoRefresh skips because a load is in progress.
            try
            {
                //收到页面刷新消息
                if (uri == typeof(RefreshPage).ToString() && bIsShow)
                {
                    DoRefresh();
                    WelriTo.ReportEventWithPropParam("pageview/page", "",null, "赛事直播", "");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 刷新页面
        /// </summary>
        public void DoRefresh()
        {
            // Nothing is queued when bIsLoading is already true. The flag is cleared by
            // HandleLiveGameInfo, by the failure paths of the two live-list requests, or by the
            // catch below, so a lost response keeps later refreshes blocked.
            try
            {
                if (!bIsLoading)
                {
                    bIsLoading = true;
                    // Scrolling to the top is posted to the UI thread and is not awaited before
                    // the background work starts.
                    Helper.InvokeOnUIAsync(() => { 
                        ScrollToHomeAction?.Invoke();
                    });
                   // Cleanup runs first, so state left from the last load is gone before new
                   // responses come in. The four requests are then sent in this order, and each
                   // result is handled in its own callback.
                   Task.Factory.StartNew(() => {
                        try
                        {
                            Cleanup();
                            RequestScheduleList();
                            RequestMatchListTags();
                            RequestFirstPageLiveGameList();
                            ReqFaceAdvertiseInfo();
                        }
                        catch (Exception e)
                        {

                            // Clears the flag so that a refresh which failed while sending its
                            // requests does not block the next refresh.
                            bIsLoading = false;
                            LogHelper.LogError(e.Message.ToString());
                        }
                   });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 首页封面推荐
        /// </summary>
        private void ReqFaceAdvertiseInfo()
        {
            try
            {
               
                // Loads the advertisement plugin by file name on each call and passes it the
                // request through SetBusData.
                IModulePlugin advModule =  BelvaTra.Plugin.PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                // GameId -1 (all games), together with the event scene type, marks the request as
                // made for this page.
                PriviZa.Face.FaceAdvertiseReqInfo faceAdvertiseReqInfo = new PriviZa.Face.FaceAdvertiseReqInfo
                {
                    GameId = -1/*全部游戏*/,
                    SceneType = PriviZa.EFaceAdSceneType.EFace_Ad_Scene_Event,
                    GameName = "赛事直播"
                };
                // The key is the request's full type name, so the plugin can find the entry by
                // type.
                Dictionary<string, object> busData = new Dictionary<string, object>
                {
                    { faceAdvertiseReqInfo.GetType().ToString(),faceAdvertiseReqInfo}
                };
                advModule.SetBusData(busData);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// 根据游戏列表的长度，调整列表中每个Item的宽度
        /// </summary>
        /// <param name="iListWidth"></param>
        public void AdjustGameLiveListItemShowWidthByListWidth(int iListWidth)
        {
            // Worked example, with inner margin 7: horizontal and vertical margin sums are 14
            // each, and iMinItemWidth is 254. A 1000 panel fits 1000/254 = 3 cards, so the width
            // is 333, clamped to 320. The image height is (320-14)*9/16 = 172, and the card height
            // is 172+14+58 = 244.
            try
            {
                // A non-positive width returns early, so the stored panel width and all sizes stay
                // as they were.
                if (iListWidth <= 0)
                {
                    return;
                }
                // The width is stored before the empty-list check, so HandleLiveGameInfo can reuse
                // it once items arrive.
                _iGameLiveListPanelWidth = iListWidth;
                if (vLiveGameList.Count <= 0)
                {
                    return;
                }
                int itemLeftMargin = (int)GameShowControlInnerMargin.Left + (int)GameShowControlInnerMargin.Right;
                int itemheight = (int)GameShowControlInnerMargin.Top + (int)GameShowControlInnerMargin.Bottom;
                
                //item过宽时，导致item与item之间间隔较大
                //调整最小宽度，使得item整体宽度比较合理时显示小于item个数
                int iMinItemWidth = iGameLiveItemMinWidth+ itemLeftMargin;
                int iGameItemCount = _iGameLiveListPanelWidth/ iMinItemWidth;
                
                // A panel narrower than one minimum card (for example 200 < 254) still gets one
                // card, which takes the full width: 200 wide, image (186*9)/16 = 104, height 176.
                if (iGameItemCount <= 0)
                {
                    iGameItemCount = 1;
                }

                // With 2 items and room for 3, each card would get 1000/2 = 500 before the
                // maximum-width clamp brings it to 320.
                if (iGameItemCount > vLiveGameList.Count)
                {
                    iGameItemCount = vLiveGameList.Count;
                }

                iGameShowControlWidth = _iGameLiveListPanelWidth / iGameItemCount;
                if (iGameShowControlWidth > iGameLiveItemMaxWidth)
                {
                    iGameShowControlWidth = iGameLiveItemMaxWidth;
                }
                // The image keeps a 16:9 ratio inside the horizontal margins; the result is
                // truncated to an int.
                double imageheight = iGameShowControlWidth - itemLeftMargin;
                imageheight = imageheight * 9 / 16;
                iGameShowControlImageHeight = (int)imageheight;
                iGameShowControlHeight = iGameShowControlImageHeight + itemheight+58;//下区域的高度58
            }
            catch
            {
            }
        }

        #endregion

        #region IVirtualizingProvider属性

        /// <summary>
        /// The properties in this region wrap the fields initialised above and write through
        /// ViewModelBase.Set.
        /// </summary>
        public Size VirItemSize
        {
            get
            {
                return _VirItemSize;
            }
            set
            {
                Set(ref _VirItemSize, value);
            }
        }

        public VirtualizationCacheLengthUnit CacheUnit
        {
            get
            {
                return _cacheUnit;
            }
            set
            {
                Set(ref _cacheUnit, value);
            }
        }

        public VirtualizationCacheLength CacheLength
        {
            get
            {
                return _cacheLength;
            }
            set
            {
                Set(ref _cacheLength, value);
            }
        }



        /// <summary>
        /// Has no initializer, so it holds the enum's default value until it is set.
        /// </summary>
        private ScrollUnit _scrollUnit;
        public ScrollUnit ScrollUnit
        {
            get
            {
                return _scrollUnit;
            }
            set
            {
                Set(ref _scrollUnit, value);
            }
        }

        public VirtualizationMode VirtualizationMode
        {
            get
            {
                return _virtualizationMode;
            }
            set
            {
                Set(ref _virtualizationMode, value);
            }
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get
            {
                return _horizontalScrollBarVisibility;
            }
            set
            {
                Set(ref _horizontalScrollBarVisibility, value);
            }
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get
            {
                return _verticalScrollBarVisibility;
            }
            set
            {
                Set(ref _verticalScrollBarVisibility, value);
            }
        }

        public ScrollBarVisibility FullScrVerticalScrollBarVisibility
        {
            get
            {
                return _fullScrVerticalScrollBarVisibility;
            }
            set
            {
                Set(ref _fullScrVerticalScrollBarVisibility, value);
            }
        }

        public bool IsVirtualizing
        {
            get
            {
                return _IsVirtualizing;
            }
            set
            {
                Set(ref _IsVirtualizing, value);
            }
        }

        public bool IsContainerVirtualizable
        {
            get
            {
                return _IsContainerVirtualizable;
            }
            set
            {
                Set(ref _IsContainerVirtualizable, value);
            }
        }

        public bool IsVirtualizingWhenGrouping
        {
            get
            {
                return _IsVirtualizingWhenGrouping;
            }
            set
            {
                Set(ref _IsVirtualizingWhenGrouping, value);
            }
        }
        public Orientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                Set(ref _orientation, value);
            }
        }

        public BelvaTra.UI.Controls.VirtualizingWrapPanel.SpacingMode SpacingMode
        {
            get
            {
                return _spacingMode;
            }
            set
            {
                Set(ref _spacingMode, value);
            }
        }

        public bool StretchItems
        {
            get
            {
                return _stretchItems;
            }
            set
            {
                Set(ref _stretchItems, value);
            }
        }

        public double ScrollLineDelta
        {
            get
            {
                return _scrollLineDelta;
            }
            set
            {
                Set(ref _scrollLineDelta, value);
            }
        }

        public double MouseWheelDelta
        {
            get
            {
                return _mouseWheelDelta;
            }
            set
            {
                Set(ref _mouseWheelDelta, value);
            }
        }

        public int ScrollLineDeltaItem
        {
            get
            {
                return _scrollLineDeltaItem;
            }
            set
            {
                Set(ref _scrollLineDeltaItem, value);
            }
        }

        public int MouseWheelDeltaItem
        {
            get
            {
                return _mouseWheelDeltaItem;
            }
            set
            {
                Set(ref _mouseWheelDeltaItem, value);
            }
        }
        #endregion

        #region //各种辅助性资源清理

        /// <summary>
        /// Non-null only while a delayed collection is pending; it is created in OnCollectTimer and
        /// set back to null in OnCollect.
        /// </summary>
        private Timer CollectTimer;

        /// <summary>
        /// Calls made while a timer is pending are merged into one: only the first call creates and
        /// starts it. AutoReset is false, so Elapsed fires once, one second later, on a thread-pool
        /// thread.
        /// </summary>
        public void OnCollectTimer()
        {
            lock (lockobj)
            {
                if (CollectTimer == null)
                {
                    CollectTimer = new Timer();
                    CollectTimer.Interval = 1000; //设置时间间隔为1000毫秒
                    CollectTimer.Elapsed += OnCollect; //注册事件
                    CollectTimer.AutoReset = false;
                    CollectTimer.Start(); //计时器开始计时
                }
            }
        }

        private void OnCollect(object sender, EventArgs eventArgs)
        {
            // Under the same lock, it detaches, stops and drops the timer, so the next
            // OnCollectTimer call creates a fresh one, and then it forces a full collection.
            lock (lockobj)
            {
                CollectTimer.Elapsed -= OnCollect;
                CollectTimer.Stop();
                CollectTimer = null; //垃圾回收
                GC.Collect();
            }
        }
        #endregion

        #region 内容数据展示相关
        /// <summary>
        /// 请求赛事Tag集合
        /// </summary>
        private void RequestMatchListTags()
        {
            // The request, carrying the user id, is packed for "webLiveUI"/"getMatchListLibrary";
            // the tag bar is rebuilt only in the callback, once iSuccess is 0 and a response pack
            // is present.
            try
            {
                LiveMatch.GetMatchListLibraryReq reqMatch = new LiveMatch.GetMatchListLibraryReq();
                reqMatch.tId = FXService.Instance.UserId(false);
                TafReq tafReqdHistory = new TafReq();
                tafReqdHistory.reqPack = Wup.WupHelper.MakeupPacket(reqMatch, "webLiveUI", "getMatchListLibrary");
                tafReqdHistory.reqContext = false;
                tafReqdHistory.OnCallRsp = (TafRsp tafRsp) =>
                {
                    if (tafRsp.iSuccess == 0 && tafRsp.rspPack != null)
                    {
                        if (tafRsp.iSuccess == 0)
                        {
                            var refreshSubscriptionsResp = Wup.WupHelper.PacketToResp<LiveMatch.GetMatchListLibraryResp>(tafRsp.rspPack);

                            if (refreshSubscriptionsResp == null)
                            {
                                LogHelper.LogError("GetMatchListScheduleResp Rsp=NULL");
                                return;
                            }


                            // The synthetic "全部" entry always comes first, with an empty tag id,
                            // already checked and with no separator line.
                            ObservableCollection<MatchListTagInfo> vTempList = new ObservableCollection<MatchListTagInfo>();

                            {
                                MatchListTagInfo item = new MatchListTagInfo();
                                item.sTagId = "";
                                item.sTagName = "全部";
                                item.bIsChecked = true;
                                item.bShowLine = false;
                                item.iIndex = 0;
                                vTempList.Add(item);
                            }

                            foreach (var CacheItem in refreshSubscriptionsResp.vLibrary)
                            {

                                // One synthetic entry plus at most 5 server tags: a reply with 8
                                // tags yields entries 0 to 5, and the last 3 are ignored.
                                if(vTempList.Count >= (1+5))
                                {
                                    break;
                                }

                                MatchListTagInfo item = new MatchListTagInfo();
                                item.sTagName = CacheItem.sName;
                                item.sTagId = CacheItem.iTId.ToString();
                                // Count before the Add, so server tags are numbered 1 to 5.
                                item.iIndex = vTempList.Count;
                                vTempList.Add(item);
                            }
                            LogHelper.LogInfo(string.Format("vMatchTagList.Count= {0}", vTempList.Count));
                            // Assigning a new collection raises vMatchTagList's change
                            // notification instead of changing the bound instance item by item.
                            vMatchTagList = vTempList;

                            _sCurrentTagId = "";
                            // vTempList always holds the synthetic entry at this point, so the
                            // report name becomes "全部".
                            sReportCurrentTagName = vMatchTagList.Count <= 0 ? "~" : vMatchTagList[0]?.sTagName ?? "~";
                        }
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("GetMatchListLibraryResp error, iSuccess:{0}", tafRsp.iSuccess));
                    }
                };
                NetService.Instance.Req(tafReqdHistory);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }
        /// <summary>
        /// 根据赛事Tag集合里的tagid，请求展示数据
        /// </summary>
        /// <param name="sTagId"></param>
        private void RequestFirstPageLiveGameListByTagId(string sTagId)
        {
            // Loads page 1 of the live list for one tag. The failure paths clear bIsLoading; a tag
            // id that is not numeric throws in int.Parse and is only logged, and no request is
            // sent.
            try
            {
                // An empty id is the "全部" entry, which uses the unfiltered request instead.
                if(sTagId == "")
                {
                    RequestFirstPageLiveGameList();
                    return;
                }

                LiveList.GetMatchTmpLiveListReq reqMatch = new LiveList.GetMatchTmpLiveListReq();
                reqMatch.tId = FXService.Instance.UserId(false);
                reqMatch.iPageNo = 1;
                reqMatch.iTmpId = int.Parse(sTagId);
                TafReq tafReqdHistory = new TafReq();
                tafReqdHistory.reqPack = Wup.WupHelper.MakeupPacket(reqMatch, "webLiveUI", "getMatchTmpLiveList");
                tafReqdHistory.reqContext = false;
                tafReqdHistory.OnCallRsp = (TafRsp tafRsp) =>
                {
                    if (tafRsp.iSuccess == 0 && tafRsp.rspPack != null)
                    {
                        if (tafRsp.iSuccess == 0)
                        {
                            var refreshSubscriptionsResp = Wup.WupHelper.PacketToResp<LiveList.GetMatchTmpLiveListResp>(tafRsp.rspPack);

                            if (refreshSubscriptionsResp == null)
                            {
                                LogHelper.LogError("GetMatchListScheduleResp Rsp=NULL");
                                bIsLoading = false;
                                return;
                            }
                            // Passing the tag id lets HandleLiveGameInfo record it as the current
                            // tag.
                            HandleLiveGameInfo(refreshSubscriptionsResp.vList, sTagId);
                        }
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("GetMatchTmpLiveListResp error, iSuccess:{0}", tafRsp.iSuccess));
                        bIsLoading = false;
                    }
                };
                NetService.Instance.Req(tafReqdHistory);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }
        /// <summary>
        /// 获取赛事首屏数据集合
        /// </summary>
        private void RequestFirstPageLiveGameList()
        {
            // Loads page 1 of the unfiltered live list; both failure paths clear bIsLoading so
            // later refreshes are not blocked.
            try
            {
                LiveList.GetMatchLiveListReq reqMatch = new LiveList.GetMatchLiveListReq();
                reqMatch.tId = FXService.Instance.UserId(false);
                reqMatch.iPageNo = 1;
                TafReq tafReqdHistory = new TafReq();
                tafReqdHistory.reqPack = Wup.WupHelper.MakeupPacket(reqMatch, "webLiveUI", "getMatchLiveList");
                tafReqdHistory.reqContext = false;
                tafReqdHistory.OnCallRsp = (TafRsp tafRsp) =>
                {
                    if (tafRsp.iSuccess == 0 && tafRsp.rspPack != null)
                    {
                        if (tafRsp.iSuccess == 0)
                        {
                            var refreshSubscriptionsResp = Wup.WupHelper.PacketToResp<LiveList.GetMatchLiveLisResp>(tafRsp.rspPack);

                            if (refreshSubscriptionsResp == null)
                            {
                                LogHelper.LogError("GetMatchLiveLisResp Rsp=NULL");
                                bIsLoading = false;
                                return;
                            }
                            // An empty tag id leaves _sCurrentTagId unchanged in
                            // HandleLiveGameInfo.
                            HandleLiveGameInfo(refreshSubscriptionsResp.vList, "");
                        }
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("GetMatchLiveLisResp error, iSuccess:{0}", tafRsp.iSuccess));
                        bIsLoading = false;
                    }
                };
                NetService.Instance.Req(tafReqdHistory);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }

        /// <summary>
        /// 处理请求获取到的数据包
        /// </summary>
        /// <param name="vList"></param>
        /// <param name="sTagId"></param>
        private void HandleLiveGameInfo(List<LiveList.LiveListInfo> vList, string sTagId)
        {
            try
            {
                // Written to the field, not a local, so IsVisibleChanged can restore the list
                // after the page has been hidden.
                _vTempList = new ObservableCollection<LiveGameInfo>();
                foreach (LiveList.LiveListInfo CacheItem in vList)
                {
                    LiveGameInfo liveGameInfo = new LiveGameInfo();
                    liveGameInfo.sAvatarUrl = CacheItem.sAvatar180;
                    liveGameInfo.sVideoCaptureUrl = CacheItem.sScreenshot;
                    liveGameInfo.sNick = CacheItem.sNick;
                    liveGameInfo.sOrginalAudienceCount = CacheItem.lTotalCount.ToString();
                    // Builds the short display form from the raw count's text; see
                    // GetAudienceCountShowString for the thresholds.
                    liveGameInfo.sAudienceCount = GetAudienceCountShowString(liveGameInfo.sOrginalAudienceCount);
                    liveGameInfo.sLiveDesc = CacheItem.sIntroduction;
                    liveGameInfo.lPresenterId = CacheItem.lUid;
                    liveGameInfo.lChannelId = CacheItem.lChannel;
                    liveGameInfo.lSubChannelId = CacheItem.lLiveChannel;

                    // The flag is compared as text, so only the value 1 shows the gaming icon.
                    liveGameInfo.bShowGamingIcon = CacheItem.iIsGaming.ToString() == "1";

                    //蓝光
                    bool bIsBlueRay = (CacheItem.iIsBluRay.ToString() == "1");
                    liveGameInfo.sBlueRayMBitRate = CacheItem.sBluRayMBitRate;
                    // Blue-ray is shown only when the flag is 1 and a bitrate string is present;
                    // sBlueRayText is set only in that case, so a rate "X" gives "蓝光X".
                    liveGameInfo.bShowBlueRay = bIsBlueRay && liveGameInfo.sBlueRayMBitRate.Length > 0;
                    if (liveGameInfo.bShowBlueRay)
                    {
                        liveGameInfo.sBlueRayText = "蓝光" + liveGameInfo.sBlueRayMBitRate;
                    }

                    liveGameInfo.sRecommendTag = CacheItem.sRecommendTagName;
                    // The recommend tag gives way to the gaming icon; otherwise it shows when its
                    // text is not empty.
                    liveGameInfo.bShowRecommendTag = liveGameInfo.bShowGamingIcon ? false : liveGameInfo.sRecommendTag.Length > 0;
                    liveGameInfo.iGameId = CacheItem.iGameId;
                    _vTempList.Add(liveGameInfo);
                }
                LogHelper.LogInfo(string.Format("vLiveGameList.Count = {0}", _vTempList.Count));


                // The bound list changes only on the UI thread. The lambda reads the _vTempList
                // field when it runs, so it copies whichever list was stored last.
                Helper.InvokeOnUIAsync(() => {
                    try
                    {
                        vLiveGameList.Clear();
                        for (int i = 0; i < _vTempList.Count; i++)
                        {
                            vLiveGameList.Add(_vTempList[i]);
                        }
                        _mathListCtrl?.UpdataWidth();
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message.ToString());
                    }
                });
     

                // Only tag-filtered loads update the current tag; an unfiltered load keeps the
                // previous value.
                if (sTagId != "")
                {
                    _sCurrentTagId = sTagId.ToString();
                }

                // Re-sizes the cards using the last panel width; a width of 0 makes this return at
                // once.
                AdjustGameLiveListItemShowWidthByListWidth(_iGameLiveListPanelWidth);
                // Ends the loading gate, so DoRefresh will accept the next RefreshPage.
                bIsLoading = false;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }

        #endregion

        #region  Command

        public void ChangeMatchTagCommand(object obj)
        {
            // Ignores anything that is not a tag entry; other entries are neither toggled nor
            // re-checked here.
            MatchListTagInfo matchTagInfo = obj as MatchListTagInfo;
            if (matchTagInfo == null)
            {
                return;
            }
            RequestFirstPageLiveGameListByTagId(matchTagInfo.sTagId);
            /**
             * iIndex 赛事标题栏标记  0-全部 1-标题栏第一个 
             */
            if (matchTagInfo.iIndex >= 0 && matchTagInfo.iIndex < 4) //0-3
            {
                string sTabName = "";
                if (matchTagInfo.iIndex == 0)
                {
                    sTabName = "Click/Audience/Match/AllMatch/all";
                }
                else
                {
                    sTabName = "Click/Audience/Match/AllMatch/tag" + matchTagInfo.iIndex;
                }
                WelriTo.ReportEvent(sTabName, "");
            }
        }

        public void LiveGameCommand(object obj)
        {
            try
            {
                // When obj is not a Border, the member access throws and the outer catch ends the
                // command with no effect.
                LiveGameInfo liveGameInfo = (obj as Border).DataContext as LiveGameInfo;
                if (liveGameInfo == null)
                {
                    return;
                }
                // Posting EnterWatch asks the rest of the app to open the presenter's room;
                // sContext carries the entry-quality data built for this step.
                EnterWatch enterChannel = new EnterWatch();
                enterChannel.bEnter = true;
                enterChannel.lPid = liveGameInfo.lPresenterId;
                enterChannel.sNick = liveGameInfo.sNick;
                enterChannel.BusinessName = "赛事直播封面";
                enterChannel.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.LoadPage, enterChannel.lPid, "", "match page to live room", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                MsgService.PostMsg(enterChannel);
                WelriTo.ReportEvent("Click/Audience/Match/AllMatch/List", "");

                // Report failures are caught here, after the room request has already been posted.
                try
                {
                    List<Tuple<string, string>> infoParm = new List<Tuple<string, string>>();
                    infoParm?.Add(new Tuple<string, string>("anchor_uid", liveGameInfo.lPresenterId.ToString()));
                    infoParm?.Add(new Tuple<string, string>("game_id", liveGameInfo.iGameId.ToString()));
                    // The card's position in the current bound list, or -1 if it has since been
                    // removed.
                    infoParm?.Add(new Tuple<string, string>("indexpos", vLiveGameList.IndexOf(liveGameInfo).ToString()));
                    infoParm?.Add(new Tuple<string, string>("tab_name", sReportCurrentTagName));
                    WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", infoParm, "赛事直播", "直播卡片");
                }
                catch
                {
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 直播相关

        /// <summary>
        /// The last list built by HandleLiveGameInfo; null until the first live-list response.
        /// </summary>
        private ObservableCollection<LiveGameInfo> _vTempList;
        private bool _bIsLoading = false;
        /// <summary>
        /// 0 until AdjustGameLiveListItemShowWidthByListWidth receives a positive width.
        /// </summary>
        private int _iGameLiveListPanelWidth = 0;

        /// <summary>
        /// 获取观众人数的显示字符串
        /// </summary>
        /// <param name="sCount"></param>
        /// <returns></returns>
        private string GetAudienceCountShowString(string sCount)
        {
            // Counts up to 9999 are returned as given, non-positive ones as "0", and text that
            // fails to parse comes back unchanged after logging.
            try
            {
                long lCount = long.Parse(sCount);
                if (lCount <= 0)
                {
                    return "0";
                }
                if (lCount > 9999)//大于10000，超过4个位数
                {
                    // Adding 500 rounds to the nearest thousand: 12345 becomes 12845, which gives
                    // 1 and 2, so "1.2万"; 12500 becomes 13000, so "1.3万".
                    long lTempCount = lCount + 500;//四舍五入
                    long lWanCount = lTempCount / 10000;//超过1万的位数
                    long lQianCount = (lTempCount % 10000) / 1000;//千位的数
                    // A zero thousands digit drops the decimal: 10000 becomes 10500, which gives 1
                    // and 0, so "1万"; 19960 gives "2万".
                    if (lQianCount > 0)
                    {
                        return string.Format("{0}.{1}万", lWanCount, lQianCount);
                    }
                    else
                    {
                        return lWanCount.ToString() + "万";
                    }
                }
                return sCount;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
            return sCount;
        }
        
        public void IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Hiding empties the bound list so its item containers can be released; the data
                // stays in _vTempList.
                if (!(bool)e.NewValue)
                {
                    vLiveGameList.Clear();
                }
                else
                {
                    if (_vTempList == null)
                    {
                        return;
                    }
            
                    // Showing appends to the list without clearing it first, so it relies on an
                    // earlier hide having emptied it.
                    foreach (LiveGameInfo liveGameInfo in _vTempList)
                    {
                        vLiveGameList.Add(liveGameInfo);
                    }
                }
                // Forces a full collection after either change to release what the list change let
                // go.
                GC.Collect();
            }
            catch (Exception e1)
            {
                LogHelper.LogError(e1.ToString());
            }
        }

        /// <summary>
        /// The setters below raise their change notifications on each assignment, including when a
        /// whole collection is replaced.
        /// </summary>
        public ObservableCollection<MatchListTagInfo> vMatchTagList
        {
            get { return _vMatchTagList; }
            set { _vMatchTagList = value; RaisePropertyChanged("vMatchTagList"); }
        }
        public ObservableCollection<LiveGameInfo> vLiveGameList
        {
            get { return _vLiveGameList; }
            set { _vLiveGameList = value; RaisePropertyChanged("vLiveGameList"); }
        }
        /// <summary>
        /// Set by DoRefresh and cleared by the live-list handling paths; while it is true,
        /// DoRefresh does nothing.
        /// </summary>
        public bool bIsLoading
        {
            get { return _bIsLoading; }
            set { _bIsLoading = value; RaisePropertyChanged("bIsLoading"); }
        }
        public int iGameShowControlWidth
        {
            get { return _iGameShowControlWidth; }
            set { _iGameShowControlWidth = value; RaisePropertyChanged("iGameShowControlWidth"); }
        }
        public int iGameShowControlHeight
        {
            get { return _iGameShowControlHeight; }
            set { _iGameShowControlHeight = value; RaisePropertyChanged("iGameShowControlHeight"); }
        }
        public int iGameShowControlImageHeight
        {
            get { return _iGameShowControlImageHeight; }
            set { _iGameShowControlImageHeight = value; RaisePropertyChanged("iGameShowControlImageHeight"); }
        }
        public Thickness GameShowControlInnerMargin
        {
            get { return _GameShowControlInnerMargin; }
            set { _GameShowControlInnerMargin = value; RaisePropertyChanged("GameShowControlInnerMargin"); }
        }

        public Thickness SchedulCtrlMargin
        {
            get { return _SchedulCtrlMargin; }
            set { _SchedulCtrlMargin = value; RaisePropertyChanged("SchedulCtrlMargin"); }
        }

        public Thickness GameLivePanelMargin
        {
            get { return _GameLivePanelMargin; }
            set { _GameLivePanelMargin = value; RaisePropertyChanged("GameLivePanelMargin"); }
        }

        public Thickness svCompetitionMargin
        {
            get { return _svCompetitionMargin; }
            set { _svCompetitionMargin = value; RaisePropertyChanged("svCompetitionMargin"); }
        }


        #endregion

        #region 赛事页面滚动相关
        private double _dMarginTop = 0.0f;

        public double dMarginTop
        {
            get
            {
                return _dMarginTop;
            }
            set
            {
                Set(ref _dMarginTop, value);
            }
        }

        #endregion

        #region 赛事日程推荐相关

        /// <summary>
        /// The selected day's schedules. Being assigned by reference, it shares its List with that
        /// day's DailyScheduleItemInfo.
        /// </summary>
        private List<ScheduleInfo> vALLScheduleList = new List<ScheduleInfo>();
        /// <summary>
        /// The visible slice: _iScheduleListShowCount entries starting at
        /// _iCurrentScheduleItemIndex.
        /// </summary>
        private ObservableCollection<ScheduleInfo> _vShowScheduleList = new ObservableCollection<ScheduleInfo>();
        private ObservableCollection<DailyScheduleItemInfo> _vDaliyScheduleList = new ObservableCollection<DailyScheduleItemInfo>();
        /// <summary>
        /// How many cards fit in the width; at least 1 once a positive width and a non-empty list
        /// are known.
        /// </summary>
        private int _iScheduleListMaxCount = 0;
        /// <summary>
        /// min(_iScheduleListMaxCount, vALLScheduleList.Count); 0 means nothing is shown and
        /// nothing is reported.
        /// </summary>
        private int _iScheduleListShowCount = 0;
        private int _iItemScheduleWidth = kItemMinWidth;

        /// <summary>
        /// The last positive width from the view; 0 before the first resize, which makes schedule
        /// recalculation return early.
        /// </summary>
        private int _iScheduleListWidth = 0;
        /// <summary>
        /// Index in vALLScheduleList of the first visible card; the left and right buttons move it,
        /// and AdjustShowScheduleItemList clamps it.
        /// </summary>
        private int _iCurrentScheduleItemIndex = 0;
        private bool _bShowScheduleLeftBtn = false;
        private bool _bShowScheduleRightBtn = false;

        #region  属性声明

        public int iScheduleListMaxCount
        {
            get
            {
                return _iScheduleListMaxCount;
            }
        }
        public ObservableCollection<ScheduleInfo> vShowScheduleList
        {
            get
            {
                return _vShowScheduleList;
            }
            set
            {
                _vShowScheduleList = value; RaisePropertyChanged("vShowScheduleList");
            }
        }

        public ObservableCollection<DailyScheduleItemInfo> vDaliyScheduleList
        {
            get
            {
                return _vDaliyScheduleList;
            }
            set
            {
                _vDaliyScheduleList = value; RaisePropertyChanged("vDaliyScheduleList");
            }
        }
        public int iScheduleItemWidth
        {
            get
            {
                return _iItemScheduleWidth;
            }
            set
            {
                _iItemScheduleWidth = value; RaisePropertyChanged("iScheduleItemWidth");
            }
        }

        public bool bShowScheduleLeftBtn
        {
            get
            {
                return _bShowScheduleLeftBtn;
            }
            set
            {
                _bShowScheduleLeftBtn = value; RaisePropertyChanged("bShowScheduleLeftBtn");
            }
        }

        public bool bShowScheduleRightBtn
        {
            get
            {
                return _bShowScheduleRightBtn;
            }
            set
            {
                _bShowScheduleRightBtn = value; RaisePropertyChanged("bShowScheduleRightBtn");
            }
        }
 
        #endregion

        /// <summary>
        /// 调整页面顶部区域高度
        /// </summary>
        /// <param name="newWidth"></param>
        /// <param name="newHeight"></param>
        public void ChangeTabSize(double newWidth, double newHeight)
        {
            // Forwards to the view-supplied action; nothing happens when none has been set.
            ChangeTabSizeAction?.Invoke(newWidth, newHeight);
        }

        public Action<double,double> ChangeTabSizeAction;
        /// <summary>
        /// 当页面尺寸变化时候，调整日程预告展示区域展示个数
        /// </summary>
        /// <param name="iListWidth"></param>
        public void AjustScheduleShowCountOnListWidthChange(int iListWidth)
        {
            // A non-positive width changes nothing. This includes the calls from
            // RequestScheduleList and ChangeDailyScheduleCommand before any width is known, so the
            // window is first built on the next resize.
            try
            {
                if (iListWidth <= 0)
                {
                    return;
                }
                _iScheduleListWidth = iListWidth;
                // With no schedules, the visible list is cleared on the UI thread and the show
                // count drops to 0, which also turns off exposure reporting.
                if (vALLScheduleList.Count <= 0)
                {
                    _iScheduleListShowCount = 0;

                    Helper.InvokeOnUIAsync(() => {
                        try
                        {
                            vShowScheduleList.Clear();
                            _mathScribeCtrl?.UpdataRow();
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message.ToString());
                        }
                    });
                    return;
                }
                // Worked example: margins are 10+10 = 20, so the minimum slot is 330. A 1000 width
                // leaves 980, and 980/330 gives 2 cards; a 300 width leaves 280, which gives 0,
                // raised to 1.
                int itemLeftMargin = kItemLeftMargin + kItemLeftMargin;
                int iMinItemWidth = kItemMinWidth + itemLeftMargin;
                int iCanUserWidth = iListWidth - itemLeftMargin;
                _iScheduleListMaxCount = (iCanUserWidth / iMinItemWidth);
                if (_iScheduleListMaxCount <= 0)
                {
                    _iScheduleListMaxCount = 1;
                }

                AjustScheduleShowCount();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 调整预告区域展示
        /// </summary>
        private void AdjustShowScheduleItemList()
        {

            // Rebuilds the visible slice; callers must keep the show count no larger than the list
            // length, or the start index would go negative.
            ObservableCollection<ScheduleInfo> vTempList = new ObservableCollection<ScheduleInfo>();
            // Pulls the start back so the window fits: with 5 items, 2 shown and a start of 4, the
            // start becomes 3.
            if (_iCurrentScheduleItemIndex + _iScheduleListShowCount > vALLScheduleList.Count)
            {
                _iCurrentScheduleItemIndex = vALLScheduleList.Count - _iScheduleListShowCount;
            }
            for (int i = 0; i < _iScheduleListShowCount; i++)
            {
                vTempList.Add(vALLScheduleList[i + _iCurrentScheduleItemIndex]);
            }

            // The new collection is assigned on the UI thread, and the schedule control is then
            // told to lay out its row again.
            Helper.InvokeOnUIAsync(() => {
                try
                {
                    vShowScheduleList = vTempList;
                    _mathScribeCtrl?.UpdataRow();
                }
                catch
                {

                }
            });

            bShowScheduleLeftBtn = _iCurrentScheduleItemIndex > 0;
            // The right button shows only if some item lies past the window: with 5 items, 2 shown
            // and start 3, 3+2 <= 4 is false, so it is hidden.
            bShowScheduleRightBtn = _iCurrentScheduleItemIndex + _iScheduleListShowCount <= vALLScheduleList.Count - 1;
        }

        /// <summary>
        /// 调整预约日程展示的最大个数和调整日程预告展示区域展示个数
        /// </summary>
        private void AjustScheduleShowCount()
        {
            // The caller has already ensured the list is non-empty and the maximum is at least 1,
            // so the show count here is at least 1 and the division below cannot be by zero.
            if (vALLScheduleList.Count > _iScheduleListMaxCount)
            {
                _iScheduleListShowCount = _iScheduleListMaxCount;
            }
            else
            {
                _iScheduleListShowCount = vALLScheduleList.Count;
            }
            AdjustShowScheduleItemList();
            int itemLeftMargin = kItemLeftMargin + kItemLeftMargin;
            int iCanUserWidth = _iScheduleListWidth - itemLeftMargin;
            // Splits the usable width evenly and removes the margins: a 1000 width showing 2 gives
            // 980/2 - 20 = 470, and anything above 500 is capped.
            iScheduleItemWidth = (iCanUserWidth / _iScheduleListShowCount) - itemLeftMargin;
            if (iScheduleItemWidth > 500)//防止item太宽
            {
                iScheduleItemWidth = 500;
            }
        }

        public void ScheduleLeftButtonCommand()
        {
            // Never goes below 0; the slice and the button states are rebuilt, and the visible
            // items are reported again.
            _iCurrentScheduleItemIndex--;
            if (_iCurrentScheduleItemIndex < 0)
            {
                _iCurrentScheduleItemIndex = 0;
            }
            AdjustShowScheduleItemList();
            ReportShowAll();
            WelriTo.ReportEvent("Click/Audience/Match/Schedule/Previous", "");
        }
        public void ScheduleRightButtonCommand()
        {
            // Reaching the end snaps the start to total minus shown; AdjustShowScheduleItemList
            // then clamps any start that would overrun. With 5 items and 2 shown, a start of 3
            // becomes 4 and is clamped back to 3.
            _iCurrentScheduleItemIndex++;
            if (_iCurrentScheduleItemIndex >= vALLScheduleList.Count)
            {
                _iCurrentScheduleItemIndex = vALLScheduleList.Count - _iScheduleListShowCount;
            }
            AdjustShowScheduleItemList();
            ReportShowAll();
            WelriTo.ReportEvent("Click/Audience/Match/Schedule/Next", "");
        }
        public void ShowLiveByPresentUid(long lPid)
        {
            try
            {
                // Non-positive presenter ids are ignored; the message carries no nick, unlike
                // LiveGameCommand's.
                if (lPid <= 0)
                {
                    return;
                }
                EnterWatch enterChannel = new EnterWatch();
                enterChannel.bEnter = true;
                enterChannel.lPid = lPid;
                enterChannel.BusinessName = "赛事预告";
                enterChannel.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.LoadPage, enterChannel.lPid, "", "match page to live room", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                MsgService.PostMsg(enterChannel);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }


 

        private DailyScheduleItemInfo GetDailyScheduleItem(LiveMatch.MatchListDateScheduleInfo matchListDateScheduleInfo)
        {
            DailyScheduleItemInfo dailyScheduleItemInfo = new DailyScheduleItemInfo();
            // Entries that GetScheduleInfo turns into null are skipped. An exception part-way
            // through is logged, and the entries added so far are kept.
            try
            {
                foreach (LiveMatch.MatchListScheduleInfo it in matchListDateScheduleInfo.vSchedule)
                {
                    ScheduleInfo scheduleInfo = GetScheduleInfo(it);
                    if (scheduleInfo != null)
                    {
                        dailyScheduleItemInfo.vScheduleList.Add(scheduleInfo);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
            return dailyScheduleItemInfo;
        }
        public enum ScheduleItemType
        {
            /// <summary>
            /// Assigned by GetScheduleInfo: kIsVs when the schedule has exactly two teams,
            /// kIsZenterixCustom otherwise.
            /// </summary>
            kIsVs = 0,
            kIsZenterixCustom = 1
        }


        /// <summary>
        /// 赛事预约日程的Item
        /// </summary>
        public class ScheduleInfo
        {
            public ScheduleItemType eItemType { get; set; } = ScheduleItemType.kIsVs;
            public string sTitle { get; set; } = "";
            public string sTeamAAvatar { get; set; } = "";
            public string sTeamAName { get; set; } = "";
            public string sTeamBAvatar { get; set; } = "";
            public string sTeamBName { get; set; } = "";
            /// <summary>
            /// Unix seconds; GetScheduleShowStartTime turns it into local "H:mm" text for
            /// sStartTimeForShow.
            /// </summary>
            public int iStartTime { get; set; } = 0;
            public string sStartTimeForShow { get; set; } = "";
            public string sMatchName { get; set; } = "";
            public string sMatchAvatar { get; set; } = "";
            public string sMatchStatus { get; set; } = "";
            public long lPresenterId { get; set; } = 0;
            public int iMatchId { get; set; } = 0;
            public int iScheduleId { get; set; } = 0;
        }
        /// <summary>
        /// 赛事预约日程的Tag
        /// </summary>
        public class DailyScheduleItemInfo : ViewModelBase
        {
            /// <summary>
            /// "今天", "明天" or "后天" for the first three day offsets, and "MM-dd" after that; set by
            /// RequestScheduleList.
            /// </summary>
            public string sTitle { get; set; } = "";
            //选中状态
            private bool _bIsChecked = false;
            public bool bIsChecked
            {
                get { return _bIsChecked; }
                set { _bIsChecked = value; RaisePropertyChanged("bIsChecked"); }
            }

            //显示分隔符
            private bool _bShowLine = true;
            public bool bShowLine
            {
                get { return _bShowLine; }
                set { _bShowLine = value; RaisePropertyChanged("bShowLine"); }
            }
            /// <summary>
            /// Day offset plus one (1 to 5); ChangeDailyScheduleCommand maps it to a report name.
            /// </summary>
            public int iIndex { get; set; }
            public List<ScheduleInfo> vScheduleList { get; set; } = new List<ScheduleInfo>();
        }
        #region 网络请求赛事日程数据
        /// <summary>
        /// Margin on each side of a schedule card; the width arithmetic always adds it twice.
        /// </summary>
        private const int kItemLeftMargin = 10;
        /// <summary>
        /// Smallest schedule card width used to work out how many cards fit; also the starting card
        /// width.
        /// </summary>
        private const int kItemMinWidth = 310;
        private ScheduleInfo GetScheduleInfo(LiveMatch.MatchListScheduleInfo matchListScheduleInfo)
        {
            // Maps one server schedule to a card; if any field access throws, the entry is logged
            // and null is returned, and GetDailyScheduleItem then drops it.
            try
            {
                ScheduleInfo scheduleInfo = new ScheduleInfo();
                LiveMatch.MatchScheduleInfo scheduleData = matchListScheduleInfo.tSchedule;
                LiveBase.ProfileInfoCommon profileData = matchListScheduleInfo.tProfile;
                if (scheduleData.iTeamNum == 2)
                {
                    scheduleInfo.eItemType = ScheduleItemType.kIsVs;
                }
                else
                {
                    scheduleInfo.eItemType = ScheduleItemType.kIsZenterixCustom;
                }
                //赛程时间
                scheduleInfo.iStartTime = scheduleData.iStartTime;
                scheduleInfo.sStartTimeForShow = GetScheduleShowStartTime(scheduleData.iStartTime);
                //标题
                scheduleInfo.sTitle = scheduleData.sTitle;
                //Vs模式
                if (scheduleData.iTeamNum == 2)
                {
                    //A队
                    scheduleInfo.sTeamAAvatar = scheduleData.vTeam[0].tTeam.sAvatar;
                    scheduleInfo.sTeamAName = scheduleData.vTeam[0].tTeam.sName;
                    //B队
                    scheduleInfo.sTeamBAvatar = scheduleData.vTeam[1].tTeam.sAvatar;
                    scheduleInfo.sTeamBName = scheduleData.vTeam[1].tTeam.sName;
                }
                //所属赛事
                scheduleInfo.sMatchName = matchListScheduleInfo.sName;
                scheduleInfo.sMatchStatus = matchListScheduleInfo.sMatchStatus;
                scheduleInfo.sMatchAvatar = profileData.sAvatar180;
                scheduleInfo.lPresenterId = profileData.lUid;
                scheduleInfo.iMatchId = scheduleData.iMid;
                scheduleInfo.iScheduleId = scheduleData.iId;
                return scheduleInfo;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
            return null;
        }
        private void RequestScheduleList()
        {
            // Asks "webLiveUI"/"getMatchListSchedule" for the user's schedule with iType 1; the
            // tabs and the window are rebuilt in the callback.
            try
            {
                LiveMatch.GetMatchListScheduleReq reqMatchListSchedule = new LiveMatch.GetMatchListScheduleReq();
                reqMatchListSchedule.tId = FXService.Instance.UserId(false);
                reqMatchListSchedule.iType = 1;
                TafReq tafReqdHistory = new TafReq();
                tafReqdHistory.reqPack = Wup.WupHelper.MakeupPacket(reqMatchListSchedule, "webLiveUI", "getMatchListSchedule");
                tafReqdHistory.reqContext = false;
                tafReqdHistory.OnCallRsp = (TafRsp tafRsp) =>
                {
                    if (tafRsp.iSuccess == 0 && tafRsp.rspPack != null)
                    {
                        if (tafRsp.iSuccess == 0)
                        {
                            var refreshSubscriptionsResp = Wup.WupHelper.PacketToResp<LiveMatch.GetMatchListScheduleResp>(tafRsp.rspPack);

                            if (refreshSubscriptionsResp == null)
                            {
                                LogHelper.LogError("GetMatchListScheduleResp Rsp=NULL");
                                return;
                            }
                            ObservableCollection<DailyScheduleItemInfo> vTempList = new ObservableCollection<DailyScheduleItemInfo>();
                            int count = 0;
                            // An empty date list returns before any reset. After a refresh,
                            // Cleanup has already emptied the schedule state.
                            if (refreshSubscriptionsResp.vDate.Count == 0)
                            {
                                return;
                            }
                            // At most five days are considered: the first five entries of vDate.
                            if (refreshSubscriptionsResp.vDate.Count >= 5)
                            {
                                count = 5;

                            }
                            else
                            {
                                count = refreshSubscriptionsResp.vDate.Count;
                            }
                            for (var i = 0; i < count; i++)
                            {
                                DateTime now = DateTime.Now.AddDays(i);
                                var msg = now.ToString("yyyyMMdd");
                                LiveMatch.MatchListDateScheduleInfo data = refreshSubscriptionsResp.vDate[i];
                                // Entry i is kept only if its date equals today plus i days, in
                                // yyyyMMdd form; an entry whose date is shifted is skipped, and
                                // its tab is not built.
                                if (string.Compare(msg, data.iDate.ToString()) != 0)
                                {
                                    continue;
                                }
                                DailyScheduleItemInfo dailyScheduleItemInfo = GetDailyScheduleItem(data);
                                string sTitle = now.ToString("MM-dd");
                                if (i == 0)
                                {
                                    sTitle = "今天";
                                }
                                else if (i == 1)
                                {
                                    sTitle = "明天";
                                }
                                else if (i == 2)
                                {
                                    sTitle = "后天";
                                }
                                dailyScheduleItemInfo.sTitle = sTitle;
                                // Stores the day offset plus one, so the tabs' report names follow
                                // the actual day even if an earlier day was skipped.
                                dailyScheduleItemInfo.iIndex = (i + 1);
                                vTempList.Add(dailyScheduleItemInfo);
                            }
                            LogHelper.LogInfo(string.Format("vDaliyScheduleList Count= {0}", vTempList.Count));
                            if (vTempList.Count > 0)
                            {
                                // The first kept day is selected and its schedules become the
                                // window's source, shared by reference.
                                vTempList[0].bIsChecked = true;
                                vTempList[0].bShowLine = false;
                                vALLScheduleList = vTempList[0].vScheduleList;
                                Helper.InvokeOnUIAsync(() => {
                                    try
                                    {
                                        vDaliyScheduleList = vTempList;

                                    }
                                    catch
                                    {

                                    }
                                });
                            }
                            else
                            {
                                vALLScheduleList.Clear();
                            }
                            // Starts at the first card, rebuilds the window from the stored width,
                            // and reports what is now visible.
                            _iCurrentScheduleItemIndex = 0;
                            AjustScheduleShowCountOnListWidthChange(_iScheduleListWidth);
                            ReportShowAll();
                        }
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("GetMatchListScheduleResp error, iSuccess:{0}", tafRsp.iSuccess));
                    }
                };
                NetService.Instance.Req(tafReqdHistory);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }
        private string GetScheduleShowStartTime(int iTime)
        {
            try
            {
                // Non-positive times show "0:00", the same text used when conversion fails.
                if (iTime <= 0)
                {
                    return "0:00";
                }
                // Treats the value as seconds since the Unix epoch in UTC and converts it to local
                // time; for example, 3600 in a UTC+8 zone gives "9:00".
                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(iTime);
                dt = TimeZoneInfo.ConvertTime(dt, TimeZoneInfo.Local);
                int iHour = dt.Hour;
                int iMinute = dt.Minute;
                // The hour is not padded and the minute always has two digits.
                return string.Format("{0}:{1:D2}", iHour, iMinute);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
            return "0:00";
        }
        #endregion
        #region 切换查看某一天的日程预告相关
        public void ChangeDailyScheduleCommand(object obj)
        {
            if (obj == null)
            {
                return;
            }
            DailyScheduleItemInfo dailyScheduleItemInfo = obj as DailyScheduleItemInfo;
            if (dailyScheduleItemInfo == null || dailyScheduleItemInfo.vScheduleList == null)
            {
                return;
            }
            // Shares the chosen day's list by reference, restarts at its first card, rebuilds the
            // window and reports the visible cards.
            vALLScheduleList = dailyScheduleItemInfo.vScheduleList;
            _iCurrentScheduleItemIndex = 0;
            AjustScheduleShowCountOnListWidthChange(_iScheduleListWidth);
            ReportShowAll();

            // Only tabs 1 to 5 map to report names; the default branch leaves the name empty and
            // nothing is sent.
            if (dailyScheduleItemInfo.iIndex > 0 && dailyScheduleItemInfo.iIndex < 6)
            {
                string sTabName = "";
                switch (dailyScheduleItemInfo.iIndex)
                {
                    case 1:
                        sTabName = "Click/Audience/Match/Schedule/Today";
                        break;
                    case 2:
                        sTabName = "Click/Audience/Match/Schedule/tomorrow";
                        break;
                    case 3:
                        sTabName = "Click/Audience/Match/Schedule/Third";
                        break;
                    case 4:
                        sTabName = "Click/Audience/Match/Schedule/Forth";
                        break;
                    case 5:
                        sTabName = "Click/Audience/Match/Schedule/Five";
                        break;
                    default:
                        break;
                }
                if (sTabName.Length > 0)
                {
                    WelriTo.ReportEvent(sTabName, "");
                }

            }
        }
        #endregion


        #region 赛事日程数据上报
        public void ReportShowNew(int oldCount, int newCount)
        {
            if (oldCount == 0) //首次
            {
                return;
            }
            // Reports only the cards from position oldCount to newCount, relative to the current
            // window start.
            ReprotShowHelper(oldCount, newCount);
        }
        public void ReportShowAll()
        {
            if (_iScheduleListShowCount == 0)
            {
                return;
            }
            // Reports the entire visible window, starting at _iCurrentScheduleItemIndex; nothing
            // is sent while the show count is 0.
            ReprotShowHelper(0, _iScheduleListShowCount);
        }
        private void ReprotShowHelper(int StartCount, int EndCount)
        {
            try
            {
                string contentId = "曝光赛事卡片";
                string movName = "赛事直播";
                string tabName = "赛事预告/赛事卡片";
                int oldcount = vALLScheduleList.Count;
                List<string> vItemList = new List<string>();
                // Walks at most EndCount - StartCount positions and stops once i reaches the list
                // length; positions past the end of the list are skipped.
                for (int i = 0; i < (EndCount - StartCount); i++)
                {
                    if (i >= oldcount)
                    {
                        break;
                    }
                    int iPos = i + _iCurrentScheduleItemIndex + StartCount;
                    if (iPos < vALLScheduleList.Count)
                    {
                        string sContent = "";
                        ScheduleInfo scheduleData = vALLScheduleList[i + _iCurrentScheduleItemIndex + StartCount];
                        // Each card becomes a small JSON object in which match_id and schedule_id
                        // are both quoted strings.
                        sContent = string.Format("{{\"match_id\":\"{0}\",\"schedule_id\":\"{1}\"}}", scheduleData.iMatchId, scheduleData.iScheduleId);
                        vItemList.Add(sContent);
                    }
                }
                // Worked example: 23 items send three reports with 10, 10 and 3 entries, each
                // wrapped in [ ]; an empty item list sends nothing.
                StringBuilder sbInfoContentList = new StringBuilder();
                sbInfoContentList.Append("[");
                int iTempCount = 0;
                foreach (string sContent in vItemList)
                {
                    sbInfoContentList.Append(sContent);
                    iTempCount++;
                    // A batch is closed after every tenth item and after the last one, then a
                    // fresh "[" starts the next batch.
                    if ((iTempCount % 10 == 0) || (iTempCount >= vItemList.Count))
                    { // 每10个一包上报,不足10个的上报最后一包
                        sbInfoContentList.Append("]");
                        List<Tuple<string, string>> infoParm = new List<Tuple<string, string>>();
                        infoParm?.Add(new Tuple<string, string>("content_list", sbInfoContentList.ToString()));
                        WelriTo.ReportEventWithPropParam("show/match_card", contentId,  infoParm, movName, tabName);
                        sbInfoContentList.Clear();
                        sbInfoContentList.Append("[");
                    }
                    else
                    {
                        sbInfoContentList.Append(",");//未达到上报要求继续拼包
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString()??"");
            }
        }
        #endregion

        #endregion
    }
}
