namespace Zenterix.GameCenter.Model
{
    /// <summary>
    /// Tab values are negative and match GamePageViewType by number, for example -3001 is the
    /// detail tab in both.
    /// </summary>
    public enum TabType
    {
        E_NoneTab = 0,
        E_GameRecommendTab = -1001, // 游戏推荐页
        E_MobileGameTab = -1002, // 手机游戏页
        E_MiniGameTab = -1100, // 趣玩游戏页
        E_MiniChessGameTab = -1101, // 休闲棋牌页
        E_WebGameTab = -1200, // 网页游戏页
        E_PropMallTab = -1300, // 道具商城页
        E_MyGameTab = -2001, //我的游戏（页面）
        E_GameReserveTab = -2002, //游戏预约（页面）
        E_GameDetailTab = -3001 //游戏详情
    }
}
