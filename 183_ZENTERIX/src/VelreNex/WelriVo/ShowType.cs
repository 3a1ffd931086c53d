namespace VelreNex.WelriVo
{
    /// <summary>
    /// 植入类型
    /// </summary>
    public enum ShowType
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// 宝箱
        /// </summary>
        TreasuerBox = 1,
        /// <summary>
        /// 视频广告
        /// </summary>
        Offline = 2,
        /// <summary>
        /// 打赏助力植入
        /// </summary>
        Reward = 3,
    };
};
