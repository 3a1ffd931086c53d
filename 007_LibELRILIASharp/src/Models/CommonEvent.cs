/*
 * Base for most result payloads. UiAction falls back to Failed when the JSON omits it, and the
 * strings fall back to empty.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class CommonEvent
{
    [JsonPropertyName("errcode")]
    public int ErrCode { get; set; }

    [JsonPropertyName("description")]
    public string Description { get; set; } = "";

    [JsonPropertyName("uiaction")]
    public UiAction UiAction { get; set; } = UiAction.Failed;

    [JsonPropertyName("context")]
    public string Context { get; set; } = "";
}
