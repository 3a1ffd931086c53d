/*
 * Declares multi-view watch packet kinds with explicit values 0 to 4. This SecPackType is distinct
 * from the same-named enums in other namespaces.
 */
namespace VelreNex.MultiViewWatch
{
    public enum SecPackType
    {
        kSecMultiViewWatchStartPlay = 0,                // 开始播放
        kSecMultiViewWatchStopPlay = 1,                 // 停止播放
        kSecMultiViewWatchSetVolume = 2,                // 设置Volume大小
        kSecMultiViewWatchChangeSize = 3,               // 设置播放窗口大小
        kSecMultiViewWatchStreamStateNotify = 4,            // 某一路stream停播或播放状态
    };
}
