/*
 * Navigation and page identifiers for the main client. Side bar, top bar and entry types start at
 * 1, so 0 matches none of their members. Page and tab identifiers use zero or negative numbers.
 */
namespace VelreNex.SolvoVo
{
    // 侧边栏类型
    public enum EPCSideBarType
    {
        // 主页侧边栏
        EPC_SideBar_HomePage = 1,
        // 比赛侧边栏
        EPC_SideBar_Match,
        // 热门侧边栏
        EPC_SideBar_Hot,
        // 视频侧边栏
        EPC_SideBar_Video,
        // 游戏中心侧边栏
        EPC_SideBar_GameCenter,
    }

    // 顶部导航栏类型
    public enum EPCTopBarType
    {
        // 主页顶部导航栏
        EPC_TopBar_HomePage = 1,
        // 游戏中心顶部导航栏
        EPC_TopBar_GameCenter,
        // 休息室顶部导航栏
        EPC_TopBar_CasualGame,
        // 云游戏(畅玩版)顶部导航栏
        EPC_TopBar_CloudGame,
        // 游戏加速器顶部导航栏
        EPC_TopBar_GameBooster,
    }

    // 跳转类型
    enum EPCEntryType
    {
        // 礼物橱窗
        EPC_EntryType_PropMall = 1,
        // 小游戏中心
        EPC_EntryType_MiniGameCenter,
        // 网游中心
        EPC_EntryType_WebPageGameCenter,
        // H5页面入口
        EPC_EntryType_H5,
    }

    /// <summary>
    /// None = 0 is the value an uninitialized field of this type holds.
    /// </summary>
    public enum MainWindowState
    {
        None,
        Normal,
        Maximize,
        Minimize
    }

    //直播间内部属性当默认比列,最小比列
    public enum LiveRoomEnum
    {
        eAllLive = 0,
        /// <summary>
        /// The page identifiers are zero or negative and grouped by hundreds: -99 and -100 to -107
        /// here, then -200 to -202 for the game pages.
        /// </summary>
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

    public enum GameHallChildTabEnum
    {
        eNone = 0,
        /// <summary>
        /// eH5PageTab is -1, and the other tabs step by -100 starting from -1100.
        /// </summary>
        eH5PageTab = -1,
        eMiniGamePage = -1100,
        eWebGamePage = -1200,
        ePropMallPage = -1300,
    }

    public enum SpecialRommPid
    {
        eMiniWindow = -999,
        小窗切换到直播间 = -998,
    };
}
