/*
 * JSON model of a click report nested in applet launch info. It identifies the app,
 * recommendation, card position and scene of a click, and the JSON keys differ from the C# names
 * as set by each attribute.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameServerProxy.Models
{
    public class SdkAmsClickInfo
    {
        [JsonPropertyName("appID")]
        public string AppId { get; set; } = "";

        [JsonPropertyName("operateTime")]
        public long OperateTime { get; set; }

        [JsonPropertyName("recommendID")]
        public string RecommendId { get; set; } = "";

        [JsonPropertyName("appType")]
        public int AppType { get; set; }

        [JsonPropertyName("request_interface")]
        public string RequestInterface { get; set; } = "";

        /// <summary>
        /// ClickType is the only field with a nonzero default, so an unset report sends 200.
        /// </summary>
        [JsonPropertyName("clickType")]
        public int ClickType { get; set; } = 200;

        [JsonPropertyName("posCard")]
        public int PosCard { get; set; }

        [JsonPropertyName("posInCard")]
        public int PosInCard { get; set; }

        [JsonPropertyName("sceneID")]
        public int SceneId { get; set; }

        [JsonPropertyName("cardID")]
        public int CardId { get; set; }
    }
}
