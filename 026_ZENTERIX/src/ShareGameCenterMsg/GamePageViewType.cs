/*
 * Game page views; E_None is 0, and every other page has a fixed negative code grouped by
 * thousands, -1001 to -3001, so member order implies nothing.
 */
namespace ShareGameCenterMsg
{
    public enum GamePageViewType
    {
        E_None = 0,

        //游戏推荐
        E_GameRecoPage = -1001,

        //手机游戏
        E_MobileGamePage = -1002,

        // 小程序游戏
        E_MiniGamePage = -1100,

        // 小程序棋牌游戏
        E_MiniChessGamePage = -1101,

        //网页游戏
        E_WebGamePage = -1200,

        // 道具商城
        E_PropMallPage = -1300,

        //我的游戏
        E_MyGamePage = -2001,

        //预约游戏
        E_GameReservePage = -2002,

        //游戏详情
        E_GameDetailPage = -3001
    }
}
