using BelvaTra.Log;
using System;

namespace Zenterix.IMEx
{
    /// <summary>
    /// Log lines of the plug-in's own models, under the same tag as IMLoggerImpl.
    /// </summary>
    public class LogHelper
    {
        public static void LogInfo(string slog)
        {
            try
            {
                LogUtils.Log("Zenterix.IMEx", slog);
            }
            catch (Exception)
            {
            }
        }

        public static void LogError(string slog)
        {
            try
            {
                LogUtils.Error("Zenterix.IMEx", slog);
            }
            catch (Exception)
            {
            }
        }
    }
}
