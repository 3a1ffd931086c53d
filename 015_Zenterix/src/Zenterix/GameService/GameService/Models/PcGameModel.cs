using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Zenterix.GameServerProxy;
using Zenterix.GameServerProxy.Models;
using Zenterix.GameService.GameService.Helpers;

namespace Zenterix.GameService.GameService.Models;

/// <summary>
/// A desktop game in the library: its installer ("name.exe") is downloaded and run; a game whose
/// config carries a detect script (InstallDetect) counts as installed once the script finds it, and
/// starts through its start script.
/// </summary>
internal class PcGameModel : GameModelBase
{
    public PcGameConfig GameConfig { get; private set; }

    public PcGameTypeEnum PcGameSubType => (PcGameTypeEnum)GameConfig.PCGameType;

    private readonly List<int> _downloadTaskIds = new();

    public PcGameModel(GameInfo gameInfo)
        : this(gameInfo, GameStatusEnum.None, 0, 0, string.Empty, new DateTimeOffset(DateTime.Now).ToUnixTimeMilliseconds())
    {
    }

    public PcGameModel(GameInfo gameInfo, GameStatusEnum initialGameStatus, long initialTotalSize, long initialDownloadedSize, string initialDownloadPath, long initialRecentLaunchTime)
        : base(gameInfo, initialGameStatus, initialTotalSize, initialDownloadedSize, initialDownloadPath, initialRecentLaunchTime)
    {
        GameConfig = GetPcGameConfigFromGameInfo(gameInfo);
    }

    public override bool TryApplyGameInfo(GameInfo gameInfo)
    {
        if (GameStatus != GameStatusEnum.None)
        {
            return false;
        }

        ValidateGameInfoForApply(gameInfo);
        var gameConfig = GetPcGameConfigFromGameInfo(gameInfo);
        GameInfo = gameInfo;
        GameConfig = gameConfig;
        return true;
    }

    public override void ApplyGameSource(GameSourceEnum source)
    {
        GameSource = source;
    }

    public override string ToString()
    {
        return $"{GameInfo.GameName}({GameInfo.GameUniqueId})";
    }

    public override async ValueTask GetGame(bool installAfterDownload)
    {
        var statusCache = GameStatus;
        try
        {
            if (PcGameSubType == PcGameTypeEnum.InstallDetect && PCGameHelper.Instance.IsPCGameInstalled(GameConfig))
            {
                GameStatus = GameStatusEnum.Installed;
                return;
            }
            if (!GameStatus.IsAbleToGet())
            {
                LogHelper.LogError($"[{this}] 无法获取游戏，当前状态 {GameStatus} 不允许获取");
                return;
            }

            var installerPath = Path.Combine(FileHelper.GetDownloadTempDir(), $"{GameInfo.GameName}.exe");
            if (!File.Exists(installerPath))
            {
                GameStatus = GameStatusEnum.Downloading;
                var taskId = await DownloadWrapper.Instance.StartDownload(GameConfig.DownloadUrl, installerPath);
                _downloadTaskIds.Clear();
                _downloadTaskIds.Add(taskId);

                await using var callbackInfoEnumerator = DownloadWrapper.Instance.GetDownloadInfoAsync(taskId).GetAsyncEnumerator();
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
                        throw new Exception("下载失败");
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Cancel
                             || callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Paused)
                    {
                        // The pause or cancel that ended the download has set the status.
                        return;
                    }
                    else if (callbackInfo.DownloadStatus == DownloadCallbackInfo.Status.Success)
                    {
                        GameStatus = GameStatusEnum.Downloaded;
                    }
                }
            }
            else
            {
                TotalSize = TotalSize > 0 ? TotalSize : 1024 * 1024 * 1024;
                DownloadedSize = TotalSize;
                GameStatus = GameStatusEnum.Downloaded;
            }
            DownloadSpeed = 0;
            DownloadPath = installerPath;

            if (installAfterDownload && GameStatus == GameStatusEnum.Downloaded)
            {
                Process.Start(new ProcessStartInfo(installerPath) { UseShellExecute = true });
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}] 无法获取游戏，遇到了异常：{e.Message}");
            GameStatus = statusCache == GameStatusEnum.None ? GameStatusEnum.DownloadError : statusCache;
        }
    }

    public override async ValueTask PauseDownloadingGame()
    {
        try
        {
            DownloadSpeed = 0;
            GameStatus = GameStatusEnum.Paused;
            foreach (var taskId in _downloadTaskIds)
            {
                await DownloadWrapper.Instance.PauseDownload(taskId);
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}] 暂停下载失败，遇到了异常：{e.Message}");
        }
    }

    public override async ValueTask CancelDownloadingGame()
    {
        try
        {
            ResetGame();
            foreach (var taskId in _downloadTaskIds)
            {
                await DownloadWrapper.Instance.CancelDownload(taskId);
            }
            _downloadTaskIds.Clear();
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}] 取消下载失败，遇到了异常：{e.Message}");
        }
    }

    public override async ValueTask DeleteDownloadedGame()
    {
        try
        {
            FileHelper.TryDeleteFile(DownloadPath);
            ResetGame();
            foreach (var taskId in _downloadTaskIds)
            {
                await DownloadWrapper.Instance.CancelDownload(taskId);
            }
            _downloadTaskIds.Clear();
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}] 删除下载失败，遇到了异常：{e.Message}");
        }
    }

    /// <summary>
    /// Starts the game through its start script; a game without one that is only downloaded runs
    /// its installer again.
    /// </summary>
    public override ValueTask<GameLaunchResultEnum> LaunchGame(string launchFrom = "")
    {
        try
        {
            if (!string.IsNullOrWhiteSpace(GameConfig.ScriptStartGameEncrypt))
            {
                var result = BatScriptHelper.StartPcGame(BatScriptHelper.AesDecrypt(GameConfig.ScriptStartGameEncrypt));
                LogHelper.LogInfo($"[{this}] 启动游戏结果 {result}");
                if (result != BatScriptHelper.StartPcGameResult.Success)
                {
                    return ValueTask.FromResult(GameLaunchResultEnum.Failed);
                }
            }
            else if (File.Exists(DownloadPath))
            {
                Process.Start(new ProcessStartInfo(DownloadPath) { UseShellExecute = true });
            }
            else
            {
                return ValueTask.FromResult(GameLaunchResultEnum.Failed);
            }
            RecentLaunchTime = new DateTimeOffset(DateTime.Now).ToUnixTimeMilliseconds();
            return ValueTask.FromResult(GameLaunchResultEnum.Success);
        }
        catch (Exception e)
        {
            LogHelper.LogError($"[{this}] 启动游戏失败，遇到了异常：{e.Message}");
            return ValueTask.FromResult(GameLaunchResultEnum.Failed);
        }
    }

    /// <summary>
    /// A desktop game is installed by its own installer and is not removed from here: the library
    /// forgets it and its downloaded installer.
    /// </summary>
    public override ValueTask<GameUninstallResultEnum> UninstallGame()
    {
        FileHelper.TryDeleteFile(DownloadPath);
        ResetGame();
        return ValueTask.FromResult(GameUninstallResultEnum.Success);
    }

    private void ResetGame()
    {
        TotalSize = 0;
        DownloadedSize = 0;
        DownloadSpeed = 0;
        DownloadPath = string.Empty;
        GameStatus = GameStatusEnum.None;
    }

    private static PcGameConfig GetPcGameConfigFromGameInfo(GameInfo gameInfo)
    {
        if (string.IsNullOrWhiteSpace(gameInfo.AppJson))
        {
            throw new ArgumentException("AppJson cannot be null or empty.", nameof(gameInfo));
        }

        var gameConfig = JsonSerializer.Deserialize<PcGameConfig>(gameInfo.AppJson)
                         ?? throw new ArgumentException("AppJson is not a PC game config.", nameof(gameInfo));
        if (string.IsNullOrWhiteSpace(gameConfig.GameId))
        {
            gameConfig.GameId = gameInfo.GameId;
        }
        if (string.IsNullOrWhiteSpace(gameConfig.ShowName))
        {
            gameConfig.ShowName = gameInfo.GameName;
        }
        return gameConfig;
    }
}
