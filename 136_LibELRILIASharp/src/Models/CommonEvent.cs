/*
 * Shared result fields. A missing uiaction keeps the Failed default, so an absent field never
 * reads as success.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class CommonEvent
{
    [JsonPropertyName("errcode")] public int ErrCode { get; set; }

    [JsonPropertyName("description")] public string Description { get; set; } = "";

    [JsonPropertyName("uiaction")] public UiAction UiAction { get; set; } = UiAction.Failed;

    [JsonPropertyName("context")] public string Context { get; set; } = "";
}
