/*
 * Log entry parsed from a JSON string. MakeLogFromTaf returns null for empty input or invalid
 * JSON, and IsTargetLogLevel tests the level text against a LogLevel.
 */
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Newtonsoft.Json;

namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    internal class ApiLogInfo
    {
        public string category { get; set; }

        public string msg { get; set; }

        public string level { get; set; }

        public long time { get; set; }

        public string timeStr { get; set; }

        public override string ToString()
        {
            // time and timeStr are left out of this text.
            return $"category={category}, level={level}, msg={msg}";
        }

        public static ApiLogInfo MakeLogFromTaf(string tafString)
        {
            try
            {
                if (string.IsNullOrEmpty(tafString))
                {
                    return null;
                }
                return JsonConvert.DeserializeObject<ApiLogInfo>(tafString);
            }
            catch (System.Exception exp)
            {
                Impl.PostMessage(new TafLog($"Serialize ApiLogInfo Failed! tafString={tafString}, exception=>{exp}", true));
                return null;
            }

        }

        public bool IsTargetLogLevel(LogLevel logLevel)
        {
            // Holds the member name as written, such as "Warn"; the case-insensitive compare then
            // lets "warn" or "WARN" in level match.
            var loglevelLower = $"{logLevel}";
            return string.Equals(level, loglevelLower, System.StringComparison.CurrentCultureIgnoreCase);
        }

        internal enum LogLevel
        {
            Debug,
            Info,
            Warn
        }
    }
}
