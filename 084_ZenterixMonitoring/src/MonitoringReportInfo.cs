/*
 * ReportType decides how MonitoringImpl reports an entry: a lasting counter, a counter zeroed
 * after each report, or a string sent once.
 */
using System.Timers;


namespace Zenterix.Monitoring
{
    public enum ReportType
    {
        DefaultUsageValue = 0,
        AutoRestUsageValue = 1,
        OtherInfoString = 2,
    }
    public class MontitoringReportInfo
    {
        public string sReportName { set; get; } = "";
        public int iReportType { set; get; }
        public int iUsageValue { set; get; }
        public string sReportValue { set; get; } = "";

    }
}
