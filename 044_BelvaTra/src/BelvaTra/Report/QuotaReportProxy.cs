using System;
using System.Collections.Generic;
using System.Linq;

namespace BelvaTra.Report
{
    /// <summary>
    /// Quality reports of a module: one metric whose dims are the item's DimsKeyValue plus its
    /// module and type, and whose fields are its FieldsKeyValue. They go out with Metric's queue.
    /// </summary>
    public static class QuotaReportProxy
    {
        public static void RealTimeMultipleReport(RealTimeQuotaReportMultipleItem item)
        {
            if (item == null)
                return;
            var dims = new List<Tuple<string, string>>
            {
                Tuple.Create("module", item.sReportModule ?? ""),
                Tuple.Create("report_type", item.sReportType ?? "")
            };
            if (item.DimsKeyValue != null)
                dims.AddRange(item.DimsKeyValue.Select(kv => Tuple.Create(kv.Key, kv.Value)));
            var fields = item.FieldsKeyValue == null ? null : item.FieldsKeyValue.Select(kv => Tuple.Create(kv.Key, kv.Value)).ToList();
            Metric.Report(dims, fields, BrasaVia.sCommonMetricName);
        }

        public static void RealTimeMultipleDimAndFiledReport(RealTimeQuotaReportMultipleDimAndFiled report)
        {
            RealTimeMultipleReport(report);
        }
    }
}
