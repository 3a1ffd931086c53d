/*
 * Sends this page's info and error lines to LogUtils under the "LivesPage" category.
 */
using BelvaTra.Log;

namespace Zenterix.LivesPage
{
    class LogHelper
    {
        internal static void LogInfo(string slog)
        {
            LogUtils.Log("LivesPage", slog);
        }

        internal static void LogError(string slog)
        {
            LogUtils.Error("LivesPage", slog);
        }
    }
}
