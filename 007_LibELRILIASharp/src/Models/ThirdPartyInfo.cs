/*
 * Holds the thirdParams object of a login result, which LoginEvent exposes as ThirdPartyInfo.
 * Every field is a string that defaults to empty, so keys missing from the JSON read as empty
 * strings.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class ThirdPartyInfo
{
    /// <summary>
    /// JsonPropertyName maps keys that start with a digit, which can't be C# identifiers, onto
    /// ordinary property names.
    /// </summary>
    [JsonPropertyName("3rd_uid")]
    public string Uid { get; set; } = "";

    [JsonPropertyName("3rd_nickname")]
    public string Nickname { get; set; } = "";
    
    [JsonPropertyName("3rd_img")]
    public string ImageUrl { get; set; } = "";
    
    [JsonPropertyName("3rd_gen")]
    public string Gender { get; set; } = "";
    
    [JsonPropertyName("3rd_unionid")]
    public string UnionId { get; set; } = "";
    
    [JsonPropertyName("openid_yyuid")]
    public string OpenIdYYUid { get; set; } = "";
    
    [JsonPropertyName("reserve1")]
    public string Reserve1 { get; set; } = "";
    
    [JsonPropertyName("reserve2")]
    public string Reserve2 { get; set; } = "";
    
    [JsonPropertyName("reserve3")]
    public string Reserve3 { get; set; } = "";
}
