/*
 * Tracks each game's run state from lifecycle events pushed by EngineSdkWrapper and moves it
 * between Launching, Running and Installed. On each change it closes the launching window, tells
 * the H5 page, and sends launch or exit metrics and heartbeat or end reports.
 * SetGameLifecycleSession should be called when a launch is invoked: it stores the session id and
 * the start time that HandleLifecycleEvent later uses to tag reports and measure launch time.
 * Three dictionaries keyed by package name hold this shared state. The event subscriptions are
 * made in the private constructor, so no events are handled until Instance is first read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Zenterix.GameCenter.ExternalModule;
using Zenterix.GameCenter.Model;
using BelvaTra.Report;
using BelvaTra.Tools;
using SharedGameProtocal;
using Zenterix.GameService.GameService.Helpers;

namespace Zenterix.GameCenter.Helpers
{
    public class GamesLifecycleManager
    {
        private static readonly Lazy<GamesLifecycleManager> LazyInstance =
            new Lazy<GamesLifecycleManager>(() => new GamesLifecycleManager());

        public static GamesLifecycleManager Instance => LazyInstance.Value;

        /// <summary>
        /// MD5 of a new GUID, made once per singleton and unchanged afterwards.
        /// </summary>
        public readonly string GameCenterSessionId = string.Empty;

        /// <summary>
        /// 游戏列表底层程序Session id
        /// key: package name
        /// </summary>
        private readonly Dictionary<string, string> _gameRunningSessionIds = new Dictionary<string, string>();

        /// <summary>
        /// 游戏列表底层程序心跳时间
        /// </summary>
        private readonly Dictionary<string, DateTime> _gameLastRunningHeartbeatTimes = new Dictionary<string, DateTime>();

        /// <summary>
        /// 记录下游戏被调用的时间，用于上报性能时长
        /// key: package name
        /// </summary>
        private readonly Dictionary<string, DateTime> _gameLaunchInvokeTimes = new Dictionary<string, DateTime>();

        private GamesLifecycleManager()
        {
            GameCenterSessionId = StringTools.NewGetStringMD5(Guid.NewGuid().ToString());

            EngineSdkWrapper.Instance.AppLifecycleEventPush += HandleLifecycleEvent;
            // Batched events go through the same handler one by one. HandleLifecycleEvent catches
            // its own errors, so this catch mainly covers a failure while walking the batch
            // itself.
            EngineSdkWrapper.Instance.RunningAppsLifecycleEventPush += (infos) =>
            {
                try
                {
                    foreach (var info in infos)
                        HandleLifecycleEvent(info);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
        }

        /// <summary>
        /// Calling this again for the same package replaces the session id and restarts the launch
        /// timer.
        /// </summary>
        public void SetGameLifecycleSession(string packageName, string sessionId)
        {
            _gameRunningSessionIds[packageName] = sessionId;

            // 记录当前时间
            _gameLaunchInvokeTimes[packageName] = DateTime.Now;
        }

        /// <summary>
        /// Works in two stages, in this order. A game that the first stage moves from Launching to
        /// Running is checked again by the Running stage in the same call, so the event that
        /// finishes a launch can also send the first heartbeat report.
        /// </summary>
        public void HandleLifecycleEvent(AppLifecycleEventInfo appData)
        {
            try
            {
                Trace.WriteLine($"Received {appData.PackageName}'s Lifecycle {appData.AppLifecycle}");
                if (string.IsNullOrWhiteSpace(appData?.PackageName))
                {
                    return;
                }

                // Events for packages that GamesManager does not know are ignored.
                var game = GamesManager.Instance.FindGame(appData.PackageName);
                if (game == null)
                    return;

                if (game.AppState == AppStateEnum.Launching)
                {
                    // Start or Heartbeat completes the launch: the game becomes Running and a
                    // launch-success task is reported.
                    if (appData.AppLifecycle == AndroidAppLifecycleType.Start ||
                        appData.AppLifecycle == AndroidAppLifecycleType.Heartbeat)
                    {
                        game.AppState = AppStateEnum.Running;
                        GameLaunchingWindowHelper.Instance.EndShowGameLaunching(game);
                        GameH5Notifier.Instance.NotifyAppLaunchStatus(game, ShareGameCenterMsg.H5Msg.GSLaunchStateType.Launched);
                        GameBackendReporter.ReportUserGameTask(game, GameTaskType.LaunchSuccess);
                        
                        // 性能上报
                        long launchDuration = 0;
                        if (_gameLaunchInvokeTimes.ContainsKey(game.PackageName))
                        {
                            // Launch time in milliseconds, for example invoked at 10:00:00.000 and
                            // started at 10:00:04.250 gives 4250.
                            launchDuration = (long)(DateTime.Now - _gameLaunchInvokeTimes[game.PackageName]).TotalMilliseconds;
                            _gameLaunchInvokeTimes.Remove(game.PackageName);
                        }
                        MetricReporter.ReportAppLaunchQuality(MetricReporter.AppLaunchResult.Successful, game?.PackageName, game?.ShowName, launchDuration);
                    }
                    else if (appData.AppLifecycle == AndroidAppLifecycleType.End ||
                             appData.AppLifecycle == AndroidAppLifecycleType.Crash)
                    {
                        // End or Crash during launch returns the game to Installed, marks the
                        // launch as failed, and reports Crashed or End.
                        game.AppState = AppStateEnum.Installed;
                        GameLaunchingWindowHelper.Instance.EndShowGameLaunching(game);
                        GameH5Notifier.Instance.NotifyAppLaunchStatus(game, ShareGameCenterMsg.H5Msg.GSLaunchStateType.Failed);

                        long launchDuration = 0;
                        if (_gameLaunchInvokeTimes.ContainsKey(game.PackageName))
                        {
                            launchDuration = (long)(DateTime.Now - _gameLaunchInvokeTimes[game.PackageName]).TotalMilliseconds;
                            _gameLaunchInvokeTimes.Remove(game.PackageName);
                        }
                        MetricReporter.ReportAppLaunchQuality(appData.AppLifecycle == AndroidAppLifecycleType.Crash ? MetricReporter.AppLaunchResult.Crashed : MetricReporter.AppLaunchResult.End, game?.PackageName, game?.ShowName, launchDuration);
                    }
                    else if (DateTime.Now.Ticks - appData.TimeStamp > TimeSpan.TicksPerMinute)
                    {
                        game.AppState = AppStateEnum.Installed;
                        GameLaunchingWindowHelper.Instance.EndShowGameLaunching(game);
                        
                        long launchDuration = 0;
                        if (_gameLaunchInvokeTimes.ContainsKey(game.PackageName))
                        {
                            launchDuration = (long)(DateTime.Now - _gameLaunchInvokeTimes[game.PackageName]).TotalMilliseconds;
                            _gameLaunchInvokeTimes.Remove(game.PackageName);
                        }
                        MetricReporter.ReportAppLaunchQuality(MetricReporter.AppLaunchResult.Timeout, game?.PackageName, game?.ShowName, launchDuration);
                    }
                }

                if (game.AppState == AppStateEnum.Running)
                {
                    // Any event for a running game whose TimeStamp is more than 330 seconds old,
                    // even End or Crash, sets the game to Installed and reports an exit timeout
                    // instead of a normal end.
                    if (DateTime.Now.Ticks - appData.TimeStamp > TimeSpan.TicksPerSecond * 330)
                    {
                        game.AppState = AppStateEnum.Installed;
                        LogHelper.LogError($"[{game.ShowName}({game.PackageName})] 运行心跳超时, 状态变更为 Installed");

                        MetricReporter.ReportAppExitQuality(MetricReporter.AppExitResult.Timeout, appData.PackageName, game?.ShowName);
                    }
                    else
                    {
                        // The session id stays empty if SetGameLifecycleSession was never called
                        // for this package.
                        var sessionId = string.Empty;
                        var apkInfo = GamesManager.Instance.FindApkInfo(game.PackageName);
                        if (_gameRunningSessionIds.ContainsKey(game.PackageName))
                            sessionId = _gameRunningSessionIds[game.PackageName];

                        // End or Crash stops the game and sends the end report, with heartbeat set
                        // to false.
                        if (appData.AppLifecycle == AndroidAppLifecycleType.End ||
                            appData.AppLifecycle == AndroidAppLifecycleType.Crash)
                        {
                            game.AppState = AppStateEnum.Installed;
                            WelriToReporter.ReportGameLifecycle(game, apkInfo, sessionId, false);
                            MetricReporter.ReportAppExitQuality(appData.AppLifecycle == AndroidAppLifecycleType.Crash ? MetricReporter.AppExitResult.Crashed : MetricReporter.AppExitResult.End, appData.PackageName, game?.ShowName);
                        }
                        else
                        {
                            if (!_gameLastRunningHeartbeatTimes.ContainsKey(game.PackageName))
                                _gameLastRunningHeartbeatTimes[game.PackageName] = new DateTime(1970, 1, 1);

                            var lastReportHeartbeatTime = _gameLastRunningHeartbeatTimes[game.PackageName];
                            // The difference must be strictly more than 60 seconds: with
                            // heartbeats exactly every 20 seconds, those at 0 and 80 seconds are
                            // reported, but the one at 60 is not.
                            if (DateTime.Now - lastReportHeartbeatTime > TimeSpan.FromSeconds(60))
                            {
                                _gameLastRunningHeartbeatTimes[game.PackageName] = DateTime.Now;
                                WelriToReporter.ReportGameLifecycle(game, apkInfo, sessionId, true);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
