namespace VelreNex.DraroRia {
    // 调用接口的app标识
    public enum EAppId
    {
        /// <summary>
        /// EAppId in VelreNex.WeChatGame shares 2 and 3 with this enum, but it has no 1 or 4.
        /// </summary>
        EAppId_None = 0,
        // 发现tab下的游戏中心 
        EAppId_GameCenter = 1,
        // 首页频道
        EAppId_HomePage = 2,
        // 直播-课堂频道
        EAppId_ClassPage = 3,
        // 直播间游戏
        EAppId_GameRoom = 4,
    }
}
