namespace SuperDownload.Report
{
    public enum DownloaderType
    {
        HttpClient,
    }
}
