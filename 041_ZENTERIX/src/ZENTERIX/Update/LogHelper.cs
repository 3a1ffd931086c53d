/*
 * Sends update-module log lines to the shared logger under the "Update" category and swallows any
 * exception, so logging never throws into the caller.
 */
namespace Zenterix.Update
{
    class LogHelper
    {
        public static void LogInfo(string sText)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("Update", sText, 2);
            }
            catch
            {
            }
        }
        public static void LogError(string sText)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("Update", sText, 2);
            }
            catch
            {
            }
        }
    }
}
