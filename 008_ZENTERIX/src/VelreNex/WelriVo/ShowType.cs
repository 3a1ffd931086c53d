namespace VelreNex.WelriVo
{
    /// <summary>
    /// 打开打赏页时的打开方式记录，主要用于活动页的打赏打开方式
    /// </summary>
    public enum ShowType
    {
        /// <summary>
        /// Unknow is 0, so a default ShowType reads as unknown.
        /// </summary>
        Unknow = 0,  // 未知
        TreasuerBox, // 打赏盒子
        Offline,     // 离线小尾巴
        Reward       // 首页引导
    }
}
