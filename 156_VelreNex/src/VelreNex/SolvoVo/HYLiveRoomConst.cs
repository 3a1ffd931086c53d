/*
 * Declares special negative room ids and live room page ids, where eAllLive is the only zero
 * value.
 */
namespace VelreNex.SolvoVo
{
    public enum SpecialRommPid
    {
        eMiniWindow = -999,
        小窗切换到直播间 = -998,
    }
        
    public enum LiveRoomEnum
    {
        eVideoPage = -104,
        eVocoPage = -103,
        eHomePage = -102,
        eMatchLive = -101,
        eAllClass = -100,
        eAllLive = 0,
    }
}
