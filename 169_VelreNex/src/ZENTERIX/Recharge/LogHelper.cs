/*
 * Sends the recharge module's info and error messages to LogUtils under one module tag, passing 2
 * as the last argument each time.
 */
using BelvaTra.Log;

namespace Zenterix.ReCharge
{
    //日志
    internal class LogHelper
    {
        internal static void LogInfo(string slog)
        {
            LogUtils.Log(MODULENAME, slog, 2);
        }
        internal static void LogError(string slog)
        {
            LogUtils.Error(MODULENAME, slog, 2);
        }
        const string MODULENAME = "ReCharge";
    }
}
