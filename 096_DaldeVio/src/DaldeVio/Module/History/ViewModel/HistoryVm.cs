/*
 * Keeps the watch history for a history page and a short navigation list, for both live rooms and
 * videos, as day-grouped cards plus a flat list of at most 10 items per kind. The single instance
 * from Instance registers on the message bus when it is built. It reacts to login changes, room
 * enter and leave notices and page refresh notices. It also loads the guest history file on a
 * background task and writes it back when the app exits. When logged in, server requests fill the
 * grouped collections: their callbacks build new collections and assign them on the UI thread. As
 * a guest, live history comes from the local day records and video history is emptied. Assigning a
 * grouped collection rebuilds its navigation list, which refreshes HasWatchHistory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.Net;
using System.Collections.Concurrent;
using System.IO;
using BelvaTra.Config;
using DaldeVio.Module.History.Model;
using DaldeVio.Helpers;
using BelvaTra.UI;
using static DaldeVio.Helpers.Helper;
using Wup;

namespace DaldeVio.Module.History.ViewModel
{
    /// <summary>
    /// View model shared through Instance; setting a grouped collection property is what drives the
    /// change callbacks and the navigation lists, while in-place edits need an explicit rebuild
    /// call.
    /// </summary>
    public class HistoryVm : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; with only a factory uses its thread-safe mode, so concurrent first reads
        /// of Instance still build one object; that first read is what registers on the bus and
        /// starts the file load.
        /// </summary>
        private static readonly Lazy<HistoryVm> Lazy = new Lazy<HistoryVm>(() => new HistoryVm());
        public static HistoryVm Instance => Lazy.Value;

        // 根据是否已登录，发送不同的请求，如果未登录，则从记录中读取最近一条观看历史
        private MsgBusImpl _historyBusImpl = null;

        /// <summary>
        /// In this file this is set only when a login state notice arrives, so until then every
        /// load takes the guest path.
        /// </summary>
        private bool _bIsLogin = false;
        public bool bIsLogin
        {
            get
            {
                return _bIsLogin;
            }
            set
            {
                SetProperty<bool>(ref _bIsLogin, value);
            }
        }

        // 观看历史中是否有内容
        private bool _bHasWatchHistory = false;
        /// <summary>
        /// True when the navigation list of the current sub tab has at least one item.
        /// </summary>
        public bool HasWatchHistory
        {
            get => _bHasWatchHistory;    
            set
            {
                SetProperty<bool>(ref _bHasWatchHistory, value);
            }    
        }

        /// <summary>
        /// Looks at SubSelectedTab, not HistoryPageTab, and at the capped navigation lists; any tab
        /// value other than Live or Video leaves the flag as it was.
        /// </summary>
        public void UpdateHasWatchHistory()
        {
            if (SubSelectedTab == HistoryPageTabType.Live)
                HasWatchHistory = HistoryNaviList.Count > 0;
            else if (SubSelectedTab == HistoryPageTabType.Video)
                HasWatchHistory = HistoryVideoNaviList.Count > 0;
        }

        /// <summary>
        /// Tab of the hover or navigation view; hover requests load for it and HasWatchHistory
        /// reports on it.
        /// </summary>
        private HistoryPageTabType _subSelectedTab = HistoryPageTabType.Live;
        public HistoryPageTabType SubSelectedTab
        {
            get => _subSelectedTab;
            set
            {
                SetProperty<HistoryPageTabType>(ref _subSelectedTab, value);
            }
        }

        /// <summary>
        /// Plain field without change notification; a RefreshPage notice reloads only while it is
        /// true.
        /// </summary>
        public bool IsHistoryPageVisible = false;

        /// <summary>
        /// Tab of the full history page; login changes, page refreshes and HistoryTabCmd load for
        /// this tab.
        /// </summary>
        private HistoryPageTabType _historyPageTab = HistoryPageTabType.Live;
        public HistoryPageTabType HistoryPageTab
        {
            get => _historyPageTab;
            set
            {
                SetProperty<HistoryPageTabType>(ref _historyPageTab, value);
            }
        }

        /// <summary>
        /// Reloads only when logged in; guest cards are left as they are.
        /// </summary>
        public void RefreshHistoryCard()
        {
            if (bIsLogin)
                EnterHistoryCards(HistoryPageTab);
        }

        /// <summary>
        /// No login check here, so a guest hovering on Live reads the local records and on Video
        /// gets an emptied list.
        /// </summary>
        public void ReqHistoryDataByHover()
        {
            EnterHistoryCards(SubSelectedTab);
        }

        /// <summary>
        /// Dispatches to the live or video loader; any other tab value does nothing.
        /// </summary>
        public void EnterHistoryCards(HistoryPageTabType tabType)
        {
            if (tabType == HistoryPageTabType.Live)
                LoadWatchHistory();
            else if (tabType == HistoryPageTabType.Video)
                LoadVideoHistory();
        }

        /// <summary>
        /// Posts an EnterWatch message on the bus with the item's pid and nickname and the caller's
        /// business name; a null item returns quietly and exceptions are only logged.
        /// </summary>
        public void JumpLiveRoom(HistoryItem historyItem, string sBusinessName)
        {
            try
            {
                if (historyItem == null)
                {
                    return;
                }
                var enterWatch = new VelreNex.SolvoVo.EnterWatch
                {
                    bEnter = true,
                    lPid = historyItem.lPid,
                    sNick = historyItem.sNickName,
                    BusinessName = sBusinessName
                };
                // The context string comes from the room entry quality helper at its Start step
                // for this pid; the other arguments are passed as fixed values.
                enterWatch.sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.Start, enterWatch.lPid, "", "history  to live room", 0, "pc.hypcexe.kiwi.entryroom.qs2");
                BelvaTra.MsgBus.MsgService.PostMsg(enterWatch, BelvaTra.MsgBus.MsgBusCrossMode.None, null, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Posts an EnterVideoPage message carrying the item's lVid with fixed game name, game id
        /// and scene values; a null item returns without posting.
        /// </summary>
        public void JumpVideoPlay(VideoHistoryItem historyItem, string sBusinessName)
        {
            try
            {
                if (historyItem == null)
                {
                    return;
                }
                var enterVideoPage = new VelreNex.SolvoVo.EnterVideoPage
                {
                    GameName = "视频",
                    GameID = -104,
                    Vid = historyItem.lVid,
                    FromScene = 1005
                };
                BelvaTra.MsgBus.MsgService.PostMsg(enterVideoPage, BelvaTra.MsgBus.MsgBusCrossMode.None, null, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Bus registration comes first, so notices that arrive while the file is still loading are
        /// already handled; the exit hook saves the guest records.
        /// </summary>
        public HistoryVm()
        {
            InitMsgBusImpl();
            // Reading and decoding the file runs on a separate task, so the first Instance access
            // does not wait for disk I/O.
            Task.Factory.StartNew(() =>
            {
                LoadLocalWatchHistory();
            });
            // The handler writes _localHistoryInfos to the config file.
            FXService.Instance.ActAppExit += DoOnAppExited;
        }

        /// <summary>
        /// Registers four message types by Type.ToString(), the full type name, and OnInvokeBusRecv
        /// compares against the same strings, so a new message type needs an entry in both places.
        /// </summary>
        private void InitMsgBusImpl()
        {
            try
            {
                if (_historyBusImpl == null)
                    _historyBusImpl = new MsgBusImpl();
                _historyBusImpl.Registers.Add(typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString());
                _historyBusImpl.Registers.Add((typeof(VelreNex.WelriVo.BeginLiving).ToString()));
                _historyBusImpl.Registers.Add((typeof(VelreNex.Applet.LeaveRoom).ToString()));
                _historyBusImpl.Registers.Add((typeof(VelreNex.SolvoVo.RefreshPage).ToString())); // 刷新页面
                _historyBusImpl.InvokeBusRecv = OnInvokeBusRecv;
                BelvaTra.MsgBus.MsgService.Register(_historyBusImpl);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Dispatches on the uri, which holds the message's full type name; data is the Wup-encoded
        /// payload, decoded per type.
        /// </summary>
        private void OnInvokeBusRecv(string uri, System.Collections.Generic.List<byte> data, BelvaTra.MsgBus.IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null )
        {
            try
            {
                if (uri == typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString())
                {
                    // Login state is read from FXService, not from the payload, and the page tab
                    // is then reloaded so cards switch between server and local sources.
                    bIsLogin = BelvaTra.FXService.Instance.bLogined;
                    EnterHistoryCards(HistoryPageTab);             
                }
                else if (uri == typeof(VelreNex.WelriVo.BeginLiving).ToString())
                {
                    // A null result means the payload could not be decoded; the notice is then
                    // ignored.
                    VelreNex.WelriVo.BeginLiving notify =
                       Wup.WupHelper.ByteToResp<VelreNex.WelriVo.BeginLiving>(data.ToArray());
                    if (notify == null)
                    {
                        return;
                    }
                    // Only an enter notice with a non-zero iLiving records history and marks the
                    // room as selected; any other BeginLiving clears the selection.
                    if (notify.bEnter && notify.iLiving != 0)
                    {
                        // The displayed cards are updated later on the UI thread; for a guest the
                        // local records are updated at once on this thread.
                        InsertWatchHistoryWhenEnterRoom(notify);
                        SubSelectedPid = notify.lPid;
                    }
                    else
                    {
                        SubSelectedPid = 0;
                    }
                }
                else if (uri == typeof(VelreNex.Applet.LeaveRoom).ToString())
                {
                    // A leave notice with bEnter false clears the selected pid; other values
                    // change nothing.
                    var notify = WupHelper.ByteToResp<VelreNex.Applet.LeaveRoom>(data.ToArray());
                    if (!notify.bEnter)
                    {
                        SubSelectedPid = 0;
                    }
                }
                else if (uri == typeof(VelreNex.SolvoVo.RefreshPage).ToString())
                {
                    // RefreshHistoryCard itself reloads only when logged in, but the page view
                    // event is reported whenever the page is visible.
                    if (IsHistoryPageVisible)
                    {
                        RefreshHistoryCard();
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("pageview/page", "", null, "历史页", "");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Saves synchronously inside the exit callback.
        /// </summary>
        private void DoOnAppExited()
        {
            SaveLocalWatchHistory();
        }

        /// <summary>
        /// Created on first read; the parameter's ToString() is parsed as a HistoryPageTabType name
        /// or number, e.g. "Video" selects the video tab. Unparsable text is ignored, and a null
        /// parameter throws inside the try and is only logged.
        /// </summary>
        private DelegateCommand _historyTabCmd;
        public DelegateCommand HistoryTabCmd
        {
            get
            {
                return _historyTabCmd ?? (_historyTabCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        HistoryPageTabType tabType;
                        if (Enum.TryParse<HistoryPageTabType>(obj.ToString(), out tabType))
                        {
                            HistoryPageTab = tabType;
                            EnterHistoryCards(HistoryPageTab);
                        }
                    }
                    catch (Exception ex) { LogHelper.LogError(ex.Message); }
                }));
            }
        }

        /// <summary>
        /// Unlike HistoryTabCmd, this changes SubSelectedTab and leaves HistoryPageTab alone.
        /// </summary>
        public void HistoryTabNaviCmd(HistoryPageTabType eType)
        {
            SubSelectedTab = eType;
            EnterHistoryCards(eType);
        }

        /// <summary>
        /// Video history grouped by view date, in the order the server returned the records.
        /// </summary>
        private ObservableCollection<VideoHistoryGroup> _vGroupedVideoHistory = new ObservableCollection<VideoHistoryGroup>();
        /// <summary>
        /// Side effects run only when SetProperty reports a change, so Clear() or in-place removals
        /// must call RaiseHistoryVideoNaviList themselves.
        /// </summary>
        public ObservableCollection<VideoHistoryGroup> vGroupedVideoHistory
        {
            get => _vGroupedVideoHistory;
            set
            {
                if (SetProperty(ref _vGroupedVideoHistory, value))
                {
                    OnVideosHistoryListChanged?.Invoke();
                    RaiseHistoryVideoNaviList();
                    return;
                }
            }
        }

        /// <summary>
        /// In this file it is always replaced by a new collection, never edited in place.
        /// </summary>
        private ObservableCollection<VideoHistoryItem> _historyVideoNaviList = new ObservableCollection<VideoHistoryItem>();
        public ObservableCollection<VideoHistoryItem> HistoryVideoNaviList
        {
            get => _historyVideoNaviList;
            set
            {
                SetProperty(ref _historyVideoNaviList, value);
            }
        }

        /// <summary>
        /// Public callback invoked only when vGroupedVideoHistory is reassigned, not on in-place
        /// removals.
        /// </summary>
        public Action OnVideosHistoryListChanged;

        /// <summary>
        /// Default card size exposed for binding, raised through Set with the property name.
        /// </summary>
        private double _videoCardWidth = 269;
        public double VideoCardWidth
        {
            get => _videoCardWidth;
            set
            {
                Set(nameof(VideoCardWidth), ref _videoCardWidth, value);
            }
        }

        private double _videoCardHeight = 217;
        public double VideoCardHeight
        {
            get => _videoCardHeight;
            set
            {
                Set(nameof(VideoCardHeight), ref _videoCardHeight, value);
            }
        }

        /// <summary>
        /// Flattens groups in order and keeps the first 10 items, e.g. groups of 6 and 7 items give
        /// all 6 of the first and the first 4 of the second. It then refreshes HasWatchHistory.
        /// </summary>
        private void RaiseHistoryVideoNaviList()
        {
            try
            {
                var newHistoryVideoNaviList = vGroupedVideoHistory.SelectMany(card => card.vHistoryItems).Take(10).ToList();
                HistoryVideoNaviList = new ObservableCollection<VideoHistoryItem>(newHistoryVideoNaviList);
                UpdateHasWatchHistory();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


        /// <summary>
        /// Together with _lastUidReqVideoHistory, throttles LoadVideoHistory to one run per user
        /// per 10 seconds.
        /// </summary>
        private DateTime _lastTimeReqVideoHistory = DateTime.MinValue;

        private long _lastUidReqVideoHistory = 0;
        /// <summary>
        /// With the same user id, a call within 10 seconds only refreshes the flag. Example: a
        /// request at 12:00:00 makes a call at 12:00:05 return early, while a call at 12:00:11
        /// loads again. Logging out changes the id to 0, so the next call proceeds at once.
        /// </summary>
        private void LoadVideoHistory()
        {
            try
            {
                long lUid = FXService.Instance.bLogined ? FXService.Instance.lUid : 0;
                // The id comes from FXService.bLogined while the branch below uses the cached
                // bIsLogin.
                if (_lastUidReqVideoHistory == lUid && DateTime.Now - _lastTimeReqVideoHistory < TimeSpan.FromSeconds(10))
                {
                    UpdateHasWatchHistory();
                    return;
                }
                _lastUidReqVideoHistory = lUid;
                // The timestamp is stored before the request is sent, so a request that fails
                // still blocks another one for 10 seconds.
                _lastTimeReqVideoHistory = DateTime.Now;
                if (bIsLogin)
                {
                    GetUserViewVideoHistoryDetail();
                }
                else
                {
                    // Reassigns only when the collection is null or non-empty, so an already empty
                    // list does not fire the change callbacks again.
                    if (vGroupedVideoHistory == null || vGroupedVideoHistory.Count > 0)
                    {
                        vGroupedVideoHistory = new ObservableCollection<VideoHistoryGroup>();
                    }
                    UpdateHasWatchHistory();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 视频观看记录拉取
        private void GetUserViewVideoHistoryDetail()
        {
            try
            {
                var req = new ZENTERIX.GetUserViewVideoHistoryReq
                {
                    tId = FXService.Instance.UserId(),
                    lUid = FXService.Instance.UserId().lUid,
                    iNeedInfo = 1,
                    sContext = ""
                };

                var rsp = new BelvaTra.Net.TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "getUserViewVideoHistory"),
                    OnCallRsp = (obj) =>
                    {
                        // Starts empty, and the assignment sits in finally, so any early return or
                        // exception still replaces the shown list with an empty one.
                        var groupedHistory = new ObservableCollection<VideoHistoryGroup>();
                        try
                        {
                            // A null reply, a non-zero iSuccess or a missing packet ends here
                            // before decoding.
                            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                            {
                                LogHelper.LogError("getUserViewVideoHistory error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                                return;
                            }
                            var getUserViewVideoHistoryRsp = WupHelper.PacketToResp<ZENTERIX.GetUserViewVideoHistoryRsp>(obj.rspPack);
                            if (getUserViewVideoHistoryRsp == null)
                            {
                                LogHelper.LogError("getUserViewVideoHistory error, rsp is null.");
                                return;
                            }
                            // retCode is checked only after decoding, so the server's sMessage can
                            // go into the log.
                            if (obj.retCode != 0)
                            {
                                LogHelper.LogError("getUserViewVideoHistory error, rsp.sMessage:" + getUserViewVideoHistoryRsp.sMessage);
                                return;
                            }
                            var vHistoryItems = new List<VideoHistoryItem>();
                            // 处理历史记录
                            foreach (var record in getUserViewVideoHistoryRsp.vRecord)
                            {
                                // Records that are null or lack video info are skipped with a log
                                // entry, so fewer items than records can come back.
                                if (record?.tVideoInfo == null)
                                {
                                    LogHelper.LogError($"Cannot add this video, tVideoInfo is null, lVid is {record?.lVid}, lViewTime is {record?.lViewTime}.");
                                    continue;
                                }
                                var item = new VideoHistoryItem
                                {
                                    lUid = record.tVideoInfo.lUid,
                                    lVid = record.tVideoInfo.lVid,
                                    sDateTime = DateTimeOffset.FromUnixTimeSeconds(record.lViewTime).DateTime.ToString("yyyy年MM月dd日"),
                                    sNickName = record.tVideoInfo.sNickName,
                                    sVideoTitle = record.tVideoInfo.sVideoTitle.Replace("\r\n", " ").Replace("\n", " "),
                                    sVideoCover = record.tVideoInfo.sVideoCover,
                                    sVideoPlayNum = record.tVideoInfo.lVideoPlayNum < 100000000 ? record.tVideoInfo.lVideoPlayNum < 10000 ? record.tVideoInfo.lVideoPlayNum.ToString() : $"{record.tVideoInfo.lVideoPlayNum / 10000.0:0.#}万" : $"{record.tVideoInfo.lVideoPlayNum / 100000000.0:0.#}亿",
                                    sVideoDuration = record.tVideoInfo.sVideoDuration
                                };
                                // The cache key is built from the cover URL and the same size
                                // arguments as the download, and the callback sets CoverImage only
                                // when its key matches. The captured item is updated even after it
                                // has been added to a group.
                                string sImageMd5 = DaldeVio.Helpers.Helper.GetUrlMd5(item.sVideoCover, 282, 0);
                                DaldeVio.Helpers.Helper.GetFileCacheImageOrDownLoad(sImageMd5, item.sVideoCover, 282, 0, (key, image) =>
                                {
                                    if (key == sImageMd5)
                                    {
                                        item.CoverImage = image;
                                    }
                                });
                                vHistoryItems.Add(item);
                            }
                            // GroupBy keeps keys in order of first appearance and items in source
                            // order, so groups follow the server's record order.
                            var newgroupedHistories = vHistoryItems.GroupBy(item => item.sDateTime).Select(group => new VideoHistoryGroup
                            {
                                sDate = group.Key,
                                vHistoryItems = new ObservableCollection<VideoHistoryItem>(group.ToList())
                            });
                            groupedHistory = new ObservableCollection<VideoHistoryGroup>(newgroupedHistories);
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                        finally
                        {
                            // Posting to the UI thread makes the setter, the change callback and
                            // the navigation rebuild run there.
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                            {
                                vGroupedVideoHistory = groupedHistory;
                            });
                        }
                    }
                };
                // Req sends the packet; OnCallRsp runs when the reply arrives.
                NetService.Instance.Req(rsp);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 移除视频观看记录 传-1 则清除全部
        public void RemoveVideoHistoryItems(List<long> vids)
        {
            // Local groups are edited first and the UI reflects the removal at once; the server is
            // told afterwards and its result is only logged.
            try
            {
                if (vids == null || vids.Count <= 0)
                {
                    LogHelper.LogError("Cannot remove video history items, the list of vid to remove is invalid.");
                    return;
                }
                LogHelper.LogInfo($"Removing video history items, count: {vids.Count}.");
                // 本地移除记录
                if (vids.Count == 1 && vids.Contains(-1)) // -1 则清除全部
                {
                    // Clear keeps the same collection instance, so the setter side effects do not
                    // run here.
                    vGroupedVideoHistory.Clear();
                }
                else
                {
                    // Empty groups are collected and removed after the loop, because removing from
                    // a collection while enumerating it with foreach throws.
                    var emptyGroups = new List<VideoHistoryGroup>();
                    foreach (var group in vGroupedVideoHistory)
                    {
                        // ToList takes a snapshot, so removing from vHistoryItems does not break
                        // this enumeration.
                        foreach (VideoHistoryItem videoToRemove in group.vHistoryItems.Where(item => vids.Contains(item.lVid)).ToList())
                        {
                            group.vHistoryItems.Remove(videoToRemove);
                        }
                        if (group.vHistoryItems.Count <= 0)
                        {
                            emptyGroups.Add(group);
                        }
                    }
                    foreach (var emptyGroup in emptyGroups)
                    {
                        vGroupedVideoHistory.Remove(emptyGroup);
                    }
                }
                // Called explicitly because removing items in place does not run the
                // vGroupedVideoHistory setter.
                RaiseHistoryVideoNaviList();
                // Server requests hold at most 100 ids. Example: 250 ids give Ceiling(2.5) = 3
                // batches of 100, 100 and 50, with 500 ms between them and no wait after the last.
                // A lone -1 becomes one batch of [-1] and is sent as is.
                int totalBatches = (int)Math.Ceiling(vids.Count / 100.0);
                if (totalBatches == 1)
                {
                    RemoveUserViewVideoHistoryBatch(vids);
                }
                else if (totalBatches > 1)
                {
                    // Started without awaiting, so this method returns before all batches have
                    // gone out; the caller's list is read by Skip while batches are sent.
                    Task.Run(async () =>
                    {
                        try
                        {
                            for (int batchIndex = 0; batchIndex < totalBatches; batchIndex++)
                            {
                                List<long> vidsBatch = vids.Skip(batchIndex * 100).Take(100).ToList();
                                RemoveUserViewVideoHistoryBatch(vidsBatch);
                                if (batchIndex < totalBatches - 1)
                                {
                                    await Task.Delay(500);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Sends one removal request for the given ids; on error the local removal is not undone,
        /// only logged.
        /// </summary>
        private void RemoveUserViewVideoHistoryBatch(List<long> vids)
        {
            try
            {
                var req = new ZENTERIX.RemoveUserViewVideoHistoryBatchReq
                {
                    tId = FXService.Instance.UserId(),
                    vVid = vids
                };
                var rsp = new BelvaTra.Net.TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "removeUserViewVideoHistoryBatch"),
                    OnCallRsp = (obj) =>
                    {
                        try
                        {
                            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                            {
                                LogHelper.LogError($"RemoveUserViewVideoHistoryBatch error, obj?.iSuccess is {obj?.iSuccess} or obj.rspPack is null.");
                                return;
                            }
                            var rspRmVideoHistory = WupHelper.PacketToResp<ZENTERIX.RemoveUserViewVideoHistoryBatchRsp>(obj.rspPack);
                            if (rspRmVideoHistory == null)
                            {
                                LogHelper.LogError("RemoveUserViewVideoHistoryBatch error, rsp is null.");
                                return;
                            }
                            if (obj.retCode != 0)
                            {
                                LogHelper.LogError("RemoveUserViewVideoHistoryBatch error, rsp.sMessage: " + rspRmVideoHistory.sMessage);
                                return;
                            }
                            LogHelper.LogInfo($"RemoveUserViewVideoHistoryBatch finished, {rspRmVideoHistory.sMessage}, removed {vids.Count} video history items.");
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    }
                };
                NetService.Instance.Req(rsp);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Live history grouped by day for the full page; the side effects below run only when
        /// SetProperty reports a new collection.
        /// </summary>
        private ObservableCollection<HistoryItemCard> _vHistoryItemCards = new ObservableCollection<HistoryItemCard>();
        public ObservableCollection<HistoryItemCard> vHistoryItemCards
        {
            get => _vHistoryItemCards;
            set
            {
                if (SetProperty(ref _vHistoryItemCards, value))
                {
                    OnLivesHistoryListChanged?.Invoke();
                    RaiseHistoryNaviList();
                    return;
                }
            }
        }

        /// <summary>
        /// Public callback invoked only on reassignment of vHistoryItemCards, not on in-place
        /// inserts or removals.
        /// </summary>
        public Action OnLivesHistoryListChanged = null;

        /// <summary>
        /// First 10 live items across all day cards, replaced by RaiseHistoryNaviList.
        /// </summary>
        private ObservableCollection<HistoryItem> _historyNaviList = new ObservableCollection<HistoryItem>();

        public ObservableCollection<HistoryItem> HistoryNaviList
        {
            get => _historyNaviList;
            set
            {
                SetProperty(ref _historyNaviList, value);
            }
        }



        /// <summary>
        /// Pid of the room most recently entered according to bus notices; 0 after a leave notice
        /// or a non-living enter notice.
        /// </summary>
        private long _subSelectedPid;
        public long SubSelectedPid
        {
            get { return _subSelectedPid; }
            set
            {
                SetProperty(ref _subSelectedPid, value);
            }
        }

        /// <summary>
        /// Default live card size exposed for binding, raised through Set with the property name.
        /// </summary>
        private double _watchCardWidth = 318.0;
        public double WatchCardWidth
        {
            get
            {
                return _watchCardWidth;
            }
            set
            {
                Set(nameof(WatchCardWidth), ref _watchCardWidth, value);
            }
        }

        private double _watchCardHeight = 106.0;
        public double WatchCardHeight
        {
            get
            {
                return _watchCardHeight;
            }
            set
            {
                Set(nameof(WatchCardHeight), ref _watchCardHeight, value);
            }
        }

        /// <summary>
        /// Same flattening as the video list: cards in order, first 10 items, then the
        /// HasWatchHistory update.
        /// </summary>
        private void RaiseHistoryNaviList()
        {
            try
            {
                var newHistoryNaviList = vHistoryItemCards.SelectMany(card => card.vHistoryItems).Take(10).ToList();
                HistoryNaviList = new ObservableCollection<HistoryItem>(newHistoryNaviList);
                UpdateHasWatchHistory();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Has no throttle, unlike LoadVideoHistory; the cached login flag picks the server request
        /// or the local records.
        /// </summary>
        private void LoadWatchHistory()
        {
            try
            {
                if (bIsLogin)
                {
                    GetUserViewLiveHistoryDetail();
                }
                else
                {
                    GetLocalLiveHistoryDetail();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Fetches the server live history and builds day cards by hand in record order. As with
        /// video, the result is assigned in finally on the UI thread, so any failure shows an empty
        /// list.
        /// </summary>
        private void GetUserViewLiveHistoryDetail()
        {
            try
            {
                var req = new ZENTERIX.GetUserViewLiveHistoryDetailReq
                {
                    tId = FXService.Instance.UserId(),
                    lUid = FXService.Instance.UserId().lUid,
                    sContext = ""
                };

                var rsp = new BelvaTra.Net.TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "getUserViewLiveHistoryDetail"),
                    OnCallRsp = (obj) =>
                    {
                        // Starts empty, so an early return or exception still ends with an empty
                        // collection assigned.
                        var groupedHistory = new ObservableCollection<HistoryItemCard>();
                        try
                        {
                            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                            {
                                LogHelper.LogError("getUserViewLiveHistoryDetail error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                                return;
                            }
                            var getUserViewLiveHistoryDetailRsp = WupHelper.PacketToResp<ZENTERIX.GetUserViewLiveHistoryDetailRsp>(obj.rspPack);
                            if (getUserViewLiveHistoryDetailRsp == null)
                            {
                                LogHelper.LogError("getUserViewLiveHistoryDetail error, rsp is null.");
                                return;
                            }
                            if (obj.retCode != 0)
                            {
                                LogHelper.LogError("getUserViewLiveHistoryDetail error, rsp.sMessage:" + getUserViewLiveHistoryDetailRsp.sMessage);
                                return;
                            }
                            // 处理历史记录
                            foreach (var record in getUserViewLiveHistoryDetailRsp.vDetail)
                            {
                                // A record missing any of the three sub-objects is skipped, even
                                // though the item below uses only presenter and live info.
                                if (record?.tPresenterInfo == null ||
                                record?.tLiveInfo == null || record?.tSubscribeInfo == null)
                                {
                                    LogHelper.LogError("getUserViewLiveHistoryDetail error, tPresenterInfo | tLiveInfo | tSubscribeInfo is null.");
                                    continue;
                                }
                                var item = new HistoryItem
                                {
                                    lPid = record.tPresenterInfo.lPid,
                                    sNickName = record.tPresenterInfo.sNickName,
                                    sAvatar = record.tPresenterInfo.sAvatarUrl,
                                    iRoomId = record.tLiveInfo.iRoomId,
                                    bLiveStatus = record.tLiveInfo.iIsLiving == 1,
                                    sLiveDesc = record.tLiveInfo.sLiveDesc,
                                    sGameName = record.tLiveInfo.sGameName,
                                    iGameId = record.tLiveInfo.iGameId,
                                };
                                // The avatar is looked up by its URL and the same size arguments
                                // as the download; AvatarImage is set when the callback's key
                                // matches.
                                string sImageMd5 = DaldeVio.Helpers.Helper.GetUrlMd5(record.tPresenterInfo.sAvatarUrl, 88, 0);
                                DaldeVio.Helpers.Helper.GetFileCacheImageOrDownLoad(sImageMd5, record.tPresenterInfo.sAvatarUrl, 88, 0, (key, image) =>
                                {
                                    if (key == sImageMd5)
                                    {
                                        item.AvatarImage = image;
                                    }
                                });

                                // UTC date of the view time, in the same pattern as the video
                                // dates.
                                var date = DateTimeOffset.FromUnixTimeSeconds(record.lViewTimeStamp).DateTime.ToString("yyyy年MM月dd日");
                                // An existing card is reused, so records on days A, B, A give card
                                // A with two items, then card B.
                                var card = groupedHistory.FirstOrDefault(c => c.sDate == date);
                                if (card == null)
                                {
                                    card = new HistoryItemCard { sDate = date };
                                    groupedHistory.Add(card);
                                }
                                card.vHistoryItems.Add(item);
                            }

                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                        finally
                        {
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                            {
                                vHistoryItemCards = groupedHistory;
                            });
                        }
                    }
                };
                NetService.Instance.Req(rsp);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as RemoveVideoHistoryItems for pids, and it sends server requests without
        /// checking the login state; the guest records are edited by RemoveLocalLiveHistoryItems
        /// instead.
        /// </summary>
        public void RemoveLiveHistoryItems(List<long> pids)
        {
            try
            {
                if (pids == null || pids.Count <= 0)
                {
                    LogHelper.LogError("Cannot remove live history items, the list of pid to remove is invalid.");
                    return;
                }
                LogHelper.LogInfo($"Removing live history items, count: {pids.Count}.");
                // 本地移除记录
                if (pids.Count == 1 && pids.Contains(-1)) // -1 则清除全部
                {
                    // Clear keeps the same instance, so the navigation list is rebuilt by the
                    // explicit call below rather than by the setter.
                    vHistoryItemCards.Clear();
                }
                else
                {
                    var emptyCards = new List<HistoryItemCard>();
                    // Empty cards are removed after this loop so the collection is not changed
                    // during foreach.
                    foreach (var card in vHistoryItemCards)
                    {
                        foreach (HistoryItem liveToRemove in card.vHistoryItems.Where(item => pids.Contains(item.lPid)).ToList())
                        {
                            card.vHistoryItems.Remove(liveToRemove);
                        }
                        if (card.vHistoryItems.Count <= 0)
                        {
                            emptyCards.Add(card);
                        }
                    }
                    foreach (var emptyCard in emptyCards)
                    {
                        vHistoryItemCards.Remove(emptyCard);
                    }
                }
                RaiseHistoryNaviList();
                // Example: 150 pids give 2 batches of 100 and 50, sent on a background task with
                // 500 ms between them; one to 100 pids go in a single call on this thread.
                int totalBatches = (int)Math.Ceiling(pids.Count / 100.0);
                if (totalBatches == 1)
                {
                    RemoveUserViewLiveHistoryBatch(pids);
                }
                else if (totalBatches > 1)
                {
                    Task.Run(async () =>
                    {
                        try
                        {
                            for (int batchIndex = 0; batchIndex < totalBatches; batchIndex++)
                            {
                                List<long> pidsBatch = pids.Skip(batchIndex * 100).Take(100).ToList();
                                RemoveUserViewLiveHistoryBatch(pidsBatch);
                                if (batchIndex < totalBatches - 1)
                                {
                                    await Task.Delay(500);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// One server removal request for up to the given pids; only the outcome is logged.
        /// </summary>
        private void RemoveUserViewLiveHistoryBatch(List<long> pids)
        {
            try
            {
                var req = new ZENTERIX.RemoveUserViewLiveHistoryBatchReq
                {
                    tId = FXService.Instance.UserId(),
                    vPid = pids
                };
                var rsp = new BelvaTra.Net.TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "removeUserViewLiveHistoryBatch"),
                    OnCallRsp = (obj) =>
                    {
                        try
                        {
                            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                            {
                                LogHelper.LogError($"RemoveUserViewLiveHistoryBatch error, obj?.iSuccess is {obj?.iSuccess} or obj.rspPack is null.");
                                return;
                            }
                            var rspRmLiveHistory = WupHelper.PacketToResp<ZENTERIX.RemoveUserViewLiveHistoryBatchRsp>(obj.rspPack);
                            if (rspRmLiveHistory == null)
                            {
                                LogHelper.LogError("RemoveUserViewLiveHistoryBatch error, rsp is null.");
                                return;
                            }
                            if (obj.retCode != 0)
                            {
                                LogHelper.LogError("RemoveUserViewLiveHistoryBatch error, rsp.sMessage: " + rspRmLiveHistory.sMessage);
                                return;
                            }
                            LogHelper.LogInfo($"RemoveUserViewLiveHistoryBatch finished, {rspRmLiveHistory.sMessage}, removed {pids.Count} live history items.");
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    }
                };
                NetService.Instance.Req(rsp);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 插入观看历史记录 && 记录观看历史
        public void InsertWatchHistoryWhenEnterRoom(VelreNex.WelriVo.BeginLiving beginLiving)
        {
            // Builds a HistoryItem from the enter notice, puts it at the top of the shown cards
            // and, for a guest, also at the top of the local records.
            try
            {
                // 构建观看历史类
                var item = new HistoryItem
                {
                    lPid = beginLiving.lPid,
                    iRoomId = beginLiving.iRoomId,
                    sNickName = beginLiving.sPNick,
                    sGameName = beginLiving.sGameName,
                    sAvatar = beginLiving.sAvatarUri,
                    sLiveDesc = beginLiving.sLiveDesc		// 自定义标题显示
                };
                // For a guest, bLiveStatus and iGameId keep their default values.
                if (bIsLogin)
                {
                    item.bLiveStatus = beginLiving.iLiving == 1;
                    item.iGameId = beginLiving.iGameId;
                }
                // Same avatar cache lookup as the server path, with the same size arguments.
                string sImageMd5 = DaldeVio.Helpers.Helper.GetUrlMd5(beginLiving.sAvatarUri, 88, 0);
                DaldeVio.Helpers.Helper.GetFileCacheImageOrDownLoad(sImageMd5, beginLiving.sAvatarUri, 88, 0, (key, image) =>
                {
                    if (key == sImageMd5)
                    {
                        item.AvatarImage = image;
                    }
                });

                // 将最新观看的直播间放在综合页的最前端
                var insertDate = DateTime.Now.ToString("yyyy年MM月dd日");
                // Queues the card edit to the UI thread; this call returns before it runs.
                InsertWatchHistoryItem(item, insertDate);
                // 将最新观看的直播间放在游客观看历史的最前端，其余的首先移除该位置的记录，再插入
                if (!bIsLogin)
                {
                    // Runs at once on the calling thread, while InsertWatchHistoryItem's edit is
                    // still queued.
                    RecordLocalLiveHistoryItem(item, insertDate);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 将最新观看的直播间插入综合页的最前端，其余的首先移除该位置的记录，再插入
        private void InsertWatchHistoryItem(HistoryItem item, string insertDate)
        {
            // All edits to the bound collections happen inside this UI-thread callback.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    foreach (var card in vHistoryItemCards)
                    {
                        // Each card drops at most its first entry for this pid; a card emptied
                        // here stays in the list until trimming reaches it.
                        var itemToRemove = card.vHistoryItems.FirstOrDefault(t => t.lPid == item.lPid);
                        if (itemToRemove != null)
                        {
                            card.vHistoryItems.Remove(itemToRemove);
                        }
                    }
                    // Only the first card is checked, since the newest date is kept at index 0 by
                    // the insert below.
                    if (vHistoryItemCards.Count > 0 && vHistoryItemCards[0].sDate == insertDate) // 今天插入
                    {
                        vHistoryItemCards[0].vHistoryItems.Insert(0, item);
                    }
                    else // 今天第一次插入
                    {
                        HistoryItemCard itemCardToday = new HistoryItemCard { sDate = insertDate };
                        itemCardToday.vHistoryItems.Add(item);
                        vHistoryItemCards.Insert(0, itemCardToday);
                    }
                    // 控制数量：100
                    int totalItems = vHistoryItemCards.Sum(x => x.vHistoryItems.Count);
                    // Removes from the end until 100 items remain, dropping empty trailing cards
                    // along the way. Example: with 101 items, an empty last card and 3 items in
                    // the one before, the empty card is removed and then that card's last item,
                    // leaving 100.
                    while (totalItems > 100)
                    {
                        for (int i = vHistoryItemCards.Count - 1; i >= 0; i--)
                        {
                            var liveHistoriesToday = vHistoryItemCards[i].vHistoryItems;
                            if (liveHistoriesToday.Count > 0)
                            {
                                liveHistoriesToday.RemoveAt(liveHistoriesToday.Count - 1);
                                totalItems--;
                                break;
                            }
                            else
                            {
                                vHistoryItemCards.RemoveAt(i);
                            }
                        }
                    }
                    // Needed because in-place edits do not run the vHistoryItemCards setter;
                    // OnLivesHistoryListChanged is not invoked here.
                    RaiseHistoryNaviList();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// Guest live history by day, newest first; replaced by the setting's GuestHistory on load
        /// and written back to it on save.
        /// </summary>
        private List<DayRecord> _localHistoryInfos = new List<DayRecord>();
        /// <summary>
        /// Default file path; load and save switch it to the Dev file name when bDevEnv is set.
        /// </summary>
        private string _historyWatchConfig = Path.Combine(BelvaTra.FXService.Instance.AppConfigPath, @"Watch\History\HistoryWatch.config");

        // 加载本地缓存的历史记录信息
        // 未登录时，读取本地缓存的观看记录
        private void LoadLocalWatchHistory()
        {
            // The file holds Base64 text of a Jce-serialized HistorySetting. When the file is
            // missing, _localHistoryInfos stays as initialized.
            try
            {
                if (FXService.Instance.bDevEnv)
                    _historyWatchConfig = Path.Combine(FXService.Instance.AppConfigPath, @"Watch\History\HistoryWatchDev.config");
                if (File.Exists(_historyWatchConfig))
                {
                    HistorySetting setting = HistorySetting.Instance;
                    if (setting == null)
                    {
                        return;
                    }
                    using (StreamReader reader = File.OpenText(_historyWatchConfig))
                    {
                        var content = reader.ReadToEnd();
                        // With empty content nothing is decoded, but GuestHistory is still taken
                        // from the setting's current state.
                        if (!string.IsNullOrEmpty(content))
                        {
                            Wup.Jce.JceInputStream ip = new Wup.Jce.JceInputStream(Convert.FromBase64String(content));
                            setting.ReadFrom(ip);
                        }
                        _localHistoryInfos = setting.GuestHistory;
                        // bIsLogin is read on this background task; if no login notice has arrived
                        // yet, the guest cards are built.
                        if (!bIsLogin)
                        {
                            GetLocalLiveHistoryDetail();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 保存历史记录信息
        private void SaveLocalWatchHistory()
        {
            // Called from the exit hook. It creates the directory if needed, serializes the
            // setting with Jce, encodes it as Base64 and overwrites the file.
            try
            {
                HistorySetting setting = HistorySetting.Instance;
                if (setting == null)
                {
                    return;
                }
                string historyDir = Path.Combine(FXService.Instance.AppConfigPath, @"Watch\History\");
                if (!Directory.Exists(historyDir))
                {
                    Directory.CreateDirectory(historyDir);
                }
                // The Dev file sits in the same directory, so the directory created above serves
                // both names.
                if (FXService.Instance.bDevEnv)
                    _historyWatchConfig = Path.Combine(FXService.Instance.AppConfigPath, @"Watch\History\HistoryWatchDev.config");
                // The setting is given the in-memory list, so the file reflects every edit made
                // since loading.
                setting.GuestHistory = _localHistoryInfos;
                Wup.Jce.JceOutputStream op = new Wup.Jce.JceOutputStream();
                setting.WriteTo(op);
                // Base64 matches the Convert.FromBase64String call in LoadLocalWatchHistory.
                string encodedSetting = System.Convert.ToBase64String(op.toByteArray());
                using (StreamWriter writer = File.CreateText(_historyWatchConfig))
                {
                    writer.Write(encodedSetting);
                    writer.Flush();
                }
                LogHelper.LogInfo("HistoryWatch.config Save Success: " + DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Maps a stored record to a display item, with lUid becoming lPid. Null input or an
        /// exception returns null, and that null is placed in the card as is.
        /// </summary>
        private HistoryItem ConvertLocalHistoryToNewHistoryItem(LocalHistoryItem item)
        {
            if (item == null)
            {
                return null;
            }
            try
            {
                var historyItem = new HistoryItem
                {
                    lPid = item.lUid,
                    sNickName = item.sNick,
                    sGameName = item.sGame,
                    sAvatar = item.sAvatar,
                    sLiveDesc = item.sLiveDesc,
                };
                string sImageMd5 = DaldeVio.Helpers.Helper.GetUrlMd5(historyItem.sAvatar, 88, 0);
                DaldeVio.Helpers.Helper.GetFileCacheImageOrDownLoad(sImageMd5, historyItem.sAvatar, 88, 0, (key, image) =>
                {
                    if (key == sImageMd5)
                    {
                        historyItem.AvatarImage = image;
                    }
                });
                return historyItem;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        // 获取本地缓存的直播间历史记录
        private void GetLocalLiveHistoryDetail()
        {
            try
            {
                // The cards get new HistoryItem objects, so edits to the shown cards do not change
                // _localHistoryInfos.
                var cards = new ObservableCollection<HistoryItemCard>(_localHistoryInfos.Select(dayRecord =>
                    new HistoryItemCard
                    {
                        sDate = dayRecord.sDate,
                        vHistoryItems = new ObservableCollection<HistoryItem>(dayRecord.vRecords.Select(ConvertLocalHistoryToNewHistoryItem))
                    }));
                // Assigned on the UI thread, so the setter's callback and the navigation rebuild
                // run there.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    vHistoryItemCards = cards;
                });
                // Logs the number of day cards built; the UI assignment may not have run yet.
                LogHelper.LogInfo($"GetLocalLiveHistoryDetail finished, bIsLogin: {bIsLogin}, count of date is {cards.Count}.");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 将最新观看的直播间放在游客观看历史的最前端，其余的首先移除该位置的记录，再插入
        private void RecordLocalLiveHistoryItem(HistoryItem item, string insertDate)
        {
            // Mirrors InsertWatchHistoryItem on _localHistoryInfos, synchronously on the calling
            // thread, with lPid stored as lUid.
            try
            {
                var localHistory = new LocalHistoryItem
                {
                    lUid = item.lPid,
                    sNick = item.sNickName,
                    sGame = item.sGameName,
                    sAvatar = item.sAvatar,
                    sLiveDesc = item.sLiveDesc,
                };
                foreach (var dayRecord in _localHistoryInfos)
                {
                    // Each day drops at most its first record for this uid before the new record
                    // is inserted.
                    var itemToRemove = dayRecord.vRecords.FirstOrDefault(t => t.lUid == localHistory.lUid);
                    if (itemToRemove != null)
                    {
                        dayRecord.vRecords.Remove(itemToRemove);
                    }
                }
                // Only the first day is compared, since the newest day is kept at index 0.
                if (_localHistoryInfos.Count > 0 && _localHistoryInfos[0].sDate == insertDate) // 今天插入
                {
                    _localHistoryInfos[0].vRecords.Insert(0, localHistory);
                }
                else // 今天第一次插入
                {
                    DayRecord itemCardToday = new DayRecord { sDate = insertDate };
                    itemCardToday.vRecords.Add(localHistory);
                    _localHistoryInfos.Insert(0, itemCardToday);
                }
                // 控制数量：100
                int totalItems = _localHistoryInfos.Where(x => x != null).Sum(x => x.vRecords?.Count ?? 0);
                // Same trim as the shown cards: the last record of the last non-empty day goes
                // first, and empty trailing days are removed.
                while (totalItems > 100)
                {
                    for (int i = _localHistoryInfos.Count - 1; i >= 0; i--)
                    {
                        var liveHistoriesToday = _localHistoryInfos[i].vRecords;
                        if (liveHistoriesToday.Count > 0)
                        {
                            liveHistoriesToday.RemoveAt(liveHistoriesToday.Count - 1);
                            totalItems--;
                            break;
                        }
                        else
                        {
                            _localHistoryInfos.RemoveAt(i);
                        }
                    }
                }
                // This rebuild reads vHistoryItemCards, not _localHistoryInfos.
                RaiseHistoryNaviList();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Edits only the local records, with a lone -1 clearing them all, and sends no server
        /// request. LoadWatchHistory then rebuilds the guest cards from this list, or fetches from
        /// the server when logged in.
        /// </summary>
        public void RemoveLocalLiveHistoryItems(List<long> pids)
        {
            try
            {
                if (pids == null || pids.Count <= 0)
                {
                    LogHelper.LogError("Cannot remove local live history items, the list of pid to remove is invalid.");
                    return;
                }
                LogHelper.LogInfo($"Removing local live history items, count: {pids.Count}.");
                // 本地移除记录
                if (pids.Count == 1 && pids.Contains(-1)) // -1 则清除全部
                {
                    _localHistoryInfos.Clear();
                }
                else
                {
                    // Emptied days are removed after the loop so the list is not changed during
                    // foreach.
                    var emptyCards = new List<DayRecord>();
                    foreach (var card in _localHistoryInfos)
                    {
                        foreach (LocalHistoryItem liveToRemove in card.vRecords.Where(item => pids.Contains(item.lUid)).ToList())
                        {
                            card.vRecords.Remove(liveToRemove);
                        }
                        if (card.vRecords.Count <= 0)
                        {
                            emptyCards.Add(card);
                        }
                    }
                    foreach (var emptyCard in emptyCards)
                    {
                        _localHistoryInfos.Remove(emptyCard);
                    }
                }
                LoadWatchHistory();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
