using SuperDownload.Models;

namespace SuperDownload.Downloader
{
    internal interface IDownloader
    {
        void Start(string url, string savePath, long maxRunSeconds);

        void Cancel();

        void Pause();

        DownloadInfo GetInfo();
    }
}
