/*
 * Page ids: eAllLive is 0; the other pages are negative, -99 through -108 in one run and -200 to
 * -202 for game pages.
 */
namespace VelreNex.SolvoVo {
    public enum LiveRoomEnum
    {
        eAllLive = 0,

        eWatchLive = -99, //订阅页
        eAllClass = -100,
        eMatchLive = -101,
        eHomePage = -102,
        eVocoPage = -103,
        eVideoPage = -104,
        eSubscribePage = -105,
        eHistoryPage = -106,
        eSearchPage = -107,
        eCommunityPage = -108,

        eGamePage = -200, //游戏中心页
        eMyGamePage = -201,
        eGameDetailPage = -202,
    }
}
