/*
 * Property-backed ILoggingSetting whose values Logging reads on every log call; file info is off
 * unless NeedFileInfo is set.
 */
namespace Zenterix.IPC.Log
{
    public class LoggingSetting : ILoggingSetting
    {
        public bool NeedFileInfo { get; set; }

        public bool IsNeedFileInfo()
        {
            return NeedFileInfo;
        }

        public string DefaultModuleName { get; set; } = "Zenterix.Unknown";
        public string GetDefaultModuleName()
        {
            return DefaultModuleName;
        }
    }
}
