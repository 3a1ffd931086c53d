/*
 * Holds two ad-interaction settings that can be filled from JSON under the given property names or
 * from a Jce stream at tags 0 and 1; a value missing from either source keeps its default of 5 or
 * 1800.
 */
using BelvaTra;
using Wup.Jce;
using System;
using System.Text.Json.Serialization;

namespace PriviZa.Config
{
    public class AdvertiseInteractInfo : JceStruct
    {
        [JsonPropertyName("MaxClickTime")]
        public int MaxClickTime { get; set; } = 5;

        [JsonPropertyName("iRefreshSeconds")]
        public ulong iRefreshSeconds { get; set; } = 1800;

        #region Serializable
        public override void ReadFrom(JceInputStream ins)
        {
            MaxClickTime = ins.Read(MaxClickTime, 0, false);
            iRefreshSeconds = ins.Read(iRefreshSeconds, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MaxClickTime, 0);
            ous.Write(iRefreshSeconds, 1);
        }
        #endregion
    }
}
