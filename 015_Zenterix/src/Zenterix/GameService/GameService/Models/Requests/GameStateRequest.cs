/*
 * JSON request naming one game by type, unique id and game id, with an extra appJson string. The
 * string fields default to empty rather than null.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameService.GameService.Models.Requests;

internal class GameStateRequest
{
    [JsonPropertyName("gameType")]
    public GameTypeEnum GameType { get; set; }

    [JsonPropertyName("gameUniqueId")]
    public string GameUniqueId { get; set; } = string.Empty;

    [JsonPropertyName("gameId")]
    public string GameId { get; set; } = string.Empty;

    [JsonPropertyName("appJson")]
    public string AppJson { get; set; } = string.Empty;
}
