using Newtonsoft.Json;

namespace BelvaTra.UI.Converter
{
    /// <summary>
    /// The image source text of the async image converter: the url to load and the image shown
    /// when it can't be loaded.
    /// </summary>
    public class StringToImageV3Async
    {
        public static string GetImageJson(string sUrl, string sDefault = "")
        {
            return JsonConvert.SerializeObject(new { url = sUrl ?? "", defaultUrl = sDefault ?? "" });
        }
    }
}
