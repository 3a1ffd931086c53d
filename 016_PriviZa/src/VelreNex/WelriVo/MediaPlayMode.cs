/*
 * Internal playback modes by position: Default 0, LAVFilters 1, FFmpeg 2.
 */
namespace VelreNex.WelriVo {
    internal enum MediaPlayMode
    {
        Default,
        LAVFilters,
        FFmpeg
    };
}
