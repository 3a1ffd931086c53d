/*
 * JSON configuration carrying an unsigned channel id, a product name defaulting to "zenterix", a
 * business id and an access token.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    public class SdkPcYybConfig
    {
        [JsonPropertyName("channel_id")]
        public ulong ChannelId { get; set; }

        [JsonPropertyName("product")]
        public string Product { get; set; } = "zenterix";

        [JsonPropertyName("business_id")] 
        public string BusinessId { get; set; } = "";

        [JsonPropertyName("access_token")] 
        public string AccessToken { get; set; } = "";
    }
}
