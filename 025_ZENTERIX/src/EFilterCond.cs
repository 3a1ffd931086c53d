/*
 * Filter conditions numbered 1 to 6, each after E_ALL incrementing by one.
 */
namespace ZENTERIX
{
    public enum EFilterCond
    {
        E_ALL = 1,
        E_SOMECHANNEL,
        E_HOT,
        E_GAMEID,
        E_GAMETYPE,
        E_RECTYPE
    }
}
