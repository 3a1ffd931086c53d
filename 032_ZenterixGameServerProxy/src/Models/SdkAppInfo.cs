/*
 * JSON model of an app's icon URL, package name, version code and version name. Name carries
 * JsonIgnore, so it is neither written nor read and must be filled in code.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    public class SdkAppInfo
    {
        [JsonPropertyName("icon_url")] 
        public string Icon { get; set; } = "";

        [JsonIgnore] 
        public string Name { get; set; } = "";

        [JsonPropertyName("pkg_name")] 
        public string PackageName { get; set; } = "";

        [JsonPropertyName("version_code")] 
        public string VersionCode { get; set; } = "";

        [JsonPropertyName("version_name")] 
        public string VersionName { get; set; } = "";
    }
}
