using VelreNex.NORRORIA;

namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// D3D11 is zero, so an unset render mode means D3D11.
    /// </summary>
    public enum RenderStrategy
    {
        D3D11 = 0,
        D3D9 = 1,
        GDI = 2,
    }

    /// <summary>
    /// Like VelreNex.AudioRoom.SecPackType this starts at 0, so the primary type must pick the
    /// enum.
    /// </summary>
    public enum SecPackType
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
