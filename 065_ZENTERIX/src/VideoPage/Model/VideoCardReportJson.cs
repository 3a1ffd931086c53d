/*
 * Holds one video card's fields under the JSON names given by JsonPropertyName; each value is a
 * string that defaults to empty, including the position index.
 */
using System.Text.Json.Serialization;

namespace Zenterix.VideoPage.Model;

public class VideoCardReportJson
{
    #region public data field definition

    [JsonPropertyName("vid")] public string VideoId { get; set; } = string.Empty;
    [JsonPropertyName("indexpos")] public string IndexInCurrentPage { get; set; } = string.Empty;
    [JsonPropertyName("tab_name")] public string VideoChannel { get; set; } = string.Empty;
    [JsonPropertyName("label")] public string TagName { get; set; } = string.Empty;
    [JsonPropertyName("collect_id")] public string CollectionId { get; set; } = string.Empty;
    #endregion
}
