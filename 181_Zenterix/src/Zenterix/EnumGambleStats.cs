/*
 * Gamble states numbered 1 to 8, from playing to break close; 0 has no member.
 */
namespace ZENTERIX
{
    public enum EnumGambleStats
    {
        kHisStatPlaying = 1,
        kHisStatPause = 2,
        kHisStatEnd = 3,
        kHisStatClose = 4,
        kHisStatEndNotify = 5,
        kHisStatUnActive = 6,
        kHisStatBreakEnd = 7,
        kHisStatBreakClose = 8,
    }
}
