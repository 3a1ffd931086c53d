/*
 * JSON shape of one game's status and download progress, keyed by gameUniqueId.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameService.GameService.Models.Requests;

internal class GameState
{
    [JsonPropertyName("gameStatus")]
    public GameStatusEnum GameStatus { get; set; }

    [JsonPropertyName("totalSize")]
    public long TotalSize { get; set; }

    /// <summary>
    /// Serialized as downloadSize, not downloadedSize.
    /// </summary>
    [JsonPropertyName("downloadSize")]
    public long DownloadedSize { get; set; }

    [JsonPropertyName("downloadSpeed")]
    public long DownloadSpeed { get; set; }

    [JsonPropertyName("gameUniqueId")]
    public string GameUniqueId { get; set; } = string.Empty;
}
