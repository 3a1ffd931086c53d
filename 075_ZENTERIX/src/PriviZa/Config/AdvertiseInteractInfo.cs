/*
 * Carries two advertising limits, the per-click load count and the refresh interval in seconds.
 * They are readable from JSON through the JsonPropertyName names and from JCE tags 0 and 1.
 */
using System.Text.Json.Serialization;
using Wup.Jce;

namespace PriviZa.Config
{
    /// <summary>
    /// 广告控制配置
    /// </summary>
    public class AdvertiseInteractInfo : JceStruct
    {
        /// <summary>
        /// 广告模块，每次点击可加载并展示的最大次数
        /// </summary>
        [JsonPropertyName("MaxClickTime")]
        public int MaxClickTime { get; set; } = 5;

        /// <summary>
        /// 广告模块，定时刷新的时间间隔 单位为秒
        /// </summary>
        [JsonPropertyName("iRefreshSeconds")]
        public ulong iRefreshSeconds { get; set; } = 1800;

        /// <summary>
        /// 读取类中的元素
        /// </summary>
        /// <param name="ins">JceInputStream</param>
        public override void ReadFrom(JceInputStream ins)
        {
            MaxClickTime = ins.Read(MaxClickTime, 0, false);
            // Each read passes the current value, so a tag missing from the stream leaves the
            // default of 5 clicks or 1800 seconds (30 minutes).
            iRefreshSeconds = ins.Read(iRefreshSeconds, 1, false);
        }

        /// <summary>
        /// 将类中的元素序列化，并传入相应的序列化类中
        /// </summary>
        /// <param name="ous">JceOutputStream</param>
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MaxClickTime, 0);
            ous.Write(iRefreshSeconds, 1);
        }

    }
}
