/*
 * Holds one dependency entry, an integer type, a name and a version, read from the JSON keys
 * "type", "name" and "version"; both strings default to empty.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameCenter.Model
{
    public class AppDependComponent
    {
        /// <summary>
        /// 类型。
        /// </summary>
        [JsonPropertyName("type")]
        public int Type { get; set; }

        /// <summary>
        /// 名称。
        /// </summary>
        [JsonPropertyName("name")]
        public string Name { get; set; } = "";

        /// <summary>
        /// 版本。
        /// </summary>
        [JsonPropertyName("version")]
        public string Version { get; set; } = "";
    }
}
