using BelvaTra.Log;

namespace Zenterix.GameCenterProxy.Helpers
{
    /// <summary>
    /// Writes under the proxy's own module name so its lines can be told apart in the shared log.
    /// </summary>
    public static class LogHelper
    {
        public static void LogInfo(string slog)
        {
            LogUtils.Log("GameCenterProxy", slog);
        }

        public static void LogError(string slog)
        {
            LogUtils.Error("GameCenterProxy", slog);
        }
    }
}
