/*
 * Forwards every log line to the message bus as a TafLog message posted through CommImpl.Impl,
 * carrying the module, the function and the text. Only two levels survive: Debug, Info and Warning
 * go out as non-error logs, and Error, Exception and Fatal as error logs, so the receiver cannot
 * tell levels apart within each group.
 */
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.IPC.Log
{
    public class TafLogger : ILogger
    {
        /// <summary>
        /// bErrorLog is the only severity information the message carries.
        /// </summary>
        private void SendTafLogMessage(string moduleName, string functionName, string logMessage, bool bErrorLog)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(moduleName, functionName, logMessage, bErrorLog));
        }

        public void Debug(string moduleName, string functionName, string log)
        {
            SendTafLogMessage(moduleName, functionName, log, false);
        }

        public void Info(string moduleName, string functionName, string log)
        {
            SendTafLogMessage(moduleName, functionName, log, false);
        }

        public void Warning(string moduleName, string functionName, string log)
        {
            SendTafLogMessage(moduleName, functionName, log, false);
        }

        public void Error(string moduleName, string functionName, string log)
        {
            SendTafLogMessage(moduleName, functionName, log, true);
        }

        public void Exception(string moduleName, string functionName, string log)
        {
            SendTafLogMessage(moduleName, functionName, log, true);
        }

        public void Fatal(string moduleName, string functionName, string log)
        {
            SendTafLogMessage(moduleName, functionName, log, true);
        }
    }
}
