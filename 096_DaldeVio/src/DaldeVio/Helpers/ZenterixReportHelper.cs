/*
 * Sends metric reports through Metric.Report under the common metric name. Each report is a list
 * of name/value pairs with a function item, a cost_time field and a type field. The empty catch
 * blocks swallow every exception, so reporting does not interrupt the caller.
 */
using BelvaTra.Report;
using BelvaTra.Net;
using System;
using System.Collections.Generic;
using static BelvaTra.Report.BrasaVia;
using ReportItemFunction = BelvaTra.Report.BrasaVia.ReportItemFunction;

namespace DaldeVio.Helpers
{
    /// <summary>
    /// 虎牙服务端reporter服务上报
    /// </summary>
    public class ZenterixReportHelper
    {
        /// <summary>
        /// 启动
        /// </summary>
        /// <param name="iStatus"></param>
        public static void startupQuality(StartupResultStatu iStatus)
        {
            try
            {
                // The startup status is sent twice, under kStartupReport and kClientStartUp, each
                // time with the status name in cost_time and the current network type in type.
                Metric.Report(new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("function", ReportItemFunction.kStartupReport.ToString()),
                    new Tuple<string, string>("cost_time", iStatus.ToString()),
                    new Tuple<string, string>("type", NetService.Instance.getNetType()),
                }, null, sCommonMetricName, false);

                Metric.Report(new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("function", ReportItemFunction.kClientStartUp.ToString()),
                    new Tuple<string, string>("cost_time", iStatus.ToString()),
                    new Tuple<string, string>("type",  NetService.Instance.getNetType()),
                }, null, sCommonMetricName, false);
            }
            catch
            {
            }
        }

        public static void feedbackQuality(string sId, string sContext)
        {
            try
            {
                // Feedback reuses the same slots: the context text goes into cost_time and the id
                // into type.
                Metric.Report(new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("function", ReportItemFunction.kFeedBack.ToString()),
                    new Tuple<string, string>("cost_time", sContext),
                    new Tuple<string, string>("type", sId),
                }, null, sCommonMetricName, false);
            }
            catch
            {
            }
        }
    }
}
