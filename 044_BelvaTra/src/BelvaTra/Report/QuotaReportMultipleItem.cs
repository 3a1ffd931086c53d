/*
 * Two plain data holders for a quota report, each with module and type labels, string dimensions
 * and numeric fields; the tick-time variant adds a timeout, a creation timestamp, context, a type
 * and a flag.
 */
using System;
using System.Collections.Generic;

namespace BelvaTra.Report
{
    public class RealTimeQuotaReportMultipleItem
    {
        public string sReportModule { get; set; } = "undefine";
        public string sReportType { get; set; } = "quality";
        public Dictionary<string, string> DimsKeyValue = new Dictionary<string, string>();
        public Dictionary<string, double> FieldsKeyValue = new Dictionary<string, double>();
    }
    public class TickTimeQuotaReportMultipleItem
    {
        public string sReportType { get; set; } = "quality";
        public string sReportModule { get; set; } = "undefine";
        public Dictionary<string, string> DimsKeyValue = new Dictionary<string, string>();
        public Dictionary<string, double> FieldsKeyValue = new Dictionary<string, double>();
        /// <summary>
        /// Defaults to 10 * 1000 = 10000.
        /// </summary>
        public long lTimeOut { get; set; } = 10 * 1000;
        /// <summary>
        /// Set once at construction from the local clock, in 100-nanosecond ticks.
        /// </summary>
        public long lTick { get; set; } = DateTime.Now.Ticks;
        public string sContext { get; set; } = "";
        public TickTimeType iType { get; set; }
        public bool bJustTimeOutToReport { get; set; }
    }
}
