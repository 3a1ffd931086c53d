/*
 * With no explicit values, members count from 0 in order, so RoomGameCustomMade is 7; inserting a
 * member renumbers later ones.
 */
namespace ShareGameCenterMsg
{
    public enum GameSource
    {
        GameSource_None,
        GameSource_AnchorRecommend,//主播开播推荐
        GameSource_AnchorGameCard,//主播下播游戏卡片
        GameSource_HomepageGamesCard,//首页玩过的游戏列
        GameSource_LiveRoomGameHall,//直播间游戏大厅
        GameSource_GameHallDetails,//游戏大厅详情
        GameSource_LiveRoomGameBanner,//直播间游戏banner
        GameSource_RoomGameCustomMade,//直播间游戏定制
    }
}
