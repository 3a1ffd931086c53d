/*
 * Numbers render strategies and multi-view-watch pack types, both starting at zero.
 */
namespace VelreNex.MultiViewWatch
{
    public enum RenderStrategy : int
    {
        D3D11 = 0,
        D3D9 = 1,
        GDI = 2,
    }
    /// <summary>
    /// Zero is kSecMultiViewWatchStartPlay, so an unset value reads as start play. SecPackType also
    /// exists in VelreNex.AudioRoom, so code importing both needs qualification.
    /// </summary>
    public enum SecPackType : int
    {
        kSecMultiViewWatchStartPlay = 0,
        kSecMultiViewWatchStopPlay = 1,
        kSecMultiViewWatchSetVolume = 2,
        kSecMultiViewWatchChangeSize = 3,
        kSecMultiViewWatchStreamStateNotify = 4,
        kSecMultiViewWatchTafPushNotice = 5,
        kSecMultiViewWatchChangeRenderMode = 6,
    }
}
