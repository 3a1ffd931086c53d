/*
 * Passes info and error text to LogUtils under the source name "Zenterix.MediaPlay" with level
 * argument 2, and swallows any exception the logger throws.
 */
using BelvaTra.Log;

namespace Zenterix.MediaPlay
{
    class LogHelper
    {
        public static void LogInfo(string sText)
        {
            try
            {
                LogUtils.Log("Zenterix.MediaPlay", sText, 2);
            }
            catch { }
        }

        public static void LogError(string sText)
        {
            try
            {
                LogUtils.Error("Zenterix.MediaPlay", sText, 2);
            }
            catch { }
        }
    }
}
