/*
 * Two special room codes, both negative: -999 and -998.
 */
namespace VelreNex.SolvoVo
{
    public enum SpecialRommPid
    {
        eMiniWindow = -999,
        小窗切换到直播间 = -998
    }
}
