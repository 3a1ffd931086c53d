/*
 * Contract for a log sink: every severity receives the caller's module name, its function name and
 * the message text, already resolved by the caller.
 */
namespace Zenterix.IPC.Log
{
    public interface ILogger
    {
        void Debug(string moduleName, string functionName, string log);

        void Info(string moduleName, string functionName, string log);

        void Warning(string moduleName, string functionName, string log);

        void Error(string moduleName, string functionName, string log);

        void Exception(string moduleName, string functionName, string log);

        void Fatal(string moduleName, string functionName, string log);
    }
}
