using Newtonsoft.Json;

namespace Zenterix.IPC.WebView.Util
{
    /// <summary>
    /// Shared Json.NET settings: null-valued properties are left out of the output, and
    /// HTML-sensitive characters in strings are escaped.
    /// </summary>
    internal class JsonSettingsStrategy
    {
        public static JsonSerializerSettings Default { get; set; } = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            StringEscapeHandling = StringEscapeHandling.EscapeHtml
        };
    }

    /// <summary>
    /// 使用Json进行交互时的序列化的策略。
    /// </summary>
    internal class WebViewJson
    {
        /// <summary>
        /// 读取或设置Json的序列化策略。
        /// </summary>
        public static JsonSerializerSettings Settings => JsonSettingsStrategy.Default;
    }
}
