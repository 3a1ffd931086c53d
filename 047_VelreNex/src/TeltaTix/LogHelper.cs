/*
 * Wraps LogUtils so callers need no try/catch. LogInfo and LogError write to the "MediaPlayerMmf"
 * category and LogInfoEx to "TeltaTixWeb", and any exception the logger throws is swallowed.
 */
using BelvaTra.Log;

namespace TeltaTix
{
    public class LogHelper
    {
        public static void LogInfo(string slog)
        {
            try
            {
                LogUtils.Log("MediaPlayerMmf", slog);
            }
            catch
            {
            }
        }

        public static void LogError(string slog)
        {
            try
            {
                LogUtils.Error("MediaPlayerMmf", slog);
            }
            catch
            {
            }
        }

        public static void LogInfoEx(string slog)
        {
            try
            {
                LogUtils.Log("TeltaTixWeb", slog);
            }
            catch
            {
            }
        }
    }
}
