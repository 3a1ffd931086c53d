/*
 * Defines plain JSON shapes: a page title configuration and several reporting payloads.
 * GamePageTitleCfg maps camelCase keys through JsonPropertyName. The report classes use lowercase
 * property names directly, so under default System.Text.Json settings their keys match the C#
 * names exactly.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameCenter.Model
{
    public class GamePageTitleCfg
    {
        [JsonPropertyName("pwTitle")]
        public string PwTitle { get; set; } = "";

        [JsonPropertyName("pwSubTitle")]
        public string PwSubTitle { get; set; } = "";

        [JsonPropertyName("rankTitle")]
        public string RankTitle { get; set; } = "";

        [JsonPropertyName("rankSubTitle")]
        public string RankSubTitle { get; set; } = "";

        [JsonPropertyName("cardTitle")]
        public string CardTitle { get; set; } = "";

        [JsonPropertyName("cardSubTitle")]
        public string CardSubTitle { get; set; } = "";
    }

    // 上报json格式
    // {"gameid":1327,"gamename":"彩蛋堂","indexpos":1,"url":"www.baidu.com"}
    public class GameReportJson
    {
        /// <summary>
        /// gametype is serialized too, although the sample above omits it; a zero gameid or
        /// indexpos is still written out.
        /// </summary>
        public string url { get; set; } = "";
        public string gamename { get; set; } = "";
        public long gameid { get; set; } = 0;
        public int indexpos { get; set; } = 0;
        public int gametype { get; set; } = 0;
    }

    // 上报json格式
    // {"gamename":"彩蛋堂","indexpos":1}
    public class WebGameReportJson
    {
        public string gamename { get; set; } = "";
        public int indexpos { get; set; } = 0;
    }

    // {"indexpos":1,"label_name":"动作射击"}
    public class ClassReportJson
    {
        public string label_name { get; set; } = "";
        public int indexpos { get; set; } = 0;
    }

    public class MyGameRecommendJson
    {
        public int gametype { get; set; } = 0;
        /// <summary>
        /// Unlike GameReportJson, gameid here is a string, so it serializes quoted.
        /// </summary>
        public string gameid { get; set; } = "";
        public string gamename { get; set; } = "";
        public string url { get; set; } = "";
    }

    public class MyGameJson
    {
        public int gametype { get; set; } = 0;
        /// <summary>
        /// Serialized under the key is_reddot with the underscore kept, since no JsonPropertyName
        /// overrides it.
        /// </summary>
        public bool is_reddot { get; set; } = false;
        public string gameid { get; set; } = "";
        public string gamename { get; set; } = "";
        public string url { get; set; } = "";
    }
}
