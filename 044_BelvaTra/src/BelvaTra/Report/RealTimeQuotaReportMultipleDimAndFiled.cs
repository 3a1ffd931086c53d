namespace BelvaTra.Report
{
    /// <summary>The same dims and fields as RealTimeQuotaReportMultipleItem, reported by RealTimeMultipleDimAndFiledReport.</summary>
    public class RealTimeQuotaReportMultipleDimAndFiled : RealTimeQuotaReportMultipleItem
    {
    }
}
