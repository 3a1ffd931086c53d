/*
 * JSON model for an engine installer's download location and MD5, where Url is read from the
 * "DownloadUrl" key.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    public class EngineInstallerDownloadInfo
    {
        [JsonPropertyName("DownloadUrl")]
        public string Url { get; set; } = string.Empty;

        [JsonPropertyName("FileMd5")]
        public string FileMd5 { get; set; } = string.Empty;
    }
}
