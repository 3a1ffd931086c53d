/*
 * Logging contract with three levels: debug, info and error messages.
 */
namespace SuperDownloadCaller
{
    public interface ILogger
    {
        void LogDebug(string message);
        void LogInfo(string message);
        void LogError(string message);
    }
}
