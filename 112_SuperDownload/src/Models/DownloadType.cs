namespace SuperDownload.Models
{
    /// <summary>
    /// Sent to the caller as an int, so the values follow the caller's DownloadType.
    /// </summary>
    public enum DownloadType
    {
        None,
        Start,
        Downloading,
        Success,
        Fail,
        Pause,
        Cancel,
        UserCancel,
    }
}
