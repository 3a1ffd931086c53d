/*
 * Connects an engine service and a library service to a pusher that sends game states,
 * library-list entries and engine states to registered groups. It also routes game commands,
 * engine commands and action links. The constructor creates the engine service first and hands it
 * to the library service, then subscribes to their change events so each change is converted and
 * pushed at once. InitializeAsync must run after construction: it initializes the engine, then the
 * library, then starts a one-second fallback polling loop that runs until app exit cancels the
 * shared token. Every public method catches and logs its exceptions, returning an empty or id-only
 * result where it has a return value.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using System.Linq;
using System.Web;
using ShareGameCenterMsg;
using Wup.Jce;
using Zenterix.GameService.GameService.Helpers;
using Zenterix.GameService.GameService.Models;
using Zenterix.GameService.GameService.Models.Requests;
using Zenterix.GameService.GameService.Services.Interfaces;

namespace Zenterix.GameService.GameService.Services
{
    /// <summary>
    /// 管线的主服务类：协调 EngineService 与 LibraryService，
    /// 负责推送游戏与引擎状态、处理游戏与引擎命令以及解析并分发 action 链接。
    /// </summary>
    internal class GameService : IGameService
    {
        private readonly IGamePusher _gamePusher;
        private readonly ILibraryService _libraryService;
        private readonly IEngineService _engineService;

        /// <summary>
        /// Cancelled only by the app-exit handler registered in the constructor; its token is the
        /// one InitializeAsync hands to the polling loop, so exit stops the loop at its next delay
        /// or check.
        /// </summary>
        private readonly CancellationTokenSource _statesPushCts = new CancellationTokenSource();

        /// <summary>
        /// These two fields throttle the polling loop's error log: they hold the type and UTC time
        /// of the last logged error, not of every error, and they start as null and MinValue so the
        /// first error is always logged.
        /// </summary>
        private Type? _lastStatesPushLoopErrorType;
        private DateTime _lastStatesPushLoopErrorTime = DateTime.MinValue;

        public GameService(IGamePusher gamePusher)
        {
            // The pusher is the only injected dependency and is required; the engine and library
            // services are created here and held only by this instance.
            _gamePusher = gamePusher ?? throw new ArgumentNullException(nameof(gamePusher));
            _engineService = new EngineService();
            _engineService.EngineStatusChanged += OnEngineStatusChanged;
            // The library service is built on the engine service, so the engine must exist first;
            // the events are subscribed before InitializeAsync runs, so any change raised during
            // initialization already reaches the pusher.
            _libraryService = new LibraryService(_engineService);
            _libraryService.GameStatusChanged += OnLibraryGameStatusChanged;
            _libraryService.GamesStatusChanged += OnLibraryGamesStatusChanged;
            _libraryService.LibraryListChanged += OnLibraryListChanged;

            // 监听应用退出事件，关闭推送轮询
            BelvaTra.FXService.Instance.ActAppExit += () =>
            {
                // Any exception from Cancel is swallowed so it does not escape into the exit
                // event's invocation.
                try
                {
                    _statesPushCts.Cancel();
                }
                catch
                {
                    // ignore
                }
            };
        }

        private void OnLibraryGameStatusChanged(GameModelBase game)
        {
            // Event handlers run on the raiser's call stack, so each one catches and logs to keep
            // pusher failures from flowing back into the library or engine service.
            try
            {
                // A null game is skipped silently rather than pushed.
                if (game is null)
                {
                    return;
                }

                _gamePusher.PushGameState(game.ToGameState());
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService OnLibraryGameStatusChanged failed: " + ex.Message);
            }
        }

        private void OnLibraryGamesStatusChanged(IReadOnlyCollection<GameModelBase> games)
        {
            try
            {
                if (games is null || games.Count <= 0)
                {
                    return;
                }

                // Null entries are dropped before mapping; for example, three games with one null
                // push two states, and a collection of only nulls pushes nothing because of the
                // check below.
                var states = games
                    .Where(g => g is not null)
                    .Select(g => g.ToGameState())
                    .ToList();

                if (states.Count <= 0)
                {
                    return;
                }

                _gamePusher.PushGameStates(states);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService OnLibraryGamesStatusChanged failed: " + ex.Message);
            }
        }

        private void OnLibraryListChanged(GameModelBase game, bool isAdd)
        {
            try
            {
                if (game is null)
                {
                    return;
                }

                // isAdd is passed through to the list entry, so this one push reports both
                // additions and removals.
                _gamePusher.PushLibraryListGame(game.ToLibraryListGame(isAdd));
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService OnLibraryListChanged failed: " + ex.Message);
            }
        }

        private void OnEngineStatusChanged(EngineStatusEnum status, long totalSize, long downloadedSize, long downloadSpeed)
        {
            try
            {
                // Every engine status change is pushed as raised, whatever the status, while the
                // polling loop below repeats only update progress.
                _gamePusher.PushEngineState(new EngineState
                {
                    EngineStatus = status,
                    TotalSize = totalSize,
                    DownloadedSize = downloadedSize,
                    DownloadSpeed = downloadSpeed
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService OnEngineStatusChanged failed: " + ex.Message);
            }
        }

        /// <summary>
        /// 状态推送单元（兜底）：<br/>
        /// 管线提供“查询接口”与“推送接口”：<br/>
        /// - SDK Client 调用查询接口获取当前状态<br/>
        /// - 管线调用推送接口主动把最新状态“推送”过去<br/>
        /// <br/>
        /// 本方法周期性抽取下载中游戏的状态以及引擎更新进度，并通过推送接口推送给已注册的组。
        /// </summary>
        /// <param name="cancellationToken">控制推送循环生命周期的取消令牌。</param>
        /// <returns>表示异步操作的任务。</returns>
        private async Task RunStatesPushLoopAsync(CancellationToken cancellationToken)
        {
            // The delay comes first, so the first fallback push happens about one second after the
            // loop starts; a cancellation during the delay throws and is turned into a break
            // below.
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // 每秒进行兜底提取
                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);

                    // Work is done only for registered groups, so with no listeners each tick only
                    // waits.
                    if (_gamePusher.IsRegistered(GamePusher.GameStateGroupName))
                    {
                        // Only Downloading games are re-pushed each tick; games in other states
                        // are pushed only by change events or when a group registers.
                        var states = _libraryService
                            .GetAllGames()
                            .Where(g => g != null && g.GameStatus == GameStatusEnum.Downloading)
                            .Select(g => g.ToGameState())
                            .ToList();

                        if (states.Count > 0)
                        {
                            _gamePusher.PushGameStates(states);
                        }
                    }

                    // 仅在更新引擎时才下发引擎进度变更事件
                    if (_gamePusher.IsRegistered(GamePusher.EngineStateGroupName) &&
                        _engineService.EngineStatus == EngineStatusEnum.DownloadingUpdate)
                    {
                        // The out values are pushed whatever the Try call returns, and the status
                        // is read from the engine again rather than reused from the condition
                        // above.
                        _engineService.TryGetEngineDownloadState(out var totalSize, out var downloadedSize, out var downloadSpeed);

                        _gamePusher.PushEngineState(new EngineState
                        {
                            EngineStatus = _engineService.EngineStatus,
                            TotalSize = totalSize,
                            DownloadedSize = downloadedSize,
                            DownloadSpeed = downloadSpeed
                        });
                    }
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    // Throttle example: one exception type thrown every second is logged at 0 s,
                    // then suppressed until 30 s have passed since that log. An exception of
                    // another type is logged at once and becomes the remembered type. The loop
                    // keeps running after any error other than cancellation.
                    var now = DateTime.UtcNow;
                    var exType = ex.GetType();

                    if (_lastStatesPushLoopErrorType != exType ||
                        now - _lastStatesPushLoopErrorTime >= TimeSpan.FromSeconds(30))
                    {
                        _lastStatesPushLoopErrorType = exType;
                        _lastStatesPushLoopErrorTime = now;
                        LogHelper.LogError("GameService RunStatesPushLoopAsync error: " + ex.Message);
                    }
                }
            }
        }

        public async Task InitializeAsync()
        {
            try
            {
                // Order matters: the engine is initialized before the library built on it, and the
                // polling loop starts only after the library's initialization completes; if either
                // step throws, the error is logged and the loop is never started.
                _engineService.Initialize();
                await _libraryService.InitializeAsync();
                // The loop task is discarded rather than awaited, so InitializeAsync completes
                // while the loop keeps running, and the loop's own catch blocks handle its errors.
                _ = RunStatesPushLoopAsync(_statesPushCts.Token);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService InitializeAsync error: " + ex.Message);
            }
        }

        public GameState GetGameState(GameStateRequest request)
        {
            try
            {
                // Invalid requests throw into the catch below, so callers never see the exception;
                // they get a GameState holding only the id, or an empty id when request is null.
                if (request is null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                if (string.IsNullOrWhiteSpace(request.GameUniqueId))
                {
                    throw new ArgumentException(
                        "GameUniqueId cannot be null or empty.",
                        nameof(request));
                }

                // FindGame's result chooses the path: a tracked game reports its own state, and an
                // untracked one gets a state built here.
                var game = _libraryService.FindGame(request.GameUniqueId);

                // 若库中没有该游戏且为 PC 游戏：默认视为已安装；PCGameType 为 1 时按本机是否已安装判断
                if (game is null)
                {
                    if (request.GameType == Models.GameTypeEnum.PCGame)
                    {
                        // AppJson is parsed only for untracked PC games; a JSON literal null
                        // yields a null config, which keeps the Installed default, while a parse
                        // failure lands in the catch and returns a state with only the id.
                        var pcConfig = JsonSerializer.Deserialize<PcGameConfig>(request.AppJson);
                        var defaultStatus = GameStatusEnum.Installed;
                        if (pcConfig?.PCGameType == 1)
                        {
                            // A blank GameId in the config falls back to the request's GameId
                            // before the install check; for example, a whitespace config GameId
                            // with request GameId "42" checks "42".
                            pcConfig.GameId = string.IsNullOrWhiteSpace(pcConfig.GameId) ? request.GameId : pcConfig.GameId;
                            defaultStatus = PCGameHelper.Instance.IsPCGameInstalled(pcConfig) ? GameStatusEnum.Installed : GameStatusEnum.None;
                        }
                        return new GameState
                        {
                            GameUniqueId = request.GameUniqueId,
                            GameStatus = defaultStatus
                        };
                    }
                    // Untracked games of any other type report None.
                    return new GameState
                    {
                        GameUniqueId = request.GameUniqueId,
                        GameStatus = GameStatusEnum.None
                    };
                }

                return game.ToGameState();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService GetGameState error: " + ex.Message);
                // The fallback state sets only the id, so its status is whatever GameState
                // defaults to.
                return new GameState
                {
                    GameUniqueId = request?.GameUniqueId ?? string.Empty
                };
            }
        }

        public List<LibraryGame> GetLibraryGameList()
        {
            try
            {
                // Games with status None are left out, and each remaining game is mapped with
                // isAdd true, the same form OnLibraryListChanged pushes for additions.
                return _libraryService
                    .GetAllGames()
                    .Where(g => g != null && g.GameStatus != GameStatusEnum.None)
                    .Select(g => g.ToLibraryListGame(true))
                    .ToList() ?? new List<LibraryGame>();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService GetLibraryGameList error: " + ex.Message);
                return new List<LibraryGame>();
            }
        }

        /// <summary>
        /// async void: the caller regains control at the first incomplete await and cannot observe
        /// completion or failure, so every error, including a null request, is only logged here.
        /// </summary>
        public async void HandleGameCommand(GameCommandRequest request)
        {
            try
            {
                if (request is null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                await _libraryService.HandleGameCommand(request);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService HandleGameCommand error: " + ex.Message);
            }
        }

        /// <summary>
        /// Engine commands are also routed to the library service, not to the engine service
        /// directly.
        /// </summary>
        public async void HandleEngineCommand(EngineCommandRequest request)
        {
            try
            {
                if (request is null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                await _libraryService.HandleEngineCommand(request);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService HandleEngineCommand error: " + ex.Message);
            }
        }

        public async void HandleZenterixAction(string zenterixAction)
        {
            try
            {
                // The raw link is logged before validation, so malformed input still leaves a
                // trace.
                LogHelper.LogInfo("GameService HandleZenterixAction: " + zenterixAction);

                if (string.IsNullOrWhiteSpace(zenterixAction))
                {
                    throw new ArgumentException(
                        "ZenterixAction cannot be null, empty, or whitespace.",
                        nameof(zenterixAction));
                }

                // Only absolute URIs pass; a relative link such as a bare path is rejected and
                // logged by the outer catch.
                if (!Uri.IsWellFormedUriString(zenterixAction, UriKind.Absolute))
                {
                    throw new ArgumentException(
                        "ZenterixAction must be a well-formed absolute URI.",
                        nameof(zenterixAction));
                }

                var zenterixActionUri = new Uri(zenterixAction);
                // ParseQueryString URL-decodes the values, so the parameters below are compared in
                // decoded form.
                var zenterixActionQuery = HttpUtility.ParseQueryString(zenterixActionUri.Query);

                // The telmeto parameter chooses the handling: without it, the link must be a web
                // link and is opened by the shell.
                if (string.IsNullOrWhiteSpace(zenterixActionQuery["telmeto"]))
                {
                    // A link without telmeto is opened in the browser, so it must be a web link.
                    if (zenterixActionUri.Scheme != Uri.UriSchemeHttp && zenterixActionUri.Scheme != Uri.UriSchemeHttps)
                    {
                        throw new ArgumentException(
                            "ZenterixAction without 'telmeto' must be an http or https URI.",
                            nameof(zenterixAction));
                    }

                    // UseShellExecute set to true lets the system pass the URL to its default
                    // handler instead of treating it as an executable path.
                    var zenterixActionStartInfo = new ProcessStartInfo()
                    {
                        FileName = zenterixAction,
                        UseShellExecute = true
                    };

                    Process.Start(zenterixActionStartInfo);
                    return;
                }

                // Lower-casing makes telmeto matching case-insensitive; values not listed in the
                // switch fall through and do nothing.
                var telmeto = zenterixActionQuery["telmeto"].ToLower();

                switch (telmeto)
                {
                    // telmeto=gamecenter
                    case "gamecenter":
                        {
                            // 解析必填查询参数 source，作为区分子功能的关键字
                            var gameCenterSource = zenterixActionQuery["source"];
                            if (string.IsNullOrWhiteSpace(gameCenterSource))
                            {
                                throw new ArgumentException(
                                    "Missing required query parameter 'source'.",
                                    nameof(zenterixAction));
                            }

                            // 先用 ToLower 便于大小写不敏感匹配
                            var lowerSource = gameCenterSource.ToLower();

                            // Each recognized source posts one EnterGameCenterPage message over
                            // the message bus; unknown sources throw and are logged by the outer
                            // catch.
                            switch (lowerSource)
                            {
                                case "gamedetails":
                                    {
                                        // gameid 只有 gamedetails 分支需要
                                        if (!long.TryParse(
                                                zenterixActionQuery["gameid"],
                                                out var gameId))
                                        {
                                            throw new ArgumentException(
                                                "Query parameter 'gameid' is invalid.",
                                                nameof(zenterixAction));
                                        }

                                        // 解析可选查询参数 autoclick，失败不影响主流程（失败时按未自动点击处理）
                                        if (!bool.TryParse(
                                                zenterixActionQuery["autoclick"],
                                                out var isAutoClick))
                                        {
                                            // A missing autoclick also logs this warning, because
                                            // TryParse fails on null; isAutoClick is then false
                                            // and is sent as "False".
                                            LogHelper.LogError("GameService HandleZenterixAction warn: Query parameter 'autoclick' is invalid.");
                                        }

                                        // 游戏中心游戏详情页 PageType = -3001
                                        MsgService.PostMsg(
                                            new EnterGameCenterPage
                                            {
                                                PageType = -3001,
                                                ExtraParams = new Dictionary<string, string>
                                                {
                                                    { "gameId", gameId.ToString() },
                                                    { "autoClick", isAutoClick.ToString() }
                                                }
                                            });

                                        break;
                                    }

                                case "homepage":
                                    {
                                        // 游戏中心首页 PageType = -1001
                                        MsgService.PostMsg(
                                            new EnterGameCenterPage
                                            {
                                                PageType = -1001
                                            });

                                        break;
                                    }

                                case "mobilepage":
                                    {
                                        // tagid 为可选属性
                                        var isTagIdInvalid = !int.TryParse(
                                            zenterixActionQuery["tagid"],
                                            out var tagId);

                                        if (isTagIdInvalid)
                                        {
                                            LogHelper.LogError("GameService HandleZenterixAction warn: Query parameter 'tagid' is invalid.");
                                        }

                                        // 游戏中心标签页 PageType = -1002，tagId 透传
                                        MsgService.PostMsg(
                                            new EnterGameCenterPage
                                            {
                                                PageType = -1002,
                                                ExtraParams = new Dictionary<string, string>
                                                {
                                                    { "tagId", tagId.ToString() }
                                                }
                                            });

                                        break;
                                    }

                                case "minigamepage":
                                    {
                                        // 游戏中心小游戏页 PageType = -1100
                                        MsgService.PostMsg(
                                            new EnterGameCenterPage
                                            {
                                                PageType = -1100
                                            });

                                        break;
                                    }

                                case "propmallpage":
                                    {
                                        // 游戏中心道具商城页 PageType = -1300
                                        MsgService.PostMsg(
                                            new EnterGameCenterPage
                                            {
                                                PageType = -1300
                                            });

                                        break;
                                    }

                                default:
                                    {
                                        // The message uses the source as received, not the
                                        // lower-cased copy, so the log shows the caller's
                                        // spelling.
                                        throw new NotSupportedException(
                                            $"The gamecenter source '{gameCenterSource}' is not supported.");
                                    }
                            }

                            break;
                        }

                    // telmeto=launchgame
                    case "launchgame":
                        {
                            // The full original link is forwarded, and the inner catch logs
                            // library failures under a separate message before the switch breaks
                            // normally.
                            try
                            {
                                LogHelper.LogInfo("Redirect to LibraryService to HandleZenterixAction");
                                await _libraryService.HandleZenterixAction(zenterixAction);
                            }
                            catch (Exception libraryServiceException)
                            {
                                LogHelper.LogError("LibraryService HandleZenterixAction error in GameService: " + libraryServiceException.Message);
                            }

                            break;
                        }

                    // telmeto=h5notice
                    case "h5notice":
                        {
                            // Throwing sends h5notice to the outer catch, so it is logged as an
                            // error, unlike unknown telmeto values, which pass silently.
                            throw new NotSupportedException("The 'h5notice' action is not supported.");
                        }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService HandleZenterixAction error: " + ex.Message);
            }
        }

        public void RegisterGameStateGroup(string groupName, bool register)
        {
            try
            {
                LogHelper.LogInfo($"GameService RegisterGameStateGroup: groupName={groupName}, register={register}");
                if (string.IsNullOrWhiteSpace(groupName))
                {
                    throw new ArgumentException("groupName cannot be null or empty.", nameof(groupName));
                }

                // Registration is updated first, so the group is already registered when the
                // initial push below runs, and the polling loop includes it from its next tick.
                _gamePusher.SetRegistered(groupName, register);
                
                // 如果注销组则直接返回，不进行通知主动推送
                if (!register) return;

                // 若是注册的 GameState 组：立刻推送当前库中全部游戏状态给该组
                if (groupName == GamePusher.GameStateGroupName)
                {
                    // A newly registered GameState group gets every tracked game whatever its
                    // status, as a full snapshot, whereas the polling loop afterwards sends only
                    // downloading games; the count is logged even when it is zero.
                    var states = _libraryService
                        .GetAllGames()
                        .Where(g => g != null)
                        .Select(g => g.ToGameState())
                        .ToList();

                    if (states.Count > 0)
                    {
                        _gamePusher.PushGameStates(states);
                    }
                    LogHelper.LogInfo($"GameService RegisterGameStateGroup pushed {states.Count} game states.");
                }

                // 若是注册的 EngineState 组：立刻推送当前引擎进度状态
                if (groupName == GamePusher.EngineStateGroupName)
                {
                    // A newly registered EngineState group always gets the current engine state
                    // once, whatever the status; after that the loop pushes only while an update
                    // downloads. Group names are matched with ==, so a name in different case is
                    // registered but gets no initial push.
                    _engineService.TryGetEngineDownloadState(out var totalSize, out var downloadedSize, out var downloadSpeed);

                    _gamePusher.PushEngineState(new EngineState
                    {
                        EngineStatus = _engineService.EngineStatus,
                        TotalSize = totalSize,
                        DownloadedSize = downloadedSize,
                        DownloadSpeed = downloadSpeed
                    });
                    LogHelper.LogInfo($"GameService RegisterGameStateGroup pushed engine state: status={_engineService.EngineStatus}, totalSize={totalSize}, downloadedSize={downloadedSize}, downloadSpeed={downloadSpeed}");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GameService RegisterGameStateGroup error: " + ex.Message);
            }
        }
    }
}
