/*
 * Internal enum numbering media play modes 0 to 2, with Default as zero.
 */
namespace VelreNex.WelriVo
{
    internal enum MediaPlayMode : int
    {
        Default = 0,
        LAVFilters = 1,
        FFmpeg = 2,
    }
}
