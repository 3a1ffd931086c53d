/*
 * Sources of a game, each with an explicit code from 0 for none to 7, so reordering or inserting
 * members never shifts existing values.
 */
namespace ShareGameCenterMsg
{
    public enum GameSource
    {
        //默认
        GameSource_None = 0,
        //主播推荐
        GameSource_AnchorRecommend = 1,
        //主播游戏卡片
        GameSource_AnchorGameCard = 2,
        //个人主页的游戏卡片
        GameSource_HomepageGamesCard = 3,
        //直播间的游戏大厅
        GameSource_LiveRoomGameHall = 4,
        //游戏详情的游戏大厅
        GameSource_GameHallDetails = 5,
        //直播间的游戏banner
        GameSource_LiveRoomGameBanner = 6,
        //自拍自传游戏卡片
        GameSource_RoomGameCustomMade = 7
    }
}
