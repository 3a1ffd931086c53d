/*
 * Holds the state of one download as plain properties. CreateInstance fills all six in one call.
 */
namespace SuperDownload.Models
{
    class DownloadInfo
    {
        public string SavePath { get; set; } = "";

        public DownloadType DownloadType { get; set; }

        public long TotalLength { get; set; }

        public long CompleteLength { get; set; }

        public long Speed { get; set; }

        public string? InfoTag { get; set; }

        /// <summary>
        /// Copies each argument into the matching property; savePath is stored as given, with no
        /// null check.
        /// </summary>
        public static DownloadInfo CreateInstance(
            DownloadType type,
            long totalLength,
            long completeLength,
            string savePath,
            long speed,
            string? infoTag)
        {
            return new DownloadInfo()
            {
                DownloadType = type,
                TotalLength = totalLength,
                CompleteLength = completeLength,
                SavePath = savePath,
                Speed = speed,
                InfoTag = infoTag
            };
        }
    }
}
