/*
 * Sends quality and timing metrics for fetching live info. Each method builds string tag pairs
 * (step, function, cost_time, network type) and passes them to Metric.Report under the common
 * metric name, with no numeric values. Any exception is swallowed, so a reporting failure never
 * reaches the caller.
 */
using BelvaTra.Report;
using System;
using System.Collections.Generic;

namespace Zenterix.HomePage
{
    public class ZenterixReportHelper
    {
        public ZenterixReportHelper()
        {
        }
        public static void getLivingInfoQuality(BelvaTra.Report.BrasaVia.SendDataState iStatus, string sStep)
        {
            try
            {
                // Here the cost_time tag carries the status text, and step carries the sStep
                // argument.
                List<Tuple<string, string>> vTag = new List<Tuple<string, string>>
                {
                    new Tuple<string,string>("step",sStep),
                    new Tuple<string,string>("function",BrasaVia.ReportItemFunction.kGetLivingInfoResult.ToString()),
                    new Tuple<string,string>("cost_time",iStatus.ToString()),
                    new Tuple<string,string>("type",BelvaTra.Net.NetService.Instance.getNetType())
                };
                Metric.Report(vTag, (List<Tuple<string, double>>)null, BrasaVia.sCommonMetricName, false);
            }
            catch { }
        }
        public static void getLivingInfotConstTimeQuality(BelvaTra.Report.BrasaVia.SendDataState iStatus, string sStep, string cost_time)
        {
            try
            {
                // Unlike the method above, step here carries the status, and sStep is not used.
                List<Tuple<string, string>> vTag = new List<Tuple<string, string>>
                {
                    new Tuple<string,string>("step",iStatus.ToString())
                };
                vTag.Add(new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kGetLivingInfoTime.ToString()));

                // Commas and spaces are stripped from the supplied time text. For example, "1, 234
                // ms" becomes "1 234 ms" and then "1234ms". A null cost_time throws, and nothing
                // is reported.
                cost_time = cost_time.Replace(",", "");
                cost_time = cost_time.Replace(" ", "");
                vTag.Add(new Tuple<string, string>("cost_time", cost_time));

                vTag.Add(new Tuple<string, string>("type", BelvaTra.Net.NetService.Instance.getNetType()));

                Metric.Report(vTag, (List<Tuple<string, double>>)null, BrasaVia.sCommonMetricName, false);
            }
            catch { }
        }
    }
}
