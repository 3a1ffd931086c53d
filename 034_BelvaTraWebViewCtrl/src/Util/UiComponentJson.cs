/*
 * Shared Newtonsoft settings that omit null properties and escape HTML-significant characters in
 * strings. UiComponentJson.Settings reads Default each time, so replacing Default affects every
 * later reader.
 */
using Newtonsoft.Json;

namespace BelvaTra.WebViewCtrl.Util
{
    internal class UiComponentJsonSettingsStrategy
    {
        public static JsonSerializerSettings Default { get; set; } = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            StringEscapeHandling = StringEscapeHandling.EscapeHtml
        };
    }
    
    internal class UiComponentJson
    {
        public static JsonSerializerSettings Settings => UiComponentJsonSettingsStrategy.Default;
    }
}
