/*
 * Payload of a kick-off notice. HandleKickOffEvent forwards Uid, type and Text; RichContext and
 * Title are read but not passed on.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class KickOffEvent
{
    [JsonPropertyName("uid")] public ulong Uid { get; set; }

    [JsonPropertyName("type")] public int type { get; set; }

    [JsonPropertyName("richContext")] public string RichContext { get; set; } = "";

    [JsonPropertyName("text")] public string Text { get; set; } = "";

    [JsonPropertyName("title")] public string Title { get; set; } = "";
}
