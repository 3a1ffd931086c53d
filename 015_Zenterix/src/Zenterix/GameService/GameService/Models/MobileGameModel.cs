/*
 * Models one mobile game package through its life: parsing its app JSON into a MobileGameConfig,
 * downloading the package (alone or together with the engine installer), checking and installing
 * it through the engine SDK, then launching, pausing, cancelling, deleting and uninstalling it.
 * The commands read and write the inherited GameStatus, TotalSize, DownloadedSize, DownloadSpeed
 * and DownloadPath, and several of them put back the status captured on entry when they give up.
 * GetGame runs the checks and hands off to DownloadGame, which picks DownloadGameOnly or
 * DownloadGameWithEngine. Both of those stream progress callbacks and then, when allowed, call
 * InstallGame, which may launch the game. The download methods fill _downloadTaskIds, and pause,
 * cancel, delete and ResetGame act on the ids stored there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using Zenterix.GameServerProxy;
using Zenterix.GameServerProxy.Models;
using Zenterix.GameService.GameService.Helpers;
using BelvaTra.MsgBox;

namespace Zenterix.GameService.GameService.Models;

/// <summary>
/// Status, sizes and path come from GameModelBase; this subclass adds the parsed package config and
/// the bookkeeping for its download tasks.
/// </summary>
internal class MobileGameModel : GameModelBase
{
    /// <summary>
    /// Replaced together with GameInfo only by TryApplyGameInfo and TryApplyGameUpdateInfo; GetGame
    /// fills a separate MobileGameConfig from it with CopyFrom and works on that object rather than
    /// on this property.
    /// </summary>
    public MobileGameConfig GameConfig { get; private set; }

    /// <summary>
    /// A new model starts with status None, zero sizes, an empty download path and the current
    /// local time as Unix milliseconds for the recent launch time.
    /// </summary>
    public MobileGameModel(GameInfo gameInfo)
        : this(gameInfo, GameStatusEnum.None, 0, 0, string.Empty, new DateTimeOffset(DateTime.Now).ToUnixTimeMilliseconds())
    {
    }

    /// <summary>
    /// Holds the ids DownloadWrapper returned for the current download: one in the package-only
    /// path, and one per DownloadItem in the combined path. It is cleared before each new start and
    /// after cancel or delete; pause and ResetGame leave it filled.
    /// </summary>
    private readonly List<int> _downloadTaskIds = new();

    /// <summary>
    /// Each GetGame call sets this, and it is read only after a download finishes, so the value
    /// from the most recent GetGame call decides whether installation follows.
    /// </summary>
    private bool _installAfterDownload = true;

    /// <summary>
    /// Parsing can throw for empty or invalid AppJson, so this constructor does not return unless a
    /// config could be built.
    /// </summary>
    public MobileGameModel(GameInfo gameInfo, GameStatusEnum initialGameStatus, long initialTotalSize, long initialDownloadedSize, string initialDownloadPath, long initialRecentLaunchTime)
        : base(gameInfo, initialGameStatus, initialTotalSize, initialDownloadedSize, initialDownloadPath, initialRecentLaunchTime)
    {
        // May also fill an empty GameName on the passed gameInfo from the parsed config before the
        // base class's copy is used.
        var gameConfig = GetMobileGameConfigFromGameInfo(gameInfo);
        GameConfig = gameConfig;
    }

    public override bool TryApplyGameInfo(GameInfo gameInfo)
    {
        // 运行时尝试刷新游戏信息，立即返回 false 即可
        if (GameStatus != GameStatusEnum.None)
        {
            // Any other status, for example Downloading or Installed, leaves both GameInfo and
            // GameConfig untouched.
            return false;
        }

        ValidateGameInfoForApply(gameInfo);
        // Parsing runs before either property is assigned, so a parse exception leaves the current
        // GameInfo and GameConfig as they were.
        var gameConfig = GetMobileGameConfigFromGameInfo(gameInfo);
        GameInfo = gameInfo;
        GameConfig = gameConfig;
        return true;
    }

    /// <summary>
    /// Accepts new info only for a game that is Installed or already NeedUpdate, and marks it
    /// NeedUpdate; in every other status it returns false and changes nothing.
    /// </summary>
    public bool TryApplyGameUpdateInfo(GameInfo gameInfo)
    {
        if (GameStatus is GameStatusEnum.Installed or GameStatusEnum.NeedUpdate)
        {
            ValidateGameInfoForApply(gameInfo);
            var gameConfig = GetMobileGameConfigFromGameInfo(gameInfo);
            GameInfo = gameInfo;
            GameConfig = gameConfig;
            GameStatus = GameStatusEnum.NeedUpdate;
            return true;
        }

        return false;
    }

    public override void ApplyGameSource(GameSourceEnum source)
    {
        GameSource = source;
    }

    public override string ToString()
    {
        // Used as the log prefix, for example "Name(123)" for a game named Name with unique id
        // 123.
        return $"{GameInfo.GameName}({GameInfo.GameUniqueId})";
    }

    #region 控制指令

    /// <summary>
    /// 安装游戏
    /// </summary>
    public override async ValueTask GetGame(bool installAfterDownload)
    {
        // Any status captured below is restored on most refusals, so a check that fails leaves the
        // game in its previous state and not stuck in Downloading.
        _installAfterDownload = installAfterDownload;
        // The download and install steps receive this object, so reassigning GameConfig later does
        // not replace the package URL, MD5 or version they use.
        var gameConfig = new MobileGameConfig();
        gameConfig.CopyFrom(GameConfig);
        // Restored on the hardware, non-silent disk space, server start and exception paths; the
        // empty-config path sets DownloadError instead.
        var statusCache = GameStatus;
        try
        {
            // True means this get is an update of an installed package; it picks the dialog
            // wording and is passed to every download and install report.
            var isInstalled = QuerySdkWrapper.IsAppInstalled(gameConfig.PackageName);
            LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 准备获取游戏，当前状态 {GameStatus}，当前来源 {GameSource}，是否为更新 {isInstalled}，ApkMD5：{GameConfig.PackageMd5}");
            // The click is reported before the checks below, so it is sent even when a later check
            // refuses the request.
            if (GameStatus == GameStatusEnum.None || GameStatus == GameStatusEnum.NeedUpdate)
            {
                WelriToReporter.ReportMobileGameDownloadClicked(this, isInstalled);
            }
            // Nothing has been changed yet at this point, so returning leaves the status as it is.
            if (!GameStatus.IsAbleToGet())
            {
                LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法获取游戏，当前状态 {GameStatus} 不允许获取");
                return;
            }
            // A Downloaded game keeps its status so the download step can find the file and go
            // straight on to installation.
            if (GameStatus != GameStatusEnum.Downloaded)
            {
                GameStatus = GameStatusEnum.Downloading;
            }
            if (!GameSource.IsSilence())
            {
                // 如果不是静默安装/下载，则需要给予提示框
                if (!DeviceRequirementHelper.Instance.CheckHardwareTip(isInstalled ? "无法更新游戏" : "无法下载游戏"))
                {
                    LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法获取游戏，{DeviceRequirementHelper.Instance.HardwareTip}");
                    // Reverts the Downloading status set above so a hardware refusal leaves no
                    // trace.
                    GameStatus = statusCache;
                    return;
                }
            }
            if (gameConfig.IsEmpty())
            {
                // A config with no download link is shown as a download error, not reverted, so
                // the user sees why nothing happened.
                LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法获取游戏，ApkInfo 没有下载链接");
                GameStatus = GameStatusEnum.DownloadError;
                return;
            }
            // Silent requests end in Paused without any prompt; other requests revert the status
            // and show a blocking dialog that is reported both when it opens and when it closes.
            if (!DiskSpaceHelper.CheckSpaceForMobileGame(gameConfig, out var needGB, out var freeGB))
            {
                LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法获取游戏，当前剩余空间 {freeGB}G，需要 {needGB}G");
                // 如果不是静默安装/下载，则需要给予提示框
                if (GameSource.IsSilence())
                {
                    GameStatus = GameStatusEnum.Paused;
                }
                else
                {
                    GameStatus = statusCache;
                    WelriToReporter.ReportMobileGameMessageBox(this, "space_lack", string.Empty, false);
                    // Unknown stays in place if the dialog call never assigns a result, and it
                    // then counts as "close".
                    var ret = NewMsgBoxOption.BtnType.Unknown;
                    // The dialog has to run on the WPF dispatcher thread; awaiting it keeps
                    // GetGame waiting until the user dismisses it.
                    await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        ret = NewMessageBoxService.ShowSync(new NewMsgBoxOption
                        {
                            Title = "C盘空间不足",
                            State = NewMsgBoxOption.TitleState.Warn,
                            Content = "无法下载必要组件，请释放空间后再试",
                            BtnTypeType = NewMsgBoxOption.BtnType.ConfirmOnly,
                            ConfirmBtnText = "好的"
                        });
                    });
                    // The result is tested as bit flags: the choice counts as confirmed only when
                    // every Confirm bit is set in ret, otherwise it is reported as "close".
                    var isConfirm = (ret & NewMsgBoxOption.BtnType.Confirm) == NewMsgBoxOption.BtnType.Confirm;
                    WelriToReporter.ReportMobileGameMessageBox(this, "space_lack", isConfirm ? "confirm" : "close", true);
                }
                return;
            }
            // Silent requests go on even when the server is not running; in that case the download
            // still runs, and the install step later skips installation because the server check
            // fails.
            if (!EngineSdkWrapper.Instance.IsServerRunning() && !GameSource.IsSilence())
            {
                // 如果是静默安装/下载，则不能阻塞等待，应由外部保证引擎启动
                var started = await EngineSdkWrapper.Instance.StartServer();
                if (!started)
                {
                    LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法获取游戏，GameServer 没能启动");
                    GameStatus = statusCache;
                    return;
                }
            }

            // Not awaited: GetGame returns once DownloadGame reaches its Task.Run. By then the
            // start reports have been sent and DownloadPath has been set, while the download and
            // install continue in the background and catch their own exceptions.
            DownloadGame(gameConfig, isInstalled);
        }
        catch (Exception e)
        {
            // Any exception puts back the entry status. A CancelUacException also shows a
            // permission dialog. An exception thrown while that dialog is shown is only logged, so
            // none escapes GetGame.
            LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法获取游戏，遇到了异常：{e.Message}");
            GameStatus = statusCache;
            if (e is CancelUacException)
            {
                try
                {
                    WelriToReporter.ReportMobileGameMessageBox(this, "uac_empower", string.Empty, false);
                    var ret = NewMsgBoxOption.BtnType.Unknown;
                    await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        ret = NewMessageBoxService.ShowSync(new NewMsgBoxOption
                        {
                            Title = "下载失败，请授予权限",
                            State = NewMsgBoxOption.TitleState.Warn,
                            Content = "请在弹窗中点击“是”\r\n授权权限仅用于打开游戏列表",
                            BtnTypeType = NewMsgBoxOption.BtnType.ConfirmOnly,
                            ConfirmBtnText = "好的"
                        });
                    });
                    var isConfirm = (ret & NewMsgBoxOption.BtnType.Confirm) == NewMsgBoxOption.BtnType.Confirm;
                    WelriToReporter.ReportMobileGameMessageBox(this, "uac_empower", isConfirm ? "confirm" : "close", true);
                }
                catch (Exception exception)
                {
                    LogHelper.LogError(exception.Message);
                }
            }
        }
    }

    /// <summary>
    /// 暂停游戏下载
    /// </summary>
    public override async ValueTask PauseDownloadingGame()
    {
        // Status and speed change before the tasks are paused, so the UI shows Paused at once.
        // When the Paused callback then arrives, the streaming loop returns without touching the
        // status. The ids stay in the list so a later cancel or delete can still reach these
        // tasks.
        try
        {
            LogHelper.LogInfo($"[{this}({GameConfig.PackageName})] 开始暂停下载");
            DownloadSpeed = 0;
            GameStatus = GameStatusEnum.Paused;
            foreach (var taskId in _downloadTaskIds)
            {
                await DownloadWrapper.Instance.PauseDownload(taskId);
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}({GameConfig.PackageName})] 暂停下载失败，遇到了异常：{e.Message}");
        }
    }

    /// <summary>
    /// 取消下载，释放下载相关资源
    /// </summary>
    public override async ValueTask CancelDownloadingGame()
    {
        try
        {
            // Read before ResetGame runs, because ResetGame sets the status to None and an update
            // must then be put back to NeedUpdate.
            var isInstalled = QuerySdkWrapper.IsAppInstalled(GameConfig.PackageName);
            LogHelper.LogInfo($"[{this}({GameConfig.PackageName})] 开始取消下载，是否为更新：{isInstalled}");
            // 如果引擎已经安装或是更新，在取消下载的时候应回归未安装/静默安装前的状态
            await ResetGame();
            if (isInstalled)
            {
                GameStatus = GameStatusEnum.NeedUpdate;
            }

            foreach (var taskId in _downloadTaskIds)
            {
                await DownloadWrapper.Instance.CancelDownload(taskId);
            }
            _downloadTaskIds.Clear();
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}({GameConfig.PackageName})] 取消下载失败，遇到了异常：{e.Message}");
        }
    }

    /// <summary>
    /// 删除已经下载的游戏
    /// </summary>
    public override async ValueTask DeleteDownloadedGame()
    {
        try
        {
            var isInstalled = QuerySdkWrapper.IsAppInstalled(GameConfig.PackageName);
            LogHelper.LogInfo($"[{this}({GameConfig.PackageName})] 开始删除下载，是否为更新：{isInstalled}");
            // 尝试删除临时下载的文件和当前指定的安装文件（如果已经处于已下载状态）
            FileHelper.TryDeleteFile(Path.Combine(FileHelper.GetDownloadTempDir(), $"{GameConfig.PackageName}-{GameConfig.VersionName}.apk"));
            // Must run before ResetGame, which sets DownloadPath to an empty string.
            FileHelper.TryDeleteFile(DownloadPath);
            // 如果引擎已经安装或是更新，在删除下载的时候应回归未安装/静默安装前的状态
            await ResetGame();
            if (isInstalled)
            {
                GameStatus = GameStatusEnum.NeedUpdate;
            }

            foreach (var taskId in _downloadTaskIds)
            {
                await DownloadWrapper.Instance.CancelDownload(taskId);
            }
            _downloadTaskIds.Clear();
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}({GameConfig.PackageName})] 删除下载失败，遇到了异常：{e.Message}");
        }
    }

    /// <summary>
    /// 启动游戏
    /// </summary>
    public override async ValueTask<GameLaunchResultEnum> LaunchGame(string launchFrom = "normal")
    {
        // Put back when the hardware check fails and when any exception occurs, including a false
        // launch result, which is turned into an exception below.
        var statusCache = GameStatus;
        try
        {
            LogHelper.LogInfo($"[{this}({GameConfig.PackageName})] 准备启动游戏，当前状态 {GameStatus}");
            if (!GameStatus.IsGameReady())
            {
                LogHelper.LogError($"[{this}({GameConfig.PackageName})] 无法启动游戏，当前状态 {GameStatus} 不允许启动");
                return GameLaunchResultEnum.Failed;
            }
            // 启动游戏的时候，启动中和运行中不应覆盖
            var needShowLaunching = GameStatus != GameStatusEnum.Running && GameStatus != GameStatusEnum.Launching;
            if (needShowLaunching)
            {
                GameStatus = GameStatusEnum.Launching;
            }
            // 对于硬件不满足要求的情形，游戏状态应维持在原有状态
            if (!DeviceRequirementHelper.Instance.CheckHardwareTip("无法启动游戏"))
            {
                LogHelper.LogError($"[{this}({GameConfig.PackageName})] 无法启动游戏，{DeviceRequirementHelper.Instance.HardwareTip}");
                GameStatus = statusCache;
                return GameLaunchResultEnum.Failed;
            }
            // Sent only after the hardware check passes, so a refused launch produces no start
            // event.
            GameBackendReporter.ReportGameEvent(this, GameTaskType.StartLaunching);
            if (needShowLaunching)
            {
                // Changed only for a fresh launch, so bringing an already running game forward
                // does not reorder it by recent launch time.
                RecentLaunchTime = new DateTimeOffset(DateTime.Now).ToUnixTimeMilliseconds();
            }
            LogHelper.LogInfo($"[{this}({GameConfig.PackageName})] 开始启动游戏");
            // 统一使用引擎 SDK 启动游戏
            var launchResult = await EngineSdkWrapper.Instance.LaunchAppAsync(GameConfig.PackageName, new SdkAppLaunchInfoForLaunch
            {
                DeepLink = ""
            });
            LogHelper.LogInfo($"[{this}({GameConfig.PackageName})] 启动游戏结束，结果 {launchResult}");
            // Both the report and the quality metric are sent for success and for failure.
            WelriToReporter.ReportMobileGameLaunchResult(this, launchResult);
            MetricReporter.ReportAppLaunchQuality(launchResult ? MetricReporter.AppLaunchInvokeResult.Successful : MetricReporter.AppLaunchInvokeResult.Failed, GameConfig.PackageName, string.Empty);
            if (launchResult)
            {
                if (needShowLaunching)
                {
                    // The monitor's callback decides the status from now on: foreground means
                    // Running, anything else means Installed.
                    MobileGameLifecycleMonitor.Instance.Add(this, launchFrom, running =>
                    {
                        // 进入前台表示启动成功可以改为运行中，非前台要么进程退出要么进程不在，统一改成已经安装
                        GameStatus = running ? GameStatusEnum.Running : GameStatusEnum.Installed;
                    });
                    // The lifecycle report is sent only when the monitor has a session id for this
                    // game.
                    if (MobileGameLifecycleMonitor.Instance.TryGetSessionId(GameUniqueId, out var sessionId))
                    {
                        WelriToReporter.ReportMobileGameLifecycle(this, sessionId, launchFrom, 1);
                    }
                }
            }
            else
            {
                // Turns a false result into an exception so the catch block below puts back the
                // status and reports the failure with its message.
                throw new Exception("游戏启动失败");
            }
            return GameLaunchResultEnum.Success;
        }
        catch (Exception e)
        {
            GameStatus = statusCache;
            LogHelper.LogError($"[{this}({GameConfig.PackageName})] 无法启动游戏，遇到了异常：{e.Message}");
            MetricReporter.ReportAppLaunchQuality(MetricReporter.AppLaunchInvokeResult.Failed, GameConfig.PackageName, e.Message);
            // A refused permission prompt returns Canceled rather than Failed, after a dialog
            // asking the user to grant it.
            if (e is CancelUacException)
            {
                try
                {
                    WelriToReporter.ReportMobileGameMessageBox(this, "uac_empower", string.Empty, false);
                    var ret = NewMsgBoxOption.BtnType.Unknown;
                    await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        ret = NewMessageBoxService.ShowSync(new NewMsgBoxOption
                        {
                            Title = "打开失败，请授予权限",
                            State = NewMsgBoxOption.TitleState.Warn,
                            Content = "请在弹窗中点击“是”\r\n授权权限仅用于打开游戏列表",
                            BtnTypeType = NewMsgBoxOption.BtnType.ConfirmOnly,
                            ConfirmBtnText = "好的"
                        });
                    });
                    var isConfirm = (ret & NewMsgBoxOption.BtnType.Confirm) == NewMsgBoxOption.BtnType.Confirm;
                    WelriToReporter.ReportMobileGameMessageBox(this, "uac_empower", isConfirm ? "confirm" : "close", true);
                }
                catch (Exception exception)
                {
                    LogHelper.LogError(exception.Message);
                }
                return GameLaunchResultEnum.Canceled;
            }
            return GameLaunchResultEnum.Failed;
        }
    }

    /// <summary>
    /// 卸载游戏
    /// </summary>
    /// <returns>TRUE：已经卸载，FALSE：未卸载成功</returns>
    public override async ValueTask<GameUninstallResultEnum> UninstallGame()
    {
        // Times only the SDK uninstall call, for the quality metric; stopping a stopwatch that is
        // already stopped has no effect, so the repeated Stop calls are harmless.
        var stopwatch = new Stopwatch();
        var statusCache = GameStatus;
        try
        {
            LogHelper.LogInfo($"[{this}({GameConfig.PackageName})] 开始卸载游戏，当前状态 {GameStatus}");
            GameStatus = GameStatusEnum.Uninstalling;
            GameBackendReporter.ReportGameEvent(this, GameTaskType.StartUninstalling);
            stopwatch.Start();
            var result = await EngineSdkWrapper.Instance.UninstallAppAsync(GameConfig.PackageName);
            stopwatch.Stop();
            LogHelper.LogInfo($"[{this}({GameConfig.PackageName})] 卸载游戏结束，结果 {result}");
            WelriToReporter.ReportMobileGameUninstallResult(this, result);
            MetricReporter.ReportAppUninstallQuality(result ? MetricReporter.AppUninstallResult.Successful : MetricReporter.AppUninstallResult.Failed, GameConfig.PackageName, string.Empty, stopwatch.ElapsedMilliseconds);
            // On success the desktop shortcut is removed and ResetGame returns the model to None
            // with zero sizes; on failure the entry status is put back.
            if (result)
            {
                GameBackendReporter.ReportGameEvent(this, GameTaskType.UninstallSuccess);
                DesktopShortcutHelper.DeleteDesktopShortcut(GameUniqueId, GameInfo.GameName);
                await ResetGame();
            }
            else
            {
                GameStatus = statusCache;
            }
            return result ? GameUninstallResultEnum.Success : GameUninstallResultEnum.Failed;
        }
        catch (Exception e)
        {
            GameStatus = statusCache;
            LogHelper.LogError($"[{this}({GameConfig.PackageName})] 卸载游戏失败，遇到了异常：{e.Message}");
            stopwatch.Stop();
            MetricReporter.ReportAppUninstallQuality(MetricReporter.AppUninstallResult.Failed, GameConfig.PackageName, e.Message, stopwatch.ElapsedMilliseconds);
            if (e is CancelUacException)
            {
                try
                {
                    WelriToReporter.ReportMobileGameMessageBox(this, "uac_empower", string.Empty, false);
                    var ret = NewMsgBoxOption.BtnType.Unknown;
                    await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        ret = NewMessageBoxService.ShowSync(new NewMsgBoxOption
                        {
                            Title = "卸载失败，请授予权限",
                            State = NewMsgBoxOption.TitleState.Warn,
                            Content = "请在弹窗中点击“是”\r\n授权权限仅用于打开游戏列表",
                            BtnTypeType = NewMsgBoxOption.BtnType.ConfirmOnly,
                            ConfirmBtnText = "好的"
                        });
                    });
                    var isConfirm = (ret & NewMsgBoxOption.BtnType.Confirm) == NewMsgBoxOption.BtnType.Confirm;
                    WelriToReporter.ReportMobileGameMessageBox(this, "uac_empower", isConfirm ? "confirm" : "close", true);
                }
                catch (Exception exception)
                {
                    LogHelper.LogError(exception.Message);
                }
                // A refused permission prompt yields Canceled; every other exception yields
                // Failed.
                return GameUninstallResultEnum.Canceled;
            }
            return GameUninstallResultEnum.Failed;
        }
        finally
        {
            stopwatch.Stop();
        }
    }

    #endregion

    #region 内部逻辑

    private async ValueTask DownloadGame(MobileGameConfig gameConfig, bool isInstalled)
    {
        // These reports and the path generation run on the caller's thread before the Task.Run,
        // that is, before GetGame returns.
        GameBackendReporter.ReportGameDownloadEvent(this);
        GameBackendReporter.ReportGameEvent(this, GameTaskType.StartDownloading);
        // 在没有下载路径的情形下生成一个新的下载路径
        if (string.IsNullOrWhiteSpace(DownloadPath))
        {
            DownloadPath = Path.Combine(FileHelper.GetDownloadTempDir(), $"{gameConfig.PackageName}-{gameConfig.VersionName}.apk");
        }
        // The lambda captures this copy, so clearing DownloadPath during the download does not
        // change where the file is written.
        var downloadPath = DownloadPath;
        // The download and install work runs on the thread pool, so the status and size properties
        // are set from a pool thread from here on.
        await Task.Run(async () =>
        {
            try
            {
                var engineInstalled = QuerySdkWrapper.IsEngineInstalled();
                var fixOghEnv = QuerySdkWrapper.CheckFixOghEnv();
                LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 准备开始下载，EngineInstalled: {engineInstalled}, NeedFixOghEnv: {fixOghEnv}");
                // Package-only download happens only when the engine is installed and needs no
                // repair; a missing engine, or an installed engine that needs repair, takes the
                // combined path.
                if (engineInstalled && !fixOghEnv)
                {
                    await DownloadGameOnly(gameConfig, downloadPath, isInstalled);
                }
                else
                {
                    await DownloadGameWithEngine(gameConfig, downloadPath, isInstalled);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法下载游戏，遇到了异常：{e.Message}");
                GameStatus = GameStatusEnum.DownloadError;
            }
        });
    }

    // 独立下载游戏（不包含下载引擎）
    private async ValueTask DownloadGameOnly(MobileGameConfig gameConfig, string apkDownloadPath, bool isInstalled)
    {
        // The stopwatch starts only for a fresh download; a resumed one reports an elapsed time of
        // 0 because a stopwatch that never started reads zero.
        var stopwatch = new Stopwatch();
        try
        {
            // 在没有下载游戏或下载失败的情形下，需要进行下载
            if (!File.Exists(apkDownloadPath))
            {
                LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 开始下载游戏，{apkDownloadPath}");
                GameStatus = GameStatusEnum.Downloading;
                // A record for this URL means the download resumes, so the continue report is sent
                // instead of the start report.
                var haveDownloadRecord = await DownloadWrapper.Instance.HaveDownloadRecord(gameConfig.ApkUrl);
                if (!haveDownloadRecord)
                {
                    WelriToReporter.ReportMobileGameDownloadStart(this, isInstalled);
                    stopwatch.Start();
                }
                else
                {
                    WelriToReporter.ReportMobileGameDownloadContinue(this, isInstalled);
                }

                // 启动下载
                var taskId = await DownloadWrapper.Instance.StartDownload(gameConfig.ApkUrl, apkDownloadPath);

                // Only the task started here is tracked, so pause and cancel act on it alone.
                _downloadTaskIds.Clear();
                _downloadTaskIds.Add(taskId);

                // await using disposes the enumerator on every exit from the loop, including the
                // returns and throws inside it.
                await using var callbackInfoEnumerator = DownloadWrapper.Instance.GetDownloadInfoAsync(taskId).GetAsyncEnumerator();
                while (await callbackInfoEnumerator.MoveNextAsync())
                {
                    var callbackInfo = callbackInfoEnumerator.Current;
                    if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Downloading)
                    {
                        // Callbacks whose three values are all zero are ignored, so they do not
                        // reset the shown progress; for example 0/0/0 is skipped, while
                        // 500/1000/20 updates all three values.
                        if (callbackInfo.TotalSize != 0 || callbackInfo.DownloadedSize != 0 || callbackInfo.Speed != 0)
                        {
                            TotalSize = callbackInfo.TotalSize;
                            DownloadedSize = callbackInfo.DownloadedSize;
                            DownloadSpeed = callbackInfo.Speed;
                        }
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Failed)
                    {
                        stopwatch.Stop();
                        WelriToReporter.ReportMobileGameDownloadFailed(this, isInstalled, "0");
                        MetricReporter.ReportAppDownloadQuality(MetricReporter.AppDownloadResult.Failed, gameConfig.PackageName, gameConfig.ApkUrl, gameConfig.PackageMd5, isInstalled, string.Empty, stopwatch.ElapsedMilliseconds);
                        // Caught below, which sets DownloadError and returns before any
                        // installation.
                        throw new Exception("下载失败");
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Cancel)
                    {
                        stopwatch.Stop();
                        WelriToReporter.ReportMobileGameDownloadFailed(this, isInstalled, "1");
                        MetricReporter.ReportAppDownloadQuality(MetricReporter.AppDownloadResult.Canceled, gameConfig.PackageName, gameConfig.ApkUrl, gameConfig.PackageMd5, isInstalled, string.Empty, stopwatch.ElapsedMilliseconds);
                        LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 下载取消");
                        // Canceled and paused end the loop without setting a status; the caller
                        // that paused or canceled has already set it. The method returns here, so
                        // install is not reached.
                        return;
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Paused)
                    {
                        stopwatch.Stop();
                        WelriToReporter.ReportMobileGameDownloadPaused(this, isInstalled);
                        MetricReporter.ReportAppDownloadQuality(MetricReporter.AppDownloadResult.Paused, gameConfig.PackageName, gameConfig.ApkUrl, gameConfig.PackageMd5, isInstalled, string.Empty, stopwatch.ElapsedMilliseconds);
                        LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 下载暂停");
                        return;
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Success)
                    {
                        // The loop does not break here; it runs until the enumerator ends, and the
                        // code then goes on to the install step.
                        GameStatus = GameStatusEnum.Downloaded;
                        stopwatch.Stop();
                        WelriToReporter.ReportMobileGameDownloadFinished(this, isInstalled);
                        MetricReporter.ReportAppDownloadQuality(MetricReporter.AppDownloadResult.Successful, gameConfig.PackageName, gameConfig.ApkUrl, gameConfig.PackageMd5, isInstalled, string.Empty, stopwatch.ElapsedMilliseconds);
                    }
                }
            }
            else
            {
                LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 跳过下载游戏，{apkDownloadPath} 已经下载过了");
                // With no known size, both values become 1073741824 bytes, so the shown progress
                // reads 100 percent; a known size is kept and copied to DownloadedSize.
                TotalSize = TotalSize > 0 ? TotalSize : 1024 * 1024 * 1024;
                DownloadedSize = TotalSize;
                DownloadSpeed = 0;
                GameStatus = GameStatusEnum.Downloaded;
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法下载游戏，遇到了异常：{e.Message}");
            GameStatus = GameStatusEnum.DownloadError;
            // Returning here keeps a failed download from reaching installation.
            return;
        }
        finally
        {
            if (stopwatch.IsRunning)
            {
                stopwatch.Stop();
            }
        }

        // 当前不允许安装游戏
        if (!_installAfterDownload)
        {
            LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 跳过安装游戏，因为当前为仅下载");
            return;
        }

        // 如果引擎未启动或者 SDK 未完成初始化，不能进行游戏安装
        if (!EngineSdkWrapper.Instance.IsServerRunning())
        {
            LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 跳过安装游戏，因为 GameServer 没有启动");
            return;
        }

        // 静/非静默安装游戏
        try
        {
            LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 准备安装游戏，MD5 应为 {gameConfig.PackageMd5}");
            GameStatus = GameStatusEnum.Installing;
            // Reset clears the download time so the install metric covers only InstallGame.
            stopwatch.Reset();
            stopwatch.Start();
            await InstallGame(gameConfig, apkDownloadPath);
            stopwatch.Stop();
            MetricReporter.ReportAppInstallQuality(MetricReporter.AppInstallResult.Successful, gameConfig.PackageName, isInstalled, string.Empty, stopwatch.ElapsedMilliseconds);
        }
        catch (Exception e)
        {
            // Failures in InstallGame, including an MD5 mismatch, end in InstallError.
            GameStatus = GameStatusEnum.InstallError;
            LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法安装游戏，遇到了异常：{e.Message}");
            stopwatch.Stop();
            MetricReporter.ReportAppInstallQuality(MetricReporter.AppInstallResult.Failed, gameConfig.PackageName, isInstalled, e.Message, stopwatch.ElapsedMilliseconds);
        }
        finally
        {
            if (stopwatch.IsRunning)
            {
                stopwatch.Stop();
            }
        }
    }

    // 使用下载引擎并进行下载游戏
    private async ValueTask DownloadGameWithEngine(MobileGameConfig gameConfig, string apkDownloadPath, bool isInstalled)
    {
        // Declared outside the try because the engine install or repair step below needs its path
        // and MD5.
        var info = new LocalEngineInfo();
        var stopwatch = new Stopwatch();
        try
        {
            // 生成引擎文件的路径和下载约束，并检查是否需要下载
            var info2 = await QuerySdkWrapper.GetEngineInstallerDownloadInfoAsync();
            // The installer's file name is derived from its MD5, so a matching file left in the
            // temp dir from an earlier run is reused rather than downloaded again.
            var installerName = QuerySdkWrapper.GenEngineInstallerName(info2.FileMd5);
            var enginePath = Path.Combine(FileHelper.GetDownloadTempDir(), installerName);
            info.DownloadUrl = info2.Url;
            info.Md5 = info2.FileMd5;
            info.EnginePath = enginePath;

            // 统一使用联合下载方案
            var downloadItems = new List<DownloadItem>();
            if (!File.Exists(info.EnginePath))
            {
                downloadItems.Add(new DownloadItem
                {
                    Url = info.DownloadUrl,
                    SavePath = info.EnginePath
                });
            }
            else
            {
                LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 跳过下载引擎，{info.EnginePath} 已经下载过了");
            }

            // 在没有下载游戏或下载失败的情形下，需要进行下载
            if (!File.Exists(apkDownloadPath))
            {
                downloadItems.Add(new DownloadItem
                {
                    Url = gameConfig.ApkUrl,
                    SavePath = apkDownloadPath
                });
            }
            else if (downloadItems.Count > 0)
            {
                // 如果是引擎没有下载完，但游戏包下载过了的情形，因为游戏包无法断点续传，所以此时强制重新下载游戏包
                FileHelper.TryDeleteFile(apkDownloadPath);
                downloadItems.Add(new DownloadItem
                {
                    Url = gameConfig.ApkUrl,
                    SavePath = apkDownloadPath
                });
            }
            else
            {
                LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 跳过下载游戏，{apkDownloadPath} 已经下载过了");
            }

            // 统一启动下载
            if (downloadItems.Count > 0)
            {
                LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 开始下载游戏 (下载任务数量 {downloadItems.Count})，{apkDownloadPath}");
                GameStatus = GameStatusEnum.Downloading;
                // Only the package URL decides between the start and continue reports, even when
                // the engine is also being downloaded.
                var haveDownloadRecord = await DownloadWrapper.Instance.HaveDownloadRecord(gameConfig.ApkUrl);
                if (!haveDownloadRecord)
                {
                    WelriToReporter.ReportMobileGameDownloadStart(this, isInstalled);
                    stopwatch.Start();
                }
                else
                {
                    WelriToReporter.ReportMobileGameDownloadContinue(this, isInstalled);
                }

                // 启动下载
                var taskIds = await DownloadWrapper.Instance.StartCombineDownload(downloadItems);
                // A null list, or one that has a different number of ids than the queued items,
                // aborts the download with DownloadError.
                if (taskIds == null || taskIds.Count != downloadItems.Count)
                {
                    throw new Exception("启动下载失败");
                }

                _downloadTaskIds.Clear();
                _downloadTaskIds.AddRange(taskIds);

                // Progress and end states arrive from all tasks together and are handled as in the
                // package-only path, with metrics marked "WITH_ENGINE".
                await using var callbackInfoEnumerator = DownloadWrapper.Instance.GetCombineDownloadInfosAsync(taskIds).GetAsyncEnumerator();
                while (await callbackInfoEnumerator.MoveNextAsync())
                {
                    var callbackInfo = callbackInfoEnumerator.Current;
                    if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Downloading)
                    {
                        if (callbackInfo.TotalSize != 0 || callbackInfo.DownloadedSize != 0 || callbackInfo.Speed != 0)
                        {
                            TotalSize = callbackInfo.TotalSize;
                            DownloadedSize = callbackInfo.DownloadedSize;
                            DownloadSpeed = callbackInfo.Speed;
                        }
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Failed)
                    {
                        stopwatch.Stop();
                        WelriToReporter.ReportMobileGameDownloadFailed(this, isInstalled, "0");
                        MetricReporter.ReportAppDownloadQuality(MetricReporter.AppDownloadResult.Failed, gameConfig.PackageName, gameConfig.ApkUrl, gameConfig.PackageMd5, isInstalled, "WITH_ENGINE", stopwatch.ElapsedMilliseconds);
                        throw new Exception("下载失败");
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Cancel)
                    {
                        stopwatch.Stop();
                        WelriToReporter.ReportMobileGameDownloadFailed(this, isInstalled, "1");
                        MetricReporter.ReportAppDownloadQuality(MetricReporter.AppDownloadResult.Canceled, gameConfig.PackageName, gameConfig.ApkUrl, gameConfig.PackageMd5, isInstalled, "WITH_ENGINE", stopwatch.ElapsedMilliseconds);
                        LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 下载取消");
                        return;
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Paused)
                    {
                        stopwatch.Stop();
                        WelriToReporter.ReportMobileGameDownloadPaused(this, isInstalled);
                        MetricReporter.ReportAppDownloadQuality(MetricReporter.AppDownloadResult.Paused, gameConfig.PackageName, gameConfig.ApkUrl, gameConfig.PackageMd5, isInstalled, "WITH_ENGINE", stopwatch.ElapsedMilliseconds);
                        LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 下载暂停");
                        return;
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Success)
                    {
                        stopwatch.Stop();
                        GameStatus = GameStatusEnum.Downloaded;
                        WelriToReporter.ReportMobileGameDownloadFinished(this, isInstalled);
                        MetricReporter.ReportAppDownloadQuality(MetricReporter.AppDownloadResult.Successful, gameConfig.PackageName, gameConfig.ApkUrl, gameConfig.PackageMd5, isInstalled, "WITH_ENGINE", stopwatch.ElapsedMilliseconds);
                    }
                }
            }
            else
            {
                TotalSize = TotalSize > 0 ? TotalSize : 1024 * 1024 * 1024;
                DownloadedSize = TotalSize;
                DownloadSpeed = 0;
                GameStatus = GameStatusEnum.Downloaded;
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法下载游戏，遇到了异常：{e.Message}");
            GameStatus = GameStatusEnum.DownloadError;
            return;
        }
        finally
        {
            if (stopwatch.IsRunning)
            {
                stopwatch.Stop();
            }
        }

        // 当前不允许安装游戏
        if (!_installAfterDownload)
        {
            LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 跳过安装游戏，因为当前为仅下载");
            return;
        }

        // 如果引擎未启动或者 SDK 未完成初始化，不能进行游戏安装
        if (!EngineSdkWrapper.Instance.IsServerRunning())
        {
            LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 跳过安装游戏，因为 GameServer 没有启动");
            return;
        }

        // 静/非静默安装游戏
        try
        {
            LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 准备安装游戏，MD5 应为 {gameConfig.PackageMd5}");
            // Set before the engine step, so installing or repairing the engine is also shown as
            // Installing.
            GameStatus = GameStatusEnum.Installing;
            // 如果引擎没有安装（并不意味着本次安装刚刚提取了引擎的安装程序）
            if (!QuerySdkWrapper.IsEngineInstalled())
            {
                LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 开始安装引擎");
                await InstallEngine(info);
                // 重新检查引擎状态，如果引擎安装失败就没必要安装游戏了
                if (!QuerySdkWrapper.IsEngineInstalled())
                {
                    throw new Exception("引擎安装失败");
                }
            }
            // 如果引擎需要修复
            else if (QuerySdkWrapper.CheckFixOghEnv())
            {
                LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 开始修复引擎");
                await FixEngine(info);
                // 重新检查引擎状态，如果引擎修复失败就没必要安装游戏了
                if (QuerySdkWrapper.CheckFixOghEnv())
                {
                    throw new Exception("引擎修复失败");
                }
            }
            else
            {
                LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 跳过安装引擎，已安装并且无需修复");
            }
            // 等待安装引擎完成后再安装游戏
            stopwatch.Reset();
            stopwatch.Start();
            await InstallGame(gameConfig, apkDownloadPath);
            stopwatch.Stop();
            MetricReporter.ReportAppInstallQuality(MetricReporter.AppInstallResult.Successful, gameConfig.PackageName, isInstalled, string.Empty, stopwatch.ElapsedMilliseconds);
        }
        catch (Exception e)
        {
            GameStatus = GameStatusEnum.InstallError;
            LogHelper.LogError($"[{this}({gameConfig.PackageName})] 无法安装游戏，遇到了异常：{e.Message}");
            MetricReporter.ReportAppInstallQuality(MetricReporter.AppInstallResult.Failed, gameConfig.PackageName, isInstalled, e.Message, stopwatch.ElapsedMilliseconds);
        }
        finally
        {
            if (stopwatch.IsRunning)
            {
                stopwatch.Stop();
            }
        }
    }

    // 引擎的安装动作，并报告数据（装引擎是为了装游戏，其实两者是耦合的）
    private async ValueTask InstallEngine(LocalEngineInfo info)
    {
        // 如果正在安装引擎，先等完成后再说
        if (EngineSdkWrapper.Instance.IsEngineInstalling())
        {
            // Another installation is in progress: this blocks the current thread until the event
            // is signalled, then returns without installing; the caller's recheck decides what
            // happens next.
            EngineSdkWrapper.Instance.EngineInstallEvent.WaitOne();
            return;
        }
        var stopWatch = new Stopwatch();
        // Entered before the try and exited in the finally, so the in-progress flag is released on
        // every path after it is set.
        EngineSdkWrapper.Instance.EnterEngineInstall();
        try
        {
            WelriToReporter.ReportEngineInstallStart(false);
            stopWatch.Start();
            var installResult = await EngineSdkWrapper.Instance.InstallLocalEngineAsync(info.EnginePath, info.Md5);
            stopWatch.Stop();
            if (installResult)
            {
                // The installer is deleted only on success; after a failure the file stays, and
                // the next combined download skips fetching it.
                FileHelper.TryDeleteFile(info.EnginePath);
            }
            WelriToReporter.ReportEngineInstallResult(false, installResult);
            MetricReporter.ReportEngineInstallQuality(installResult ? MetricReporter.EngineInstallResult.Successful : MetricReporter.EngineInstallResult.Failed, "2.0.0", false, string.Empty, stopWatch.ElapsedMilliseconds);
        }
        catch (Exception e)
        {
            stopWatch.Stop();
            MetricReporter.ReportEngineInstallQuality(MetricReporter.EngineInstallResult.Failed, "2.0.0", false, e.Message, stopWatch.ElapsedMilliseconds);
            // Rethrown so the caller's catch sets InstallError and stops the game installation.
            throw;
        }
        finally
        {
            stopWatch.Stop();
            EngineSdkWrapper.Instance.ExitEngineInstall();
        }
    }

    // 引擎的修复动作，并报告数据
    private async ValueTask FixEngine(LocalEngineInfo info)
    {
        // 如果正在安装引擎，先等完成后再说
        if (EngineSdkWrapper.Instance.IsEngineInstalling())
        {
            // As in InstallEngine, a running installation is awaited by blocking on the event, and
            // nothing is repaired here.
            EngineSdkWrapper.Instance.EngineInstallEvent.WaitOne();
            return;
        }
        var stopWatch = new Stopwatch();
        EngineSdkWrapper.Instance.EnterEngineInstall();
        try
        {
            WelriToReporter.ReportEngineInstallStart(false);
            stopWatch.Start();
            // Same flow as InstallEngine, but it calls the repair SDK method with the same
            // installer path and MD5.
            var installResult = await EngineSdkWrapper.Instance.FixOghSdkEnvAsync(info.EnginePath, info.Md5);
            stopWatch.Stop();
            if (installResult)
            {
                FileHelper.TryDeleteFile(info.EnginePath);
            }
            WelriToReporter.ReportEngineInstallResult(false, installResult);
            MetricReporter.ReportEngineInstallQuality(installResult ? MetricReporter.EngineInstallResult.Successful : MetricReporter.EngineInstallResult.Failed, "2.0.0", false, string.Empty, stopWatch.ElapsedMilliseconds);
        }
        catch (Exception e)
        {
            stopWatch.Stop();
            MetricReporter.ReportEngineInstallQuality(MetricReporter.EngineInstallResult.Failed, "2.0.0", false, e.Message, stopWatch.ElapsedMilliseconds);
            throw;
        }
        finally
        {
            stopWatch.Stop();
            EngineSdkWrapper.Instance.ExitEngineInstall();
        }
    }

    // 安装游戏（如果成功，包安装后的目录应自动清理）
    private async ValueTask InstallGame(MobileGameConfig gameConfig, string apkDownloadPath)
    {
        LogHelper.LogInfo($"[{this}({gameConfig.PackageName})] 开始安装游戏");
        GameBackendReporter.ReportGameEvent(this, GameTaskType.StartInstalling);


        // Reaches here after a successful download or a skipped one, so the file's presence is
        // checked again.
        if (!File.Exists(apkDownloadPath))
        {
            throw new Exception("安装文件不存在");
        }
        // 检查 MD5
        var downloadedPackageMd5 = FileHelper.GetFileMd5(apkDownloadPath);
        // Compared without regard to case; on a mismatch the file is deleted, so the next GetGame
        // finds no file and downloads it again.
        if (!string.Equals(downloadedPackageMd5, gameConfig.PackageMd5, StringComparison.OrdinalIgnoreCase))
        {
            FileHelper.TryDeleteFile(apkDownloadPath);
            throw new Exception("MD5 校验失败");
        }

        // Read before installing so the report can tell an update from a first install.
        var isInstalled = QuerySdkWrapper.IsAppInstalled(gameConfig.PackageName);
        // 启动安装
        var info = new SdkAppLaunchInfoForInstall
        {
            PkgName = gameConfig.PackageName,
            LocalApkPath = apkDownloadPath,
            AppPullUpType = 2
        };
        // 统一走引擎方式 SDK 安装游戏
        var installResult = await EngineSdkWrapper.Instance.InstallAppAsync(gameConfig.PackageName, info);
        WelriToReporter.ReportMobileGameInstallResult(this, installResult, isInstalled);
        if (!installResult)
        {
            throw new Exception("游戏安装失败");
        }
        // Installed is set only after the SDK reports success; a false result throws above and
        // ends in InstallError.
        GameStatus = GameStatusEnum.Installed;
        GameBackendReporter.ReportGameEvent(this, GameTaskType.InstallSuccess);
        // The package is removed, and DownloadPath is cleared below, so the next download of this
        // game builds a fresh path.
        FileHelper.TryDeleteFile(apkDownloadPath);
        // 清理游戏的下载包路径，指示游戏通过引擎启动，这将保证引擎状态可随时更新
        DownloadPath = "";
        // 创建游戏库快捷方式
        DesktopShortcutHelper.CreateDesktopShortcut(GameUniqueId, gameConfig.ShowName, gameConfig.IconUrl, gameConfig.GameId);
        // 如果不是静默安装/下载，则自动启动游戏
        if (!GameSource.IsSilence())
        {
            // Not awaited and its result is ignored; it starts from the Installed status set
            // above, and non-silent installs launch through it.
            LaunchGame();
        }
    }

    private MobileGameConfig GetMobileGameConfigFromGameInfo(GameInfo gameInfo)
    {
        // Null, empty or whitespace AppJson is rejected with an ArgumentException before parsing.
        if (string.IsNullOrWhiteSpace(gameInfo.AppJson))
        {
            throw new ArgumentException("AppJson cannot be null or empty.", nameof(gameInfo));
        }

        MobileGameConfig? gameConfig;
        try
        {
            gameConfig = JsonSerializer.Deserialize<MobileGameConfig>(gameInfo.AppJson);
        }
        catch (JsonException e)
        {
            // Rethrown with the raw JSON appended so the log shows which payload failed to parse.
            throw new JsonException(e.Message + " Json: " + gameInfo.AppJson, e);
        }

        // Deserialize returns null for the JSON literal null, and this turns that into an
        // exception instead of a null config.
        if (gameConfig == null)
        {
            throw new InvalidOperationException(
                "Failed to deserialize AppJson into MobileGameConfig. Json: " + gameInfo.AppJson);
        }

        // app json 缺啥补啥
        if (string.IsNullOrWhiteSpace(gameInfo.GameName))
            gameInfo.GameName = gameConfig.ShowName;
        if (string.IsNullOrWhiteSpace(gameConfig.GameId))
            gameConfig.GameId = gameInfo.GameId;
        if (string.IsNullOrWhiteSpace(gameConfig.ShowName))
            gameConfig.ShowName = gameInfo.GameName;
        if (string.IsNullOrWhiteSpace(gameConfig.AnchorUid))
            gameConfig.AnchorUid = gameInfo.AttributionInfo?.AnchorUid ?? string.Empty;
        if (string.IsNullOrWhiteSpace(gameConfig.Channel))
            gameConfig.Channel = gameInfo.AttributionInfo?.Channel ?? string.Empty;
        if (string.IsNullOrWhiteSpace(gameConfig.DiyId))
            gameConfig.DiyId = gameInfo.AttributionInfo?.DiyId ?? string.Empty;
        if (string.IsNullOrWhiteSpace(gameConfig.CurFromId))
            gameConfig.CurFromId = gameInfo.AttributionInfo?.CurFromId ?? string.Empty;
        if (string.IsNullOrWhiteSpace(gameConfig.ExtFromId))
            gameConfig.ExtFromId = gameInfo.AttributionInfo?.ExtFromId ?? string.Empty;

        return gameConfig;
    }

    private async ValueTask ResetGame()
    {
        try
        {
            // Tasks are paused, not cancelled, and their ids stay in the list, so callers that
            // need cancellation do it afterwards with the same ids.
            foreach (var taskId in _downloadTaskIds)
            {
                // 如果已经启动下载，暂停下载
                await DownloadWrapper.Instance.PauseDownload(taskId);
            }

            // These resets share the try block with the pause loop, so a pause that throws skips
            // them and the error is only logged.
            TotalSize = 0;
            DownloadedSize = 0;
            DownloadSpeed = 0;
            DownloadPath = "";
            GameStatus = GameStatusEnum.None;
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}({GameConfig.PackageName})] 重置状态时出现错误：{e.Message}");
        }
    }

    #endregion
}
