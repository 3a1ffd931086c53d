namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// 敏感词静音配置
    /// </summary>
    class SensitiveMuteSetting
    {
        /// <summary>
        /// 静音标记，1表示开启静音
        /// </summary>
        public int need_mute { get; set; } = 0;
        /// <summary>
        /// 直播间分组ID
        /// </summary>
        public string broad_cast_group { get; set; } = "";
        /// <summary>
        /// 主播UID
        /// </summary>
        public string uid { get; set; } = "";
        /// <summary>
        /// 接受的UD
        /// </summary>
        public int uri { get; set; } = 1200000;
    }
}
