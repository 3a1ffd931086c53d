/*
 * Helpers that turn a type or a stack frame into the names used to choose and label loggers.
 */
using System;
using System.Diagnostics;

namespace BelvaTra.Logging.Utils
{
    public class LoggingHelper
    {
        public static string GetModuleName(Type declareType, string defaultModuleName)
        {
            var arrayName = declareType.Assembly.FullName.Split(',');
            return arrayName.Length > 0 ? arrayName[0] : defaultModuleName;
        }

        public static string GetFunctionName(StackFrame stackFrame, bool bNeedFileInfo)
        {
            string functionString = string.Format("{0}::{1}", stackFrame.GetMethod().DeclaringType, stackFrame.GetMethod().Name);
            if (bNeedFileInfo)
            {
                // GetFileLineNumber gives 0 when no debug symbols are available.
                functionString += string.Format("(Line:{0})", stackFrame.GetFileLineNumber());
            }

            return functionString;
        }
    }
}
