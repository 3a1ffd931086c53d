/*
 * Tracks whether the local engine needs its SDK environment fixed and drives that through the
 * EngineStatus state machine. CheckEngineUpdate sets the starting state from whether an installer
 * named after the published MD5 already sits in the download temp directory. UpdateEngine then
 * either downloads the installer, which chains straight into installing, or installs one that is
 * already on disk. Any download or install failure runs CheckEngineUpdate again, which settles the
 * state anew. Listeners learn of state changes through EngineStatusChanged, but download progress
 * can only be read by polling TryGetEngineDownloadState.
 */
using Zenterix.GameService.GameService.Helpers;
using Zenterix.GameService.GameService.Models;
using Zenterix.GameService.GameService.Services.Interfaces;
using Zenterix.GameServerProxy;
using Zenterix.GameServerProxy.Models;
using BelvaTra.MsgBox;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Zenterix.GameService.GameService.Services
{
    internal class EngineService : IEngineService
    {
        /// <summary>
        /// Installer to use for the next install. CheckEngineUpdate sets it when the file is
        /// already present, DownloadEngineUpdate sets it after a download, and a download failure
        /// clears it. InstallEngineUpdate throws while it is null.
        /// </summary>
        private LocalEngineInfo _updateEngineInfo;
        /// <summary>
        /// Download progress, written from the callback loop in DownloadEngineUpdate and returned
        /// by TryGetEngineDownloadState. The values are kept after the download ends.
        /// </summary>
        private long _totalSize;
        private long _downloadedSize;
        private long _downloadSpeed;

        private EngineStatusEnum _engineStatus;
        public EngineStatusEnum EngineStatus
        {
            get
            {
                return _engineStatus;
            }
            private set
            {
                // Assigning the current state again raises no event. The event carries whatever
                // the three counters hold at that moment.
                if (_engineStatus == value)
                {
                    return;
                }
                _engineStatus = value;
                EngineStatusChanged?.Invoke(_engineStatus, _totalSize, _downloadedSize, _downloadSpeed);
            }
        }
        public event Action<EngineStatusEnum, long, long, long> EngineStatusChanged;

        public void Initialize()
        {
            // Fire-and-forget: the check runs on the thread pool and reports its outcome only
            // through EngineStatus.
            _ = CheckEngineUpdate();
        }

        public bool IsForceUpdateRequired()
        {
            // Runs the same synchronous check that CheckEngineUpdate uses to decide whether an
            // update is needed, but leaves EngineStatus untouched.
            return QuerySdkWrapper.CheckFixOghEnv();
        }

        public Task CheckEngineUpdate()
        {
            return Task.Run(async () =>
            {
                try
                {
                    // If no engine is installed there is nothing to fix, so the state becomes
                    // None.
                    if (!QuerySdkWrapper.IsEngineInstalled())
                    {
                        LogHelper.LogInfo($"CheckEngineUpdate ignored: 引擎不可用，无需更新");
                        EngineStatus = EngineStatusEnum.None;
                        return;
                    }

                    bool needUpdate = QuerySdkWrapper.CheckFixOghEnv();
                    LogHelper.LogInfo($"CheckEngineUpdate finished: NeedFixOghSdkEnvironment is {needUpdate}");

                    if (!needUpdate)
                    {
                        EngineStatus = EngineStatusEnum.None;
                        return;
                    }

                    bool needDownload = false;
                    var downloadInfo = await QuerySdkWrapper.GetEngineInstallerDownloadInfoAsync();
                    // The installer's file name is built from the published MD5. The only evidence
                    // of a finished download is a file with that name in the temp directory.
                    string installerName = QuerySdkWrapper.GenEngineInstallerName(downloadInfo.FileMd5);
                    string localInstallPath = Path.Combine(FileHelper.GetDownloadTempDir(), installerName);
                    if (!File.Exists(localInstallPath))
                    {
                        needDownload = true;
                    }

                    // With no local installer, the state stops at NeedUpdate, and nothing is
                    // downloaded until UpdateEngine is called.
                    if (needDownload)
                    {
                        EngineStatus = EngineStatusEnum.NeedUpdate;
                        return;
                    }

                    _updateEngineInfo = new LocalEngineInfo
                    {
                        DownloadUrl = downloadInfo.Url,
                        Md5 = downloadInfo.FileMd5,
                        EnginePath = localInstallPath,
                    };

                    // An installer already on disk skips the download. Its details are kept in
                    // _updateEngineInfo so that UpdateEngine can go straight to installing.
                    EngineStatus = EngineStatusEnum.DownloadedUpdate;
                }
                catch (Exception ex)
                {
                    // Any error, including a failed download-info request, ends in None rather
                    // than leaving an earlier state in place.
                    LogHelper.LogError($"CheckEngineUpdate error: {ex.Message}");
                    EngineStatus = EngineStatusEnum.None;
                }
            });
        }

        public async Task UpdateEngine()
        {
            try
            {
                // Idle and busy states are ignored, so calling again during a download or install
                // starts nothing new. This works because DownloadEngineUpdate and
                // InstallEngineUpdate change the state synchronously, before their background work
                // starts.
                if (EngineStatus == EngineStatusEnum.None
                    || EngineStatus == EngineStatusEnum.DownloadingUpdate
                    || EngineStatus == EngineStatusEnum.InstallingUpdate)
                {
                    return;
                }
                if (EngineStatus == EngineStatusEnum.NeedUpdate)
                {
                    // The download moves on to installation by itself, so nothing more is needed
                    // here once it is awaited.
                    await DownloadEngineUpdate();
                    return;
                }
                if (EngineStatus == EngineStatusEnum.DownloadedUpdate)
                {
                    await InstallEngineUpdate();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"UpdateEngine error: {ex.Message}");
            }
        }

        public bool TryGetEngineDownloadState(out long totalSize, out long downloadedSize, out long downloadSpeed)
        {
            // Outside DownloadingUpdate, all three outputs are 0 and the result is false, even if
            // the fields still hold values from an earlier download.
            if (EngineStatus != EngineStatusEnum.DownloadingUpdate)
            {
                totalSize = 0;
                downloadedSize = 0;
                downloadSpeed = 0;
                return false;
            }
            totalSize = _totalSize;
            downloadedSize = _downloadedSize;
            downloadSpeed = _downloadSpeed;
            return true;
        }

        private Task DownloadEngineUpdate()
        {
            // Set before Task.Run, so a caller checking EngineStatus right after this returns
            // already sees the download in progress.
            EngineStatus = EngineStatusEnum.DownloadingUpdate;
            return Task.Run(async () =>
            {
                try
                {
                    // The need for the fix is checked again at download time. If it is no longer
                    // needed, the state returns to None.
                    if (!QuerySdkWrapper.CheckFixOghEnv())
                    {
                        EngineStatus = EngineStatusEnum.None;
                        return;
                    }

                    await EngineSdkWrapper.Instance.StartServer();

                    // Download info is fetched again rather than reused from CheckEngineUpdate, so
                    // the URL and MD5 are those current at download time.
                    var downloadInfo = await QuerySdkWrapper.GetEngineInstallerDownloadInfoAsync();
                    string installerName = QuerySdkWrapper.GenEngineInstallerName(downloadInfo.FileMd5);
                    string localInstallPath = Path.Combine(FileHelper.GetDownloadTempDir(), installerName);
                    LocalEngineInfo engineInfo = new LocalEngineInfo
                    {
                        DownloadUrl = downloadInfo.Url,
                        Md5 = downloadInfo.FileMd5,
                        EnginePath = localInstallPath,
                    };

                    // A file with the expected name is taken as a complete installer and goes
                    // straight to installation.
                    if (File.Exists(localInstallPath))
                    {
                        LogHelper.LogInfo($"DownloadEngineUpdate ignored: 引擎安装器已经存在，不需要再次下载");
                    }
                    else
                    {
                        LogHelper.LogInfo($"DownloadEngineUpdate start: {engineInfo.DownloadUrl}");
                        int downloadId = await DownloadWrapper.Instance.StartDownload(downloadInfo.Url, localInstallPath);
                        // Callbacks are handled in order until the stream ends. Downloading
                        // updates the polled counters and Success moves the state to
                        // DownloadedUpdate. Failed, Cancel or Paused throw, which jumps to the
                        // catch below and skips the install. Example: a Downloading callback with
                        // TotalSize 100 MB and DownloadedSize 40 MB makes
                        // TryGetEngineDownloadState report 40 of 100.
                        await foreach (DownloadCallbackInfo info in DownloadWrapper.Instance.GetDownloadInfoAsync(downloadId))
                        {
                            if (info.DownloadStatus == DownloadCallbackInfo.Status.Downloading)
                            {
                                _totalSize = info.TotalSize;
                                _downloadedSize = info.DownloadedSize;
                                _downloadSpeed = info.Speed;
                            }
                            else if (info.DownloadStatus == DownloadCallbackInfo.Status.Failed)
                            {
                                throw new Exception("引擎下载失败");
                            }
                            else if (info.DownloadStatus == DownloadCallbackInfo.Status.Cancel)
                            {
                                throw new Exception("引擎下载取消");
                            }
                            else if (info.DownloadStatus == DownloadCallbackInfo.Status.Paused)
                            {
                                throw new Exception("引擎下载暂停");
                            }
                            else if (info.DownloadStatus == DownloadCallbackInfo.Status.Success)
                            {
                                LogHelper.LogInfo("引擎下载成功");
                                EngineStatus = EngineStatusEnum.DownloadedUpdate;
                            }
                        }
                    }
                    // The installer info is stored only once the file exists locally, and the
                    // install then runs within this same task.
                    _updateEngineInfo = engineInfo;
                    await InstallEngineUpdate();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"DownloadEngineUpdate error: {ex.Message}");

                    // With the info cleared, InstallEngineUpdate would throw instead of
                    // installing. CheckEngineUpdate recomputes the state and restores the info if
                    // a matching installer is on disk.
                    _updateEngineInfo = null;

                    // 下载失败后回退到检查更新
                    _ = CheckEngineUpdate();
                }
            });
        }

        private Task InstallEngineUpdate()
        {
            // Set synchronously, like the download state, so UpdateEngine ignores further calls
            // until this run settles the state.
            EngineStatus = EngineStatusEnum.InstallingUpdate;
            return Task.Run(async () =>
            {
                try
                {
                    if (_updateEngineInfo == null)
                    {
                        throw new Exception("引擎信息为空");
                    }
                    EngineStatus = EngineStatusEnum.InstallingUpdate;
                    // 并发处理
                    // 检查是否正在安装引擎
                    if (EngineSdkWrapper.Instance.IsEngineInstalling())
                    {
                        // 已处于安装中
                        EngineSdkWrapper.Instance.EngineInstallEvent.WaitOne();
                        // Reached only when IsEngineInstalling reported an install already
                        // running. This pool thread blocks on EngineInstallEvent until that
                        // install signals it, and the result is then shown as a success without
                        // running a second install.
                        EngineStatus = EngineStatusEnum.None;
                        MsgBoxService.ShowToast(new ToastOption()
                        {
                            ToastType = ToastType.Success,
                            ToastText = "模拟器更新成功",
                        });
                        return;
                    }

                    Stopwatch stopwatch = new Stopwatch();
                    // Paired with ExitEngineInstall in the finally below, so the install is marked
                    // as finished after success, failure or an exception.
                    EngineSdkWrapper.Instance.EnterEngineInstall();
                    try
                    {
                        WelriToReporter.ReportEngineInstallStart(true);

                        // The stopwatch times only FixOghSdkEnvAsync. Its elapsed milliseconds go
                        // to the quality metric along with a fixed version string and isUpdate set
                        // to true.
                        stopwatch.Start();

                        // 开始安装引擎
                        bool installSuccess = await EngineSdkWrapper.Instance.FixOghSdkEnvAsync(_updateEngineInfo.EnginePath, _updateEngineInfo.Md5);

                        stopwatch.Stop();

                        WelriToReporter.ReportEngineInstallResult(true, installSuccess);
                        MetricReporter.ReportEngineInstallQuality(installSuccess ? MetricReporter.EngineInstallResult.Successful : MetricReporter.EngineInstallResult.Failed, version: "2.0.0", isUpdate: true, string.Empty, stopwatch.ElapsedMilliseconds);

                        // A false result becomes an exception, so it follows the same path as any
                        // other failure: failed metric, rethrow, then a fresh CheckEngineUpdate.
                        if (!installSuccess)
                        {
                            throw new Exception("引擎安装失败");
                        }

                        //安装成功，删掉安装包
                        EngineStatus = EngineStatusEnum.None;
                        MsgBoxService.ShowToast(new ToastOption()
                        {
                            ToastType = ToastType.Success,
                            ToastText = "模拟器更新成功",
                        });
                        // The installer is deleted only after a successful install. After a
                        // failure it stays in the temp directory, so if the fix is still needed,
                        // the following CheckEngineUpdate finds it and returns to
                        // DownloadedUpdate.
                        FileHelper.TryDeleteFile(_updateEngineInfo.EnginePath);
                    }
                    catch (Exception ex)
                    {
                        // Records the failure with the exception message and the time measured so
                        // far, then rethrows to the outer catch, which logs it and checks again.
                        stopwatch.Stop();
                        MetricReporter.ReportEngineInstallQuality(MetricReporter.EngineInstallResult.Failed, version: "2.0.0", isUpdate: true, ex.Message, stopwatch.ElapsedMilliseconds);
                        throw;
                    }
                    finally
                    {
                        stopwatch.Stop();
                        EngineSdkWrapper.Instance.ExitEngineInstall();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"InstallEngineUpdate error: {ex.Message}");

                    // 安装失败后回退到重新检查更新
                    _ = CheckEngineUpdate();
                }
            });
        }
    }
}
