/*
 * Thin wrappers that forward info and error messages to LogUtils under the Anchor tag, swallowing
 * any exception so logging never throws into callers.
 */
using BelvaTra.Log;

namespace Zenterix.AnchorPage
{
    internal static class LogHelper
    {
        public static void LogInfo(string s)
        {
            try
            {
                LogUtils.Log("Anchor", s, 2);
            }
            catch
            {

            }
        }
        public static void LogError(string s, int iStack = 2)
        {
            try
            {
                LogUtils.Error("Anchor", s, iStack);
            }
            catch
            {

            }
        }
    }
}
