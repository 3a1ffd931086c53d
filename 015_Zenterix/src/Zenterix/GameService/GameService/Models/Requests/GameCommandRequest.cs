using System.Text.Json.Serialization;

namespace Zenterix.GameService.GameService.Models.Requests;

/// <summary>
/// The page's "gamecenter@handleGameCommands" arguments: the game as GameInfo names it, the command
/// and where it came from.
/// </summary>
internal class GameCommandRequest
{
    [JsonPropertyName("commandType")]
    public GameCommandTypeEnum CommandType { get; set; }

    [JsonPropertyName("source")]
    public GameSourceEnum Source { get; set; }

    [JsonPropertyName("gameUniqueId")]
    public string GameUniqueId { get; set; } = string.Empty;

    [JsonPropertyName("gameId")]
    public string GameId { get; set; } = string.Empty;

    [JsonPropertyName("gameName")]
    public string GameName { get; set; } = string.Empty;

    [JsonPropertyName("gameType")]
    public GameTypeEnum GameType { get; set; }

    [JsonPropertyName("appJson")]
    public string AppJson { get; set; } = string.Empty;

    [JsonPropertyName("gameLandingUrl")]
    public string GameLandingUrl { get; set; } = string.Empty;

    [JsonPropertyName("attributionInfo")]
    public GameAttributionInfo? AttributionInfo { get; set; }
}

/// <summary>
/// Where a game was found (channel, page and anchor), carried into the mobile game's config.
/// </summary>
internal class GameAttributionInfo
{
    [JsonPropertyName("channel")]
    public string Channel { get; set; } = string.Empty;

    [JsonPropertyName("curFromId")]
    public string CurFromId { get; set; } = string.Empty;

    [JsonPropertyName("extFromId")]
    public string ExtFromId { get; set; } = string.Empty;

    [JsonPropertyName("anchorUid")]
    public string AnchorUid { get; set; } = string.Empty;

    [JsonPropertyName("diyId")]
    public string DiyId { get; set; } = string.Empty;
}

/// <summary>
/// The page's "gamecenter@handleYYBCommands" arguments.
/// </summary>
internal class EngineCommandRequest
{
    [JsonPropertyName("commandType")]
    public EngineCommandTypeEnum CommandType { get; set; }
}

/// <summary>
/// The engine's download/install state pushed to the engine-state group.
/// </summary>
internal class EngineState
{
    [JsonPropertyName("engineStatus")]
    public EngineStatusEnum EngineStatus { get; set; }

    [JsonPropertyName("totalSize")]
    public long TotalSize { get; set; }

    [JsonPropertyName("downloadSize")]
    public long DownloadedSize { get; set; }

    [JsonPropertyName("downloadSpeed")]
    public long DownloadSpeed { get; set; }
}
