/*
 * One verification step from a login result's next_verify list. HandleVerify reads only Strategy,
 * DataType and Data, passing Data on as the jump target when the strategy is JumpUrl and the type
 * is WebUrl.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class NextVerify
{
    [JsonPropertyName("strategy")] public Strategy Strategy { get; set; }

    [JsonPropertyName("data_type")] public NextVerifyDataType DataType { get; set; }

    [JsonPropertyName("select_title")] public string SelectTitle { get; set; } = "";

    [JsonPropertyName("box_high")] public int BoxHigh { get; set; }

    [JsonPropertyName("box_length")] public int BoxLength { get; set; }

    [JsonPropertyName("prompt_title")] public string PromptTitle { get; set; } = "";

    [JsonPropertyName("prompt_content")] public string PromptContent { get; set; } = "";

    [JsonPropertyName("data")] public string Data { get; set; } = "";
}
