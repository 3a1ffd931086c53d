/*
 * JSON entry for one game in the user's library, giving its name, icon, landing page and last
 * launch time.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameService.GameService.Models.Requests;

internal class LibraryGame
{
    [JsonPropertyName("gameUniqueId")]
    public string GameUniqueId { get; set; } = string.Empty;

    [JsonPropertyName("gameType")]
    public GameTypeEnum GameType { get; set; }

    [JsonPropertyName("gameId")]
    public string GameId { get; set; } = string.Empty;

    [JsonPropertyName("gameName")]
    public string GameName { get; set; } = string.Empty;

    [JsonPropertyName("gameIconUrl")]
    public string GameIcon { get; set; } = string.Empty;

    /// <summary>
    /// Serialized as timestamp; no unit is fixed here.
    /// </summary>
    [JsonPropertyName("timestamp")]
    public long RecentLaunchTime { get; set; }

    /// <summary>
    /// Defaults to true, so a payload without isAdd deserializes as an add.
    /// </summary>
    [JsonPropertyName("isAdd")]
    public bool IsAdd { get; set; } = true;

    [JsonPropertyName("appJson")]
    public string AppJson { get; set; } = string.Empty;

    [JsonPropertyName("gameLandingUrl")]
    public string GameLandingUrl { get; set; } = string.Empty;
}
