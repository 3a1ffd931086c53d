/*
 * Exposes UiComponentJsonSettingsStrategy.Default, read anew on every access, as Settings.
 */
using Newtonsoft.Json;

namespace BelvaTra.WebViewProxy.Util
{
    class UiComponentJson
    {
        public static JsonSerializerSettings Settings => UiComponentJsonSettingsStrategy.Default;
    }
}
