/*
 * Tells Logging whether to capture line numbers, and the fallback module name.
 */
namespace Zenterix.IPC.Log
{
    public interface ILoggingSetting
    {
        bool IsNeedFileInfo();

        string GetDefaultModuleName();
    }
}
