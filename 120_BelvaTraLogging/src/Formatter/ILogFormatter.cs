using System;
using System.Diagnostics;
using BelvaTra.Log;
using BelvaTra.Logging.Utils;

namespace BelvaTra.Logging.Formatter
{
    public interface ILogFormatter
    {
        string Format(LogLevel logLevel, StackFrame stackFrame, string log);
    }

    /// <summary>
    /// "time [level] [thread] Type::Method: text".
    /// </summary>
    class DefaultLogFormatter : ILogFormatter
    {
        public string Format(LogLevel logLevel, StackFrame stackFrame, string log)
        {
            string function = stackFrame?.GetMethod() != null ? LoggingHelper.GetFunctionName(stackFrame, false) : "";
            return string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] [{2}] {3}: {4}", DateTime.Now, logLevel,
                Environment.CurrentManagedThreadId, function, log);
        }
    }
}
