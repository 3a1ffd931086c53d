using System.Diagnostics;

namespace BelvaTra.Log
{
    /// <summary>
    /// One log call: the text, its level, the caller's frame and an optional logger name.
    /// </summary>
    public class LogRecord
    {
        public string Log { get; set; }
        public LogLevel LogLevel { get; set; }
        public StackFrame StackFrame { get; set; }
        public string ModuleName { get; set; }
    }

    public interface ILogger
    {
        void Debug(LogRecord logRecord);
        void Info(LogRecord logRecord);
        void Warning(LogRecord logRecord);
        void Error(LogRecord logRecord);
        void Exception(LogRecord logRecord);
        void Fatal(LogRecord logRecord);
    }

    public interface ILogSettings
    {
        void RedirectModuleLog(StackFrame stackFrame, string newModuleName);
        void RedirectClassLog(StackFrame stackFrame, string newModuleName);
    }

    public interface ILogUpload
    {
        bool UploadAllLog(string feedbackId);
        bool UploadSpecificLog(string message);
        bool UploadLogFileOf(System.DateTime logDateTime, string feedbackId);
    }
}
