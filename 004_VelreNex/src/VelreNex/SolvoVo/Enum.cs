namespace VelreNex.SolvoVo
{
/// <summary>
/// EPCEntryType
/// </summary>
internal enum EPCEntryType :int 
{
    /// <summary>
    /// EPC_EntryType_PropMall = 1
    /// </summary>
    EPC_EntryType_PropMall = 1, 
    /// <summary>
    /// EPC_EntryType_MiniGameCenter = 2
    /// </summary>
    EPC_EntryType_MiniGameCenter = 2, 
    /// <summary>
    /// EPC_EntryType_WebPageGameCenter = 3
    /// </summary>
    EPC_EntryType_WebPageGameCenter = 3, 
    /// <summary>
    /// EPC_EntryType_H5 = 4
    /// </summary>
    EPC_EntryType_H5 = 4, 
}


/// <summary>
/// EPCSideBarType
/// </summary>
public enum EPCSideBarType :int 
{
    /// <summary>
    /// EPC_SideBar_HomePage = 1
    /// </summary>
    EPC_SideBar_HomePage = 1, 
    /// <summary>
    /// EPC_SideBar_Match = 2
    /// </summary>
    EPC_SideBar_Match = 2, 
    /// <summary>
    /// EPC_SideBar_Hot = 3
    /// </summary>
    EPC_SideBar_Hot = 3, 
    /// <summary>
    /// EPC_SideBar_Video = 4
    /// </summary>
    EPC_SideBar_Video = 4, 
    /// <summary>
    /// EPC_SideBar_GameCenter = 5
    /// </summary>
    EPC_SideBar_GameCenter = 5, 
}


/// <summary>
/// EPCTopBarType
/// </summary>
public enum EPCTopBarType :int 
{
    /// <summary>
    /// EPC_TopBar_HomePage = 1
    /// </summary>
    EPC_TopBar_HomePage = 1, 
    /// <summary>
    /// EPC_TopBar_GameCenter = 2
    /// </summary>
    EPC_TopBar_GameCenter = 2, 
    /// <summary>
    /// EPC_TopBar_CasualGame = 3
    /// </summary>
    EPC_TopBar_CasualGame = 3, 
    /// <summary>
    /// EPC_TopBar_CloudGame = 4
    /// </summary>
    EPC_TopBar_CloudGame = 4, 
    /// <summary>
    /// EPC_TopBar_GameBooster = 5
    /// </summary>
    EPC_TopBar_GameBooster = 5, 
}


/// <summary>
/// GameHallChildTabEnum
/// </summary>
public enum GameHallChildTabEnum :int 
{
    /// <summary>
    /// eNone = 0
    /// </summary>
    eNone = 0, 
    /// <summary>
    /// eH5PageTab = -1
    /// </summary>
    eH5PageTab = -1, 
    /// <summary>
    /// eMiniGamePage = -1100
    /// </summary>
    eMiniGamePage = -1100, 
    /// <summary>
    /// eWebGamePage = -1200
    /// </summary>
    eWebGamePage = -1200, 
    /// <summary>
    /// ePropMallPage = -1300
    /// </summary>
    ePropMallPage = -1300, 
}


/// <summary>
/// LiveRoomEnum
/// </summary>
public enum LiveRoomEnum :int 
{
    /// <summary>
    /// eAllLive = 0
    /// </summary>
    eAllLive = 0, 
    /// <summary>
    /// eWatchLive = -99
    /// </summary>
    eWatchLive = -99, 
    /// <summary>
    /// eAllClass = -100
    /// </summary>
    eAllClass = -100, 
    /// <summary>
    /// eMatchLive = -101
    /// </summary>
    eMatchLive = -101, 
    /// <summary>
    /// eHomePage = -102
    /// </summary>
    eHomePage = -102, 
    /// <summary>
    /// eVocoPage = -103
    /// </summary>
    eVocoPage = -103, 
    /// <summary>
    /// eVideoPage = -104
    /// </summary>
    eVideoPage = -104, 
    /// <summary>
    /// eSubscribePage = -105
    /// </summary>
    eSubscribePage = -105, 
    /// <summary>
    /// eHistoryPage = -106
    /// </summary>
    eHistoryPage = -106, 
    /// <summary>
    /// eSearchPage = -107
    /// </summary>
    eSearchPage = -107, 
    /// <summary>
    /// eGamePage = -200
    /// </summary>
    eGamePage = -200, 
    /// <summary>
    /// eMyGamePage = -201
    /// </summary>
    eMyGamePage = -201, 
    /// <summary>
    /// eGameDetailPage = -202
    /// </summary>
    eGameDetailPage = -202, 
}


/// <summary>
/// 桌面端主窗口状态
/// </summary>
public enum MainWindowState :int 
{
    /// <summary>
    /// None = 0
    /// </summary>
    None = 0, 
    /// <summary>
    /// Normal = 1
    /// </summary>
    Normal = 1, 
    /// <summary>
    /// Maximize = 2
    /// </summary>
    Maximize = 2, 
    /// <summary>
    /// Minimize = 3
    /// </summary>
    Minimize = 3, 
}


/// <summary>
/// SpecialRommPid
/// </summary>
public enum SpecialRommPid :int 
{
    /// <summary>
    /// eMiniWindow = -999
    /// </summary>
    eMiniWindow = -999, 
    /// <summary>
    /// 小窗切换到直播间 = -998
    /// </summary>
    小窗切换到直播间 = -998, 
}


}
