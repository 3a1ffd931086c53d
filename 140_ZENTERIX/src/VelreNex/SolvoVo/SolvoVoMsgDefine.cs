/*
 * Enums for PC entry points, side and top bars, game-hall child tabs, live-room pages, main window
 * state and one special room id. Tab and page ids are 0 or negative, while bar and entry types
 * count from 1.
 */
namespace VelreNex.SolvoVo
{
    /// <summary>
    /// Internal to this assembly. Values 1-4.
    /// </summary>
    internal enum EPCEntryType : int
    {
        EPC_EntryType_PropMall = 1,
        EPC_EntryType_MiniGameCenter,
        EPC_EntryType_WebPageGameCenter,
        EPC_EntryType_H5
    }
    /// <summary>
    /// HomePage 1 through GameCenter 5.
    /// </summary>
    public enum EPCSideBarType : int
    {
        EPC_SideBar_HomePage = 1,
        EPC_SideBar_Match,
        EPC_SideBar_Hot,
        EPC_SideBar_Video,
        EPC_SideBar_GameCenter
    }
    /// <summary>
    /// HomePage 1 through GameBooster 5.
    /// </summary>
    public enum EPCTopBarType : int
    {
        EPC_TopBar_HomePage = 1,
        EPC_TopBar_GameCenter,
        EPC_TopBar_CasualGame,
        EPC_TopBar_CloudGame,
        EPC_TopBar_GameBooster
    }
    /// <summary>
    /// -1100, -1200 and -1300 equal GamePageViewType's E_MiniGamePage, E_WebGamePage and
    /// E_PropMallPage, so the same page id appears in both enums.
    /// </summary>
    public enum GameHallChildTabEnum : int
    {
        eNone = 0,
        eH5PageTab = -1,
        eMiniGamePage = -1100,
        eWebGamePage = -1200,
        ePropMallPage = -1300
    }
    /// <summary>
    /// eAllLive is 0. Live pages run from -99 to -107, and game pages from -200 to -202.
    /// </summary>
    public enum LiveRoomEnum : int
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
        eGameDetailPage = -202
    }
    /// <summary>
    /// Explicit values 0-3.
    /// </summary>
    public enum MainWindowState : int
    {
        None = 0,
        Normal = 1,
        Maximize = 2,
        Minimize = 3
    }
    public enum SpecialRommPid : int
    {
        eMiniWindow = -999,
        /// <summary>
        /// Follows eMiniWindow implicitly, so its value is -998.
        /// </summary>
        小窗切换到直播间
    }
}
