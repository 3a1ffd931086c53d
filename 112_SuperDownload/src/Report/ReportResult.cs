namespace SuperDownload.Report
{
    public enum ReportResult
    {
        Start,
        Success,
        Fail,
        Finish,
        CancelByUser,
        CancelByStop,
    }
}
