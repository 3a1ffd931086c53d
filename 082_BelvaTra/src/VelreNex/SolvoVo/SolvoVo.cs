/*
 * Declares the identifiers used for navigation in the main window: entry types, side and top bar
 * items, game-hall tabs, live-room pages, window states, special room ids and video scenes.
 * Several enums use negative values for named pages and keep zero for an "all" or "none" case.
 */
namespace VelreNex.SolvoVo
{
    internal enum EPCEntryType
    {
        EPC_EntryType_PropMall = 1,
        EPC_EntryType_MiniGameCenter = 2,
        EPC_EntryType_WebPageGameCenter = 3,
        EPC_EntryType_H5 = 4,
    }

    public enum EPCSideBarType
    {
        EPC_SideBar_HomePage = 1,
        EPC_SideBar_Match = 2,
        EPC_SideBar_Hot = 3,
        EPC_SideBar_Video = 4,
        EPC_SideBar_GameCenter = 5,
        EPC_SideBar_Community = 6,
    }

    public enum EPCTopBarType
    {
        EPC_TopBar_HomePage = 1,
        EPC_TopBar_GameCenter = 2,
        EPC_TopBar_CasualGame = 3,
        EPC_TopBar_CloudGame = 4,
        EPC_TopBar_GameBooster = 5,
    }

    /// <summary>
    /// Every tab value is zero or negative. The H5 tab is -1, and the game and mall pages use
    /// -1100, -1200 and -1300.
    /// </summary>
    public enum GameHallChildTabEnum
    {
        eNone = 0,
        eH5PageTab = -1,
        eMiniGamePage = -1100,
        eWebGamePage = -1200,
        ePropMallPage = -1300,
    }

    /// <summary>
    /// Named pages use fixed negative values: -99 to -108 for watching, class, match, home, voco,
    /// video, subscribe, history, search and community, and -200 to -202 for game pages. eAllLive
    /// is 0.
    /// </summary>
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
        eGamePage = -200,
        eMyGamePage = -201,
        eGameDetailPage = -202,
    }

    public enum MainWindowState
    {
        None = 0,
        Normal = 1,
        Maximize = 2,
        Minimize = 3,
    }

    /// <summary>
    /// Two reserved negative room ids, -999 and -998, for mini-window cases.
    /// </summary>
    public enum SpecialRommPid
    {
        eMiniWindow = -999,
        小窗切换到直播间 = -998,
    }

    public enum VideoPageEnum
    {
        VideoWeb = 1,
        VideoPage = 2,
    }

    /// <summary>
    /// The scene values start at 1002 and skip 1006; TelmeToDefault is 1007.
    /// </summary>
    public enum VideoPlaySceneEnum
    {
        None = 0,
        VideoList = 1002,
        VideoHomePage = 1003,
        VideoSearch = 1004,
        VideoHistory = 1005,
        TelmeToDefault = 1007,
    }
}
