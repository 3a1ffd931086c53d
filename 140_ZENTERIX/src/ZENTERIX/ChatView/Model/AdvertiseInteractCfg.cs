/*
 * JSON-mapped advertisement interaction settings, holding one interaction info object read from
 * the offlineInfo key and one from the bannerInfo key.
 */
using System.Text.Json.Serialization;
using PriviZa.Config;

namespace Zenterix.ChatView.Model
{
    public class AdvertiseInteractCfg
    {
        [JsonPropertyName("offlineInfo")]
        public AdvertiseInteractInfo OfflineInteractInfo { get; set; }

        [JsonPropertyName("bannerInfo")]
        public AdvertiseInteractInfo BannerInteractInfo { get; set; }
    }
}
