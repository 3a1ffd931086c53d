/*
 * Sends info and error messages to LogUtils under the fixed "GameService" tag.
 */
using BelvaTra.Log;

namespace Zenterix.GameService;

internal class LogHelper
{
    public static void LogInfo(string slog)
    {
        LogUtils.Log("GameService", slog, 2);
    }

    public static void LogError(string slog)
    {
        LogUtils.Error("GameService", slog, 2);
    }
}
