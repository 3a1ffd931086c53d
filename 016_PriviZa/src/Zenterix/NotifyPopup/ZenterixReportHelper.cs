/*
 * Sends applet metrics through Metric.Report under BrasaVia.sCommonMetricName. Each method builds
 * a list of name/value tuples. Both lists carry a function tag, the applet type, the sExt text,
 * the executable version and the OS version.
 */
using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.Management;
using BelvaTra.Report;

namespace Zenterix.NotifyPopup
{
    public class ZenterixReportHelper
    {
        /// <summary>
        /// Records one startup step. The step name comes from statu.ToString(), and sExt is filed
        /// under "cost_time"; it is an empty string when the caller gives none.
        /// </summary>
        public static void AppltStartupQuality(BrasaVia.AppltType type, BrasaVia.AppltStartupStatu statu, string sExt = "")
        {
            var dimensions = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kAppltStartUp.ToString()),
                new Tuple<string, string>("type", type.ToString()),
                new Tuple<string, string>("step", statu.ToString()),
                new Tuple<string, string>("cost_time", sExt),
                new Tuple<string, string>("app_version", FXService.Instance.ExeVersion),
                new Tuple<string, string>("system_version", Utils.GetOsVersion())
            };
            Metric.Report(dimensions, null, BrasaVia.sCommonMetricName, false);
        }

        /// <summary>
        /// Has the same shape as the startup report, with the exception function tag and no "step"
        /// entry.
        /// </summary>
        public static void AppltException(BrasaVia.AppltType type, string sExt = "")
        {
            var dimensions = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kAppltException.ToString()),
                new Tuple<string, string>("type", type.ToString()),
                new Tuple<string, string>("cost_time", sExt),
                new Tuple<string, string>("app_version", FXService.Instance.ExeVersion),
                new Tuple<string, string>("system_version", Utils.GetOsVersion())
            };
            Metric.Report(dimensions, null, BrasaVia.sCommonMetricName, false);
        }
    }
}
