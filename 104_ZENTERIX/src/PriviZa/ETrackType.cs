namespace PriviZa
{
    /// <summary>
    /// Tracking event codes; keep the values fixed.
    /// </summary>
    public enum ETrackType {
        None = 0,
        Impression = 1, // 曝光
        Click = 2, // 点击
        Close = 3, // 关闭
        LandingImpression = 4, // 落地曝光
        Play = 5, // 播放
        Req = 6, // 广告请求
        Rsp = 7, // 广告返回
        MediaEvent_Click = 8,
    };
}
