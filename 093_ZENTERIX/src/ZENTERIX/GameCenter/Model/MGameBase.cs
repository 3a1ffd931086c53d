using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using ShareGameCenterMsg;
using ShareGameCenterMsg.H5Msg;
using SharedGameProtocal;
using Zenterix.GameCenter.ExternalModule;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameServerProxy.Models;

namespace Zenterix.GameCenter.Model
{
    /// <summary>
    /// One game the game center knows, by package name: its state, its download and the actions
    /// (get, launch, pause, cancel, uninstall) the pages and the H5 messages ask of it. Mobile games
    /// are downloaded, then installed into and started by the engine; the other types open their
    /// landing url.
    /// </summary>
    public class MGameBase : ViewModelBase
    {
        private AppStateEnum _appState = AppStateEnum.None;
        private float _downloadProgress;
        private long _totalSize;
        private long _downloadedSize;
        private string _showName = "";
        private string _iconUrl = "";
        // Boxed, so that the class loads where WPF does not (its tests); null reads Collapsed.
        private object _newGameVisibility;

        private int _downloadTaskId = -1;

        public string GameId { get; set; } = "";
        public string PackageName { get; set; } = "";
        public GameTypeEnum GameType { get; set; } = GameTypeEnum.MobileGame;
        public string GameUrl { get; set; } = "";
        public string GameEventTag { get; set; } = "";
        public AppGetModeEnum AppGettingMode { get; set; } = AppGetModeEnum.NormalGet;
        public string LaunchFrom { get; set; } = "";
        public bool LaunchAfterInstalled { get; set; }

        public AppStateEnum AppState
        {
            get { return _appState; }
            set { SetProperty(ref _appState, value); }
        }

        /// <summary>
        /// Percent, 0 to 100.
        /// </summary>
        public float DownloadProgress
        {
            get { return _downloadProgress; }
            set { SetProperty(ref _downloadProgress, value); }
        }

        public long TotalSize
        {
            get { return _totalSize; }
            set { SetProperty(ref _totalSize, value); }
        }

        public long DownloadedSize
        {
            get { return _downloadedSize; }
            set { SetProperty(ref _downloadedSize, value); }
        }

        public string ShowName
        {
            get { return _showName; }
            set { SetProperty(ref _showName, value); }
        }

        public string IconUrl
        {
            get { return _iconUrl; }
            set { SetProperty(ref _iconUrl, value); }
        }

        public Visibility NewGameVisibility
        {
            get { return _newGameVisibility is Visibility v ? v : Visibility.Collapsed; }
            set
            {
                _newGameVisibility = value;
                RaisePropertyChanged(nameof(NewGameVisibility));
            }
        }

        /// <summary>
        /// The action of the game's button: download (or resume, or update), install what is
        /// downloaded, reserve what is not released, or open what is ready.
        /// </summary>
        public void GetGame(AppGetModeEnum mode = AppGetModeEnum.NormalGet, bool allowDialog = true, bool android = true, bool backgroundDownload = false)
        {
            AppGettingMode = mode;
            if (GameType != GameTypeEnum.MobileGame)
            {
                LaunchGame();
                return;
            }

            if (AppState == AppStateEnum.Reserve)
            {
                var apk = GamesManager.Instance.FindApkInfo(PackageName);
                long.TryParse(GameId, out var gameId);
                long.TryParse(apk?.AnchorUid, out var anchorUid);
                GamesManager.Instance.GameReserver.ReserveGame(gameId, anchorUid, 1, this);
                return;
            }

            if (AppState.IsAppReady() && AppState != AppStateEnum.NeedUpdate)
            {
                LaunchGame();
                return;
            }

            if (AppState == AppStateEnum.Downloaded)
            {
                Task.Run(InstallAsync);
                return;
            }

            if (!AppState.IsAbleToGet())
            {
                return;
            }

            Task.Run(DownloadAsync);
        }

        private string ApkSavePath => Path.Combine(FileHelper.GetDownloadTempDir(), PackageName + ".apk");

        private async Task DownloadAsync()
        {
            var apk = GamesManager.Instance.FindApkInfo(PackageName);
            if (apk == null || apk.IsEmpty())
            {
                LogHelper.LogError($"GetGame {PackageName}: no apk url");
                AppState = AppStateEnum.DownloadError;
                return;
            }

            AppState = AppStateEnum.Downloading;
            GamesManager.Instance.GamesLibrary.AddInstallingGame(this);
            GameH5Notifier.Instance.NotifyAppInstalledStatus(this);
            _downloadTaskId = await DownloadWrapper.Instance.DownloadFile(new DownloadItem { Url = apk.ApkUrl, SavePath = ApkSavePath }, OnDownloadProgress);
        }

        private void OnDownloadProgress(DownloadCallbackInfo info)
        {
            switch (info.DownloadStatus)
            {
                case DownloadCallbackInfo.Status.Downloading:
                    AppState = AppStateEnum.Downloading;
                    UpdateSize(info);
                    break;
                case DownloadCallbackInfo.Status.Paused:
                    AppState = AppStateEnum.Paused;
                    UpdateSize(info);
                    break;
                case DownloadCallbackInfo.Status.Cancel:
                    Reset();
                    GamesManager.Instance.GamesLibrary.RemoveInstallingGame(this);
                    break;
                case DownloadCallbackInfo.Status.Failed:
                    AppState = AppStateEnum.DownloadError;
                    GamesManager.Instance.GamesLibrary.RemoveInstallingGame(this);
                    break;
                case DownloadCallbackInfo.Status.Success:
                    UpdateSize(info);
                    AppState = AppStateEnum.Downloaded;
                    Task.Run(InstallAsync);
                    break;
            }
            GameH5Notifier.Instance.NotifyAppInstalledStatus(this);
        }

        private void UpdateSize(DownloadCallbackInfo info)
        {
            TotalSize = info.TotalSize;
            DownloadedSize = info.DownloadedSize;
            if (TotalSize > 0)
            {
                DownloadProgress = DownloadedSize * 100f / TotalSize;
            }
        }

        private async Task InstallAsync()
        {
            var apk = GamesManager.Instance.FindApkInfo(PackageName);
            AppState = AppStateEnum.Installing;
            GameH5Notifier.Instance.NotifyAppInstalledStatus(this);
            // The package goes into the engine, which is installed first where it is missing.
            var ok = await EngineViewModel.Instance.InstallEngineAsync() && await EngineSdkWrapper.Instance.InstallAppAsync(new InstallAppReq
            {
                PackageName = PackageName,
                sApkDonwloadPath = ApkSavePath,
                sApkMd5 = apk?.PackageMd5 ?? ""
            });
            AppState = ok ? AppStateEnum.Installed : AppStateEnum.InstallError;
            GamesManager.Instance.GamesLibrary.RemoveInstallingGame(this);
            WelriToReporter.ReportApkInstallResult(this, apk, ok, false);
            GameH5Notifier.Instance.NotifyAppInstalledStatus(this);
            if (ok)
            {
                FileHelper.TryDeleteFile(ApkSavePath);
                if (LaunchAfterInstalled)
                {
                    LaunchGame();
                }
            }
        }

        /// <summary>
        /// Opens the game: a mobile game starts in the engine (its launch window shows until the
        /// engine reports it running), any other type opens its landing url.
        /// </summary>
        public void LaunchGame(string launchParam = "", MiniGameInfo miniGameAdInfo = null, string launchFrom = "normal")
        {
            LaunchFrom = launchFrom;
            GamesManager.Instance.GamesLibrary.AddRecentGame(this, miniGameAdInfo);
            if (GameType != GameTypeEnum.MobileGame)
            {
                if (string.IsNullOrWhiteSpace(GameUrl))
                {
                    LogHelper.LogError($"LaunchGame {PackageName}: no url");
                    return;
                }
                MsgService.PostMsg(new VelreNex.Applet.OpenRenraVelWeb { sUrl = GameUrl, bUseToken = true });
                return;
            }

            if (!AppState.IsAppReady())
            {
                return;
            }

            AppState = AppStateEnum.Launching;
            var sessionId = Guid.NewGuid().ToString("N");
            GamesLifecycleManager.Instance.SetGameLifecycleSession(PackageName, sessionId);
            GameLaunchingWindowHelper.Instance.StartShowGameLaunching(this);
            GameH5Notifier.Instance.NotifyAppLaunchStatus(this, GSLaunchStateType.Launching);
            Task.Run(async () =>
            {
                var ok = await EngineSdkWrapper.Instance.LaunchAppAsync(PackageName, launchParam);
                if (!ok)
                {
                    AppState = AppStateEnum.Installed;
                    GameLaunchingWindowHelper.Instance.EndShowGameLaunching(this);
                    GameH5Notifier.Instance.NotifyAppLaunchStatus(this, GSLaunchStateType.Failed);
                }
            });
        }

        public void PauseDownloadingGame()
        {
            if (AppState != AppStateEnum.Downloading || _downloadTaskId < 0)
                return;
            Task.Run(async () => await DownloadWrapper.Instance.PauseDownload(_downloadTaskId));
        }

        public void CancelDownloadingGame()
        {
            if (!AppState.IsAppGetting())
                return;
            var taskId = _downloadTaskId;
            Task.Run(async () =>
            {
                if (taskId >= 0)
                    await DownloadWrapper.Instance.CancelDownload(taskId);
                FileHelper.TryDeleteFile(ApkSavePath);
            });
            Reset();
            GamesManager.Instance.GamesLibrary.RemoveInstallingGame(this);
            GameH5Notifier.Instance.NotifyAppInstalledStatus(this);
        }

        /// <summary>
        /// Drops a downloaded, not installed package.
        /// </summary>
        public void DeleteDownloadedGame()
        {
            FileHelper.TryDeleteFile(ApkSavePath);
            Reset();
            GamesManager.Instance.GamesLibrary.RemoveInstallingGame(this);
            GameH5Notifier.Instance.NotifyAppInstalledStatus(this);
        }

        public void UninstallGame()
        {
            if (GameType != GameTypeEnum.MobileGame)
            {
                UninstallOtherTypeGame();
                return;
            }

            AppState = AppStateEnum.Uninstalling;
            Task.Run(async () =>
            {
                var ok = await EngineSdkWrapper.Instance.UninstallAppAsync(PackageName);
                var apk = GamesManager.Instance.FindApkInfo(PackageName);
                WelriToReporter.ReportGameUninstallResult(this, apk, ok);
                if (ok)
                {
                    Reset();
                    DeleteDesktopShortcut(ShowName);
                    GamesManager.Instance.GamesLibrary.RemoveRecentGame(PackageName);
                }
                else
                {
                    AppState = AppStateEnum.Installed;
                }
                GameH5Notifier.Instance.NotifyAppInstalledStatus(this);
            });
        }

        /// <summary>
        /// A game of another type holds nothing local: it only leaves the recent list.
        /// </summary>
        public void UninstallOtherTypeGame()
        {
            GamesManager.Instance.GamesLibrary.RemoveRecentGame(PackageName);
        }

        public void Reset()
        {
            _downloadTaskId = -1;
            AppState = AppStateEnum.None;
            DownloadProgress = 0;
            TotalSize = 0;
            DownloadedSize = 0;
        }

        public static void DeleteDesktopShortcut(string showName)
        {
            if (string.IsNullOrWhiteSpace(showName))
                return;
            var link = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), showName + ".lnk");
            FileHelper.TryDeleteFile(link);
        }
    }
}
