using System.Text.Json.Serialization;

namespace Zenterix.Advertise.Model
{
    /// <summary>
    /// 活动返回的对象
    /// </summary>
    internal class AdvertiseJson
    {
        /// <summary>
        /// 广告id
        /// </summary>
        [JsonPropertyName("id")]
        public string AdvertiseId { get; set; } = "";

        /// <summary>
        /// 广告位编码
        /// </summary>
        [JsonPropertyName("slotCode")]
        public string SlotCode { get; set; } = "";

        /// <summary>
        /// 埋点ID
        /// </summary>
        [JsonPropertyName("sdkConf")]
        public string? SdkConfig { get; set; }

        /// <summary>
        /// 扩展信息
        /// </summary>
        [JsonPropertyName("extra")]
        public string? Extra { get; set; }

        /// <summary>
        /// 落地页类型（0-游戏站内页，1-外部浏览器，2-ZENTERIX URI协议，3-微信小游戏，4-微信任务）
        /// </summary>
        [JsonPropertyName("landingType")]
        public int LandingType { get; set; } = 0;

        /// <summary>
        /// 落地页跳转地址（游戏站内页，ZENTERIX URI协议，微信任务，外部浏览器会用到）
        /// </summary>
        [JsonPropertyName("landingUrl")]
        public string? LandingUrl { get; set; }

        /// <summary>
        /// 微信小游戏appJson字符串（只有微信小游戏才用到）
        /// </summary>
        [JsonPropertyName("wxAdAppJson")]
        public string? WxAdAppJson { get; set; }
    }
}
