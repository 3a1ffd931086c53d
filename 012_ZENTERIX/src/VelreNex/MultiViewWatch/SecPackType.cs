/*
 * Seven codes with no explicit values, so kSecMultiViewWatchStartPlay is 0 and
 * kSecMultiViewWatchChangeRenderMode is 6.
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
        kSecMultiViewWatchChangeRenderMode,
    };
}
