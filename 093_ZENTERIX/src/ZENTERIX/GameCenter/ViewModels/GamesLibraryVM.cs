/*
 * Holds the state of the game-library screen: the games being installed, a cache of recently
 * played games mirrored into two UI collections, and the number of installed mobile games that
 * have updates. Changes to the installing list and the two server queries (package-to-game lookup
 * and update check) are queued onto the UI thread with Helper.InvokeOnUIAsync. Their response
 * handlers retry up to three times and keep counters, which the websocket-open handler reads to
 * restart a failed query after a reconnect. Recent games are built from installed apps and the
 * local record store in LoadRecentGameRecord and changed by AddRecentGame, RemoveRecentGame and
 * RemoveAllMobileGames. Each of those changes ends in UpdateRecentUiList, whose change
 * notifications make the collection getters re-sync the UI lists. StartDailyTask runs a background
 * loop that refreshes the relative "last played" labels when the calendar date changes, until
 * DailyCts is cancelled.
 */
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using Zenterix.GameCenter.ExternalModule;
using Zenterix.GameServerProxy.Models;
using Zenterix.GameCenter.GamePage.GameNavi.ViewModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using ShareGameCenterMsg;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Wup;

namespace Zenterix.GameCenter.ViewModels
{
    class GamesLibraryVM : ViewModelBase
    {
        /// <summary>
        /// Retry counter for the selectGameByPackage query. It is 0 after a success or a reset, and
        /// 1 to 3 while failed attempts are pending. RetryUpdateLocalGamesInfoOnReconnect sends the
        /// query again only when this is nonzero.
        /// </summary>
        private int _localGamesInfoUpdateRetryTimes = 0;
        /// <summary>
        /// Retry counter for the getGameUpdateAll query. It follows the same rules as the counter
        /// above, and RetryCheckGamesUpdateOnReconnect reads it.
        /// </summary>
        private int _gamesUpdateCheckRetryTimes = 0;
        /// <summary>
        /// Backing field for GamesUpdateCount. It is written only through the property, so bindings
        /// are notified.
        /// </summary>
        private int _gamesUpdateCount = 0;

        /// <summary>
        /// Newest entry at index 0, because AddInstallingGame inserts at the front. Entries are
        /// kept unique by PackageName. The shown code changes this collection only inside UI-thread
        /// callbacks.
        /// </summary>
        public ObservableCollection<MGameBase> InstallingGames { get; set; } = new ObservableCollection<MGameBase>();
        /// <summary>
        /// Starts at MinValue so the first CheckGamesUpdate always passes the one-hour throttle.
        /// </summary>
        private DateTime _lastCheckGamesUpdateDateTime = DateTime.MinValue;
        /// <summary>
        /// Unsorted store of recent games. It also serves as the lock object: every shown read or
        /// write takes lock(RecentGameCache), because it is touched from the daily background task
        /// as well as from UI calls. Sorting by LastLaunchTime happens only when the UI collections
        /// are read.
        /// </summary>
        public List<RecentGameViewModel> RecentGameCache { get; } = new List<RecentGameViewModel>();
        /// <summary>
        /// Filled in place by MatchUiRecentGames and never replaced, so a view bound to this
        /// instance keeps receiving item changes.
        /// </summary>
        private readonly ObservableCollection<RecentGameViewModel> _recentGames = new ObservableCollection<RecentGameViewModel>();
        /// <summary>
        /// Same as the full list, but it holds only the six most recently launched games.
        /// </summary>
        private readonly ObservableCollection<RecentGameViewModel> _leftNaviRecentGames = new ObservableCollection<RecentGameViewModel>();
        /// <summary>
        /// Stops the StartDailyTask loop when cancelled. The loop reads this property on each pass,
        /// so replacing the source affects a loop that is already running.
        /// </summary>
        public CancellationTokenSource DailyCts { get; set; } = new CancellationTokenSource();

        /// <summary>
        /// Subscribes to websocket-open events. Both helpers it calls do nothing unless an earlier
        /// attempt of their query failed, so a normal reconnect sends no requests.
        /// </summary>
        public GamesLibraryVM()
        {
            //WS连通
            NetService.Instance.EventWsOpened += (sender, e) =>
            {
                //CheckGamesUpdate
                RetryCheckGamesUpdateOnReconnect();
                //UpdateLocalGamesInfo
                RetryUpdateLocalGamesInfoOnReconnect();
            };
        }

        #region UI相关
        /// <summary>
        /// Computed on every read from the two list counts. For example, 0 installing and 2 recent
        /// gives Collapsed. The four visibility properties only update in the view when
        /// UpdateVisibility raises their change events.
        /// </summary>
        public Visibility EmptyVisibility
        {
            get
            {
                lock (RecentGameCache)
                {
                    return InstallingGames.Count + RecentGameCache.Count > 0 ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
        public Visibility MyGameListVisibility
        {
            get
            {
                lock (RecentGameCache)
                {
                    return InstallingGames.Count + RecentGameCache.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Depends only on the recent-game cache, so recommendations stay visible while installs
        /// run, as long as no recent game exists.
        /// </summary>
        public Visibility RecommendListVisibility
        {
            get
            {
                lock (RecentGameCache)
                {
                    return RecentGameCache.Count > 0 ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
        public Visibility RecentGameListVisibility
        {
            get
            {
                lock (RecentGameCache)
                {
                    return RecentGameCache.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Must run after any change to InstallingGames or RecentGameCache, because none of the
        /// four properties notify on their own.
        /// </summary>
        private void UpdateVisibility()
        {
            RaisePropertyChanged(nameof(MyGameListVisibility));
            RaisePropertyChanged(nameof(EmptyVisibility));
            RaisePropertyChanged(nameof(RecommendListVisibility));
            RaisePropertyChanged(nameof(RecentGameListVisibility));
        }
        #endregion

        #region InstallingGames
        /// <summary>
        /// Queues the insert on the UI thread and returns before it happens. A null game is
        /// ignored. Exceptions inside the queued work are logged, not rethrown.
        /// </summary>
        public void AddInstallingGame(MGameBase game)
        {
            if (game == null) return;

            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Compares by PackageName, not by reference, so a second object for the same
                    // package is not added.
                    if (InstallingGames.All(exist => exist.PackageName != game.PackageName))
                    {
                        InstallingGames.Insert(0, game);
                    }

                    // The progress panel switches to this game even when it was already in the
                    // list and nothing was inserted.
                    GameProgressVm.Instance.UpdateAppGameInfo(game);
                    GameProgressVm.Instance.UpdateDownLoadCount(InstallingGames.Count);
                    UpdateVisibility();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// Removal uses the collection's Equals-based Remove on the object passed in. An object
        /// that only shares a PackageName with an entry may not match.
        /// </summary>
        public void RemoveInstallingGame(MGameBase game)
        {
            if (game == null) return;

            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    InstallingGames.Remove(game);
                    // Shows the first remaining entry, which is the most recently inserted one.
                    // When the list becomes empty, the displayed game info is left unchanged and
                    // only the count drops to 0.
                    if (InstallingGames.Count > 0)
                    {
                        GameProgressVm.Instance.UpdateAppGameInfo(InstallingGames[0]);
                    }

                    GameProgressVm.Instance.UpdateDownLoadCount(InstallingGames.Count);
                    UpdateVisibility();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }
        #endregion

        #region 前置的安装游戏事件处理
        //退出登录时，先移除所有安卓游戏
        public void RemoveAllMobileGames()
        {
            // Order matters. Each installing game is reset and reported to the H5 side before the
            // list is cleared. Mobile recent games are collected in one pass and removed in a
            // second, because removing from a List while enumerating it throws.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    foreach (var installingGame in InstallingGames)
                    {
                        installingGame.Reset();
                        GameH5Notifier.Instance.NotifyAppInstalledStatus(installingGame);
                    }
                    InstallingGames.Clear();
                    GameProgressVm.Instance.UpdateDownLoadCount(0);

                    // Package names of the removed mobile recent games. The same list is then
                    // passed to the local record store, so cache and records drop the same
                    // entries.
                    var delete = new List<string>();
                    lock (RecentGameCache)
                    {
                        foreach (var rg in RecentGameCache)
                        {
                            if (rg.GameBase.GameType == GameTypeEnum.MobileGame)
                            {
                                delete.Add(rg.GameBase.PackageName);

                                // The shortcut is found by ShowName, not by package name.
                                MGameBase.DeleteDesktopShortcut(rg.GameBase.ShowName);
                                rg.GameBase.Reset();
                            }
                        }

                        // FindIndex removes only the first cache entry for each package name.
                        foreach (var recentMobileGame in delete)
                        {
                            var idx = RecentGameCache.FindIndex(x => x.GameBase.PackageName == recentMobileGame);
                            if (idx != -1)
                            {
                                RecentGameCache.RemoveAt(idx);
                            }
                        }
                    }
                    // Runs outside the lock. The record store is updated after the cache, then
                    // UpdateRecentUiList refreshes the bindings and may request recommendations if
                    // the cache is now empty.
                    RecentGameLocalRecord.RemoveRecentGameRecord(delete);
                    UpdateRecentUiList();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }
        #endregion

        #region 更新本地游戏信息
        /// <summary>
        /// Sends selectGameByPackage with the package names of the installing games, skipping blank
        /// names. When no names remain, nothing is sent. The try/catch only guards queuing the
        /// work; exceptions thrown inside the queued lambda are not caught here.
        /// </summary>
        public void UpdateLocalGamesInfo()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    if (InstallingGames.Count <= 0) return;

                    var listPkgName = new List<string>();
                    foreach (var installingGame in InstallingGames)
                    {
                        if (!string.IsNullOrWhiteSpace(installingGame.PackageName))
                        {
                            listPkgName.Add(installingGame.PackageName);
                        }
                    }

                    if (listPkgName.Count <= 0) return;

                    var reqBody = new GameRecommend.SelectGameByPackageReq()
                    {
                        listPackage = listPkgName
                    };
                    // The reply goes to OnGetLocalGamesInfo, which also decides whether to call
                    // this method again.
                    var req = new TafReq()
                    {
                        reqPack = WupHelper.MakeupPacket(reqBody, "GameBizUI", "selectGameByPackage"),
                        OnCallRsp = OnGetLocalGamesInfo
                    };
                    NetService.Instance.Req(req);
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A reply counts as failed for retry when iSuccess or retCode is nonzero, rspPack is null,
        /// or the decoded listGameInfo is null. An exception during processing is logged but does
        /// not set shouldRetry, so it resets the counter. Retries are sent immediately with no
        /// delay.
        /// </summary>
        private void OnGetLocalGamesInfo(TafRsp obj)
        {
            var shouldRetry = false;

            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"UpdateLocalGamesInfo failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, or obj.rspPack is null.");
                    shouldRetry = true;
                    return;
                }

                var rsp = WupHelper.PacketToResp<GameRecommend.SelectGameByPackageRsp>(obj.rspPack);
                if (rsp?.listGameInfo == null)
                {
                    LogHelper.LogError("UpdateLocalGamesInfo failed, rsp is null.");
                    shouldRetry = true;
                    return;
                }

                // An empty list counts as success and changes no game.
                if (rsp.listGameInfo.Count > 0)
                {
                    foreach (var gameInfo in rsp.listGameInfo)
                    {
                        // Games are matched by adrBundleId. Unknown bundle ids are skipped, and
                        // matched games get the numeric gameId as a string plus the event tag.
                        var game = GamesManager.Instance.FindGame(gameInfo.adrBundleId);
                        if (game == null) continue;

                        game.GameId = gameInfo.gameId.ToString();
                        game.GameEventTag = gameInfo.actName;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                // Counter trace: the first failure makes it 1 and resends, the second makes it 2,
                // the third makes it 3. A fourth failure hits the else branch, so at most four
                // requests go out per round.
                if (!shouldRetry)
                {
                    _localGamesInfoUpdateRetryTimes = 0;
                }
                else
                {
                    if (_localGamesInfoUpdateRetryTimes < 3)
                    {
                        _localGamesInfoUpdateRetryTimes++;
                        // The counter is incremented before resending. Because the resend is
                        // queued on the UI thread, the log line below is written before the new
                        // request goes out.
                        UpdateLocalGamesInfo();
                        LogHelper.LogInfo($"UpdateLocalGamesInfo 第{_localGamesInfoUpdateRetryTimes}次重试");
                    }
                    else
                    {
                        // The counter stays at 3 here, so the next websocket open triggers a new
                        // round.
                        LogHelper.LogError("UpdateLocalGamesInfo 重试次数耗尽");
                    }
                }
            }
        }

        /// <summary>
        /// Resets the counter first, so the round started here gets a full three retries.
        /// </summary>
        private void RetryUpdateLocalGamesInfoOnReconnect()
        {
            if (_localGamesInfoUpdateRetryTimes > 0)
            {
                LogHelper.LogError($"WS connected, has tried {_localGamesInfoUpdateRetryTimes} times, selectGameByPackage req.");
                _localGamesInfoUpdateRetryTimes = 0;
                UpdateLocalGamesInfo();
            }
        }
        #endregion

        #region 查询游戏更新信息
        /// <summary>
        /// Number of installed games marked NeedUpdate by the last successful update reply. It is
        /// set to 0 when no installs are in progress.
        /// </summary>
        public int GamesUpdateCount
        {
            get => _gamesUpdateCount;
            set => Set(nameof(GamesUpdateCount), ref _gamesUpdateCount, value);
        }

        /// <summary>
        /// Skipped when no games are installing, and it also zeroes the count. Otherwise it is
        /// throttled to one check per hour. The timestamp is recorded before the request is built.
        /// </summary>
        public void CheckGamesUpdate()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    if (InstallingGames.Count <= 0)
                    {
                        GamesUpdateCount = 0;
                        return; // 正在安装的游戏没有，就不去请求更新了
                    }
                    // For example, with the last check at 10:00, a call at 10:59 returns here and
                    // a call at 11:00 proceeds.
                    if (DateTime.Now - _lastCheckGamesUpdateDateTime < TimeSpan.FromHours(1))
                    {
                        return; // 1小时内不检查游戏更新
                    }
                    _lastCheckGamesUpdateDateTime = DateTime.Now;

                    var sb = new StringBuilder("Requsting Apps update, ");

                    var list = new List<GameRelease.UploadUserDownloadThirdGameDetailReq>();
                    // Lists apps reported installed for "zenterix". Apps whose VersionCode does
                    // not parse as an int are left out of both the request and the log.
                    var apps = QuerySdkWrapper.GetInstalledApps("zenterix");
                    if (apps != null)
                    {
                        foreach (var app in apps)
                        {
                            if (int.TryParse(app.VersionCode, out var outVersionCode))
                            {
                                list.Add(new GameRelease.UploadUserDownloadThirdGameDetailReq()
                                {
                                    packageName = app.PkgName,
                                    version = app.VersionName,
                                    versionCode = outVersionCode
                                });
                                sb.Append($"{app.PkgName}_{app.VersionName}_{outVersionCode}; ");
                            }
                        }
                    }
                    LogHelper.LogInfo(sb.ToString());

                    // Sent even when locals is empty, for example when the app query returned
                    // null.
                    var reqBody = new GameRelease.GetGameUpdateAllReq()
                    {
                        tId = FXService.Instance.UserId(),
                        locals = list
                    };
                    var req = new TafReq()
                    {
                        reqPack = WupHelper.MakeupPacket(reqBody, "webGameCenterui", "getGameUpdateAll"),
                        OnCallRsp = OnGetGamesUpdateInfo
                    };
                    NetService.Instance.Req(req);
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Besides the transport checks, a null rsp or a response.res other than 0 also triggers a
        /// retry. A null response object makes the comparison null != 0, which counts as a failure.
        /// </summary>
        private void OnGetGamesUpdateInfo(TafRsp obj)
        {
            var shouldRetry = false;

            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"getGameUpdateAll failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, or obj.rspPack is null");
                    shouldRetry = true;
                    return;
                }

                var rsp = WupHelper.PacketToResp<GameRelease.GetGameUpdateAllRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("getGameUpdateAll faiedl, rsp is null");
                    shouldRetry = true;
                    return;
                }
                if (rsp.response?.res != 0)
                {
                    LogHelper.LogError($"getGameUpdateAll failed, rsp.response.res: {rsp.response?.res}, rsp.response.msg: {rsp.response?.msg}");
                    shouldRetry = true;
                    return;
                }

                var logBuilder = new StringBuilder();
                // When updateInfos is null or empty, GamesUpdateCount keeps its previous value.
                if (rsp.updateInfos?.Count > 0)
                {
                    var count = 0;
                    foreach (var update in rsp.updateInfos)
                    {
                        // Each entry has its own try/catch, so one bad entry is logged and the
                        // loop continues.
                        try
                        {
                            logBuilder.Append($"{update.packageName}_{update.versionName}_{update.versionCode}_{update.pcDownloadUrl}; ");
                            if (string.IsNullOrWhiteSpace(update?.packageName)) continue;

                            var game = GamesManager.Instance.FindGame(update.packageName);
                            if (game == null) continue;

                            // Only games in the Installed state are counted and switched to
                            // NeedUpdate. For example, three entries where two are installed and
                            // one is unknown give a count of 2. Every known game still gets its
                            // update data registered below.
                            if (game.AppState == AppStateEnum.Installed)
                            {
                                game.AppState = AppStateEnum.NeedUpdate;
                                count++;
                            }

                            // Carries the update's download URL, MD5, version and size. It is
                            // stored as JSON in GameManageModel.ApkInfo for GamesManager.AddGame.
                            var apkInfo = new CommonApkInfo()
                            {
                                PackageName = update.packageName,
                                ShowName = update.gameName,
                                PackageMd5 = update.adrFileMd5,
                                VersionName = update.versionName,
                                VersionCode = update.versionCode.ToString(),
                                ApkUrl = update.pcDownloadUrl,
                                IconUrl = update.gameIcon,
                                PackageSize = update.upgradeSize.ToString(),
                                GameId = update.gameId.ToString()
                            };

                            var manageModel = new GameManageModel()
                            {
                                GameType = (int)GameTypeEnum.MobileGame,
                                ApkInfo = JsonSerializer.Serialize(apkInfo),
                                GameId = update.gameId.ToString(),
                                PackageName = update.packageName,
                                GameName = update.gameName,
                                GameIcon = update.gameIcon
                            };
                            GamesManager.Instance.AddGame(manageModel);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError($"Adding game({update?.gameName}) update info failed, " + ex.Message);
                        }
                    }
                    // Replaces the previous count instead of adding to it.
                    GamesUpdateCount = count;
                }
                LogHelper.LogInfo($"Received Apps update, {logBuilder}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                if (!shouldRetry)
                {
                    _gamesUpdateCheckRetryTimes = 0;
                }
                else
                {
                    if (_gamesUpdateCheckRetryTimes < 3)
                    {
                        _gamesUpdateCheckRetryTimes++;
                        CheckGamesUpdate();
                        LogHelper.LogInfo($"getGameUpdateAll 第{_gamesUpdateCheckRetryTimes}次重试");
                    }
                    else
                    {
                        LogHelper.LogError("getGameUpdateAll 重试次数耗尽");
                    }
                }
            }
        }

        /// <summary>
        /// Same reconnect pattern as RetryUpdateLocalGamesInfoOnReconnect: it runs only after a
        /// failed round and restarts with a full retry budget.
        /// </summary>
        private void RetryCheckGamesUpdateOnReconnect()
        {
            if (_gamesUpdateCheckRetryTimes > 0)
            {
                LogHelper.LogError($"WS connected, has tried {_gamesUpdateCheckRetryTimes} times, getGameUpdateAll req.");
                _gamesUpdateCheckRetryTimes = 0;
                CheckGamesUpdate();
            }
        }
        #endregion

        #region 最近游戏
        /// <summary>
        /// Reading this property re-sorts the cache newest first and syncs _recentGames in place
        /// before returning it. A binding that re-reads after a change notification therefore
        /// refreshes the list. Entries with equal times keep their cache order, because
        /// OrderByDescending is a stable sort.
        /// </summary>
        public ObservableCollection<RecentGameViewModel> RecentGames
        {
            get
            {
                lock (RecentGameCache)
                {
                    MatchUiRecentGames(RecentGameCache.OrderByDescending(it => it.LastLaunchTime).ToList(), _recentGames);
                    return _recentGames;
                }
            }
        }
        
        /// <summary>
        /// Same as RecentGames, but limited to the six most recent games.
        /// </summary>
        public ObservableCollection<RecentGameViewModel> LeftNaviRecentGames
        {
            get
            {
                lock (RecentGameCache)
                {
                    MatchUiRecentGames(RecentGameCache.OrderByDescending(it => it.LastLaunchTime).Take(6).ToList(), _leftNaviRecentGames);
                    return _leftNaviRecentGames;
                }
            }
        }

        /// <summary>
        /// Makes uiItems equal to cachedItems without replacing the collection. It overwrites by
        /// index, then appends or trims from the end. For example, 4 UI items and 2 cached items
        /// gives two overwrites and two removals. 2 UI items and 5 cached items gives two
        /// overwrites and three appends. An empty cache clears the list. If an exception occurs,
        /// the list may be left partly updated.
        /// </summary>
        private static void MatchUiRecentGames(IReadOnlyList<RecentGameViewModel> cachedItems, IList<RecentGameViewModel> uiItems)
        {
            try
            {
                if (cachedItems.Count == 0)
                {
                    LogHelper.LogError("cachedItems.Count is empty");
                    uiItems.Clear();
                    return;
                }

                if (cachedItems.Count >= uiItems.Count)
                {
                    int oldIndexer;
                    for (oldIndexer = 0; oldIndexer < uiItems.Count; oldIndexer++)
                    {
                        uiItems[oldIndexer] = cachedItems[oldIndexer];
                    }
                    if (oldIndexer < cachedItems.Count)
                    {
                        for (; oldIndexer < cachedItems.Count; oldIndexer++)
                        {
                            uiItems.Add(cachedItems[oldIndexer]);
                        }
                    }
                }
                else
                {
                    for (int newIndexer = 0; newIndexer < cachedItems.Count; newIndexer++)
                    {
                        uiItems[newIndexer] = cachedItems[newIndexer];
                    }

                    var removeCount = uiItems.Count - cachedItems.Count;
                    LogHelper.LogInfo($"RemoveCount: {removeCount}");
                    for (var j = 0; j < removeCount; j++)
                    {
                        uiItems.RemoveAt(uiItems.Count - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"MatchUiRecentGames error: " + ex.Message);
            }
        }

        //加载最近游戏记录
        public void LoadRecentGameRecord()
        {
            // Adds every installed app to the cache with a launch time of DateTime.MinValue.
            // Stored records then supply GameId and launch time for mobile games, and add
            // non-mobile games as new entries. Mobile records with no installed app are deleted
            // after the lock is released. The cache is not cleared first.
            try
            {
                var invalidMobileGame = new List<string>();

                var allMobileGames = QuerySdkWrapper.GetInstalledApps("zenterix");
                lock (RecentGameCache)
                {
                    if (allMobileGames != null)
                    {
                        foreach (var mobileGame in allMobileGames)
                        {
                            var ai = new CommonApkInfo()
                            {
                                PackageName = mobileGame.PkgName,
                                ShowName = mobileGame.Name,
                                PackageMd5 = mobileGame.Md5,
                                VersionName = mobileGame.VersionName,
                                VersionCode = mobileGame.VersionCode,
                                IconUrl = mobileGame.Icon,
                                GameId = ""
                            };
                            var manageModel = new GameManageModel()
                            {
                                GameIcon = mobileGame.Icon,
                                GameType = (int)GameTypeEnum.MobileGame,
                                GameId = "",
                                GameName = mobileGame.Name,
                                PackageName = mobileGame.PkgName,
                                ApkInfo = JsonSerializer.Serialize(ai)
                            };

                            var fullGameInfo = GamesManager.Instance.AddGame(manageModel);
                            if (fullGameInfo != null)
                            {
                                // A MinValue time puts never-recorded apps at the end of the sort.
                                // Their label resolves to the fallback "历史玩过" text.
                                RecentGameCache.Add(new RecentGameViewModel(fullGameInfo, DateTime.MinValue));
                            }
                        }
                    }
                    
                    var records = RecentGameLocalRecord.GetRecentGames();
                    if (records != null)
                    {
                        LogHelper.LogInfo($"Local RecentGameRecord Count: {records.Count}");

                        foreach (var mobileGame in records.Where(x => x.GameType == (int)GameTypeEnum.MobileGame).ToList())
                        {
                            // Matched by package name, taking the first hit.
                            var recentGameVm = RecentGameCache.Find(x => x.GameBase.PackageName == mobileGame.PackageName);
                            if (recentGameVm == null) // Mobile Game 未找到，从本地删除
                            {
                                invalidMobileGame.Add(mobileGame.PackageName);
                            }
                            else
                            {
                                recentGameVm.GameBase.GameId = mobileGame.GameId;
                                recentGameVm.LastLaunchTime = mobileGame.LastLaunchTime;

                                // When the installed app has no icon, the record's icon is used.
                                // Both being empty is only logged.
                                if (string.IsNullOrEmpty(recentGameVm.GameBase.IconUrl))
                                {
                                    LogHelper.LogError($"[LoadRecentGameRecord] [{mobileGame.ShowName}] sqliteDB Icon url is empty");
                                    recentGameVm.GameBase.IconUrl = mobileGame.IconUrl;
                                    if (string.IsNullOrEmpty(mobileGame.IconUrl))
                                    {
                                        LogHelper.LogError($"[LoadRecentGameRecord] [{mobileGame.ShowName}] RecentRecord Icon url is empty");
                                    }
                                }
                            }
                        }

                        // PC, mini and other non-mobile games exist only in the records, so they
                        // are rebuilt from the record fields.
                        foreach (var recent in records.Where(x => x.GameType != (int)GameTypeEnum.MobileGame).ToList())
                        {
                            var manageModel = new GameManageModel()
                            {
                                GameIcon = recent.IconUrl,
                                GameType = recent.GameType,
                                GameId = recent.GameId,
                                GameName = recent.ShowName,
                                PackageName = recent.PackageName,
                                LandingUrl = recent.LandingUrl
                            };

                            MiniGameInfo smallGameInfo = null;
                            // ExtraInfo is type-specific. For a MiniGame it is Base64 of a
                            // Wup-encoded MiniGameInfo, as written by GetExtraInfoByGameBase. For
                            // a PCGame it is the JSON stored as ApkInfo. Other types ignore it.
                            if (recent.GameType == (int)GameTypeEnum.MiniGame)
                            {
                                smallGameInfo = WupHelper.ByteToResp<MiniGameInfo>(Convert.FromBase64String(recent.ExtraInfo));
                            }
                            else if (recent.GameType == (int)GameTypeEnum.PCGame)
                            {
                                manageModel.ApkInfo = recent.ExtraInfo;
                            }

                            var fullGameInfo = GamesManager.Instance.AddGame(manageModel);
                            if (fullGameInfo != null)
                            {
                                RecentGameCache.Add(new RecentGameViewModel(fullGameInfo, recent.LastLaunchTime, smallGameInfo));
                            }
                        }
                    }
                }

                // The UI is refreshed before the stale records are deleted. Deleting them only
                // affects the store, not the cache that was just built.
                UpdateRecentUiList();

                //统一删除本地失效安卓游戏记录
                if (invalidMobileGame.Count > 0)
                {
                    RecentGameLocalRecord.RemoveRecentGameRecord(invalidMobileGame);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"LoadRecentGameRecord error: " + ex.Message);
            }
        }

        /// <summary>
        /// Removes the first cache entry with this package name. The record is removed from the
        /// store even when no cache entry matched.
        /// </summary>
        public void RemoveRecentGame(string packageName)
        {
            LogHelper.LogInfo("RemoveRecentGame: " + packageName);
            lock (RecentGameCache)
            {
                var found = RecentGameCache.Find(x => x.GameBase.PackageName == packageName);
                if (found != null)
                {
                    RecentGameCache.Remove(found);
                }
            }

            RecentGameLocalRecord.RemoveRecentGameRecord(packageName);
            UpdateRecentUiList();
        }
        
        /// <summary>
        /// Keyed by package name. A new entry gets its NewGameVisibility from newGame; an existing
        /// entry keeps its flag and only has its time bumped. The record is written on every call.
        /// A null gameBase throws at the log line and is logged by the catch.
        /// </summary>
        public void AddRecentGame(MGameBase gameBase, MiniGameInfo miniGameAdInfo = null, bool newGame = false)
        {
            try
            {
                lock (RecentGameCache)
                {
                    LogHelper.LogInfo($"AddRecentGame: {gameBase.PackageName}, RecentGameCache Count Is {RecentGameCache.Count}");

                    var found = RecentGameCache.Find(x => x.GameBase.PackageName == gameBase.PackageName);
                    if (found == null)
                    {
                        gameBase.NewGameVisibility = newGame ? Visibility.Visible : Visibility.Collapsed;
                        found = new RecentGameViewModel(gameBase, DateTime.Now, miniGameAdInfo);
                        RecentGameCache.Add(found);
                    }

                    // For an existing entry, this moves the game to the front on the next sort.
                    found.LastLaunchTime = DateTime.Now;

                    RecentGameLocalRecord.RecordRecentGame(new RecentRecord
                    {
                        PackageName = gameBase.PackageName,
                        GameType = (int)gameBase.GameType,
                        IconUrl = gameBase.IconUrl,
                        GameId = gameBase.GameId,
                        ShowName = gameBase.ShowName,
                        LandingUrl = gameBase.GameUrl,
                        ExtraInfo = RecentGameViewModel.GetExtraInfoByGameBase(gameBase ,miniGameAdInfo)
                    });

                    // Called while holding the lock. UpdateRecentUiList locks the same object
                    // again, which works because C# locks are reentrant.
                    UpdateRecentUiList();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"UpdateRecentRecord error: " + ex.Message);
            }
        }

        /// <summary>
        /// An empty cache triggers a recommendation fetch. Raising the two collection properties
        /// makes bindings re-read them, and those getters re-sync the UI lists.
        /// </summary>
        private void UpdateRecentUiList()
        {
            lock (RecentGameCache)
            {
                if (RecentGameCache.Count == 0)
                {
                    RecoMiniGameVm.Instance.GetRecommendGameList();
                }
            }

            RaisePropertyChanged(nameof(RecentGames));
            RaisePropertyChanged(nameof(LeftNaviRecentGames));
            UpdateVisibility();
        }
        #endregion

        public void StartDailyTask()
        {
            // Calls are not guarded, so each call starts another loop. All such loops stop on
            // DailyCts. Cancellation during the delay throws OperationCanceledException, which is
            // swallowed.
            _ = Task.Run(async () => 
            {
                try
                {
                    // Baseline for detecting a date change. It is advanced only when a refresh
                    // happens.
                    var currentDatetime = DateTime.Now;

                    while (!DailyCts.IsCancellationRequested)
                    {
                        await Task.Delay(TimeSpan.FromMinutes(3), DailyCts.Token);

                        if (FXService.Instance.bDevEnv)
                        {
                            LogHelper.LogInfo("[GameCenterDebug] Time Delayed");
                        }

                        var now = DateTime.Now;
                        // For example, a baseline of 23:58 on day 1 and a wake-up at 00:01 on day
                        // 2 gives Days = 1, so the labels refresh. If the clock went backwards
                        // (now is not after the baseline), the code rebases and refreshes anyway.
                        if (now > currentDatetime)
                        {
                            if ((now.Date - currentDatetime.Date).Days > 0)
                            {
                                LogHelper.LogInfo("Is new Day!");
                                currentDatetime = now;
                                UpdateRecentGameLastTime();
                            }
                        }
                        else
                        {
                            LogHelper.LogError("DateTime Error: Refresh");
                            currentDatetime = now;
                            UpdateRecentGameLastTime();
                        }
                    }
                }
                catch (OperationCanceledException) { }
                catch (Exception ex)
                {
                    LogHelper.LogError("StartDailyTask Error: " + ex.Message);
                }
            });
        }

        /// <summary>
        /// Only raises change events. The labels are recomputed from DateTime.Now when the view
        /// reads them.
        /// </summary>
        private void UpdateRecentGameLastTime()
        {
            lock (RecentGameCache)
            {
                foreach (var rg in RecentGameCache)
                {
                    rg.UpdateLastLaunchTimeStr();
                }
            }
        }
    }
}
