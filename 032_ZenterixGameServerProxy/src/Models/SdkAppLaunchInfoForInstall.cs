/*
 * JSON launch-info object used for install requests. It pairs a package name and local APK path
 * with install and pull-up modes and two shortcut flags, and its properties map to snake_case keys
 * through their attributes.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    /// <summary>
    /// With nothing set, this serializes source_id "zenterix", install_mode 2, pullup_type 3 and
    /// app_pullup_type 2.
    /// </summary>
    public class SdkAppLaunchInfoForInstall
    {
        [JsonPropertyName("source_id")] 
        public string SourceId { get; set; } = "zenterix";

        [JsonPropertyName("pkg_name")] 
        public string PkgName { get; set; } = string.Empty;

        [JsonPropertyName("local_apk_path")] 
        public string LocalApkPath { get; set; } = "";

        [JsonPropertyName("install_mode")] 
        public int InstallMode { get; set; } = 2;

        [JsonPropertyName("pullup_type")] 
        public int PullUpType { get; set; } = 3;

        [JsonPropertyName("create_shortcut")] 
        public bool CreateShortcut { get; set; }

        [JsonPropertyName("create_app_shortcut")]
        public bool CreateAppShortCut { get; set; } = false;

        /// <summary>
        /// AppInstallMode and CreateShortcut have no initializer, so they serialize as 0 and false
        /// unless set.
        /// </summary>
        [JsonPropertyName("app_install_mode")] 
        public int AppInstallMode { get; set; }

        [JsonPropertyName("app_pullup_type")] 
        public int AppPullUpType { get; set; } = 2;
    }
}
