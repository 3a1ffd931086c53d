using System;
using System.IO;

namespace BelvaTra.Log
{
    /// <summary>
    /// Tagged logging on top of Logging.Impl; the tag goes in front of the text, so lines of one
    /// assembly stay in one file whatever their tag.
    /// </summary>
    public static class LogUtils
    {
        public enum LogLevel
        {
            INFO = 0,
            DEBUG = 1,
            WARN = 2,
            ERR = 3,
            ERROR = 3
        }

        public static void Log(string module, string log, int level = 0, ELogLevel enumLogLevel = ELogLevel.Log)
        {
            string text = Format(module, log);
            if (enumLogLevel == ELogLevel.Error || level == (int)LogLevel.ERR)
                Logging.Impl.Error(text);
            else if (level == (int)LogLevel.WARN)
                Logging.Impl.Warning(text);
            else if (level == (int)LogLevel.DEBUG)
                Logging.Impl.Debug(text);
            else
                Logging.Impl.Info(text);
        }

        public static void Log(string module, string log, LogLevel level)
        {
            Log(module, log, (int)level);
        }

        public static void Error(string module, string log, int level = 0, ELogLevel enumLogLevel = ELogLevel.Error)
        {
            Logging.Impl.Error(Format(module, log));
        }

        public static void Error(string module, string log, LogLevel level)
        {
            Error(module, log, (int)level);
        }

        /// <summary>
        /// For processes without the log4net set-up: lines go to &lt;logDir&gt;/yyyy_MM_dd/&lt;process&gt;.log.
        /// </summary>
        public static void UsingLog(string logDir)
        {
            UsingLogEx(logDir, null);
        }

        public static void UsingLogEx(string logDir, string logName)
        {
            Logging.Impl.LogDir = logDir;
            Logging.Impl.LogName = logName;
        }

        public static void SetLogFileLimitSize(int sizeMB)
        {
            Logging.Impl.LogFileLimitSizeMB = sizeMB;
        }

        public static string GetLogDirPath()
        {
            return Logging.Impl.LogDir;
        }

        /// <summary>
        /// Uploads today's logs and those of the iRecent days before it under the feedback id.
        /// </summary>
        public static bool UploadLogFile(string feedbackId, int iRecent = 0)
        {
            bool ret = Logging.Impl.UploadAllLog(feedbackId);
            for (int i = 1; i <= iRecent; i++)
            {
                ret = Logging.Impl.UploadLogFileOf(DateTime.Now.AddDays(-i), feedbackId) && ret;
            }
            return ret;
        }

        private static string Format(string module, string log)
        {
            return string.IsNullOrEmpty(module) ? log : "[" + module + "] " + log;
        }
    }
}
