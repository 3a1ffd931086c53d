/*
 * JSON launch-info object for starting an installed app, carrying the package name, modes,
 * shortcut flags and a deep link under snake_case keys.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    public class SdkAppLaunchInfoForLaunch
    {
        [JsonPropertyName("source_id")] 
        public string SourceId { get; set; } = "zenterix";

        [JsonPropertyName("pkg_name")] 
        public string PkgName { get; set; } = string.Empty;
        
        [JsonPropertyName("install_mode")] 
        public int InstallMode { get; set; } = 2;

        [JsonPropertyName("pullup_type")] 
        public int PullUpType { get; set; } = 3;

        /// <summary>
        /// Unlike the install variant, which defaults app_pullup_type to 2, this class leaves it at
        /// 0 unless set.
        /// </summary>
        [JsonPropertyName("app_pullup_type")] 
        public int AppPullUpType { get; set; }

        [JsonPropertyName("create_shortcut")] 
        public bool CreateShortcut { get; set; }

        [JsonPropertyName("create_app_shortcut")] 
        public bool CreateAppShorCut { get; set; } = false;

        [JsonPropertyName("deep_link")] 
        public string DeepLink { get; set; } = "";
    }
}
