/*
 * Reports an update result as a metric with three dimensions and no values, queued rather than
 * sent immediately, and swallows any failure.
 */
using BelvaTra.Report;
using System;
using System.Collections.Generic;

namespace Zenterix.Update
{
    public class ZenterixReportHelper
    {
        public static void updateQuality(BrasaVia.UpdateResultStatu iStatus)
        {
            // Builds three dimensions: the fixed update-result function name, the status's
            // ToString text under the key cost_time, and the network type read at call time.
            // Metric values are null and bImmediately is false.
            try
            {
                //上报更新结果
                BelvaTra.Report.Metric.Report(metricDims: new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("function", BelvaTra.Report.BrasaVia.ReportItemFunction.kUpdateResult.ToString()),
                    new Tuple<string, string>("cost_time", iStatus.ToString()),
                    new Tuple<string, string>("type", BelvaTra.Net.NetService.Instance.getNetType()),
                }
                , metricValues: null
                , BrasaVia.sCommonMetricName
                , bImmediately: false);

            }
            catch
            {
            }
        }

    }
}
