using VelreNex.WeChatGame;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Zenterix.Advertise.WeChatGame.Model
{
    /// <summary>
    /// Two ad infos are equal when their AdvUuid values match, so a list or Contains check treats
    /// every entry with the same AdvUuid as one ad. GetHashCode is not overridden to match.
    /// </summary>
    class WXAppletAdInfo : IEquatable<WXAppletAdInfo>
    {
        /// <summary>
        /// StartTimeSpan can only be set here, so the carousel start time stays fixed after
        /// construction.
        /// </summary>
        public WXAppletAdInfo(TimeSpan startTimeSpan)
        {
            StartTimeSpan = startTimeSpan;
        }
        /// <summary>
        /// 轮播开始时间
        /// </summary>
        public TimeSpan StartTimeSpan { get; private set; } = TimeSpan.Zero;
        /// <summary>
        /// 启动调用时间
        /// </summary>
        public TimeSpan LaunchTimeSpan { get; set; } = TimeSpan.Zero;
        /// <summary>
        /// 推广id
        /// </summary>
        public string sAdvId { get; set; } = "";
        /// <summary>
        /// 获取奖励授权码
        /// </summary>
        public string sRewardAuth { get; set; } = "";

        /// <summary>
        /// 广告类型
        /// </summary>
        public PriviZa.EAdvertiseType ShowType { get; set; } = PriviZa.EAdvertiseType.None;
        /// <summary>
        /// 广告个性化配置
        /// </summary>
        public WXAdConfig config { get; set; }
        /// <summary>
        /// 广告来源 0:yyb 1:pg
        /// </summary>
        public int iAdFrom { get; set; }
        /// <summary>
        /// 下载进度
        /// </summary>
        public int process { get; set; }

        /// <summary>
        /// 推广唯一id
        /// </summary>
        public string AdvUuid { get; set; } = "";
        /// <summary>
        /// 附加参数
        /// </summary>
        public Dictionary<string, string> extra { get; set; }
        /// <summary>
        /// 启动上报信息
        /// </summary>
        public WXAppletStartReprotInfo startReport { get; set; }
        /// <summary>
        /// Only AdvUuid is compared. Two infos with empty AdvUuid are equal even if their sAdvId
        /// differs.
        /// </summary>
        public bool Equals([AllowNull] WXAppletAdInfo other)
        {
            return other != null && AdvUuid == other.AdvUuid;
        }
    }
}
