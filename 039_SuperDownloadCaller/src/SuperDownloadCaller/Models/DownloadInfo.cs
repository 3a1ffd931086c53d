/*
 * Caller-facing snapshot of one download task, which Main fills field by field from
 * GetDownloadInfoRsp.
 */
namespace SuperDownloadCaller.Models
{
    public class DownloadInfo
    {
        public DownloadType DownloadType { get; set; }
        public long TotalLength { get; set; }
        public long CompleteLength { get; set; }
        public string SavePath { get; set; } = "";
        public long Speed { get; set; }
        public string InfoTag { get; set; } = null!;
    }
}
