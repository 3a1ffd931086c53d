/*
 * Shared Json.NET settings that omit null members and escape HTML-sensitive characters. Default
 * builds a new instance on each read, and Settings holds one such instance that callers may
 * replace.
 */
using Newtonsoft.Json;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class MiniProgramJsonSettingStrategy
    {
        public static JsonSerializerSettings Default
        {
            get
            {
                return new JsonSerializerSettings
                {
                    NullValueHandling   = NullValueHandling.Ignore,
                    StringEscapeHandling = StringEscapeHandling.EscapeHtml,
                };
            }
        }
    }

    class MiniProgramJson
    {
        public static JsonSerializerSettings Settings { get; set; } = MiniProgramJsonSettingStrategy.Default;
    }
}
