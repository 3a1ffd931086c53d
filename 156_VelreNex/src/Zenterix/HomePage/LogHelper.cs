/*
 * Writes info and error lines to the shared log under the "HomePage" category, swallowing any
 * exception from the logger so logging never breaks callers.
 */
using BelvaTra.Log;

namespace Zenterix.HomePage
{
    public class LogHelper
    {
        #region Methods

        public static void LogInfo(string slog)
        {
            try
            {
                LogUtils.Log("HomePage", slog, 2);
            }
            catch
            {

            }
        }

        public static void LogError(string slog)
        {
            try
            {
                LogUtils.Error("HomePage", slog, 2);
            }
            catch
            {

            }
        }

        #endregion Methods
    }
}
