/*
 * Keeps an in-memory library of mobile and PC game models, keyed by unique id, and turns incoming
 * requests into commands on those models. Game requests, engine requests and action URIs each find
 * or create a model, pick a command (for the automatic types, from the model's status), sometimes
 * ask for confirmation in a dialog on the UI dispatcher, and then act and may drop the model.
 * InitializeAsync is expected to run first. It rebuilds the models from saved records checked
 * against the installed packages, then, once the socket connection is open, asks the server about
 * unrecorded packages and updates. One lock guards the dictionary, events fire outside it, and
 * adds or removes that record rewrite the saved records.
 */
using System;
using System.IO;
using Zenterix.GameService.GameService.Services.Interfaces;
using Zenterix.GameService.GameService.Models;
using Zenterix.GameService.GameService.Models.Requests;
using System.Collections.Generic;
using Zenterix.GameService.GameService.Helpers;
using GameRelease;
using Zenterix.GameServerProxy.Models;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using System.Threading.Tasks;
using Zenterix.GameService.TitleBarEntry.ViewModels;
using System.Linq;
using System.Collections.Specialized;
using System.Text;
using System.Text.Json;
using System.Web;
using GameRecommend;
using Wup;
using Zenterix.GameServerProxy;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.GameService.GameService.Services;

/// <summary>
/// Owns the games dictionary and the subscription of each game's status event. A model is reachable
/// through FindGame only between AddGame and RemoveGame.
/// </summary>
internal class LibraryService : ILibraryService
{
    /// <summary>
    /// Used for the engine update command and for the engine checks made before a mobile game
    /// starts. The constructor rejects null, so later calls never test it.
    /// </summary>
    private readonly IEngineService _engineService;

    /// <summary>
    /// Re-raised for a single game whenever a library model raises its own status event. The
    /// forwarding is hooked up in AddGame and removed in RemoveGame.
    /// </summary>
    public event Action<GameModelBase>? GameStatusChanged;
    /// <summary>
    /// Raised with a full snapshot of the library after startup restore and after each successful
    /// server restore of unrecorded packages.
    /// </summary>
    public event Action<IReadOnlyCollection<GameModelBase>>? GamesStatusChanged;
    /// <summary>
    /// The flag is true when a game is added, and also when a game is launched without redirection.
    /// It is false when RemoveGame actually removed a game.
    /// </summary>
    public event Action<GameModelBase, bool>? LibraryListChanged;

    /// <summary>
    /// Maps unique id to model. It is only read or written while holding _gamesLock, because
    /// handlers, server callbacks and package events can touch it from different threads.
    /// </summary>
    private readonly Dictionary<string, GameModelBase> _games = new();
    private readonly object _gamesLock = new();
    /// <summary>
    /// Completed by InitializeAsync with either success or the startup exception.
    /// RunContinuationsAsynchronously stops awaiting callers from running inline inside
    /// TrySetResult.
    /// </summary>
    private readonly TaskCompletionSource<bool> _initializeTcs = new(TaskCreationOptions.RunContinuationsAsynchronously);
    /// <summary>
    /// Makes sure the server restore and update check run only once, whether the socket was already
    /// connected at startup or the open event fired later.
    /// </summary>
    private bool _hasRequestedGamesInitializeOnce;

    public LibraryService(IEngineService engineService)
    {
        _engineService = engineService ?? throw new ArgumentNullException(nameof(engineService));
    }

    /// <summary>
    /// Entry point for game requests. It creates a model on the first sight of a unique id, then
    /// always refreshes the model's source and info from the request before the command is
    /// resolved, so ResolveCommand sees the current status.
    /// </summary>
    public async ValueTask HandleGameCommand(GameCommandRequest request)
    {
        if (request == null)
        {
            throw new ArgumentNullException(nameof(request));
        }

        // GameInfo is built from the request, and GameType picks the model class. Any type other
        // than mobile or PC throws before anything is added to the library.
        GameInfo gameInfo = new GameInfo(request);
        GameSourceEnum source = request.Source;
        GameModelBase? game = FindGame(gameInfo.GameUniqueId);
        if (game == null)
        {
            GameModelBase newGame;
            switch (gameInfo.GameType)
            {
                case GameTypeEnum.MobileGame:
                    newGame = new MobileGameModel(gameInfo);
                    break;
                case GameTypeEnum.PCGame:
                    newGame = new PcGameModel(gameInfo);
                    break;
                default:
                    throw new NotSupportedException($"Unsupported game type for GetGame: {gameInfo.GameType}");
            }
            // Added with recording on, so the saved records include the new game before its
            // command runs. If a concurrent add won the race, AddGame returns that model instead.
            game = AddGame(newGame, true);
        }

        game.ApplyGameSource(source);
        game.TryApplyGameInfo(gameInfo);
        GameCommandEnum command = ResolveCommand(request, game);
        switch (command)
        {
            case GameCommandEnum.GetGame:
                // GetGame and InstallGame both download with install afterwards. DownloadGame
                // passes false, so it stops once the download finishes.
                await HandleGetGameCommand(game, true);
                break;
            case GameCommandEnum.DownloadGame:
                await HandleGetGameCommand(game, false);
                break;
            case GameCommandEnum.InstallGame:
                await HandleGetGameCommand(game, true);
                break;
            case GameCommandEnum.PauseDownloadingGame:
                await HandlePauseDownloadingGameCommand(game);
                break;
            case GameCommandEnum.CancelDownloadingGame:
                await HandleCancelDownloadingGameCommand(game);
                break;
            case GameCommandEnum.DeleteDownloadedGame:
                await HandleDeleteDownloadedGameCommand(game);
                break;
            case GameCommandEnum.LaunchGame:
                // Requests from this path always launch with an empty launch origin. Only the
                // action URI route passes a launchfrom value.
                await HandleLaunchGameCommand(game, "");
                break;
            case GameCommandEnum.UninstallGame:
                await HandleUninstallGameCommand(game);
                break;
            default:
                throw new NotSupportedException($"Unsupported command type: {command}");
        }
    }

    /// <summary>
    /// Only UpdateEngine is handled. Every other engine command type throws NotSupportedException.
    /// </summary>
    public async ValueTask HandleEngineCommand(EngineCommandRequest request)
    {
        if (request == null)
        {
            throw new ArgumentNullException(nameof(request));
        }

        if (request.CommandType == EngineCommandTypeEnum.UpdateEngine)
        {
            await _engineService.UpdateEngine();
        }
        else
        {
            throw new NotSupportedException($"Unsupported command type: {request.CommandType}");
        }
    }

    /// <summary>
    /// Parses an absolute action URI and dispatches on the case-insensitive telmeto query value.
    /// Only launchgame is handled, and it needs an integer gameid and a gametype of 1 or 3.
    /// </summary>
    public async ValueTask HandleZenterixAction(string zenterixAction)
    {
        LogHelper.LogInfo("LibraryService HandleZenterixAction: " + zenterixAction);
        if (string.IsNullOrWhiteSpace(zenterixAction))
        {
            throw new ArgumentException("ZenterixAction cannot be null, empty, or whitespace.", nameof(zenterixAction));
        }

        if (!Uri.IsWellFormedUriString(zenterixAction, UriKind.Absolute))
        {
            throw new ArgumentException("ZenterixAction must be a well-formed absolute URI.", nameof(zenterixAction));
        }

        Uri actionUri = new Uri(zenterixAction);
        // Query keys are looked up exactly as written, such as telmeto, gameid, gametype and
        // launchfrom. A missing key reads as null, so TryParse fails and the error names that
        // parameter.
        NameValueCollection query = HttpUtility.ParseQueryString(actionUri.Query);
        if (string.IsNullOrWhiteSpace(query["telmeto"]))
        {
            throw new ArgumentException("Missing required query parameter 'telmeto'.", nameof(zenterixAction));
        }

        // Lower-cased so that, for example, LaunchGame and LAUNCHGAME both match the launchgame
        // branch.
        string action = query["telmeto"]!.ToLower();
        if (action == "launchgame")
        {
            if (!long.TryParse(query["gameid"], out long gameId))
            {
                throw new ArgumentException("Query parameter 'gameid' is invalid.", nameof(zenterixAction));
            }

            if (!int.TryParse(query["gametype"], out int gameType))
            {
                throw new ArgumentException("Query parameter 'gametype' is invalid.", nameof(zenterixAction));
            }

            // For example, gametype 2 passes the integer parse but throws here, before any lookup
            // or waiting.
            if (gameType != 1 && gameType != 3)
            {
                throw new NotSupportedException($"The launchgame gametype '{gameType}' is not supported.");
            }

            // Turns the numeric type and game id into the same unique-id key that the library
            // dictionary uses.
            string gameUniqueId = GameUniqueIdGenerator.GetGameUniqueId(gameType, gameId);
            string launchFrom = query["launchfrom"] ?? "normal";
            // Waits for startup to finish so the lookup sees the games restored from records. If
            // initialization failed, its exception is thrown here.
            await WaitUntilInitializedAsync();
            GameModelBase? game = FindGame(gameUniqueId);
            if (game == null)
            {
                // For gametype 1 a missing game is handed to zenterix.exe in the install directory
                // on a background task. The caller still gets KeyNotFoundException, because this
                // service did not launch anything.
                if (gameType == 1)
                {
                    // The arguments pass a tag, an action link that carries this game id with
                    // gametype 1, and the unique id, each quoted as a single argument.
                    string startArgs = $"\"/tag=downloadsimulatorgame\" \"/huyaaction=https://zenterix.com?telmeto=gamecenter&source=gamedetails&gameid={gameId}&gametype=1&autoclick=true\" \"/gameid={gameUniqueId}\"";
                    // Started without awaiting, so the KeyNotFoundException below is thrown
                    // whether or not the process starts. Failures inside are only logged.
                    _ = Task.Run(() =>
                    {
                        try
                        {
                            // Resolves the executable from the install directory reported by the
                            // framework service. An empty directory or a missing file ends up in
                            // the catch below.
                            string installPath = BelvaTra.FXService.GetInstallDir();
                            if (string.IsNullOrWhiteSpace(installPath))
                            {
                                throw new Exception("installPath is null");
                            }

                            string exePath = Path.Combine(installPath, "zenterix.exe");
                            if (!File.Exists(exePath))
                            {
                                throw new Exception("exePath is not exist");
                            }

                            System.Diagnostics.Process.Start(exePath, startArgs);
                            LogHelper.LogInfo("LibraryService HandleZenterixAction redirected game download to the new client, gameUniqueId=" + gameUniqueId + ".");
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("LibraryService HandleZenterixAction failed to redirect game download to the new client, gameUniqueId=" + gameUniqueId + ", " + e.Message);
                        }
                    });
                }

                throw new KeyNotFoundException("Game '" + gameUniqueId + "' was not found in library.");
            }

            // The launchfrom value defaults to normal when it is absent and is passed through to
            // the model's LaunchGame.
            await HandleLaunchGameCommand(game, launchFrom);
        }
        else
        {
            throw new NotSupportedException("The '" + action + "' action is not supported.");
        }
    }

    /// <summary>
    /// Maps the request to one concrete command. The two automatic types decide from the game's
    /// current status, and the explicit types map one to one.
    /// </summary>
    private GameCommandEnum ResolveCommand(GameCommandRequest request, GameModelBase game)
    {
        // Auto toggles between downloading and pausing. For example, Downloading gives Pause,
        // Paused gives GetGame (resume), and Installed or Running gives Launch. Any status not
        // listed, such as Installing, throws.
        if (request.CommandType == GameCommandTypeEnum.Auto)
        {
            return game.GameStatus switch
            {
                GameStatusEnum.None => GameCommandEnum.GetGame,
                GameStatusEnum.Downloading => GameCommandEnum.PauseDownloadingGame,
                GameStatusEnum.Paused => GameCommandEnum.GetGame,
                GameStatusEnum.Downloaded => GameCommandEnum.GetGame,
                GameStatusEnum.DownloadError => GameCommandEnum.GetGame,
                GameStatusEnum.InstallError => GameCommandEnum.GetGame,
                GameStatusEnum.Installed => GameCommandEnum.LaunchGame,
                GameStatusEnum.Running => GameCommandEnum.LaunchGame,
                GameStatusEnum.NeedUpdate => GameCommandEnum.GetGame,
                _ => throw new NotSupportedException($"Unsupported game status: {game.GameStatus}, command: {request.CommandType}")
            };
        }

        // Same mapping as Auto except that Downloading has no entry, so a request arriving during
        // a download throws here instead of pausing it.
        if (request.CommandType == GameCommandTypeEnum.AutoNoPause)
        {
            return game.GameStatus switch
            {
                GameStatusEnum.None => GameCommandEnum.GetGame,
                GameStatusEnum.Paused => GameCommandEnum.GetGame,
                GameStatusEnum.Downloaded => GameCommandEnum.GetGame,
                GameStatusEnum.DownloadError => GameCommandEnum.GetGame,
                GameStatusEnum.InstallError => GameCommandEnum.GetGame,
                GameStatusEnum.Installed => GameCommandEnum.LaunchGame,
                GameStatusEnum.Running => GameCommandEnum.LaunchGame,
                GameStatusEnum.NeedUpdate => GameCommandEnum.GetGame,
                _ => throw new NotSupportedException($"Unsupported game status: {game.GameStatus}, command: {request.CommandType}")
            };
        }

        // For explicit types the game status is ignored. Auto types never reach this switch
        // because both branches above return.
        return request.CommandType switch
        {
            GameCommandTypeEnum.LaunchGame => GameCommandEnum.LaunchGame,
            GameCommandTypeEnum.DownloadGame => GameCommandEnum.DownloadGame,
            GameCommandTypeEnum.PauseDownloadingGame => GameCommandEnum.PauseDownloadingGame,
            GameCommandTypeEnum.InstallGame => GameCommandEnum.InstallGame,
            GameCommandTypeEnum.UninstallGame => GameCommandEnum.UninstallGame,
            GameCommandTypeEnum.DeleteDownloadedGame => GameCommandEnum.DeleteDownloadedGame,
            GameCommandTypeEnum.CancelDownloadingGame => GameCommandEnum.CancelDownloadingGame,
            _ => throw new NotSupportedException($"Unsupported command: {request.CommandType}")
        };
    }

    /// <summary>
    /// After GetGame, a status of None means nothing was kept for the game, so it is removed from
    /// the library and the records.
    /// </summary>
    private async ValueTask HandleGetGameCommand(GameModelBase game, bool installAfterDownload)
    {
        await game.GetGame(installAfterDownload);
        if (game.GameStatus == GameStatusEnum.None)
        {
            RemoveGame(game.GameUniqueId, true);
        }
    }

    private async ValueTask HandlePauseDownloadingGameCommand(GameModelBase game)
    {
        await game.PauseDownloadingGame();
    }

    /// <summary>
    /// Asks for confirmation on the UI dispatcher, cancels the download, and then decides whether
    /// the entry leaves the library. Mobile games are reported before the dialog and again with the
    /// choice.
    /// </summary>
    private async ValueTask HandleCancelDownloadingGameCommand(GameModelBase game)
    {
        MobileGameModel? mobileGame = game as MobileGameModel;
        if (mobileGame != null)
        {
            WelriToReporter.ReportMobileGameMessageBox(mobileGame, "delete", string.Empty, false);
        }

        NewMsgBoxOption.BtnType ret = default;
        // The dialog has to be built on the UI thread. The result is written into ret inside the
        // delegate and read once InvokeAsync completes.
        await Application.Current.Dispatcher.InvokeAsync(() =>
        {
            ret = NewMessageBoxService.ShowSync(new NewMsgBoxOption
            {
                Title = "提示",
                State = NewMsgBoxOption.TitleState.Warning,
                Content = game.GameType == GameTypeEnum.PCGame
                    ? "将删除该条下载记录并清理" + game.GameInfo.GameName + ".exe, 是否继续？"
                    : "确定删除" + game.GameInfo.GameName + "吗？",
                BtnTypeType = NewMsgBoxOption.BtnType.Confirm | NewMsgBoxOption.BtnType.Cancel,
                ConfirmBtnText = "确定",
                CancelBtnText = "取消"
            });
        });

        // The result is a flag value, so each button is tested with a mask. Confirm is checked
        // first, then Cancel, then Close.
        if ((ret & NewMsgBoxOption.BtnType.Confirm) == NewMsgBoxOption.BtnType.Confirm)
        {
            if (mobileGame != null)
            {
                WelriToReporter.ReportMobileGameMessageBox(mobileGame, "delete", "confirm", true);
            }
        }
        else if ((ret & NewMsgBoxOption.BtnType.Cancel) == NewMsgBoxOption.BtnType.Cancel)
        {
            if (mobileGame != null)
            {
                WelriToReporter.ReportMobileGameMessageBox(mobileGame, "delete", "wait", true);
            }
            // Cancel leaves the download untouched. It is reported to the reporter as wait.
            return;
        }
        else if ((ret & NewMsgBoxOption.BtnType.Close) == NewMsgBoxOption.BtnType.Close)
        {
            if (mobileGame != null)
            {
                WelriToReporter.ReportMobileGameMessageBox(mobileGame, "delete", "close", true);
            }
            return;
        }

        await game.CancelDownloadingGame();
        // PC games always leave the library after cancelling. Mobile games leave only if the
        // model's status fell back to None.
        if (game.GameType != GameTypeEnum.MobileGame || game.GameStatus == GameStatusEnum.None)
        {
            RemoveGame(game.GameUniqueId, true);
        }
    }

    /// <summary>
    /// Works like cancellation but without report calls. The download is deleted unless the dialog
    /// result carries Cancel or Close.
    /// </summary>
    private async ValueTask HandleDeleteDownloadedGameCommand(GameModelBase game)
    {
        NewMsgBoxOption.BtnType ret = default;
        await Application.Current.Dispatcher.InvokeAsync(() =>
        {
            ret = NewMessageBoxService.ShowSync(new NewMsgBoxOption
            {
                Title = "提示",
                State = NewMsgBoxOption.TitleState.Warning,
                Content = game.GameType == GameTypeEnum.PCGame
                    ? "将删除该条下载记录并清理" + game.GameInfo.GameName + ".exe, 是否继续？"
                    : "确定删除" + game.GameInfo.GameName + "吗？",
                BtnTypeType = NewMsgBoxOption.BtnType.Confirm | NewMsgBoxOption.BtnType.Cancel,
                ConfirmBtnText = "确定",
                CancelBtnText = "取消"
            });
        });

        // A result that contains Confirm skips both checks. Otherwise the two inner checks decide
        // whether to return before deleting.
        if ((ret & NewMsgBoxOption.BtnType.Confirm) != NewMsgBoxOption.BtnType.Confirm)
        {
            if ((ret & NewMsgBoxOption.BtnType.Cancel) == NewMsgBoxOption.BtnType.Cancel)
            {
                return;
            }

            if ((ret & NewMsgBoxOption.BtnType.Close) == NewMsgBoxOption.BtnType.Close)
            {
                return;
            }
        }

        await game.DeleteDownloadedGame();
        // Same removal rule as cancellation: non-mobile games always go, and mobile games only
        // when their status is None.
        if (game.GameType != GameTypeEnum.MobileGame || game.GameStatus == GameStatusEnum.None)
        {
            RemoveGame(game.GameUniqueId, true);
        }
    }

    /// <summary>
    /// Mobile games must pass the engine checks first. A Redirected launch removes the entry. Any
    /// other result re-raises LibraryListChanged with true for the existing game.
    /// </summary>
    private async ValueTask HandleLaunchGameCommand(GameModelBase game, string launchFrom = "")
    {
        if (game is MobileGameModel mobileGame)
        {
            if (!await EnsureEngineReadyToLaunchMobileGame(mobileGame))
            {
                return;
            }
        }

        if (await game.LaunchGame(launchFrom) == GameLaunchResultEnum.Redirected)
        {
            RemoveGame(game.GameUniqueId, true);
            return;
        }

        LibraryListChanged?.Invoke(game, true);
    }

    /// <summary>
    /// Only non-PC games show a confirmation dialog. PC games go straight to UninstallGame. In both
    /// cases the entry is removed only when the result is Success.
    /// </summary>
    private async ValueTask HandleUninstallGameCommand(GameModelBase game)
    {
        if (game.GameType != GameTypeEnum.PCGame)
        {
            MobileGameModel? mobileGame = game as MobileGameModel;
            if (mobileGame != null)
            {
                WelriToReporter.ReportMobileGameMessageBox(mobileGame, "unload", string.Empty, false);
            }

            NewMsgBoxOption.BtnType ret = default;
            await Application.Current.Dispatcher.InvokeAsync(() =>
            {
                ret = NewMessageBoxService.ShowSync(new NewMsgBoxOption
                {
                    Title = "提示",
                    State = NewMsgBoxOption.TitleState.Warning,
                    Content = "确定卸载" + game.GameInfo.GameName + "吗？",
                    BtnTypeType = NewMsgBoxOption.BtnType.Confirm | NewMsgBoxOption.BtnType.Cancel,
                    ConfirmBtnText = "确定",
                    CancelBtnText = "取消"
                });
            });

            // Same flag tests as the cancel dialog. Cancel and Close return and are reported as
            // wait and close, while Confirm falls through to the uninstall.
            if ((ret & NewMsgBoxOption.BtnType.Confirm) == NewMsgBoxOption.BtnType.Confirm)
            {
                if (mobileGame != null)
                {
                    WelriToReporter.ReportMobileGameMessageBox(mobileGame, "unload", "confirm", true);
                }
            }
            else if ((ret & NewMsgBoxOption.BtnType.Cancel) == NewMsgBoxOption.BtnType.Cancel)
            {
                if (mobileGame != null)
                {
                    WelriToReporter.ReportMobileGameMessageBox(mobileGame, "unload", "wait", true);
                }
                return;
            }
            else if ((ret & NewMsgBoxOption.BtnType.Close) == NewMsgBoxOption.BtnType.Close)
            {
                if (mobileGame != null)
                {
                    WelriToReporter.ReportMobileGameMessageBox(mobileGame, "unload", "close", true);
                }
                return;
            }
        }

        if (await game.UninstallGame() == GameUninstallResultEnum.Success)
        {
            RemoveGame(game.GameUniqueId, true);
        }
    }

    /// <summary>
    /// Returns true only when the engine is neither installing an update nor requiring a forced
    /// update. Every other path, including any exception, shows feedback or logs and returns false,
    /// so the launch is skipped.
    /// </summary>
    private async ValueTask<bool> EnsureEngineReadyToLaunchMobileGame(MobileGameModel mobileGame)
    {
        try
        {
            // While an engine update is installing, a warning toast is shown and the launch stops
            // without a dialog.
            if (_engineService.EngineStatus == EngineStatusEnum.InstallingUpdate)
            {
                LogHelper.LogError($"[{mobileGame}({mobileGame.GameConfig.PackageName})] 无法启动游戏，引擎正在安装中");
                MsgBoxService.ShowToast(new ToastOption
                {
                    ToastType = ToastType.Warning,
                    ToastText = "模拟器安装中，请安装成功后启动游戏"
                });
                return false;
            }

            if (_engineService.IsForceUpdateRequired())
            {
                LogHelper.LogError($"[{mobileGame}({mobileGame.GameConfig.PackageName})] 无法启动游戏，引擎需要更新");
                // Starts an update check and then shows a single-button dialog. Whatever the user
                // picks, this branch returns false, so the game is not launched this time.
                _engineService.CheckEngineUpdate();
                WelriToReporter.ReportMobileGameMessageBox(mobileGame, "unable_open_game", string.Empty, false);
                NewMsgBoxOption.BtnType ret = default;
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    // EndPoint (0,1) with the default start point at the top makes a vertical
                    // gradient between the two colors for the confirm button.
                    LinearGradientBrush confirmBackground = new LinearGradientBrush { EndPoint = new Point(0, 1) };
                    confirmBackground.GradientStops.Add(new GradientStop(Color.FromRgb(43, 117, 255), 0));
                    confirmBackground.GradientStops.Add(new GradientStop(Color.FromRgb(41, 105, 255), 1));
                    ret = NewMessageBoxService.ShowSync(new NewMsgBoxOption
                    {
                        Title = "无法打开游戏",
                        State = NewMsgBoxOption.TitleState.Normal,
                        Content = "该游戏需要更新模拟器后打开",
                        BtnTypeType = NewMsgBoxOption.BtnType.Confirm,
                        ConfirmBtnText = "立即更新",
                        ConfirmForeground = Brushes.White,
                        ConfirmBackground = confirmBackground
                    });
                });

                if ((ret & NewMsgBoxOption.BtnType.Confirm) == NewMsgBoxOption.BtnType.Confirm)
                {
                    // Confirm starts the engine update and then reports update_now. The caller
                    // still gets false.
                    _engineService.UpdateEngine();
                    WelriToReporter.ReportMobileGameMessageBox(mobileGame, "unable_open_game", "update_now", true);
                }
                else if ((ret & NewMsgBoxOption.BtnType.Close) == NewMsgBoxOption.BtnType.Close)
                {
                    WelriToReporter.ReportMobileGameMessageBox(mobileGame, "unable_open_game", "close", true);
                }

                return false;
            }

            return true;
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{mobileGame}({mobileGame.GameConfig.PackageName})] 无法启动游戏，EnsureEngineReadyToLaunchMobileGame 遇到了异常：{e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Subscribed to each library game's status event and forwards it to this service's
    /// subscribers.
    /// </summary>
    private void OnGameStatusChanged(GameModelBase game)
    {
        GameStatusChanged?.Invoke(game);
    }

    private void OnGamesStatusChanged(IReadOnlyCollection<GameModelBase> games)
    {
        GamesStatusChanged?.Invoke(games);
    }

    /// <summary>
    /// Adds the game unless its unique id is already present, in which case the existing model is
    /// returned and no event fires and nothing is saved. Callers must use the returned model.
    /// </summary>
    private GameModelBase AddGame(GameModelBase game, bool shouldRecord = true)
    {
        if (game == null)
        {
            throw new ArgumentNullException(nameof(game));
        }

        if (string.IsNullOrWhiteSpace(game.GameUniqueId))
        {
            throw new ArgumentException("GameUniqueId cannot be null or empty.", nameof(game));
        }

        lock (_gamesLock)
        {
            if (_games.TryGetValue(game.GameUniqueId, out var existingGame))
            {
                return existingGame;
            }

            // Unsubscribing first makes sure the handler is attached only once, even if the same
            // model instance had been subscribed before.
            game.GameStatusChanged -= OnGameStatusChanged;
            game.GameStatusChanged += OnGameStatusChanged;
            _games[game.GameUniqueId] = game;
        }
        // Raised after leaving the lock, so subscribers may call back into FindGame or GetAllGames
        // without blocking on _gamesLock.
        LibraryListChanged?.Invoke(game, true);

        // Startup restore passes false so the records file is not rewritten for each loaded game.
        // Command paths pass true.
        if (shouldRecord)
        {
            SaveGameRecords();
        }

        return game;
    }

    /// <summary>
    /// Detaches the status handler and drops the entry. The removal event fires only if the id was
    /// present, but with recording on the records are saved even when nothing was removed.
    /// </summary>
    private void RemoveGame(string gameUniqueId, bool shouldRecord = true)
    {
        if (string.IsNullOrWhiteSpace(gameUniqueId))
        {
            return;
        }

        GameModelBase? removedGame = null;
        lock (_gamesLock)
        {
            if (_games.TryGetValue(gameUniqueId, out removedGame))
            {
                removedGame.GameStatusChanged -= OnGameStatusChanged;
                _games.Remove(gameUniqueId);
            }
        }
        if (removedGame != null)
        {
            LibraryListChanged?.Invoke(removedGame, false);
        }

        if (shouldRecord)
        {
            SaveGameRecords();
        }
    }

    /// <summary>
    /// Returns null for a blank id or an unknown id. The lock makes the lookup safe against
    /// concurrent adds and removes.
    /// </summary>
    public GameModelBase? FindGame(string gameUniqueId)
    {
        if (string.IsNullOrWhiteSpace(gameUniqueId))
        {
            return null;
        }

        lock (_gamesLock)
        {
            _games.TryGetValue(gameUniqueId, out var game);
            return game;
        }
    }

    /// <summary>
    /// Returns a copy taken under the lock, so callers can enumerate it while other threads add or
    /// remove games.
    /// </summary>
    public IReadOnlyCollection<GameModelBase> GetAllGames()
    {
        lock (_gamesLock)
        {
            return _games.Values.ToList();
        }
    }

    /// <summary>
    /// Startup sequence: hook the exit save and package events, fix up the saved records against
    /// the installed packages, rebuild the models, publish the snapshot, start the server calls,
    /// feed the title bar, and finally release anyone waiting on _initializeTcs.
    /// </summary>
    public async Task InitializeAsync()
    {
        try
        {
            // The remove-then-add pair keeps a single exit save subscription if initialization
            // runs more than once. The same pattern is used for the package events below.
            BelvaTra.FXService.Instance.ActAppExit -= SaveGameRecords;
            BelvaTra.FXService.Instance.ActAppExit += SaveGameRecords;

            List<SdkAppInfo>? localGames = QuerySdkWrapper.GetInstalledApps();
            // Indexes the installed packages by package name, skipping blank names and keeping the
            // first entry of any duplicate. A null query result gives an empty dictionary.
            Dictionary<string, SdkAppInfo> localMobileGamesByPackage =
                localGames?
                .Where(g => !string.IsNullOrWhiteSpace(g?.PackageName))
                .GroupBy(g => g.PackageName!)
                .ToDictionary(g => g.Key, g => g.First()) ?? new Dictionary<string, SdkAppInfo>();
            QuerySdkWrapper.OtherProductInstalledApp -= OnOtherProductInstalledApp;
            QuerySdkWrapper.OtherProductInstalledApp += OnOtherProductInstalledApp;
            QuerySdkWrapper.OtherProductUninstalledApp -= OnOtherProductUninstalledApp;
            QuerySdkWrapper.OtherProductUninstalledApp += OnOtherProductUninstalledApp;

            // 获取存储记录
            List<GameRecordModel> recordedGames = ReadGameRecords();
            // 先修正已存储的记录，考虑到此时已拿到本地游戏，
            foreach (GameRecordModel recordedGame in recordedGames)
            {
                // Only mobile records are adjusted. For example, a record saved as Installed whose
                // package is no longer present matches none of the earlier branches and becomes
                // None, so it is skipped below. A record saved as InstallError whose package is
                // missing becomes Downloaded.
                if (recordedGame?.GameInfo?.GameType == GameTypeEnum.MobileGame)
                {
                    string packageName = recordedGame.MobileGamePackageName;
                    if (packageName != null && localMobileGamesByPackage.ContainsKey(packageName))
                    {
                        // 如果已安装，修改为已安装
                        recordedGame.GameStatus = GameStatusEnum.Installed;
                        // Removing matched packages leaves only installed packages that have no
                        // record. That remainder is what RestoreUnrecordedLocalGamesAsync later
                        // asks the server about.
                        localMobileGamesByPackage.Remove(packageName);
                    }
                    else if (string.IsNullOrWhiteSpace(packageName))
                    {
                        recordedGame.GameStatus = GameStatusEnum.None;
                    }
                    else if (recordedGame.GameStatus == GameStatusEnum.DownloadError)// 下载失败修改为未下载完成
                    {
                        recordedGame.GameStatus = GameStatusEnum.Paused;
                    }
                    else if (recordedGame.GameStatus == GameStatusEnum.InstallError
                             || recordedGame.GameStatus == GameStatusEnum.Installing)//安装失败和安装中都修改为已下载
                    {
                        recordedGame.GameStatus = GameStatusEnum.Downloaded;
                    }
                    else if (recordedGame.GameStatus != GameStatusEnum.Downloading
                             && recordedGame.GameStatus != GameStatusEnum.Paused
                             && recordedGame.GameStatus != GameStatusEnum.Downloaded)
                    {
                        recordedGame.GameStatus = GameStatusEnum.None;
                    }
                }
            }

            foreach (GameRecordModel recordedGame in recordedGames)
            {
                // Records with status None, whether saved that way or reset above, are dropped
                // instead of being turned into models.
                if (recordedGame == null || recordedGame.GameStatus == GameStatusEnum.None)
                {
                    continue;
                }

                // An interrupted download is rebuilt as Paused and resumed through GetGame without
                // install once the model is in the library.
                bool shouldResumeAfterInitialize = recordedGame.GameStatus == GameStatusEnum.Downloading;
                if (shouldResumeAfterInitialize)
                {
                    recordedGame.GameStatus = GameStatusEnum.Paused;
                }

                GameModelBase? game = null;
                if (recordedGame.GameInfo?.GameType == GameTypeEnum.MobileGame)
                {
                    game = new MobileGameModel(
                        recordedGame.GameInfo,
                        recordedGame.GameStatus,
                        recordedGame.TotalSize,
                        recordedGame.DownloadedSize,
                        recordedGame.DownloadPath,
                        recordedGame.RecentLaunchTime);
                    game.ApplyGameSource(GameSourceEnum.Local);
                }
                else if (recordedGame.GameInfo?.GameType == GameTypeEnum.PCGame)
                {
                    game = new PcGameModel(
                        recordedGame.GameInfo,
                        recordedGame.GameStatus,
                        recordedGame.TotalSize,
                        recordedGame.DownloadedSize,
                        recordedGame.DownloadPath,
                        recordedGame.RecentLaunchTime);
                    game.ApplyGameSource(GameSourceEnum.Local);
                }

                // Records whose game type is neither mobile nor PC leave game null and are
                // skipped.
                if (game != null && game.GameStatus != GameStatusEnum.None)
                {
                    AddGame(game, false);

                    if (shouldResumeAfterInitialize)
                    {
                        // The resume call is not awaited, so startup continues while the download
                        // goes on. The resume is reported right after the call is made.
                        game.GetGame(installAfterDownload: false);
                        WelriToReporter.ReportGameDownloadResumed(game);
                    }
                }
            }

            IReadOnlyCollection<GameModelBase> games = GetAllGames();
            OnGamesStatusChanged(games);

            // The server requests need an open socket. If it is not open yet, a one-time handler
            // on the open event does the same work, guarded by _hasRequestedGamesInitializeOnce.
            if (NetService.Instance.IsHasWsConnected())
            {
                _hasRequestedGamesInitializeOnce = true;
                await RestoreUnrecordedLocalGamesAsync(localMobileGamesByPackage);
                CheckLocalGamesUpdateAsync(localGames);
            }
            else
            {
                EventHandler? onWsOpened = null;
                onWsOpened = async (_, __) =>
                {
                    try
                    {
                        // Unsubscribes itself at the start so later reconnects do not run the
                        // restore again.
                        NetService.Instance.EventWsOpened -= onWsOpened;
                        if (_hasRequestedGamesInitializeOnce)
                        {
                            return;
                        }

                        _hasRequestedGamesInitializeOnce = true;
                        await RestoreUnrecordedLocalGamesAsync(localMobileGamesByPackage);
                        CheckLocalGamesUpdateAsync(localGames);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("NetService EventWsOpened handler failed: " + e.Message);
                    }
                };
                NetService.Instance.EventWsOpened += onWsOpened;
            }

            // Taken from the snapshot made before the server restore, so games restored from the
            // server are not passed to the title bar here.
            List<GameModelBase> downloadedPcGames = games
                .Where((g) => g.GameType == GameTypeEnum.PCGame
                              && g.GameStatus == GameStatusEnum.Downloaded).ToList();
            List<GameModelBase> recentLaunchedPcGames = games
                .Where((g) => g.GameType == GameTypeEnum.PCGame
                              && g.GameStatus == GameStatusEnum.Installed).ToList();
            TitleBarEntryViewModel.Instance.AddDownloadGameForInit(downloadedPcGames);
            TitleBarEntryViewModel.Instance.InitRecentPCGame(recentLaunchedPcGames);

            // Marks startup as done. The catch below stores the exception instead, so waiting
            // launch actions fail with the same error.
            _initializeTcs.TrySetResult(true);
        }
        catch (Exception e)
        {
            _initializeTcs.TrySetException(e);
            throw;
        }
    }

    private Task WaitUntilInitializedAsync()
    {
        return _initializeTcs.Task;
    }

    /// <summary>
    /// A read failure is logged and treated as an empty record list, so startup goes on with no
    /// saved games.
    /// </summary>
    private List<GameRecordModel> ReadGameRecords()
    {
        try
        {
            return GamesRecorder.GetGameRecords();
        }
        catch (Exception e)
        {
            LogHelper.LogError("ReadGameRecords failed: " + e.Message);
            return new List<GameRecordModel>();
        }
    }

    /// <summary>
    /// Builds a record for each current game from a snapshot and writes them all. Failures are
    /// logged and swallowed, because this also runs from the app exit event.
    /// </summary>
    private void SaveGameRecords()
    {
        try
        {
            var games = GetAllGames().Select(game => new GameRecordModel(game)).ToList();
            GamesRecorder.SaveGameRecords(games);
        }
        catch (Exception e)
        {
            LogHelper.LogError("SaveGameRecords failed: " + e.Message);
        }
    }

    /// <summary>
    /// Asks the server to map installed package names to game ids and adds an Installed mobile
    /// model for each match. The task finishes with true only if the response was processed, and an
    /// empty input finishes at once with true.
    /// </summary>
    private Task<bool> RestoreUnrecordedLocalGamesAsync(Dictionary<string, SdkAppInfo> localGames)
    {
        if (localGames == null || localGames.Count <= 0)
        {
            return Task.FromResult(true);
        }

        var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        try
        {
            List<string> gamePackages = localGames.Keys.ToList();
            LogHelper.LogInfo("RestoreUnrecordedLocalGames request, games: " + string.Join(", ", gamePackages));
            SelectGameByPackageReq req = new SelectGameByPackageReq()
            {
                listPackage = gamePackages,
            };
            NetService.Instance.Req(new TafReq()
            {
                reqPack = WupHelper.MakeupPacket(req, "GameBizUI", "selectGameByPackage"),
                OnCallRsp = (obj) =>
                {
                    bool hasUpdatedGameInfos = false;
                    try
                    {
                        // Any transport failure, non-zero return code or missing payload ends the
                        // callback early. The finally block still completes the task with false.
                        if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                        {
                            LogHelper.LogError($"RestoreUnrecordedLocalGames failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, or obj.rspPack is null.");
                            return;
                        }

                        SelectGameByPackageRsp? rsp = WupHelper.PacketToResp<SelectGameByPackageRsp>(obj.rspPack);
                        if (rsp?.listGameInfo == null)
                        {
                            LogHelper.LogError("RestoreUnrecordedLocalGames failed, rsp.listGameInfo is null.");
                            return;
                        }
                        LogHelper.LogInfo("RestoreUnrecordedLocalGames respond, games: " + string.Join(", ", rsp.listGameInfo.Select(x=>x?.adrBundleId)));

                        // Keys on the bundle id and keeps the first game id per duplicate. For
                        // example, two entries for the same bundle with ids 7 and 9 keep 7.
                        Dictionary<string, string> resolvedPackages = rsp.listGameInfo
                            .Where(x => !string.IsNullOrWhiteSpace(x?.adrBundleId))
                            .GroupBy(x => x.adrBundleId!)
                            .ToDictionary(g => g.Key, g => g.First().gameId.ToString());
                        foreach ((string id, string gameId) in resolvedPackages)
                        {
                            try
                            {
                                // Bundle ids the server returns that were not in the request are
                                // skipped.
                                if (!localGames.TryGetValue(id, out var packageInfo))
                                {
                                    continue;
                                }

                                // The config JSON is built from the locally reported package data,
                                // so the model carries the installed version and icon, not server
                                // values.
                                string appJson = JsonSerializer.Serialize(new MobileGameConfig
                                {
                                    PackageName = id,
                                    ShowName = packageInfo.Name,
                                    VersionName = packageInfo.VersionName,
                                    VersionCode = packageInfo.VersionCode,
                                    IconUrl = packageInfo.Icon
                                });
                                MobileGameModel game = new MobileGameModel(
                                    new GameInfo(new GameCommandRequest
                                    {
                                        GameUniqueId = GameUniqueIdGenerator.GetGameUniqueId(GameTypeEnum.MobileGame, gameId),
                                        GameId = gameId,
                                        GameName = packageInfo.Name,
                                        GameType = GameTypeEnum.MobileGame,
                                        AppJson = appJson,
                                        GameLandingUrl = string.Empty,
                                        AttributionInfo = null,
                                    }),
                                    GameStatusEnum.Installed,
                                    0,
                                    0,
                                    string.Empty,
                                    0);
                                game.ApplyGameSource(GameSourceEnum.Local);
                                // If a model with this unique id already exists, AddGame keeps the
                                // existing one and this new model is dropped. A failure for one
                                // package is logged and the loop moves on.
                                AddGame(game, false);
                            }
                            catch (Exception e)
                            {
                                LogHelper.LogError($"RestoreUnrecordedLocalGames set game({id}) info failed: " + e.Message);
                            }
                        }

                        IReadOnlyCollection<GameModelBase> games = GetAllGames();
                        OnGamesStatusChanged(games);
                        hasUpdatedGameInfos = true;
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("RestoreUnrecordedLocalGames failed at rsp: " + e.Message);
                    }
                    finally
                    {
                        tcs.TrySetResult(hasUpdatedGameInfos);
                    }
                }
            });
        }
        catch (Exception e)
        {
            LogHelper.LogError("RestoreUnrecordedLocalGames failed: " + e.Message);
            tcs.TrySetResult(false);
        }
        return tcs.Task;
    }

    /// <summary>
    /// Sends the installed package versions to the server and applies any reported updates to
    /// matching mobile models. The result follows the same true or false rule as the restore
    /// request.
    /// </summary>
    private Task<bool> CheckLocalGamesUpdateAsync(List<SdkAppInfo> localGames)
    {
        if (localGames == null || localGames.Count <= 0)
        {
            return Task.FromResult(true);
        }

        var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        try
        {
            StringBuilder sb = new("CheckLocalGamesUpdate request, games: ");
            
            List<UploadUserDownloadThirdGameDetailReq> locals = new List<UploadUserDownloadThirdGameDetailReq>();
            foreach (SdkAppInfo p in localGames)
            {
                // Only packages whose version code parses as an integer are sent. For example, 120
                // is included and 1.2.0 is skipped, but both leave the request list unchanged
                // otherwise.
                if (int.TryParse(p.VersionCode, out int versionCode))
                {
                    locals.Add(new UploadUserDownloadThirdGameDetailReq
                    {
                        packageName = p.PackageName,
                        version = p.VersionName,
                        versionCode = versionCode
                    });
                    sb.Append($"{p.PackageName}_{p.VersionName}_{versionCode}; ");
                }
            }
            LogHelper.LogInfo(sb.ToString());
            GetGameUpdateAllReq req = new GetGameUpdateAllReq()
            {
                tId = BelvaTra.FXService.Instance.UserId(false),
                locals = locals
            };
            NetService.Instance.Req(new TafReq()
            {
                reqPack = WupHelper.MakeupPacket(req, "webGameCenterui", "getGameUpdateAll"),
                OnCallRsp = (obj) =>
                {
                    bool hasUpdatedGameInfos = false;
                    try
                    {
                        if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                        {
                            LogHelper.LogError($"CheckLocalGamesUpdate failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, or obj.rspPack is null.");
                            return;
                        }

                        GetGameUpdateAllRsp? rsp = WupHelper.PacketToResp<GetGameUpdateAllRsp>(obj.rspPack);
                        // A null response or a null response block gives a null res, which also
                        // counts as non-zero and is logged as a failure.
                        if (rsp?.response?.res != 0)
                        {
                            LogHelper.LogError($"CheckLocalGamesUpdate failed, res is {rsp?.response?.res}, msg is {rsp?.response?.msg}.");
                            return;
                        }
                        if (rsp?.updateInfos == null)
                        {
                            LogHelper.LogError("CheckLocalGamesUpdate failed, rsp.updateInfos is null.");
                            return;
                        }

                        StringBuilder sb = new("CheckLocalGamesUpdate respond, games: ");
                        foreach (GameUpdatePushInfo info in rsp.updateInfos)
                        {
                            try
                            {
                                sb.Append($"{info.packageName}_{info.gameId}_{info.versionName}_{info.versionCode}_{info.pcDownloadUrl}; ");
                                if (string.IsNullOrWhiteSpace(info.packageName))
                                {
                                    continue;
                                }
                                // Throwing here only ends this item. The per-item catch logs it
                                // and the loop goes on to the next update entry.
                                MobileGameModel game = FindMobileGameByPackageName(info.packageName)
                                    ?? throw new Exception($"Can't find the local game with package name: {info.packageName}");
                                // Built from the server update info, so the download URL, MD5,
                                // version and upgrade size come from the update and not from the
                                // installed package.
                                MobileGameConfig gameConfig = new MobileGameConfig()
                                {
                                    AppId = "",
                                    PackageName = info.packageName,
                                    ShowName = info.gameName,
                                    PackageMd5 = info.adrFileMd5,
                                    VersionName = info.versionName,
                                    VersionCode = info.versionCode.ToString(),
                                    GameId =  info.gameId.ToString(),
                                    DeepLink = "",
                                    ApkUrl = info.pcDownloadUrl,
                                    IconUrl = info.gameIcon,
                                    PackageSize = info.upgradeSize.ToString(),
                                };
                                string appJson = JsonSerializer.Serialize(gameConfig);
                                GameInfo newGameInfo = new GameInfo(new GameCommandRequest
                                {
                                    GameUniqueId = GameUniqueIdGenerator.GetGameUniqueId(GameTypeEnum.MobileGame, gameConfig.GameId),
                                    GameId = gameConfig.GameId,
                                    GameName = gameConfig.ShowName,
                                    GameType = GameTypeEnum.MobileGame,
                                    AppJson = appJson,
                                    GameLandingUrl = string.Empty,
                                    AttributionInfo = null,
                                });
                                // 此时并不确定游戏是否已经下载成功，先当作需要更新的游戏
                                if (!game.TryApplyGameUpdateInfo(newGameInfo))
                                {
                                    throw new Exception($"TryApplyGameUpdateInfo failed, current status is {game.GameStatus}");
                                }
                            }
                            catch (Exception e)
                            {
                                LogHelper.LogError($"CheckLocalGamesUpdate set game({info?.gameName}) update info failed: " + e.Message);
                            }
                        }

                        LogHelper.LogInfo(sb.ToString());
                        hasUpdatedGameInfos = true;
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("CheckLocalGamesUpdate failed at rsp: " + e.Message);
                    }
                    finally
                    {
                        tcs.TrySetResult(hasUpdatedGameInfos);
                    }
                }
            });
        }
        catch (Exception e)
        {
            LogHelper.LogError("CheckLocalGamesUpdate failed: " + e.Message);
            tcs.TrySetResult(false);
        }
        return tcs.Task;
    }

    /// <summary>
    /// 其他产品/运行时安装了包。
    /// </summary>
    private void OnOtherProductInstalledApp(string packageName)
    {
        try
        {
            LogHelper.LogInfo($"OtherProductInstalledApp received, packageName: {packageName}");
            if (string.IsNullOrWhiteSpace(packageName))
            {
                return;
            }

            SdkAppInfo packageInfo = QuerySdkWrapper.GetAppInfoByPackageName(packageName)
                                     ?? throw new Exception("GetAppInfoByPackageName failed");
            if (FindMobileGameByPackageName(packageName) != null)
            {
                LogHelper.LogInfo("OtherProductInstalledApp ignored, game already exists");
                return;
            }
            // Not awaited. The model appears later, when the server response is handled in the
            // callback.
            RestoreUnrecordedLocalGamesAsync(new Dictionary<string, SdkAppInfo> {{packageName, packageInfo}});
        }
        catch (Exception e)
        {
            LogHelper.LogError("OnOtherProductInstalledApp failed: " + e.Message);
        }
    }

    /// <summary>
    /// 其他产品/运行时卸载了包。
    /// </summary>
    private async void OnOtherProductUninstalledApp(string packageName)
    {
        try
        {
            LogHelper.LogInfo($"OtherProductUninstalledApp received, packageName: {packageName}");
            if (string.IsNullOrWhiteSpace(packageName))
            {
                return;
            }

            MobileGameModel? existingGame = FindMobileGameByPackageName(packageName);
            if (existingGame == null)
            {
                LogHelper.LogInfo($"OtherProductUninstalledApp ignored, game not found: {packageName}");
                return;
            }

            // The model's own uninstall runs, and the entry leaves the library with a records save
            // only on Success.
            GameUninstallResultEnum result = await existingGame.UninstallGame();
            if (result == GameUninstallResultEnum.Success)
            {
                RemoveGame(existingGame.GameUniqueId);
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError("OnOtherProductUninstalledApp failed: " + e.Message);
        }
    }

    /// <summary>
    /// Linear scan under the lock that returns the first mobile model whose configured package name
    /// matches exactly. The ordinal comparison is case-sensitive, and models with no config never
    /// match.
    /// </summary>
    private MobileGameModel? FindMobileGameByPackageName(string packageName)
    {
        if (string.IsNullOrWhiteSpace(packageName))
        {
            return null;
        }

        lock (_gamesLock)
        {
            foreach (GameModelBase game in _games.Values)
            {
                if (game is MobileGameModel mobileGame
                    && string.Equals(mobileGame.GameConfig?.PackageName, packageName, StringComparison.Ordinal))
                {
                    return mobileGame;
                }
            }
        }

        return null;
    }
}
