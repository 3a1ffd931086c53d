/*
 * Game-hall entry, side-bar, top-bar and child-tab ids. The first three start at 1 with no 0
 * member, while the child-tab ids use 0 for none and negative numbers for the pages.
 */
namespace VelreNex.SolvoVo {
    /// <summary>
    /// Internal, so usable only inside this assembly, unlike the public enums beside it.
    /// </summary>
    internal enum EPCEntryType
    {
        EPC_EntryType_PropMall = 1,
        EPC_EntryType_MiniGameCenter = 2,
        EPC_EntryType_WebPageGameCenter = 3,
        EPC_EntryType_H5 = 4,
    };
    public enum EPCSideBarType
    {
        EPC_SideBar_HomePage = 1,   //首页侧边栏
        EPC_SideBar_Match = 2,      //赛事侧边栏
        EPC_SideBar_Hot = 3,        //热门侧边栏
        EPC_SideBar_Video = 4,       //视频侧边栏
        EPC_SideBar_GameCenter = 5,      //游戏中心侧边栏
        EPC_SideBar_Community = 6       //社区侧边栏
    };
    public enum EPCTopBarType
    {
        EPC_TopBar_HomePage = 1,        ///< 首页顶部栏
        EPC_TopBar_GameCenter = 2,      ///< 游戏中心顶部栏
        EPC_TopBar_CasualGame = 3,      ///< 休闲游戏（小游戏中心）顶部栏
        EPC_TopBar_CloudGame = 4,       ///< 云游戏顶部栏
        EPC_TopBar_GameBooster = 5,      ///< 游戏加速器顶部栏
    };

    public enum GameHallChildTabEnum
    {
        eNone = 0,

        // [客户端预留小于0-999]
        eH5PageTab = -1, //H5pagetab
        /// <summary>
        /// The page tabs step down by 100: eMiniGamePage -1100, eWebGamePage -1200, ePropMallPage
        /// -1300.
        /// </summary>
        eMiniGamePage = -1100,
        eWebGamePage = -1200,
        ePropMallPage = -1300,
        
    };
}
