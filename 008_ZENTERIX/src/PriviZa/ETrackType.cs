namespace PriviZa
{
    public enum ETrackType
    {
        /// <summary>
        /// The values are reported numerically; append new kinds rather than renumbering.
        /// </summary>
        None = 0,
        Impression = 1, // 广告PV（曝光）
        Click = 2, // 广告点击
        Close = 3, // 广告关闭
        LandingImpression = 4, // 落地页曝光
        Play = 5, // 播放
        Req = 6, // 请求投放
        Rsp = 7, // 响应投放
        Personalization = 8, // 动态化上报
        NegativeFeedBack = 9,  //不喜欢
    }
}
