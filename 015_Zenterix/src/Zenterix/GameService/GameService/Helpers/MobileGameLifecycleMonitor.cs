/*
 * Tracks mobile games launched in the emulator and polls each one's launch status every three
 * seconds on a background task, telling each caller through its callback when the game starts
 * running or stops. Add stores an entry keyed by the game's unique id in a dictionary that is
 * locked on every access. The loop works on a snapshot copy and removes an entry once it reaches a
 * final outcome, the engine is gone, or the game is neither launching nor running. Along the way
 * it sends launch and exit quality metrics, a backend launch event and a lifecycle heartbeat.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Zenterix.GameService.GameService.Models;
using Zenterix.GameService.GameService.Models.Report;
using Zenterix.GameServerProxy;
using Zenterix.GameServerProxy.Models;
using BelvaTra.Tools;

namespace Zenterix.GameService.GameService.Helpers
{
    /// <summary>
    /// 手机游戏生命周期监视器：
    /// 1.唤醒游戏成功后添加至监听，每3s监听模拟器中应用启动状态
    /// 2.应用退出或监听超时自动从监听集中移除
    /// 3.监控启动状态发生变化（启动、非运行中）后通知外部
    /// </summary>
    internal sealed class MobileGameLifecycleEntry
    {
        public MobileGameModel MobileGame { get; }

        public string LaunchFrom { get; }

        /// <summary>
        /// Created fresh for each entry; its SessionId is what TryGetSessionId hands out and its
        /// LastHeartBeat gates the heartbeat sent while the game is running.
        /// </summary>
        public ApkLaunchReportInfo ReportInfo { get; }

        public Action<bool> RunningStatusChanged { get; }

        /// <summary>
        /// Start of the launch grace period and the base for every launch duration metric.
        /// </summary>
        public DateTime AddedTimeUtc { get; }

        public MobileGameLifecycleEntry(
            MobileGameModel mobileGame,
            string launchFrom,
            Action<bool> runningStatusChanged)
        {
            MobileGame = mobileGame ?? throw new ArgumentNullException(nameof(mobileGame));
            // A null source is kept as an empty string so the lifecycle report always gets a
            // string.
            LaunchFrom = launchFrom ?? string.Empty;
            ReportInfo = new ApkLaunchReportInfo();
            RunningStatusChanged = runningStatusChanged ?? throw new ArgumentNullException(nameof(runningStatusChanged));
            AddedTimeUtc = DateTime.UtcNow;
        }
    }

    internal class MobileGameLifecycleMonitor
    {
        /// <summary>
        /// Lazy runs the constructor, and so starts MonitorLoop, only once, on the first read of
        /// Instance.
        /// </summary>
        private static readonly Lazy<MobileGameLifecycleMonitor> _lazyInstance =
            new Lazy<MobileGameLifecycleMonitor>(() => new MobileGameLifecycleMonitor());

        public static MobileGameLifecycleMonitor Instance => _lazyInstance.Value;

        public string SessionId { get; }

        /// <summary>
        /// Keyed by GameUniqueId and locked on itself, because the polling task and callers of Add
        /// and TryGetSessionId run on different threads.
        /// </summary>
        private readonly Dictionary<string, MobileGameLifecycleEntry> _monitoringGames;

        private readonly CancellationTokenSource _cts;

        /// <summary>
        /// Within 30 seconds of being added, a Launching game with a status other than Success
        /// stays in the set and is checked again instead of being reported as failed.
        /// </summary>
        private static readonly TimeSpan LaunchStatusGracePeriod = TimeSpan.FromSeconds(30);

        private MobileGameLifecycleMonitor()
        {
            _monitoringGames = new Dictionary<string, MobileGameLifecycleEntry>();
            _cts = new CancellationTokenSource();
            // Derived from a fresh GUID through StringTools.NewGetStringMD5, so it is new for each
            // monitor instance.
            SessionId = StringTools.NewGetStringMD5(Guid.NewGuid().ToString());
            // Started without awaiting; failures inside a pass are caught in the loop, so the task
            // keeps running.
            Task.Run(MonitorLoop);

            // 进程退出时终止后台监控，避免残留任务影响退出链路
            BelvaTra.FXService fxService = BelvaTra.FXService.Instance;
            // Task.Delay is not given the token, so after cancellation the loop ends only when it
            // next checks IsCancellationRequested, up to three seconds plus any pass in progress.
            fxService.ActAppExit += () =>
            {
                try
                {
                    _cts.Cancel();
                }
                catch
                {
                    // ignored
                }
            };
        }

        /// <summary>
        /// 监视模拟器中游戏应用状态
        /// </summary>
        /// <returns></returns>
        private async Task MonitorLoop()
        {
            while (!_cts.IsCancellationRequested)
            {
                try
                {
                    // The delay comes first, so a game added just now is first checked about three
                    // seconds after Add.
                    await Task.Delay(TimeSpan.FromSeconds(3));
                    // Iterating a copy lets Remove and Add change the dictionary during the pass;
                    // an entry added meanwhile waits for the next pass.
                    var monitoringGames = GetMonitoringMobileGames();
                    foreach (var monitoringGame in monitoringGames)
                    {
                        var game = monitoringGame.MobileGame;
                        if (game.GameConfig == null)
                        {
                            // Without a config there is no package name to query, so the entry is
                            // dropped without calling back.
                            Remove(game.GameUniqueId);
                            continue;
                        }

                        var hasEngine = EngineSdkWrapper.Instance.IsServerRunning();
                        if (!hasEngine)
                        {
                            // With the engine server down the status cannot be read; the callback
                            // gets false only if the package is installed, and the entry is
                            // dropped either way.
                            if (QuerySdkWrapper.IsAppInstalled(game.GameConfig.PackageName))
                            {
                                monitoringGame.RunningStatusChanged?.Invoke(false);
                            }
                            Remove(game.GameUniqueId);
                            continue;
                        }

                        var launchStatus = await EngineSdkWrapper.Instance.GetAppLaunchStatusAsync(game.GameConfig.PackageName);
                        // A null status is handled the same way as a stopped engine.
                        if (launchStatus == null)
                        {
                            if (QuerySdkWrapper.IsAppInstalled(game.GameConfig.PackageName))
                            {
                                monitoringGame.RunningStatusChanged?.Invoke(false);
                            }
                            Remove(game.GameUniqueId);
                            continue;
                        }

                        if (game.GameStatus == GameStatusEnum.Launching)
                        {
                            // Example: added at 10:00:00 with status Failed at 10:00:21 gives
                            // true, so nothing happens; still Failed at 10:00:33 gives false, so
                            // the failure is reported and the entry removed.
                            bool isInGracePeriod = (DateTime.UtcNow - monitoringGame.AddedTimeUtc) < LaunchStatusGracePeriod;

                            // The entry is not removed on success; the Running branch below
                            // handles it once the game's GameStatus is Running.
                            if (launchStatus == SdkAppLaunchStatus.Success)
                            {
                                monitoringGame.RunningStatusChanged?.Invoke(true);

                                GameBackendReporter.ReportGameEvent(game, GameTaskType.LaunchSuccess);
                                // Duration in milliseconds since the entry was added, for example
                                // 7.5 seconds gives 7500.
                                MetricReporter.ReportAppLaunchResultQuality(MetricReporter.AppLaunchResult.Successful, game.GameConfig.PackageName, game.GameConfig.ShowName, (long)(DateTime.UtcNow - monitoringGame.AddedTimeUtc).TotalMilliseconds);
                            }
                            else if (launchStatus == SdkAppLaunchStatus.Crash
                                || launchStatus == SdkAppLaunchStatus.Exit
                                || launchStatus == SdkAppLaunchStatus.Failed)
                            {
                                if (!isInGracePeriod)
                                {
                                    monitoringGame.RunningStatusChanged?.Invoke(false);
                                    // Crash maps to Crashed; Exit and Failed both map to End.
                                    MetricReporter.ReportAppLaunchResultQuality(launchStatus == SdkAppLaunchStatus.Crash ? MetricReporter.AppLaunchResult.Crashed : MetricReporter.AppLaunchResult.End, game.GameConfig.PackageName, game.GameConfig.ShowName, (long)(DateTime.UtcNow - monitoringGame.AddedTimeUtc).TotalMilliseconds);
                                    Remove(game.GameUniqueId);
                                }
                            }
                            else
                            {
                                // Any status other than Success, Crash, Exit or Failed that
                                // outlasts the grace period is reported as a timeout.
                                if (!isInGracePeriod)
                                {
                                    monitoringGame.RunningStatusChanged?.Invoke(false);
                                    MetricReporter.ReportAppLaunchResultQuality(MetricReporter.AppLaunchResult.Timeout, game.GameConfig.PackageName, game.GameConfig.ShowName, (long)(DateTime.UtcNow - monitoringGame.AddedTimeUtc).TotalMilliseconds);
                                    Remove(game.GameUniqueId);
                                }
                            }
                        }
                        else if (game.GameStatus == GameStatusEnum.Running)
                        {
                            // Unknown counts as stopped here, whereas during launch it only leads
                            // to a timeout after the grace period.
                            if (launchStatus == SdkAppLaunchStatus.Exit
                                || launchStatus == SdkAppLaunchStatus.Crash
                                || launchStatus == SdkAppLaunchStatus.Failed
                                || launchStatus == SdkAppLaunchStatus.Unknown)
                            {
                                monitoringGame.RunningStatusChanged?.Invoke(false);

                                // 游戏启动明细上报（退出上报）
                                WelriToReporter.ReportMobileGameLifecycle(monitoringGame.MobileGame, monitoringGame.ReportInfo.SessionId, monitoringGame.LaunchFrom, (int)ApkLaunchReportInfo.LaunchStatusEnum.Exit);

                                // Crash maps to Crashed and every other stop status to End; this
                                // metric takes the name from GameInfo rather than GameConfig.
                                MetricReporter.ReportAppExitQuality(launchStatus == SdkAppLaunchStatus.Crash ? MetricReporter.AppExitResult.Crashed : MetricReporter.AppExitResult.End, game.GameConfig.PackageName, game.GameInfo.GameName);
                                Remove(game.GameUniqueId);
                            }
                            else
                            {
                                // Example: last beat at 10:00:00, passes at 10:00:57 send nothing,
                                // the pass at 10:01:03 sends a Run report and resets the time.
                                if ((DateTime.UtcNow - monitoringGame.ReportInfo.LastHeartBeat) > TimeSpan.FromMinutes(1))
                                {
                                    monitoringGame.ReportInfo.LastHeartBeat = DateTime.UtcNow;
                                    WelriToReporter.ReportMobileGameLifecycle(monitoringGame.MobileGame, monitoringGame.ReportInfo.SessionId, monitoringGame.LaunchFrom, (int)ApkLaunchReportInfo.LaunchStatusEnum.Run);
                                }
                            }
                        }
                        else
                        {
                            // A game in any other state is dropped without calling back.
                            Remove(game.GameUniqueId);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception ends the rest of this pass; unprocessed entries stay in the set
                    // and are tried again after the next delay.
                    LogHelper.LogError("MonitorLoop Exception: " + e.Message);
                }
            }
        }

        private ICollection<MobileGameLifecycleEntry> GetMonitoringMobileGames()
        {
            lock (_monitoringGames)
            {
                // The copy is made under the lock so the loop never enumerates the live
                // dictionary.
                return new List<MobileGameLifecycleEntry>(_monitoringGames.Values);
            }
        }

        public void Add(
            MobileGameModel mobileGame,
            string launchFrom,
            Action<bool> runningStatusChanged)
        {
            try
            {
                lock (_monitoringGames)
                {
                    // Assigning through the indexer replaces an entry with the same id, which
                    // resets AddedTimeUtc and ReportInfo and restarts the grace period. A null
                    // game or callback raises an exception that is logged here and not passed to
                    // the caller.
                    _monitoringGames[mobileGame.GameUniqueId] =
                        new MobileGameLifecycleEntry(mobileGame, launchFrom, runningStatusChanged);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("Add MobileGame lifecycle monitor failed: " + e.Message);
            }
        }

        private void Remove(string gameUniqueId)
        {
            lock (_monitoringGames)
            {
                // Removing an id that is not present does nothing.
                _monitoringGames.Remove(gameUniqueId);
            }
        }

        public bool TryGetSessionId(string gameUniqueId, out string sessionId)
        {
            lock (_monitoringGames)
            {
                // Succeeds only while the game is still monitored; after removal it returns false
                // with an empty string.
                if (_monitoringGames.TryGetValue(gameUniqueId, out var entry))
                {
                    sessionId = entry.ReportInfo.SessionId;
                    return true;
                }
            }

            sessionId = string.Empty;
            return false;
        }
    }
}
