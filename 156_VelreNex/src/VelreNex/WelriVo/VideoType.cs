namespace VelreNex.WelriVo
{
    /// <summary>
    /// Null is 0 and the default, and Live 1 to RealTimeReplay 4 follow by order.
    /// </summary>
    public enum VideoType
    {
        Null = 0,
        Live,  // 直播中
        Vod, // 活动回放
        HistoryReplay, // 历史回播
        RealTimeReplay, // 实时回播
    }
}
