/*
 * Sends game-center quality events to one metric stream through Metric.Report, with one static
 * method per lifecycle stage: service startup, engine install and uninstall, and app download,
 * install, launch, exit and uninstall. Each method returns at once in a development environment.
 * Otherwise it builds a list of string tags that always starts with report_type and result,
 * sometimes adds a list of numeric timing values, and sends both under the same metric name. Every
 * exception is caught and only its message is logged, so callers never see a reporting failure and
 * need no particular call order.
 */
using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.Report;

namespace Zenterix.GameService.GameService.Helpers
{
    /// <summary>
    /// Stateless holder of static report methods; the enums below supply the values written into
    /// the result and report_type tags.
    /// </summary>
    public class MetricReporter
    {
        /// <summary>
        /// Every report here uses this one metric name, so the events are told apart only by their
        /// report_type tag.
        /// </summary>
        private static string _gameCenterMetricName = "pc.hypcexe.kiwi.gamecenter.view";

        /// <summary>
        /// Result values are sent by name through ToString, not by number, so Failed goes out as
        /// "Failed"; renaming a member changes what the backend receives, while renumbering does
        /// not.
        /// </summary>
        public enum GameServerStartupResult
        {
            Successful = 0,
            ConnectPipeFailed = 1,
            NoUAC = 2,
            Failed = 3,
        }

        public enum EngineInstallResult
        {
            Successful = 0,
            Failed = 1,
        }

        public enum EngineUninstallResult
        {
            Successful = 0,
            Failed = 1,
        }

        public enum AppDownloadResult
        {
            Successful = 0,
            Failed = 1,
            Canceled = 2,
            Paused = 3,
        }

        public enum AppInstallResult
        {
            Successful = 0,
            Failed = 1,
        }

        public enum AppLaunchInvokeResult
        {
            Successful = 0,
            Failed = 1,
        }

        /// <summary>
        /// Settled outcome of a launch; MobileGameLifecycleMonitor sends Successful, End (for exit
        /// or failure), Crashed or Timeout, together with the milliseconds elapsed since monitoring
        /// began.
        /// </summary>
        public enum AppLaunchResult
        {
            Successful = 0,
            End = 1,
            Crashed = 2,
            Timeout = 3,
        }

        public enum AppUninstallResult
        {
            Successful = 0,
            Failed = 1,
        }

        /// <summary>
        /// Here 0 is Timeout, while in the other result enums 0 is Successful; only the names are
        /// sent, so the numbering has no effect on the report.
        /// </summary>
        public enum AppExitResult
        {
            Timeout = 0,
            End = 1,
            Crashed = 2,
        }

        /// <summary>
        /// These members have no explicit values because only their names matter: each method
        /// writes the matching name into report_type.
        /// </summary>
        public enum GameCenterReportType
        {
            GameServerStartup,
            EngineInstall,
            EngineUninstall,
            AppDownload,
            AppInstall,
            AppLaunchInvoke,
            AppLaunch,
            AppUninstall,
            AppExit
        }



        /// <summary>
        /// Reports how the game service startup ended using string tags only, with no timing
        /// values, so extra is the only free-form detail.
        /// </summary>
        public static void ReportGameServerStartupQuality(GameServerStartupResult
        result, string extra)
        {
            try
            {
                // Development builds skip reporting entirely; the check sits inside the try, so a
                // failure while reading FXService is logged instead of thrown.
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }

                // Passing null as the numeric list sends tags only; a null extra is passed through
                // unchanged as the tag value.
                Metric.Report(new List<Tuple<string, string>>
            {
                new Tuple<string,string>("report_type",GameCenterReportType.GameServerStartup.ToString()),
                new Tuple<string,string>("result",result.ToString()),
                new Tuple<string,string>("extra_info",extra),
            }, null, _gameCenterMetricName);
            }
            catch (Exception e)
            {

                // Only the message is logged, without a stack trace, and the exception is
                // swallowed.
                LogHelper.LogError(e.Message);
            }

        }



        /// <summary>
        /// Reports an engine install or update; costTime is sent twice, as the cost_time string tag
        /// and as the numeric cost_time_step_install value.
        /// </summary>
        public static void ReportEngineInstallQuality(EngineInstallResult result, string version, bool isUpdate, string extra = "", long costTime = 0)
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }

                // isUpdate goes into a tag named status here, encoded as "1" or "0"; the app-level
                // methods put the same kind of flag under is_update.
                Metric.Report(new List<Tuple<string, string>>
            {

                new Tuple<string, string>("report_type",GameCenterReportType.EngineInstall.ToString()),
                new Tuple<string, string>("result",result.ToString()),
                new Tuple<string, string>("extra_info",extra),
                new Tuple<string, string>("cost_time",costTime.ToString()),
                new Tuple<string, string>("version",version),
                new Tuple<string, string>("status",isUpdate?"1":"0"),


            }, new List<Tuple<string, double>>
            {
                new Tuple<string, double>("cost_time_step_install",costTime)
            }, _gameCenterMetricName);
            }
            catch (Exception e)
            {

                LogHelper.LogError(e.Message);
            }


        }


        /// <summary>
        /// Same shape as the engine install report, but the numeric value is keyed
        /// cost_time_step_uninstall and there is no version or update flag.
        /// </summary>
        public static void ReportEngineUninstallQuality(EngineUninstallResult status, string extra = "", long costTime = 0)
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }

                Metric.Report(new List<Tuple<string, string>>
            {

                new Tuple<string, string>("report_type",GameCenterReportType.EngineUninstall.ToString()),
                new Tuple<string, string>("result",status.ToString()),
                new Tuple<string, string>("extra_info",extra),
                new Tuple<string, string>("cost_time",costTime.ToString()),
            }, new List<Tuple<string, double>>
            {
                new Tuple<string, double>("cost_time_step_uninstall",costTime)
            }, _gameCenterMetricName);
            }
            catch (Exception e)
            {

                LogHelper.LogError(e.Message);
            }
        }


        /// <summary>
        /// Download reports carry the package, URL, MD5 and update flag as tags only; costTime is a
        /// double here and is sent only as a string, with no numeric value list.
        /// </summary>
        public static void ReportAppDownloadQuality(AppDownloadResult status, string packageName, string url, string md5, bool isUpdate, string extra = "", double costTime = 0.0)
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }

                // double.ToString uses the current culture, so a costTime of 1.5 is written as
                // "1.5" or "1,5" depending on the machine's locale.
                Metric.Report(new List<Tuple<string, string>>
            {
                
                new Tuple<string, string>("report_type",GameCenterReportType.AppDownload.ToString()),
                new Tuple<string, string>("result",status.ToString()),
                new Tuple<string, string>("package_name",packageName),
                new Tuple<string, string>("extra_info",extra),
                new Tuple<string, string>("download_url",url),
                new Tuple<string, string>("download_md5",md5),
                new Tuple<string, string>("is_update",isUpdate?"1":"0"),
                new Tuple<string, string>("cost_time",costTime.ToString()),
            }
            , null, _gameCenterMetricName);
            }
            catch (Exception e)
            {

                LogHelper.LogError(e.Message);
            }
        }


        /// <summary>
        /// Reports an app install; it shares the numeric key cost_time_step_install with the engine
        /// install report, and only report_type AppInstall distinguishes them.
        /// </summary>
        public static void ReportAppInstallQuality(AppInstallResult status, string packageName, bool isUpdate, string extra = "", long costTime = 0)
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }

                Metric.Report(new List<Tuple<string, string>>
                {
                    
                    new Tuple<string, string>("report_type",GameCenterReportType.AppInstall.ToString()),
                    new Tuple<string, string>("result",status.ToString()),
                    new Tuple<string, string>("package_name",packageName),
                    new Tuple<string, string>("extra_info",extra),
                    new Tuple<string, string>("cost_time",costTime.ToString()),
                    new Tuple<string, string>("is_update",isUpdate?"1":"0"),
                }, new List<Tuple<string, double>>
                {
                    new Tuple<string, double>("cost_time_step_install",costTime)
                }, _gameCenterMetricName);
            }
            catch (Exception e)
            {

                LogHelper.LogError(e.Message);
            }



        }



        /// <summary>
        /// Sends report_type AppLaunchInvoke, the outcome of issuing the launch request; the later
        /// settled outcome of the same launch is sent by ReportAppLaunchResultQuality.
        /// </summary>
        public static void  ReportAppLaunchQuality(AppLaunchInvokeResult status, string packageName, string extra = "")
        {

            try
            {
                if ( FXService.Instance.bDevEnv)
                {
                    return;
                }



            Metric.Report(new List<Tuple<string, string>>
            {
                
                new Tuple<string, string>("report_type",GameCenterReportType.AppLaunchInvoke.ToString()),
                new Tuple<string, string>("result",status.ToString()),
                new Tuple<string, string>("package_name",packageName),
                new Tuple<string, string>("extra_info",extra)

            }, null, _gameCenterMetricName);
        }
            catch (Exception e)
            {

                LogHelper.LogError(e.Message);
            }
        }


   

        /// <summary>
        /// Sends the settled launch outcome, with the elapsed time both as cost_time and as the
        /// numeric cost_time_step_launch; the monitor passes the game's display name as extra.
        /// </summary>
        public static void ReportAppLaunchResultQuality(AppLaunchResult status, string packageName, string extra = "", long costTime = 0)
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }

                Metric.Report(new List<Tuple<string, string>>
            {
                
                new Tuple<string, string>("report_type",GameCenterReportType.AppLaunch.ToString()),
                new Tuple<string, string>("result",status.ToString()),
                new Tuple<string, string>("package_name",packageName),
                new Tuple<string, string>("extra_info",extra),
                new Tuple<string, string>("cost_time",costTime.ToString()),
            }, new List<Tuple<string, double>>
            {
                new Tuple<string, double>("cost_time_step_launch",costTime)
            }, _gameCenterMetricName);
            }
            catch (Exception e)
            {

                LogHelper.LogError(e.Message);
            }

        }



        /// <summary>
        /// App uninstall uses the same numeric key, cost_time_step_uninstall, as engine uninstall,
        /// so report_type is what separates the two.
        /// </summary>
        public static void ReportAppUninstallQuality(AppUninstallResult status, string packageName, string extra = "", long costTime = 0)
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }

                Metric.Report(new List<Tuple<string, string>>
                {
                    
                    new Tuple<string, string>("report_type",GameCenterReportType.AppUninstall.ToString()),
                    new Tuple<string, string>("result",status.ToString()),
                    new Tuple<string, string>("package_name",packageName),
                    new Tuple<string, string>("extra_info",extra),
                    new Tuple<string, string>("cost_time",costTime.ToString()),
                }, new List<Tuple<string, double>>
                {
                    new Tuple<string, double>("cost_time_step_uninstall",costTime)
                }, _gameCenterMetricName);
            }
            catch (Exception e)
            {

                LogHelper.LogError(e.Message);
            }


        }



        /// <summary>
        /// Reports how a running game ended; no timing is sent, and the monitor passes the game
        /// name as extra.
        /// </summary>
        public static void ReportAppExitQuality(AppExitResult status, string packageName ,string extra= "" )
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }

                Metric.Report(new List<Tuple<string, string>>
                {
                    
                    new Tuple<string, string>("report_type",GameCenterReportType.AppExit.ToString()),
                    new Tuple<string, string>("result",status.ToString()),
                    new Tuple<string, string>("package_name",packageName),
                    new Tuple<string, string>("extra_info",extra)

                }, null, _gameCenterMetricName);

            }
            catch (Exception e)
            {

                LogHelper.LogError(e.Message);
            }


        }
    }
}
