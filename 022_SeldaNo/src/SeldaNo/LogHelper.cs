/*
 * Static wrappers over LogUtils that write under the "SeldaNo" category, or "SeldaNoWeb" for
 * LogInfoEx. Each one swallows any exception the logger throws, so a logging failure never reaches
 * the caller.
 */
using BelvaTra.Log;

namespace SeldaNo
{
    public class LogHelper
    {
        public static void LogInfo(string slog)
        {
            try {
                LogUtils.Log("SeldaNo", slog);
            }
            catch
            {

            }            
        }

        public static void LogError(string slog)
        {
            try
            {
                LogUtils.Error("SeldaNo", slog);
            }
            catch
            {

            }
        }

        public static void LogInfoEx(string slog)
        {
            try
            {
                LogUtils.Log("SeldaNoWeb", slog);
            }
            catch
            {

            }
        }
    }
}
