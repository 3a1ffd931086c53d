/*
 * JSON launch-info object for an applet, nesting a click report under applet_click_report_info and
 * a string map under report_info. By default launch_by_pcwechat_only is true, and the map already
 * holds source_id "zenterix".
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    public class SdkAppletLaunchInfo
    {
        [JsonPropertyName("applet_click_report_info")] 
        public SdkAmsClickInfo AmsClickInfo { get; set; } = new SdkAmsClickInfo();

        [JsonPropertyName("install_mode")] 
        public int InstallMode { get; set; } = 2;

        [JsonPropertyName("pullup_type")] 
        public int PullUpType { get; set; } = 3;

        [JsonPropertyName("launch_by_pcwechat_only")]
        public bool LaunchByPcWechatOnly { get; set; } = true;

        /// <summary>
        /// Each instance gets its own dictionary, so adding report entries to one object does not
        /// affect another.
        /// </summary>
        [JsonPropertyName("report_info")] 
        public Dictionary<string, string> ReportInfo { get; set; } = new Dictionary<string, string>
        {
            {"source_id", "zenterix"}
        };

        [JsonPropertyName("app_install_mode")] 
        public int AppInstallMode { get; set; }

        [JsonPropertyName("create_shortcut")] 
        public bool CreateShortCut { get; set; }

        [JsonPropertyName("create_app_shortcut")] 
        public bool CreateAppShortCut { get; set; }
    }
}
