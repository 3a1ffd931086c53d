/*
 * Sends info and error text to the logger injected into IMService; if no logger is set or logging
 * throws, the message is silently dropped.
 */
using ZENROLIX;

namespace ZENROLIX
{
    public class LogHelper
    {
        public static void LogInfo(string slog)
        {
            try
            {
                IMService.Instance.Logger?.LogInfo(slog);
            }
            catch
            {

            }
        }
        public static void LogError(string slog)
        {
            try
            {
                IMService.Instance.Logger?.LogError(slog);
            }
            catch
            {

            }
        }
    }

}
