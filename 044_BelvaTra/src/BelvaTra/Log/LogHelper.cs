using BelvaTra.Log;

namespace BelvaTra
{
    /// <summary>
    /// Untagged logging for modules without their own LogHelper; each family of calls has its own
    /// tag so its lines can be found in the shared file.
    /// </summary>
    public static class LogHelper
    {
        public enum LogLevel
        {
            INFO = 0,
            DEBUG = 1,
            WARN = 2,
            ERR = 3
        }

        public static void LogInfo(string log)
        {
            Logging.Impl.Info(log);
        }

        public static void LogError(string log)
        {
            Logging.Impl.Error(log);
        }

        public static void LogDebug(string log)
        {
            Logging.Impl.Debug(log);
        }

        public static void LogInfoEx(string log)
        {
            Logging.Impl.Warning(log);
        }

        public static void LogInfoWebError(string log)
        {
            Logging.Impl.Error("[Web] " + log);
        }

        public static void CrossInfo(string log)
        {
            Logging.Impl.Info("[Cross] " + log);
        }

        public static void CrossError(string log)
        {
            Logging.Impl.Error("[Cross] " + log);
        }

        public static void GameHallInfo(string log)
        {
            Logging.Impl.Info("[GameHall] " + log);
        }

        public static void GameHallLogError(string log)
        {
            Logging.Impl.Error("[GameHall] " + log);
        }
    }
}
