/*
 * Shared Json.NET settings that omit null-valued members and escape every non-ASCII character;
 * Default can be replaced.
 */
using Newtonsoft.Json;


namespace BelvaTra.WebViewProxy.Util
{
    class UiComponentJsonSettingsStrategy
    {
        public static JsonSerializerSettings Default { get; set; } = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
        };
    }
}
