/*
 * Numbers multi-view watch packet kinds from zero, so reordering members changes their values.
 */
namespace VelreNex.MultiViewWatch
{
    public enum SecPackType
    {
        kSecMultiViewWatchStartPlay = 0,

        kSecMultiViewWatchStopPlay,

        kSecMultiViewWatchSetVolume,

        kSecMultiViewWatchChangeSize,

        kSecMultiViewWatchStreamStateNotify,
    }
}
