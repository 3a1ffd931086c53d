namespace ShareGameCenterMsg
{
    public enum AppStateEnum : int
    {
        None = 0,
        Downloading = 1,
        Paused = 2,
        Downloaded = 3,
        Installing = 4,
        DownloadError = 5,
        InstallError = 6,
        Installed = 7,
        Launching = 8,
        Running = 9,
        Uninstalling = 10,
        NeedUpdate = 11,
        Reserve = 12,
        Reserved = 13
    }
    public enum BtnTextState : int
    {
        DownLoad,
        Pause,
        Install,
        Continue,
        Installing,
        Open,
        Opening,
        Uninstalling,
        Update,
        Reserve,
        Reserved,
        QrCode
    }
    public enum GamePageViewType : int
    {
        E_None = 0,
        E_GameRecoPage = -1001,
        E_MobileGamePage = -1002,
        E_MiniGamePage = -1100,
        E_MiniChessGamePage = -1101,
        E_WebGamePage = -1200,
        E_PropMallPage = -1300,
        E_MyGamePage = -2001,
        E_GameReservePage = -2002,
        E_GameDetailPage = -3001
    }
    public enum GamePostStatus : int
    {
        Published = 1,
        PreRelease = 2
    }
    public enum GameSource : int
    {
        GameSource_None = 0,
        GameSource_AnchorRecommend,
        GameSource_AnchorGameCard,
        GameSource_HomepageGamesCard,
        GameSource_LiveRoomGameHall,
        GameSource_GameHallDetails,
        GameSource_LiveRoomGameBanner,
        GameSource_RoomGameCustomMade
    }
    public enum GameTypeEnum : int
    {
        MobileGame = 1,
        WebGame,
        PCGame,
        H5Game,
        MiniGame
    }
    public enum GBtnStyle : int
    {
        GBtnStyle_BorderBg = 1,
        GBtnStyle_BorderTs,
        GBtnStyle_BorderTsBg
    }
    public enum GBtnTextStyle : int
    {
        Normal,
        Big
    }
}
