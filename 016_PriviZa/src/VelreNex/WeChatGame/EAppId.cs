namespace VelreNex.WeChatGame {
    // 调用接口的app标识
    public enum EAppId
    {
        /// <summary>
        /// Uses the same 2 and 3 as VelreNex.DraroRia.EAppId, so the shared names keep the same
        /// values across both.
        /// </summary>
        EAppId_None = 0,
        // 首页频道
        EAppId_HomePage = 2,
        // 课堂频道
        EAppId_ClassPage = 3,
    }
}
