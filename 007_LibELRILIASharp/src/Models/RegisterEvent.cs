/*
 * Holds the register_res payload; HandleRegisterEvent reports Uid only when ErrCode is 0.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class RegisterEvent: CommonEvent
{
    [JsonPropertyName("uid")]
    public ulong Uid { get; set; }

    [JsonPropertyName("yyid")]
    public ulong YYid { get; set; }

    [JsonPropertyName("passport")]
    public string Passport { get; set; } = "";
}
