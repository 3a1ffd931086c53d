/*
 * Turns game and package details into name/value pairs for analytics events and sends each set
 * through WelriTo.ReportEventWithPropParam, using a fixed event id and description for each
 * report. Most methods read their inputs with null-conditional access, so a missing game or apk
 * info gives null values. ReportGameLifecycle, ReportGameLaunching and ReportGameAutoResume read
 * the game without such checks. GamesLifecycleManager calls ReportGameLifecycle for heartbeats and
 * game ends.
 */
using BelvaTra.Tools;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using System;
using System.Collections.Generic;
using BelvaTra.Report;
using Zenterix.GameCenter.ExternalModule;

namespace Zenterix.GameCenter.Helpers
{
    static class WelriToReporter
    {
        /// <summary>
        /// downloadtype maps OneClickGet to "semiautomatic", PreOrderGet to "automatic", and every
        /// other mode, or a null game, to "manual". Here packpagename comes from the apk info,
        /// while the other reports take it from the game.
        /// </summary>
        public static void ReportApkInstallResult(MGameBase gameBase, CommonApkInfo apk, bool result, bool isUpdate)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("appid", apk?.AppId),
                new Tuple<string, string>("showname", apk?.ShowName),
                new Tuple<string, string>("packpagename", apk?.PackageName),
                new Tuple<string, string>("result", result ? "1" : "0"),
                new Tuple<string, string>("download_url", apk?.ApkUrl),
                new Tuple<string, string>("gameid", gameBase?.GameId),
                new Tuple<string, string>("anchor_uid", apk?.AnchorUid),
                new Tuple<string, string>("channel", apk?.Channel),
                new Tuple<string, string>("downloadtype", gameBase?.AppGettingMode == AppGetModeEnum.OneClickGet ? "semiautomatic": (gameBase?.AppGettingMode == AppGetModeEnum.PreOrderGet ? "automatic" : "manual")),
                new Tuple<string, string>("is_update", (isUpdate ? "1" : "0"))
            };

            // The two trailing arguments are empty here, while the download popup and game list
            // reports fill them.
            WelriTo.ReportEventWithPropParam("state/installed_result", "安装结果", prop, "", "");
        }

        /// <summary>
        /// Both events carry the same pairs; isReportClick only chooses between the click event and
        /// the show event.
        /// </summary>
        public static void ReportDownloadDialog(MGameBase gameBase, CommonApkInfo apk, string scene, string buttonName, bool isReportClick)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("scene",scene),
                new Tuple<string, string>("appid", apk?.AppId),
                new Tuple<string, string>("showname", apk?.ShowName),
                new Tuple<string, string>("packpagename", gameBase?.PackageName),
                new Tuple<string, string>("button_name", buttonName),
                new Tuple<string, string>("download_url", apk?.ApkUrl),
                new Tuple<string, string>("gameid", gameBase?.GameId),
            };

            if (isReportClick)
                WelriTo.ReportEventWithPropParam("click/game_download_check_popup", "点击游戏下载确认弹窗按钮", prop, "通用页面", "下载确认弹窗");
            else
                WelriTo.ReportEventWithPropParam("show/game_download_check_popup", "曝光游戏下载确认弹窗", prop, "通用页面", "下载确认弹窗");
        }

        /// <summary>
        /// game and apk are read without null checks, so both must be non-null. isReportHeartbeat
        /// selects the heartbeat event, which is sent at most once a minute, or the end event.
        /// </summary>
        public static void ReportGameLifecycle(MGameBase game, CommonApkInfo apk, string runningSessionId, bool isReportHeartbeat)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("appid", apk.AppId),
                new Tuple<string, string>("showname", game.ShowName),
                new Tuple<string, string>("packpagename", game.PackageName),
                new Tuple<string, string>("gameid", game.GameId),
                new Tuple<string, string>("game_sessionid", runningSessionId),
                new Tuple<string, string>("launch_method", game.LaunchFrom),
            };

            if (isReportHeartbeat)
                WelriTo.ReportEventWithPropParam("state/heart_simulator_game", "模拟器中游戏心跳", prop, "", "");
            else
                WelriTo.ReportEventWithPropParam("state/end_simulator_game", "结束模拟器中游戏", prop, "", "");
        }

        /// <summary>
        /// The caller chooses the event id and description. extraProp pairs are appended after the
        /// standard ones, a null or empty list adds nothing, and duplicate names are not filtered.
        /// </summary>
        public static void ReportGameDownloadState(MGameBase game, CommonApkInfo apk, bool isUpdate, string sEvent, string sDesc, List<Tuple<string, string>> extraProp = null)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("appid", apk?.AppId),
                new Tuple<string, string>("showname", game?.ShowName),
                new Tuple<string, string>("packpagename", game?.PackageName),
                new Tuple<string, string>("download_url", apk?.ApkUrl),
                new Tuple<string, string>("gameid", game?.GameId),
                new Tuple<string, string>("anchor_uid", apk?.AnchorUid),
                new Tuple<string, string>("channel", apk?.Channel),
                new Tuple<string, string>("downloadtype", game?.AppGettingMode == AppGetModeEnum.OneClickGet ? "semiautomatic": (game?.AppGettingMode == AppGetModeEnum.PreOrderGet ? "automatic" : "manual")),
                new Tuple<string, string>("is_update", isUpdate ? "1" : "0")
            };

            if (extraProp?.Count > 0)
            {
                prop.AddRange(extraProp);
            }

            WelriTo.ReportEventWithPropParam(sEvent, sDesc, prop, "", "");
        }

        /// <summary>
        /// game must be non-null. open_type is "automatic" when the game launches right after
        /// install and "manual" otherwise.
        /// </summary>
        public static void ReportGameLaunching(MGameBase game, CommonApkInfo apkInfo, string sessionId)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("appid", apkInfo?.AppId),
                new Tuple<string, string>("showname", game.ShowName),
                new Tuple<string, string>("packpagename", game.PackageName),
                new Tuple<string, string>("game_sessionid", sessionId),
                new Tuple<string, string>("download_url", apkInfo?.ApkUrl),
                new Tuple<string, string>("gameid", game.GameId),
                new Tuple<string, string>("open_type", game.LaunchAfterInstalled ? "automatic": "manual"),
                new Tuple<string, string>("launch_method", game.LaunchFrom),
            };

            WelriTo.ReportEventWithPropParam("state/start_simulator_game", "启动模拟器中游戏", prop, "", "");
        }

        /// <summary>
        /// result is sent as "1" for success and "0" for failure.
        /// </summary>
        public static void ReportGameLaunchResult(MGameBase game, CommonApkInfo apkInfo, bool result)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("appid", apkInfo?.AppId),
                new Tuple<string, string>("showname", game?.ShowName),
                new Tuple<string, string>("packpagename", game?.PackageName),
                new Tuple<string, string>("download_url", apkInfo?.ApkUrl),
                new Tuple<string, string>("gameid", game?.GameId),
                new Tuple<string, string>("result", result ? "1" : "0"),
            };

            WelriTo.ReportEventWithPropParam("state/start_simulator_game_result", "启动模拟器中游戏结果反馈", prop, "", "");
        }

        /// <summary>
        /// Carries the same pairs as the launch result report, under the uninstall event.
        /// </summary>
        public static void ReportGameUninstallResult(MGameBase game, CommonApkInfo apkInfo, bool result)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("appid", apkInfo?.AppId),
                new Tuple<string, string>("showname", game?.ShowName),
                new Tuple<string, string>("packpagename", game?.PackageName),
                new Tuple<string, string>("download_url", apkInfo?.ApkUrl),
                new Tuple<string, string>("gameid", game?.GameId),
                new Tuple<string, string>("result", result ? "1" : "0"),
            };

            WelriTo.ReportEventWithPropParam("state/unload_simulator_game_result", "卸载模拟器中游戏结果反馈", prop, "", "");
        }

        /// <summary>
        /// Carries no apk fields and sends the game's display name under "gamename" instead of
        /// "showname".
        /// </summary>
        public static void ReportPcGameLaunch(MGameBase game, string sessionId, bool success)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("gameid", game?.GameId),
                new Tuple<string, string>("gamename", game?.ShowName),
                new Tuple<string, string>("game_sessionid", sessionId),
                new Tuple<string, string>("result", success ? "1" : "0"),
            };

            WelriTo.ReportEventWithPropParam("state/start_client_game", "启动端游", prop, "", "");
        }

        public static void ReportGameLibraryButtonClick(MGameBase game, string button)
        {
            // The apk info is looked up by package name here, so callers pass only the game.
            var apkInfo = GamesManager.Instance.FindApkInfo(game?.PackageName);
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("appid", apkInfo?.AppId),
                new Tuple<string, string>("showname", game?.ShowName),
                new Tuple<string, string>("packpagename", game?.PackageName),
                new Tuple<string, string>("button_name", button),
                new Tuple<string, string>("download_url", apkInfo?.ApkUrl),
                new Tuple<string, string>("gameid", game?.GameId),
            };

            WelriTo.ReportEventWithPropParam("click/download_game_list", "点击下载游戏列表按钮", prop, "通用页面", "顶部导航/下载游戏浮窗");
        }
        
        /// <summary>
        /// type is "update" or "install"; result is sent as "1" or "0".
        /// </summary>
        public static void ReportEngineInstallResult(bool result,bool isUpdate)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("type", isUpdate ? "update" : "install"),
                new Tuple<string, string>("result", result ? "1" : "0"),
            };

            WelriTo.ReportEventWithPropParam("state/install_simulator_result", "安装或更新模拟器结束结果反馈", prop, "", "");
        }

        /// <summary>
        /// Sent when an engine install or update begins; ReportEngineInstallResult sends the
        /// matching end event.
        /// </summary>
        public static void ReportEngineInstallStart(bool isUpdate)
        {
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("type", isUpdate ? "update" : "install"),
            };

            WelriTo.ReportEventWithPropParam("state/install_simulator", "开始安装或更新模拟器", prop, "", "");
        }

        public static void ReportGameAutoResume(MGameBase game)
        {
            // game must be non-null; only download_url may be null, when no apk info is found.
            var apkInfo = GamesManager.Instance.FindApkInfo(game.PackageName);
            var prop = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("showname", game.ShowName),
                new Tuple<string, string>("packpagename", game.PackageName),
                new Tuple<string, string>("download_url", apkInfo?.ApkUrl),
                new Tuple<string, string>("gameid", game.GameId),
            };

            WelriTo.ReportEventWithPropParam("state/auto_resume_download", "自动恢复下载", prop, "", "");
        }
    }
}
