/*
 * Creates loggers by name through an ILoggerFactory and caches them, so each name maps to one
 * logger once created. A record is resolved to a name from its ModuleName or, failing that, the
 * caller's assembly simple name, with no aliasing.
 */
using System.Collections.Generic;
using BelvaTra.Log;
using BelvaTra.Logging.Factory;
using BelvaTra.Logging.Utils;

namespace BelvaTra.Logging.Manager
{
    class NamedLoggerManager: ILoggerManager
    {
        private ILoggerFactory _loggerFactory;
        readonly IDictionary<string, ILogger> _loggers = new Dictionary<string, ILogger>();

        public ILogger GetLogger(string loggerName)
        {
            // A cached logger is reused; otherwise the factory is asked, and a null result is not
            // cached, so the next request tries again.
            return _loggers.ContainsKey(loggerName) ? _loggers[loggerName] : GenerateNewLogger(loggerName);
        }

        private ILogger GenerateNewLogger(string moduleName)
        {
            var logger = _loggerFactory?.GenerateLogger(moduleName);
            if (logger != null)
            {
                _loggers[moduleName] = logger;
            }

            return logger;
        }

        public void Initialize(ILoggerFactory loggerFactory)
        {
            // Until this is called the factory is null and every lookup returns null.
            _loggerFactory = loggerFactory;
        }

        public ILogger GetLogger(LogRecord logRecord)
        {
            try
            {
                // High priority using logRecord.ModuleName
                if (!string.IsNullOrEmpty(logRecord.ModuleName))
                {
                    return GetLogger(logRecord.ModuleName);
                }

                var declareType = logRecord.StackFrame.GetMethod().DeclaringType;
                if (declareType == null) return null;

                // All main thread stackFrame.GetMethod().DeclaringType.Assembly.FullName equal xxx.exe assembly
                var moduleName = LoggingHelper.GetModuleName(declareType, null);
                // Any exception while resolving, such as a null StackFrame, falls to the catch and
                // gives null.
                return string.IsNullOrEmpty(moduleName) ? null : GetLogger(moduleName);
            }
            catch
            {
                return null;
            }
        }
    }
}
