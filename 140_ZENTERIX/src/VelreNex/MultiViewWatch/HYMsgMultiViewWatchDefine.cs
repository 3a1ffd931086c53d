/*
 * Enums for multi-view watching: the render backend and the sub-packet kinds, both numbered from
 * 0.
 */
namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// D3D11 0, D3D9 1, GDI 2.
    /// </summary>
    public enum RenderStrategy : int
    {
        D3D11,
        D3D9,
        GDI
    }
    public enum SecPackType : int
    {
        kSecMultiViewWatchStartPlay,
        kSecMultiViewWatchStopPlay,
        kSecMultiViewWatchSetVolume,
        kSecMultiViewWatchChangeSize,
        kSecMultiViewWatchStreamStateNotify,
        kSecMultiViewWatchTafPushNotice,
        /// <summary>
        /// Last value, 6.
        /// </summary>
        kSecMultiViewWatchChangeRenderMode
    }
}
