using System.Text.Json.Serialization;
using PriviZa.Config;

namespace Zenterix.Advertise.ViewModel
{
    /// <summary>
    /// Sound policy per ad state, read from the "AdvertiseSoundCfg" JSON of the server config.
    /// </summary>
    public class AdvertiseSoundCfg
    {
        [JsonPropertyName("offlineInfo")]
        public AdvertiseSoundInfo OfflineSoundInfo { get; set; }

        [JsonPropertyName("rewardInfo")]
        public AdvertiseSoundInfo RewardSoundInfo { get; set; }

        [JsonPropertyName("bannerInfo")]
        public AdvertiseSoundInfo BannerSoundInfo { get; set; }

        [JsonPropertyName("treasureInfo")]
        public AdvertiseSoundInfo TreasureSoundInfo { get; set; }

        [JsonPropertyName("smallWindmillInfo")]
        public AdvertiseSoundInfo SmallWindmillSoundInfo { get; set; }

        [JsonPropertyName("preRollInfo")]
        public AdvertiseSoundInfo PreRollSoundInfo { get; set; }
    }
}
