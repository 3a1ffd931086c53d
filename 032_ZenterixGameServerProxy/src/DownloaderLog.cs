/*
 * Adapts the downloader's ILogger to LogHelper, prefixing each message with a tag naming its
 * level.
 */
using BelvaTra;
using SuperDownloadCaller;

namespace Zenterix.GameServerProxy
{
    public class DownloaderLog : ILogger
    {
        public void LogDebug(string message)
        {
            if (FXService.Instance.bDevEnv)
            {
                // Debug text uses info level and is written only when bDevEnv is set.
                LogHelper.LogInfo($"[DownloadDebug] {message}");
            }
        }

        public void LogInfo(string message)
        {
            LogHelper.LogInfo($"[DownloadInfo] {message}");
        }

        public void LogError(string message)
        {
            LogHelper.LogError($"[DownloadError] {message}");
        }
    }
}
