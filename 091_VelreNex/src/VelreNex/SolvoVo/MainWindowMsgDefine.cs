namespace VelreNex.SolvoVo
{
    /// @enum MainWindowState
    /// @brief 端内状态
    public enum MainWindowState
    {
        None    = 0,   // 无效 
        Normal      ,   // 普通状态
        Maximize    ,   // 最大化
        Minimize    ,   // 最小化
    }

    /// @brief 游戏大厅中直播间的类型
    public enum LiveRoomEnum
    {
        eAllLive       = 0,//全频道(左侧栏的直播组件的id)

        eWatchLive     = -99,//观看记录
        eAllClass      = -100,//全部课堂
        eMatchLive     = -101,//赛事直播
        eHomePage      = -102,//主站首页推荐
        eVocoPage      = -103,//极速语音房页面, 已废弃Voco页面只有VocoJS调用。所以添加了高频语音房页面
        eVideoPage     = -104,//视频专辑
        eSubscribePage = -105,//订阅专辑(按主播聚合)
        eHistoryPage   = -106,//历史页面
        eSearchPage    = -107,//搜索页
        eCommunityPage = -108,//社区页面
        /// <summary>
        /// Game pages use the -200 block, kept apart from the -99 to -108 page block.
        /// </summary>
        eGamePage      = -200,//分游戏全频道页面
        eMyGamePage    = -201,//我的游戏页面
        eGameDetailPage= -202,//游戏详情页
    };

    /// @brief 开播类型
    public enum GameHallChildTabEnum
    {
           eNone = 0,     //未知
       eH5PageTab= -1,    //相当于主页 
     eMiniGamePage = -1100,    //小游戏页面 
    eWebGamePage = -1200,    //小游戏页面
    ePropMallPage=-1300,     //道具商店页面
    };

    /// @enum EPCTopBarType
    ///  @brief PC直播间-游戏大厅 顶栏
    /// 
    public enum EPCTopBarType
    {
        EPC_TopBar_HomePage     = 1,           // "主世界"
        EPC_TopBar_GameCenter   = 2,           // "游戏中心"
        EPC_TopBar_CasualGame   = 3,           // "休闲小游戏"   
        EPC_TopBar_CloudGame    = 4,           // "云游戏"
        EPC_TopBar_GameBooster  = 5,           // "游戏加速器"
    };

    /// @enum EPCSideBarType
    ///  @brief PC直播间-游戏大厅 侧栏
    /// 
    public enum EPCSideBarType
    {
        EPC_SideBar_HomePage    = 1,		   // "推荐" 
        EPC_SideBar_Match       = 2,		   // "赛事" 
        EPC_SideBar_Hot         = 3,		   // "附近" 
        EPC_SideBar_Video       = 4,		   // "视频"
        EPC_SideBar_GameCenter  = 5,           // "游戏中心"
        EPC_SideBar_Community   = 6,           // "社区中心"
    };

    /// @enum EPCEntryType
    /// @brief PC直播间-游戏大厅 入口类型
    enum EPCEntryType
    {
       EPC_EntryType_PropMall      = 1,           // "道具商店"    
       EPC_EntryType_MiniGameCenter= 2,           // "小游戏中心"
       EPC_EntryType_WebPageGameCenter = 3,       // "网页游戏中心"    
       EPC_EntryType_H5            = 4,           // "h5页面"
    }

    /// @enum SpecialRommPid
    /// @brief 进入直播间记录ID
    public enum SpecialRommPid
    {
        /// <summary>
        /// Negative room ids mark special rooms that are not real room ids.
        /// </summary>
        eMiniWindow           = -999,             // 小窗房间 
        小窗切换到直播间      = -998,             // 小窗切换到直播间 不上报
    }

}
