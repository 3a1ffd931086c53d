using System.Collections.Generic;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// 客户端配置
    /// </summary>
    public class HomePageSetting
    {
        /// <summary>
        /// 记录最后一次选择的游戏分类（窗口模式用）
        /// </summary>
        public int iLastSelTagGameId { get; set; }
        /// <summary>
        /// Has no initializer, so a new settings object holds 0 here, while videoVolume starts at
        /// 10.
        /// </summary>
        public int oldvideoVolume { get; set; }
        /// <summary>
        /// 记录最后音量设置
        /// </summary>
        public int videoVolume { get; set; } = 10;
        /// <summary>
        /// 用于记录当前的配置是否已经被修改过
        /// </summary>
        public int iCfgVersion { get; set; } = 0;
        
        /// <summary>
        /// 使用P2P播放器（仅内部测试使用）
        /// 0:不使用 1:使用
        /// </summary>
        public int iUseP2PPlayer { get; set; } = 0;
        /// <summary>
        /// P2P的百分比设置
        /// </summary>
        public string sUseP2PPercentage { get; set; } = "";

        /// <summary>
        /// 播放器是否支持H265
        /// 0:不支持 1:支持
        /// </summary>
        public int iPlayerSupportH265 { get; set; }

        /// <summary>
        /// Starts empty rather than null, so a freshly created settings object can be iterated
        /// without a check.
        /// </summary>
        public List<GameTagItem> vCustomTagList { get; set; } = new List<GameTagItem>();
        
        /// <summary>
        /// -1:默认（第一个画质设置项） 0:RATE_HIGITH.此枚举具体使用参见EmLiveRate
        /// </summary>
        public int iVideoQualitySetting { get; set; } = -1;
    }
}
