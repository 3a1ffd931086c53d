/*
 * Payload of an anonymous-login result; HandleAnonymousEvent reads the common fields and Uid,
 * judging success by errcode.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class AnonymousEvent : CommonEvent
{
    [JsonPropertyName("uid")] public ulong Uid { get; set; }

    [JsonPropertyName("yyid")] public ulong YYid { get; set; }

    [JsonPropertyName("passport")] public string Passport { get; set; } = "";

    [JsonPropertyName("password")] public string Password { get; set; } = "";
}
