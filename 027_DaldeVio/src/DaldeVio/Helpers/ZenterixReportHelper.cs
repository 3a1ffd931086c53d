/*
 * Sends quality metrics under one common metric name, each as function, cost_time and type tag
 * pairs. Startup sends two records that differ only in function, with the status in cost_time and
 * the current network type in type. Feedback puts the context in cost_time and the id in type. Any
 * failure is swallowed without logging.
 */
using BelvaTra.Net;
using BelvaTra.Report;
using System;
using System.Collections.Generic;

namespace DaldeVio.Helpers
{
    public class ZenterixReportHelper
    {
        public static void startupQuality(BrasaVia.StartupResultStatu iStatus)
        {
            try
            {
                // The status goes in through ToString, so a defined enum value is reported by its
                // name rather than its number.
                Metric.Report(new List<Tuple<string, string>> { new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kStartupReport.ToString()), new Tuple<string, string>("cost_time", iStatus.ToString()), new Tuple<string, string>("type", NetService.Instance.getNetType()) }, null, BrasaVia.sCommonMetricName);
                Metric.Report(new List<Tuple<string, string>> { new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kClientStartUp.ToString()), new Tuple<string, string>("cost_time", iStatus.ToString()), new Tuple<string, string>("type", NetService.Instance.getNetType()) }, null, BrasaVia.sCommonMetricName);
            }
            catch { }
        }

        public static void feedbackQuality(string sId, string sContext)
        {
            try
            {
                Metric.Report(new List<Tuple<string, string>> { new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kFeedBack.ToString()), new Tuple<string, string>("cost_time", sContext), new Tuple<string, string>("type", sId) }, null, BrasaVia.sCommonMetricName);
            }
            catch { }
        }
    }
}
