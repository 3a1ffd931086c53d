using Newtonsoft.Json;

namespace Zenterix.MiniProgram.Util
{
    /// <summary>
    /// Settings of every JSON sent to a mini-program page: null members left out.
    /// </summary>
    class MiniProgramJson
    {
        public static JsonSerializerSettings Settings { get; set; } = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };
    }
}
