/*
 * JSON model of one plugin release: its version, download URL, MD5, and begin and end version
 * strings. Each maps from a JSON key with an s prefix, and every field defaults to empty.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    public class PluginInfo
    {
        [JsonPropertyName("sVersion")] 
        public string Version { get; set; } = "";

        [JsonPropertyName("sDownloadUrl")] 
        public string DownloadUrl { get; set; } = "";

        [JsonPropertyName("sDownloadMD5")] 
        public string DownloadMd5 { get; set; } = "";

        [JsonPropertyName("sBeginVersion")] 
        public string BeginVersion { get; set; } = "";

        [JsonPropertyName("sEndVersion")] 
        public string EndVersion { get; set; } = "";
    }
}
