/*
 * Thin wrappers that send info and error lines to the shared logger under the "VocoAgent" tag.
 */
namespace BelvaTra.VocoAgent
{
    class LogHelper
    {
        internal static void LogInfo(string slog)
        {
            Log.LogUtils.Log("VocoAgent", slog, 2);
        }

        internal static void LogError(string slog)
        {
            Log.LogUtils.Error("VocoAgent", slog, 2);
        }
    }
}
