using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Net;
using BelvaTra.Report;
using static BelvaTra.Report.BrasaVia;

namespace BelvaTra.WSAgent
{
    /// <summary>The reports of the push connection's agents, as Metric items.</summary>
    public class ZenterixReportHelper
    {
        public static void marsUpdateQuality(UpdateResultStatu iStatus, string targetVer = "")
        {
            try
            {
                Metric.Report(new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kMarsUpdateResult.ToString()),
                    new Tuple<string, string>("cost_time", iStatus.ToString()),
                    new Tuple<string, string>("type", NetService.Instance.getNetType()),
                    new Tuple<string, string>("target_version", targetVer),
                }, null, sCommonMetricName, false);
            }
            catch
            {
            }
        }

        public static void moduleExcptionBrokenQuality(ModuleBrokenType iType, string sExt = "")
        {
            try
            {
                Metric.Report(new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kModuleExcptionBroken.ToString()),
                    new Tuple<string, string>("type", iType.ToString()),
                    new Tuple<string, string>("cost_time", sExt),
                }, null, sCommonMetricName, false);
            }
            catch
            {
            }
        }

        /// <summary>One timed request of the Mars process: its dimensions and fields under sMetricName.</summary>
        public static void MarsRspReportQuality(Dictionary<string, string> mapDimensions, Dictionary<string, double> mapFields, string sMetricName)
        {
            try
            {
                Metric.Report(mapDimensions.Select(kv => new Tuple<string, string>(kv.Key, kv.Value)).ToList(),
                    mapFields.Select(kv => new Tuple<string, double>(kv.Key, kv.Value)).ToList(), sMetricName, false);
            }
            catch
            {
            }
        }
    }
}
