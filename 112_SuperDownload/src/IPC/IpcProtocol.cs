/*
 * Holds the method names used on the IPC channel as string constants. Because each value comes
 * from nameof, it equals its own identifier; for example, StartDownload is the string
 * "StartDownload". Renaming a constant therefore changes the name sent on the channel.
 */
using JceSharp;

namespace SuperDownload.IPC
{
    class IpcProtocol
    {
        public const string SayHello = nameof(SayHello);
        public const string StartDownload = nameof(StartDownload);
        public const string GetDownloadInfo = nameof(GetDownloadInfo);
        public const string CancelDownload = nameof(CancelDownload);
        public const string PauseDownload = nameof(PauseDownload);
        public const string DeleteDownloadRecord = nameof(DeleteDownloadRecord);
        public const string CreateLimitRule = nameof(CreateLimitRule);
        public const string DeleteLimitRule = nameof(DeleteLimitRule);
        public const string GetDownloadRecord = nameof(GetDownloadRecord);
        public const string GetDownloadingInfos = nameof(GetDownloadingInfos);
    }
}
