/*
 * Positive page codes grouped by hundreds: 1 to 4, 101 to 103, then 201. Unlike TabType, these
 * codes are not negative.
 */
namespace Zenterix.GameCenter.Model
{
    public enum PageType
    {
        E_None = 0,
        E_GameViewPage = 1,
        E_GameRecommendPage = 2,
        E_MobileGamePage = 3,
        E_H5GamePage = 4,
        E_GameUserPage = 101,
        E_MyGamePage  = 102,
        E_GameReservePage  = 103, //游戏预约（页面）
        E_GameDetailPage = 201 //游戏详情
    }
}
