/*
 * Keeps a single registry of games keyed by package name, turns incoming game descriptions into
 * shared game objects, and stores mobile and PC metadata in separate tables under the same keys.
 * AddGame routes each description by game type to a builder that reuses any existing entry for its
 * key and refreshes it, so adding the same key again updates the entry instead of creating a
 * second one. Init restores recent games and interrupted downloads at startup, then hooks app exit
 * so the current download list is saved for the next run. Launching from the recent list falls
 * back to an external client when no entry matches.
 */
using System;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using BelvaTra.Tools;
using ShareGameCenterMsg;
using System.Text.Json;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.ViewModels;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using BelvaTra.Log;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameServerProxy.Models;
using Zenterix.GameCenter.ExternalModule;
using System.IO;
using System.Diagnostics;

namespace Zenterix.GameCenter
{
    [SuppressMessage("ReSharper", "InconsistentlySynchronizedField")]
    class GamesManager
    {
        /// <summary>
        /// Holds the recent-game cache and the InstallingGames collection that LoadDownloadingGames
        /// fills and OnExit saves; RecentGameCache is locked on itself wherever this class reads
        /// it.
        /// </summary>
        internal readonly GamesLibraryVM GamesLibrary = new GamesLibraryVM();
        internal readonly GameReserveVM GameReserver = new GameReserveVM();

        /// <summary>
        /// Shared game objects keyed by package name with the default comparer, so keys are
        /// case-sensitive; every access in this class locks the dictionary itself.
        /// </summary>
        private readonly Dictionary<string, MGameBase> _allGames = new Dictionary<string, MGameBase>();
        /// <summary>
        /// Mobile APK metadata under the same keys as _allGames; only the two mobile builders write
        /// it, and OnExit reads it back through FindApkInfo.
        /// </summary>
        private readonly Dictionary<string, CommonApkInfo> _allApks = new Dictionary<string, CommonApkInfo>();
        /// <summary>
        /// PC metadata, written only by AddPcGame; web-based games get no entry here or in
        /// _allApks.
        /// </summary>
        private readonly Dictionary<string, CommonPcGameInfo> _allPcGameInfos = new Dictionary<string, CommonPcGameInfo>();

        internal Action<double> UpdateRecentlyPlayingReport;

        /// <summary>
        /// Lazy&lt;T&gt; with its default mode builds the one instance thread-safely on first
        /// access through Instance.
        /// </summary>
        private static readonly Lazy<GamesManager> Lazy = new Lazy<GamesManager>(
            () => new GamesManager());

        public static GamesManager Instance => Lazy.Value;

        /// <summary>
        /// Order matters: recent games load before LoadDownloadingGames so its duplicate check
        /// against RecentGameCache can see them, and the exit hook and daily task start only after
        /// loading. An exception stops the remaining steps and is only logged, so an early failure
        /// leaves the exit hook unregistered and downloads unsaved at exit. Each call to Init adds
        /// another OnExit subscription.
        /// </summary>
        internal void Init()
        {
            try
            {
                GamesLibrary.LoadRecentGameRecord();
                LoadDownloadingGames();

                GamesLibrary.UpdateLocalGamesInfo();
                GamesLibrary.CheckGamesUpdate();

                FXService.Instance.ActAppExit += OnExit;
                GamesLibrary.StartDailyTask();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Restores the downloads that OnExit saved. Each record is rebuilt into a mobile
        /// GameManageModel, passed through AddGame, and marked Paused with its saved sizes. The
        /// restored games replace InstallingGames on the UI thread, and games whose record has
        /// AutoResume set are restarted in the background. Returns early, with nothing touched,
        /// when there are no records or none could be loaded.
        /// </summary>
        private void LoadDownloadingGames()
        {
            try
            {
                var downloadingGames = DownloadingGameLocalRecord.GetDownloadingGames();
                if (downloadingGames == null)
                {
                    return;
                }

                var loadedGames = new List<MGameBase>();
                var autoResumeGames = new List<MGameBase>();

                foreach (var game in downloadingGames)
                {
                    // 避免重复添加
                    lock (GamesLibrary.RecentGameCache)
                    {
                        // This check ignores case, unlike the _allGames keys. A record is skipped
                        // when its package is already in the cache.
                        if (GamesLibrary.RecentGameCache.FindIndex(
                            x => x.GameBase.PackageName.Equals(
                                 game.ApkInfo.PackageName, StringComparison.OrdinalIgnoreCase)) != -1)
                        {
                            // 已经在cache列表中存在，说明管理应用列表正在运行中
                            continue;
                        }
                    }

                    // Builds the same kind of model that callers pass to AddGame, fixed to the
                    // mobile type, so the normal mobile builders handle the restore.
                    var gameModel = new GameManageModel
                    {
                        GameId = game.ApkInfo.GameId,
                        PackageName = game.ApkInfo.PackageName,
                        GameName = game.ApkInfo.ShowName,
                        GameIcon = game.ApkInfo.IconUrl,
                        GameType = (int)GameTypeEnum.MobileGame
                    };
                    // The saved APK info is serialized back into the model because the mobile
                    // builders read their metadata from this JSON and fill only blank fields from
                    // the model's own properties.
                    gameModel.ApkInfo = JsonSerializer.Serialize(game.ApkInfo);

                   
                    // A null result means AddGame rejected the model; the record is then dropped
                    // and is not written back at the next exit.
                    var gameBase = Instance.AddGame(gameModel);
                    if (gameBase == null)
                    {
                        continue;
                    }
                    // Every restored download starts as Paused, whatever its AutoResume flag; only
                    // the background pass below restarts the flagged ones.
                    gameBase.AppState = AppStateEnum.Paused;
                    gameBase.TotalSize = game.TotalSize;
                    gameBase.DownloadedSize = game.DownloadedSize;
                    // Guards against dividing by zero, so a zero TotalSize leaves the progress at
                    // its previous value. Example: 30 of 120 gives 30 × 100 / 120 = 25.
                    if (gameBase.TotalSize > 0)
                    {
                        gameBase.DownloadProgress = (gameBase.DownloadedSize * 100f) / gameBase.TotalSize;
                    }
                    loadedGames.Add(gameBase);

                    if (game.AutoResume)
                    {
                        autoResumeGames.Add(gameBase);
                    }
                }

                // With nothing loaded, the UI keeps its collection and no resume task starts.
                if (loadedGames.Count == 0)
                {
                    return;
                }

                // 加载游戏下载进度
                Helper.InvokeOnUIAsync(() =>
                {
                    // Assigning a new collection discards whatever InstallingGames held before;
                    // the progress view is then pointed at the first restored game and given the
                    // total count.
                    GamesLibrary.InstallingGames = new ObservableCollection<MGameBase>(loadedGames);

                    GamePage.GameNavi.ViewModel.GameProgressVm.Instance.UpdateAppGameInfo(loadedGames[0]);
                    GamePage.GameNavi.ViewModel.GameProgressVm.Instance.UpdateDownLoadCount(loadedGames.Count);
                });

                // 自动恢复下载
                if (autoResumeGames.Count > 0)
                {
                    // Runs on a pool thread and waits two seconds after loading before restarting.
                    // Each game is fetched with dialogs disabled and as a background download,
                    // then reported. One exception ends the loop, so the games after it are not
                    // resumed.
                    Task.Run(async () =>
                    {
                        try
                        {
                            await Task.Delay(TimeSpan.FromSeconds(2));
                            foreach (var game in autoResumeGames)
                            {
                                game.GetGame(AppGetModeEnum.NormalGet, allowDialog: false, android: false, backgroundDownload: true);

                                WelriToReporter.ReportGameAutoResume(game);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError($"LoadDownloadingGames error: {ex.Message}");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"LoadDownloadingGames error: {ex.Message}");
            }
        }

        /// <summary>
        /// Cancels the daily task, then copies every game in InstallingGames into a DownloadingGame
        /// record and saves the list for LoadDownloadingGames at the next start. Only games in the
        /// Downloading state at exit get AutoResume, so paused games come back paused. APK info
        /// comes from _allApks and is null for a game with no entry there.
        /// </summary>
        private void OnExit()
        {
            GamesLibrary.DailyCts.Cancel();

            // 存储正在下载的游戏信息
            var downloadingGames = new List<DownloadingGame>();
            foreach (var game in GamesLibrary.InstallingGames)
            {
                var downloadingGame = new DownloadingGame()
                {
                    TotalSize = game.TotalSize,
                    DownloadedSize = game.DownloadedSize,
                    ApkInfo = FindApkInfo(game.PackageName),
                    AutoResume = game.AppState == AppStateEnum.Downloading
                };

                downloadingGames.Add(downloadingGame);
            }
            DownloadingGameLocalRecord.SaveDownloadingGames(downloadingGames);
        }

        /// <summary>
        /// Returns an empty string on any failure, and callers treat empty as an error. Mini games
        /// are keyed by a hash of GameId. All other non-mobile games, and mobile games without a
        /// package name, are keyed by a hash of GameName. An example result is
        /// "Zenterix_&lt;type&gt;_&lt;md5&gt;".
        /// </summary>
        internal string GeneratePackageName(GameManageModel game)
        {
            try
            {
                // The int is turned into a string so Enum.TryParse can read it; a numeric string
                // parses even when it matches no named member, and such a value takes the final
                // else branch.
                if (!Enum.TryParse(game.GameType.ToString(), out GameTypeEnum gameType))
                {
                    throw new Exception($"Unknown game type: {game.GameType}");
                }

                var packageName = string.Empty;
                if (gameType == GameTypeEnum.MobileGame && !string.IsNullOrWhiteSpace(game.PackageName))
                {
                    packageName = game.PackageName;
                }
                else if (gameType == GameTypeEnum.MiniGame) // 必须在WebGame H5Game之前
                {
                    // A blank id throws, and the catch below turns that into the empty result.
                    if (string.IsNullOrWhiteSpace(game.GameId))
                    {
                        throw new Exception("Game id is empty");
                    }
                    var md5 = game.GameId.NewGetStringMD5();
                    packageName = $"Zenterix_{(int)gameType}_{md5}";
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(game.GameName))
                    {
                        throw new Exception("Game name is empty");
                    }
                    // Example: a web game named Foo gets the fixed prefix, its enum number and the
                    // MD5 of Foo, joined by underscores. The same name and type always give the
                    // same key, so two such games with one name share an _allGames entry.
                    var md5 = game.GameName.NewGetStringMD5();
                    packageName = $"Zenterix_{(int)gameType}_{md5}";
                }
                return packageName;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"GeneratePackageName error: {ex.Message}, " +
                    $"game name is {game?.GameName}, game type is {game?.GameType}, game id is {game?.GameId}");
            }
            return string.Empty;
        }

        #region GameCenter接口
        /// <summary>
        /// Returns null when the type does not parse, when the type has no builder, when a mobile
        /// game's PostStatus is neither Released nor Unreleased, or when the builder fails. Each
        /// builder derives a key and then, under the _allGames lock, creates the entry if it is
        /// absent and overwrites its id, name and icon, so a known key always returns the same
        /// object.
        /// </summary>
        internal MGameBase AddGame(GameManageModel gameModel)
        {
            if (!Enum.TryParse(gameModel.GameType.ToString(), out GameTypeEnum gameType))
            {
                LogHelper.LogError($"AddGame error: GameType is {gameModel.GameType}, GameName is {gameModel.GameName}, GameId is {gameModel.GameId}");
                return null;
            }

            MGameBase gameBase = null;
            // 根据游戏类型，查看游戏类型
            switch (gameType)
            {
                case GameTypeEnum.MobileGame:
                    if (gameModel.PostStatus == (int)PostStatusEnum.Released)
                    {
                        gameBase = AddReleasedMobileGame(gameModel);
                    }
                    else if (gameModel.PostStatus == (int)PostStatusEnum.Unreleased)
                    {
                        if (string.IsNullOrWhiteSpace(gameModel.PackageName))
                        {
                            // A mobile type with a blank package name makes GeneratePackageName
                            // hash GameName. The result is written into the model, but a package
                            // name inside the APK JSON still wins in ConvertToCommonApkInfo.
                            gameModel.PackageName = GeneratePackageName(gameModel);
                        }

                        gameBase = AddUnreleasedMobileGame(gameModel);

                        // 保存预约游戏
                        if (gameBase != null)
                        {
                            // Uses the key that was actually chosen, which can differ from the
                            // model's PackageName when the JSON supplies its own.
                            GameReserver.AddUnreleasedGame(gameBase.PackageName);
                        }
                    }
                    break;
                case GameTypeEnum.PCGame:
                    gameBase = AddPcGame(gameModel);
                    break;
                case GameTypeEnum.MiniGame:
                case GameTypeEnum.WebGame:
                case GameTypeEnum.H5Game:
                    gameBase = AddWebBasedGame(gameModel);
                    break;

                default:
                    LogHelper.LogError($"AddGame error: UnknownGameType: {gameModel.GameType}, GameName is {gameModel.GameName}, GameId is {gameModel.GameId}");
                    break;
            }

            if (gameBase != null)
            {
                // The type is stamped on the shared entry after building, so the latest add for a
                // key decides its GameType.
                gameBase.GameType = gameType;
            }
            return gameBase;
        }

        /// <summary>
        /// Requires APK JSON. The key is the package name from the JSON, or the model's package
        /// name when the JSON has none; a blank result throws and the method returns null.
        /// </summary>
        private MGameBase AddReleasedMobileGame(GameManageModel gameModel)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(gameModel?.ApkInfo))
                {
                    throw new Exception("ApkInfo is empty");
                }
                var apkInfo = ConvertToCommonApkInfo(gameModel) ?? throw new Exception("CommonApkInfo is null");
                if (string.IsNullOrWhiteSpace(apkInfo.PackageName))
                {
                    throw new Exception("PackageName is empty");
                }

                MGameBase gameBase = null;
                lock (_allGames)
                {
                    if (!_allGames.ContainsKey(apkInfo.PackageName))
                    {
                        _allGames.Add(apkInfo.PackageName, new MGameBase());
                    }
                    gameBase = _allGames[apkInfo.PackageName];
                    gameBase.GameId = apkInfo.GameId;
                    gameBase.PackageName = apkInfo.PackageName;
                    gameBase.ShowName = apkInfo.ShowName;
                    gameBase.IconUrl = apkInfo.IconUrl;

                    // Only the two reservation states are cleared, so states such as Installed or
                    // Downloading survive a repeated add of the same key.
                    if (gameBase.AppState == AppStateEnum.Reserve || gameBase.AppState == AppStateEnum.Reserved)
                    {
                        // 由于外部传入的packageName可能改变，需要重置游戏状态
                        gameBase.AppState = AppStateEnum.None;
                    }
                    // The event tag is kept from the first add that supplied one; later tags are
                    // ignored.
                    if (string.IsNullOrWhiteSpace(gameBase.GameEventTag))
                    {
                        gameBase.GameEventTag = gameModel.GameEventTag;
                    }
                }

                lock (_allApks)
                {
                    if (!_allApks.ContainsKey(apkInfo.PackageName))
                    {
                        _allApks.Add(apkInfo.PackageName, new CommonApkInfo());
                    }
                    // The table entry is created once and reused; each add passes the fresh data
                    // to its CopyFrom.
                    _allApks[apkInfo.PackageName].CopyFrom(apkInfo);
                }
                return gameBase;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"AddReleasedMobileGame error: {ex.Message}, " +
                    $"Json is {gameModel?.ApkInfo}, maybe package name is {gameModel?.PackageName}, maybe game id is {gameModel?.GameId}.");
            }
            return null;
        }

        /// <summary>
        /// Unlike the released path, APK JSON is optional here; missing fields come from the model,
        /// and the key may be a generated name hash.
        /// </summary>
        private MGameBase AddUnreleasedMobileGame(GameManageModel gameModel)
        {
            try
            {
                var apkInfo = ConvertToCommonApkInfo(gameModel) ?? throw new Exception("CommonApkInfo is null");
                if (string.IsNullOrWhiteSpace(apkInfo.PackageName))
                {
                    throw new Exception("Generated PackageName is empty");
                }

                MGameBase gameBase = null;
                lock (_allGames)
                {
                    if (!_allGames.ContainsKey(apkInfo.PackageName))
                    {
                        _allGames.Add(apkInfo.PackageName, new MGameBase());
                    }
                    gameBase = _allGames[apkInfo.PackageName];
                    gameBase.GameId = apkInfo.GameId;
                    gameBase.PackageName = apkInfo.PackageName;
                    gameBase.ShowName = apkInfo.ShowName;
                    gameBase.IconUrl = apkInfo.IconUrl;

                    // 需要特殊处理：如果是Reserved，需要转为Reserve
                    if (gameBase.AppState == AppStateEnum.None || gameBase.AppState == AppStateEnum.Reserve || gameBase.AppState == AppStateEnum.Reserved)
                    {
                        // Example: an entry in None or Reserve whose model has IsReserved set
                        // becomes Reserved, and one without it becomes Reserve, so a cancelled
                        // reservation returns to Reserve. Any other state, such as one after a
                        // download has started, is left unchanged.
                        gameBase.AppState = gameModel.IsReserved ? AppStateEnum.Reserved : AppStateEnum.Reserve;
                    }
                    if (string.IsNullOrWhiteSpace(gameBase.GameEventTag))
                    {
                        gameBase.GameEventTag = gameModel.GameEventTag;
                    }
                }

                lock (_allApks)
                {
                    if (!_allApks.ContainsKey(apkInfo.PackageName))
                    {
                        _allApks.Add(apkInfo.PackageName, new CommonApkInfo());
                    }
                    _allApks[apkInfo.PackageName].CopyFrom(apkInfo);
                }
                return gameBase;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"AddUnreleasedMobileGame error: {ex.Message}, " +
                    $"Json is {gameModel?.ApkInfo}, maybe game name is {gameModel?.GameName}, maybe game id is {gameModel?.GameId}.");
            }
            return null;
        }

        /// <summary>
        /// Uses the PC metadata to build the key, stores the entry as Installed with GameUrl taken
        /// from the landing URL, and refreshes the PC metadata table.
        /// </summary>
        private MGameBase AddPcGame(GameManageModel gameModel)
        {
            try
            {
                var apkInfo = ConvertToCommonPcGameInfo(gameModel) ?? throw new Exception("CommonPcGameInfo is null");
                // The id and name are written back into the caller's model so GeneratePackageName
                // hashes the metadata's name instead of the caller's; the caller sees this change.
                gameModel.GameId = apkInfo.GameId;
                gameModel.GameName = apkInfo.ShowName;
                // PC games always take the name-hash key, even if the JSON carries a package name.
                apkInfo.PackageName = GeneratePackageName(gameModel);
                if (string.IsNullOrWhiteSpace(apkInfo.PackageName))
                {
                    throw new Exception("Generated PackageName is empty");
                }

                MGameBase gameBase = null;
                lock (_allGames)
                {
                    if (!_allGames.ContainsKey(apkInfo.PackageName))
                    {
                        _allGames.Add(apkInfo.PackageName, new MGameBase());
                    }
                    gameBase = _allGames[apkInfo.PackageName];
                    gameBase.GameId = apkInfo.GameId;
                    gameBase.PackageName = apkInfo.PackageName;
                    gameBase.ShowName = apkInfo.ShowName;
                    gameBase.IconUrl = apkInfo.IconUrl;

                    gameBase.GameUrl = apkInfo.LandingUrl;
                    gameBase.AppState = AppStateEnum.Installed;
                    if (string.IsNullOrWhiteSpace(gameBase.GameEventTag))
                    {
                        gameBase.GameEventTag = gameModel.GameEventTag;
                    }
                }

                lock (_allPcGameInfos)
                {
                    if (!_allPcGameInfos.ContainsKey(apkInfo.PackageName))
                    {
                        _allPcGameInfos.Add(apkInfo.PackageName, new CommonPcGameInfo());
                    }
                    _allPcGameInfos[apkInfo.PackageName].CopyFrom(apkInfo);
                }
                return gameBase;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"AddPcGame error: {ex.Message}, " +
                    $"Json is {gameModel?.ApkInfo}, game name is {gameModel?.GameName}, game id is {gameModel?.GameId}, game url is {gameModel?.LandingUrl}.");
            }
            return null;
        }

        /// <summary>
        /// Mini, web and H5 games have no metadata table: the key comes from GeneratePackageName,
        /// which hashes the id for mini games and the name for the others, and every field is
        /// copied straight from the model. Every successful add marks the entry Installed.
        /// </summary>
        private MGameBase AddWebBasedGame(GameManageModel gameModel)
        {
            try
            {
                var packageName = GeneratePackageName(gameModel);
                if (string.IsNullOrWhiteSpace(packageName))
                {
                    throw new Exception("Generated PackageName is empty");
                }

                MGameBase gameBase = null;
                lock (_allGames)
                {
                    if (!_allGames.ContainsKey(packageName))
                    {
                        _allGames.Add(packageName, new MGameBase());
                    }
                    gameBase = _allGames[packageName];
                    gameBase.GameId = gameModel.GameId;
                    gameBase.PackageName = packageName;
                    gameBase.ShowName = gameModel.GameName;
                    gameBase.IconUrl = gameModel.GameIcon;

                    gameBase.GameUrl = gameModel.LandingUrl;
                    gameBase.AppState = AppStateEnum.Installed;
                    if (string.IsNullOrWhiteSpace(gameBase.GameEventTag))
                    {
                        gameBase.GameEventTag = gameModel.GameEventTag;
                    }
                }
                return gameBase;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"AddWebBasedGame error: {ex.Message}, " +
                    $"game name is {gameModel?.GameName}, game id is {gameModel?.GameId}, game url is {gameModel?.LandingUrl}.");
            }
            return null;
        }

        /// <summary>
        /// Starts from the JSON if present and fills each blank field from the model, so JSON
        /// values win where both exist. Example: JSON with ShowName "A" and a model with GameName
        /// "B" keeps "A", while JSON with no PackageName takes the model's. Malformed JSON throws
        /// inside the try and yields null; a JSON literal null gives an empty object filled from
        /// the model.
        /// </summary>
        private CommonApkInfo ConvertToCommonApkInfo(GameManageModel gameModel)
        {
            try
            {
                CommonApkInfo apkInfo = null;
                if (!string.IsNullOrWhiteSpace(gameModel?.ApkInfo))
                {
                    apkInfo = JsonSerializer.Deserialize<CommonApkInfo>(gameModel.ApkInfo);
                }
                if (apkInfo == null)
                {
                    apkInfo = new CommonApkInfo();
                }
                if (string.IsNullOrWhiteSpace(apkInfo.GameId))
                {
                    apkInfo.GameId = gameModel.GameId;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.PackageName))
                {
                    apkInfo.PackageName = gameModel.PackageName;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.ShowName))
                {
                    apkInfo.ShowName = gameModel.GameName;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.IconUrl))
                {
                    apkInfo.IconUrl = gameModel.GameIcon;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.Channel))
                {
                    apkInfo.Channel = gameModel.Channel;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.CurFromId))
                {
                    apkInfo.CurFromId = gameModel.CurFromId;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.ExtFromId))
                {
                    apkInfo.ExtFromId = gameModel.ExtFromId;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.AnchorUid))
                {
                    apkInfo.AnchorUid = gameModel.AnchorUid;
                }
                return apkInfo;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"ConvertToCommonApkInfo error: {ex.Message}, " +
                    $"PackageName is {gameModel?.PackageName}, GameId is {gameModel?.GameId}, ShowName is {gameModel?.GameName}, Json is {gameModel?.ApkInfo}.");
            }
            return null;
        }

        /// <summary>
        /// Same merge as ConvertToCommonApkInfo but for PC fields; PackageName is left alone
        /// because AddPcGame always generates it.
        /// </summary>
        private CommonPcGameInfo ConvertToCommonPcGameInfo(GameManageModel gameModel)
        {
            try
            {
                CommonPcGameInfo apkInfo = null;
                if (!string.IsNullOrWhiteSpace(gameModel?.ApkInfo))
                {
                    apkInfo = JsonSerializer.Deserialize<CommonPcGameInfo>(gameModel.ApkInfo);
                }
                if (apkInfo == null)
                {
                    apkInfo = new CommonPcGameInfo();
                }
                if (string.IsNullOrWhiteSpace(apkInfo.GameId))
                {
                    apkInfo.GameId = gameModel.GameId;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.ShowName))
                {
                    apkInfo.ShowName = gameModel.GameName;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.IconUrl))
                {
                    apkInfo.IconUrl = gameModel.GameIcon;
                }
                if (string.IsNullOrWhiteSpace(apkInfo.LandingUrl))
                {
                    apkInfo.LandingUrl = gameModel.LandingUrl;
                }
                return apkInfo;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"ConvertToCommonPcGameInfo error: {ex.Message}, " +
                    $"GameId is {gameModel?.GameId}, ShowName is {gameModel?.GameName}, Json is {gameModel?.ApkInfo}.");
            }
            return null;
        }

        /// <summary>
        /// A blank key returns null without locking. The lookup is case-sensitive and returns the
        /// shared object itself, so changes made by callers affect the registry.
        /// </summary>
        internal MGameBase FindGame(string packageName)
        {
            MGameBase gameBase = null;
            if (!string.IsNullOrWhiteSpace(packageName))
            {
                lock (_allGames)
                {
                    if (_allGames.TryGetValue(packageName, out var value))
                    {
                        gameBase = value;
                    }
                }
            }
            return gameBase;
        }

        /// <summary>
        /// Same lookup rules as FindGame, applied to the APK table.
        /// </summary>
        internal CommonApkInfo FindApkInfo(string packageName)
        {
            CommonApkInfo apkInfo = null;
            if (!string.IsNullOrWhiteSpace(packageName))
            {
                lock (_allApks)
                {
                    if (_allApks.TryGetValue(packageName, out var value))
                    {
                        apkInfo = value;
                    }
                }
            }
            return apkInfo;
        }

        /// <summary>
        /// Same lookup rules as FindGame, applied to the PC metadata table.
        /// </summary>
        internal CommonPcGameInfo FindPcGameInfo(string packageName)
        {
            CommonPcGameInfo apkInfo = null;
            if (!string.IsNullOrWhiteSpace(packageName))
            {
                lock (_allPcGameInfos)
                {
                    if (_allPcGameInfos.TryGetValue(packageName, out var value))
                    {
                        apkInfo = value;
                    }
                }
            }
            return apkInfo;
        }

        /// <summary>
        /// Moves the entry to the new key in each of the three tables separately, updating the
        /// stored object's PackageName so the key and the field stay equal. Returns true even when
        /// no table held the old key. The indexer assignment overwrites an entry that already
        /// exists under the new key rather than throwing. Each table has its own lock, so the three
        /// moves are not made as one step.
        /// </summary>
        internal bool ChangePackageName(string oldPackageName, string packageName)
        {
            try
            {
                LogHelper.LogInfo($"Trying to change package name from {oldPackageName} to {packageName}");
                if (string.IsNullOrWhiteSpace(oldPackageName) || string.IsNullOrWhiteSpace(packageName))
                {
                    return false;
                }

                lock (_allGames)
                {
                    if (_allGames.TryGetValue(oldPackageName, out var gameBase))
                    {
                        _allGames.Remove(oldPackageName);
                        gameBase.PackageName = packageName;
                        _allGames[packageName] = gameBase;
                    }
                }

                lock (_allApks)
                {
                    if (_allApks.TryGetValue(oldPackageName, out var apkInfo))
                    {
                        _allApks.Remove(oldPackageName);
                        apkInfo.PackageName = packageName;
                        _allApks[packageName] = apkInfo;
                    }
                }

                lock (_allPcGameInfos)
                {
                    if (_allPcGameInfos.TryGetValue(oldPackageName, out var pcGameInfo))
                    {
                        _allPcGameInfos.Remove(oldPackageName);
                        pcGameInfo.PackageName = packageName;
                        _allPcGameInfos[packageName] = pcGameInfo;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Searches the recent cache for the first entry whose package matches without regard to
        /// case and launches it on the UI thread. Only mini and mobile types launch, and mini games
        /// also pass their ad info. A matching entry of any other type is passed over and the
        /// search goes on. When nothing launches, a mobile game with a known id goes to the
        /// external client instead.
        /// </summary>
        public void LaunchGameFromRecentList(string packageName, string launchFrom, string gameId, int? gameType = null)
        {
            lock (GamesLibrary.RecentGameCache)
            {
                bool handled = false;
                foreach (var game in GamesLibrary.RecentGameCache)
                {
                    if (game.GameBase.PackageName.Equals(packageName, StringComparison.OrdinalIgnoreCase))
                    {
                        if (game.GameBase.GameType == GameTypeEnum.MiniGame)
                        {
                            LogHelper.LogInfo($"LaunchGameFromRecentList {packageName} MiniGame");
                            handled = true;
                            // The launch is queued, so it runs after the cache lock is released;
                            // the lambda captures the foreach variable, which C# scopes per
                            // iteration.
                            Helper.InvokeOnUIAsync(() =>
                            {
                                game.GameBase.LaunchGame("", game.MiniGameAdInfo, launchFrom: launchFrom);
                            });
                            break;
                        }
                        else if (game.GameBase.GameType == GameTypeEnum.MobileGame)
                        {
                            LogHelper.LogInfo($"LaunchGameFromRecentList {packageName} MobileGame");
                            handled = true;
                            Helper.InvokeOnUIAsync(() =>
                            {
                                game.GameBase.LaunchGame("", null, launchFrom);
                            });
                            break;
                        }
                    }
                }

                if (!handled)
                {
                    LogHelper.LogError($"LaunchGameFromRecentList failed not found in RecentGameCache: {packageName}, gameId: {gameId} gameType: {gameType}");

                    // The fallback needs both a non-empty id and an explicit mobile type; a null
                    // gameType never falls back.
                    if (!string.IsNullOrEmpty(gameId) && gameType.HasValue && gameType.Value == (int)GameTypeEnum.MobileGame)
                    {
                        // 降级使用新界面进行下载游戏
                        var args = $"\"/tag=downloadsimulatorgame\" \"/huyaaction=https://zenterix.com?telmeto=gamecenter&source=gamedetails&gameid={gameId}&gametype={(int)GameTypeEnum.MobileGame}&autoclick=true\" \"/gameid={packageName}\"";
                        DownloadGameUseNewClient(args);
                    }
                }
            }
        }




        /// <summary>
        /// Works on a pool thread and returns at once: finds the install folder, checks that the
        /// executable exists there, and starts it with the given argument string. A missing folder
        /// or file, or a failed start, is logged and not reported to the caller.
        /// </summary>
        private static void DownloadGameUseNewClient(string args)
        {
            Task.Run(() =>
            {
                try
                {
                    var installPath = FileHelper.GetZenterixInstallPath();
                    if (string.IsNullOrEmpty(installPath))
                    {
                        throw new Exception("installPath is null");
                    }

                    var exePath = Path.Combine(installPath, "zenterix.exe");
                    if (!File.Exists(exePath))
                    {
                        throw new Exception("exePath is not exist");
                    }

                    Process.Start(exePath, args);
                    LogHelper.LogError("[DownloadGameUseNewClient] Success!");
                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"[DownloadGameUseNewClient] error {ex.Message}");
                }
            });
        }
    }
    /// <summary>
    /// Sends every message under the GameCenter category; the trailing 2 is passed to LogUtils
    /// unchanged.
    /// </summary>
    public class LogHelper
    {
        public static void LogInfo(string slog)
        {
            LogUtils.Log("GameCenter", slog, 2);
        }
        public static void LogError(string slog)
        {
            LogUtils.Error("GameCenter", slog, 2);
        }
    }
}
