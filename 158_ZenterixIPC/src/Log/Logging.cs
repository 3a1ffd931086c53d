/*
 * Sends each log call made through the shared Impl instance to an injected ILogger, labelled with
 * the module and function of the method that made the call. Each severity method takes frame 1 of
 * a fresh stack trace, which is that calling method, and has LoggingHelper derive both labels. The
 * setting is queried on every call, and no exception from logging ever reaches the caller.
 */
using System.Diagnostics;

namespace Zenterix.IPC.Log
{
    public class Logging
    {
        public static Logging Impl = new Logging();

        /// <summary>
        /// Without a setting, no file data is captured and no line number is appended.
        /// </summary>
        public bool NeedFileInfo { get { return _logSetting?.IsNeedFileInfo() ?? false; } }

        /// <summary>
        /// Used when there is no setting or when it returns null.
        /// </summary>
        private string DefaultModuleName { get { return _logSetting?.GetDefaultModuleName() ?? "Zenterix.Unknown"; } }

        private ILogger _logger;
        private ILoggingSetting _logSetting;

        /// <summary>
        /// Until a logger is set, every log call does nothing; calling again replaces both, and
        /// omitting the setting restores the defaults.
        /// </summary>
        public void Initialize(ILogger logger, ILoggingSetting logSetting = null)
        {
            _logger = logger;
            _logSetting = logSetting;
        }

        public void Debug(string log)
        {
            try
            {
                // Frame 0 is Debug itself; moving this capture into a shared helper would shift
                // the caller to frame 2.
                var stackFrame = new StackTrace(NeedFileInfo).GetFrame(1);
                _logger?.Debug(LoggingHelper.GetModuleName(stackFrame, DefaultModuleName),
                    LoggingHelper.GetFunctionName(stackFrame, NeedFileInfo), log);
            }
            catch
            {
                // Log失败不影响业务流程
            }
        }

        public void Info(string log)
        {
            try
            {
                var stackFrame = new StackTrace(NeedFileInfo).GetFrame(1);
                _logger?.Info(LoggingHelper.GetModuleName(stackFrame, DefaultModuleName),
                    LoggingHelper.GetFunctionName(stackFrame, NeedFileInfo), log);
            }
            catch
            {
                // Log失败不影响业务流程
            }
        }

        public void Warning(string log)
        {
            try
            {
                var stackFrame = new StackTrace(NeedFileInfo).GetFrame(1);
                _logger?.Warning(LoggingHelper.GetModuleName(stackFrame, DefaultModuleName),
                    LoggingHelper.GetFunctionName(stackFrame, NeedFileInfo), log);
            }
            catch
            {
                // Log失败不影响业务流程
            }
        }

        public void Error(string log)
        {
            try
            {
                var stackFrame = new StackTrace(NeedFileInfo).GetFrame(1);
                _logger?.Error(LoggingHelper.GetModuleName(stackFrame, DefaultModuleName),
                    LoggingHelper.GetFunctionName(stackFrame, NeedFileInfo), log);
            }
            catch
            {
                // Log失败不影响业务流程
            }
        }

        public void Exception(string log)
        {
            try
            {
                var stackFrame = new StackTrace(NeedFileInfo).GetFrame(1);
                _logger?.Exception(LoggingHelper.GetModuleName(stackFrame, DefaultModuleName),
                    LoggingHelper.GetFunctionName(stackFrame, NeedFileInfo), log);
            }
            catch
            {
                // Log失败不影响业务流程
            }
        }

        public void Fatal(string log)
        {
            try
            {
                var stackFrame = new StackTrace(NeedFileInfo).GetFrame(1);
                _logger?.Fatal(LoggingHelper.GetModuleName(stackFrame, DefaultModuleName),
                    LoggingHelper.GetFunctionName(stackFrame, NeedFileInfo), log);
            }
            catch
            {
                // Log失败不影响业务流程
            }
        }
    }
}
