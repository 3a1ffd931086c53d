/*
 * Page codes: zero is all live, and every other member is negative and unique.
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
        eCommunityPage = -108,
        /// <summary>
        /// Game pages occupy -200 to -202.
        /// </summary>
        eGamePage = -200,
        eMyGamePage = -201,
        eGameDetailPage = -202,
    }
}
