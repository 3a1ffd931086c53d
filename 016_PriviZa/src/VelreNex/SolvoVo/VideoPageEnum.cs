/*
 * Two video page kinds, 1 and 2; no member has 0.
 */
namespace VelreNex.SolvoVo {
    public enum VideoPageEnum
    {
        VideoWeb = 1,
        VideoPage = 2,
    }
}
