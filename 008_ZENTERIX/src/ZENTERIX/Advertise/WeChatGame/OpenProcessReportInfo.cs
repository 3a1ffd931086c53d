namespace Zenterix.Advertise.WeChatGame
{
    /// <summary>
    /// 打开小游戏上报的内容
    /// </summary>
    class OpenProcessReportInfo
    {
        /// <summary>
        /// 广告来源
        /// </summary>
        public int AdSource { get; set; }

        /// <summary>
        /// 小游戏AppId
        /// </summary>
        public string WxAppId { get; set; } = "";

        /// <summary>
        /// 广告ID
        /// </summary>
        public string AdId { get; set; } = "";

        /// <summary>
        /// 是否使用微信登录
        /// </summary>
        public bool WxLogin { get; set; }
    }
}
