/*
 * Split-screen viewing packet subtypes numbered 0 to 4: start, stop, volume, resize, stream state.
 */
namespace VelreNex.MultiViewWatch
{
    public enum SecPackType
    {
        kSecMultiViewWatchStartPlay = 0, // 拉地址
        kSecMultiViewWatchStopPlay = 1, // 停止播放
        kSecMultiViewWatchSetVolume = 2, // 音量改变
        kSecMultiViewWatchChangeSize = 3, // 缩放窗口
        kSecMultiViewWatchStreamStateNotify = 4, // 直播状态通知
    }
}
