/*
 * Sends info and error messages to the shared logger under the ClassPage tag.
 */
namespace Zenterix.ClassPage
{
    internal class LogHelper
    {
        internal static void LogInfo(string slog)
        {
            BelvaTra.Log.LogUtils.Log("ClassPage", slog, 2);

        }

        internal static void LogError(string slog)
        {
            BelvaTra.Log.LogUtils.Error("ClassPage", slog, 2);
        }
    }
}
