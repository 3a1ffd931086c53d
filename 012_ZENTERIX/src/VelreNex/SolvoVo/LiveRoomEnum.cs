/*
 * Page ids encoded as zero or negative numbers: eAllLive is 0, -99 to -107 cover the list pages,
 * and -200 to -202 cover the game pages. The values are not contiguous.
 */
namespace VelreNex.SolvoVo
{
    public enum LiveRoomEnum
    {
        eAllLive = 0,
        eWatchLive = -99,
        eAllClass = -100,
        eMatchLive = -101,
        eHomePage = -102,
        eVocoPage = -103,
        eVideoPage = -104,
        eSubscribePage = -105,
        eHistoryPage = -106,
        eSearchPage = -107,
        eGamePage = -200,
        eMyGamePage = -201,
        eGameDetailPage = -202,
    }
}
