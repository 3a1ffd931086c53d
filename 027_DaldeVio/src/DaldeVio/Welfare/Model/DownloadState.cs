/*
 * Progress states for a download, with Unknown as zero.
 */
namespace DaldeVio.Welfare.Model
{
    public enum DownloadState
    {
        Unknown = 0,
        Downloading = 1, //下载中
        Finished = 2, //下载完成
        Failed = 3, //下载失败
    }
}
