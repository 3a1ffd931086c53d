/*
 * Holds the descriptive data for one game, with each property serialized to JSON under the
 * camelCase name set by its attribute. An instance can be built empty, for deserialization, or
 * copied from a GameCommandRequest. When copied, the attribution block is rebuilt as a new object
 * instead of reusing the request's instance.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameService.GameService.Models
{
    internal class GameInfo
    {
        [JsonPropertyName("gameUniqueId")]
        public string GameUniqueId
        {
            get; set;
        } = string.Empty;
        [JsonPropertyName("gameId")]
        public string GameId
        {
            get; set;
        } = string.Empty;
        [JsonPropertyName("gameName")]
        public string GameName
        {
            get; set;
        } = string.Empty;
        [JsonPropertyName("gameType")]
        public GameTypeEnum GameType
        {
            get; set;
        }
        [JsonPropertyName("appJson")]
        public string AppJson
        {
            get; set;
        } = string.Empty;
        [JsonPropertyName("gameLandingUrl")]
        public string GameLandingUrl
        {
            get; set;
        } = string.Empty;
        [JsonPropertyName("attributionInfo")]
        public Requests.GameAttributionInfo? AttributionInfo
        {
            get; set;
        }

        public GameInfo()
        {

        }

        /// <summary>
        /// Copies the request's values field by field; the request's string values are assigned as
        /// given, with no trimming or defaulting.
        /// </summary>
        public GameInfo(Requests.GameCommandRequest request)
        {
            GameUniqueId = request.GameUniqueId;
            GameId = request.GameId;
            GameName = request.GameName;
            GameType = request.GameType;
            AppJson = request.AppJson;
            GameLandingUrl = request.GameLandingUrl;
            // Stays null when the request has no attribution block, so a missing block gives a
            // null AttributionInfo rather than an empty one.
            AttributionInfo = null;
            if (request.AttributionInfo is not null)
            {
                // A new GameAttributionInfo is created so later changes to the request's
                // attribution object do not show up in this GameInfo.
                AttributionInfo = new Requests.GameAttributionInfo()
                {
                    Channel = request.AttributionInfo.Channel,
                    CurFromId = request.AttributionInfo.CurFromId,
                    ExtFromId = request.AttributionInfo.ExtFromId,
                    AnchorUid = request.AttributionInfo.AnchorUid,
                    DiyId = request.AttributionInfo.DiyId
                };
            }
        }
    }
}
