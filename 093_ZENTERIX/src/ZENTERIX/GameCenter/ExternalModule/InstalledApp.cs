using System.Text.Json.Serialization;

namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// One app of the engine SDK's installed list, under the names 032's SdkAppInfo reads.
    /// </summary>
    public class InstalledApp
    {
        [JsonPropertyName("pkg_name")]
        public string PkgName { get; set; } = "";
        public string Name { get; set; } = "";
        [JsonPropertyName("icon_url")]
        public string Icon { get; set; } = "";
        public string Md5 { get; set; } = "";
        [JsonPropertyName("version_name")]
        public string VersionName { get; set; } = "";
        [JsonPropertyName("version_code")]
        public string VersionCode { get; set; } = "";
    }
}
