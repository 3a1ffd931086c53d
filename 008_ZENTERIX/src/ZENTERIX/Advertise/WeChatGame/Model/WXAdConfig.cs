/*
 * Internal holder for a mini-game advert's app id, path, position, advert, trace and net-log ids,
 * all empty by default, and wxType, which defaults to "2".
 */
namespace Zenterix.Advertise.WeChatGame.Model
{
    /// <summary>
    /// 微信小游戏广告参数
    /// </summary>
    internal class WXAdConfig
    {
        public string wxAppId { get; set; } = "";
        public string wxAppPath { get; set; } = "";
        public string wxAppPosId { get; set; } = "";
        public string wxAppAdId { get; set; } = "";
        public string wxAppTraceId { get; set; } = "";
        public string wxAppNetLogId { get; set; } = "";
        public string wxType { get; set; } = "2";
    }
}
