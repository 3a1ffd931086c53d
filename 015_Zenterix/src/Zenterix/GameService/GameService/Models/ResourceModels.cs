// ReSharper disable InconsistentNaming

namespace Zenterix.GameService.GameService.Models
{
    /// <summary>
    /// Implicit values run 0 to 11 in the same order as VelreNex.GameStation.GameState, which adds
    /// Reserve 12 and Reserved 13, so a cast between them holds for these twelve.
    /// </summary>
    internal enum GameStatusEnum
    {
        None, //空或未找到
        Downloading, //游戏下载中
        Paused, //游戏下载暂停
        Downloaded, //游戏下载成功
        Installing, //游戏安装中
        DownloadError, //下载失败
        InstallError, //安装失败
        Installed, //游戏安装成功
        Launching, //游戏启动中
        Running, //游戏运行中
        Uninstalling, //游戏卸载中
        NeedUpdate //游戏需更新
    }

    /// <summary>
    /// MobileGame is 1 and the rest follow as 2 to 5, matching the explicit values of
    /// ShareGameCenterMsg.GameTypeEnum.
    /// </summary>
    internal enum GameTypeEnum
    {
        MobileGame = 1, //手机游戏
        WebGame, //页面游戏（web game）
        PCGame, //PC游戏
        H5Game, //H5游戏
        MiniGame //休闲小游戏
    }

    /// <summary>
    /// Local is -1, so None becomes 0 and the next members match GameSource's 1 to 7 up to
    /// RoomGameCustomMade. MobileGameList is 8 and SearchPage is 17.
    /// </summary>
    internal enum GameSourceEnum
    {
        Local = -1,
        None,
        AnchorRecommend, //Last_clicked
        AnchorGameCard, //Homepage_Anchor_Card
        HomepageGamesCard, //Homepage_Games_Card
        LiveRoomGameHall, //Live_Room_Game_Tab
        GameHallDetails, //Game_page
        LiveRoomGameBanner, //游戏入口满足banner游戏按钮场景要求来游戏大厅
        RoomGameCustomMade, //直播间冠名游戏
        MobileGameList,
        
        GameDetails,//游戏详情页
        GameBanner,
        GameRank,
        GameHotCard,
        MyReservedList,
        ReserveAutoDownload,
        H5Sdk,
        MyGamePage,//我的游戏页
        SearchPage,//搜索页
    }

    /// <summary>
    /// None is 0, then the update steps run 1 to 4.
    /// </summary>
    internal enum EngineStatusEnum
    {
        None,
        NeedUpdate,
        DownloadingUpdate,
        DownloadedUpdate,
        InstallingUpdate,
    }

    /// <summary>
    /// GetGame is 0, then 1 to 7 in order, matching GameCommandTypeEnum's 1 to 7 but not its 0,
    /// which there is Auto.
    /// </summary>
    internal enum GameCommandEnum
    {
        GetGame = 0,
        LaunchGame,
        DownloadGame,
        PauseDownloadingGame,
        InstallGame,
        UninstallGame,
        DeleteDownloadedGame,
        CancelDownloadingGame
    }

    /// <summary>
    /// Success is 0, so an unset result reads as success.
    /// </summary>
    internal enum GameLaunchResultEnum
    {
        Success = 0,
        Failed,
        Canceled,
        Redirected
    }

    internal enum GameUninstallResultEnum
    {
        Success = 0,
        Failed,
        Canceled
    }

    internal enum PcGameTypeEnum
    {
        Default = 0x0,
        InstallDetect = 0x1
    }
}
