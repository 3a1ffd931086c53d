/*
 * JSON shape with the lowercase fields uid, tokenType and token. Token starts empty, so it is null
 * only if the JSON sets it to null.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameAcceleratorProxy.Models
{
    class NaipingLoginData
    {
        [JsonPropertyName("uid")]
        public long Uid { get; set; }
        
        [JsonPropertyName("tokenType")]
        public int TokenType { get; set; }
        
        [JsonPropertyName("token")]
        public string Token { get; set; } = "";
    }    
}
