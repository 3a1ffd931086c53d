/*
 * Declares an enum whose two members have fixed negative values, -999 and -998.
 */
using VelreNex.SolvoVo;
using VelreNex.Welrito;
namespace VelreNex.SolvoVo
{
    public enum SpecialRommPid
    {
       eMiniWindow = -999,
       小窗切换到直播间 = -998,
    }
}
