/*
 * Wraps the "versions" JSON array. VersionInfos has no initializer, so it stays null when the key
 * is absent.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    public class PluginVersions
    {
        [JsonPropertyName("versions")]
        public List<PluginInfo> VersionInfos { get; set; }
    }
}
