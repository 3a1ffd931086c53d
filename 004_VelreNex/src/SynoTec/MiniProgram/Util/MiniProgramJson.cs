/*
 * Supplies the Newtonsoft.Json settings for mini program serialization: null members are left out
 * and HTML-sensitive characters are escaped in strings.
 */
using Newtonsoft.Json;

namespace SynoTec.MiniProgram.Util
{
    class MiniProgramJsonSettingStrategy
    {
        /// <summary>
        /// Each read builds a new settings object, so callers changing it do not affect later
        /// reads.
        /// </summary>
        public static JsonSerializerSettings Default
        {
            get
            {
                return new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    StringEscapeHandling = StringEscapeHandling.EscapeHtml
                };
            }
        }
    }

    class MiniProgramJson
    {
        /// <summary>
        /// Mutable and shared process-wide; it is initialized once from Default and keeps any
        /// replacement assigned later.
        /// </summary>
        public static JsonSerializerSettings Settings { get; set; } = MiniProgramJsonSettingStrategy.Default;
    }
}
