/*
 * Names shared with the server process: its executable name, the mutex whose existence PipeClient
 * reads as the server running, the pipe the server listens on, and the method names that requests
 * carry in MethodName. The mutex and pipe names both start with UniqueId, so changing it changes
 * both. Each method name equals its constant's own identifier through nameof.
 */
namespace SuperDownloadCaller.IPC
{
    internal class IpcProtocol
    {
        private const string UniqueId = "B";
        public const string ServerExeName = "SuperDownload.exe";
        public static string SMutexName => $"{UniqueId}-Mutex-26f17a16";
        public static string SPipeName => $"{UniqueId}-Pipe-487e6a36";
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
