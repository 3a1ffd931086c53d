/*
 * Video kinds by position, Null at 0 through RealTimeReplay at 4.
 */
namespace VelreNex.WelriVo {
    /// <summary>
    /// 当前播放视频类型
    /// </summary>
    public enum VideoType
    {
        Null,
        Live,
        Vod,
        HistoryReplay,
        RealTimeReplay
    }
}
