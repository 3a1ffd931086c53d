using System;
using System.Collections.Generic;
using BelvaTra.Report;
using Zenterix.GameService.GameService.Models;

namespace Zenterix.GameService.GameService.Helpers
{
    /// <summary>
    /// Builds the property lists of the game service's analytics events, as the game center's
    /// reporter does (same events where the game center has one).
    /// </summary>
    internal static class WelriToReporter
    {
        private static List<Tuple<string, string>> GameProps(MobileGameModel game, bool isInstalled)
        {
            var config = game?.GameConfig;
            return new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("appid", config?.AppId),
                new Tuple<string, string>("showname", config?.ShowName),
                new Tuple<string, string>("packpagename", config?.PackageName),
                new Tuple<string, string>("download_url", config?.ApkUrl),
                new Tuple<string, string>("gameid", config?.GameId),
                new Tuple<string, string>("anchor_uid", config?.AnchorUid),
                new Tuple<string, string>("channel", config?.Channel),
                new Tuple<string, string>("is_update", isInstalled ? "1" : "0"),
            };
        }

        private static void ReportGameState(MobileGameModel game, bool isInstalled, string eventId, string desc, string result = null)
        {
            var prop = GameProps(game, isInstalled);
            if (result != null)
            {
                prop.Add(new Tuple<string, string>("result", result));
            }
            WelriTo.ReportEventWithPropParam(eventId, desc, prop, "", "");
        }

        public static void ReportMobileGameDownloadClicked(MobileGameModel game, bool isInstalled)
        {
            WelriTo.ReportEventWithPropParam("click/download_game", "点击下载游戏", GameProps(game, isInstalled), "", "");
        }

        public static void ReportMobileGameDownloadStart(MobileGameModel game, bool isInstalled)
        {
            ReportGameState(game, isInstalled, "state/download_game_start", "开始下载游戏");
        }

        public static void ReportMobileGameDownloadPaused(MobileGameModel game, bool isInstalled)
        {
            ReportGameState(game, isInstalled, "state/download_game_pause", "暂停下载游戏");
        }

        public static void ReportMobileGameDownloadContinue(MobileGameModel game, bool isInstalled)
        {
            ReportGameState(game, isInstalled, "state/download_game_continue", "继续下载游戏");
        }

        public static void ReportMobileGameDownloadFinished(MobileGameModel game, bool isInstalled)
        {
            ReportGameState(game, isInstalled, "state/download_game_finish", "下载游戏完成");
        }

        public static void ReportMobileGameDownloadFailed(MobileGameModel game, bool isInstalled, string reason)
        {
            ReportGameState(game, isInstalled, "state/download_game_fail", "下载游戏失败", reason);
        }

        public static void ReportMobileGameInstallResult(MobileGameModel game, bool result, bool isInstalled)
        {
            ReportGameState(game, isInstalled, "state/installed_result", "安装结果", result ? "1" : "0");
        }

        public static void ReportMobileGameLaunchResult(MobileGameModel game, bool result)
        {
            ReportGameState(game, true, "state/start_simulator_game_result", "启动模拟器中游戏结果反馈", result ? "1" : "0");
        }

        public static void ReportMobileGameUninstallResult(MobileGameModel game, bool result)
        {
            ReportGameState(game, true, "state/unload_simulator_game_result", "卸载模拟器中游戏结果反馈", result ? "1" : "0");
        }

        /// <summary>
        /// status is ApkLaunchReportInfo.LaunchStatusEnum: the launch, the heartbeat while running, the end.
        /// </summary>
        public static void ReportMobileGameLifecycle(MobileGameModel game, string sessionId, string launchFrom, int status)
        {
            var config = game?.GameConfig;
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("appid", config?.AppId),
                new Tuple<string, string>("showname", config?.ShowName),
                new Tuple<string, string>("packpagename", config?.PackageName),
                new Tuple<string, string>("gameid", config?.GameId),
                new Tuple<string, string>("game_sessionid", sessionId),
                new Tuple<string, string>("launch_method", launchFrom),
            };

            switch (status)
            {
                case (int)Models.Report.ApkLaunchReportInfo.LaunchStatusEnum.Run:
                    WelriTo.ReportEventWithPropParam("state/heart_simulator_game", "模拟器中游戏心跳", prop, "", "");
                    break;
                case (int)Models.Report.ApkLaunchReportInfo.LaunchStatusEnum.Exit:
                    WelriTo.ReportEventWithPropParam("state/end_simulator_game", "结束模拟器中游戏", prop, "", "");
                    break;
                default:
                    WelriTo.ReportEventWithPropParam("state/start_simulator_game", "启动模拟器中游戏", prop, "", "");
                    break;
            }
        }

        /// <summary>
        /// A shown message box (isClick false) or the button clicked in it.
        /// </summary>
        public static void ReportMobileGameMessageBox(MobileGameModel game, string scene, string buttonName, bool isClick)
        {
            var prop = GameProps(game, true);
            prop.Add(new Tuple<string, string>("scene", scene));
            if (isClick)
            {
                prop.Add(new Tuple<string, string>("button_name", buttonName));
                WelriTo.ReportEventWithPropParam("click/game_popup", "点击游戏弹窗按钮", prop, "通用页面", "游戏弹窗");
            }
            else
            {
                WelriTo.ReportEventWithPropParam("show/game_popup", "曝光游戏弹窗", prop, "通用页面", "游戏弹窗");
            }
        }

        public static void ReportGameDownloadResumed(GameModelBase game)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("gameid", game?.GameInfo?.GameId),
                new Tuple<string, string>("showname", game?.GameInfo?.GameName),
            };

            WelriTo.ReportEventWithPropParam("state/auto_resume_download", "自动恢复下载", prop, "", "");
        }

        public static void ReportEngineInstallStart(bool isUpdate)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("type", isUpdate ? "update" : "install"),
            };

            WelriTo.ReportEventWithPropParam("state/install_simulator", "开始安装或更新模拟器", prop, "", "");
        }

        public static void ReportEngineInstallResult(bool isUpdate, bool result)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("type", isUpdate ? "update" : "install"),
                new Tuple<string, string>("result", result ? "1" : "0"),
            };

            WelriTo.ReportEventWithPropParam("state/install_simulator_result", "安装或更新模拟器结束结果反馈", prop, "", "");
        }
    }
}
