using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using BelvaTra.UI;
using Zenterix.GameCenter.ExternalModule;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.ViewModels;
using Zenterix.GameServerProxy.Models;
using EngineHost = Zenterix.GameServerProxy.EngineSdkWrapper;
using EngineQuery = Zenterix.GameServerProxy.QuerySdkWrapper;

namespace Zenterix.GameCenter
{
    /// <summary>
    /// The state of the Android engine the mobile games run in, as the game center sees it.
    /// </summary>
    public class EngineViewModel : ViewModelBase
    {
        private static readonly Lazy<EngineViewModel> Lazy = new Lazy<EngineViewModel>(() => new EngineViewModel());

        public static EngineViewModel Instance => Lazy.Value;

        private UpdateState _updateState = UpdateState.None;

        public UpdateState UpdateState
        {
            get { return _updateState; }
            set { SetProperty(ref _updateState, value); }
        }

        /// <summary>
        /// Asks the engine SDK, off the calling thread, whether the engine is there; without it
        /// every mobile game needs it installed first.
        /// </summary>
        public void CheckUpdate()
        {
            Task.Run(() =>
            {
                try
                {
                    if (UpdateState == UpdateState.Installing)
                        return;
                    UpdateState = QuerySdkWrapper.IsEngineInstalled() ? UpdateState.None : UpdateState.NeedUpdate;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"EngineViewModel CheckUpdate error: {ex.Message}");
                }
            });
        }

        /// <summary>
        /// Installs the engine before a mobile game's package, as the game service (015's
        /// MobileGameModel) does: the installer the SDK names is downloaded, then installed by the
        /// engine's host; false when the engine is still missing.
        /// </summary>
        public async Task<bool> InstallEngineAsync()
        {
            if (QuerySdkWrapper.IsEngineInstalled())
            {
                UpdateState = UpdateState.None;
                return true;
            }
            // Another game installs it now: its result is read once it ends.
            if (EngineHost.Instance.IsEngineInstalling())
            {
                EngineHost.Instance.EngineInstallEvent.WaitOne();
                return QuerySdkWrapper.IsEngineInstalled();
            }
            var stopWatch = new Stopwatch();
            EngineHost.Instance.EnterEngineInstall();
            try
            {
                var info = await EngineQuery.GetEngineInstallerDownloadInfoAsync();
                var enginePath = Path.Combine(FileHelper.GetDownloadTempDir(), EngineQuery.GenEngineInstallerName(info.FileMd5));
                if (!File.Exists(enginePath))
                {
                    UpdateState = UpdateState.Downloading;
                    if (!await DownloadInstallerAsync(info.Url, enginePath))
                    {
                        throw new Exception("引擎下载失败");
                    }
                }
                UpdateState = UpdateState.Installing;
                WelriToReporter.ReportEngineInstallStart(false);
                stopWatch.Start();
                var installResult = await EngineHost.Instance.InstallLocalEngineAsync(enginePath, info.FileMd5);
                stopWatch.Stop();
                if (installResult)
                {
                    // After a failure the installer stays for the next try.
                    FileHelper.TryDeleteFile(enginePath);
                }
                WelriToReporter.ReportEngineInstallResult(installResult, false);
                MetricReporter.ReportEngineInstallQuality(installResult ? MetricReporter.EngineInstallResult.Successful : MetricReporter.EngineInstallResult.Failed, "2.0.0", false, string.Empty, stopWatch.ElapsedMilliseconds);
                var installed = QuerySdkWrapper.IsEngineInstalled();
                UpdateState = installed ? UpdateState.None : UpdateState.NeedUpdate;
                return installed;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"EngineViewModel InstallEngine error: {ex.Message}");
                MetricReporter.ReportEngineInstallQuality(MetricReporter.EngineInstallResult.Failed, "2.0.0", false, ex.Message, stopWatch.ElapsedMilliseconds);
                UpdateState = UpdateState.NeedUpdate;
                return false;
            }
            finally
            {
                EngineHost.Instance.ExitEngineInstall();
            }
        }

        private static async Task<bool> DownloadInstallerAsync(string url, string savePath)
        {
            var taskId = await DownloadWrapper.Instance.StartDownload(url, savePath);
            await foreach (var info in DownloadWrapper.Instance.GetDownloadInfoAsync(taskId))
            {
                if (info.DownloadStatus == DownloadCallbackInfo.Status.Success)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An app can be opened only once a pending engine install or update is done.
        /// </summary>
        public Task<bool> SomeAppNeedNewEngine(string packageName)
        {
            return Task.FromResult(UpdateState == UpdateState.NeedUpdate);
        }
    }
}
