/*
 * Sends game center quality metrics. Each static method builds a list of string tags: report_type,
 * result, extra_info and fields specific to that method. Timed operations also build a list of
 * numeric values. Both lists go to BelvaTra.Report.Metric.Report under one shared metric name. The
 * methods share only that name, so they can be called in any order, and each one stops early when
 * bDevEnv is set. Enum arguments are sent by member name through ToString, so report_type and
 * result carry text such as "EngineInstall" or "Failed", not numbers.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.GameCenter.Helpers
{
    public class MetricReporter
    {
        /// <summary>
        /// All nine report methods send under this one metric name, and only the report_type tag
        /// separates their records. Changing this string moves every game center report to a
        /// different metric at once.
        /// </summary>
        private static string _gameCenterMetricName = "pc.hypcexe.kiwi.gamecenter.view";

        //reportType 0
        public static void ReportGameServerStartupQuality(GameServerStartupResult result, string extra)
        {
            // The whole body sits inside the try, so exceptions raised while building or sending
            // the report are logged instead of reaching the caller.
            try
            {
                // This check runs before anything is built, so nothing is allocated or sent when
                // bDevEnv is set. Every method in this class repeats the same guard.
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    return;
                }
                // Server startup sends tags only; the call below passes null for the value list
                // because no duration is measured here.
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                // Enum ToString yields the member name, so report_type is "GameServerStartup"
                // here, not "0". Renaming an enum member changes the reported text.
                filterArray.Add(new Tuple<string, string>("report_type", GameCenterReportType.GameServerStartup.ToString()));
                filterArray.Add(new Tuple<string, string>("result", result.ToString()));
                filterArray.Add(new Tuple<string, string>("extra_info", extra));

                BelvaTra.Report.Metric.Report(filterArray, null, _gameCenterMetricName, false);
            }
            catch (Exception e)
            {
                // Only the message is logged: the stack trace is dropped and nothing is rethrown,
                // so the caller carries on as if the report had gone out.
                LogHelper.LogError(e.Message);
            }
        }

        //reportType 1
        public static void ReportEngineInstallQuality(EngineInstallResult result, string version, bool isUpdate, string extra = "", long costTime = 0)
        {
            try
            {
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    return;
                }
                // Engine install sends the most numeric context after app download: result, extra,
                // time, version and the update flag.
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("report_type", GameCenterReportType.EngineInstall.ToString()));
                filterArray.Add(new Tuple<string, string>("result", result.ToString()));
                filterArray.Add(new Tuple<string, string>("extra_info", extra));
                // costTime is sent twice, as a text tag here and as a numeric value below. For
                // example, costTime 1500 gives the tag "1500" and the value 1500.0. The default of
                // 0 still produces both, so a zero does not mean the field was absent.
                filterArray.Add(new Tuple<string, string>("cost_time", costTime.ToString()));
                filterArray.Add(new Tuple<string, string>("version", version));
                // The update flag goes out under the key "status" here as "1" or "0". The app
                // download and app install methods send the same kind of flag under "is_update",
                // so queries on engine installs must read "status".
                filterArray.Add(new Tuple<string, string>("status", isUpdate ? "1" : "0"));

                // The long costTime converts implicitly to double. The key cost_time_step_install
                // is also used by ReportAppInstallQuality, and only report_type tells the two
                // apart.
                List<Tuple<string, double>> valueArray = new List<Tuple<string, double>>
                {
                    new Tuple<string, double>("cost_time_step_install", costTime), 
                };

                BelvaTra.Report.Metric.Report(filterArray, valueArray, _gameCenterMetricName, false);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //reportType 2
        public static void ReportEngineUninstallQuality(EngineUninstallResult status, string extra = "", long costTime = 0)
        {
            try
            {
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    return;
                }
                // Engine uninstall uses the engine install layout without version or update flag.
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("report_type", GameCenterReportType.EngineUninstall.ToString()));
                filterArray.Add(new Tuple<string, string>("result", status.ToString()));
                filterArray.Add(new Tuple<string, string>("extra_info", extra));
                filterArray.Add(new Tuple<string, string>("cost_time", costTime.ToString()));
                // cost_time_step_uninstall is shared with ReportAppUninstallQuality; report_type
                // separates engine and app uninstall durations.
                List<Tuple<string, double>> valueArray = new List<Tuple<string, double>>
                {
                    new Tuple<string, double>("cost_time_step_uninstall", costTime), 
                };

                BelvaTra.Report.Metric.Report(filterArray, valueArray, _gameCenterMetricName, false);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //reportType 3
        public static void ReportAppDownloadQuality(AppDownloadResult status, string packageName, string url, string md5, bool isUpdate, string extra = "", double costTime = 0)
        {
            try
            {
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    return;
                }
                // App download carries the widest tag set: package name, download URL and MD5 are
                // added alongside result, extra, update flag and time.
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("report_type", GameCenterReportType.AppDownload.ToString()));
                filterArray.Add(new Tuple<string, string>("result", status.ToString()));
                filterArray.Add(new Tuple<string, string>("package_name", packageName));
                filterArray.Add(new Tuple<string, string>("extra_info", extra));
                filterArray.Add(new Tuple<string, string>("download_url", url));
                filterArray.Add(new Tuple<string, string>("download_md5", md5));
                // Same "1"/"0" encoding as the other update flags, under the is_update key.
                filterArray.Add(new Tuple<string, string>("is_update", isUpdate ? "1" : "0"));
                // costTime is a double in this method, unlike the long used elsewhere, so a
                // duration such as 2.5 keeps its fraction in the numeric value.
                filterArray.Add(new Tuple<string, string>("cost_time", costTime.ToString()));

                List<Tuple<string, double>> valueArray = new List<Tuple<string, double>>();
                // The download duration goes under its own key, cost_time_step_download, so it is
                // not mixed with install or launch steps.
                valueArray.Add(new Tuple<string, double>("cost_time_step_download", costTime));

                BelvaTra.Report.Metric.Report(filterArray, valueArray, _gameCenterMetricName, false);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //reportType 4
        public static void ReportAppInstallQuality(AppInstallResult status, string packageName, bool isUpdate, string extra = "", long costTime = 0)
        {
            try
            {
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    return;
                }
                // App install mirrors app download without the URL and MD5 tags; the update flag
                // uses is_update, not status.
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("report_type", GameCenterReportType.AppInstall.ToString()));
                filterArray.Add(new Tuple<string, string>("result", status.ToString()));
                filterArray.Add(new Tuple<string, string>("package_name", packageName));
                filterArray.Add(new Tuple<string, string>("extra_info", extra));
                filterArray.Add(new Tuple<string, string>("cost_time", costTime.ToString()));
                filterArray.Add(new Tuple<string, string>("is_update", isUpdate ? "1" : "0"));
                List<Tuple<string, double>> valueArray = new List<Tuple<string, double>>
                {
                    new Tuple<string, double>("cost_time_step_install", costTime), 
                };

                BelvaTra.Report.Metric.Report(filterArray, valueArray, _gameCenterMetricName, false);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //reportType 5
        public static void ReportAppLaunchInvokeQuality(AppLaunchInvokeResult status, string packageName, string extra = "")
        {
            try
            {
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    return;
                }
                // The launch request itself is not timed, so the value list is null. The timed
                // launch outcome is reported by ReportAppLaunchQuality under a different
                // report_type.
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("report_type", GameCenterReportType.AppLaunchInvoke.ToString()));
                filterArray.Add(new Tuple<string, string>("result", status.ToString()));
                filterArray.Add(new Tuple<string, string>("package_name", packageName));
                filterArray.Add(new Tuple<string, string>("extra_info", extra));

                BelvaTra.Report.Metric.Report(filterArray, null, _gameCenterMetricName, false);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //reportType 6
        public static void ReportAppLaunchQuality(AppLaunchResult status, string packageName, string extra = "", long costTime = 0)
        {
            try
            {
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    return;
                }
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("report_type", GameCenterReportType.AppLaunch.ToString()));
                filterArray.Add(new Tuple<string, string>("result", status.ToString()));
                filterArray.Add(new Tuple<string, string>("package_name", packageName));
                filterArray.Add(new Tuple<string, string>("extra_info", extra));
                filterArray.Add(new Tuple<string, string>("cost_time", costTime.ToString()));

                // Launch duration goes under cost_time_step_launch; with the default costTime of 0
                // a zero duration is still recorded.
                List<Tuple<string, double>> valueArray = new List<Tuple<string, double>>
                {
                    new Tuple<string, double>("cost_time_step_launch", costTime), 
                };

                BelvaTra.Report.Metric.Report(filterArray, valueArray, _gameCenterMetricName, false);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //reportType 7
        public static void ReportAppUninstallQuality(AppUninstallResult status, string packageName, string extra = "", long costTime = 0)
        {
            try
            {
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    return;
                }
                // App uninstall has the same tag set as app install minus the update flag.
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("report_type", GameCenterReportType.AppUninstall.ToString()));
                filterArray.Add(new Tuple<string, string>("result", status.ToString()));
                filterArray.Add(new Tuple<string, string>("package_name", packageName));
                filterArray.Add(new Tuple<string, string>("extra_info", extra));
                filterArray.Add(new Tuple<string, string>("cost_time", costTime.ToString()));
                List<Tuple<string, double>> valueArray = new List<Tuple<string, double>>
                {
                    new Tuple<string, double>("cost_time_step_uninstall", costTime), 
                };

                BelvaTra.Report.Metric.Report(filterArray, valueArray, _gameCenterMetricName, false);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //reportType 8
        public static void ReportAppExitQuality(AppExitResult status, string packageName, string extra = "")
        {
            try
            {
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    return;
                }
                // Exit reports only outcome, package and extra text, with a null value list, so no
                // duration reaches the metric.
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("report_type", GameCenterReportType.AppExit.ToString()));
                filterArray.Add(new Tuple<string, string>("result", status.ToString()));
                filterArray.Add(new Tuple<string, string>("package_name", packageName));
                filterArray.Add(new Tuple<string, string>("extra_info", extra));

                BelvaTra.Report.Metric.Report(filterArray, null, _gameCenterMetricName, false);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Reports send these members by name through ToString, so the numbers assigned here never
        /// reach the metric; each report method uses exactly one member.
        /// </summary>
        public enum GameCenterReportType
        {
            GameServerStartup = 0, // 大厅开启
            EngineInstall = 1, // 引擎安装
            EngineUninstall = 2, // 引擎卸载
            AppDownload = 3, // game下载
            AppInstall = 4, // game安装
            AppLaunchInvoke = 5, // 启动游戏
            AppLaunch = 6, // 游戏启动
            AppUninstall = 7, // 游戏卸载
            AppExit = 8 // 游戏退出
        }

        /// <summary>
        /// Passed as the result tag by name, for example "NoUAC" or "ConnectPipeFailed".
        /// </summary>
        public enum GameServerStartupResult
        {
            Successful = 0, // 成功
            ConnectPipeFailed = 1, // 连接管道失败
            NoUAC = 2, // 无管理员权限
            Failed = 3 // 失败
        }

        public enum EngineInstallResult
        {
            Successful = 0, // 成功
            Failed = 1 // 失败
        }

        public enum EngineUninstallResult
        {
            Successful = 0, // 成功
            Failed = 1 // 失败
        }

        /// <summary>
        /// Download is the only outcome enum here with Canceled and Paused, so a download can be
        /// reported more than once with different results.
        /// </summary>
        public enum AppDownloadResult
        {
            Successful = 0, // 成功
            Failed = 1, // 失败
            Canceled = 2, // 取消
            Paused = 3 // 暂停
        }

        public enum AppInstallResult
        {
            Successful = 0, // 成功
            Failed = 1 // 失败
        }

        public enum AppLaunchInvokeResult
        {
            Successful = 0, // 成功
            Failed = 1 // 失败
        }

        /// <summary>
        /// Apart from Successful, these values describe how the launched game ended or why it never
        /// started in time.
        /// </summary>
        public enum AppLaunchResult
        {
            Successful = 0, // 成功
            End = 1, // 游戏退出
            Crashed = 2, // 游戏崩溃
            Timeout = 3 // 游戏启动超时
        }

        public enum AppUninstallResult
        {
            Successful = 0, // 成功
            Failed = 1 // 失败
        }

        /// <summary>
        /// Unlike the other result enums, 0 here is Timeout and there is no success member. Results
        /// are sent by name, so this ordering does not affect the reported data.
        /// </summary>
        public enum AppExitResult
        {
            Timeout = 0, // 超时
            End = 1, // 退出
            Crashed = 2 // 崩溃
        }
    }
}
