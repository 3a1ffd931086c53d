/*
 * Enumerates ad tracking report kinds; zero means none, others name the reported event.
 */
namespace VelreNex.TeldaTix {

    public enum ETrackType {
        None = 0,
        // 展现
        Impression = 1,
        // 点击
        Click = 2,
        // 关闭埋点上报
        Close = 3,
        // 落地页径陈上报
        LandingImpression = 4,
        // 当前视频播放机计
        Play = 5,
    }
}
