/*
 * Sends already-formatted log text to a log4net ILog, mapping each level hook to the matching
 * log4net call; a null ILog turns every call into a no-op.
 */
using BelvaTra.Log;
using BelvaTra.Logging.Formatter;
using BelvaTra.Logging.Utils;

namespace BelvaTra.Logging.Logger
{
    public class Log4NetLogger : FormattedLogger
    {
        private readonly log4net.ILog _log4NetLogger;
        public Log4NetLogger(log4net.ILog log4NetLogger, ILogFormatter logFormatter) : base(logFormatter)
        {
            _log4NetLogger = log4NetLogger;
        }

        public override void OnDebug(LogRecord logRecord)
        {
            // Only logRecord.Log reaches log4net; the other record fields matter only through the
            // base class formatter.
            _log4NetLogger?.Debug(logRecord.Log);
        }

        public override void OnInfo(LogRecord logRecord)
        {
            _log4NetLogger?.Info(logRecord.Log);
        }

        public override void OnWarning(LogRecord logRecord)
        {
            _log4NetLogger?.Warn(logRecord.Log);
        }

        public override void OnError(LogRecord logRecord)
        {
            _log4NetLogger?.Error(logRecord.Log);
        }

        /// <summary>
        /// log4net's ILog has no separate exception level, so exception records are written at
        /// Error.
        /// </summary>
        public override void OnException(LogRecord logRecord)
        {
            _log4NetLogger?.Error(logRecord.Log);
        }

        public override void OnFatal(LogRecord logRecord)
        {
            _log4NetLogger?.Fatal(logRecord.Log);
        }
    }
}
