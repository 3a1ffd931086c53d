/*
 * JSON model whose properties map to snake-style keys. Absent strings default to empty, and an
 * absent uiaction defaults to Failed rather than the enum's zero value, Success.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

class TimeOutEvent
{
    [JsonPropertyName("op_cmd")] public int OpCmd { get; set; }

    [JsonPropertyName("description")] public string Description { get; set; } = "";

    [JsonPropertyName("uiaction")] public UiAction UiAction { get; set; } = UiAction.Failed;

    [JsonPropertyName("context")] public string Context { get; set; } = "";

    [JsonPropertyName("detail")] public string Detail { get; set; } = "";
}
