using System.Collections.Generic;

namespace Zenterix.Advertise.WeChatGame.Model
{
    /// <summary>
    /// 打开游戏数据
    /// </summary>
    public class OpenMiniGame
    {
        /// <summary>
        /// 广告ID
        /// </summary>
        public string AdvId { get; set; }

        /// <summary>
        /// 打开小游戏URL
        /// </summary>
        public string JumpUrl { get; set; }

        /// <summary>
        /// 广告配置信息
        /// </summary>
        public string AdvConfig { get; set; }

        /// <summary>
        /// 微信小游戏参数
        /// </summary>
        public string WxAdAppJson { get; set; }

        /// <summary>
        /// 广告位ID
        /// </summary>
        public string AdvUuid { get; set; } = "";

        /// <summary>
        /// 广告类型
        /// </summary>
        public int AdType { get; set; }

        /// <summary>
        /// 广告透传参数
        /// </summary>
        public string AdEnvReqUniqId { get; set; }
        /// <summary>
        /// 透传数据，和AdExtra相同数据，业务保留无改动
        /// </summary>
        public Dictionary<string, string> Extra { get; set; }
        /// <summary>
        /// 广告透传数据
        /// </summary>
        public Dictionary<string, string> AdExtra { get; set; }
        /// <summary>
        /// 广告透传参数
        /// </summary>
        public int Process { get; set; }
    }
}
