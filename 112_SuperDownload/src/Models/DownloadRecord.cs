/*
 * Holds a download's URL, temp file path, total size and downloaded size as plain properties.
 */
namespace SuperDownload.Models
{
    class DownloadRecord
    {
        public long FileSize { get; set; }
        public long DownloadedSize { get; set; }
        public string Url { get; set; } = "";
        public string TempFilePath { get; set; } = "";
    }
}
