/*
 * Base for loggers that rewrite a record's text through an optional formatter before handing it to
 * a level-specific hook that subclasses implement. Each public level method formats first and then
 * calls the matching On… method, so subclasses receive the formatted text in logRecord.Log.
 */
using System.Diagnostics;
using BelvaTra.Log;
using BelvaTra.Logging.Formatter;

namespace BelvaTra.Logging.Logger
{
    public abstract class FormattedLogger : ILogger
    {
        /// <summary>
        /// May be null; GetFormattedLog then passes the text through unchanged.
        /// </summary>
        readonly ILogFormatter _logFormatter;
        public abstract void OnDebug(LogRecord log);
        public abstract void OnInfo(LogRecord log);
        public abstract void OnWarning(LogRecord log);
        public abstract void OnError(LogRecord log);
        public abstract void OnException(LogRecord log);
        public abstract void OnFatal(LogRecord log);

        protected FormattedLogger(ILogFormatter logFormatter)
        {
            _logFormatter = logFormatter;
        }

        /// <summary>
        /// The level given to the formatter is the record's own LogLevel, not the public method
        /// that was called, so calling Debug on a record marked Error formats it as Error.
        /// </summary>
        string GetFormattedLog(LogLevel logLevel, StackFrame stackFrame, string log)
        {
            return _logFormatter == null ? log : _logFormatter.Format(logLevel, stackFrame, log);
        }

        public void Debug(LogRecord logRecord)
        {
            // Overwrites the record's Log in place, so the caller's record holds formatted text
            // afterwards and passing the same record again formats it a second time.
            logRecord.Log = GetFormattedLog(logRecord.LogLevel, logRecord.StackFrame, logRecord.Log);
            OnDebug(logRecord);
        }

        public void Info(LogRecord logRecord)
        {
            logRecord.Log = GetFormattedLog(logRecord.LogLevel, logRecord.StackFrame, logRecord.Log);
            OnInfo(logRecord);
        }

        public void Warning(LogRecord logRecord)
        {
            logRecord.Log = GetFormattedLog(logRecord.LogLevel, logRecord.StackFrame, logRecord.Log);
            OnWarning(logRecord);
        }

        public void Error(LogRecord logRecord)
        {
            logRecord.Log = GetFormattedLog(logRecord.LogLevel, logRecord.StackFrame, logRecord.Log);
            OnError(logRecord);
        }

        public void Exception(LogRecord logRecord)
        {
            logRecord.Log = GetFormattedLog(logRecord.LogLevel, logRecord.StackFrame, logRecord.Log);
            OnException(logRecord);
        }

        public void Fatal(LogRecord logRecord)
        {
            logRecord.Log = GetFormattedLog(logRecord.LogLevel, logRecord.StackFrame, logRecord.Log);
            OnFatal(logRecord);
        }

    }
}
