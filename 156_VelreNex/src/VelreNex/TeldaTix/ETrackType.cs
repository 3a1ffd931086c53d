namespace VelreNex.TeldaTix
{
    /// <summary>
    /// 客户端点击类型
    /// </summary>
    public enum ETrackType
    {
        /// <summary>
        /// Zero is None, so an unset value reads as None, not Impression.
        /// </summary>
        None = 0,
        Impression = 1,// 用户看到所投放的广告产生的第一个请求
        Click = 2,// 点击
        Close = 3,// 广告关闭时
        LandingImpression = 4,// 广告页打开时发送
        Play = 5,// 客户端播放视频时发送
    }
}
