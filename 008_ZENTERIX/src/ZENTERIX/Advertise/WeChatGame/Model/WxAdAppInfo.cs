/*
 * JSON shape of an advert's WeChat app data. Each JsonPropertyName binds a camelCase key to a
 * PascalCase property, and a key missing from the JSON leaves its property as an empty string. The
 * wxAppAdId, wxAppTraceId, wxAppPosId and wxAppNetLogId keys are spelled the same way as the
 * ADExtraInfo properties that JSSDKWrapper reads.
 */
using System.Text.Json.Serialization;

namespace Zenterix.Advertise.WeChatGame.Model
{
    public class WxAdAppInfo
    {
        [JsonPropertyName("openWxGameMode")] public string OpenWxGameMode { get; set; } = "";
        [JsonPropertyName("wxAdSourceFrom")] public string WxAdSourceFrom { get; set; } = "";
        [JsonPropertyName("rewardAuth")] public string RewardAuth { get; set; } = "";
        [JsonPropertyName("wxAppName")] public string WxAppName { get; set; } = "";
        [JsonPropertyName("wxAppIcon")] public string WxAppIcon { get; set; } = "";

        [JsonPropertyName("wxAppId")] public string WxAppId { get; set; } = "";

        [JsonPropertyName("wxAppType")] public string WxAppType { get; set; } = "";

        // 广告id，用于AMS的ID11参数
        [JsonPropertyName("wxAppAdId")] public string WxAppAdId { get; set; } = "";

        [JsonPropertyName("wxAppPath")] public string WxAppPath { get; set; } = "";
        [JsonPropertyName("wxAppPosId")] public string WxAppPosId { get; set; } = "";

        // 打点TraceId
        [JsonPropertyName("wxAppTraceId")] public string WxAppTraceId { get; set; } = "";
        [JsonPropertyName("wxAppNetLogId")] public string WxAppNetLogId { get; set; } = "";

        [JsonPropertyName("yybRecommendId")]
        public string YybRecommendId { get; set; } = "";
    }
}
