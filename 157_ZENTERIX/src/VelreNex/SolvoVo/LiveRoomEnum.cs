/*
 * Page members take negative codes from -105 to -100, apart from eAllLive, which is the zero
 * default.
 */
namespace VelreNex.SolvoVo
{
    public enum LiveRoomEnum : int
    {
        eGamePage = -105,
        eVideoPage = -104,
        eVocoPage = -103,
        eHomePage = -102,
        eMatchLive = -101,
        eAllClass = -100,
        eAllLive = 0,
    }
}
