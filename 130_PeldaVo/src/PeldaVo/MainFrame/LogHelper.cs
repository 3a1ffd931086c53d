/*
 * Thin wrappers that send info and error text to the shared logger under the VoiceProxy category.
 */
using BelvaTra.Log;

namespace PeldaVo.MainFrame
{
    internal static class LogHelper
    {
        internal static void LogInfo(string sLog)
        {
            LogUtils.Log("VoiceProxy", sLog);
        }

        internal static void LogError(string sLog)
        {
            LogUtils.Error("VoiceProxy", sLog);
        }
    }
}
