/*
 * Turns a captured stack frame into the two labels Logging passes to its sink: a module name built
 * from the first two dot-separated parts of the declaring type's full name, and a "Type::Method"
 * function name with an optional line number.
 */
using System.Diagnostics;

namespace Zenterix.IPC.Log
{
    public class LoggingHelper
    {
        /// <summary>
        /// Uses the first two dot-separated parts of the caller's type name, e.g.
        /// "Zenterix.IPC.Log.Logging" gives "Zenterix.IPC".
        /// </summary>
        public static string GetModuleName(StackFrame stackFrame, string defaultModuleName)
        {
            var moduleName = "";
            var declaringType = stackFrame.GetMethod().DeclaringType;
            // A frame with no declaring type gets the default module name.
            if (declaringType == null) return defaultModuleName;
            // A type without a namespace, e.g. "Program", yields just "Program".
            var mClassName = declaringType.ToString().Split('.');
            if (mClassName.Length > 0)
            {
                moduleName += mClassName[0];
            }

            if (mClassName.Length > 1)
            {
                // 允许命名空间模块信息精确定位到二级
                moduleName += ".";
                moduleName += mClassName[1];
            }

            if (!string.IsNullOrEmpty(moduleName))
            {
                return moduleName;
            }

            // 如果解析后是空字符串则返回
            return defaultModuleName;
        }

        public static string GetFunctionName(StackFrame stackFrame, bool bNeedFileInfo)
        {
            var functionName = $"{stackFrame.GetMethod().DeclaringType}::{stackFrame.GetMethod().Name}";

            // 记录当前的行号, 方便定位日志
            if (bNeedFileInfo)
            {
                // Without file info or debug symbols GetFileLineNumber gives 0, e.g.
                // "Ns.Foo::Bar(Line:0)".
                functionName += $"(Line:{stackFrame.GetFileLineNumber()})";
            }

            return functionName;
        }
    }
}
