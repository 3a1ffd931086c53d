/*
 * Server-delivered settings for the accelerator entry, deserialized in MainViewModel from the
 * GameAcceleratorDynamicCfgJson config value. Only Show has a custom JSON name (bShow). The other
 * properties must match their names exactly, because default System.Text.Json matching is
 * case-sensitive. Any field the server omits keeps the default set here.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameAcceleratorProxy.Models
{
    class DynamicConfig
    {
        //开关
        [JsonPropertyName("bShow")]
        public bool Show { get; set; }
        
        //弹窗开关
        public bool PopupEnable { get; set; }
        
        //弹窗间隔
        public int PopupIntervals { get; set; } = 172800;
        
        //弹窗条件
        public int PingMinimum { get; set; } = 50;
        //ping域名
        public string PingDomain { get; set; } = "steampowered.com";
        
        //在线多长时间后可以领取时长
        public int RewardTime { get; set; } = 3600;

        //弹窗频率
        public int PopupCdTime { get; set; } = 300;
        //弹窗过期时间
        public int PopupExpireTime { get; set; } = 1800;
        
        public string PopupTitle { get; set; } = "Steam延迟较高";
        public string PopupContent { get; set; } = "开启星帆游戏加速器，秒进商店+满速下载，赠免费时长60分钟！";
        
        //拉起直播插件
        public string NaipingDesc { get; set; } = "星帆旗下独立客户端，热游全限免，稳定低延迟";
        /// <summary>
        /// NaipingDesc and this icon are passed to UpdateWindow.ShowUpdateWnd when MainViewModel
        /// asks the user to confirm an install.
        /// </summary>
        public string NaipingIcon { get; set; } = "https://fileserver.cdn.example/live_pc/75b9152e16ad466b85803ecc1f4a8bd0.png";
    }
}
