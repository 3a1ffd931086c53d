/*
 * Two explicit negative ids, -999 and -998; the -998 member has a Chinese identifier.
 */
namespace VelreNex.SolvoVo
{
    public enum SpecialRommPid
    {
        eMiniWindow = -999,
        小窗切换到直播间 = -998,
    }
}
