/*
 * Holds the anonymous_res payload; HandleAnonymousEvent reads Uid plus the shared CommonEvent
 * fields.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class AnonymousEvent: CommonEvent
{
    [JsonPropertyName("uid")]
    public ulong Uid { get; set; }

    [JsonPropertyName("yyid")]
    public ulong YYid { get; set; }

    [JsonPropertyName("passport")]
    public string Passport { get; set; } = "";

    [JsonPropertyName("password")]
    public string Password { get; set; } = "";
}
