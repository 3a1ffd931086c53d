/*
 * Sends a quality metric for a Voco update attempt under the common metric name, tagged with the
 * update function id, the network type and the target version.
 */
using BelvaTra.Report;
using System;
using System.Collections.Generic;

namespace BelvaTra.VocoAgent
{
    public class ZenterixReportHelper
    {
        public static void vocoUpdateQuality(BrasaVia.UpdateResultStatu iStatus, string targetVer = "")
        {
            try
            {
                // The status name goes into the cost_time field; kDownloadFail, for example, is
                // sent as "kDownloadFail". Reporting errors are swallowed.
                List<Tuple<string, string>> vRich = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("function",BrasaVia.ReportItemFunction.kVocoUpdateResult.ToString()),
                    new Tuple<string, string>("cost_time", iStatus.ToString()),
                    new Tuple<string, string>("type",Net.NetService.Instance.getNetType()),
                    new Tuple<string, string>("target_version",targetVer),
                };
                Metric.Report(vRich, null, BrasaVia.sCommonMetricName);
            }
            catch { }
        }
    }
}
