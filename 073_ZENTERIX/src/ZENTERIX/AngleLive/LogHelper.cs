/*
 * Static logging wrappers under the "AngleLive" category that swallow any exception thrown by the
 * logger.
 */
namespace Zenterix.AngleLive
{
    class LogHelper
    {
        public static void LogInfo(string s)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("AngleLive", s);
            }
            catch { }
        }

        public static void LogError(string s)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("AngleLive", s);
            }
            catch { }
        }
    }
}
