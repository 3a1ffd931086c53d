/*
 * Sub-packet numbers for small-window multi-view playback, implicitly 0 to 4 in declaration order.
 */
namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// 小窗口子业务helper+sec子包序号定义
    /// </summary>
    public enum SecPackType
    {

        kSecMultiViewWatchStartPlay,
        kSecMultiViewWatchStopPlay,
        kSecMultiViewWatchSetVolume,
        kSecMultiViewWatchChangeSize,
        kSecMultiViewWatchStreamStateNotify,
    }
}
