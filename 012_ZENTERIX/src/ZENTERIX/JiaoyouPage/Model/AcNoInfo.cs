using System;
using System.Text.Json.Serialization;

namespace Zenterix.JiaoyouPage.Model
{
    /// <summary>
    /// Maps the JSON fields lUid, iNo, iLv, sIcon and lExpTime onto typed properties through
    /// System.Text.Json names; Icon stays an empty string when its field is missing.
    /// </summary>
    class AcNoInfo
    {
        // 用户ID
        [JsonPropertyName("lUid")]
        public Int64 Uid { get; set; }
        // 亲密编号
        [JsonPropertyName("iNo")]
        public Int32 AcNo { get; set; }
        [JsonPropertyName("iLv")]
        public Int32 Level { get; set; }
        [JsonPropertyName("sIcon")]
        public String Icon { get; set; } = "";
        [JsonPropertyName("lExpTime")]
        public Int64 ExpireTime { get; set; }
    }
}
