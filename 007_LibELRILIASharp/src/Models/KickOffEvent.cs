/*
 * Holds the kickoff payload. It doesn't derive from CommonEvent, so its type field stands in for
 * the error code in KickOffEventArgs.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class KickOffEvent
{
    [JsonPropertyName("uid")]
    public ulong Uid { get; set; }
    
    [JsonPropertyName("type")]
    public int type { get; set; }
    
    [JsonPropertyName("richContext")]
    public string RichContext { get; set; } = "";
    
    [JsonPropertyName("text")]
    public string Text { get; set; } = "";
    
    [JsonPropertyName("title")]
    public string Title { get; set; } = "";
}
