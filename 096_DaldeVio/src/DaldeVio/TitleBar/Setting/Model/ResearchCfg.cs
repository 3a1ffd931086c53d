/*
 * JSON-bound questionnaire settings, a switch and a link, mapped to camel-case names by
 * System.Text.Json.
 */
using System.Text.Json.Serialization;

namespace DaldeVio.TitleBar.Setting.Model
{
    public class ResearchCfg
    {
        /// <summary>
        /// 问卷开关
        /// </summary>
        [JsonPropertyName("researchSwitch")]
        public bool ResearchSwitch { get; set; }

        /// <summary>
        /// 问卷链接地址
        /// </summary>
        [JsonPropertyName("researchUrl")]
        public string ResearchUrl { get; set; } = "";
    }
}
