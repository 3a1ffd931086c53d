/*
 * JSON pairing of an app's package name with its app name, both defaulting to empty.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    public class SdkDetailAppInfo
    {
        [JsonPropertyName("pkg_name")] 
        public string PackageName { get; set; } = "";

        [JsonPropertyName("app_name")] 
        public string AppName { get; set; } = "";
    }
}
