namespace SynoTec
{
    /// <summary>
    /// The applet process's log calls, written through 044's log (the module FXService was started with).
    /// </summary>
    public static class LogHelper
    {
        public static void LogInfo(string log) => BelvaTra.LogHelper.LogInfo(log);

        public static void LogError(string log) => BelvaTra.LogHelper.LogError(log);

        public static void LogDebug(string log) => BelvaTra.LogHelper.LogDebug(log);

        public static void LogInfoEx(string log) => BelvaTra.LogHelper.LogInfoEx(log);

        public static void LogInfoWebError(string log) => BelvaTra.LogHelper.LogInfoWebError(log);
    }
}
