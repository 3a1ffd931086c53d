/*
 * Download states, with None as the default zero value.
 */
namespace SuperDownloadCaller.Models
{
    public enum DownloadType
    {
        None,
        Start,
        Downloading,
        Success,
        Fail,
        Pause,
        Cancel,
    }
}
