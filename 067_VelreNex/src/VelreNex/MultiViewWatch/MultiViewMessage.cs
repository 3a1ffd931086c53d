/*
 * Packet types for multi-view watching, counted from 0, and render strategies, where D3D11 is 0
 * and therefore the enum's default value.
 */
namespace VelreNex.MultiViewWatch
{
    public enum SecPackType
    {
        kSecMultiViewWatchStartPlay,
        kSecMultiViewWatchStopPlay,
        kSecMultiViewWatchSetVolume,
        kSecMultiViewWatchChangeSize,
        kSecMultiViewWatchStreamStateNotify,
        kSecMultiViewWatchTafPushNotice,
        kSecMultiViewWatchChangeRenderMode
    }

    public enum RenderStrategy
    {
        // 默认的渲染策略
        D3D11,
        D3D9,
        GDI,
    }
}
