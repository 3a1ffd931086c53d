namespace ShareGameCenterMsg
{
    /// <summary>
    /// Btn 状态
    /// </summary>
    public enum AppStateEnum
    {
        /// <summary>
        /// Same order and names as GameState in the cross-message namespace, so a cast between the
        /// two works only while both lists stay in step.
        /// </summary>
        None,
        Downloading,
        Paused,
        Downloaded,
        Installing,
        DownloadError,
        InstallError,
        Installed,
        Launching,
        Running,
        Uninstalling,
        NeedUpdate,
        Reserve,
        Reserved,
    }

    /// <summary>
    /// No member is 0, so a default value matches neither status.
    /// </summary>
    public enum GamePostStatus
    {
        Published = 1, // 已发布
        PreRelease = 2, // 预发布
    }

    /// <summary>
    /// Implicit values from DownLoad at 0. These are button labels, kept apart from AppStateEnum,
    /// and the orders differ, so do not cast between them.
    /// </summary>
    public enum BtnTextState
    {
        /// <summary>
        /// 下载
        /// </summary>
        DownLoad,

        /// <summary>
        /// 暂停
        /// </summary>
        Pause,

        /// <summary>
        /// 安装
        /// </summary>
        Install,

        /// <summary>
        /// 继续
        /// </summary>
        Continue,

        /// <summary>
        /// 安装中
        /// </summary>
        Installing,

        /// <summary>
        /// 打开游戏
        /// </summary>
        Open,

        /// <summary>
        /// 打开中
        /// </summary>
        Opening,

        /// <summary>
        /// 卸载
        /// </summary>
        Uninstalling,

        /// <summary>
        /// 更新
        /// </summary>
        Update,

        /// <summary>
        /// 预约
        /// </summary>
        Reserve,

        /// <summary>
        /// 已预约
        /// </summary>
        Reserved,

        /// <summary>
        /// 扫码运行
        /// </summary>
        QrCode,
    }

    /// <summary>
    /// 计数、页请求协议、上报
    /// </summary>
    public enum GamePageViewType : int
    {
        /// <summary>
        /// 无
        /// </summary>
        E_None = 0,

        /// <summary>
        /// 游戏推荐
        /// </summary>
        E_GameRecoPage = -1001,

        /// <summary>
        /// 手游广场
        /// </summary>
        E_MobileGamePage = -1002,

        /// <summary>
        /// 小游戏
        /// </summary>
        E_MiniGamePage = -1100,

        /// <summary>
        /// 小游戏
        /// </summary>
        E_MiniChessGamePage = -1101,

        /// <summary>
        /// 网页游戏
        /// </summary>
        E_WebGamePage = -1200,

        /// <summary>
        /// 道具商城
        /// </summary>
        E_PropMallPage = -1300,

        /// <summary>
        /// 我的游戏
        /// </summary>
        E_MyGamePage = -2001,

        /// <summary>
        /// 游戏预约／订阅
        /// </summary>
        E_GameReservePage = -2002,

        /// <summary>
        /// 游戏详情
        /// </summary>
        E_GameDetailPage = -3001,
    }

    /// <summary>
    /// 游戏类型
    /// </summary>
    public enum GameTypeEnum
    {
        /// <summary>
        /// 手游
        /// </summary>
        MobileGame = 1,

        /// <summary>
        /// 网页
        /// </summary>
        WebGame = 2,

        /// <summary>
        /// pc游戏
        /// </summary>
        PCGame = 3,

        /// <summary>
        /// H5游戏
        /// </summary>
        H5Game = 4,

        /// <summary>
        /// 小游戏
        /// </summary>
        MiniGame = 5,

    }

    /// <summary>
    /// 游戏按钮样式
    /// </summary>
    public enum GBtnStyle
    {
        /// <summary>
        /// 描边 + 背景
        /// </summary>
        GBtnStyle_BorderBg = 1,

        /// <summary>
        /// 描边 + 透色，透色背景和卡片背景同色（中间挖空一样的感觉）
        /// </summary>
        GBtnStyle_BorderTs = 2,

        /// <summary>
        /// 描边 + 透色；透色背景白色3%
        /// </summary>
        GBtnStyle_BorderTsBg = 3,

    }
    /// <summary>
    /// 游戏卡片按钮文本大小
    /// </summary>
    public enum GBtnTextStyle
    {
        /// <summary>
        /// 常规 12
        /// </summary>
        Normal,

        /// <summary>
        /// 大 14
        /// </summary>
        Big,
    }

    /// <summary>
    /// 游戏获取来源
    /// </summary>
    public enum GameSource
    {
        /// <summary>
        /// 默认
        /// </summary>
        GameSource_None = 0,

        /// <summary>
        /// 主播房间推荐卡片位
        /// </summary>
        GameSource_AnchorRecommend = 1,

        /// <summary>
        /// 主播房间游戏卡片
        /// </summary>
        GameSource_AnchorGameCard = 2,

        /// <summary>
        /// 首页游戏热门卡片
        /// </summary>
        GameSource_HomepageGamesCard = 3,

        /// <summary>
        /// 直播间游戏大厅
        /// </summary>
        GameSource_LiveRoomGameHall = 4,

        /// <summary>
        /// 游戏大厅详情页
        /// </summary>
        GameSource_GameHallDetails = 5,

        /// <summary>
        /// 直播间游戏banner位
        /// </summary>
        GameSource_LiveRoomGameBanner = 6,

        /// <summary>
        /// 主播房间游特色卡片位
        /// </summary>
        GameSource_RoomGameCustomMade = 7,
    }
}
