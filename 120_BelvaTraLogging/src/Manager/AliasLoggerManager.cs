/*
 * Chooses a logger for each record by name and leaves creating and caching the named loggers to a
 * NamedLoggerManager. The name is the record's ModuleName if set. Otherwise it is a class alias
 * keyed by the caller's full type name, or else the caller's assembly simple name, which a module
 * alias can replace. Aliases are set through SetModuleAlias and SetClassAlias, each guarded by a
 * lock on its dictionary.
 */
using System.Collections.Generic;
using BelvaTra.Log;
using BelvaTra.Logging.Factory;
using BelvaTra.Logging.Utils;

namespace BelvaTra.Logging.Manager
{
    public class AliasLoggerManager : ILoggerManager
    {
        public void Initialize(ILoggerFactory loggerFactory)
        {
            _namedLoggerManager.Initialize(loggerFactory);
        }

        public ILogger GetLogger(LogRecord logRecord)
        {
            var loggerName = GetLoggerName(logRecord);
            // An empty or null name yields no logger rather than a default one.
            return string.IsNullOrEmpty(loggerName) ? null : _namedLoggerManager.GetLogger(loggerName);
        }

        string GetLoggerName(LogRecord logRecord)
        {
            try
            {
                // High priority using logRecord.ModuleName
                if (!string.IsNullOrEmpty(logRecord.ModuleName))
                {
                    return logRecord.ModuleName;
                }

                // Second priority all class's alias
                var declareType = logRecord.StackFrame.GetMethod().DeclaringType;
                // Type.ToString gives the full type name, such as Ns.Outer+Inner for a nested
                // class, which is the same key RedirectClassLog stores.
                var classTypeIdentifier = declareType != null ? declareType.ToString() : null;
                // A null identifier makes the dictionary lookup throw, which the catch below turns
                // into a null logger name.
                var aliasClassName = GetClassAlias(classTypeIdentifier);
                if (!string.IsNullOrEmpty(aliasClassName))
                {
                    return aliasClassName;
                }

                // All main thread stackFrame.GetMethod().DeclaringType.Assembly.FullName equal xxx.exe assembly
                // Third priority use assembly name, eg xxx.exe or xxx, xxx and xxx.exe can redirect module
                var moduleName = LoggingHelper.GetModuleName(declareType, "");
                if (string.IsNullOrEmpty(moduleName))
                {
                    return null;
                }

                aliasClassName = GetModuleAlias(moduleName);
                // Example: a record from assembly App with a module alias from App to UI logs to
                // UI; with no alias it logs to App.
                return string.IsNullOrEmpty(aliasClassName) ? moduleName : aliasClassName;
            }
            catch
            {
                // Any failure, such as a null StackFrame, gives no logger.
                return null;
            }
        }

        string GetClassAlias(string className)
        {
            lock (_classAlias)
            {
                return _classAlias.ContainsKey(className) ? _classAlias[className] : null;
            }
        }

        string GetModuleAlias(string moduleName)
        {
            if (string.IsNullOrEmpty(moduleName)) return null;

            lock (_moduleAlias)
            {
                return _moduleAlias.ContainsKey(moduleName) ? _moduleAlias[moduleName] : null;
            }
        }

        public void SetModuleAlias(string loggerName, string loggerNewName)
        {
            lock (_moduleAlias)
            {
                // Setting the same name again replaces the earlier alias; keys compare
                // case-sensitively.
                _moduleAlias[loggerName] = loggerNewName;
            }
        }

        public void SetClassAlias(string loggerName, string loggerNewName)
        {
            lock (_classAlias)
            {
                _classAlias[loggerName] = loggerNewName;
            }
        }

        readonly IDictionary<string, string> _moduleAlias = new Dictionary<string, string>();
        readonly IDictionary<string, string> _classAlias = new Dictionary<string, string>();
        readonly NamedLoggerManager _namedLoggerManager = new NamedLoggerManager();
    }
}
