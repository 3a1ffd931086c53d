/*
 * Drives the personal-center panel: three history lists (live watch history, video play history
 * and short-play mini-program history) and the followed-streamer list with its navigation strip
 * and game-type filter. Server data comes through NetService requests whose callbacks build fresh
 * collections and assign them to bound properties, mostly via Helper.InvokeOnUIAsync. Guest watch
 * history and short-play records are kept in files under AppConfigPath. The singleton constructor
 * loads those files, starts a five-minute refresh timer and registers a push handler, and
 * OnLoginStateChange switches the lists between server and local sources. A followed-list reload
 * runs as a chain of requests: playback ids, followed list, replay check, then the UI update.
 */
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Scheduler;
using BelvaTra.Net;
using BelvaTra.MsgBus;
using Wup;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.Globalization;
using ZENTERIX;
using BelvaTra.MsgBox;
using Wup.Jce;
using System.IO;
using Zenterix.Person.Module;
using Zenterix.Person.Module.Title;
using VelreNex.SolvoVo;
using PriviZa.Landing;
using VelreNex.WelriVo;
using System.Linq;
using BelvaTra.Plugin;
using Zenterix.Person;
using Zenterix.Person.LocalProtocal;
using System.Text.Json;
using BelvaTra.Report;
using System.Threading;
using System.Threading.Tasks;
using Zenterix.Person.Model;
using BelvaTra.UI.Controls.VirtualizingWrapPanel;
using BelvaTra.WebViewProxy;
using System.Timers;
using BelvaTra.Tools;
using System.Windows.Input;
using System.Xml.Linq;
using HistoryPageTabType = DaldeVio.Module.History.Model.HistoryPageTabType;
using VideoHistoryGroup = DaldeVio.Module.History.Model.VideoHistoryGroup;
using VideoHistoryItem = DaldeVio.Module.History.Model.VideoHistoryItem;
using GameTypeItem = DaldeVio.Module.Subscribe.Model.GameTypeItem;
using OldHistory = Zenterix.Person.LocalProtocal.OldHistory;
using LocalSubscribeSetting = DaldeVio.Module.Subscribe.Model.LocalSubscribeSetting;
namespace Zenterix.Person.ViewModel
{
    internal partial class PersonVM : ViewModelBase
    {
        /// <summary>
        /// The constructor restores the order choice by casting
        /// LocalSubscribeSetting.iSubSortOption, so a stored 0 maps to SortByPopularity and 1 to
        /// SortByWatchTime. Only SortByPopularity reorders the server list in OnCallReqSubscribe;
        /// SortByWatchTime keeps the order the server returned.
        /// </summary>
        public enum SubSortType
        {
            SortByPopularity,
            SortByWatchTime
        }
        public Action<bool> HistoryActGrayFilter { get; set; }

        #region 历史记录相关
        #region 历史记录入口
        public bool IsHistoryPageVisible;
        private HistoryPageTabType _historyPageTab;
        /// <summary>
        /// The setter only stores the value through Set; loading happens when EnterHistoryCards or
        /// RefreshHistoryCard runs afterwards.
        /// </summary>
        public HistoryPageTabType HistoryPageTab
        {
            get { return _historyPageTab; }
            set { this.Set<HistoryPageTabType>(nameof(HistoryPageTab), ref _historyPageTab, value); }
        }

        /// <summary>
        /// Loads the list for the selected tab only; any tab other than Watch or Video sends
        /// nothing. Exceptions are logged and swallowed, so callers get no failure signal.
        /// </summary>
        public void EnterHistoryCards()
        {
            try
            {
                if (HistoryPageTab == HistoryPageTabType.Watch)
                {
                    //观看历史
                    LoadWatchHistory();
                }
                else if (HistoryPageTab == HistoryPageTabType.Video)
                {
                    //视频历史
                    LoadVideoHistory();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Reloads the current tab only while logged in. Guest watch history reaches the view
        /// through LoadWatchHistory from the login-state handlers instead. Server loads are also
        /// throttled inside the request methods, to one request per uid per ten seconds.
        /// </summary>
        public void RefreshHistoryCard()
        {
            try
            {
                if (bIsLogin)
                {
                    EnterHistoryCards();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion

        #region 短视频历史
        /// <summary>
        /// One JSON file holds the records of all uids together; UpdateShortPlayHistoryList filters
        /// them down to the current user.
        /// </summary>
        private string _shortPlayHistoryConfig = Path.Combine(FXService.Instance.AppConfigPath, "Watch\\History\\ShortPlayHistory.config");
        /// <summary>
        /// Named system mutex guarding the file and the shared _allShortPlayHistoryItems list;
        /// being named, it is also seen by other processes that open the same name. The load, add
        /// and delete tasks each wait on it before touching the file and release it in a finally
        /// block.
        /// </summary>
        private static readonly Mutex _shortPlayHistoryMutex = new Mutex(false, @"ShortPlayHistoryMutex-03E633F0-9053-4053-9FDC-8BB359AE4C3F");
        /// <summary>
        /// Cap applied in AddShortPlayHistoryToFile: after an insert, a count above 30 drops one
        /// entry from the tail.
        /// </summary>
        private static readonly int _maxCountLimitOfShortPlayHistory = 30;
        private ObservableCollection<ShortPlayHistoryItem> _shortPlayHistory = new ObservableCollection<ShortPlayHistoryItem>();
        /// <summary>
        /// Holds only the current uid's records and is rebuilt as a whole by
        /// UpdateShortPlayHistoryList rather than edited in place. The setter raises
        /// OnShortsHistoryListChanged after the property change, so listeners already see the new
        /// collection.
        /// </summary>
        public ObservableCollection<ShortPlayHistoryItem> ShortPlayHistory
        {
            get { return _shortPlayHistory; }
            set
            {
                SetProperty(ref _shortPlayHistory, value);
                OnShortsHistoryListChanged?.Invoke();
            }
        }
        public Action OnShortsHistoryListChanged;
        /// <summary>
        /// Records of all uids as read from file. It is null until LoadLocalShortPlayHistory
        /// finishes, which is why the add and delete paths create an empty list when they find
        /// null.
        /// </summary>
        private List<ShortPlayHistoryItem> _allShortPlayHistoryItems = null;

        /// <summary>
        /// 处理用户登录状态变化导致观看记录源切换的情形。
        /// </summary>
        public void HandleShortPlayHistoryLoginStateChange()
        {
            // Rebuilds the visible list from the in-memory records for the current user (uid 0
            // when logged out), without reading the file or taking the mutex.
            UpdateShortPlayHistoryList(FXService.Instance.bLogined ? FXService.Instance.lUid : 0);
        }

        /// <summary>
        /// 从配置文件中加载所有的短视频记录。
        /// </summary>
        private void LoadLocalShortPlayHistory()
        {
            // Runs on a pool thread so file I/O stays off the caller. The list is reset to null
            // first, and the finally block replaces a null with an empty list. A missing file, a
            // read or parse error, or JSON null therefore all end with a non-null, empty list.
            Task.Run(() =>
            {
                _shortPlayHistoryMutex.WaitOne();
                try
                {
                    _allShortPlayHistoryItems = null;
                    if (File.Exists(_shortPlayHistoryConfig))
                    {
                        var json = File.ReadAllText(_shortPlayHistoryConfig);
                        _allShortPlayHistoryItems = JsonSerializer.Deserialize<List<ShortPlayHistoryItem>>(json);
                        if (_allShortPlayHistoryItems?.Count > 0)
                        {
                            var dateTimeNow = DateTime.Now;
                            // 删除超过30天前的记录。
                            if (_allShortPlayHistoryItems.RemoveAll(x => (dateTimeNow - x.RecordTime).TotalDays > 30) > 0)
                            {
                                // The file is rewritten only when pruning removed something. For
                                // example, a record 31 days old has TotalDays > 30 and is dropped,
                                // while one 29.9 days old stays. UnsafeRelaxedJsonEscaping keeps
                                // non-ASCII text such as Chinese names unescaped in the file.
                                var newJson = JsonSerializer.Serialize(_allShortPlayHistoryItems, new JsonSerializerOptions() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                                File.WriteAllText(_shortPlayHistoryConfig, newJson);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
                finally
                {
                    if (_allShortPlayHistoryItems is null)
                    {
                        _allShortPlayHistoryItems = new List<ShortPlayHistoryItem>();
                    }

                    _shortPlayHistoryMutex.ReleaseMutex();
                }

                // Runs after the mutex has been released, so the visible list is rebuilt on this
                // worker thread outside the lock.
                UpdateShortPlayHistoryList(FXService.Instance.bLogined ? FXService.Instance.lUid : 0);
            });
        }

        /// <summary>
        /// 添加一条短视频历史记录到配置文件。
        /// </summary>
        /// <param name="uid">用户uid。</param>
        /// <param name="dateTime">记录发生时间。</param>
        /// <param name="miniProgramInfo">小程序信息。</param>
        public void AddShortPlayHistoryToFile(string appId, long uid, string name, string iconUrl, DateTime dateTime, MiniPrograms miniProgramInfo)
        {
            // A null miniProgramInfo is rejected before any work is queued. The stored record
            // needs it serialized to Base64, and that text is what UpdateShortPlayHistoryList
            // decodes later to open the mini program.
            if (miniProgramInfo is null)
            {
                LogHelper.LogError($"Add ShortPlay History Error: miniProgramInfo is null, ShortPlay is {name}({appId}), Uid is {uid}");
                return;
            }

            Task.Run(() =>
            {
                _shortPlayHistoryMutex.WaitOne();
                try
                {
                    // 如果没有加载成功则创建一个新的List加载。
                    if (_allShortPlayHistoryItems is null)
                    {
                        _allShortPlayHistoryItems = new List<ShortPlayHistoryItem>();
                    }

                    // 先删除相同的记录，再插到头部。
                    var removedCount = _allShortPlayHistoryItems.RemoveAll(x => x?.AppId == appId && x?.Uid == uid);
                    // Removing every record with the same AppId and uid before inserting at index
                    // 0 keeps one entry per program per user, newest first. Re-watching a program
                    // at position 5 moves it to position 0. The Base64 copy is what
                    // UpdateShortPlayHistoryList decodes when a record comes back without
                    // MiniProgramInfo.
                    _allShortPlayHistoryItems.Insert(0, new ShortPlayHistoryItem(appId, uid, name, iconUrl, dateTime, WupHelper.RspToBase64(miniProgramInfo)) { MiniProgramInfo = miniProgramInfo });
                    LogHelper.LogInfo($"Removed {removedCount} items whose appid is {appId} and uid is {uid} from the past then insert the item {name} to the head, now there is {_allShortPlayHistoryItems.Count} items in total.");

                    // 大于最大限制则剔除最后一个元素。
                    try
                    {
                        // Only one element is dropped per call. With 30 stored records, a new
                        // insert makes 31 and the oldest at the tail is removed.
                        if (_allShortPlayHistoryItems.Count > _maxCountLimitOfShortPlayHistory) _allShortPlayHistoryItems.RemoveAt(_allShortPlayHistoryItems.Count - 1);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }

                    // The directory is created first because File.WriteAllText does not create
                    // missing folders.
                    var configDir = System.IO.Path.Combine(FXService.Instance.AppConfigPath, "Watch\\History\\");
                    if (!System.IO.Directory.Exists(configDir))
                    {
                        System.IO.Directory.CreateDirectory(configDir);
                    }

                    var json = JsonSerializer.Serialize(_allShortPlayHistoryItems, new JsonSerializerOptions() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                    File.WriteAllText(_shortPlayHistoryConfig, json);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
                finally
                {
                    _shortPlayHistoryMutex.ReleaseMutex();
                }

                // Refreshes the view for whoever is logged in now, which need not be the uid the
                // record was written for.
                UpdateShortPlayHistoryList(FXService.Instance.bLogined ? FXService.Instance.lUid : 0);
            });
        }

        /// <summary>
        /// 删除指定用户的所有短视频历史记录。
        /// </summary>
        /// <param name="uid">用户uid。</param>
        public void DeleteUserAllShortPlayHistory(long uid)
        {
            // Removes and saves all records of the given uid under the mutex. It then publishes an
            // empty collection instead of rebuilding, so the view is cleared no matter which uid
            // is current.
            Task.Run(() =>
            {
                _shortPlayHistoryMutex.WaitOne();
                try
                {
                    // 如果没有加载成功则创建一个新的List加载。
                    if (_allShortPlayHistoryItems is null)
                    {
                        _allShortPlayHistoryItems = new List<ShortPlayHistoryItem>();
                    }

                    var removedCount = _allShortPlayHistoryItems.RemoveAll(x => x?.Uid == uid);
                    LogHelper.LogInfo($"Removed all {removedCount} items whose uid is {uid} from the past, now there is {_allShortPlayHistoryItems.Count} items in total.");

                    var configDir = System.IO.Path.Combine(FXService.Instance.AppConfigPath, "Watch\\History\\");
                    if (!System.IO.Directory.Exists(configDir))
                    {
                        System.IO.Directory.CreateDirectory(configDir);
                    }

                    var json = JsonSerializer.Serialize(_allShortPlayHistoryItems, new JsonSerializerOptions() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                    File.WriteAllText(_shortPlayHistoryConfig, json);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
                finally
                {
                    _shortPlayHistoryMutex.ReleaseMutex();
                }

                ShortPlayHistory = new ObservableCollection<ShortPlayHistoryItem>();
            });
        }

        /// <summary>
        /// 更新短视频观看记录。
        /// </summary>
        /// <param name="uid">登录用户的uid。</param>
        private void UpdateShortPlayHistoryList(long uid)
        {
            // A new collection is built and assigned in finally, so an exception partway through
            // the loop still publishes the items gathered so far. Items keep the order of the full
            // list, which AddShortPlayHistoryToFile keeps newest first.
            var shortPlayHistory = new ObservableCollection<ShortPlayHistoryItem>();
            try
            {
                if (_allShortPlayHistoryItems?.Count > 0)
                {
                    foreach (var item in _allShortPlayHistoryItems)
                    {
                        if (item.Uid == uid)
                        {
                            shortPlayHistory.Add(item);
                            // 需要读条文件的历史记录的MiniProgramInfo信息需要去二进制字符串。
                            if (item.MiniProgramInfo is null)
                            {
                                if (!string.IsNullOrWhiteSpace(item.MiniProgramInfoBase64))
                                {
                                    var bytes = Convert.FromBase64String(item.MiniProgramInfoBase64);
                                    // The decoded info is cached on the item, so later rebuilds
                                    // and OpenMiniProgram reuse it. An empty Base64 leaves
                                    // MiniProgramInfo null, and OpenMiniProgram then refuses that
                                    // record.
                                    item.MiniProgramInfo ??= WupHelper.ByteToResp<MiniPrograms>(bytes);
                                }
                                else
                                {
                                    LogHelper.LogError($"ShortPlay {item?.Name}({item?.AppId})'s MiniProgramInfoBase64 is empty.");
                                }
                            }

                            // Icons load asynchronously. The callback compares the returned key
                            // with this item's key so an image lands only on the item it was
                            // requested for. The size arguments (128, 0) must match between
                            // GetUrlMd5 and GetFileCacheImage, or the keys never match.
                            var iconMd5 = GetUrlMd5(item.IconUrl, 128, 0);
                            GetFileCacheImage(iconMd5, item.IconUrl, 128, 0, (key, image) =>
                            {
                                if (key == iconMd5)
                                {
                                    item.Icon = image;
                                }
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                ShortPlayHistory = shortPlayHistory;
            }
        }
        #endregion

        #region 视频历史相关
        //视频历史缓存,这个缓存不立即更新，但是如果更新后发现被清空，则请求刚刚返回的第一个
        private ObservableCollection<VideoHistoryGroup> _vGroupedVideoHistory = new ObservableCollection<VideoHistoryGroup>();
        /// <summary>
        /// GetUserViewVideoHistoryDetail and LoadVideoHistory replace this collection as a whole,
        /// while RemoveVideoHistoryItems edits the existing groups in place. Only replacement
        /// passes through this setter and fires OnVideosHistoryListChanged.
        /// </summary>
        public ObservableCollection<VideoHistoryGroup> vGroupedVideoHistory
        {
            get { return _vGroupedVideoHistory; }
            set
            {
                this.Set<ObservableCollection<VideoHistoryGroup>>(nameof(vGroupedVideoHistory), ref _vGroupedVideoHistory, value);
                OnVideosHistoryListChanged?.Invoke();
            }
        }

        // 适配到Personui页面视频播放历史的附件样式
        private double _videoCardWidth = 20 + 236 + 13;  // 边距20 + 图片宽度236 + 间距13
        public double VideoCardWidth
        {
            get { return _videoCardWidth; }
            set { this.Set<double>(nameof(VideoCardWidth), ref _videoCardWidth, value); }
        }

        private double _videoCardHeight = 20 + 152 + 8 + 37; // 上内边距20+ 图片高度152（16:9) + 间距8 + 底部信息区37（包括进度条）
        public double VideoCardHeight
        {
            get { return _videoCardHeight; }
            set { this.Set<double>(nameof(VideoCardHeight), ref _videoCardHeight, value); }
        }

        public Action OnVideosHistoryListChanged;
        /// <summary>
        /// _lastUidReqVideoHistory and _lastTimeReqVideoHistory throttle
        /// GetUserViewVideoHistoryDetail. Starting the time at MinValue lets the first call through
        /// whatever the uid.
        /// </summary>
        private long _lastUidReqVideoHistory = 0;
        private DateTime _lastTimeReqVideoHistory = DateTime.MinValue;

        /// <summary>
        /// Video history comes only from the server, so guests get an empty list. The empty
        /// collection is assigned only when the current one is null or non-empty, which avoids a
        /// redundant change notification when it is already empty.
        /// </summary>
        private void LoadVideoHistory()
        {
            if(bIsLogin)
            {
                GetUserViewVideoHistoryDetail();
            }
            else
            {
                if(vGroupedVideoHistory == null || vGroupedVideoHistory.Count > 0)
                {
                    vGroupedVideoHistory = new ObservableCollection<VideoHistoryGroup>();
                }
            }
        }
        
        /// <summary>
        /// 处理用户登录状态变化导致观看记录源切换的情形。
        /// </summary>
        public void HandleVideoHistoryLoginStateChange()
        {
            LoadVideoHistory();
        }

        private void GetUserViewVideoHistoryDetail()
        {
            try
            {
                long uid = FXService.Instance.bLogined ? FXService.Instance.lUid : 0;
                // Throttle: a request for the same uid within ten seconds of the last one is
                // ignored. Calls at t=0 s and t=5 s send one request, while a login that changes
                // the uid sends at once.
                if (uid == _lastUidReqVideoHistory && DateTime.Now - _lastTimeReqVideoHistory < TimeSpan.FromSeconds(10))
                {
                    return;
                }
                _lastUidReqVideoHistory = uid;
                _lastTimeReqVideoHistory = DateTime.Now;

                var req = new GetUserViewVideoHistoryReq
                {
                    tId = FXService.Instance.UserId(false),
                    lUid = FXService.Instance.UserId(false).lUid,
                    iNeedInfo = 1,
                    sContext = ""
                };
                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "getUserViewVideoHistory"),
                    OnCallRsp = (obj) =>
                    {
                        // groupedHistory starts empty and is published in finally on the UI
                        // thread. Any early return for a failed or undecodable reply therefore
                        // still replaces the visible list with an empty one.
                        ObservableCollection<VideoHistoryGroup> groupedHistory = new ObservableCollection<VideoHistoryGroup>();
                        try
                        {

                            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                            {
                                LogHelper.LogError("getUserViewVideoHistory error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                                return;
                            }
                            var rsp = WupHelper.PacketToResp<GetUserViewVideoHistoryRsp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("getUserViewVideoHistory error, rsp is null.");
                                return;
                            }
                            // retCode is checked after decoding so that rsp.sMessage is available
                            // for the log.
                            if (obj.retCode != 0)
                            {
                                LogHelper.LogError("getUserViewVideoHistory error, rsp.sMessage:" + rsp.sMessage);
                                return;
                            }

                            // Records are converted in response order. GroupBy later yields date
                            // groups in the order each date first appears, so a newest-first reply
                            // gives newest-first groups. The date string comes from
                            // DateTimeOffset.FromUnixTimeSeconds, whose DateTime is the UTC clock
                            // time, so records group by UTC day.
                            var lstVids = new List<VideoHistoryItem>();
                            foreach (var item in rsp.vRecord)
                            {
                                if (item?.tVideoInfo == null)
                                {
                                    LogHelper.LogError($"Cannot add this video, tVideoInfo is null, lVid is {item?.lVid}, lViewTime is {item?.lViewTime}.");
                                    continue;
                                }

                                // Worked play counts under the rule below. 123456789 becomes 1.2亿,
                                // because the format 0.# keeps at most one optional decimal. 25000
                                // becomes 2.5万, 10000 becomes 1万 with no trailing .0, and 9999
                                // stays 9999.
                                var videoHistory = new VideoHistoryItem
                                {
                                    lUid = item.tVideoInfo.lUid,
                                    lVid = item.tVideoInfo.lVid,
                                    sDateTime = DateTimeOffset.FromUnixTimeSeconds(item.lViewTime).DateTime.ToString("yyyy年MM月dd日"),
                                    sNickName = item.tVideoInfo.sNickName,
                                    sVideoTitle = item.tVideoInfo.sVideoTitle,
                                    sVideoCover = item.tVideoInfo.sVideoCover,
                                    sVideoDuration = item.tVideoInfo.sVideoDuration,
                                    //item.tVideoInfo.lVideoPlayNum大于1亿，则播放量=item.tVideoInfo.lVideoPlayNum/1亿+“亿”
                                    //item.tVideoInfo.lVideoPlayNum大于10000，则播放量=item.tVideoInfo.lVideoPlayNum/10000+“万”
                                    sVideoPlayNum = item.tVideoInfo.lVideoPlayNum >= 100000000
                                                                        ? $"{item.tVideoInfo.lVideoPlayNum / 100000000.0:0.#}亿"
                                                                        : (item.tVideoInfo.lVideoPlayNum >= 10000
                                                                            ? $"{item.tVideoInfo.lVideoPlayNum / 10000.0:0.#}万"
                                                                            : item.tVideoInfo.lVideoPlayNum.ToString())
                                };

                                // Covers are keyed at width 282. The key check stops a late image
                                // from being applied to another item.
                                var md5 = GetUrlMd5(videoHistory.sVideoCover, 282, 0);
                                GetFileCacheImage(md5, videoHistory.sVideoCover, 282, 0, (key, image) =>
                                {
                                    if (key == md5)
                                    {
                                        videoHistory.CoverImage = image;
                                    }
                                });
                                lstVids.Add(videoHistory);
                            }

                            //按日期分组
                            var groupedVideos = lstVids.GroupBy(item => item.sDateTime)
                            .Select(group => new VideoHistoryGroup
                            {
                                sDate = group.Key,
                                vHistoryItems = new ObservableCollection<VideoHistoryItem>(group.ToList())
                            });
                            groupedHistory = new ObservableCollection<VideoHistoryGroup>(groupedVideos);
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                        finally
                        {
                            Helper.InvokeOnUIAsync(() =>
                            {
                                vGroupedVideoHistory = groupedHistory;
                            });
                        }
                    }
                };
                // The reply arrives in OnCallRsp after this method returns, which is why the
                // result is marshalled with InvokeOnUIAsync before it replaces the bound
                // collection.
                NetService.Instance.Req(reqTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        //删除视频历史记录
        public void RemoveUserViewVideoHistoryBatch(List<long> vids)
        {
            try
            {
                // At most the first 100 ids are sent and the rest are dropped. The same trimmed
                // list is passed as reqContext, so the callback removes locally exactly what was
                // sent. A list holding only -1 is treated by RemoveVideoHistoryItems as
                // remove-all.
                if (vids?.Count > 100)
                {
                    vids = vids.Take(100).ToList();
                }

                var req = new RemoveUserViewVideoHistoryBatchReq
                {
                    tId = FXService.Instance.UserId(false),
                    vVid = vids
                };
                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "removeUserViewVideoHistoryBatch"),
                    reqContext = vids,
                    OnCallRsp = (obj) =>
                    {
                        try
                        {
                            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                            {
                                LogHelper.LogError("removeUserViewVideoHistoryBatch error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                                return;
                            }
                            var rsp = WupHelper.PacketToResp<RemoveUserViewVideoHistoryBatchRsp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("removeUserViewVideoHistoryBatch error, rsp is null.");
                            }
                            else if (obj.retCode != 0)
                            {
                                LogHelper.LogError("removeUserViewVideoHistoryBatch error, rsp.sMessage: " + rsp.sMessage);
                            }
                            else
                            {
                                // reqContext hands back the id list given at request time, so a
                                // successful reply can remove those ids without the server echoing
                                // them.
                                List<long> removedVids = null;
                                if (obj.reqContext != null)
                                {
                                    removedVids = obj.reqContext as List<long>;
                                }

                                Helper.InvokeOnUIAsync(() =>
                                {
                                    RemoveVideoHistoryItems(removedVids); //注意把删除放到UI线程上执行，不要造成UI线程错误。
                                });

                                LogHelper.LogInfo($"RemoveUserViewVideoHistoryBatch finish, {rsp.sMessage}, removed {removedVids.Count} video history items.");
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(reqTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //从视频历史缓存中删除指定视频历史记录条目（vids是视频ID传参）
        private void RemoveVideoHistoryItems(List<long> vids)
        {
            try
            {
                if (vids == null || vids.Count <= 0)
                {
                    LogHelper.LogError("The list of vid is invalid.");
                    return;
                }

                // Only a list consisting of the single value -1 clears every group; -1 mixed with
                // other ids has no special meaning, and just those ids are removed.
                if (vids.Count == 1 && vids.Contains(-1))
                {
                    //删除全部
                    vGroupedVideoHistory.Clear();
                }
                else
                {
                    var needRemoveCard = new List<VideoHistoryGroup>();
                    // Emptied groups are collected and removed after the loop, because removing
                    // them inside the indexed loop would shift later groups and skip one. Matching
                    // items are copied with ToList before removal for the same reason inside each
                    // group.
                    for (int i = 0; i < vGroupedVideoHistory.Count; i++)
                    {
                        var card = vGroupedVideoHistory[i];
                        foreach (var item in card.vHistoryItems.Where(item => vids.Contains(item.lVid)).ToList())
                        {
                            card.vHistoryItems.Remove(item);
                        }

                        if (card.vHistoryItems.Count <= 0)
                        {
                            needRemoveCard.Add(card);
                        }
                    }

                    foreach (var card in needRemoveCard)
                    {
                        vGroupedVideoHistory.Remove(card);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion
        #region 观看历史相关
        private ObservableCollection<HistoryItemCard> _vHistoryItemCards = new ObservableCollection<HistoryItemCard>();
        /// <summary>
        /// The server and local loaders replace this collection as a whole. InsertWatchHistoryItem
        /// and RemoveWatchHistoryItems edit it in place, which does not raise
        /// OnLivesHistoryListChanged.
        /// </summary>
        public ObservableCollection<HistoryItemCard> vHistoryItemCards
        {
            get { return _vHistoryItemCards; }
            set
            {
                this.Set<ObservableCollection<HistoryItemCard>>(nameof(vHistoryItemCards), ref _vHistoryItemCards, value);
                OnLivesHistoryListChanged?.Invoke();
            }
        }

        private double _watchCardWidth = 318;
        public double WatchCardWidth
        {
            get { return _watchCardWidth; }
            set { this.Set<double>(nameof(WatchCardWidth), ref _watchCardWidth, value); }
        }

        private double _watchCardHeight = 106;
        public double WatchCardHeight
        {
            get { return _watchCardHeight; }
            set { this.Set<double>(nameof(WatchCardHeight), ref _watchCardHeight, value); }
        }

        public Action OnLivesHistoryListChanged;
        private long _lastUidReqWatchHistory = 0;
        private DateTime _lastTimeReqWatchHistory = DateTime.MinValue;
        
        /// <summary>
        /// Logged-in users read from the server, throttled like video history. Guests get cards
        /// rebuilt from _localHistoryInfos, the list loaded from the local watch-history file.
        /// </summary>
        private void LoadWatchHistory()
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

        /// <summary>
        /// 处理用户登录状态变化导致观看记录源切换的情形。
        /// </summary>
        public void HandleWatchHistoryLoginStateChange()
        {
            LoadWatchHistory();
        }

        private void GetUserViewLiveHistoryDetail()
        {
            try
            {
                long uid = FXService.Instance.bLogined ? FXService.Instance.lUid : 0;
                // Same ten-second throttle per uid as GetUserViewVideoHistoryDetail, with separate
                // timestamps so the two lists do not block each other.
                if (uid == _lastUidReqWatchHistory && DateTime.Now - _lastTimeReqWatchHistory < TimeSpan.FromSeconds(10))
                {
                    return;
                }
                _lastUidReqWatchHistory = uid;
                _lastTimeReqWatchHistory = DateTime.Now;

                var req = new GetUserViewLiveHistoryDetailReq
                {
                    tId = FXService.Instance.UserId(false),
                    lUid = FXService.Instance.UserId(false).lUid,
                    sContext = ""
                };
                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "getUserViewLiveHistoryDetail"),
                    OnCallRsp = (obj) =>
                    {

                        // As with video history, the collection is published in finally, so a
                        // failed reply empties the visible list.
                        ObservableCollection<HistoryItemCard> groupedHistory = new ObservableCollection<HistoryItemCard>();
                        try
                        {

                            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                            {
                                LogHelper.LogError("getUserViewLiveHistoryDetail error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                                return;
                            }
                            var rsp = WupHelper.PacketToResp<GetUserViewLiveHistoryDetailRsp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("getUserViewLiveHistoryDetail error, rsp is null.");
                                return;
                            }
                            if (obj.retCode != 0)
                            {
                                LogHelper.LogError("getUserViewLiveHistoryDetail error, rsp.sMessage:" + rsp.sMessage);
                                return;
                            }

                            foreach (var item in rsp.vDetail)
                            {
                                // Records missing presenter, live or subscribe info are skipped
                                // with a log. tSubscribeInfo is not read below, but its absence
                                // still drops the record.
                                if (item?.tPresenterInfo == null || item?.tLiveInfo == null || item?.tSubscribeInfo == null)
                                {
                                    LogHelper.LogError($"getUserViewLiveHistoryDetail error, tPresenterInfo | tLiveInfo | tSubscribeInfo is null.");
                                    continue;
                                }

                                var historyItem = new NewHistoryItem
                                {
                                    lPid = item.tPresenterInfo.lPid,
                                    sNickName = item.tPresenterInfo.sNickName,
                                    sAvatar = item.tPresenterInfo.sAvatarUrl,
                                    iRoomId = item.tLiveInfo.iRoomId,
                                    bLiveStatus = item.tLiveInfo.iIsLiving == 1,
                                    sLiveDesc = item.tLiveInfo.sLiveDesc,
                                    sGameName = item.tLiveInfo.sGameName,
                                    iGameId = item.tLiveInfo.iGameId
                                };

                                var sMd5 = GetUrlMd5(item.tPresenterInfo.sAvatarUrl, 90, 0);
                                GetFileCacheImage(sMd5, item.tPresenterInfo.sAvatarUrl, 90, 0, (key, image) =>
                                {
                                    if (key == sMd5)
                                    {
                                        historyItem.AvatarImage = image;
                                    }
                                });

                                //按日期分组
                                var date = DateTimeOffset.FromUnixTimeSeconds(item.lViewTimeStamp).DateTime.ToString("yyyy年MM月dd日");
                                // Groups are found by date string with a linear search, so dates
                                // need not be contiguous in the reply. A date seen again later
                                // joins its existing group, and groups keep the order of first
                                // appearance.
                                var date2Group = groupedHistory.FirstOrDefault(c=>c.sDate == date);
                                if(date2Group == null)
                                {
                                    date2Group = new HistoryItemCard
                                    {
                                        sDate = date
                                    };
                                    groupedHistory.Add(date2Group);
                                }
                                date2Group.vHistoryItems.Add(historyItem);
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                        finally
                        {
                            Helper.InvokeOnUIAsync(() =>
                            {
                                vHistoryItemCards = groupedHistory;
                            });
                        }
                    }
                };
                NetService.Instance.Req(reqTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        //删除用户观看历史
        public void RemoveUserViewLiveHistoryBatch(List<long> pids)
        {
            try
            {
                // Mirrors RemoveUserViewVideoHistoryBatch for streamer ids. At most 100 pids are
                // sent, and the same list returns through reqContext to RemoveWatchHistoryItems on
                // the UI thread.
                if (pids?.Count > 100)
                {
                    pids = pids.Take(100).ToList();
                }

                var req = new RemoveUserViewLiveHistoryBatchReq
                {
                    tId = FXService.Instance.UserId(false),
                    vPid = pids
                };
                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "removeUserViewLiveHistoryBatch"),
                    reqContext = pids,
                    OnCallRsp = (obj) =>
                    {
                        try
                        {
                            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                            {
                                LogHelper.LogError("removeUserViewLiveHistoryBatch error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                                return;
                            }
                            var rsp = WupHelper.PacketToResp<RemoveUserViewLiveHistoryBatchRsp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("removeUserViewLiveHistoryBatch error, rsp is null.");
                            }
                            else if (obj.retCode != 0)
                            {
                                LogHelper.LogError("removeUserViewLiveHistoryBatch error, rsp.sMessage: " + rsp.sMessage);
                            }
                            else
                            {
                                List<long> removedPids = null;
                                if (obj.reqContext != null)
                                {
                                    removedPids = obj.reqContext as List<long>;
                                }
                                Helper.InvokeOnUIAsync(() =>
                                {
                                    RemoveWatchHistoryItems(removedPids); //注意把删除放到UI线程上执行，不要造成UI线程错误。
                                });

                                LogHelper.LogInfo($"RemoveUserViewLiveHistoryBatch finish, {rsp.sMessage}, removed {removedPids.Count} watch history items.");
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(reqTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void RemoveWatchHistoryItems(List<long> pids)
        {
            try
            {
                if (pids == null || pids.Count <= 0)
                {
                    LogHelper.LogError("The list of pid is invalid.");
                    return;
                }

                // A list holding only -1 clears all cards. RemoveLocalWatchHistory also passes its
                // list here, so the same convention applies.
                if (pids.Count == 1 && pids.Contains(-1))
                {
                    //删除全部
                    vHistoryItemCards.Clear();
                }
                else
                {
                    var needRemoveCard = new List<HistoryItemCard>();
                    // Empty cards are removed after the loop and matches are copied before
                    // removal, for the same index reasons as in RemoveVideoHistoryItems.
                    for (int i = 0; i < vHistoryItemCards.Count; i++)
                    {
                        var card = vHistoryItemCards[i];
                        foreach (var item in card.vHistoryItems.Where(item => pids.Contains(item.lPid)).ToList())
                        {
                            card.vHistoryItems.Remove(item);
                        }

                        if (card.vHistoryItems.Count <= 0)
                        {
                            needRemoveCard.Add(card);
                        }
                    }

                    foreach (var card in needRemoveCard)
                    {
                        vHistoryItemCards.Remove(card);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion

        #region 用户观看历史
        /// <summary>
        /// Guest watch history grouped by day, newest day first. It is taken from
        /// HistorySetting.GuestHistory on load and written back there on exit.
        /// </summary>
        private List<OldHistory.DayRecord> _localHistoryInfos = new List<OldHistory.DayRecord>();
        /// <summary>
        /// This is a field rather than a constant because the load and save paths switch it to
        /// HistoryWatchDev.config in a dev environment.
        /// </summary>
        string _historyWatchConfig = Path.Combine(FXService.Instance.AppConfigPath, @"Watch\History\HistoryWatch.config");
        #endregion

        #region 观看记录配置文件读取
        //用户登录时进房间写入观看记录
        public void InsertWatchHistoryWhenEnterRoom(BeginLiving beginLiving)
        {
            try
            {
                // Called when a room is entered. The entry goes into the visible list in both
                // login states, but into the persisted local list only for guests. Live status and
                // game id are filled only when logged in.
                var item = new NewHistoryItem
                {
                    lPid = beginLiving.lPid,
                    iRoomId = beginLiving.iRoomId,
                    sNickName = beginLiving.sPNick,
                    sGameName = beginLiving.sGameName,
                    sAvatar = beginLiving.sAvatarUri,
                    sLiveDesc = beginLiving.sLiveDesc
                };
                if (bIsLogin)
                {
                    item.bLiveStatus = beginLiving.iLiving == 1;
                    item.iGameId = beginLiving.iGameId;
                }

                var md5 = GetUrlMd5(beginLiving.sAvatarUri, 90, 0);
                GetFileCacheImage(md5, beginLiving.sAvatarUri, 90, 0, (key, image) =>
                {
                    if (key == md5)
                    {
                        item.AvatarImage = image;
                    }
                });

                // The date uses the same yyyy年MM月dd日 format as the server grouping, so
                // InsertWatchHistoryItem can compare it with the first card's sDate. It is taken
                // from local time via DateTime.Now.
                string insertDate = DateTime.Now.ToString("yyyy年MM月dd日");
                InsertWatchHistoryItem(item, insertDate);
                if (!bIsLogin)
                {
                    InsertLocalWatchHistoryItem(item, insertDate);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Edits vHistoryItemCards on the UI thread. Each card loses its first item with the same
        /// pid. The new item then goes to the front of the first card when that card's date equals
        /// insertDate, or into a new card at index 0. A card emptied by the removal stays until the
        /// trimming loop passes over it.
        /// </summary>
        private void InsertWatchHistoryItem(NewHistoryItem item, string insertDate)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    //找到相同的删除
                    foreach (var group in vHistoryItemCards)
                    {
                        var sameItem = group.vHistoryItems.FirstOrDefault(t => t.lPid == item.lPid);
                        if (sameItem != null)
                        {
                            group.vHistoryItems.Remove(sameItem);
                        }
                    }

                    if (vHistoryItemCards.Count > 0 && vHistoryItemCards[0].sDate == insertDate)
                    {
                        //同一天，插入到第一个分组中
                        vHistoryItemCards[0].vHistoryItems.Insert(0, item);
                    }
                    else
                    {
                        //不同天，新建的分组
                        var group = new HistoryItemCard
                        {
                            sDate = insertDate
                        };
                        group.vHistoryItems.Add(item);
                        vHistoryItemCards.Insert(0, group);
                    }

                    //不能超过100
                    int nCount = vHistoryItemCards.Sum(x => x.vHistoryItems.Count);
                    // Trimming to 100 items: each pass scans cards from the last, drops empty
                    // cards met on the way, and removes the last item of the last non-empty card.
                    // With 102 items, two passes run, each removing the oldest remaining entry.
                    while (nCount > 100)
                    {
                        for (int i = vHistoryItemCards.Count - 1; i >= 0; --i)
                        {
                            var items = vHistoryItemCards[i].vHistoryItems;
                            if (items.Count > 0)
                            {
                                items.RemoveAt(items.Count - 1);
                                --nCount;
                                break;
                            }
                            else
                            {
                                vHistoryItemCards.RemoveAt(i);
                            }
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
        /// Reads the file as Base64 text of a Jce-encoded HistorySetting, decodes it into
        /// HistorySetting.Instance, then points _localHistoryInfos at its GuestHistory. A missing
        /// file, a null instance or an exception leaves the initial empty list. Empty file content
        /// skips decoding but still takes GuestHistory.
        /// </summary>
        private void LoadLocalWatchHistory()
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    _historyWatchConfig = Path.Combine(FXService.Instance.AppConfigPath, @"Watch\History\HistoryWatchDev.config");
                }
                if (File.Exists(_historyWatchConfig))
                {
                    var historySetting = HistorySetting.Instance;
                    if (historySetting == null)
                    {
                        return;
                    }
                    using (StreamReader reader = File.OpenText(_historyWatchConfig))
                    {
                        string data = reader.ReadToEnd();
                        if (!string.IsNullOrEmpty(data))
                        {
                            JceInputStream stream = new JceInputStream(Convert.FromBase64String(data));
                            historySetting.ReadFrom(stream);
                        }
                        _localHistoryInfos = historySetting.GuestHistory;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Runs on app exit through DoOnAppExited. _localHistoryInfos is copied into GuestHistory
        /// before encoding, then written as Base64 text that replaces the whole file. The
        /// dev-environment path switch must stay in step with LoadLocalWatchHistory, or a dev build
        /// would read a different file from the one it saved.
        /// </summary>
        private void SaveLocalWatchHistory()
        {
            try
            {
                //保存localHistory到HistoryWatch.config
                var historySetting = HistorySetting.Instance;
                if (historySetting == null)
                {
                    return;
                }
                string dirPath = System.IO.Path.Combine(FXService.Instance.AppConfigPath, @"Watch\History\");
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                if (FXService.Instance.bDevEnv)
                {
                    _historyWatchConfig = Path.Combine(FXService.Instance.AppConfigPath, @"Watch\History\HistoryWatchDev.config");
                }
                historySetting.GuestHistory = _localHistoryInfos;
                JceOutputStream stream = new JceOutputStream();
                historySetting.WriteTo(stream);
                var data = Convert.ToBase64String(stream.toByteArray());
                using (var sw = File.CreateText(_historyWatchConfig))
                {
                    sw.Write(data);
                    sw.Flush();
                }

                LogHelper.LogInfo("HistoryWatch.config Save Success: " + DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 用户未登录，获取投屏浏览记录
        /// </summary>
        private NewHistoryItem ConvertLocalHistoryToNewHistoryItem(OldHistory.HistoryItem item)
        {
            // Maps a stored guest record to a display item: lUid becomes lPid, and live status and
            // game id stay at their defaults. Returns null for null input or when an exception is
            // caught.
            if (item == null)
            {
                return null;
            }
            try
            {
                var historyItem = new NewHistoryItem
                {
                    lPid = item.lUid,
                    sNickName = item.sNick,
                    sGameName = item.sGame,
                    sAvatar = item.sAvatar,
                    sLiveDesc = item.sLiveDesc
                };

                var md5 = GetUrlMd5(historyItem.sAvatar, 90, 0);
                GetFileCacheImage(md5, historyItem.sAvatar, 90, 0, (key, image) =>
                {
                    if (key == md5)
                    {
                        historyItem.AvatarImage = image;
                    }
                });

                return historyItem;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return null;
        }

        /// <summary>
        /// Builds the cards on the calling thread from _localHistoryInfos, keeping its day order,
        /// and publishes them on the UI thread. Does nothing when logged in.
        /// </summary>
        private void GetLocalLiveHistoryDetail()
        {
            try
            {
                if (!bIsLogin)
                {
                    var cards = new ObservableCollection<HistoryItemCard>(
                        _localHistoryInfos.Select(dayRecord => new HistoryItemCard
                        {
                            sDate = dayRecord.sDate,
                            vHistoryItems = new ObservableCollection<NewHistoryItem>(
                                dayRecord.vRecords.Select(ConvertLocalHistoryToNewHistoryItem)
                                )
                        })
                        );

                    Helper.InvokeOnUIAsync(() =>
                    {
                        vHistoryItemCards = cards;
                    });
                    LogHelper.LogInfo($"GetLocalLiveHistoryDetail finished, bIsLogin: {bIsLogin}, count of date is {cards.Count}.");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Applies the same dedupe, same-day insert and 100-item trim as InsertWatchHistoryItem,
        /// but to the persisted guest list and on the calling thread. The result reaches the file
        /// only when SaveLocalWatchHistory runs on exit.
        /// </summary>
        private void InsertLocalWatchHistoryItem(NewHistoryItem item, string insertDate)
        {
            try
            {
                var localHistory = new OldHistory.HistoryItem
                {
                    lUid = item.lPid,
                    sNick = item.sNickName,
                    sGame = item.sGameName,
                    sAvatar = item.sAvatar,
                    sLiveDesc = item.sLiveDesc
                };

                //找到相同的删除
                foreach (var group in _localHistoryInfos)
                {
                    var sameItem = group.vRecords.FirstOrDefault(t => t.lUid == localHistory.lUid);
                    if (sameItem != null)
                    {
                        group.vRecords.Remove(sameItem);
                    }
                }

                if (_localHistoryInfos.Count > 0 && _localHistoryInfos[0].sDate == insertDate)
                {
                    //同一天，插入到第一个分组中
                    _localHistoryInfos[0].vRecords.Insert(0, localHistory);
                }
                else
                {
                    //不同天，新建的分组
                    var group = new OldHistory.DayRecord
                    {
                        sDate = insertDate
                    };
                    group.vRecords.Add(localHistory);
                    _localHistoryInfos.Insert(0, group);
                }
                //不能超过100
                int nCount = _localHistoryInfos.Where(x => x != null).Sum(x => (x.vRecords == null ? 0 : x.vRecords.Count));
                // The count skips null day records and null vRecords lists. Each pass removes one
                // oldest record, as in InsertWatchHistoryItem.
                while (nCount > 100)
                {
                    for (int i = _localHistoryInfos.Count - 1; i >= 0; --i)
                    {
                        var items = _localHistoryInfos[i].vRecords;
                        if (items.Count > 0)
                        {
                            items.RemoveAt(items.Count - 1);
                            --nCount;
                            break;
                        }
                        else
                        {
                            _localHistoryInfos.RemoveAt(i);
                            continue;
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
        /// 用户登录，清除游客看播记录
        /// </summary>
        public void RemoveLocalWatchHistory(List<long> pids)
        {
            // Removes pids from the persisted guest list, then from the visible cards through
            // RemoveWatchHistoryItems. A list holding only -1 means everything. Days left empty
            // are removed after the loop, for the same index reasons as the other remove methods.
            try
            {
                if (pids == null || pids.Count <= 0)
                {
                    LogHelper.LogError("The list of pid is invalid.");
                    return;
                }

                if (pids.Count == 1 && pids.Contains(-1))
                {
                    //删除全部
                    _localHistoryInfos.Clear();
                }
                else
                {
                    var needRemoveCard = new List<OldHistory.DayRecord>();
                    for (int i = 0; i < _localHistoryInfos.Count; i++)
                    {
                        var card = _localHistoryInfos[i];
                        foreach (var item in card.vRecords.Where(item => pids.Contains(item.lUid)).ToList())
                        {
                            card.vRecords.Remove(item);
                        }

                        if (card.vRecords.Count <= 0)
                        {
                            needRemoveCard.Add(card);
                        }
                    }

                    foreach (var card in needRemoveCard)
                    {
                        _localHistoryInfos.Remove(card);
                    }
                }

                RemoveWatchHistoryItems(pids);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion

        #endregion

        #region 关注相关

        #region 关注导航相关
        #region 单例
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the PersonVM once even under concurrent first
        /// access, so Instance returns the same object every time. The constructor runs on
        /// whichever thread reads Instance first.
        /// </summary>
        private static readonly Lazy<PersonVM> Lazy = new Lazy<PersonVM>(() =>
        {
            return new PersonVM();
        });

        public static PersonVM Instance
        {
            get { return Lazy.Value; }
        }
        #endregion
        private List<SubscribeItem> _recommendList = new List<SubscribeItem>();

        /// <summary>
        /// Cached login flag, refreshed from FXService in the constructor and in
        /// OnLoginStateChange. Many request paths test this flag rather than FXService.bLogined.
        /// </summary>
        bool _bIsLogin = false;
        public bool bIsLogin
        {
            get { return _bIsLogin; }
            set { base.Set<bool>(nameof(bIsLogin), ref _bIsLogin, value); }
        }

        /// <summary>
        /// Navigation strip items: a prefix of SubscribeItems when logged in, or of _recommendList
        /// for guests. The two Raise methods rebuild it.
        /// </summary>
        private ObservableCollection<SubscribeItem> _subscribeNaviList =
                    new ObservableCollection<SubscribeItem>();
        public ObservableCollection<SubscribeItem> SubscribeNaviList
        {
            get { return _subscribeNaviList; }
            set
            {
                Set<ObservableCollection<SubscribeItem>>(nameof(SubscribeNaviList), ref _subscribeNaviList, value);
            }
        }

        /// <summary>
        /// _freshSubscribeTimer forces a full followed-list reload every five minutes.
        /// _lSubscribeLastReqTime, in ticks, rate-limits the lighter live-state check.
        /// _isSubscribeRequesting is the flag UpdateCtrl tests before sending.
        /// </summary>
        System.Timers.Timer _freshSubscribeTimer;
        private long _lSubscribeLastReqTime;
        private bool _isSubscribeRequesting;

        DelegateCommand _moreBtnCmd;

        /// <summary>
        /// Order matters here. bIsLogin and the saved sort option are set before any list is
        /// requested. InitAction hooks app exit so guest history is saved. LoadLocalWatchHistory
        /// runs synchronously, so _localHistoryInfos is filled when construction returns, while
        /// short-play history loads on a pool thread. The plugin that OpenMiniProgram talks to is
        /// loaded on the TaskService.Current scheduler.
        /// </summary>
        public PersonVM()
        {
            try
            {
                bIsLogin = FXService.Instance.bLogined;
                var subscribeSetting = LocalSubscribeSetting.Instance;
                _subSortSelected = (SubSortType)subscribeSetting.iSubSortOption;
                InitAction();
                InitPushNotice();
                InitFreshSubscribeTimer();
                LoadLocalWatchHistory();
                LoadLocalShortPlayHistory();
                Task.Factory.StartNew(() =>
                {
                    PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
            }
            catch (Exception e)
            {
                LogHelper.LogError("PersonVM Constructor Error: " + e.Message);
            }
        }

        /// <summary>
        /// Creates the game-type filter tags and subscribes DoOnAppExited to ActAppExit. That hook
        /// is what writes guest watch history to disk.
        /// </summary>
        private void InitAction()
        {
            try
            {
                InitSubscribeAction();
                FXService.Instance.ActAppExit += DoOnAppExited;
            }
            catch (Exception e)
            {
                LogHelper.LogError("PersonVM ShowLevelPageCmd " + e.Message);
            }
        }

        /// <summary>
        /// Registers OnUserRelationChangeNotice for push signal 2410010 from a task on
        /// TaskService.Current, so construction does not wait for the registration.
        /// </summary>
        private void InitPushNotice()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    NetService.Instance.RegisterSignal(2410010, OnUserRelationChangeNotice, null);
                }
                catch (Exception e)
                {
                    LogHelper.LogError("WatchVM error: " + e.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }

        /// <summary>
        /// The interval of 300000 ms is five minutes. System.Timers.Timer raises Elapsed on a
        /// thread-pool thread, and CheckUpdateSubscribe(true) bypasses the thirty-second gate to
        /// reload the whole followed list. The null check keeps a repeated call from attaching a
        /// second handler.
        /// </summary>
        private void InitFreshSubscribeTimer()
        {
            try
            {
                if (_freshSubscribeTimer == null)
                {
                    _freshSubscribeTimer = new System.Timers.Timer();
                    _freshSubscribeTimer.Interval = 300000;
                    _freshSubscribeTimer.Elapsed += (sender, e) =>
                    {
                        CheckUpdateSubscribe(true);
                    };
                }
                _freshSubscribeTimer.Start();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Forced calls reload everything through ReqSubscribeList. Other calls, at most once per
        /// 30 seconds (300,000,000 ticks), only fetch the ids of live followed streamers through
        /// UpdateCtrl, and the list is reloaded only if those ids changed. Both paths stamp
        /// _lSubscribeLastReqTime, so a forced reload also restarts the 30-second window.
        /// </summary>
        public void CheckUpdateSubscribe(bool bForceUpdate = false)
        {
            try
            {
                if (!bIsLogin)
                {
                    return;
                }

                if (bForceUpdate)
                {
                    _lSubscribeLastReqTime = DateTime.Now.Ticks;
                    ReqSubscribeList();
                }
                else if (DateTime.Now.Ticks - _lSubscribeLastReqTime > TimeSpan.FromSeconds(30).Ticks)
                {
                    _lSubscribeLastReqTime = DateTime.Now.Ticks;
                    UpdateCtrl();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("PersonVM ShowLevelPageCmd " + e.Message);
            }
        }

        /// <summary>
        /// Requests getUserSubscriedLivePids in HTTP mode and passes the returned ids to
        /// UpdateState on the singleton. UpdateState reloads the full list only when the live set
        /// differs from the last full load.
        /// </summary>
        private void UpdateCtrl()
        {
            try
            {
                if (!bIsLogin)
                {
                    return;
                }
                if (_isSubscribeRequesting)
                {
                    return;
                }
                _isSubscribeRequesting = true;

                var req = new GetUserSubscriedLivePidsReq { tId = FXService.Instance.UserId(true) };
                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getUserSubscriedLivePids"),
                    eReqMode = ReqMode.Http,
                    OnCallRsp = (rspTaf) =>
                    {
                        try
                        {
                            if (rspTaf.rspPack != null)
                            {
                                var rsp = WupHelper.PacketToResp<GetUserSubscriedLivePidsRsp>(rspTaf.rspPack);
                                if (rsp != null)
                                {
                                    Instance.UpdateState(rsp.vPid);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("PersonVM ShowLevelPageCmd " + e.Message);
                        }
                    }
                };
                NetService.Instance.Req(reqTaf);
                _isSubscribeRequesting = false;
            }
            catch (Exception e)
            {
                LogHelper.LogError("PersonVM ShowLevelPageCmd " + e.Message);
            }
        }

        private void DoOnAppExited()
        {
            SaveLocalWatchHistory();
        }

        //关注导航条数变化时，不需要屏显，所以设置一个回调打通逻辑
        public Action ActInitOk { get; set; }

        /// <summary>
        /// Refreshes everything tied to the account. On login it reloads the followed list and the
        /// set of all followed uids. On logout it empties the uid set at once and clears the
        /// followed lists on the UI thread, re-checking bIsLogin there because a login may happen
        /// before the queued action runs. All three history lists reload afterwards, and ActInitOk
        /// is raised last.
        /// </summary>
        public void OnLoginStateChange()
        {
            try
            {
                bIsLogin = FXService.Instance.bLogined;
                if (bIsLogin)
                {
                    ReqSubscribeList();
                    ReqUserAllSubscribeToUidList(); // 请求用户当前关注列表
                }
                else
                {
                    ResetUserSubscribeList(); // 清空当前用户关注列表
                    //列表清空
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (!bIsLogin)
                            {
                                vPaginationItems?.Clear();
                                SubscribeItems?.Clear();
                                SubscribeNaviList?.Clear();
                                GetPcUnLoginRcmdSubscribers();
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("PersonVM ShowLevelPageCmd " + e.Message);
                        }
                    });
                }
                HandleWatchHistoryLoginStateChange();
                HandleVideoHistoryLoginStateChange();//视频播放记录
                HandleShortPlayHistoryLoginStateChange();//短视频追剧记录
                ActInitOk?.Invoke();
            }
            catch (Exception ex)
            {
                LogHelper.LogInfo(ex.Message);
            }
        }

        public void OpenUserLevelWnd(string source)
        {
            try
            {
                // The person window is hidden first, then the message that opens the level window
                // is posted with the click source.
                TitleVM.Instance.ActHidePersonWnd?.Invoke();
                MsgService.PostMsg(new OpenUserLevelWnd()
                {
                    clicksource = source
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError("PersonVM OpenUserLevelWnd " + e.Message);
            }
        }

        /// <summary>
        /// ShowMoreBtn is true when the strip's source has more than 4 items, whether logged in or
        /// not.
        /// </summary>
        private bool _showMoreBtn = false;
        public bool ShowMoreBtn
        {
            get { return _showMoreBtn; }
            set { SetProperty(ref _showMoreBtn, value); }
        }

        /// <summary>
        /// Expanded state of the strip, toggled by MoreBtnCmd. It chooses how many items the Raise
        /// methods take.
        /// </summary>
        private bool _needShowMore = false;
        public bool NeedShowMore
        {
            get { return _needShowMore; }
            set { SetProperty(ref _needShowMore, value); }
        }
        private bool _showNaviList = false;
        public bool ShowNaviList
        {
            get { return _showNaviList; }
            set { SetProperty(ref _showNaviList, value); }
        }
        /// <summary>
        /// Waits 200 ms before reading the login flag, so a login that lands in that window
        /// suppresses the guest recommendation request.
        /// </summary>
        public async void CheckNaviSubList()
        {
            await Task.Delay(200);
            if (!_bIsLogin)
            {
                GetPcUnLoginRcmdSubscribers();
            }
        }

        private void GetPcUnLoginRcmdSubscribers()
        {
            try
            {
                var req = new GetPcUnLoginRcmdSubscribersReq { tId = FXService.Instance.UserId(true) };
                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "getPcUnLoginRcmdSubscribers"),
                    OnCallRsp = OnGetPcUnLoginRcmdSubscribers,
                };
                NetService.Instance.Req(reqTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// The finally block always installs lstSubscribers and refreshes the strip. A failed or
        /// empty reply therefore leaves an empty recommendation list and hides the strip, because
        /// ShowNaviList becomes false.
        /// </summary>
        private void OnGetPcUnLoginRcmdSubscribers(TafRsp obj)
        {
            var lstSubscribers = new List<SubscribeItem>();
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"getPcUnLoginRcmdSubscribers fail, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null");
                    return;
                }
                var rsp = WupHelper.PacketToResp<GetPcUnLoginRcmdSubscribersRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError($"getPcUnLoginRcmdSubscribers fail, rsp is null.");
                    return;
                }
                var vInfo = rsp.vSubscribers;
                if (vInfo == null || !vInfo.Any())
                {
                    LogHelper.LogError($"getPcUnLoginRcmdSubscribers fail, list is null.");
                    return;
                }

                foreach (SubscriberStat v in vInfo)
                {
                    // lUserId falls back to the live uid when the profile or its base is missing.
                    // lPresenterId is always the live uid, the id used to enter the room.
                    var si = new SubscribeItem
                    {
                        bLive = v.bLiving,
                        lPresenterId = v.tLive.lUid,
                        lUserId = (v.tUserProfile == null || v.tUserProfile.tUserBase == null) ? v.tLive.lUid : v.tUserProfile.tUserBase.lUid,
                        sGame = v.tLive.sGameName,
                        sNick = v.tLive.sNick,
                        sAvtar = v.tLive.sAvatarUrl,
                        iGameType = v.tLive.iGameType,
                        iGameId = v.tLive.iGameId,
                        iSourceType = v.tLive.iSourceType,
                        sLiveDesc = v.tLive.sLiveDesc.Replace("\r", "").Replace("\n", ""),
                    };
                    var count = v.tLive.iAttendeeCount;
                    // Counts above 10000 are shown in 万 with one truncated decimal. For 123456,
                    // hundred = 3456 / 1000 = 3 and count = 12, giving 12.3万. 10000 itself stays
                    // 10000, and 10999 gives 1.0万.
                    if (count > 10000)
                    {
                        var hundred = count % 10000;
                        hundred /= 1000;
                        count /= 10000;
                        si.sCount = count.ToString() + $".{hundred}万";
                    }
                    else
                    {
                        si.sCount = count.ToString();
                    }
                    si.sCoverImageUrl = v.tLive.sVideoCaptureUrl;
                    lstSubscribers.Add(si);
                }
                LogHelper.LogInfo($"getPcUnLoginRcmdSubscribers finish, rsp.vSubscribers.Count:{rsp.vSubscribers.Count}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                _recommendList = lstSubscribers;
                RaiseSubscribeNaviListUnLogin();
            }
        }

        /// <summary>
        /// Shows at most 4 recommendations, or 10 when expanded. With 7 recommendations, 4 show
        /// along with the more button, and all 7 show after MoreBtnCmd sets NeedShowMore.
        /// </summary>
        private void RaiseSubscribeNaviListUnLogin()
        {
            try
            {
                int count = _recommendList.Count;
                ShowMoreBtn = count > 4;
                ShowNaviList = count > 0;
                var length = NeedShowMore ? 10 : 4;
                var navList = _recommendList.Take(length);
                SubscribeNaviList = new ObservableCollection<SubscribeItem>(navList);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 由于游戏直播和娱乐直播两个产品线逻辑要解耦，导致关注导航变化要触发娱乐直播端，所以对外打个回调
        /// </summary>
        private void RaiseSubscribeNaviList()
        {
            try
            {
                int count = SubscribeItems.Count;
                ShowMoreBtn = count > 4;
                ShowNaviList = count > 0;
                var length = NeedShowMore ? 50 : 4;
                var navList = SubscribeItems.Take(length);
                SubscribeNaviList = new ObservableCollection<SubscribeItem>(navList);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #endregion

        #region 关注列表相关

        /// <summary>
        /// 由于游戏直播和娱乐直播两个产品线逻辑要解耦，导致关注导航变化要触发娱乐直播端，所以对外打个回调
        /// </summary>
        public Action ActPrepareReport { get; set; }

        public bool m_bSubscribeUIVisible { get; set; }

        /// <summary>
        /// Tick timestamp of the last reload started by RefreshCmd.
        /// </summary>
        private long _mLastRefreshTime = 0;

        DelegateCommand _refreshCmd;
        DelegateCommand _videoPlayCmd;
        DelegateCommand _fullScrVideoPlayCmd;
        DelegateCommand _deleteItemCmd;

        public SubSortType _subSortSelected;

        public System.Action ActScrollToHome { get; set; }

        //关注过滤列表
        private ObservableCollection<SubscribeItem> _vSubscribeItems = new ObservableCollection<SubscribeItem>();
        private List<SubscribeItem> _vSubscribePageItems = new List<SubscribeItem>();
        private ObservableCollection<SubscribeItem> _vPaginationItems = new ObservableCollection<SubscribeItem>();
        private ObservableCollection<GameTypeItem> _vGameTypeTag = new ObservableCollection<GameTypeItem>();

        /// <summary>
        /// Full followed list in display order: live streamers, then those in the playback set with
        /// replay-confirmed ones first, then the rest. Set returns whether the value changed, and
        /// only then is the strip rebuilt. In-place Clear or Remove bypasses the setter, which is
        /// why OnLoginStateChange clears SubscribeNaviList itself and OnRemoveSubscribe calls
        /// RaiseSubscribeNaviList.
        /// </summary>
        public ObservableCollection<SubscribeItem> SubscribeItems
        {
            get { return this._vSubscribeItems; }
            set
            {
                if (this.Set<ObservableCollection<SubscribeItem>>("SubscribeItems", ref this._vSubscribeItems, value))
                {
                    RaiseSubscribeNaviList();
                }
            }
        }
        /// <summary>
        /// The current page of at most 60 items, rebuilt by DoPagination.
        /// </summary>
        public ObservableCollection<SubscribeItem> vPaginationItems 
        {
            get { return this._vPaginationItems; }
            set { this.Set<ObservableCollection<SubscribeItem>>(nameof(vPaginationItems), ref this._vPaginationItems, value); }
        }
        private long _lCurPid = 0;  //当前关注主播ID
        public long lCurPid
        {
            get { return this._lCurPid; }
            set { this.Set<long>(nameof(lCurPid), ref this._lCurPid, value); }
        }
        private int _iPageCount = 0;
        public int iPageCount
        {
            get { return this._iPageCount; }
            set { this.Set<int>(nameof(iPageCount), ref this._iPageCount, value); }
        }  //分页总数

        /// <summary>
        /// 0 selects all; any other value is compared with SubscribeItem.iGameType.
        /// </summary>
        private int _iSelectedGameTypeTag = 0;
        public int iSelectedGameTypeTag
        {
            get { return this._iSelectedGameTypeTag; }
            set { this.Set<int>(nameof(iSelectedGameTypeTag), ref this._iSelectedGameTypeTag, value); }
        }

        public ObservableCollection<GameTypeItem> vGameTypeTag
        {
            get { return this._vGameTypeTag; }
            set { this.Set<ObservableCollection<GameTypeItem>>(nameof(vGameTypeTag), ref this._vGameTypeTag, value); }
        }

        public bool bSubcribeClick = false;

        public AnglePresenterInfo CurrpresenterInfo;
        /// <summary>
        /// Fixed filter tags. Their iGameType values 1, 2, 3 and 8 must equal the tLive.iGameType
        /// values copied into SubscribeItem, or ChangeSelectedTag finds no items for that tag.
        /// </summary>
        public void InitSubscribeAction()
        {
            vGameTypeTag = new ObservableCollection<GameTypeItem>();
            vGameTypeTag.Add(new GameTypeItem { iGameType = 0, sGameTypeName = "全部" });
            vGameTypeTag.Add(new GameTypeItem { iGameType = 1, sGameTypeName = "网游竞技" });
            vGameTypeTag.Add(new GameTypeItem { iGameType = 2, sGameTypeName = "单机热游" });
            vGameTypeTag.Add(new GameTypeItem { iGameType = 3, sGameTypeName = "手游休闲" });
            vGameTypeTag.Add(new GameTypeItem { iGameType = 8, sGameTypeName = "娱乐天地" });
        }

        double _subscribeCardWidth = 20 + 201 + 24;//左边距20+图标宽度201+右边间距24
        public double SubscribeCardWidth
        {
            get { return this._subscribeCardWidth; }
            set { SetProperty(ref _subscribeCardWidth, value); }
        }

        double _subscribeCardHeight = 20 + 114 + 12 + 14 + 14 + 14 + 4 * 4; //上内边距20 + 图片高度114 + 图片间距12 + 主播名称+ 主播标题+围观人数+间距4*4

        public double SubscribeCardHeight
        {
            get { return this._subscribeCardHeight; }
            set { SetProperty(ref _subscribeCardHeight, value); }
        }

        /// <summary>
        /// Ids returned by getByBusiness, fetched again when the stored set is from another
        /// calendar day. SetPlaybackItem tests each offline streamer's tLive.lUid against it.
        /// </summary>
        private HashSet<long> _playbackList;
        private DateTime _playbackObtainTime = DateTime.Now;//时移请求时间
        /// <summary>
        /// Sorted live ids from the last full load, as a concatenated string and as a list, which
        /// IsLivingItemListChanged compares against polled ids.
        /// </summary>
        private string sLivingString = "";
        private List<long> vLivingPids = new List<long>();
        /// <summary>
        /// Scratch lists filled by OnCallReqSubscribe and SetPlaybackItem and read by
        /// OnGetReplayVideo. They carry state from the followed-list reply to the replay reply, so
        /// nothing may clear them in between.
        /// </summary>
        private List<SubscribeItem> _vNoPlaybackTemp = new List<SubscribeItem>();
        private readonly List<SubscribeItem> _vPlaybackTemp = new List<SubscribeItem>();
        private readonly List<SubscribeItem> _vLivingTemp = new List<SubscribeItem>();
        /// <summary>
        /// Filtered lists per game type. ChangeSelectedTag fills entries on demand, and
        /// OnRemoveSubscribe clears the whole dictionary.
        /// </summary>
        private readonly Dictionary<int, List<SubscribeItem>> _vSubscribePageItemsCache = new Dictionary<int, List<SubscribeItem>>(); //关注分类的分页缓存
        /// <summary>
        /// Serializes access to _vSubscribePageItemsCache inside ChangeSelectedTag.
        /// </summary>
        private static readonly object LockObject = new object();
        /// <summary>
        /// Initial panel settings bound by the view: cache one page around the viewport, recycle
        /// item containers, hide the vertical bar in the normal view but show it as needed in full
        /// screen, and space items evenly.
        /// </summary>
        private VirtualizationCacheLengthUnit _cacheUnit = VirtualizationCacheLengthUnit.Page;
        private VirtualizationCacheLength _cacheLength = new VirtualizationCacheLength(1);
        private System.Windows.Controls.VirtualizationMode _virtualizationMode = System.Windows.Controls.VirtualizationMode.Recycling;
        private ScrollBarVisibility _verticalScrollBarVisibility = ScrollBarVisibility.Hidden;
        private ScrollBarVisibility _fullScrVerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        private ScrollUnit _scrollUnit;
        private ScrollBarVisibility _horizontalScrollBarVisibility;
        private Orientation _orientation = Orientation.Vertical;
        private SpacingMode _spacingMode = SpacingMode.Uniform;//均匀拉伸间距
        /// <summary>
        /// A full reload runs only when the live id set differs from the last one, so a 30-second
        /// poll costs one small request when nothing changed.
        /// </summary>
        internal void UpdateState(List<long> vPid)
        {
            if (IsLivingItemListChanged(vPid))
            {
                ReqSubscribeList();
            }
        }

        /// <summary>
        /// First step of the reload chain. The playback id set is requested again when it is
        /// missing or empty, or was obtained on a different day (compared by Date). Its callback
        /// continues with ObtainSubscribeList; otherwise the followed list is requested directly.
        /// </summary>
        public void ReqSubscribeList()
        {
            try
            {
                if (!bIsLogin)
                {
                    return;
                }
                if (_playbackList == null || _playbackList.Count <= 0 || DateTime.Compare(_playbackObtainTime.Date, DateTime.Now.Date) != 0)
                {
                    //回放列表重新获取
                    var req = new IXRANIA.GetByBusinessReq { business = 32 };
                    var reqTaf = new TafReq
                    {
                        reqPack = WupHelper.MakeupPacket(req, "videoInfo", "getByBusiness"),
                        OnCallRsp = OnCallReqPlaybackList,
                    };
                    NetService.Instance.Req(reqTaf);
                }
                else
                {
                    ObtainSubscribeList();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// A failed playback request still continues to ObtainSubscribeList, so the followed list
        /// loads with the old set or none. _playbackObtainTime advances only when a reply was
        /// decoded, so a later reload tries again.
        /// </summary>
        private void OnCallReqPlaybackList(TafRsp tafRsp)
        {
            try
            {
                if (tafRsp == null || tafRsp.retCode != 0 || tafRsp.rspPack == null)
                {
                    string exLog = "GetByBusinessRsp rsp is null! ";
                    if (tafRsp != null)
                    {
                        exLog = $"GetByBusinessRsp rsp parm error! , retCode:{tafRsp.retCode}";
                    }
                    LogHelper.LogError(exLog);
                    ObtainSubscribeList();
                    return;
                }
                var rsp = WupHelper.PacketToResp<IXRANIA.GetByBusinessRsp>(tafRsp.rspPack);
                if (rsp != null)
                {
                    _playbackList = new HashSet<long>(rsp.datas);
                    _playbackObtainTime = DateTime.Now;
                }
                ObtainSubscribeList();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void ObtainSubscribeList()
        {

            try
            {
                var req = new SubscribeToListReq
                {
                    tId = FXService.Instance.UserId(true),
                    tFrom = new Subscriber
                    {
                        iType = 1,
                        sKey = FXService.Instance.lUid.ToString()
                    }
                };
                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getSubscribeToUserList"),
                    OnCallRsp = OnCallReqSubscribe,
                };
                NetService.Instance.Req(reqTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void ClearTemp()
        {
            _vNoPlaybackTemp?.Clear();
            _vPlaybackTemp?.Clear();
            _vLivingTemp?.Clear();
        }

        /// <summary>
        /// Second step. The server list is split into _vLivingTemp for live streamers and, through
        /// SetPlaybackItem, _vPlaybackTemp or _vNoPlaybackTemp. The sorted live ids are recorded,
        /// then the replay check is requested for the playback candidates. A null reply ends the
        /// chain here and leaves SubscribeItems unchanged.
        /// </summary>
        private void OnCallReqSubscribe(TafRsp tafRsp)
        {

            try
            {
                var rsp = WupHelper.PacketToResp<SubscribeToUserListRsp>(tafRsp.rspPack);
                if (rsp == null)
                {
                    return;
                }
                ClearTemp();
                // For popularity order, live entries are pulled out, sorted by attendee count with
                // the highest first, and placed before the offline entries, which keep server
                // order. More than 16 live entries go through the stable MergeSort; List.Sort,
                // used for 16 or fewer, is not stable, so equal counts may swap places.
                if (_subSortSelected == SubSortType.SortByPopularity)
                {
                    //人气优先排序
                    var lstW = new List<SubscriberStat>(rsp.vSubscribers);
                    var lstW2 = new List<SubscriberStat>();
                    foreach (SubscriberStat v in rsp.vSubscribers)
                    {
                        if (v.bLiving)
                        {
                            lstW2.Add(v);
                            lstW.Remove(v);
                        }
                    }

                    if (lstW2.Count > 16)
                    {
                        //大于16个的列表采用归并排，降低圈复杂度计算结果
                        SubscriberStat[] ar = lstW2.ToArray();
                        MergeSort(ar, CompareItemByCount);
                        lstW = ar.Concat(lstW).ToList();
                    }
                    else
                    {
                        lstW2.Sort(CompareItemByCount);
                        lstW = lstW2.Concat(lstW).ToList();
                    }
                    rsp.vSubscribers = lstW;
                }

                var lstPid = new List<long>();
                foreach (var v in rsp.vSubscribers)
                {
                    if (v.bLiving)
                    {
                        var sItem = new SubscribeItem();
                        sItem.bLive = true;
                        sItem.lPresenterId = v.tLive.lUid;
                        sItem.lUserId = (v.tUserProfile == null || v.tUserProfile.tUserBase == null) ? v.tLive.lUid : v.tUserProfile.tUserBase.lUid;
                        sItem.sGame = v.tLive.sGameName;
                        sItem.sNick = v.tLive.sNick;
                        sItem.sAvtar = v.tLive.sAvatarUrl;
                        sItem.iGameType = v.tLive.iGameType;
                        sItem.iGameId = v.tLive.iGameId;
                        sItem.sLiveDesc = v.tLive.sLiveDesc.Replace("\r", "").Replace("\n", "");
                        sItem.iSourceType = v.tLive.iSourceType;
                        var count = v.tLive.iAttendeeCount;
                        if (count > 10000)
                        {
                            var hundred = count % 10000;
                            hundred /= 1000;
                            count /= 10000;
                            sItem.sCount = count.ToString() + $".{hundred}万";
                        }
                        else
                        {
                            sItem.sCount = count.ToString();
                        }
                        sItem.sCoverImageUrl = v.tLive.sVideoCaptureUrl;

                        _vLivingTemp.Add(sItem);
                        lstPid.Add(sItem.lUserId);
                    }
                    else
                    {
                        //查找播放列表
                        SetPlaybackItem(v);
                    }
                }

                //检查是否在直播的渲染
                lstPid.Sort();
                // Ids are sorted, then concatenated without a separator: [305, 12] becomes 12305.
                // IsLivingItemListChanged builds the same string from polled ids and compares the
                // two.
                var str = "";
                foreach (var l in lstPid)
                {
                    str += l.ToString();
                }
                sLivingString = str;
                vLivingPids = lstPid;

                GetVideoHisUponBatch(_vPlaybackTemp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Third step. Sends the user ids of all playback candidates, possibly an empty list, and
        /// leaves OnGetReplayVideo to finish the chain.
        /// </summary>
        private void GetVideoHisUponBatch(List<SubscribeItem> items)
        {
            try
            {
                var req = new GetVideoHisUidListReq();
                req.tId = FXService.Instance.UserId(false);
                req.vUid = new List<long>();
                foreach (var item in items)
                {
                    req.vUid.Add(item.lUserId);
                }
                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "getVideoHisUidList"),
                    OnCallRsp = OnGetReplayVideo
                };
                NetService.Instance.Req(reqTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Final step. Candidates whose user id the server returns get bPlayback, and the rest lose
        /// their cover URL. On a failed or null reply no candidate changes, but the list is still
        /// assembled and shown. The new collection is live entries, then playback candidates
        /// ordered replay-first, then the no-playback entries.
        /// </summary>
        private void OnGetReplayVideo(TafRsp obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj.retCode == 0 && obj.rspPack != null)
                    {
                        GetVideoHisUidListRsp rsp = WupHelper.PacketToResp<GetVideoHisUidListRsp>(obj.rspPack);
                        if (rsp != null)
                        {
                            foreach (var item in _vPlaybackTemp)
                            {
                                if (rsp.vUid.Contains(item.lUserId))
                                {
                                    item.bPlayback = true;
                                }
                                else
                                {
                                    item.sCoverImageUrl = "";
                                }
                            }
                        }
                    }
                }

                // With more than 16 items, the array copy is merge sorted, keeping server order
                // inside each state. Otherwise the list is sorted in place and copied again, so
                // items reflects the sorted order.
                var items = _vPlaybackTemp.ToArray();
                if (items.Length > 16)
                {
                    MergeSort(items, CompareByReplayState);
                }
                else
                {
                    _vPlaybackTemp.Sort(CompareByReplayState);
                    items = _vPlaybackTemp.ToArray();
                }

                var vLivingTemp = new ObservableCollection<SubscribeItem>();
                foreach (var item in _vLivingTemp)
                {
                    vLivingTemp.Add(item);
                }
                foreach (var item in items)
                {
                    vLivingTemp.Add(item);
                }
                foreach (var item in _vNoPlaybackTemp)
                {
                    vLivingTemp.Add(item);
                }

                // Setting SubscribeItems also rebuilds the strip. The current tag is reapplied
                // with refreshAnyway, so the filter and page index survive the reload, then the
                // view scrolls to the top. ClearTemp below does not affect this queued action,
                // because vLivingTemp and items hold their own references.
                Helper.InvokeOnUIAsync(() =>
                {
                    SubscribeItems = vLivingTemp;
                    ActPrepareReport?.Invoke(); //对娱乐直播关注导航刷新响应做的回调打通
                    ChangeSelectedTag(iSelectedGameTypeTag, true);

                    //scroll to the top by default
                    ActScrollToHome?.Invoke();
                });

                //release memery, 历史需求会导致用户异常退出无法释放内存而已
                ClearTemp();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Builds the card of an offline streamer from its user profile. The count shown is the
        /// follower count in the same 万 format, the description is the signature, and any schedule
        /// text turns on the schedule display. Only streamers whose tLive.lUid is in _playbackList
        /// get a cover URL and join _vPlaybackTemp.
        /// </summary>
        private void SetPlaybackItem(SubscriberStat v)
        {
            try
            {
                if (_vNoPlaybackTemp == null)
                {
                    _vNoPlaybackTemp = new List<SubscribeItem>();
                }
                var sItem = new SubscribeItem();
                //粉丝数
                var count = v.tUserProfile.tUserBase.iSubscribedCount;
                if (count > 10000)
                {
                    var hundred = count % 10000;
                    hundred /= 1000;
                    count /= 10000;
                    sItem.sCount = count.ToString() + $".{hundred}万";
                }
                else
                {
                    sItem.sCount = count.ToString();
                }
                sItem.bLive = v.bLiving;
                sItem.lUserId = v.tUserProfile.tUserBase.lUid;
                sItem.lPresenterId = sItem.lUserId;
                sItem.sNick = v.tUserProfile.tPresenterBase.sPresenterName;
                sItem.sAvtar = v.tUserProfile.tUserBase.sAvatarUrl;
                sItem.iGameType = v.tLive.iGameType;
                sItem.iGameId = v.tLive.iGameId;
                sItem.sLiveDesc = v.tUserProfile.tUserBase.sSign.Replace("\r", "").Replace("\n", ""); ;


                // The schedule is shown when either the description or the schedule text is
                // non-empty.
                if (v.tSchedule.sDescription != "" || v.tSchedule.sSchedule != "")
                {
                    sItem.bShowSchedule = true;
                    sItem.sScheduleTime = v.tSchedule.sSchedule;
                    sItem.sScheduleDescription = v.tSchedule.sDescription;
                }

                if ((_playbackList != null) && (_playbackList.Contains(v.tLive.lUid)))
                {
                    sItem.sCoverImageUrl = v.tLive.sVideoCaptureUrl;
                    _vPlaybackTemp.Add(sItem);
                }
                else
                {
                    _vNoPlaybackTemp.Add(sItem);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Orders two live entries by attendee count, highest first, and otherwise puts live before
        /// offline. It returns 0 after logging if reading a field throws. OnCallReqSubscribe passes
        /// only live entries, so the first branch decides.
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
                    if (count1 > count2)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                if (item1.bLiving)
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

        //replay优先在线状态排序
        private static int CompareByReplayState(SubscribeItem item1, SubscribeItem item2)
        {
            try
            {
                if (item1.bPlayback && !item2.bPlayback)
                {
                    return -1;
                }
                if (!item1.bPlayback && item2.bPlayback)
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return 0;
        }

        /// <summary>
        /// Compares counts first, then the sorted concatenation against sLivingString. newList is
        /// sorted in place, so the caller's list is reordered. Returns true on an exception, which
        /// leads to a reload.
        /// </summary>
        private bool IsLivingItemListChanged(List<long> newList)
        {
            try
            {
                if (newList.Count != vLivingPids.Count)
                {
                    return true;
                }

                newList.Sort();
                var str = "";
                foreach (var pid in newList)
                {
                    str += pid.ToString();
                }

                return sLivingString != str;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return true;
        }


        /// <summary>
        /// Sends addSubscribe with iOp 1; pids of 0 or below are ignored. A retCode of 929 opens
        /// the OnShowUserSafeVerifyWnd window and stops. Success means retCode 0 with an empty
        /// message, and only then is UpdateSubscribeState posted on the business bus. Any non-empty
        /// message is shown in a dialog.
        /// </summary>
        public void Subscribe(long pid, string source, bool bcross, long lTopWnd)
        {
            try
            {
                if (pid <= 0)
                {
                    return;
                }

                var req = new ModRelationReq
                {
                    tId = FXService.Instance.UserId(true),
                    lUid = pid,
                    iOp = 1
                };

                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "huyauserui", "addSubscribe"),
                    OnCallRsp = (tafRsp) =>
                    {
                        try
                        {
                            if (tafRsp.iSuccess != 0 || tafRsp.rspPack == null)
                            {
                                LogHelper.LogInfo($"Subscribe error, iSuccess:{tafRsp.iSuccess}");
                                return;
                            }

                            if (tafRsp.retCode == 929)
                            {
                                LogHelper.LogInfo($"Subscribe: 防黑产安全认证, pid:{pid}");
                                TitleVM.Instance.OnShowUserSafeVerifyWnd(bcross, lTopWnd);
                                return;
                            }

                            var rsp = WupHelper.PacketToResp<ModRelationRsp>(tafRsp.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError($"Subscribe: rsp null! pid={pid}");
                                return;
                            }

                            int subscribeState = 0;
                            if (tafRsp.retCode == 0 && rsp.sMessage.Length == 0)
                            {
                                subscribeState = 1;
                            }
                            //61012183  该主播您已经关注啦
                            if (rsp.sMessage.Length != 0)
                            {
                                MsgBoxService.ShowAsync(new MsgBoxOption
                                {
                                    MsgText = rsp.sMessage,
                                    CancelVisible = false
                                });
                            }
                            if (subscribeState != 0)
                            {
                                MsgService.PostMsg(new UpdateSubscribeState()
                                {
                                    lPid = pid,
                                    bSubscribe = true
                                }, MsgBusCrossMode.Business, null, PluginImpl.m_busIml);
                            }
                            LogHelper.LogInfo($"Subscribe finish, pid:{pid}, code:{tafRsp.retCode}, msg:{rsp.sMessage}");
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(reqTaf);
                LogHelper.LogInfo($"Subscribe: pid={pid},req source={source}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Same flow using delSubscribe with iOp 2, where success posts UpdateSubscribeState with
        /// bSubscribe false. This method does not edit SubscribeItems itself.
        /// </summary>
        public void DelSubscribe(long pid, string source, bool bcross, long lTopWnd)
        {
            try
            {
                if (pid <= 0)
                {
                    return;
                }
                var req = new ModRelationReq
                {
                    tId = FXService.Instance.UserId(true),
                    lUid = pid,
                    iOp = 2
                };

                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "huyauserui", "delSubscribe"),
                    OnCallRsp = (tafRsp) =>
                    {
                        try
                        {
                            if (tafRsp.iSuccess != 0 || tafRsp.rspPack == null)
                            {
                                LogHelper.LogInfo($"DelSubscribe error, iSuccess:{tafRsp.iSuccess}");
                                return;
                            }

                            if (tafRsp.retCode == 929)
                            {
                                LogHelper.LogInfo($"DelSubscribe: 防黑产安全认证, pid:{pid}");
                                TitleVM.Instance.OnShowUserSafeVerifyWnd(bcross, lTopWnd);
                                return;
                            }

                            var rsp = WupHelper.PacketToResp<ModRelationRsp>(tafRsp.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError($"DelSubscribe: rsp null! pid={pid},req source={source}");
                                return;
                            }

                            var bSucceed = (tafRsp.retCode != 0 || rsp.sMessage.Length != 0) ? false : true;

                            if (rsp.sMessage.Length != 0)
                            {
                                MsgBoxService.ShowAsync(new MsgBoxOption
                                {
                                    MsgText = rsp.sMessage,
                                    CancelVisible = false
                                });
                            }

                            if (bSucceed)
                            {
                                MsgService.PostMsg(new UpdateSubscribeState()
                                {
                                    lPid = pid,
                                    bSubscribe = false
                                }, MsgBusCrossMode.Business, null, PluginImpl.m_busIml);
                            }
                            LogHelper.LogInfo($"DelSubscribe finish, pid:{pid}, code:{tafRsp.retCode}, msg:{rsp.sMessage}");
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(reqTaf);
                LogHelper.LogInfo($"DelSubscribe: pid={pid},req source={source}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 合并排序,用于对SubscribeItem列表排序
        /// </summary>
        static void MergeSort<T>(T[] array, Comparison<T> comparison)
        {
            try
            {
                // Sorts the whole array in place. An empty array gives r = -1, so nothing happens.
                // An exception from the comparison is logged here after the recursion stops.
                MergeSort(array, 0, array.Length - 1, comparison);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Top-down recursion on the inclusive range [p, r]: split at q = (p + r) / 2, sort both
        /// halves, then merge. For p = 0 and r = 4, q = 2, giving halves [0..2] and [3..4].
        /// </summary>
        static void MergeSort<T>(T[] array, int p, int r, Comparison<T> comparison)
        {
            if (p < r)
            {
                int q = (p + r) / 2;
                MergeSort(array, p, q, comparison);
                MergeSort(array, q + 1, r, comparison);
                Merge(array, p, q, r, comparison);
            }
        }
        static void Merge<T>(T[] array, int p, int q, int r, Comparison<T> comparison)
        {
            //这里必须是q-p+1,r-q           
            T[] left = new T[q - p + 1];
            T[] right = new T[r - q];
            for (int i = 0; i < q - p + 1; i++)
            {
                left[i] = array[p + i];
            }
            for (int i = 0; i < r - q; i++)
            {
                right[i] = array[q + 1 + i];
            }
            int li = 0;
            int ri = 0;
            // Taking from the left when comparison(left, right) <= 0 keeps equal elements in their
            // original order, so the sort is stable. When one side runs out, the rest of the other
            // side is copied from p + i and the loop stops. For left [1, 4] and right [2]: 1, then
            // 2, then the right side is empty and 4 is copied.
            for (int i = 0; i < (r - p + 1); i++)
            {
                if (li < q - p + 1 && ri < r - q)
                {
                    if (comparison(left[li], right[ri]) <= 0)
                    {
                        array[p + i] = left[li];
                        li++;
                    }
                    else
                    {
                        array[p + i] = right[ri];
                        ri++;
                    }
                }
                else if (li < q - p + 1 && ri >= r - q)
                {
                    for (int j = li; j < q - p + 1; j++)
                    {
                        array[p + i + j - li] = left[j];
                    }
                    break;
                }
                else if (li >= q - p + 1 && ri < r - q)
                {
                    for (int j = ri; j < r - q; j++)
                    {
                        array[p + i + j - ri] = right[j];
                    }
                    break;
                }
            }
        }

        public DelegateCommand VideoPlayCmd
        {
            get
            {
                // The command is created on first access and reused. Parameters that are not
                // SubscribeItem are ignored, and the business name tells the normal list apart
                // from full screen.
                return _videoPlayCmd ?? (_videoPlayCmd =
                           new DelegateCommand(obj =>
                           {
                               try
                               {
                                   SubscribeItem item = obj as SubscribeItem;
                                   if (item == null)
                                   {
                                       return;
                                   }
                                   EnterWatch(item, "关注列表");
                               }
                               catch (Exception e)
                               {
                                   LogHelper.LogError("HistoryViewModel VideoPlayCmd " + e.Message);
                               }
                           }));
            }
        }

        public DelegateCommand FullScrVideoPlayCmd
        {
            get
            {
                return _fullScrVideoPlayCmd ?? (_fullScrVideoPlayCmd =
                           new DelegateCommand(obj =>
                           {
                               try
                               {
                                   SubscribeItem item = obj as SubscribeItem;
                                   if (item == null)
                                   {
                                       return;
                                   }
                                   EnterWatch(item, "全屏下关注列表");
                               }
                               catch (Exception e)
                               {
                                   LogHelper.LogError("HistoryViewModel FullScrVideoPlayCmd " + e.Message);
                               }
                           }));
            }
        }

        private void EnterWatch(SubscribeItem item, string sBusinessName)
        {
            try
            {
                // Enters the room by lPresenterId. sContext carries whatever
                // EntryRoomQuality.RoomViewVideoQuality returns for the card-click step.
                var enterWatchRoom = new EnterWatch
                {
                    bEnter = true,
                    lPid = item.lPresenterId,
                    sNick = item.sNick,
                    BusinessName = sBusinessName,
                    sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.VisitClickCard, item.lPresenterId, "", "subscribe  to live room")
                };
                MsgService.PostMsg(enterWatchRoom);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public DelegateCommand DeleteItemCmd
        {
            get
            {
                return _deleteItemCmd ?? (_deleteItemCmd =
                           new DelegateCommand(obj =>
                           {
                               try
                               {
                                   SubscribeItem subsIt = obj as SubscribeItem;
                                   if (subsIt == null)
                                   {
                                       return;
                                   }

                                   // Asks for confirmation first; only an OK result unsubscribes.
                                   // The call uses lUserId rather than lPresenterId, with source
                                   // Person, and passes false and 0 as the verification-window
                                   // arguments.
                                   MsgBoxOption opt = new MsgBoxOption
                                   {
                                       MsgText = "取消关注将收不到开播通知，是否取消？",
                                       OkContent = "取消关注",
                                       CancelContent = "否"
                                   };
                                   opt.Act = (ret) =>
                                {
                                    if (ret)
                                    {
                                        DelSubscribe(subsIt.lUserId, "Person", false, 0);
                                    }
                                };
                                   MsgBoxService.ShowAsync(opt);
                               }
                               catch (Exception e)
                               {
                                   LogHelper.LogError("HistoryViewModel deleteItemCmd " + e.Message);
                               }
                           }));
            }
        }

        public DelegateCommand RefreshCmd
        {
            get
            {
                return _refreshCmd ?? (_refreshCmd =
                           new DelegateCommand(o =>
                           {
                               try
                               {
                                   // Allows at most one reload per three seconds; the timestamp is
                                   // taken after ReqSubscribeList returns.
                                   if (DateTime.Now.Ticks - _mLastRefreshTime > TimeSpan.FromSeconds(3).Ticks)
                                   {
                                       ReqSubscribeList();
                                       _mLastRefreshTime = DateTime.Now.Ticks;
                                   }
                               }
                               catch (Exception e)
                               {
                                   LogHelper.LogError(e.Message);
                               }
                           }));
            }
        }

        /// <summary>
        /// 查看更多的CMD
        /// </summary>
        public DelegateCommand MoreBtnCmd
        {
            get
            {
                return _moreBtnCmd ?? (_moreBtnCmd =
                           new DelegateCommand(o =>
                           {
                               try
                               {
                                   // Toggles between the short and expanded strip, then rebuilds
                                   // it from the source that matches the login state:
                                   // SubscribeItems or _recommendList.
                                   NeedShowMore = !NeedShowMore;
                                   if (_bIsLogin)
                                   {
                                       RaiseSubscribeNaviList();
                                   }
                                   else
                                   {
                                       RaiseSubscribeNaviListUnLogin();
                                   }
                               }
                               catch (Exception e)
                               {
                                   LogHelper.LogError(e.Message);
                               }
                           }));
            }
        }

        bool _bShowPageCtrl = false;
        public bool bShowPageCtrl
        {
            get { return _bShowPageCtrl; }
            set { base.Set<bool>(nameof(bShowPageCtrl), ref _bShowPageCtrl, value); }
        }

        public void ChangeSelectedTag(int gameType, bool refreshAnyway = false)
        {
            try
            {
                // Returns early when the tag is unchanged, unless refreshAnyway is set.
                if (iSelectedGameTypeTag == gameType && !refreshAnyway)
                {
                    return;
                }

                //不缓存上一个，然后把当前分类下的缓存
                if (iSelectedGameTypeTag != 0)
                {
                    // For a non-zero tag, _vSubscribePageItems is the same list object stored in
                    // the cache. Clearing it here empties that cache entry, and the Count == 0
                    // test below rebuilds it from SubscribeItems the next time the tag is chosen.
                    // Tag 0 instead pages over a fresh snapshot of SubscribeItems.
                    _vSubscribePageItems?.Clear();
                    _vSubscribePageItems = null;
                }
                iSelectedGameTypeTag = gameType;

                if (gameType == 0)
                {
                    //点击全部
                    _vSubscribePageItems = SubscribeItems.ToList();
                }
                else
                {
                    lock (LockObject)
                    {
                        if (!_vSubscribePageItemsCache.ContainsKey(gameType) || _vSubscribePageItemsCache[gameType].Count == 0)
                        {
                            //不在分页缓存中，从全部列表中采集数据
                            _vSubscribePageItems = new List<SubscribeItem>(SubscribeItems.Where(subscribe => subscribe.iGameType == gameType));
                            if (!_vSubscribePageItemsCache.ContainsKey(gameType))
                            {
                                _vSubscribePageItemsCache.Add(gameType, _vSubscribePageItems);
                            }
                            else
                            {
                                _vSubscribePageItemsCache[gameType] = _vSubscribePageItems;
                            }
                        }
                        else
                        {
                            _vSubscribePageItems = _vSubscribePageItemsCache[gameType];
                        }
                    }
                }

                // The page count rounds up at 60 per page: 125 items give 125 / 60 = 2 with
                // remainder 5, so 3 pages, and 0 items give 0 pages. A refresh keeps the current
                // page, while a tag switch goes to page 0.
                int count = _vSubscribePageItems.Count / 60;
                iPageCount = count + ((_vSubscribePageItems.Count % 60 == 0) ? 0 : 1); //总页数
                DoPagination(refreshAnyway ? _currPageIndex : 0); //切换类型后显示第一页
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private int _currPageIndex = 0;
        /// <summary>
        /// Copies items [iPage*60, iPage*60+60) clipped to the list end; page 2 of 125 items holds
        /// indexes 120 to 124. A page past the end yields an empty page. The pager shows only when
        /// there are more than 60 items.
        /// </summary>
        public void DoPagination(int iPage)
        {
            try
            {
                int begin = iPage * 60;
                int count = begin + 60;

                var items = new List<SubscribeItem>();
                int allActiveCount = _vSubscribePageItems.Count;
                for (var i = begin; i < count && i < allActiveCount; i++)
                {
                    items.Add(_vSubscribePageItems[i]);
                }

                _currPageIndex = iPage;
                vPaginationItems = new ObservableCollection<SubscribeItem>(items);
                bShowPageCtrl = allActiveCount>60;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Drops the whole tag cache because its lists may hold the removed item. On the UI thread,
        /// the first item with a matching lUserId is then removed from SubscribeItems, the current
        /// page and the paged source, and the strip is rebuilt. The uid is also taken out of the
        /// live-id record, so the next poll compares against the reduced set.
        /// </summary>
        public void OnRemoveSubscribe(long uid)
        {
            if (uid <= 0)
            {
                return;
            }

            _vSubscribePageItemsCache.Clear();
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    for (var i = 0; i < SubscribeItems.Count; ++i)
                    {
                        SubscribeItem v = SubscribeItems[i];
                        if (v.lUserId == uid)
                        {
                            sLivingString = sLivingString.Replace(uid.ToString(), "");
                            vLivingPids.Remove(uid);
                            SubscribeItems.Remove(v);
                            RaiseSubscribeNaviList();
                            vPaginationItems.Remove(v);
                            _vSubscribePageItems.Remove(v);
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

        public ScrollUnit ScrollUnit
        {
            get { return _scrollUnit; }
            set { this.Set<ScrollUnit>(nameof(ScrollUnit), ref this._scrollUnit, value); }
        }

        public VirtualizationCacheLengthUnit CacheUnit { get => _cacheUnit; set => this.Set<VirtualizationCacheLengthUnit>(nameof(CacheUnit), ref this._cacheUnit, value); }

        public VirtualizationCacheLength CacheLength { get => _cacheLength; set => this.Set<VirtualizationCacheLength>(nameof(CacheLength), ref this._cacheLength, value); }

        public System.Windows.Controls.VirtualizationMode VirtualizationMode
        {
            get { return _virtualizationMode; }
            set { this.Set<System.Windows.Controls.VirtualizationMode>(nameof(VirtualizationMode), ref this._virtualizationMode, value); }
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return _horizontalScrollBarVisibility; }
            set { this.Set<ScrollBarVisibility>(nameof(HorizontalScrollBarVisibility), ref this._horizontalScrollBarVisibility, value); }
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return _verticalScrollBarVisibility; }
            set { this.Set<ScrollBarVisibility>(nameof(VerticalScrollBarVisibility), ref this._verticalScrollBarVisibility, value); }
        }

        public ScrollBarVisibility FullScrVerticalScrollBarVisibility
        {
            get { return _fullScrVerticalScrollBarVisibility; }
            set { this.Set<ScrollBarVisibility>(nameof(FullScrVerticalScrollBarVisibility), ref this._fullScrVerticalScrollBarVisibility, value); }
        }

        public Orientation Orientation { get => _orientation; set => this.Set<Orientation>(nameof(Orientation), ref this._orientation, value); }


        public SpacingMode SpacingMode
        {
            get { return _spacingMode; }
            set { this.Set<SpacingMode>(nameof(SpacingMode), ref _spacingMode, value); }
        }
        #endregion

        #region 关注用户
        /// <summary>
        /// Every followed uid of the current user, used to answer UserSubscribeListReq messages.
        /// All accesses in this class lock on the set itself.
        /// </summary>
        private HashSet<long> setAllSubscribUid = new HashSet<long>();

        private void ResetUserSubscribeList()
        {
            try
            {
                lock (setAllSubscribUid)
                {
                    setAllSubscribUid.Clear();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ReqUserAllSubscribeToUidList()
        {
            try
            {
                var req = new GetAllSubscribeToUidListReq
                {
                    tId = FXService.Instance.UserId(false),
                    lUid = FXService.Instance.UserId(false).lUid
                };

                var reqTaf = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getAllSubscribeToUidList"),
                    reqContext = req.lUid,
                    OnCallRsp = OnCallReqUserAllSubscribeUidList
                };

                NetService.Instance.Req(reqTaf);
                LogHelper.LogInfo($"req user all subscribe uid list, id:{req.lUid}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnCallReqUserAllSubscribeUidList(TafRsp tafRsp)
        {
            try
            {
                if (tafRsp.retCode != 0 || tafRsp.rspPack == null)
                {
                    LogHelper.LogError($"req user all subscribe uid list fail, retCode:{tafRsp.retCode}");
                    return;
                }

                // req context为收到回包时，读取当前Uid
                long reqUid = (long)tafRsp.reqContext;
                // A reply for an earlier account, such as after a quick logout and login as
                // someone else, is dropped instead of merged.
                if (reqUid != FXService.Instance.lUid)
                {
                    LogHelper.LogError($"ignore user all subscribe uid list rsp, req uid:{reqUid}, cur uid:{FXService.Instance.lUid}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetAllSubscribeToUidListRsp>(tafRsp.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError($"req user all subscribe uid list fail, rsp is null!");
                    return;
                }

                // Uids are added to the existing set without clearing it first; the set is cleared
                // only on logout, in OnLoginStateChange.
                if (rsp.vAllUid != null && rsp.vAllUid.Count > 0)
                {
                    lock (setAllSubscribUid)
                    {
                        foreach (var uid in rsp.vAllUid)
                        {
                            if (!setAllSubscribUid.Contains(uid))
                            {
                                setAllSubscribUid.Add(uid);
                            }
                        }
                    }
                }

                LogHelper.LogInfo($"recv user all subscribe uid list rsp, req uid:{reqUid},");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Keeps the set current between full loads: action 1 adds lToUid and action 2 removes it.
        /// Other actions, and notices about other users, are ignored. Old and new counts are
        /// logged, so a duplicate add shows equal counts.
        /// </summary>
        private void OnUserRelationChangeNotice(List<byte> bytes)
        {
            try
            {
                var notice = WupHelper.ByteToResp<UserRelationChangeNotice>(bytes.ToArray());
                if (notice == null || notice.lFromUid != FXService.Instance.lUid)
                {
                    return; // 屏蔽非本人关系变化通知
                }

                if (notice.iAction != 1 && notice.iAction != 2)
                {
                    return; // 只关心关注用户和取消关注操作
                }

                int oldCount = 0, newCount = 0;
                lock (setAllSubscribUid)
                {
                    oldCount = setAllSubscribUid.Count;
                    if (notice.iAction == 1)
                    {
                        if (!setAllSubscribUid.Contains(notice.lToUid))
                        {
                            setAllSubscribUid.Add(notice.lToUid);
                        }
                    }
                    else
                    {
                        setAllSubscribUid.Remove(notice.lToUid);
                    }
                    newCount = setAllSubscribUid.Count;
                }

                LogHelper.LogInfo($"recv user subscribe change Notice, from id:{notice.lFromUid}, to id:{notice.lToUid}, action:{notice.iAction}, old count:{oldCount}, new count:{newCount}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Answers another module's query. With no uids in the request, it returns every followed
        /// uid. Otherwise it returns the requested uids that are followed, in request order: a
        /// request for [5, 7, 9] with only 7 followed gives [7]. lReqId is copied so the requester
        /// can match the reply.
        /// </summary>
        internal void OnRecvUserSubscribeListReqMsg(UserSubscribeListReq msg)
        {
            try
            {
                if (msg == null || msg.info == null)
                {
                    return;
                }

                var rsp = new UserSubscribeListRsp();
                rsp.info = new SubscribeUserList();
                rsp.info.vUserList = new List<long>();
                rsp.info.lReqId = msg.info.lReqId;

                int reqCount = 0;
                lock (setAllSubscribUid)
                {
                    if (msg.info.vUserList == null || msg.info.vUserList.Count <= 0)
                    {
                        foreach (var uid in setAllSubscribUid)
                        {
                            rsp.info.vUserList.Add(uid);
                        }
                    }
                    else
                    {
                        reqCount = msg.info.vUserList.Count;
                        foreach (var uid in msg.info.vUserList)
                        {
                            if (setAllSubscribUid.Contains(uid))
                            {
                                rsp.info.vUserList.Add(uid);
                            }
                        }
                    }
                }

                MsgService.PostMsg(rsp);
                LogHelper.LogInfo($"recv get user subscribe list msg, reqId:{rsp.info.lReqId}, " +
                    $"req count:{reqCount}, rsp count:{rsp.info.vUserList.Count}, cur uid:{FXService.Instance.lUid}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        #endregion

        #region 获取Sever IMAGE

        /// <summary>
        /// UI图片的缓存键为 宽度-高度-网址的md5
        /// </summary>
        private string GetUrlMd5(string sUrl, int width, int height)
        {
            // The key format is width-height-md5, so an avatar at width 90 and height 0 gets 90-0-
            // followed by the hash. The same URL at different sizes therefore caches separately.
            string sMd5 = sUrl.NewGetStringMD5();
            sMd5 = string.Format("{0}-{1}-{2}", width, height, sMd5);
            return sMd5;
        }

        /// <summary>
        /// async void: the caller continues at once, and act runs later when the image is ready. On
        /// a file-cache hit there is no await, so act runs before this method returns. A blank URL
        /// returns without calling act. Otherwise the image is downloaded with the person tag and
        /// saved to file, and act receives null if the download returns null.
        /// </summary>
        private async void GetFileCacheImage(string sMd5, string sUrl, int width, int height, Action<string, BitmapImage> act)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    return;
                }
                BitmapImage iSource = null;
                //各业务独立管理自己用的图片，写文件缓存时要增加独立标签
                iSource = ImageFunc.GetCacheImageFromFile(sUrl, width, height);//本地有就不走网络了

                if (iSource == null)
                {
                    iSource = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo
                    {
                        Url = sUrl,
                        BusinessName = "person",//各个业务自己设定特征符号，办证文件缓存千万要有这一标识
                        SaveFile = true,
                        ImageWidth = width,
                        ImageHeight = height
                    });
                }
                act?.Invoke(sMd5, iSource);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion

        #region 跳转
        public void JumpLiveRoom(NewHistoryItem historyItem, string sBusinessName)
        {
            try
            {
                // A null entry is ignored. The room is entered by lPid with the caller's business
                // name.
                if (historyItem == null)
                {
                    return;
                }

                var enterWatchRoom = new EnterWatch
                {
                    bEnter = true,
                    lPid = historyItem.lPid,
                    sNick = historyItem.sNickName,
                    BusinessName = sBusinessName,
                    sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.VisitClickCard, historyItem.lPid, "", "history  to live room")
                };
                MsgService.PostMsg(enterWatchRoom);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void JumpVideoPlay(VideoHistoryItem historyItem, string sBusinessName)
        {
            try
            {
                // A null entry is ignored. The post carries the video id with fixed GameName,
                // GameID and FromScene values.
                if (historyItem == null)
                {
                    return;
                }

                MsgService.PostMsg(new EnterVideoPage
                {
                    GameName = "视频",
                    GameID = -104,
                    Vid = historyItem.lVid,
                    FromScene = 1005,//视频播放历史
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 打开小程序（对应小程序追剧记录）
        /// </summary>
        public void OpenMiniProgram(ShortPlayHistoryItem item)
        {
            try
            {
                // Needs MiniProgramInfo, either set when the record was added or decoded by
                // UpdateShortPlayHistoryList. Records without it are logged and skipped.
                if (item.MiniProgramInfo is null)
                {
                    LogHelper.LogError($"OpenMiniProgram failed, ShortsHistoryItem's MiniProgramInfo is null");
                    return;
                }

                var openMiniProgram = new OpenMiniPrograms
                {
                    Source = 1,
                    MiniProgramInfo = item.MiniProgramInfo,
                    Extra = new Dictionary<string, byte[]>()
                    {
                        { "shortplay_ignore_path", Array.Empty<byte>() }
                    }
                };
                // The request reaches the Zenterix.Advertise.dll plugin, which the constructor
                // loads, as bus data in a dictionary keyed by GetType().ToString() of
                // OpenMiniPrograms.
                var dict = new Dictionary<string, object>() { { openMiniProgram.GetType().ToString(), openMiniProgram } };
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", dict);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion
    }
}
