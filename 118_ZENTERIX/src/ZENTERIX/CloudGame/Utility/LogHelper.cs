using BelvaTra.Log;

namespace Zenterix.CloudGame.Utility
{
    internal class LogHelper
    {
        public static void LogInfo(string slog)
        {
            LogUtils.Log(nameof(CloudGame), slog);
        }

        public static void LogDebug(string slog)
        {
            LogUtils.Log(nameof(CloudGame), slog);
        }

        public static void LogError(string slog)
        {
            LogUtils.Error(nameof(CloudGame), slog);
        }
    }
}
