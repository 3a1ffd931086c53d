namespace ShareGameCenterMsg
{
    //
    // 状态更新状态
    public enum AppStateEnum
    {
        /// <summary>
        /// Same numbers as GameStation.GameState and CrossMsg.GameState. The internal
        /// GameStatusEnum matches 0-11 but has no Reserve or Reserved.
        /// </summary>
        None = 0,               //空或未找到
        Downloading = 1,        //游戏下载中
        Paused = 2,             //游戏下载暂停
        Downloaded = 3,         //游戏下载成功
        Installing = 4,         //游戏安装中
        DownloadError = 5,      //下载失败
        InstallError = 6,       //安装失败
        Installed = 7,          //游戏安装成功
        Launching = 8,          //游戏启动中
        Running = 9,            //游戏运行中
        Uninstalling = 10,      //游戏卸载中
        NeedUpdate = 11,        //游戏需更新
        Reserve = 12,           //预约
        Reserved = 13,         //已预约
    }

    public enum GBtnStyle
    {
        //游戏按钮样式
        GBtnStyle_BorderBg = 1,         //描边，填充  默认
        GBtnStyle_BorderTs = 2,         //描边，透明  推钢管
        GBtnStyle_BorderTsBg = 3,       //描边，副填充-大厅用 预约游戏
    }

    public enum GBtnTextStyle
    {
        Normal = 0,
        Big = 1
    }


    public enum BtnTextState
    {
        /// <summary>
        /// The numbering differs from AppStateEnum: Installing is 4 in both, but Reserve is 9 here
        /// and 12 there. Map between them by name.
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
        Reserve = 9,//预约
        Reserved = 10,//已预约
        QrCode = 11,
    }

    public enum GameSource
    {
        //Last_clicked､Homepage_Anchor_Card､Homepage_Games_Card、Live_Room_Game_Tab、Game_page
        GameSource_None = 0,
        /// <summary>
        /// The members after this count up from 1, so RoomGameCustomMade is 7. Internal
        /// GameSourceEnum has the same values for None through RoomGameCustomMade.
        /// </summary>
        GameSource_AnchorRecommend = 1,  //Last_clicked
        GameSource_AnchorGameCard,  //Homepage_Anchor_Card
        GameSource_HomepageGamesCard, //Homepage_Games_Card
        GameSource_LiveRoomGameHall, //Live_Room_Game_Tab
        GameSource_GameHallDetails, //Game_page
        GameSource_LiveRoomGameBanner, //游戏入口满足banner游戏按钮场景要求来游戏大厅
        GameSource_RoomGameCustomMade, //直播间冠名游戏
    }

    public enum GamePageViewType
    {
        /// <summary>
        /// The thousands digit groups the pages: -1xxx hall pages, -2xxx my-game pages and -3xxx
        /// detail. -1100, -1200 and -1300 equal GameHallChildTabEnum's tab values.
        /// </summary>
        E_None = 0x0,
        E_GameRecoPage = -1001,
        E_MobileGamePage = -1002,   //手游
        E_MiniGamePage = -1100,//小游戏
        E_MiniChessGamePage = -1101, //小游戏棋牌S
        E_WebGamePage = -1200,//网页游戏
        E_PropMallPage = -1300,//道具商城
        E_MyGamePage = -2001,        //我的游戏主页
        E_GameReservePage = -2002,   //游戏预约页
        E_GameDetailPage = -3001,    //游戏详情

    }

    /// <summary>
    /// 游戏发布状态
    /// </summary>
    public enum GamePostStatus
    {
        /// <summary>
        /// There is no zero member, so an unset status matches neither value.
        /// </summary>
        Published = 1, // 已发布
        PreRelease = 2, // 测试版发布
    }

    /// <summary>
    /// 游戏类型
    /// </summary>
    public enum GameTypeEnum
    {
        /// <summary>
        /// 手机游戏
        /// </summary>
        MobileGame = 1,

        /// <summary>
        /// 页面游戏（web game）
        /// </summary>
        WebGame = 2,

        /// <summary>
        /// PC游戏
        /// </summary>
        PCGame = 3,

        /// <summary>
        /// H5游戏
        /// </summary>
        H5Game = 4,

        /// <summary>
        /// 休闲小游戏
        /// </summary>
        MiniGame = 5,
    }
}
