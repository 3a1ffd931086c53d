/*
 * Lets callers redirect logs from the calling code's assembly or class to another logger name by
 * recording aliases in the AliasLoggerManager; nothing happens while LoggerManager is null.
 */
using System.Diagnostics;
using BelvaTra.Log;
using BelvaTra.Logging.Manager;
using BelvaTra.Logging.Utils;

namespace BelvaTra.Logging.Settings
{
    public class Log4NetSettings: ILogSettings
    {
        public AliasLoggerManager LoggerManager { get; set; }

        public void RedirectModuleLog(StackFrame stackFrame, string newModuleName)
        {
            // Keyed by assembly simple name, so every class in the caller's assembly is
            // redirected.
            var moduleName = LoggingHelper.GetModuleName(stackFrame.GetMethod().DeclaringType, "");
            if (string.IsNullOrEmpty(moduleName)) return;

            LoggerManager?.SetModuleAlias(moduleName, newModuleName);
        }

        public void RedirectClassLog(StackFrame stackFrame, string newModuleName)
        {
            var type = stackFrame.GetMethod().DeclaringType;
            if(type == null) return;

            // Class aliases take priority over module aliases when AliasLoggerManager resolves a
            // name.
            var classTypeIdentifier = type.ToString();
            if (string.IsNullOrEmpty(classTypeIdentifier)) return;

            LoggerManager?.SetClassAlias(classTypeIdentifier, newModuleName);
        }
    }
}
