namespace PriviZa
{
    /// <summary>
    /// Ad slot request codes. The values 2 and 4 are not assigned, so a lookup by number must allow
    /// for gaps.
    /// </summary>
    public enum EAdvertiseType
    {
        /// <summary>
        /// -1 marks that no slot is set. It lies outside the range of every real slot.
        /// </summary>
        None = -1,

        /// <summary>
        /// 聊天房小喜豆广告
        /// </summary>
        ChatXfqReq = 0,

        /// <summary>
        /// 聊天房Banner广告
        /// </summary>
        ChatTopBannerReq = 1,

        /// <summary>
        /// 搜索弹窗
        /// </summary>
        SearchReq = 3,

        /// <summary>
        /// 宝箱视频挑战
        /// </summary>
        TreasureBoxVideoReq = 5,

        /// <summary>
        /// 视频奖励
        /// </summary>
        RewardReq = 6,

        /// <summary>
        /// 直播退出页
        /// </summary>
        OfflineReq = 7,

        /// <summary>
        /// 直播广场、分区卡片
        /// </summary>
        HomePageCardReq = 8,

        /// <summary>
        /// 直播间解说窗卡片
        /// </summary>
        LivePageCardReq = 9,

        /// <summary>
        /// 小风车广告
        /// </summary>
        SmallWindmillReq = 10,

        /// <summary>
        /// 视频广告
        /// </summary>
        PreRollReq = 11,

        /// <summary>
        /// 小程序广告
        /// </summary>
        AppletVideoReq = 12,

        /// <summary>
        /// 任务中心视频广告
        /// </summary>
        TreasureBoxTaskReq = 13,

        /// <summary>
        /// 游戏分区卡片ic
        /// </summary>
        HomePageGameCardReq = 14,

        /// <summary>
        /// H5专属位
        /// </summary>
        WXGameH5 = 15,

        /// <summary>
        /// 游戏中心微游戏广告
        /// </summary>
        GameCenterWxGame = 16,

        /// <summary>
        /// 扫码广告
        /// </summary>
        ShortPlay = 17
    }
}
