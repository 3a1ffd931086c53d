/*
 * Payload of a third-party auth login buffer exchange. It repeats CommonEvent's fields rather than
 * deriving from it, and a missing uiaction defaults to Failed.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class ExchangeThirdAuthLoginBufferEvent
{
    [JsonPropertyName("errcode")] public int ErrCode { get; set; }

    [JsonPropertyName("description")] public string Description { get; set; } = "";

    [JsonPropertyName("uiaction")] public UiAction UiAction { get; set; } = UiAction.Failed;

    [JsonPropertyName("context")] public string Context { get; set; } = "";

    [JsonPropertyName("loginBuffer")] public string LoginBuffer { get; set; } = "";
}
