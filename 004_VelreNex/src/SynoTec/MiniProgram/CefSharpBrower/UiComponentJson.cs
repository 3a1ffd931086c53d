using Newtonsoft.Json;

namespace SynoTec.MiniProgram.CefSharpBrower
{
    /// <summary>
    /// The settings with which script arguments are sent to a CefSharp page as JSON: the web view proxy's
    /// (BelvaTra.WebViewProxy.Util), so both engines send the same text.
    /// </summary>
    public class UiComponentJson
    {
        public static JsonSerializerSettings Settings => BelvaTra.WebViewProxy.Util.UiComponentJsonSettingsStrategy.Default;
    }
}
