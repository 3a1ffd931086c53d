/*
 * Shared enumerations for the game center: app state, button text and styles, publish status, page
 * views, game sources and game types. AppStateEnum, GamePageViewType and GameSource put None at
 * zero, and BtnTextState and GBtnTextStyle start a plain member at zero. GBtnStyle, GamePostStatus
 * and GameTypeEnum start at one, so their default value matches no member.
 */
namespace ShareGameCenterMsg
{

    /// <summary>
    /// 游戏的应用态类型
    /// </summary>
    public enum AppStateEnum
    {
        /// <summary>
        /// Values 0 to 13 match CrossMsg GameState one for one.
        /// </summary>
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

    /// <summary>
    /// 按钮文本状态
    /// </summary>
    public enum BtnTextState
    {
        /// <summary>
        /// These values do not line up with AppStateEnum. For example, Pause is 1 here while Paused
        /// is 2 there, so a cast between them carries no meaning.
        /// </summary>
        DownLoad = 0,
        Pause = 1,
        Install = 2,
        Continue = 3,
        Installing = 4,
        Open = 5,
        Opening = 6,
        Uninstalling = 7,
        Update = 8,
        Reserve = 9,
        Reserved = 10,
        QrCode = 11
    }

    /// <summary>
    /// 游戏按钮样式
    /// </summary>
    public enum GBtnStyle
    {
        /// <summary>
        /// No member is zero, so default(GBtnStyle) is not a defined style.
        /// </summary>
        GBtnStyle_BorderBg = 1,
        GBtnStyle_BorderTs = 2,
        GBtnStyle_BorderTsBg = 3
    }

    /// <summary>
    /// 按钮文本字体样式
    /// </summary>
    public enum GBtnTextStyle
    {
        Normal = 0,
        Big = 1
    }

    public enum GamePostStatus
    {
        Published = 1,
        PreRelease = 2
    }

    /// <summary>
    /// 游戏视口类型
    /// </summary>
    public enum GamePageViewType
    {
        /// <summary>
        /// Page codes are negative and cluster by thousands (-1xxx, -2xxx, -3xxx), with E_None
        /// alone at zero.
        /// </summary>
        E_None = 0,
        E_GameRecoPage = -1001,             //推荐页
        E_MobileGamePage = -1002,           //手游页
        E_MiniGamePage = -1100,             //小游戏页
        E_MiniChessGamePage = -1101,        //小棋牌页
        E_WebGamePage = -1200,              //H5游戏页
        E_PropMallPage = -1300,             //道具商城页
        E_MyGamePage = -2001,               //我的游戏页
        E_GameReservePage = -2002,          //游戏预约页
        E_GameDetailPage = -3001,           //游戏详情页
    }

    /// <summary>
    /// 游戏信息来源类型
    /// </summary>
    public enum GameSource
    {
        GameSource_None = 0,
        GameSource_AnchorRecommend = 1,      //主播游戏搭档板块
        GameSource_AnchorGameCard = 2,       //主播游戏卡片板块
        GameSource_HomepageGamesCard = 3,    //游戏首页卡片板块
        GameSource_LiveRoomGameHall = 4,     //直播间游戏ICON广场入口
        GameSource_GameHallDetails = 5,      //游戏（广场）详情页
        GameSource_LiveRoomGameBanner = 6,   //直播间游戏Banner入口
        GameSource_RoomGameCustomMade = 7,   //房间游戏私人订制
    }

    /// <summary>
    /// 游戏类型
    /// </summary>
    public enum GameTypeEnum
    {
        /// <summary>
        /// Game types start at one, so zero is not a valid type.
        /// </summary>
        MobileGame = 1,
        WebGame = 2,
        PCGame = 3,
        H5Game = 4,
        MiniGame = 5
    }
}
